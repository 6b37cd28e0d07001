/*
 * Report parameter with one flag that decides whether demand rows are always shown. SetDefaults
 * turns the flag off when the object is constructed, and validation always passes.
 */
using System;

using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class MeterDetailsReportParameter : AbstractReportParameter
    {
        public bool AlwaysDisplayDemandRows;

        public MeterDetailsReportParameter()
        {
            Name = "MeterDetailsReportParameter";
            SetDefaults();
        }

        public void SetDefaults()
        {
            AlwaysDisplayDemandRows = false;
        }


        #region IReportFilterParameter Members

        public override bool ValidateParameters(out string errorMessage)
        {
            errorMessage = "";
            return true;
        }

        #endregion
    }
}
