/*
 * A job that exposes a Calculation through a read-only property.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs {
	public interface IRecalculateJob: IJob {
		Calculation Calculation { get; }
	}
}
