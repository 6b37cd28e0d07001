/*
 * Passes the two difference checkboxes straight through to a DifferencePercentageParameter. The
 * view model keeps no state of its own, so each read and write goes to the parameter.
 */
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class DifferencePercentageParameterBlockViewModel 
    {
        readonly DifferencePercentageParameter _differencePercentageParameter;

        public DifferencePercentageParameterBlockViewModel(DifferencePercentageParameter differencePercentageParam)
        {
            _differencePercentageParameter = differencePercentageParam;
        }

        /// <summary>
        /// The two flags are set independently here, and nothing in this class stops both or
        /// neither from being selected.
        /// </summary>
        public bool IsDifferenceSelected
        {
            get
            {
                return _differencePercentageParameter.IsDifferenceSelected;
            }
            set
            {
                _differencePercentageParameter.IsDifferenceSelected = value;
            }
        }

        public bool IsPercentageDifferenceSelected
        {
            get { return _differencePercentageParameter.IsPercentageDifferenceSelected; }
            set { _differencePercentageParameter.IsPercentageDifferenceSelected = value; }
        }
    }
}
