namespace Sytebex.Data.Reporting.Reports.ModificationsReport
{
    /// <summary>
    /// Request for the modifications report: the modifications of the meters under the selected
    /// project items, for one utility (or all when UtilityId is not positive), within the date
    /// range of the base request.
    /// </summary>
    public class ModificationsReportDataRequest : DataRequestDateRangeProjItems
    {
        public long UtilityId { get; set; }
        public bool ShowAreaName { get; set; }
        public bool ShowSiteName { get; set; }
    }
}
