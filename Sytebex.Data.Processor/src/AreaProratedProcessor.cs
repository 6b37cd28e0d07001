/*
 * Produces prorated normalized history for an area, one item per month from the first history
 * item's month through the end month. Each history item effective in a month gets a share weighted
 * by the days it covers. The item in force before the month fills the leading days, and it is
 * passed by reference from month to month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using System.Data;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Extensions;

namespace Sytebex.Data.Processor
{
    public class AreaProratedProcessor : IAreaProcessor
    {
        private void ProcessItem(NormalizedAreaHistoryItem item, IList<AreaHistoryItem> items, ref AreaHistoryItem lastItem)
        {
            // In the first month nothing comes before the earliest item, so that item also fills
            // the days before its own date.
            if (lastItem == null)
            {
                lastItem = items[0];
            }
            foreach (var portion in GetSourceItems(item, items, ref lastItem))
            {
                item.AddFrom(portion.Item, (double)portion.Days / item.PeriodMonth.Length);
            }
        }

        private IEnumerable<Portion<AreaHistoryItem>> GetSourceItems(NormalizedAreaHistoryItem item, IEnumerable<AreaHistoryItem> items, ref AreaHistoryItem lastItem)
        {
            int itemDayCounter = item.PeriodMonth.Length;
            // Items are sorted by EffectiveDate, so this keeps the contiguous run from the month's
            // start up to, but not including, its EndDate.
            List<AreaHistoryItem> sourceItems = items
                .SkipWhile(x => x.EffectiveDate < item.PeriodMonth.StartDate)
                .TakeWhile(x => x.EffectiveDate < item.PeriodMonth.EndDate)
                .ToList();
            
            var resultList = new List<Portion<AreaHistoryItem>>();

            foreach (var sourceItem in sourceItems.AsEnumerable().Reverse())
            {
                int portionDayCount = sourceItem.EffectiveDate.Day;
                var portion = new Portion<AreaHistoryItem>()
                {
                    Item = sourceItem,
                    Days = itemDayCounter - portionDayCount + 1
                };
                resultList.Add(portion);
                itemDayCounter = portionDayCount - 1;
            }

            // Those 9 leading days go to the item carried over from earlier months.
            if (itemDayCounter > 0 && lastItem != null)
            {
                resultList.Add(new Portion<AreaHistoryItem>()
                {
                    Item = lastItem,
                    Days = itemDayCounter
                });
            }

            resultList.Reverse();

            if (sourceItems.Count > 0)
            {
                // The month's latest item becomes the carry-over; a month without items keeps the
                // previous one.
                lastItem = sourceItems[sourceItems.Count - 1];
            }

            return resultList;
        }

        public NormalizationMethod NormalizationMethod
        {
            get
            {
                return NormalizationMethod.Proration;
            }
        }

        public void Process(Area area)
        {
            List<AreaHistoryItem> areaHistoryItems = area.AreaHistoryItems.OrderBy(x => x.EffectiveDate).ToList();

            if (areaHistoryItems.Count == 0)
            {
                return;
            }

            DateTime startAreaDate = areaHistoryItems.First().EffectiveDate;
            DateTime endAreaDate = DateHelpers.GetEndDate();

            PeriodMonth currentPeriodMonth = ModelHelpers.NewPeriodMonth(startAreaDate);
            PeriodMonth endPeriodMonth = ModelHelpers.NewPeriodMonth(endAreaDate);

            AreaHistoryItem lastItem = null;

            for (var period = currentPeriodMonth; period <= endPeriodMonth; period = period.Add(1))
            {
                NormalizedAreaHistoryItem newItem = area.NewNormalizedAreaHistoryItem(this.NormalizationMethod, period);
                ProcessItem(newItem, areaHistoryItems, ref lastItem);
                area.NormalizedAreaHistoryItems.Add(newItem);
            }
        }
    }
}
