/*
 * Steps report a StepStatus and info text, and process services handle one IProcess step per call.
 */
namespace Sytebex.Data.ImportExport {
	public interface IStep {
		StepStatus Status { get; }

		string Info { get; }
	}

	public enum StepStatus {
		Success = 1,
		Warning = 2,
		Failure = 3
	}

	public interface IProcessServices	{
		void ProcessStep(IProcess process, IStep step);
	}
}
