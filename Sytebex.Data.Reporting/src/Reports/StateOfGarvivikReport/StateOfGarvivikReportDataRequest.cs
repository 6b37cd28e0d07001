using Sytebex.Data.Model;
using System.Collections.Generic;

namespace Sytebex.Data.Reporting.Reports.StateOfGarvivikReport
{
    /// <summary>
    /// Adds Garvivik report settings to the inherited date range and chosen project items; the
    /// response carries no fields beyond the shared result data.
    /// </summary>
    public class StateOfGarvivikReportDataRequest : DataRequestDateRangeProjItems
    {
        public Level AggregationLevel { get; set; }
        public IList<int> ReportYears { get; set; }
        public long UtilityId { get; set; }
        public ReportCostOption CostOption { get; set; }
        public ReportScenarioType ReportScenario { get; set; }
    }
}
