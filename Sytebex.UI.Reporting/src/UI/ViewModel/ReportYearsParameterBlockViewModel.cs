/*
 * Exposes a report's year selection and data grouping for editing, backed by a shared
 * ReportYearsParameter. The constructor fetches project settings and the list of available years
 * once from the reporting service. Selected years and the grouping option are stored straight in
 * the parameter. Changing the checked years raises SelectedReportYearsChangedEvent with the new
 * count, and changing the grouping raises DataGoupByChangedEvent only when the value really
 * differs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Services;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class ReportYearsParameterBlockViewModel
    {
        public delegate void SelectedReportYearsChanged(int selectedYearsCount);
        public delegate void DataGoupByChanged(DataGroupBy dataGroupBy);
        private readonly ReportYearsParameter _reportYearsParameter;
        private readonly IReportingServices _newAppReportingServices;
        private readonly ProjectSettings _projectSettings;

        public event SelectedReportYearsChanged SelectedReportYearsChangedEvent;
        public event DataGoupByChanged DataGoupByChangedEvent;

        public ReportYearsParameterBlockViewModel(IReportingServices newAppReportingServices, ReportYearsParameter reportYearsParameter)
        {
            _reportYearsParameter = reportYearsParameter;
            _newAppReportingServices = newAppReportingServices;
            // Both service calls run once per instance; the month properties read this stored
            // settings object rather than asking the service again.
            _projectSettings = newAppReportingServices.GetProjectSettings();
            AvailableReportYears = newAppReportingServices.GetAvailableReportingYears();
            IsGroupByControlsVisible = _reportYearsParameter.DataGroupByControlsVisible;
            DataGroupByList = _reportYearsParameter.DataGroupByOption.List;
        }

        public List<int> SelectedReportYears 
        { 
            get { return _reportYearsParameter.ReportYears; }
            set { _reportYearsParameter.ReportYears = value; }
        }

        public IList<int> AvailableReportYears
        {
            get;
            set;
        }

        public bool DifferencePercentageParameterEnabled
        {
            get;
            set;
        }


        public ICollection CheckedIndices
        {
            get
            {
                return SelectedReportYears;
            }
            // Takes positions into AvailableReportYears and rebuilds the selected list in place;
            // with available [a, b, c], indices 0 and 2 give [a, c]. The event fires after the
            // list is complete and carries its count.
            set
            {
                SelectedReportYears.Clear();

                foreach (int selectedIndex in value)
                {
                    SelectedReportYears.Add(AvailableReportYears[selectedIndex]);
                }

                //raise SelectedReportYearsChanged event if it's handled
                if (SelectedReportYearsChangedEvent != null)
                {
                    SelectedReportYearsChangedEvent(SelectedReportYears.Count);
                }

            }
        }

        public Int32 ReportStartingMonth
        {
            get { return _projectSettings.StartingMonth; }
        }

        public Int32 ReportEndingMonth
        {
            // The ending month is the month before the starting month, wrapping at the year
            // boundary: start 4 gives 3, and start 1 gives 12.
            get { return _projectSettings.StartingMonth != 1 ? _projectSettings.StartingMonth - 1 : 12; }
        }

        public Boolean SingleSelectionMode
        {
            get { return _reportYearsParameter.SingleSelectionMode; }
        }

        public bool IsGroupByControlsVisible { get; private set; }

        public IList<DataGroupBy> DataGroupByList { get; private set; }

        /// <summary>
        /// Exposes the enum as an int. The new value is always stored, but the event fires only
        /// when it differs from the old one.
        /// </summary>
        public Int32 DataGoupBy
        {

            get { return (Int32)_reportYearsParameter.DataGroupByOption.Value; }
            set
            {
                var groupBy = (DataGroupBy)value;
                bool valueChanged = _reportYearsParameter.DataGroupByOption.Value != groupBy;

                _reportYearsParameter.DataGroupByOption.Value = groupBy;

                if (valueChanged && DataGoupByChangedEvent != null)
                    DataGoupByChangedEvent(groupBy);
            }
        }
    }
}
