/*
 * Extension methods on CalculatedBill route reads and writes for a time-of-use type to the
 * CalculatedBillItem stored under that type. They also provide a helper that copies an item into a
 * bill. Every keyed lookup goes through GetBillItem. The getters treat a missing item as 0 or
 * null, and SetUsage skips it, but SetCost, SetCost2 and SetSumMaxCost dereference the item
 * directly, so that item must exist. For TouType.VariableCharge, GetUsage and GetCost search
 * VariableChargeItems by the charge's Id instead of using the keyed items.
 */
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Globals;
using Sytebex.BusinessLogic.Helpers;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class CalculatedBillExtensions
    {
        /// <summary>
        /// Copies every usage, not-rated usage, tier-2 and tier-3 usage, cost, notes and type field
        /// from source, but takes ScenarioType, PeriodMonth and Meter from bill, so the new item
        /// belongs to bill even when source came from another scenario or month. No Id is set, and
        /// the item is not added to any of bill's collections; the caller must add it.
        /// </summary>
        public static CalculatedBillItem NewBillItem(this CalculatedBill bill, CalculatedBillItem source)
        {
            var result = new CalculatedBillItem()
            {
                CalculatedBill = bill,
                MeterTouType = source.MeterTouType,
                OnPeakUsage = source.OnPeakUsage,
                OnPeakCost = source.OnPeakCost,
                OffPeakUsage = source.OffPeakUsage,
                OffPeakCost = source.OffPeakCost,
                PartPeakUsage = source.PartPeakUsage,
                PartPeakCost = source.PartPeakCost,
                SuperOffPeakUsage = source.SuperOffPeakUsage,
                SuperOffPeakCost = source.SuperOffPeakCost,
                SuperOnPeakUsage = source.SuperOnPeakUsage,
                SuperOnPeakCost = source.SuperOnPeakCost,
                SumMaxUsage = source.SumMaxUsage,
                SumMaxCost = source.SumMaxCost,
                TotalCost = source.TotalCost,
                Notes = source.Notes,
                OnPeakNotRatedUsage = source.OnPeakNotRatedUsage,
                OnPeakUsage2 = source.OnPeakUsage2,
                OnPeakUsage3 = source.OnPeakUsage3,
                OffPeakNotRatedUsage = source.OffPeakNotRatedUsage,
                OffPeakUsage2 = source.OffPeakUsage2,
                OffPeakUsage3 = source.OffPeakUsage3,
                PartPeakNotRatedUsage = source.PartPeakNotRatedUsage,
                PartPeakUsage2 = source.PartPeakUsage2,
                PartPeakUsage3 = source.PartPeakUsage3,
                SuperOnPeakNotRatedUsage = source.SuperOnPeakNotRatedUsage,
                SuperOnPeakUsage2 = source.SuperOnPeakUsage2,
                SuperOnPeakUsage3 = source.SuperOnPeakUsage3,
                SuperOffPeakNotRatedUsage = source.SuperOffPeakNotRatedUsage,
                SuperOffPeakUsage2 = source.SuperOffPeakUsage2,
                SuperOffPeakUsage3 = source.SuperOffPeakUsage3,
                SumMaxNotRatedUsage = source.SumMaxNotRatedUsage,
                SumMaxUsage2 = source.SumMaxUsage2,
                SumMaxUsage3 = source.SumMaxUsage3,
                VariableCharge = source.VariableCharge,
                TouType = source.TouType,
                ScenarioType = bill.ScenarioType,
                PeriodMonth = bill.PeriodMonth,
                Meter = bill.Meter,
            };
            return result;
        }

        /// <summary>
        /// Yields 0 rather than null when the bill has no item for touType; otherwise the item does
        /// its own sum-or-max calculation.
        /// </summary>
        public static double GetCalculatedSumOrMaxOfUsage(this CalculatedBill bill, TouType touType)
        {
            var item = bill.GetBillItem(touType);
            return item == null ? 0 : item.GetCalculatedSumOrMaxOfUsage();
        }

        /// <summary>
        /// Same contract as the usage version: a missing item gives 0 cost.
        /// </summary>
        public static decimal GetCalculatedSumOrMaxOfCost(this CalculatedBill bill, TouType touType)
        {
            var item = bill.GetBillItem(touType);
            return item == null ? 0 : item.GetCalculatedSumOrMaxOfCost();
        }

        /// <summary>
        /// Does nothing when no item exists for touType, unlike SetCost, which has no such check.
        /// </summary>
        public static void SetUsage(this CalculatedBill bill, TouType touType, TouPeriod touPeriod, double value)
        {
            var item = bill.GetBillItem(touType);
            if (item != null)
                item.SetUsage(touPeriod, value);
        }

        /// <summary>
        /// For variable charges, varChargeId 0 gives null here, whereas GetCost treats 0 as "sum
        /// all charges". A nonzero id picks the first VariableChargeItems entry whose
        /// VariableCharge.Id matches; no match also gives null. For every other touType,
        /// varChargeId plays no part.
        /// </summary>
        public static double? GetUsage(this CalculatedBill bill, TouType touType, TouPeriod touPeriod, long varChargeId = 0)
        {
            if (touType == TouType.VariableCharge)
            {
                if (varChargeId == 0) return null;
                var calculatedBillItem = bill.VariableChargeItems.Where(x => x.VariableCharge.Id == varChargeId).FirstOrDefault();
                if (calculatedBillItem == null) return null;
                else return calculatedBillItem.GetUsage(touPeriod);
            }
            else
            {
                var item = bill.GetBillItem(touType);
                return item == null ? (double?)null : item.GetUsage(touPeriod);
            }
        }

        /// <summary>
        /// Null when the bill has no item for touType; otherwise the item's second-tier usage for
        /// the period.
        /// </summary>
        public static double? GetUsage2(this CalculatedBill bill, TouType touType, TouPeriod touPeriod, long varChargeId = 0)
        {
            var item = bill.GetBillItem(touType);
            return item == null ? (double?)null : item.GetUsage2(touPeriod);
        }

        /// <summary>
        /// Unlike GetUsage, a missing item yields 0 instead of null.
        /// </summary>
        public static double GetNotRatedUsage(this CalculatedBill bill, TouType touType, TouPeriod touPeriod, long varChargeId = 0)
        {
            var item = bill.GetBillItem(touType);
            return item == null ? 0 : item.GetNotRatedUsage(touPeriod);
        }

        /// <summary>
        /// Single lookup point for all keyed item access in this class; a null result means the
        /// bill has no item for that type.
        /// </summary>
        public static CalculatedBillItem GetBillItem(this CalculatedBill bill, TouType touType)
        {
            return bill.CalculatedBillItems.GetValueOrDefault(touType);
        }

        /// <summary>
        /// For variable charges, varChargeId 0 totals every variable charge item, and a nonzero id
        /// costs only the first matching item (null if none). Any other touType is read from its
        /// keyed item.
        /// </summary>
        public static decimal? GetCost(this CalculatedBill bill, TouType touType, TouPeriod touPeriod, long varChargeId = 0)
        {
            if (touType == TouType.VariableCharge)
            {
                if (varChargeId == 0){
                    // Starts as null, so a bill with no variable charge items returns null, not 0;
                    // GetValueOrDefault turns it into 0 before the first addition.
                    decimal? sum = null;
                    foreach (var vci in bill.VariableChargeItems){
                        // For SumMax, each charge is costed at its own configured TouPeriod,
                        // falling back to SumMax when that is unset; for example, charges costing
                        // 5 at OnPeak and 7 at SumMax total 12. Any other period costs every
                        // charge at that same period.
                        if (touPeriod == TouPeriod.SumMax) 
                            sum = sum.GetValueOrDefault() + vci.GetCost(vci.VariableCharge.TouPeriod ?? TouPeriod.SumMax);
                        else 
                            sum = sum.GetValueOrDefault() + vci.GetCost(touPeriod);
                    }
                    return sum;
                }

                var cbi = bill.VariableChargeItems.Where(x => x.VariableCharge.Id == varChargeId).FirstOrDefault();
                if (cbi == null) return null;
                else return cbi.GetCost(touPeriod);
            }
            else
            {
                var item = bill.GetBillItem(touType);
                return item == null ? (decimal?)null : item.GetCost(touPeriod);
            }
        }

        /// <summary>
        /// Keyed lookup only; null when the bill has no item for touType.
        /// </summary>
        public static decimal? GetCost2(this CalculatedBill bill, TouType touType, TouPeriod touPeriod, long varChargeId = 0)
        {
            var item = bill.GetBillItem(touType);
            return item == null ? (decimal?)null : item.GetCost2(touPeriod);
        }

        public static decimal? GetSumMaxCost(this CalculatedBill bill, TouType touType)
        {
            var item = bill.GetBillItem(touType);
            return item == null ? (decimal?)null : item.GetSumMaxCost();
        }

        /// <summary>
        /// No null check: the bill must already hold an item for touType.
        /// </summary>
        public static void SetCost(this CalculatedBill bill, TouType touType, TouPeriod touPeriod, decimal value)
        {
            bill.GetBillItem(touType).SetCost(touPeriod, value);
        }

        /// <summary>
        /// Like SetCost, it requires an existing item for touType.
        /// </summary>
        public static void SetCost2(this CalculatedBill bill, TouType touType, TouPeriod touPeriod, decimal value)
        {
            bill.GetBillItem(touType).SetCost2(touPeriod, value);
        }

        /// <summary>
        /// Requires an existing item for touType.
        /// </summary>
        public static void SetSumMaxCost(this CalculatedBill bill, TouType touType, decimal value)
        {
            bill.GetBillItem(touType).SetSumMaxCost(value);
        }

    }
}
