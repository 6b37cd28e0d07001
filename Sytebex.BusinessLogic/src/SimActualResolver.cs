/*
 * Turns each source bill into a simulated-actual calculated bill. The constructor builds a cost
 * calculator and a map from each TOU type to the periods its meter types use. ResolveScenario must
 * run first: it starts the calculation, which supplies the rate resolver that every item builder
 * relies on. For each bill it builds demand, billed demand, consumption, power factor and
 * variable-charge items, pricing each period by the configured pricing mode (utility rate, average
 * utility rate, or zero otherwise). All bills are then costed together and bill rates are
 * assigned.
 */
using Sytebex.Data.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;

namespace Sytebex.BusinessLogic
{   
    /// <summary>
    /// The scenario resolver for simulated actual options with or without presentation rates
    /// </summary>
    public class SimActualResolver : IScenarioResolver
    {
        /// <summary>
        /// Set only by CostCalculator.InitializeCalculation in ResolveScenario, so the item
        /// builders cannot run before that call.
        /// </summary>
        RateResolver rateService;
        /// <summary>
        /// Each TOU type maps to the distinct periods flagged on any of its meter TOU types, kept
        /// in the order the constructor's checks first add them.
        /// </summary>
        Dictionary<TouType, List<TouPeriod>> touTypesAndPeriods;
        List<MeterTouType> meterTouTypes;
        CostCalculator costService;
        RateSettings rateSettings;
        /// <summary>
        /// Holds the bills of the current ResolveScenario call; the demand rate lookups pass it
        /// along so the rate resolver can look at other bills as well as the current one.
        /// </summary>
        IList<Bill> sourceBills;

        /// <summary>
        /// Meter TOU types with no period flag set are skipped, so a TOU type gets a map entry only
        /// if at least one of its meter types has a period.
        /// </summary>
        public SimActualResolver(RateSettings _rateSettings, List<RateGroup> _rateGroups, List<WeatherDay> _weather,
            List<MeterTouType> _meterTouTypes, Unit _temperatureUnit, IList<MeterMonthlyMinimum> _manualMonthlyMinimums,
            IList<MeterMonthlyMaximum> _manualMonthlyMaximums)
        {
            rateSettings = _rateSettings;
            meterTouTypes = _meterTouTypes;

            costService = new CostCalculator(_rateSettings, _rateGroups, _meterTouTypes, _temperatureUnit, _manualMonthlyMinimums, _manualMonthlyMaximums);
            touTypesAndPeriods = new Dictionary<TouType, List<TouPeriod>>();

            // Several meter TOU types can share a TOU type; the Contains checks merge their flags
            // so each period is listed once.
            foreach (MeterTouType tou in meterTouTypes.Where(x => x.HasOnPeak || x.HasOffPeak || x.HasPartPeak || x.HasSuperOffPeak || x.HasSuperOnPeak))
            {
                if (!touTypesAndPeriods.ContainsKey(tou.TouType)) touTypesAndPeriods.Add(tou.TouType, new List<TouPeriod>());

                if (tou.HasOnPeak && !touTypesAndPeriods[tou.TouType].Contains(TouPeriod.OnPeak)) touTypesAndPeriods[tou.TouType].Add(TouPeriod.OnPeak);

                if (tou.HasOffPeak && !touTypesAndPeriods[tou.TouType].Contains(TouPeriod.OffPeak)) touTypesAndPeriods[tou.TouType].Add(TouPeriod.OffPeak);

                if (tou.HasPartPeak && !touTypesAndPeriods[tou.TouType].Contains(TouPeriod.PartPeak)) touTypesAndPeriods[tou.TouType].Add(TouPeriod.PartPeak);

                if (tou.HasSuperOffPeak && !touTypesAndPeriods[tou.TouType].Contains(TouPeriod.SuperOffPeak))
                    touTypesAndPeriods[tou.TouType].Add(TouPeriod.SuperOffPeak);

                if (tou.HasSuperOnPeak && !touTypesAndPeriods[tou.TouType].Contains(TouPeriod.SuperOnPeak))
                    touTypesAndPeriods[tou.TouType].Add(TouPeriod.SuperOnPeak);
            }
        }

