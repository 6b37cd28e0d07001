/*
 * Holds a report's date-range choice, either a count of recent months or explicit start and end
 * dates, plus visibility and enable flags. New instances are seeded from the process-wide
 * DefaultDateRange values, and a successful validation writes the current values back there, so
 * the next parameter created in the same process starts from the last validated range. The copy
 * constructor builds a fresh default instance first, then overwrites it from the source. Label
 * text and start-date visibility depend on each other through the stored label field.
 */
using DevExpress.XtraReports.UI;
using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Infrastructure.Resources;
using System;
using System.Collections.Generic;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class DateRangeParameter: AbstractReportParameter
    {
        private bool _startDateVisible;
        private string _dateRangeLabelText;
        public DateRangeParameter() : base()
        {
            Initialize();
        }
        /// <summary>
        /// Passing null yields a plain default instance. The source's getters are read, so an empty
        /// stored label on the source becomes the fallback text, stored explicitly on the copy.
        /// </summary>
        public DateRangeParameter(DateRangeParameter reportParam) : base()
        {
            Initialize();

            if (reportParam == null)
                return;

            this.BlockTitle = reportParam.BlockTitle;

            // A null group-by option on the source keeps Initialize's option and hidden group-by
            // controls. Otherwise the reference itself is assigned, so both instances share one
            // group-by choice object.
            if (reportParam.DataGroupByOption != null)
            {
                this.DataGroupByOption = reportParam.DataGroupByOption;
                this.DataGroupByControlsVisible = reportParam.DataGroupByControlsVisible;
            }

            this.DateRangeLabelText = reportParam.DateRangeLabelText;
            // Only the selected value is copied, into the SingleChoice created by Initialize,
            // rather than assigning the source's SingleChoice reference.
            this.DateRangeParameterOption.Value = reportParam.DateRangeParameterOption.Value;

            // Only keys already present, one per enum value, are taken; any other key in the
            // source is ignored.
            foreach (var option in reportParam.enabledOptions)
            {
                if (this.enabledOptions.ContainsKey(option.Key))
                    this.enabledOptions[option.Key] = option.Value;
            }

            this.EndDate = reportParam.EndDate;
            this.EndMonth = reportParam.EndMonth;
            this.EndYear = reportParam.EndYear;
            this.IsReadOnly = reportParam.IsReadOnly;
            this.MonthCount = reportParam.MonthCount;
            this.MonthCountEnabled = reportParam.MonthCountEnabled;
            this.Name = reportParam.Name;
            this.ReportingMonthControlsVisible = reportParam.ReportingMonthControlsVisible;
            this.StartDate = reportParam.StartDate;
            this.StartDateEnabled = reportParam.StartDateEnabled;
            this.StartDateVisible = reportParam.StartDateVisible;
            this.StartMonth = reportParam.StartMonth;
            this.StartYear = reportParam.StartYear;
        }
        /// <summary>
        /// Sets Name, creates both choice objects, pulls the seven date fields from
        /// DefaultDateRange and enables every DateRangeParameterOption value before the flags and
        /// texts are set.
        /// </summary>
        private void Initialize()
        {
            this.Name = "DateRangeParameter";

            this.DateRangeParameterOption = SingleChoice<DateRangeParameterOption>.FromEnum();

            LoadDefaults();

            enabledOptions = new Dictionary<DateRangeParameterOption, bool>();
            foreach (DateRangeParameterOption option in Enum.GetValues(typeof(DateRangeParameterOption)))
            {
                enabledOptions.Add(option, true);
            }

            this.DataGroupByOption = SingleChoice<DataGroupBy>.FromEnum();
            
            this.DataGroupByControlsVisible = false;
            this.MonthCountEnabled = true;
            this.StartDateEnabled = true;
            this.StartDateVisible = true;
            this.ReportingMonthControlsVisible = false;
            this.DateRangeLabelText = Strings.BillsFor;
            this.BlockTitle = Strings.DateRangeOptionsTitle;
        }

        public SingleChoice<DateRangeParameterOption> DateRangeParameterOption { get; set; }
        public SingleChoice<DataGroupBy> DataGroupByOption { get; set; }
        public bool DataGroupByControlsVisible { get; set; }

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int MonthCount { get; set; }
        public int StartMonth { get; set; }
        public int StartYear { get; set; }
        public int EndMonth { get; set; }
        public int EndYear { get; set; }
        public Dictionary<DateRangeParameterOption, bool> enabledOptions { get; set; }

        public bool MonthCountEnabled { get; set; }
        public bool StartDateEnabled { get; set; }
        /// <summary>
        /// While the stored label is null or empty this reads true whatever was set; it reads the
        /// field directly, which keeps it from recursing through DateRangeLabelText.
        /// </summary>
        public bool StartDateVisible
        {
            get
            {
                if (String.IsNullOrEmpty(_dateRangeLabelText))
                    return true;
                return _startDateVisible;
            }
            set
            {
                _startDateVisible = value;
            }
        }

        /// <summary>
        /// A null or empty stored label is never returned; the getter substitutes
        /// DefaultRangeLabelText, chosen from StartDateVisible.
        /// </summary>
        public string DateRangeLabelText {
            get
            {
                if (String.IsNullOrEmpty(_dateRangeLabelText))
                    return DefaultRangeLabelText();

                return _dateRangeLabelText;
            }
            set
            {
                _dateRangeLabelText = value;
            }
        }
        public bool ReportingMonthControlsVisible { get; set; }
        public string BlockTitle { get; set; }

        private string DefaultRangeLabelText()
        {
            if (!this.StartDateVisible)
            {
                return Strings.YearEnding;
            }

            return Strings.BillsFor;
        }

        /// <summary>
        /// Checks only the fields the selected option uses and calls SaveDefaults only on success,
        /// so a failed check leaves the shared defaults untouched.
        /// </summary>
        public override bool ValidateParameters(out string errorMessage)
        {
            if (this.DateRangeParameterOption == null)
            {
                errorMessage = this.Name + ": Empty Parameters";
                return false;
            }

            switch (this.DateRangeParameterOption.Value)
            {
                case Data.Model.DateRangeParameterOption.LastMonths:
                    // Accepted range is 1 to 120 inclusive; 0 or 121 fails.
                    if (this.MonthCount < 1 || this.MonthCount > 120)
                    {
                        errorMessage = this.Name + ": Invalid MonthCount value.";
                        return false;
                    }
                    break;
                // Monthly grouping counts only while DataGroupByControlsVisible is true; the &&
                // short-circuits, so the group-by option is not read otherwise.
                case Data.Model.DateRangeParameterOption.StartEndDates:
                    //Always verify dates unless grouping by Month for a time span of greater than 10 years
                    bool groupingByMonth = this.DataGroupByControlsVisible
                                           && this.DataGroupByOption.Value == Data.Model.DataGroupBy.Monthly;

                    // Equal dates pass; a span of 3,656 days fails unless grouping by month, while
                    // 3,655 days passes.
                    if (this.StartDate > this.EndDate)
                    {
                        errorMessage = this.Name + ": Invalid Start/End Dates";
                        return false;
                    }
                    else if (!groupingByMonth && (this.EndDate - this.StartDate).TotalDays > 3655)
                    {
                        errorMessage = this.Name + ": Invalid Start/End Dates";
                        return false;
                    }
                    break;
                default:
                    break;
            }

            SaveDefaults();
            errorMessage = "";
            return true;
        }

        /// <summary>
        /// Writes the seven date fields to the shared statics and sets DefaultChanged; flags, label
        /// and options are not saved.
        /// </summary>
        public void SaveDefaults()
        {
            DefaultDateRange.StartDate = this.StartDate;
            DefaultDateRange.EndDate = this.EndDate;
            DefaultDateRange.MonthCount = this.MonthCount;
            DefaultDateRange.StartMonth = this.StartMonth;
            DefaultDateRange.StartYear = this.StartYear;
            DefaultDateRange.EndMonth = this.EndMonth;
            DefaultDateRange.EndYear = this.EndYear;

            DefaultDateRange.DefaultChanged = true;
        }

        /// <summary>
        /// Reads the same seven fields SaveDefaults writes, leaving DefaultChanged as it is.
        /// </summary>
        public void LoadDefaults()
        {
            this.StartDate = DefaultDateRange.StartDate;
            this.EndDate = DefaultDateRange.EndDate;
            this.MonthCount = DefaultDateRange.MonthCount;
            this.StartMonth = DefaultDateRange.StartMonth;
            this.StartYear = DefaultDateRange.StartYear;
            this.EndMonth = DefaultDateRange.EndMonth;
            this.EndYear = DefaultDateRange.EndYear;
        }

        
    }

    /// <summary>
    /// Static initializers run once, on first use of the type, so the current time is fixed then:
    /// start of that year to that day, 12 months, start month 1, end month and year as at that
    /// moment.
    /// </summary>
    public static class DefaultDateRange
    {
        public static DateTime StartDate { get; set; } = new DateTime(DateTime.Now.Year, 1, 1);
        public static DateTime EndDate { get; set; } = DateTime.Now.Date;
        public static int MonthCount { get; set; } = 12;
        public static int StartMonth { get; set; } = 1;
        public static int StartYear { get; set; } = DateTime.Now.Year;
        public static int EndMonth { get; set; } = DateTime.Now.Month;
        public static int EndYear { get; set; } = DateTime.Now.Year;
        public static bool DefaultChanged { get; set; } = false;
    }
}
