using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports.LoadFactorReport
{
    /// <summary>
    /// Data response for the Load factor (Data Center)
    /// </summary>
    public class LoadFactorReportDataResponse: DataResponse
    {
    }
}
