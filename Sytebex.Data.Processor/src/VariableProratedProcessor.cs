/*
 * Spreads a variable's readings over calendar months by day count. Process sorts readings by end
 * date and creates one normalized item per month, from the earliest reading's month through the
 * month of DateHelpers.GetEndDate(). ProcessItem weights each reading by its share of the month's
 * days, and lastItem carries the previous month's latest reading forward to cover each month's
 * leading days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor
{
    public class VariableProratedProcessor : IVariableProcessor
    {
        /// <summary>
        /// On the first month, seeds lastItem with the earliest reading so it also covers that
        /// month's leading days.
        /// </summary>
        private void ProcessItem(NormalizedVariableRegister item, IList<VariableRegister> registerItems, ref VariableRegister lastItem)
        {
            if (lastItem == null)
            {
                lastItem = registerItems[0];
            }
            foreach (var portion in GetSourceItems(item, registerItems, ref lastItem))
            {
                item.AddFrom(portion.Item, portion.Days / (double)item.PeriodMonth.Length);
            }
        }

        private IEnumerable<Portion<VariableRegister>> GetSourceItems(NormalizedVariableRegister item, IEnumerable<VariableRegister> registerItems, ref VariableRegister lastItem)
        {
            var selectedItems = registerItems.SkipWhile(x => x.EndDate < item.PeriodMonth.StartDate).TakeWhile(x => x.EndDate < item.PeriodMonth.EndDate).ToList();

            var dayCount = item.PeriodMonth.Length;

            var log = new List<Portion<VariableRegister>>();

            // Walks backward; each reading is credited from its end day to the day before the next
            // reading's end. For a 30-day month with readings ending on days 25 and 10: 6 days,
            // then 15, leaving 9.
            foreach(var billingRegisterHistory in selectedItems.AsEnumerable().Reverse())
            {
                var lastDay = billingRegisterHistory.EndDate.Day;
                var portion = new Portion<VariableRegister>
                {
                    Item = billingRegisterHistory,
                    Days = dayCount - lastDay + 1
                };
                log.Add(portion);
                dayCount = lastDay - 1;
            }
            // Leftover leading days, such as those 9, go to the carried reading; a month without
            // readings goes wholly to it.
            if (dayCount > 0 && lastItem != null)
            {
                log.Add(new Portion<VariableRegister> { Item = lastItem, Days = dayCount });
            }

            log.Reverse();

            // Carries forward only when this month had readings, so a carry persists across empty
            // months.
            if (selectedItems.Count > 0)
            {
                lastItem = selectedItems[selectedItems.Count - 1];
            }

            return log;
        }

        public NormalizationMethod NormalizationMethod => NormalizationMethod.Proration;

        public void Process(Variable variable)
        {
            var registerItems = variable.VariableRegisterItems.OrderBy(x => x.EndDate).ToList();

            if (registerItems.Count == 0)
            {
                return;
            }

            var startDateTime = registerItems.First().EndDate;
            var endDateTime = DateHelpers.GetEndDate();

            var fromPeriod = ModelHelpers.NewPeriodMonth(startDateTime);
            var toPeriod = ModelHelpers.NewPeriodMonth(endDateTime);

            VariableRegister lastItem = null;

            for (var period = fromPeriod; period <= toPeriod; period = period.Add(1))
            {
                var item = variable.NewNormalizedVariableRegisterItem(NormalizationMethod, period);
                ProcessItem(item, registerItems, ref lastItem);
                variable.NormalizedVariableRegisterItems.Add(item);
            }          
        } 
    }
}
