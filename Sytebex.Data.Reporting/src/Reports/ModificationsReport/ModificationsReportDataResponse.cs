namespace Sytebex.Data.Reporting.Reports.ModificationsReport
{
    /// <summary>
    /// Adds no members; the report's rows travel in the DataSet of DataResponse.
    /// </summary>
    public class ModificationsReportDataResponse : DataResponse
    {
    }
}
