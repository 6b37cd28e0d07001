using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports.LoadFactorReport
{
    /// <summary>
    /// Data request to calculate the load factor (Data Center)
    /// </summary>
    public class LoadFactorReportDataRequest: DataRequestDateRangeProjItems
    {
    }
}
