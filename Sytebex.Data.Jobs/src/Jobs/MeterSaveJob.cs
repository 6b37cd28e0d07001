/*
 * Wraps a Meter in a queued save job that calls the meter's Save in one transaction on the
 * context's connection, exposing the meter as Entity.
 */
using NHibernate;
using NHibernate.Linq;
using Sytebex.Data.Database;
using Sytebex.Data.Extensions;
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs
{
	public class MeterSaveJob : IEntityJob
	{
		private readonly Meter _meter;

		public PriorityType Priority { get; set; }

		public MeterSaveJob(Meter meter, PriorityType priority = PriorityType.Normal)
		{
			_meter = meter;
			Priority = priority;
		}

		public void Execute(ExecutionContext context)
		{
			// The cast requires context.Database to implement INHibernate; otherwise an
			// InvalidCastException is thrown before any session opens.
			using (var session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
			{
				using (var transaction = session.BeginTransaction())
				{
					_meter.Save(session);
					transaction.Commit();
				}
			}
		}

		public object Entity { get { return _meter; } }

		public JobType JobType { get { return JobType.Save; } }
	}
}
