/*
 * Report parameter that pairs a unit system with a single-choice report variable. The constructor
 * sets only Name, so both keep their default values until a caller assigns them.
 */
using System;

using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class VariableParameter : AbstractReportParameter
    {
        #region Constructors

        public VariableParameter()
        {
            Name = "VariableParameter";
        }

        #endregion

        #region Public Properties

        public UnitSystem UnitSystem { get; set; }

        public SingleChoice<ReportVariableOption> ReportVariable { get; set; } 

        #endregion
    }
}
