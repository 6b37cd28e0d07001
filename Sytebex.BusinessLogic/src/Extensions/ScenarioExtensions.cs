/*
 * Builds new bills tied to a scenario from an existing calculated bill. One copies costs, rates
 * and items into a fresh calculated bill. The other lays out an empty normalized bill with one
 * item per source time-of-use entry. Both take ScenarioType and Meter from the scenario rather
 * than from the source bill.
 */
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Extensions
{
    /// <summary>
    /// Provides extension methods for calculation model.
    /// </summary>
    public static class ScenarioExtensions
    {
        public static CalculatedBill NewCalculatedBill(this Sytebex.Data.Model.Scenario scenario, CalculatedBill source)
        {
            // Values come from source, but ScenarioType and Meter come from scenario, so a bill
            // copied to another scenario takes that scenario's meter.
            var calculatedBill = new CalculatedBill
            {
                Scenario = scenario, 
                StartDate = source.StartDate, 
                EndDate = source.EndDate, 
                PeriodMonth = source.PeriodMonth,
                Estimated = source.Estimated, 
                CreditCost = source.CreditCost, 
                MiscCost = source.MiscCost, 
                TaxCost = source.TaxCost, 
                TotalCost = source.TotalCost,
                TotalCost2 = source.TotalCost2,
                ConsumptionRate = source.ConsumptionRate,
                DemandRate = source.DemandRate,
                MinConsumptionCost = source.MinConsumptionCost,
                MinDemandCost = source.MinDemandCost,
                MaxConsumptionCost = source.MaxConsumptionCost,
                MaxDemandCost = source.MaxDemandCost,
                ScenarioType = scenario.ScenarioType,
                Meter = scenario.Meter                
            };

            foreach (var item in source.CalculatedBillItems.Values)
            {
                // The item is built through the new bill and keyed by its own TouType, not by the
                // key it had in source.
                var calculatedBillItem = calculatedBill.NewBillItem(item);
                calculatedBill.CalculatedBillItems.Add(calculatedBillItem.TouType, calculatedBillItem);
            }
            // Variable charge items have no key and are appended in source order.
            foreach (var item in source.VariableChargeItems)
                calculatedBill.VariableChargeItems.Add(calculatedBill.NewBillItem(item));

            return calculatedBill;
        }

        public static NormalizedBill NewNormalizedBill(this Sytebex.Data.Model.Scenario scenario, NormalizationMethod normalizationMethod, PeriodMonth periodMonth, CalculatedBill source)
        {
            var normalizedBill = new NormalizedBill
            {
                NormalizationMethod = normalizationMethod, 
                Scenario = scenario,
                PeriodMonth = periodMonth, 
                ScenarioType = scenario.ScenarioType, 
                Meter = scenario.Meter
            };

            // Only the key and MeterTouType of each source item are used; no costs or rates are
            // carried into the normalized items.
            foreach (var item in source.CalculatedBillItems)
            {
                var normalizedBillItem = new NormalizedBillItem
                {
                    Meter = scenario.Meter,
                    MeterTouType = item.Value.MeterTouType,
                    NormalizationMethod = normalizationMethod, 
                    NormalizedBill = normalizedBill, 
                    PeriodMonth = periodMonth, 
                    ScenarioType = scenario.ScenarioType, 
                    TouType = item.Key
                };
                // Keyed by the source key, so the normalized bill has the same time-of-use entries
                // as the source.
                normalizedBill.NormalizedBillItems.Add(normalizedBillItem.TouType, normalizedBillItem);
            }

            return normalizedBill;
        }
    }
}
