/*
 * Hosts the reports editor: a collapsible options panel of parameter blocks and report-group
 * fields on the left, and a tab control of print previews on the right, all driven by
 * ReportHolderViewModel. A tree selection reaches EditorChangeTask, the view model raises
 * PropertyChanged, and ViewModel_PropertyChanged either rebinds the parameter blocks, loads a
 * stored document, or fills the group fields. Running a report sends CreateReportRequest
 * synchronously, and its handlers build a PrintControl inside a new tab. A group run selects each
 * member report's tree node in turn and reuses the single-report path. While it runs, the shared
 * flags supressWarnings and creatingGroupReports divert messages into one summary and keep the
 * previews for export. The screenshot cover is shared by every step and counts nested calls, so
 * each CoverControl must be paired with a HideCover.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraPrinting.Localization;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using Sytebex.Data;
using Sytebex.Data.Extensions;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.Delegation;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel.BindingSupport;
using Sytebex.Shell.Utils;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.UI.View;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Reports.BenchmarkReport;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Properties;
using Newtonsoft.Json;
using Localizer = Sytebex.Shell.View.Localizer;
using ResourcesShared = Sytebex.UI.Infrastructure.Resources.Strings;
using Point = System.Drawing.Point;

namespace Sytebex.Shell.View
{
  /// <summary>
  /// Everything is wired in the constructor: message registrations, view model bindings and the
  /// keyboard hook. Designer-generated layout is at the end of the class.
  /// </summary>
  public class ReportHolderView : BaseView
  {
    /// <summary>
    /// Exposes the global key hook. It stays null in design mode, because the constructor creates
    /// it only outside design mode.
    /// </summary>
    public KeyboardListener KeyboardListener => KListener;

    /// <summary>
    /// Created in the constructor with this view as its argument and never replaced afterwards.
    /// </summary>
    public ReportHolderViewModel ViewModel { get; private set; }

    #region Private variables 

    /// <summary>
    /// Proxy over every ReportHolderViewModel property. The title label and the Enabled bindings
    /// read through it, and ViewModel_PropertyChanged suspends and resumes its manager to refresh
    /// them.
    /// </summary>
    private VmBindingProxy masterRecordBinding;
    /// <summary>
    /// Paused on Leave and resumed on Enter, so the hook only fires while focus is inside this
    /// view.
    /// </summary>
    private KeyboardListener KListener;
    /// <summary>
    /// Used for the ProjectTreeKind check on shortcuts and as the anchor that places the file
    /// dialog window.
    /// </summary>
    private OCMainForm mainForm;
    /// <summary>
    /// A single dialog instance, created once and reused for every Select Reports click.
    /// </summary>
    private SelectGroupReportsForm reportGroupReportsForm = null;
    /// <summary>
    /// Set and cleared by the hook handlers, and only while this view contains focus.
    /// </summary>
    private bool keyCtrl = false;
    /// <summary>
    /// Read by NextReportTabPage: when set, Ctrl+Tab walks backwards.
    /// </summary>
    private bool keyShift = false;
    /// <summary>
    /// True only during a group run. CreateReportTask1 then queues messages here instead of showing
    /// a box for each report.
    /// </summary>
    private bool supressWarnings = false;
    /// <summary>
    /// Cleared at the start of each group run and shown as one combined box in its finally block.
    /// </summary>
    private IList<CreateReportMessage> reportCreatingResults = null;
    /// <summary>
    /// Nesting depth of CoverControl. The cover image is visible while this is above zero.
    /// </summary>
    private int coversCount = 0;
    /// <summary>
    /// Holds the invisible anchor window between openFileDialogWindow and closeFileDialogWindow. It
    /// is null outside that span.
    /// </summary>
    private Window fileDialogWindow = null;
    /// <summary>
    /// True only during a group run. It keeps the options panel collapsed and makes
    /// CreatePrintControl collect previews.
    /// </summary>
    private bool creatingGroupReports = false;
    /// <summary>
    /// Previews built during the current group run. Both export methods pass the whole list to the
    /// first item's printing system.
    /// </summary>
    private List<PrintControl> groupPrintControls = null;

    #endregion

    /// <summary>
    /// InitializeComponent must run before the view model is created and before bindings are added,
    /// since both touch the designer controls.
    /// </summary>
    public ReportHolderView()
    {
      EditorType = EditorNavigationState.Reports;
      // The direct cast throws InvalidCastException if the container's main form is any other
      // type.
      mainForm = (OCMainForm)Application.WinFormsContainer.MainForm;
      // PreviewLocalizer.Active is static, so this localizer applies to every DevExpress preview
      // in the process, not just this view.
      PreviewLocalizer.Active = new Localizer();
      InitializeComponent();      

      // The collections are created before any message registration, so handlers never see them as
      // null.
      reportGroupReportsForm = new SelectGroupReportsForm();
      reportCreatingResults = new List<CreateReportMessage>();
      groupPrintControls = new List<PrintControl>();
      ViewModel = new ReportHolderViewModel(this);
      if (!DesignMode)
      {        
        BindToViewModel();
        ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        // Both handlers subscribe to the same request with this view as recipient. Task1 builds
        // the preview and Task2 collapses the options panel.
        Messages.Request.CreateReportRequest.Register(this, CreateReportTask1);
        Messages.Request.CreateReportRequest.Register(this, CreateReportTask2);
        // Later settings changes reapply the mouse-wheel option to every parameter block through
        // this handler.
        Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
        // Closing a project closes every preview tab, saved or not.
        Messages.Request.CloseProject.Register(this, CloseProjectTsk);
        // Tree deletions close any tab showing a deleted report or a report from a deleted folder.
        Messages.Event.ProjectTreeChange.Register(this, CloseReportOnDeletingTask);
        // The handler ignores its argument, so null simply applies the current settings once at
        // startup.
        AppSettingsChangedTask(null);
        KListener = new KeyboardListener();
        KListener.KeyDown += KListener_KeyDown;
        KListener.KeyUp += KListener_KeyUp;
        // The cover starts on top with coversCount at zero and no image. The first HideCover call,
        // for example from EditorChangeTask, sends it back.
        panelCoverAll.BringToFront();
      }
    }

    /// <summary>
    /// Before leaving the editor, unsaved edits are stored. Settings of a report inside a group are
    /// saved under the "GroupReportSettings" key. Fields of an existing group are saved too. The
    /// Create New entry is skipped, because it has no stored folder yet.
    /// </summary>
    public void BeforeEditorChangeTask(EditorChangeMessage msg)
    {
      // This check runs first: a report inside a group only stores its settings and never writes
      // the group's fields.
      if (ViewModel.IsReportGroupReportSelected)
      {
        bool isDirty;
        // The dirty flag is returned but not used here, so settings are saved whether or not
        // anything changed.
        ViewModel.SaveReportSettings("GroupReportSettings", out isDirty);
        return;
      }

      // Plain reports and saved reports fall through both checks, so nothing is saved for them
      // here.
      if (ViewModel.IsReportGroupSelected && !ViewModel.IsCreateNewReportGroupSelected)
      {
        SaveReportGroupFields();
        return;
      }
    }

    #region Key events

    /// <summary>
    /// This keyboard hook is global, so keys are handled only while this view holds focus. Ctrl+Tab
    /// cycles through the report tabs and Ctrl+W closes the current tab, but only while the reports
    /// tree is active.
    /// </summary>
    private void KListener_KeyDown(object sender, RawKeyEventArgs args)
    {
      // Every keystroke in the system reaches this handler. Without this check, Ctrl+W would close
      // tabs while the user types elsewhere.
      if (!ContainsFocus)
        return;
      
      if (args.Key == System.Windows.Input.Key.LeftCtrl || args.Key == System.Windows.Input.Key.RightCtrl)
        keyCtrl = true;

      if (args.Key == System.Windows.Input.Key.LeftShift || args.Key == System.Windows.Input.Key.RightShift)
        keyShift = true;

      // With zero tabs, or with another tree kind active, Ctrl+Tab and Ctrl+W do nothing.
      if (keyCtrl && mainForm.ProjectTreeKind == ProjectTreeKind.ReportsTree && reportViewer.TabPages.Count > 0)
      {
        switch (args.Key)
        {
          case System.Windows.Input.Key.Tab:
            // With a single tab there is nothing to cycle to, and NextReportTabPage expects at
            // least two pages.
            if (reportViewer.TabPages.Count > 1)
              NextReportTabPage();
            break;
          case System.Windows.Input.Key.W:
            // If this removes the last tab, reportViewer_ControlRemoved reopens the options panel.
            reportViewer.TabPages.Remove(reportViewer.SelectedTabPage, true);
            break;
        }
      }
    }

    private void KListener_KeyUp(object sender, RawKeyEventArgs args)
    {
      // Key releases are ignored outside this view as well, so a modifier released elsewhere keeps
      // its flag until it is pressed and released here again.
      if (!ContainsFocus)
        return;

      if (args.Key == System.Windows.Input.Key.LeftCtrl || args.Key == System.Windows.Input.Key.RightCtrl)
        keyCtrl = false;

      if (args.Key == System.Windows.Input.Key.LeftShift || args.Key == System.Windows.Input.Key.RightShift)
        keyShift = false;
    }

    #endregion

    #region Private methods

    #region Setup

    /// <summary>
    /// Copies one global setting into each parameter block. A new block needs a line here as well
    /// as in BindToViewModel, UpdateUserControlsVisibiliy and the Report branch of
    /// ViewModel_PropertyChanged.
    /// </summary>
    private void AppSettingsChangedTask(AppSettingsChangedMessage msg)
    {
        userControlAggregationLevelParameterBlock1.MouseWheelScrollsRadiosAndDropdowns      = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlBillAssignmentParameterBlock1.MouseWheelScrollsRadiosAndDropdowns        = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlCostUsageParameterBlock1.MouseWheelScrollsRadiosAndDropdowns             = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlReportUnitParameterBlock1.MouseWheelScrollsRadiosAndDropdowns            = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlReferencePeriodParameterBlock1.MouseWheelScrollsRadiosAndDropdowns       = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlYearEndingDateParameterBlock1.MouseWheelScrollsRadiosAndDropdowns        = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlDateRangeParameterBlock1.MouseWheelScrollsRadiosAndDropdowns             = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlDifferencePercentageParameterBlock1.MouseWheelScrollsRadiosAndDropdowns  = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlProjectItemParameterBlock1.MouseWheelScrollsRadiosAndDropdowns           = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlScenarioParameterBlock1.MouseWheelScrollsRadiosAndDropdowns              = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlVariableParameterBlock1.MouseWheelScrollsRadiosAndDropdowns              = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlDiagnosticsOptionsParameterBlock1.MouseWheelScrollsRadiosAndDropdowns    = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlSignatures1.MouseWheelScrollsRadiosAndDropdowns                          = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlGuaranteedSavingsReportParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlSimpleSavingsReportParameters1.MouseWheelScrollsRadiosAndDropdowns       = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlTimeAcrossItemsReportParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlReportYearsParameterBlock1.MouseWheelScrollsRadiosAndDropdowns           = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlUomParameterBlock1.MouseWheelScrollsRadiosAndDropdowns                   = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlCommonReportOptions1.MouseWheelScrollsRadiosAndDropdowns                 = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlTouTypesParameterBlock1.MouseWheelScrollsRadiosAndDropdowns              = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlScenarioRadioBlock1.MouseWheelScrollsRadiosAndDropdowns                  = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlMeterDetailsReportParameters1.MouseWheelScrollsRadiosAndDropdowns        = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        userControlSortOrderParameterBlock1.MouseWheelScrollsRadiosAndDropdowns             = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
    }

    /// <summary>
    /// Binding paths are plain strings, so renaming a view model property also requires renaming it
    /// here. The ScenarioRadio, Uom and SortOrder blocks get no Enabled binding in this list.
    /// </summary>
    private void BindToViewModel()
    {
      masterRecordBinding = new VmBindingProxy();
      masterRecordBinding.AddFromType<ReportHolderViewModel>(ViewModel);
      // The title text follows the view model's Title through the proxy and is refreshed when a
      // new report is selected.
      labelReportOptionsTitle.DataBindings.Add("Text", masterRecordBinding, "Title");
      userControlAggregationLevelParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsLevelControlEnabled");
      userControlBillAssignmentParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsBillAssignmentControlEnabled");
      userControlCostUsageParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsCostUsageControlEnabled");
      userControlReportUnitParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsReportUnitControlEnabled");
      userControlReferencePeriodParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsReferencePeriodControlEnabled");
      userControlYearEndingDateParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsYearEndingDateControlEnabled");
      userControlDateRangeParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsDateRangeControlEnabled");
      userControlDifferencePercentageParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsDifferencePercentageControlEnabled");
      userControlProjectItemParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsProjectItemControlEnabled");
      userControlScenarioParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsScenarioControlEnabled");
      userControlVariableParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsVariableControlEnabled");
      userControlDiagnosticsOptionsParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsDiagnosticsControlEnabled");
      userControlSignatures1.DataBindings.Add("Enabled", masterRecordBinding, "IsSignaturesControlEnabled");
      userControlGuaranteedSavingsReportParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsGuaranteedSavingsReportControlEnabled");
      userControlSimpleSavingsReportParameters1.DataBindings.Add("Enabled", masterRecordBinding, "IsSimpleSavingsReportControlEnabled");
      userControlMeterDetailsReportParameters1.DataBindings.Add("Enabled", masterRecordBinding, "IsMeterDetailsReportControlEnabled");
      userControlReportYearsParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsReportYearsControlEnabled");
      userControlTimeAcrossItemsReportParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsTimeAcrossItemsReportControlEnabled");
      userControlCommonReportOptions1.DataBindings.Add("Enabled", masterRecordBinding, "IsCommonReportOptionsControlEnabled");
      userControlTouTypesParameterBlock1.DataBindings.Add("Enabled", masterRecordBinding, "IsTouTypesControlEnabled");
    }

    /// <summary>
    /// Visible is set directly from the view model on each call rather than bound, so it only
    /// changes when this method runs after a report change.
    /// </summary>
    private void UpdateUserControlsVisibiliy()
    {
      userControlAggregationLevelParameterBlock1.Visible = ViewModel.IsLevelControlVisible;
      userControlBillAssignmentParameterBlock1.Visible = ViewModel.IsBillAssignmentControlVisible;
      userControlCostUsageParameterBlock1.Visible = ViewModel.IsCostUsageControlVisible;
      userControlReportUnitParameterBlock1.Visible = ViewModel.IsReportUnitControlVisible;
      userControlReferencePeriodParameterBlock1.Visible = ViewModel.IsReferencePeriodControlVisible;
      userControlYearEndingDateParameterBlock1.Visible = ViewModel.IsYearEndingDateControlVisible;
      userControlDateRangeParameterBlock1.Visible = ViewModel.IsDateRangeControlVisible;
      userControlDifferencePercentageParameterBlock1.Visible = ViewModel.IsDifferencePercentageControlVisible;
      userControlProjectItemParameterBlock1.Visible = ViewModel.IsProjectItemControlVisible;
      userControlScenarioParameterBlock1.Visible = ViewModel.IsScenarioControlVisible;
      userControlScenarioRadioBlock1.Visible = ViewModel.IsScenarioRadioControlVisible;
      userControlVariableParameterBlock1.Visible = ViewModel.IsVariableControlVisible;
      userControlDiagnosticsOptionsParameterBlock1.Visible = ViewModel.IsDiagnosticsControlVisible;
      userControlSignatures1.Visible = ViewModel.IsSignaturesControlVisible;
      userControlGuaranteedSavingsReportParameterBlock1.Visible = ViewModel.IsGuaranteedSavingsReportControlVisible;
      userControlSimpleSavingsReportParameters1.Visible = ViewModel.IsSimpleSavingsReportControlVisible;
      userControlMeterDetailsReportParameters1.Visible = ViewModel.IsMeterDetailsReportControlVisible;
      userControlSortOrderParameterBlock1.Visible = ViewModel.IsSortOrderParameterControlVisible;
      userControlReportYearsParameterBlock1.Visible = ViewModel.IsReportYearsControlVisible;
      userControlUomParameterBlock1.Visible = ViewModel.IsUomControlVisible;
      userControlTimeAcrossItemsReportParameterBlock1.Visible = ViewModel.IsTimeAcrossItemsReportControlVisible;
      userControlCommonReportOptions1.Visible = ViewModel.IsCommonReportOptionsControlVisible;
      userControlTouTypesParameterBlock1.Visible = ViewModel.IsTouTypesControlVisible;
      panelReportGroup.Visible = ViewModel.IsReportGroupSelected;
      // The group panel and the single Run button never show together. For example, a group or a
      // group member selected gives false, and a plain library report gives true.
      panelRunReportButton.Visible = !ViewModel.IsReportGroupSelected && !ViewModel.IsReportGroupReportSelected;
      // The same button either creates the group being defined or runs the reports of an existing
      // group.
      buttonRunGroup.Text = ViewModel.IsCreateNewReportGroupSelected ? ResourcesShared.CreateReportGroup : ResourcesShared.RunReports;
      buttonApply.Text = Properties.Resources.ReportHolderView_RunReport;

      // This override must come after the general assignments. Otherwise the IsUomControlVisible
      // line above would hide the block again for benchmark reports.
      if (ViewModel.SelectedReport is BenchmarkReport)
      {
        userControlUomParameterBlock1.Visible = true;
        userControlUomParameterBlock1.RefreshUOM();
      }
    }

    #endregion
    
    #region Event handling /report options group

    /// <summary>
    /// Dispatches on the property name string, and each branch returns after it finishes. The names
    /// must match what the view model raises exactly.
    /// </summary>
    private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Report")
      {
        // The options holder may be hidden entirely for some selections.
        flowLayoutPanel1.Visible = ViewModel.IsReportParametersHolderVisible;
        // During a group run the panel stays collapsed even though each member report is selected
        // and raises this event.
        reportContainerSplit.Collapsed = !ViewModel.IsReportParametersHolderVisible || creatingGroupReports;
        // A saved report is reloaded from its stored document data, not rebuilt from parameters.
        // For that reason the parameter blocks are not rebound.
        if (ViewModel.IsSavedReportSelected)
        {
          DisplaySavedReport(ViewModel.ReportDefinition);
          return;
        }

        // Suspending and then resuming the binding forces the title label and the Enabled bindings
        // to read the newly selected report's view model values again.
        var titleBindingManager = labelReportOptionsTitle.BindingContext[masterRecordBinding];
        // The check uses the proxy's manager through the title label's context. It only applies
        // when the manager is a PropertyManager, the kind WinForms uses for a single object rather
        // than a list.
        if (titleBindingManager != null && titleBindingManager is PropertyManager)
        {
          (BindingContext[masterRecordBinding] as PropertyManager).SuspendBinding();
          (BindingContext[masterRecordBinding] as PropertyManager).ResumeBinding();
        }

        // Every block receives its view model before UpdateUserControlsVisibiliy runs, so a block
        // becomes visible already showing the new report's data.
        userControlAggregationLevelParameterBlock1.SetViewModel(ViewModel.AggregationLevelViewModel);
        userControlBillAssignmentParameterBlock1.SetViewModel(ViewModel.BillAssignmentViewModel);
        userControlCostUsageParameterBlock1.SetViewModel(ViewModel.CostUsageViewModel);
        userControlReportUnitParameterBlock1.SetViewModel(ViewModel.ReportUnitViewModel);
        // Date-related blocks also get the project settings, which the other blocks do not take.
        userControlReferencePeriodParameterBlock1.SetViewModel(ViewModel.ReferencePeriodViewModel, CacheManager.ProjectSettings);
        userControlYearEndingDateParameterBlock1.SetViewModel(ViewModel.YearEndingDateViewModel, CacheManager.ProjectSettings);
        userControlDateRangeParameterBlock1.SetViewModel(ViewModel.DateRangeViewModel, CacheManager.ProjectSettings);
        userControlDifferencePercentageParameterBlock1.SetViewModel(ViewModel.DifferencePercentageViewModel);
        userControlProjectItemParameterBlock1.SetViewModel(ViewModel.ProjectItemViewModel);
        userControlReportYearsParameterBlock1.SetViewModel(ViewModel.ReportYearsViewModel);
        userControlScenarioParameterBlock1.SetViewModel(ViewModel.ScenarioViewModel);
        userControlScenarioRadioBlock1.SetViewModel(ViewModel.ScenarioRadioViewModel);
        userControlVariableParameterBlock1.SetViewModel(ViewModel.VariableViewModel);
        userControlDiagnosticsOptionsParameterBlock1.SetViewModel(ViewModel.DiagnosticsViewModel, CacheManager.ProjectSettings);
        userControlSignatures1.SetViewModel(ViewModel.SignaturesViewModel);
        userControlGuaranteedSavingsReportParameterBlock1.SetViewModel(ViewModel.GuaranteedSavingsReportViewModel);
        userControlSimpleSavingsReportParameters1.SetViewModel(ViewModel.SimpleSavingsReportViewModel);
        userControlMeterDetailsReportParameters1.SetViewModel(ViewModel.MeterDetailReportParametersViewModel);
        userControlSortOrderParameterBlock1.SetViewModel(ViewModel.SortOrderParameterViewModel);
        userControlTimeAcrossItemsReportParameterBlock1.SetViewModel(ViewModel.TimeAcrossItemsReportViewModel);
        // The unit block takes the cost/usage, variable and scenario view models. It is refreshed
        // when any of those three selections change.
        userControlUomParameterBlock1.SetViewModel(ViewModel.CostUsageViewModel, ViewModel.VariableViewModel, ViewModel.ScenarioViewModel, CacheManager.ProjectSettings);
        userControlCommonReportOptions1.SetViewModel(ViewModel.CommonReportOptionsControlViewModel);
        userControlTouTypesParameterBlock1.SetViewModel(ViewModel.TouTypeOptionsControlViewModel);
        // Visibility is applied last, after all blocks are rebound.
        UpdateUserControlsVisibiliy();
        return;
      }

      if (e.PropertyName == "DifferencePercentageEnabled")
      {
        // Only this one block is updated; its Visible and Enabled are set directly instead of
        // through the binding.
        userControlDifferencePercentageParameterBlock1.Visible = ViewModel.IsDifferencePercentageControlVisible;
        userControlDifferencePercentageParameterBlock1.Enabled = ViewModel.IsDifferencePercentageControlEnabled;
        return;
      }

      // The view model copies the actual visibility of the aggregation-level block back from the
      // control.
      if (e.PropertyName == "SelectedReportLevelChanged")
      {
        ViewModel.IsLevelControlVisible = userControlAggregationLevelParameterBlock1.Visible;
        return;
      }

      if (e.PropertyName == "SelectedVariableChanged" || e.PropertyName == "SelectedCostUsageChanged" || e.PropertyName == "SelectedScenarioChanged")
      {
        // Hidden unit blocks skip the refresh. UpdateUserControlsVisibiliy refreshes the block
        // again when it forces it visible.
        if (userControlUomParameterBlock1 != null && userControlUomParameterBlock1.Visible)
        {
          userControlUomParameterBlock1.RefreshUOM();
        }
        return;
      }

      if (e.PropertyName == "ReportGroup")
      {
        ReportFolder reportGroup = ViewModel.SelectedReportGroup;
        // The Create New entry shows a placeholder name from resources. With no group at all the
        // name, header and footer are set to null.
        reportGroupName.Text = ViewModel.IsCreateNewReportGroupSelected ? ResourcesShared.NewReportGroup : reportGroup?.Name;
        reportHeader.Text = reportGroup?.ReportHeader;
        reportFooter.Text = reportGroup?.ReportFooter;
        // When no group is selected, View In OC defaults to checked and both export options
        // default to unchecked.
        chkViewInOC.Checked = reportGroup == null || reportGroup.ViewInOC;
        chkExportToPDF.Checked = reportGroup != null && reportGroup.ExportToPDF;
        chkExportToExcel.Checked = reportGroup != null && reportGroup.ExportToExcel;
        var rf = ViewUtils.GetExportedReportsFolder("");
        // An empty stored export folder means the default folder is in use. Unchecking the
        // default-folder cyrirellears nothing; checking it clears the stored folder. See
        // chkSaveToDefaultFolder_CheckedChanged.
        chkSaveToDefaultFolder.Checked = String.IsNullOrEmpty(rf);
        // The same rule is applied by both export check box handlers. The default-folder option
        // only matters when at least one export is chosen.
        chkSaveToDefaultFolder.Enabled = chkExportToPDF.Checked || chkExportToExcel.Checked;
        // Run stays enabled for the Create New entry so it can save the new group. An existing
        // group needs at least one report before it can run.
        buttonRunGroup.Enabled = ViewModel.IsCreateNewReportGroupSelected || (reportGroup != null && reportGroup.ReportDefinitions?.Count > 0);
        // A group that is not yet stored has no member list to edit, so Select Reports is hidden
        // for Create New.
        btnSelectReports.Visible = !ViewModel.IsCreateNewReportGroupSelected;
      }
    }

    public void EditorChangeTask(EditorChangeMessage msg)
    {
      // The previous run's timing text is cleared as soon as the selection changes.
      Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage() {StatusText = ""});
      // The cover goes up before any rebinding, so the user sees a still image instead of blocks
      // being rebuilt.
      CoverControl();
      // DoEvents lets the cover paint before the synchronous editor change starts.
      System.Windows.Forms.Application.DoEvents();
      // Report groups keep the options panel open, because the group fields live there. Any other
      // report folder collapses the panel.
      if (msg.EntityType == typeof(ReportFolder))
      {
        // The folder is read from storage by id to decide whether the options panel should
        // collapse.
        ReportFolder reportFolder = Application.DataReader.GetReportFolderById(msg.EntityId);
        if (reportFolder.ReportFolderType != ReportFolderType.ReportGroup && reportFolder.ReportFolderType != ReportFolderType.NewReportGroup)
          reportContainerSplit.Collapsed = true;
      }
      // The view model handles the selection itself; any PropertyChanged it raises is handled by
      // ViewModel_PropertyChanged during this call.
      ViewModel.EditorChangeTask(msg);
      if (msg.EntityType == typeof (ReportFolder) ||
          msg.EntityType == typeof (ReportDefinition) ||
          msg.EntityType == typeof (ReportSettings))
      {
        // Refresh repaints the rebuilt controls before the cover drops, so the still image is
        // replaced directly by the finished layout.
        Refresh();
        HideCover();
      }
    }

    #endregion

    #region Event handling /report viewing

    /// <summary>
    /// Caps how far the splitter can be dragged. For example, moving it to x = 300 is allowed and
    /// moving it to x = 330 is cancelled. The designer starts it at 323.
    /// </summary>
    private void splitContainer1_SplitterMoving(object sender, SplitMovingEventArgs e)
    {
      if (e.CurrentPoint.X > 320)
        e.Cancel = true;
    }

    /// <summary>
    /// The request is sent synchronously. Afterwards args.ReportCreatingResult holds the outcome,
    /// so the elapsed time measured here covers the whole report build.
    /// </summary>
    private void buttonApply_Click(object sender, EventArgs e)
    {
      // A new message each time. The handlers and the view model write the result and Errors back
      // into this same object.
      var args = new CreateReportMessage
      {
        ReportMessageKind = CreateReportMessage.CreateReportMessageKind.CreateReportRequest
      };
      // The busy cursor is reset to Default by CreateReportTask1 on both success and failure.
      Cursor.Current = Cursors.AppStarting;
      // Wall-clock start, compared below once Send returns.
      DateTime startTime = DateTime.Now;

      Messages.Request.CreateReportRequest.Send(args);

      // Success is read from ReportCreatingResult, not from ReportMessageKind, which only carries
      // the request kind set above.
      if (args.ReportCreatingResult == CreateReportMessage.CreateReportMessageKind.ReportCreatedOK)
      {
        TimeSpan duration = DateTime.Now - startTime;
        double secondsElapsed = duration.TotalSeconds;
        // Durations under 2 seconds keep two decimal places, for example 0.48 stays "0.48". Longer
        // durations are rounded to whole seconds, for example 12.6 becomes "13", formatted with
        // the invariant culture.
        var secondsElapsedStr = 
          secondsElapsed < 2 ?
          secondsElapsed.ToString("f2") :
          Math.Round(secondsElapsed).ToString(CultureInfo.InvariantCulture);

        // The status text uses the selected report's name at the moment the run finishes.
        Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage() { StatusText = String.Format(Properties.Resources.StatusText_ReportCompletedInSec, ViewModel.SelectedReport.Name, secondsElapsedStr) });
      }
      else
      {
        // On failure the error text goes into the status bar as well as into the message box shown
        // by CreateReportTask1.
        Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage() { StatusText = String.Format(Properties.Resources.StatusText_ReportFailed, args.Errors) });
      }
    }
     
    /// <summary>
    /// CreateReportRequest has two handlers registered. This one builds the preview and reports
    /// warnings or errors. CreateReportTask2 collapses the options panel. The message Kind is
    /// rewritten to ReportCreatedOK or ReportFailed before these handlers act on it.
    /// </summary>
    private void CreateReportTask1(CreateReportMessage msg)
    {
      // Any other kind, including the CreateReportRequest kind set by buttonApply_Click, is
      // ignored by this handler.
      if (msg.ReportMessageKind == CreateReportMessage.CreateReportMessageKind.ReportCreatedOK)
      {
        // The preview is built from the selected report's template, so the view model must already
        // hold the report that was just created.
        CreateReportPreview(ViewModel.SelectedReport.ReportTemplate);
        Cursor.Current = Cursors.Default;
        // A report that succeeded can still carry warning text in Errors. That case is shown as a
        // warning, not as an error.
        if (!String.IsNullOrEmpty(msg.Errors))
        {
          // During a group run the message is queued and the modal box is skipped, so the loop
          // over reports is not interrupted.
          if (supressWarnings)
          {
            reportCreatingResults.Add(msg);
            return;
          }
          XtraMessageBox.Show(msg.Errors, ResourcesShared.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      else if (msg.ReportMessageKind == CreateReportMessage.CreateReportMessageKind.ReportFailed)
      {
        Cursor.Current = Cursors.Default;
        // DoEvents lets the cursor change paint before a modal error box blocks the thread.
        System.Windows.Forms.Application.DoEvents();
        if (!String.IsNullOrEmpty(msg.Errors))
        {
          if (supressWarnings)
          {
            reportCreatingResults.Add(msg);
            return;
          }
          XtraMessageBox.Show(msg.Errors, ResourcesShared.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    /// <summary>
    /// For a single report, the options panel is collapsed so the preview has the full width. Group
    /// runs skip this because buttonRunGroup_Click has already collapsed the panel and restores it
    /// when the run ends.
    /// </summary>
    private void CreateReportTask2(CreateReportMessage msg)
    {
      // Failed reports leave the panel open, so the user can change options and retry.
      if (msg.ReportMessageKind == CreateReportMessage.CreateReportMessageKind.ReportCreatedOK && !creatingGroupReports)
      {
        // The cover is raised around the collapse, which also raises and hides its own cover
        // through the split events.
        CoverControl();
        reportContainerSplit.Collapsed = true;
        HideCover();
      }
    }

    /// <summary>
    /// MakeSelected is false, so the tree gains the node without moving the selection. Also called
    /// through SaveReportCommandHandler.CreateTreeNodeEvent when a preview is saved.
    /// </summary>
    private void CreateTreeNode(long itemId, Type itemType, string itemName, long parentId, Type parentType)
    {
      ProjectTreeChangeMessage changeMessage = ProjectTreeChangeMessage.MakeCreateNodeMessage(itemId, itemType, itemName, parentId, parentType, this);
      changeMessage.MakeSelected = false;
      Messages.Event.ProjectTreeChange.Send(changeMessage);
      Application.Context.ProjectInfo.IsDirty = true;
    }

    /// <summary>
    /// Used by btnSelectReports_Click for each report removed from a group. The project is marked
    /// dirty on each call.
    /// </summary>
    private void DeleteTreeNode(long itemId, Type itemType)
    {
      ProjectTreeChangeMessage changeMessage = ProjectTreeChangeMessage.MakeDeleteNodeMessage(itemId, itemType, this);
      changeMessage.MakeSelected = false;
      Messages.Event.ProjectTreeChange.Send(changeMessage);
      Application.Context.ProjectInfo.IsDirty = true;
    }

    /// <summary>
    /// Each tab is titled with the currently selected report name. Callers then add a single
    /// PrintControl, which other methods read as Controls[0].
    /// </summary>
    private XtraTabPage CreateReportTabPage()
    {
      XtraTabPage page = new XtraTabPage { Text = ViewModel.SelectedReportName };
      page.ShowCloseButton = DefaultBoolean.True;
      reportViewer.TabPages.Add(page);
      reportViewer.SelectedTabPage = page;
      page.Controls.Clear();
      return page;
    }

    /// <summary>
    /// The whole creation runs under the cover, with a finally block, so a failure cannot leave the
    /// cover raised. During a group run, each control is also added to groupPrintControls for the
    /// later export.
    /// </summary>
    private PrintControl CreatePrintControl(PrintingSystemBase printingSystem)
    {
      // Returned as null only if creation throws, in which case the exception still propagates
      // after the cover is removed.
      PrintControl printControl = null;
      CoverControl();
      try
      {
        printControl = new PrintControl {Dock = DockStyle.Fill};
        printControl.ShowPageMargins = false;
        // The bar manager builds the preview toolbar. The main menu and toolbar customization are
        // turned off.
        PrintBarManager manager = new PrintBarManager { Form = printControl };
        manager.Initialize(printControl);
        manager.MainMenu.Visible = false;
        manager.AllowCustomization = false;
        // The close-preview button is relabelled. CloseAllReportsCommandHandler, added in
        // SetPrintingSystemCommands, supplies its action.
        manager.GetBarItemByCommand(PrintingSystemCommand.ClosePreview).Caption = ResourcesShared.CloseAllReports;
        // A null Tag marks the preview as unsaved. GetReportPrintControl sets the Tag right after
        // this method returns for stored reports.
        printControl.Tag = null;
        printControl.PrintingSystem = printingSystem;
        // Handlers are attached before the tab is created, so the toolbar works as soon as the
        // preview appears.
        SetPrintingSystemCommands(printingSystem);
        CreateReportTabPage().Controls.Add(printControl);
        if (creatingGroupReports)
          groupPrintControls.Add(printControl);
      }
      finally
      {
        HideCover();
      }
      return printControl;
    }

    /// <summary>
    /// A save handler is attached to each printing system so that saving adds a tree node. The
    /// project export handlers replace the built-in export commands.
    /// </summary>
    private void SetPrintingSystemCommands(PrintingSystemBase printingSystem)
    {
      // The handler keeps the report name from when the preview was built, even if the selection
      // changes later.
      var handler = new SaveReportCommandHandler(ViewModel.SelectedReportName, Application.DataServices);
      handler.CreateTreeNodeEvent += CreateTreeNode;
      printingSystem.AddCommandHandler(handler);
      printingSystem.AddCommandHandler(new CloseAllReportsCommandHandler());
      // Open is hidden; ClosePreview is shown for every preview.
      printingSystem.SetCommandVisibility(PrintingSystemCommand.Open, CommandVisibility.None);
      printingSystem.SetCommandVisibility(PrintingSystemCommand.ClosePreview, CommandVisibility.All);
      // Each export format is routed to a handler built with the project settings, replacing the
      // printing system's built-in export.
      printingSystem.AddCommandHandler(new ExportToXlsCommandHandler(CacheManager.ProjectSettings));
      printingSystem.AddCommandHandler(new ExportToXlsxCommandHandler(CacheManager.ProjectSettings));
      printingSystem.AddCommandHandler(new ExportToHtmlCommandHandler(CacheManager.ProjectSettings));
      printingSystem.AddCommandHandler(new ExportToMhtCommandHandler(CacheManager.ProjectSettings));
      printingSystem.AddCommandHandler(new ExportToRtfCommandHandler(CacheManager.ProjectSettings));
      printingSystem.AddCommandHandler(new ExportToPdfCommandHandler(CacheManager.ProjectSettings));
      printingSystem.AddCommandHandler(new ExportToCsvCommandHandler(CacheManager.ProjectSettings));
    }

    /// <summary>
    /// If a tab is already showing this saved report, that tab is focused and reused instead of
    /// opening a duplicate. Tabs are matched by the ReportDefinition Id held in PrintControl.Tag. A
    /// null Tag marks an unsaved, freshly run report.
    /// </summary>
    private PrintControl GetReportPrintControl(ReportDefinition savingDefinition)
    {
      // Returns null only when no definition is given. Otherwise it returns an existing or a new
      // control.
      PrintControl printControl = null;
      if (savingDefinition == null)
        return null;

      foreach (XtraTabPage page in reportViewer.TabPages)
      {
        // The tab's first control is taken as its preview. Tabs whose first control is something
        // else are skipped through the as-cast.
        printControl = page.Controls[0] as PrintControl;
        var printControlTag = printControl?.Tag as ReportDefinition;
        if (printControlTag != null && printControlTag.Id == savingDefinition.Id)
        {
          reportViewer.SelectedTabPage = page;
          return printControl;
        }
      }
      // A fresh printing system, since stored reports are loaded from document bytes rather than
      // built from a template.
      printControl = CreatePrintControl(new PrintingSystem());
      printControl.Tag = savingDefinition;
      return printControl;
    }

    /// <summary>
    /// Applied to previews loaded from storage. Because Save is hidden here, SaveAllOpenReports
    /// skips these previews.
    /// </summary>
    private void SetCommandVisibility(PrintingSystemBase printingSystem)
    {
      printingSystem.SetCommandVisibility(PrintingSystemCommand.Thumbnails, CommandVisibility.All);
      printingSystem.SetCommandVisibility(PrintingSystemCommand.PageSetup, CommandVisibility.None);
      printingSystem.SetCommandVisibility(PrintingSystemCommand.Save, CommandVisibility.None);
      printingSystem.SetCommandVisibility(PrintingSystemCommand.EditPageHF, CommandVisibility.None);
      printingSystem.SetCommandVisibility(PrintingSystemCommand.Scale, CommandVisibility.None);
      printingSystem.SetCommandVisibility(PrintingSystemCommand.PageMargins, CommandVisibility.None);
      printingSystem.SetCommandVisibility(PrintingSystemCommand.ClosePreview, CommandVisibility.All);
    }

    /// <summary>
    /// Null definitions are ignored, for example when the view model has no stored report selected.
    /// </summary>
    private void DisplaySavedReport(ReportDefinition savingDefinition)
    {
      if (savingDefinition == null)
        return;
      PrintControl printControl = GetReportPrintControl(savingDefinition);
      if (printControl == null)
        return;
      // The stored bytes are wrapped in a stream that is disposed once LoadDocument returns.
      using (var memoryStream = new System.IO.MemoryStream(Application.DataServices.GetSavedReport(savingDefinition.SavedReport.Id).ReportData))
        printControl.PrintingSystem.LoadDocument(memoryStream);
      SetCommandVisibility(printControl.PrintingSystem);
      // As with fresh previews, thumbnails appear only when the document has more than one page.
      if (printControl.Document.Pages.Count > 1)
      {
        CoverControl();
        printControl.SetThumbnailsVisibility(true);
        HideCover();
      }
    }

    /// <summary>
    /// The display name, built from the project name, report name and today's date, is set before
    /// CreateDocument. For example, "Plant A, Usage, 2024-01-31" is passed through
    /// MakeValidFileName and then used as the default export or save file name.
    /// </summary>
    private void CreateReportPreview(ReportTemplate fReport)
    {
      // A null template does nothing: no tab is opened and no error is shown.
      if (fReport != null)
      {        
        // The tab and its PrintControl are created before CreateDocument runs, using the
        // template's own printing system.
        PrintControl printControl = CreatePrintControl(fReport.PrintingSystem);
        fReport.DisplayName = Sytebex.UI.Reporting.Infrastructure.Utils.MakeValidFileName(string.Format("{0}, {1}, {2}", CacheManager.ProjectSettings.Project.Name.Trim(), ViewModel.SelectedReportName.Trim(), DateTime.Today.ToString("yyyy-MM-dd")));
        fReport.CreateDocument();
        // The project watermark is copied after the document is created and applies to the whole
        // printing system.
        fReport.PrintingSystem.Watermark.CopyFrom(CacheManager.ProjectSettings.GetReportWatermark());
        // The thumbnail pane is shown only for documents with more than one page.
        if (fReport.Pages.Count > 1)
        {
          CoverControl();
          printControl.SetThumbnailsVisibility(true);
          HideCover();
        }
      }
    }

    #endregion

    #region Events handling / common

    /// <summary>
    /// Always removes the first tab until none remain, so no enumeration is in progress while the
    /// collection changes.
    /// </summary>
    private void CloseAllReports()
    {
      CoverControl();
      while (reportViewer.TabPages.Count > 0)
        reportViewer.TabPages.Remove(reportViewer.TabPages[0], true);
      HideCover();
    }

    /// <summary>
    /// The callback message is not used; closing the project only empties the tab control.
    /// </summary>
    private void CloseProjectTsk(CallbackMessage callbackMessage)
    {
      CloseAllReports();
    }

    /// <summary>
    /// Other change types, such as create, select or rename, return immediately.
    /// </summary>
    private void CloseReportOnDeletingTask(ProjectTreeChangeMessage msg)
    {
      if (msg.ChangeType != ProjectTreeChangeType.DeleteNode)
        return;
      if (msg.EntityType == typeof(ReportDefinition))
      {
        // At most one tab can show a given saved report, so the loop stops at the first match.
        // This avoids changing the collection while it is being enumerated.
        foreach (XtraTabPage page in reportViewer.TabPages)
        {
          ReportDefinition reportDefinition = (page.Controls[0] as PrintControl)?.Tag as ReportDefinition;
          if (reportDefinition != null && reportDefinition.Id == msg.Id)
          {
            reportViewer.TabPages.Remove(page, true);
            return;
          }
        }
      }
      else if (msg.EntityType == typeof(ReportFolder))
      {
        // This loop runs backwards, because removing a page while going forwards would skip the
        // page after it.
        for (int i = reportViewer.TabPages.Count - 1; i >= 0; i--)
        {
          ReportDefinition reportDefinition = (reportViewer.TabPages[i].Controls[0] as PrintControl)?.Tag as ReportDefinition;
          // Only reports whose direct folder is the deleted one match; the check compares
          // ReportFolder.Id only.
          if (reportDefinition != null && reportDefinition.ReportFolder.Id == msg.Id)
            reportViewer.TabPages.Remove(reportViewer.TabPages[i], true);
        }
      }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Unsaved reports are tabs whose PrintControl has no ReportDefinition tag, meaning previews
    /// run in this session and never saved.
    /// </summary>
    public bool HasUnsavedReports()
    {
      // Returns true on the first unsaved preview found. With no tabs the result is false.
      bool result = false;
      foreach (XtraTabPage page in reportViewer.TabPages)
      {
        PrintControl pc = page.Controls[0] as PrintControl;
        if (pc != null && pc.Tag == null)
        {
          result = true;
          break;
        }
      }
      return result;
    }

    /// <summary>
    /// Walks every tab and saves each unsaved preview in place.
    /// </summary>
    public void SaveAllOpenReports()
    {
      foreach (XtraTabPage page in reportViewer.TabPages)
      {
        PrintControl pc = page.Controls[0] as PrintControl;
        if (pc != null && pc.Tag == null)
        {
          // Save runs only where the Save command is visible. Saved reports loaded through
          // DisplaySavedReport hide Save.
          if (pc.PrintingSystem.GetCommandVisibility(PrintingSystemCommand.Save) != CommandVisibility.None)
            pc.PrintingSystem.ExecCommand(PrintingSystemCommand.Save, new object[] { true });
        }
      }
    }

    public void ExportGroupReportsToPDF(string targetDir)
    {
      // The argument array carries the source, the mode, the complete preview list and the folder,
      // and the registered PDF handler receives it. The caller ensures the list is not empty
      // before calling.
      object[] args = new object[] { ReportExportSource.AllReportsDifferentFiles, ReportExportMode.DifferentFiles, groupPrintControls, targetDir };
      // The command runs only on the first preview's printing system; the other previews travel
      // inside args.
      if (groupPrintControls[0].PrintingSystem.GetCommandVisibility(PrintingSystemCommand.ExportPdf) != CommandVisibility.None)
        groupPrintControls[0].PrintingSystem.ExecCommand(PrintingSystemCommand.ExportPdf, args);
    }

    public void ExportGroupReportsToXLS(string targetDir)
    {
      // Same layout as the PDF export, with the XLS-specific mode value.
      object[] args = new object[] { ReportExportSource.AllReportsDifferentFiles, ReportXlsExportMode.DifferentFiles, groupPrintControls, targetDir };
      if (groupPrintControls[0].PrintingSystem.GetCommandVisibility(PrintingSystemCommand.ExportXls) != CommandVisibility.None)
        groupPrintControls[0].PrintingSystem.ExecCommand(PrintingSystemCommand.ExportXls, args);
    }

    #endregion

    #region Cover

    /// <summary>
    /// Paired with the Collapsed event below, so each collapse raises and then lowers the cover
    /// exactly once.
    /// </summary>
    private void reportContainerSplit_SplitGroupPanelCollapsing(object sender, SplitGroupPanelCollapsingEventArgs e)
    {
      CoverControl();
    }

    private void reportContainerSplit_SplitGroupPanelCollapsed(object sender, SplitGroupPanelCollapsedEventArgs e)
    {
      HideCover();
    }

    /// <summary>
    /// Cover calls are reference-counted and may nest. Only the first call takes a screenshot and
    /// raises the cover. Every CoverControl call needs a matching HideCover call, or the cover
    /// stays on top.
    /// </summary>
    private void CoverControl()
    {
      if (coversCount == 0)
      {
        getControlImage();
        panelCoverAll.BringToFront();
      }

      // Example: EditorChangeTask raises the count to 1, a collapse moves it to 2 and back to 1,
      // and the HideCover at the end drops it to 0 and sends the cover back.
      coversCount++;
    }

    /// <summary>
    /// The count never drops below zero, so an extra HideCover call does nothing harmful. The
    /// screenshot image is released when the last cover is removed.
    /// </summary>
    private void HideCover()
    {
      if (coversCount > 0)
        coversCount--;

      if (coversCount == 0)
      {
        panelCoverAll.SendToBack();
        // Clearing the image means the next first-level CoverControl takes a fresh screenshot.
        pictureBox1.Image = null;
      }
    }

    /// <summary>
    /// This takes a screenshot of the report area into the cover picture. The cover then shows a
    /// still image while the real controls are rebuilt or resized underneath it. Screen capture
    /// failures are ignored, which leaves a blank bitmap.
    /// </summary>
    private void getControlImage()
    {
      // The bitmap matches the split container's current size, so the still image covers exactly
      // the options panel and the previews.
      Bitmap myimage = new Bitmap(reportContainerSplit.Width, reportContainerSplit.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
      Graphics graphics = Graphics.FromImage(myimage);
      // Capture starts one pixel inside the container's client origin, converted to screen
      // coordinates.
      Point screenPoint = reportContainerSplit.PointToScreen(new Point(1, 1));
      try
      {
        // Whatever is on screen at that spot is copied, including any window overlapping the view.
        graphics.CopyFromScreen(screenPoint.X, screenPoint.Y, 0, 0, reportContainerSplit.Size, CopyPixelOperation.SourceCopy);
      }
      catch
      {
      }
      pictureBox1.Image = myimage;
    }

    #endregion

    private void reportViewer_CloseButtonClick(object sender, EventArgs e)
    {
      ClosePageButtonEventArgs arg = e as ClosePageButtonEventArgs;
      // The clicked page is removed, not the selected one, so closing a background tab leaves the
      // current tab selected.
      reportViewer.TabPages.Remove(arg.Page as XtraTabPage, true);
    }

    /// <summary>
    /// The index wraps in both directions, and Shift reverses the direction. Hidden pages are
    /// skipped. The caller guarantees there are at least two pages.
    /// </summary>
    private void NextReportTabPage()
    {
      int ccount = reportViewer.TabPages.Count;
      int nindex = reportViewer.SelectedTabPageIndex;
      do
      {
        // Example with three pages and page 0 selected: forward goes to 1; with Shift held, 0 - 1
        // = -1 wraps to 2.
        nindex += keyShift ? -1 : 1;
        if (nindex == -1)
          nindex = ccount - 1;
        else if (nindex == ccount)
          nindex = 0;
      } while (!reportViewer.TabPages[nindex].PageVisible);
      // The tab control gets focus before the index changes.
      reportViewer.Select();
      reportViewer.SelectedTabPageIndex = nindex;
    }

    private void ReportHolderView_Enter(object sender, EventArgs e)
    {
      // Resuming on Enter lets Ctrl shortcuts work again once focus returns to this view.
      KListener.Resume();
    }

    private void ReportHolderView_Leave(object sender, EventArgs e)
    {
      KListener.Pause();
    }

    /// <summary>
    /// An invisible, zero-size WPF window is placed relative to the main form before the dialog
    /// opens. Every code path that opens it must close it again.
    /// </summary>
    private void openFileDialogWindow()
    {
      fileDialogWindow = new Window();
      // The window sits a quarter of the main form's width in and a sixth of its height down. For
      // example, a form at (100, 50) sized 1200x900 gives (400, 200).
      fileDialogWindow.Left = mainForm.Left + mainForm.Width/4;
      fileDialogWindow.Top = mainForm.Top + mainForm.Height/6;
      fileDialogWindow.Width = 0;
      fileDialogWindow.Height = 0;
      fileDialogWindow.WindowStyle = WindowStyle.None;
      fileDialogWindow.ResizeMode = ResizeMode.NoResize;
      fileDialogWindow.WindowStartupLocation = WindowStartupLocation.Manual;
      // The window has zero size and no border, so showing it puts nothing visible on screen.
      fileDialogWindow.Show();
    }

    private void closeFileDialogWindow()
    {
      // Called on both the OK and the cancel branches of the group export dialog.
      fileDialogWindow.Close();
      fileDialogWindow = null;
    }

    /// <summary>
    /// Returns a screen point half the viewer's width right and half its height minus 20 down from
    /// its Location. For example, Location (0, 0) and size 800x600 give (400, 280) before
    /// conversion.
    /// </summary>
    public Point ReportViewerCenter()
    {
      Point point = reportViewer.Location;
      point.X += (reportViewer.Width / 2);
      point.Y += (reportViewer.Height / 2) - 20;
      point = reportViewer.PointToScreen(point);
      return point;
    }

    #region Group report

    private void buttonRunGroup_Click(object sender, EventArgs e)
    {
      // For the Create New entry the button only saves the new group; nothing is run.
      if (ViewModel.IsCreateNewReportGroupSelected)
      {
        CreateNewReportGroupFromUI();
        return;
      }

      // Kept before the loop because selecting each member's node changes the view model's
      // selection. The finally block uses it to select the group again.
      ReportFolder reportGroup = ViewModel.SelectedReportGroup;
      // The edited name, header, footer and check boxes are stored before any report runs.
      SaveReportGroupFields();
      // While supressWarnings is set, CreateReportTask1 adds messages to reportCreatingResults
      // instead of opening a message box for each report. While creatingGroupReports is set, every
      // new preview control is also kept in groupPrintControls for export.
      supressWarnings = true;
      creatingGroupReports = true;
      // The panel is collapsed once for the whole run, and the flag set above keeps it collapsed.
      reportContainerSplit.Collapsed = true;
      bool reportsExported = false;
      try
      {
        string targetDir = "";
        // Both lists are cleared on every run. Otherwise an export would include previews, and the
        // summary would include messages, left over from a previous group run.
        reportCreatingResults.Clear();
        groupPrintControls.Clear();
        if (chkExportToPDF.Checked || chkExportToExcel.Checked)
        {
          // With the default box checked the default folder is used; otherwise the remembered
          // folder, with the default passed as fallback.
          targetDir = chkSaveToDefaultFolder.Checked ? ViewUtils.GetDefaultExportedReportsFolder() : ViewUtils.GetExportedReportsFolder(ViewUtils.GetDefaultExportedReportsFolder());
          // The base folder is created before the dialog opens, so InitialDirectory points to a
          // folder that exists. The final target folder is created separately, after it has been
          // resolved.
          if (!System.IO.Directory.Exists(targetDir))
            System.IO.Directory.CreateDirectory(targetDir);
          if (!chkSaveToDefaultFolder.Checked)
          {
            SaveFileDialog sfd = new SaveFileDialog();
            // The dialog picks a folder, not a file. A non-breaking space is appended to the group
            // name as the suggested file name, and the chosen path is trimmed before use.
            // String.Trim treats U+00A0 as white space, so it is removed again.
            sfd.FileName = ViewModel.SelectedReportGroup.Name + "\u00A0";
            // Filter text and the relaxed path and name checks let the user accept a folder-like
            // entry that is not an existing file.
            sfd.Filter = @"Directory | directory";
            sfd.InitialDirectory = targetDir;
            sfd.CheckPathExists = false;
            sfd.RestoreDirectory = true;
            sfd.ValidateNames = false;

            openFileDialogWindow();
            if (sfd.ShowDialog() == DialogResult.OK)
            {
              // The parent of the chosen path becomes the remembered export folder only when it
              // differs from the starting folder. The full chosen path, which includes the
              // group-name entry, becomes the target folder.
              string tmp = System.IO.Path.GetDirectoryName(sfd.FileName);
              if (tmp != targetDir)
                ViewUtils.SaveExportedReportsFolder(tmp);
              targetDir = sfd.FileName.Trim();
            }
            else
            {
              // On cancel nothing runs, but the finally block still reselects the group, resets
              // both flags and finds empty lists, so no box is shown.
              closeFileDialogWindow();
              return;
            }
            closeFileDialogWindow();
          } 
          else
            targetDir = System.IO.Path.Combine(targetDir, ViewModel.SelectedReportGroup.Name);
          if (!System.IO.Directory.Exists(targetDir))
            System.IO.Directory.CreateDirectory(targetDir);

        }
        // Run order is by SequenceNumber, with ties broken by name. For example, (1, "B"), (0,
        // "Z"), (1, "A") run as Z, A, B.
        IOrderedEnumerable<ReportDefinition> reportDefinitions =
          ViewModel.SelectedReportGroup.ReportDefinitions.OrderBy(x => x.SequenceNumber).ThenBy(x => x.Name);

        // Each report runs by selecting its tree node and then invoking the normal Run Report
        // path. Selecting the node is what loads that report's settings into the view model before
        // buttonApply_Click reads them. If the two steps were swapped, a report would run with the
        // previous report's options.
        foreach (ReportDefinition reportDefinition in reportDefinitions)
        {
          Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeSelectNodeMessage(reportDefinition.Id, typeof(ReportDefinition), this));
          // The group button's sender and args are passed through; buttonApply_Click ignores both.
          buttonApply_Click(sender, e);
        }


        // Exporting happens only after every report in the group has run. This ensures
        // groupPrintControls holds all the previews. Both export methods read
        // groupPrintControls[0], so nothing is exported when no preview was created (every
        // report failed), and the failures are shown below.
        if ((chkExportToPDF.Checked || chkExportToExcel.Checked) && groupPrintControls.Count > 0)
        {
          if (chkExportToPDF.Checked)
          {
            ExportGroupReportsToPDF(targetDir);
          }
          if (chkExportToExcel.Checked)
          {
            ExportGroupReportsToXLS(targetDir);
          }
          // reportsExported is set only when the export calls return without throwing. The success
          // box in the finally block depends on it.
          reportsExported = true;
        }
      }
      finally
      {
        // Selecting the group node again returns the panel to the group fields after the member
        // reports were selected.
        Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeSelectNodeMessage(reportGroup.Id, typeof(ReportFolder), this));
        // Both flags are cleared here rather than inside the try block. A failure part way through
        // must not leave later single-report runs collecting warnings silently or adding their
        // preview controls to groupPrintControls.
        supressWarnings = false;
        creatingGroupReports = false;
        // If every report failed, no tab exists, so the options panel is opened again.
        if (reportViewer.TabPages.Count == 0)
          reportContainerSplit.Collapsed = false;
        // Warnings and errors suppressed during the run are shown once, combined. If any collected
        // message is a failure, the whole box switches to the error caption and icon. Text already
        // contained in the combined message is skipped, so identical errors from several reports
        // appear only once.
        if (reportCreatingResults.Count > 0)
        {
          string messages = "";
          string caption = ResourcesShared.Warning;
          MessageBoxIcon warningType = MessageBoxIcon.Warning;

          foreach (CreateReportMessage item in reportCreatingResults)
          {
            if (item.ReportMessageKind == CreateReportMessage.CreateReportMessageKind.ReportFailed)
            {
              warningType = MessageBoxIcon.Error;
              caption = ResourcesShared.Error;
            }
            // Only non-empty Errors are ever queued, so Contains never receives null. Example: "x
            // failed", "x failed", "y" produce "x failed\ny". A message already contained inside
            // an earlier one is also skipped.
            if (!messages.Contains(item.Errors))
              messages += string.Format("{0}{1}", String.IsNullOrEmpty(messages) ? "" : "\n", item.Errors);
          }
          XtraMessageBox.Show(messages, caption, MessageBoxButtons.OK, warningType);
        }

        // Shown after any warning box, so the user sees problems first and the success notice
        // last.
        if (reportsExported)
        {
          XtraMessageBox.Show(ResourcesShared.ReportsExportedSuccessfully, ResourcesShared.OperationComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void CreateNewReportGroupFromUI()
    {
      ReportFolder parent = Application.DataReader.GetReportFolderById(100);
      ReportFolder newReportGroup = new ReportFolder
      {
        ParentReportFolder = parent,
        ReportFolderType = ReportFolderType.ReportGroup,
        Name = reportGroupName.Text,
        ReportHeader = reportHeader.Text,
        ReportFooter = reportFooter.Text,
        ViewInOC = true,
        ExportToPDF = chkExportToPDF.Checked,
        ExportToExcel = chkExportToExcel.Checked
      };
      // The save runs as a one-job batch through the data services.
      SaveJob sJob = new SaveJob(newReportGroup);
      Application.DataServices.ProcessJobs(new List<IJob>() { sJob });
      // The tree node is added only after the save assigns an Id. DoEvents lets the node appear
      // before it is selected.
      if (newReportGroup.Id > 0)
      {
        // The node is placed under the parent folder read at the start of this method.
        CreateTreeNode(newReportGroup.Id, typeof(ReportFolder), newReportGroup.Name, parent.Id, typeof(ReportFolder));
        System.Windows.Forms.Application.DoEvents();
        Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeSelectNodeMessage(newReportGroup.Id, typeof(ReportFolder), this));
      }
    }

    private void SaveReportGroupFields()
    {
      // Writes the panel's current field values into the selected group object and then stores it.
      ReportFolder reportGroup = ViewModel.SelectedReportGroup;

      // Nothing is written when no group is selected.
      if (reportGroup == null)
        return;
      // A group deleted from storage since it was selected is not written back.
      if (reportGroup.Id != 0 && Application.DataReader.GetReportFolderById(reportGroup.Id) == null)
        return;
      reportGroup.Name = reportGroupName.Text;
      reportGroup.ReportHeader = reportHeader.Text;
      reportGroup.ReportFooter = reportFooter.Text;
      reportGroup.ViewInOC = chkViewInOC.Checked;
      reportGroup.ExportToPDF = chkExportToPDF.Checked;
      reportGroup.ExportToExcel = chkExportToExcel.Checked;
      UpdateJob sJob = new UpdateJob(reportGroup);
      // Runs as a one-job batch, like every other store in this view.
      Application.DataServices.ProcessJobs(new List<IJob>() { sJob });
    }

    /// <summary>
    /// Names start from the count of copies of this library report already in the group and then
    /// increase until unused. For example, with "Usage" and "Usage (1)" present, the count is 2,
    /// giving "Usage (2)".
    /// </summary>
    private string GetIndexedReportName(ReportFolder reportGroup, ReportDefinition libraryReport)
    {
      string reportName;
      // If no copies exist but the plain name is already taken, i starts at 0 and the loop then
      // gives "Usage (1)".
      int i = reportGroup.ReportDefinitions.Where(x => x.LibraryReport_Id == libraryReport.Id).Count();
      while (true)
      {
        string index = i > 0 ? string.Format(" ({0})", i) : "";
        reportName = libraryReport.Name + index;
        if (reportGroup.ReportDefinitions.Where(x => x.Name == reportName).Count() <= 0)
          break;
        i++;
      }
      return reportName;
    }

    private void UpdateReportDefinition(ReportDefinition reportDefinition)
    {
      // Stores the definition, marks the project dirty and renames its tree node. The rename
      // message is sent even when only the sequence changed.
      UpdateJob updJob = new UpdateJob(reportDefinition);
      Application.DataServices.ProcessJobs(new List<IJob>() { updJob });
      Application.Context.ProjectInfo.IsDirty = true;
      Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeNameChangeMessage(reportDefinition.Id, typeof(ReportDefinition), reportDefinition.Name, this));
    }

    /// <summary>
    /// Only library reports can be added, and only to ordinary report groups; anything else is
    /// ignored. A negative sequence appends the report at the end, and an empty name gets an
    /// indexed unique name.
    /// </summary>
    public void AddReportToGroup(long reportId, long groupId, int sequence = -1, string name = "")
    {
      ReportDefinition libraryReport = Application.DataServices.GetReportDefinitionById(reportId);
      // If the target is the selected group, that object is reused, so the new report is added to
      // its in-memory list below.
      ReportFolder reportGroup = ViewModel.SelectedReportGroup?.Id == groupId ? ViewModel.SelectedReportGroup : Application.DataServices.GetReportFolderById(groupId);
      if (libraryReport == null || libraryReport.ReportType != ReportType.LibraryReport || reportGroup == null || reportGroup.ReportFolderType != ReportFolderType.ReportGroup)
        return;

      if (string.IsNullOrEmpty(name))
        name = GetIndexedReportName(reportGroup, libraryReport);

      ReportDefinition reportDefinition = new ReportDefinition
      {
        Name                         = name,
        ReportFolder                 = reportGroup,
        ReportType                   = ReportType.GroupReport,
        LibraryReport_Id             = reportId,
        ShowForClassicBaselineMode   = libraryReport.ShowForClassicBaselineMode,
        ShowForTMYWeatherMode        = libraryReport.ShowForTMYWeatherMode
      };
      // Example: a group with three reports and sequence -1 gets SequenceNumber 3, which places it
      // after existing numbers 0 to 2.
      if (sequence >= 0)
        reportDefinition.SequenceNumber = sequence;
      else
        reportDefinition.SequenceNumber = reportGroup.ReportDefinitions.Count;

      SaveJob saveJob = new SaveJob(reportDefinition);
      Application.DataServices.ProcessJobs(new List<IJob>() { saveJob });
      Application.Context.ProjectInfo.IsDirty = true;
      // The tree node and the in-memory list are updated only when the save produced an Id.
      if (reportDefinition.Id > 0)
      {
        CreateTreeNode(reportDefinition.Id, typeof(ReportDefinition), reportDefinition.Name, reportGroup.Id, typeof(ReportFolder));
        reportGroup.ReportDefinitions.Add(reportDefinition);
      }
      // Recomputed from the selected group, so adding the first report enables the Run button.
      buttonRunGroup.Enabled = ViewModel.IsCreateNewReportGroupSelected || (ViewModel.SelectedReportGroup != null && (ViewModel.SelectedReportGroup.ReportDefinitions?.Count ?? 0) > 0);
    }

    private void btnSelectReports_Click(object sender, EventArgs e)
    {
      List<ReportDefinition> listReports = ViewModel.SelectedReportGroup.ReportDefinitions.ToList();
      IList<ReportDefinition> selectedReports = reportGroupReportsForm.ShowTreeDialog(listReports, ViewModel.SelectedReportGroup.Name);
      // A null result leaves the group unchanged.
      if (selectedReports != null)
      {
        ReportFolder groupFolder = ViewModel.SelectedReportGroup;
        // A lazy projection, checked against each existing group member below.
        IEnumerable<long> selectedReportIds = selectedReports.Select(x => x.Id);
        // Reports missing from the dialog result are deleted. Their Ids are serialised as a comma
        // list without brackets, for example [3,7] becomes "3,7", and deleted in a single call.
        List<long> deletedReportFromGroupIds = groupFolder.ReportDefinitions.Where(x => !selectedReportIds.Contains(x.Id)).Select(x => x.Id).ToList();
        if (deletedReportFromGroupIds.Count > 0)
        {
          var ids = JsonConvert.SerializeObject(deletedReportFromGroupIds).Replace("[", "").Replace("]", "");
          // Tree nodes and in-memory entries are removed first. The stored rows are then deleted
          // in one call with the id list built above.
          foreach (long reportId in deletedReportFromGroupIds)
          {
            DeleteTreeNode(reportId, typeof(ReportDefinition));
            var removedReport = groupFolder.ReportDefinitions.FirstOrDefault(x => x.Id == reportId);
            groupFolder.ReportDefinitions.Remove(removedReport);
          }
          Application.DataEditor.DeleteGroupReports(ids);
        }

        // Existing reports are updated only when their name or sequence changed. Entries with Id 0
        // are new and are added afterwards.
        foreach (var selectedReport in selectedReports.Where(x => x.Id != 0))
        {
          // Each edited entry is compared with its stored record, so reports that are unchanged
          // get no update and no rename message.
          ReportDefinition storedReport = Application.DataServices.GetReportDefinitionById(selectedReport.Id);
          if (storedReport != null)
          {
            if (storedReport.Name != selectedReport.Name || storedReport.SequenceNumber != selectedReport.SequenceNumber)
              UpdateReportDefinition(selectedReport);
          }
        }

        // Id 0 marks an entry added in the dialog. Its dialog sequence and name are kept; only an
        // empty name gets an indexed one.
        foreach (ReportDefinition groupReport in selectedReports.Where(x => x.Id == 0))
        {
          AddReportToGroup(groupReport.LibraryReport_Id, groupFolder.Id, groupReport.SequenceNumber, groupReport.Name);
        }

        // The member list in the tree is refreshed before the group is selected again, which
        // reloads the panel through the ReportGroup branch.
        Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeRefreshReportGroupReportsMessage(groupFolder.Id, typeof(ReportFolder), groupFolder));
        Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeSelectNodeMessage(groupFolder.Id, typeof(ReportFolder), this));
        buttonRunGroup.Enabled = ViewModel.IsCreateNewReportGroupSelected || groupFolder != null && (groupFolder.ReportDefinitions?.Count ?? 0) > 0;
      }
    }

    private void chkExportToPDF_CheckedChanged(object sender, EventArgs e)
    {
      // Unchecking both export boxes disables the default-folder option, whose value then has no
      // effect on a run.
      chkSaveToDefaultFolder.Enabled = chkExportToPDF.Checked || chkExportToExcel.Checked;
    }

    private void chkExportToExcel_CheckedChanged(object sender, EventArgs e)
    {
      chkSaveToDefaultFolder.Enabled = chkExportToPDF.Checked || chkExportToExcel.Checked;
    }

    /// <summary>
    /// Once the last tab is removed, the options panel opens again.
    /// </summary>
    private void reportViewer_ControlRemoved(object sender, ControlEventArgs e)
    {
      // Fires for any control removed from the tab control, including pages removed by shortcuts,
      // close buttons and deletions.
      if (reportViewer.TabPages.Count == 0)
        reportContainerSplit.Collapsed = false;
    }

    private void chkSaveToDefaultFolder_CheckedChanged(object sender, EventArgs e)
    {
      // Example: when the ReportGroup branch sets the box to checked because the stored folder is
      // empty, this handler stores the empty value again.
      if (chkSaveToDefaultFolder.Checked)
      {
        ViewUtils.SaveExportedReportsFolder("");
      }
    }
    #endregion

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Designer container for components that need disposal.
    /// </summary>
    private IContainer components = null;
    /// <summary>
    /// Panel1 holds the options, Panel2 holds reportViewer, and Collapsed hides Panel1 because
    /// CollapsePanel is Panel1.
    /// </summary>
    private SplitContainerControl reportContainerSplit;
    private PanelControl panelRunReportButton;
    /// <summary>
    /// The order in which controls are added in the designer code sets their top-to-bottom order in
    /// the options panel.
    /// </summary>
    private FlowLayoutPanel flowLayoutPanel1;
    private UserControlReferencePeriodParameterBlock userControlReferencePeriodParameterBlock1;
    private UserControlDateRangeParameterBlock userControlDateRangeParameterBlock1;
    private UserControlCostUsageParameterBlock userControlCostUsageParameterBlock1;
    private UserControlBillAssignmentParameterBlock userControlBillAssignmentParameterBlock1;
    private UserControlProjectItemParameterBlock userControlProjectItemParameterBlock1;
    private UserControlAggregationLevelParameterBlock userControlAggregationLevelParameterBlock1;
    private UserControlReportYearsParameterBlock userControlReportYearsParameterBlock1;
    private UserControlScenarioParameterBlock userControlScenarioParameterBlock1;
    private UserControlDifferencePercentageParameterBlock userControlDifferencePercentageParameterBlock1;
    private UserControlVariableParameterBlock userControlVariableParameterBlock1;
    private UserControlDiagnosticsOptionsParameterBlock userControlDiagnosticsOptionsParameterBlock1;
    private UserControlUomParameterBlock userControlUomParameterBlock1;
    private UserControlReportUnitParameterBlock userControlReportUnitParameterBlock1;
    private UserControlGuaranteedSavingsReportParameterBlock userControlGuaranteedSavingsReportParameterBlock1;
    private UserControlSimpleSavingsReportParameters userControlSimpleSavingsReportParameters1;
    private UserControlTimeAcrossItemsReportParameterBlock userControlTimeAcrossItemsReportParameterBlock1;
    private UserControlScenarioRadioBlock userControlScenarioRadioBlock1;
    private UserControlTouTypesParameterBlock userControlTouTypesParameterBlock1;
    private UserControlYearEndingDateParameterBlock userControlYearEndingDateParameterBlock1;
    private UserControlMeterDetailsReportParameters userControlMeterDetailsReportParameters1;
    private UserControlSortOrderParameterBlock userControlSortOrderParameterBlock1;
    private UserControlSignaturesParameterBlock userControlSignatures1;
    private UserControlCommonReportOptions userControlCommonReportOptions1;
    private SimpleButton buttonApply;
    private Panel panelReportOptionsHeader;
    /// <summary>
    /// Each page holds one PrintControl as Controls[0]; its Tag separates stored previews (a
    /// ReportDefinition) from unsaved ones (null).
    /// </summary>
    private XtraTabControl reportViewer;
    private PanelControl panelCoverControls;
    private PanelControl panelReportOptionsTitle;
    private LabelControl labelReportOptionsTitle;
    private XtraScrollableControl xtraScrollableControl1;
    /// <summary>
    /// The cover panel is a sibling of the split container. CoverControl and HideCover change its
    /// z-order to show or hide it.
    /// </summary>
    private PanelControl panelCoverAll;
    /// <summary>
    /// Shows the screenshot taken by getControlImage while the cover is raised.
    /// </summary>
    private PictureBox pictureBox1;
    private Panel panelReportGroup;
    private GroupControl gcReportGroup;
    private SimpleButton buttonRunGroup;
    private LabelControl labelControl4;
    /// <summary>
    /// Together with chkExportToPDF, this decides whether a group run exports and whether the
    /// default-folder box is enabled.
    /// </summary>
    private CheckEdit chkExportToExcel;
    private CheckEdit chkExportToPDF;
    /// <summary>
    /// Loaded from and stored to the group's ViewInOC field.
    /// </summary>
    private CheckEdit chkViewInOC;
    private LabelControl labelControl3;
    private LabelControl labelControl2;
    private LabelControl labelControl1;
    /// <summary>
    /// The footer, header and name edits are read when the group is saved and filled when a group
    /// is selected.
    /// </summary>
    private TextEdit reportFooter;
    private TextEdit reportHeader;
    private TextEdit reportGroupName;
    private SimpleButton btnSelectReports;
    private Panel panel1;
    private Panel panel2;
    private ColorDialog colorDialog1;
    /// <summary>
    /// Checked means exports go to the default folder with a subfolder named after the group;
    /// unchecked asks for a folder.
    /// </summary>
    private CheckEdit chkSaveToDefaultFolder;

    /// <summary>
    /// Disposes the designer's components container, then the base view.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-generated layout, which also wires the event handlers for the buttons, check boxes,
    /// splitter, tabs and focus. The split container is added before the cover panel.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportHolderView));
      this.reportContainerSplit = new SplitContainerControl();
      this.xtraScrollableControl1 = new XtraScrollableControl();
      this.flowLayoutPanel1 = new FlowLayoutPanel();
      this.panelReportOptionsHeader = new Panel();
      this.panelReportOptionsTitle = new PanelControl();
      this.labelReportOptionsTitle = new LabelControl();
      this.panelReportGroup = new Panel();
      this.panel2 = new Panel();
      this.buttonRunGroup = new SimpleButton();
      this.panel1 = new Panel();
      this.gcReportGroup = new GroupControl();
      this.chkSaveToDefaultFolder = new CheckEdit();
      this.btnSelectReports = new SimpleButton();
      this.labelControl4 = new LabelControl();
      this.chkExportToExcel = new CheckEdit();
      this.chkExportToPDF = new CheckEdit();
      this.chkViewInOC = new CheckEdit();
      this.labelControl3 = new LabelControl();
      this.labelControl2 = new LabelControl();
      this.labelControl1 = new LabelControl();
      this.reportFooter = new TextEdit();
      this.reportHeader = new TextEdit();
      this.reportGroupName = new TextEdit();
      this.userControlBillAssignmentParameterBlock1 = new UserControlBillAssignmentParameterBlock();
      this.userControlCostUsageParameterBlock1 = new UserControlCostUsageParameterBlock();
      this.userControlReportUnitParameterBlock1 = new UserControlReportUnitParameterBlock();
      this.userControlReferencePeriodParameterBlock1 = new UserControlReferencePeriodParameterBlock();
      this.userControlYearEndingDateParameterBlock1 = new UserControlYearEndingDateParameterBlock();
      this.userControlDateRangeParameterBlock1 = new UserControlDateRangeParameterBlock();
      this.userControlVariableParameterBlock1 = new UserControlVariableParameterBlock();
      this.userControlUomParameterBlock1 = new UserControlUomParameterBlock();
      this.userControlAggregationLevelParameterBlock1 = new UserControlAggregationLevelParameterBlock();
      this.userControlProjectItemParameterBlock1 = new UserControlProjectItemParameterBlock();
      this.userControlTimeAcrossItemsReportParameterBlock1 = new UserControlTimeAcrossItemsReportParameterBlock();
      this.userControlScenarioParameterBlock1 = new UserControlScenarioParameterBlock();
      this.userControlScenarioRadioBlock1 = new UserControlScenarioRadioBlock();
      this.userControlReportYearsParameterBlock1 = new UserControlReportYearsParameterBlock();
      this.userControlDifferencePercentageParameterBlock1 = new UserControlDifferencePercentageParameterBlock();
      this.userControlGuaranteedSavingsReportParameterBlock1 = new UserControlGuaranteedSavingsReportParameterBlock();
      this.userControlSimpleSavingsReportParameters1 = new UserControlSimpleSavingsReportParameters();
      this.userControlTouTypesParameterBlock1 = new UserControlTouTypesParameterBlock();
      this.userControlMeterDetailsReportParameters1 = new UserControlMeterDetailsReportParameters();
      this.userControlSortOrderParameterBlock1 = new UserControlSortOrderParameterBlock();
      this.userControlSignatures1 = new UserControlSignaturesParameterBlock();
      this.userControlCommonReportOptions1 = new UserControlCommonReportOptions();
      this.userControlDiagnosticsOptionsParameterBlock1 = new UserControlDiagnosticsOptionsParameterBlock();
      this.panelRunReportButton = new PanelControl();
      this.buttonApply = new SimpleButton();
      this.panelCoverControls = new PanelControl();
      this.reportViewer = new XtraTabControl();
      this.panelCoverAll = new PanelControl();
      this.pictureBox1 = new PictureBox();
      this.colorDialog1 = new ColorDialog();
      ((ISupportInitialize)(this.reportContainerSplit)).BeginInit();
      this.reportContainerSplit.SuspendLayout();
      this.xtraScrollableControl1.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.panelReportOptionsHeader.SuspendLayout();
      ((ISupportInitialize)(this.panelReportOptionsTitle)).BeginInit();
      this.panelReportOptionsTitle.SuspendLayout();
      this.panelReportGroup.SuspendLayout();
      this.panel2.SuspendLayout();
      ((ISupportInitialize)(this.gcReportGroup)).BeginInit();
      this.gcReportGroup.SuspendLayout();
      ((ISupportInitialize)(this.chkSaveToDefaultFolder.Properties)).BeginInit();
      ((ISupportInitialize)(this.chkExportToExcel.Properties)).BeginInit();
      ((ISupportInitialize)(this.chkExportToPDF.Properties)).BeginInit();
      ((ISupportInitialize)(this.chkViewInOC.Properties)).BeginInit();
      ((ISupportInitialize)(this.reportFooter.Properties)).BeginInit();
      ((ISupportInitialize)(this.reportHeader.Properties)).BeginInit();
      ((ISupportInitialize)(this.reportGroupName.Properties)).BeginInit();
      ((ISupportInitialize)(this.panelRunReportButton)).BeginInit();
      this.panelRunReportButton.SuspendLayout();
      ((ISupportInitialize)(this.panelCoverControls)).BeginInit();
      ((ISupportInitialize)(this.reportViewer)).BeginInit();
      ((ISupportInitialize)(this.panelCoverAll)).BeginInit();
      this.panelCoverAll.SuspendLayout();
      ((ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // reportContainerSplit
      // 
      this.reportContainerSplit.CollapsePanel = SplitCollapsePanel.Panel1;
      resources.ApplyResources(this.reportContainerSplit, "reportContainerSplit");
      this.reportContainerSplit.Name = "reportContainerSplit";
      this.reportContainerSplit.Panel1.Controls.Add(this.xtraScrollableControl1);
      this.reportContainerSplit.Panel1.Controls.Add(this.panelCoverControls);
      this.reportContainerSplit.Panel2.Controls.Add(this.reportViewer);
      this.reportContainerSplit.SplitterPosition = 323;
      this.reportContainerSplit.SplitterMoving += new SplitMovingEventHandler(this.splitContainer1_SplitterMoving);
      this.reportContainerSplit.SplitGroupPanelCollapsing += new SplitGroupPanelCollapsingEventHandler(this.reportContainerSplit_SplitGroupPanelCollapsing);
      this.reportContainerSplit.SplitGroupPanelCollapsed += new SplitGroupPanelCollapsedEventHandler(this.reportContainerSplit_SplitGroupPanelCollapsed);
      // 
      // xtraScrollableControl1
      // 
      this.xtraScrollableControl1.Controls.Add(this.flowLayoutPanel1);
      resources.ApplyResources(this.xtraScrollableControl1, "xtraScrollableControl1");
      this.xtraScrollableControl1.Name = "xtraScrollableControl1";
      // 
      // flowLayoutPanel1
      // 
      resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
      this.flowLayoutPanel1.BackColor = Color.Transparent;
      this.flowLayoutPanel1.Controls.Add(this.panelReportOptionsHeader);
      this.flowLayoutPanel1.Controls.Add(this.panelReportGroup);
      this.flowLayoutPanel1.Controls.Add(this.userControlBillAssignmentParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlCostUsageParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlReportUnitParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlReferencePeriodParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlYearEndingDateParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlDateRangeParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlVariableParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlUomParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlAggregationLevelParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlProjectItemParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlTimeAcrossItemsReportParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlScenarioParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlScenarioRadioBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlReportYearsParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlDifferencePercentageParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlGuaranteedSavingsReportParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlSimpleSavingsReportParameters1);
      this.flowLayoutPanel1.Controls.Add(this.userControlTouTypesParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlMeterDetailsReportParameters1);
      this.flowLayoutPanel1.Controls.Add(this.userControlSortOrderParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.userControlSignatures1);
      this.flowLayoutPanel1.Controls.Add(this.userControlCommonReportOptions1);
      this.flowLayoutPanel1.Controls.Add(this.userControlDiagnosticsOptionsParameterBlock1);
      this.flowLayoutPanel1.Controls.Add(this.panelRunReportButton);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      // 
      // panelReportOptionsHeader
      // 
      this.panelReportOptionsHeader.BackColor = Color.Transparent;
      this.panelReportOptionsHeader.Controls.Add(this.panelReportOptionsTitle);
      resources.ApplyResources(this.panelReportOptionsHeader, "panelReportOptionsHeader");
      this.panelReportOptionsHeader.Name = "panelReportOptionsHeader";
      // 
      // panelReportOptionsTitle
      // 
      this.panelReportOptionsTitle.Controls.Add(this.labelReportOptionsTitle);
      resources.ApplyResources(this.panelReportOptionsTitle, "panelReportOptionsTitle");
      this.panelReportOptionsTitle.Name = "panelReportOptionsTitle";
      // 
      // labelReportOptionsTitle
      // 
      this.labelReportOptionsTitle.Appearance.Font = ((Font)(resources.GetObject("labelReportOptionsTitle.Appearance.Font")));
      this.labelReportOptionsTitle.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
      resources.ApplyResources(this.labelReportOptionsTitle, "labelReportOptionsTitle");
      this.labelReportOptionsTitle.Name = "labelReportOptionsTitle";
      // 
      // panelReportGroup
      // 
      this.panelReportGroup.Controls.Add(this.panel2);
      this.panelReportGroup.Controls.Add(this.panel1);
      this.panelReportGroup.Controls.Add(this.gcReportGroup);
      resources.ApplyResources(this.panelReportGroup, "panelReportGroup");
      this.panelReportGroup.Name = "panelReportGroup";
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.buttonRunGroup);
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      // 
      // buttonRunGroup
      // 
      resources.ApplyResources(this.buttonRunGroup, "buttonRunGroup");
      this.buttonRunGroup.Name = "buttonRunGroup";
      this.buttonRunGroup.Click += new EventHandler(this.buttonRunGroup_Click);
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // gcReportGroup
      // 
      resources.ApplyResources(this.gcReportGroup, "gcReportGroup");
      this.gcReportGroup.Controls.Add(this.chkSaveToDefaultFolder);
      this.gcReportGroup.Controls.Add(this.btnSelectReports);
      this.gcReportGroup.Controls.Add(this.labelControl4);
      this.gcReportGroup.Controls.Add(this.chkExportToExcel);
      this.gcReportGroup.Controls.Add(this.chkExportToPDF);
      this.gcReportGroup.Controls.Add(this.chkViewInOC);
      this.gcReportGroup.Controls.Add(this.labelControl3);
      this.gcReportGroup.Controls.Add(this.labelControl2);
      this.gcReportGroup.Controls.Add(this.labelControl1);
      this.gcReportGroup.Controls.Add(this.reportFooter);
      this.gcReportGroup.Controls.Add(this.reportHeader);
      this.gcReportGroup.Controls.Add(this.reportGroupName);
      this.gcReportGroup.Name = "gcReportGroup";
      this.gcReportGroup.ShowCaption = false;
      // 
      // chkSaveToDefaultFolder
      // 
      resources.ApplyResources(this.chkSaveToDefaultFolder, "chkSaveToDefaultFolder");
      this.chkSaveToDefaultFolder.Name = "chkSaveToDefaultFolder";
      this.chkSaveToDefaultFolder.Properties.Caption = resources.GetString("chkSaveToDefaultFolder.Properties.Caption");
      this.chkSaveToDefaultFolder.CheckedChanged += new EventHandler(this.chkSaveToDefaultFolder_CheckedChanged);
      // 
      // btnSelectReports
      // 
      resources.ApplyResources(this.btnSelectReports, "btnSelectReports");
      this.btnSelectReports.Name = "btnSelectReports";
      this.btnSelectReports.Click += new EventHandler(this.btnSelectReports_Click);
      // 
      // labelControl4
      // 
      resources.ApplyResources(this.labelControl4, "labelControl4");
      this.labelControl4.Name = "labelControl4";
      // 
      // chkExportToExcel
      // 
      resources.ApplyResources(this.chkExportToExcel, "chkExportToExcel");
      this.chkExportToExcel.Name = "chkExportToExcel";
      this.chkExportToExcel.Properties.Caption = resources.GetString("chkExportToExcel.Properties.Caption");
      this.chkExportToExcel.CheckedChanged += new EventHandler(this.chkExportToExcel_CheckedChanged);
      // 
      // chkExportToPDF
      // 
      resources.ApplyResources(this.chkExportToPDF, "chkExportToPDF");
      this.chkExportToPDF.Name = "chkExportToPDF";
      this.chkExportToPDF.Properties.Caption = resources.GetString("chkExportToPDF.Properties.Caption");
      this.chkExportToPDF.CheckedChanged += new EventHandler(this.chkExportToPDF_CheckedChanged);
      // 
      // chkViewInOC
      // 
      resources.ApplyResources(this.chkViewInOC, "chkViewInOC");
      this.chkViewInOC.Name = "chkViewInOC";
      this.chkViewInOC.Properties.Caption = resources.GetString("chkViewInOC.Properties.Caption");
      // 
      // labelControl3
      // 
      resources.ApplyResources(this.labelControl3, "labelControl3");
      this.labelControl3.Name = "labelControl3";
      // 
      // labelControl2
      // 
      resources.ApplyResources(this.labelControl2, "labelControl2");
      this.labelControl2.Name = "labelControl2";
      // 
      // labelControl1
      // 
      resources.ApplyResources(this.labelControl1, "labelControl1");
      this.labelControl1.Name = "labelControl1";
      // 
      // reportFooter
      // 
      resources.ApplyResources(this.reportFooter, "reportFooter");
      this.reportFooter.Name = "reportFooter";
      // 
      // reportHeader
      // 
      resources.ApplyResources(this.reportHeader, "reportHeader");
      this.reportHeader.Name = "reportHeader";
      // 
      // reportGroupName
      // 
      resources.ApplyResources(this.reportGroupName, "reportGroupName");
      this.reportGroupName.Name = "reportGroupName";
      // 
      // userControlBillAssignmentParameterBlock1
      // 
      resources.ApplyResources(this.userControlBillAssignmentParameterBlock1, "userControlBillAssignmentParameterBlock1");
      this.userControlBillAssignmentParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlBillAssignmentParameterBlock1.Name = "userControlBillAssignmentParameterBlock1";
      // 
      // userControlCostUsageParameterBlock1
      // 
      this.userControlCostUsageParameterBlock1.Appearance.BackColor = ((Color)(resources.GetObject("userControlCostUsageParameterBlock1.Appearance.BackColor")));
      this.userControlCostUsageParameterBlock1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.userControlCostUsageParameterBlock1, "userControlCostUsageParameterBlock1");
      this.userControlCostUsageParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlCostUsageParameterBlock1.Name = "userControlCostUsageParameterBlock1";
      // 
      // userControlReportUnitParameterBlock1
      // 
      this.userControlReportUnitParameterBlock1.Appearance.BackColor = ((Color)(resources.GetObject("userControlReportUnitParameterBlock1.Appearance.BackColor")));
      this.userControlReportUnitParameterBlock1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.userControlReportUnitParameterBlock1, "userControlReportUnitParameterBlock1");
      this.userControlReportUnitParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlReportUnitParameterBlock1.Name = "userControlReportUnitParameterBlock1";
      // 
      // userControlReferencePeriodParameterBlock1
      // 
      resources.ApplyResources(this.userControlReferencePeriodParameterBlock1, "userControlReferencePeriodParameterBlock1");
      this.userControlReferencePeriodParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlReferencePeriodParameterBlock1.Name = "userControlReferencePeriodParameterBlock1";
      // 
      // userControlYearEndingDateParameterBlock1
      // 
      this.userControlYearEndingDateParameterBlock1.Appearance.BackColor = ((Color)(resources.GetObject("userControlYearEndingDateParameterBlock1.Appearance.BackColor")));
      this.userControlYearEndingDateParameterBlock1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.userControlYearEndingDateParameterBlock1, "userControlYearEndingDateParameterBlock1");
      this.userControlYearEndingDateParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlYearEndingDateParameterBlock1.Name = "userControlYearEndingDateParameterBlock1";
      // 
      // userControlDateRangeParameterBlock1
      // 
      resources.ApplyResources(this.userControlDateRangeParameterBlock1, "userControlDateRangeParameterBlock1");
      this.userControlDateRangeParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlDateRangeParameterBlock1.Name = "userControlDateRangeParameterBlock1";
      // 
      // userControlVariableParameterBlock1
      // 
      resources.ApplyResources(this.userControlVariableParameterBlock1, "userControlVariableParameterBlock1");
      this.userControlVariableParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlVariableParameterBlock1.Name = "userControlVariableParameterBlock1";
      // 
      // userControlUomParameterBlock1
      // 
      resources.ApplyResources(this.userControlUomParameterBlock1, "userControlUomParameterBlock1");
      this.userControlUomParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlUomParameterBlock1.Name = "userControlUomParameterBlock1";
      // 
      // userControlAggregationLevelParameterBlock1
      // 
      resources.ApplyResources(this.userControlAggregationLevelParameterBlock1, "userControlAggregationLevelParameterBlock1");
      this.userControlAggregationLevelParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlAggregationLevelParameterBlock1.Name = "userControlAggregationLevelParameterBlock1";
      // 
      // userControlProjectItemParameterBlock1
      // 
      resources.ApplyResources(this.userControlProjectItemParameterBlock1, "userControlProjectItemParameterBlock1");
      this.userControlProjectItemParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlProjectItemParameterBlock1.Name = "userControlProjectItemParameterBlock1";
      // 
      // userControlTimeAcrossItemsReportParameterBlock1
      // 
      resources.ApplyResources(this.userControlTimeAcrossItemsReportParameterBlock1, "userControlTimeAcrossItemsReportParameterBlock1");
      this.userControlTimeAcrossItemsReportParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlTimeAcrossItemsReportParameterBlock1.Name = "userControlTimeAcrossItemsReportParameterBlock1";
      // 
      // userControlScenarioParameterBlock1
      // 
      resources.ApplyResources(this.userControlScenarioParameterBlock1, "userControlScenarioParameterBlock1");
      this.userControlScenarioParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlScenarioParameterBlock1.Name = "userControlScenarioParameterBlock1";
      // 
      // userControlScenarioRadioBlock1
      // 
      this.userControlScenarioRadioBlock1.Appearance.BackColor = ((Color)(resources.GetObject("userControlScenarioRadioBlock1.Appearance.BackColor")));
      this.userControlScenarioRadioBlock1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.userControlScenarioRadioBlock1, "userControlScenarioRadioBlock1");
      this.userControlScenarioRadioBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlScenarioRadioBlock1.Name = "userControlScenarioRadioBlock1";
      // 
      // userControlReportYearsParameterBlock1
      // 
      resources.ApplyResources(this.userControlReportYearsParameterBlock1, "userControlReportYearsParameterBlock1");
      this.userControlReportYearsParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlReportYearsParameterBlock1.Name = "userControlReportYearsParameterBlock1";
      // 
      // userControlDifferencePercentageParameterBlock1
      // 
      resources.ApplyResources(this.userControlDifferencePercentageParameterBlock1, "userControlDifferencePercentageParameterBlock1");
      this.userControlDifferencePercentageParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlDifferencePercentageParameterBlock1.Name = "userControlDifferencePercentageParameterBlock1";
      // 
      // userControlGuaranteedSavingsReportParameterBlock1
      // 
      resources.ApplyResources(this.userControlGuaranteedSavingsReportParameterBlock1, "userControlGuaranteedSavingsReportParameterBlock1");
      this.userControlGuaranteedSavingsReportParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlGuaranteedSavingsReportParameterBlock1.Name = "userControlGuaranteedSavingsReportParameterBlock1";
      // 
      // userControlSimpleSavingsReportParameters1
      // 
      resources.ApplyResources(this.userControlSimpleSavingsReportParameters1, "userControlSimpleSavingsReportParameters1");
      this.userControlSimpleSavingsReportParameters1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlSimpleSavingsReportParameters1.Name = "userControlSimpleSavingsReportParameters1";
      // 
      // userControlTouTypesParameterBlock1
      // 
      resources.ApplyResources(this.userControlTouTypesParameterBlock1, "userControlTouTypesParameterBlock1");
      this.userControlTouTypesParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlTouTypesParameterBlock1.Name = "userControlTouTypesParameterBlock1";
      // 
      // userControlMeterDetailsReportParameters1
      // 
      resources.ApplyResources(this.userControlMeterDetailsReportParameters1, "userControlMeterDetailsReportParameters1");
      this.userControlMeterDetailsReportParameters1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlMeterDetailsReportParameters1.Name = "userControlMeterDetailsReportParameters1";
      // 
      // userControlSortOrderParameterBlock1
      // 
      resources.ApplyResources(this.userControlSortOrderParameterBlock1, "userControlSortOrderParameterBlock1");
      this.userControlSortOrderParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlSortOrderParameterBlock1.Name = "userControlSortOrderParameterBlock1";
      // 
      // userControlSignatures1
      // 
      resources.ApplyResources(this.userControlSignatures1, "userControlSignatures1");
      this.userControlSignatures1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlSignatures1.Name = "userControlSignatures1";
      // 
      // userControlCommonReportOptions1
      // 
      resources.ApplyResources(this.userControlCommonReportOptions1, "userControlCommonReportOptions1");
      this.userControlCommonReportOptions1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlCommonReportOptions1.Name = "userControlCommonReportOptions1";
      // 
      // userControlDiagnosticsOptionsParameterBlock1
      // 
      resources.ApplyResources(this.userControlDiagnosticsOptionsParameterBlock1, "userControlDiagnosticsOptionsParameterBlock1");
      this.userControlDiagnosticsOptionsParameterBlock1.MouseWheelScrollsRadiosAndDropdowns = false;
      this.userControlDiagnosticsOptionsParameterBlock1.Name = "userControlDiagnosticsOptionsParameterBlock1";
      // 
      // panelRunReportButton
      // 
      this.panelRunReportButton.BorderStyle = BorderStyles.NoBorder;
      this.panelRunReportButton.Controls.Add(this.buttonApply);
      resources.ApplyResources(this.panelRunReportButton, "panelRunReportButton");
      this.panelRunReportButton.Name = "panelRunReportButton";
      // 
      // buttonApply
      // 
      resources.ApplyResources(this.buttonApply, "buttonApply");
      this.buttonApply.Name = "buttonApply";
      this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
      // 
      // panelCoverControls
      // 
      resources.ApplyResources(this.panelCoverControls, "panelCoverControls");
      this.panelCoverControls.Appearance.BackColor = ((Color)(resources.GetObject("panelCoverControls.Appearance.BackColor")));
      this.panelCoverControls.Appearance.Options.UseBackColor = true;
      this.panelCoverControls.Name = "panelCoverControls";
      // 
      // reportViewer
      // 
      resources.ApplyResources(this.reportViewer, "reportViewer");
      this.reportViewer.Name = "reportViewer";
      this.reportViewer.CloseButtonClick += new EventHandler(this.reportViewer_CloseButtonClick);
      this.reportViewer.ControlRemoved += new ControlEventHandler(this.reportViewer_ControlRemoved);
      // 
      // panelCoverAll
      // 
      resources.ApplyResources(this.panelCoverAll, "panelCoverAll");
      this.panelCoverAll.Appearance.BackColor = ((Color)(resources.GetObject("panelCoverAll.Appearance.BackColor")));
      this.panelCoverAll.Appearance.Options.UseBackColor = true;
      this.panelCoverAll.Controls.Add(this.pictureBox1);
      this.panelCoverAll.Name = "panelCoverAll";
      // 
      // pictureBox1
      // 
      this.pictureBox1.BackColor = Color.Transparent;
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      // 
      // ReportHolderView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.reportContainerSplit);
      this.Controls.Add(this.panelCoverAll);
      this.Name = "ReportHolderView";
      this.Enter += new EventHandler(this.ReportHolderView_Enter);
      this.Leave += new EventHandler(this.ReportHolderView_Leave);
      ((ISupportInitialize)(this.reportContainerSplit)).EndInit();
      this.reportContainerSplit.ResumeLayout(false);
      this.xtraScrollableControl1.ResumeLayout(false);
      this.xtraScrollableControl1.PerformLayout();
      this.flowLayoutPanel1.ResumeLayout(false);
      this.flowLayoutPanel1.PerformLayout();
      this.panelReportOptionsHeader.ResumeLayout(false);
      ((ISupportInitialize)(this.panelReportOptionsTitle)).EndInit();
      this.panelReportOptionsTitle.ResumeLayout(false);
      this.panelReportGroup.ResumeLayout(false);
      this.panelReportGroup.PerformLayout();
      this.panel2.ResumeLayout(false);
      ((ISupportInitialize)(this.gcReportGroup)).EndInit();
      this.gcReportGroup.ResumeLayout(false);
      this.gcReportGroup.PerformLayout();
      ((ISupportInitialize)(this.chkSaveToDefaultFolder.Properties)).EndInit();
      ((ISupportInitialize)(this.chkExportToExcel.Properties)).EndInit();
      ((ISupportInitialize)(this.chkExportToPDF.Properties)).EndInit();
      ((ISupportInitialize)(this.chkViewInOC.Properties)).EndInit();
      ((ISupportInitialize)(this.reportFooter.Properties)).EndInit();
      ((ISupportInitialize)(this.reportHeader.Properties)).EndInit();
      ((ISupportInitialize)(this.reportGroupName.Properties)).EndInit();
      ((ISupportInitialize)(this.panelRunReportButton)).EndInit();
      this.panelRunReportButton.ResumeLayout(false);
      ((ISupportInitialize)(this.panelCoverControls)).EndInit();
      ((ISupportInitialize)(this.reportViewer)).EndInit();
      ((ISupportInitialize)(this.panelCoverAll)).EndInit();
      this.panelCoverAll.ResumeLayout(false);
      ((ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

  }
}
