/*
 * Converts source bills into calculated bills for the actual scenario by copying header costs and
 * per-period item figures, with null amounts becoming zero. The injected TOU type map decides
 * which bill items are kept and supplies each kept item's MeterTouType. Items are visited in
 * ascending TOU type order and added to their calculated bill keyed by TOU type.
 */
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic
{
    public class ActualResolver : IScenarioResolver
    {
        /// <summary>
        /// Acts as both a filter and a lookup: a bill item is only converted when its TouType has
        /// an entry here.
        /// </summary>
        private readonly IDictionary<TouType, MeterTouType> _meterTouTypes;

        public ActualResolver(IDictionary<TouType, MeterTouType> meterTouTypes)
        {
            _meterTouTypes = meterTouTypes;
        }

        public IList<CalculatedBill> ResolveScenario(IList<Bill> sourceBills)
        {
            var bills = new List<CalculatedBill>();

            foreach (var bill in sourceBills)
            {
                var meter = bill.Meter;
                var cBill = new CalculatedBill
                {
                    StartDate = bill.StartDate,
                    EndDate = bill.EndDate,
                    PeriodMonth = bill.PeriodMonth,
                    Estimated = bill.Estimated,
                    CreditCost = bill.CreditCost ?? 0,
                    MiscCost = bill.MiscCost ?? 0,
                    TaxCost = bill.TaxCost ?? 0,
                    TotalCost = bill.TotalCost ?? 0,
                    Meter = meter,
                    ScenarioType = ScenarioType.Actual
                };
                // Sorting by TouType makes items go into the calculated bill in ascending TOU type
                // order, whatever order the source bill holds them in.
                foreach (var bItem in bill.BillItems.OrderBy(x => x.TouType))
                {
                    // Items with an unmapped TOU type are skipped without error.
                    if (!_meterTouTypes.ContainsKey(bItem.TouType))
                        continue;

                    var cItem = new CalculatedBillItem
                    {
                        CalculatedBill = cBill,
                        MeterTouType = _meterTouTypes[bItem.TouType],
                        OnPeakUsage = bItem.OnPeakUsage ?? 0,
                        OnPeakCost = bItem.OnPeakCost ?? 0,
                        OffPeakUsage = bItem.OffPeakUsage ?? 0,
                        OffPeakCost = bItem.OffPeakCost ?? 0,
                        PartPeakUsage = bItem.PartPeakUsage ?? 0,
                        PartPeakCost = bItem.PartPeakCost ?? 0,
                        SuperOffPeakUsage = bItem.SuperOffPeakUsage ?? 0,
                        SuperOffPeakCost = bItem.SuperOffPeakCost ?? 0,
                        SuperOnPeakUsage = bItem.SuperOnPeakUsage ?? 0,
                        SuperOnPeakCost = bItem.SuperOnPeakCost ?? 0,
                        Meter = meter,
                        TouType = bItem.TouType,
                        ScenarioType = ScenarioType.Actual,
                        PeriodMonth = bill.PeriodMonth,
                    };
                    cItem.SetCalculatedSumMaxTotalUsage();
                    cItem.SetCalculatedSumMaxTotalCost(0, (Unit)null);
                    // Costs are redistributed only for TOU types without detailed cost; detailed
                    // types keep their copied per-period costs.
                    if (!cItem.MeterTouType.HasDetailedCost)
                        cItem.DistributeCosts();
                    cBill.CalculatedBillItems.Add(cItem.TouType, cItem);
                }
                // Every source bill yields one calculated bill, even if all its items were
                // skipped.
                bills.Add(cBill);
            }
            return bills;
        }
    }
}
