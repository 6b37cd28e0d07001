using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Resources;

namespace Sytebex.Data.Reporting.Reports.TuningContractReport
{
    /// <summary>
    /// Request for the tuning contract report; the four name fields fill an optional signature
    /// block.
    /// </summary>
    public class TuningContractReportDataRequest : DataRequestDateRangeProjItems
    {
        public long UtilityId { get; set; }
        public string ContractorName { get; set; }
        public string ContractorCompany { get; set; }
        public string CustomerName { get; set; }
        public string CustomerCompany { get; set; }

        /// <summary>
        /// A signature is added when any one of the four names is non-empty; all four null or empty
        /// leaves it out.
        /// </summary>
        public bool AddSignature =>
            !(string.IsNullOrEmpty(ContractorName) &&
              string.IsNullOrEmpty(ContractorCompany) &&
              string.IsNullOrEmpty(CustomerName) &&
              string.IsNullOrEmpty(CustomerCompany));
    }

    public class TuningContractReportDataResponse : DataResponse
    {
    }
}
