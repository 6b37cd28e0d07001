/*
 * Persists a meter and its whole graph through an NHibernate session: TOU type records, bills then
 * their items, tunings then their equation members, then measures and modifications, the last two
 * by delegating to their own extension methods. Save also persists the meter's variables, while
 * SaveOrUpdate leaves them out and uses SaveOrUpdate everywhere else. Each parent collection is
 * walked in full before its children, so every bill or tuning is handed to the session before any
 * of its items.
 */
using NHibernate;
using NHibernate.Linq;
using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    public static class MeterExtensions
    {
        public static void Save(this Meter meter, ISession session)
        {
            session.Save(meter);
            foreach (var meterTouType in meter.MeterTouTypes.Values)
            {
                session.Save(meterTouType);
            }
            // The meter's variables go before the tunings and measures whose members refer to them.
            foreach (var variable in meter.Variables)
            {
                variable.Save(session);
            }
            // All bills are saved in one pass and bill items in a second, so every bill is in the
            // session before any item.
            foreach (var bill in meter.Bills)
            {
                session.Save(bill);
            }
            foreach (var bill in meter.Bills)
            {
                foreach (var billItem in bill.BillItems)
                {
                    session.Save(billItem);
                }
            }
            foreach (var tuning in meter.Tunings)
            {
                session.Save(tuning);
            }
            foreach (var tuning in meter.Tunings)
            {
                foreach (var tuningEquationMember in tuning.TuningEquationMembers)
                {
                    session.Save(tuningEquationMember);
                }
            }
            // Measures and modifications come last, and each persists its own children through
            // MeasureExtesions and ModificationExtesions.
            foreach (var measure in meter.Measures)
            {
                measure.Save(session);
            }
            foreach (var modification in meter.Modifications)
            {
                modification.Save(session);
            }
        }

        /// <summary>
        /// Same order as Save, but with SaveOrUpdate throughout and without the pass over
        /// meter.Variables.
        /// </summary>
        public static void SaveOrUpdate(this Meter meter, ISession session)
        {
            session.SaveOrUpdate(meter);
            foreach (var meterTouType in meter.MeterTouTypes.Values)
            {
                session.SaveOrUpdate(meterTouType);
            }
            foreach (var bill in meter.Bills)
            {
                session.SaveOrUpdate(bill);
            }
            foreach (var bill in meter.Bills)
            {
                foreach (var billItem in bill.BillItems)
                {
                    session.SaveOrUpdate(billItem);
                }
            }
            // Tunings are saved or updated before their equation members, for the same
            // parent-before-child reason as bills.
            foreach (var tuning in meter.Tunings)
            {
                session.SaveOrUpdate(tuning);
            }
            foreach (var tuning in meter.Tunings)
            {
                foreach (var tuningEquationMember in tuning.TuningEquationMembers)
                {
                    session.SaveOrUpdate(tuningEquationMember);
                }
            }
            // Delegates to MeasureExtesions.SaveOrUpdate, which also walks items, item data and
            // modifier members.
            foreach (var measure in meter.Measures)
            {
                measure.SaveOrUpdate(session);
            }
            foreach (var modification in meter.Modifications)
            {
                modification.SaveOrUpdate(session);
            }
        }
    }
}
