/*
 * Reads and writes per-period usage and cost on a bill's items through lookup tables keyed by
 * TouPeriod. Each table entry finds the bill item for the requested TouType. SumMax values are not
 * stored; they are derived by calling GetUsage or GetCost again for each other period. Getters
 * return null when the bill has no item for the tou type. Setters need that item to exist and have
 * no SumMax entry. Clone, CalculateTotal and GetDays work from the same bill items and dates.
 */
using Sytebex.Data.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Sytebex.BusinessLogic.Globals;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class BillExtensions
    {
        /// <summary>
        /// Copies the bill's scalar fields and shares the Meter reference; each bill item goes
        /// through BillItem.Clone.
        /// </summary>
        public static Bill Clone(this Bill source)
        {
            var target = new Bill
            {
                Id = source.Id,
                StartDate = source.StartDate,
                EndDate = source.EndDate,
                PeriodMonth = source.PeriodMonth,
                Estimated = source.Estimated,
                CreditCost = source.CreditCost,
                MiscCost = source.MiscCost,
                TaxCost = source.TaxCost,
                TotalCost = source.TotalCost,
                Meter = source.Meter
            };

            foreach (BillItem item in source.BillItems)
            {
                BillItem billItem = item.Clone();
                // The cloned item must belong to the new bill, not the source bill.
                billItem.Bill = target;
                target.BillItems.Add(billItem);
            }

            return target;
        }

        /// <summary>
        /// The ?. operator makes each getter return null when the bill has no item of the requested
        /// TouType.
        /// </summary>
        private static readonly IDictionary<TouPeriod, Func<Bill, TouType, double?>> UsageGetters =
            new SortedDictionary<TouPeriod, Func<Bill, TouType, double?>>
            {
                {TouPeriod.OnPeak, (bill, type) => (GetBillItem(bill, type)?.OnPeakUsage)},
                {TouPeriod.OffPeak, (bill, type) => (GetBillItem(bill, type)?.OffPeakUsage)},
                {TouPeriod.PartPeak, (bill, type) => (GetBillItem(bill, type)?.PartPeakUsage)},
                {TouPeriod.SuperOffPeak, (bill, type) => (GetBillItem(bill, type)?.SuperOffPeakUsage)},
                {TouPeriod.SuperOnPeak, (bill, type) => (GetBillItem(bill, type)?.SuperOnPeakUsage)},
                {
                    TouPeriod.SumMax, (bill, type) =>
                    {
                        // Demand, BilledDemand and PF are reduced by maximum across periods; every
                        // other tou type is summed.
                        if (type == TouType.Demand || type == TouType.BilledDemand ||
                            type == TouType.PF)
                        {
                            // Max over nullable doubles skips nulls and returns null only if all
                            // periods are null. For example, Demand with on-peak 40, off-peak 55
                            // and the rest null gives 55.
                            return Enumerations.NonSumMaxTouPeriods.Select(x => bill.GetUsage(type, x)).Max();
                        }
                        else
                        {
                            // Sum over nullable doubles treats nulls as zero, so this gives 0
                            // rather than null when nothing is recorded. For example, on-peak 100
                            // plus off-peak 250 gives 350.
                            return Enumerations.NonSumMaxTouPeriods.Select(x => bill.GetUsage(type, x)).Sum();
                        }
                    }
                }
            };

        /// <summary>
        /// Unlike usage, SumMax cost is always a sum, even for demand-type tou types. It yields 0,
        /// not null, when the bill has no matching item.
        /// </summary>
        private static readonly IDictionary<TouPeriod, Func<Bill, TouType, decimal?>> CostGetters =
            new SortedDictionary<TouPeriod, Func<Bill, TouType, decimal?>>
            {
                {TouPeriod.OnPeak, (bill, type) => (GetBillItem(bill, type)?.OnPeakCost)},
                {TouPeriod.OffPeak, (bill, type) => (GetBillItem(bill, type)?.OffPeakCost)},
                {TouPeriod.PartPeak, (bill, type) => (GetBillItem(bill, type)?.PartPeakCost)},
                {TouPeriod.SuperOffPeak, (bill, type) => (GetBillItem(bill, type)?.SuperOffPeakCost)},
                {TouPeriod.SuperOnPeak, (bill, type) => (GetBillItem(bill, type)?.SuperOnPeakCost)},
                {
                    TouPeriod.SumMax,
                    (bill, type) => (Enumerations.NonSumMaxTouPeriods.Select(x => bill.GetCost(type, x)).Sum())
                },
            };

        /// <summary>
        /// There is no SumMax entry, so SetUsage with SumMax throws KeyNotFoundException.
        /// GetBillItem returns null for a missing tou type, so the bill must already hold an item
        /// of that TouType.
        /// </summary>
        private static readonly IDictionary<TouPeriod, Action<Bill, TouType, double?>> UsageSetters = new SortedDictionary<TouPeriod, Action<Bill, TouType, double?>>
        {
            {TouPeriod.OnPeak, (bill, type, value) => { GetBillItem(bill, type).OnPeakUsage = value; } },
            {TouPeriod.OffPeak, (bill, type, value) => { GetBillItem(bill, type).OffPeakUsage = value; } },
            {TouPeriod.PartPeak, (bill, type, value) => { GetBillItem(bill, type).PartPeakUsage = value; } },
            {TouPeriod.SuperOffPeak, (bill, type, value) => { GetBillItem(bill, type).SuperOffPeakUsage = value; } },
            {TouPeriod.SuperOnPeak, (bill, type, value) => { GetBillItem(bill, type).SuperOnPeakUsage = value; } },
        };


        private static readonly IDictionary<TouPeriod, Action<Bill, TouType, decimal?>> CostSetters = new SortedDictionary<TouPeriod, Action<Bill, TouType, decimal?>>
        {
            {TouPeriod.OnPeak, (bill, type, value) => { GetBillItem(bill, type).OnPeakCost = value; } } ,
            {TouPeriod.OffPeak, (bill, type, value) => { GetBillItem(bill, type).OffPeakCost = value; } } ,
            {TouPeriod.PartPeak, (bill, type, value) => { GetBillItem(bill, type).PartPeakCost = value; } } ,
            {TouPeriod.SuperOffPeak, (bill, type, value) => { GetBillItem(bill, type).SuperOffPeakCost = value; } } ,
            {TouPeriod.SuperOnPeak, (bill, type, value) => { GetBillItem(bill, type).SuperOnPeakCost = value; } } ,
        };

        public static decimal? GetCost(this Bill bill, TouType touType, TouPeriod touPeriod)
        {
            return CostGetters[touPeriod](bill, touType);
        }

        public static void SetCost(this Bill bill, TouType touType, TouPeriod touPeriod, decimal? value)
        {
            CostSetters[touPeriod](bill, touType, value);
        }

        public static double? GetUsage(this Bill bill, TouType touType, TouPeriod touPeriod)
        {
            return UsageGetters[touPeriod](bill, touType);
        }

        public static void SetUsage(this Bill bill, TouType touType, TouPeriod touPeriod, double? value)
        {
            UsageSetters[touPeriod](bill, touType, value);
        }


        /// <summary>
        /// A null usage stays null. Otherwise the usage is converted to the display unit of the
        /// meter's entry for this tou type. When that entry has no display unit, the raw usage is
        /// returned.
        /// </summary>
        public static double? GetDisplayUsage(this Bill bill, TouType touType, TouPeriod touPeriod)
        {
            var usage = bill.GetUsage(touType, touPeriod);

            if (usage == null)
            {
                return null;
            }

            // Indexes the meter's tou-type entries, so the meter must hold an entry for this tou
            // type.
            Unit unit = bill.Meter.MeterTouTypes[touType].DisplayUnit;

            return unit != null ? usage.Value.ConvertTo(unit) : usage;
        }


        /// <summary>
        /// Returns all of the TouTypes for this Bill.
        /// </summary>
        public static IEnumerable<TouType> GetTouTypes(this Bill bill)
        {
            return bill.BillItems.Select(x => x.TouType);
        }

        /// <summary>
        /// Returns the first item with this TouType, ignores later items with the same TouType, and
        /// returns null when there is none.
        /// </summary>
        public static BillItem GetBillItem(this Bill bill, TouType touType)
        {
            return bill.BillItems.FirstOrDefault(x => x.TouType == touType);
        }

        /// <summary>
        /// Adds every non-SumMax period cost over each tou type present in the bill items, with
        /// null costs counted as zero. CreditCost, MiscCost and TaxCost are not included. A bill
        /// with no items totals 0.
        /// </summary>
        public static decimal? CalculateTotal(this Bill bill)
        {
            return bill.GetTouTypes().Sum(
                    (touType) => Enumerations.NonSumMaxTouPeriods.Select(touPeriod => bill.GetCost(touType, touPeriod)).Sum(x => x));
        }

        public static int GetDays(this IBill bill)
        {
            // The count includes both end dates: a start of the 1st and an end of the 31st differ
            // by 30 days, giving 31.
            return bill.EndDate.Subtract(bill.StartDate).Days + 1;
        }
    }
}
