/*
 * Loads meters and their related rows through NHibernate and builds portfolio fit statistics from
 * bill data. Each method opens its own session and disposes it before returning, so only the
 * associations fetched inside the method come back loaded. The meter lookups differ in which
 * associations they fetch eagerly and in how they treat an unknown id. CreateMeter builds a meter
 * inside a session but saves it afterwards through a MeterSaveJob passed to ProcessJobs.
 * CalculatePortfolioStatistics groups meters by utility and sums per-calendar-month usage from
 * metered and baseline calculated bills. It then scales those sums by average bill length and
 * computes R2 and CVRMSE per utility and for the whole portfolio.
 */
namespace Sytebex.Data.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using BusinessLogic.Extensions;

    using BusinessLogic.Tuning;

    using Database;

    using Helpers;

    using Jobs;

    using Model;

    using global::NHibernate;
    using global::NHibernate.Linq;
    using global::NHibernate.Transform;

    using Newtonsoft.Json;

    using Resources;

    public partial class DatabaseServices : IDatabaseServices, IDisposable
    {
        /// <summary>
        /// Id 0 returns null without opening a session.
        /// </summary>
        public Meter GetMeterById(long meterId)
        {
            if (meterId == 0)
            {
                return null;
            }
            using (var session = _database.SessionFactory.OpenSession())
            {

                // Fetches the area, site and project chain plus the TOU types in one query.
                // Joining the MeterTouTypes collection repeats the meter row, and
                // DistinctRootEntity collapses those rows back to one Meter.
                var result = session.QueryOver<Meter>()
                    .Where(x => x.Id == meterId)
                    .Fetch(x => x.Area).Eager
                    .Fetch(x => x.Area.Site).Eager
                    .Fetch(x => x.Area.Site.Project).Eager
                    .Fetch(x => x.MeterTouTypes).Eager
                    .TransformUsing(Transformers.DistinctRootEntity)
                    .SingleOrDefault();

                // Event items are loaded in a second query rather than fetched eagerly with the
                // area chain. SingleOrDefault returns null for an unknown id, which is returned
                // as is.
                if (result != null)
                    result.EventItems = session.Query<MeterEventItem>().Where(x => x.Meter.Id == meterId).Distinct().ToList();

                return result;
            }
        }

        /// <summary>
        /// Lighter lookup that skips the area chain and fetches TOU types and event items in the
        /// same query. Id 0 returns null, and an unknown id returns null through SingleOrDefault.
        /// </summary>
        public Meter GetMeterById_light(long meterId)
        {
            if (meterId == 0)
            {
                return null;
            }
            using (var session = _database.SessionFactory.OpenSession())
            {

                // Two collection fetches multiply the joined rows, so DistinctRootEntity is needed
                // to reduce them to a single Meter instance.
                return session.QueryOver<Meter>()
                    .Where(x => x.Id == meterId)
                    .Fetch(x => x.MeterTouTypes).Eager
                    .Fetch(x => x.EventItems).Eager
                    .TransformUsing(Transformers.DistinctRootEntity)
                    .SingleOrDefault();
            }
        }

        /// <summary>
        /// Has no id-0 guard and no eager fetches. First throws when no meter has the id, unlike
        /// the null returned by the two lookups above.
        /// </summary>
        public Meter GetJustMeterById(long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.Query<Meter>().Where(x => x.Id == meterId).First();
            }
        }

        /// <summary>
        /// Native SQL over the bill items of this meter's bills keeps only TOU types with positive
        /// usage in at least one of the five peak columns. GROUP BY lists each type once, in
        /// ascending order. A meter with no such items returns an empty list with both flags false.
        /// </summary>
        public IList<TouType> GetDemandConsumptionFlagsForMeter(long meterId, out bool hasConsumption, out bool hasDemand)
        {
            hasConsumption = false;
            hasDemand = false;

            using (var session = _database.SessionFactory.OpenSession())
            {
                var sql = @"SELECT bi.TouType FROM BillItem bi JOIN Bill b on bi.Bill_Id=b.Id WHERE (b.Meter_Id=:meterId)AND(bi.OnPeakUsage>0 or bi.OffPeakUsage>0 or bi.PartPeakUsage>0 or bi.SuperOffPeakUsage>0 or bi.SuperOnPeakUsage>0) GROUP BY bi.TouType ORDER BY bi.TouType ";

                // The meterId value is bound as a named parameter rather than concatenated into
                // the SQL text, and the TouType column is read as a 32-bit integer scalar.
                var query = session.CreateSQLQuery(sql)
                    .AddScalar("TouType", NHibernateUtil.Int32)
                    .SetParameter("meterId", meterId);

                var result = query.List<TouType>();
                foreach (var touType in result)
                {
                    if (touType == TouType.Consumption)
                    {
                        hasConsumption = true;
                    }

                    // BilledDemand readings set the demand flag, the same as Demand.
                    if (touType == TouType.Demand || touType == TouType.BilledDemand)
                    {
                        hasDemand = true;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Also fetches the site's weather. There is no id-0 guard, and an unknown id yields a null
        /// meter while the flags are still computed from bills.
        /// </summary>
        public Meter GetMeterByIdForTuning(long meterId, out bool hasConsumption, out bool hasDemand)
        {
            hasConsumption = false;
            hasDemand = false;
            using (var session = _database.SessionFactory.OpenSession())
            {
                var result = session.QueryOver<Meter>()
                    .Where(x => x.Id == meterId)
                    .Fetch(x => x.Area).Eager
                    .Fetch(x => x.Area.Site).Eager
                    .Fetch(x => x.Area.Site.Weather).Eager
                    .Fetch(x => x.Area.Site.Project).Eager
                    .Fetch(x => x.MeterTouTypes).Eager
                    .TransformUsing(Transformers.DistinctRootEntity)
                    .SingleOrDefault();
                // Opens a second session while this one is still open. Only the out flags are
                // kept; the returned TOU type list is discarded.
                this.GetDemandConsumptionFlagsForMeter(meterId, out hasConsumption, out hasDemand);

                return result;
            }
        }

        /// <summary>
        /// Returns every monthly minimum row for the meter in no particular order, or an empty list
        /// when there are none. The maximums method below works the same way.
        /// </summary>
        public IList<MeterMonthlyMinimum> GetMeterMonthlyMinimumsByMeterId(long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var result = session.Query<MeterMonthlyMinimum>()
                    .Where(x => x.Meter.Id == meterId)
                    .ToList();
                return result;
            }
        }

        public IList<MeterMonthlyMaximum> GetMeterMonthlyMaximumsByMeterId(long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var result = session.Query<MeterMonthlyMaximum>()
                    .Where(x => x.Meter.Id == meterId)
                    .ToList();
                return result;
            }
        }

        public IList<Calculation> GetAllCalculations()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Calculation>().List();
            }
        }

        /// <summary>
        /// The meter is only built inside the session, and the save happens through the job after
        /// the session closes. The returned tree item reads newMeter.Id after ProcessJobs, so it
        /// carries whatever id the job's save left on the meter.
        /// </summary>
        public BO.ProjectTreeItem CreateMeter(Area area)
        {
            Model.Meter newMeter;
            using (var session = _database.SessionFactory.OpenSession())
            {
                // New meters always start as Electricity. Single() throws unless exactly one Electricity
                // utility exists.
                var utility = session.Query<Utility>().Single(u => u.UtilityType == UtilityType.Electricity);
                // The unit system comes from the current project settings and is handed to
                // NewMeter.
                var projectSettings = session.GetCurrentProjectSettings();
                newMeter = area.NewMeter(utility, projectSettings.UnitSystem);
                // The number counts meters across all areas. For example, with 4 meters existing,
                // both the name and the meter number are formatted with 5.
                var count = session.Query<Meter>().Count() + 1;
                newMeter.Name = String.Format(Strings.CreateMeter_NewMeter, count);
                newMeter.MeterNumber = String.Format(Strings.CreateMeter_NewMeter, count);
            }
            var job = new MeterSaveJob(newMeter, PriorityType.High);
            this.ProcessJobs(new List<IJob> { job });
            return new BO.ProjectTreeItem { ItemId = newMeter.Id, ItemName = newMeter.Name, ItemType = typeof(Meter) };
        }

        public bool IsDDCalculationMethodEnabled()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                // True when any meter uses a degree-day method other than OptionDisabled. This relies on
                // OptionDisabled ordering below every other enum value.
                var meter = session.Query<Meter>().Where(x => x.DegreeDaysCalculationMethod > DDCalculationMethod.OptionDisabled).FirstOrDefault();
                return meter != null;
            }
        }

        /// <summary>
        /// Returns one PortfolioStatistic per utility used by any meter, followed by one final
        /// entry with a null Utility that holds the portfolio-wide totals.
        /// </summary>
        public IList<PortfolioStatistic> CalculatePortfolioStatistics()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var resultsList = new List<PortfolioStatistic>();

                var projectUtilityIds = session.Query<Meter>().Select(x => x.Utility.Id).Distinct().ToList();
                // The totals convert every usage to kBtu so that different utilities can be
                // summed. The per-utility sums use each meter's display unit instead.
                var kbtuUnit = session.QueryOver<Unit>().Where(x => x.Name == "kBtu").SingleOrDefault();

                // Every array is indexed 0 to 11 for January to December, matched through
                // PeriodMonth.Month. The monthlySumsOfBaseline lists hold bill day counts, which
                // are averaged later.
                var allMonthlySumsOfBaseline = new List<double>[12];
                var allMonthlySumsOfKBtus = new double[12];
                var allMonthlySumsOfBaselineByDay = new double[12];
                var allMonthlySumsOfKBtusByDay = new double[12];
                var allMonthlyAveragesOfBaselineByDay = new double[12];

                foreach (var projectUtilityId in projectUtilityIds)
                {
                    // These per-utility accumulators are recreated for each utility, while the
                    // all-prefixed arrays keep accumulating across utilities.
                    var monthlySumsOfBaseline = new List<double>[12];
                    var monthlySumsOfKbtus = new double[12];
                    var monthlySumsOfBaselineByDay = new double[12];
                    var monthlySumsOfKbtusByDay = new double[12];
                    var monthlyAveragesOfBaselineByDay = new double[12];

                    foreach (var meter in session.QueryOver<Meter>().Where(x => x.Utility.Id == projectUtilityId && x.IncludeInPortfolioStatistic).List())
                    {
                        // A meter with bill-matched consumption tunings is skipped when every one
                        // of them has a zero baseload coefficient; meters with no such tunings are
                        // kept. Single() throws unless a tuning has exactly one baseload member.
                        var tunings = session.QueryOver<Tuning>().Where(x => x.Meter.Id == meter.Id && x.TouType == TouType.Consumption && x.IsBillMatched).List();
                        if (tunings.Count > 0)
                        {
                            var skipMeter = true;
                            foreach (var tuning in tunings)
                            {
                                if (tuning.TuningEquationMembers.Where(m => m.TuningEquationMemberKind == TuningEquationMemberKind.Baseload).Single().RegressionCoefficient != 0)
                                {
                                    skipMeter = false;
                                }
                            }

                            if (skipMeter)
                            {
                                continue;
                            }
                        }

                        // Falls back to the utility's default consumption unit when the meter has
                        // no display unit.
                        var displayUnit = meter.MeterTouTypes[TouType.Consumption].DisplayUnit;
                        if (displayUnit == null)
                        {
                            displayUnit = session.QueryOver<UtilityTouType>().Where(x => x.Utility.Id == projectUtilityId && x.TouType == TouType.Consumption).SingleOrDefault().DefaultUnit;
                        }

                        // Exclusions come from all consumption tunings of the meter, bill-matched
                        // or not, and their JSON id lists are concatenated. A null or empty JSON
                        // string adds nothing, and lists [3,5] and [5] give [3,5,5], which is
                        // harmless for Contains.
                        var excludedBillIds = session.QueryOver<Tuning>().Where(x => x.Meter.Id == meter.Id && x.TouType == TouType.Consumption).List()
                            .Select(x => {
                                return string.IsNullOrEmpty(x.ExcludedBillsJson) ? new List<long>() : JsonConvert.DeserializeObject<List<long>>(x.ExcludedBillsJson);
                            }).Aggregate(new List<long>(), (x, y) => {
                                return x.Concat(y).ToList();
                            });

                        // Bills are ordered by end date, then the first TuningStartBillNumber-1
                        // are skipped and TuningNumberOfBills are taken. For example, start 3 and
                        // count 12 yield bills 3 to 14. Exclusions are applied in memory after
                        // this window, so each excluded bill shrinks the set rather than being
                        // replaced.
                        var meteredBills = session.QueryOver<Bill>()
                            .Where(x => x.Meter.Id == meter.Id)
                            .OrderBy(x => x.EndDate).Asc
                            .Skip(meter.TuningStartBillNumber - 1)
                            .Take(meter.TuningNumberOfBills)
                            .List().Where(x => !excludedBillIds.Contains(x.Id)).ToList();

                        if (meteredBills.Count > 0)
                        {
                            var startDates = meteredBills.Select(x => x.StartDate).ToList();
                            var endDates = meteredBills.Select(x => x.EndDate).ToList();
                            var minStartDate = startDates.Min();
                            var maxEndDate = endDates.Max();

                            // Only baseline calculated bills inside the metered date span are
                            // loaded. The in-memory filter keeps those whose start date matches
                            // some metered start and whose end date matches some metered end, each
                            // checked separately, not as a pair.
                            var calculatedBills = session.QueryOver<CalculatedBill>().Where(x => x.Meter.Id == meter.Id && x.ScenarioType == ScenarioType.Baseline && x.StartDate >= minStartDate && x.EndDate <= maxEndDate).OrderBy(x => x.EndDate).Asc.List();
                            calculatedBills = calculatedBills.Where(x => startDates.Contains(x.StartDate) && endDates.Contains(x.EndDate)).ToList();

                            // The day lists are created lazily here. A utility whose meters
                            // contribute no bills leaves them null, and the averaging loop treats
                            // null as zero.
                            for (int i = 0; i < 12; i++)
                            {
                                if (monthlySumsOfBaseline[i] == null)
                                {
                                    monthlySumsOfBaseline[i] = new List<double>();
                                }

                                if (allMonthlySumsOfBaseline[i] == null)
                                {
                                    allMonthlySumsOfBaseline[i] = new List<double>();
                                }

                                // Bills are sorted by end date, so only the latest bill of each
                                // calendar month counts for this meter; earlier bills in the same
                                // month are ignored.
                                var lastBillInMonth = meteredBills.LastOrDefault(x => x.PeriodMonth.Month == i + 1);
                                var lastCalcBillInMonth = calculatedBills.LastOrDefault(x => x.PeriodMonth.Month == i + 1);

                                if (lastBillInMonth != null)
                                {
                                    // A missing usage counts as 0. The same usage is added once in
                                    // the display unit for the utility sum and once in kBtu for
                                    // the portfolio sum.
                                    monthlySumsOfKbtus[i] += lastBillInMonth.GetUsage(TouType.Consumption, TouPeriod.SumMax).GetValueOrDefault().ConvertTo(displayUnit);
                                    allMonthlySumsOfKBtus[i] += lastBillInMonth.GetUsage(TouType.Consumption, TouPeriod.SumMax).GetValueOrDefault().ConvertTo(kbtuUnit);

                                    // The day count goes into both lists, so the later average is
                                    // taken per bill, not per meter.
                                    var numDays = lastBillInMonth.GetDays();
                                    monthlySumsOfBaseline[i].Add(numDays);
                                    allMonthlySumsOfBaseline[i].Add(numDays);
                                }

                                if (lastCalcBillInMonth != null)
                                {
                                    monthlySumsOfBaselineByDay[i] += lastCalcBillInMonth.GetCalculatedSumOrMaxOfUsage(TouType.Consumption).ConvertTo(displayUnit);
                                    allMonthlySumsOfBaselineByDay[i] += lastCalcBillInMonth.GetCalculatedSumOrMaxOfUsage(TouType.Consumption).ConvertTo(kbtuUnit);
                                }
                            }
                        }
                    }

                    // Divides each month's usage by that month's mean bill length. For example,
                    // bills of 30 and 32 days average 31, so a summed usage of 620 becomes 20 per
                    // day. Months with no bills give 0 rather than dividing by zero.
                    for (int i = 0; i < 12; i++)
                    {
                        var daysAverage = (monthlySumsOfBaseline[i] == null || monthlySumsOfBaseline[i].Count == 0) ? 0 : monthlySumsOfBaseline[i].Average();
                        monthlySumsOfKbtusByDay[i] = daysAverage == 0 ? 0 : monthlySumsOfKbtus[i] / daysAverage;
                        monthlyAveragesOfBaselineByDay[i] = daysAverage == 0 ? 0 : monthlySumsOfBaselineByDay[i] / daysAverage;
                    }

                    // R2 compares the per-day actual values with the per-day baseline over the 12
                    // months. CVRMSE uses the unscaled monthly sums and is passed 11, the array
                    // length minus one.
                    var r2 = TuningCalculator.CalculateR2(monthlySumsOfKbtusByDay, monthlyAveragesOfBaselineByDay);
                    var cvrmse = TuningCalculator.CalculateCVRMSE(monthlySumsOfKbtus, monthlySumsOfBaselineByDay, monthlySumsOfKbtus.Length - 1);

                    var utility = session.Query<Utility>().Where(x => x.Id == projectUtilityId).SingleOrDefault();
                    resultsList.Add(new PortfolioStatistic { Utility = utility, R2 = r2, CVRMSE = cvrmse });
                }

                // Applies the same per-day scaling to the portfolio totals, which are in kBtu.
                for (int i = 0; i < 12; i++)
                {
                    var daysAverage = allMonthlySumsOfBaseline[i] == null || allMonthlySumsOfBaseline[i].Count == 0 ? 0 : allMonthlySumsOfBaseline[i].Average();
                    allMonthlySumsOfKBtusByDay[i] = daysAverage == 0 ? 0 : allMonthlySumsOfKBtus[i] / daysAverage;
                    allMonthlyAveragesOfBaselineByDay[i] = daysAverage == 0 ? 0 : allMonthlySumsOfBaselineByDay[i] / daysAverage;
                }

                var totalR2 = TuningCalculator.CalculateR2(allMonthlySumsOfKBtusByDay, allMonthlyAveragesOfBaselineByDay);
                var totalCvrmse = TuningCalculator.CalculateCVRMSE(allMonthlySumsOfKBtus, allMonthlySumsOfBaselineByDay, allMonthlySumsOfKBtus.Length - 1);
                resultsList.Add(new PortfolioStatistic { Utility = null, R2 = totalR2, CVRMSE = totalCvrmse });

                return resultsList;
            }
        }
    }
}
