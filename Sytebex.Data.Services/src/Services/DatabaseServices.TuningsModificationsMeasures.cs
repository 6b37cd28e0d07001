/*
 * Reads and creates tunings, modifications and measures, and reads areas and weathers. Each method
 * opens its own NHibernate session and disposes it before returning, so only associations fetched
 * eagerly or touched inside the session can be read from the returned entities afterwards.
 * DistinctRootEntity collapses the duplicate root rows that a joined collection fetch produces.
 * The two Create methods build an entity from the meter's bills, ordered by start date, and from
 * the single Project's date range, then pick how many bills it repeats over. After the session
 * closes, they save the entity through a high-priority job passed to ProcessJobs.
 */
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Database;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Resources;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using NHibernate.Transform;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytebex.Data.Services
{
    public partial class DatabaseServices : IDatabaseServices
    {
        #region Processing of tuning

        /// <summary>
        /// Returns a meter's tunings of one type, sorted by TouType and then TouPeriod. Each
        /// tuning's eagerly fetched equation members are then replaced by the result of
        /// GetTuningEquationMembers, which also joins each member's Variable and
        /// VariableDefinition. This costs one extra session and query per tuning.
        /// </summary>
        public IList<Tuning> GetTunings(long meterId, TuningType tuningType)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var tunings = session.QueryOver<Tuning>()
                    .Where(x => x.Meter.Id == meterId && x.TuningType == tuningType)
                    .Fetch(x => x.TuningEquationMembers).Eager
                    .TransformUsing(Transformers.DistinctRootEntity)
                    .OrderBy(x => x.TouType).Asc
                    .ThenBy(x => x.TouPeriod).Asc.List();
                foreach (var tuning in tunings)
                {
                    // Clearing first stops the members from the eager fetch from staying in the
                    // list beside the reloaded ones.
                    tuning.TuningEquationMembers.Clear();
                    foreach (var member in GetTuningEquationMembers(tuning.Id))
                    {
                        tuning.TuningEquationMembers.Add(member);
                    }
                }
                return tunings;
            }
        }

        /// <summary>
        /// Because both joins are left joins, members whose Variable or VariableDefinition is
        /// missing are still returned. The aliases exist only so that those associations load with
        /// the member.
        /// </summary>
        public IList<TuningEquationMember> GetTuningEquationMembers(long tuningId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                Variable variable = null;
                VariableDefinition variableDefinition = null;
                TuningEquationMember tuningEquationMember = null;
                return session.QueryOver(() => tuningEquationMember)
                    .Where(x => x.Tuning.Id == tuningId)
                    .Left.JoinAlias(() => tuningEquationMember.Variable, () => variable)
                    .Left.JoinAlias(() => variable.VariableDefinition, () => variableDefinition)
                    .TransformUsing(Transformers.DistinctRootEntity).List();
            }
        }

        /// <summary>
        /// Matches bill values through each value's equation member back to the tuning, so values
        /// of every member of that tuning come back, each with its Bill loaded.
        /// </summary>
        public IList<TuningBillValue> GetTuningBillValues(long tuningId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<TuningBillValue>().Where(x => x.TuningEquationMember.Tuning.Id == tuningId)
                    .Fetch(x => x.Bill).Eager
                    .TransformUsing(Transformers.DistinctRootEntity).List();
            }
        }

        #endregion Processing of tuning

        #region Processing of modification

        /// <summary>
        /// Returns null when no modification has this id. Meter is fetched so that it can be read
        /// after the session closes.
        /// </summary>
        public Modification GetModificationById(long modificationId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Modification>().Where(x => x.Id == modificationId)
                    .Fetch(x => x.Meter).Eager
                    .TransformUsing(Transformers.DistinctRootEntity).SingleOrDefault();
            }
        }

        public Modification CreateModificationEntity(long meterId, string modificationName, string description,
           ModificationKind modificationKind, TuningType tuningType, bool applyToConsumption, bool applyToDemand, int consumptionPeriodCode,
           int demandPeriodCode)
        {
            Modification modification;
            using (var session = _database.SessionFactory.OpenSession())
            {
                // An unknown meterId yields null here, and reading meter.Id on the next line then
                // throws.
                var meter = session.Query<Meter>().Where(x => x.Id == meterId).FirstOrDefault();
                var bills = (from x in session.Query<Bill>() where x.Meter.Id == meter.Id orderby x.StartDate select x).ToList();
                // Single throws unless exactly one Project row exists. Its start and end dates
                // bound the new modification.
                var project = session.Query<Project>().Single();
                modification = meter.NewModification(bills, modificationKind, tuningType, project.StartDate, project.EndDate);
                modification.Name = modificationName;
                modification.Description = description;
                modification.IsMatchIncludedBills = true;
                modification.IsMatchExludedBills = true;
                modification.IsApplyingToDemand = applyToDemand;
                modification.IsApplyingToConsumption = applyToConsumption;
                modification.IsAccountForLeapYears = true;
                modification.ConsumptionPeriod = consumptionPeriodCode;
                modification.DemandPeriod = demandPeriodCode;
                modification.IsShowingInTuningContract = true;
                // A ManualDirect adjustment starts at the meter's first bill; any other kind starts at
                // the tuning start bill, which TuningStartBillNumber gives 1-based, hence the
                // minus one. A TuningStartBillNumber of zero or above the bill count throws here.
                var startDate = modificationKind == ModificationKind.ManualDirect ? meter.FirstBillDate : bills[meter.TuningStartBillNumber - 1].StartDate;
                modification.StartDate = startDate;
                // The loop leaves numberOfIncludedBills at the index of the first bill whose
                // inclusive span from startDate reaches 365 days, or at bills.Count if no bill
                // does. Example: ManualDirect with monthly bills from Jan 1 starts at index 0.
                // Bill 11 ends Dec 31, giving 364 + 1 = 365, which is not below 365, so the loop
                // stops at 11.
                int numberOfIncludedBills = modificationKind == ModificationKind.ManualDirect ? 0 : meter.TuningStartBillNumber - 1;
                while (numberOfIncludedBills < bills.Count && ((bills[numberOfIncludedBills].EndDate.Subtract(startDate).TotalDays + 1) < 365))
                {
                    numberOfIncludedBills++;
                }
                // ManualDirect repeats the bills up to and including the one that reached a year,
                // so the example gives 12. Other kinds take the larger of the tuning's last bill
                // number and that count. For example, TuningStartBillNumber 3 with
                // TuningNumberOfBills 12 gives 14. Both cases are capped at the number of bills.
                modification.RepeatItemCount = modificationKind == ModificationKind.ManualDirect ?
                    Math.Min(numberOfIncludedBills + 1, bills.Count) :
                    Math.Min(Math.Max(meter.TuningStartBillNumber + meter.TuningNumberOfBills - 1, numberOfIncludedBills + 1), bills.Count);
            }
            // The save runs after the session is disposed, so the entity goes to the job detached.
            var job = new ModificationSaveJob(modification, PriorityType.High);
            ProcessJobs(new List<IJob>() { job });
            return modification;
        }

        /// <summary>
        /// Loads every modification of the meter and tuning type, then matches the name in memory
        /// as a case-insensitive substring. The first match is returned, or null if none matches. A
        /// null modificationName or a null stored Name throws at ToLower.
        /// </summary>
        public Modification GetModificationByName(long meterId, string modificationName, TuningType tuningType)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Modification>().Where(m => m.Meter.Id == meterId && m.TuningType == tuningType)
                    .Fetch(x => x.ModificationItems).Eager
                    .TransformUsing(Transformers.DistinctRootEntity).List().
                    Where(x => x.Name.ToLower().Contains(modificationName.ToLower())).Take(1).SingleOrDefault();
            }
        }

        /// <summary>
        /// Reorders the list so that modifications whose name contains Strings.BillMatching,
        /// ignoring case, come first. Each group keeps the order the query returned.
        /// </summary>
        public IList<Modification> GetModifications(long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var modifications = session.QueryOver<Modification>()
                    .Where(m => m.Meter.Id == meterId)
                    .Fetch(x => x.Meter).Eager
                    .TransformUsing(Transformers.DistinctRootEntity).List();
                var result = modifications.Where(x => x.Name.ToLower().Contains(Strings.BillMatching.ToLower())).ToList();
                result.AddRange(modifications.Where(x => !x.Name.ToLower().Contains(Strings.BillMatching.ToLower())).ToList());
                return result;
            }
        }

        /// <summary>
        /// Items come back sorted by EndDate, with their data collection loaded in the same query.
        /// </summary>
        public IList<ModificationItem> GetModificationItems(long modificationId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<ModificationItem>().Where(x => x.Modification.Id == modificationId)
                    .Fetch(x => x.ModificationItemsData).Eager
                    .TransformUsing(Transformers.DistinctRootEntity).OrderBy(x => x.EndDate).Asc.List();
            }
        }

        #endregion Processing of modification

        #region Processing of measure

        /// <summary>
        /// Returns every measure of the meter, with its items loaded and one entry per measure.
        /// </summary>
        public IList<Measure> GetMeasures(long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Measure>()
                    .Where(m => m.Meter.Id == meterId)
                    .Fetch(x => x.MeasureItems).Eager
                    .TransformUsing(Transformers.DistinctRootEntity).List();
            }
        }

        /// <summary>
        /// Returns null when no measure has this id. Meter and items are loaded for use after the
        /// session closes.
        /// </summary>
        public Measure GetMeasureById(long measureId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Measure>().Where(x => x.Id == measureId)
                    .Fetch(x => x.Meter).Eager
                    .Fetch(x => x.MeasureItems).Eager
                    .TransformUsing(Transformers.DistinctRootEntity).SingleOrDefault();
            }
        }

        /// <summary>
        /// Uses the given meter object as passed rather than reloading it. The repeat count always
        /// starts from meter.FirstBillDate and bill index 0, whatever the measure kind.
        /// </summary>
        public Measure CreateMeasureEntity(Meter meter, string measureName, MeasureKind measureKind)
        {
            Measure measure;
            using (var session = _database.SessionFactory.OpenSession())
            {
                var bills = (from x in session.Query<Bill>() where x.Meter.Id == meter.Id orderby x.StartDate select x).ToList();
                var project = session.Query<Project>().Single();
                measure = meter.NewMeasure(bills, measureKind, project.StartDate, project.EndDate);
                measure.Name = measureName;
                var firstBillDate = meter.FirstBillDate;
                int numberOfIncludedBills = 0;
                while (numberOfIncludedBills < bills.Count && ((bills[numberOfIncludedBills].EndDate.Subtract(firstBillDate).TotalDays + 1) < 365))
                {
                    numberOfIncludedBills++;
                }
                // This count has no cap at the number of bills. With six monthly bills, none spans
                // a year, so the loop ends at 6 and RepeatItemCount becomes 7.
                measure.RepeatItemCount = numberOfIncludedBills + 1;
            }
            var job = new MeasureSaveJob(measure, PriorityType.High);
            ProcessJobs(new List<IJob>() { job });
            return measure;
        }

        public IList<MeasureItem> GetMeasureItems(long measureId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<MeasureItem>().Where(x => x.Measure.Id == measureId)
                    .Fetch(x => x.MeasureItemsData).Eager
                    .TransformUsing(Transformers.DistinctRootEntity).OrderBy(x => x.EndDate).Asc.List();
            }
        }

        /// <summary>
        /// Loads each modifier's Variable, its definition's register items and its adjustments in
        /// one query. DistinctRootEntity folds the multiplied rows back to one modifier each, and
        /// the result is sorted by MeasureModifierKind.
        /// </summary>
        public IList<MeasureModifierMember> GetMeasureModifiers(long measureId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<MeasureModifierMember>().Where(x => x.Measure.Id == measureId)
                    .Fetch(x => x.Variable).Eager
                    .Fetch(x => x.Variable.VariableDefinition).Eager
                    .Fetch(x => x.Variable.VariableDefinition.VariableRegisterItems).Eager
                    .Fetch(x => x.Variable.VariableAdjustments).Eager
                    .TransformUsing(Transformers.DistinctRootEntity).OrderBy(x => x.MeasureModifierKind).Asc.List();
            }
        }

        #endregion Processing of measure

        #region Processing of modification

        /// <summary>
        /// Same fetch plan as GetMeasureModifiers, keyed by modification and sorted by
        /// ModificationModifierKind.
        /// </summary>
        public IList<ModificationModifierMember> GetModificationModifiers(long modificationId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<ModificationModifierMember>().Where(x => x.Modification.Id == modificationId)
                    .Fetch(x => x.Variable).Eager
                    .Fetch(x => x.Variable.VariableDefinition).Eager
                    .Fetch(x => x.Variable.VariableDefinition.VariableRegisterItems).Eager
                    .Fetch(x => x.Variable.VariableAdjustments).Eager
                    .TransformUsing(Transformers.DistinctRootEntity).OrderBy(x => x.ModificationModifierKind).Asc.List();
            }
        }

        #endregion Processing of modification

        #region Processing of area

        /// <summary>
        /// Loads all areas with Site, Country and State fetched eagerly. Unlike the other queries,
        /// it applies no distinct-root transformer.
        /// </summary>
        public IList<Area> GetAllAreas()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Area>().Fetch(x => x.Site).Eager
                    .Fetch(x => x.Country).Eager
                    .Fetch(x => x.State).Eager.List();
            }
        }

        #endregion Processing of area

        #region Processing of weather

        /// <summary>
        /// Loads every weather with its WeatherDays. DistinctRootEntity turns the one-row-per-day
        /// join back into one entry per weather.
        /// </summary>
        public IList<Weather> GetAllWeathers()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Weather>().Fetch(x => x.WeatherDays).Eager.TransformUsing(Transformers.DistinctRootEntity).List();
            }
        }

        #endregion Processing of weather
    }
}
