/*
 * Builds a copy of a site's entity graph: site, areas, area history items and meters, then each
 * meter's TOU types and bills, then each bill's items. Each child copy points at the new parent
 * and is added to that parent's collection. Copies from AreaHistoryItem down are saved in the
 * given session as they are made, while the Site and Area copies are only built here and must be
 * saved by the caller. Lookup references such as Country, State, Weather, Project, Utility and
 * TouType are shared with the source, not copied. Weather and WeatherDay copies stand apart and
 * are not reached from Site.Copy.
 */
using NHibernate;

using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    public static class Extensions
    {
        /// <summary>
        /// The session is only passed down to the child copies; the returned site itself is not
        /// saved.
        /// </summary>
        public static Site Copy(this Site source, ISession session)
        {
            var site = new Site
            {
                Name = source.Name, 
                Description = source.Description,
                Country = source.Country,
                State = source.State,
                Weather = source.Weather,
                WeatherTMY = source.WeatherTMY,
                Project = source.Project,
            };

            foreach (var area in source.Areas)
            {
                var areaCopy = area.Copy(session, site);
                site.Areas.Add(areaCopy);
            }

            return site;
        }

        /// <summary>
        /// The area is not saved here, but each history item and meter copy is saved by its own
        /// Copy method as it is built.
        /// </summary>
        public static Area Copy(this Area source, ISession session, Site target)
        {
            var area = new Area
            {
                Site = target, 
                Name = source.Name, 
                AreaType = source.AreaType, 
                Country = source.Country, 
                State = source.State, 
                Description = source.Description
            };

            foreach (var item in source.AreaHistoryItems)
            {
                var itemCopy = item.Copy(session, area);
                area.AreaHistoryItems.Add(itemCopy);
            }

            foreach (var meter in source.Meters)
            {
                var meterCopy = meter.Copy(session, area);
                area.Meters.Add(meterCopy);
            }

            return area;
        }

        public static AreaHistoryItem Copy(this AreaHistoryItem source, ISession session, Area target)
        {
            var item = new AreaHistoryItem
            {
                Area = target,
                EffectiveDate = source.EffectiveDate,
                SquareArea = source.SquareArea,
                PercentHeated = source.PercentHeated,
                PercentConditioned = source.PercentConditioned,
                NumberOfPc = source.NumberOfPc,
                WeeklyOperatingHours = source.WeeklyOperatingHours,
                WorkersOnMainShift = source.WorkersOnMainShift,
                Comment = source.Comment
            };
            
            // Each history item copy is saved as soon as it is built, before it is returned to
            // Area.Copy.
            session.Save(item);

            return item;
        }

        public static Meter Copy(this Meter source, ISession session, Area target)
        {
            var meter = new Meter
            {
                Utility = source.Utility, 
                Area = target, 
                AccountNumber = source.AccountNumber, 
                Description = source.Description,
                Name = source.Name,
                IsTuneBySumTou = source.IsTuneBySumTou
            };
            
            // The meter is saved before its TOU types and bills are copied, so those copies refer
            // to a meter that the session already tracks.
            session.Save(meter);

            foreach (var touType in source.MeterTouTypes.Values)
            {
                var touTypeCopy = touType.Copy(session, meter);
                // The copy is keyed by its own TouType, which is the same TouType reference as the
                // source entry.
                meter.MeterTouTypes.Add(touTypeCopy.TouType, touTypeCopy);
            }

            foreach (var bill in source.Bills)
            {
                var billCopy = bill.Copy(session, meter);
                meter.Bills.Add(billCopy);
            }

            return meter;
        }

        public static MeterTouType Copy(this MeterTouType source, ISession session, Meter target)
        {
            var meterTouHistory = new MeterTouType
            {
                Meter = target,
                TouType = source.TouType,
                DisplayUnit = source.DisplayUnit,
                HasOnPeak = source.HasOnPeak,
                HasOffPeak = source.HasOffPeak,
                HasPartPeak = source.HasPartPeak,
                HasSuperOffPeak = source.HasSuperOffPeak,
                HasSuperOnPeak = source.HasSuperOnPeak,
                HasDetailedCost = source.HasDetailedCost,
                HasDetailedRates = source.HasDetailedRates
            };
            
            // Only the flags and display unit are copied; Meter and TouType set the copy's
            // identity.
            session.Save(meterTouHistory);

            return meterTouHistory;
        }

        public static Bill Copy(this Bill source, ISession session, Meter target)
        {
            var bill = new Bill
            {
                Meter = target,
                StartDate = source.StartDate,
                EndDate = source.EndDate,
                PeriodMonth = source.PeriodMonth,
                Estimated = source.Estimated,
                CreditCost = source.CreditCost,
                MiscCost = source.MiscCost,
                TaxCost = source.TaxCost,
                TotalCost = source.TotalCost,
            };

            // The bill is saved before its items are copied, following the same parent-first order
            // as Meter.Copy.
            session.Save(bill);

            foreach (var billItem in source.BillItems)
            {
                var billItemCopy = billItem.Copy(session, bill);
                bill.BillItems.Add(billItemCopy);
            }

            return bill;
        }

        public static BillItem Copy(this BillItem source, ISession session, Bill target)
        {
            var billItem = new BillItem
            {
                Bill = target,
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
                SuperOnPeakCost = source.SuperOnPeakCost
            };
            
            session.Save(billItem);

            return billItem;
        }

        /// <summary>
        /// Only the header fields are copied; WeatherDays are not, and WeatherDay.Copy takes the
        /// new Weather as its target for that.
        /// </summary>
        public static Weather Copy(this Weather source, ISession session)
        {
            var weatherCopy = new Weather
            {
                Description = source.Description, 
                LocationId = source.LocationId,
                Name = source.Name
            };

            session.Save(weatherCopy);

            return weatherCopy;
        }

        public static WeatherDay Copy(this WeatherDay source, ISession session, Weather target)
        {
            var weatherDay = new WeatherDay
            {
                Weather = target,
                Date = source.Date,
                HighTemperature = source.HighTemperature,
                LowTemperature = source.LowTemperature
            };

            session.Save(weatherDay);

            return weatherDay;
        }

    }
}
