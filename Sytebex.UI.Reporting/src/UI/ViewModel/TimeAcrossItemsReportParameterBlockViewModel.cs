/*
 * Exposes the options of a time-across-items report parameter for data binding. Each option
 * property reads from and writes straight to the wrapped TimeAcrossItemsReportParameter, so that
 * object holds the only copy of the values. The two _Enabled flags are plain auto-properties kept
 * in this view model alone and never touch the parameter.
 */
namespace Sytebex.UI.Reporting.UI.ViewModel
{
    using DevExpress.XtraCharts;
    using Sytebex.Data.Model.Enums;
    using Sytebex.Data.Reporting.Services;
    using Sytebex.UI.Reporting.Parameters;
    using Sytebex.UI.Reporting.UI.View;

    /// <summary>
    /// The option values live in TimeAcrossItemsReportParameter, while the _Enabled flags live only
    /// in this view model.
    /// </summary>
    public class TimeAcrossItemsReportParameterBlockViewModel
    {
        /// <summary>
        /// Holds the reference the constructor receives, so edits made here change the caller's
        /// parameter object. A null argument makes the first option property access throw a
        /// NullReferenceException.
        /// </summary>
        public TimeAcrossItemsReportParameter _timeAcrossItemsReportParameter;
        public UserControlTimeAcrossItemsReportParameterBlock parent;

        public TimeAcrossItemsReportParameterBlockViewModel(TimeAcrossItemsReportParameter reportParam)
        {
            _timeAcrossItemsReportParameter = reportParam;
            // Both cyrirelontrols start enabled; this class never changes the flags afterwards.
            this.OneGraphPerYear_Enabled = true;
            this.AddTotals_Enabled = true;
        }

        /// <summary>
        /// Reads and writes pass through with no check against OneGraphPerYear_Enabled, so a set
        /// while the flag is false still changes the parameter.
        /// </summary>
        public bool OneGraphPerYear
        {
            get
            {
                return _timeAcrossItemsReportParameter.OneGraphPerYear;
            }
            set
            {
                _timeAcrossItemsReportParameter.OneGraphPerYear = value;
            }
        }

        /// <summary>
        /// Only enables or disables the OneGraphPerYear control; the stored value is kept as it is
        /// while disabled.
        /// </summary>
        public bool OneGraphPerYear_Enabled { get; set; }

        /// <summary>
        /// This and the remaining option properties follow the same pass-through pattern, with no
        /// validation and no effect on the other options.
        /// </summary>
        public bool PageBreakForEachNewYear
        {
            get
            {
                return _timeAcrossItemsReportParameter.PageBreakForEachNewYear;
            }
            set
            {
                _timeAcrossItemsReportParameter.PageBreakForEachNewYear = value;
            }
        }

        public bool DontDisplayGraphs
        {
            get
            {
                return _timeAcrossItemsReportParameter.DontDisplayGraphs;
            }
            set
            {
                _timeAcrossItemsReportParameter.DontDisplayGraphs = value;
            }
        }

        public bool MarkHighAndLowValues
        {
            get
            {
                return _timeAcrossItemsReportParameter.MarkHighAndLowValues;
            }
            set
            {
                _timeAcrossItemsReportParameter.MarkHighAndLowValues = value;
            }
        }

        public bool AddTotals
        {
            get
            {
                return _timeAcrossItemsReportParameter.AddTotals;
            }
            set
            {
                _timeAcrossItemsReportParameter.AddTotals = value;
            }
        }

        /// <summary>
        /// Like OneGraphPerYear_Enabled, this flag affects only the control, and AddTotals can
        /// still be set through its own property while it is false.
        /// </summary>
        public bool AddTotals_Enabled { get; set; }
    }
}
