/*
 * Holds no flag values of its own, so a change made through the view is seen at once by any other
 * code sharing the same TouTypeParameter.
 */
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    /// <summary>
    /// Forwards the consumption and demand flags straight to the TouTypeParameter.
    /// </summary>
    public class TouTypeOptionsParameterBlockViewModel
    {
        /// <summary>
        /// Public and writable, so assigning another parameter here redirects both flag properties
        /// to it.
        /// </summary>
        public TouTypeParameter _touTypeParameter;
        public TouTypeOptionsParameterBlockViewModel(TouTypeParameter reportParam )
        {
            _touTypeParameter = reportParam;
        }

        public bool UseConsumption
        {
            get { return _touTypeParameter.UseConsumption; }
            set { _touTypeParameter.UseConsumption = value; }
        }

        public bool UseDemand
        {
            get { return _touTypeParameter.UseDemand; }
            set { _touTypeParameter.UseDemand = value; }
        }
    }
}