        /// <summary>
        /// Returns one calculated bill per source bill, in the same order; an empty list gives an
        /// empty result after the bulk cost step.
        /// </summary>
        public IList<CalculatedBill> ResolveScenario(IList<Bill> _sourceBills)
        {
            sourceBills = _sourceBills;
            // The rate resolver comes back through the out parameter and replaces any resolver
            // from an earlier call.
            costService.InitializeCalculation(sourceBills, out rateService);

            List<CalculatedBill> calculatedBills = new List<CalculatedBill>();

            for (int i = 0; i < sourceBills.Count; i++)
            {
                CalculatedBill calculatedBill = new CalculatedBill
                {
                    EndDate = sourceBills[i].EndDate,
                    Meter = sourceBills[i].Meter,
                    PeriodMonth = sourceBills[i].PeriodMonth,
                    StartDate = sourceBills[i].StartDate,
                    ScenarioType = ScenarioType.SimActual
                };

                // Items are built bill by bill before any whole-set costing, because CalculateCost
                // works on the finished item sets.
                GetBillItems(sourceBills[i], calculatedBill);

                calculatedBills.Add(calculatedBill);
            }
            
            CalculateCost(sourceBills, calculatedBills);

            return calculatedBills;
        }

        CalculatedBillItem CreateCalculatedBillItem(TouType touType, CalculatedBill calculatedBill)
        {
            // MeterTouType is the first meter TOU type of this TOU type, or null when there is
            // none.
            return new CalculatedBillItem
            {
                TouType = touType,
                CalculatedBill = calculatedBill,
                Meter = calculatedBill.Meter,
                MeterTouType = meterTouTypes.Where(x => x.TouType == touType).FirstOrDefault(),
                ScenarioType = ScenarioType.SimActual
            };
        }

