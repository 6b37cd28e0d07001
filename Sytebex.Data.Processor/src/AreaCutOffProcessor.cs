/*
 * Produces cut-off normalized history for an area. Each month, from the earliest history month
 * through the month of DateHelpers.GetEndDate, gets one normalized item copied from the last
 * history item recorded in that month. A month with none reuses the previous month's source.
 */
using System.Linq;
using NHibernate.Linq;
using System.Data;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Extensions;

namespace Sytebex.Data.Processor
{
    public class AreaCutOffProcessor : IAreaProcessor
    {
        public NormalizationMethod NormalizationMethod
        {
            get
            {
                return NormalizationMethod.CutOff;
            }
        }

        public void Process(Area area)
        {
            var areaHistoryItems = area.AreaHistoryItems.ToList().OrderBy(b => b.PeriodMonth.StartDate);

            if (!areaHistoryItems.Any())
            {
                return;
            }

            var areaHistiryMonths = areaHistoryItems
                .GroupBy(x => x.PeriodMonth)
                .ToList();
            var areaStartMonth = areaHistiryMonths.First().Key;
            var endMonth = DateHelpers.GetEndDate().ToPeriodMonth();

            AreaHistoryItem source = null;
            for (PeriodMonth period = areaStartMonth; period <= endMonth; period = period.Add(1))
            {
                // The lookup depends on PeriodMonth equality matching the grouping keys. On a
                // miss, source keeps its value, so a gap month carries the earlier value forward.
                var values = areaHistiryMonths.FirstOrDefault(x => x.Key == period);
                if (values != null)
                {
                    source = values.Last();
                }

                NormalizedAreaHistoryItem normalizedValue = area.NewNormalizedAreaHistoryItem(this.NormalizationMethod, period);
                normalizedValue.AddFrom(source);
                area.NormalizedAreaHistoryItems.Add(normalizedValue);
            }
        }
    }
}
