/*
 * Response type for the diagnostics report; it adds nothing to DataResponse.
 */
namespace Sytebex.Data.Reporting.Reports.DiagnosticsReport
{
    public class DiagnosticsReportDataResponse : DataResponse
    {
    }
}
