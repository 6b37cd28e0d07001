/*
 * Reads and writes per-period usage offsets and multipliers on a ModificationItem through four
 * lookup tables keyed by TouPeriod. Each lambda finds the ModificationItemData row for a TouType
 * through GetDataItem. Reads tolerate a missing row and yield 0, which GetAllOffsetSum and
 * HasModifier rely on to treat an absent row as no adjustment. Writes assign through the found row
 * and throw NullReferenceException when there is none, so the row must exist before setting. Every
 * table maps the same six periods.
 */
using Sytebex.Data.Model;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Sytebex.BusinessLogic.Extensions
{
    /// <summary>
    /// Per-period accessors for ModificationItem data rows. Unlike the MeasureItem version, SumMax
    /// is mapped to the SumMax fields.
    /// </summary>
    public static class ModificationItemExtensions
    {

        /// <summary>
        /// The setters assign through GetDataItem with no null check, and the row is updated in
        /// place inside ModificationItemsData.
        /// </summary>
        private static readonly IDictionary<TouPeriod, Action<ModificationItem, TouType, double>> OffsetSetters = new SortedDictionary<TouPeriod, Action<ModificationItem, TouType, double>>()
        {
            {TouPeriod.OnPeak, (modItem, type, value) => modItem.GetDataItem(type).OnPeakUsageOffset = value},
            {TouPeriod.OffPeak, (modItem, type, value) => modItem.GetDataItem(type).OffPeakUsageOffset = value},
            {TouPeriod.PartPeak, (modItem, type, value) => modItem.GetDataItem(type).PartPeakUsageOffset = value},
            {TouPeriod.SuperOffPeak, (modItem, type, value) => modItem.GetDataItem(type).SuperOffPeakUsageOffset = value},
            {TouPeriod.SuperOnPeak, (modItem, type, value) => modItem.GetDataItem(type).SuperOnPeakUsageOffset = value},
            {TouPeriod.SumMax, (modItem, type, value) => modItem.GetDataItem(type).SumMaxUsageOffset = value}
        };

        private static readonly IDictionary<TouPeriod, Action<ModificationItem, TouType, double>> MultiplierSetters = new SortedDictionary<TouPeriod, Action<ModificationItem, TouType, double>>()
        {
            {TouPeriod.OnPeak, (modItem, type, value) => modItem.GetDataItem(type).OnPeakUsageModifer = value},
            {TouPeriod.OffPeak, (modItem, type, value) => modItem.GetDataItem(type).OffPeakUsageModifer = value},
            {TouPeriod.PartPeak, (modItem, type, value) => modItem.GetDataItem(type).PartPeakUsageModifer = value},
            {TouPeriod.SuperOffPeak, (modItem, type, value) => modItem.GetDataItem(type).SuperOffPeakUsageModifer = value},
            {TouPeriod.SuperOnPeak, (modItem, type, value) => modItem.GetDataItem(type).SuperOnPeakUsageModifer = value},
            {TouPeriod.SumMax, (modItem, type, value) => modItem.GetDataItem(type).SumMaxUsageModifer = value}
        };

        /// <summary>
        /// The ?. and ?? 0 make a missing TouType row read as 0 for every period instead of
        /// throwing.
        /// </summary>
        private static readonly IDictionary<TouPeriod, Func<ModificationItem, TouType, double>> OffsetGetters = new SortedDictionary<TouPeriod, Func<ModificationItem, TouType, double>>()
        {
            {TouPeriod.OnPeak, (modItem, type) => modItem.GetDataItem(type)?.OnPeakUsageOffset ?? 0},
            {TouPeriod.OffPeak, (modItem, type) => modItem.GetDataItem(type)?.OffPeakUsageOffset ?? 0},
            {TouPeriod.PartPeak, (modItem, type) => modItem.GetDataItem(type)?.PartPeakUsageOffset ?? 0},
            {TouPeriod.SuperOffPeak, (modItem, type) => modItem.GetDataItem(type)?.SuperOffPeakUsageOffset ?? 0},
            {TouPeriod.SuperOnPeak, (modItem, type) => modItem.GetDataItem(type)?.SuperOnPeakUsageOffset ?? 0},
            {TouPeriod.SumMax, (modItem, type) => modItem.GetDataItem(type)?.SumMaxUsageOffset ?? 0}
        };

        /// <summary>
        /// Multipliers also read as 0 when the row is missing, so an absent row looks the same as a
        /// stored multiplier of 0.
        /// </summary>
        private static readonly IDictionary<TouPeriod, Func<ModificationItem, TouType, double>> MultiplierGetters = new SortedDictionary<TouPeriod, Func<ModificationItem, TouType, double>>()
        {
            {TouPeriod.OnPeak, (modItem, type) => modItem.GetDataItem(type)?.OnPeakUsageModifer ?? 0},
            {TouPeriod.OffPeak, (modItem, type) => modItem.GetDataItem(type)?.OffPeakUsageModifer ?? 0},
            {TouPeriod.PartPeak, (modItem, type) => modItem.GetDataItem(type)?.PartPeakUsageModifer ?? 0},
            {TouPeriod.SuperOffPeak, (modItem, type) => modItem.GetDataItem(type)?.SuperOffPeakUsageModifer ?? 0},
            {TouPeriod.SuperOnPeak, (modItem, type) => modItem.GetDataItem(type)?.SuperOnPeakUsageModifer ?? 0},
            {TouPeriod.SumMax, (modItem, type) => modItem.GetDataItem(type)?.SumMaxUsageModifer ?? 0}
        };

        public static double GetOffset(this ModificationItem modificationItem, TouType touType, TouPeriod touPeriod)
        {
            // An unmapped period throws KeyNotFoundException from the indexer. A mapped period
            // with no matching row returns 0.
            return OffsetGetters[touPeriod](modificationItem, touType);
        }

        /// <summary>
        /// Sums across every TouPeriod value, including SumMax. For example, OnPeak 5, OffPeak 3
        /// and SumMax 2 give 10. A period value added to the enum but not to OffsetGetters makes
        /// this throw.
        /// </summary>
        public static double GetAllOffsetSum(this ModificationItem modificationItem, TouType touType)
        {
            // Enum.GetValues lists every defined value, so each period is looked up once. With no
            // row for touType, each term is 0 and the sum is 0.
            return ((TouPeriod[])Enum.GetValues(typeof(TouPeriod))).Sum(p => OffsetGetters[p](modificationItem, touType));
        }

        /// <summary>
        /// Returns true when the period's multiplier plus offset is nonzero. For example,
        /// multiplier 1.2 with offset 0 gives true. No row gives 0 + 0 and so false. Multiplier 2
        /// with offset -2 also gives false, because only the sum is tested.
        /// </summary>
        public static bool HasModifier(this ModificationItem modificationItem, TouType touType, TouPeriod touPeriod)
        {
            return (MultiplierGetters[touPeriod](modificationItem,touType) + OffsetGetters[touPeriod](modificationItem, touType))!= 0 ? true : false;
        }

        public static double GetMultiplier(this ModificationItem modificationItem, TouType touType, TouPeriod touPeriod)
        {
            return MultiplierGetters[touPeriod](modificationItem, touType);
        }

        public static void SetOffset(this ModificationItem modificationItem, TouType touType, TouPeriod touPeriod, double value)
        {
            // Unlike the getters, a missing row makes this throw NullReferenceException instead of
            // creating the row.
            OffsetSetters[touPeriod](modificationItem, touType, value);
        }

        public static void SetMultiplier(this ModificationItem modificationItem, TouType touType, TouPeriod touPeriod, double value)
        {
            MultiplierSetters[touPeriod](modificationItem, touType, value);
        }

        public static ModificationItemData GetDataItem(this ModificationItem moditem, TouType touType)
        {
            // Returns the first matching row, or null if none matches. With duplicate TouType
            // rows, only the first is read or written.
            return moditem.ModificationItemsData.FirstOrDefault(x => x.TouType == touType);
        }
    }
}
