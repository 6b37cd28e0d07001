/*
 * Adds no members, so the response carries only what DataResponse defines.
 */
namespace Sytebex.Data.Reporting.Reports.NormalizedSavingsReport
{
    public class NormalizedSavingsReportDataResponse : DataResponse
    {
    }
}
