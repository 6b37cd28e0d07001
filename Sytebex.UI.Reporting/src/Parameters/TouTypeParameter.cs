/*
 * Report parameter that chooses whether consumption and demand are used. The constructor turns
 * both on, and nothing here stops a caller from turning both off.
 */
using System;

using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class TouTypeParameter : AbstractReportParameter
    {
        #region Constructors

        public TouTypeParameter()
        {
            Name = "TouTypeParameter";
            UseConsumption = true;
            UseDemand = true;
        }

        #endregion

        #region Public Properties

        public bool UseConsumption { get; set; }
        public bool UseDemand { get; set; }

        #endregion
    }
}
