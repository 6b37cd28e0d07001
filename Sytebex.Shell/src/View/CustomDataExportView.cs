// Written from its callers (OCMainForm's Custom Data Export page, CustomDataExportViewModel, which takes the view as its parent and calls UpdateExportDataOptionIndex and UpdateUserControls): the custom data export to Excel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports.CustomDataReport;
using Sytebex.ImportExport;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.UI.Reporting.UI.View;
using Strings = Sytebex.Shell.Resources.Strings;
using InfrastructureStrings = Sytebex.UI.Infrastructure.Resources.Strings;

namespace Sytebex.Shell.View.ImportExport
{
    /// <summary>
    /// Every control writes its choice into the view model at once; UpdateUserControls puts the
    /// view model's choices back into the controls, as after applying saved settings. Export writes
    /// the chosen data into an Excel file.
    /// </summary>
    public class CustomDataExportView : BaseView
    {
        /// <summary>
        /// This is true while code rather than the user sets controls. Every change handler returns
        /// early while it is set, so showing the view model's values neither writes them back nor
        /// starts reloads.
        /// </summary>
        private bool _isUpdating;

        public CustomDataExportView()
        {
            // The view model is built first and receives this view, because it calls
            // UpdateExportDataOptionIndex and UpdateUserControls on it.
            ViewModel = new CustomDataExportViewModel(this);

            InitializeComponent();
            // The project-independent choices are filled once, after InitializeComponent has
            // created the controls.
            FillFixedChoices();

            if (!DesignMode)
            {
                // Outside design mode the project choices are reloaded each time the Custom Data
                // Export page opens.
                Messages.Event.ImpExpWizardOpened.Register(this, ImpExpWizardOpenedTask);
            }
        }

        public CustomDataExportViewModel ViewModel { get; private set; }

        #region Called by the view model

        /// <summary>
        /// The export data option is the TOU data option's value (1, 2 or 3).
        /// </summary>
        public void UpdateExportDataOptionIndex(int value)
        {
            // The previous flag is saved and restored rather than cleared, so a call made during
            // another guarded update does not end that guard early.
            var wasUpdating = _isUpdating;
            _isUpdating = true;
            try
            {
                // Setting EditValue raises _exportDataOption_EditValueChanged, which the flag
                // silences so the value is not sent back to the view model.
                _exportDataOption.EditValue = value;
            }
            finally
            {
                _isUpdating = wasUpdating;
            }
        }

        /// <summary>
        /// Shows every choice of the view model, reloading the lists that depend on the utility and
        /// level first.
        /// </summary>
        public void UpdateUserControls()
        {
            // The flag is cleared at the end rather than restored. Nested helpers such as
            // ReloadUnitOptions restore it to true, so the whole update stays silent.
            _isUpdating = true;
            try
            {
                _dataFormat.EditValue = ViewModel.DataFormatId;
                _utility.EditValue = ViewModel.SelectedUtilityId;
                _level.EditValue = ViewModel.SelectedLevel;
                _allProjectItems.Checked = ViewModel.SelectAllProjectItems;
                _projectItems.Text = ViewModel.SelectedProjectItemsText;
                // Item selection is offered only below project level, where there are items to
                // pick.
                _buttonProjectItems.Enabled = ViewModel.SelectedLevel != Level.Project;
                _scenarioType.EditValue = ViewModel.SelectedScenarioType;
                _showDifference.Checked = ViewModel.ShowScenarioDifference;
                _showPercentDifference.Checked = ViewModel.ShowScenarioPercentDifference;
                _normalization.EditValue = ViewModel.SelectedNormalizationIndex;
                _dateOption.EditValue = ViewModel.SelectedDateOptionIndex;
                _startDate.EditValue = ViewModel.StartDate;
                _endDate.EditValue = ViewModel.EndDate;
                // This is a list index, not a count. Item i holds i + 1 months, so index 11 shows
                // 12 months.
                _monthCount.SelectedIndex = ViewModel.MonthCountIndex;
                _exportDataOption.EditValue = ViewModel.SelectedExportDataOptionIndex;

                // Years are checked by value, and a null year list counts as empty.
                CheckItems(_years, ViewModel.AvailableReportYears ?? new List<int>(), ViewModel.SelectedReportYears, (a, b) => a == b);
                // Unit options are reloaded, not just checked, because they depend on the utility,
                // level and items just shown. They are reloaded after those controls are set.
                ReloadUnitOptions();
                // The cost list was filled from CostOptions.Keys, so item i and entry i of
                // Values.ToList() are meant to be the same option.
                CheckItems(_costOptions, ViewModel.CostOptions.Values.ToList(), ViewModel.SelectedCostOptions, (a, b) => a == b);
                // Variables match by type and id, so a selected option matches a listed one even
                // when it is a different instance.
                CheckItems(_variableOptions, ViewModel.VariableOptions, ViewModel.SelectedVariableOptions,
                    (a, b) => a.VariableType == b.VariableType && a.VariableId == b.VariableId);
            }
            finally
            {
                _isUpdating = false;
            }
        }

