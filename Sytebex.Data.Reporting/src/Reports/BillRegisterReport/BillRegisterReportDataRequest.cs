/*
 * Carries the settings for a bill register report: the inherited date range, level and ids, plus
 * scenario, TouType, unit, utility and cost options.
 */
using Sytebex.Data.Model;
namespace Sytebex.Data.Reporting.Reports.BillRegisterReport
{
    public class BillRegisterReportDataRequest: DataRequestDateRangeProjItems
    {
        public ScenarioType ScenarioType { get; set; }
        public TouType TouType { get; set; }
        public ReportUnitType ReportUnitType { get; set; }
        public long UtilityId { get; set; }
        public ReportCostOption CostOption { get; set; }
        public TouType QuantityTouType { get; set; }
        public Unit QuantityUnit { get; set; }
    }
}