        /// <summary>
        /// Prices demand per period, then the SumMax total. Usage stays in stored units on the item
        /// but is converted to the display unit for rate lookups and cost. The out item holds
        /// billed demand only when UtilityRate pricing is used and the rate resolver reports billed
        /// demand as relevant; in every other case it stays null.
        /// </summary>
        CalculatedBillItem GetDemandCalculatedBillItem(List<TouPeriod> touPeriods, Bill sourceBill, CalculatedBill calculatedBill, out CalculatedBillItem calcBilledDemandItem)
        {
            CalculatedBillItem calculatedItem = CreateCalculatedBillItem(TouType.Demand, calculatedBill);
            calcBilledDemandItem = null;

            Unit displayUnit = meterTouTypes.Where(x => x.TouType == TouType.Demand).FirstOrDefault().DisplayUnit;
            // SumMax is left out here and derived below from the per-period values.
            foreach (TouPeriod touPeriod in touPeriods.Where(x => x != TouPeriod.SumMax))
            {
                // A missing usage counts as zero, so the period still gets an entry and a zero
                // cost.
                double usage = sourceBill.GetUsage(TouType.Demand, touPeriod).GetValueOrDefault();
                calculatedItem.SetUsage(touPeriod, usage);
                double usageConv = usage.ConvertTo(displayUnit);
                if (rateSettings.PricingMode == PricingModeKind.UtilityRate)
                {
                    double unitRateValue = 0;
                    double billedValue = 0;
                    double billedRateValue = 0;
                    rateService.GetDemandRateValue(sourceBill, touPeriod, usageConv, out unitRateValue, out billedValue, out billedRateValue, sourceBills);
                    calculatedItem.SetCost(touPeriod, CalcBillItemCost(unitRateValue, usageConv, displayUnit));
                    if (rateService.BilledDemandIsRelevant)
                    {
                        // One billed demand item is made on the first period and holds the billed
                        // values of every period; SumMax is then set on that item.
                        if (calcBilledDemandItem == null)
                        {
                            calcBilledDemandItem = CreateCalculatedBillItem(TouType.Demand, calculatedBill);
                            calcBilledDemandItem.TouType = TouType.BilledDemand;
                        }

                        // The rate resolver returns billed demand in display units, so it is
                        // converted back to stored units for the usage; its cost uses the display
                        // value, like the metered cost.
                        calcBilledDemandItem.SetUsage(touPeriod, billedValue.ConvertFrom(displayUnit));
                        calcBilledDemandItem.SetCost(touPeriod, CalcBillItemCost(billedRateValue, billedValue, displayUnit));
                    }
                }
                else if (rateSettings.PricingMode == PricingModeKind.AverageUtility)
                {
                    // AverageUtility pricing uses the average utility rate of this source bill; a missing
                    // rate gives a zero cost.
                    double unitRateValue = costService.GetBillAvgUtilityRate(TouType.Demand, touPeriod, sourceBill).GetValueOrDefault();
                    calculatedItem.SetCost(touPeriod, CalcBillItemCost(unitRateValue, usageConv, displayUnit));
                }
                else
                {
                    calculatedItem.SetCost(touPeriod, 0);
                }
            }
            // The total comes from the per-period usages just set, then goes to display units for
            // the SumMax rate lookup.
            calculatedItem.SumMaxUsage = calculatedItem.GetCalculatedSumOrMaxOfUsage();
            double sumMaxUsageConv = calculatedItem.SumMaxUsage.ConvertTo(displayUnit);
            if (rateSettings.PricingMode == PricingModeKind.UtilityRate)
            {
                double unitRateValue = 0;
                double billedDemandUsageValue = 0;
                double billedDemandRateValue = 0;
                // The same demand lookup is repeated with the SumMax period and the total usage,
                // giving the rate for the whole-bill demand charge.
                rateService.GetDemandRateValue(sourceBill, TouPeriod.SumMax, sumMaxUsageConv, out unitRateValue, out billedDemandUsageValue, out billedDemandRateValue, sourceBills);
                calculatedItem.SetCalculatedSumMaxTotalUsage();
                calculatedItem.SetCalculatedSumMaxTotalCost(unitRateValue, displayUnit);

                if (rateService.BilledDemandIsRelevant)
                {
                    // A positive billed SumMax value from the rate resolver wins; otherwise billed
                    // SumMax usage and cost are built from the billed per-period values set in the
                    // loop.
                    if (billedDemandUsageValue > 0)
                    {
                        double billedDemUsageExt = billedDemandUsageValue.ConvertFrom(displayUnit);
                        calcBilledDemandItem.SetUsage(TouPeriod.SumMax, billedDemUsageExt);
                        // Usage in display units is multiplied by the rate, like the per-period
                        // costs.
                        calcBilledDemandItem.SumMaxCost = Convert.ToDecimal(billedDemandUsageValue * billedDemandRateValue);
                        calcBilledDemandItem.TotalCost = calcBilledDemandItem.GetCalculatedTotalCost();
                    }
                    else
                    {
                        calcBilledDemandItem.SetCalculatedSumMaxTotalUsage();
                        calcBilledDemandItem.SetCalculatedSumMaxTotalCost(billedDemandRateValue, displayUnit);
                    }
                }
            }
            else
            {
                // Only UtilityRate pricing gives a SumMax demand charge; the other modes call the
                // total cost with a rate of zero.
                calculatedItem.SetCalculatedSumMaxTotalUsage();
                calculatedItem.SetCalculatedSumMaxTotalCost(0);
            }

            return calculatedItem;
        }

