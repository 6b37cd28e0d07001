/*
 * Wraps a Measure in a queued save job: Execute opens an NHibernate session on the context's
 * existing connection, runs the measure's SaveOrUpdate inside one transaction and commits it.
 */
using NHibernate;
using NHibernate.Linq;
using Sytebex.Data.Database;
using Sytebex.Data.Extensions;
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs
{
	public class MeasureSaveOrUpdateJob : IEntityJob
	{
		private readonly Measure _measure;

		public PriorityType Priority { get; set; }

		public MeasureSaveOrUpdateJob(Measure Measure, PriorityType priority = PriorityType.Normal)
		{
			_measure = Measure;
			Priority = priority;
		}

		public void Execute(ExecutionContext context)
		{
			using (var session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
			{
				using (var transaction = session.BeginTransaction())
				{
					// If this throws, Commit is skipped and disposing the uncommitted NHibernate
					// transaction rolls the work back.
					_measure.SaveOrUpdate(session);
					transaction.Commit();
				}
			}
		}

		public object Entity { get { return _measure; } }

		public JobType JobType { get { return JobType.Save; } }
	}
}
