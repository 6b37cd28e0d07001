/*
 * Report parameter that holds the report's sort order. SetDefaults, called from the constructor,
 * sets it to follow the tree structure. Validation always passes, so any sort order value is
 * accepted.
 */
using System;

using Sytebex.Data.Model.Enums;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class SortOrderReportParameter : AbstractReportParameter
    {
        #region Constructors

        public SortOrderReportParameter()
        {
            Name = "SortOrderReportParameter";
            SetDefaults();
        }

        #endregion

        #region Public Properties

        public ReportSortOrder ReportSortOrder { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Calling this again restores tree-structure order after a caller has changed it.
        /// </summary>
        public void SetDefaults()
        {
            ReportSortOrder = ReportSortOrder.AsInTreeStructure;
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
