/*
 * Holds the settings for a report that compares values across several years. It extends the base
 * date-range and project-item request with the years, aggregation level, scenario, normalization,
 * difference flags, unit, cost and quantity options.
 */
using Sytebex.Data.Model;
using System.Collections.Generic;

namespace Sytebex.Data.Reporting.Reports.TimeAcrossYearsReport
{
    public class TimeAcrossYearsReportDataRequest : DataRequestDateRangeProjItems
    {
        public Level AggregationLevel { get; set; }
        /// <summary>
        /// The constructor leaves this list unset, so it stays null until a caller assigns it.
        /// </summary>
        public IList<int> ReportYears { get; set; }
        public ReportScenarioType ReportScenario { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public bool IsDifferenceSelected { get; set; }
        public bool IsPercentageDifferenceSelected { get; set; }
        public ReportUnitType ReportUnitType { get; set; }
        public long UtilityId { get; set; }
        public ReportCostOption CostOption { get; set; }
        public TouType QuantityTouType { get; set; }
        public Unit QuantityUnit { get; set; }

        public TimeAcrossYearsReportDataRequest()
            : base()
        {

        }
    }
}
