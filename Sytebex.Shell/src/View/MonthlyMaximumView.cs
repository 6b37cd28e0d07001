/*
 * A WinForms user control that shows monthly maximum rows (IsManual, EndDate, Consumption, Demand)
 * in a banded grid bound to a MonthlyMaximumViewModel, with editors below it for the selected bill
 * count, the escalation start date and the escalation factor. The view model is bound once, either
 * when it is assigned after the handle exists or in Load, which also wires the grid's editing,
 * paste, mouse and undo/redo events. Cell edits, pastes, check box toggles and undo/redo all lead
 * to ViewModel.UpdateManualMaximums, and most user changes also call SetDataDirty. BeginUpdateGrid
 * and EndUpdateGrid share a nesting counter. While it is above zero, the grid is frozen, editors
 * are blocked and recalculation is suppressed.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;

namespace Sytebex.Shell.View
{
    public partial class MonthlyMaximumView : BaseView
    {
        public MonthlyMaximumView()
        {
            InitializeComponent();
            // Both helpers need _gridView, so they are created only after InitializeComponent has
            // built it.
            _contextMenu = new GridControlContextMenu(this._gridView);
            _shortKeyHandler = new GridViewShortKeyHandler(_gridView, true);
            this.Load += new EventHandler(this.MonthlyMaximumView_Load);
            Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
            // Applies the current settings right away. The handler ignores its message, so passing
            // null is fine.
            AppSettingsChangedTask(null);

            AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }

        private void OnAccessLevelChanged(AccessLevel level)
        {
            SetEditingEnabled();
        }

        /// <summary>
        /// Assigning a second time throws, even when the new value is null. If the control's handle
        /// does not exist yet, binding waits until Load.
        /// </summary>
        public MonthlyMaximumViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                if (_viewModel != null)
                {
                    throw new DevelopmentException("Viewmodel already has been bound.");
                }

                _viewModel = value;
                if (_viewModel != null && IsHandleCreated)
                {
                    BindViewModel();
                }
            }
        }

        /// <summary>
        /// The descriptor names must match the FieldName values the designer gave the columns, or
        /// those columns show nothing. OnPropertyChanged pushes each spin change into the view
        /// model at once, not on validation.
        /// </summary>
        private void BindViewModel()
        {
            // Register for property changed notifications
            ViewModel.GridSource.AddPropertyDescriptor<Boolean>("IsManual", row => row.IsManual);
            ViewModel.GridSource.AddPropertyDescriptor<DateTime>("EndDate", row => row.EndDate);
            ViewModel.GridSource.AddPropertyDescriptor<Double?>("Consumption", row => row.Consumption);
            ViewModel.GridSource.AddPropertyDescriptor<Double?>("Demand", row => row.Demand);

            // bind the rows in the database to the grid control
            _grid.DataSource = ViewModel.GridSource;

            this._selectedRowsCount.DataBindings.Add(
                "EditValue", ViewModel, "SelectedBillCount", false, DataSourceUpdateMode.OnPropertyChanged);
            this._escalationFactor.DataBindings.Add(
                "EditValue", ViewModel, "EscalationFactor", false, DataSourceUpdateMode.OnPropertyChanged);

            ViewUtils.BindComboBox(_escalationDate, ViewModel, ViewModel.ExcalationDateList,
                "EscalationStartDate", "Value");

        }

        private void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            this._escalationDate.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        }

        /// <summary>
        /// Returns early in the designer, where no view model exists.
        /// </summary>
        void MonthlyMaximumView_Load(object sender, System.EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }

            BindViewModel();

            this._gridView.ShowingEditor += new CancelEventHandler(this._gridView_ShowingEditor);
            this._gridView.PopupMenuShowing += new PopupMenuShowingEventHandler(this._gridView_PopupMenuShowing);
            this._grid.MouseDown += _grid_MouseDown;
            this._grid.KeyDown += new KeyEventHandler(this._grid_KeyDown);

            this._gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;

            // reset undo/redo stack and undo/redo to monthly max input
            _grid.ResetUndoRedoHelper();

            // Register for undo/redo completed in the Monthly Max grid
            var undoRedoHelper = _gridView.Tag as GridUndoRedoHelper;
            // Undo/redo hooks are attached only if the grid's Tag holds a GridUndoRedoHelper.
            if (undoRedoHelper != null)
            {
                undoRedoHelper.OnUndo += _gridView_UndoRedo;
                undoRedoHelper.OnRedo += _gridView_UndoRedo;
            }

            // update UI as Monthly Maximum view model
            ViewModel.Updated += this.ViewModel_Updated;

            ViewModel.BeginUpdate += BeginUpdateGrid;
            ViewModel.EndUpdate += EndUpdateGrid;
        }

        /// <summary>
        /// Called whenever the access level changes. Administrators get editable grid and editors,
        /// and everyone else gets read-only ones.
        /// </summary>
        public void SetEditingEnabled()
        {
            bool editingEnabled = AuthContext.IsAdministrator;

            _selectedRowsCount.ReadOnly = !editingEnabled;
            _escalationDate.ReadOnly = !editingEnabled;
            _escalationFactor.ReadOnly = !editingEnabled;
            _gridView.OptionsBehavior.ReadOnly = !editingEnabled;
            _gridView.OptionsBehavior.Editable = editingEnabled;
        }

        /// <summary>
        /// Refreshes captions, spin limits, the selected escalation date and column visibility from
        /// the view model's current state.
        /// </summary>
        void ViewModel_Updated(object sender, System.EventArgs e)
        {
            this._columnEndDate.Caption = Properties.Resources.EndDate;
            this._columnConsumption.Caption = String.Format(Properties.Resources.MaxUSD,
                ViewModel.ConsumptionDisplayUnit != String.Empty ? ViewModel.ConsumptionDisplayUnit : string.Empty);
            this._columnDemand.Caption = String.Format(Properties.Resources.MaxUSD,
                ViewModel.DemandDisplayUnit != String.Empty ? ViewModel.DemandDisplayUnit : string.Empty);

            this._selectedRowsCount.Properties.MaxValue = ViewModel.SelectedBillCountMax;
            this._selectedRowsCount.Properties.MinValue = ViewModel.SelectedBillCountMin;

            // because some extreme mode, forces a slightly unusual way for the view model to set the dropdown list index
            for (int i = 0; i < ViewModel.ExcalationDateList.Count; i++)
            {
                if (this.ViewModel.ExcalationDateList[i].Value == _viewModel.EscalationStartDate)
                {
                    this._escalationDate.ItemIndex = i;
                    break;
                }
            }

            // What columns to show
            var pricingMode = ViewModel._rateSettings.PricingMode;
            // AverageTotal hides the demand column, and UtilityRate and AverageUtility show it.
            // Any other mode leaves visibility unchanged.
            switch (pricingMode)
            {
                case PricingModeKind.AverageTotal:
                    this._columnDemand.Visible = false;
                    break;
                case PricingModeKind.UtilityRate:
                    this._columnDemand.Visible = true;
                    break;
                case PricingModeKind.AverageUtility:
                    this._columnDemand.Visible = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the standard row menu, then swaps the handler of the item captioned "Paste" so a
        /// paste also runs the view model's recalculation. Matching is by caption text, so renaming
        /// that item would silently restore the default paste.
        /// </summary>
        private void _gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            _contextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);

            // Instead of using 'paste' stuff in the GridControlContextMenu, use the 'paste' logic in this View so
            // the ViewModel can be called to finish the job
            foreach (DevExpress.Utils.Menu.DXMenuItem item in ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items)
            {
                if (item.Caption == "Paste")
                {
                    item.Click -= _contextMenu.OnPasteClicked;
                    item.Click += this.OnPasteClicked;
                }
            }
        }

        /// <summary>
        /// Lets a single click toggle a check box cell, instead of one click to open the editor and
        /// a second to toggle it. ShowEditor goes through _gridView_ShowingEditor. When that
        /// cancels, for example on a row within the selected bill count, ActiveEditor is null and
        /// the click does nothing.
        /// </summary>
        void _grid_MouseDown(object sender, MouseEventArgs e)
        {
            // Find us a check box
            var hitInfo = _gridView.CalcHitInfo(e.Location);
            if (hitInfo.InRowCell && hitInfo.Column.RealColumnEdit is RepositoryItemCheckEdit)
            {
                _gridView.ClearSelection();
                _gridView.FocusedColumn = hitInfo.Column;
                _gridView.FocusedRowHandle = hitInfo.RowHandle;
                _gridView.SelectCell(hitInfo.RowHandle, hitInfo.Column);
                var rowindex = _gridView.GetDataSourceRowIndex(hitInfo.RowHandle);

                // This will trigger the CellValueChanged event
                _gridView.ShowEditor();
                var editor = _gridView.ActiveEditor as DevExpress.XtraEditors.CheckEdit;
                if (editor == null)
                    return;
                // Toggle the value
                editor.Toggle();
                _gridView.PostEditor();
                _gridView.HideEditor();
                this.ViewModel.SetDataDirty();
                // Marks the click handled so the grid does not process it again and toggle the
                // value back.
                DXMouseEventArgs.GetMouseArgs(e).Handled = true;
            }

        }

        /// <summary>
        /// Calls nest. For example, a paste calls this (0→1, saving focus and scroll, freezing the
        /// grid), and a view model BeginUpdate inside it moves 1→2 without saving. Only the
        /// outermost call saves and freezes.
        /// </summary>
        private void BeginUpdateGrid()
        {
            if (updateCounter == 0)
            {
                savedRowHandle = _gridView.FocusedRowHandle;
                savedColumnFieldName = _gridView.FocusedColumn?.FieldName;
                savedTopRowIndex = _gridView.TopRowIndex;

                _grid.BeginUpdate();
                _gridView.BeginUpdate();
            }

            updateCounter++;
        }

        /// <summary>
        /// Must pair with BeginUpdateGrid. Only the call that brings the counter back to zero
        /// restores the focused row, column, cell selection and top row, then unfreezes the grid.
        /// </summary>
        private void EndUpdateGrid()
        {
            updateCounter--;
            if (updateCounter == 0)
            {
                _gridView.FocusedRowHandle = savedRowHandle;
                if (!String.IsNullOrEmpty(savedColumnFieldName))
                {
                    _gridView.FocusedColumn = _gridView.Columns[savedColumnFieldName];
                    _gridView.SelectCell(savedRowHandle, _gridView.FocusedColumn);
                }

                _gridView.TopRowIndex = savedTopRowIndex;
                _gridView.EndUpdate();
                _grid.EndUpdate();
            }
        }

        void _grid_KeyDown(object sender, KeyEventArgs e)
        {
            bool handled = false;
            // Ctrl+V uses the same paste path as the context menu. Other keys go to the shortcut
            // handler.
            if (e.Control && e.KeyCode == Keys.V)
            {
                BeginUpdateGrid();
                try
                {
                    // paste from clipboard to grid, raising events
                    GridControlClipboardHelper.PasteToGridControl(this._gridView);
                    ViewModel.UpdateManualMaximums();
                }
                finally
                {
                    // This sits in finally so the counter returns to zero even if the paste
                    // throws. Otherwise editors would stay blocked for good.
                    EndUpdateGrid();
                    handled = true;
                    ViewModel.SetDataDirty();
                }
            }
            else
            {
                _shortKeyHandler.HandleEvent(e);
            }

            if (handled)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The paste and the recalculation run inside one update, so CellValueChanged skips its
        /// per-cell recalculation and UpdateManualMaximums runs once.
        /// </summary>
        public void OnPasteClicked(object sender, EventArgs e)
        {
            BeginUpdateGrid();
            try
            {
                // paste from clipboard to grid, raising events
                GridControlClipboardHelper.PasteToGridControl(this._gridView);
                ViewModel.UpdateManualMaximums();
            }
            finally
            {
                EndUpdateGrid();
                ViewModel.SetDataDirty();
            }
        }

        /// <summary>
        /// Negative row handles are skipped by both checks. For example, with SelectedBillCount =
        /// 3, data rows 0–2 cannot change IsManual. In any row, other columns are editable only
        /// when IsManual is true.
        /// </summary>
        void _gridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Prevent editing during update
            if (updateCounter != 0)
            {
                e.Cancel = true;
                return;
            }

            // Prevent editing of rows not manually input and allow editing of manually input rows
            if (_gridView.FocusedRowHandle >= 0 && _gridView.FocusedColumn != _columnIsManual)
            {
                bool isManual = (bool)_gridView.GetRowCellValue(_gridView.FocusedRowHandle, _columnIsManual);
                e.Cancel = !isManual;
            }

            // Prevent the user from changing the IsManual column on rows within the selected bill count.
            if (_gridView.FocusedRowHandle >= 0 && _gridView.FocusedColumn == _columnIsManual)
            {
                var rowIndex = _gridView.GetDataSourceRowIndex(_gridView.FocusedRowHandle);
                e.Cancel = rowIndex < ViewModel.SelectedBillCount;
            }
        }

        /// <summary>
        /// Skipped during batch updates and while IsViewUpdating is set, so bulk changes
        /// recalculate only once, at their end.
        /// </summary>
        void _gridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (updateCounter == 0 && !_grid.IsViewUpdating)
            {
                ViewModel.UpdateManualMaximums();
            }
        }

        /// <summary>
        /// Undo or redo puts old cell values back, so the derived maximums are recomputed.
        /// </summary>
        void _gridView_UndoRedo(object sender, EventArgs e)
        {
            ViewModel.UpdateManualMaximums();
        }

        /// <summary>
        /// Only rows at or beyond SelectedBillCount are restyled. With SelectedBillCount = 3, data
        /// row 5 shows blue if manual and gray if not, or gold if it is manual and focused. A
        /// focused non-manual row keeps the default color.
        /// </summary>
        void _gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.RowHandle >= 0 && _gridView.GetDataSourceRowIndex(e.RowHandle) >= ViewModel.SelectedBillCount)
            {
                // If you apply these colors to the first column (IsManual), they are solid
                var isManual = (bool)_gridView.GetRowCellValue(e.RowHandle, _columnIsManual);
                if (isManual)
                {
                    if (_gridView.FocusedRowHandle != e.RowHandle)
                        e.Appearance.ForeColor = Color.Blue;
                    else
                        e.Appearance.ForeColor = Color.Gold;
                }
                else
                {
                    if (_gridView.FocusedRowHandle != e.RowHandle)
                        e.Appearance.ForeColor = Color.Gray;
                }
            }
        }

        void _gridView_DataSourceChanged(object sender, EventArgs e)
        {
         }

        /// <summary>
        /// Also wired to _escalationDate, so changing either editor marks the data dirty.
        /// </summary>
        void _escalationFactor_Modified(object sender, EventArgs e)
        {
            this.ViewModel.SetDataDirty();
        }

        /// <summary>
        /// Nesting depth of BeginUpdateGrid/EndUpdateGrid calls. Editors are blocked while it is
        /// above zero.
        /// </summary>
        private int updateCounter;      // prevent recursive calls
        /// <summary>
        /// The saved fields hold the grid position captured at the outermost BeginUpdateGrid and
        /// restored by the matching EndUpdateGrid.
        /// </summary>
        private int savedRowHandle = -1;        // saved row handle
        private string savedColumnFieldName;    // saved column name
        private int savedTopRowIndex;           // saved row index

        private MonthlyMaximumViewModel _viewModel;
        private readonly GridControlContextMenu _contextMenu;
        private GridViewShortKeyHandler _shortKeyHandler;
    }
}
