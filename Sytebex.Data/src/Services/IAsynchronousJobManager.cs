/*
 * Lifecycle calls for an asynchronous job manager: start, pause, resume, cancel, stop and dispose.
 */
using Sytebex.Data.Jobs;

namespace Sytebex.Data.Services {
	public interface IAsynchronousJobManager {
		void Start();

		void Resume();
		
		void Pause();

		void Cancel();
		
		void Stop();

		void Dispose();
	}
}
