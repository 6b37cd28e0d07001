/*
 * Declares an empty view model whose constructor does nothing.
 */
namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class ReportParametersViewModel
    {
        public ReportParametersViewModel()
        {
        }
    }
}
