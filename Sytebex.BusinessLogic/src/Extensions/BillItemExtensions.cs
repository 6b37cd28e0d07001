/*
 * Extension methods for bill items that copy an item, roll its five per-period usages and costs up
 * into the SumMax and total fields, spread a bill's total cost across periods by usage share, and
 * read or write one period's value chosen by TouPeriod. The Demand, BilledDemand and PF types take
 * the largest period instead of the sum, and their total adds SumMaxCost on top of the period
 * costs. The SetCalculated methods tie these together: each one stores the SumMax value first and
 * then derives the total from it. Overloads for CalculatedBillItem also keep its second set of
 * fields, those ending in 2, in step, and treat a null second usage as zero.
 */
namespace Sytebex.BusinessLogic.Extensions
{
    using System;
    using System.Linq;

    using Globals;

    using Data.Model;

    using static UnitExtensions;
    public static class BillItemExtensions
    {
        #region CloneMethods

        /// <summary>
        /// Makes a shallow copy of the five usage and cost pairs, TouType, Id and the Bill
        /// reference. The Bill object itself is shared, not copied. SumMaxUsage, SumMaxCost and
        /// TotalCost are not copied, so the new item keeps whatever the BillItem constructor gives
        /// them. Call the SetCalculated methods on the copy if those fields are needed. A null
        /// source throws NullReferenceException when source.Bill is read.
        /// </summary>
        public static BillItem Clone(this BillItem source)
        {
            var newBillItem = new BillItem
            {
                Bill = source.Bill,
            };

            // The copy keeps the source's Id, so any code that tells items apart by Id treats the
            // two as the same item.
            newBillItem.Id = source.Id;

            newBillItem.TouType = source.TouType;

            newBillItem.OnPeakUsage = source.OnPeakUsage;

            newBillItem.OnPeakCost = source.OnPeakCost;

            newBillItem.OffPeakUsage = source.OffPeakUsage;

            newBillItem.OffPeakCost = source.OffPeakCost;

            newBillItem.PartPeakUsage = source.PartPeakUsage;

            newBillItem.PartPeakCost = source.PartPeakCost;

            newBillItem.SuperOffPeakUsage = source.SuperOffPeakUsage;

            newBillItem.SuperOffPeakCost = source.SuperOffPeakCost;

            newBillItem.SuperOnPeakUsage = source.SuperOnPeakUsage;

            newBillItem.SuperOnPeakCost = source.SuperOnPeakCost;

            return newBillItem;
        }
        #endregion

        /// <summary>
        /// Stores the result of GetCalculatedSumOrMaxOfUsage in SumMaxUsage. For example, period
        /// usages 10, 30, 20, 0 and 0 store 30 for a Demand item and 60 for any other type.
        /// Extension methods are bound at compile time, so a CalculatedBillItem held in an
        /// IBillItem variable runs this overload and its SumMaxUsage2 is left untouched.
        /// </summary>
        public static void SetCalculatedSumMaxTotalUsage(this IBillItem billItem)
        {
            billItem.SumMaxUsage = billItem.GetCalculatedSumOrMaxOfUsage();
        }
        /// <summary>
        /// Picked when the static type is CalculatedBillItem. It also fills SumMaxUsage2 from the
        /// nullable second usages, and a null usage counts as 0. If every second usage is null,
        /// SumMaxUsage2 becomes 0.
        /// </summary>
        public static void SetCalculatedSumMaxTotalUsage(this CalculatedBillItem billItem)
        {
            billItem.SumMaxUsage = billItem.GetCalculatedSumOrMaxOfUsage();
            billItem.SumMaxUsage2 = billItem.GetCalculatedSumOrMaxOfUsage2();
        }
        /// <summary>
        /// The rate and displayUnit only affect the Demand, BilledDemand and PF types. For example,
        /// a Demand item with usages 10, 30, 20, 0 and 0, rate 2.5 and no displayUnit gets
        /// SumMaxCost 75. If its period costs add up to 40, TotalCost becomes 115. For other types,
        /// SumMaxCost and TotalCost both end up equal to the plain sum of the period costs.
        /// </summary>
        public static void SetCalculatedSumMaxTotalCost(this IBillItem billItem, double rate = 0.0d, Unit displayUnit = null)
        {
            billItem.SumMaxCost = billItem.GetCalculatedSumOrMaxOfCost(rate, displayUnit);
            // The order matters here. GetCalculatedTotalCost adds SumMaxCost for the Demand,
            // BilledDemand and PF TOU types, so SumMaxCost has to be stored first or the total will use the old
            // value.
            billItem.TotalCost = billItem.GetCalculatedTotalCost();
        }
        /// <summary>
        /// Keeps the same order for both sets: each TotalCost is computed only after its own
        /// SumMaxCost has been stored. SumMaxCost2 uses the same rate and displayUnit as the first
        /// set, so the two sets cannot be priced differently in one call.
        /// </summary>
        public static void SetCalculatedSumMaxTotalCost(this CalculatedBillItem billItem, double rate = 0.0d, Unit displayUnit = null)
        {
            billItem.SumMaxCost = billItem.GetCalculatedSumOrMaxOfCost(rate, displayUnit);
            billItem.SumMaxCost2 = billItem.GetCalculatedSumOrMaxOfCost2(rate, displayUnit);
            billItem.TotalCost = billItem.GetCalculatedTotalCost();
            billItem.TotalCost2 = billItem.GetCalculatedTotalCost2();
        }