        /// <summary>
        /// Fills power factor usage (clamped factor), a second usage and reactive power per period,
        /// and prices each period. It is called after the demand and consumption items are added,
        /// so the cost calculation run first can see them.
        /// </summary>
        CalculatedBillItem GetPowerFactorCalculatedBillItem(List<TouPeriod> touPeriods, Bill sourceBill, CalculatedBill calculatedBill)
        {
            //Need to calculate the bill cost in order to get PF charge from rates
            costService.CalculateBillCost(sourceBill, calculatedBill);

            CalculatedBillItem calculatedItem = CreateCalculatedBillItem(TouType.PF, calculatedBill);
            // Consumption is converted to this kWh unit and billed demand to the kW unit below
            // before they reach the power factor charge.
            var kwhUnit = new Unit() { Id = 1033, UnitType = UnitType.Energy, UnitSystem = UnitSystem.Si, Name = "kWh", Symbol = "kWh", Description = "Electricity kWh", Multiplier = 3600.0, Offset = 0.0, DisplayFormat = "0.##" };
            var pfUnit = meterTouTypes.Where(x => x.TouType == TouType.Demand).FirstOrDefault().DisplayUnit;
            var kw = new Unit() { Id = 1064, UnitType = UnitType.Power, UnitSystem = UnitSystem.Si, Name = "kW", Symbol = "kW", Description = "Electricity kW", Multiplier = 1000.0, Offset = 0.0, DisplayFormat = "0.##" };
                
            foreach (TouPeriod touPeriod in touPeriods)
            {
                var kwh = sourceBill.GetUsage(TouType.Consumption, touPeriod).GetValueOrDefault().ConvertTo(kwhUnit);
                
                //Take the calculated billed demand, if that doesn't exist try the source billed demand, then metered.
                var kw_bd = (calculatedBill.GetUsage(TouType.BilledDemand, touPeriod) 
                    ?? (sourceBill.GetUsage(TouType.BilledDemand, touPeriod)
                    ?? sourceBill.GetUsage(TouType.Demand, touPeriod).GetValueOrDefault())).ConvertTo(kw);
                // A missing factor reads as zero, which gives zero derived values and a zero cost
                // below.
                var kw_pf = sourceBill.GetUsage(TouType.PF, touPeriod).GetValueOrDefault();
                
                // Clamps the factor into the range 0 to 1, so 1.2 becomes 1 and -0.3 becomes 0.
                kw_pf = Math.Max(Math.Min(kw_pf, 1), 0);                
                calculatedItem.SetUsage(touPeriod, kw_pf);

                // When the demand display unit Id is not 1081, demand is taken as active power and
                // apparent is derived by dividing by the factor; with Id 1081 it is taken as
                // apparent and active is derived by multiplying. Example with another Id: demand
                // 100 and factor 0.8 give active 100, apparent 125, reactive sqrt(125² − 100²) =
                // 75.
                double active = (pfUnit.Id != 1081) ? kw_bd : (kw_pf <= 0) ? 0 : kw_bd * kw_pf; //kW * kWh/hr / kWh/hr == kW
                double apparent = (pfUnit.Id == 1081) ? kw_bd : (kw_pf <= 0) ? 0 : kw_bd / kw_pf;
                // Guards the square root: with a factor of 1 apparent equals active, so reactive
                // is 0.
                double reactive = (apparent > active) ? Math.Sqrt(Math.Pow(apparent, 2) - Math.Pow(active, 2)) : 0;

                // Usage2 holds whichever power value was derived rather than read: apparent in the
                // example above, active when the Id is 1081.
                calculatedItem.SetUsage2(touPeriod, (pfUnit.Id != 1081) ? apparent : active);
                calculatedItem.SetUsage3(touPeriod, reactive);

                decimal cost;
                // A zero factor means no power factor data, so no charge is applied.
                if (kw_pf == 0)
                {
                    cost = 0;
                }
                else
                {
                    // Under UtilityRate pricing the rate resolver's charge is used and the source
                    // bill's PF cost is the fallback when it returns null; other modes always copy
                    // the source bill's PF cost, zero when missing.
                    cost = (rateSettings.PricingMode == PricingModeKind.UtilityRate) ? rateService.GetPowerFactorCharge(sourceBill, calculatedBill, touPeriod, kwh, active, apparent, reactive) ?? sourceBill.GetCost(TouType.PF, touPeriod).GetValueOrDefault() : sourceBill.GetCost(TouType.PF, touPeriod).GetValueOrDefault();
                }
                calculatedItem.SetCost(touPeriod, cost);
            }

            // The per-period costs hold the whole charge, so the totals are built with a SumMax
            // rate of zero.
            calculatedItem.SetCalculatedSumMaxTotalUsage();
            calculatedItem.SetCalculatedSumMaxTotalCost(0);
            return calculatedItem;
        }

        /// <summary>
        /// Prices consumption per period like demand, but has no billed part and no SumMax charge.
        /// </summary>
        CalculatedBillItem GetConsumptionCalculatedBillItem(List<TouPeriod> touPeriods, Bill sourceBill, CalculatedBill calculatedBill)
        {
            CalculatedBillItem calculatedItem = CreateCalculatedBillItem(TouType.Consumption, calculatedBill);

            // First throws when there is no consumption meter TOU type; the Demand builder uses
            // FirstOrDefault instead.
            Unit displayUnit = meterTouTypes.First(x => x.TouType == TouType.Consumption).DisplayUnit;
            foreach (TouPeriod touPeriod in touPeriods.Where(x => x != TouPeriod.SumMax))
            {
                double usage = sourceBill.GetUsage(TouType.Consumption, touPeriod).GetValueOrDefault();
                calculatedItem.SetUsage(touPeriod, usage);
                double usageConv = usage.ConvertTo(displayUnit);

                if (rateSettings.PricingMode == PricingModeKind.UtilityRate)
                {
                    double rateValue = rateService.GetConsumptionRateValue(touPeriod, usageConv, sourceBill, calculatedBill);
                    calculatedItem.SetCost(touPeriod, CalcBillItemCost(rateValue, usageConv, displayUnit));
                }
                else if (rateSettings.PricingMode == PricingModeKind.AverageUtility)
                {
                    double unitRateValue = costService.GetBillAvgUtilityRate(TouType.Consumption, touPeriod, sourceBill).GetValueOrDefault();
                    calculatedItem.SetCost(touPeriod, CalcBillItemCost(unitRateValue, usageConv, displayUnit));
                }
                else
                {
                    calculatedItem.SetCost(touPeriod, 0);
                }

            }
            calculatedItem.SetCalculatedSumMaxTotalUsage();
            calculatedItem.SetCalculatedSumMaxTotalCost(0);
            return calculatedItem;
        }