        #endregion

        private void ImpExpWizardOpenedTask(ImpExpNavigationState state)
        {
            // Only the Custom Data Export page triggers a reload.
            if (state == ImpExpNavigationState.CustomDataExport)
                LoadChoices();
        }

        /// <summary>
        /// Loads what the open project offers and shows the view model's current choices.
        /// </summary>
        private void LoadChoices()
        {
            // With no project open the controls keep whatever they showed before.
            if (!Application.Context.ProjectInfo.IsProjectOpened)
                return;

            ViewModel.LoadAllSavedSettings();
            _savedSettings.Properties.DataSource = ViewModel.AllSavedSettings;
            ViewModel.RefreshUtilityList();
            _utility.Properties.DataSource = ViewModel.UtilityList;
            // _years is refilled in the same order as AvailableReportYears, so list indices line
            // up with the years for CheckItems and UpdateSelectedYearsByIndices.
            ViewModel.AvailableReportYears = Application.DatabaseController.Database.ReportingServices.GetAvailableReportingYears();
            _years.Items.Clear();
            foreach (var year in ViewModel.AvailableReportYears)
                _years.Items.Add(year);
            // Dates still at DateTime.MinValue (never set) default to the year up to today, from
            // today's date one year earlier through today. Dates already chosen are kept.
            if (ViewModel.StartDate == DateTime.MinValue)
                ViewModel.StartDate = DateTime.Today.AddYears(-1);
            if (ViewModel.EndDate == DateTime.MinValue)
                ViewModel.EndDate = DateTime.Today;
            ViewModel.LoadProjectItems();
            ViewModel.LoadCostOptionList();
            _costOptions.Items.Clear();
            // The cost list is built from the dictionary's keys; CheckItems later pairs it with
            // the values.
            foreach (var name in ViewModel.CostOptions.Keys)
                _costOptions.Items.Add(name);
            ViewModel.LoadVariableOptionList();
            _variableOptions.Items.Clear();
            // Variable options are shown by name, in the order of VariableOptions, which
            // CheckItems relies on.
            foreach (var option in ViewModel.VariableOptions)
                _variableOptions.Items.Add(option.Name);

            // The controls are updated last, once every list is filled, so the checks land on the
            // right items.
            UpdateUserControls();
        }

        /// <summary>
        /// The unit options depend on the utility, the level and the chosen items; the checked ones
        /// stay checked by name.
        /// </summary>
        private void ReloadUnitOptions()
        {
            // The flag is saved and restored, since this runs both inside UpdateUserControls and
            // from user changes.
            var wasUpdating = _isUpdating;
            _isUpdating = true;
            try
            {
                // The unit list depends on the utility, level and chosen items now in the view
                // model.
                ViewModel.LoadUnitOptionList();
                _unitOptions.Items.Clear();
                foreach (var name in ViewModel.PhysicalUnitOptions.Keys)
                    _unitOptions.Items.Add(name);
                // Units are matched by Name, so a selected unit stays checked whenever the new
                // list has an option of the same name, whatever instance it is.
                CheckItems(_unitOptions, ViewModel.PhysicalUnitOptions.Values.ToList(), ViewModel.SelectedUnitOptions, (a, b) => a.Name == b.Name);
                // The selection is rebuilt from what is checked, so units absent from the new list
                // drop out of the view model's selection.
                ViewModel.UpdateSelectedUnitOptionsByIndices(_unitOptions.CheckedIndices);
            }
            finally
            {
                _isUpdating = wasUpdating;
            }
        }

