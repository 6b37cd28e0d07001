/*
 * Result type for the verification summary report; it adds nothing beyond what DataResponse holds.
 */
using Sytebex.Data.Resources;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Newtonsoft.Json;

namespace Sytebex.Data.Reporting.Reports.VerificationSummaryReport
{
    public class VerificationSummaryReportDataResponse : DataResponse
    {
       
    }
}
