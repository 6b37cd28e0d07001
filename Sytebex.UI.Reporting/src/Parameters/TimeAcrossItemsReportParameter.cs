/*
 * Report parameter with five display flags for a time-across-items report, set by SetDefaults in
 * the constructor. The defaults are one graph and one page break per year, graphs shown, no
 * high/low marking, and totals on.
 */
using System;

using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class TimeAcrossItemsReportParameter : AbstractReportParameter
    {
        #region Constructors

        public TimeAcrossItemsReportParameter()
        {
            Name = "TimeAcrossItemsReportParameter";
            SetDefaults();
        }

        #endregion

        #region Variables

        public bool OneGraphPerYear;        
        public bool PageBreakForEachNewYear;
        /// <summary>
        /// A negative flag: true hides the graphs, so the default of false shows them.
        /// </summary>
        public bool DontDisplayGraphs;
        public bool MarkHighAndLowValues;
        public bool AddTotals;

        #endregion      

        #region Methods

        public void SetDefaults()
        {
            OneGraphPerYear = true;
            PageBreakForEachNewYear = true;
            DontDisplayGraphs = false;
            MarkHighAndLowValues = false;
            AddTotals = true;
        }

        #endregion
    }
}
