namespace Sytebex.Data.Reporting.Reports.TimeAcrossScenariosReport
{
    /// <summary>
    /// Adds no members; the report's rows travel in the DataSet of DataResponse.
    /// </summary>
    public class TimeAcrossScenariosReportDataResponse : DataResponse
    {
    }
}
