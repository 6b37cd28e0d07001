/*
 * Reads and writes per-period usage offsets and multipliers on a MeasureItem through four static
 * lookup tables keyed by TouPeriod. Each public accessor looks up the lambda for the period. That
 * lambda calls GetDataItem to find the MeasureItemData row for the given TouType, then reads or
 * assigns one named field on that row. All four tables map the same five periods, so any period
 * readable here is also writable. No state is kept beyond the tables, which are built once when
 * the class is first used.
 */
using Sytebex.Data.Model;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class MeasureItemExtensions
    {
        /// <summary>
        /// OffPeak writes the OffPeak fields. Only five periods
        /// are mapped here, so SumMax throws KeyNotFoundException.
        /// </summary>
        private static readonly IDictionary<TouPeriod, Action<MeasureItem, TouType, double>>
            OffsetSetters = new SortedDictionary<TouPeriod, Action<MeasureItem, TouType, double>>()
            {
                {TouPeriod.OnPeak, (modItem, type, value) => modItem.GetDataItem(type).OnPeakUsageOffset = value},
                {TouPeriod.OffPeak, (modItem, type, value) => modItem.GetDataItem(type).OffPeakUsageOffset = value},
                {
                    TouPeriod.PartPeak,
                    (modItem, type, value) => modItem.GetDataItem(type).PartPeakUsageOffset = value
                },
                {
                    TouPeriod.SuperOffPeak,
                    (modItem, type, value) => modItem.GetDataItem(type).SuperOffPeakUsageOffset = value
                },
                {
                    TouPeriod.SuperOnPeak,
                    (modItem, type, value) => modItem.GetDataItem(type).SuperOnPeakUsageOffset = value
                }
            };
        /// <summary>
        /// The multiplier setters write the ...UsageModifer fields, and SetMultiplier dispatches
        /// through this table. Because the table is built in a static initializer, a repeated key
        /// here would throw when the class is first used, and every method of the class would then
        /// be unusable.
        /// </summary>
        private static readonly IDictionary<TouPeriod, Action<MeasureItem, TouType, double>>
            ModiferSetters = new SortedDictionary<TouPeriod, Action<MeasureItem, TouType, double>>()
            {
                {TouPeriod.OnPeak, (modItem, type, value) => modItem.GetDataItem(type).OnPeakUsageModifer = value},
                {TouPeriod.OffPeak, (modItem, type, value) => modItem.GetDataItem(type).OffPeakUsageModifer = value},
                {
                    TouPeriod.PartPeak,
                    (modItem, type, value) => modItem.GetDataItem(type).PartPeakUsageModifer = value
                },
                {
                    TouPeriod.SuperOffPeak,
                    (modItem, type, value) => modItem.GetDataItem(type).SuperOffPeakUsageModifer = value
                },
                {
                    TouPeriod.SuperOnPeak,
                    (modItem, type, value) => modItem.GetDataItem(type).SuperOnPeakUsageModifer = value
                }
            };

        /// <summary>
        /// These getters dereference the row directly. When GetDataItem finds no row for the
        /// TouType, they throw NullReferenceException rather than returning 0 as the
        /// ModificationItem getters do.
        /// </summary>
        private static readonly IDictionary<TouPeriod, Func<MeasureItem, TouType, double>>
            OffsetGetters = new SortedDictionary<TouPeriod, Func<MeasureItem, TouType, double>>()
            {
                {TouPeriod.OnPeak, (modItem, type) => modItem.GetDataItem(type).OnPeakUsageOffset},
                {TouPeriod.OffPeak, (modItem, type) => modItem.GetDataItem(type).OffPeakUsageOffset},
                {TouPeriod.PartPeak, (modItem, type) => modItem.GetDataItem(type).PartPeakUsageOffset},
                {TouPeriod.SuperOffPeak, (modItem, type) => modItem.GetDataItem(type).SuperOffPeakUsageOffset},
                {TouPeriod.SuperOnPeak, (modItem, type) => modItem.GetDataItem(type).SuperOnPeakUsageOffset}
            };
        /// <summary>
        /// This is the read side of ModiferSetters and maps the same five periods to the same
        /// ...UsageModifer fields, so a value set for a period reads back unchanged.
        /// </summary>
        private static readonly IDictionary<TouPeriod, Func<MeasureItem, TouType, double>>
            ModiferGetters = new SortedDictionary<TouPeriod, Func<MeasureItem, TouType, double>>()
            {
                {TouPeriod.OnPeak, (modItem, type) => modItem.GetDataItem(type).OnPeakUsageModifer},
                {TouPeriod.OffPeak, (modItem, type) => modItem.GetDataItem(type).OffPeakUsageModifer},
                {TouPeriod.PartPeak, (modItem, type) => modItem.GetDataItem(type).PartPeakUsageModifer},
                {TouPeriod.SuperOffPeak, (modItem, type) => modItem.GetDataItem(type).SuperOffPeakUsageModifer},
                {TouPeriod.SuperOnPeak, (modItem, type) => modItem.GetDataItem(type).SuperOnPeakUsageModifer}
            };

        /// <summary>
        /// Throws KeyNotFoundException for any period not in OffsetGetters, including SumMax.
        /// </summary>
        public static double GetOffset(this MeasureItem MeasureItem, TouType touType, TouPeriod touPeriod)
        {
            return OffsetGetters[touPeriod](MeasureItem, touType);
        }

        public static double GetMultiplier(this MeasureItem MeasureItem, TouType touType, TouPeriod touPeriod)
        {
            // This uses the same lookup as GetOffset: a period outside the five mapped keys throws
            // KeyNotFoundException before any row is touched.
            return ModiferGetters[touPeriod](MeasureItem, touType);
        }

        public static void SetOffset(this MeasureItem MeasureItem, TouType touType, TouPeriod touPeriod, double value)
        {
            // The value is assigned in place on the row returned by GetDataItem, so the change is
            // visible through MeasureItemsData. When there is no matching row, the assignment
            // throws NullReferenceException.
            OffsetSetters[touPeriod](MeasureItem, touType, value);
        }

        public static void SetMultiplier(this MeasureItem MeasureItem, TouType touType, TouPeriod touPeriod, double value)
        {
            ModiferSetters[touPeriod](MeasureItem, touType, value);
        }

        public static MeasureItemData GetDataItem(this MeasureItem moditem, TouType touType)
        {
            // Returns the first row whose TouType matches, or null if none does. When several rows
            // share a TouType, only the first is ever read or written by these accessors.
            return moditem.MeasureItemsData.FirstOrDefault(x => x.TouType == touType);
        }
    }
}
