/*
 * Edits one variable charge. The constructor fills the three dropdowns from enum values, creates
 * the view model and hooks its property changes, then applies app settings and subscribes to
 * access-level changes. EditorChangeTask is the entry point for each shown charge: it applies the
 * edit rights, creates and saves a new charge or reads an existing one into the view model, and
 * only then calls BindViewModel. After binding, Name and Type changes on the view model come back
 * through Record_PropertyChanged, which refreshes the header label and saves, or reworks the value
 * column caption.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.Data;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Utils;
using Sytebex.UI.Infrastructure.Utils;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel.Rates;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;

namespace Sytebex.Shell.View
{
    public partial class VariableChargeView : BaseView
    {
        /// <summary>
        /// Created once in the constructor, where its PropertyChanged is hooked; assigning another
        /// instance would leave the new one without that handler.
        /// </summary>
        public VariableChargeViewModel ViewModel;
        /// <summary>
        /// Each lookup list is filled once in the constructor and bound as a dropdown source, with
        /// "Name" as the display text and "Value" as the edit value.
        /// </summary>
        BindingList<Model.LookUpEntry<VariableChargeType>> _variableChargeTypes;
        BindingList<Model.LookUpEntry<TouPeriod>> _touPeriods;
        BindingList<Model.LookUpEntry<DataIntervalType>> _dataIntervals;

        readonly GridControlContextMenu _contextMenu;
        GridViewShortKeyHandler _shortKeyHandler;

        /// <summary>
        /// Set on the first keystroke in the name box and cleared when focus leaves it. While set,
        /// Record_PropertyChanged neither relabels nor saves, so a typed name is saved once on
        /// Leave instead of once per keystroke.
        /// </summary>
        bool _nameIsUpdating;

        // "All TOU periods" is the value 0, which TouPeriod leaves free for no period (its values start at 1);
        // a declared member would enter every loop over the TouPeriod values.
        const TouPeriod AllTous = 0;

        /// <summary>
        /// Besides showing or hiding the header panel, this gates both name-saving paths. With the
        /// header hidden, name edits are not saved by this view.
        /// </summary>
        [DefaultValue(true)]
        public bool LabelNameVisible
        {
            get { return panelHeader.Visible; }
            set { panelHeader.Visible = value; }
        }

        public VariableChargeView()
        {
            EditorType = EditorNavigationState.VariableCharge;
            InitializeComponent();

            ViewModel = new VariableChargeViewModel();

            //Populate Variable Charge Type Dropdown
            _variableChargeTypes = new BindingList<Model.LookUpEntry<VariableChargeType>>();
            // Each enum value becomes one entry captioned with its display attribute. DropDownRows
            // is set to the entry count so the list opens without a scroll bar.
            foreach (VariableChargeType x in Enum.GetValues(typeof(VariableChargeType)))
            {
                _variableChargeTypes.Add(new Model.LookUpEntry<VariableChargeType>(x,
                    x.GetDisplayAttribute()));
            }
            ViewUtils.BindComboBox(_varChargeType, _variableChargeTypes, "Name", "Value");
            _varChargeType.Properties.DropDownRows = _variableChargeTypes.Count;

            //Populate TOU Period Dropdown
            _touPeriods = new BindingList<Model.LookUpEntry<TouPeriod>>();
            // The all-periods entry goes first, and the loop skips a zero value if the enum ever
            // returns one, so it never appears twice. For TouPeriod values 1, 2 and 3 the list
            // holds four entries: all periods, 1, 2, 3.
            _touPeriods.Add(new Model.LookUpEntry<TouPeriod>(AllTous, Strings.AllTouPeriods));
            foreach (TouPeriod x in Enum.GetValues(typeof(TouPeriod)))
            {
                if (x != AllTous)
                {
                    _touPeriods.Add(new Model.LookUpEntry<TouPeriod>(x,
                        x.GetDisplayAttribute()));
                }
            }
            ViewUtils.BindComboBox(_touPeriod, _touPeriods, "Name", "Value");
            _touPeriod.Properties.DropDownRows = _touPeriods.Count;

            //Populate Data Interval Dropdown
            _dataIntervals = new BindingList<Model.LookUpEntry<DataIntervalType>>();
            foreach (DataIntervalType x in Enum.GetValues(typeof(DataIntervalType)))
            {
                _dataIntervals.Add(new Model.LookUpEntry<DataIntervalType>(x,
                    x.GetDisplayAttribute()));
            }
            ViewUtils.BindComboBox(_dataInterval, _dataIntervals, "Name", "Value");
            _dataInterval.Properties.DropDownRows = _dataIntervals.Count;

            ViewModel.PropertyChanged += Record_PropertyChanged;

            _contextMenu = new GridControlContextMenu(_varChargeValuesGridView);
            _shortKeyHandler = new GridViewShortKeyHandler(_varChargeValuesGridView, false);

            // The handler ignores its message, so calling it once with null applies the current
            // mouse-wheel setting right away, not only after the next settings change.
            Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
            AppSettingsChangedTask(null);

            Security.AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }

        private void OnAccessLevelChanged(AccessLevel level)
        {
            SetEditingEnabled();
        }

        private void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            _varChargeType.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
            _touPeriod.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
            _dataInterval.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        }

        public void RegisterEditorChageTask()
        {
        }

        /// <summary>
        /// Messages for any other entity type are ignored. For a new charge the status text and
        /// binding still run when creating fails, so they show whatever the view model holds at
        /// that point.
        /// </summary>
        public void EditorChangeTask(EditorChangeMessage msg)
        {
            if (msg.EntityType == typeof(VariableCharge))
            {
                SetEditingEnabled();
                if (msg.IsCreateNew)
                {
                    // The new charge is read back (its units with it) and the tree node announced
                    // only when creating and saving succeeded. Binding and the status text still run
                    // afterwards either way.
                    if (ViewModel.CreateAndSaveNewVarCharge(msg.ParentEntityId))
                    {
                        ViewModel.Refresh();
                        Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeCreateNodeMessage(
                            ViewModel.VariableCharge.Id, typeof(VariableCharge), Strings.VariableCharge + ": " + ViewModel.VariableCharge.Name,
                            msg.ParentEntityId, msg.ParentEntityType, this));
                    }
                }
                else
                {
                    ViewModel.ReadData(msg.EntityId, msg.ParentEntityId);
                }
                BindViewModel();
                Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage()
                {
                    StatusText = String.Format(Sytebex.Shell.Properties.Resources.param0_param1_loaded_in_param2_seconds,
                    Sytebex.Shell.Properties.Resources.StatusText_Measure, Strings.VariableCharge + ": " +
                    ViewModel.VariableCharge.Name, msg.ElapsedSeconds)
                });
            }
        }

        public void SetEditingEnabled()
        {
            // Every non-administrator gets read-only controls.
            var isReadOnly = (Security.AuthContext.IsAdministrator ? false : true);
            // The recursive helper covers the editors nested inside panels and tabs. The grid view
            // and the two buttons are then set explicitly, because the grid keeps its own editable
            // flags in OptionsBehavior.
            foreach (Control control in Controls)
            {
                SmallUtils.ApplyReadOnlyRecursive(control, isReadOnly);
            }
            _varChargeValuesGridView.OptionsBehavior.ReadOnly = isReadOnly;
            _varChargeValuesGridView.OptionsBehavior.Editable = !isReadOnly;
            _addVarCharge.Enabled = !isReadOnly;
            _removeVarCharge.Enabled = !isReadOnly;
        }

        /// <summary>
        /// Called after every load. Each binding is cleared before it is added again, because
        /// WinForms rejects a second binding to the same control property.
        /// </summary>
        public void BindViewModel()
        {
            _name.DataBindings.Clear();
            // With OnPropertyChanged, every edit reaches the view model at once. This is why the
            // per-keystroke guard on the name exists.
            _name.DataBindings.Add("EditValue", ViewModel, "Name", false, DataSourceUpdateMode.OnPropertyChanged);

            _varChargeType.DataBindings.Clear();
            _varChargeType.DataBindings.Add("EditValue", ViewModel, "Type", false, DataSourceUpdateMode.OnPropertyChanged);

            _touPeriod.DataBindings.Clear();
            _touPeriod.DataBindings.Add("EditValue", ViewModel, "TouPeriod", false, DataSourceUpdateMode.OnPropertyChanged);
            // After Clear the collection holds only the binding just added, so index 0 is the TOU
            // binding. The Parse handler is attached again on each rebind.
            _touPeriod.DataBindings[0].Parse += _touPeriod_Parse;

            _dataInterval.DataBindings.Clear();
            _dataInterval.DataBindings.Add("EditValue", ViewModel, "DataInterval", false, DataSourceUpdateMode.OnPropertyChanged);

            _description.DataBindings.Clear();
            _description.DataBindings.Add("EditValue", ViewModel, "Description", false, DataSourceUpdateMode.OnPropertyChanged);

            // The grid shows the view model's row collection as it is when binding runs. The
            // caption is refreshed here because the loaded charge may have a different type.
            _varChargeValuesGrid.DataSource = ViewModel.VarChargeValueRows;
            SetUnitLabels();
        }


        /// <summary>
        /// Runs when the TOU editor writes back to the view model. A cleared lookup yields null or
        /// DBNull, and that becomes AllTous, so "no selection" and "all periods" are
        /// stored as the same value. The designer's NullText "All TOU Periods" makes the cleared
        /// state look the same on screen.
        /// </summary>
        void _touPeriod_Parse(object sender, ConvertEventArgs e)
        {
            // Only applies when the bound property is a nullable TouPeriod. Other target types
            // pass the empty value through unchanged.
            if ((e.Value == null || e.Value is DBNull) && e.DesiredType == typeof(TouPeriod?))
            {
                e.Value = AllTous;
            }
        }

        void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Handles Name changes that do not come from typing in the name box, for example the
            // initial binding. While the user types, the guard defers the work to _name_Leave.
            if (e.PropertyName.Equals("Name") && LabelNameVisible && !_nameIsUpdating)
            {
                _labelName.Text = Strings.VariableCharge + ": " + ViewModel.Name;
                ViewModel.Save(false);
            }
            // The caption depends on the type, so switching the type dropdown immediately retitles
            // the value column.
            if (e.PropertyName.Equals("Type"))
            {
                SetUnitLabels();
            }
        }



        #region Event Handlers

        private void _addVarCharge_Click(object sender, EventArgs e)
        {
            // Rows are added through the view model rather than the grid, and Refresh repaints the
            // grid with the new row.
            ViewModel.AddNewVarChargeValue();
            _varChargeValuesGrid.Refresh();
        }

        private void _removeVarCharge_Click(object sender, EventArgs e)
        {
            // The check makes the click do nothing when no row is focused, for example on an empty
            // grid. The data-source index is passed, so the correct row is removed even if the
            // grid is sorted.
            if (_varChargeValuesGridView.IsValidRowHandle(_varChargeValuesGridView.FocusedRowHandle))
            {
                ViewModel.RemoveVarChargeValue(_varChargeValuesGridView.GetFocusedDataSourceRowIndex());
                _varChargeValuesGrid.Refresh();
            }
        }

        #endregion

        #region Sub-Routines

        private void _name_Modified(object sender, EventArgs e)
        {
            _nameIsUpdating = true;
        }

        private void _name_Leave(object sender, EventArgs e)
        {
            _nameIsUpdating = false;
            // Saves only when the view model reports a changed name, so tabbing through the box
            // without editing triggers no save.
            if (LabelNameVisible && ViewModel.ItemNameChanged)
            {
                _labelName.Text = Strings.VariableCharge + ": " + ViewModel.Name;
                ViewModel.Save(false);
            }
        }

        /// <summary>
        /// Wraps a compound symbol in brackets so the caption stays readable. For example, "a/b"
        /// becomes "[ a/b ]", giving "Value ($/[ a/b ])".
        /// </summary>
        private string unitSymbol(string unitSymbol)
        {
            if (unitSymbol.Contains("/"))
            {
                unitSymbol = "[ " + unitSymbol + " ]";
            }
            return unitSymbol;
        }

        private void SetUnitLabels()
        {
            if (ViewModel == null)
            {
                return;
            }

            // The project currency symbol is used both in the caption and in the display format
            // below, so the two always match.
            string currencySymbol = CacheManager.ProjectSettings.CurrencySymbol;

            //Variable charge label in grid
            if (ViewModel.Type == VariableChargeType.Consumption)
            {
                // Consumption charges are priced per consumption unit, Demand and BilledDemand per
                // demand unit. Any other type shows the currency alone.
                _value.Caption = string.Format("Value ({0}/{1})", currencySymbol, unitSymbol(ViewModel.ConsumptionUnit.Symbol));
            }
            else if (ViewModel.Type == VariableChargeType.Demand || ViewModel.Type == VariableChargeType.BilledDemand)
            {
                _value.Caption = string.Format("Value ({0}/{1})", currencySymbol, unitSymbol(ViewModel.DemandUnit.Symbol));
            }
            else
            {
                _value.Caption = string.Format("Value ({0})", currencySymbol);
            }

            // Swaps the "$" in the shared six-decimal currency format for the project symbol. This
            // format is replaced on each call.
            string displayFormat = Strings.CurrencyFormatString6D.Replace("$", currencySymbol);
            _value.DisplayFormat.FormatString = displayFormat;
        }
        #endregion

        private void _varChargeValuesGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // The menu can arrive null, for example when the grid offers no built-in menu at that
            // spot. A row menu is created first so the shared items have somewhere to go.
            if (e.Menu == null)
            {
                e.Menu = new GridViewMenu(_varChargeValuesGridView);
            }
            _contextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);

            //Hide these items for grid
            foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
            {
                // The shared menu's add-row entries are matched by their caption text and hidden
                // for this grid. Renaming them in the shared menu would make them reappear here.
                if (item.Caption == "Add Row (Copy)" || item.Caption == "Add Row (New)")
                {
                    item.Visible = false;
                }
            }
        }

        private void _varChargeValuesGridView_MouseDown(object sender, MouseEventArgs e)
        {
            //Clear Previous Selection on left button
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // The designer enables multi-cell selection, so without this a left click would
                // add to the earlier selection instead of starting a new one.
                _varChargeValuesGridView.ClearSelection();
            }
        }
    }
}
