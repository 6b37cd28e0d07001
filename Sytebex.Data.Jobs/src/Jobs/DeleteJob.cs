/*
 * Deletes one entity of any mapped type in its own session and transaction, and reports itself as
 * a delete job whose entity is the object passed in.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs
{
    public class DeleteJob : IEntityJob
    {
        private readonly object _entity;

        public PriorityType Priority { get; set; }

        public DeleteJob(object entity, PriorityType priority = PriorityType.Normal)
        {
            _entity = entity;
            Priority = priority;
        }

        public void Execute(ExecutionContext context)
        {
            using (var session = context.Database.SessionFactory.OpenSession(context.Connection))
            using (var transaction = session.BeginTransaction())
            {
                // The delete is written only when Commit runs; an exception leaves it uncommitted.
                session.Delete(_entity);
                transaction.Commit();
            }
        }

        public object Entity => _entity;

        public JobType JobType => JobType.Delete;
    }
}
