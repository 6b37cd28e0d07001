/*
 * Builds and copies Area-related entities: a normalized history item tied to an area, a copy of an
 * area with its history items and meters, and a new meter preset from a utility. Clone copies the
 * area's own fields by assignment and then clones each child through its own Clone extension. It
 * points every cloned child back at the new area, so the copy's children do not reference the
 * source area. NewMeter creates one tou-type entry on the meter for each tou type the utility
 * defines.
 */
using System.Linq;

using Sytebex.Data;
using Sytebex.Data.Model;
using System.Collections.Concurrent;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class AreaExtensions
    {
        /// <summary>
        /// Creates a new NormalizedAreaHistoryItem for this Area.
        /// </summary>
        /// <param name="area">The given instance.</param>
        /// <param name="normalizationMethod">The method with which this item is normalized.</param>
        /// <param name="periodMonth">The PeriodMonth this item is associated with.</param>
        /// <returns>The new NormalizedAreaHistoryItem.</returns>
        public static NormalizedAreaHistoryItem NewNormalizedAreaHistoryItem(this Area area, NormalizationMethod normalizationMethod, PeriodMonth periodMonth)
        {
            return new NormalizedAreaHistoryItem
            {
                Area = area,
                PeriodMonth = periodMonth,
                NormalizationMethod = normalizationMethod
            };

        }

        /// <summary>
        /// Clones this instance into a new Area instance.
        /// Changes in the new instance should not alter the old instance.
        /// </summary>
        /// <returns>The cloned Area.</returns>
        public static Area Clone(this Area source)
        {
            var target = new Area
            {
                Id = source.Id,
                Name = source.Name,
                AreaType = source.AreaType,
                Country = source.Country,
                State = source.State,
                Description = source.Description,
                Site = source.Site,
            };

            foreach (AreaHistoryItem item in source.AreaHistoryItems)
            {
                // AreaHistoryItem.Clone copies Area from the source item, so the clone still
                // points at the original area until the next line repoints it.
                AreaHistoryItem areaHistoryItem = item.Clone();
                areaHistoryItem.Area = target;
                target.AreaHistoryItems.Add(areaHistoryItem);

            }

            foreach (Meter meter in source.Meters)
            {
                Meter meterClone = meter.Clone();
                meterClone.Area = target;
                target.Meters.Add(meterClone);
            }

            return target;
        }

        /// <summary>
        /// Creates a calculated-total meter for the area. It adds one MeterTouType per entry in
        /// utility.UtilityTouTypes, keyed by that entry's TouType. HasOnPeak is true only for
        /// Consumption.
        /// </summary>
        public static Meter NewMeter(this Area area, Utility utility, UnitSystem unitSystem)
        {
            var meter = new Meter
            {
                Area = area,
                TotalType = BillTotalType.Calculated,
                Utility = utility
            };

            foreach (UtilityTouType utilityTouType in utility.UtilityTouTypes.Values)
            {
                Unit displayUnit = null;

                // The display unit is chosen in this order: the tou type's default for the
                // requested unit system, then its own DefaultUnit, then the first unit in
                // UnitList. It stays null when UnitList is empty.
                if (utilityTouType.UtilityTouTypeDefaultUnits.ContainsKey(unitSystem))
                {
                    displayUnit = utilityTouType.UtilityTouTypeDefaultUnits[unitSystem].DefaultUnit;
                }
                else
                {
                    displayUnit = utilityTouType.DefaultUnit ?? utilityTouType.UnitList.Select(x => x.Unit).FirstOrDefault();
                }

                var meterTouType = new MeterTouType
                {
                    Meter = meter,
                    TouType = utilityTouType.TouType,
                    DisplayUnit = displayUnit,
                    HasOnPeak = utilityTouType.TouType == TouType.Consumption
                };

                meter.MeterTouTypes.Add(meterTouType.TouType, meterTouType);
            }

            return meter;
        }
    }


}