        #region UtilityMethods

        /// <summary>
        /// Sets each period cost to the bill's TotalCost times that period's share of the summed
        /// usage. For example, a bill total of 100 with usages 10, 30, 0, 0 and 0 gives a sum of
        /// 40, so OnPeakCost is 25 and OffPeakCost is 75. Only the first set of costs changes;
        /// SumMaxCost, TotalCost and the second set are not recomputed here. Each share is a double
        /// that is cast to decimal, so the five costs can differ from the bill total by a tiny
        /// rounding amount.
        /// </summary>
        public static void DistributeCosts(this CalculatedBillItem billItem)
        {
            var usageSum = billItem.GetCalculatedSumOfUsage();

            // A zero usage sum returns early and leaves the costs unchanged. Without this check,
            // the double divisions would give NaN or Infinity, and casting those to decimal throws
            // OverflowException.
            if (usageSum == 0)
            {
                return;
            }

            billItem.OnPeakCost = billItem.CalculatedBill.TotalCost*(decimal) (billItem.OnPeakUsage/(usageSum));

            billItem.OffPeakCost = billItem.CalculatedBill.TotalCost*(decimal) (billItem.OffPeakUsage/(usageSum));

            billItem.PartPeakCost = billItem.CalculatedBill.TotalCost*(decimal) (billItem.PartPeakUsage/(usageSum));

            billItem.SuperOffPeakCost = billItem.CalculatedBill.TotalCost*(decimal) (billItem.SuperOffPeakUsage/(usageSum));

            billItem.SuperOnPeakCost = billItem.CalculatedBill.TotalCost*(decimal) (billItem.SuperOnPeakUsage/(usageSum));
        }

        /// <summary>
        /// Returns true when the item's meter TOU type has at least one of the periods in
        /// Enumerations.NonSumMaxTouPeriods. A null MeterTouType counts as unused and returns
        /// false. An empty NonSumMaxTouPeriods would also give false.
        /// </summary>
        public static bool GetIsUsed(this ICalculatedBillItem billItem)
        {
            if (billItem.MeterTouType == null)
            {
                return false;
            }

            return Enumerations.NonSumMaxTouPeriods.Any( touPeriod => billItem.MeterTouType.GetHasTouPeriod(touPeriod));
        }

