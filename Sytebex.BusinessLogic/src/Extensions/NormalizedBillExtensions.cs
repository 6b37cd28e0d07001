/*
 * Folds a CalculatedBill into a running NormalizedBill in place, either whole or scaled by a
 * ratio. It first updates the bill-level costs, then each time-of-use item that both bills share.
 * Items are matched by their TouType key, and only items already in the target are updated. Demand
 * items keep the larger usage per period, while every other type sums usages; costs are added in
 * both cases. Repeated calls build on whatever values the target already holds. The ratio overload
 * scales the costs and the non-demand usages, but it leaves demand peaks at their full size.
 */
using System;

using Sytebex.Data.Model;


namespace Sytebex.BusinessLogic.Extensions
{
    /// <summary>
    /// Both overloads mutate the NormalizedBill passed as this and return nothing, so callers see
    /// the result only through that object.
    /// </summary>
    public static class NormalizedBillExtensions
    {
        /// <summary>
        /// Adds the full amounts of other into bill. Neither argument is checked, so a null bill, a
        /// null other or a null item dictionary throws NullReferenceException partway through the
        /// method.
        /// </summary>
        public static void AddFrom(this NormalizedBill bill, CalculatedBill other)
        {
            // Bill-level totals are summed before and apart from the item loop, so they change
            // even when no item TouType matches.
            bill.CreditCost += other.CreditCost;
            bill.TaxCost += other.TaxCost;
            bill.MiscCost += other.MiscCost;
            bill.TotalCost += other.TotalCost;
            bill.TotalCost2 += other.TotalCost2;
            // Walks the target's items, not the source's. A source item whose TouType has no entry
            // in bill is ignored, and a target item with no source counterpart keeps its values
            // unchanged. Only item properties are written, so the dictionary is not modified while
            // it is enumerated.
            foreach (NormalizedBillItem billItem in bill.NormalizedBillItems.Values)
            {
                CalculatedBillItem otherItem;
                // Looks up the source item under the same TouType key as the target item.
                if (other.CalculatedBillItems.TryGetValue(billItem.TouType, out otherItem))
                {
                    // Demand usage is a per-period peak, so the merge takes the maximum, while the
                    // cost of that peak is still added. Example: OnPeakUsage 40 and 55 gives 55,
                    // while OnPeakCost 100 and 120 gives 220.
                    if (billItem.TouType == TouType.Demand)
                    {
                        billItem.OnPeakUsage = Math.Max(billItem.OnPeakUsage, otherItem.OnPeakUsage);
                        billItem.OnPeakCost += otherItem.OnPeakCost;
                        billItem.OffPeakUsage = Math.Max(billItem.OffPeakUsage, otherItem.OffPeakUsage);
                        billItem.OffPeakCost += otherItem.OffPeakCost;
                        billItem.PartPeakUsage = Math.Max(billItem.PartPeakUsage, otherItem.PartPeakUsage);
                        billItem.PartPeakCost += otherItem.PartPeakCost;
                        billItem.SuperOffPeakUsage = Math.Max(billItem.SuperOffPeakUsage, otherItem.SuperOffPeakUsage);
                        billItem.SuperOffPeakCost += otherItem.SuperOffPeakCost;
                        billItem.SuperOnPeakUsage = Math.Max(billItem.SuperOnPeakUsage, otherItem.SuperOnPeakUsage);
                        billItem.SuperOnPeakCost += otherItem.SuperOnPeakCost;
                        billItem.SumMaxUsage = Math.Max(billItem.SumMaxUsage, otherItem.SumMaxUsage);
                        billItem.SumMaxCost += otherItem.SumMaxCost;

                        // The secondary usages are nullable and are written only when at least one
                        // side has a value, so two nulls stay null. A missing side counts as 0
                        // inside Max, so null against 12 gives 12.
                        if (billItem.OnPeakUsage2.HasValue || otherItem.OnPeakUsage2.HasValue)
                            billItem.OnPeakUsage2 = Math.Max(billItem.OnPeakUsage2 ?? 0d, otherItem.OnPeakUsage2 ?? 0d);
                        // The secondary costs are added directly, without the null test applied to
                        // the secondary usages.
                        billItem.OnPeakCost2 += otherItem.OnPeakCost2;
                        if (billItem.OffPeakUsage2.HasValue || otherItem.OffPeakUsage2.HasValue)
                            billItem.OffPeakUsage2 = Math.Max(billItem.OffPeakUsage2 ?? 0d, otherItem.OffPeakUsage2 ?? 0d);
                        billItem.OffPeakCost2 += otherItem.OffPeakCost2;
                        if (billItem.PartPeakUsage2.HasValue || otherItem.PartPeakUsage2.HasValue)
                            billItem.PartPeakUsage2 = Math.Max(billItem.PartPeakUsage2 ?? 0d, otherItem.PartPeakUsage2 ?? 0d);
                        billItem.PartPeakCost2 += otherItem.PartPeakCost2;
                        if (billItem.SuperOffPeakUsage2.HasValue || otherItem.SuperOffPeakUsage2.HasValue)
                            billItem.SuperOffPeakUsage2 = Math.Max(billItem.SuperOffPeakUsage2 ?? 0d, otherItem.SuperOffPeakUsage2 ?? 0d);
                        billItem.SuperOffPeakCost2 += otherItem.SuperOffPeakCost2;
                        if (billItem.SuperOnPeakUsage2.HasValue || otherItem.SuperOnPeakUsage2.HasValue)
                            billItem.SuperOnPeakUsage2 = Math.Max(billItem.SuperOnPeakUsage2 ?? 0d, otherItem.SuperOnPeakUsage2 ?? 0d);
                        billItem.SuperOnPeakCost2 += otherItem.SuperOnPeakCost2;
                        if (billItem.SumMaxUsage2.HasValue || otherItem.SumMaxUsage2.HasValue)
                            billItem.SumMaxUsage2 = Math.Max(billItem.SumMaxUsage2 ?? 0d, otherItem.SumMaxUsage2 ?? 0d);
                        billItem.SumMaxCost2 += otherItem.SumMaxCost2;
                    }
                    else
                    {
                        // Every non-demand type accumulates its usage, so OnPeakUsage 300 plus 450
                        // gives 750, and costs add the same way.
                        billItem.OnPeakUsage += otherItem.OnPeakUsage;
                        billItem.OnPeakCost += otherItem.OnPeakCost;
                        billItem.OffPeakUsage += otherItem.OffPeakUsage;
                        billItem.OffPeakCost += otherItem.OffPeakCost;
                        billItem.PartPeakUsage += otherItem.PartPeakUsage;
                        billItem.PartPeakCost += otherItem.PartPeakCost;
                        billItem.SuperOffPeakUsage += otherItem.SuperOffPeakUsage;
                        billItem.SuperOffPeakCost += otherItem.SuperOffPeakCost;
                        billItem.SuperOnPeakUsage += otherItem.SuperOnPeakUsage;
                        billItem.SuperOnPeakCost += otherItem.SuperOnPeakCost;
                        billItem.SumMaxUsage += otherItem.SumMaxUsage;
                        billItem.SumMaxCost += otherItem.SumMaxCost;

                        // The null rule is the same as in the demand branch, but the values are
                        // summed. Null plus 12 gives 12, 5 plus null gives 5, and null plus null
                        // stays null.
                        if (billItem.OnPeakUsage2.HasValue || otherItem.OnPeakUsage2.HasValue)
                            billItem.OnPeakUsage2 = (billItem.OnPeakUsage2 ?? 0d) + (otherItem.OnPeakUsage2 ?? 0d);
                        billItem.OnPeakCost2 += otherItem.OnPeakCost2;
                        if (billItem.OffPeakUsage2.HasValue || otherItem.OffPeakUsage2.HasValue)
                            billItem.OffPeakUsage2 = (billItem.OffPeakUsage2 ?? 0d) + (otherItem.OffPeakUsage2 ?? 0d);
                        billItem.OffPeakCost2 += otherItem.OffPeakCost2;
                        if (billItem.PartPeakUsage2.HasValue || otherItem.PartPeakUsage2.HasValue)
                            billItem.PartPeakUsage2 = (billItem.PartPeakUsage2 ?? 0d) + (otherItem.PartPeakUsage2 ?? 0d);
                        billItem.PartPeakCost2 += otherItem.PartPeakCost2;
                        if (billItem.SuperOffPeakUsage2.HasValue || otherItem.SuperOffPeakUsage2.HasValue)
                            billItem.SuperOffPeakUsage2 = (billItem.SuperOffPeakUsage2 ?? 0d) + (otherItem.SuperOffPeakUsage2 ?? 0d);
                        billItem.SuperOffPeakCost2 += otherItem.SuperOffPeakCost2;
                        if (billItem.SuperOnPeakUsage2.HasValue || otherItem.SuperOnPeakUsage2.HasValue)
                            billItem.SuperOnPeakUsage2 = (billItem.SuperOnPeakUsage2 ?? 0d) + (otherItem.SuperOnPeakUsage2 ?? 0d);
                        billItem.SuperOnPeakCost2 += otherItem.SuperOnPeakCost2;
                        if (billItem.SumMaxUsage2.HasValue || otherItem.SumMaxUsage2.HasValue)
                            billItem.SumMaxUsage2 = (billItem.SumMaxUsage2 ?? 0d) + (otherItem.SumMaxUsage2 ?? 0d);
                        billItem.SumMaxCost2 += otherItem.SumMaxCost2;
                    }
                }
            }
        }

