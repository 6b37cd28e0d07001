/*
 * Produces twelve TMY bills, January to December, for one meter under one scenario, by evaluating
 * each tuning's regression equation against TMY weather and variable values and then pricing the
 * result. The constructor works out which TouTypes carry periods, and that fixes the item set
 * every bill gets. ResolveScenario picks a real or blank reference bill for each month and builds
 * index-aligned calculated bills and TMY bills. It writes fitline usage, optionally adjusted by
 * modifications, into the calculated bills, runs the cost calculator and modification costs, and
 * finally copies usages and costs onto the TMY bills. PopulateTMYVariableValues must run for a
 * tuning before CalculateFitline reads it, because the shared TMYVariableValues map is cleared and
 * refilled for each tuning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Modifications;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data;
using Sytebex.Data.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Sytebex.BusinessLogic.Scenario
{
    /// <summary>
    /// Holds per-meter setup built once in the constructor; each ResolveScenario call builds fresh
    /// bill lists but reuses the shared TMYVariableValues map.
    /// </summary>
    public class TMYScenarioResolver
    {
        private RateSettings rateSettings;
        private CostCalculator costService;
        private List<WeatherDay> tmyWeatherDays;
        private List<Sytebex.Data.Model.Tuning> tunings;
        private List<Modification> modifications;
        private ModificationResolver modificationResolver;
        private Unit temperatureUnit;
        private bool maxDeltaTDemand;
        private DDCalculationMethod ddCalculationMethod;
        private List<MeterTouType> meterTouTypes;
        /// <summary>
        /// Display unit per TouType; fitline usage is computed in this unit and converted from it
        /// only when stored on a calculated bill item.
        /// </summary>
        private Dictionary<TouType, Unit> conversionUnit;
        /// <summary>
        /// TouTypes that get an item on every bill, each with the periods flagged on its meter
        /// TouType, kept in the order OnPeak, OffPeak, PartPeak, SuperOffPeak, SuperOnPeak.
        /// </summary>
        private Dictionary<TouType, List<TouPeriod>> touTypesAndPeriods;
        private Dictionary<TouType, Dictionary<TouPeriod, double[]>> touRatios;
        public IDictionary<long, Variable> variables;
        /// <summary>
        /// Monthly TMY values for each Variable member of the tuning being evaluated, indexed by
        /// month minus one; replaced per tuning by PopulateTMYVariableValues.
        /// </summary>
        public IDictionary<TuningEquationMember, IList<double>> TMYVariableValues;
        private Meter meter;

        public TMYScenarioResolver(
            RateSettings _rateSettings,
            List<RateGroup> _rates,
            List<WeatherDay> _tmyWeatherDays,
            List<Sytebex.Data.Model.Tuning> _tunings,
            List<Modification> _modifications,
            List<MeterTouType> _meterTouTypes,
            Unit _temperatureUnit,
            bool _maxDeltaTDemand,
            IList<MeterMonthlyMinimum> _manualMonthlyMinimums,
            IList<MeterMonthlyMaximum> _manualMonthlyMaximums,
            Meter _meter,
            IDictionary<long, Variable> _variables)
        {
            rateSettings = _rateSettings;
            costService = new CostCalculator(rateSettings, _rates, _meterTouTypes, _temperatureUnit, _manualMonthlyMinimums, _manualMonthlyMaximums);
            meter = _meter;
            tunings = _tunings;
            tmyWeatherDays = _tmyWeatherDays;
            modifications = _modifications;
            meterTouTypes = _meterTouTypes;
            temperatureUnit = _temperatureUnit;
            maxDeltaTDemand = _maxDeltaTDemand;
            variables = _variables;
            touTypesAndPeriods = new Dictionary<TouType, List<TouPeriod>>();
            touRatios = new Dictionary<TouType, Dictionary<TouPeriod, double[]>>();
            conversionUnit = new Dictionary<TouType, Unit>();
            TMYVariableValues = new Dictionary<Sytebex.Data.Model.TuningEquationMember, IList<double>>();

            ddCalculationMethod = _meter.DegreeDaysCalculationMethod;

            // Only TouTypes with at least one period flag take part; a TouType with none gets no
            // bill items, so a tuning on that TouType would fail the item lookups in
            // ResolveScenario.
            foreach (var touType in meterTouTypes.Where(x => x.HasOnPeak || x.HasOffPeak || x.HasPartPeak || x.HasSuperOffPeak || x.HasSuperOnPeak))
            {
                // Dictionary.Add throws ArgumentException when two meter TouTypes with periods
                // share a TouType, so each TouType must appear once here.
                conversionUnit.Add(touType.TouType, touType.DisplayUnit);

                if (!touTypesAndPeriods.ContainsKey(touType.TouType))
                {
                    touTypesAndPeriods.Add(touType.TouType, new List<TouPeriod>());
                }

                if (touType.HasOnPeak && !touTypesAndPeriods[touType.TouType].Contains(TouPeriod.OnPeak))
                {
                    touTypesAndPeriods[touType.TouType].Add(TouPeriod.OnPeak);
                }
                if (touType.HasOffPeak && !touTypesAndPeriods[touType.TouType].Contains(TouPeriod.OffPeak))
                {
                    touTypesAndPeriods[touType.TouType].Add(TouPeriod.OffPeak);
                }
                if (touType.HasPartPeak && !touTypesAndPeriods[touType.TouType].Contains(TouPeriod.PartPeak))
                {
                    touTypesAndPeriods[touType.TouType].Add(TouPeriod.PartPeak);
                }
                if (touType.HasSuperOffPeak && !touTypesAndPeriods[touType.TouType].Contains(TouPeriod.SuperOffPeak))
                {
                    touTypesAndPeriods[touType.TouType].Add(TouPeriod.SuperOffPeak);
                }
                if (touType.HasSuperOnPeak && !touTypesAndPeriods[touType.TouType].Contains(TouPeriod.SuperOnPeak))
                {
                    touTypesAndPeriods[touType.TouType].Add(TouPeriod.SuperOnPeak);
                }
            }

            // Needs the meter's Area, Site, Project and ProjectSettings chain to be set; the same
            // resolver later builds modification items, adjusts usage and applies modification
            // costs.
            modificationResolver = new ModificationResolver(meterTouTypes, tmyWeatherDays, temperatureUnit, ddCalculationMethod, maxDeltaTDemand, false, meter.Area.Site.Project.ProjectSettings.IsImportedFromMetrix);
        }

        public IList<TMYBill> ResolveScenario(IList<Bill> _allMeterBills, ScenarioType _scenarioType)
        {
            // PostRetrofitBaseline and PostRetrofitFitline use the PostRetrofit tuning.
            // Every other scenario uses the PreRetrofit tuning. Tunings and modifications are
            // filtered by the same type.
            TuningType tuningType = (_scenarioType == ScenarioType.PostRetrofitBaseline || _scenarioType == ScenarioType.PostRetrofitFitline
            ? TuningType.PostRetrofit : TuningType.PreRetrofit);
            var tunings = this.tunings.Where(x => x.TuningType == tuningType).ToList();
            var mods = this.modifications.Where(x => x.TuningType == tuningType).ToList();

            // One list of modification items per modification, at the same index as in mods, each
            // computed against all bills ordered by end date.
            List<ModificationItem>[] modItems = new List<ModificationItem>[mods.Count];
            var allMeterBillsOrdered = _allMeterBills.OrderBy(x => x.EndDate).ToList();

            for (int i = 0; i < mods.Count; i++)
            {
                modItems[i] = modificationResolver.CalculateAllModificationItems(mods[i], allMeterBillsOrdered.ToList(), tunings).ToList();
            }

            // Bill numbers are one-based, so subtracting one gives the index of the first tuning
            // bill. Example: start bill 3 with 12 bills gives num 2 and cou 12, so TuningBills
            // covers indices 2 to 13, firstBills 0 to 1, and lastBills starts at index 13, the
            // last tuning bill.
            int num = tuningType == TuningType.PreRetrofit ? meter.TuningStartBillNumber - 1 : meter.Tuning2StartBillNumber - 1;
            int cou = tuningType == TuningType.PreRetrofit ? meter.TuningNumberOfBills : meter.Tuning2NumberOfBills;

            List<Bill> TuningBills = allMeterBillsOrdered.Skip(num).Take(cou).ToList();
            List<Bill> firstBills = allMeterBillsOrdered.Take(num).ToList();
            List<Bill> lastBills = allMeterBillsOrdered.Skip(num + cou - 1).ToList();

            var voidBills = new List<Bill>();
            var calculatedBills = new List<CalculatedBill>();
            var tmyBills = new List<TMYBill>();



            // For each calendar month the reference bill is, in order of preference: the latest
            // tuning bill in that month, the earliest bill from the end of the tuning window on,
            // the latest bill before the window, or a blank bill.
            for (int i = 1; i <= 12; i++)
            {
                Bill bill = TuningBills.Where(x => x.PeriodMonth.Month == i).LastOrDefault();

                if (bill == null)
                {
                    bill = lastBills.Where(x => x.PeriodMonth.Month == i).FirstOrDefault();

                    if (bill == null)
                    {
                        bill = firstBills.Where(x => x.PeriodMonth.Month == i).LastOrDefault();
                    }

                    if (bill == null)
                    {
                        // The blank bill is dated in the calendar year of the last tuning bill (or of
                        // the meter's first bill date when no tuning bills were selected), so
                        // it carries a period month but no items and zero cost.
                        var vpm = ModelHelpers.NewPeriodMonth(new DateTime(TuningBills.Count > 0 ? TuningBills.Last().PeriodMonth.Year : this.meter.FirstBillDate.Year, i, 1));

                        bill = new Bill()
                        {
                            Meter = this.meter,
                            StartDate = vpm.StartDate,
                            EndDate = vpm.EndDate,
                            BillItems = new List<BillItem>(),
                            PeriodMonth = vpm,
                            TotalCost = decimal.Zero
                        };
                    }
                }

                // voidBills, calculatedBills and tmyBills stay index-aligned, with index i - 1
                // holding month i; the cost calculator and the final copy rely on this.
                voidBills.Add(bill);

                CalculatedBill cb = new CalculatedBill()
                {
                    ScenarioType = _scenarioType,
                    PeriodMonth = bill.PeriodMonth,
                    StartDate = bill.PeriodMonth.StartDate,
                    EndDate = bill.PeriodMonth.EndDate,
                    Meter = this.meter,
                    TotalCost = 0M
                };

                cb.CalculatedBillItems = GetCalculatedBillItems(cb, _scenarioType);
                calculatedBills.Add(cb);

                // Days counts TMY weather days in the month, zero when there is no TMY weather;
                // CalculateFitline multiplies the baseload of Consumption tunings by it.
                int days = 0;
                if (tmyWeatherDays != null)
                {
                    days = tmyWeatherDays.Where(x => x.Date.Month == i).Count();
                }

                TMYBill tb = new TMYBill()
                {
                    ScenarioType = _scenarioType,
                    TMYMonth = i,
                    Days = days,
                    Meter = this.meter,
                    TotalCost = 0M
                };

                tb.TMYBillItems = GetTMYBillItems(tb);

                tmyBills.Add(tb);
            }

            // Each tuning writes only its own TouType and TouPeriod, so several tunings can fill
            // different periods of the same bill item.
            foreach (var t in tunings)
            {
                // Step 01: calculate base TMY HDD and CDD
                IList<double> cddValues;
                IList<double> hddValues;

                // A missing Cooling or Heating member leaves its balance point null; degree days
                // are then still computed with a zero balance point, but their values are dropped
                // when converted below.
                var balancePointCDD = t.TuningEquationMembers.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling)?.BalancePoint;

                var balancePointHDD = t.TuningEquationMembers.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating)?.BalancePoint;

                // The resulting degree-day lists are read below by month index 0 to 11.
                TuningCalculator.CalculateAllTMYDegreeDays(this.tmyWeatherDays, balancePointHDD.GetValueOrDefault(), balancePointCDD.GetValueOrDefault(), out hddValues, out cddValues, this.ddCalculationMethod, this.maxDeltaTDemand, t.TouType, 0D, 0D);

                DateTime regressionStartDate = TuningBills.Count > 0 ? TuningBills[0].StartDate : this.meter.FirstBillDate;
                // Must run before the monthly CalculateFitline calls, since it discards the
                // variable values of the previous tuning.
                this.PopulateTMYVariableValues(t, regressionStartDate);


                for (int i = 1; i <= 12; i++)
                {
                    // Step 02: apply fitline equation to TMY HDD and CDD
                    var calcBillItem = calculatedBills[i - 1].CalculatedBillItems[t.TouType];
                    var tmyBill = tmyBills[i - 1];
                    var tmyBillItem = tmyBill.TMYBillItems[t.TouType];
                    // fitlineUsage stays in the TouType's display unit until Step 04 converts it
                    // with conversionUnit; the TMY item receives the stored usage only later,
                    // through CopyBillItemValues.
                    double fitlineUsage = 0.0;

                    // convert dd to the selected unit & store it in TMYBillItem
                    double? cddVal = balancePointCDD == null
                        ? (double?)null
                        : UnitConversionHelpers.ConvertToDisplay(cddValues[i - 1], temperatureUnit.Multiplier);
                    double? hddVal = balancePointHDD == null
                        ? (double?)null
                        : UnitConversionHelpers.ConvertToDisplay(hddValues[i - 1], temperatureUnit.Multiplier);
                    // Null when the tuning has no matching Cooling or Heating member, which also
                    // makes CalculateFitline skip that term.
                    tmyBillItem.CDD = cddVal;
                    tmyBillItem.HDD = hddVal;

                    // Degree days are passed already converted to the display temperature unit, so
                    // the regression coefficients apply to display-unit values.
                    fitlineUsage = this.CalculateFitline(t, i, tmyBill.Days, cddVal, hddVal);

                    // Step 03: apply modifications
                    if (this.modificationResolver != null && _scenarioType != ScenarioType.Fitline &&
                        _scenarioType != ScenarioType.PostRetrofitFitline && mods.Count > 0)
                    {
                        // Modifications apply only in months that have a tuning bill; other months
                        // keep the unadjusted fitline usage. The clone carries just the period
                        // month's dates, not the source bill's other data.
                        Bill billForCalcMod = TuningBills.Where(x => x.PeriodMonth.Month == i).LastOrDefault();
                        if (billForCalcMod != null)
                        {
                            Bill billClone = new Bill() { StartDate = billForCalcMod.PeriodMonth.StartDate, EndDate = billForCalcMod.PeriodMonth.EndDate };
                            // fitlineUsage is both input and out argument, so the adjusted value
                            // replaces the fitline value.
                            this.modificationResolver.ApplyModifications(mods, modItems, billClone, fitlineUsage, out fitlineUsage, t.TouType, t.TouPeriod);
                        }
                    }

                    // Step 04: insert adjusted usage into TMYBill and CalculatedBill
                    calcBillItem.SetUsage(t.TouPeriod, fitlineUsage.ConvertFrom(conversionUnit[t.TouType]));
                }
            }

            // Runs only after every tuning has set its period usages, so these totals see all
            // periods of each item.
            foreach (var calculatedBill in calculatedBills)
            {
                foreach (var item in calculatedBill.CalculatedBillItems)
                {
                    item.Value.SetCalculatedSumMaxTotalUsage();
                }
            }

            // Stays null under UtilityRate pricing.
            IList<Bill> manualBills = null;
            // Pricing other than UtilityRate always uses the secondary tuning bill window, whatever tuning type
            // this scenario uses.
            if (rateSettings.PricingMode != PricingModeKind.UtilityRate)
            {
                var skipBills = this.meter.Tuning2StartBillNumber - 1;
                var takeBills = this.meter.Tuning2NumberOfBills;

                manualBills = allMeterBillsOrdered.Skip(skipBills).Take(takeBills).ToList();
            }

            // Each calculated bill is priced together with the reference bill at the same month
            // index.
            this.costService.CalculateAllBillsCost(voidBills, calculatedBills, _scenarioType, manualBills);

            foreach (var calculatedBill in calculatedBills)
            {
                // Runs after base pricing, for every scenario including fitline ones; mods is
                // empty when no modification matches the tuning type.
                modificationResolver.ApplyModificationCosts(mods, modItems, calculatedBill);
            }

            for (int i = 0; i < tmyBills.Count; i++)
            {
                foreach (var item in calculatedBills[i].CalculatedBillItems)
                {
                    // Both bills were built from touTypesAndPeriods, so every calculated item key
                    // also exists on the TMY bill.
                    this.CopyBillItemValues(item.Value, tmyBills[i].TMYBillItems[item.Key]);
                }
                this.CopyBillCosts(calculatedBills[i], tmyBills[i]);
            }

            return tmyBills;
        }

        /// <summary>
        /// Fills TMYVariableValues for one tuning. Each Variable member's monthly TMY values are
        /// derived from the registers of the matching entry in variables, looked up by the
        /// variable's Id, where a missing Id throws KeyNotFoundException. The values are counted
        /// from the regression start date.
        /// </summary>
        private void PopulateTMYVariableValues(Sytebex.Data.Model.Tuning tuning, DateTime startDate)
        {
            TMYVariableValues.Clear();

            var variableTuningMembers = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable).ToList();

            foreach (var tuningMember in variableTuningMembers)
            {
                var variableRegisters = variables[((Record)tuningMember.Variable).Id].VariableRegisterItems;
                // The last argument flags Demand tunings, so their variable values are
                // derived differently from usage.
                TMYVariableValues.Add(tuningMember, TuningCalculator.CalculateTMYVariables(variableRegisters, startDate, tuning.TouType == TouType.Demand));
            }
        }

        /// <summary>
        /// Evaluates the tuning's equation for one month. Without a Baseload member the result is
        /// 0, whatever the other terms. Example: baseload 10 on a Consumption tuning with 31 days,
        /// cooling coefficient 2 and CDD 50, and no heating member, gives 10 * 31 + 2 * 50 = 410.
        /// </summary>
        double CalculateFitline(Sytebex.Data.Model.Tuning tuning, int month, double days, double? cdd, double? hdd)
        {
            // Y = B0(if appliable) + B(CDD)(CDD) + B(HDD)(HDD) + B1(X1) + B2(X2) + B3(X3) ...
            double? result = tuning.TuningEquationMembers.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Baseload)?.RegressionCoefficient;

            if (result == null)
                return 0.0;

            // Other TouTypes, such as Demand, add the baseload coefficient once per month, not per
            // day.
            if (tuning.TouType == TouType.Consumption)
            {
                result *= days;
            }

            if (cdd != null)
            {
                var cddRegressionCoefficient = tuning.TuningEquationMembers.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling)?.RegressionCoefficient;

                if (cddRegressionCoefficient != null)
                {
                    result += cddRegressionCoefficient.Value * cdd.Value;
                }
            }

            if (hdd != null)
            {
                var hddRegressionCoefficient = tuning.TuningEquationMembers.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating)?.RegressionCoefficient;

                if (hddRegressionCoefficient != null)
                {
                    result += hddRegressionCoefficient.Value * hdd.Value;
                }
            }

            foreach (var variable in tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable))
            {
                // A Variable member without values in TMYVariableValues contributes nothing to the
                // result.
                if (this.TMYVariableValues.ContainsKey(variable))
                {
                    double tmyVariableValue = this.TMYVariableValues[variable][month - 1];
                    result += variable.RegressionCoefficient * tmyVariableValue;
                }
            }

            return result.GetValueOrDefault();
        }

     
        /// <summary>
        /// One empty TMY item per TouType with periods; its usages and costs arrive later through
        /// CopyBillItemValues.
        /// </summary>
        private IDictionary<TouType, TMYBillItem> GetTMYBillItems(TMYBill tmyBill)
        {
            var dict = new Dictionary<TouType, TMYBillItem>();

            foreach (KeyValuePair<TouType, List<TouPeriod>> touType in touTypesAndPeriods)
            {
                TMYBillItem calcBillItem = new TMYBillItem()
                {
                    TouType = touType.Key,
                    TMYBill = tmyBill,
                    MeterTouType = meterTouTypes.Where(x => x.TouType == touType.Key).FirstOrDefault()
                };
                dict.Add(touType.Key, calcBillItem);
            }

            return dict;
        }

        /// <summary>
        /// Uses the same key set as GetTMYBillItems, which the final copy in ResolveScenario
        /// depends on.
        /// </summary>
        private IDictionary<TouType, CalculatedBillItem> GetCalculatedBillItems(CalculatedBill ownerBill, ScenarioType scenarioType)
        {
            var dict = new Dictionary<TouType, CalculatedBillItem>();

            foreach (KeyValuePair<TouType, List<TouPeriod>> touType in touTypesAndPeriods)
            {
                CalculatedBillItem calcBillItem = new CalculatedBillItem()
                {
                    TouType = touType.Key,
                    CalculatedBill = ownerBill,
                    Meter = ownerBill.Meter,
                    ScenarioType = scenarioType,
                    MeterTouType = meterTouTypes.Where(x => x.TouType == touType.Key).FirstOrDefault()
                };
                dict.Add(touType.Key, calcBillItem);
            }

            return dict;
        }

        #region Helper Methods
    

        /// <summary>
        /// Copies the bill-level cost totals, called only after base pricing and modification costs
        /// have been applied to the source.
        /// </summary>
        public void CopyBillCosts(CalculatedBill source, TMYBill target)
        {
            target.CreditCost = source.CreditCost;
            target.MiscCost = source.MiscCost;
            target.TaxCost = source.TaxCost;
            target.TotalCost = source.TotalCost;
        }

        /// <summary>
        /// Copies all five periods' usage and cost plus the summed maximum and the total, including
        /// periods the TouType does not use, as they stand on the source.
        /// </summary>
        public void CopyBillItemValues(CalculatedBillItem source, TMYBillItem target)
        {
            target.OnPeakUsage = source.OnPeakUsage;
            target.OnPeakCost = source.OnPeakCost;

            target.OffPeakUsage = source.OffPeakUsage;
            target.OffPeakCost = source.OffPeakCost;

            target.PartPeakUsage = source.PartPeakUsage;
            target.PartPeakCost = source.PartPeakCost;

            target.SuperOffPeakUsage = source.SuperOffPeakUsage;
            target.SuperOffPeakCost = source.SuperOffPeakCost;

            target.SuperOnPeakUsage = source.SuperOnPeakUsage;
            target.SuperOnPeakCost = source.SuperOnPeakCost;

            target.SumMaxUsage = source.SumMaxUsage;
            target.SumMaxCost = source.SumMaxCost;

            target.TotalCost = source.TotalCost;
        }

        #endregion
    }
}
