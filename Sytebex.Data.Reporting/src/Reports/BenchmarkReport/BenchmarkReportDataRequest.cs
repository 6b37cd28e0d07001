/*
 * Carries the inputs for a benchmark report: the inherited date range and project item selection,
 * plus aggregation level, utility, scenario, cost, normalization and variable options, with a
 * response type that adds nothing to DataResponse.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Services;

namespace Sytebex.Data.Reporting.Reports.BenchmarkReport
{
    public class BenchmarkReportDataRequest : DataRequestDateRangeProjItems
    {
        public Level AggregationLevel { get; set; }
        /// <summary>
        /// The utility is chosen by its numeric id.
        /// </summary>
        public long UtilityId { get; set; }
        public ReportScenarioType ReportScenario { get; set; }
        public ReportCostOption CostOption { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public ReportVariableOption ReportVariableOption { get; set; }
        public string CostOrConsumption { get; set; }
    }

    public class BenchmarkReportDataResponse : DataResponse
    {

    }
}
