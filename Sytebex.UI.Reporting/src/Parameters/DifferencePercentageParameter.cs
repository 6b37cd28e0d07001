/*
 * Report parameter with two independent flags, one for an absolute difference and one for a
 * percentage difference. Both start false, because the constructor sets only Name.
 */
using System;

using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class DifferencePercentageParameter : AbstractReportParameter
    {
        #region Constructors

        public DifferencePercentageParameter()
        {
            Name = "DifferencePercentageParameter";
        }

        #endregion

        #region Public Methods

        public bool IsDifferenceSelected { get; set; }
        public bool IsPercentageDifferenceSelected { get; set; }

        #endregion
    }
}
