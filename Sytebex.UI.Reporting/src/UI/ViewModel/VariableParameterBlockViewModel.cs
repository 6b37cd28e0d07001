/*
 * Lets a report's variable be picked from the parameter's option list, storing the choice in the
 * shared VariableParameter and raising SelectedVariableChangedEvent only when the choice changes.
 */
using System.Collections.Generic;
using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class VariableParameterBlockViewModel
    {
        public delegate void SelectedVariableChanged(ReportVariableOption selectedVariable);

        private readonly VariableParameter _variableParameter;

        public event SelectedVariableChanged SelectedVariableChangedEvent;

        public VariableParameterBlockViewModel(VariableParameter variableParam)
        {
            _variableParameter = variableParam;
            SourceList = _variableParameter.ReportVariable.List;
        }

        public UnitSystem UnitSystem
        {
            get { return _variableParameter.UnitSystem; }
        }

        public IList<ReportVariableOption> SourceList { get; set; }

        /// <summary>
        /// The index addresses SourceList, and the getter gives -1 when the stored variable is not
        /// in it. The setter always stores the entry but notifies only on a real change.
        /// </summary>
        public int SelectedIndex
        {
            get { return SourceList.IndexOf(_variableParameter.ReportVariable.Value); }
            set
            {
                bool valueChanged = _variableParameter.ReportVariable.Value != SourceList[value];

                _variableParameter.ReportVariable.Value = SourceList[value];

                if (valueChanged && SelectedVariableChangedEvent != null)
                    SelectedVariableChangedEvent(SourceList[value]);
            }
        }
    }
}
