/*
 * Binds the signature settings to the SignaturesParameter given at construction: a flag to add
 * signatures, plus the contractor and customer names and companies. Each property reads and writes
 * the same-named member of that parameter, so no state is kept here.
 */
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class SignaturesOptionsParameterBlockViewModel
    {
        /// <summary>
        /// Public field that all five properties delegate to.
        /// </summary>
        public SignaturesParameter _signaturesParameter;


        public SignaturesOptionsParameterBlockViewModel(SignaturesParameter signatureParam)
        {
            _signaturesParameter = signatureParam;
        }

        /// <summary>
        /// The name and company values keep their contents whether this is on or off, since nothing
        /// here clears them.
        /// </summary>
        public bool AddSignatures
        {
            get
            {
                return _signaturesParameter.AddSignatures;
            }
            set
            {
                _signaturesParameter.AddSignatures = value;
            }
        }

        /// <summary>
        /// Names and companies pass through as given, with no trimming, length or null checks.
        /// </summary>
        public string ContractorName
        {
            get
            {
                return _signaturesParameter.ContractorName;
            }
            set
            {
                _signaturesParameter.ContractorName = value;
            }
        }

        public string ContractorCompany
        {
            get
            {
                return _signaturesParameter.ContractorCompany;
            }
            set
            {
                _signaturesParameter.ContractorCompany = value;
            }
        }

        public string CustomerName
        {
            get
            {
                return _signaturesParameter.CustomerName;
            }
            set
            {
                _signaturesParameter.CustomerName = value;
            }
        }

        public string CustomerCompany
        {
            get
            {
                return _signaturesParameter.CustomerCompany;
            }
            set
            {
                _signaturesParameter.CustomerCompany = value;
            }
        }
    }
}
