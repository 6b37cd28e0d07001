/*
 * Wraps one entity as a job that, when executed, opens a session on the context's connection and
 * persists that entity within a single transaction.
 */
using Sytebex.Data.Database;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs
{
    /// <summary>
    /// Same persistence behaviour as SaveUpdateJob, but reported under the UpdateJob job type.
    /// </summary>
    public class UpdateJob : IEntityJob
    {
        private readonly object _entity;
        public PriorityType Priority { get; set; }

        public UpdateJob(object entity, PriorityType priority = PriorityType.Normal)
        {
            _entity = entity;
            Priority = priority;
        }

        public void Execute(ExecutionContext context)
        {
            // The cast requires context.Database to implement INHibernate; any other database
            // object makes it throw an InvalidCastException before a session is opened.
            using (var session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
            using (var transaction = session.BeginTransaction())
            {
                session.SaveOrUpdate(_entity);
                transaction.Commit();
            }
        }

        public object Entity => _entity;
        public JobType JobType => JobType.Update;
    }
}
