/*
 * Carries the report's inputs: a date range and project items, a utility and optional signer
 * names. The response adds nothing to its base.
 */
namespace Sytebex.Data.Reporting.Reports.NormalizedSavingsTuningDetails
{
    public class NormalizedSavingsTuningDetailsDataRequest : DataRequestDateRangeProjItems {
        public long UtilityId { get; set; }

        public string ContractorName { get; set; }
        public string ContractorCompany { get; set; }
        public string CustomerName { get; set; }
        public string CustomerCompany { get; set; }

        /// <summary>
        /// True if any one of the four name fields is non-empty. Null and empty count alike.
        /// </summary>
        public bool AddSignature => !string.IsNullOrEmpty(ContractorName) || !string.IsNullOrEmpty(ContractorCompany) || !string.IsNullOrEmpty(CustomerName) || !string.IsNullOrEmpty(CustomerCompany);
    }

    public class NormalizedSavingsTuningDetailsDataResponse : DataResponse {}
}
