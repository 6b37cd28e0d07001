/*
 * Reports progress from background work to handlers on the thread that created the worker, and
 * exposes cancellation of the token source it was given.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Sytebex.BusinessLogic;

namespace Sytebex.Shell.View.Tools
{
    public class ProgressWorker : IProgress
    {
        private readonly CancellationTokenSource _tokenSource;
        private readonly TaskScheduler _taskScheduler;

        public event EventHandler<ProgressEventArgs> ProgressChanged;

        public ProgressWorker(CancellationTokenSource tokenSource)
        {
            _tokenSource = tokenSource;
            // Captures the constructing thread's synchronization context, so the worker must be
            // built on the UI thread; with no context, this throws InvalidOperationException.
            _taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        }

        public void SetProgress(double value)
        {
            // Once the token is cancelled, reports still waiting to run are dropped, so
            // ProgressChanged stops firing after Cancel.
            Task.Factory.StartNew(() => OnProgressChanged(new ProgressEventArgs(value)),
                                  _tokenSource.Token,
                                  TaskCreationOptions.None,
                                  _taskScheduler);
        }

        public void Cancel()
        {
            _tokenSource.Cancel();
        }

        protected virtual void OnProgressChanged(ProgressEventArgs e)
        {
            ProgressChanged?.Invoke(this, e);
        }
    }
}
