using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports.TimeAcrossScenariosReport
{
    /// <summary>
    /// Request for the time across scenarios report: the unit to report (cost, or the quantity of
    /// a utility's TOU type in QuantityUnit), the scenarios to compare, on top of the date range and project items of the base request.
    /// </summary>
    public class TimeAcrossScenariosReportDataRequest : DataRequestDateRangeProjItems
    {
        public ReportUnitType ReportUnitType { get; set; }
        public long UtilityId { get; set; }
        public ReportCostOption CostOption { get; set; }
        public TouType QuantityTouType { get; set; }
        public Unit QuantityUnit { get; set; }
        public Level AggregationLevel { get; set; }
        public IList<int> ReportYears { get; set; }
        public ReportScenarioType ReportScenario { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public bool ShowEvents { get; set; }
        public bool ShowModifications { get; set; }
    }
}
