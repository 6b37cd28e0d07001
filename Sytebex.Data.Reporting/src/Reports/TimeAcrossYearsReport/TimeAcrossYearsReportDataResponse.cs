/*
 * The response type for this report adds no members to DataResponse.
 */
using Sytebex.UI.Infrastructure;

namespace Sytebex.Data.Reporting.Reports.TimeAcrossYearsReport
{
    public class TimeAcrossYearsReportDataResponse : DataResponse
    {
        // Intentionally empty
    }
}
