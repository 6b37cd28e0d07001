/*
 * Report parameter with three flags that choose which savings a simple savings report includes:
 * unit, kW and cost. The constructor calls SetDefaults, which turns all three on.
 * ValidateParameters accepts any combination, including all three off.
 */
using System;

using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class SimpleSavingsReportParameter : AbstractReportParameter
    {
        #region Constructors

        public SimpleSavingsReportParameter()
        {
            Name = "SimpleSavingsReportParameter";
            SetDefaults();
        }

        #endregion

        #region Variables

        public bool IncludeUnitSavings;
        public bool IncludeKWSavings;
        public bool IncludeCostSavings;

        #endregion      

        #region Methods

        /// <summary>
        /// Sets all three flags back to true and can be called again after edits.
        /// </summary>
        public void SetDefaults()
        {
            IncludeUnitSavings = true;
            IncludeKWSavings = true;
            IncludeCostSavings = true;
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
