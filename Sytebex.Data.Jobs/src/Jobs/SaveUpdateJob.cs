/*
 * Persists one entity through an NHibernate session opened on the context's connection and a
 * single transaction, and reports the entity, its priority and the SaveUpdate job type.
 */
using Sytebex.Data.Database;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs
{
    public class SaveUpdateJob : IEntityJob
    {
        private readonly object _entity;
        public PriorityType Priority { get; set; }

        public SaveUpdateJob(object entity, PriorityType priority = PriorityType.Normal)
        {
            _entity = entity;
            Priority = priority;
        }

        public void Execute(ExecutionContext context)
        {
            using (var session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
            using (var transaction = session.BeginTransaction())
            {
                // NHibernate picks insert or update from the entity's identifier; if this throws,
                // Commit is skipped.
                session.SaveOrUpdate(_entity);
                transaction.Commit();
            }
        }

        public object Entity => _entity;

        public JobType JobType => JobType.SaveUpdate;
    }
}
