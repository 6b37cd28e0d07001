namespace Sytebex.Data.Reporting.Reports.TuningSummaryReport
{
    /// <summary>
    /// Adds no members; the report's rows travel in the DataSet of DataResponse.
    /// </summary>
    public class TuningSummaryReportDataResponse : DataResponse
    {
    }
}
