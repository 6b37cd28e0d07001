/*
 * Saves one measure through its Save call inside a fresh session and transaction, and reports
 * itself as a save-data job whose entity is that measure.
 */
using Sytebex.Data.Extensions;
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs
{
    public class MeasureSaveJob : IEntityJob
    {
        private readonly Measure _measure;

        public PriorityType Priority { get; set; }

        public MeasureSaveJob(Measure measure, PriorityType priority = PriorityType.Normal)
        {
            _measure = measure;
            Priority = priority;
        }

        public void Execute(ExecutionContext context)
        {
            using (var session = context.Database.SessionFactory.OpenSession(context.Connection))
            using (var transaction = session.BeginTransaction())
            {
                // Whatever Save writes through the session is committed only when Commit runs
                // after it.
                _measure.Save(session);
                transaction.Commit();
            }
        }

        public object Entity => _measure;

        public JobType JobType => JobType.SaveData;
    }
}
