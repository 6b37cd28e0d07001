/*
 * Response type for the bill register report; it adds nothing to DataResponse.
 */
namespace Sytebex.Data.Reporting.Reports.BillRegisterReport
{
    public class BillRegisterReportDataResponse : DataResponse
    {
    }
}
