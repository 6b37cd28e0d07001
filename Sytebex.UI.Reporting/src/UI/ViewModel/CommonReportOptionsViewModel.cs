/*
 * Binds general report options. The start page number goes straight through to
 * CommonReportOptionsParameter.
 */
namespace Sytebex.UI.Reporting.UI.ViewModel
{
    using Sytebex.UI.Reporting.Parameters;

    public class CommonReportOptionsViewModel
    {
        private readonly CommonReportOptionsParameter _commonReportOptionsParameter;

        public CommonReportOptionsViewModel(CommonReportOptionsParameter commonReportOptionsParam)
        {
            _commonReportOptionsParameter = commonReportOptionsParam;
        }

        public int ReportStartPageNumber
        {
            get { return _commonReportOptionsParameter.ReportStartPageNumber; }
            set { _commonReportOptionsParameter.ReportStartPageNumber = value; }
        }

        /// <summary>
        /// SaveReportSettings and ReportSettingsName live only in this view model, and nothing here
        /// writes them to the parameter.
        /// </summary>
        public bool SaveReportSettings { get; set; }

        public string ReportSettingsName { get; set; }
    }
}
