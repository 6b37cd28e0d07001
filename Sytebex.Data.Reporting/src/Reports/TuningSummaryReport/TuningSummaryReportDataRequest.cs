namespace Sytebex.Data.Reporting.Reports.TuningSummaryReport
{
    /// <summary>
    /// Request for the tuning summary report: the meters of the selected project items, with the
    /// consumption tunings, the demand tunings or both.
    /// </summary>
    public class TuningSummaryReportDataRequest : DataRequestDateRangeProjItems
    {
        public bool UseConsumption { get; set; }
        public bool UseDemand { get; set; }
    }
}
