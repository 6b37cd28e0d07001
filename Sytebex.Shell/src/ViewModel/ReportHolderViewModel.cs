/*
 * Drives the report holder view: it turns a selection in the reports tree into a report object
 * with its parameter blocks, restores and saves the settings the user stored for a report, and
 * builds the report when asked. EditorChangeTask handles a selection. It picks the report class by
 * its stored name, restores any saved parameter list through a restricted BinaryFormatter, and
 * calls UpdateReportParametersVisibility to create one block view model per parameter together
 * with its visibility and enabled flags. CreateReportTask answers create requests on the
 * messenger: it validates, may save settings, runs GenerateReport under a cancellable loading form
 * and sends the result back on the same channel. SelectedReport, the block view models, resultOk
 * and _errorMessage are shared by these methods, so a selection must set SelectedReport before a
 * create request can succeed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using DevExpress.XtraSplashScreen;
using GalaSoft.MvvmLight;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Properties;
using Sytebex.Shell.View;
using Sytebex.Shell.View.Tools;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using Sytebex.UI.Reporting.UI.ViewModel;

using Sytebex.UI.Reporting.Reports.NormalizedSavingsReport;
using Sytebex.UI.Reporting.Reports.NormalizedSavingsTuningDetails;
using Sytebex.UI.Reporting.Reports.StateOfGarvivikReport;

namespace Sytebex.Shell.ViewModel
{
    /// <summary>
    /// Plain auto-properties here raise no change notification of their own; the methods below
    /// raise grouped names such as "Report", "ReportGroup" or "DifferencePercentageEnabled" once a
    /// batch of properties has been set, and the view refreshes its bindings on those names.
    /// </summary>
    public class ReportHolderViewModel : ObservableObject
    {
        /// <summary>
        /// The owning view; CreateReportTask asks it for the centre of the report viewer so the
        /// loading form can be placed over it.
        /// </summary>
        private readonly ReportHolderView parent;
        /// <summary>
        /// Written by GenerateReport while the loading form runs and read by CreateReportTask
        /// afterwards. GenerateReport resets it to false first, so a cancelled or failed run never
        /// reports success.
        /// </summary>
        private bool resultOk;
        /// <summary>
        /// Filled through out parameters by ValidateReportParameters and ValidateResultData, then
        /// passed on as the error text of the result message, whether the run succeeded or failed.
        /// </summary>
        private string _errorMessage;

        /// <summary>
        /// Subscribes to create-report requests at construction, so this instance answers every
        /// CreateReportRequest message sent on the messenger until it is unregistered.
        /// </summary>
        public ReportHolderViewModel(ReportHolderView _parent)
        {
            this.parent = _parent;

            // NotifyReportResult sends its result messages on this same channel; CreateReportTask
            // only acts on the CreateReportRequest kind, so its own results do not start another
            // run.
            Messages.Request.CreateReportRequest.Register(this, CreateReportTask);
            // False means EditorChangeTask handles tree selections fully; when true it only
            // refreshes scenario lists.
            IgnoreUpdatingTreeMessages = false;
        }

        /// <summary>
        /// Update control visibility for selected report
        /// </summary>
        /// <param name="reportParams"></param>
        private void UpdateReportParametersVisibility(IList<AbstractReportParameter> reportParams)
        {
            // Each flag starts false and is switched on only when a matching parameter is found,
            // so a null or empty list hides every block. The flags are copied to the properties
            // after the loop. isUomControlVisible is never set in the loop, so this method always
            // leaves IsUomControlVisible false.
            bool isBillAssignmentControlVisible = false;
            bool isCostUsageControlVisible = false;
            bool isReportUnitControlVisible = false;

            bool isReferencePeriodControlVisible = false;
            bool isYearEndingDateControlVisible = false;
            bool isDateRangeControlVisible = false;
            bool isDifferencePercentageControlVisible = false;
            bool isLevelControlVisible = false;
            bool isProjectItemControlVisible = false;
            bool isReportYearsControlVisible = false;
            bool isScenarioControlVisible = false;
            bool isScenarioRadioControlVisible = false;
            bool isVariableControlVisible = false;
            bool isDiagnosticsControlVisible = false;
            bool isSignaturesControlVisible = false;
            bool isUomControlVisible = false;
            bool isGuaranteedSavingsReportControlVisible = false;

            bool isSimpleSavingsReportControlVisible = false;
            bool isMeterDetailsReportControlVisible = false;
            bool isSortOrderParameterControlVisible = false;
            bool isTimeAcrossItemsReportControlVisible = false;
            bool isCommonReportOptionsControlVisible = false;
            bool isTouTypesControlVisible = false;

            // Null is passed when a folder rather than a report is selected; the loop is skipped
            // and every block ends up hidden.
            if (reportParams != null)
            {
                foreach (AbstractReportParameter reportParameter in reportParams)
                {
                    if (reportParameter is AggregationLevelParameter)
                    {
                        isLevelControlVisible = true;
                        // Each matched parameter sets its Enabled property from IsReadOnly and
                        // replaces the block view model. Block view models are replaced here but
                        // never cleared, so a property can still hold a block from an earlier
                        // report; the Is...Visible flags are what reflect the current one.
                        this.IsLevelControlEnabled = !reportParameter.IsReadOnly;

                        // A new block view model is built each time a report is selected, and its
                        // change event is wired to a handler on this class. The handler then
                        // raises a named PropertyChanged so the view can react.
                        this.AggregationLevelViewModel = new AggregationLevelParameterBlockViewModel((AggregationLevelParameter)reportParameter);

                        this.AggregationLevelViewModel.SelectedLevelChangedEvent += AggregationLevelViewModel_SelectedLevelChangedEvent;
                    }

                    if (reportParameter is NormalizationMethodParameter)
                    {
                        isBillAssignmentControlVisible = true;
                        this.IsBillAssignmentControlEnabled = !reportParameter.IsReadOnly;
                        this.BillAssignmentViewModel = new BillAssignmentParameterBlockViewModel((NormalizationMethodParameter)reportParameter);
                    }

                    if (reportParameter is CostUsageReportParameter)
                    {
                        isCostUsageControlVisible = true;
                        this.IsCostUsageControlEnabled = !reportParameter.IsReadOnly;
                        this.CostUsageViewModel = new CostUsageParameterBlockViewModel(Globals.CurrentDatabase.ReportingServices, (CostUsageReportParameter)reportParameter);
                        this.CostUsageViewModel.SelectedIndexChangedEvent += CostUsageViewModel_SelectedIndexChangedEvent;
                    }

                    if (reportParameter is ReportUnitReportParameter)
                    {
                        isReportUnitControlVisible = true;
                        this.IsReportUnitControlEnabled = !reportParameter.IsReadOnly;
                        this.ReportUnitViewModel = new ReportUnitParameterBlockViewModel(Globals.CurrentDatabase.ReportingServices, (ReportUnitReportParameter)reportParameter);
                    }

                    if (reportParameter is ReferencePeriodParameter)
                    {
                        isReferencePeriodControlVisible = true;
                        this.IsReferencePeriodControlEnabled = !reportParameter.IsReadOnly;
                        this.ReferencePeriodViewModel = new ReferencePeriodParameterBlockViewModel((ReferencePeriodParameter)reportParameter);
                    }

                    if (reportParameter is YearEndingDateParameter)
                    {
                        isYearEndingDateControlVisible = true;
                        this.IsYearEndingDateControlEnabled = !reportParameter.IsReadOnly;
                        this.YearEndingDateViewModel = new YearEndingDateParameterBlockViewModel((YearEndingDateParameter)reportParameter);
                    }

                    if (reportParameter is DateRangeParameter)
                    {
                        isDateRangeControlVisible = true;
                        this.IsDateRangeControlEnabled = !reportParameter.IsReadOnly;
                        this.DateRangeViewModel = new DateRangeParameterBlockViewModel((DateRangeParameter)reportParameter);

                        this.DateRangeViewModel.DataGoupByChangedEvent += DateRangeParameterViewModel_DataGoupByChangedEvent;
                    }

                    if (reportParameter is DifferencePercentageParameter)
                    {
                        isDifferencePercentageControlVisible = true;
                        this.IsDifferencePercentageControlEnabled = !reportParameter.IsReadOnly;
                        this.DifferencePercentageViewModel = new DifferencePercentageParameterBlockViewModel((DifferencePercentageParameter)reportParameter);
                    }

                    if (reportParameter is ProjectItemParameter)
                    {
                        // Unlike the other blocks, visibility here comes from the parameter
                        // itself, so a report can carry a project item parameter whose control
                        // stays hidden while ProjectItemViewModel is still created for it.
                        isProjectItemControlVisible = (reportParameter as ProjectItemParameter).IsControlVisible;
                        this.IsProjectItemControlEnabled = !reportParameter.IsReadOnly;
                        this.ProjectItemViewModel = new ProjectItemParameterBlockViewModel(Globals.CurrentDatabase.DatabaseServices, (ProjectItemParameter)reportParameter);
                    }

                    if (reportParameter is ReportYearsParameter)
                    {
                        isReportYearsControlVisible = true;
                        this.IsReportYearsControlEnabled = !reportParameter.IsReadOnly;
                        this.ReportYearsViewModel = new ReportYearsParameterBlockViewModel(Globals.CurrentDatabase.ReportingServices, (ReportYearsParameter)reportParameter);
                        this.ReportYearsViewModel.SelectedReportYearsChangedEvent += ReportYearsViewModel_SelectedReportYearsChangedEvent;
                    }

                    if (reportParameter is ScenarioParameter)
                    {
                        // One ScenarioParameter type feeds two different blocks. Only the
                        // drop-down variant (ScenarioViewModel) forwards selection changes; the
                        // radio variant raises no event here.
                        if ((reportParameter as ScenarioParameter).UseRadioGroupControl)
                        {
                            isScenarioRadioControlVisible = true;
                            this.IsScenarioRadioControlEnabled = !reportParameter.IsReadOnly;

                            this.ScenarioRadioViewModel = new ScenarioParameterBlockViewModel((ScenarioParameter)reportParameter);
                        }
                        else
                        {
                            isScenarioControlVisible = true;
                            this.IsScenarioControlEnabled = !reportParameter.IsReadOnly;
                            this.ScenarioViewModel = new ScenarioParameterBlockViewModel((ScenarioParameter)reportParameter);

                            this.ScenarioViewModel.SelectedScenarioChangedEvent += ScenarioViewModel_SelectedScenarioChangedEvent;
                        }
                    }

                    if (reportParameter is VariableParameter)
                    {
                        isVariableControlVisible = true;
                        this.IsVariableControlEnabled = !reportParameter.IsReadOnly;
                        this.VariableViewModel = new VariableParameterBlockViewModel((VariableParameter)reportParameter);

                        this.VariableViewModel.SelectedVariableChangedEvent += VariableViewModel_SelectedVariableChangedEvent;
                    }

                    if (reportParameter is DiagnosticsParameter)
                    {
                        isDiagnosticsControlVisible = true;
                        this.IsDiagnosticsControlEnabled = !reportParameter.IsReadOnly;
                        this.DiagnosticsViewModel = new DiagnosticsOptionsParameterBlockViewModel((DiagnosticsParameter)reportParameter);
                    }

                    if (reportParameter is SignaturesParameter)
                    {
                        isSignaturesControlVisible = true;
                        this.IsSignaturesControlEnabled = !reportParameter.IsReadOnly;
                        this.SignaturesViewModel = new SignaturesOptionsParameterBlockViewModel((SignaturesParameter)reportParameter);
                    }

                    if (reportParameter is GuaranteedSavingsReportParameter)
                    {
                        isGuaranteedSavingsReportControlVisible = true;
                        this.IsGuaranteedSavingsReportControlEnabled = !reportParameter.IsReadOnly;
                        this.GuaranteedSavingsReportViewModel = new GuaranteedSavingsReportParameterBlockViewModel((GuaranteedSavingsReportParameter)reportParameter);
                    }

                    if (reportParameter is SimpleSavingsReportParameter)
                    {
                        isSimpleSavingsReportControlVisible = true;
                        this.IsSimpleSavingsReportControlEnabled = !reportParameter.IsReadOnly;
                        this.SimpleSavingsReportViewModel = new SimpleSavingsReportParametersViewModel((SimpleSavingsReportParameter)reportParameter);
                    }

                    if (reportParameter is MeterDetailsReportParameter)
                    {
                        isMeterDetailsReportControlVisible = true;
                        this.IsMeterDetailsReportControlEnabled = !reportParameter.IsReadOnly;
                        this.MeterDetailReportParametersViewModel = new MeterDetailsReportParametersViewModel((MeterDetailsReportParameter)reportParameter);
                    }

                    if (reportParameter is SortOrderReportParameter)
                    {
                        isSortOrderParameterControlVisible = true;
                        // Sort order has no Enabled property, so IsReadOnly is not consulted for
                        // this block.
                        this.SortOrderParameterViewModel = new SortOrderParameterViewModel((SortOrderReportParameter)reportParameter);
                    }

                    if (reportParameter is TimeAcrossItemsReportParameter)
                    {
                        isTimeAcrossItemsReportControlVisible = true;
                        this.IsTimeAcrossItemsReportControlEnabled = !reportParameter.IsReadOnly;
                        this.TimeAcrossItemsReportViewModel = new TimeAcrossItemsReportParameterBlockViewModel((TimeAcrossItemsReportParameter)reportParameter);
                    }

                    if (reportParameter is CommonReportOptionsParameter)
                    {
                        isCommonReportOptionsControlVisible = true;
                        IsCommonReportOptionsControlEnabled = !reportParameter.IsReadOnly;
                        CommonReportOptionsControlViewModel = new CommonReportOptionsViewModel((CommonReportOptionsParameter)reportParameter);
                    }

                    if(reportParameter is TouTypeParameter)
                    {
                        isTouTypesControlVisible = true;
                        IsTouTypesControlEnabled = !reportParameter.IsReadOnly;
                        TouTypeOptionsControlViewModel = new TouTypeOptionsParameterBlockViewModel((TouTypeParameter)reportParameter);
                    }

                }
            }

            // Flags are assigned in one pass after the loop so that properties of blocks absent
            // from the new report are set back to false rather than keeping the previous report's
            // values.
            this.IsBillAssignmentControlVisible = isBillAssignmentControlVisible;
            this.IsCostUsageControlVisible = isCostUsageControlVisible;
            this.IsReportUnitControlVisible = isReportUnitControlVisible;
            this.IsReferencePeriodControlVisible = isReferencePeriodControlVisible;
            this.IsYearEndingDateControlVisible = isYearEndingDateControlVisible;
            this.IsDateRangeControlVisible = isDateRangeControlVisible;
            this.IsDifferencePercentageControlVisible = isDifferencePercentageControlVisible;
            this.IsLevelControlVisible = isLevelControlVisible;
            this.IsProjectItemControlVisible = isProjectItemControlVisible;
            this.IsReportYearsControlVisible = isReportYearsControlVisible;
            this.IsScenarioControlVisible = isScenarioControlVisible;
            this.IsScenarioRadioControlVisible = isScenarioRadioControlVisible;
            this.IsVariableControlVisible = isVariableControlVisible;
            this.IsDiagnosticsControlVisible = isDiagnosticsControlVisible;
            this.IsSignaturesControlVisible = isSignaturesControlVisible;
            // Always false here (see the local above), which also resets any value set for this
            // property before the method ran.
            this.IsUomControlVisible = isUomControlVisible;
            this.IsGuaranteedSavingsReportControlVisible = isGuaranteedSavingsReportControlVisible;
            this.IsSimpleSavingsReportControlVisible = isSimpleSavingsReportControlVisible;
            this.IsMeterDetailsReportControlVisible = isMeterDetailsReportControlVisible;
            this.IsSortOrderParameterControlVisible = isSortOrderParameterControlVisible;
            this.IsTimeAcrossItemsReportControlVisible = isTimeAcrossItemsReportControlVisible;
            this.IsCommonReportOptionsControlVisible = isCommonReportOptionsControlVisible;
            this.IsTouTypesControlVisible = isTouTypesControlVisible;

            // When the aggregation level block is shown and editable, it owns the report level.
            // The project item block's own level selector is turned off and its level is seeded
            // from the aggregation block, so the two controls cannot disagree.
            if (IsLevelControlVisible && IsLevelControlEnabled && ProjectItemViewModel != null)
            {
                // not both can be enabled
                this.ProjectItemViewModel.LevelSelectorEnabled = false;
                if (AggregationLevelViewModel != null)
                {
                    this.ProjectItemViewModel.ReportLevel = this.AggregationLevelViewModel.SelectedLevel;
                }
            }
        }

        /// <summary>
        /// Forwards a scenario change to the view under the name "SelectedScenarioChanged"; the
        /// selected value itself is not used here. Nothing is raised when no handler is attached.
        /// </summary>
        void ScenarioViewModel_SelectedScenarioChangedEvent(ReportScenarioType selectedScenario)
        {
            if (PropertyChangedHandler != null)
            {
                PropertyChangedHandler(this, new PropertyChangedEventArgs("SelectedScenarioChanged"));
            }
        }

        void CostUsageViewModel_SelectedIndexChangedEvent(int selectedIndex)
        {
            if (this.PropertyChangedHandler != null)
            {
                this.PropertyChangedHandler(this, new PropertyChangedEventArgs("SelectedCostUsageChanged"));
            }
        }

        void VariableViewModel_SelectedVariableChangedEvent(ReportVariableOption selectedVariable)
        {
            if (this.PropertyChangedHandler != null)
            {
                this.PropertyChangedHandler(this, new PropertyChangedEventArgs("SelectedVariableChanged"));
            }
        }

        /// <summary>
        /// Keeps the project item block's level in step with the aggregation level. The sync and
        /// the "SelectedReportLevelChanged" notice both sit inside the handler check, so neither
        /// happens when no PropertyChanged subscriber exists.
        /// </summary>
        void AggregationLevelViewModel_SelectedLevelChangedEvent(Level selectedLevel)
        {
            if (this.PropertyChangedHandler != null)
            {
                if (this.ProjectItemViewModel != null)
                {
                    // Mirrors the start-up sync done at the end of
                    // UpdateReportParametersVisibility for later level changes.
                    this.ProjectItemViewModel.ReportLevel = selectedLevel;
                }
                this.PropertyChangedHandler(this, new PropertyChangedEventArgs("SelectedReportLevelChanged"));
            }
        }

        /// <summary>
        /// A change of grouping in the date range block switches the per-year graph and totals
        /// options of the time-across-items block on or off before "DataGoupByChanged" is raised.
        /// </summary>
        void DateRangeParameterViewModel_DataGoupByChangedEvent(DataGroupBy dataGroupBy)
        {
            if (this.PropertyChangedHandler != null)
            {
                if (this.TimeAcrossItemsReportViewModel != null)
                {
                    // Yearly grouping turns both options off and locks them; any other grouping
                    // turns them on and unlocks them. For example, switching from Monthly to
                    // Yearly sets OneGraphPerYear, AddTotals and both _Enabled flags to false.
                    bool includeOrExclude = (dataGroupBy != DataGroupBy.Yearly);
                    this.TimeAcrossItemsReportViewModel.OneGraphPerYear = includeOrExclude;
                    this.TimeAcrossItemsReportViewModel.OneGraphPerYear_Enabled = includeOrExclude;
                    this.TimeAcrossItemsReportViewModel.AddTotals = includeOrExclude;
                    this.TimeAcrossItemsReportViewModel.AddTotals_Enabled = includeOrExclude;

                    // If the time across items report is open, then refresh it.
                    this.TimeAcrossItemsReportViewModel.parent?.RefreshControls();

                }
                this.PropertyChangedHandler(this, new PropertyChangedEventArgs("DataGoupByChanged"));
            }
        }

        /// <summary>
        /// Difference and percent-difference compare exactly two years, so the block is enabled
        /// only when selectedYearsCount is 2. With 1 or 3 years selected it is disabled and both of
        /// its choices are cleared, so no hidden selection survives.
        /// </summary>
        void ReportYearsViewModel_SelectedReportYearsChangedEvent(int selectedYearsCount)
        {
            // enable difference/perc dif controls if two years selected
            this.IsDifferencePercentageControlEnabled = (selectedYearsCount == 2);

            // Only clears when the block exists; a report without a difference block still gets
            // the Enabled flag updated.
            if (IsDifferencePercentageControlEnabled == false && DifferencePercentageViewModel != null)
            {
                // clear dif/perc dif properties here
                DifferencePercentageViewModel.IsDifferenceSelected = false;
                DifferencePercentageViewModel.IsPercentageDifferenceSelected = false;
            }

            if (PropertyChangedHandler != null)
            {
                PropertyChangedHandler(this, new PropertyChangedEventArgs("DifferencePercentageEnabled"));
            }
        }

        /// <summary>
        /// Sets the default end dates of the Reporting Controls selection (ReportYears control and Dates control) 
        /// to the max date in the database. 
        /// Date range options events should not trigger when setting the default date values.
        /// </summary>
        private void AdjustDateRangeOptionsParameter()
        {
            // Nothing to set when the report has neither a date range block nor a year-ending
            // block. Either of those view models may still be left over from an earlier report
            // (see UpdateReportParametersVisibility).
            if (DateRangeViewModel == null && YearEndingDateViewModel == null)
                return;
            
            // The project is read by the fixed id 1, and its EndDate supplies the month and day at
            // which the report year closes.
            Project project = Application.DataReader.GetProjectById(1);
            // The latest bill period month in the database sets the default report year and the
            // default end of the date range.
            PeriodMonth maxPeriodMonth = Globals.CurrentDatabase.ReportingServices.GetMaxBillPeriodMonth();

            // The day-of-year values below are compared to decide whether the latest data already
            // lies past the project's year-end in that calendar year.
            int defaultReportYear = maxPeriodMonth.Year;
            var defaultMaxPeriodDayOfYear = ((DateTime)maxPeriodMonth.EndDate).DayOfYear;
            // In a leap year every day after day 59 is moved back by one so that day numbers match
            // a common year. For example, 1 March is day 61 in 2020, becomes 60 and equals 1 March
            // in 2021.
            if (defaultMaxPeriodDayOfYear > 59 && DateTime.IsLeapYear(defaultReportYear)) defaultMaxPeriodDayOfYear--;

            var endDate = project.EndDate;
            var projectEndDayoffYear = endDate.DayOfYear;
            // The project end date gets the same leap-year correction, so both values compare
            // month-and-day only.
            if (projectEndDayoffYear > 59 && DateTime.IsLeapYear(endDate.Year)) projectEndDayoffYear--;
            // If the latest data ends later in the year than the project's year-end, the report
            // year is the next one. Example: data ends 30 Sep 2021 (day 273) and the project ends
            // 30 Jun (day 181); 273 > 181, so the default report year is 2022.
            if (defaultMaxPeriodDayOfYear > projectEndDayoffYear)
            {
                defaultReportYear++;
            }

            // Set default year back according to Project ending period date.
            // Project ending period date use as a reference to a month and a day.
            // Using value before maxPeriodMonth to calculate the end month-day value.
            var endingMonthInc = project.EndDate.AddDays(1).Month;
            var endingDayInc = project.EndDate.AddDays(1).Day;
            // The date is built from the day after the project end date, minus one, so it lands on
            // the project's month and day in defaultReportYear even for 29 February. Example: end
            // 30 Jun gives Jul 1 → new DateTime(Y,7,1).AddDays(-1) = 30 Jun Y; end 29 Feb gives 1
            // Mar → 28 or 29 Feb, depending on Y. An end of 31 Dec gives 1 Jan → 31 Dec of Y-1.
            var endDateProjectRelative = new DateTime(defaultReportYear, endingMonthInc, 1).AddDays(endingDayInc - 2);

            if (DateRangeViewModel != null)
            {
                IList<int> years = Globals.CurrentDatabase.ReportingServices.GetAvailableReportingYears();
                DateRangeViewModel.YearList = years;
                // Once the user has changed the default range, the stored values are kept; only
                // the year list is refreshed.
                if (!DefaultDateRange.DefaultChanged)
                {
                    DateRangeViewModel.EndDate = endDateProjectRelative;
                    DateRangeViewModel.EndMonth = maxPeriodMonth.Month;
                    DateRangeViewModel.EndYear = maxPeriodMonth.Year;
                    // The default range is the twelve months ending with the latest bill month.
                    // Example: latest month June 2021 gives a start of July 2020 and an end of
                    // June 2021. For December 2021 the start is January 2021.
                    DateRangeViewModel.StartMonth = ((int)maxPeriodMonth.Month == 12) ? 1 : (int)maxPeriodMonth.Month + 1;
                    // The start year stays the same only when the end month is December; in every
                    // other case it is one year before the end year.
                    DateRangeViewModel.StartYear = ((int)maxPeriodMonth.Month == 12) ? (int)maxPeriodMonth.Year : (int)maxPeriodMonth.Year - 1;
                }
            }

            if (YearEndingDateViewModel != null)
            {
                // The year-ending block always takes the project-relative end date; there is no
                // DefaultChanged check on this path.
                YearEndingDateViewModel.EndDate = endDateProjectRelative;
            }
        }

        /// <summary>
        /// Task to handle editor state change signal
        /// </summary>
        /// <param name="msg"></param>
        public void EditorChangeTask(EditorChangeMessage msg)
        {
            // Only selections of report folders, report definitions or saved report settings
            // matter here; any other entity type is ignored before any state changes.
            if (msg.EntityType != typeof(ReportFolder) &&
                msg.EntityType != typeof(ReportDefinition) &&
                msg.EntityType != typeof(ReportSettings)) return;

            // In this mode the current report stays selected. Only scenario lists are reloaded,
            // once for each ScenarioParameter the report has, and then the method returns without
            // touching the title, flags or blocks.
            if (this.IgnoreUpdatingTreeMessages)
            {
                if (this.SelectedReport != null)
                {
                    // Need to refresh any scenario drop downs
                    foreach (var param in this.SelectedReport.ReportParameters)
                    {
                        // The type is compared exactly, so a subclass of ScenarioParameter does
                        // not trigger a refresh.
                        if (param.GetType() == typeof(ScenarioParameter))
                        {
                            // Refresh the scenario list
                            SelectedReport.RefreshScenarios();
                            if (ScenarioViewModel != null)
                            {
                                ScenarioViewModel.RefreshSourceList();
                            }
                            if (ScenarioRadioViewModel != null)
                                ScenarioRadioViewModel.RefreshSourceList();
                        }
                    }
                }
                return;
            }

            // Switches the editor navigation to the reports area before the selection is shown.
            Messages.Request.EditorNavigationStateChange.Send(new EditorNavigationStateChangeMessage(EditorNavigationState.Reports));

            if (msg.EntityType == typeof(ReportFolder))
            {
                // report entity selected in reports tree

                ReportFolder folder = Application.DataReader.GetReportFolderById(msg.EntityId);

                string folderName = string.Empty;
                if (folder != null)
                {
                    folderName = folder.Name;

                    if (!string.IsNullOrEmpty(folderName))
                    {
                        // Known built-in folder names are stored in English and swapped here for
                        // their localized resource texts; any other folder name is shown as
                        // stored.
                        switch (folderName)
                        {
                            case "Reports Library":
                                folderName = Properties.Resources.Reporting_ReportsTreeName;
                                break;
                            case "Utility Data Reports":
                                folderName = Properties.Resources.Reporting_Utility_Data_Reports;
                                break;
                            case "Usage and Savings Reports":
                                folderName = Properties.Resources.Reporting_Usage_and_Savings_Reports;
                                break;
                            case "Baseline Information Reports":
                                folderName = Properties.Resources.Reporting_Baseline_Information_Reports;
                                break;
                            case "Diagnostic Reports":
                                folderName = Properties.Resources.Reporting_Diagnostics_Reports;
                                break;
                            case "Custom Reports":
                                folderName = Properties.Resources.Reporting_Custom_Reports;
                                break;
                            case "Report Groups":
                                folderName = Properties.Resources.Reporting_Report_Groups;
                                break;
                            case "Create New Report Group":
                                folderName = Properties.Resources.Reporting_Create_New_Report_Group;
                                break;
                        }
                    }
                }

                this.Title = folderName;

                // Selecting a folder drops the current report, so a create request after this
                // fails in ValidateReport until a report is selected again.
                this.SelectedReport = null;

                this.SelectedReportName = string.Empty;
                this.IsSavedReportSelected = false;
                this.IsReportGroupReportSelected = false;
                // A "create new report group" folder also counts as a report group, so both flags
                // are true for it.
                this.IsCreateNewReportGroupSelected = (folder.ReportFolderType == ReportFolderType.NewReportGroup);
                this.IsReportGroupSelected = (IsCreateNewReportGroupSelected || folder.ReportFolderType == ReportFolderType.ReportGroup);
                // SelectedReportGroup holds the folder only when it is a group, and is null
                // otherwise.
                this.SelectedReportGroup = (this.IsReportGroupSelected ? folder : null);

                if (PropertyChangedHandler != null)
                {
                    PropertyChangedHandler(this, new PropertyChangedEventArgs("ReportGroup"));
                }

                // The parameter area is shown for group folders only, although every block inside
                // it is hidden by the call below.
                this.IsReportParametersHolderVisible = (folder != null && this.IsReportGroupSelected);

                // Passing null hides every parameter block because no parameter matches.
                UpdateReportParametersVisibility(null);
            }
            else if (msg.EntityType == typeof(ReportDefinition) || msg.EntityType == typeof(ReportSettings))
            {
                // report entity selected in reports tree
                this.IsReportGroupSelected = false;

                ProjectSettings projSettings = Application.DataReader.GetCurrentProjectSettings();
                
                ReportSettings savedReportSettings = null;
                IList<AbstractReportParameter> savedReportParameters = null;
                // A saved settings node is resolved to its report definition through the settings'
                // own ReportDefinition.Id. A definition node is looked up directly by the
                // message's entity id.
                if (msg.EntityType == typeof(ReportSettings))
                {
                    savedReportSettings = Application.DataServices.GetReportSettingsById(msg.EntityId);
                    this.ReportDefinition = Application.DataServices.GetReportDefinitionById((long)savedReportSettings.ReportDefinition.Id);
                }
                else
                {
                    this.ReportDefinition = Application.DataServices.GetReportDefinitionById(msg.EntityId);
                }

                // A group report always uses the settings stored for its definition, which
                // replaces any settings found above.
                if (this.ReportDefinition.ReportType == ReportType.GroupReport)
                {
                    // get the saved report settings of the report group report
                    savedReportSettings = Application.DataServices.GetReportSettingsByReportDefinitionId((long)this.ReportDefinition.Id);
                }

                // Without saved settings the list stays null and each report class builds its
                // default parameters from it.
                if (savedReportSettings != null)
                {
                    savedReportParameters = RestoreSavedReportSettings(savedReportSettings);
                }

                IsSavedReportSelected = (this.ReportDefinition.ReportType == ReportType.SavedReport);
                IsReportGroupReportSelected = (this.ReportDefinition.ReportType == ReportType.GroupReport);

                // This is a dynamic report (one of Metrix 4.7 reports)
                ReportDBName = (IsReportGroupReportSelected ? this.ReportDefinition.LibraryReport.Name : this.ReportDefinition.Name);

                // Saved report definitions never get a report object, so SelectedReport stays null
                // for them. The report class is chosen by an exact, case-sensitive match of the
                // stored name; adding a report means adding a branch with the same string.
                if (!IsSavedReportSelected && !string.IsNullOrEmpty(ReportDBName))
                {
                    // Some report classes also take the project's normalization method, while the
                    // rest take only the reporting services and the restored parameters.
                    if (ReportDBName == "Load Factor Report")
                    {
                        SelectedReport = new UI.Reporting.Reports.LoadFactorReport.LoadFactorReport(Globals.CurrentDatabase.ReportingServices, projSettings.NormalizationMethod, savedReportParameters);
                    }
                    else if (ReportDBName == "Missing Bills Report")
                    {
                        SelectedReport = new UI.Reporting.Reports.MissingBillsReport.MissingBillsReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "Diagnostics Report")
                    {
                        SelectedReport = new UI.Reporting.Reports.DiagnosticsReport.DiagnosticsReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "Bill Register Report")
                    {
                        SelectedReport = new UI.Reporting.Reports.BillRegisterReport.BillRegisterReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "Building Breakout Report")
                    {
                        SelectedReport = new UI.Reporting.Reports.BuildingBreakoutReport.BuildingBreakoutReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "Pie Chart")
                    {
                        SelectedReport = new UI.Reporting.Reports.PieChartReport.PieChartReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "Benchmark Report")
                    {
                        SelectedReport = new UI.Reporting.Reports.BenchmarkReport.BenchmarkReport(Globals.CurrentDatabase.ReportingServices, projSettings.NormalizationMethod, savedReportParameters);
                        this.IsUomControlVisible = true;
                    }
                    else if (ReportDBName == "Time Across Years Report")
                    {
                        SelectedReport = new UI.Reporting.Reports.TimeAcrossYearsReport.TimeAcrossYearsReport(Globals.CurrentDatabase.ReportingServices, projSettings.NormalizationMethod, savedReportParameters);
                    }
                    else if (ReportDBName == "Time Across Fuel Types Report")
                    {
                        SelectedReport = new UI.Reporting.Reports.TimeAcrossFuelTypesReport.TimeAcrossFuelTypesReport(Globals.CurrentDatabase.ReportingServices, projSettings.NormalizationMethod, savedReportParameters);
                    }
                    else if (ReportDBName == "Time Across Items Report")
                    {
                        SelectedReport = new UI.Reporting.Reports.TimeAcrossItemsReport.TimeAcrossItemsReport(Globals.CurrentDatabase.ReportingServices, projSettings.NormalizationMethod, savedReportParameters);
                    }
                    else if (ReportDBName == "Time Across Scenarios Report")
                    {
                        SelectedReport = new UI.Reporting.Reports.TimeAcrossScenariosReport.TimeAcrossScenariosReport(Globals.CurrentDatabase.ReportingServices, projSettings.NormalizationMethod, savedReportParameters);
                    }
                    else if (ReportDBName == "Baseline Breakout")
                    {
                        SelectedReport = new UI.Reporting.Reports.BaselineBreakoutReport.BaselineBreakoutReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "Tuning Contract")
                    {
                        SelectedReport = new UI.Reporting.Reports.TuningContractReport.TuningContractReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "Meter Detail")
                    {
                        SelectedReport = new UI.Reporting.Reports.MeterDetailReport.MeterDetailReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "Modifications")
                    {
                        SelectedReport = new UI.Reporting.Reports.ModificationsReport.ModificationsReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "Verification Summary")
                    {
                        SelectedReport = new UI.Reporting.Reports.VerificationSummaryReport.VerificationSummaryReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "Tuning Summary")
                    {
                        SelectedReport = new UI.Reporting.Reports.TuningSummaryReport.TuningSummaryReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "Guaranteed Savings Report")
                    {
                        SelectedReport = new UI.Reporting.Reports.GuaranteedSavingsReport.GuaranteedSavingsReport(Globals.CurrentDatabase.ReportingServices, projSettings.NormalizationMethod, savedReportParameters);
                    }
                    else if (ReportDBName == "Simple Savings Report")
                    {
                        SelectedReport = new UI.Reporting.Reports.SimpleSavingsReport.SimpleSavingsReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "Normalized Savings Report")
                    {
                        SelectedReport = new NormalizedSavingsReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "Normalized Savings Tuning Details Report")
                    {
                        SelectedReport = new NormalizedSavingsTuningDetails(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                    else if (ReportDBName == "State of Garvivik Report")
                    {
                        SelectedReport = new StateOfGarvivikReport(Globals.CurrentDatabase.ReportingServices, savedReportParameters);
                    }
                }
                else
                {
                    // A saved report or an empty name leaves no report selected, so the parameter
                    // area is hidden below.
                    SelectedReport = null;
                }

                if (SelectedReport != null)
                {
                    // From here the report's own parameter list is used, which already holds any
                    // restored values.
                    savedReportParameters = SelectedReport.ReportParameters;

                    // fix to add common report options parameters if report group report
                    if (savedReportParameters != null && !IsReportGroupReportSelected)
                    {
                        savedReportParameters.Add(SelectedReport.CommonReportOptionsParameters);
                    }

                    // Blocks are built from the report's parameters, now including the common
                    // options, so the common options block appears for every report except group
                    // reports.
                    this.UpdateReportParametersVisibility(savedReportParameters);

                    // Default dates are applied for library reports opened from the tree, and for
                    // any report whose date range block has no year list yet. The condition is
                    // also true when DateRangeViewModel is null, in which case
                    // AdjustDateRangeOptionsParameter returns early unless a year-ending block
                    // exists.
                    if ((!IsSavedReportSelected && msg.EntityType != typeof(ReportSettings)) || DateRangeViewModel?.YearList == null)
                    {
                        // Filter possible report years
                        AdjustDateRangeOptionsParameter();
                    }
                }

                // For a report object the name is "<Name> <Report>", and a doubled resource word
                // is then collapsed. If Resources.Report is "Report", "Pie Chart" becomes "Pie
                // Chart Report" and "Benchmark Report" becomes "Benchmark Report Report" →
                // "Benchmark Report". Saved reports, or names without a report object, show
                // ReportDBName as stored.
                SelectedReportName = (this.IsSavedReportSelected || SelectedReport == null ? ReportDBName : string.Format("{0} {1}", SelectedReport.Name, Properties.Resources.Report).Replace(string.Format("{0} {1}", Properties.Resources.Report, Properties.Resources.Report), Properties.Resources.Report));
                this.Title = this.SelectedReportName;
                // The parameter area is shown exactly when a report object exists.
                this.IsReportParametersHolderVisible = (SelectedReport != null);
            }

            // Raised once for both branches after every property above has been set, so the view
            // reads a consistent state.
            if (PropertyChangedHandler != null)
            {
                PropertyChangedHandler(this, new PropertyChangedEventArgs("Report"));
            }
        }

        /// <summary>
        /// Reads back the list that SaveReportSettings wrote with BinaryFormatter. The cast
        /// requires the stored graph to be an IList&lt;AbstractReportParameter&gt;; any other root
        /// throws InvalidCastException.
        /// </summary>
        private IList<AbstractReportParameter> RestoreSavedReportSettings(ReportSettings reportSettings)
        {
            using (MemoryStream srm = new MemoryStream(reportSettings.SettingsData))
            {
                // The binder vets every type named in the stored data before it is bound (see
                // ReportSettingsBinder).
                BinaryFormatter bf = new BinaryFormatter { Binder = new ReportSettingsBinder() };
                // Rewinds to the start so deserialization always begins at offset zero.
                srm.Seek(0, SeekOrigin.Begin);
                return (IList<AbstractReportParameter>)bf.Deserialize(srm);
            }
        }

        /// <summary>
        /// Lets stored settings hold only what SaveReportSettings writes: the report parameters and
        /// the model's types and enums, in lists and dictionaries of them. Any other type is refused.
        /// </summary>
        private class ReportSettingsBinder : SerializationBinder
        {
            /// <summary>
            /// Generic collection types allowed from the core library. Dictionary`2 serializes its
            /// comparer, so the default comparer types must be allowed along with it.
            /// </summary>
            private static readonly string[] Collections = { "List`1", "Dictionary`2", "KeyValuePair`2", "EnumEqualityComparer`1", "GenericEqualityComparer`1", "ObjectEqualityComparer`1" };

            /// <summary>
            /// Called for each type recorded in the stream; an allowed type is returned, and
            /// anything else stops deserialization with a SerializationException.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // throwOnError is true, so a type name that cannot be resolved throws here instead
                // of returning null.
                var type = Type.GetType(typeName + ", " + assemblyName, true);
                if (!IsAllowed(type))
                    throw new SerializationException("Saved report settings hold a type that is not a report setting: " + type.FullName);
                return type;
            }

            /// <summary>
            /// Checks a type and, for generics, each of its type arguments in turn. For example,
            /// List&lt;ScenarioParameter&gt; passes only because List`1 is in the list and
            /// ScenarioParameter comes from the reporting assembly.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                // One refused type argument refuses the whole generic type, however deeply it is
                // nested.
                if (type.IsGenericType && !type.GetGenericArguments().All(IsAllowed)) return false;
                // Enums, primitives, and types from the assemblies that define
                // AbstractReportParameter and ReportSettings pass. Generic types from the core
                // library pass only when they sit in System.Collections.Generic and their name is
                // listed above.
                return type.IsEnum || type.IsPrimitive
                    || type.Assembly == typeof(AbstractReportParameter).Assembly || type.Assembly == typeof(ReportSettings).Assembly
                    || (type.IsGenericType && type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic" && Collections.Contains(type.Name));
            }
        }

        /// <summary>
        /// Stores the current report's parameter list under the given name and returns the settings
        /// record, or null when there is nothing to save. isNewCreated tells the caller whether a
        /// record was created rather than overwritten.
        /// </summary>
        public ReportSettings SaveReportSettings(string reportSettingsName, out bool isNewCreated)
        {
            isNewCreated = false;
            // isNewCreated is set to false before the early returns, so callers always see a
            // defined value.
            if (this.ReportDefinition == null) return null;

            // The definition is fetched again from the data services; a null result means no
            // settings are written for it.
            var reportDefinition = Application.DataServices.GetReportDefinitionById((long)this.ReportDefinition.Id);
            if (reportDefinition == null) return null;  // report setting should not be saved on system report

            // Obtain ReportSettings instance from DB to overwrite informations about parameters.
            ReportSettings rs = Application.DataServices.GetReportSettingsInstance(this.ReportDefinition, reportSettingsName, out isNewCreated);

            // The list is written with a plain BinaryFormatter. RestoreSavedReportSettings reads
            // it back only when every type in it passes ReportSettingsBinder, so a new parameter
            // type must live in an allowed assembly.
            MemoryStream srm = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            // Requires SelectedReport to be set. The list written here includes the common options
            // parameter added in EditorChangeTask for non-group reports.
            bf.Serialize(srm, this.SelectedReport.ReportParameters);
            rs.SettingsData = srm.ToArray();

            // The record is written at once; the project is marked dirty by the caller,
            // SaveReportSettingsIfNeeded.
            Application.DataServices.SaveReportSettings(rs);

            return rs;
        }

        /// <summary>
        /// Saves only when the common options block exists, its save option is ticked and a
        /// settings name is entered; otherwise nothing is saved and the project's dirty flag is
        /// left alone.
        /// </summary>
        private void SaveReportSettingsIfNeeded()
        {
            // if save report settings parameter is selected
            if (this.CommonReportOptionsControlViewModel != null && this.CommonReportOptionsControlViewModel.SaveReportSettings &&
                        !String.IsNullOrEmpty(this.CommonReportOptionsControlViewModel.ReportSettingsName))
            {
                // do the save
                bool isNewCreated = false;

                ReportSettings rs = this.SaveReportSettings(this.CommonReportOptionsControlViewModel.ReportSettingsName, out isNewCreated);

                if (isNewCreated)
                {
                    // A newly created settings record is added to the tree under its report
                    // definition without being selected, so the current selection and this view's
                    // state stay as they are.
                    ProjectTreeChangeMessage msgNew = ProjectTreeChangeMessage.MakeCreateNodeMessage(rs.Id, typeof(ReportSettings), rs.Name, (long)this.ReportDefinition.Id, typeof(ReportDefinition), this);
                    msgNew.MakeSelected = false;
                    Messages.Event.ProjectTreeChange.Send(msgNew);
                }
                // Set after both new and overwritten saves, since either changes stored data.
                Application.Context.ProjectInfo.IsDirty = true;

            }
        }

        /// <summary>
        /// Handles messages on the create-report channel. Only request messages start a run, and
        /// the outcome is written back into the same message object as well as sent as a new
        /// message.
        /// </summary>
        private void CreateReportTask(CreateReportMessage msg)
        {
            // Result messages (ReportCreatedOK or ReportFailed), including those sent by
            // NotifyReportResult, fall through here unchanged.
            if (msg.ReportMessageKind == CreateReportMessage.CreateReportMessageKind.CreateReportRequest)
            {
                if (ValidateReport() == true)
                {
                    //check if settings should be saved and expression hasn't been empty
                    SaveReportSettingsIfNeeded();

                    // Order matters here: validation first, then an optional save, then
                    // generation. Settings are therefore saved only for parameters that passed
                    // validation, even if generation later fails or is cancelled.
                    Point point = parent.ReportViewerCenter();
                    ViewUtils.DoInLoadingFormWithCancelation(GenerateReport, Strings.ReportCreationInProgress, point);

                    // A cancellation seen after the loading form closes overrides the result, so a
                    // cancelled run is reported as failed even if GenerateReport had set resultOk.
                    if (ViewUtils.TokenSource != null)
                    {
                        var cancelOperation = ViewUtils.TokenSource.Token;
                        if (ViewUtils.TokenSource.Token.IsCancellationRequested) resultOk = false;
                    }

                    // On success _errorMessage still holds whatever ValidateResultData returned,
                    // and it is passed along with the OK result.
                    if (resultOk)
                    {
                        msg.ReportCreatingResult = CreateReportMessage.CreateReportMessageKind.ReportCreatedOK;
                        msg.Errors = this._errorMessage;
                        NotifyReportResult(CreateReportMessage.CreateReportMessageKind.ReportCreatedOK, this._errorMessage);
                    }
                    else
                    {
                        msg.ReportCreatingResult = CreateReportMessage.CreateReportMessageKind.ReportFailed;
                        msg.Errors = this._errorMessage;
                        NotifyReportResult(CreateReportMessage.CreateReportMessageKind.ReportFailed, this._errorMessage);
                    }
                }
                else
                {
                    // Validation failures already sent their own failure message from
                    // ValidateReport; here only the request message is marked as failed.
                    msg.ReportCreatingResult = CreateReportMessage.CreateReportMessageKind.ReportFailed;
                    msg.Errors = this._errorMessage;
                }
            }
        }

        /// <summary>
        /// Sends a fresh result message on the request channel; CreateReportTask ignores it because
        /// its kind is not CreateReportRequest.
        /// </summary>
        private void NotifyReportResult(CreateReportMessage.CreateReportMessageKind messageKind, string errorMessage)
        {
            Messages.Request.CreateReportRequest.Send(new CreateReportMessage { ReportMessageKind = messageKind, Errors = errorMessage });
        }

        /// <summary>
        /// Returns false and sends a failure message when no report is selected (with no error
        /// text) or when the report rejects its parameters (with the errors prefixed by a heading
        /// line).
        /// </summary>
        private bool ValidateReport()
        {
            if (this.SelectedReport == null)
            {
                NotifyReportResult(CreateReportMessage.CreateReportMessageKind.ReportFailed, null);
                return false;
            }

            // Cleared on every validation; it is not filled again in this method.
            this.ParametersErrors = null;
            // The report writes its error text into the shared _errorMessage, which
            // CreateReportTask then copies into the request message.
            if (!this.SelectedReport.ValidateReportParameters(out _errorMessage))
            {
                NotifyReportResult(CreateReportMessage.CreateReportMessageKind.ReportFailed, string.Format("Errors in Report Parameters: {0}{1}", Environment.NewLine, _errorMessage));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs as the work of the cancellable loading form. It fetches data, checks it and applies
        /// it to the report template, and reports its outcome only through resultOk and
        /// _errorMessage.
        /// </summary>
        private void GenerateReport()
        {
            // Reset first, so each early return leaves resultOk false.
            resultOk = false;
            // The token is read once here; with no token source the run cannot be cancelled.
            CancellationToken? token = ViewUtils.TokenSource?.Token;

            var res = this.SelectedReport.GetData();
            // A cancellation is checked only after GetData returns; the data is then discarded and
            // the template is left untouched.
            if (token != null && token.Value.IsCancellationRequested) return;

            // Data the report rejects closes the wait form if it is still shown. Any error from
            // closing it is swallowed so that the failure result is still set.
            if (!this.SelectedReport.ValidateResultData(out _errorMessage))
            {
                try
                {
                    if (SplashScreenManager.Default.IsSplashFormVisible)
                        SplashScreenManager.CloseDefaultWaitForm();
                }
                catch
                {

                }
                resultOk = false;
                return;
            }

            // The template is updated only with data that passed validation, and only then is the
            // run marked successful.
            this.SelectedReport.UpdateReportTemplate(res);
            resultOk = true;
        }

        ////////////
        // Bindable properties
        /////////////

        public string Title { get; private set; }
        /// <summary>
        /// The stored report name (for a group report, the name of its library report). It selects
        /// the report class in EditorChangeTask and is the shown name for saved reports.
        /// </summary>
        public string ReportDBName { get; private set; }

        /// <summary>
        /// Display name built in EditorChangeTask and copied into Title.
        /// </summary>
        public string SelectedReportName { get; private set; }
        public bool IsSavedReportSelected { get; private set; }
        public bool IsReportGroupSelected { get; private set; }
        public bool IsCreateNewReportGroupSelected { get; private set; }
        public bool IsReportGroupReportSelected { get; private set; }
        /// <summary>
        /// The definition for the selected tree node. SaveReportSettings needs it and returns null
        /// when it is not set.
        /// </summary>
        public ReportDefinition ReportDefinition { get; private set; }

        ///////////
        // Update report tree nodes if needed
        ///////////
        public bool IgnoreUpdatingTreeMessages { get; set; }

        /////////////
        // Report parameters block visibility
        /////////////

        public bool IsBillAssignmentControlVisible { get; set; }
        /// <summary>
        /// Visibility flags are written together by UpdateReportParametersVisibility; a folder
        /// selection sets all of them false.
        /// </summary>
        public bool IsCostUsageControlVisible { get; set; }
        public bool IsReportUnitControlVisible { get; set; }

        public bool IsReferencePeriodControlVisible { get; set; }
        public bool IsYearEndingDateControlVisible { get; set; }
        public bool IsDateRangeControlVisible { get; set; }
        public bool IsDifferencePercentageControlVisible { get; set; }
        public bool IsLevelControlVisible { get; set; }
        public bool IsProjectItemControlVisible { get; set; }
        public bool IsReportYearsControlVisible { get; set; }
        public bool IsScenarioControlVisible { get; set; }
        public bool IsScenarioRadioControlVisible { get; set; }
        public bool IsVariableControlVisible { get; set; }
        public bool IsDiagnosticsControlVisible { get; set; }
        public bool IsSignaturesControlVisible { get; set; }
        public bool IsUomControlVisible { get; set; }
        public bool IsGuaranteedSavingsReportControlVisible { get; set; }

        public bool IsSimpleSavingsReportControlVisible { get; set; }
        public bool IsMeterDetailsReportControlVisible { get; set; }
        public bool IsSortOrderParameterControlVisible { get; set; }
        public bool IsTimeAcrossItemsReportControlVisible { get; set; }
        public bool IsCommonReportOptionsControlVisible { get; set; }
        public bool IsTouTypesControlVisible { get; set; }

        /////////////
        // Report parameters block enabled
        /////////////

        public bool IsBillAssignmentControlEnabled { get; set; }
        /// <summary>
        /// Enabled flags follow each parameter's IsReadOnly. IsDifferencePercentageControlEnabled
        /// is also changed by the report-years handler.
        /// </summary>
        public bool IsCostUsageControlEnabled { get; set; }
        public bool IsReportUnitControlEnabled { get; set; }

        public bool IsReferencePeriodControlEnabled { get; set; }
        public bool IsYearEndingDateControlEnabled { get; set; }
        public bool IsDateRangeControlEnabled { get; set; }
        public bool IsDifferencePercentageControlEnabled { get; set; }
        public bool IsLevelControlEnabled { get; set; }
        public bool IsProjectItemControlEnabled { get; set; }
        public bool IsReportYearsControlEnabled { get; set; }
        public bool IsScenarioControlEnabled { get; set; }
        public bool IsScenarioRadioControlEnabled { get; set; }
        public bool IsVariableControlEnabled { get; set; }
        public bool IsDiagnosticsControlEnabled { get; set; }
        public bool IsSignaturesControlEnabled { get; set; }
        public bool IsGuaranteedSavingsReportControlEnabled { get; set; }

        public bool IsSimpleSavingsReportControlEnabled { get; set; }
        public bool IsMeterDetailsReportControlEnabled { get; set; }
        public bool IsTimeAcrossItemsReportControlEnabled { get; set; }
        public bool IsCommonReportOptionsControlEnabled { get; set; }
        public bool IsTouTypesControlEnabled { get; set; }

        /////////////
        // Report parameters block visibility
        /////////////
        public bool IsReportParametersHolderVisible { get; set; }

        /////////////
        // Bindable data objects
        /////////////

        public AbstractReport SelectedReport { get; set; }
        /// <summary>
        /// Holds the selected folder only when it is a report group or the create-new-group folder;
        /// otherwise null.
        /// </summary>
        public ReportFolder SelectedReportGroup { get; set; }

        /// <summary>
        /// Block view models below are created per parameter in UpdateReportParametersVisibility
        /// and may still hold a block from an earlier report (see there).
        /// </summary>
        public AggregationLevelParameterBlockViewModel AggregationLevelViewModel { get; set; }
        public BillAssignmentParameterBlockViewModel BillAssignmentViewModel { get; set; }
        public CostUsageParameterBlockViewModel CostUsageViewModel { get; set; }
        public ReportUnitParameterBlockViewModel ReportUnitViewModel { get; set; }

        public ReferencePeriodParameterBlockViewModel ReferencePeriodViewModel { get; set; }
        public YearEndingDateParameterBlockViewModel YearEndingDateViewModel { get; set; }
        /// <summary>
        /// AdjustDateRangeOptionsParameter fills its year list and, unless the user has changed the
        /// defaults, its start and end dates.
        /// </summary>
        public DateRangeParameterBlockViewModel DateRangeViewModel { get; set; }
        public DifferencePercentageParameterBlockViewModel DifferencePercentageViewModel { get; set; }
        /// <summary>
        /// Its level selector is disabled and its level driven by AggregationLevelViewModel
        /// whenever the aggregation block is visible and enabled.
        /// </summary>
        public ProjectItemParameterBlockViewModel ProjectItemViewModel { get; set; }
        public ReportYearsParameterBlockViewModel ReportYearsViewModel { get; set; }
        /// <summary>
        /// Drop-down scenario block; its selection changes raise "SelectedScenarioChanged".
        /// </summary>
        public ScenarioParameterBlockViewModel ScenarioViewModel { get; set; }
        /// <summary>
        /// Radio-group scenario block for parameters with UseRadioGroupControl. EditorChangeTask
        /// refreshes its list together with ScenarioViewModel.
        /// </summary>
        public ScenarioParameterBlockViewModel ScenarioRadioViewModel { get; set; }
        public VariableParameterBlockViewModel VariableViewModel { get; set; }
        public DiagnosticsOptionsParameterBlockViewModel DiagnosticsViewModel { get; set; }
        public SignaturesOptionsParameterBlockViewModel SignaturesViewModel { get; set; }
        public GuaranteedSavingsReportParameterBlockViewModel GuaranteedSavingsReportViewModel { get; set; }

        public SimpleSavingsReportParametersViewModel SimpleSavingsReportViewModel { get; set; }
        public MeterDetailsReportParametersViewModel MeterDetailReportParametersViewModel { get; set; }
        public SortOrderParameterViewModel SortOrderParameterViewModel { get; set; }
        /// <summary>
        /// Its per-year graph and totals options are set by the date range grouping handler.
        /// </summary>
        public TimeAcrossItemsReportParameterBlockViewModel TimeAcrossItemsReportViewModel { get; set; }
        /// <summary>
        /// Holds the save-settings option and name that SaveReportSettingsIfNeeded checks before
        /// each report run.
        /// </summary>
        public CommonReportOptionsViewModel CommonReportOptionsControlViewModel { get; set; }
        public TouTypeOptionsParameterBlockViewModel TouTypeOptionsControlViewModel { get; set; }

        /// <summary>
        /// Set to null at the start of each validation.
        /// </summary>
        public String ParametersErrors { get; set; }

        /// <summary>
        /// A notification event separate from PropertyChanged; it is raised only through
        /// CallRaisePropertyChangedOnUi.
        /// </summary>
        public event EventHandler<PropertyChangedOnUiEventArgs> PropertyChangedOnUi;
        /// <summary>
        /// Lets other classes raise PropertyChanged on this view model for a given name; nothing
        /// happens when no handler is attached.
        /// </summary>
        public void CallRaisePropertyChanged(string propertyName)
        {
            PropertyChangedHandler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChangedOnUi with the given name; subscribers decide how to handle it.
        /// </summary>
        public void CallRaisePropertyChangedOnUi(string propertyName)
        {
            PropertyChangedOnUi?.Invoke(this, new PropertyChangedOnUiEventArgs() { PropertyName = propertyName });
        }
    }


}