        /// <summary>
        /// Item i of the list and options[i] must be the same entry. The loop stops at the shorter
        /// count, so with 3 items and 2 options the third item keeps its check. Each item in range
        /// is set, so stale checks are cleared, and a null selection unchecks them all.
        /// </summary>
        private static void CheckItems<T>(CheckedListBoxControl list, IList<T> options, IList<T> selected, Func<T, T, bool> same)
        {
            for (var i = 0; i < list.Items.Count && i < options.Count; i++)
                list.SetItemChecked(i, selected != null && selected.Any(x => same(options[i], x)));
        }

        private static string Caption(string resourceName, object fallback)
        {
            // The resource name is composed from a prefix and the enum name, such as
            // "AggregationLevel_" plus a level. A missing or empty resource falls back to the enum
            // value's own name.
            var text = InfrastructureStrings.ResourceManager.GetString(resourceName);
            return string.IsNullOrEmpty(text) ? fallback.ToString() : text;
        }

        /// <summary>
        /// The choices that do not depend on the project.
        /// </summary>
        private void FillFixedChoices()
        {
            // Item values are int casts of the format, matching the int cast in
            // _dataFormat_EditValueChanged.
            _dataFormat.Properties.Items.AddRange(new[]
            {
                new RadioGroupItem((int)CustomDataReportFormat.TimeAcross, "Time Across"),
                new RadioGroupItem((int)CustomDataReportFormat.TimeDown, "Time Down")
            });
            // Item values are Level values themselves, as _level_EditValueChanged casts EditValue
            // to Level.
            foreach (Level level in Enum.GetValues(typeof(Level)))
                _level.Properties.Items.Add(new RadioGroupItem(level, Caption("AggregationLevel_" + level, level)));
            foreach (ReportScenarioType scenarioType in Enum.GetValues(typeof(ReportScenarioType)))
                _scenarioType.Properties.Items.Add(new ImageComboBoxItem(scenarioType.ToString(), scenarioType, -1));
            // Values 0, 1 and 2 are stored as SelectedNormalizationIndex.
            _normalization.Properties.Items.AddRange(new[]
            {
                new RadioGroupItem(0, "Prorated"),
                new RadioGroupItem(1, "Closest"),
                new RadioGroupItem(2, "Overall")
            });
            // Item values are int casts of the option, read back as SelectedDateOptionIndex.
            foreach (DateRangeParameterOption option in Enum.GetValues(typeof(DateRangeParameterOption)))
                _dateOption.Properties.Items.Add(new RadioGroupItem((int)option, Caption("DateRangeParameterOption_" + option, option)));
            // This gives 36 entries, from 1 to 36 months; the selected index is the count minus
            // one.
            for (var i = 1; i <= 36; i++)
                _monthCount.Properties.Items.Add(i + " " + InfrastructureStrings.Months);
            // Item values are int casts of the TOU option, which is the value
            // UpdateExportDataOptionIndex sets.
            _exportDataOption.Properties.Items.AddRange(new[]
            {
                new RadioGroupItem((int)TOUDataOption.BrokenByTOU, "Broken By TOU"),
                new RadioGroupItem((int)TOUDataOption.SummedMaxed, "Summed / Maxed"),
                new RadioGroupItem((int)TOUDataOption.Both, "Both")
            });
        }

        #region Control changes

        private void _savedSettings_EditValueChanged(object sender, EventArgs e)
        {
            // The lookup has no ValueMember, so its edit value is the settings record itself. A
            // null choice or a guarded update does nothing.
            var settings = _savedSettings.EditValue as CustomDataExportSettings;
            if (_isUpdating || settings == null)
                return;
            _settingsName.Text = settings.Name;
            ViewModel.ApplySavedSettings(settings);
            // After the settings are applied, the project items are reloaded for the applied
            // choices and their text is refreshed.
            ViewModel.LoadProjectItems();
            _projectItems.Text = ViewModel.SelectedProjectItemsText;
        }

