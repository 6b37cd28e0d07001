/*
 * Report parameter holding a scenario choice plus settings for up to two named targets. The radio
 * group flag can only be set through the constructor, because its setter is private, and it
 * defaults to false.
 */
using System;
using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class ScenarioParameter : AbstractReportParameter
    {
        #region Constructors

        public ScenarioParameter(bool useRadioGroupControl = false)
        {
            Name = "ScenarioParameter";
            UseRadioGroupControl = useRadioGroupControl;
        }

        #endregion

        #region Properties

        public SingleChoice<ReportScenarioType> ReportScenario { get; set; } 
        public bool UseRadioGroupControl { get; private set; }
        public bool IsMultipleTargetsEnabled { get; set; }
        public string Target1Name { get; set; }
        public string Target2Name { get; set; }

        #endregion
    }
}
