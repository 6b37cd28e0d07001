/*
 * A WinForms user control that shows a banded grid of monthly minimum rows (manual flag, end date,
 * consumption, demand) above spin and lookup editors for a selected row count, an escalation
 * factor and an escalation start date, all bound to a MonthlyMinimumViewModel. Binding runs when
 * the view model is assigned after the handle exists, or else on Load. Paste, checkbox clicks,
 * cell edits and undo/redo all lead to ViewModel.UpdateManualMinimums and SetDataDirty. A nesting
 * counter, also driven by the view model's BeginUpdate/EndUpdate events, suspends the grid, blocks
 * editors and restores focus and scroll once the outermost update ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Properties;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;

namespace Sytebex.Shell.View
{
    public class MonthlyMinimumView : BaseView
    {
        private MonthlyMinimumViewModel _viewModel;
        private readonly GridControlContextMenu _contextMenu;
        private GridViewShortKeyHandler _shortKeyHandler;

        /// <summary>
        /// Nesting depth of BeginUpdateGrid/EndUpdateGrid. The grid is suspended only when it goes
        /// from 0 to 1 and resumed only when it returns from 1 to 0. While it is nonzero, editors
        /// are refused and CellValueChanged does not recalculate.
        /// </summary>
        private int updateCounter;
        /// <summary>
        /// The focused row, column and top row are captured at the outermost BeginUpdateGrid and
        /// put back at the outermost EndUpdateGrid; -1 is the starting row value.
        /// </summary>
        private int savedRowHandle = -1;
        private string savedColumnFieldName;
        private int savedTopRowIndex;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl groupControlAdditional;
        private DevExpress.XtraEditors.SpinEdit _escalationFactor;
        private DevExpress.XtraEditors.LabelControl labelControlPercentEscalation;
        private DevExpress.XtraEditors.LabelControl labelControlDates;
        private DevExpress.XtraEditors.LookUpEdit _escalationDate;
        private BaseGridControl _grid;
        public DevExpress.XtraGrid.Views.BandedGrid.BandedGridView _gridView;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandMain;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _columnIsManual;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _columnEndDate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _columnConsumption;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _columnDemand;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit _selectedRowsCount;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;


        public MonthlyMinimumView()
        {
            InitializeComponent();

            // Both helpers wrap _gridView, so they can only be built after InitializeComponent has
            // created it.
            _contextMenu = new GridControlContextMenu(_gridView);
            _shortKeyHandler = new GridViewShortKeyHandler(_gridView, true);

            Load += MonthlyMinimumView_Load;

            Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
            // The handler ignores its message, so calling it with null applies the current
            // mouse-wheel setting at once, before any change message arrives.
            AppSettingsChangedTask(null);

            // Within this class SetEditingEnabled runs only from this handler, so the editors keep
            // their designer defaults until the access level changes or a caller invokes
            // SetEditingEnabled.
            AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }

        private void OnAccessLevelChanged(AccessLevel level)
        {
            SetEditingEnabled();
        }

        /// <summary>
        /// Set-once: any assignment while a view model is already held throws, even null. Binding
        /// happens here only if the handle already exists; otherwise MonthlyMinimumView_Load binds
        /// it.
        /// </summary>
        public MonthlyMinimumViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
            set
            {
                if (_viewModel != null)
                {
                    throw new DevelopmentException("Viewmodel already has been bound.");
                }

                _viewModel = value;

                if (_viewModel != null && this.IsHandleCreated)
                {
                    BindViewModel();
                }
            }
        }

        // Bind the view to the view model
        private void BindViewModel()
        {
            // These descriptor names must match the FieldName of each grid column set in
            // InitializeComponent, and they are registered before DataSource so that the columns
            // resolve when the grid first reads the source.
            this.ViewModel.GridSource.AddPropertyDescriptor<bool>("IsManual", row => row.IsManual);
            this.ViewModel.GridSource.AddPropertyDescriptor<DateTime>("EndDate", row => row.EndDate);
            this.ViewModel.GridSource.AddPropertyDescriptor<double?>("Consumption", row => row.Consumption);
            this.ViewModel.GridSource.AddPropertyDescriptor<double?>("Demand", row => row.Demand);
            this._grid.DataSource = this.ViewModel.GridSource;

            // OnPropertyChanged pushes every spin-edit change into the view model immediately
            // rather than waiting for validation.
            this._selectedRowsCount.DataBindings.Add("EditValue", this.ViewModel, "SelectedBillCount", false, DataSourceUpdateMode.OnPropertyChanged);
            this._escalationFactor.DataBindings.Add("EditValue", this.ViewModel, "EscalationFactor", false, DataSourceUpdateMode.OnPropertyChanged);
            this._escalationDate.BindComboBox(this.ViewModel, this.ViewModel.ExcalationDateList, "EscalationStartDate", "Value" );

        }

        private void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            // mouse wheel for combo boxes:
            _escalationDate.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        }

        /// <summary>
        /// BindViewModel dereferences ViewModel, so the view model must be assigned before the
        /// control loads; in the designer the method returns early because there is none.
        /// </summary>
        private void MonthlyMinimumView_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }

            this.BindViewModel();
            
           
           
            // Need to override the edit controls for certain columns.
            _gridView.ShowingEditor += _gridView_ShowingEditor;
            _gridView.PopupMenuShowing += this._gridView_PopupMenuShowing;
            this._grid.MouseDown += _grid_MouseDown;
            this._grid.KeyDown += new KeyEventHandler(this._grid_KeyDown);

            // Prevent add rows as a user can edit the 'add new row'  
            this._gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;

            // The undo/redo helper is read back from the view's Tag after the reset. If Tag holds
            // no GridUndoRedoHelper, undo and redo still change cells but no longer trigger
            // UpdateManualMinimums.
            this._grid.ResetUndoRedoHelper();

            var undoRedoHelper = _gridView.Tag as GridUndoRedoHelper;
            if (undoRedoHelper != null)
            {
                undoRedoHelper.OnUndo += this._gridView_UndoRedo;
                undoRedoHelper.OnRedo += this._gridView_UndoRedo;
            }

            // From here on, view model updates can bracket grid refreshes through
            // BeginUpdateGrid/EndUpdateGrid, nesting with the brackets this view opens itself.
            this.ViewModel.Updated += this.ViewModel_Updated;
            this.ViewModel.BeginUpdate += this.BeginUpdateGrid;
            this.ViewModel.EndUpdate += this.EndUpdateGrid;

        }

        public void SetEditingEnabled()
        {
            // Only administrators edit. The grid sets both ReadOnly and Editable so that cells can
            // be neither changed nor opened in an editor.
            var editable = AuthContext.IsAdministrator;
            this._selectedRowsCount.ReadOnly = !editable;
            this._escalationDate.ReadOnly = !editable;
            this._escalationFactor.ReadOnly = !editable;
            this._gridView.OptionsBehavior.ReadOnly = !editable;
            this._gridView.OptionsBehavior.Editable = editable;
        }

        /// <summary>
        /// Runs after the view model refreshes. It rebuilds the captions from the current display
        /// units, narrows the row-count spinner to the view model's min/max and selects the lookup
        /// item whose Value equals EscalationStartDate. For a list of three dates whose second
        /// matches, ItemIndex becomes 1; with no match the index is left as it was.
        /// </summary>
        private void ViewModel_Updated(object sender, EventArgs e)
        {
            this._columnEndDate.Caption = Properties.Resources.EndDate;
            this._columnConsumption.Caption = string.Format(Properties.Resources.MinUSD, this.ViewModel.ConsumptionDisplayUnit != String.Empty ? this.ViewModel.ConsumptionDisplayUnit : String.Empty);
            this._columnDemand.Caption = string.Format(Properties.Resources.MinUSD, this.ViewModel.DemandDisplayUnit != String.Empty ? this.ViewModel.DemandDisplayUnit : String.Empty);
            this._selectedRowsCount.Properties.MaxValue = (Decimal) this.ViewModel.SelectedBillCountMax;
            this._selectedRowsCount.Properties.MinValue = (Decimal) this.ViewModel.SelectedBillCountMin;
            for (int i = 0; i < this.ViewModel.ExcalationDateList.Count; ++i)
            {
                if (this.ViewModel.ExcalationDateList[i].Value == _viewModel.EscalationStartDate)
                {
                    this._escalationDate.ItemIndex = i;
                    break;
                }
            }
            // AverageTotal hides the demand column and UtilityRate and AverageUtility show it; any
            // other mode keeps its current visibility.
            switch (this.ViewModel._rateSettings.PricingMode)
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
        /// After the standard row items are built, the Paste item's click is rerouted to this
        /// view's OnPasteClicked, so a menu paste gets the same update bracketing, recalculation
        /// and dirty marking as Ctrl+V.
        /// </summary>
        private void _gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            _contextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);
            foreach (DXMenuItem menuItem in ((DXSubMenuItem)e.Menu).Items)
            {
                if (menuItem.Caption == "Paste")
                {
                    menuItem.Click -= _contextMenu.OnPasteClicked;
                    menuItem.Click += this.OnPasteClicked;
                }
            }
        }

        /// <summary>
        /// Lets a single click toggle a checkbox cell instead of first focusing it. ShowEditor
        /// passes through _gridView_ShowingEditor, so on a locked row no CheckEdit becomes active
        /// and the method returns without toggling. Marking the mouse event handled stops the grid
        /// from processing the click again and toggling it back.
        /// </summary>
        private void _grid_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hitLow = this._gridView.CalcHitInfo(e.Location);
            if (!hitLow.InRowCell || !(hitLow.Column.RealColumnEdit is RepositoryItemCheckEdit))
            {
                return;
            }
            this._gridView.ClearSelection();
            this._gridView.FocusedColumn = hitLow.Column;
            this._gridView.FocusedRowHandle = hitLow.RowHandle;
            this._gridView.SelectCell(hitLow.RowHandle, hitLow.Column);
            this._gridView.ShowEditor();
            var checkEdit = this._gridView.ActiveEditor as CheckEdit;
            if (checkEdit == null)
            {
                return;
            }
            checkEdit.Toggle();
            this._gridView.PostEditor();
            this._gridView.HideEditor();

            this.ViewModel.SetDataDirty();

            var mea = DXMouseEventArgs.GetMouseArgs(e);
            mea.Handled = true;
        }

        /// <summary>
        /// Example of nesting: an outer call takes the counter from 0 to 1, saves the position and
        /// suspends the grid, and an inner call only raises it to 2. The matching EndUpdateGrid
        /// calls bring it back to 1 and then 0, and only the last one restores and resumes.
        /// </summary>
        private void BeginUpdateGrid()
        {
            if (this.updateCounter == 0)
            {
                // Save the position of the selected cell before is updated
                this.savedRowHandle = this._gridView.FocusedRowHandle;
                this.savedColumnFieldName = this._gridView.FocusedColumn == null ? null : this._gridView.FocusedColumn.FieldName;
                this.savedTopRowIndex = this._gridView.TopRowIndex;

                this._grid.BeginUpdate();
                this._gridView.BeginUpdate();
            }

            ++this.updateCounter;
        }

        private void EndUpdateGrid()
        {
            // Each call must pair with an earlier BeginUpdateGrid. An extra call leaves the
            // counter negative, and the zero check then never resumes the grid or re-enables
            // editing.
            --this.updateCounter;

            if (this.updateCounter == 0)
            {
                // Restore the position of the grid cell after the grid was updated
                this._gridView.FocusedRowHandle = savedRowHandle;
                if (String.IsNullOrEmpty(this.savedColumnFieldName) == false)
                {
                    // The column is found again by field name and the saved cell reselected, so
                    // focus lands on the same cell after the data was rebuilt.
                    this._gridView.FocusedColumn = this._gridView.Columns[this.savedColumnFieldName];
                    this._gridView.SelectCell(this.savedRowHandle, this._gridView.FocusedColumn);
                }

                this._gridView.TopRowIndex = this.savedTopRowIndex;

                this._gridView.EndUpdate();
                this._grid.EndUpdate();
            }
        }

        private void _grid_KeyDown(object sender, KeyEventArgs e)
        {
            bool handled = false;

            // Ctrl+V is handled here with the same steps as OnPasteClicked. The finally block
            // keeps the counter balanced and marks the data dirty even if pasting throws. Any
            // other key goes to the shortcut handler.
            if (e.Control == true && e.KeyCode == Keys.V)
            {
                this.BeginUpdateGrid();
                try
                {
                    GridControlClipboardHelper.PasteToGridControl(this._gridView);
                    this.ViewModel.UpdateManualMinimums();
                }
                finally
                {
                    this.EndUpdateGrid();
                    handled = true;
                    this.ViewModel.SetDataDirty();
                }
            }
            else
            {
                this._shortKeyHandler.HandleEvent(e);
            }

            if (handled == true)
            {
                // SuppressKeyPress also keeps the grid from acting on the key press itself, so the
                // paste is not applied twice.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Public so that _gridView_PopupMenuShowing can attach it to the context menu's Paste
        /// item.
        /// </summary>
        public void OnPasteClicked(object sender, EventArgs e)
        {
            this.BeginUpdateGrid();
            try
            {
                GridControlClipboardHelper.PasteToGridControl(this._gridView);
                this.ViewModel.UpdateManualMinimums();
            }
            finally
            {
                this.EndUpdateGrid();
                this.ViewModel.SetDataDirty();
            }
        }

        // Okay to edit for any row with a Observed flag value
        void _gridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Prevent someone from trying to start an edit when we are the middle of updating the grid.
            if (this.updateCounter != 0)
            {
                // Edits started while a bracketed update is open would write into rows that are
                // being rebuilt.
                e.Cancel = true;
                return;
            }

            // if for the auto generate row
            if (_gridView.FocusedRowHandle >= 0 && this._gridView.FocusedColumn != this._columnIsManual)
            {
                    // Data columns are editable only on rows whose IsManual value is true. The
                    // cast expects a non-null bool in that cell.
                    bool observed = (bool)this._gridView.GetRowCellValue(this._gridView.FocusedRowHandle, this._columnIsManual);
                    e.Cancel = !observed;
            }

            // allow editing for the IsEditable column only for "auto" generated rows
            if (_gridView.FocusedRowHandle >= 0 && this._gridView.FocusedColumn == this._columnIsManual)
            {
                // The IsManual checkbox is locked for the first SelectedBillCount data-source
                // rows. With SelectedBillCount 3, indices 0–2 are locked and index 3 onward can
                // toggle. The data-source index keeps this rule independent of the display order
                // when sorted by EndDate.
                var ndx = this._gridView.GetDataSourceRowIndex(this._gridView.FocusedRowHandle);
                e.Cancel = ndx < this.ViewModel.SelectedBillCount;
            }
        }

        private void _gridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Skipped while an update is bracketed or the grid is updating, so a paste writing
            // many cells does not recalculate per cell. The paste path calls UpdateManualMinimums
            // once afterwards.
            if (this.updateCounter == 0 && !this._grid.IsViewUpdating)
            {
                this.ViewModel.UpdateManualMinimums();
            }
        }

        private void _gridView_UndoRedo(object sender, EventArgs e)
        {
            // Undo and redo change cell values directly, so the minimums are recalculated
            // afterwards.
            this.ViewModel.UpdateManualMinimums();
        }

        // Stylying cell edit...
        private void _gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Uses the same data-source index threshold as the editor lock: rows below
            // SelectedBillCount keep default colours. Later manual rows are blue, or gold when
            // focused, and later non-manual rows are gray unless focused.
            if (e.RowHandle >= 0 && this._gridView.GetDataSourceRowIndex(e.RowHandle) >= this.ViewModel.SelectedBillCount)
            {
                if ((bool)this._gridView.GetRowCellValue(e.RowHandle, this._columnIsManual))
                {
                    // Manual
                    if (this._gridView.FocusedRowHandle != e.RowHandle)
                    {
                        e.Appearance.ForeColor = Color.Blue;
                    }
                    else
                    {
                        e.Appearance.ForeColor = Color.Gold;
                    }
                }
                else
                {
                    // Not manual
                    if (this._gridView.FocusedRowHandle != e.RowHandle)
                    {
                        e.Appearance.ForeColor = Color.Gray;
                    }
                }
            }
        }

        private void _gridView_DataSourceChanged(object sender, EventArgs e)
        {
        }




        private void _escalationFactor_Modified(object sender, EventArgs e)
        {
            // Shared by the Modified events of both the escalation date and the escalation factor
            // editors, so a user change to either marks the data dirty.
            this.ViewModel.SetDataDirty();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies their layout and text from the form's resources. The
        /// column FieldName values here are the keys that BindViewModel registers on GridSource.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonthlyMinimumView));
            this.groupControlAdditional = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._selectedRowsCount = new DevExpress.XtraEditors.SpinEdit();
            this._escalationDate = new DevExpress.XtraEditors.LookUpEdit();
            this._escalationFactor = new DevExpress.XtraEditors.SpinEdit();
            this.labelControlPercentEscalation = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDates = new DevExpress.XtraEditors.LabelControl();
            this._grid = new BaseGridControl();
            this._gridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBandMain = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._columnIsManual = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this._columnEndDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._columnConsumption = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._columnDemand = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAdditional)).BeginInit();
            this.groupControlAdditional.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._selectedRowsCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._escalationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._escalationFactor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlAdditional
            // 
            this.groupControlAdditional.Controls.Add(this.labelControl2);
            this.groupControlAdditional.Controls.Add(this.labelControl1);
            this.groupControlAdditional.Controls.Add(this._selectedRowsCount);
            this.groupControlAdditional.Controls.Add(this._escalationDate);
            this.groupControlAdditional.Controls.Add(this._escalationFactor);
            this.groupControlAdditional.Controls.Add(this.labelControlPercentEscalation);
            this.groupControlAdditional.Controls.Add(this.labelControlDates);
            resources.ApplyResources(this.groupControlAdditional, "groupControlAdditional");
            this.groupControlAdditional.Name = "groupControlAdditional";
            this.groupControlAdditional.ShowCaption = false;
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
            // _selectedRowsCount
            // 
            resources.ApplyResources(this._selectedRowsCount, "_selectedRowsCount");
            this._selectedRowsCount.Name = "_selectedRowsCount";
            this._selectedRowsCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_selectedRowsCount.Properties.Buttons"))))});
            this._selectedRowsCount.Properties.IsFloatValue = false;
            this._selectedRowsCount.Properties.Mask.EditMask = resources.GetString("_selectedRowsCount.Properties.Mask.EditMask");
            this._selectedRowsCount.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_selectedRowsCount.Properties.Mask.ShowPlaceHolders")));
            // 
            // _escalationDate
            // 
            resources.ApplyResources(this._escalationDate, "_escalationDate");
            this._escalationDate.Name = "_escalationDate";
            this._escalationDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_escalationDate.Properties.Buttons"))))});
            this._escalationDate.Modified += new System.EventHandler(this._escalationFactor_Modified);
            // 
            // _escalationFactor
            // 
            resources.ApplyResources(this._escalationFactor, "_escalationFactor");
            this._escalationFactor.Name = "_escalationFactor";
            this._escalationFactor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_escalationFactor.Properties.Buttons"))))});
            this._escalationFactor.Properties.Mask.EditMask = resources.GetString("_escalationFactor.Properties.Mask.EditMask");
            this._escalationFactor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_escalationFactor.Properties.Mask.UseMaskAsDisplayFormat")));
            this._escalationFactor.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._escalationFactor.Modified += new System.EventHandler(this._escalationFactor_Modified);
            // 
            // labelControlPercentEscalation
            // 
            resources.ApplyResources(this.labelControlPercentEscalation, "labelControlPercentEscalation");
            this.labelControlPercentEscalation.Name = "labelControlPercentEscalation";
            // 
            // labelControlDates
            // 
            this.labelControlDates.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.labelControlDates, "labelControlDates");
            this.labelControlDates.Name = "labelControlDates";
            // 
            // _grid
            // 
            resources.ApplyResources(this._grid, "_grid");
            this._grid.IsViewUpdating = false;
            this._grid.MainView = this._gridView;
            this._grid.Name = "_grid";
            this._grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemDateEdit1});
            this._grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gridView});
            // 
            // _gridView
            // 
            this._gridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("_gridView.Appearance.EvenRow.BackColor")));
            this._gridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandMain});
            this._gridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this._columnIsManual,
            this._columnEndDate,
            this._columnConsumption,
            this._columnDemand});
            this._gridView.GridControl = this._grid;
            this._gridView.Name = "_gridView";
            this._gridView.OptionsCustomization.AllowColumnMoving = false;
            this._gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._gridView.OptionsNavigation.UseTabKey = false;
            this._gridView.OptionsSelection.MultiSelect = true;
            this._gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this._gridView.OptionsView.ColumnAutoWidth = false;
            this._gridView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this._gridView.OptionsView.EnableAppearanceEvenRow = true;
            this._gridView.OptionsView.ShowGroupPanel = false;
            this._gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this._gridView_RowCellStyle);
            this._gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this._gridView_CellValueChanged);
            this._gridView.DataSourceChanged += new System.EventHandler(this._gridView_DataSourceChanged);
            // 
            // gridBandMain
            // 
            this.gridBandMain.Columns.Add(this._columnIsManual);
            this.gridBandMain.Columns.Add(this._columnEndDate);
            this.gridBandMain.Columns.Add(this._columnConsumption);
            this.gridBandMain.Columns.Add(this._columnDemand);
            resources.ApplyResources(this.gridBandMain, "gridBandMain");
            this.gridBandMain.VisibleIndex = 0;
            // 
            // _columnIsManual
            // 
            this._columnIsManual.AppearanceHeader.Options.UseTextOptions = true;
            this._columnIsManual.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._columnIsManual, "_columnIsManual");
            this._columnIsManual.ColumnEdit = this.repositoryItemCheckEdit1;
            this._columnIsManual.FieldName = "IsManual";
            this._columnIsManual.Name = "_columnIsManual";
            this._columnIsManual.OptionsColumn.AllowShowHide = false;
            this._columnIsManual.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // _columnEndDate
            // 
            this._columnEndDate.AppearanceCell.Options.UseTextOptions = true;
            this._columnEndDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._columnEndDate.AppearanceHeader.Options.UseTextOptions = true;
            this._columnEndDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._columnEndDate, "_columnEndDate");
            this._columnEndDate.FieldName = "EndDate";
            this._columnEndDate.MinWidth = 70;
            this._columnEndDate.Name = "_columnEndDate";
            this._columnEndDate.OptionsColumn.AllowEdit = false;
            this._columnEndDate.OptionsColumn.AllowMove = false;
            this._columnEndDate.OptionsColumn.AllowShowHide = false;
            this._columnEndDate.OptionsColumn.ReadOnly = true;
            this._columnEndDate.OptionsColumn.TabStop = false;
            // 
            // _columnConsumption
            // 
            this._columnConsumption.AppearanceHeader.Options.UseTextOptions = true;
            this._columnConsumption.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._columnConsumption, "_columnConsumption");
            this._columnConsumption.DisplayFormat.FormatString = "n4";
            this._columnConsumption.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._columnConsumption.FieldName = "Consumption";
            this._columnConsumption.Name = "_columnConsumption";
            this._columnConsumption.OptionsColumn.AllowShowHide = false;
            this._columnConsumption.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // _columnDemand
            // 
            this._columnDemand.AppearanceHeader.Options.UseTextOptions = true;
            this._columnDemand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._columnDemand, "_columnDemand");
            this._columnDemand.DisplayFormat.FormatString = "n4";
            this._columnDemand.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._columnDemand.FieldName = "Demand";
            this._columnDemand.Name = "_columnDemand";
            this._columnDemand.OptionsColumn.AllowShowHide = false;
            this._columnDemand.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemDateEdit1
            // 
            resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit1.Mask.MaskType")));
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // MonthlyMinimumView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._grid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupControlAdditional);
            this.Name = "MonthlyMinimumView";
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAdditional)).EndInit();
            this.groupControlAdditional.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._selectedRowsCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._escalationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._escalationFactor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
