/*
 * Builds calculated bills for one meter under a chosen scenario, and subtracts one calculated-bill
 * series from another. The constructor splits the given tunings and modifications into
 * pre-retrofit, year-1 and post-retrofit subsets. ResolveScenario then picks a resolver by
 * scenario type and hands it the matching subsets, along with the shared rate, weather, meter TOU
 * type and manual monthly limit data. ResolveScenarioDiff pairs two results by position and
 * differences their totals and their per-TOU usage and cost. ProgressEventArgs carries a progress
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Model;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.BusinessLogic
{
    public class ScenarioCalculator
    {
        private readonly Meter meter;
        private readonly List<WeatherDay> weather;
        /// <summary>
        /// Tuning lists per phase; each is null, not empty, when no tunings were passed, and
        /// resolvers receive that null as is.
        /// </summary>
        private readonly List<Sytebex.Data.Model.Tuning> preRetrofitTunings;
        private readonly List<Sytebex.Data.Model.Tuning> year1Tunings;
        private readonly List<Sytebex.Data.Model.Tuning> postRetrofitTunings;
        private readonly List<Modification> preRetrofitMods;
        private readonly List<Modification> year1Mods;
        private readonly List<Modification> postRetrofitMods;
        /// <summary>
        /// Subset of the pre-retrofit modifications whose Name equals Strings.BillMatching; used
        /// only by the preliminary baseline.
        /// </summary>
        private readonly List<Modification> billmatches;
        private readonly List<Measure> measures;
        private readonly List<RateGroup> rateGroups;
        private readonly IDictionary<TouType, MeterTouType> meterTouTypes;
        private readonly RateSettings rateSettings;
        /// <summary>
        /// Passed unchanged to every resolver that takes manual limits.
        /// </summary>
        private IList<MeterMonthlyMinimum> manualMonthlyMinimums;
        private IList<MeterMonthlyMaximum> manualMonthlyMaximums;

        public ScenarioCalculator(Meter _meter, RateSettings _rateSettings,
            List<RateGroup> _rateGroups, List<WeatherDay> _weather, List<Sytebex.Data.Model.Tuning> _tunings,
            List<Modification> _modifications, List<Measure> _measures, IDictionary<TouType, MeterTouType> _meterTouTypes,
            IList<MeterMonthlyMinimum> _manualMonthlyMinimums,
            IList<MeterMonthlyMaximum> _manualMonthlyMaximums)
        {
            meter = _meter;
            weather = _weather;
            preRetrofitTunings = _tunings == null ? null : _tunings.Where(x => x.TuningType == TuningType.PreRetrofit).ToList();
            year1Tunings = _tunings == null ? null : _tunings.Where(x => x.TuningType == TuningType.Year1Baseline).ToList();
            postRetrofitTunings = _tunings == null ? null : _tunings.Where(x => x.TuningType == TuningType.PostRetrofit).ToList();

            preRetrofitMods = _modifications == null ? null : _modifications.Where(x => x.TuningType == TuningType.PreRetrofit).ToList();
            // A modification flagged IsApplyingToYear1Baseline is included whatever its own
            // TuningType, so a flagged pre-retrofit modification lands in both preRetrofitMods and
            // year1Mods.
            year1Mods = _modifications == null ? null : _modifications.Where(x => x.IsApplyingToYear1Baseline || x.TuningType == TuningType.Year1Baseline).ToList();
            postRetrofitMods = _modifications == null ? null : _modifications.Where(x => x.TuningType == TuningType.PostRetrofit).ToList();
            // Built from preRetrofitMods rather than from _modifications, so bill-matching entries
            // of other tuning types are never picked up.
            billmatches = preRetrofitMods == null ? null : preRetrofitMods.Where(x => x.Name == Strings.BillMatching).ToList();

            meterTouTypes = _meterTouTypes;
            measures = _measures;
            rateGroups = _rateGroups;
            rateSettings = _rateSettings;

            manualMonthlyMinimums = _manualMonthlyMinimums;
            manualMonthlyMaximums = _manualMonthlyMaximums;
        }

        /// <summary>
        /// Leaves every field at its default of null.
        /// </summary>
        public ScenarioCalculator()
        {
        }

        /// <summary>
        /// Chooses a resolver for scenarioType and returns its bills; every case except the default
        /// projects meterTouTypes to a list of its values.
        /// </summary>
        public IList<CalculatedBill> ResolveScenario(IList<Bill> sourceBills, ScenarioType scenarioType, Unit temperatureUnit, bool MaxDeltaTDemand)
        {
            IScenarioResolver resolver;
            switch (scenarioType)
            {
                // Pre-retrofit tunings with all pre-retrofit modifications.
                case ScenarioType.Baseline:
                    resolver = new BaselineResolver(rateSettings, rateGroups, weather, preRetrofitTunings,
                        preRetrofitMods, meterTouTypes.Select(x => x.Value).ToList(), temperatureUnit, MaxDeltaTDemand,
                        manualMonthlyMinimums, manualMonthlyMaximums, meter, scenarioType);
                    break;
                case ScenarioType.Year1Baseline:
                    resolver = new BaselineResolver(rateSettings, rateGroups, weather, year1Tunings,
                        year1Mods, meterTouTypes.Select(x => x.Value).ToList(), temperatureUnit, MaxDeltaTDemand,
                        manualMonthlyMinimums, manualMonthlyMaximums, meter, scenarioType);
                    break;
                // Same tunings as Baseline but only the bill-matching modifications.
                case ScenarioType.PreliminaryBaseline:
                    resolver = new BaselineResolver(rateSettings, rateGroups, weather, preRetrofitTunings,
                        billmatches, meterTouTypes.Select(x => x.Value).ToList(), temperatureUnit, MaxDeltaTDemand,
                        manualMonthlyMinimums, manualMonthlyMaximums, meter, scenarioType);
                    break;
                // An empty modification list gives the tuned fit with no adjustments applied;
                // PostRetrofitFitline does the same with post-retrofit tunings.
                case ScenarioType.Fitline:
                    resolver = new BaselineResolver(rateSettings, rateGroups, weather, preRetrofitTunings,
                        new List<Modification>(), meterTouTypes.Select(x => x.Value).ToList(), temperatureUnit,
                        MaxDeltaTDemand, manualMonthlyMinimums, manualMonthlyMaximums, meter, scenarioType);
                    break;
                case ScenarioType.PostRetrofitBaseline:
                    resolver = new BaselineResolver(rateSettings, rateGroups, weather, postRetrofitTunings,
                        postRetrofitMods, meterTouTypes.Select(x => x.Value).ToList(), temperatureUnit, MaxDeltaTDemand,
                        manualMonthlyMinimums, manualMonthlyMaximums, meter, scenarioType);
                    break;
                case ScenarioType.PostRetrofitFitline:
                    resolver = new BaselineResolver(rateSettings, rateGroups, weather, postRetrofitTunings, 
                        new List<Modification>(), meterTouTypes.Select(x => x.Value).ToList(), temperatureUnit, 
                        MaxDeltaTDemand, manualMonthlyMinimums, manualMonthlyMaximums, meter, scenarioType);
                    break;
                // Only this case passes the measures, and it passes no scenarioType.
                case ScenarioType.Target:
                    resolver = new TargetResolver(rateSettings, rateGroups, weather, preRetrofitTunings,
                        preRetrofitMods, measures, meterTouTypes.Select(x => x.Value).ToList(), temperatureUnit,
                        MaxDeltaTDemand, manualMonthlyMinimums, manualMonthlyMaximums, meter);
                    break;
                // Gets no tunings, modifications, meter or MaxDeltaTDemand flag.
                case ScenarioType.SimActual:
                    resolver = new SimActualResolver(rateSettings, rateGroups, weather,
                        meterTouTypes.Select(x => x.Value).ToList(), temperatureUnit,
                        manualMonthlyMinimums, manualMonthlyMaximums);
                    break;
                // Any other scenario type uses the raw dictionary rather than its value list.
                default:
                    resolver = new ActualResolver(meterTouTypes);
                    break;
            }
            // Bills are sorted into a new list ascending by EndDate, so the caller's list keeps
            // its order; bills with equal end dates keep their relative order.
            return resolver.ResolveScenario(sourceBills.OrderBy(x => x.EndDate).ToList());
        }

        /// <summary>
        /// Builds a scenario-tagged difference, data1 minus data2, one result per index.
        /// </summary>
        public IList<CalculatedBill> ResolveScenarioDiff(ScenarioType scenario, IList<CalculatedBill> data1,
            IList<CalculatedBill> data2, bool useData1Second = false, bool useData2Second = false)
        {
            int maxCount = 0;
            // Pairs by position only, so a longer list's extra tail is dropped: with 12 and 10
            // bills, 10 differences come back.
            maxCount = Math.Min(data1.Count, data2.Count);

            var result = new List<CalculatedBill>();

            for (int i = 0; i < maxCount; i++)
            {
                var calcMeter = data1[i].Meter;
                // Dates, period, estimated flag, meter and the credit, misc and tax costs are
                // copied from data1 alone; TotalCost is the only bill-level value that is
                // differenced.
                var cb = new CalculatedBill
                {
                    StartDate = data1[i].StartDate,
                    EndDate = data1[i].EndDate,
                    PeriodMonth = data1[i].PeriodMonth,
                    Estimated = data1[i].Estimated,
                    CreditCost = data1[i].CreditCost,
                    MiscCost = data1[i].MiscCost,
                    TaxCost = data1[i].TaxCost,
                    TotalCost = data1[i].TotalCost - data2[i].TotalCost,
                    Meter = calcMeter,
                    ScenarioType = scenario

                };

                // Items exist only for TOU types present in both bills; a type found only in data2
                // is ignored.
                foreach (var bill1 in data1[i].CalculatedBillItems.Values)
                {
                    var key = bill1.TouType;
                    if (data2[i].CalculatedBillItems.ContainsKey(key))
                    {
                        // Each flag picks that side's second set of fields; a null second usage
                        // counts as 0, so with useData1Second set, a null OnPeakUsage2 and a data2
                        // OnPeakUsage of 50 give 0 - 50 = -50, while second costs are used as they
                        // are.
                        var billitem = new CalculatedBillItem
                        {
                            CalculatedBill = cb,
                            Meter = bill1.Meter,
                            TouType = key,
                            MeterTouType = bill1.MeterTouType,
                            PeriodMonth = bill1.PeriodMonth,
                            ScenarioType = scenario,
                            OnPeakUsage = (useData1Second ? bill1.OnPeakUsage2 ?? 0 : bill1.OnPeakUsage) - (useData2Second ? data2[i].CalculatedBillItems[key].OnPeakUsage2 ?? 0 : data2[i].CalculatedBillItems[key].OnPeakUsage),
                            OnPeakCost = (useData1Second ? bill1.OnPeakCost2 : bill1.OnPeakCost) - (useData2Second ? data2[i].CalculatedBillItems[key].OnPeakCost2 : data2[i].CalculatedBillItems[key].OnPeakCost),

                            OffPeakUsage = (useData1Second ? bill1.OffPeakUsage2 ?? 0 : bill1.OffPeakUsage) - (useData2Second ? data2[i].CalculatedBillItems[key].OffPeakUsage2 ?? 0 : data2[i].CalculatedBillItems[key].OffPeakUsage),
                            OffPeakCost = (useData1Second ? bill1.OffPeakCost2 : bill1.OffPeakCost) - (useData2Second ? data2[i].CalculatedBillItems[key].OffPeakCost2 : data2[i].CalculatedBillItems[key].OffPeakCost),

                            PartPeakUsage = (useData1Second ? bill1.PartPeakUsage2 ?? 0 : bill1.PartPeakUsage) - (useData2Second ? data2[i].CalculatedBillItems[key].PartPeakUsage2 ?? 0 : data2[i].CalculatedBillItems[key].PartPeakUsage),
                            PartPeakCost = (useData1Second ? bill1.PartPeakCost2 : bill1.PartPeakCost) - (useData2Second ? data2[i].CalculatedBillItems[key].PartPeakCost2 : data2[i].CalculatedBillItems[key].PartPeakCost),

                            SuperOffPeakUsage = (useData1Second ? bill1.SuperOffPeakUsage2 ?? 0 : bill1.SuperOffPeakUsage) - (useData2Second ? data2[i].CalculatedBillItems[key].SuperOffPeakUsage2 ?? 0 : data2[i].CalculatedBillItems[key].SuperOffPeakUsage),
                            SuperOffPeakCost = (useData1Second ? bill1.SuperOffPeakCost2 : bill1.SuperOffPeakCost) - (useData2Second ? data2[i].CalculatedBillItems[key].SuperOffPeakCost2 : data2[i].CalculatedBillItems[key].SuperOffPeakCost),

                            SuperOnPeakUsage = (useData1Second ? bill1.SuperOnPeakUsage2 ?? 0 : bill1.SuperOnPeakUsage) - (useData2Second ? data2[i].CalculatedBillItems[key].SuperOnPeakUsage2 ?? 0 : data2[i].CalculatedBillItems[key].SuperOnPeakUsage),
                            SuperOnPeakCost = (useData1Second ? bill1.SuperOnPeakCost2 : bill1.SuperOnPeakCost) - (useData2Second ? data2[i].CalculatedBillItems[key].SuperOnPeakCost2 : data2[i].CalculatedBillItems[key].SuperOnPeakCost),
                        };
                        // Totals are rebuilt from the differenced period values rather than by
                        // subtracting the two sides' totals.
                        billitem.SetCalculatedSumMaxTotalUsage();
                        billitem.SetCalculatedSumMaxTotalCost(0, null);
                        cb.CalculatedBillItems.Add(key, billitem);
                    }
                }
                // A bill is added even when no TOU type matched, leaving it with no items.
                result.Add(cb);
            }
            return result;
        }

    }
    /// <summary>
    /// Progress value fixed at construction and read-only outside the class.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(double progress)
        {
            this.Progress = progress;
        }

        public double Progress { get; private set; }
    }
}
