/*
 * Persists a bill and every one of its bill items in one NHibernate session and transaction, and
 * reports itself as a save-data job whose entity is that bill.
 */
using Sytebex.Data.Extensions;
using Sytebex.Data.Model;
using NHibernate.Linq;

namespace Sytebex.Data.Jobs
{
    public class BillSaveJob : IEntityJob
    {
        private readonly Bill _bill;

        public PriorityType Priority { get; set; }

        public BillSaveJob(Bill bill, PriorityType priority = PriorityType.Normal)
        {
            _bill = bill;
            Priority = priority;
        }

        public void Execute(ExecutionContext context)
        {
            using (var session = context.Database.SessionFactory.OpenSession(context.Connection))
            using (var transaction = session.BeginTransaction())
            {
                // The bill is saved before its items; if any call throws, Commit is skipped and
                // nothing is committed.
                session.SaveOrUpdate(_bill);
                foreach (var line in _bill.BillItems)
                {
                    session.SaveOrUpdate(line);
                }
                transaction.Commit();
            }
        }

        public object Entity => _bill;

        public JobType JobType => JobType.SaveData;
    }
}