        /// <summary>
        /// A plain sum of the five period usages that never includes SumMaxUsage. It is the value
        /// DistributeCosts divides by, and the result for non-demand types in
        /// GetCalculatedSumOrMaxOfUsage.
        /// </summary>
        public static double GetCalculatedSumOfUsage(this IBillItem calculatedBillItem)
        {
            return
                calculatedBillItem.OnPeakUsage +
                calculatedBillItem.OffPeakUsage +
                calculatedBillItem.PartPeakUsage +
                calculatedBillItem.SuperOnPeakUsage +
                calculatedBillItem.SuperOffPeakUsage;
        }
        /// <summary>
        /// Each null second usage counts as 0, so an item with no second readings sums to 0 instead
        /// of throwing.
        /// </summary>
        public static double GetCalculatedSumOfUsage2(this CalculatedBillItem calculatedBillItem)
        {
            return
                (calculatedBillItem.OnPeakUsage2 ?? 0.0d) +
                (calculatedBillItem.OffPeakUsage2 ?? 0.0d) +
                (calculatedBillItem.PartPeakUsage2 ?? 0.0d) +
                (calculatedBillItem.SuperOnPeakUsage2 ?? 0.0d) +
                (calculatedBillItem.SuperOffPeakUsage2 ?? 0.0d);
        }
        /// <summary>
        /// Sums only the five period costs; neither SumMaxCost nor TotalCost is included. This is
        /// the base that GetCalculatedTotalCost adds SumMaxCost to for the demand types.
        /// </summary>
        public static decimal GetCalculatedSumOfCost(this IBillItem calculatedBillItem)
        {
            return
                calculatedBillItem.OnPeakCost +
                calculatedBillItem.OffPeakCost +
                calculatedBillItem.PartPeakCost +
                calculatedBillItem.SuperOnPeakCost +
                calculatedBillItem.SuperOffPeakCost;
        }
        /// <summary>
        /// Same body as the IBillItem overload, so both return the same value for the same item.
        /// The compiler chooses between them by the variable's static type.
        /// </summary>
        public static decimal GetCalculatedSumOfCost(this CalculatedBillItem calculatedBillItem)
        {
            return
                calculatedBillItem.OnPeakCost +
                calculatedBillItem.OffPeakCost +
                calculatedBillItem.PartPeakCost +
                calculatedBillItem.SuperOnPeakCost +
                calculatedBillItem.SuperOffPeakCost;
        }
        /// <summary>
        /// The second-set costs are non-nullable decimals, so unlike the second usages they need no
        /// null handling.
        /// </summary>
        public static decimal GetCalculatedSumOfCost2(this CalculatedBillItem calculatedBillItem)
        {
            return
                calculatedBillItem.OnPeakCost2 +
                calculatedBillItem.OffPeakCost2 +
                calculatedBillItem.PartPeakCost2 +
                calculatedBillItem.SuperOnPeakCost2 +
                calculatedBillItem.SuperOffPeakCost2;
        }
        /// <summary>
        /// For Demand, BilledDemand and PF items, the result is the largest
        /// single period, not the sum. For example, usages 10, 30, 20, 0 and 0 give 30 for these
        /// types and 60 for every other type.
        /// </summary>
        public static double GetCalculatedSumOrMaxOfUsage(this IBillItem calculatedBillItem)
        {
            switch (calculatedBillItem.TouType)
            {
                case TouType.Demand:
                case TouType.BilledDemand:
                case TouType.PF:
                    // The array always has five entries, so Max never sees an empty sequence.
                    // Periods that hold 0 take part too, so the result is at least 0 whenever any
                    // period is 0.
                    return Enumerable.Max(new[]
                    {
                        calculatedBillItem.OffPeakUsage,
                        calculatedBillItem.OnPeakUsage,
                        calculatedBillItem.PartPeakUsage,
                        calculatedBillItem.SuperOffPeakUsage,
                        calculatedBillItem.SuperOnPeakUsage
                    });
                default:
                    return calculatedBillItem.GetCalculatedSumOfUsage();
            }
        }
        /// <summary>
        /// Mirrors GetCalculatedSumOrMaxOfUsage for the second usages. Nulls become 0 before Max or
        /// the sum, so an item whose second usages are all null yields 0.
        /// </summary>
        public static double GetCalculatedSumOrMaxOfUsage2(this CalculatedBillItem calculatedBillItem)
        {
            switch (calculatedBillItem.TouType)
            {
                case TouType.Demand:
                case TouType.BilledDemand:
                case TouType.PF:
                    return Enumerable.Max(new[]
                    {
                        calculatedBillItem.OffPeakUsage2 ?? 0.0d,
                        calculatedBillItem.OnPeakUsage2 ?? 0.0d,
                        calculatedBillItem.PartPeakUsage2 ?? 0.0d,
                        calculatedBillItem.SuperOffPeakUsage2 ?? 0.0d,
                        calculatedBillItem.SuperOnPeakUsage2 ?? 0.0d
                    });
                default:
                    return calculatedBillItem.GetCalculatedSumOfUsage2();
            }
        }
        /// <summary>
        /// For the Demand, BilledDemand and PF types, the cost is the usage (sum or peak) times rate. Every
        /// other type returns the sum of the stored period costs, and in that case rate and
        /// displayUnit are ignored.
        /// </summary>
        public static decimal GetCalculatedSumOrMaxOfCost(this IBillItem calculatedBillItem, double rate = 0.0d, Unit displayUnit = null)
        {
            double usage;
            switch (calculatedBillItem.TouType)
            {
                case TouType.BilledDemand:
                case TouType.PF:
                case TouType.Demand:
                    usage = calculatedBillItem.GetCalculatedSumOrMaxOfUsage();

                    // With a displayUnit, the usage is converted and then rounded to that unit's
                    // display decimals before pricing, so the cost matches the figure shown. For
                    // example, a converted usage of 12.346 with 2 display decimals becomes 12.35,
                    // and rate 10 gives 123.5. Math.Round uses its default to-even rule at exact
                    // midpoints. Without a displayUnit, the raw usage is priced. The default rate
                    // of 0 prices every demand item at 0.
                    if (displayUnit != null)
                    {
                        usage = Math.Round(usage.ConvertTo(displayUnit), displayUnit.DisplayFormatDecimals());
                    }
                    return (usage*rate).ToDecimal();

                default:
                    return calculatedBillItem.GetCalculatedSumOfCost();
            }
        }
        public static decimal GetCalculatedSumOrMaxOfCost2(this CalculatedBillItem calculatedBillItem, double rate = 0.0d, Unit displayUnit = null)
        {
            double usage;
            switch (calculatedBillItem.TouType)
            {
                case TouType.BilledDemand:
                case TouType.PF:
                case TouType.Demand:
                    // Uses the second usages with nulls already turned into 0, then converts,
                    // rounds and multiplies exactly like the first set.
                    usage = calculatedBillItem.GetCalculatedSumOrMaxOfUsage2();

                    if (displayUnit != null)
                    {
                        usage = Math.Round(usage.ConvertTo(displayUnit), displayUnit.DisplayFormatDecimals());
                    }
                    return (usage*rate).ToDecimal();

                default:
                    return calculatedBillItem.GetCalculatedSumOfCost2();
            }
        }
        /// <summary>
        /// The Demand, BilledDemand and PF types add SumMaxCost on top of the period costs. Other types use
        /// the period costs alone.
        /// </summary>
        public static decimal GetCalculatedTotalCost(this IBillItem calculatedBillItem)
        {
            switch (calculatedBillItem.TouType)
            {
                case TouType.BilledDemand:
                case TouType.PF:
                case TouType.Demand:
                    return calculatedBillItem.GetCalculatedSumOfCost() + calculatedBillItem.SumMaxCost;
                default:
                    return calculatedBillItem.GetCalculatedSumOfCost();
            }
        }
        /// <summary>
        /// Same logic as the IBillItem overload. It reads the SumMaxCost already stored on the
        /// item, so that value must be current before this is called.
        /// </summary>
        public static decimal GetCalculatedTotalCost(this CalculatedBillItem calculatedBillItem)
        {
            switch (calculatedBillItem.TouType)
            {
                case TouType.BilledDemand:
                case TouType.PF:
                case TouType.Demand:
                    return calculatedBillItem.GetCalculatedSumOfCost() + calculatedBillItem.SumMaxCost;
                default:
                    return calculatedBillItem.GetCalculatedSumOfCost();
            }
        }
        /// <summary>
        /// For the demand types, adds the stored SumMaxCost2 to the summed second period costs.
        /// SetCalculatedSumMaxTotalCost for CalculatedBillItem stores SumMaxCost2 first, so the
        /// total uses the new value.
        /// </summary>
        public static decimal GetCalculatedTotalCost2(this CalculatedBillItem calculatedBillItem)
        {
            switch (calculatedBillItem.TouType)
            {
                case TouType.BilledDemand:
                case TouType.PF:
                case TouType.Demand:
                    return calculatedBillItem.GetCalculatedSumOfCost2() + calculatedBillItem.SumMaxCost2;
                default:
                    return calculatedBillItem.GetCalculatedSumOfCost2();
            }
        }
        #endregion