        /// <summary>
        /// Fills one variable-charge item from usage already on the calculated bill, not the source
        /// bill, for the charge's period or for every period when it has none.
        /// </summary>
        void GetVarChargeCalculatedBillItemValues(TouType touType, CalculatedBill calculatedBill, CalculatedBillItem calculatedItem, VariableCharge varCharge)
        {
            Unit displayUnit = meterTouTypes.First(x => x.TouType == touType).DisplayUnit;

            List<TouPeriod> touPeriods;
            if (varCharge.TouPeriod.HasValue)
            {
                touPeriods = new List<TouPeriod>();
                touPeriods.Add(varCharge.TouPeriod.Value);
            }
            else
            {
                // Without a period every TouPeriod value is tried, including SumMax; periods with
                // no usage are skipped below.
                touPeriods = Enum.GetValues(typeof(TouPeriod)).Cast<TouPeriod>().ToList();
            }

            foreach (TouPeriod touPeriod in touPeriods)
            {
                double usage = calculatedBill.GetUsage(touType, touPeriod).GetValueOrDefault();

                // Zero, negative or missing usage leaves the period off the item entirely, so it
                // gets no usage or cost entry.
                if (usage > 0)
                {
                    double usageConv = usage.ConvertTo(displayUnit);
                    //NOTE: the variable charge components are copied into the calculated bills from the PRESENTATION bill so we can do the presentation usage,
                    //      but this should prevent errors if someone decides to make the components against the SIMULATED actual instead.  In that case the rate is
                    //      incorrectly calculated by the rate service!
                    calculatedItem.SetUsage(touPeriod, usage);
                    // The rate is looked up once per period with the same inputs; a rate of zero
                    // or less yields a zero cost through CalcBillItemCost.
                    double rate = rateService.GetVariableChargeRate(calculatedBill, varCharge, displayUnit);
                    calculatedItem.SetCost(touPeriod, CalcBillItemCost(rate, usageConv, displayUnit));
                }
            }
        }
        /// <summary>
        /// Adds one item per variable charge known to the rate resolver, under UtilityRate pricing
        /// only.
        /// </summary>
        void GetVarChargeCalculatedBillItems(Bill sourceBill, CalculatedBill calculatedBill)
        {
            foreach (VariableCharge varCharge in rateService.AllVariableCharges())
            {
                CalculatedBillItem calculatedItem = CreateCalculatedBillItem(TouType.VariableCharge, calculatedBill);
                calculatedItem.VariableCharge = varCharge;
                calculatedItem.Notes = varCharge.Name;

                // A type outside these four cases still adds an item, with no usage or cost set.
                switch ((VariableChargeType)varCharge.Type)
                {
                    case VariableChargeType.Consumption:
                        GetVarChargeCalculatedBillItemValues(TouType.Consumption, calculatedBill, calculatedItem, varCharge);
                        break;
                    case VariableChargeType.Demand:
                        GetVarChargeCalculatedBillItemValues(TouType.Demand, calculatedBill, calculatedItem, varCharge);
                        break;
                    case VariableChargeType.BilledDemand:
                        GetVarChargeCalculatedBillItemValues(TouType.BilledDemand, calculatedBill, calculatedItem, varCharge);
                        break;
                    case VariableChargeType.Static:
                        // A Static charge has no per-period usage; the rate service result is taken
                        // as the cost itself and booked to the charge's period, or SumMax when
                        // none is set.
                        decimal cost = rateService.GetVariableChargeRate(calculatedBill, varCharge, null).ToDecimal();
                        TouPeriod tp = (varCharge.TouPeriod.HasValue) ? varCharge.TouPeriod.Value : TouPeriod.SumMax;
                        calculatedItem.SetCost(tp, cost);
                        break;
                }

                // Variable charges go to a separate list, not to CalculatedBillItems keyed by TOU
                // type, so several charges can coexist.
                calculatedBill.VariableChargeItems.Add(calculatedItem);
            }
        }

