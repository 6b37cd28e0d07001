/*
 * Report parameter that records whether a signature block is added, along with the names and
 * companies of the contractor and the customer. The constructor calls SetDefaults, which turns
 * signatures off and sets every name to an empty string rather than null. Validation always
 * passes.
 */
using System;

using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{    
    [Serializable]
    public class SignaturesParameter : AbstractReportParameter
    {
        #region Constructors

        public SignaturesParameter()
        {
            Name = "SignaturesParameter";
            SetDefaults();
        }

        #endregion

        #region Variables

        public bool AddSignatures;
        public string ContractorName;
        public string ContractorCompany;
        public string CustomerName;
        public string CustomerCompany;

        #endregion      

        #region Methods

        /// <summary>
        /// Can be called again to reset all five fields.
        /// </summary>
        public void SetDefaults()
        {
            AddSignatures = false;
            ContractorName = "";
            ContractorCompany = "";
            CustomerName = "";
            CustomerCompany = "";
        }

        #endregion

        #region IReportFilterParameter Members

        public override bool ValidateParameters(out string errorMessage)
        {
            errorMessage = "";
            return true;
        }

        #endregion
    }
}
