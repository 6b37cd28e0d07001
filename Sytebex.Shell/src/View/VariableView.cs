/*
 * Edits one variable record. The header editors bind to the record's fields, a register grid lists
 * readings by end date, value and comment, and an adjustments grid lets each row point at one
 * register reading by id and override its value and comment. The register grid's draw, style,
 * display-text, tooltip and copy code look up the matching adjustment through GetAdjustmentRecord.
 * That is why every adjustment commit, delete or register change refreshes the affected register
 * rows. New adjustment rows go through a fixed sequence: the row is added, a register lookup popup
 * opens, and only after a register is chosen do the value and comment columns unlock. Several
 * handlers share StoredRegisterId, StoredValue and isMouseDown, so their firing order matters.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.ViewModel.BindingSupport;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.Security;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.Properties;
using Sytebex.UI.Infrastructure.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Skins;
using DevExpress.Utils;
using System.ComponentModel.Design;
using DevExpress.XtraTab;
using System.Text;
using System.Text.RegularExpressions;
using Sytebex.UI.Infrastructure;
using Sytebex.BusinessLogic.Globals;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// The variable view/editor
    /// </summary>
    public class VariableView : BaseView
    {
        /// <summary>
        /// Gets the view model.
        /// </summary>
        public VariableViewModel ViewModel { get; private set; }
        /// <summary>
        /// The _register view context menu
        /// </summary>
        private readonly GridControlContextMenu _registerViewContextMenu;
        /// <summary>
        /// The _adjustments view context menu
        /// </summary>
        private readonly GridControlContextMenu _adjustmentsViewContextMenu;
        /// <summary>
        /// The _adjustments view short key handler
        /// </summary>
        private readonly GridViewShortKeyHandler _adjustmentsViewShortKeyHandler;
        /// <summary>
        /// Register id held by an adjustment cell at the moment its editor opened (set in
        /// ShownEditor). CellValueChanged compares the committed id against it and refreshes both
        /// the old and the new register rows; null is compared as 0.
        /// </summary>
        private object StoredRegisterId;
        /// <summary>
        /// Adjustment value held at the moment the value editor opened; CellValueChanged refreshes
        /// the linked register row only when the committed value differs.
        /// </summary>
        private object StoredValue;
        /// <summary>
        /// Single painter reused by gridViewRegister_CustomDrawCell to draw the two-colour comment
        /// text.
        /// </summary>
        DevExpress.Utils.Paint.XPaint paint = new DevExpress.Utils.Paint.XPaint();
        /// <summary>
        /// True between a left press inside an adjustments cell and the next mouse up. While it is
        /// set, ShowingEditor cancels editors on existing rows, so a press-and-drag selects cells
        /// instead of starting an edit.
        /// </summary>
        private bool isMouseDown = false;
        public GridView gridViewAdjustments;

        /// <summary>
        /// Container that owns both tooltip controllers; Dispose releases it.
        /// </summary>
        private IContainer components;
        private GridView gridView1;
        private PanelControl panelControlMain;
        private PanelControl panelControlTitle;
        private XtraTabControl xtraTabControlVariableDetails;
        private XtraTabPage tabVariableDetails;
        private GridView gridView2;
        private TextEdit _unit;
        private LabelControl labelUnit;
        private LabelControl labelAbbreviation;
        private TextEdit _abbreviation;
        private MemoEdit _description;
        private LabelControl labelControlDesc;
        private LabelControl labelControlName;
        private TextEdit _name;
        private LabelControl _caption;
        private LabelControl _title;
        private GroupControl groupVariableDetails;
        private XtraTabPage tabAdjustments;
        private GroupControl groupControl1;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private BaseGridControl gridVariableAdjustments;
        private BaseGridControl gridVariableRegister;
        private GridView gridViewRegister;
        private GridColumn _columnEndDate;
        private GridColumn _columnValue;
        private GridColumn _columnComment;
        private GridColumn _columnVariableRegister;
        private GridColumn _columnAdjustedValue;
        private GridColumn _columnAdjustmentComment;
        private GridColumn _columnId;
        private LabelControl labelControl3;
        private SimpleButton _editVariable;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private ToolTipController toolTipController1;
        private ToolTipController toolTipController2;
        private TextEdit _firstReadingDate;
        private LabelControl labelControl4;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemDateEdit repositoryItemDateEdit1;
        private RepositoryItemDateEdit repositoryItemDateEdit2;

        /// <summary>
        /// Initializes a new instance of the <see cref="VariableView"/> class.
        /// </summary>
        public VariableView()
        {
            EditorType = EditorNavigationState.Variable;
            ViewModel = new VariableViewModel();
            // Subscribes to grid refresh messages; DataGridRefreshTask filters them by target, so
            // other grids' refreshes are ignored.
            Messages.Event.DataGridRefresh.Register(this, DataGridRefreshTask);
            // Must run before any line below, because all of them use designer-created controls.
            InitializeComponent();
            this.gridViewAdjustments.NewItemRowText = "Click here to add new record";
            // The new-item row sits below the data rows; FocusedRowChanged turns focusing it into
            // an actual AddNewRow.
            this.gridViewAdjustments.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;

            _registerViewContextMenu = new GridControlContextMenu(gridViewRegister);
            gridViewRegister.PopupMenuShowing += gridViewRegister_PopupMenuShowing;
            _adjustmentsViewContextMenu = new GridControlContextMenu(gridViewAdjustments);
            // The short-key handler and the adjustments context menu both expose IsGridUpdating,
            // which FocusedRowChanged and columnEditor_KeyDown check so they stay inert during
            // bulk grid operations.
            _adjustmentsViewShortKeyHandler = new GridViewShortKeyHandler(gridViewAdjustments, false);
            gridViewAdjustments.PopupMenuShowing += gridViewAdjustments_PopupMenuShowing;

            // Binding requires the controls and the view model, so it runs after
            // InitializeComponent and after ViewModel is assigned.
            BindToViewModel();
            // Runs after BindToViewModel has assigned the adjustments data source.
            gridVariableAdjustments.ResetUndoRedoHelper();
            // Skin colours are read from _name's active look and feel, so this runs only once the
            // controls exist.
            setControlsAppearence();

            // Re-applies SetEditingEnabled whenever the access level changes while the view is
            // open.
            AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }

        /// <summary>
        /// Follows the changes to for enabling/disabling parts of the UI
        /// </summary>
        /// <param name="level"></param>
        private void OnAccessLevelChanged(AccessLevel level)
        {
            // The new level is not used here; SetEditingEnabled re-reads
            // AuthContext.IsAdministrator itself.
            this.SetEditingEnabled();
        }

        

        /// <summary>
        /// Binds to view model.
        /// </summary>
        private void BindToViewModel()
        {
            // bind variable specific properties
            VmBindingProxy proxy = new VmBindingProxy();
            // The proxy exposes VariableRecord's properties so the header editors can bind to them
            // by name.
            proxy.AddFromType<VariableRecord>(ViewModel.VariableRecordViewModel.VariableRecord);
            
            // Each binding's third argument must match a VariableRecord property name exactly, or
            // the binding has nothing to read.
            _name.DataBindings.Add("EditValue", proxy, "Name");
            _firstReadingDate.DataBindings.Add("EditValue", proxy, "FirstReadingStartDate");
            _abbreviation.DataBindings.Add("EditValue", proxy, "Abbreviation");
            _unit.DataBindings.Add("EditValue", proxy, "Unit");
            _description.DataBindings.Add("EditValue", proxy, "Description");

            // bind the data grid
            GridBindingList<RecordViewModel> registers = ViewModel.VariableRegisterEditors;
            // Each descriptor adds a named property to the row view models, reading it from the
            // cast Record. The names match the column FieldNames set in InitializeComponent.
            registers.AddPropertyDescriptor<VariableRegisterRecord, DateTime>("EndDate", x => (VariableRegisterRecord)x.Record, x => x.EndDate);
            registers.AddPropertyDescriptor<VariableRegisterRecord, double>("Value", x => (VariableRegisterRecord)x.Record, x => x.Value);
            registers.AddPropertyDescriptor<VariableRegisterRecord, string>("Comment", x => (VariableRegisterRecord)x.Record, x => x.Comment);
            // In the register list, VariableRegister_Id is the register record's own Id. In the
            // adjustments list it is the foreign key. The lookup matches the two through its
            // ValueMember.
            registers.AddPropertyDescriptor<VariableRegisterRecord, long>("VariableRegister_Id", x => (VariableRegisterRecord)x.Record, x => x.Id);
            gridVariableRegister.DataSource = registers;
            GridBindingList<RecordViewModel> adjustments = ViewModel.VariableAdjustmentEditors;
            adjustments.AddPropertyDescriptor<VariableAdjustmentRecord, long>("VariableRegister_Id", x => (VariableAdjustmentRecord)x.Record, x => x.VariableRegister_Id);
            // The lookup reads the same register list the register grid shows, with DisplayMember
            // EndDate. An adjustment's register cell therefore shows that reading's end date
            // instead of the raw id.
            repositoryItemLookUpEdit1.DataSource = registers;
            adjustments.AddPropertyDescriptor<VariableAdjustmentRecord, double>("Value", x => (VariableAdjustmentRecord)x.Record, x => x.Value);
            adjustments.AddPropertyDescriptor<VariableAdjustmentRecord, string>("Comment", x => (VariableAdjustmentRecord)x.Record, x => x.Comment);
            gridVariableAdjustments.DataSource = adjustments;

            // bind title
            ViewModel.VariableRecordViewModel.VariableRecord.PropertyChanged += Record_PropertyChanged;
            // Sizes the lookup popup to the adjustments columns as they are at bind time;
            // ColumnWidthChanged keeps it in step afterwards.
            AdjustPopupColumnsWidth();
        }

        /// <summary>
        /// Handles the PropertyChanged event of the Record control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Record_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // All property changes other than Name are ignored here.
            if (e.PropertyName == "Name")
            {
                _title.Text = ViewModel.VariableRecordViewModel.VariableRecord.Name;
            }
        }

        /// <summary>
        /// Handles the PopupMenuShowing event of the gridViewRegister control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs"/> instance containing the event data.</param>
        void gridViewRegister_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Only row menus get extra items; column, footer and other menu types are left
            // unchanged.
            if (e.MenuType == GridMenuType.Row)
            {
                this._registerViewContextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);
            }
        }

        /// <summary>
        /// Handles the PopupMenuShowing event of the gridViewAdjustments control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs"/> instance containing the event data.</param>
        void gridViewAdjustments_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Row)
            {
                // Same row-only rule as the register grid, using the adjustments grid's own
                // context-menu helper.
                this._adjustmentsViewContextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);
            }
        }

        


        

        /// <summary>
        /// Task to handle refreshing
        /// </summary>
        /// <param name="msg"></param>
        private void DataGridRefreshTask(DataGridRefreshMessage msg)
        {
            // Every refresh message arrives here; only those aimed at the register grid are acted
            // on.
            if (msg.Target != DataGridRefreshMessageTarget.VariableRegisterGrid) return;
            this.gridViewRegister.RefreshData();
            // set the repository item display rows
            if (this.ViewModel.VariableRegisterEditors.Count > 30)
                this.repositoryItemLookUpEdit1.DropDownRows = 30;
            else this.repositoryItemLookUpEdit1.DropDownRows = Math.Max(this.ViewModel.VariableRegisterEditors.Count, 1);
        }

        /// <summary>
        /// Handles the editor change message
        /// </summary>
        /// <param name="msg"></param>
        public void EditorChangeTask(EditorChangeMessage msg)
        {
            // Called from outside this view; it reacts only to Variable entities, then refreshes
            // both grids and reports the load time.
            if (msg.EntityType == typeof(Variable))
            {
                this.SetEditingEnabled();
                this.gridViewRegister.RefreshData();
                this.gridViewAdjustments.RefreshData();
                // update status bar
                Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage() { StatusText = string.Format(Properties.Resources.param0_param1_loaded_in_param2_seconds, Properties.Resources.StatusText_Variable, ViewModel.VariableRecordViewModel.VariableRecord.Name, msg.ElapsedSeconds) });
            }
        }

        /// <summary>
        /// Update the enabled state of all editing controls based on access level.
        /// </summary>
        public void SetEditingEnabled()
        {
            // Administrators can edit everything here; for anyone else every header editor is
            // read-only, the edit button is disabled, and both grids are made non-editable and
            // read-only.
            var isAdmin = AuthContext.IsAdministrator;
            _name.ReadOnly = !isAdmin;
            _editVariable.Enabled = isAdmin;
            _firstReadingDate.ReadOnly = !isAdmin;
            _description.ReadOnly = !isAdmin;
            _abbreviation.ReadOnly = !isAdmin;
            _unit.ReadOnly = !isAdmin;
            // Both grid flags are set together because the key handlers and paste logic test
            // Editable and ReadOnly separately.
            gridViewRegister.OptionsBehavior.ReadOnly = !isAdmin;
            gridViewRegister.OptionsBehavior.Editable = isAdmin;
            gridViewAdjustments.OptionsBehavior.ReadOnly = !isAdmin;
            gridViewAdjustments.OptionsBehavior.Editable = isAdmin;
        }

        /// <summary>
        /// Handles the ProcessGridKey event of the gridVariableAdjustment control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void gridVariableAdjustment_ProcessGridKey(object sender, KeyEventArgs e)
        {
            // Handles ProcessGridKey for the adjustments grid control, so the focused view is
            // taken from the sender control.
            GridView gridView = (sender as BaseGridControl).FocusedView as GridView;

            // Delete outside an active editor clears the focused cell and then every selected
            // cell. DateTime cells are set to Constants.MinDateTime rather than null; all other
            // cells are set to null.
            if (e.KeyData == Keys.Delete && !gridView.IsEditing)
            {
                if (gridView.GetFocusedValue() is DateTime)
                    gridView.SetFocusedValue(Constants.MinDateTime);
                else gridView.SetFocusedValue((object)null);
                
                GridCell[] selectedCells = gridView.GetSelectedCells();
                foreach (var gCell in selectedCells)
                {
                    if (gridView.GetRowCellValue(gCell.RowHandle, gCell.Column) is DateTime)
                        gridView.SetRowCellValue(gCell.RowHandle, gCell.Column, Constants.MinDateTime);
                    else gridView.SetRowCellValue(gCell.RowHandle, gCell.Column, (object)null);
                }
                // Marks Delete as handled so the grid's own Delete processing does not also run.
                e.Handled = true;
            }
            else xtraTabControlVariableDetails_KeyDown(sender, e);
        }

        /// <summary>
        /// Makes the lookup popup width follow the adjustments grid. Width is the register column
        /// plus the value column plus the scrollbar width, minus 3: for example 100 + 80 + 17 − 3 =
        /// 194. The popup's EndDate and Value columns copy the two grid column widths.
        /// </summary>
        private void AdjustPopupColumnsWidth()
        {
            repositoryItemLookUpEdit1.PopupWidth =
                    _columnVariableRegister.Width +
                     _columnAdjustedValue.Width +
                     SystemInformation.VerticalScrollBarWidth - 3;
            // The indexer expects lookup columns named EndDate and Value to exist in the
            // designer-configured column list.
            repositoryItemLookUpEdit1.Columns["EndDate"].Width = _columnVariableRegister.Width;
            repositoryItemLookUpEdit1.Columns["Value"].Width = _columnAdjustedValue.Width;
        }

        /// <summary>
        /// Keeps the popup layout matched to the grid whenever the user resizes a column.
        /// </summary>
        private void gridViewAdjustments_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            AdjustPopupColumnsWidth();
        }

        /// <summary>
        /// Runs once an in-place editor has opened. It records the cell's current value so
        /// CellValueChanged can tell what changed, and it drops the register lookup list open
        /// straight away.
        /// </summary>
        private void gridViewAdjustments_ShownEditor(object sender, EventArgs e)
        {// fyi: inplace editor opened
            var vGridView = (GridView)sender; if (vGridView == null) return;
            if (vGridView.FocusedColumn.FieldName == "VariableRegister_Id")
            {
                StoredRegisterId = vGridView.FocusedValue;
                ((LookUpEdit)vGridView.ActiveEditor).ShowPopup(); // make sure it gets displayed
            }
            else if (vGridView.FocusedColumn.FieldName == "Value")
            {
                StoredValue = vGridView.FocusedValue;
            }
        }
        /// <summary>
        /// Runs after an adjustment cell's value is committed. The register grid shows adjusted
        /// values and colours, so the register rows whose display depends on this adjustment are
        /// redrawn.
        /// </summary>
        private void gridViewAdjustments_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {// fyi: inplace value edit committed
            if (e.Column.FieldName == "VariableRegister_Id")
            {
                if (!((StoredRegisterId == null ? 0 : StoredRegisterId).Equals(e.Value)))
                {// refresh the old and the new rows to show updated register values
                    // When the register id changes, both the previously linked and the newly
                    // linked register rows are redrawn, so the old one loses and the new one gains
                    // the adjusted display.
                    var vOldHandle = this.gridViewRegister.LocateByValue("VariableRegister_Id", StoredRegisterId);
                    this.gridViewRegister.RefreshRow(vOldHandle);
                    var vNewHandle = this.gridViewRegister.LocateByValue("VariableRegister_Id", e.Value);
                    this.gridViewRegister.RefreshRow(vNewHandle);
                }
            }
            else if (e.Column.FieldName == "Value")
            {
                if (!((StoredValue == null ? 0 : StoredValue).Equals(e.Value)))
                {// refresh the old and the new rows to show updated register values
                    // When only the value changes, the register id is read from the focused
                    // adjustment row and that register row is redrawn.
                    var vIdRowHandle = this.gridViewAdjustments.GetRowCellValue(this.gridViewAdjustments.FocusedRowHandle, "VariableRegister_Id");
                    var vIdLookUpHandle = this.gridViewRegister.LocateByValue("VariableRegister_Id", vIdRowHandle);
                    this.gridViewRegister.RefreshRow(vIdLookUpHandle);
                }
            }
        }
        /// <summary>
        /// Redraws the register row the deleted adjustment pointed at, so it is shown against the
        /// remaining adjustments.
        /// </summary>
        private void gridViewAdjustments_RowDeleted(object sender, RowDeletedEventArgs e)
        {
            // e.Row is cast to VariableAdjustmentRecordViewModel and its Record to
            // VariableAdjustmentRecord, so deleted rows are expected to be of those types.
            var vEditor = e.Row as VariableAdjustmentRecordViewModel;
            var vAdjustmentRecord = vEditor.Record as VariableAdjustmentRecord;
            var vIdRowHandle = this.gridViewRegister.LocateByValue("VariableRegister_Id", vAdjustmentRecord.VariableRegister_Id);
            this.gridViewRegister.RefreshRow(vIdRowHandle);
        }

        /// <summary>
        /// Scans every adjustment row in list order and returns the first whose VariableRegister_Id
        /// matches, or null if none does. When several adjustments point at the same register, only
        /// the first one affects display, style and copy.
        /// </summary>
        private VariableAdjustmentRecord GetAdjustmentRecord(long registerId)
        {
            var vRecord = ViewModel.VariableAdjustmentEditors
                .Where(x => (x.Record as VariableAdjustmentRecord).VariableRegister_Id == registerId)
                .Select(x => (x.Record as VariableAdjustmentRecord)).FirstOrDefault();
            return vRecord;
        }

        /// <summary>
        /// Colours a register row red when an adjustment exists for it with a different value. A
        /// register of 120 adjusted to 150 turns red; one adjusted to 120 keeps the default colour.
        /// </summary>
        private void gridViewRegister_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var vView = sender as GridView;
            // GetRowCellValue returns the underlying register value here, not the display text
            // that CustomColumnDisplayText substitutes, so the comparison uses the original
            // reading.
            var vId = (long)vView.GetRowCellValue(e.RowHandle, "VariableRegister_Id");
            var vValue = (double)vView.GetRowCellValue(e.RowHandle, "Value");
            var vRecord = GetAdjustmentRecord(vId);
            if (vRecord != null && vRecord.Value != vValue)
            {
                e.Appearance.ForeColor = System.Drawing.Color.Red;
                e.Appearance.Options.UseForeColor = true;
            }
            else e.Appearance.Options.UseForeColor = false;
        }

        /// <summary>
        /// In the Value column, shows the adjustment value in place of the register value,
        /// formatted with n0. For example, 1234.6 displays as 1,235 in a culture that uses commas.
        /// Only the text changes; sorting and RowCellStyle still see the stored value.
        /// </summary>
        private void gridViewRegister_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Negative list indexes belong to rows without a data source row, such as the new-item
            // or group rows, and are skipped.
            if (e.Column.FieldName == "Value" && e.ListSourceRowIndex >= 0)
            {
                var vView = sender as GridView;
                var vId = (long)vView.GetListSourceRowCellValue(e.ListSourceRowIndex, "VariableRegister_Id");
                var vRecord = GetAdjustmentRecord(vId);
                if (vRecord != null)
                    e.DisplayText = vRecord.Value.ToString("n0");
            }
        }

        /// <summary>
        /// Builds the register comment and the adjustment comment as two separate parts so the draw
        /// code can colour them differently. Part 0 always starts with a space. When the register
        /// has "Meter reset" and the adjustment has "Corrected", the result is [" Meter reset; ",
        /// "Corrected"]. With no register comment, part 0 is " ", and no separator is added.
        /// </summary>
        private string[] GetCommentDisplayText(int rowHandle)
        {
            string[] vStrings = new string[2];

            var vRegisterId = (long)gridViewRegister.GetRowCellValue(rowHandle, "VariableRegister_Id");
            vStrings[0] = " " + gridViewRegister.GetRowCellValue(rowHandle, "Comment")?.ToString();
            var vRecord = GetAdjustmentRecord(vRegisterId);
            vStrings[1] = vRecord?.Comment ?? "";
            // Length above 1 means the register comment has text beyond the leading space. The ";
            // " separator is appended only when both comments exist.
            if (vStrings[0].Length > 1 && vStrings[1].Length > 0)
                vStrings[0] += "; ";
            return vStrings;
        }

        private void gridViewRegister_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {//from https://www.devexpress.com/Support/Center/Question/Details/q462412#Q362314
            
            // Targets the third visible column, which is Comment in the register column order;
            // column moving is disabled on this view, so the index does not shift. Negative row
            // handles are skipped.
            if (e.Column.VisibleIndex == 2 && e.RowHandle >= 0)
            {
                string[] strings = GetCommentDisplayText(e.RowHandle);
                var strLen1 = strings[0].Length;
                var strLen2 = strings[1].Length;
                e.DisplayText = strings[0] + strings[1];
                DevExpress.Utils.Paint.MultiColorDrawStringParams Params = new DevExpress.Utils.Paint.MultiColorDrawStringParams(e.Appearance);
                Params.Appearance.Assign(e.Appearance);
                e.Appearance.FillRectangle(e.Cache, e.Bounds);
                Params.Bounds = e.Bounds;
                Params.Text = e.DisplayText;
                // Character ranges come from the two part lengths. For " Meter reset; " (14
                // characters) followed by "Corrected", characters 0 to 13 are black and the next 9
                // are red, on the cell's own background.
                DevExpress.Utils.Paint.CharacterRangeWithFormat CharacterFormatRange1 = new DevExpress.Utils.Paint.CharacterRangeWithFormat(0, strLen1, Color.Black, e.Appearance.BackColor);
                DevExpress.Utils.Paint.CharacterRangeWithFormat CharacterFormatRange2 = new DevExpress.Utils.Paint.CharacterRangeWithFormat(strLen1, strLen2, Color.Red, e.Appearance.BackColor);
                Params.Ranges = new DevExpress.Utils.Paint.CharacterRangeWithFormat[] { CharacterFormatRange1, CharacterFormatRange2 };
                // Keeps the combined comment on one line, trimmed with an ellipsis; the full text
                // is available through the tooltip hint.
                Params.StringFormat.FormatFlags = StringFormatFlags.NoWrap;
                Params.StringFormat.Trimming = StringTrimming.EllipsisCharacter;
                paint.MultiColorDrawString(e.Cache, Params);
                // Marks the cell as drawn so the grid does not paint its default text over the
                // multi-colour string.
                e.Handled = true;
            }

        }

        /// <summary>
        /// Switches the parent form into variable-definition mode, then asks the project tree to
        /// select this variable's definition node. The cast expects the view to be hosted in an
        /// OCMainForm.
        /// </summary>
        private void _editVariable_Click(object sender, EventArgs e)
        {
            (this.ParentForm as OCMainForm).SetVariableDefinitionMode();
            Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeSelectNodeMessage(this.ViewModel.VariableRecordViewModel.VariableRecord.VariableDefinition.Id, typeof(VariableDefinition), this));
        }

        /// <summary>
        /// Shared by both grids through toolTipController1. It supplies tooltip info only for
        /// data-row cells in a Comment column; everywhere else it hides any hint showing on the
        /// second controller.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            var vGridView = (e.SelectedControl as GridControl)?.MainView as GridView;
            GridHitInfo vHitInfo = vGridView?.CalcHitInfo(e.ControlMousePosition);
            if (vHitInfo?.Column != null && vHitInfo.Column.FieldName == "Comment" && vHitInfo.RowHandle >= 0)
            {
                string vToolTipText = "";
                if (vGridView.Equals(gridViewRegister))
                {
                    // The register grid's tooltip uses the same combined text that CustomDrawCell
                    // paints; the adjustments grid uses its raw comment value.
                    string[] strings = GetCommentDisplayText(vHitInfo.RowHandle);
                    vToolTipText = strings[0] + strings[1];
                }
                else
                {//gridViewAdjustments
                    vToolTipText = vGridView.GetRowCellValue(vHitInfo.RowHandle, vHitInfo.Column)?.ToString();
                }
                var vViewInfo = vGridView.GetViewInfo() as GridViewInfo;
                var vCellInfo = vViewInfo.GetGridCellInfo(vHitInfo.RowHandle, vHitInfo.Column);
                // When no cell info is found for the hovered cell, no tooltip is supplied and any
                // open hint is hidden.
                if (vCellInfo == null)
                {
                    this.toolTipController2.HideHint();
                    return;
                }
                // The object key joins the row handle and the field name so each cell counts as a
                // separate tooltip object; its bounds are the cell rectangle.
                var tci = new ToolTipControlInfo(vHitInfo.RowHandle.ToString() + vHitInfo.Column.FieldName, vToolTipText) { ImmediateToolTip = false };
                tci.ObjectBounds = vCellInfo.Bounds;
                // Inform the Tooltip Controller about the mouse cursor position
                e.Info = tci;
            }
            else
                this.toolTipController2.HideHint();
        }

        /// <summary>
        /// Always cancels toolTipController1's own tooltip. Instead, toolTipController2 shows a
        /// hint at the cell's top-left corner in screen coordinates, and only for texts longer than
        /// 63 characters; shorter comments get no hint.
        /// </summary>
        private void toolTipController1_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            e.Show = false;
            if (e.ToolTip.Length > 63) //63 characters wide gives two lines of 21 characters per line
            {
                var loc = e.SelectedControl.PointToScreen(e.ObjectBounds.Location);
                this.toolTipController2.ShowHint(e.ToolTip, loc);
            }
            else
            {
                this.toolTipController2.HideHint();
            }
        }

        /// <summary>
        /// Also wired to the adjustments view's MouseLeave, so a hint never lingers after the
        /// pointer leaves either grid.
        /// </summary>
        private void gridViewRegister_MouseLeave(object sender, EventArgs e)
        {
            this.toolTipController2.HideHint();
        }

        /// <summary>
        /// Keyboard shortcuts for the register grid. Any recognised combination is marked handled,
        /// even when its action is skipped because the grid is read-only.
        /// </summary>
        private void gridViewRegister_KeyDown(object sender, KeyEventArgs e)
        {
            GridView view = (sender as GridView);
            bool keyHandled = false;

            if (e.Control && e.KeyCode == Keys.X)
            {
                GridControlClipboardHelper.CopySelectedCellsToClipboard(view,true);
                keyHandled = true;
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                GridControlClipboardHelper.CopyMode vCopyMode = GridControlClipboardHelper.CopyMode.SelectedCells;
                // Ctrl+C copies whole selected rows unless the view uses cell selection, in which
                // case only the selected cells are copied.
                if (view.OptionsSelection.MultiSelectMode != GridMultiSelectMode.CellSelect)
                    vCopyMode = GridControlClipboardHelper.CopyMode.SelectedRows;
                CopySelectedCellsToClipboard(view, false, vCopyMode);
                keyHandled = true;
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                // Paste runs only when the view is editable and not read-only; otherwise the key
                // is still swallowed.
                if (view != null && view.OptionsBehavior.Editable && !view.OptionsBehavior.ReadOnly) 
                {
                    GridControlClipboardHelper.PasteToGridControl(view);
                    
                }
                keyHandled = true;
            }
            else if (e.Control && e.KeyCode == Keys.A)
            {
                view.SelectAll();
                keyHandled = true;
            }
            else if (e.Control && e.KeyCode == Keys.D)
            {
                // Deletion also requires AllowDeleteRows not to be False. As configured in
                // InitializeComponent, the register view has it set to False, so Ctrl+D and Delete
                // remove nothing here.
                if (view != null && view.OptionsBehavior.AllowDeleteRows != DefaultBoolean.False && view.OptionsBehavior.Editable && !view.OptionsBehavior.ReadOnly)
                    view.DeleteSelectedRows();
                keyHandled = true;
            }
            else if (e.Control && e.KeyCode == Keys.L)
            {
                (view.GridControl as BaseGridControl).ToggleHighlightingForSelectedRows();
                keyHandled = true;
            }
            //no ctrl key-combo -> delete
            else if (e.KeyCode == Keys.Delete && !view.IsEditing)
            {
                if (view != null && view.OptionsBehavior.AllowDeleteRows != DefaultBoolean.False && view.OptionsBehavior.Editable && !view.OptionsBehavior.ReadOnly)
                    ViewUtils.DeleteSelectedRowsFromGrid(view);
                keyHandled = true;
            }

            if (keyHandled)
            {
                // SuppressKeyPress also stops the matching character from reaching any editor.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Performs a copy operation from selected cell range to the clipboard optionally including column headers
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="isIncludeHeaders"></param>
        private void CopySelectedCellsToClipboard(GridView gridView, bool isIncludeHeaders, GridControlClipboardHelper.CopyMode CopyMode = GridControlClipboardHelper.CopyMode.SelectedCells)
        {
            // Without a selection there is nothing to copy, except in AllRows mode, which ignores
            // the selection.
            if (gridView.SelectedRowsCount == 0 && CopyMode != GridControlClipboardHelper.CopyMode.AllRows)
                return; //nothing to do

            StringBuilder outputTo_ClipboardHeaders = new StringBuilder();
            StringBuilder outputTo_Clipboard = new StringBuilder();

            CellSelectionBoundaries selBounds = CellSelectionBoundaries.GetSelectionBoundariesFrom(gridView);
            int minRowIndex = selBounds.MinRowIndex;
            int maxRowIndex = selBounds.MaxRowIndex;
            int minColumnDisplayIndex = selBounds.MinColumnDisplayIndex;
            int maxColumnDisplayIndex = selBounds.MaxColumnDisplayIndex;

            // AllRows widens the range to every row and every visible column; SelectedColumn
            // widens only the rows; SelectedRows widens only the columns.
            if (CopyMode == GridControlClipboardHelper.CopyMode.AllRows)
            {
                minRowIndex = 0;
                maxRowIndex = gridView.RowCount - 1;
                if (gridView.VisibleColumns.Count > 0)
                {
                    minColumnDisplayIndex = gridView.VisibleColumns[0].VisibleIndex;
                    maxColumnDisplayIndex = gridView.VisibleColumns[gridView.VisibleColumns.Count - 1].VisibleIndex;
                }
            }
            if (CopyMode == GridControlClipboardHelper.CopyMode.SelectedColumn)
            {
                minRowIndex = 0;
                maxRowIndex = gridView.RowCount - 1;
            }
            if (CopyMode == GridControlClipboardHelper.CopyMode.SelectedRows) //selected row indices
            {
                if (gridView.VisibleColumns.Count > 0)
                {
                    minColumnDisplayIndex = gridView.VisibleColumns[0].VisibleIndex;
                    maxColumnDisplayIndex = gridView.VisibleColumns[gridView.VisibleColumns.Count - 1].VisibleIndex;
                }
            }
            // Becomes true after the first row, so column captions are collected only once, from
            // the first row's written columns.
            bool needRowSep = false;

            //iterate rows and columns in the selection and isolate the text from the values
            for (int rowIndex = minRowIndex; rowIndex <= maxRowIndex; rowIndex++)
            {

                for (int columnIndex = minColumnDisplayIndex;
                    columnIndex <= maxColumnDisplayIndex;
                    columnIndex++)
                {
                    bool isColumnSelected = false;
                    // Marks a column as selected if any row in the range has a selected cell in
                    // it; only SelectedColumn mode uses this.
                    for (int selRow = minRowIndex; selRow <= maxRowIndex; selRow++)
                    {
                        if (gridView.IsCellSelected(selRow, gridView.VisibleColumns[columnIndex]))
                        {
                            isColumnSelected = true;
                            break;
                        }
                    }

                    bool writeValue = false;
                    bool isCellSelected = gridView.IsCellSelected(rowIndex, gridView.VisibleColumns[columnIndex]);
                    // AllRows and SelectedRows write every cell in the range, SelectedColumn
                    // writes cells of selected columns, and SelectedCells writes only the selected
                    // cells themselves.
                    if (CopyMode == GridControlClipboardHelper.CopyMode.AllRows || 
                        CopyMode == GridControlClipboardHelper.CopyMode.SelectedRows ||
                        (CopyMode == GridControlClipboardHelper.CopyMode.SelectedColumn && isColumnSelected ||
                        (CopyMode == GridControlClipboardHelper.CopyMode.SelectedCells && isCellSelected)))
                    {
                        writeValue = true;
                        if (!needRowSep)
                        {
                            if (outputTo_ClipboardHeaders.Length > 0)
                                outputTo_ClipboardHeaders.Append("\t");
                            // Strips Unicode control and format characters from the caption before
                            // using it as a header.
                            outputTo_ClipboardHeaders.Append(Regex.Replace(gridView.VisibleColumns[columnIndex].Caption, @"\p{C}+", string.Empty));//remove invisible unicode ctrl-characters (e.g. \u200B)
                        }
                    }

                    if (writeValue)
                    {
                        object value = gridView.GetRowCellValue(rowIndex, gridView.VisibleColumns[columnIndex]);

                        // Comment cells get the combined register and adjustment comment rather
                        // than the stored comment; the text is read from the register view by row
                        // handle.
                        if (gridView.VisibleColumns[columnIndex].FieldName == "Comment")
                        {
                            string[] strings = GetCommentDisplayText(rowIndex);
                            value = strings[0] + strings[1];
                        }

                        //deal with special values
                        if (value == null)
                            outputTo_Clipboard.Append("");
                        else if (value.GetType() == typeof(bool))
                        {
                            if ((bool)value == true)
                                outputTo_Clipboard.Append("TRUE");
                            else outputTo_Clipboard.Append("FALSE");
                        }
                        else if (value.GetType() == typeof(DateTime))
                            outputTo_Clipboard.Append(gridView.GetRowCellDisplayText(rowIndex, gridView.VisibleColumns[columnIndex]));
                        else outputTo_Clipboard.Append(Convert.ToString(value));
                    }

                    //append tab or EOL                    
                    if (columnIndex != maxColumnDisplayIndex)
                        outputTo_Clipboard.Append("\t");
                    else outputTo_Clipboard.Append("\r\n");

                }
                needRowSep = true;
            }

            //put the collected text onto the clipboard
            if (isIncludeHeaders)
            {
                // With headers, the header line and a CRLF come first, followed by the body text.
                outputTo_ClipboardHeaders.Append("\r\n");
                outputTo_ClipboardHeaders.Append(outputTo_Clipboard.ToString());
                ThreadUtils.CopyToClipBoard(outputTo_ClipboardHeaders.ToString());
            }
            else ThreadUtils.CopyToClipBoard(outputTo_Clipboard.ToString());

        }

        /// <summary>
        /// Ctrl+Tab moves to the next tab and Ctrl+Shift+Tab to the previous one, wrapping at both
        /// ends. With 2 tabs, going forward from index 1 gives 2, which wraps to 0; going back from
        /// index 0 gives −1, which wraps to 1. Both grids also forward keys here.
        /// </summary>
        private void xtraTabControlVariableDetails_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                int count = this.xtraTabControlVariableDetails.TabPages.Count;
                int newIndex = this.xtraTabControlVariableDetails.SelectedTabPageIndex + (e.Shift ? -1 : 1);

                if (newIndex == -1)
                    newIndex = count - 1;
                else if (newIndex == count)
                    newIndex = 0;

                // Focuses the tab control before changing the page, so keyboard focus follows the
                // switch.
                this.xtraTabControlVariableDetails.Select();
                this.xtraTabControlVariableDetails.SelectedTabPageIndex = newIndex;
            }
        }

        /// <summary>
        /// Marks Ctrl+Tab as an input key so KeyDown receives it instead of it being used for focus
        /// navigation.
        /// </summary>
        private void xtraTabControlVariableDetails_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Tab)
                e.IsInputKey = true;
        }

        /// <summary>
        /// Reads the WindowText and Window colours from the active skin and applies them to the
        /// normal, read-only and disabled appearances of the five header editors. Read-only fields
        /// for non-administrators then look the same as editable ones.
        /// </summary>
        private void setControlsAppearence()
        {
            //Set the text edit colors to not use the window background color
            Skin currentSkin = CommonSkins.GetSkin(_name.LookAndFeel.ActiveLookAndFeel);
            Color textColor = currentSkin.Colors.GetColor("WindowText");
            Color backColor = currentSkin.Colors.GetColor("Window");

            _name.Properties.AppearanceDisabled.ForeColor = textColor; _name.Properties.AppearanceDisabled.BackColor = backColor;
            _name.Properties.AppearanceReadOnly.ForeColor = textColor; _name.Properties.AppearanceReadOnly.BackColor = backColor;
            _name.Properties.Appearance.ForeColor = textColor; _name.Properties.Appearance.BackColor = backColor;

            _firstReadingDate.Properties.AppearanceDisabled.ForeColor = textColor; _firstReadingDate.Properties.AppearanceDisabled.BackColor = backColor;
            _firstReadingDate.Properties.AppearanceReadOnly.ForeColor = textColor; _firstReadingDate.Properties.AppearanceReadOnly.BackColor = backColor;
            _firstReadingDate.Properties.Appearance.ForeColor = textColor; _firstReadingDate.Properties.Appearance.BackColor = backColor;

            _abbreviation.Properties.AppearanceDisabled.ForeColor = textColor; _abbreviation.Properties.AppearanceDisabled.BackColor = backColor;
            _abbreviation.Properties.AppearanceReadOnly.ForeColor = textColor; _abbreviation.Properties.AppearanceReadOnly.BackColor = backColor;
            _abbreviation.Properties.Appearance.ForeColor = textColor; _abbreviation.Properties.Appearance.BackColor = backColor;

            _unit.Properties.AppearanceDisabled.ForeColor = textColor; _unit.Properties.AppearanceDisabled.BackColor = backColor;
            _unit.Properties.AppearanceReadOnly.ForeColor = textColor; _unit.Properties.AppearanceReadOnly.BackColor = backColor;
            _unit.Properties.Appearance.ForeColor = textColor; _unit.Properties.Appearance.BackColor = backColor;

            _description.Properties.AppearanceDisabled.ForeColor = textColor; _description.Properties.AppearanceDisabled.BackColor = backColor;
            _description.Properties.AppearanceReadOnly.ForeColor = textColor; _description.Properties.AppearanceReadOnly.BackColor = backColor;
            _description.Properties.Appearance.ForeColor = textColor; _description.Properties.Appearance.BackColor = backColor;
        }

        /// <summary>
        /// Scrolls the focused row back into view after sorting moves it.
        /// </summary>
        private void gridViewAdjustments_EndSorting(object sender, EventArgs e)
        {
            this.gridViewAdjustments.MakeRowVisible(this.gridViewAdjustments.FocusedRowHandle);
        }

        /// <summary>
        /// Skipped while a context-menu or short-key operation is updating the grid. Focusing the
        /// new-item row adds a real row and focuses the register column. It also locks the value
        /// and comment columns until a register is chosen, then opens the lookup editor, which
        /// ShownEditor drops open.
        /// </summary>
        private void gridViewAdjustments_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (_adjustmentsViewShortKeyHandler.IsGridUpdating || _adjustmentsViewContextMenu.IsGridUpdating) return;

            if (e.FocusedRowHandle == GridControl.NewItemRowHandle)
            {
                this.gridVariableAdjustments.AddNewRow();
                gridViewAdjustments.FocusedColumn = _columnVariableRegister;
                _columnAdjustedValue.OptionsColumn.AllowFocus = false;
                _columnAdjustedValue.OptionsColumn.AllowEdit = false;
                _columnAdjustmentComment.OptionsColumn.AllowFocus = false;
                _columnAdjustmentComment.OptionsColumn.AllowEdit = false;
                gridViewAdjustments.ShowEditor();
            }
            else
            {
                // Any ordinary row unlocks the value and comment columns again.
                _columnAdjustedValue.OptionsColumn.AllowFocus = true;
                _columnAdjustedValue.OptionsColumn.AllowEdit = true;
                _columnAdjustmentComment.OptionsColumn.AllowFocus = true;
                _columnAdjustmentComment.OptionsColumn.AllowEdit = true;
            }
        }

        /// <summary>
        /// Unhooks the editor key handler when an editor closes. It pairs with ShowingEditor, which
        /// hooks it, so the handler on a column's repository item does not pile up.
        /// </summary>
        private void gridViewAdjustments_HiddenEditor(object sender, EventArgs e)
        {
            GridColumn col = gridViewAdjustments.FocusedColumn;
            if (col == null)
                return;
            if (col.ColumnEdit != null)
                col.ColumnEdit.KeyDown -= columnEditor_KeyDown;
        }

        /// <summary>
        /// While an adjustment cell is being edited, Ctrl+A, Ctrl+D, Ctrl+L and a multi-column
        /// Ctrl+V close the editor and are passed to the grid-level short-key handler. A
        /// single-column paste stays inside the editor.
        /// </summary>
        private void columnEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (_adjustmentsViewShortKeyHandler.IsGridUpdating || _adjustmentsViewContextMenu.IsGridUpdating) return;

            if (e.Control &&
            ((e.KeyCode == Keys.V && GridControlClipboardHelper.isMultiColumnClipboardData()) ||
            e.KeyCode == Keys.A || e.KeyCode == Keys.D || e.KeyCode == Keys.L))
            {
                gridViewAdjustments.CloseEditor();
                _adjustmentsViewShortKeyHandler.HandleEvent(e);
            }

        }

        /// <summary>
        /// Saves a pending editor value when the grid loses focus. With no focused column the
        /// editor is also closed.
        /// </summary>
        private void gridViewAdjustments_LostFocus(object sender, EventArgs e)
        {
            gridViewAdjustments.PostEditor();
            if (gridViewAdjustments.FocusedColumn == null) // then the new row was deselected
                gridViewAdjustments.CloseEditor();
        }

        /// <summary>
        /// A left press inside a data cell clears the current selection and sets isMouseDown, which
        /// ShowingEditor checks.
        /// </summary>
        private void gridViewAdjustments_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = (sender as GridView).CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Left && hi.InRowCell)
            {
                gridViewAdjustments.ClearSelection();
                isMouseDown = true;
            }
        }

        private void gridViewAdjustments_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
        }

        /// <summary>
        /// Requests the editor for a clicked cell whose column is editable; ShowingEditor can still
        /// cancel it.
        /// </summary>
        private void gridViewAdjustments_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (!e.Column.OptionsColumn.ReadOnly && e.Column.OptionsColumn.AllowEdit)
            {
                gridViewAdjustments.ShowEditor();
            }
        }

        /// <summary>
        /// Cancels editors on existing rows while the mouse is held down; the new-item row is
        /// exempt so entry there continues. The key handler is removed before being added so it is
        /// attached exactly once.
        /// </summary>
        private void gridViewAdjustments_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (isMouseDown && gridViewAdjustments.FocusedRowHandle != GridControl.NewItemRowHandle)
            {
                e.Cancel = true;
                return;
            }
            GridColumn column = gridViewAdjustments.FocusedColumn;
            if (column?.ColumnEdit != null)
            {
                column.ColumnEdit.KeyDown -= columnEditor_KeyDown;
                column.ColumnEdit.KeyDown += columnEditor_KeyDown;
            }
        }

        /// <summary>
        /// Closes any open adjustment editor when focus leaves the register grid.
        /// </summary>
        private void gridVariableRegister_Leave(object sender, EventArgs e)
        {
            gridViewAdjustments.CloseEditor();
        }

        /// <summary>
        /// Commits the current adjustment row. The selected cells are captured before
        /// UpdateCurrentRow and reselected afterwards.
        /// </summary>
        private void commitAdjustmentChanges()
        {
            var selectedCells = this.gridViewAdjustments.GetSelectedCells();
            this.gridViewAdjustments.UpdateCurrentRow();
            this.gridViewAdjustments.ClearSelection();
            foreach (GridCell cell in selectedCells)
                this.gridViewAdjustments.SelectCell(cell);
        }

        /// <summary>
        /// Closing the register lookup by cancel, by immediate close, or with no value abandons the
        /// current row edit. Otherwise the chosen id is written and the row is committed. The value
        /// and comment columns are then unlocked, and the editor moves to the value column.
        /// </summary>
        private void repositoryItemLookUpEdit1_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (e.CloseMode == PopupCloseMode.Cancel || e.CloseMode == PopupCloseMode.Immediate || e.Value == null)
            {
                this.gridViewAdjustments.CancelUpdateCurrentRow();
            }
            else
            {
                e.AcceptValue = true;
                this.gridViewAdjustments.PostEditor();
                this.gridViewAdjustments.SetFocusedValue(e.Value);
                this.commitAdjustmentChanges();
                _columnAdjustedValue.OptionsColumn.AllowFocus = true;
                _columnAdjustedValue.OptionsColumn.AllowEdit = true;
                _columnAdjustmentComment.OptionsColumn.AllowFocus = true;
                _columnAdjustmentComment.OptionsColumn.AllowEdit = true;
                this.gridViewAdjustments.FocusedColumn = _columnAdjustedValue;
                this.gridViewAdjustments.ShowEditor();
            }
        }

        /// <summary>
        /// Runs before focus leaves the new-item row while it is being edited. A register id
        /// greater than 0 commits the row; otherwise leaving is refused, so an adjustment cannot be
        /// left without a register. The cast expects a boxed long.
        /// </summary>
        private void gridViewAdjustments_BeforeLeaveRow(object sender, RowAllowEventArgs e)
        {   //originally intended for new row only -> GridControl.NewItemRowHandle
            //As a bonus, the deletion on new row gets done with focus loss -> optimal
            if (e.RowHandle == GridControl.NewItemRowHandle 
                && gridViewAdjustments.State == GridState.Editing)
            {
                var value = this.gridViewAdjustments.GetRowCellValue(e.RowHandle, _columnVariableRegister);
                if (value != null && (long)value > 0)
                    this.commitAdjustmentChanges();
                else e.Allow = false;
            }
        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; everything else is handled by the base
            // class.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VariableView));
            this.repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();
            this.gridView1 = new GridView();
            this.panelControlMain = new PanelControl();
            this.xtraTabControlVariableDetails = new XtraTabControl();
            this.tabVariableDetails = new XtraTabPage();
            this.gridVariableRegister = new BaseGridControl();
            this.gridViewRegister = new GridView();
            this._columnEndDate = new GridColumn();
            this._columnValue = new GridColumn();
            this._columnComment = new GridColumn();
            this._columnId = new GridColumn();
            this.repositoryItemDateEdit1 = new RepositoryItemDateEdit();
            this.toolTipController1 = new ToolTipController(this.components);
            this.groupVariableDetails = new GroupControl();
            this._firstReadingDate = new TextEdit();
            this._editVariable = new SimpleButton();
            this._description = new MemoEdit();
            this._name = new TextEdit();
            this.labelControlDesc = new LabelControl();
            this.labelUnit = new LabelControl();
            this._abbreviation = new TextEdit();
            this.labelAbbreviation = new LabelControl();
            this.labelControl4 = new LabelControl();
            this._unit = new TextEdit();
            this.labelControlName = new LabelControl();
            this.tabAdjustments = new XtraTabPage();
            this.gridVariableAdjustments = new BaseGridControl();
            this.gridViewAdjustments = new GridView();
            this._columnVariableRegister = new GridColumn();
            this._columnAdjustedValue = new GridColumn();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this._columnAdjustmentComment = new GridColumn();
            this.repositoryItemDateEdit2 = new RepositoryItemDateEdit();
            this.groupControl1 = new GroupControl();
            this.labelControl3 = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.panelControlTitle = new PanelControl();
            this._caption = new LabelControl();
            this._title = new LabelControl();
            this.gridView2 = new GridView();
            this.toolTipController2 = new ToolTipController(this.components);
            ((ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.panelControlMain)).BeginInit();
            this.panelControlMain.SuspendLayout();
            ((ISupportInitialize)(this.xtraTabControlVariableDetails)).BeginInit();
            this.xtraTabControlVariableDetails.SuspendLayout();
            this.tabVariableDetails.SuspendLayout();
            ((ISupportInitialize)(this.gridVariableRegister)).BeginInit();
            ((ISupportInitialize)(this.gridViewRegister)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(this.groupVariableDetails)).BeginInit();
            this.groupVariableDetails.SuspendLayout();
            ((ISupportInitialize)(this._firstReadingDate.Properties)).BeginInit();
            ((ISupportInitialize)(this._description.Properties)).BeginInit();
            ((ISupportInitialize)(this._name.Properties)).BeginInit();
            ((ISupportInitialize)(this._abbreviation.Properties)).BeginInit();
            ((ISupportInitialize)(this._unit.Properties)).BeginInit();
            this.tabAdjustments.SuspendLayout();
            ((ISupportInitialize)(this.gridVariableAdjustments)).BeginInit();
            ((ISupportInitialize)(this.gridViewAdjustments)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((ISupportInitialize)(this.panelControlTitle)).BeginInit();
            this.panelControlTitle.SuspendLayout();
            ((ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit1.Columns"), resources.GetString("repositoryItemLookUpEdit1.Columns1"), ((int)(resources.GetObject("repositoryItemLookUpEdit1.Columns2"))), ((FormatType)(resources.GetObject("repositoryItemLookUpEdit1.Columns3"))), resources.GetString("repositoryItemLookUpEdit1.Columns4"), ((bool)(resources.GetObject("repositoryItemLookUpEdit1.Columns5"))), ((HorzAlignment)(resources.GetObject("repositoryItemLookUpEdit1.Columns6")))),
            new LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit1.Columns7"), resources.GetString("repositoryItemLookUpEdit1.Columns8"), ((int)(resources.GetObject("repositoryItemLookUpEdit1.Columns9"))), ((FormatType)(resources.GetObject("repositoryItemLookUpEdit1.Columns10"))), resources.GetString("repositoryItemLookUpEdit1.Columns11"), ((bool)(resources.GetObject("repositoryItemLookUpEdit1.Columns12"))), ((HorzAlignment)(resources.GetObject("repositoryItemLookUpEdit1.Columns13")))),
            new LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit1.Columns14"), resources.GetString("repositoryItemLookUpEdit1.Columns15"), ((int)(resources.GetObject("repositoryItemLookUpEdit1.Columns16"))), ((FormatType)(resources.GetObject("repositoryItemLookUpEdit1.Columns17"))), resources.GetString("repositoryItemLookUpEdit1.Columns18"), ((bool)(resources.GetObject("repositoryItemLookUpEdit1.Columns19"))), ((HorzAlignment)(resources.GetObject("repositoryItemLookUpEdit1.Columns20"))))});
            this.repositoryItemLookUpEdit1.DisplayMember = "EndDate";
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.PopupFormMinSize = new Size(110, 0);
            this.repositoryItemLookUpEdit1.PopupWidth = 110;
            this.repositoryItemLookUpEdit1.ShowFooter = false;
            this.repositoryItemLookUpEdit1.ShowHeader = false;
            this.repositoryItemLookUpEdit1.ValueMember = "VariableRegister_Id";
            this.repositoryItemLookUpEdit1.CloseUp += new CloseUpEventHandler(this.repositoryItemLookUpEdit1_CloseUp);
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // panelControlMain
            // 
            this.panelControlMain.BorderStyle = BorderStyles.NoBorder;
            this.panelControlMain.Controls.Add(this.xtraTabControlVariableDetails);
            this.panelControlMain.Controls.Add(this.panelControlTitle);
            resources.ApplyResources(this.panelControlMain, "panelControlMain");
            this.panelControlMain.Name = "panelControlMain";
            // 
            // xtraTabControlVariableDetails
            // 
            resources.ApplyResources(this.xtraTabControlVariableDetails, "xtraTabControlVariableDetails");
            this.xtraTabControlVariableDetails.Name = "xtraTabControlVariableDetails";
            this.xtraTabControlVariableDetails.SelectedTabPage = this.tabVariableDetails;
            this.xtraTabControlVariableDetails.TabPages.AddRange(new XtraTabPage[] {
            this.tabVariableDetails,
            this.tabAdjustments});
            this.xtraTabControlVariableDetails.KeyDown += new KeyEventHandler(this.xtraTabControlVariableDetails_KeyDown);
            this.xtraTabControlVariableDetails.PreviewKeyDown += new PreviewKeyDownEventHandler(this.xtraTabControlVariableDetails_PreviewKeyDown);
            // 
            // tabVariableDetails
            // 
            this.tabVariableDetails.Controls.Add(this.gridVariableRegister);
            this.tabVariableDetails.Controls.Add(this.groupVariableDetails);
            this.tabVariableDetails.Name = "tabVariableDetails";
            resources.ApplyResources(this.tabVariableDetails, "tabVariableDetails");
            // 
            // gridVariableRegister
            // 
            resources.ApplyResources(this.gridVariableRegister, "gridVariableRegister");
            this.gridVariableRegister.IsViewUpdating = false;
            this.gridVariableRegister.MainView = this.gridViewRegister;
            this.gridVariableRegister.Name = "gridVariableRegister";
            this.gridVariableRegister.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemDateEdit1});
            this.gridVariableRegister.ToolTipController = this.toolTipController1;
            this.gridVariableRegister.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewRegister});
            this.gridVariableRegister.ProcessGridKey += new KeyEventHandler(this.xtraTabControlVariableDetails_KeyDown);
            this.gridVariableRegister.Leave += new EventHandler(this.gridVariableRegister_Leave);
            this.gridVariableRegister.PreviewKeyDown += new PreviewKeyDownEventHandler(this.xtraTabControlVariableDetails_PreviewKeyDown);
            // 
            // gridViewRegister
            // 
            this.gridViewRegister.Appearance.EvenRow.BackColor = ((Color)(resources.GetObject("gridViewRegister.Appearance.EvenRow.BackColor")));
            this.gridViewRegister.Columns.AddRange(new GridColumn[] {
            this._columnEndDate,
            this._columnValue,
            this._columnComment,
            this._columnId});
            this.gridViewRegister.GridControl = this.gridVariableRegister;
            this.gridViewRegister.Name = "gridViewRegister";
            this.gridViewRegister.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.gridViewRegister.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            this.gridViewRegister.OptionsBehavior.Editable = false;
            this.gridViewRegister.OptionsBehavior.ReadOnly = true;
            this.gridViewRegister.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewRegister.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewRegister.OptionsNavigation.UseTabKey = false;
            this.gridViewRegister.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewRegister.OptionsSelection.MultiSelect = true;
            this.gridViewRegister.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewRegister.OptionsView.ShowGroupPanel = false;
            this.gridViewRegister.Tag = "Sytebex.Shell.View.Tools.GridUndoRedoHelper";
            this.gridViewRegister.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridViewRegister_CustomDrawCell);
            this.gridViewRegister.RowCellStyle += new RowCellStyleEventHandler(this.gridViewRegister_RowCellStyle);
            this.gridViewRegister.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.gridViewRegister_CustomColumnDisplayText);
            this.gridViewRegister.KeyDown += new KeyEventHandler(this.gridViewRegister_KeyDown);
            this.gridViewRegister.MouseLeave += new EventHandler(this.gridViewRegister_MouseLeave);
            // 
            // _columnEndDate
            // 
            this._columnEndDate.AppearanceCell.Options.UseTextOptions = true;
            this._columnEndDate.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this._columnEndDate.AppearanceHeader.Options.UseTextOptions = true;
            this._columnEndDate.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
            resources.ApplyResources(this._columnEndDate, "_columnEndDate");
            this._columnEndDate.DisplayFormat.FormatString = "d";
            this._columnEndDate.DisplayFormat.FormatType = FormatType.DateTime;
            this._columnEndDate.FieldName = "EndDate";
            this._columnEndDate.Name = "_columnEndDate";
            this._columnEndDate.OptionsColumn.AllowShowHide = false;
            this._columnEndDate.OptionsColumn.FixedWidth = true;
            // 
            // _columnValue
            // 
            this._columnValue.AppearanceCell.Options.UseTextOptions = true;
            this._columnValue.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this._columnValue.AppearanceHeader.Options.UseTextOptions = true;
            this._columnValue.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            resources.ApplyResources(this._columnValue, "_columnValue");
            this._columnValue.DisplayFormat.FormatString = "n0";
            this._columnValue.DisplayFormat.FormatType = FormatType.Numeric;
            this._columnValue.FieldName = "Value";
            this._columnValue.Name = "_columnValue";
            this._columnValue.OptionsColumn.AllowShowHide = false;
            this._columnValue.OptionsColumn.FixedWidth = true;
            // 
            // _columnComment
            // 
            resources.ApplyResources(this._columnComment, "_columnComment");
            this._columnComment.FieldName = "Comment";
            this._columnComment.Name = "_columnComment";
            this._columnComment.OptionsColumn.AllowShowHide = false;
            // 
            // _columnId
            // 
            this._columnId.FieldName = "VariableRegister_Id";
            this._columnId.Name = "_columnId";
            this._columnId.OptionsColumn.AllowShowHide = false;
            // 
            // repositoryItemDateEdit1
            // 
            resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
            this.repositoryItemDateEdit1.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit1.Mask.MaskType")));
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // toolTipController1
            // 
            this.toolTipController1.ToolTipLocation = ToolTipLocation.Fixed;
            this.toolTipController1.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            this.toolTipController1.BeforeShow += new ToolTipControllerBeforeShowEventHandler(this.toolTipController1_BeforeShow);
            // 
            // groupVariableDetails
            // 
            this.groupVariableDetails.Controls.Add(this._firstReadingDate);
            this.groupVariableDetails.Controls.Add(this._editVariable);
            this.groupVariableDetails.Controls.Add(this._description);
            this.groupVariableDetails.Controls.Add(this._name);
            this.groupVariableDetails.Controls.Add(this.labelControlDesc);
            this.groupVariableDetails.Controls.Add(this.labelUnit);
            this.groupVariableDetails.Controls.Add(this._abbreviation);
            this.groupVariableDetails.Controls.Add(this.labelAbbreviation);
            this.groupVariableDetails.Controls.Add(this.labelControl4);
            this.groupVariableDetails.Controls.Add(this._unit);
            this.groupVariableDetails.Controls.Add(this.labelControlName);
            resources.ApplyResources(this.groupVariableDetails, "groupVariableDetails");
            this.groupVariableDetails.Name = "groupVariableDetails";
            // 
            // _firstReadingDate
            // 
            resources.ApplyResources(this._firstReadingDate, "_firstReadingDate");
            this._firstReadingDate.Name = "_firstReadingDate";
            this._firstReadingDate.Properties.DisplayFormat.FormatString = "d";
            this._firstReadingDate.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            this._firstReadingDate.Properties.ReadOnly = true;
            this._firstReadingDate.TabStop = false;
            // 
            // _editVariable
            // 
            resources.ApplyResources(this._editVariable, "_editVariable");
            this._editVariable.Name = "_editVariable";
            this._editVariable.Click += new EventHandler(this._editVariable_Click);
            // 
            // _description
            // 
            resources.ApplyResources(this._description, "_description");
            this._description.Name = "_description";
            this._description.Properties.ReadOnly = true;
            this._description.Properties.ScrollBars = ScrollBars.Horizontal;
            this._description.TabStop = false;
            // 
            // _name
            // 
            resources.ApplyResources(this._name, "_name");
            this._name.Name = "_name";
            this._name.Properties.AllowFocused = false;
            this._name.Properties.ReadOnly = true;
            this._name.TabStop = false;
            // 
            // labelControlDesc
            // 
            resources.ApplyResources(this.labelControlDesc, "labelControlDesc");
            this.labelControlDesc.Name = "labelControlDesc";
            // 
            // labelUnit
            // 
            resources.ApplyResources(this.labelUnit, "labelUnit");
            this.labelUnit.Name = "labelUnit";
            // 
            // _abbreviation
            // 
            resources.ApplyResources(this._abbreviation, "_abbreviation");
            this._abbreviation.Name = "_abbreviation";
            this._abbreviation.Properties.ReadOnly = true;
            this._abbreviation.TabStop = false;
            // 
            // labelAbbreviation
            // 
            resources.ApplyResources(this.labelAbbreviation, "labelAbbreviation");
            this.labelAbbreviation.Name = "labelAbbreviation";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // _unit
            // 
            resources.ApplyResources(this._unit, "_unit");
            this._unit.Name = "_unit";
            this._unit.Properties.ReadOnly = true;
            this._unit.TabStop = false;
            // 
            // labelControlName
            // 
            resources.ApplyResources(this.labelControlName, "labelControlName");
            this.labelControlName.Name = "labelControlName";
            // 
            // tabAdjustments
            // 
            this.tabAdjustments.Controls.Add(this.gridVariableAdjustments);
            this.tabAdjustments.Controls.Add(this.groupControl1);
            this.tabAdjustments.Name = "tabAdjustments";
            resources.ApplyResources(this.tabAdjustments, "tabAdjustments");
            // 
            // gridVariableAdjustments
            // 
            resources.ApplyResources(this.gridVariableAdjustments, "gridVariableAdjustments");
            this.gridVariableAdjustments.IsViewUpdating = false;
            this.gridVariableAdjustments.MainView = this.gridViewAdjustments;
            this.gridVariableAdjustments.Name = "gridVariableAdjustments";
            this.gridVariableAdjustments.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemLookUpEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemDateEdit2});
            this.gridVariableAdjustments.ToolTipController = this.toolTipController1;
            this.gridVariableAdjustments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAdjustments});
            this.gridVariableAdjustments.ProcessGridKey += new KeyEventHandler(this.gridVariableAdjustment_ProcessGridKey);
            this.gridVariableAdjustments.PreviewKeyDown += new PreviewKeyDownEventHandler(this.xtraTabControlVariableDetails_PreviewKeyDown);
            // 
            // gridViewAdjustments
            // 
            this.gridViewAdjustments.Appearance.EvenRow.BackColor = ((Color)(resources.GetObject("gridViewAdjustments.Appearance.EvenRow.BackColor")));
            this.gridViewAdjustments.Columns.AddRange(new GridColumn[] {
            this._columnVariableRegister,
            this._columnAdjustedValue,
            this._columnAdjustmentComment});
            this.gridViewAdjustments.GridControl = this.gridVariableAdjustments;
            this.gridViewAdjustments.Name = "gridViewAdjustments";
            this.gridViewAdjustments.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            this.gridViewAdjustments.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            this.gridViewAdjustments.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            this.gridViewAdjustments.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewAdjustments.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewAdjustments.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewAdjustments.OptionsNavigation.UseTabKey = false;
            this.gridViewAdjustments.OptionsSelection.MultiSelect = true;
            this.gridViewAdjustments.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            this.gridViewAdjustments.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewAdjustments.OptionsView.ShowGroupPanel = false;
            this.gridViewAdjustments.Tag = "Sytebex.Shell.View.Tools.GridUndoRedoHelper";
            this.gridViewAdjustments.RowCellClick += new RowCellClickEventHandler(this.gridViewAdjustments_RowCellClick);
            this.gridViewAdjustments.ColumnWidthChanged += new ColumnEventHandler(this.gridViewAdjustments_ColumnWidthChanged);
            this.gridViewAdjustments.ShowingEditor += new CancelEventHandler(this.gridViewAdjustments_ShowingEditor);
            this.gridViewAdjustments.HiddenEditor += new EventHandler(this.gridViewAdjustments_HiddenEditor);
            this.gridViewAdjustments.ShownEditor += new EventHandler(this.gridViewAdjustments_ShownEditor);
            this.gridViewAdjustments.EndSorting += new EventHandler(this.gridViewAdjustments_EndSorting);
            this.gridViewAdjustments.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridViewAdjustments_FocusedRowChanged);
            this.gridViewAdjustments.CellValueChanged += new CellValueChangedEventHandler(this.gridViewAdjustments_CellValueChanged);
            this.gridViewAdjustments.BeforeLeaveRow += new RowAllowEventHandler(this.gridViewAdjustments_BeforeLeaveRow);
            this.gridViewAdjustments.RowDeleted += new RowDeletedEventHandler(this.gridViewAdjustments_RowDeleted);
            this.gridViewAdjustments.MouseDown += new MouseEventHandler(this.gridViewAdjustments_MouseDown);
            this.gridViewAdjustments.MouseUp += new MouseEventHandler(this.gridViewAdjustments_MouseUp);
            this.gridViewAdjustments.MouseLeave += new EventHandler(this.gridViewRegister_MouseLeave);
            this.gridViewAdjustments.LostFocus += new EventHandler(this.gridViewAdjustments_LostFocus);
            // 
            // _columnVariableRegister
            // 
            this._columnVariableRegister.AppearanceCell.Options.UseTextOptions = true;
            this._columnVariableRegister.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this._columnVariableRegister.AppearanceHeader.Options.UseTextOptions = true;
            this._columnVariableRegister.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
            resources.ApplyResources(this._columnVariableRegister, "_columnVariableRegister");
            this._columnVariableRegister.ColumnEdit = this.repositoryItemLookUpEdit1;
            this._columnVariableRegister.DisplayFormat.FormatString = "d";
            this._columnVariableRegister.DisplayFormat.FormatType = FormatType.DateTime;
            this._columnVariableRegister.FieldName = "VariableRegister_Id";
            this._columnVariableRegister.Name = "_columnVariableRegister";
            this._columnVariableRegister.OptionsColumn.AllowShowHide = false;
            this._columnVariableRegister.OptionsColumn.FixedWidth = true;
            this._columnVariableRegister.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
            this._columnVariableRegister.SortMode = ColumnSortMode.Value;
            // 
            // _columnAdjustedValue
            // 
            this._columnAdjustedValue.AppearanceCell.Options.UseTextOptions = true;
            this._columnAdjustedValue.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this._columnAdjustedValue.AppearanceHeader.Options.UseTextOptions = true;
            this._columnAdjustedValue.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            resources.ApplyResources(this._columnAdjustedValue, "_columnAdjustedValue");
            this._columnAdjustedValue.ColumnEdit = this.repositoryItemTextEdit1;
            this._columnAdjustedValue.DisplayFormat.FormatString = "n0";
            this._columnAdjustedValue.DisplayFormat.FormatType = FormatType.Numeric;
            this._columnAdjustedValue.FieldName = "Value";
            this._columnAdjustedValue.Name = "_columnAdjustedValue";
            this._columnAdjustedValue.OptionsColumn.AllowShowHide = false;
            this._columnAdjustedValue.OptionsColumn.FixedWidth = true;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // _columnAdjustmentComment
            // 
            resources.ApplyResources(this._columnAdjustmentComment, "_columnAdjustmentComment");
            this._columnAdjustmentComment.FieldName = "Comment";
            this._columnAdjustmentComment.Name = "_columnAdjustmentComment";
            this._columnAdjustmentComment.OptionsColumn.AllowShowHide = false;
            // 
            // repositoryItemDateEdit2
            // 
            resources.ApplyResources(this.repositoryItemDateEdit2, "repositoryItemDateEdit2");
            this.repositoryItemDateEdit2.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("repositoryItemDateEdit2.Buttons"))))});
            this.repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit2.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit2.Mask.MaskType")));
            this.repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.labelControl2);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // panelControlTitle
            // 
            this.panelControlTitle.BorderStyle = BorderStyles.NoBorder;
            this.panelControlTitle.Controls.Add(this._caption);
            this.panelControlTitle.Controls.Add(this._title);
            resources.ApplyResources(this.panelControlTitle, "panelControlTitle");
            this.panelControlTitle.Name = "panelControlTitle";
            // 
            // _caption
            // 
            this._caption.Appearance.Font = ((Font)(resources.GetObject("_caption.Appearance.Font")));
            this._caption.Appearance.FontStyleDelta = ((FontStyle)(resources.GetObject("_caption.Appearance.FontStyleDelta")));
            resources.ApplyResources(this._caption, "_caption");
            this._caption.Name = "_caption";
            // 
            // _title
            // 
            this._title.Appearance.Font = ((Font)(resources.GetObject("_title.Appearance.Font")));
            this._title.Appearance.FontStyleDelta = ((FontStyle)(resources.GetObject("_title.Appearance.FontStyleDelta")));
            resources.ApplyResources(this._title, "_title");
            this._title.Name = "_title";
            // 
            // gridView2
            // 
            this.gridView2.Name = "gridView2";
            // 
            // toolTipController2
            // 
            this.toolTipController2.ToolTipLocation = ToolTipLocation.Fixed;
            // 
            // VariableView
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.panelControlMain);
            resources.ApplyResources(this, "$this");
            this.Name = "VariableView";
            ((ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.panelControlMain)).EndInit();
            this.panelControlMain.ResumeLayout(false);
            ((ISupportInitialize)(this.xtraTabControlVariableDetails)).EndInit();
            this.xtraTabControlVariableDetails.ResumeLayout(false);
            this.tabVariableDetails.ResumeLayout(false);
            ((ISupportInitialize)(this.gridVariableRegister)).EndInit();
            ((ISupportInitialize)(this.gridViewRegister)).EndInit();
            ((ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((ISupportInitialize)(this.groupVariableDetails)).EndInit();
            this.groupVariableDetails.ResumeLayout(false);
            this.groupVariableDetails.PerformLayout();
            ((ISupportInitialize)(this._firstReadingDate.Properties)).EndInit();
            ((ISupportInitialize)(this._description.Properties)).EndInit();
            ((ISupportInitialize)(this._name.Properties)).EndInit();
            ((ISupportInitialize)(this._abbreviation.Properties)).EndInit();
            ((ISupportInitialize)(this._unit.Properties)).EndInit();
            this.tabAdjustments.ResumeLayout(false);
            ((ISupportInitialize)(this.gridVariableAdjustments)).EndInit();
            ((ISupportInitialize)(this.gridViewAdjustments)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
            ((ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((ISupportInitialize)(this.panelControlTitle)).EndInit();
            this.panelControlTitle.ResumeLayout(false);
            this.panelControlTitle.PerformLayout();
            ((ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
