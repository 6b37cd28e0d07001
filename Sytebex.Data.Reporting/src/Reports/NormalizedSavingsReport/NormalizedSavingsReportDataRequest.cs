/*
 * Holds the inputs for the normalized savings report, adding level, years, utility, cost and
 * scenario choices to the inherited date-range request.
 */
using Sytebex.Data.Model;
using System.Collections.Generic;

namespace Sytebex.Data.Reporting.Reports.NormalizedSavingsReport
{
    public class NormalizedSavingsReportDataRequest : DataRequestDateRangeProjItems
    {
        public Level AggregationLevel { get; set; } //reportlevel
        public IList<int> ReportYears { get; set; } //array of years
        public long UtilityId { get; set; }
        public ReportCostOption CostOption { get; set; }
        public ReportScenarioType ReportScenario { get; set; }
    }
}
