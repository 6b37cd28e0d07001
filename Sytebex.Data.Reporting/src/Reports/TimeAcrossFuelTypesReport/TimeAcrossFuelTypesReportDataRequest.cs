/*
 * Holds the inputs for a report across time and fuel types, adding these settings to the inherited
 * date range and project-item request.
 */
using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports.TimeAcrossFuelTypesReport
{
    public class TimeAcrossFuelTypesReportDataRequest : DataRequestDateRangeProjItems
    {
        /// <summary>
        /// A plain string, not an enum, so this class enforces no set of allowed values.
        /// </summary>
        public string CostOrConsumption { get; set; }
        
        public Level AggregationLevel { get; set; }

        public IList<int> ReportYears { get; set; }

        public long UtilityId { get; set; }

        public ReportCostOption CostOption { get; set; }

        public ReportScenarioType ReportScenario { get; set; }

        public NormalizationMethod NormalizationMethod { get; set; }
    }
}
