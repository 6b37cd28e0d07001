/*
 * Exposes the report's sort order for binding. Reading or setting ReportSortOrder goes directly to
 * the SortOrderReportParameter passed in, which holds the value.
 */
namespace Sytebex.UI.Reporting.UI.ViewModel
{
    using Sytebex.Data.Model.Enums;        
    using Sytebex.UI.Reporting.Parameters;

    public class SortOrderParameterViewModel
    {
        private readonly SortOrderReportParameter _sortOrderReportParameter;
                
        public SortOrderParameterViewModel(SortOrderReportParameter sortOrderReportParameter)
        {
            _sortOrderReportParameter = sortOrderReportParameter;
        }

        /// <summary>
        /// The property shares its name with its enum type, and any value is passed on without
        /// validation.
        /// </summary>
        public ReportSortOrder ReportSortOrder
        {
            get
            {
                return _sortOrderReportParameter.ReportSortOrder;
            }
            set
            {
                _sortOrderReportParameter.ReportSortOrder = value;
            }
        }
    }
}