        /// <summary>
        /// Performs the same merge as the overload above, but the source's contribution is
        /// multiplied by ratio. Costs use ratio cast to decimal, so a NaN, infinite or out-of-range
        /// ratio throws OverflowException at the first cost line, before anything is written.
        /// </summary>
        public static void AddFrom(this NormalizedBill bill, CalculatedBill other, double ratio)
        {
            // Example: with ratio 0.25 and other.CreditCost 80, this adds 20 to bill.CreditCost.
            bill.CreditCost += other.CreditCost * (decimal)ratio;
            bill.TaxCost += other.TaxCost * (decimal)ratio;
            bill.MiscCost += other.MiscCost * (decimal)ratio;
            bill.TotalCost += other.TotalCost * (decimal)ratio;
            bill.TotalCost2 += other.TotalCost2 * (decimal)ratio;
            // Items are matched on the same terms as in the overload above: source-only TouTypes
            // are ignored, and unmatched target items stay as they were.
            foreach (NormalizedBillItem billItem in bill.NormalizedBillItems.Values)
            {
                CalculatedBillItem otherItem;
                if (other.CalculatedBillItems.TryGetValue(billItem.TouType, out otherItem))
                {
                    // Demand peaks ignore ratio: the target keeps the larger full peak, so 50
                    // against 70 gives 70 whatever the ratio is. The demand costs further down are
                    // still scaled.
                    if (billItem.TouType == TouType.Demand)
                    {
                        billItem.OnPeakUsage = Math.Max(billItem.OnPeakUsage, otherItem.OnPeakUsage);
                        billItem.OffPeakUsage = Math.Max(billItem.OffPeakUsage, otherItem.OffPeakUsage);
                        billItem.PartPeakUsage = Math.Max(billItem.PartPeakUsage, otherItem.PartPeakUsage);
                        billItem.SuperOffPeakUsage = Math.Max(billItem.SuperOffPeakUsage, otherItem.SuperOffPeakUsage);
                        billItem.SuperOnPeakUsage = Math.Max(billItem.SuperOnPeakUsage, otherItem.SuperOnPeakUsage);
                        billItem.SumMaxUsage = Math.Max(billItem.SumMaxUsage, otherItem.SumMaxUsage);

                        // Nullable demand peaks follow the same rule: they are set only when
                        // either side has a value, and null counts as 0, without any scaling.
                        if (billItem.OnPeakUsage2.HasValue || otherItem.OnPeakUsage2.HasValue)
                            billItem.OnPeakUsage2 = Math.Max(billItem.OnPeakUsage2 ?? 0d, otherItem.OnPeakUsage2 ?? 0d);
                        if (billItem.OffPeakUsage2.HasValue || otherItem.OffPeakUsage2.HasValue)
                            billItem.OffPeakUsage2 = Math.Max(billItem.OffPeakUsage2 ?? 0d, otherItem.OffPeakUsage2 ?? 0d);
                        if (billItem.PartPeakUsage2.HasValue || otherItem.PartPeakUsage2.HasValue)
                            billItem.PartPeakUsage2 = Math.Max(billItem.PartPeakUsage2 ?? 0d, otherItem.PartPeakUsage2 ?? 0d);
                        if (billItem.SuperOffPeakUsage2.HasValue || otherItem.SuperOffPeakUsage2.HasValue)
                            billItem.SuperOffPeakUsage2 = Math.Max(billItem.SuperOffPeakUsage2 ?? 0d, otherItem.SuperOffPeakUsage2 ?? 0d);
                        if (billItem.SuperOnPeakUsage2.HasValue || otherItem.SuperOnPeakUsage2.HasValue)
                            billItem.SuperOnPeakUsage2 = Math.Max(billItem.SuperOnPeakUsage2 ?? 0d, otherItem.SuperOnPeakUsage2 ?? 0d);
                        if (billItem.SumMaxUsage2.HasValue || otherItem.SumMaxUsage2.HasValue)
                            billItem.SumMaxUsage2 = Math.Max(billItem.SumMaxUsage2 ?? 0d, otherItem.SumMaxUsage2 ?? 0d);
                    }
                    else
                    {
                        // Only the source side is scaled, so a target value of 100 with a source
                        // of 300 at ratio 0.5 becomes 250.
                        billItem.OnPeakUsage += otherItem.OnPeakUsage * ratio;
                        billItem.OffPeakUsage += otherItem.OffPeakUsage * ratio;
                        billItem.PartPeakUsage += otherItem.PartPeakUsage * ratio;
                        billItem.SuperOffPeakUsage += otherItem.SuperOffPeakUsage * ratio;
                        billItem.SuperOnPeakUsage += otherItem.SuperOnPeakUsage * ratio;
                        billItem.SumMaxUsage += otherItem.SumMaxUsage * ratio;

                        // A null source adds nothing, and a target without a value starts from 0.
                        // So a null target with a source of 40 at ratio 0.25 becomes 10.
                        if (billItem.OnPeakUsage2.HasValue || otherItem.OnPeakUsage2.HasValue)
                            billItem.OnPeakUsage2 = (billItem.OnPeakUsage2 ?? 0d) + ratio * (otherItem.OnPeakUsage2 ?? 0d);
                        if (billItem.OffPeakUsage2.HasValue || otherItem.OffPeakUsage2.HasValue)
                            billItem.OffPeakUsage2 = (billItem.OffPeakUsage2 ?? 0d) + ratio * (otherItem.OffPeakUsage2 ?? 0d);
                        if (billItem.PartPeakUsage2.HasValue || otherItem.PartPeakUsage2.HasValue)
                            billItem.PartPeakUsage2 = (billItem.PartPeakUsage2 ?? 0d) + ratio * (otherItem.PartPeakUsage2 ?? 0d);
                        if (billItem.SuperOffPeakUsage2.HasValue || otherItem.SuperOffPeakUsage2.HasValue)
                            billItem.SuperOffPeakUsage2 = (billItem.SuperOffPeakUsage2 ?? 0d) + ratio * (otherItem.SuperOffPeakUsage2 ?? 0d);
                        if (billItem.SuperOnPeakUsage2.HasValue || otherItem.SuperOnPeakUsage2.HasValue)
                            billItem.SuperOnPeakUsage2 = (billItem.SuperOnPeakUsage2 ?? 0d) + ratio * (otherItem.SuperOnPeakUsage2 ?? 0d);
                        if (billItem.SumMaxUsage2.HasValue || otherItem.SumMaxUsage2.HasValue)
                            billItem.SumMaxUsage2 = (billItem.SumMaxUsage2 ?? 0d) + ratio * (otherItem.SumMaxUsage2 ?? 0d);
                    }

                    // Costs are scaled for every matched item after the branch, demand items
                    // included. Example: a demand OnPeakCost of 200 at ratio 0.25 adds 50, even
                    // though the demand peak above was taken unscaled.
                    billItem.OnPeakCost += otherItem.OnPeakCost * (decimal)ratio;
                    billItem.OffPeakCost += otherItem.OffPeakCost * (decimal)ratio;
                    billItem.PartPeakCost += otherItem.PartPeakCost * (decimal)ratio;
                    billItem.SuperOffPeakCost += otherItem.SuperOffPeakCost * (decimal)ratio;
                    billItem.SuperOnPeakCost += otherItem.SuperOnPeakCost * (decimal)ratio;
                    billItem.SumMaxCost += otherItem.SumMaxCost * (decimal)ratio;

                    // The secondary costs get the same ratio scaling as the primary costs and have
                    // no null test.
                    billItem.OnPeakCost2 += otherItem.OnPeakCost2 * (decimal)ratio;
                    billItem.OffPeakCost2 += otherItem.OffPeakCost2 * (decimal)ratio;
                    billItem.PartPeakCost2 += otherItem.PartPeakCost2 * (decimal)ratio;
                    billItem.SuperOffPeakCost2 += otherItem.SuperOffPeakCost2 * (decimal)ratio;
                    billItem.SuperOnPeakCost2 += otherItem.SuperOnPeakCost2 * (decimal)ratio;
                    billItem.SumMaxCost2 += otherItem.SumMaxCost2 * (decimal)ratio;
                }
            }
        }
    }
}
