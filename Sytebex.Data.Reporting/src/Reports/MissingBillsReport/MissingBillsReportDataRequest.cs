/*
 * Request type adding a ScenarioType and a TouType to the fields inherited from
 * DataRequestDateRangeProjItems.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports.MissingBillsReport
{
    public class MissingBillsReportDataRequest : DataRequestDateRangeProjItems
    {
        public ScenarioType ScenarioType { get; set; }
        public TouType TouType { get; set; }

    }
}
