/*
 * Response type that declares no members of its own beyond those inherited from DataResponse.
 */
namespace Sytebex.Data.Reporting.Reports.MissingBillsReport
{
    public class MissingBillsReportDataResponse : DataResponse
    {
    }
}