        /// <summary>
        /// Builds items in a fixed order: demand, billed demand, consumption, power factor, then
        /// variable charges. Power factor comes after demand and consumption because it runs a bill
        /// cost calculation and falls back to billed demand from the calculated bill first.
        /// </summary>
        void GetBillItems(Bill sourceBill, CalculatedBill calculatedBill)
        {
            // When Demand is not in the map, FirstOrDefault yields a default pair, so the key
            // comparison below is what tells whether it was found.
            var touType = touTypesAndPeriods.Where(x => x.Key == TouType.Demand).FirstOrDefault();

            if (touType.Key == TouType.Demand)
            {
                CalculatedBillItem calcBilledDemandItem;
                CalculatedBillItem calcDemandItem = GetDemandCalculatedBillItem(touType.Value, sourceBill, calculatedBill, out calcBilledDemandItem);
                calculatedBill.CalculatedBillItems.Add(touType.Key, calcDemandItem);
                // This repeats the conditions under which the demand builder creates the billed
                // demand item, so the item added here is the one it created.
                if ((rateSettings.PricingMode == PricingModeKind.UtilityRate) && rateService.BilledDemandIsRelevant)
                    /*there will be some scenarios where billeddemand is relevant but source demand is not i.e. custom client*/
                {
                    calculatedBill.CalculatedBillItems.Add(TouType.BilledDemand, calcBilledDemandItem);
                }
            }

            // Consumption and PF are found the same way as Demand; each TOU type is added at most
            // once per bill because the map has one entry per type.
            touType = touTypesAndPeriods.Where(x => x.Key == TouType.Consumption).FirstOrDefault();

            if (touType.Key == TouType.Consumption)
            {
                CalculatedBillItem calcConsumptionItem = GetConsumptionCalculatedBillItem(touType.Value, sourceBill, calculatedBill);
                calculatedBill.CalculatedBillItems.Add(touType.Key, calcConsumptionItem);
            }

            touType = touTypesAndPeriods.Where(x => x.Key == TouType.PF).FirstOrDefault();

            if (touType.Key == TouType.PF)
            {
                CalculatedBillItem calcPowerFactorItem = GetPowerFactorCalculatedBillItem(touType.Value, sourceBill, calculatedBill);
                calculatedBill.CalculatedBillItems.Add(touType.Key, calcPowerFactorItem);
            }

            //Variable charges
            if (rateSettings.PricingMode == PricingModeKind.UtilityRate)
            {
                // Only the UtilityRate mode has a rate resolver answer for variable charges, so
                // the other modes add none.
                GetVarChargeCalculatedBillItems(sourceBill, calculatedBill);
            }
        }

        /// <summary>
        /// Multiplies the usage, rounded to the display unit's decimals, by the rate. A rate of
        /// zero or less returns zero whatever the usage. Example: a unit formatting to two
        /// decimals, usage 1234.567 and rate 0.1 give 1234.57 × 0.1 = 123.457.
        /// </summary>
        decimal CalcBillItemCost(double rate, double baselineValue, Unit displayUnit)
        {
            decimal cost = 0;

            if (rate > 0)
            {
                double item = Math.Round(baselineValue, displayUnit.DisplayFormatDecimals());
                cost = Convert.ToDecimal(item * rate);//round this off in case something like 10000000.2299999999999
            }

            return cost;
        }

        /// <summary>
        /// Both steps work on the whole list so that bills can be costed together; rates are
        /// assigned only after all costs are known.
        /// </summary>
        void CalculateCost(IList<Bill> sourceBills, List<CalculatedBill> calculatedBills)
        {
            // The final argument is passed as null for this scenario.
            costService.CalculateAllBillsCost(sourceBills, calculatedBills, ScenarioType.SimActual, null);

            //Now apply the bills based on CostSummary
            costService.AssignBillRates(sourceBills, calculatedBills);
        }
    }
}
