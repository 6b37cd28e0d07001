/*
 * Declares the request and response for the building breakout report: the request adds aggregation
 * level, unit type, utility, cost option and quantity settings to a date-range and project-item
 * request.
 */
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Queries;

namespace Sytebex.Data.Reporting.Reports.BuildingBreakoutReport
{
    /// <summary>
    /// Adds no members and has an empty constructor, so all its content comes from DataResponse.
    /// </summary>
    public class BuildingBreakoutReportDataResponse : DataResponse
    {
        public BuildingBreakoutReportDataResponse()
        {
        }
    }

    public class BuildingBreakoutReportDataRequest : DataRequestDateRangeProjItems
    {
        /// <summary>
        /// Unlike the other members, this is a field and not a property.
        /// </summary>
        public Level AggregationLevel;

        public ReportUnitType ReportUnitType { get; set; }
        public long UtilityId { get; set; }
        public ReportCostOption CostOption { get; set; }
        public TouType QuantityTouType { get; set; }
        public Unit QuantityUnit { get; set; }
    }

}