        private void _buttonSaveSettings_Click(object sender, EventArgs e)
        {
            // A blank name saves nothing, and the name is trimmed before saving.
            if (string.IsNullOrWhiteSpace(_settingsName.Text))
                return;
            ViewModel.SaveSettings(_settingsName.Text.Trim());
            ViewModel.LoadAllSavedSettings();
            // The rebind happens under the guard, so it does not raise
            // _savedSettings_EditValueChanged and apply a setting again.
            _isUpdating = true;
            try
            {
                _savedSettings.Properties.DataSource = ViewModel.AllSavedSettings;
            }
            finally
            {
                _isUpdating = false;
            }
        }

        private void _dataFormat_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isUpdating && _dataFormat.EditValue != null)
                ViewModel.DataFormatId = (int)_dataFormat.EditValue;
        }

        private void _utility_EditValueChanged(object sender, EventArgs e)
        {
            if (_isUpdating || _utility.EditValue == null)
                return;
            // The utility's ValueMember is "Value", which is read back here as a long id.
            ViewModel.SelectedUtilityId = (long)_utility.EditValue;
            // A new utility empties the chosen items and reloads the item list, and the unit
            // options follow.
            ViewModel.SelectedProjectItems = new List<CyriRel.UI.Controls.ITreeListItem>();
            ViewModel.LoadProjectItems();
            _projectItems.Text = ViewModel.SelectedProjectItemsText;
            ReloadUnitOptions();
        }

        private void _level_EditValueChanged(object sender, EventArgs e)
        {
            if (_isUpdating || _level.EditValue == null)
                return;
            ViewModel.SelectedLevel = (Level)_level.EditValue;
            // A new level also starts with no chosen items, and the item button is enabled only
            // below project level.
            ViewModel.SelectedProjectItems = new List<CyriRel.UI.Controls.ITreeListItem>();
            ViewModel.LoadProjectItems();
            _projectItems.Text = ViewModel.SelectedProjectItemsText;
            _buttonProjectItems.Enabled = ViewModel.SelectedLevel != Level.Project;
            ReloadUnitOptions();
        }

        private void _allProjectItems_CheckedChanged(object sender, EventArgs e)
        {
            if (_isUpdating)
                return;
            ViewModel.SelectAllProjectItems = _allProjectItems.Checked;
            _projectItems.Text = ViewModel.SelectedProjectItemsText;
        }

        /// <summary>
        /// The project items of the chosen level are picked in the reports' item selector.
        /// </summary>
        private void _buttonProjectItems_Click(object sender, EventArgs e)
        {
            // There is nothing to pick at project level or before the selector view model exists.
            if (ViewModel.ProjectItemSelectorViewModel == null || ViewModel.SelectedLevel == Level.Project)
                return;

            using (var form = new FormProjectItems())
            {
                form.SetViewModel(ViewModel.ProjectItemSelectorViewModel);
                // The form's level is one less than the Level value, so a Level value of 2 selects
                // form level 1.
                form.SetSelectLevel((int)ViewModel.SelectedLevel - 1);
                // Cancelling leaves the earlier selection untouched.
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                ViewModel.SelectedProjectItems = form.GetSelectedItems().ToList();
            }
            // Picking items turns All Items off. The check box is set under the guard, so its
            // handler does not write SelectAllProjectItems again.
            ViewModel.SelectAllProjectItems = false;
            _isUpdating = true;
            try
            {
                _allProjectItems.Checked = false;
            }
            finally
            {
                _isUpdating = false;
            }
            _projectItems.Text = ViewModel.SelectedProjectItemsText;
            // The unit options depend on the chosen items, so they are reloaded after every pick.
            ReloadUnitOptions();
        }

        private void _scenarioType_EditValueChanged(object sender, EventArgs e)
        {
            // The type test ignores an empty or non-scenario edit value.
            if (!_isUpdating && _scenarioType.EditValue is ReportScenarioType)
                ViewModel.SelectedScenarioType = (ReportScenarioType)_scenarioType.EditValue;
        }

        private void _showDifference_CheckedChanged(object sender, EventArgs e)
        {
            if (!_isUpdating)
                ViewModel.ShowScenarioDifference = _showDifference.Checked;
        }

        private void _showPercentDifference_CheckedChanged(object sender, EventArgs e)
        {
            if (!_isUpdating)
                ViewModel.ShowScenarioPercentDifference = _showPercentDifference.Checked;
        }

        private void _years_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // The view model takes the checked indices, which line up with AvailableReportYears.
            if (!_isUpdating)
                ViewModel.UpdateSelectedYearsByIndices(_years.CheckedIndices);
        }

        private void _normalization_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isUpdating && _normalization.EditValue != null)
                ViewModel.SelectedNormalizationIndex = (int)_normalization.EditValue;
        }

        private void _dateOption_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isUpdating && _dateOption.EditValue != null)
                ViewModel.SelectedDateOptionIndex = (int)_dateOption.EditValue;
        }

        private void _startDate_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isUpdating)
                ViewModel.StartDate = _startDate.DateTime;
        }

        private void _endDate_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isUpdating)
                ViewModel.EndDate = _endDate.DateTime;
        }

        private void _monthCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1, meaning no selection, is not written.
            if (!_isUpdating && _monthCount.SelectedIndex >= 0)
                ViewModel.MonthCountIndex = _monthCount.SelectedIndex;
        }

        private void _unitOptions_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Unit, cost and variable selections are all sent as indices into the view model's
            // option lists, in the order the lists were filled.
            if (!_isUpdating)
                ViewModel.UpdateSelectedUnitOptionsByIndices(_unitOptions.CheckedIndices);
        }

        private void _costOptions_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (!_isUpdating)
                ViewModel.UpdateSelectedCostOptionsByIndices(_costOptions.CheckedIndices);
        }

        private void _variableOptions_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (!_isUpdating)
                ViewModel.UpdateSelectedVariableOptionsByIndices(_variableOptions.CheckedIndices);
        }

        private void _exportDataOption_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isUpdating && _exportDataOption.EditValue != null)
                ViewModel.SelectedExportDataOptionIndex = (int)_exportDataOption.EditValue;
        }

        private void _buttonExport_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = string.Format("Excel (*.xlsx)|*.xlsx|{0}|*.*", Strings.All_Files);
                dialog.DefaultExt = ".xlsx";
                // The dialog starts in the exported-reports folder rather than the data folder
                // used by the bill views.
                dialog.InitialDirectory = ViewUtils.GetDefaultExportedReportsFolder();
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                // A new step collects the export's outcome. Its Info is shown both in the box and
                // in a message box, with an information icon only on Success and a warning icon
                // otherwise.
                var step = new ImportExportStep();
                ViewModel.ExportToExcel(dialog.FileName, step);
                _info.Text = step.Info;
                XtraMessageBox.Show(this, step.Info, "Custom Data Export", MessageBoxButtons.OK,
                    step.Status == StepStatus.Success ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region Component Designer generated code

        private IContainer components = null;
        private LabelControl labelTitle;
        private LabelControl labelSavedSettings;
        private LookUpEdit _savedSettings;
        private TextEdit _settingsName;
        private SimpleButton _buttonSaveSettings;
        private GroupControl groupData;
        private RadioGroup _dataFormat;
        private LabelControl labelUtility;
        private LookUpEdit _utility;
        private RadioGroup _level;
        private CheckEdit _allProjectItems;
        private SimpleButton _buttonProjectItems;
        private LabelControl _projectItems;
        private GroupControl groupScenario;
        private ImageComboBoxEdit _scenarioType;
        private CheckEdit _showDifference;
        private CheckEdit _showPercentDifference;
        private CheckedListBoxControl _years;
        private RadioGroup _normalization;
        private GroupControl groupDates;
        private RadioGroup _dateOption;
        private DateEdit _startDate;
        private DateEdit _endDate;
        private ComboBoxEdit _monthCount;
        private GroupControl groupColumns;
        private CheckedListBoxControl _unitOptions;
        private CheckedListBoxControl _costOptions;
        private CheckedListBoxControl _variableOptions;
        private RadioGroup _exportDataOption;
        private SimpleButton _buttonExport;
        private MemoEdit _info;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each group lays out its own controls at offsets inside the group, and the view scrolls
        /// (AutoScroll) when it is smaller than its 790 by 535 layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new LabelControl();
            this.labelSavedSettings = new LabelControl();
            this._savedSettings = new LookUpEdit();
            this._settingsName = new TextEdit();
            this._buttonSaveSettings = new SimpleButton();
            this.groupData = new GroupControl();
            this._dataFormat = new RadioGroup();
            this.labelUtility = new LabelControl();
            this._utility = new LookUpEdit();
            this._level = new RadioGroup();
            this._allProjectItems = new CheckEdit();
            this._buttonProjectItems = new SimpleButton();
            this._projectItems = new LabelControl();
            this.groupScenario = new GroupControl();
            this._scenarioType = new ImageComboBoxEdit();
            this._showDifference = new CheckEdit();
            this._showPercentDifference = new CheckEdit();
            this._years = new CheckedListBoxControl();
            this._normalization = new RadioGroup();
            this.groupDates = new GroupControl();
            this._dateOption = new RadioGroup();
            this._startDate = new DateEdit();
            this._endDate = new DateEdit();
            this._monthCount = new ComboBoxEdit();
            this.groupColumns = new GroupControl();
            this._unitOptions = new CheckedListBoxControl();
            this._costOptions = new CheckedListBoxControl();
            this._variableOptions = new CheckedListBoxControl();
            this._exportDataOption = new RadioGroup();
            this._buttonExport = new SimpleButton();
            this._info = new MemoEdit();
            this.groupData.SuspendLayout();
            this.groupScenario.SuspendLayout();
            this.groupDates.SuspendLayout();
            this.groupColumns.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(10, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Custom Data Export";
            // 
            // saved settings: the settings record itself is the value.
            // 
            this.labelSavedSettings.Location = new System.Drawing.Point(10, 45);
            this.labelSavedSettings.Name = "labelSavedSettings";
            this.labelSavedSettings.Text = "Saved Settings";
            this._savedSettings.Location = new System.Drawing.Point(100, 42);
            this._savedSettings.Name = "_savedSettings";
            this._savedSettings.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            this._savedSettings.Properties.DisplayMember = "Name";
            this._savedSettings.Properties.ShowHeader = false;
            this._savedSettings.Properties.ShowFooter = false;
            this._savedSettings.Size = new System.Drawing.Size(200, 20);
            this._savedSettings.EditValueChanged += new EventHandler(this._savedSettings_EditValueChanged);
            this._settingsName.Location = new System.Drawing.Point(310, 42);
            this._settingsName.Name = "_settingsName";
            this._settingsName.Size = new System.Drawing.Size(160, 20);
            this._buttonSaveSettings.Location = new System.Drawing.Point(476, 40);
            this._buttonSaveSettings.Name = "_buttonSaveSettings";
            this._buttonSaveSettings.Size = new System.Drawing.Size(110, 24);
            this._buttonSaveSettings.Text = "Save Settings";
            this._buttonSaveSettings.Click += new EventHandler(this._buttonSaveSettings_Click);
            // 
            // groupData: format, utility, level and project items
            // 
            this.groupData.Controls.Add(this._dataFormat);
            this.groupData.Controls.Add(this.labelUtility);
            this.groupData.Controls.Add(this._utility);
            this.groupData.Controls.Add(this._level);
            this.groupData.Controls.Add(this._allProjectItems);
            this.groupData.Controls.Add(this._buttonProjectItems);
            this.groupData.Controls.Add(this._projectItems);
            this.groupData.Location = new System.Drawing.Point(10, 75);
            this.groupData.Name = "groupData";
            this.groupData.Size = new System.Drawing.Size(380, 200);
            this.groupData.Text = "Data";
            this._dataFormat.Location = new System.Drawing.Point(8, 26);
            this._dataFormat.Name = "_dataFormat";
            this._dataFormat.Size = new System.Drawing.Size(360, 26);
            this._dataFormat.EditValueChanged += new EventHandler(this._dataFormat_EditValueChanged);
            this.labelUtility.Location = new System.Drawing.Point(8, 63);
            this.labelUtility.Name = "labelUtility";
            this.labelUtility.Text = "Utility";
            this._utility.Location = new System.Drawing.Point(80, 60);
            this._utility.Name = "_utility";
            this._utility.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            this._utility.Properties.DisplayMember = "Name";
            this._utility.Properties.ValueMember = "Value";
            this._utility.Properties.ShowHeader = false;
            this._utility.Properties.ShowFooter = false;
            this._utility.Size = new System.Drawing.Size(288, 20);
            this._utility.EditValueChanged += new EventHandler(this._utility_EditValueChanged);
            this._level.Location = new System.Drawing.Point(8, 88);
            this._level.Name = "_level";
            this._level.Size = new System.Drawing.Size(360, 26);
            this._level.EditValueChanged += new EventHandler(this._level_EditValueChanged);
            this._allProjectItems.Location = new System.Drawing.Point(8, 122);
            this._allProjectItems.Name = "_allProjectItems";
            this._allProjectItems.Text = "All Items";
            this._allProjectItems.Size = new System.Drawing.Size(100, 20);
            this._allProjectItems.CheckedChanged += new EventHandler(this._allProjectItems_CheckedChanged);
            this._buttonProjectItems.Location = new System.Drawing.Point(120, 120);
            this._buttonProjectItems.Name = "_buttonProjectItems";
            this._buttonProjectItems.Size = new System.Drawing.Size(120, 24);
            this._buttonProjectItems.Text = "Select Items...";
            this._buttonProjectItems.Click += new EventHandler(this._buttonProjectItems_Click);
            this._projectItems.AutoSizeMode = LabelAutoSizeMode.None;
            this._projectItems.Location = new System.Drawing.Point(8, 150);
            this._projectItems.Name = "_projectItems";
            this._projectItems.Size = new System.Drawing.Size(360, 40);
            // 
            // groupScenario: scenario, years and bill assignment
            // 
            this.groupScenario.Controls.Add(this._scenarioType);
            this.groupScenario.Controls.Add(this._showDifference);
            this.groupScenario.Controls.Add(this._showPercentDifference);
            this.groupScenario.Controls.Add(this._years);
            this.groupScenario.Controls.Add(this._normalization);
            this.groupScenario.Location = new System.Drawing.Point(400, 75);
            this.groupScenario.Name = "groupScenario";
            this.groupScenario.Size = new System.Drawing.Size(380, 200);
            this.groupScenario.Text = "Scenario";
            this._scenarioType.Location = new System.Drawing.Point(8, 28);
            this._scenarioType.Name = "_scenarioType";
            this._scenarioType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this._scenarioType.Size = new System.Drawing.Size(200, 20);
            this._scenarioType.EditValueChanged += new EventHandler(this._scenarioType_EditValueChanged);
            this._showDifference.Location = new System.Drawing.Point(8, 54);
            this._showDifference.Name = "_showDifference";
            this._showDifference.Text = "Show Difference";
            this._showDifference.Size = new System.Drawing.Size(150, 20);
            this._showDifference.CheckedChanged += new EventHandler(this._showDifference_CheckedChanged);
            this._showPercentDifference.Location = new System.Drawing.Point(8, 78);
            this._showPercentDifference.Name = "_showPercentDifference";
            this._showPercentDifference.Text = "Show % Difference";
            this._showPercentDifference.Size = new System.Drawing.Size(150, 20);
            this._showPercentDifference.CheckedChanged += new EventHandler(this._showPercentDifference_CheckedChanged);
            this._years.Location = new System.Drawing.Point(220, 28);
            this._years.Name = "_years";
            this._years.Size = new System.Drawing.Size(150, 90);
            this._years.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this._years_ItemCheck);
            this._normalization.Location = new System.Drawing.Point(8, 128);
            this._normalization.Name = "_normalization";
            this._normalization.Size = new System.Drawing.Size(362, 26);
            this._normalization.EditValueChanged += new EventHandler(this._normalization_EditValueChanged);
            // 
            // groupDates
            // 
            this.groupDates.Controls.Add(this._dateOption);
            this.groupDates.Controls.Add(this._startDate);
            this.groupDates.Controls.Add(this._endDate);
            this.groupDates.Controls.Add(this._monthCount);
            this.groupDates.Location = new System.Drawing.Point(10, 285);
            this.groupDates.Name = "groupDates";
            this.groupDates.Size = new System.Drawing.Size(380, 190);
            this.groupDates.Text = "Dates";
            this._dateOption.Location = new System.Drawing.Point(8, 26);
            this._dateOption.Name = "_dateOption";
            this._dateOption.Size = new System.Drawing.Size(200, 150);
            this._dateOption.EditValueChanged += new EventHandler(this._dateOption_EditValueChanged);
            this._startDate.Location = new System.Drawing.Point(220, 28);
            this._startDate.Name = "_startDate";
            this._startDate.Size = new System.Drawing.Size(150, 20);
            this._startDate.EditValueChanged += new EventHandler(this._startDate_EditValueChanged);
            this._endDate.Location = new System.Drawing.Point(220, 54);
            this._endDate.Name = "_endDate";
            this._endDate.Size = new System.Drawing.Size(150, 20);
            this._endDate.EditValueChanged += new EventHandler(this._endDate_EditValueChanged);
            this._monthCount.Location = new System.Drawing.Point(220, 80);
            this._monthCount.Name = "_monthCount";
            this._monthCount.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this._monthCount.Size = new System.Drawing.Size(150, 20);
            this._monthCount.SelectedIndexChanged += new EventHandler(this._monthCount_SelectedIndexChanged);
            // 
            // groupColumns: units, costs, variables and TOU data
            // 
            this.groupColumns.Controls.Add(this._unitOptions);
            this.groupColumns.Controls.Add(this._costOptions);
            this.groupColumns.Controls.Add(this._variableOptions);
            this.groupColumns.Controls.Add(this._exportDataOption);
            this.groupColumns.Location = new System.Drawing.Point(400, 285);
            this.groupColumns.Name = "groupColumns";
            this.groupColumns.Size = new System.Drawing.Size(380, 190);
            this.groupColumns.Text = "Columns";
            this._unitOptions.Location = new System.Drawing.Point(8, 26);
            this._unitOptions.Name = "_unitOptions";
            this._unitOptions.Size = new System.Drawing.Size(180, 120);
            this._unitOptions.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this._unitOptions_ItemCheck);
            this._costOptions.Location = new System.Drawing.Point(194, 26);
            this._costOptions.Name = "_costOptions";
            this._costOptions.Size = new System.Drawing.Size(85, 120);
            this._costOptions.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this._costOptions_ItemCheck);
            this._variableOptions.Location = new System.Drawing.Point(285, 26);
            this._variableOptions.Name = "_variableOptions";
            this._variableOptions.Size = new System.Drawing.Size(85, 120);
            this._variableOptions.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this._variableOptions_ItemCheck);
            this._exportDataOption.Location = new System.Drawing.Point(8, 152);
            this._exportDataOption.Name = "_exportDataOption";
            this._exportDataOption.Size = new System.Drawing.Size(362, 26);
            this._exportDataOption.EditValueChanged += new EventHandler(this._exportDataOption_EditValueChanged);
            // 
            // _buttonExport / _info
            // 
            this._buttonExport.Location = new System.Drawing.Point(10, 485);
            this._buttonExport.Name = "_buttonExport";
            this._buttonExport.Size = new System.Drawing.Size(120, 24);
            this._buttonExport.Text = "Export To Excel...";
            this._buttonExport.Click += new EventHandler(this._buttonExport_Click);
            this._info.Location = new System.Drawing.Point(140, 485);
            this._info.Name = "_info";
            this._info.Properties.ReadOnly = true;
            this._info.Size = new System.Drawing.Size(640, 40);
            // 
            // CustomDataExportView
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelSavedSettings);
            this.Controls.Add(this._savedSettings);
            this.Controls.Add(this._settingsName);
            this.Controls.Add(this._buttonSaveSettings);
            this.Controls.Add(this.groupData);
            this.Controls.Add(this.groupScenario);
            this.Controls.Add(this.groupDates);
            this.Controls.Add(this.groupColumns);
            this.Controls.Add(this._buttonExport);
            this.Controls.Add(this._info);
            this.Name = "CustomDataExportView";
            this.Size = new System.Drawing.Size(790, 535);
            this.groupData.ResumeLayout(false);
            this.groupScenario.ResumeLayout(false);
            this.groupDates.ResumeLayout(false);
            this.groupColumns.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
