/*
 * Wraps a Modification in a queued job that opens a session on the context's connection, calls the
 * modification's Save inside a transaction and commits.
 */
using NHibernate;
using NHibernate.Linq;
using Sytebex.Data.Database;
using Sytebex.Data.Extensions;
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs
{
	public class ModificationSaveJob : IEntityJob
	{
		private readonly Modification _modification;

		public PriorityType Priority { get; set; }

		public ModificationSaveJob(Modification modification, PriorityType priority = PriorityType.Normal)
		{
			_modification = modification;
			Priority = priority;
		}

		public void Execute(ExecutionContext context)
		{
			using (var session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
			{
				using (var transaction = session.BeginTransaction())
				{
					_modification.Save(session);
					transaction.Commit();
				}
			}
		}

		public object Entity { get { return _modification; } }

		/// <summary>
		/// ModificationSaveOrUpdateJob also reports Save, so JobType alone does not tell the two
		/// modification jobs apart.
		/// </summary>
		public JobType JobType { get { return JobType.Save; } }
	}
}
