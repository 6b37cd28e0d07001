/*
 * Binds the single AlwaysDisplayDemandRows flag to the MeterDetailsReportParameter passed in.
 * Reads and writes go straight to that parameter, which holds the value.
 */
using Sytebex.UI.Reporting.Parameters;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class MeterDetailsReportParametersViewModel
    {
        /// <summary>
        /// Public field that the property below reads and writes through.
        /// </summary>
        public MeterDetailsReportParameter _melremexParameter;


        public MeterDetailsReportParametersViewModel(MeterDetailsReportParameter melremexParam)
        {
            _melremexParameter = melremexParam;
        }

        public bool AlwaysDisplayDemandRows
        {
            get
            {
                return _melremexParameter.AlwaysDisplayDemandRows;
            }
            set
            {
                _melremexParameter.AlwaysDisplayDemandRows = value;
            }
        }
    }
}
