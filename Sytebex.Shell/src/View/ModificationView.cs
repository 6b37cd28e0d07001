// Written from its callers (OCMainForm: the Modification editor tab, whose designer hands it the ModificationViewModel with the view as ParentView, and EditorChangeTask; ModificationViewModel with its item and modifier view models): the modification editor.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// The modification's settings, its items (one row a period, one column a TOU value) and its
    /// modifiers. A change of a setting that the items depend on recalculates them through the view
    /// model; every change marks the modification dirty, and the view model saves it before the
    /// editor or the page changes.
    /// </summary>
    public class ModificationView : BaseView
    {
        /// <summary>
        /// The view model whose properties the controls are bound to; it is replaced through the
        /// ViewModel setter, which binds the controls again.
        /// </summary>
        private ModificationViewModel _viewModel;
        /// <summary>
        /// Set while the view writes values into controls itself. The change handlers check it and
        /// return, so a programmatic update neither marks the modification dirty nor starts a
        /// recalculation.
        /// </summary>
        private bool _isUpdating;

        public ModificationView()
        {
            EditorType = EditorNavigationState.Modification;

            InitializeComponent();
            // The radio items are filled before the view model is assigned, so the TuningType
            // binding finds its choices when BindToViewModel runs.
            FillFixedChoices();

            // Assigning through the property, not the field, runs BindToViewModel against this
            // fresh, still empty view model.
            ViewModel = new ModificationViewModel { ParentView = this };

            // Only at run time does a change of the user's access level re-apply the read-only
            // state of the editors.
            if (!DesignMode)
            {
                AuthContext.AccessLevelChanged += level => SetEditingEnabled();
            }
        }

        /// <summary>
        /// Setting the view model binds the controls to it.
        /// </summary>
        public ModificationViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                _viewModel = value;
                // A null assignment keeps the old bindings and the old PropertyChanged
                // subscription as they are.
                if (_viewModel != null)
                    BindToViewModel();
            }
        }

        private void FillFixedChoices()
        {
            // The values 0 to 3 are the codes that _mode_EditValueChanged and UpdateControls map
            // to the four mode flags, so these three places must stay in step.
            _mode.Properties.Items.AddRange(new[]
            {
                new RadioGroupItem(0, "Manual Direct"),
                new RadioGroupItem(1, "Automatic Absolute"),
                new RadioGroupItem(2, "Automatic Fractional"),
                new RadioGroupItem(3, "Manual Regression")
            });
            // There is one radio item for each TuningType value, with the enum value itself as the
            // edit value, so the TuningType binding writes the enum directly.
            foreach (TuningType tuningType in Enum.GetValues(typeof(TuningType)))
            {
                // The caption comes from the resource named "ApplyTo" plus the enum name; a
                // missing or empty resource falls back to the bare enum name.
                var caption = Strings.ResourceManager.GetString("ApplyTo" + tuningType);
                _tuningType.Properties.Items.Add(new RadioGroupItem(tuningType, string.IsNullOrEmpty(caption) ? tuningType.ToString() : caption));
            }
            // Values 0 and 1 match the mapping in _demandMode_EditValueChanged and UpdateControls.
            _demandMode.Properties.Items.AddRange(new[]
            {
                new RadioGroupItem(0, "Demand Like Consumption"),
                new RadioGroupItem(1, "Yearly Demand")
            });
        }

        private void BindToViewModel()
        {
            // Existing bindings are cleared first. A second binding to the same property of a
            // control would otherwise make Add throw when the view model is assigned again.
            foreach (Control control in new Control[] { _name, _description, _notes, _startDate, _endDate, _tuningType, _timePeriod, _repeatItemCount,
                _isApplyingToConsumption, _isApplyingToDemand, _isApplyingToYear1Baseline, _isApplyingToSumTOUonly, _isUtilityCost,
                _isAccountForLeapYears, _isShowingInTuningContract, _isMatchIncludedBills, _isMatchExludedBills,
                _addEventOnMeter, _addEventOnArea, _addEventOnSite, _addEventOnProject })
                control.DataBindings.Clear();
            // The lookup's columns are cleared so that a repeated binding starts from an empty
            // column list.
            _timePeriod.Properties.Columns.Clear();

            // OnPropertyChanged pushes every edit into the view model at once rather than when the
            // control loses focus.
            _name.DataBindings.Add("EditValue", ViewModel, "Name", false, DataSourceUpdateMode.OnPropertyChanged);
            _description.DataBindings.Add("EditValue", ViewModel, "Description", false, DataSourceUpdateMode.OnPropertyChanged);
            _notes.DataBindings.Add("EditValue", ViewModel, "Notes", false, DataSourceUpdateMode.OnPropertyChanged);
            _startDate.DataBindings.Add("EditValue", ViewModel, "StartDate", false, DataSourceUpdateMode.OnPropertyChanged);
            _endDate.DataBindings.Add("EditValue", ViewModel, "EndDate", false, DataSourceUpdateMode.OnPropertyChanged);
            _tuningType.DataBindings.Add("EditValue", ViewModel, "TuningType", false, DataSourceUpdateMode.OnPropertyChanged);
            ViewUtils.BindComboBox(_timePeriod, ViewModel, ViewModel.ModificationPeriods, "TimePeriodKind", "Value");
            ViewUtils.BindSpinEdit(_repeatItemCount, ViewModel, "RepeatItemCount");
            ViewUtils.BindCheckBox(_isApplyingToConsumption, ViewModel, "IsApplyingToConsumption");
            ViewUtils.BindCheckBox(_isApplyingToDemand, ViewModel, "IsApplyingToDemand");
            ViewUtils.BindCheckBox(_isApplyingToYear1Baseline, ViewModel, "IsApplyingToYear1Baseline");
            ViewUtils.BindCheckBox(_isApplyingToSumTOUonly, ViewModel, "IsApplyingToSumTOUonly");
            ViewUtils.BindCheckBox(_isUtilityCost, ViewModel, "IsUtilityCost");
            ViewUtils.BindCheckBox(_isAccountForLeapYears, ViewModel, "IsAccountForLeapYears");
            ViewUtils.BindCheckBox(_isShowingInTuningContract, ViewModel, "IsShowingInTuningContract");
            ViewUtils.BindCheckBox(_isMatchIncludedBills, ViewModel, "IsMatchIncludedBills");
            ViewUtils.BindCheckBox(_isMatchExludedBills, ViewModel, "IsMatchExludedBills");
            ViewUtils.BindCheckBox(_addEventOnMeter, ViewModel, "AddEventOnMeter");
            ViewUtils.BindCheckBox(_addEventOnArea, ViewModel, "AddEventOnArea");
            ViewUtils.BindCheckBox(_addEventOnSite, ViewModel, "AddEventOnSite");
            ViewUtils.BindCheckBox(_addEventOnProject, ViewModel, "AddEventOnProject");

            // Both grids show the view model's row lists directly; their value columns are unbound
            // and filled by the CustomUnboundColumnData handlers.
            gridItems.DataSource = ViewModel.ModificationItemsViewModel.ModificationItemRows;
            gridModifiers.DataSource = ViewModel.ModifierViewModel.ModificationModifierRows;

            // Removing before adding keeps exactly one subscription, however often a view model is
            // bound.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// The view model sets HasDemand last when it has read a modification, so the controls that
        /// follow the loaded data are set up then.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these three properties feed UpdateControls; the bound properties refresh their
            // controls through their own bindings.
            switch (e.PropertyName)
            {
                case "HasDemand":
                case "MinRepeatItemCount":
                case "RepeatItemsThrough":
                    UpdateControls();
                    break;
            }
        }

        /// <summary>
        /// Runs for each editor-change message and ignores those for any entity other than a
        /// modification.
        /// </summary>
        public void EditorChangeTask(EditorChangeMessage msg)
        {
            if (msg.EntityType != typeof(Modification))
                return;

            // Access rights are applied before the data loads, so the editors never show as
            // editable for a user who may not edit.
            SetEditingEnabled();
            // The read must come before the next calls, because UpdateControls and both column
            // rebuilds read what ReadData has loaded.
            ViewModel.ReadData(msg.EntityId, msg.ParentEntityId);
            UpdateControls();
            RebuildItemColumns();
            RebuildModifierColumns();

            // A newly created modification is announced to the project tree as a child node of the
            // meter it belongs to.
            if (msg.IsCreateNew)
            {
                Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeCreateNodeMessage(ViewModel.Modification.Id,
                    typeof(Modification), ViewModel.Modification.Name, ViewModel.Meter.Id, typeof(Meter), this));
            }
            // The status text is built from the resource pattern, the entity label, the loaded
            // name and the elapsed seconds that the message carries.
            Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage
            {
                StatusText = string.Format(Properties.Resources.param0_param1_loaded_in_param2_seconds,
                    Properties.Resources.StatusText_Modification, ViewModel.Name, msg.ElapsedSeconds)
            });
        }

        /// <summary>
        /// Puts what the view model holds, beyond the bound properties, into the controls.
        /// </summary>
        private void UpdateControls()
        {
            // The previous flag is saved and restored rather than cleared, so a call made inside
            // another guarded section leaves that section guarded.
            var wasUpdating = _isUpdating;
            _isUpdating = true;
            try
            {
                _title.Text = ViewModel.Name;
                _utility.Text = ViewModel.Utility;
                // The first flag that is true picks the radio value. For example, false, true, ...
                // gives 1, Automatic Absolute. With no flag set the value is null, no item is
                // selected, and the change handler returns on null.
                _mode.EditValue = ViewModel.IsManualDirectMode ? 0 : ViewModel.IsAutomaticAbsoluteMode ? 1 : ViewModel.IsAutomaticFractionalMode ? 2 : ViewModel.IsManualRegressionMode ? 3 : (object)null;
                _demandMode.EditValue = ViewModel.IsDemandLikeConsumption ? 0 : ViewModel.IsDemandYearly ? 1 : (object)null;
                // Both demand controls are usable only when the view model reports demand data.
                _isApplyingToDemand.Enabled = ViewModel.HasDemand;
                _demandMode.Enabled = ViewModel.HasDemand;
                // Min and max are set every time because the item count and the minimum change
                // with each load and recalculation.
                _repeatItemCount.Properties.MinValue = ViewModel.MinRepeatItemCount;
                // The maximum never drops below the minimum. For example, a minimum of 3 with no
                // items still gives a range of 3 to 3.
                _repeatItemCount.Properties.MaxValue = Math.Max(ViewModel.MinRepeatItemCount, ViewModel.AllModificationItems.Count);
                // DateTime.MinValue stands for "no date" here and shows as an empty label.
                _repeatItemsThrough.Text = ViewModel.RepeatItemsThrough == DateTime.MinValue ? string.Empty : ViewModel.RepeatItemsThrough.ToShortDateString();
            }
            finally
            {
                _isUpdating = wasUpdating;
            }
        }

        /// <summary>
        /// One column a value of the items, read from and written to the row's data at the column's
        /// position.
        /// </summary>
        private void RebuildItemColumns()
        {
            // Only columns tagged with a ModificationItemColumn are removed; the designer's fixed
            // columns carry no tag and stay.
            foreach (var column in gridViewItems.Columns.Where(x => x.Tag is ModificationItemColumn).ToList())
                gridViewItems.Columns.Remove(column);

            // The index numbers the field name when a column has no FieldName of its own, so every
            // generated column gets a distinct field name.
            var index = 0;
            foreach (var itemColumn in ViewModel.ModificationItemColumnList)
            {
                var column = new GridColumn
                {
                    FieldName = itemColumn.FieldName ?? ("ItemValue" + index),
                    Caption = string.IsNullOrEmpty(itemColumn.SuperHeader) ? itemColumn.Caption : itemColumn.SuperHeader + " " + itemColumn.Caption,
                    UnboundType = UnboundColumnType.Decimal,
                    Tag = itemColumn
                };
                gridViewItems.Columns.Add(column);
                // Setting the visible index to the column count after Add places the new column
                // after all visible ones. For example, with four fixed columns the first generated
                // column gets index 5.
                column.VisibleIndex = gridViewItems.Columns.Count;
                index++;
            }
            // RefreshData makes the grid ask CustomUnboundColumnData again for the new columns.
            gridViewItems.RefreshData();
        }

        private void RebuildModifierColumns()
        {
            // As with the items grid, only the tagged, generated columns are rebuilt; Name and
            // Kind remain.
            foreach (var column in gridViewModifiers.Columns.Where(x => x.Tag is ModificationModifierColumn).ToList())
                gridViewModifiers.Columns.Remove(column);

            foreach (var modifierColumn in ViewModel.ModifierViewModel.ModifiersColumnList)
            {
                // Unlike the item columns, no fallback is used here, so the column takes the
                // modifier column's own FieldName as it is.
                var column = new GridColumn
                {
                    FieldName = modifierColumn.FieldName,
                    Caption = modifierColumn.SuperHeader + " " + modifierColumn.Caption,
                    UnboundType = UnboundColumnType.Decimal,
                    Tag = modifierColumn
                };
                gridViewModifiers.Columns.Add(column);
                column.VisibleIndex = gridViewModifiers.Columns.Count;
            }
            gridViewModifiers.RefreshData();
        }

        /// <summary>
        /// Reads and writes the cell value at the position of the column's tag in
        /// ModificationItemColumnList, which must match the order of RowData.
        /// </summary>
        private void gridViewItems_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            var row = e.Row as ModificationItemRow;
            var itemColumn = e.Column.Tag as ModificationItemColumn;
            if (row == null || itemColumn == null)
                return;
            // A tag that is not in the current list gives -1, and the cell is then left without a
            // value.
            var index = ViewModel.ModificationItemColumnList.IndexOf(itemColumn);
            // A row with fewer values than there are columns leaves the missing cells empty
            // instead of failing.
            if (index < 0 || index >= row.RowData.Count)
                return;

            if (e.IsGetData)
                e.Value = row.RowData[index].Value;
            else
                row.RowData[index].Value = Convert.ToDouble(e.Value ?? 0.0);
        }

        /// <summary>
        /// Looks up the modifier item by the column's TOU type and TOU period instead of by
        /// position.
        /// </summary>
        private void gridViewModifiers_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            var row = e.Row as ModificationModifierRow;
            var modifierColumn = e.Column.Tag as ModificationModifierColumn;
            if (row == null || modifierColumn == null)
                return;
            // A row that has no item for the column's TOU pair shows an empty cell and ignores
            // edits.
            var item = row.ModificationModifierItems.FirstOrDefault(x => x.TouType == modifierColumn.TouType && x.TouPeriod == modifierColumn.TouPeriod);
            if (item == null)
                return;

            if (e.IsGetData)
                e.Value = item.RowValue;
            else if (item.IsEditable)
                item.RowValue = Convert.ToDouble(e.Value ?? 0.0);
        }

        /// <summary>
        /// Grid edits mark the modification dirty only after a load, not while data is being filled
        /// in.
        /// </summary>
        private void grid_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (ViewModel.IsLoaded)
                ViewModel.SetDataDirty();
        }

        /// <summary>
        /// A change that the items do not depend on only marks the modification dirty.
        /// </summary>
        private void Setting_Changed(object sender, EventArgs e)
        {
            // Programmatic updates and changes during loading are ignored. Without the guard,
            // UpdateControls or ReadData would mark the data dirty.
            if (_isUpdating || !ViewModel.IsLoaded)
                return;
            // The value is written to the view model before it is marked dirty.
            WriteBindings(sender);
            ViewModel.SetDataDirty();
        }

        /// <summary>
        /// A change that the items depend on recalculates them.
        /// </summary>
        private void ItemSetting_Changed(object sender, EventArgs e)
        {
            // The same guard as Setting_Changed also keeps Recalculate from setting off another
            // recalculation.
            if (_isUpdating || !ViewModel.IsLoaded)
                return;
            // The binding is written first so the recalculation sees the control's new value.
            WriteBindings(sender);
            ViewModel.SetDataDirty();
            Recalculate(false);
        }

        /// <summary>
        /// The control's new value reaches the view model before the view model is asked to act
        /// on it.
        /// </summary>
        private static void WriteBindings(object sender)
        {
            var control = sender as Control;
            if (control == null)
                return;
            // WriteValue pushes the control's current value into the view model through each of
            // its bindings.
            foreach (Binding binding in control.DataBindings)
                binding.WriteValue();
        }

        /// <summary>
        /// The controls that the recalculation updates do not start another one.
        /// </summary>
        private void Recalculate(bool resetManuals)
        {
            // While the view model resolves and the columns rebuild, the guard mutes every change
            // handler.
            _isUpdating = true;
            try
            {
                // The column list is refreshed before the items are resolved, and the grid columns
                // are rebuilt last from that list.
                ViewModel.RefreshModItemsColumnList();
                ViewModel.ResolveModification(resetManuals);
                RebuildItemColumns();
            }
            finally
            {
                // The flag is reset to false, not restored, and UpdateControls then runs with its
                // own guard.
                _isUpdating = false;
            }
            UpdateControls();
        }

        private void _mode_EditValueChanged(object sender, EventArgs e)
        {
            // A null value, meaning no mode is selected, changes nothing.
            if (_isUpdating || !ViewModel.IsLoaded || _mode.EditValue == null)
                return;
            // The value is one of the ints 0 to 3 put into the radio group by FillFixedChoices.
            var mode = (int)_mode.EditValue;
            // The flags are cleared first, then the chosen one is set, which sets the type.
            ViewModel.IsManualDirectMode = false;
            ViewModel.IsAutomaticAbsoluteMode = false;
            ViewModel.IsAutomaticFractionalMode = false;
            ViewModel.IsManualRegressionMode = false;
            ViewModel.IsManualDirectMode = mode == 0;
            ViewModel.IsAutomaticAbsoluteMode = mode == 1;
            ViewModel.IsAutomaticFractionalMode = mode == 2;
            ViewModel.IsManualRegressionMode = mode == 3;
            ViewModel.SetDataDirty();
            Recalculate(false);
        }

        private void _demandMode_EditValueChanged(object sender, EventArgs e)
        {
            // The same null check as for the mode: with no demand mode chosen, nothing changes.
            if (_isUpdating || !ViewModel.IsLoaded || _demandMode.EditValue == null)
                return;
            var mode = (int)_demandMode.EditValue;
            // Both flags are cleared before the chosen one is set, so at most one stays true.
            ViewModel.IsDemandLikeConsumption = false;
            ViewModel.IsDemandYearly = false;
            ViewModel.IsDemandLikeConsumption = mode == 0;
            ViewModel.IsDemandYearly = mode == 1;
            ViewModel.SetDataDirty();
            Recalculate(false);
        }

        /// <summary>
        /// A change of the time period resolves only the manual period and rebuilds the item
        /// columns; it does not run a full Recalculate.
        /// </summary>
        private void _timePeriod_EditValueChanged(object sender, EventArgs e)
        {
            if (_isUpdating || !ViewModel.IsLoaded)
                return;
            WriteBindings(sender);
            ViewModel.SetDataDirty();
            _isUpdating = true;
            try
            {
                // Runs under the guard, so controls that the resolve changes do not start their
                // own handlers.
                ViewModel.ResolveManualTimePeriod();
                RebuildItemColumns();
            }
            finally
            {
                _isUpdating = false;
            }
            UpdateControls();
        }

        /// <summary>
        /// An explicit recalculation that keeps the manual items.
        /// </summary>
        private void _buttonRecalculate_Click(object sender, EventArgs e)
        {
            if (!ViewModel.IsLoaded)
                return;
            ViewModel.SetDataDirty();
            Recalculate(false);
        }

        private void _buttonResetManualItems_Click(object sender, EventArgs e)
        {
            if (!ViewModel.IsLoaded)
                return;
            ViewModel.SetDataDirty();
            // Passing true asks ResolveModification to reset the manual items as well.
            Recalculate(true);
        }

        /// <summary>
        /// Only an administrator edits modifications.
        /// </summary>
        public void SetEditingEnabled()
        {
            // Every user who is not an administrator gets read-only editors, disabled buttons and
            // grids that cannot be edited.
            var readOnly = !AuthContext.IsAdministrator;
            foreach (var edit in new BaseEdit[] { _name, _description, _notes, _startDate, _endDate, _mode, _tuningType, _demandMode, _timePeriod,
                _repeatItemCount, _isApplyingToConsumption, _isApplyingToDemand, _isApplyingToYear1Baseline, _isApplyingToSumTOUonly,
                _isUtilityCost, _isAccountForLeapYears, _isShowingInTuningContract, _isMatchIncludedBills, _isMatchExludedBills,
                _addEventOnMeter, _addEventOnArea, _addEventOnSite, _addEventOnProject })
                edit.ReadOnly = readOnly;
            _buttonRecalculate.Enabled = !readOnly;
            _buttonResetManualItems.Enabled = !readOnly;
            // Both ReadOnly and Editable are set on each grid view, so cells can be neither
            // changed nor opened for editing.
            gridViewItems.OptionsBehavior.ReadOnly = readOnly;
            gridViewItems.OptionsBehavior.Editable = !readOnly;
            gridViewModifiers.OptionsBehavior.ReadOnly = readOnly;
            gridViewModifiers.OptionsBehavior.Editable = !readOnly;
        }

        #region Component Designer generated code

        private IContainer components = null;
        private PanelControl panelTitle;
        private LabelControl _caption;
        private LabelControl _title;
        private LabelControl _utility;
        private XtraTabControl tabControl;
        private XtraTabPage tabSettings;
        private XtraTabPage tabItems;
        private XtraTabPage tabModifiers;
        private XtraTabPage tabNotes;
        private LabelControl labelName;
        private TextEdit _name;
        private LabelControl labelDescription;
        private MemoEdit _description;
        private GroupControl groupMode;
        private RadioGroup _mode;
        private GroupControl groupTuningType;
        private RadioGroup _tuningType;
        private GroupControl groupApplyTo;
        private CheckEdit _isApplyingToConsumption;
        private CheckEdit _isApplyingToDemand;
        private RadioGroup _demandMode;
        private CheckEdit _isApplyingToYear1Baseline;
        private CheckEdit _isApplyingToSumTOUonly;
        private CheckEdit _isUtilityCost;
        private CheckEdit _isAccountForLeapYears;
        private CheckEdit _isShowingInTuningContract;
        private CheckEdit _isMatchIncludedBills;
        private CheckEdit _isMatchExludedBills;
        private GroupControl groupEvents;
        private CheckEdit _addEventOnMeter;
        private CheckEdit _addEventOnArea;
        private CheckEdit _addEventOnSite;
        private CheckEdit _addEventOnProject;
        private PanelControl panelItemSettings;
        private LabelControl labelStartDate;
        private DateEdit _startDate;
        private LabelControl labelEndDate;
        private DateEdit _endDate;
        private LabelControl labelTimePeriod;
        private LookUpEdit _timePeriod;
        private LabelControl labelRepeatItemCount;
        private SpinEdit _repeatItemCount;
        private LabelControl labelRepeatItemsThrough;
        private LabelControl _repeatItemsThrough;
        private SimpleButton _buttonRecalculate;
        private SimpleButton _buttonResetManualItems;
        private BaseGridControl gridItems;
        private GridView gridViewItems;
        /// <summary>
        /// The four fixed item columns are bound to row properties by field name; they have no tag,
        /// so RebuildItemColumns leaves them alone.
        /// </summary>
        private GridColumn columnEndDate;
        private GridColumn columnIsManual;
        private GridColumn columnCost;
        private GridColumn columnCostNext;
        private BaseGridControl gridModifiers;
        private GridView gridViewModifiers;
        private GridColumn columnModifierName;
        private GridColumn columnModifierKind;
        private MemoEdit _notes;

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true; base.Dispose still
            // runs in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates a 220 by 20 check box at the given position and wires its change handler at
        /// once; the guards in the handlers keep changes made before loading from counting.
        /// </summary>
        private CheckEdit NewCheck(string name, string text, int x, int y, EventHandler changed)
        {
            var check = new CheckEdit { Name = name, Text = text, Location = new System.Drawing.Point(x, y), Size = new System.Drawing.Size(220, 20) };
            check.CheckedChanged += changed;
            return check;
        }

        /// <summary>
        /// The check boxes pass ItemSetting_Changed when their setting changes the items, and
        /// Setting_Changed otherwise; a new check box must pick the right one of the two.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTitle = new PanelControl();
            this._caption = new LabelControl();
            this._title = new LabelControl();
            this._utility = new LabelControl();
            this.tabControl = new XtraTabControl();
            this.tabSettings = new XtraTabPage();
            this.tabItems = new XtraTabPage();
            this.tabModifiers = new XtraTabPage();
            this.tabNotes = new XtraTabPage();
            this.labelName = new LabelControl();
            this._name = new TextEdit();
            this.labelDescription = new LabelControl();
            this._description = new MemoEdit();
            this.groupMode = new GroupControl();
            this._mode = new RadioGroup();
            this.groupTuningType = new GroupControl();
            this._tuningType = new RadioGroup();
            this.groupApplyTo = new GroupControl();
            this._isApplyingToConsumption = NewCheck("_isApplyingToConsumption", "Apply To Consumption", 8, 26, this.ItemSetting_Changed);
            this._isApplyingToDemand = NewCheck("_isApplyingToDemand", "Apply To Demand", 8, 50, this.ItemSetting_Changed);
            this._demandMode = new RadioGroup();
            this._isApplyingToYear1Baseline = NewCheck("_isApplyingToYear1Baseline", Strings.AlsoApplyToYear1Baseline, 8, 106, this.Setting_Changed);
            this._isApplyingToSumTOUonly = NewCheck("_isApplyingToSumTOUonly", "Apply To Sum TOU Only", 8, 130, this.ItemSetting_Changed);
            this._isUtilityCost = NewCheck("_isUtilityCost", "Utility Cost", 240, 26, this.Setting_Changed);
            this._isAccountForLeapYears = NewCheck("_isAccountForLeapYears", "Account For Leap Years", 240, 50, this.ItemSetting_Changed);
            this._isShowingInTuningContract = NewCheck("_isShowingInTuningContract", "Show In Tuning Contract", 240, 74, this.Setting_Changed);
            this._isMatchIncludedBills = NewCheck("_isMatchIncludedBills", "Match Included Bills", 240, 98, this.ItemSetting_Changed);
            this._isMatchExludedBills = NewCheck("_isMatchExludedBills", "Match Excluded Bills", 240, 122, this.ItemSetting_Changed);
            this.groupEvents = new GroupControl();
            this._addEventOnMeter = NewCheck("_addEventOnMeter", "Meter", 8, 26, this.Setting_Changed);
            this._addEventOnArea = NewCheck("_addEventOnArea", "Area", 8, 50, this.Setting_Changed);
            this._addEventOnSite = NewCheck("_addEventOnSite", "Site", 8, 74, this.Setting_Changed);
            this._addEventOnProject = NewCheck("_addEventOnProject", "Project", 8, 98, this.Setting_Changed);
            this.panelItemSettings = new PanelControl();
            this.labelStartDate = new LabelControl();
            this._startDate = new DateEdit();
            this.labelEndDate = new LabelControl();
            this._endDate = new DateEdit();
            this.labelTimePeriod = new LabelControl();
            this._timePeriod = new LookUpEdit();
            this.labelRepeatItemCount = new LabelControl();
            this._repeatItemCount = new SpinEdit();
            this.labelRepeatItemsThrough = new LabelControl();
            this._repeatItemsThrough = new LabelControl();
            this._buttonRecalculate = new SimpleButton();
            this._buttonResetManualItems = new SimpleButton();
            this.gridItems = new BaseGridControl();
            this.gridViewItems = new GridView();
            this.columnEndDate = new GridColumn();
            this.columnIsManual = new GridColumn();
            this.columnCost = new GridColumn();
            this.columnCostNext = new GridColumn();
            this.gridModifiers = new BaseGridControl();
            this.gridViewModifiers = new GridView();
            this.columnModifierName = new GridColumn();
            this.columnModifierKind = new GridColumn();
            this._notes = new MemoEdit();
            ((ISupportInitialize)(this.tabControl)).BeginInit();
            ((ISupportInitialize)(this.gridItems)).BeginInit();
            ((ISupportInitialize)(this.gridViewItems)).BeginInit();
            ((ISupportInitialize)(this.gridModifiers)).BeginInit();
            ((ISupportInitialize)(this.gridViewModifiers)).BeginInit();
            this.panelTitle.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this._utility);
            this.panelTitle.Controls.Add(this._title);
            this.panelTitle.Controls.Add(this._caption);
            this.panelTitle.Dock = DockStyle.Top;
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(800, 32);
            this._caption.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this._caption.Location = new System.Drawing.Point(8, 6);
            this._caption.Name = "_caption";
            this._caption.Text = Properties.Resources.StatusText_Modification + ":";
            this._title.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this._title.Location = new System.Drawing.Point(130, 6);
            this._title.Name = "_title";
            this._utility.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._utility.Location = new System.Drawing.Point(600, 9);
            this._utility.Name = "_utility";
            // 
            // tabControl
            // 
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.TabPages.AddRange(new XtraTabPage[] { this.tabSettings, this.tabItems, this.tabModifiers, this.tabNotes });
            // 
            // tabSettings
            // 
            this.tabSettings.AutoScroll = true;
            this.tabSettings.Controls.Add(this.labelName);
            this.tabSettings.Controls.Add(this._name);
            this.tabSettings.Controls.Add(this.labelDescription);
            this.tabSettings.Controls.Add(this._description);
            this.tabSettings.Controls.Add(this.groupMode);
            this.tabSettings.Controls.Add(this.groupTuningType);
            this.tabSettings.Controls.Add(this.groupApplyTo);
            this.tabSettings.Controls.Add(this.groupEvents);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Text = "Settings";
            this.labelName.Location = new System.Drawing.Point(10, 15);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name";
            this._name.Location = new System.Drawing.Point(100, 12);
            this._name.Name = "_name";
            this._name.Size = new System.Drawing.Size(300, 20);
            this._name.EditValueChanged += new EventHandler(this.Setting_Changed);
            this.labelDescription.Location = new System.Drawing.Point(10, 41);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Text = "Description";
            this._description.Location = new System.Drawing.Point(100, 38);
            this._description.Name = "_description";
            this._description.Size = new System.Drawing.Size(300, 50);
            this._description.EditValueChanged += new EventHandler(this.Setting_Changed);
            // 
            // groupMode
            // 
            this.groupMode.Controls.Add(this._mode);
            this.groupMode.Location = new System.Drawing.Point(10, 98);
            this.groupMode.Name = "groupMode";
            this.groupMode.Size = new System.Drawing.Size(230, 130);
            this.groupMode.Text = "Modification Type";
            this._mode.Dock = DockStyle.Fill;
            this._mode.Name = "_mode";
            this._mode.EditValueChanged += new EventHandler(this._mode_EditValueChanged);
            // 
            // groupTuningType
            // 
            this.groupTuningType.Controls.Add(this._tuningType);
            this.groupTuningType.Location = new System.Drawing.Point(250, 98);
            this.groupTuningType.Name = "groupTuningType";
            this.groupTuningType.Size = new System.Drawing.Size(230, 130);
            this.groupTuningType.Text = "Tuning";
            this._tuningType.Dock = DockStyle.Fill;
            this._tuningType.Name = "_tuningType";
            this._tuningType.EditValueChanged += new EventHandler(this.ItemSetting_Changed);
            // 
            // groupApplyTo
            // 
            this.groupApplyTo.Controls.Add(this._isApplyingToConsumption);
            this.groupApplyTo.Controls.Add(this._isApplyingToDemand);
            this.groupApplyTo.Controls.Add(this._demandMode);
            this.groupApplyTo.Controls.Add(this._isApplyingToYear1Baseline);
            this.groupApplyTo.Controls.Add(this._isApplyingToSumTOUonly);
            this.groupApplyTo.Controls.Add(this._isUtilityCost);
            this.groupApplyTo.Controls.Add(this._isAccountForLeapYears);
            this.groupApplyTo.Controls.Add(this._isShowingInTuningContract);
            this.groupApplyTo.Controls.Add(this._isMatchIncludedBills);
            this.groupApplyTo.Controls.Add(this._isMatchExludedBills);
            this.groupApplyTo.Location = new System.Drawing.Point(10, 238);
            this.groupApplyTo.Name = "groupApplyTo";
            this.groupApplyTo.Size = new System.Drawing.Size(470, 160);
            this.groupApplyTo.Text = "Apply To";
            this._demandMode.Location = new System.Drawing.Point(24, 74);
            this._demandMode.Name = "_demandMode";
            this._demandMode.Size = new System.Drawing.Size(210, 26);
            this._demandMode.EditValueChanged += new EventHandler(this._demandMode_EditValueChanged);
            // 
            // groupEvents
            // 
            this.groupEvents.Controls.Add(this._addEventOnMeter);
            this.groupEvents.Controls.Add(this._addEventOnArea);
            this.groupEvents.Controls.Add(this._addEventOnSite);
            this.groupEvents.Controls.Add(this._addEventOnProject);
            this.groupEvents.Location = new System.Drawing.Point(490, 238);
            this.groupEvents.Name = "groupEvents";
            this.groupEvents.Size = new System.Drawing.Size(200, 160);
            this.groupEvents.Text = "Add Event On";
            // 
            // tabItems: the period settings above the items grid
            // 
            this.tabItems.Controls.Add(this.gridItems);
            this.tabItems.Controls.Add(this.panelItemSettings);
            this.tabItems.Name = "tabItems";
            this.tabItems.Text = "Items";
            this.panelItemSettings.Controls.Add(this.labelStartDate);
            this.panelItemSettings.Controls.Add(this._startDate);
            this.panelItemSettings.Controls.Add(this.labelEndDate);
            this.panelItemSettings.Controls.Add(this._endDate);
            this.panelItemSettings.Controls.Add(this.labelTimePeriod);
            this.panelItemSettings.Controls.Add(this._timePeriod);
            this.panelItemSettings.Controls.Add(this.labelRepeatItemCount);
            this.panelItemSettings.Controls.Add(this._repeatItemCount);
            this.panelItemSettings.Controls.Add(this.labelRepeatItemsThrough);
            this.panelItemSettings.Controls.Add(this._repeatItemsThrough);
            this.panelItemSettings.Controls.Add(this._buttonRecalculate);
            this.panelItemSettings.Controls.Add(this._buttonResetManualItems);
            this.panelItemSettings.Dock = DockStyle.Top;
            this.panelItemSettings.Name = "panelItemSettings";
            this.panelItemSettings.Size = new System.Drawing.Size(800, 64);
            this.labelStartDate.Location = new System.Drawing.Point(10, 9);
            this.labelStartDate.Name = "labelStartDate";
            this.labelStartDate.Text = "Start Date";
            this._startDate.Location = new System.Drawing.Point(80, 6);
            this._startDate.Name = "_startDate";
            this._startDate.Size = new System.Drawing.Size(100, 20);
            this._startDate.EditValueChanged += new EventHandler(this.ItemSetting_Changed);
            this.labelEndDate.Location = new System.Drawing.Point(190, 9);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Text = "End Date";
            this._endDate.Location = new System.Drawing.Point(250, 6);
            this._endDate.Name = "_endDate";
            this._endDate.Size = new System.Drawing.Size(100, 20);
            this._endDate.EditValueChanged += new EventHandler(this.ItemSetting_Changed);
            this.labelTimePeriod.Location = new System.Drawing.Point(360, 9);
            this.labelTimePeriod.Name = "labelTimePeriod";
            this.labelTimePeriod.Text = "Time Period";
            this._timePeriod.Location = new System.Drawing.Point(440, 6);
            this._timePeriod.Name = "_timePeriod";
            this._timePeriod.Size = new System.Drawing.Size(120, 20);
            this._timePeriod.EditValueChanged += new EventHandler(this._timePeriod_EditValueChanged);
            this.labelRepeatItemCount.Location = new System.Drawing.Point(10, 37);
            this.labelRepeatItemCount.Name = "labelRepeatItemCount";
            this.labelRepeatItemCount.Text = "Repeat Items";
            this._repeatItemCount.Location = new System.Drawing.Point(80, 34);
            this._repeatItemCount.Name = "_repeatItemCount";
            this._repeatItemCount.Properties.IsFloatValue = false;
            this._repeatItemCount.Size = new System.Drawing.Size(60, 20);
            this._repeatItemCount.EditValueChanged += new EventHandler(this.ItemSetting_Changed);
            this.labelRepeatItemsThrough.Location = new System.Drawing.Point(150, 37);
            this.labelRepeatItemsThrough.Name = "labelRepeatItemsThrough";
            this.labelRepeatItemsThrough.Text = "Through";
            this._repeatItemsThrough.Location = new System.Drawing.Point(200, 37);
            this._repeatItemsThrough.Name = "_repeatItemsThrough";
            this._buttonRecalculate.Location = new System.Drawing.Point(570, 4);
            this._buttonRecalculate.Name = "_buttonRecalculate";
            this._buttonRecalculate.Size = new System.Drawing.Size(120, 24);
            this._buttonRecalculate.Text = "Recalculate";
            this._buttonRecalculate.Click += new EventHandler(this._buttonRecalculate_Click);
            this._buttonResetManualItems.Location = new System.Drawing.Point(570, 32);
            this._buttonResetManualItems.Name = "_buttonResetManualItems";
            this._buttonResetManualItems.Size = new System.Drawing.Size(120, 24);
            this._buttonResetManualItems.Text = "Reset Manual Items";
            this._buttonResetManualItems.Click += new EventHandler(this._buttonResetManualItems_Click);
            this.gridItems.Dock = DockStyle.Fill;
            this.gridItems.MainView = this.gridViewItems;
            this.gridItems.Name = "gridItems";
            this.gridItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewItems });
            this.gridViewItems.Columns.AddRange(new GridColumn[] { this.columnEndDate, this.columnIsManual, this.columnCost, this.columnCostNext });
            this.gridViewItems.GridControl = this.gridItems;
            this.gridViewItems.Name = "gridViewItems";
            this.gridViewItems.OptionsView.ColumnAutoWidth = false;
            this.gridViewItems.OptionsView.ShowGroupPanel = false;
            this.gridViewItems.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.gridViewItems_CustomUnboundColumnData);
            this.gridViewItems.CellValueChanged += new CellValueChangedEventHandler(this.grid_CellValueChanged);
            this.columnEndDate.Caption = "End Date";
            this.columnEndDate.FieldName = "EndDate";
            this.columnEndDate.Name = "columnEndDate";
            this.columnEndDate.OptionsColumn.AllowEdit = false;
            this.columnEndDate.Visible = true;
            this.columnEndDate.VisibleIndex = 0;
            this.columnIsManual.Caption = "Manual";
            this.columnIsManual.FieldName = "IsManual";
            this.columnIsManual.Name = "columnIsManual";
            this.columnIsManual.Visible = true;
            this.columnIsManual.VisibleIndex = 1;
            this.columnCost.Caption = "Cost";
            this.columnCost.FieldName = "Cost";
            this.columnCost.Name = "columnCost";
            this.columnCost.Visible = true;
            this.columnCost.VisibleIndex = 2;
            this.columnCostNext.Caption = "Cost Next";
            this.columnCostNext.FieldName = "CostNext";
            this.columnCostNext.Name = "columnCostNext";
            this.columnCostNext.Visible = true;
            this.columnCostNext.VisibleIndex = 3;
            // 
            // tabModifiers
            // 
            this.tabModifiers.Controls.Add(this.gridModifiers);
            this.tabModifiers.Name = "tabModifiers";
            this.tabModifiers.Text = "Modifiers";
            this.gridModifiers.Dock = DockStyle.Fill;
            this.gridModifiers.MainView = this.gridViewModifiers;
            this.gridModifiers.Name = "gridModifiers";
            this.gridModifiers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewModifiers });
            this.gridViewModifiers.Columns.AddRange(new GridColumn[] { this.columnModifierName, this.columnModifierKind });
            this.gridViewModifiers.GridControl = this.gridModifiers;
            this.gridViewModifiers.Name = "gridViewModifiers";
            this.gridViewModifiers.OptionsView.ColumnAutoWidth = false;
            this.gridViewModifiers.OptionsView.ShowGroupPanel = false;
            this.gridViewModifiers.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.gridViewModifiers_CustomUnboundColumnData);
            this.gridViewModifiers.CellValueChanged += new CellValueChangedEventHandler(this.grid_CellValueChanged);
            this.columnModifierName.Caption = "Name";
            this.columnModifierName.FieldName = "Name";
            this.columnModifierName.Name = "columnModifierName";
            this.columnModifierName.OptionsColumn.AllowEdit = false;
            this.columnModifierName.Visible = true;
            this.columnModifierName.VisibleIndex = 0;
            this.columnModifierKind.Caption = "Kind";
            this.columnModifierKind.FieldName = "ModifierKind";
            this.columnModifierKind.Name = "columnModifierKind";
            this.columnModifierKind.OptionsColumn.AllowEdit = false;
            this.columnModifierKind.Visible = true;
            this.columnModifierKind.VisibleIndex = 1;
            // 
            // tabNotes
            // 
            this.tabNotes.Controls.Add(this._notes);
            this.tabNotes.Name = "tabNotes";
            this.tabNotes.Text = "Notes";
            this._notes.Dock = DockStyle.Fill;
            this._notes.Name = "_notes";
            this._notes.EditValueChanged += new EventHandler(this.Setting_Changed);
            // 
            // ModificationView
            // 
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelTitle);
            this.Name = "ModificationView";
            this.Size = new System.Drawing.Size(800, 560);
            ((ISupportInitialize)(this.tabControl)).EndInit();
            ((ISupportInitialize)(this.gridItems)).EndInit();
            ((ISupportInitialize)(this.gridViewItems)).EndInit();
            ((ISupportInitialize)(this.gridModifiers)).EndInit();
            ((ISupportInitialize)(this.gridViewModifiers)).EndInit();
            this.panelTitle.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
