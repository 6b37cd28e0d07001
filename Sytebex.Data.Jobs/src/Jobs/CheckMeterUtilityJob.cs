/*
 * Brings a meter and its bills in line with the TOU types of the meter's utility. Execute opens a
 * session and transaction and hands the session to ExecuteInternal. ExecuteInternal reloads the
 * meter and utility by id. It then drops the meter's TOU types that the utility lacks and sets
 * display units on the rest. Finally it deletes and adds bill items, so each bill of the meter
 * ends with items for the utility's TOU types and no others. Changes to loaded entities are
 * written when the transaction commits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Model;
using NHibernate;
using NHibernate.Linq;

namespace Sytebex.Data.Jobs
{
    public class CheckMeterUtilityJob:IRecordJob
    {
        private readonly Meter _meter;
        private readonly bool _force;
        public PriorityType Priority { get; set; }
        public CheckMeterUtilityJob(Meter meter, bool force, PriorityType priority = PriorityType.Normal)
        {
            _meter = meter;
            _force = force;
            Priority = priority;
        }

        public void Execute(ExecutionContext context)
        {
            using (var session = context.Database.SessionFactory.OpenSession(context.Connection))
            using (var transaction = session.BeginTransaction())
            {
                ExecuteInternal(session);
                transaction.Commit();
            }
        }

        private void ExecuteInternal(ISession session)
        {
            var updatedMeter = session.Get<Meter>(_meter.Id);
            // A meter no longer in the database ends the job with no change, leaving the commit
            // nothing to write.
            if (updatedMeter == null) return;
            var updatedUtility = session.Get<Utility>(_meter.Utility.Id);
            // Stops when the stored meter's utility equals the utility loaded by the job's utility
            // id, so the sync below runs only when these differ.
            if (updatedMeter.Utility.Equals(updatedUtility)) return;
            var removed = new List<TouType>();
            foreach (var meterType in updatedMeter.MeterTouTypes.Values)
            {
                if (updatedUtility.UtilityTouTypes.TryGetValue(meterType.TouType, out var utilityType))
                {
                    // Falls back to the first unit in UnitList when no default is set, and to null
                    // when that list is empty.
                    meterType.DisplayUnit = utilityType.DefaultUnit ?? utilityType.UnitList.Select(x => x.Unit).FirstOrDefault();
                }
                else
                {
                    removed.Add(meterType.TouType);
                }
            }

            // Removal waits until the loop over Values has ended, since changing a dictionary
            // while enumerating it throws; each entity is deleted before its key leaves the map.
            foreach (var type in removed)
            {
                session.Delete(updatedMeter.MeterTouTypes[type]);
            }

            foreach (var type in removed)
            {
                updatedMeter.MeterTouTypes.Remove(type);
            }

            // Loads the meter's bills, earliest end date first, with their items left-joined;
            // DistinctRootEntity collapses the one row per item back to one Bill each, and the
            // left join keeps bills without items.
            var bills = session.QueryOver<Bill>().Where(x => x.Meter.Id == updatedMeter.Id).OrderBy(x => x.EndDate).Asc
                .Left.JoinQueryOver<BillItem>(x => x.BillItems).TransformUsing(global::NHibernate.Transform.Transformers.DistinctRootEntity).OrderBy(x => x.TouType).Asc.List();
            foreach (var bill in bills)
            {
                var toRemove = new List<BillItem>();
                foreach (var billItem in bill.BillItems)
                {
                    if (!updatedUtility.UtilityTouTypes.ContainsKey(billItem.TouType))
                    {
                        toRemove.Add(billItem);
                    }
                }
                foreach (var billItem in toRemove)
                {
                    session.Delete(billItem);
                    bill.BillItems.Remove(billItem);
                }

                // Example: utility types {A,B} and bill items {A,C}; C was deleted above, and a
                // new item for B is saved here, leaving {A,B}.
                foreach (var utilityTouType in updatedUtility.UtilityTouTypes.Values)
                {
                    if (bill.BillItems.All(x => x.TouType != utilityTouType.TouType))
                    {
                        var newItem = new BillItem
                        {
                            Bill = bill,
                            TouType = utilityTouType.TouType
                        };
                        session.Save(newItem);
                        bill.BillItems.Add(newItem);
                    }
                }
            }
        }

        public object Entity => _meter;

        public IRecord Record => _meter;

        public JobType JobType => JobType.Data;
    }
}
