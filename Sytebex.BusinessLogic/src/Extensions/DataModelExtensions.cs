/*
 * Copies the site hierarchy: Site to Areas, Area to AreaHistoryItems and Meters, Meter to
 * MeterTouTypes and Bills, and Bill to BillItems. Each Copy builds a new object from the source's
 * scalar fields and assigns shared references such as Project, Weather and Utility directly. It
 * then copies each child and points that child's parent property at the new parent. A child's own
 * Copy first sets its parent to the source's parent, so only the enclosing Copy makes the link
 * correct. No Copy sets Id.
 */
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class DataModelExtensions
    {
        /// <summary>
        /// Project and the weather references are assigned directly, not run through a Copy method,
        /// so the new site refers to the same objects.
        /// </summary>
        public static Site Copy(this Site source)
        {
            var newSite = new Site
            {
                Name = source.Name,
                Description = source.Description,
                Country = source.Country,
                State = source.State,
                Weather = source.Weather,
                WeatherTMY = source.WeatherTMY,
                Project = source.Project,
            };

            foreach (var areaItem in source.Areas)
            {
                // Area.Copy leaves Site pointing at the source site; the next line is what ties
                // the copied area to newSite.
                var newArea = areaItem.Copy();
                newArea.Site = newSite;
                newSite.Areas.Add(newArea);
            }

            return newSite;
        }


        /// <summary>
        /// Copies history and meters but not the Site link, which still refers to source.Site until
        /// Site.Copy reassigns it.
        /// </summary>
        public static Area Copy(this Area source)
        {
            var newArea = new Area
            {
                Site = source.Site,
                Name = source.Name,
                AreaType = source.AreaType,
                Country = source.Country,
                State = source.State,
                Description = source.Description,
            };

            foreach (var historyItem in source.AreaHistoryItems)
            {
                // Each history item and meter is reattached to newArea after copying; without
                // that, it would still point at the source area.
                var newItem = historyItem.Copy();
                newItem.Area = newArea;
                newArea.AreaHistoryItems.Add(newItem);
            }

            foreach (var meterItem in source.Meters)
            {
                var newMeter = meterItem.Copy();
                newMeter.Area = newArea;
                newArea.Meters.Add(newMeter);
            }
            return newArea;
        }


        /// <summary>
        /// Leaf copy: Area still refers to the source's area, so calling this alone yields an item
        /// attached to the original area.
        /// </summary>
        public static AreaHistoryItem Copy(this AreaHistoryItem source)
        {
            var result = new AreaHistoryItem
            {
                Area = source.Area,
                EffectiveDate = source.EffectiveDate,
                SquareArea = source.SquareArea,
                PercentHeated = source.PercentHeated,
                PercentConditioned = source.PercentConditioned,
                NumberOfPc = source.NumberOfPc,
                WeeklyOperatingHours = source.WeeklyOperatingHours,
                WorkersOnMainShift = source.WorkersOnMainShift,
                Comment = source.Comment,
            };

            return result;
        }


        /// <summary>
        /// Copies fewer fields than MeterExtensions.Clone: Id, FirstBillDate, the HasCredit,
        /// HasMisc and HasTax flags, TotalType and the tuning and scenario bill ranges are not set.
        /// </summary>
        public static Meter Copy(this Meter source)
        {
            var newMeter = new Meter
            {
                AccountNumber = source.AccountNumber,
                Area = source.Area,
                Description = source.Description,
                MeterNumber = source.MeterNumber,
                Utility = source.Utility,
                Name = source.Name,
                IsTuneBySumTou = source.IsTuneBySumTou,
            };

            foreach (var item in source.MeterTouTypes.Values)
            {
                var newItem = item.Copy();
                newItem.Meter = newMeter;
                // Re-keyed by the copy's TouType, which is the same value as the source's key.
                newMeter.MeterTouTypes.Add(newItem.TouType, newItem);
            }


            foreach (var billItem in source.Bills)
            {
                // Each copied bill is pointed at newMeter so that it does not keep the source
                // meter.
                var newBill = billItem.Copy();
                newBill.Meter = newMeter;
                newMeter.Bills.Add(newBill);
            }

            return newMeter;
        }


        public static MeterTouType Copy(this MeterTouType source)
        {
            var result = new MeterTouType
            {
                Meter = source.Meter,
                TouType = source.TouType,
                DisplayUnit = source.DisplayUnit,
                HasOnPeak = source.HasOnPeak,
                HasOffPeak = source.HasOffPeak,
                HasPartPeak = source.HasPartPeak,
                HasSuperOffPeak = source.HasSuperOffPeak,
                HasSuperOnPeak = source.HasSuperOnPeak,
                HasDetailedCost = source.HasDetailedCost,
                HasDetailedRates = source.HasDetailedRates,
            };

            return result;
        }


        /// <summary>
        /// Copies the header totals and each BillItem, re-parenting every item to the new bill.
        /// </summary>
        public static Bill Copy(this Bill source)
        {
            var result = new Bill
            {
                Meter = source.Meter,
                StartDate = source.StartDate,
                EndDate = source.EndDate,
                PeriodMonth = source.PeriodMonth,
                Estimated = source.Estimated,
                CreditCost = source.CreditCost,
                MiscCost = source.MiscCost,
                TaxCost = source.TaxCost,
                TotalCost = source.TotalCost,
            };

            foreach (var item in source.BillItems)
            {
                var newItem = item.Copy();
                newItem.Bill = result;
                result.BillItems.Add(newItem);
            }

            return result;
        }


        /// <summary>
        /// Copies only TouType and the per-period base usage and cost for the five periods.
        /// </summary>
        public static BillItem Copy(this BillItem source)
        {
            var result = new BillItem
            {
                Bill = source.Bill,
                TouType = source.TouType,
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
            };

            return result;
        }

    }
}
