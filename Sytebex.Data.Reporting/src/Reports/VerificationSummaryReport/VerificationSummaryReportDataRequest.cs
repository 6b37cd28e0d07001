/*
 * Parameters for the verification summary report: the inherited date range and items, plus utility
 * and scenario.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports.VerificationSummaryReport
{
    public class VerificationSummaryReportDataRequest : DataRequestDateRangeProjItems
    {
        public long UtilityId { get; set; }
        public ReportScenarioType ReportScenario { get; set; }
    }
}
