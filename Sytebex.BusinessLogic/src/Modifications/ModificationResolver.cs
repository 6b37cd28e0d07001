/*
 * Builds the per-period adjustment items of a modification and applies them to fitline values and
 * bill costs. CalculateAllModificationItems produces the items in one of three ways. ManualDirect
 * gets empty items laid out by time period. ManualRegression gets percentage differences between
 * the modified and the tuned fitline. Every other kind gets differences between actual bill usage
 * and the fitline, one item per bill. The first RepeatItemCount items are then overlaid with
 * stored manual items, the later items are prorated from about a year of those base items, and
 * anchored manual items are overlaid again. ApplyModifications and ApplyModificationCosts take one
 * item list per modification, in the same order as the modifications, and add each item's
 * percentage and prorated offset for the days it overlaps a bill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Model;
using Sytebex.UI.Infrastructure.Resources;
using Newtonsoft.Json;

namespace Sytebex.BusinessLogic.Modifications
{
    using Tuning = Sytebex.Data.Model.Tuning;

    /// <summary>
    /// Holds meter and weather settings shared by all calculations. The item lists produced by
    /// CalculateAllModificationItems are what ApplyModifications and ApplyModificationCosts expect
    /// later, indexed in the same order as their modification list.
    /// </summary>
    public class ModificationResolver
    {               
        /// <summary>
        /// Weather data passed to every FitlineResolver built here, together with temperatureUnit,
        /// ddCalculationMethod and maxDeltaTDemand.
        /// </summary>
        private List<WeatherDay> weatherDays;      
        /// <summary>
        /// Looked up by TOU type to get the display unit that fitlines and bill usage are converted
        /// to. Each TOU type used by a tuning needs an entry, because the first match is
        /// dereferenced directly.
        /// </summary>
        private List<MeterTouType> meterTouTypes;
        private Unit temperatureUnit;
        private bool maxDeltaTDemand;
        private DDCalculationMethod ddCalculationMethod;
        private bool isTuneBySumTou;
        /// <summary>
        /// When set, base periods are intersected in their own calendar by
        /// GetIntersectBaseItem_MetrixMethod, and the multi-base prorate applies a leap-day
        /// correction.
        /// </summary>
        private bool metrixMethodCalc;

        /// <summary>
        /// Only stores the settings; nothing is computed until a public method is called.
        /// </summary>
        public ModificationResolver(List<MeterTouType> _meterTouTypes, List<WeatherDay> _weatherDays, Unit _temperatureUnit, DDCalculationMethod _ddCalculationMethod, bool _maxDeltaTDemand, bool _isTuneBySumTou, bool _metrixMethodCalc)        
        {            
            this.weatherDays = _weatherDays;            
            this.meterTouTypes = _meterTouTypes;
            this.temperatureUnit = _temperatureUnit;
            this.maxDeltaTDemand = _maxDeltaTDemand;
            this.ddCalculationMethod = _ddCalculationMethod;
            this.isTuneBySumTou = _isTuneBySumTou;
            this.metrixMethodCalc = _metrixMethodCalc;
        }

        #region calculate modification offset

        ///<summary>
        /// method calculates all ModificationItems for a given modification and bills
        ///</summary>
        public List<ModificationItem> CalculateAllModificationItems(Modification modification, List<Bill> billList, List<Tuning> tunings)
        {
            List<ModificationItem> modificationItems = new List<ModificationItem>();

            // This branch only decides how the raw items are produced. The manual overlay and
            // prorating steps after it run for every kind.
            if (modification.ModificationType == ModificationKind.ManualDirect)
            {
                // ManualDirect items carry no computed values. They get one data row for each
                // distinct TOU type among the tunings, so that stored manual values can be copied
                // onto them.
                modificationItems = GetEmptyModificationItems(modification, tunings.Select(x => x.TouType).Distinct().ToList(), billList);
            }
            else if (modification.ModificationType == ModificationKind.ManualRegression)
            {
                modificationItems = GetFitlineRegressionOffset(modification, billList, tunings);
            }
            else
            {
                // Bill matching is recognized by the modification's name, compared
                // case-insensitively with the localized BillMatching string.
                bool _isBillMatching = modification.Name.ToLower() == Strings.BillMatching.ToLower();
                if (_isBillMatching)
                {
                    var meter = modification.Meter;
                    // Bill number of the last bill in the tuning window: start number plus count
                    // minus one, using the second window unless the tuning type is PreRetrofit.
                    // For example, start 3 and 12 bills give 14.
                    int meterBillCount = (modification.TuningType == TuningType.PreRetrofit ?
                                            meter.TuningStartBillNumber + meter.TuningNumberOfBills - 1 : 
                                            meter.Tuning2StartBillNumber + meter.Tuning2NumberOfBills - 1);

                    // RepeatItemCount is only ever raised here, and the new value is written onto
                    // the modification object itself. It therefore governs the base/prorate split
                    // below and stays on the object after this call.
                    if (modification.RepeatItemCount < meterBillCount)
                    {
                        modification.RepeatItemCount = meterBillCount;
                    }
                }

                // With bill matching, only bill-matched tunings pass. Otherwise the predicate
                // reduces to IsBillMatched == false || IsBillMatched, which holds for every
                // tuning.
                modificationItems = GetFitlineOffset(modification, billList, tunings.Where(x => x.IsBillMatched == _isBillMatching || x.IsBillMatched).ToList());            
            }
            // Order matters. Manual values go onto the base items before prorating so that
            // prorated items inherit them. Anchored manual items are laid on again afterwards so
            // that prorating cannot replace them.
            ApplyManualsToBaseItems(modificationItems, modification);                      
            ProrateNextYears(modificationItems, modification);
            ApplyManualsToProratedItems(modificationItems, modification);

            return modificationItems;
        }
        #endregion

        #region calculate modification offset for a bill

        ///<summary>      
        /// using modification period calculates modification items that correspond to a specific bill period
        ///</summary>
        public IList<ModificationItem> GetIntersectModificationItems(Modification modification, DateTime billStartDate, DateTime billEndDate, List<ModificationItem> modificationItemList, out IList<double> modificationDays, out IList<double> intersectDays)
        {
            List<ModificationItem> result = new List<ModificationItem>();
            List<DateTime> modificationItemStartDateList = new List<DateTime>();
            modificationDays = new List<double>();
            intersectDays = new List<double>();

            // Item start dates are implicit: the first item starts on the modification start date
            // and each later one the day after the previous item's end. The list must therefore be
            // in end-date order.
            modificationItemStartDateList.Add(modification.StartDate);
            for (int i = 0; i < modificationItemList.Count - 1; i++)
            {
                modificationItemStartDateList.Add(modificationItemList[i].EndDate.AddDays(1));
            }

            for (int i = 0; i < modificationItemList.Count; i++)
            {
                // Keeps an item when its inclusive range overlaps the bill's inclusive range; the
                // three lists stay aligned by index.
                if (modificationItemList[i].EndDate >= billStartDate && modificationItemStartDateList[i] <= billEndDate)
                {
                    result.Add(modificationItemList[i]);                                       
                    // Full inclusive length of the item, which callers use to turn an item's total
                    // offset into a per-day rate.
                    modificationDays.Add(modificationItemList[i].EndDate.Subtract(modificationItemStartDateList[i]).TotalDays + 1);
                    var intersectStart = billStartDate >= modificationItemStartDateList[i] ? billStartDate : modificationItemStartDateList[i];
                    var intersectEnd = billEndDate <= modificationItemList[i].EndDate ? billEndDate : modificationItemList[i].EndDate;
                    // Inclusive overlap length. For example, an item from the 1st to the 30th of a
                    // month and a bill from the 21st to the 10th of the next month overlap on 10
                    // days. A 300 offset on that item then contributes 300 / 30 * 10 = 100.
                    intersectDays.Add(intersectEnd.Subtract(intersectStart).TotalDays + 1);
                }
            }
            return result;
        }
        #endregion

        #region empty modification items

        // generates a list of modification items using the time period and the date range of the modification
        // and the list of available tou types
        private List<ModificationItem> GetEmptyModificationItems(Modification modification, List<TouType> touTypes, List<Bill> billList)
        {
            List<ModificationItem> modItems = new List<ModificationItem>();

            // Automatic kinds get no empty items here; their items come from the fitline
            // calculations instead.
            if (modification.ModificationType == ModificationKind.AutomaticAbsolute || modification.ModificationType == ModificationKind.AutomaticFractional)
            {
                return modItems;
            }

            // Billing gives one item per bill overlapping the modification. Each item ends at the
            // bill's end, or at the modification's end if that comes first.
            if (TimePeriodKind(modification) == ModificationPeriodKind.Billing)
            {
                var bills = billList.Where(x => x.EndDate >= modification.StartDate && x.StartDate <= modification.EndDate);

                foreach (Bill bill in bills)
                {
                    ModificationItem modItem = new ModificationItem()
                    {
                        Modification = modification,
                        EndDate = bill.EndDate <= modification.EndDate ? bill.EndDate : modification.EndDate
                    };

                    foreach (var tu in touTypes)
                    {
                        modItem.ModificationItemsData.Add(new ModificationItemData { TouType = tu, ModificationItem = modItem });
                    }
                    modItems.Add(modItem);                    
                }
            }
            else if (TimePeriodKind(modification) == ModificationPeriodKind.Other)
            {
                // Other gives a single item spanning the whole modification.
                ModificationItem modItem = new ModificationItem()
                {
                    Modification = modification,
                    EndDate = modification.EndDate
                };

                foreach (var tu in touTypes)
                {
                    modItem.ModificationItemsData.Add(new ModificationItemData { TouType = tu, ModificationItem = modItem });
                }
                modItems.Add(modItem);                
            }
            else //monthly
            {
                // The last end date is normally the modification end. An end lying past next
                // calendar year is moved back by whole years into next year; an end five years
                // beyond next year, for instance, shifts back five years.
                DateTime maxDate = DateTime.Today.Year + 1 - modification.EndDate.Year >= 0 ? modification.EndDate : modification.EndDate.AddYears(DateTime.Today.Year + 1 - modification.EndDate.Year);
                // The first item ends where the month, quarter or year containing the start date
                // ends, clipped to the last end date.
                DateTime sDate = GetTimePeriodEndDate(modification.StartDate, TimePeriodKind(modification));
                if (sDate > maxDate)
                {
                    sDate = maxDate;
                }

                while (sDate <= maxDate)
                {
                    ModificationItem modItem = new ModificationItem()
                    {
                        Modification = modification,
                        EndDate = sDate
                    };

                    foreach (var tu in touTypes)
                    {
                        modItem.ModificationItemsData.Add(new ModificationItemData { TouType = tu, ModificationItem = modItem });
                    }
                    modItems.Add(modItem);

                    // Stopping on equality is required. Once an end is clipped to maxDate, the
                    // next computed end would be clipped to maxDate again, and the loop condition
                    // alone would never become false.
                    if (sDate == maxDate)
                    {
                        break;
                    }

                    // The next period starts the day after the previous end, so consecutive items
                    // tile the range without gaps.
                    sDate = GetTimePeriodEndDate(sDate.AddDays(1), TimePeriodKind(modification));
                    if (sDate > maxDate)
                    {
                        sDate = maxDate;
                    }
                }
            }

            return modItems;
        }

        // returns the end date of the monthly, quarterly or yearly time period containing the given date
        private DateTime GetTimePeriodEndDate(DateTime date, ModificationPeriodKind timePeriodKind)
        {
            DateTime endDate;

            if (timePeriodKind == ModificationPeriodKind.Yearly)
            {
                // Yearly: the day before New Year of the following year, the last day of the
                // date's own year.
                DateTime beginDate = new DateTime(date.Year + 1, 1, 1);
                endDate = beginDate.AddDays(-1);
            }
            else if (timePeriodKind == ModificationPeriodKind.Quarterly)
            {
                // Quarterly: the first of the month after the quarter's end month, minus one day.
                // For a date in May the end month is 6, so the result is the last day of June.
                int quarterEndMonth = QuarterEndMonth(date.Month);
                var startYear = date.Year;
                var startMonth = quarterEndMonth;
                DateTime beginDate = new DateTime(startYear, startMonth, 1).AddMonths(1);
                endDate = beginDate.AddDays(-1);
            }
            else if (timePeriodKind == ModificationPeriodKind.Monthly)
            {
                // Monthly: the first of the next month minus one day. This absorbs month lengths
                // and December rolling into the next year.
                DateTime beginDate = new DateTime(date.AddMonths(1).Year, date.AddMonths(1).Month, 1);
                endDate = beginDate.AddDays(-1);
            }
            else
            {
                // Billing and Other have no calendar boundary, so the date itself is returned.
                endDate = date;
            }
            return endDate;
        }

        // calculates the quarter end month based on a given month
        private int QuarterEndMonth(int month)
        {
            // Integer division buckets months into quarters. Month 1 gives (4 - 11 / 3) * 3 = (4 -
            // 3) * 3 = 3, month 4 gives (4 - 2) * 3 = 6, and month 12 gives (4 - 0) * 3 = 12. The
            // formula holds for months 1 to 12.
            return (4 - (12 - month) / 3) * 3;
        }

        // calculates the quarter start month based on a given month
        private int QuarterStartMonth(int month)
        {
            // First month of the same quarter, for example 4 for month 5 (6 - 2).
            return QuarterEndMonth(month) - 2;
        }
        #endregion

        #region empty modification items with manual type data

        // applies manual items to the base modification items with matching end dates
        private void ApplyManualsToBaseItems(List<ModificationItem> modificationItems, Modification modification)
        {
            foreach (ModificationItem item in modification.ModificationItems)
            {
                // Stored items ending before the modification start are ignored.
                if (item.EndDate >= modification.StartDate)
                {
                    // Only positions inside the repeated base block are candidates. The index
                    // check keeps a RepeatItemCount larger than the item list from reading past
                    // its end.
                    for (int i = 0; i < modification.RepeatItemCount; i++)
                    {
                        if (i < modificationItems.Count && modificationItems[i].EndDate == item.EndDate)
                        {
                            // For ManualDirect, any stored item with a matching end date replaces
                            // the computed values. For other kinds, only anchored stored items
                            // override them.
                            if (item.ManualAnchor || modification.ModificationType == ModificationKind.ManualDirect)
                            {
                                modificationItems[i].ManualAnchor = item.ManualAnchor;
                                modificationItems[i].Cost = item.Cost;
                                modificationItems[i].CostNext = item.CostNext;

                                modificationItems[i].ModificationItemsData.Clear();
                                // The computed data rows are discarded and replaced by a new list
                                // holding the stored item's rows.
                                modificationItems[i].ModificationItemsData = item.ModificationItemsData.ToList();
                            }
                        }
                    }
                }
            }
        }

        // applies manual anchored items to the prorated modification items with matching end dates
        private void ApplyManualsToProratedItems(List<ModificationItem> modificationItems, Modification modification)
        {
            foreach (ModificationItem item in modification.ModificationItems)
            {
                if (item.EndDate >= modification.StartDate)
                {
                    // Only prorated items after the base block are checked here, and only anchored
                    // stored items override them.
                    for (int i = modification.RepeatItemCount; i < modificationItems.Count; i++)
                    {
                        if (modificationItems[i].EndDate == item.EndDate && item.ManualAnchor)
                        {
                            modificationItems[i].ManualAnchor = item.ManualAnchor;
                            modificationItems[i].Cost = item.Cost;
                            modificationItems[i].CostNext = item.CostNext;

                            modificationItems[i].ModificationItemsData.Clear();
                            modificationItems[i].ModificationItemsData = item.ModificationItemsData.ToList();
                        }
                    }
                }
            }
        }
        #endregion

        #region prorate items

        /// <summary>
        /// Pairs a base item with the number of its days that fall into a target period. It also
        /// records whether the base or the overlap contains 29 February, so callers can drop that
        /// day when leap years are not accounted for.
        /// </summary>
        private class IntersectBaseItem
        {
            public ModificationItem baseItem;
            /// <summary>
            /// Full inclusive length of the base item and the divisor for its per-day rate. The
            /// multi-base ProrateOneItem may overwrite it, and intersectDays, with the no-leap
            /// values.
            /// </summary>
            public double baseDays;
            public double intersectDays;
            public bool baseHasLeap { get; private set; }
            public bool intersectHasLeap { get; private set; }

            /// <summary>
            /// Lengths with the leap day removed. For example, a base spanning a leap February
            /// counts 29 days here, or 28 without the leap day.
            /// </summary>
            public double baseDaysNoLeap
            {
                get
                {
                    if (baseHasLeap)
                        return baseDays - 1;
                    return baseDays;
                }
            }

            public double intersectDaysNoLeap
            {
                get
                {
                    if (intersectHasLeap)
                        return intersectDays - 1;
                    return intersectDays;
                }
            }

            public IntersectBaseItem(ModificationItem _baseItem, double _baseDays, double _intersectDays, bool _baseHasLeap, bool _intersectHasLeap)
            {
                this.baseItem = _baseItem;
                this.intersectDays = _intersectDays;
                this.baseDays = _baseDays;
                this.baseHasLeap = _baseHasLeap;
                this.intersectHasLeap = _intersectHasLeap;
            }
        }

        /// <summary>
        /// Shifts the base range forward by yearDiff years and intersects it with the target range.
        /// Returns null when the two do not overlap.
        /// </summary>
        private IntersectBaseItem GetIntersectBaseItem(ModificationItem baseItem, DateTime baseStart, DateTime baseEnd, double baseDays, DateTime modificationItemStart, DateTime modificationItemEnd, int yearDiff)
        {
            var modStart = baseStart.AddYears(yearDiff);
            // AddYears turns 29 February into 28 February in a non-leap year. Moving that start
            // one day on keeps it from sharing 28 February with the shifted end of the previous
            // base item.
            if (baseStart.Month == 2 && baseStart.Day == 29 && modStart.Day == 28)
                modStart = modStart.AddDays(1);

            var modEnd = baseEnd.AddYears(yearDiff);
            // A base ending on the last day of February ends on the last day of February in the
            // target year, 28 or 29. A base ending on 28 February thus takes in 29 February when
            // shifted into a leap year.
            if (baseEnd.Month == 2 && baseEnd.Day == DateTime.DaysInMonth(baseEnd.Year, baseEnd.Month))
                modEnd = new DateTime(modEnd.Year, 3, 1).AddDays(-1);

            if (modificationItemStart <= modEnd && modStart <= modificationItemEnd)
            {
                var intersectStart = modificationItemStart > modStart ? modificationItemStart : modStart;
                var intersectEnd = modificationItemEnd < modEnd ? modificationItemEnd : modEnd;

                double intersectDays = intersectEnd.Subtract(intersectStart).TotalDays + 1;

                var baseFeb29 = new DateTime(baseEnd.Year, 3, 1).AddDays(-1);
                // Each leap flag tests only 29 February of the range's end year, so a range
                // crossing a year end is checked against the later year.
                var baseHasLeap = DateTime.IsLeapYear(baseEnd.Year) && baseFeb29 >= baseStart && baseFeb29 <= baseEnd;

                var modFeb29 = new DateTime(intersectEnd.Year, 3, 1).AddDays(-1);
                var intersectHasLeap = DateTime.IsLeapYear(intersectEnd.Year) && modFeb29 >= intersectStart && modFeb29 <= intersectEnd;

                return new IntersectBaseItem(baseItem, baseDays, intersectDays, baseHasLeap, intersectHasLeap);
            }
            else
                return null;
        }

        // captures period prorates for the Metrix Method
        private IntersectBaseItem GetIntersectBaseItem_MetrixMethod(ModificationItem baseItem, DateTime baseStart, DateTime baseEnd, double baseDays, DateTime modificationItemStart, DateTime modificationItemEnd, int yearDiff)
        {
            // start years from the mod end date to match the end years time period
            // as the end of the time peroid should be equal to the end of the modification
            var modStart = modificationItemStart.AddYears(-yearDiff);
            // Here the target range is shifted back into the base calendar, using the same 29
            // February adjustments as the base shift below.
            if (modificationItemStart.Month == 2 && modificationItemStart.Day == 29 && modStart.Day == 28)
                modStart = modStart.AddDays(1);

            var modEnd = modificationItemEnd.AddYears(-yearDiff);
            if (modificationItemEnd.Month == 2 && modificationItemEnd.Day == DateTime.DaysInMonth(modificationItemEnd.Year, modificationItemEnd.Month))
                modEnd = new DateTime(modEnd.Year, 3, 1).AddDays(-1);

            // project the calendar of the baselines
            var baseStart_ = baseStart.AddYears(yearDiff);
            // The base range is also projected into the target calendar. That projection only
            // serves to test whether the target's 29 February lies inside the overlap.
            if (baseStart.Month == 2 && baseStart.Day == 29 && baseStart_.Day == 28)
                baseStart_ = baseStart_.AddDays(1);

            var baseEnd_ = baseEnd.AddYears(yearDiff);
            if (baseEnd.Month == 2 && baseEnd.Day == DateTime.DaysInMonth(baseEnd.Year, baseEnd.Month))
                baseEnd_ = new DateTime(baseEnd_.Year, 3, 1).AddDays(-1);

            // we need to resolve the intersection of both the periods
            if (baseStart <= modEnd && modStart <= baseEnd)
            {
                // Overlap in base-calendar dates; this one sets the day count.
                var intersectStart = baseStart > modStart ? baseStart : modStart;
                var intersectEnd = baseEnd < modEnd ? baseEnd : modEnd;

                // The same overlap in target-calendar dates, used only for the target leap check.
                var intersectStart_ = baseStart_ > modificationItemStart ? baseStart_ : modificationItemStart;
                var intersectEnd_ = baseEnd_ < modificationItemEnd ? baseEnd_ : modificationItemEnd;

                // intersectDays is limited to the modification item length
                // this is to avoid double counting the baseline if some baselines are applicable 
                // for part of the modification item and then we extend them to cover the entire item 
                // with the stub
                double postedDays = modificationItemEnd.Subtract(modificationItemStart).TotalDays + 1;
                // For example, a 31-day overlap against a 30-day target period counts 30 days.
                double intersectDays = Math.Min(intersectEnd.Subtract(intersectStart).TotalDays + 1, postedDays);

                var baseFeb29 = new DateTime(baseEnd.Year, 3, 1).AddDays(-1);
                // Unlike GetIntersectBaseItem, the base leap flag here looks only inside the
                // overlap, not the whole base range.
                var baseHasLeap = DateTime.IsLeapYear(baseEnd.Year) && baseFeb29 >= intersectStart && baseFeb29 <= intersectEnd;

                var modFeb29 = new DateTime(modificationItemEnd.Year, 3, 1).AddDays(-1);
                var intersectHasLeap = DateTime.IsLeapYear(modificationItemEnd.Year) && modFeb29 >= intersectStart_ && modFeb29 <= intersectEnd_;

                return new IntersectBaseItem(baseItem, baseDays, intersectDays, baseHasLeap, intersectHasLeap);
            }
            else
                return null;
        }

        /// <summary>
        /// For a target period of at most a year, collects every base item shifted by each
        /// whole-year offset that can make it overlap the target.
        /// </summary>
        private List<IntersectBaseItem> GetIntersectBaseItems(DateTime modificationItemStart, DateTime modificationItemEndDate, List<ModificationItem> baseList, DateTime baseListStartDate)
        {
            var result = new List<IntersectBaseItem>();

            // Base data is limited to one year ending at the last base item: the window starts the
            // day after that item's end date one year earlier.
            DateTime startYearDate = baseList.Count > 0 ? baseList[baseList.Count - 1].EndDate.AddYears(-1).AddDays(1) : baseListStartDate;

            for (int i = baseList.Count - 1; i >= 0; i--)
            {
                // Base starts are implicit, as with modification items: the previous end plus one
                // day, or baseListStartDate for the first.
                DateTime baseStart = i > 0 ? baseList[i - 1].EndDate.AddDays(1) : baseListStartDate;
                DateTime baseEnd = baseList[i].EndDate;

                // The length is taken before clipping to the one-year window. A base item
                // straddling the window start keeps its full per-day rate but contributes only its
                // clipped days.
                double baseDays = baseEnd.Subtract(baseStart).TotalDays + 1;
                if (baseStart < startYearDate)
                    baseStart = startYearDate;

                // Tries every year shift that can bring the base onto the target: from target
                // start year minus base end year up to target end year minus base start year. A
                // base inside one calendar year and a target two years later give only shift 2. A
                // base crossing a year end adds shift 1.
                for (int j = modificationItemStart.Year - baseEnd.Year; j <= modificationItemEndDate.Year - baseStart.Year; j++)
                {
                    IntersectBaseItem intersectBaseItem = this.metrixMethodCalc ?
                                                                    GetIntersectBaseItem_MetrixMethod(baseList[i], baseStart, baseEnd, baseDays, modificationItemStart, modificationItemEndDate, j) :
                                                                    GetIntersectBaseItem(baseList[i], baseStart, baseEnd, baseDays, modificationItemStart, modificationItemEndDate, j);

                    if (intersectBaseItem != null)
                        result.Add(intersectBaseItem);
                }
            }
            return result;
        }

        // splits the modification item into yearly periods and collects the intersecting base items for each
        private List<IntersectBaseItem> GetIntersectBaseItems(ModificationItem modificationItem, DateTime modificationItemStart, List<ModificationItem> baseList, DateTime baseListStartDate)
        {
            var result = new List<IntersectBaseItem>();

            var periodStart = modificationItemStart;
            // Slices the item into consecutive year-long periods from its start. An item of
            // eighteen months gives one full-year slice here plus a six-month remainder after the
            // loop.
            var periodEnd = modificationItemStart.AddYears(1).AddDays(-1);
            while (periodEnd <= modificationItem.EndDate)
            {
                result.AddRange(GetIntersectBaseItems(periodStart, periodEnd, baseList, baseListStartDate));

                periodStart = periodEnd.AddDays(1);
                periodEnd = periodEnd.AddYears(1);
            }
            // Partial final slice, when the item does not end exactly on a year boundary.
            if (periodStart <= modificationItem.EndDate)
                result.AddRange(GetIntersectBaseItems(periodStart, modificationItem.EndDate, baseList, baseListStartDate));

            return result;
        }

        // prorates one item from a single base item, leap days are dropped unless the modification accounts for leap years
        private void ProrateOneItem(ModificationItem baseItem, ModificationItem itemToModify, double baseDays, double itemDays, double baseDaysNoLeap, double itemDaysNoLeap)
        {
            // Without leap-year accounting, both lengths drop 29 February. A 29-day leap February
            // base and a 28-day February target then use the same 28-day rate.
            if (!itemToModify.Modification.IsAccountForLeapYears)
            {
                baseDays = baseDaysNoLeap;
                itemDays = itemDaysNoLeap;
            }

            // The cost percentage carries over unchanged, while the absolute CostNext is rescaled
            // by the ratio of target days to base days.
            itemToModify.Cost = baseItem.Cost;
            itemToModify.CostNext = (baseItem.CostNext / baseDays) * itemDays;

            // TOU types missing from the base item are left untouched on the target.
            List<TouType> baseTouTypes = baseItem.ModificationItemsData.Select(x => x.TouType).ToList();

            foreach (ModificationItemData itemData in itemToModify.ModificationItemsData)
            {
                if (baseTouTypes.Contains(itemData.TouType))
                {
                    foreach (TouPeriod touPeriod in Enum.GetValues(typeof(TouPeriod)))
                    {
                        double basePeriodMulti = baseItem.GetMultiplier(itemData.TouType, touPeriod);
                        double basePeriodOffsetNorm = baseItem.GetOffset(itemData.TouType, touPeriod) / baseDays;

                        itemToModify.SetMultiplier(itemData.TouType, touPeriod, basePeriodMulti);

                        // Consumption offsets scale with target days: an offset of 310 over a
                        // 31-day base gives 300 for a 30-day target. Other TOU types keep the base
                        // offset, because the per-day value is multiplied back by baseDays.
                        if (itemData.TouType == TouType.Consumption)
                        {
                            itemToModify.SetOffset(itemData.TouType, touPeriod, basePeriodOffsetNorm * itemDays);
                        }
                        else
                        {
                            itemToModify.SetOffset(itemData.TouType, touPeriod, basePeriodOffsetNorm * baseDays);
                        }
                    }
                }
            }
        }

        // prorates one item from several intersecting base items
        private void ProrateOneItem(List<IntersectBaseItem> baseItems, ModificationItem itemToModify, double itemDays, double itemDaysNoLeap)
        {
            // check if we want to use non leap year version
            if (!itemToModify.Modification.IsAccountForLeapYears)
            {
                // The no-leap lengths are written into the shared IntersectBaseItem objects, so
                // those objects keep the adjusted values after this call.
                itemDays = itemDaysNoLeap;
                foreach (var intersectBaseItem in baseItems)
                {
                    intersectBaseItem.baseDays = intersectBaseItem.baseDaysNoLeap;
                    intersectBaseItem.intersectDays = intersectBaseItem.intersectDaysNoLeap;
                }
            }

            // process the cost and other stuff
            double cost = 0;
            // Cost, a percentage, is averaged by share of target days, and CostNext adds each
            // base's per-day amount times its overlap days. Bases at 6 and 3 percent covering 20
            // and 10 days of a 30-day target give a cost of 6 * 20 / 30 + 3 * 10 / 30 = 5.
            double costNext = 0;
            foreach (var intersectBaseItem in baseItems)
            {
                cost += (intersectBaseItem.baseItem.Cost * intersectBaseItem.intersectDays / itemDays);
                costNext += intersectBaseItem.baseItem.CostNext / intersectBaseItem.baseDays * intersectBaseItem.intersectDays;
            }

            // Both flags are false unless leap years are accounted for, so the correction below
            // can apply only in that case.
            var baseHasLeap = itemToModify.Modification.IsAccountForLeapYears && baseItems.Any(x => x.baseHasLeap);
            var intersectHasLeap = itemToModify.Modification.IsAccountForLeapYears && itemDays != itemDaysNoLeap;

            // Metrix leap correction. When the bases contain 29 February and the target does not,
            // values scale by itemDays / (itemDays + 1), for instance 365 / 366. The reverse case
            // scales by itemDays / (itemDays - 1).
            if (this.metrixMethodCalc && baseHasLeap && !intersectHasLeap)
            {
                cost = cost * itemDays / (itemDays + 1);
                costNext = costNext * itemDays / (itemDays + 1);
            }else if(this.metrixMethodCalc && !baseHasLeap && intersectHasLeap)
            {
                cost = cost * itemDays / (itemDays - 1);
                costNext = costNext * itemDays / (itemDays - 1);
            }

            itemToModify.Cost = cost;
            itemToModify.CostNext = costNext;

            foreach (ModificationItemData itemData in itemToModify.ModificationItemsData)
            {
                foreach (TouPeriod touPeriod in Enum.GetValues(typeof(TouPeriod)))
                {
                    double multi = 0, offset = 0;

                    foreach (var intersectBaseItem in baseItems)
                    {
                        // Multipliers and non-consumption offsets are weighted by share of target
                        // days. Consumption offsets are each base's per-day offset times its
                        // overlap days.
                        if (intersectBaseItem.baseItem.ModificationItemsData.Select(x => x.TouType).ToList().Contains(itemData.TouType))
                        {
                            multi += intersectBaseItem.baseItem.GetMultiplier(itemData.TouType, touPeriod) * intersectBaseItem.intersectDays / itemDays;
                            offset += itemData.TouType == TouType.Consumption ?
                                            intersectBaseItem.baseItem.GetOffset(itemData.TouType, touPeriod) / intersectBaseItem.baseDays * intersectBaseItem.intersectDays :
                                            intersectBaseItem.baseItem.GetOffset(itemData.TouType, touPeriod) * intersectBaseItem.intersectDays / itemDays;
                        }
                    }

                    // The same leap correction as for the cost, applied per TOU type and period.
                    if (this.metrixMethodCalc && baseHasLeap && !intersectHasLeap)
                    {
                        multi = multi * itemDays / (itemDays + 1);
                        offset = offset * itemDays / (itemDays + 1);
                    }
                    else if (this.metrixMethodCalc && !baseHasLeap && intersectHasLeap)
                    {
                        multi = multi * itemDays / (itemDays - 1);
                        offset = offset * itemDays / (itemDays - 1);
                    }

                    // Every TOU period of every data row on the target is set, so periods that no
                    // base item has data for end up zero.
                    itemToModify.SetMultiplier(itemData.TouType, touPeriod, multi);
                    itemToModify.SetOffset(itemData.TouType, touPeriod, offset);
                }
            }
        }



        // prorates the following items from the last yearly base item
        private void ProrateNextYearsYearlyBase(ModificationItem baseItem, List<ModificationItem> itemsToModify, DateTime baseStartDate)
        {
            // Without a base item there is nothing to prorate from, and the targets keep their
            // values.
            if (baseItem == null)
                return;

            // Base length runs to the base end from the start of its end year, or from the base
            // list start if that is later.
            var baseItemYear = new DateTime(baseItem.EndDate.Year, 1, 1);						// beginning of the year of the baseItem item
            if (baseItemYear < baseStartDate)														// intersection of baseitem year and baseItemList
                baseItemYear = baseStartDate;
            double baseDays = baseItem.EndDate.Subtract(baseItemYear).TotalDays + 1;				// days in the intersected year
            double baseDaysNoLeap = baseDays;
            // One leap day is removed when the base's start year is a leap year and the base
            // starts on or before 29 February.
            if (DateTime.IsLeapYear(baseItemYear.Year) && baseItemYear <= new DateTime(baseItemYear.Year, 2, 29))
                baseDaysNoLeap--;																	// there is a leap day

            foreach (ModificationItem item in itemsToModify)
            {
                // Targets are measured from 1 January of their end year, so a target ending
                // mid-year gets a share matching its days.
                var itemYear = new DateTime(item.EndDate.Year, 1, 1);
                double itemDays = item.EndDate.Subtract(itemYear).TotalDays + 1;
                var itemDaysNoLeap = itemDays;
                if (DateTime.IsLeapYear(itemYear.Year))
                    if (item.EndDate >= new DateTime(item.EndDate.Year, 2, 29))
                        itemDaysNoLeap--;

                ProrateOneItem(baseItem, item, baseDays, itemDays, baseDaysNoLeap, itemDaysNoLeap);
            }
        }

        // prorates each following item from the last base item of the same quarter
        private void ProrateNextYearsQuarterlyBase(List<ModificationItem> baseItems, List<ModificationItem> itemsToModify, DateTime baseStartDate)
        {
            if (baseItems.Count == 0)
                return;

            foreach (ModificationItem item in itemsToModify)
            {
                // Each target takes the latest base item that ends in the same quarter. Targets
                // without such a base keep their values.
                var endMonth = QuarterEndMonth(item.EndDate.Month);
                var lastBaseAtEndMonth = baseItems.LastOrDefault(x => QuarterEndMonth(x.EndDate.Month) == endMonth);

                if (lastBaseAtEndMonth != null)
                {
                    var baseItemYear = new DateTime(lastBaseAtEndMonth.EndDate.Year, QuarterStartMonth(lastBaseAtEndMonth.EndDate.Month), 1);// beginning of the quarter of the baseItem item
                    if (baseItemYear < baseStartDate)												// intersection of baseitem year with baseItemList
                        baseItemYear = baseStartDate;
                    double baseDays = lastBaseAtEndMonth.EndDate.Subtract(baseItemYear).TotalDays + 1;	// days in the intersected quarter
                    double baseDaysNoLeap = baseDays;
                    // Only first-quarter periods can contain 29 February, so the leap day is
                    // removed only when the end month is 3.
                    if (DateTime.IsLeapYear(baseItemYear.Year) && endMonth == 3 && baseItemYear <= new DateTime(baseItemYear.Year, 2, 29))
                        baseDaysNoLeap--;																// there is a leap day

                    var itemStart = new DateTime(item.EndDate.Year, QuarterStartMonth(item.EndDate.Month), 1);
                    double itemDays = item.EndDate.Subtract(itemStart).TotalDays + 1;
                    var itemDaysNoLeap = itemDays;

                    if (DateTime.IsLeapYear(itemStart.Year) && endMonth == 3)
                        if (item.EndDate >= new DateTime(item.EndDate.Year, 2, 29))
                            itemDaysNoLeap--;

                    ProrateOneItem(lastBaseAtEndMonth, item, baseDays, itemDays, baseDaysNoLeap, itemDaysNoLeap);
                }
            }
        }

        // prorates each following item from the last base item of the same month
        private void ProrateNextYearsMonthlyBase(List<ModificationItem> baseItems, List<ModificationItem> itemsToModify, DateTime baseStartDate)
        {
            if (baseItems.Count == 0)
                return;

            foreach (ModificationItem item in itemsToModify)
            {
                var endMonth = item.EndDate.Month;
                // Targets are matched to base items by end month, and the latest base with that
                // month wins.
                var lastBaseAtEndMonth = baseItems.LastOrDefault(x => x.EndDate.Month == endMonth);

                if (lastBaseAtEndMonth != null)
                {
                    var baseItemYear = new DateTime(lastBaseAtEndMonth.EndDate.Year, lastBaseAtEndMonth.EndDate.Month, 1);
                    if (baseItemYear < baseStartDate)												// intersection of baseitem year with baseItemList
                        baseItemYear = baseStartDate;
                    double baseDays = lastBaseAtEndMonth.EndDate.Subtract(baseItemYear).TotalDays + 1;	// days in the intersected month
                    double baseDaysNoLeap = baseDays;

                    // A base ending on 29 February drops that day when leap years are not
                    // accounted for.
                    if (lastBaseAtEndMonth.EndDate.Month == 2 && lastBaseAtEndMonth.EndDate.Day == 29)
                        baseDaysNoLeap--;																// there is a leap day

                    var itemYear = new DateTime(item.EndDate.Year, item.EndDate.Month, 1);
                    double itemDays = item.EndDate.Subtract(itemYear).TotalDays + 1;
                    double itemDaysNoLeap = itemDays;

                    // Likewise, a target ending on 29 February drops that day.
                    if (item.EndDate.Month == 2)
                        if (item.EndDate.Day == 29)
                            itemDaysNoLeap--;

                    ProrateOneItem(lastBaseAtEndMonth, item, baseDays, itemDays, baseDaysNoLeap, itemDaysNoLeap);
                }
            }
        }

        // prorates each following item from the bill based items it intersects
        private void ProrateNextYearsBillBase(List<ModificationItem> baseItems, List<ModificationItem> itemsToModify, DateTime baseStartDate)
        {
            if (baseItems.Count == 0)
                return;

            for (int i = 0; i < itemsToModify.Count; i++)
            {
                // Each target starts the day after the previous target, or the day after the last
                // base item for the first target.
                var baseItemYear = i > 0 ? itemsToModify[i - 1].EndDate.AddDays(1) : baseItems[baseItems.Count - 1].EndDate.AddDays(1); // start of the item to modify

                var itemYear = itemsToModify[i].EndDate;
                // This length is the target item's own, and it is passed to ProrateOneItem as the
                // item's days.
                double baseDays = itemYear.Subtract(baseItemYear).TotalDays + 1;					// days in the item to modify
                double baseDaysNoLeap = baseDays;
                var itemFeb29 = new DateTime(itemYear.Year, 3, 1).AddDays(-1);
                // The leap day counts when the target runs across 29 February of its end year.
                if (DateTime.IsLeapYear(itemYear.Year) && itemYear >= itemFeb29 && baseItemYear <= itemFeb29)
                    baseDaysNoLeap--;																// there is a leap day	

                // Overlaps with base items are gathered year slice by year slice across the whole
                // target.
                List<IntersectBaseItem> intersectBaseItems = GetIntersectBaseItems(itemsToModify[i], baseItemYear, baseItems, baseStartDate);
                ProrateOneItem(intersectBaseItems, itemsToModify[i], baseDays, baseDaysNoLeap);
            }
        }


        // gets the time period of a modification, used to prorate the subsequent modification items
        private ModificationPeriodKind TimePeriodKind(Modification modification)
        {
            // offset and recommended modifications are always treated per bill
            ModificationPeriodKind timePeriodKind = modification.TimePeriodKind;
            if (modification.ModificationType == ModificationKind.AutomaticAbsolute || modification.ModificationType == ModificationKind.AutomaticFractional)
                timePeriodKind = ModificationPeriodKind.Billing;

            return timePeriodKind;
        }

        /// <summary>
        /// Prorates the modification items that follow the repeated base items
        /// using the time period of the modification (Bill, Monthly, Quarterly or Yearly)
        /// </summary>
        private void ProrateNextYears(List<ModificationItem> modificationItems, Modification modification)
        {
            // Nothing is prorated when there are no repeated base items or when the repeat count
            // exceeds the items available.
            if (modification.RepeatItemCount > modificationItems.Count || modification.RepeatItemCount == 0)
                return;

            List<ModificationItem> baseItems = new List<ModificationItem>();
            DateTime itemToModifyEndDate = modificationItems[modification.RepeatItemCount - 1].EndDate;
            DateTime baseListStartDate = modification.StartDate;

            // Walks back from the last base item and collects items until the span from the
            // current item's start to the last base end reaches 365 days. The base list then holds
            // about a year, and baseListStartDate ends as the start of the earliest collected
            // item.
            for (int i = modification.RepeatItemCount - 1; i >= 0; i--)
            {
                baseItems.Insert(0, modificationItems[i]);
                baseListStartDate = i > 0 ? modificationItems[i - 1].EndDate.AddDays(1) : modification.StartDate;

                if (itemToModifyEndDate.Subtract(baseListStartDate).Days >= 365)
                    break;
            }

            // Every item after the base block is a target for prorating.
            List<ModificationItem> itemsToModify = modificationItems.Skip(modification.RepeatItemCount).ToList();

            switch (TimePeriodKind(modification))
            {
                case ModificationPeriodKind.Billing:
                    ProrateNextYearsBillBase(baseItems, itemsToModify, baseListStartDate);
                    break;

                case ModificationPeriodKind.Monthly:
                    ProrateNextYearsMonthlyBase(baseItems, itemsToModify, baseListStartDate);
                    break;

                case ModificationPeriodKind.Quarterly:
                    ProrateNextYearsQuarterlyBase(baseItems, itemsToModify, baseListStartDate);
                    break;

                case ModificationPeriodKind.Yearly:
                    // Yearly prorating uses only the last base item.
                    ProrateNextYearsYearlyBase(baseItems.LastOrDefault(), itemsToModify, baseListStartDate);
                    break;

                // Other modifications have a single item, so there is nothing to carry forward.
                case ModificationPeriodKind.Other:
                default:
                    break;
            }
        }
        #endregion

        #region fitline/offset calculations

        ///<summary>
        /// Specialized function for Fitline regression modification		
        /// Creates a modification for all TOU and TOU Periods
        ///</summary>
        private List<ModificationItem> GetFitlineRegressionOffset(Modification Modification, List<Bill> billList, List<Tuning> tunings)
        {
            List<ModificationItem> ModificationItems = new List<ModificationItem>();

            // From CalculateAllModificationItems this method is reached only for ManualRegression;
            // for ManualDirect it returns no items.
            if (Modification.ModificationType == ModificationKind.ManualDirect)  // could be AutomaticAbsolute/ManualRegression/AutomaticFractional
                return ModificationItems;

            FitlineResolver fitlineResolver = new FitlineResolver(this.weatherDays, billList, this.temperatureUnit, this.ddCalculationMethod, this.maxDeltaTDemand);
            ModificationKind modificationKind = Modification.ModificationType;

            bool isFitlineRegression = (modificationKind == ModificationKind.ManualRegression);

            Dictionary<TouType, Dictionary<TouPeriod, double[]>> tuningErrors = new Dictionary<TouType, Dictionary<TouPeriod, double[]>>();

            List<TouType> allTuTypes = new List<TouType>();

            // Empty items define the target periods, so regression items follow the modification's
            // time period rather than one item per bill.
            List<ModificationItem> modItemsEmpty = this.GetEmptyModificationItems(Modification, tunings.Select(x => x.TouType).Distinct().ToList(), billList);

            foreach (Tuning tuning in tunings.Where(x => x.TouPeriod != TouPeriod.SumMax)) //Excludes Total tou period
            {
                TouType touType = tuning.TouType;
                // Display unit for this tuning's TOU type, which the fitlines are expressed in.
                Unit touTypeDisplayUnit = meterTouTypes.Where(x => x.TouType == touType).FirstOrDefault().DisplayUnit;

                double[] fitlineBillPeriods_Prorate = null;

                double[] modFitlines_Prorated;
                double[] fitlineBillPeriods = fitlineResolver.GetFitline(tuning, touTypeDisplayUnit, out fitlineBillPeriods_Prorate, false);

                // get modified fitlines using this tuning's equation and mod modifiers
                double[] modifiers = this.GetModifiers(Modification, tuning);
                // Base temperature offsets are absolute values. The cooling offset is passed
                // before the heating one.
                double ddOffset = this.GetSourceOffset(Modification, tuning, TuningEquationMemberKind.Cooling);
                double dDOffset = this.GetSourceOffset(Modification, tuning, TuningEquationMemberKind.Heating);
                // Fitline recomputed from the same tuning equation with the modification's
                // fractional modifiers and temperature offsets applied.
                double[] modFitlines = fitlineResolver.GetModifiedFitline(tuning, touTypeDisplayUnit, modifiers, ddOffset, dDOffset);

                // Both fitlines are spread over the empty items' periods, so they can be compared
                // item by item with matching indexes.
                modFitlines_Prorated = ProrateToTimePeriod(fitlineBillPeriods, billList, Modification, modItemsEmpty);
                modFitlines = ProrateToTimePeriod(modFitlines, billList, Modification, modItemsEmpty);

                Dictionary<TouPeriod, double[]> modToutypes = new Dictionary<TouPeriod, double[]>();

                var excludedIDs = string.IsNullOrEmpty(tuning.ExcludedBillsJson) ? new List<long>() : JsonConvert.DeserializeObject<List<long>>(tuning.ExcludedBillsJson);

                modToutypes[tuning.TouPeriod] = new double[modFitlines.Length];
                for (int i = 0; i < modFitlines.Length; i++)
                {
                    double error = 0;
                    // ManualRegression gives the percentage change of the modified fitline against
                    // the tuned one, or 0 where the tuned value is 0; 110 against 100 gives 10.
                    // Any other kind gives the plain difference.
                    error = !isFitlineRegression ? (modFitlines[i] - modFitlines_Prorated[i]) : ((modFitlines_Prorated[i] != 0) ? ((modFitlines[i] - modFitlines_Prorated[i]) / modFitlines_Prorated[i] * 100) : 0);
                    modToutypes[tuning.TouPeriod][i] = error;
                }

                // Each TOU type and period pair may appear once among the tunings, since
                // Dictionary.Add throws on a repeated period key.
                if (!tuningErrors.ContainsKey(tuning.TouType))
                    tuningErrors.Add(tuning.TouType, modToutypes);
                else
                    tuningErrors[tuning.TouType].Add(tuning.TouPeriod, modToutypes[tuning.TouPeriod]);
            }

            // One output item per empty item, keeping its end date.
            for (int i = 0; i < modItemsEmpty.Count; i++)
            {
                ModificationItem item = new ModificationItem() { EndDate = modItemsEmpty[i].EndDate, Modification = Modification };

                foreach (var modToutype in tuningErrors)
                {
                    foreach (var prd in modToutype.Value)
                    {
                        if (!item.ModificationItemsData.Any(x => x.TouType == modToutype.Key))
                        {
                            item.ModificationItemsData.Add(new ModificationItemData { ModificationItem = item, TouType = modToutype.Key });
                        }

                        //Don't override type if tou type is not there exist. Invalid tou type (1,2). Invlid offset/recommended combination
                        if (!allTuTypes.Contains(modToutype.Key))
                        {
                            // Regression errors become percentage multipliers with zero offsets;
                            // other kinds become offsets with zero multipliers.
                            item.SetOffset(modToutype.Key, prd.Key, isFitlineRegression ? 0 : prd.Value[i]);
                            item.SetMultiplier(modToutype.Key, prd.Key, isFitlineRegression ? prd.Value[i] : 0);
                        }
                    }
                }

                ModificationItems.Add(item);
            }

            return ModificationItems;
        }




        ///<summary>
        ///returns modification points with offsets which are calculated using tunings and modifications
        ///</summary>
        private List<ModificationItem> GetFitlineOffset(Modification Modification, List<Bill> billList, List<Tuning> tunings)
        {
            List<ModificationItem> modificationItems = new List<ModificationItem>();

            if (Modification.ModificationType == ModificationKind.ManualDirect)  // could be AutomaticAbsolute/ManualRegression/AutomaticFractional
                return modificationItems;

            FitlineResolver fitlineResolver = new FitlineResolver(this.weatherDays, billList, this.temperatureUnit, this.ddCalculationMethod, this.maxDeltaTDemand);
            // Recommended kinds store percentage multipliers; the others store absolute offsets.
            bool isRecommendedType = Modification.ModificationType == ModificationKind.AutomaticFractional || Modification.ModificationType == ModificationKind.ManualRegression;

            Dictionary<TouType, Dictionary<TouPeriod, double[]>> tuningErrors = new Dictionary<TouType, Dictionary<TouPeriod, double[]>>();

            foreach (Tuning tuning in tunings)
            {
                TouType touType = tuning.TouType;

                if (!tuningErrors.ContainsKey(touType))
                    tuningErrors.Add(touType, new Dictionary<TouPeriod, double[]>());

                // get fitlines for a modification equation with mod modifiers unset
                double[] fitlineBillPeriods_Prorate;
                Unit touTypeDisplayUnit = meterTouTypes.Where(x => x.TouType == touType).FirstOrDefault().DisplayUnit;
                // Tuned fitline value for each bill, in the display unit.
                double[] fitlineBillPeriods = fitlineResolver.GetFitline(tuning, touTypeDisplayUnit, out fitlineBillPeriods_Prorate, false);

                // Bill ids excluded from the tuning, read from its JSON list; an empty or missing
                // string means none.
                List<long> excludedIDs = !string.IsNullOrEmpty(tuning.ExcludedBillsJson) ? JsonConvert.DeserializeObject<List<long>>(tuning.ExcludedBillsJson) : new List<long>();

                List<TouPeriod> touPeriodAppliedList = new List<TouPeriod>();
                // A SumMax tuning supplies values to every TouPeriod value, SumMax included. A
                // later tuning for the same type and period writes into the same array and
                // overwrites earlier values.
                if (tuning.TouPeriod == TouPeriod.SumMax)
                {
                    touPeriodAppliedList.AddRange(Enum.GetValues(typeof(TouPeriod)).Cast<TouPeriod>());
                }
                else
                {
                    touPeriodAppliedList.Add(tuning.TouPeriod);
                }


                foreach (TouPeriod touPeriod in touPeriodAppliedList)
                {
                    // Arrays are sized by bill count, so error positions line up with billList.
                    if (!tuningErrors[touType].ContainsKey(touPeriod))
                        tuningErrors[touType].Add(touPeriod, new double[billList.Count]);

                    for (int i = 0; i < billList.Count; i++)
                    {
                        double error = 0;

                        // matched excluded bills are applied only to modifications (like date changes where we need at least one metrix point)
                        if ((Modification.IsMatchExludedBills || Modification.IsMatchIncludedBills))
                        {
                            // IsMatchExludedBills alone selects only excluded bills,
                            // IsMatchIncludedBills alone only bills not excluded, and both
                            // together select every bill. With neither flag every error stays 0.
                            if (((!Modification.IsMatchExludedBills && !excludedIDs.Contains(billList[i].Id)) ||
                                (!Modification.IsMatchIncludedBills && excludedIDs.Contains(billList[i].Id)) ||
                                (Modification.IsMatchExludedBills && Modification.IsMatchIncludedBills)))
                            {

                                // Missing usage counts as 0; present usage is converted to the
                                // display unit before comparing.
                                double usage = billList[i].GetUsage(touType, touPeriod)?.ConvertTo(touTypeDisplayUnit) ?? 0;
                                // AutomaticFractional and regression kinds use a percentage error against
                                // the fitline, and 0 when the fitline is 0. Other kinds use the
                                // absolute difference.
                                error = !isRecommendedType ? (usage - fitlineBillPeriods[i]) :
                                    (fitlineBillPeriods[i] != 0 ? ((usage - fitlineBillPeriods[i]) / (fitlineBillPeriods[i]) * 100) : 0);
                            }
                        }

                        tuningErrors[touType][touPeriod][i] = error;
                    }
                }
            }

            List<TouType> allTuTypes = new List<TouType>();

            // TOU types the modification does not apply to are collected so that their values are
            // left unset on every item.
            if (!Modification.IsApplyingToDemand)
            {
                allTuTypes.Add(TouType.Demand);
            }

            if (!Modification.IsApplyingToConsumption)
            {
                allTuTypes.Add(TouType.Consumption);
            }

            // One output item per bill, ending with that bill.
            for (int i = 0; i < billList.Count; i++)
            {
                ModificationItem item = new ModificationItem() { EndDate = billList[i].EndDate, Modification = Modification };

                foreach (var modToutype in tuningErrors)
                {
                    foreach (var prd in modToutype.Value)
                    {
                        if (!item.ModificationItemsData.Any(x => x.TouType == modToutype.Key))
                        {
                            item.ModificationItemsData.Add(new ModificationItemData { ModificationItem = item, TouType = modToutype.Key });
                        }


                        // The period code comes from the modification: ConsumptionPeriod,
                        // DemandPeriod, or 0 for any other TOU type.
                        int touType = modToutype.Key == TouType.Consumption ? Modification.ConsumptionPeriod :
                                     (modToutype.Key == TouType.Demand ? Modification.DemandPeriod : 0);

                        //Don't override type if tou type is not there exist. Invalid tou type (1,2). Invlid offset/recommended combination
                        if (!allTuTypes.Contains(modToutype.Key) && TouPeriodBitCode.Contains(touType, prd.Key))
                        {
                            // Only periods whose bit is set in the code receive a value, as offset
                            // or multiplier depending on the kind.
                            item.SetOffset(modToutype.Key, prd.Key, isRecommendedType ? 0 : prd.Value[i]);
                            item.SetMultiplier(modToutype.Key, prd.Key, isRecommendedType ? prd.Value[i] : 0);
                        }
                    }
                }

                modificationItems.Add(item);
            }

            return modificationItems;
        }

        ///<summary>
        /// method returns array of errors prorated to the given end dates using other arrays
        ///</summary>
        private double[] ProrateToTimePeriod(double[] billPeriodFitline, List<Bill> billList, Modification modification, List<ModificationItem> timeItems)
        {
            // start of a modification
            DateTime modificationStartDate = modification.TimePeriodKind == ModificationPeriodKind.Billing ?
                (billList.Count > 0 ? billList[0].StartDate : modification.StartDate) : modification.StartDate;

            // One slot per target period; slots that receive nothing stay zero.
            double[] prorateToTimePeriod = new double[timeItems.Count];

            // Empty fitline or no target periods give all zeros.
            if (billPeriodFitline.Length == 0 || timeItems.Count == 0)
                return prorateToTimePeriod;

            DateTime billStartDate = modification.StartDate;                                        // just init, actual init is inside the loop               
            DateTime billEndDate = billList.Count > 0 ? billList[0].EndDate : billStartDate.AddDays(30);        // just init, actual init is inside the loop               
            DateTime periodBillStartDate = modification.StartDate;                                 // just init, actual init is inside the loop               
            DateTime periodEndDate = timeItems[0].EndDate;                                        // just init, actual init is inside the loop                                                     

            int periodIndex = 0;

            // Running total of spread bill values for the current target period. It is flushed
            // into the period when a bill reaches or passes the period end, and it carries on
            // while bills end inside the period.
            double bigErrorOneDay = 0;


            for (int i = 0; i < billList.Count; i++)
            {
                // Per-day value of the bill; a 60-day bill worth 600 gives 10 per day.
                double errorOneDayOfTheBill = billPeriodFitline[i] / billList[i].GetDays();
                double days = 0;

                billStartDate = billList[i].StartDate;
                billEndDate = billList[i].EndDate;
                bool daysLeft = false;

                do
                {
                    if (periodIndex >= timeItems.Count)
                    {
                        break;
                    }

                    // Period starts are implicit: the first period starts at
                    // modificationStartDate, and each later one the day after the previous period
                    // ends.
                    periodBillStartDate = periodIndex > 0 ? timeItems[periodIndex - 1].EndDate.AddDays(1) : modificationStartDate;
                    periodEndDate = timeItems[periodIndex].EndDate;

                    daysLeft = TimePeriodDaysLeft(billStartDate, billEndDate, periodBillStartDate, periodEndDate, out days);

                    // For a bill ending before the current period, TimePeriodDaysLeft returned
                    // false. The continue jumps to the loop test, which then moves on to the next
                    // bill.
                    if (billEndDate < periodBillStartDate)
                        continue;

                    // bills can be shorter than a month, so a bill may appear in two time periods
                    if (!(periodEndDate > periodBillStartDate && billEndDate > billStartDate))
                    {
                        // A period or bill whose end is not after its start stops the spreading of
                        // this bill. The exception is a short first period: the index then moves
                        // on, and the loop test decides whether to continue.
                        if (periodIndex != 0 || periodEndDate > periodBillStartDate)
                            break;

                        if (timeItems.Count - 1 > periodIndex)
                            periodIndex++;

                        continue;
                    }

                    if (days > 0)
                    {
                        // Adds the overlapping share; 31 overlapping days at 10 per day add 310.
                        bigErrorOneDay += errorOneDayOfTheBill * days;
                    }

                    // When the bill reaches or passes the period end, the total for the period is
                    // final and the next period begins. The do loop then spreads the rest of the
                    // same bill into it, so a 60-day bill can fill two months.
                    if (daysLeft)
                    {
                        if (timeItems.Count > periodIndex)
                        {
                            prorateToTimePeriod[periodIndex] = bigErrorOneDay;

                            bigErrorOneDay = 0;

                            if (timeItems.Count > periodIndex)
                            {
                                periodIndex++;
                            }
                        }
                    }
                } while (daysLeft && timeItems.Count > periodIndex);
            }

            // Whatever accumulated after the last flush belongs to the current period; this covers
            // bills that end inside it.
            if (periodIndex < timeItems.Count)
            {
                prorateToTimePeriod[periodIndex] = bigErrorOneDay;
            }

            return prorateToTimePeriod;
        }

        // calculates the intersecting days between the bill period (1) and the modification period (2)
        // and returns whether days of the bill are left after the modification period
        private bool TimePeriodDaysLeft(DateTime start1, DateTime end1, DateTime start2, DateTime end2, out double intersectedDayCount)
        {
            // billStart, billEnd, modifationStart, modificationEnd
            bool daysLeft = false;
            // -1 means no overlap was counted.
            intersectedDayCount = -1;

            // bill starts and ends before a modification item
            if (end1 < start2)
            {
                // Bill entirely before the period: no overlap and nothing left for later periods.
                return false;
            }
            // bill starts and ends after a modification item
            else if (end2 < start1)
            {
                // Period entirely before the bill: the whole bill remains for later periods.
                return true;
            }
            // bill starts before a modification item
            else if (start1 <= start2 && end1 >= start2 && end1 <= end2)
            {
                // Bill starts first and ends inside the period. A bill from the 1st to the 20th
                // against a period from the 10th to the 31st gives 11 days.
                intersectedDayCount = Math.Truncate((end1 - start2).TotalDays) + 1;
            }
            // bill ends after a modification item and we have daysleft
            else if (start1 >= start2 && end1 >= end2 && end2 >= start1)
            {
                // Period ends inside the bill, so the bill's remaining days go to later periods.
                daysLeft = true;
                intersectedDayCount = Math.Truncate((end2 - start1).TotalDays) + 1;
            }
            else if (start1 >= start2 && end1 <= end2)
            {
                // Bill lies wholly inside the period, so all of its days count.
                intersectedDayCount = Math.Truncate((end1 - start1).TotalDays) + 1;
            }
            // bill starts before and ends after a modification item
            else if (start1 < start2 && end1 > end2)
            {
                // Bill spans the whole period, so the period's days count and the rest of the bill
                // carries on.
                daysLeft = true;
                intersectedDayCount = Math.Truncate((end2 - start2).TotalDays) + 1;
            }
            // A bill ending exactly with the period always reports days left, so the period is
            // flushed and closed even though no days remain.
            if (end2 == end1)
            {
                {
                    daysLeft = true;
                }
            }
            return daysLeft;
        }

        ///<summary>
        /// Returns offset using one tuning and given modification, offset is retrieved using offsettype in a tuning
        ///</summary>
        private double GetSourceOffset(Modification modification, Tuning tuning, TuningEquationMemberKind tuningEquationMemberKind)
        {
            // Only modifier members for the tuning's TOU type and period are considered.
            return GetTuningDDOffset(modification.ModificationModifierMembers.Where(
                x => x.TouType == tuning.TouType && x.TouPeriod == tuning.TouPeriod).ToList(), tuningEquationMemberKind);
        }

        ///<summary>
        /// Returns the modifiers of the given modification for each member of the tuning equation
        ///</summary>	
        private double[] GetModifiers(Modification modification, Tuning tuning)
        {
            // One modifier per equation member, in member order, as a fraction. A 10 percent
            // modifier gives 0.1, and members without a modifier get 0.
            var tuningEquationCount = tuning.TuningEquationMembers.Count();

            double[] modifiers = new double[tuningEquationCount]; 

            for (int i = 0; i < tuningEquationCount; i++)
            {
                modifiers[i] = GetTuningModifier(
                    modification.ModificationModifierMembers.Where(x =>
                        x.TouType == tuning.TouType && x.TouPeriod == tuning.TouPeriod).ToList(), tuning.TuningEquationMembers[i]);
            }

            return modifiers;
        }

        private double GetTuningModifier(List<ModificationModifierMember> modifierList, TuningEquationMember tuningEquationMember)
        {
            var source = 0.0;

            // The first matching modifier of the member's kind wins; Variable members also match
            // on variable Id.
            if (tuningEquationMember.TuningEquationMemberKind == TuningEquationMemberKind.Baseload)
            {
                if (modifierList.Any(x => x.ModificationModifierKind == ModifierKind.Baseload))
                {
                    source = modifierList.Where(x => x.ModificationModifierKind == ModifierKind.Baseload).FirstOrDefault().Value / 100;
                    return source;
                }
            }
            else if (tuningEquationMember.TuningEquationMemberKind == TuningEquationMemberKind.Variable)
            {
                if (modifierList.Any(x => x.ModificationModifierKind == ModifierKind.Variable && x.Variable.Id == tuningEquationMember.Variable.Id))
                {
                    source = modifierList.Where(x => x.ModificationModifierKind == ModifierKind.Variable && x.Variable.Id == tuningEquationMember.Variable.Id).FirstOrDefault().Value / 100;
                    return source;
                }
            }
            else if (tuningEquationMember.TuningEquationMemberKind == TuningEquationMemberKind.Heating)
            {
                if (modifierList.Any(x => x.ModificationModifierKind == ModifierKind.Heating))
                {
                    source = modifierList.Where(x => x.ModificationModifierKind == ModifierKind.Heating).FirstOrDefault().Value / 100;
                    return source;
                }
            }
            else if (tuningEquationMember.TuningEquationMemberKind == TuningEquationMemberKind.Cooling)
            {
                if (modifierList.Any(x => x.ModificationModifierKind == ModifierKind.Cooling))
                {
                    source = modifierList.Where(x => x.ModificationModifierKind == ModifierKind.Cooling).FirstOrDefault().Value / 100;
                    return source;
                }
            }

            return source;
        }

        ///<summary>
        /// Returns the degree day offset of the given kind; the temperature offset is an absolute value
        ///</summary>	
        private double GetTuningDDOffset(List<ModificationModifierMember> modifierList, TuningEquationMemberKind tuningEquationMemberKind)
        {
            var source = 0.0;

            // Base temperature modifiers are returned as stored, not divided by 100. The result is
            // 0 when none exists or for other member kinds.
            if (tuningEquationMemberKind == TuningEquationMemberKind.Heating)
            {
                if (modifierList.Any(x => x.ModificationModifierKind == ModifierKind.BaseTempHaating))
                {
                    source = modifierList.Where(x => x.ModificationModifierKind == ModifierKind.BaseTempHaating).FirstOrDefault().Value;
                    return source;
                }
            }
            else if (tuningEquationMemberKind == TuningEquationMemberKind.Cooling)
            {
                if (modifierList.Any(x => x.ModificationModifierKind == ModifierKind.BaseTempCooling))
                {
                    source = modifierList.Where(x => x.ModificationModifierKind == ModifierKind.BaseTempCooling).FirstOrDefault().Value;
                    return source;
                }
            }

            return source;
        }
        #endregion


        ///<summary>
        /// Applies modifications to a bill
        ///</summary>		     
        public OffsetType ApplyModifications(List<Modification> _modifications, List<ModificationItem>[] _modificationItems, Bill sourceBill, double fitlineValue, out double result, TouType touType, TouPeriod touPeriod)
        {
            OffsetType offsetType = OffsetType.None;

            // Starts from the fitline value; each overlapping item then adds its share.
            result = fitlineValue;

            // Inclusive bill length; the per-day base below divides by it.
            double billDays = sourceBill.EndDate.Subtract(sourceBill.StartDate).TotalDays + 1;

            if (billDays > 0)
            {
                for (var i = 0; i < _modifications.Count(); i++)
                {
                    //apply multipler if consumption modification and consumption tou period
                    //apply multipler if demand modification contains  period                     
                    bool sumMod = (touPeriod == TouPeriod.SumMax && _modifications[i].ModificationType == ModificationKind.ManualDirect && !_modifications[i].IsApplyingToSumTOUonly);
                    // A non-ManualDirect modification applies only when it targets this TOU type
                    // and its period code includes this period. TOU types other than consumption
                    // and demand never match.
                    bool modToUsageType = (touType == TouType.Consumption ? (_modifications[i].IsApplyingToConsumption && TouPeriodBitCode.Contains(_modifications[i].ConsumptionPeriod, touPeriod))
                        : (touType == TouType.Demand ? (_modifications[i].IsApplyingToDemand && TouPeriodBitCode.Contains(_modifications[i].DemandPeriod, touPeriod)) : false));

                    // ManualDirect modifications apply regardless of those flags.
                    if (_modifications[i].ModificationType == ModificationKind.ManualDirect || modToUsageType)
                    {
                        // The per-day base comes from the running result before this modification,
                        // so later modifications compound on earlier ones. For example, 3000 over
                        // 30 days gives 100 per day.
                        var dailyConsumption = result / billDays;

                        IList<double> modificationDays, intersectDays;
                        IList<ModificationItem> intersectItems = GetIntersectModificationItems(_modifications[i], sourceBill.StartDate, sourceBill.EndDate, _modificationItems[i], out modificationDays, out intersectDays);
                        for (int j = 0; j < intersectItems.Count; j++)
                        {
                            ModificationItem item = intersectItems[j];
                            var multiplier = 0.0;
                            var offset = 0.0;
                            // A SumMax value under a ManualDirect modification not restricted to
                            // sum TOU adds up the five named period values instead of reading
                            // SumMax.
                            if (sumMod)
                            {
                                multiplier = item.GetMultiplier(touType, TouPeriod.OnPeak) + item.GetMultiplier(touType, TouPeriod.OffPeak) + item.GetMultiplier(touType, TouPeriod.PartPeak) + item.GetMultiplier(touType, TouPeriod.SuperOffPeak) + item.GetMultiplier(touType, TouPeriod.SuperOnPeak);
                                multiplier = multiplier / 100;

                                offset = item.GetOffset(touType, TouPeriod.OnPeak) + item.GetOffset(touType, TouPeriod.OffPeak) + item.GetOffset(touType, TouPeriod.PartPeak) + item.GetOffset(touType, TouPeriod.SuperOffPeak) + item.GetOffset(touType, TouPeriod.SuperOnPeak);
                                offset = modificationDays[j] > 0 ? (offset / modificationDays[j] * intersectDays[j]) : 0;
                            }
                            else
                            {
                                multiplier = item.GetMultiplier(touType, touPeriod) / 100;
                                // The offset is spread over the item's full length, and only the
                                // overlapping days count.
                                offset = modificationDays[j] > 0 ? (item.GetOffset(touType, touPeriod) / modificationDays[j]) * intersectDays[j] : 0;
                            }

                            // For example, 100 per day, 30 overlapping days and a 10 percent
                            // multiplier add 300. An offset of 60 on a 30-day item overlapping 15
                            // days adds 30.
                            result += dailyConsumption * intersectDays[j] * multiplier + offset;

                            // Tracks the kind of adjustment: multipliers alone give Fractional,
                            // offsets alone Asoulte, and both give Many. Items without data for
                            // this TOU type leave it unchanged.
                            if (item.ModificationItemsData.Any(m => m.TouType == touType))
                            {
                                if (multiplier != 0)
                                {
                                    switch (offsetType)
                                    {
                                        case OffsetType.Asoulte: offsetType = OffsetType.Many; break;
                                        case OffsetType.None: offsetType = OffsetType.Fractional; break;
                                    }
                                }

                                if (offset != 0)
                                {
                                    switch (offsetType)
                                    {
                                        case OffsetType.Fractional: offsetType = OffsetType.Many; break;
                                        case OffsetType.None: offsetType = OffsetType.Asoulte; break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return offsetType;
        }

        ///<summary>
        /// Applies utility cost modifications to a calculated bill
        ///</summary>
        public void ApplyModificationCosts(List<Modification> _modifications, List<ModificationItem>[] _modificationItems, CalculatedBill bill)
        {
            // Running total cost as a double; it is written back to the bill at the end.
            double cost = bill.TotalCost.ToDouble();

            double billDays = bill.EndDate.Subtract(bill.StartDate).TotalDays + 1;

            if (billDays > 0)
            {
                for (var i = 0; i < _modifications.Count(); i++)
                {
                    // Only modifications flagged as utility cost adjust the cost.
                    if (_modifications[i].IsUtilityCost)
                    {
                        // The per-day cost comes from the running total, so utility cost
                        // modifications compound on each other.
                        var dailyCost = cost / billDays;

                        IList<double> modificationDays, intersectDays;
                        IList<ModificationItem> intersectItems = GetIntersectModificationItems(_modifications[i], bill.StartDate, bill.EndDate, _modificationItems[i], out modificationDays, out intersectDays);
                        for (int j = 0; j < intersectItems.Count; j++)
                        {
                            ModificationItem item = intersectItems[j];

                            // Cost is a percentage of the running daily cost; CostNext is an
                            // absolute amount spread over the item's days.
                            var multipler = item.Cost / 100;
                            var offset = modificationDays[j] > 0 ? (item.CostNext / modificationDays[j]) * intersectDays[j] : 0;
                            cost += dailyCost * intersectDays[j] * multipler + offset;
                        }
                    }
                }
            }

            // The bill's total cost is replaced with the adjusted value.
            bill.TotalCost = cost.ToDecimal();
        }
    }
}
