/*
 * An entity job that also exposes an IRecord through a read-only property.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs {
	public interface IRecordJob: IEntityJob, IJob {
		IRecord Record { get; }
	}
}
