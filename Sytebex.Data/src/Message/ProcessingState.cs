/*
 * Three stages a processing message can report: started, info update, finished.
 */
namespace Sytebex.Data.Message {
	public enum ProcessingState {
		Started,
		UpdateInfo,
		Finished
	}
}
