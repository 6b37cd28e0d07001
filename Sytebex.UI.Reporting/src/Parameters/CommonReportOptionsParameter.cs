/*
 * Report parameter that holds one integer, the page number a report starts at. The constructor
 * sets only Name, so the page number starts at zero.
 */
using System;

using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;


namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class CommonReportOptionsParameter : AbstractReportParameter
    {
        #region Constructors

        public CommonReportOptionsParameter()
        {
            Name = "CommonReportOptionsParameter";
        }

        #endregion

        #region Properties

        public int ReportStartPageNumber { get; set; }

        #endregion
    }
}
