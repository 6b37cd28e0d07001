

/*
 * Subclasses DataResponse without adding members, so it carries only the inherited response data.
 */
namespace Sytebex.Data.Reporting.Reports.SimpleSavingsReport
{
    public class SimpleSavingsReportDataResponse : DataResponse
    {
        #region C'tor

        #endregion
    }
}
