/*
 * Report parameter with a title and four flags that choose which savings figures a guaranteed
 * savings report includes. The constructor calls SetDefaults, so a new instance includes all four.
 * ValidateParameters accepts any combination.
 */
using System;

using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class GuaranteedSavingsReportParameter : AbstractReportParameter
    {
        #region Constructors

        public GuaranteedSavingsReportParameter()
        {
            Name = "GuaranteedSavingsReportParameter";
            SetDefaults();
        }

        #endregion

        #region Variables

		public string ReportTitle;
        public bool IncludeTarget;
        public bool IncludeGuaranteedSavings;
        public bool IncludeActualSavings;
        public bool IncludeOverUnder;

        #endregion      

        #region Methods

        /// <summary>
        /// Can be called again to restore all five fields after a caller has edited them.
        /// </summary>
        public void SetDefaults()
        {
			// Starts as a literal placeholder rather than null or an empty string.
			ReportTitle = "<default>";
            IncludeTarget = true;
            IncludeGuaranteedSavings = true;
            IncludeActualSavings = true;
            IncludeOverUnder = true;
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
