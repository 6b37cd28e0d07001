/*
 * Binds three independent include flags (unit, kW and cost savings) to the
 * SimpleSavingsReportParameter supplied in the constructor. Every getter and setter goes straight
 * to that parameter, so anything else holding it sees the same values.
 */
using Sytebex.UI.Reporting.Parameters;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class SimpleSavingsReportParametersViewModel
    {
        /// <summary>
        /// Public field that the three properties read and write through.
        /// </summary>
        public SimpleSavingsReportParameter _melremexParameter;


        public SimpleSavingsReportParametersViewModel(SimpleSavingsReportParameter melremexParam)
        {
            _melremexParameter = melremexParam;
        }

        /// <summary>
        /// No rule here stops all three flags from being false at once.
        /// </summary>
        public bool IncludeUnitSavings
        {
            get
            {
                return _melremexParameter.IncludeUnitSavings;
            }
            set
            {
                _melremexParameter.IncludeUnitSavings = value;
            }
        }

        public bool IncludeKWSavings
        {
            get
            {
                return _melremexParameter.IncludeKWSavings;
            }
            set
            {
                _melremexParameter.IncludeKWSavings = value;
            }
        }

        public bool IncludeCostSavings
        {
            get
            {
                return _melremexParameter.IncludeCostSavings;
            }
            set
            {
                _melremexParameter.IncludeCostSavings = value;
            }
        }
    }
}
