/*
 * Exposes a DateRangeParameter to the date block's view. The selected option position sets which
 * controls are enabled. Year and month setters keep the start at or before the end by clamping the
 * other side, with the isUpdating flag stopping the setters from calling each other in a loop.
 * Month indexes are zero-based mirrors of the one-based months, and DataGoupBy raises an event
 * whenever the grouping really changes.
 */
using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using System;
using System.Collections.Generic;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class DateRangeParameterBlockViewModel
    {
        readonly DateRangeParameter _dateRangeParam;
        
        /// <summary>
        /// Each validator assigns the opposite month and year properties, whose setters call the
        /// other validator. This flag makes that nested call return at once.
        /// </summary>
        bool isUpdating;

        /// <summary>
        /// These indexes start at 0 and follow the parameter only after a month or index setter
        /// runs; the constructor does not set them.
        /// </summary>
        int _startMonthIndex, _endMonthIndex;

        public delegate void DataGoupByChanged(DataGroupBy dataGroupBy);

        public event DataGoupByChanged DataGoupByChangedEvent;

        public DateRangeParameterBlockViewModel(DateRangeParameter dateRangeParam)
        {
            _dateRangeParam = dateRangeParam;

            IsLastMonthsControlEnabled = false;
            IsDateControlsEnabled = false;
            IsStartDateControlVisible = dateRangeParam.StartDateVisible;
            IsReportingMonthControlsVisible = dateRangeParam.ReportingMonthControlsVisible;
            DateRangeLabelText = dateRangeParam.DateRangeLabelText;
            SourceList = _dateRangeParam.DateRangeParameterOption.List;
            // Removes ReportingMonth unless both the start date and the reporting-month controls
            // are visible.
            if (!IsStartDateControlVisible || !IsReportingMonthControlsVisible)
                SourceList.Remove(DateRangeParameterOption.ReportingMonth);

            // Assigns through the setter so the enabled flags are computed for the initial option.
            SelectedIndex = SourceList.IndexOf(_dateRangeParam.DateRangeParameterOption.Value);
            IsGroupByControlsVisible = _dateRangeParam.DataGroupByControlsVisible;
            DataGroupByList = _dateRangeParam.DataGroupByOption.List;
            BlockTitle = _dateRangeParam.BlockTitle;
        }

        public int SelectedIndex
        {
            get { return SourceList.IndexOf(_dateRangeParam.DateRangeParameterOption.Value); }
            set
            {
                _dateRangeParam.DateRangeParameterOption.Value = SourceList[value];
                // The flags follow positions in SourceList, not option values: 1 for last months,
                // 2 for explicit dates and 3 for reporting month.
                IsLastMonthsControlEnabled = value == 1 && _dateRangeParam.MonthCountEnabled; //LastMonths
                IsDateControlsEnabled = value == 2;

                IsStartDateControlEnabled = IsDateControlsEnabled && _dateRangeParam.StartDateEnabled;

                IsReportingMonthControlsEnabled = value == 3 && IsStartDateControlVisible && IsReportingMonthControlsVisible; //ReportingMonth
            }
        }

        public DateTime StartDate
        {
            get { return _dateRangeParam.StartDate; }
            set { _dateRangeParam.StartDate = value; }
        }

        public DateTime EndDate
        {
            get { return _dateRangeParam.EndDate; }
            set {
                _dateRangeParam.EndDate = value;
                // With the start date locked, the start is derived from the end. Example: an end
                // in June with MonthCount 11 (stored 12) gives the first day of July one year
                // earlier, a 12-month span.
                if (!IsStartDateControlEnabled)
                    StartDate = new DateTime(value.Year, value.Month, 1).AddMonths(-MonthCount);
            }
        }

        void ValidateStartYearMonth()
        {
            if (isUpdating)
                return;

            isUpdating = true;
            // Turns year and month into a running month count so one comparison covers both.
            // Example: year 5 month 3 gives 51 and year 4 month 11 gives 47, so that start is
            // pulled back to the end.
            int myStartYearMonth = ((StartYear - 1) * 12) + StartMonth;
            int myEndYearMonth = ((EndYear - 1) * 12) + EndMonth;
            if (myStartYearMonth > myEndYearMonth)
            {
                StartMonth = EndMonth;
                StartYear = EndYear;
            }
            isUpdating = false;
        }

        void ValidateEndYearMonth()
        {
            if (isUpdating)
                return;

            isUpdating = true;

            // Called after the start changes, so an end that is now earlier is pushed forward to
            // match the start.
            int myStartYearMonth = ((StartYear - 1) * 12) + StartMonth;
            int myEndYearMonth = ((EndYear - 1) * 12) + EndMonth;
            if (myStartYearMonth > myEndYearMonth)
            {
                EndMonth = StartMonth;
                EndYear = StartYear;
            }

            isUpdating = false;
        }

        public int MonthCount
        {
            // Shows one less than the stored count, and the setter adds it back.
            get { return _dateRangeParam.MonthCount - 1;}
            set { _dateRangeParam.MonthCount = value+1; }
        }

        public int StartMonth
        {
            get { return _dateRangeParam.StartMonth;}
            set
            {
                _dateRangeParam.StartMonth = value;
                _startMonthIndex = value - 1;
                ValidateEndYearMonth();
            }
        }

        public int StartMonthIndex
        {
            get { return _startMonthIndex; }
            set
            {
                _startMonthIndex = value;
                // Writes the one-based month straight to the parameter, without the start/end
                // check that StartMonth runs.
                _dateRangeParam.StartMonth = value + 1;
            }
        }

        public int StartYear
        {
            get { return _dateRangeParam.StartYear;}
            set
            {
                _dateRangeParam.StartYear = value;
                ValidateEndYearMonth();
            }
        }

        public int EndMonth
        {
            get { return _dateRangeParam.EndMonth;}
            set
            {
                _dateRangeParam.EndMonth = value;
                _endMonthIndex = value - 1;
                ValidateStartYearMonth();
            }
        }

        public int EndMonthIndex
        {
            get { return _endMonthIndex; }
            set
            {
                _endMonthIndex = value;
                // Like StartMonthIndex, this skips the ValidateStartYearMonth check that the
                // EndMonth setter runs.
                _dateRangeParam.EndMonth = value + 1;
            }
        }

        public int EndYear
        {
            get { return _dateRangeParam.EndYear;}
            set
            {
                _dateRangeParam.EndYear = value;
                ValidateStartYearMonth();
            }
        }

        public bool IsLastMonthsControlEnabled { get; set; }

        public bool IsDateControlsEnabled { get; set; }

        public bool IsStartDateControlEnabled { get; set; }

        public bool IsStartDateControlVisible { get; set; }

        public bool IsReportingMonthControlsEnabled { get; set; }

        public bool IsReportingMonthControlsVisible { get; private set; }

        public bool IsGroupByControlsVisible { get; private set; }

        public IList<DataGroupBy> DataGroupByList { get; private set; }

        public int DataGoupBy
        {
            // Exposes the DataGroupBy enum as its integer value for the view. The event fires only
            // when the new value differs from the stored one.
            get { return (int)_dateRangeParam.DataGroupByOption.Value; }
            set
            {
                var dataGoupBy = (DataGroupBy)value;
                var dataGroupByChanged = _dateRangeParam.DataGroupByOption.Value != dataGoupBy;
                _dateRangeParam.DataGroupByOption.Value = dataGoupBy;
                if (dataGroupByChanged)
                    if (DataGoupByChangedEvent != null)
                        DataGoupByChangedEvent(dataGoupBy);
            }
        }

        public string DateRangeLabelText { get; set; }

        public string BlockTitle { get; set; }

        public IList<DateRangeParameterOption> SourceList { get; set; }

        public IList<int> YearList { get; set; }

        public bool IsOptionEnabled(DateRangeParameterOption opt)
        {
            return _dateRangeParam.enabledOptions[opt];
        }
    }
}
