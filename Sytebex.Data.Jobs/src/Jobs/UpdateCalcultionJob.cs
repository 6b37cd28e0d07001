/*
 * Stores a calculation over the saved one for the same calculated object, or deletes that saved
 * one when the calculation is cancelled, and copies a meter calculation's state into the meter's
 * status. All database work shares one session and transaction. The meter and a changed-status
 * flag are kept in fields until after commit, when a message is sent.
 */
using Sytebex.Data.Database;
using Sytebex.Data.Helpers;
using static Sytebex.Data.Messages.Event;
using Sytebex.Data.Model;
using NHibernate.Linq;
using System.Linq;
using Sytebex.Data.Message;

namespace Sytebex.Data.Jobs
{
    /// <summary>
    /// Keeps at most one calculation per calculated object and mirrors its state into the
    /// Calculated flag of a meter's status.
    /// </summary>
    public class UpdateCalcultionJob : IEntityJob
    {
        private readonly Calculation calculation;
        private Meter meter;
        private bool statusChanged;


        public PriorityType Priority { get; set; }

        public UpdateCalcultionJob(Calculation _calculation, PriorityType priority = PriorityType.Normal)
        {
            calculation = _calculation;
            Priority = priority;
            statusChanged = false;
        }

        public void Execute(ExecutionContext context)
        {
            using (var session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
            using (var transaction = session.BeginTransaction())
            {
                // Looks up the stored calculation by object type and calculated-object id; only
                // the first match is replaced or deleted.
                var entity = JobHelpers.QueryCalculation(session, calculation.DataObjectType, calculation.GetCalculatableObjectId()).FirstOrDefault();

                if (calculation.State == CalculationState.Cancelled)
                {
                    if (entity != null)
                        session.Delete(entity);
                }
                else
                {
                    if (entity == null)
                        session.Save(calculation);
                    else
                    {
                        // The session now tracks the loaded instance, so it is evicted before
                        // Update attaches calculation with the same id, which NHibernate would
                        // otherwise reject.
                        session.Evict(entity);
                        // Taking the stored id makes this an update of that row, e.g. stored Id 42
                        // makes calculation update row 42 instead of inserting a new one.
                        calculation.Id = entity.Id;
                        session.Update(calculation);
                    }

                    if (calculation.DataObjectType == DataObjectType.Meter && calculation.Meter != null)
                    {
                        meter = session.QueryOver<Meter>().Where(x => x.Id == calculation.Meter.Id).SingleOrDefault();

                        if (meter != null)
                        {
                            var oldStaus = meter.Status;
                            // State Calculated sets the Calculated flag and any other state clears it;
                            // other status flags are left as they were.
                            meter.Status = calculation.State == CalculationState.Calculated ? meter.Status | Status.Calculated : meter.Status & ~Status.Calculated;
                            session.Save(meter);

                            // Example: if the flag is already set and the state is Calculated,
                            // Status stays equal, so statusChanged stays false and no message is
                            // sent.
                            statusChanged = meter.Status != oldStaus;
                        }
                    }
                }

                transaction.Commit();

                // Sent after Commit so only persisted changes are announced.
                if (meter != null && statusChanged)
                {
                    MeterStatusChanged.Send(new MeterStatusChangedMessage()
                    {
                        MeterId = meter.Id,
                        Status = meter.Status
                       
                    });
                }
            }
        }

        public object Entity => calculation;
        public JobType JobType => JobType.UpdateData;
    }
}
