/*
 * Hands the diagnostics parameter to the view through a public field so the view can bind to it
 * directly; this class has no other logic.
 */
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class DiagnosticsOptionsParameterBlockViewModel
    {
        public DiagnosticsParameter DiagnosticsParameter;
        public DiagnosticsOptionsParameterBlockViewModel(DiagnosticsParameter diagnosticsParam)
        {
            DiagnosticsParameter = diagnosticsParam;
        }
    }
}
