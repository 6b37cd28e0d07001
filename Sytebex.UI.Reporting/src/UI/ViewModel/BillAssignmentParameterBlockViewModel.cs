/*
 * Exposes the parameter's NormalizationMethod as a position in its option list, so a list control
 * can bind by index while the value itself stays on the parameter.
 */
namespace Sytebex.UI.Reporting.UI.ViewModel
{        
    using Sytebex.Data.Model;
    using Sytebex.UI.Reporting.Parameters;
    using System.Collections.Generic;

    public class BillAssignmentParameterBlockViewModel 
    {
        private readonly NormalizationMethodParameter _normalizationMethodParameter;

        public BillAssignmentParameterBlockViewModel(NormalizationMethodParameter normalizationMethodParameter)
        {
            _normalizationMethodParameter = normalizationMethodParameter;
            SourceList = _normalizationMethodParameter.NormalizationMethod.List; 
        }

        public int SelectedIndex
        {
            get
            {
                // Returns -1 when the current method is not found in SourceList.
                return SourceList.IndexOf(_normalizationMethodParameter.NormalizationMethod.Value);
            }
            set
            {
                // The index must lie within SourceList, and no range check is made here.
                _normalizationMethodParameter.NormalizationMethod.Value = SourceList[value];
            }
        }

        public IList<NormalizationMethod> SourceList { get; set; }
    }
}
