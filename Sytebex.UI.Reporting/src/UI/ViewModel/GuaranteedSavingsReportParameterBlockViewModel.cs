/*
 * Binds a guaranteed savings report's title and four include flags. Each reads and writes the
 * same-named member of the GuaranteedSavingsReportParameter given at construction, so that
 * parameter, not this class, holds every value.
 */
using Sytebex.UI.Reporting.Parameters;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class GuaranteedSavingsReportParameterBlockViewModel
    {
        /// <summary>
        /// Public field that all properties delegate to, so replacing it changes what every
        /// property reads and writes.
        /// </summary>
        public GuaranteedSavingsReportParameter _melremexParameter;


        public GuaranteedSavingsReportParameterBlockViewModel(GuaranteedSavingsReportParameter melremexParam)
        {
            _melremexParameter = melremexParam;
        }

        /// <summary>
        /// The title is stored on the parameter as given, with no trimming or null check here.
        /// </summary>
        public string ReportTitle
        {
            get
            {
                return _melremexParameter.ReportTitle;
            }
            set
            {
                _melremexParameter.ReportTitle = value;
            }
        }

        /// <summary>
        /// Each include flag is passed through unchanged, and no rule here ties one flag to
        /// another.
        /// </summary>
        public bool IncludeTarget
        {
            get
            {
                return _melremexParameter.IncludeTarget;
            }
            set
            {
                _melremexParameter.IncludeTarget = value;
            }
        }

        public bool IncludeGuaranteedSavings
        {
            get
            {
                return _melremexParameter.IncludeGuaranteedSavings;
            }
            set
            {
                _melremexParameter.IncludeGuaranteedSavings = value;
            }
        }

        public bool IncludeActualSavings
        {
            get
            {
                return _melremexParameter.IncludeActualSavings;
            }
            set
            {
                _melremexParameter.IncludeActualSavings = value;
            }
        }

        public bool IncludeOverUnder
        {
            get
            {
                return _melremexParameter.IncludeOverUnder;
            }
            set
            {
                _melremexParameter.IncludeOverUnder = value;
            }
        }
    }
}
