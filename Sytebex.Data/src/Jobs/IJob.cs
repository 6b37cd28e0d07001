/*
 * Base job contract: a settable priority and an Execute call that receives an ExecutionContext.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs {
	public interface IJob {
		PriorityType Priority { get; set; }

		void Execute(ExecutionContext context);
	}
}