        #region GeneralizedMethods

        /// <summary>
        /// Maps a TouPeriod to its usage field so callers can loop over periods instead of naming
        /// each field. SumMax returns the stored SumMaxUsage, which is only as current as the last
        /// SetCalculatedSumMaxTotalUsage call. Any other enum value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static double GetUsage(this IBillItem calculatedBillItem, TouPeriod touPeriod)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    return calculatedBillItem.OnPeakUsage;
                case TouPeriod.OffPeak:
                    return calculatedBillItem.OffPeakUsage;
                case TouPeriod.PartPeak:
                    return calculatedBillItem.PartPeakUsage;
                case TouPeriod.SuperOffPeak:
                    return calculatedBillItem.SuperOffPeakUsage;
                case TouPeriod.SuperOnPeak:
                    return calculatedBillItem.SuperOnPeakUsage;
                case TouPeriod.SumMax:
                    return calculatedBillItem.SumMaxUsage;
                default:
                    throw new ArgumentOutOfRangeException(nameof(touPeriod));
            }
        }
        /// <summary>
        /// Returns the nullable field as it is, so null means no second value. Unlike the sum and
        /// max helpers, null is not replaced by 0.
        /// </summary>
        public static double? GetUsage2(this CalculatedBillItem calculatedBillItem, TouPeriod touPeriod)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    return calculatedBillItem.OnPeakUsage2;
                case TouPeriod.OffPeak:
                    return calculatedBillItem.OffPeakUsage2;
                case TouPeriod.PartPeak:
                    return calculatedBillItem.PartPeakUsage2;
                case TouPeriod.SuperOffPeak:
                    return calculatedBillItem.SuperOffPeakUsage2;
                case TouPeriod.SuperOnPeak:
                    return calculatedBillItem.SuperOnPeakUsage2;
                case TouPeriod.SumMax:
                    return calculatedBillItem.SumMaxUsage2;
                default:
                    throw new ArgumentOutOfRangeException(nameof(touPeriod));
            }
        }
        /// <summary>
        /// The third usage set is only read and written by period here. No sum or max is computed
        /// for it in these methods, so SumMaxUsage3 holds whatever was last set.
        /// </summary>
        public static double? GetUsage3(this CalculatedBillItem calculatedBillItem, TouPeriod touPeriod)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    return calculatedBillItem.OnPeakUsage3;
                case TouPeriod.OffPeak:
                    return calculatedBillItem.OffPeakUsage3;
                case TouPeriod.PartPeak:
                    return calculatedBillItem.PartPeakUsage3;
                case TouPeriod.SuperOffPeak:
                    return calculatedBillItem.SuperOffPeakUsage3;
                case TouPeriod.SuperOnPeak:
                    return calculatedBillItem.SuperOnPeakUsage3;
                case TouPeriod.SumMax:
                    return calculatedBillItem.SumMaxUsage3;
                default:
                    throw new ArgumentOutOfRangeException(nameof(touPeriod));
            }
        }
        /// <summary>
        /// Reads the not-rated usage for one period. SumMax maps to SumMaxNotRatedUsage, which
        /// nothing here computes from the period values.
        /// </summary>
        public static double GetNotRatedUsage(this CalculatedBillItem calculatedBillItem, TouPeriod touPeriod)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    return calculatedBillItem.OnPeakNotRatedUsage;
                case TouPeriod.OffPeak:
                    return calculatedBillItem.OffPeakNotRatedUsage;
                case TouPeriod.PartPeak:
                    return calculatedBillItem.PartPeakNotRatedUsage;
                case TouPeriod.SuperOffPeak:
                    return calculatedBillItem.SuperOffPeakNotRatedUsage;
                case TouPeriod.SuperOnPeak:
                    return calculatedBillItem.SuperOnPeakNotRatedUsage;
                case TouPeriod.SumMax:
                    return calculatedBillItem.SumMaxNotRatedUsage;
                default:
                    throw new ArgumentOutOfRangeException(nameof(touPeriod));
            }
        }
        /// <summary>
        /// Writing a period's usage does not refresh SumMaxUsage. Call
        /// SetCalculatedSumMaxTotalUsage afterwards if the rolled-up value is needed. Passing
        /// SumMax overwrites the stored rollup directly.
        /// </summary>
        public static void SetUsage(this IBillItem calculatedBillItem, TouPeriod touPeriod, double value)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    calculatedBillItem.OnPeakUsage = value;
                    break;
                case TouPeriod.OffPeak:
                    calculatedBillItem.OffPeakUsage = value;
                    break;
                case TouPeriod.PartPeak:
                    calculatedBillItem.PartPeakUsage = value;
                    break;
                case TouPeriod.SuperOffPeak:
                    calculatedBillItem.SuperOffPeakUsage = value;
                    break;
                case TouPeriod.SuperOnPeak:
                    calculatedBillItem.SuperOnPeakUsage = value;
                    break;
                case TouPeriod.SumMax:
                    calculatedBillItem.SumMaxUsage = value;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(touPeriod));
            }
        }
        /// <summary>
        /// Accepts null to clear a second usage. The sum and max helpers then treat that period as
        /// 0.
        /// </summary>
        public static void SetUsage2(this CalculatedBillItem calculatedBillItem, TouPeriod touPeriod, double? value)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    calculatedBillItem.OnPeakUsage2 = value;
                    break;
                case TouPeriod.OffPeak:
                    calculatedBillItem.OffPeakUsage2 = value;
                    break;
                case TouPeriod.PartPeak:
                    calculatedBillItem.PartPeakUsage2 = value;
                    break;
                case TouPeriod.SuperOffPeak:
                    calculatedBillItem.SuperOffPeakUsage2 = value;
                    break;
                case TouPeriod.SuperOnPeak:
                    calculatedBillItem.SuperOnPeakUsage2 = value;
                    break;
                case TouPeriod.SumMax:
                    calculatedBillItem.SumMaxUsage2 = value;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(touPeriod));
            }
        }
        /// <summary>
        /// Writes the third usage set by period. SumMax writes SumMaxUsage3 directly, since no
        /// helper derives it.
        /// </summary>
        public static void SetUsage3(this CalculatedBillItem calculatedBillItem, TouPeriod touPeriod, double? value)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    calculatedBillItem.OnPeakUsage3 = value;
                    break;
                case TouPeriod.OffPeak:
                    calculatedBillItem.OffPeakUsage3 = value;
                    break;
                case TouPeriod.PartPeak:
                    calculatedBillItem.PartPeakUsage3 = value;
                    break;
                case TouPeriod.SuperOffPeak:
                    calculatedBillItem.SuperOffPeakUsage3 = value;
                    break;
                case TouPeriod.SuperOnPeak:
                    calculatedBillItem.SuperOnPeakUsage3 = value;
                    break;
                case TouPeriod.SumMax:
                    calculatedBillItem.SumMaxUsage3 = value;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(touPeriod));
            }
        }
        /// <summary>
        /// Writes not-rated usage by period, with the same period-to-field mapping as SetUsage.
        /// </summary>
        public static void SetNotRatedUsage(this CalculatedBillItem calculatedBillItem, TouPeriod touPeriod, double value)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    calculatedBillItem.OnPeakNotRatedUsage = value;
                    break;
                case TouPeriod.OffPeak:
                    calculatedBillItem.OffPeakNotRatedUsage = value;
                    break;
                case TouPeriod.PartPeak:
                    calculatedBillItem.PartPeakNotRatedUsage = value;
                    break;
                case TouPeriod.SuperOffPeak:
                    calculatedBillItem.SuperOffPeakNotRatedUsage = value;
                    break;
                case TouPeriod.SuperOnPeak:
                    calculatedBillItem.SuperOnPeakNotRatedUsage = value;
                    break;
                case TouPeriod.SumMax:
                    calculatedBillItem.SumMaxNotRatedUsage = value;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(touPeriod));
            }
        }

        /// <summary>
        /// SumMax returns TotalCost, not SumMaxCost. For demand types these differ, because
        /// TotalCost also includes the period costs. Use GetSumMaxCost to read SumMaxCost itself.
        /// </summary>
        public static decimal GetCost(this IBillItem calculatedBillItem, TouPeriod touPeriod)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    return calculatedBillItem.OnPeakCost;
                case TouPeriod.OffPeak:
                    return calculatedBillItem.OffPeakCost;
                case TouPeriod.PartPeak:
                    return calculatedBillItem.PartPeakCost;
                case TouPeriod.SuperOffPeak:
                    return calculatedBillItem.SuperOffPeakCost;
                case TouPeriod.SuperOnPeak:
                    return calculatedBillItem.SuperOnPeakCost;
                case TouPeriod.SumMax:
                    return calculatedBillItem.TotalCost;
                default:
                    throw new ArgumentOutOfRangeException(nameof(touPeriod));
            }
        }
        /// <summary>
        /// Same mapping for CalculatedBillItem. SumMax also returns TotalCost here.
        /// </summary>
        public static decimal GetCost(this CalculatedBillItem calculatedBillItem, TouPeriod touPeriod)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    return calculatedBillItem.OnPeakCost;
                case TouPeriod.OffPeak:
                    return calculatedBillItem.OffPeakCost;
                case TouPeriod.PartPeak:
                    return calculatedBillItem.PartPeakCost;
                case TouPeriod.SuperOffPeak:
                    return calculatedBillItem.SuperOffPeakCost;
                case TouPeriod.SuperOnPeak:
                    return calculatedBillItem.SuperOnPeakCost;
                case TouPeriod.SumMax:
                    return calculatedBillItem.TotalCost;
                default:
                    throw new ArgumentOutOfRangeException(nameof(touPeriod));
            }
        }
        /// <summary>
        /// SumMax returns TotalCost2, matching how GetCost treats the first set.
        /// </summary>
        public static decimal GetCost2(this CalculatedBillItem calculatedBillItem, TouPeriod touPeriod)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    return calculatedBillItem.OnPeakCost2;
                case TouPeriod.OffPeak:
                    return calculatedBillItem.OffPeakCost2;
                case TouPeriod.PartPeak:
                    return calculatedBillItem.PartPeakCost2;
                case TouPeriod.SuperOffPeak:
                    return calculatedBillItem.SuperOffPeakCost2;
                case TouPeriod.SuperOnPeak:
                    return calculatedBillItem.SuperOnPeakCost2;
                case TouPeriod.SumMax:
                    return calculatedBillItem.TotalCost2;
                default:
                    throw new ArgumentOutOfRangeException(nameof(touPeriod));
            }
        }
        /// <summary>
        /// The only accessor here for SumMaxCost, because the SumMax case of GetCost returns
        /// TotalCost instead.
        /// </summary>
        public static decimal GetSumMaxCost(this IBillItem calculatedBillItem)
        {
            return calculatedBillItem.SumMaxCost;
        }

        /// <summary>
        /// SumMax writes TotalCost, mirroring GetCost, and leaves SumMaxCost as it was. Setting a
        /// period cost does not update TotalCost; call SetCalculatedSumMaxTotalCost to recompute
        /// it.
        /// </summary>
        public static void SetCost(this IBillItem calculatedBillItem, TouPeriod touPeriod, decimal value)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    calculatedBillItem.OnPeakCost = value;
                    break;
                case TouPeriod.OffPeak:
                    calculatedBillItem.OffPeakCost = value;
                    break;
                case TouPeriod.PartPeak:
                    calculatedBillItem.PartPeakCost = value;
                    break;
                case TouPeriod.SuperOffPeak:
                    calculatedBillItem.SuperOffPeakCost = value;
                    break;
                case TouPeriod.SuperOnPeak:
                    calculatedBillItem.SuperOnPeakCost = value;
                    break;
                case TouPeriod.SumMax:
                    calculatedBillItem.TotalCost = value;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(touPeriod));
            }
        }
        /// <summary>
        /// SumMax writes TotalCost2, and SumMaxCost2 is left unchanged.
        /// </summary>
        public static void SetCost2(this CalculatedBillItem calculatedBillItem, TouPeriod touPeriod, decimal value)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    calculatedBillItem.OnPeakCost2 = value;
                    break;
                case TouPeriod.OffPeak:
                    calculatedBillItem.OffPeakCost2 = value;
                    break;
                case TouPeriod.PartPeak:
                    calculatedBillItem.PartPeakCost2 = value;
                    break;
                case TouPeriod.SuperOffPeak:
                    calculatedBillItem.SuperOffPeakCost2 = value;
                    break;
                case TouPeriod.SuperOnPeak:
                    calculatedBillItem.SuperOnPeakCost2 = value;
                    break;
                case TouPeriod.SumMax:
                    calculatedBillItem.TotalCost2 = value;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(touPeriod));
            }
        }

        /// <summary>
        /// Sets SumMaxCost without recomputing TotalCost. For demand types, GetCalculatedTotalCost
        /// reads this stored value, so set it before computing the total.
        /// </summary>
        public static void SetSumMaxCost(this IBillItem calculatedBillItem, decimal value)
        {
            calculatedBillItem.SumMaxCost = value;
        }
        #endregion
    }
}
