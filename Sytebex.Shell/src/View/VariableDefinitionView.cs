/*
 * Edits one variable definition and its register of dated values. The name, abbreviation,
 * description, unit, level and reading-date editors are bound through a VmBindingProxy built from
 * the view model's record. The register rows (end date, value, comment) appear in a banded grid
 * whose columns come from property descriptors added to the view model's editor list. The generate
 * button rebuilds that list between the first and last reading dates, as daily 0/1 rows or as
 * monthly rows. The daily/monthly radios and the day-type lookup keep each other in step through a
 * re-entrancy flag, and editing is allowed only for administrators.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.BusinessLogic.Globals;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.BindingSupport;
using  Sytebex.Shell.Properties;
using Binding = System.Windows.Forms.Binding;
using CancelEventHandler = System.ComponentModel.CancelEventHandler;

namespace Sytebex.Shell.View
{
    public partial class VariableDefinitionView : BaseView
    {
        /// <summary>
        /// Skin text colours, refreshed by GetSkinColors on every radio change and used to grey out
        /// whichever radio is not selected.
        /// </summary>
        Color controlTextColor;
        Color disabledTextColor;
        /// <summary>
        /// The context menu and the short-key handler both expose IsGridUpdating, which the focus
        /// and key handlers check so that they skip their own work during bulk grid operations.
        /// </summary>
        private readonly GridControlContextMenu _contextMenu;
        private readonly GridViewShortKeyHandler _shortKeyHandler;

        /// <summary>
        /// Remembers the daily day type while Monthly is selected, so switching back to daily
        /// restores it; typeGeneratingDaily_CheckedChanged maps a stored Monthly to Weekdays.
        /// </summary>
        private DayType lastDayType = DayType.Weekdays;

        /// <summary>
        /// The order matters: the view model must exist before binding, and the grid helpers and
        /// bindings need the controls that InitializeComponent creates.
        /// </summary>
        public VariableDefinitionView()
        {
            this.EditorType = EditorNavigationState.VariableDefinition;

            VariableDefinitionViewModel = new VariableDefinitionViewModel();
            Messages.Event.DataGridRefresh.Register(this, DataGridRefreshTask); 

            InitializeComponent();

            // The new-item row sits at the bottom; focusing it adds a row through
            // gridViewRegister_FocusedRowChanged.
            this.gridViewRegister.NewItemRowText = "Click here to add new record";
            this.gridViewRegister.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;

            _contextMenu = new GridControlContextMenu(gridViewRegister);
            _shortKeyHandler = new GridViewShortKeyHandler(gridViewRegister, false);
            // Rows are kept in ascending end-date order; pasteToGridView and
            // gridViewRegister_EndSorting both rely on this sort.
            gridColumnEffectiveDate.SortOrder = ColumnSortOrder.Ascending;
            this.gridViewRegister.PopupMenuShowing += gridViewRegister_PopupMenuShowing;
       
            BindToDefinitionViewModel();

            Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
            // Applies the current settings at once, passing null because the handler ignores its
            // message.
            AppSettingsChangedTask(null);

            // Called only after the data source has been bound in BindToDefinitionViewModel.
            gridControlVariableRegister.ResetUndoRedoHelper();

            // A change of access level re-runs the administrator check, so the view can switch
            // between editable and read-only while it is open.
            AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }

        private void OnAccessLevelChanged(AccessLevel level)
        {
            SetEditingEnabled();
        }

        private void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            // Lets the user setting decide whether the mouse wheel changes the selection in both
            // lookups.
            this._level.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
            this._variableType.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        }

        private void BindToDefinitionViewModel()
        {
            // The text editors bind to property names on this proxy, which is populated from the
            // record's type and instance.
            VmBindingProxy vmBindingProxy = new VmBindingProxy();

            vmBindingProxy.AddFromType<VariableDefinitionRecord>(VariableDefinitionViewModel.VariableDefinitionRecordViewModel.VariableDefinitionRecord);

            this._name.DataBindings.Add("EditValue", vmBindingProxy, "Name");

            _abbreviation.DataBindings.Add("EditValue", vmBindingProxy, "Abbreviation");
            _description.DataBindings.Add("EditValue", vmBindingProxy, "Description");
            _unit.DataBindings.Add("EditValue", vmBindingProxy, "Unit");

            // The lookup is filled with the level list (shown by Name, valued by Value) before its
            // EditValue is bound to the record's Level.
            ViewUtils.BindComboBox(this._level, VariableDefinitionViewModel.VariableDefinitionRecordViewModel.AllLevels, "Name", "Value");
            this._level.DataBindings.Add("EditValue", vmBindingProxy, "Level");

            // OnPropertyChanged pushes the date into the record as soon as it changes, not on
            // validation. The Parse handler replaces a cleared value with a default.
            this._firstReadingDate.DataBindings.Add("EditValue", vmBindingProxy, "FirstReadingDate", false, DataSourceUpdateMode.OnPropertyChanged);
            this._firstReadingDate.DataBindings[0].Parse += new ConvertEventHandler(EditFirstReadingStartDate_Parse);

            this._lastReadingDate.DataBindings.Add("EditValue", vmBindingProxy, "LastReadingDate", false, DataSourceUpdateMode.OnPropertyChanged);
            this._lastReadingDate.DataBindings[0].Parse += new ConvertEventHandler(EditLastReadingStartDate_Parse);

            // Each descriptor exposes a property of the VariableRegisterRecord wrapped by a
            // RecordViewModel as a grid field. A column's FieldName must equal the descriptor name
            // or the column stays empty.
            GridBindingList<RecordViewModel> binding = VariableDefinitionViewModel.VariableRegisterEditors;

            binding.AddPropertyDescriptor<VariableRegisterRecord, DateTime>("EndDate",
                x => (VariableRegisterRecord)x.Record,
                x => x.EndDate);
            gridColumnEffectiveDate.FieldName = "EndDate";

            binding.AddPropertyDescriptor<VariableRegisterRecord, double>("Value",
                x => (VariableRegisterRecord)x.Record,
                x => x.Value);
            gridColumnValue.FieldName = "Value";

            binding.AddPropertyDescriptor<VariableRegisterRecord, string>("Comment",
                x => (VariableRegisterRecord)x.Record,
                x => x.Comment);
            gridColumnComment.FieldName = "Comment";

            // The grid's source is the view model's live editor list, so the generate and
            // delete-all handlers change the grid by changing this list.
            gridControlVariableRegister.DataSource = binding;

            ViewUtils.BindComboBox(_variableType, VariableDefinitionViewModel.VariableDefinitionRecordViewModel.AllDayTypes, "Name", "Value");
            // The day type binds to the view model itself, not to the proxy, because it belongs to
            // the view model rather than to the record.
            _variableType.DataBindings.Add("EditValue", VariableDefinitionViewModel, "VariableType", false, DataSourceUpdateMode.OnPropertyChanged); 

            // Keeps the title and the first-reading-date editor in step when the record changes
            // from somewhere other than these editors.
            VariableDefinitionViewModel.VariableDefinitionRecordViewModel.VariableDefinitionRecord.PropertyChanged += Record_PropertyChanged;

            // Called with null arguments to set the radio colours, the lookup's enabled state and
            // the button text for the initial Checked value.
            this.typeGeneratingDaily_CheckedChanged(null, null);
        }

        void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Name":
                    this._title.Text = VariableDefinitionViewModel.VariableDefinitionRecordViewModel.VariableDefinitionRecord.Name;
                    break;

                case "FirstReadingDate":
                    // Re-reads the bound value so the editor shows a FirstReadingDate that was set
                    // on the record directly.
                    this._firstReadingDate.DataBindings[0].ReadValue();
                    break;
            }
        }
   
        private void gridViewRegister_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // The grid may pass no menu. Creating one here lets the items below be added in every
            // case.
            if (e.Menu == null)
            {
                e.Menu = new GridViewMenu(gridViewRegister);
            }

            _contextMenu.CreatelMenuItems(e.Menu, e.MenuType);

            // Hides the copy-row item by matching its caption text, so this has no effect if the
            // caption changes.
            foreach (DXMenuItem item in ((DXSubMenuItem)e.Menu).Items)
            {
                if (item.Caption == "Add Row (Copy)")
                {
                    item.Visible = false;
                }
            }

            // Appended in its own group and routed to the same handler as the Delete All Rows
            // button.
            DXMenuItem menuItem = new DXMenuItem("Delete All Rows", simpleButtonDeleteAllRows_Click);
            menuItem.Appearance.TextOptions.HotkeyPrefix = HKeyPrefix.Show;
            menuItem.BeginGroup = true;
            ((DXSubMenuItem)e.Menu).Items.Add(menuItem);
        }

        private void DataGridRefreshTask(DataGridRefreshMessage msg)
        {
            var grid = msg.Target;
        }

        /// <summary>
        /// Acts only on editor changes for VariableDefinition entities. It re-applies the edit
        /// rights, refreshes and best-fits every column, locks the level once the definition has
        /// variables, and reports the load time in the status bar.
        /// </summary>
        public void EditorChangeTask(EditorChangeMessage msg)
        {
            if (msg.EntityType == typeof(VariableDefinition))
            {
                SetEditingEnabled();

                this.gridViewRegister.RefreshData();
                foreach (GridColumn column in this.gridViewRegister.Columns)
                {
                    column.BestFit();
                }

                // write-once groups to levels
                this._level.Enabled = VariableDefinitionViewModel.VariableDefinitionRecordViewModel.VariableDefinitionRecord.Variables.Count == 0;

                Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage
                {
                    StatusText = 
                        string.Format(Properties.Resources.param0_param1_loaded_in_param2_seconds, 
                        Properties.Resources.StatusText_Variable,
                        VariableDefinitionViewModel.VariableDefinitionRecordViewModel.VariableDefinitionRecord.Name,
                        msg.ElapsedSeconds)
                });
            }
        }

        /// <summary>
        /// Only administrators may edit. Every child control is made read-only recursively, and the
        /// grid gets both ReadOnly and Editable set because pasteToGridView checks both flags.
        /// </summary>
        public void SetEditingEnabled()
        {
            var isEditable = AuthContext.IsAdministrator;
            
            foreach (Control control in Controls)
            { 
                SmallUtils.ApplyReadOnlyRecursive(control, !isEditable);
            }

            this.gridViewRegister.OptionsBehavior.ReadOnly = !isEditable;
            this.gridViewRegister.OptionsBehavior.Editable = isEditable;
            this.simpleButtonDeleteAllRows.Enabled = isEditable;
            this.simpleButtonGenerateData.Enabled = isEditable;
        }

        /// <summary>
        /// Runs when the editor value is cleared (null or DBNull) and a DateTime is wanted. It
        /// substitutes the project's start date, or today if that date is 1/1/0001. For example, a
        /// project starting 1 Mar 2012 turns a cleared editor into 1 Mar 2012.
        /// </summary>
        private void EditFirstReadingStartDate_Parse(object sender, ConvertEventArgs e)
        {
            if (e.Value == null || e.Value is DBNull)
            {
                if (e.DesiredType == typeof(DateTime))
                {
                    DateTime minDate = new DateTime(1, 1, 1);
                    DateTime date = VariableDefinitionViewModel.VariableDefinitionRecordViewModel.VariableDefinitionRecord.Project.StartDate;
                    e.Value = date == minDate ? DateTime.Today : date;
                }
            }
        }

        /// <summary>
        /// Same as the first-reading parse, but the default comes from the project's end date.
        /// </summary>
        private void EditLastReadingStartDate_Parse(object sender, ConvertEventArgs e)
        {
            if (e.Value == null || e.Value is DBNull)
            {
                if (e.DesiredType == typeof(DateTime))
                {
                    DateTime minDate = new DateTime(1, 1, 1);
                    DateTime date = VariableDefinitionViewModel.VariableDefinitionRecordViewModel.VariableDefinitionRecord.Project.EndDate;
                    e.Value = date == minDate ? DateTime.Today : date;
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole register from the first and last reading dates. If the gap is zero or
        /// negative whole days, it only shows a message and leaves the rows untouched. Days
        /// truncates the gap, so a last date 12 hours after the first also counts as 0.
        /// </summary>
        private void simpleButtonGenerateData_Click(object sender, EventArgs e)
        {
            var from = this._lastReadingDate.DateTime;
            TimeSpan interval = from.Subtract(this._firstReadingDate.DateTime);
            if (interval.Days <= 0)
            {
                XtraMessageBox.Show(Strings.NoRowsGenerated);
                return;
            }

	        // The form's wait cursor is saved and restored in finally, so an exception cannot
	        // leave the wait cursor showing.
	        var oldCursor = Cursor.Current;
	        var formUseWaitCursor = FindForm().UseWaitCursor;
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.FindForm().UseWaitCursor = true;

            try
            {
                // Generating replaces every existing row. As in Delete All Rows, the cleared rows
                // are added to the parent's child deletion list here.
                foreach (RecordViewModel item in VariableDefinitionViewModel.VariableRegisterEditors)
                {
                    item.AddToParentEditorChildDeletionList();
                }
                VariableDefinitionViewModel.VariableRegisterEditors.Clear();

                // The dates are read again inside try; from is now the first reading date.
                var to = _lastReadingDate.DateTime;
                from = _firstReadingDate.DateTime;

                // fromPrev starts one day before the first date. The daily branch steps forward
                // before it uses the date, so the first daily row falls on the first reading date.
                // use28DayMonth is true when the first date is the 1st of a month; for example, 1
                // Feb 2012 gives fromPrev 31 Jan, the last day of January.
                var fromPrev = from.AddDays(-1);
                var fromPrevDay = fromPrev.Day;
                var use28DayMonth = DateTime.DaysInMonth(fromPrev.Year, fromPrev.Month) == fromPrevDay;
                // fromPrev is the end date of the row built in each pass. The check after the
                // switch drops a date that steps past the last reading date.
                while (DateTime.Compare(fromPrev, to) <= 0)
                {
                    int value = 0;
                    if ((DayType)_variableType.EditValue == DayType.Monthly)
                    {
                        // Month-end mode moves to the last day of the following month. For
                        // example, 31 Jan 2012 becomes 1 Jan, then 1 Mar, then 29 Feb; the next
                        // pass gives 31 Mar.
                        if (use28DayMonth)
                        {
                            //EG 25-Jan-2012 And 24-Feb-2012 Wed are first and last Reading day for January-2012.
                            //So add 2 months and decrease 1 day to get same behavior, use like Excel does. 
                            from = new DateTime(fromPrev.Year, fromPrev.Month, 1);
                            from = from.AddMonths(2);
                            fromPrev = from.AddDays(-1);                            
                        }
                        else
                        {
                            // Same-day mode moves to the original day number in the next month,
                            // clamped to that month's length. With fromPrevDay 30, 30 Jan 2012
                            // gives 29 Feb, and then 30 Mar, because fromPrevDay never changes.
                            from = new DateTime(fromPrev.Year, fromPrev.Month, 1);
                            fromPrev = from.AddMonths(1);

                            var day = DateTime.DaysInMonth(fromPrev.Year, fromPrev.Month);
                            fromPrev = new DateTime(fromPrev.Year, fromPrev.Month, Math.Min(fromPrevDay, day));
                        }
                    }
                    else
                    {
                        // Every day gets a row; value is 1 only when the day matches the selected
                        // day type. With Weekdays, for example, a Saturday gets 0 and a Monday
                        // gets 1.
                        fromPrev = fromPrev.AddDays(1);
                        switch ((DayType)_variableType.EditValue)
                        {
                            case DayType.Weekdays:
                                if (fromPrev.DayOfWeek != DayOfWeek.Sunday && fromPrev.DayOfWeek != DayOfWeek.Saturday)
                                    value = 1;
                                else
                                    value = 0;
                                break;

                            case DayType.WeekendDays:
                                if (fromPrev.DayOfWeek == DayOfWeek.Sunday || fromPrev.DayOfWeek == DayOfWeek.Saturday)
                                    value = 1;
                                else
                                    value = 0;
                                break;

                            case DayType.Mondays:
                                if (fromPrev.DayOfWeek == DayOfWeek.Monday)
                                    value = 1;
                                else
                                    value = 0;
                                break;

                            case DayType.Tuesdays:
                                if (fromPrev.DayOfWeek == DayOfWeek.Tuesday)
                                    value = 1;
                                else
                                    value = 0;
                                break;

                            case DayType.Wednesdays:
                                if (fromPrev.DayOfWeek == DayOfWeek.Wednesday)
                                    value = 1;
                                else
                                    value = 0;
                                break;

                            case DayType.Thursdays:
                                if (fromPrev.DayOfWeek == DayOfWeek.Thursday)
                                    value = 1;
                                else
                                    value = 0;
                                break;

                            case DayType.Fridays:
                                if (fromPrev.DayOfWeek == DayOfWeek.Friday)
                                    value = 1;
                                else
                                    value = 0;
                                break;

                            case DayType.Saturdays:
                                if (fromPrev.DayOfWeek == DayOfWeek.Saturday)
                                    value = 1;
                                else
                                    value = 0;
                                break;

                            case DayType.Sundays:
                                if (fromPrev.DayOfWeek == DayOfWeek.Sunday)
                                    value = 1;
                                else
                                    value = 0;
                                break;
                        }
                    }

                    // Needed because a step can jump past the last reading date; such a date gets
                    // no row.
                    if (DateTime.Compare(fromPrev, to) > 0)
                        break;

                    // Each generated row is linked to the parent record, marked dirty and added to
                    // the editor list, which makes it appear in the grid.
                    var newVariableRegisterRecord = new VariableRegisterRecordViewModel(new VariableRegisterRecord
                    {
                        EndDate = fromPrev,
                        Value = value,
                        Comment = string.Empty
                    });
                    newVariableRegisterRecord.ParentRecordViewModel = VariableDefinitionViewModel.VariableDefinitionRecordViewModel;
                    newVariableRegisterRecord.Record.OverrideDefaultIsDirty(true);
                    Application.Context.ProjectInfo.IsDirty = true;
                    newVariableRegisterRecord.Record.RaisePropertyChangedOnUi("EndDate");
                    VariableDefinitionViewModel.VariableRegisterEditors.Add(newVariableRegisterRecord);
                }
                // Marks the parent and the project dirty once the loop ends, covering the rows
                // removed above.
                VariableDefinitionViewModel.VariableDefinitionRecordViewModel.Record.OverrideDefaultIsDirty(true);
                Application.Context.ProjectInfo.IsDirty = true;
            }
            finally
            {
                Cursor.Current = oldCursor;
                this.FindForm().UseWaitCursor = formUseWaitCursor;
            }

            this.gridControlVariableRegister.Focus();
        }

        /// <summary>
        /// Queues each row for deletion in its parent before clearing the list. With no rows,
        /// nothing is marked dirty.
        /// </summary>
        private void simpleButtonDeleteAllRows_Click(Object sender, EventArgs e)
        {
            if (VariableDefinitionViewModel.VariableRegisterEditors.Count > 0)
            {
                foreach (RecordViewModel item in VariableDefinitionViewModel.VariableRegisterEditors)
                {
                    item.AddToParentEditorChildDeletionList();
                }
                VariableDefinitionViewModel.VariableRegisterEditors.Clear();                

                VariableDefinitionViewModel.VariableDefinitionRecordViewModel.Record.OverrideDefaultIsDirty(true);
                Application.Context.ProjectInfo.IsDirty = true; 
            }

            this.gridControlVariableRegister.Focus();
        }

        /// <summary>
        /// Handles Delete only when no cell editor is open. DateTime cells are reset to
        /// Constants.MinDateTime instead of null, and Handled stops the grid's own handling of the
        /// key.
        /// </summary>
        private void gridControlVariableRegister_ProcessGridKey(object sender, KeyEventArgs e)
        {
            BaseGridControl grid = sender as BaseGridControl;
            var view = grid.FocusedView as GridView;
            if(e.KeyData == Keys.Delete && !view.IsEditing)
            {
                // Clear focused cell and handle the warning dialog.
                if(view.GetFocusedValue() is DateTime)
                {
                    view.SetFocusedValue(Constants.MinDateTime);
                }
                else
                {
                    view.SetFocusedValue(null);
                }

                // Clear all selected cells and handle the warning dialog.
                foreach(GridCell cell in view.GetSelectedCells())
                {
                    if(view.GetRowCellValue(cell.RowHandle,cell.Column) is DateTime)
                    {
                        view.SetRowCellValue(cell.RowHandle,cell.Column,Constants.MinDateTime);
                    }
                    else
                    {
                        view.SetRowCellValue(cell.RowHandle,cell.Column,null);
                    }
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Focusing the new-item row adds a real row at once, except during bulk updates, where a
        /// new row would be unwanted.
        /// </summary>
        private void gridViewRegister_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (_shortKeyHandler.IsGridUpdating || _contextMenu.IsGridUpdating)
            {
                return;
            }

            if (e.FocusedRowHandle == GridControl.NewItemRowHandle)
            {
                gridControlVariableRegister.AddNewRow();
            }
        }

        private void gridViewRegister_EndSorting(object sender, EventArgs e)
        {
            // Sorting can move the focused row off screen, so it is scrolled back into view.
            this.gridViewRegister.MakeRowVisible(this.gridViewRegister.FocusedRowHandle);
        }

        private void gridControlVariableRegister_Leave(object sender, EventArgs e)
        {
            this.gridViewRegister.CloseEditor();
        }

        private void gridViewRegister_LostFocus(object sender, EventArgs e)
        {
            // The edited value is posted first so it is not lost. The editor stays open only when
            // the focused column uses repositoryItemDateEdit.
            this.gridViewRegister.PostEditor();

            var focusedColumn = this.gridViewRegister.FocusedColumn;
            if (focusedColumn == null || focusedColumn.ColumnEdit != repositoryItemDateEdit)
            {
                this.gridViewRegister.CloseEditor();
            }
        }

        private void gridViewRegister_ShowingEditor(object sender, CancelEventArgs e)
        {
            // While the left button is held, gridViewRegister_MouseDown has set isMouseDown, so
            // pressing or dragging across cells opens no editor; gridViewRegister_RowCellClick
            // calls ShowEditor to open it.
            if (isMouseDown)
            {
                e.Cancel = true;
                return;
            }

            GridColumn column = this.gridViewRegister.FocusedColumn;
            if (column == null)
            {
                return;
            }

            if (column.ColumnEdit == repositoryItemNumberEdit)
            {
                // The number editor takes the column's display format ("0.######"), so editing
                // shows up to six decimals without trailing zeros.
                repositoryItemNumberEdit.EditFormat.FormatString = column.DisplayFormat.FormatString;
            }

            if (column.ColumnEdit != null)
            {
                // Make sure the handler is added only once.  Otherwise the handler will end up
                // handling the event multiple times.
                column.ColumnEdit.KeyDown -= columnEditor_KeyDown;
                column.ColumnEdit.KeyDown += columnEditor_KeyDown;
            }
        }

        /// <summary>
        /// Ctrl+A, Ctrl+D and Ctrl+L, and Ctrl+V when the clipboard holds several columns, close
        /// the editor and go to the short-key handler so they act on the grid. A single-column
        /// paste stays in the cell editor.
        /// </summary>
        private void columnEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (_shortKeyHandler.IsGridUpdating || _contextMenu.IsGridUpdating)
            {
                return;
            }

            if (e.Control && ((e.KeyCode == Keys.V && GridControlClipboardHelper.isMultiColumnClipboardData()) || 
                              e.KeyCode == Keys.A || 
                              e.KeyCode == Keys.D || 
                              e.KeyCode == Keys.L))
            {
                this.gridViewRegister.CloseEditor();

                _shortKeyHandler.HandleEvent(e);
            }
        }

        private void gridViewRegister_HiddenEditor(object sender, EventArgs e)
        {
            GridColumn column = this.gridViewRegister.FocusedColumn;
            if (column == null)
            {
                return;
            }

            if (column.ColumnEdit != null)
            {
                column.ColumnEdit.KeyDown -= new KeyEventHandler(columnEditor_KeyDown);
            }
        }

        /// <summary>
        /// Ends editing as soon as the calendar popup closes.
        /// </summary>
        private void repositoryItemDateEdit_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            this.gridViewRegister.CloseEditor();
        } 

        private void GetSkinColors()
        {
            // Colours are read from the active skin each time, so a change of skin is picked up on
            // the next toggle.
            Skin skin = CommonSkins.GetSkin(groupVariableDetails.LookAndFeel.ActiveLookAndFeel);
            controlTextColor = skin.Colors.GetColor(CommonColors.ControlText);
            disabledTextColor = skin.Colors.GetColor(CommonColors.DisabledText); 
        } 

        /// <summary>
        /// The two check edits share RadioGroupIndex 0, so one handler covers both. Daily restores
        /// the remembered day type and enables the lookup; monthly saves the current type, forces
        /// Monthly and disables the lookup. The button text follows the mode.
        /// </summary>
        private void typeGeneratingDaily_CheckedChanged(object sender, EventArgs e)
        {
            GetSkinColors();

            if (typeGeneratingDaily.Checked)
            {
                this.typeGeneratingDaily.ForeColor = controlTextColor;
                this.typeGeneratingMonthly.ForeColor = disabledTextColor;
                this.labelControlTypeOfDailyData.Enabled = true;
                // When the change came from the lookup, the lookup already holds the user's
                // choice, so it must not be overwritten with lastDayType.
                if (!variableTypeIsUpdating)
                {
                    if (lastDayType == DayType.Monthly)
                        lastDayType = DayType.Weekdays;
                    this._variableType.EditValue = lastDayType;
                }
                this._variableType.Enabled = true;
                this.simpleButtonGenerateData.Text = Strings.GenerateDailyData;
            }
            else
            {
                this.typeGeneratingDaily.ForeColor = disabledTextColor;
                this.typeGeneratingMonthly.ForeColor = controlTextColor;
                this.labelControlTypeOfDailyData.Enabled = false;
                //Remember last selected value and set to disabled state
                lastDayType = (this._variableType.EditValue == null) ? DayType.Weekdays : (DayType)(this._variableType.EditValue);
                // This raises _variableType_EditValueChanged, which sets the radios to the state
                // they already have.
                this._variableType.EditValue = DayType.Monthly;
                this._variableType.Enabled = false;
                this.simpleButtonGenerateData.Text = Strings.GenerateMonthlyRows;
            }
        }

        /// <summary>
        /// Re-entrancy guard between the lookup and the radios. Setting Checked below raises
        /// typeGeneratingDaily_CheckedChanged while this flag is true.
        /// </summary>
        private bool variableTypeIsUpdating = false;
        /// <summary>
        /// Sets the radios from the chosen day type: Monthly checks the monthly radio and any other
        /// value checks the daily one.
        /// </summary>
        private void _variableType_EditValueChanged(object sender, EventArgs e)
        {
            if (variableTypeIsUpdating)
                return;
            variableTypeIsUpdating = true;
            this.typeGeneratingDaily.Checked = ((DayType)(this._variableType.EditValue) != DayType.Monthly);
            this.typeGeneratingMonthly.Checked = ((DayType)(this._variableType.EditValue) == DayType.Monthly);
            variableTypeIsUpdating = false;
        }

        /// <summary>
        /// Pastes only when the grid is editable and not read-only. A modified new row is committed
        /// before and after the paste, and IsGridUpdating suppresses the focus and key handlers
        /// while the paste runs.
        /// </summary>
        private void pasteToGridView()
        {
            if (this.gridViewRegister.OptionsBehavior.Editable
                && !this.gridViewRegister.OptionsBehavior.ReadOnly)
            {
                // If a new record is being currently created then save the data to the persistence.
                if (this.gridViewRegister.FocusedRowHandle == GridControl.NewItemRowHandle
                    && this.gridViewRegister.FocusedRowModified)
                {
                    this.gridViewRegister.UpdateCurrentRow();
                }

                _contextMenu.IsGridUpdating = true;
                try
                {
                    GridControlClipboardHelper.PasteToGridControl(this.gridViewRegister);

                    // If a new record has been created then save the data to the persistence.
                    if (this.gridViewRegister.FocusedRowHandle == GridControl.NewItemRowHandle
                        && this.gridViewRegister.FocusedRowModified)
                    {
                        this.gridViewRegister.UpdateCurrentRow();
                    }

                    // BeginSort here and EndSort in finally re-apply the end-date sort to the
                    // pasted rows, even if the paste throws.
                    this.gridViewRegister.BeginSort();
                }
                finally
                {
                    this.gridViewRegister.EndSort();
                    _contextMenu.IsGridUpdating = false;
                }
            }
        }

        private void pasteButton_Click(object sender, EventArgs e)
        {
            this.pasteToGridView();
            // Focus goes back to the grid so keyboard work continues there.
            this.gridControlVariableRegister.Focus();
        }

        private bool isMouseDown = false;
        private void gridViewRegister_MouseDown(object sender, MouseEventArgs e)
        {
            // A left press clears the selection and sets the flag that
            // gridViewRegister_ShowingEditor checks.
            if (e.Button == MouseButtons.Left)
            {
                this.gridViewRegister.ClearSelection();
                isMouseDown = true;
            }
        }

        private void gridViewRegister_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any button clears the flag, so editors can open again.
            isMouseDown = false;
        }

        private void gridViewRegister_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            //Open editor
            if (!e.Column.OptionsColumn.ReadOnly  && e.Column.OptionsColumn.AllowEdit)
            {
                // Opens the editor on a single click unless the column is read-only or does not
                // allow editing.
                this.gridViewRegister.ShowEditor();
            }
        }

        /// <summary>
        /// Rejects a row whose end date matches that of another row with a different Id. For
        /// example, a second row ending 31 Jan 2012 is refused with the error text below. Rows of
        /// other types, or a source that is not a RecordViewModel list, are not checked.
        /// </summary>
        private void gridViewRegister_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            BandedGridView grid = sender as BandedGridView;
            if (grid == null)
            {
                return;
            }

            var newRow = grid.GetRow(e.RowHandle) as VariableRegisterRecordViewModel;
            if (newRow == null)
            {
                return;
            }

            IEnumerable<RecordViewModel> rows = grid.DataSource as IEnumerable<RecordViewModel>;
            if (rows == null)
            {
                return;
            }

            if (rows.Any(x => ((VariableRegisterRecordViewModel)x).VariableRegisterRecord.Id != newRow.VariableRegisterRecord.Id &&
                              ((VariableRegisterRecordViewModel)x).VariableRegisterRecord.EndDate == newRow.VariableRegisterRecord.EndDate))
            {
                e.Valid = false;
                e.ErrorText = "Period End duplicates are not allowed.";
            }
        }
    }
}
