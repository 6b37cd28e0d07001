/*
 * Adds no members, so this response carries only what DataResponse defines.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports.TimeAcrossFuelTypesReport
{
    public class TimeAcrossFuelTypesReportDataResponse : DataResponse
    {
        
    }


}
