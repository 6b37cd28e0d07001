/*
 * Produces the calculated baseline bills for one meter by modelling each source bill's usage from
 * weather-based fitlines, applying modifications and pricing the result. The constructor records
 * which TOU types and periods the meter has and the display unit of each type, and builds a
 * CostCalculator. ResolveScenario then runs the steps in a fixed order. It builds the resolvers,
 * computes per-period ratios when tuning by sum, builds fitlines and modification items, creates
 * one calculated bill per source bill, and prices them. Fitline and ratio arrays are indexed by
 * source bill position, so that position ties each calculated bill to its values.
 */
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Modifications;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytebex.BusinessLogic
{
    /// <summary>
    /// Holds per-meter settings from the constructor and per-call results that ResolveScenario
    /// fills before the private helpers read them.
    /// </summary>
    public class BaselineResolver : IScenarioResolver
    {
        private CostCalculator costService;
        private List<WeatherDay> weatherDays;
        private List<Sytebex.Data.Model.Tuning> tunings;
        private List<Modification> modifications;
        private FitlineResolver fitlineResolver;
        private ModificationResolver modificationResolver;
        private Unit temperatureUnit;
        private bool maxDeltaTDemand;
        private DDCalculationMethod ddCalculationMethod;
        private List<MeterTouType> meterTouTypes;
        /// <summary>
        /// Display unit per TOU type, used to convert modelled usage before it is stored on a bill
        /// item.
        /// </summary>
        private Dictionary<TouType, Unit> conversionUnit;
        /// <summary>
        /// TOU types that have at least one flagged period, each with its periods in a fixed order:
        /// OnPeak, OffPeak, PartPeak, SuperOffPeak, SuperOnPeak.
        /// </summary>
        private Dictionary<TouType, List<TouPeriod>> touTypesAndPeriods;
        /// <summary>
        /// Fitline values by TOU type and period; each array holds one value per source bill
        /// position.
        /// </summary>
        private Dictionary<TouType, Dictionary<TouPeriod, double[]>> fitlines;
        /// <summary>
        /// Share of a period in its type's SumMax usage, one value per source bill position; filled
        /// only when tuning by sum.
        /// </summary>
        private Dictionary<TouType, Dictionary<TouPeriod, double[]>> touRatios;
        /// <summary>
        /// Parallel to modifications: entry i holds the items calculated for modifications[i].
        /// </summary>
        private List<ModificationItem>[] modificationItems;

        BaselineMethod baselinemethod;
        ScenarioType scenarioType;
        TuningType tuningType;
        bool isTuneBySumTou;
        Meter meter;

        /// <summary>
        /// Null until ResolveScenario has run, because the resolver is created there.
        /// </summary>
        public ModificationResolver ModificationResolver
        {
            get
            {
                return modificationResolver;
            }
        }

        /// <summary>
        /// Null until ResolveScenario has run.
        /// </summary>
        public List<ModificationItem>[] ModificationItems
        {
            get
            {
                return modificationItems;
            }
        }

        /// <summary>
        /// Stores the inputs and derives the TOU layout; no fitlines or bills are produced until
        /// ResolveScenario is called.
        /// </summary>
        public BaselineResolver(RateSettings _rateSettings, List<RateGroup> _rates, List<WeatherDay> _weatherDays,
            List<Sytebex.Data.Model.Tuning> _tunings, List<Modification> _modifications, List<MeterTouType> _meterTouTypes, Unit _temperatureUnit,
            bool _maxDeltaTDemand, IList<MeterMonthlyMinimum> _manualMonthlyMinimums, IList<MeterMonthlyMaximum> _manualMonthlyMaximums,
            Meter _meter, ScenarioType _scenarioType)
        {
            costService = new CostCalculator(_rateSettings, _rates, _meterTouTypes, _temperatureUnit, _manualMonthlyMinimums, _manualMonthlyMaximums);
            meter = _meter;
            tunings = _tunings;
            weatherDays = _weatherDays;
            modifications = _modifications;
            meterTouTypes = _meterTouTypes;
            temperatureUnit = _temperatureUnit;
            maxDeltaTDemand = _maxDeltaTDemand;
            scenarioType = _scenarioType;
            // The tuning type comes only from the first tuning. PreRetrofit is used when there are no
            // tunings.
            tuningType = _tunings.Count > 0 ? _tunings[0].TuningType : TuningType.PreRetrofit;
            // Requires the meter's Area, Site, Project and ProjectSettings to be loaded.
            baselinemethod = _meter.Area.Site.Project.ProjectSettings.BaselineMethod;

            touTypesAndPeriods = new Dictionary<TouType, List<TouPeriod>>();
            fitlines = new Dictionary<TouType, Dictionary<TouPeriod, double[]>>();
            touRatios = new Dictionary<TouType, Dictionary<TouPeriod, double[]>>();
            conversionUnit = new Dictionary<TouType, Unit>();
            ddCalculationMethod = _meter.DegreeDaysCalculationMethod;
            isTuneBySumTou = _meter.IsTuneBySumTou;

            // Meter TOU types with no period flag set are ignored, so they get neither a
            // conversion unit nor bill items.
            foreach (var meterTouType in meterTouTypes.Where(x => x.HasOnPeak || x.HasOffPeak || x.HasPartPeak || x.HasSuperOffPeak || x.HasSuperOnPeak))
            {
                // Dictionary.Add throws ArgumentException if two qualifying meter TOU types share
                // a TouType.
                conversionUnit.Add(meterTouType.TouType, meterTouType.DisplayUnit);

                if (!touTypesAndPeriods.ContainsKey(meterTouType.TouType))
                {
                    touTypesAndPeriods.Add(meterTouType.TouType, new List<TouPeriod>());
                }

                // The order of these checks fixes the period order, which decides which period
                // keeps its share when GetTouRatios caps a type's ratios at 1.
                if (meterTouType.HasOnPeak && !touTypesAndPeriods[meterTouType.TouType].Contains(TouPeriod.OnPeak))
                {
                    touTypesAndPeriods[meterTouType.TouType].Add(TouPeriod.OnPeak);
                }
                if (meterTouType.HasOffPeak && !touTypesAndPeriods[meterTouType.TouType].Contains(TouPeriod.OffPeak))
                {
                    touTypesAndPeriods[meterTouType.TouType].Add(TouPeriod.OffPeak);
                }
                if (meterTouType.HasPartPeak && !touTypesAndPeriods[meterTouType.TouType].Contains(TouPeriod.PartPeak))
                {
                    touTypesAndPeriods[meterTouType.TouType].Add(TouPeriod.PartPeak);
                }
                if (meterTouType.HasSuperOffPeak && !touTypesAndPeriods[meterTouType.TouType].Contains(TouPeriod.SuperOffPeak))
                {
                    touTypesAndPeriods[meterTouType.TouType].Add(TouPeriod.SuperOffPeak);
                }
                if (meterTouType.HasSuperOnPeak && !touTypesAndPeriods[meterTouType.TouType].Contains(TouPeriod.SuperOnPeak))
                {
                    touTypesAndPeriods[meterTouType.TouType].Add(TouPeriod.SuperOnPeak);
                }
            }
        }

        /// <summary>
        /// Returns all calculated bills under the PreRetrofit baseline method, otherwise only those
        /// in the meter's tuning bill window.
        /// </summary>
        public IList<CalculatedBill> ResolveScenario(IList<Bill> sourceBills)
        {
            // A new fitline resolver is built for each call because it is tied to the given source
            // bills.
            fitlineResolver = new FitlineResolver(weatherDays, sourceBills.ToList(), temperatureUnit, ddCalculationMethod, maxDeltaTDemand);
            modificationResolver = new ModificationResolver(meterTouTypes, weatherDays, temperatureUnit, ddCalculationMethod, maxDeltaTDemand, isTuneBySumTou, meter.Area.Site.Project.ProjectSettings.IsImportedFromMetrix);
            modificationItems = new List<ModificationItem>[modifications.Count];

            // Ratios must exist before GetBillItems runs, because GetCalculatedValues splits a
            // SumMax fitline with them.
            if (isTuneBySumTou)
            {
                GetTouRatios(sourceBills);
            }

            foreach (var tuning in tunings)
            {
                // create fitline for each tuning
                double[] monthlyMinimumUsage;
                // conversionUnit has no entry for a tuning whose TouType has no flagged period,
                // and the indexer then throws KeyNotFoundException.
                double[] fitline = fitlineResolver.GetFitline(tuning, conversionUnit[tuning.TouType], out monthlyMinimumUsage, useKFractionForFirstBillWhenCalculatingFitline: true);

                // When several tunings share a type and period, the last one in the list supplies
                // the fitline.
                if (!fitlines.ContainsKey(tuning.TouType))
                {
                    fitlines.Add(tuning.TouType, new Dictionary<TouPeriod, double[]> { { tuning.TouPeriod, fitline } });
                }
                else if (!fitlines[tuning.TouType].ContainsKey(tuning.TouPeriod))
                {
                    fitlines[tuning.TouType].Add(tuning.TouPeriod, fitline);
                }
                else
                {
                    fitlines[tuning.TouType][tuning.TouPeriod] = fitline;
                }
            }

            // create modification items
            for (int i = 0; i < modifications.Count; i++)
            {
                // Each modification is calculated only against tunings of its own tuning type.
                modificationItems[i] = modificationResolver.CalculateAllModificationItems(modifications[i], sourceBills.ToList(), tunings.Where(x => x.TuningType == modifications[i].TuningType).ToList());
            }

            List<CalculatedBill> bills = new List<CalculatedBill>();

            // create bill for each source bill
            for (int i = 0; i < sourceBills.Count; i++)
            {
                var calculatedBill = new CalculatedBill
                {
                    EndDate = sourceBills[i].EndDate,
                    Meter = sourceBills[i].Meter,
                    PeriodMonth = sourceBills[i].PeriodMonth,
                    StartDate = sourceBills[i].StartDate,
                    ScenarioType = scenarioType,
                    TotalCost = Decimal.Zero,
                };
                // The index i is passed so the bill reads fitline and ratio values at the same
                // position as its source bill.
                calculatedBill.CalculatedBillItems = GetBillItems(i, sourceBills[i], calculatedBill);

                bills.Add(calculatedBill);
            }

            // Costs are priced after all usages are set, because pricing reads the calculated
            // bills.
            CalculateCost(sourceBills, bills);

            if (baselinemethod == BaselineMethod.PreRetrofit)
            {
                return bills;
            }
            else
            {
                // Bill numbers start at 1, so 1 is subtracted to get a count of bills to skip. The
                // window is read from the second tuning settings when the first tuning is not of
                // type PreRetrofit.
                var skipBillNumber = (tuningType == TuningType.PreRetrofit ? meter.TuningStartBillNumber : meter.Tuning2StartBillNumber) - 1;
                var takeBillNumber = tuningType == TuningType.PreRetrofit ? meter.TuningNumberOfBills : meter.Tuning2NumberOfBills;
                // For example, a start bill number of 3 and 12 bills skips 2 and keeps the bills
                // at indexes 2 to 13; Take stops early if fewer bills remain.
                return bills.Skip(skipBillNumber).Take(takeBillNumber).ToList();
            }
        }

        /// <summary>
        /// A usage ratio for one TOU type and period over a base date range, whose month and day
        /// are projected onto the year of any bill being compared.
        /// </summary>
        private class TouRatio
        {
            /// <summary>
            /// Number of year boundaries the range crosses, so a December to January range stays a
            /// range across two years after projection.
            /// </summary>
            private int yearDiff;
            private int lastIntersectDays;
            /// <summary>
            /// Cache of the last period asked about and its answer; GetTouRatio asks twice with the
            /// same dates, and the second call is answered from here.
            /// </summary>
            private DateTime lastPeriodStart = DateTime.MinValue;
            private DateTime lastPeriodEnd = DateTime.MinValue;
            public DateTime StartDate { get; private set; }
            public DateTime EndDate { get; private set; }
            public TouType TouType { get; private set; }
            public TouPeriod TouPeriod { get; private set; }
            public double Value { get; private set; }

            public TouRatio(TouType _touType, TouPeriod _touPeriod, DateTime _startDate, DateTime _endDate, double _value)
            {
                TouType = _touType;
                TouPeriod = _touPeriod;
                StartDate = _startDate;
                EndDate = _endDate;
                Value = _value;

                yearDiff = _endDate.Year - _startDate.Year;
            }

            /// <summary>
            /// Returns the inclusive number of overlapping days between the projected range and the
            /// given period, or 0 when they do not overlap.
            /// </summary>
            public int GetIntersectDays(DateTime _periodStart, DateTime _periodEnd)
            {
                if (_periodStart == lastPeriodStart && _periodEnd == lastPeriodEnd)
                {
                    return lastIntersectDays;
                }

                lastPeriodStart = _periodStart;
                lastPeriodEnd = _periodEnd;

                // The range is projected onto the period end year, so only its month and day
                // matter.
                var year = _periodEnd.Year;
                // A range boundary on the last day of February maps to the last day of February in
                // the target year, which avoids an invalid 29 February in a non-leap year; for
                // example, 29 February 2020 projects to 28 February 2021.
                var endDate = EndDate.Month == 2 && (EndDate.Day == DateTime.DaysInMonth(EndDate.Year, EndDate.Month)) ? new DateTime(year, 3, 1).AddDays(-1) : new DateTime(year, EndDate.Month, EndDate.Day);
                var startDate = StartDate.Month == 2 && (StartDate.Day == DateTime.DaysInMonth(StartDate.Year, StartDate.Month)) ? new DateTime(year - yearDiff, 3, 1).AddDays(-1) : new DateTime(year - yearDiff, StartDate.Month, StartDate.Day);

                // For example, a projected range of 10 January to 9 February against a 1 February
                // to 28 February period gives a start of 1 February and an end of 9 February, so 9
                // days.
                var maxStartDate = startDate > _periodStart ? startDate : _periodStart;
                var minEndDate = endDate > _periodEnd ? _periodEnd : endDate;

                if (maxStartDate > minEndDate)
                {
                    lastIntersectDays = 0;
                }
                else
                {
                    lastIntersectDays = (minEndDate.Subtract(maxStartDate)).Days + 1;
                }
                return lastIntersectDays;
            }
        }

        /// <summary>
        /// Builds one ratio range per bill, TOU type and period over a one-year base window, then
        /// gives each source bill a ratio per period by weighting the ranges it overlaps.
        /// </summary>
        private void GetTouRatios(IList<Bill> sourceBills)
        {
            var skipBillNumber = (tuningType == TuningType.PreRetrofit ? meter.TuningStartBillNumber : meter.Tuning2StartBillNumber) - 1;
            var takeBillNumber = tuningType == TuningType.PreRetrofit ? meter.TuningNumberOfBills : meter.Tuning2NumberOfBills;
            // The last bill of the tuning window, limited to the last source bill.
            var lastBillPosition = Math.Min(skipBillNumber + takeBillNumber - 1, sourceBills.Count - 1);
            var baseRatioEndDate = sourceBills[lastBillPosition].EndDate;
            // The base year ends with that bill; for example, an end of 30 June 2021 gives a start
            // of 1 July 2020.
            var baseRatioStartDate = baseRatioEndDate.AddYears(-1).AddDays(1);
            // If a full year back would start before the window's first bill, the year is instead
            // counted forward from that bill, so a 15 September 2020 start gives an end of 14
            // September 2021.
            if (baseRatioStartDate < sourceBills[skipBillNumber].StartDate)
            {
				baseRatioStartDate = sourceBills[skipBillNumber].StartDate;
                baseRatioEndDate = baseRatioStartDate.AddYears(1).AddDays(-1);
            }
            // The bills that contain the base year's first and last days bound the loop, and the
            // window bounds are used when no bill contains them.
            var firstBillPosition = sourceBills.Where(x => x.StartDate <= baseRatioStartDate && x.EndDate >= baseRatioStartDate).FirstOrDefault();
            var startPosition = firstBillPosition == null ? skipBillNumber : sourceBills.IndexOf(firstBillPosition);

            var lastBillByEnd = sourceBills.Where(x => x.StartDate <= baseRatioEndDate && x.EndDate >= baseRatioEndDate).FirstOrDefault();
            var endPosition = lastBillByEnd == null ? lastBillPosition : sourceBills.IndexOf(lastBillByEnd);

            var touBaseRatios = new List<TouRatio>();
            // Only bills in the base year build ranges, but the arrays below are sized for every
            // source bill so that every position can be filled later.
            for (int i = startPosition; i <= endPosition; i++)
            {
                foreach (var touType in touTypesAndPeriods)
                {
                    if (!touRatios.ContainsKey(touType.Key))
                    {
                        touRatios.Add(touType.Key, new Dictionary<TouPeriod, double[]>());
                    }

                    // The SumMax usage of the bill is the denominator of each period's ratio; a
                    // missing usage counts as 0.
                    var totalUsage = sourceBills[i].GetUsage(touType.Key, TouPeriod.SumMax) ?? 0.0;
                    foreach (var touPeriod in touType.Value)
                    {
                        if (!touRatios[touType.Key].ContainsKey(touPeriod))
                        {
                            touRatios[touType.Key].Add(touPeriod, new double[sourceBills.Count]);
                        }

                        var value = sourceBills[i].GetUsage(touType.Key, touPeriod) ?? 0.0;
                        // With a zero total every period gets 1.0, and the cap below then leaves
                        // the whole share to the first period in order.
                        var rate = totalUsage == 0 ? 1.0 : value / totalUsage;
                        // The range is clipped to the base year so that bills straddling its edges
                        // count only their days inside it.
                        var startDate = sourceBills[i].StartDate < baseRatioStartDate ? baseRatioStartDate : sourceBills[i].StartDate;
                        var endDate = sourceBills[i].EndDate > baseRatioEndDate ? baseRatioEndDate : sourceBills[i].EndDate;

                        touBaseRatios.Add(new TouRatio(touType.Key, touPeriod, startDate, endDate, rate));
                    }
                }
            }

            // Every source bill gets ratios, including bills outside the base year, by projecting
            // the base ranges onto the bill's year.
            for (int i = 0; i < sourceBills.Count; i++)
            {
                foreach (var touType in touTypesAndPeriods)
                {
                    var totalTouRatio = 0.0;
                    foreach (var touPeriod in touType.Value)
                    {
                        var touRatio = GetTouRatio(touBaseRatios, touType.Key, touPeriod, sourceBills[i].StartDate, sourceBills[i].EndDate);
                        // Periods are handled in order and the running total is capped at 1; for
                        // example, OnPeak 0.6 followed by OffPeak 0.5 leaves OffPeak at 0.4.
                        if (totalTouRatio + touRatio > 1)
                        {
                            touRatio = 1 - totalTouRatio;
                        }
                        touRatios[touType.Key][touPeriod][i] = touRatio;
                        totalTouRatio = totalTouRatio + touRatio;
                    }
                }
            }
        }

        /// <summary>
        /// With one overlapping range its value is used as it is; with several, each value is
        /// weighted by its share of the bill's days, and 0 is returned when none overlap.
        /// </summary>
        private double GetTouRatio(List<TouRatio> touBaseRatios, TouType touType, TouPeriod touPeriod, DateTime startDate, DateTime endDate)
        {
            var result = 0.0;
            var ranges = touBaseRatios.Where(x => x.TouType == touType && x.TouPeriod == touPeriod && x.GetIntersectDays(startDate, endDate) > 0).ToList();
            // Inclusive day count as a double, so the division below is not integer division.
            var totalDays = endDate.Subtract(startDate).TotalDays + 1;
            if (ranges.Count == 1)
            {
                result = ranges[0].Value;
            }
            else
            {
                foreach (var range in ranges)
                {
                    // For example, in a 30-day bill, ranges of 0.5 over 20 days and 0.8 over 10
                    // days give 0.5 × 20/30 + 0.8 × 10/30 = 0.6.
                    var kf = range.GetIntersectDays(startDate, endDate) / totalDays;
                    result = result + range.Value * kf;
                }
            }
            // The result is capped at 1 so one period never takes more than the whole usage.
            if (result > 1)
            {
                result = 1.0;
            }
            return result;
        }

        /// <summary>
        /// Creates one item per TOU type with each period's usage and a SumMax total, keyed by TOU
        /// type.
        /// </summary>
        private IDictionary<TouType, CalculatedBillItem> GetBillItems(int position, Bill sourceBill, CalculatedBill ownerBill)
        {
            var result = new Dictionary<TouType, CalculatedBillItem>();

            foreach (var touType in touTypesAndPeriods)
            {
                var billItem = new CalculatedBillItem
                {
                    TouType = touType.Key,
                    CalculatedBill = ownerBill,
                    Meter = ownerBill.Meter,
                    ScenarioType = scenarioType,
                    MeterTouType = meterTouTypes.Where(x => x.TouType == touType.Key).FirstOrDefault(),
                };

                foreach (TouPeriod touPeriod in touType.Value)
                {
                    // Calculate usage
                    GetCalculatedValues(billItem, sourceBill, touType.Key, touPeriod, position);
                }

                // When tuning by sum, the SumMax usage comes from the modelled sum itself;
                // otherwise SetCalculatedSumMaxTotalUsage sets the total.
                if (isTuneBySumTou)
                {
                    // Get sum Usage

                    GetCalculatedValues(billItem, sourceBill, touType.Key, TouPeriod.SumMax, position);
                }
                else
                {
                    // Calculate total usage
                    billItem.SetCalculatedSumMaxTotalUsage();
                }
                result.Add(touType.Key, billItem);
            }

            return result;
        }

        /// <summary>
        /// Sets the usage for one period from the fitline value at the bill's position after
        /// modifications are applied, converted with the type's display unit; the usage is 0 when
        /// no fitline applies.
        /// </summary>
        private void GetCalculatedValues(CalculatedBillItem calculatedBillItem, Bill sourceBill, TouType touType, TouPeriod touPeriod, int position)
        {
            var value = 0.0;
            var migratedValue = 0.0;
            if (fitlines.ContainsKey(touType))
            {
                // When tuning by sum, modifications are applied to the SumMax value, which is then
                // split by the period's ratio, even if a fitline for the period itself exists.
                if (isTuneBySumTou && fitlines[touType].ContainsKey(TouPeriod.SumMax))
                {
                    value = fitlines[touType][TouPeriod.SumMax][position];
                    modificationResolver.ApplyModifications(modifications, modificationItems, sourceBill, value, out migratedValue, touType, TouPeriod.SumMax);

                    // SumMax keeps the full value; for example, a modified sum of 900 with an
                    // OnPeak ratio of 0.4 gives 360 for OnPeak.
                    var kf = touPeriod == TouPeriod.SumMax ? 1 : touRatios[touType][touPeriod][position];
                    migratedValue = migratedValue * kf;
                }
                else if (fitlines[touType].ContainsKey(touPeriod))
                {
                    value = fitlines[touType][touPeriod][position];
                    modificationResolver.ApplyModifications(modifications, modificationItems, sourceBill, value, out migratedValue, touType, touPeriod);
                }
            }

            // conversionUnit has an entry for every type in touTypesAndPeriods because both were
            // filled in the same constructor loop.
            migratedValue = migratedValue.ConvertFrom(conversionUnit[touType]);
            calculatedBillItem.SetUsage(touPeriod, migratedValue);
        }

        /// <summary>
        /// Prices the bills in three ordered steps: base cost for all bills, then each bill's
        /// modification costs, then the bill rates.
        /// </summary>
        private void CalculateCost(IList<Bill> sourceBills, List<CalculatedBill> bills)
        {
            costService.CalculateAllBillsCost(sourceBills, bills, scenarioType, null);
            foreach (var bill in bills)
            {
                modificationResolver.ApplyModificationCosts(modifications, modificationItems, bill);
            }
            costService.AssignBillRates(sourceBills, bills);
        }
    }
}
