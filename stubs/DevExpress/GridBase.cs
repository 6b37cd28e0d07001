// Stand-in for DevExpress.XtraGrid.Views.Base: views over the grid's DataSource (rows, focus, selection, cell values) and their events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Imitates the DevExpress base grid views over a bound list. ColumnView treats each item of
    /// the grid's DataSource list as a row whose handle is its list index. It reads and writes
    /// cells through the list's property descriptors, or through CustomUnboundColumnData for
    /// unbound columns. It keeps focus and selection in its own fields and raises the matching
    /// events itself. BaseView holds the grid control and passes on the input events raised through
    /// it.
    /// </summary>
    public enum ScrollVisibility { Auto, Always, Never }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }

    /// <summary>A view of a grid: knows its grid control and raises the common events.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;
        public BaseView() { }
        public string Name { get; set; }
        public object Tag { get; set; }
        public GridControl GridControl { get { return gridControl; } set { if (gridControl == value) return; gridControl = value; OnGridControlChanged(); } }
        public string ViewCaption { get; set; }
        public bool IsDisposing { get; private set; }
        public virtual object DataSource { get { return gridControl == null ? null : gridControl.DataSource; } }
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseLeave;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public event EventHandler DataSourceChanged;
        public event EventHandler Layout;
        internal virtual void OnGridControlChanged() { }
        internal virtual void OnDataSourceChanged() { DataSourceChanged?.Invoke(this, EventArgs.Empty); }
        internal void RaiseClick() { Click?.Invoke(this, EventArgs.Empty); }
        internal void RaiseDoubleClick() { DoubleClick?.Invoke(this, EventArgs.Empty); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal void RaiseKeyUp(KeyEventArgs e) { KeyUp?.Invoke(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseMouseLeave() { MouseLeave?.Invoke(this, EventArgs.Empty); }
        internal void RaiseGotFocus() { GotFocus?.Invoke(this, EventArgs.Empty); }
        internal void RaiseLostFocus() { LostFocus?.Invoke(this, EventArgs.Empty); }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub, whereas DevExpress suppresses view
        /// updates between them and then resumes them.
        /// </summary>
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { }
        public virtual void RefreshData() { }
        public virtual void LayoutChanged() { Layout?.Invoke(this, EventArgs.Empty); }
        public void Invalidate() { gridControl?.Invalidate(); }
        /// <summary>
        /// PostEditor only returns true, and CloseEditor, HideEditor and ShowEditor have empty
        /// bodies: this stub never opens an in-place cell editor, unlike DevExpress.
        /// </summary>
        public virtual bool PostEditor() { return true; }
        public virtual void CloseEditor() { }
        public virtual void HideEditor() { }
        public virtual void ShowEditor() { }
        public virtual bool UpdateCurrentRow() { return true; }
        public bool IsFocusedView { get { return gridControl != null && gridControl.FocusedView == this; } }
        public void Focus() { gridControl?.Focus(); }
        protected override void Dispose(bool disposing) { IsDisposing = true; base.Dispose(disposing); }
    }

    /// <summary>A view with columns: rows are the items of the DataSource (row handle = list index); cells are read and written through the rows' fields.</summary>
    public class ColumnView : BaseView
    {
        int focusedRowHandle = GridControl.InvalidRowHandle;
        GridColumn focusedColumn;
        readonly SortedSet<int> selectedRows = new SortedSet<int>();
        readonly List<GridCell> selectedCells = new List<GridCell>();
        IBindingList observedList;
        int selectionLock;
        bool selectionChangedWhileLocked;

        public ColumnView()
        {
            Columns = CreateColumnCollection();
        }

        internal virtual GridColumnCollection CreateColumnCollection() { return new GridColumnCollection(this); }
        public GridColumnCollection Columns { get; private set; }
        public DevExpress.XtraGrid.Views.Grid.GridOptionsSelection OptionsSelection { get; } = new DevExpress.XtraGrid.Views.Grid.GridOptionsSelection();
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        /// <summary>Whether a cell of the focused row was changed since the row was focused or posted.</summary>
        public bool FocusedRowModified { get; private set; }
        public object GetFocusedValue() { return FocusedValue; }
        public int GetFocusedDataSourceRowIndex() { return GetDataSourceRowIndex(FocusedRowHandle); }
        public int ViewRowHandleToDataSourceIndex(int rowHandle) { return GetDataSourceRowIndex(rowHandle); }
        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName) { return GetRowCellValue(GetRowHandle(listSourceRowIndex), fieldName); }
        public object GetListSourceRowCellValue(int listSourceRowIndex, GridColumn column) { return GetRowCellValue(GetRowHandle(listSourceRowIndex), column); }
        /// <summary>The handle of the row that is the given row object, or InvalidRowHandle.</summary>
        public int FindRow(object row) { var list = List; var index = list == null ? -1 : list.IndexOf(row); return index < 0 ? GridControl.InvalidRowHandle : index; }
        /// <summary>The handle of the first row whose field holds the value, or InvalidRowHandle.</summary>
        public int LocateByValue(string fieldName, object value)
        {
            for (var handle = 0; handle < RowCount; handle++)
                if (DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit.KeyEquals(GetRowCellValue(handle, fieldName), value)) return handle;
            return GridControl.InvalidRowHandle;
        }
        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (var handle = Math.Max(0, startRowHandle); handle < RowCount; handle++)
                if (DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit.KeyEquals(GetRowCellValue(handle, column), value)) return handle;
            return GridControl.InvalidRowHandle;
        }
        /// <summary>Drops the focused new row that was not posted.</summary>
        public void CancelUpdateCurrentRow()
        {
            FocusedRowModified = false;
            var row = GetFocusedRow();
            if (row is IEditableObject editable) editable.CancelEdit();
        }
        public void ShowEditorByMouse() { ShowEditor(); }
        public event EventHandler EndSorting;
        public event EventHandler StartSorting;
        public virtual GridColumn CreateColumn() { return new GridColumn(); }
        public VisibleColumnCollection VisibleColumns { get { return new VisibleColumnCollection(Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex)); } }
        /// <summary>
        /// The filter string is only stored here; RowCount and the rows never apply it, whereas
        /// DevExpress filters the view's rows by it.
        /// </summary>
        public string ActiveFilterString { get; set; }
        public bool ActiveFilterEnabled { get; set; } = true;
        public string NewItemRowText { get; set; }
        public RepositoryItemCollection RepositoryItems { get { return GridControl == null ? null : GridControl.RepositoryItems; } }

        // Data

        /// <summary>The rows of the view: the list of the grid's DataSource and DataMember.</summary>
        internal IList List
        {
            get
            {
                var list = GridControl == null ? null : BoundData.GetList(GridControl.DataSource, GridControl.DataMember);
                if (!ReferenceEquals(list, observedList))
                {
                    if (observedList != null) observedList.ListChanged -= OnListChanged;
                    observedList = list as IBindingList;
                    if (observedList != null) observedList.ListChanged += OnListChanged;
                }
                return list;
            }
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged || e.ListChangedType == ListChangedType.PropertyDescriptorChanged) return;
            if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.ItemDeleted) selectedRows.RemoveWhere(h => h >= RowCount);
            ClampFocus();
            if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.Reset) RowCountChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised when rows are added to or removed from the bound list, or another list is bound.</summary>
        public event EventHandler RowCountChanged;

        internal override void OnDataSourceChanged()
        {
            selectedRows.Clear();
            selectedCells.Clear();
            base.OnDataSourceChanged();
            if (Columns.Count == 0 && GridControl != null && GridControl.MainView == this) PopulateColumns();
            var previous = focusedRowHandle;
            focusedRowHandle = GridControl.InvalidRowHandle;
            ClampFocus();
            if (previous == focusedRowHandle && focusedRowHandle != GridControl.InvalidRowHandle) RaiseFocusedRowChanged(GridControl.InvalidRowHandle, focusedRowHandle);
            RowCountChanged?.Invoke(this, EventArgs.Empty);
        }

        void ClampFocus()
        {
            var count = RowCount;
            if (focusedRowHandle == GridControl.NewItemRowHandle) return;
            if (count == 0) { if (focusedRowHandle != GridControl.InvalidRowHandle) FocusedRowHandle = GridControl.InvalidRowHandle; return; }
            if (focusedRowHandle < 0) FocusedRowHandle = 0;
            else if (focusedRowHandle >= count) FocusedRowHandle = count - 1;
        }

        internal Type GetColumnType(GridColumn column)
        {
            var property = FieldOf(column);
            return property == null ? typeof(object) : property.PropertyType;
        }

        PropertyDescriptor FieldOf(GridColumn column) { return BoundData.GetProperties(List).Find(column.FieldName ?? string.Empty, true); }

        /// <summary>Whether the column's cells come from CustomUnboundColumnData: it has an unbound type and its FieldName is no field of the rows (a field of the rows binds it, whatever its UnboundType).</summary>
        bool IsUnbound(GridColumn column) { return column.UnboundType != UnboundColumnType.Bound && FieldOf(column) == null; }

        public int RowCount { get { var list = List; return list == null ? 0 : list.Count; } }
        public int DataRowCount { get { return RowCount; } }
        public bool IsEmpty { get { return RowCount == 0; } }
        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount || rowHandle == GridControl.NewItemRowHandle && newRow != null; }
        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }
        public bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle; }
        /// <summary>
        /// Row handles equal list indexes here, so these mappings are the identity within range and
        /// otherwise give InvalidRowHandle or -1. In DevExpress, handles and visible indexes are
        /// mapped through sorting, grouping and filtering, so they can differ from list indexes.
        /// </summary>
        public int GetRowHandle(int dataSourceIndex) { return dataSourceIndex >= 0 && dataSourceIndex < RowCount ? dataSourceIndex : GridControl.InvalidRowHandle; }
        public int GetDataSourceRowIndex(int rowHandle) { return IsDataRow(rowHandle) ? rowHandle : -1; }
        public int GetVisibleRowHandle(int visibleIndex) { return IsDataRow(visibleIndex) ? visibleIndex : GridControl.InvalidRowHandle; }

        object newRow;

        /// <summary>The row object (list item; a DataRowView for a table) of a row handle.</summary>
        public object GetRow(int rowHandle)
        {
            if (rowHandle == GridControl.NewItemRowHandle) return newRow;
            var list = List;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }); }

        /// <summary>A cell's value: the row's field (as the list's property descriptors give it), or for an unbound column what CustomUnboundColumnData gives.</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null) return null;
            var row = GetRow(rowHandle);
            if (row == null) return null;
            if (IsUnbound(column))
            {
                var e = new CustomColumnDataEventArgs(column, GetDataSourceRowIndex(rowHandle), null, true, row);
                RaiseCustomUnboundColumnData(e);
                return e.Value;
            }
            return BoundData.GetValue(row, column.FieldName, List);
        }

        /// <summary>Writes a cell through the row's field (or CustomUnboundColumnData) and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null) return;
            var row = GetRow(rowHandle);
            if (row == null) return;
            RaiseCellValueChanging(new CellValueChangedEventArgs(rowHandle, column, value));
            if (IsUnbound(column))
                RaiseCustomUnboundColumnData(new CustomColumnDataEventArgs(column, GetDataSourceRowIndex(rowHandle), value, false, row));
            else
                BoundData.SetValue(row, column.FieldName, value, List);
            if (rowHandle == FocusedRowHandle) FocusedRowModified = true;
            RaiseCellValueChanged(new CellValueChangedEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column)));
        }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }, value); }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }
        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }
        public object FocusedValue { get { return GetRowCellValue(FocusedRowHandle, FocusedColumn); } }
        public void SetFocusedValue(object value) { SetRowCellValue(FocusedRowHandle, FocusedColumn, value); }

        /// <summary>The text a cell shows: the column editor's or display format, then CustomColumnDisplayText.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null) return string.Empty;
            var value = GetRowCellValue(rowHandle, column);
            string text;
            if (column.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(column.DisplayFormat.FormatString)) text = column.DisplayFormat.GetDisplayText(value);
            else if (column.ColumnEdit != null) text = column.ColumnEdit.GetDisplayText(value);
            else text = value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value);
            var e = new CustomColumnDisplayTextEventArgs(column, value, text, GetDataSourceRowIndex(rowHandle));
            RaiseCustomColumnDisplayText(e);
            return e.DisplayText;
        }
        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName)); }
        public string GetFocusedRowCellDisplayText(GridColumn column) { return GetRowCellDisplayText(FocusedRowHandle, column); }
        public string GetFocusedRowCellDisplayText(string fieldName) { return GetRowCellDisplayText(FocusedRowHandle, fieldName); }

        /// <summary>One column for each field of the rows.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            var index = 0;
            foreach (PropertyDescriptor property in BoundData.GetProperties(List))
            {
                if (!property.IsBrowsable) continue;
                var column = CreateColumn();
                column.FieldName = property.Name;
                column.Caption = property.DisplayName;
                column.VisibleIndex = index++;
                Columns.Add(column);
            }
        }
        /// <summary>
        /// The dataSource argument is ignored and columns are built from the bound list, unlike
        /// DevExpress, which builds them from the fields of the given source.
        /// </summary>
        public void PopulateColumns(object dataSource) { PopulateColumns(); }

        // Focus

        /// <summary>The focused row; changing it raises FocusedRowChanged (and selects the row when multi-selection is off).</summary>
        public virtual int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                if (value != GridControl.InvalidRowHandle && value != GridControl.NewItemRowHandle && value != GridControl.AutoFilterRowHandle)
                {
                    var count = RowCount;
                    value = count == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(count - 1, value));
                }
                if (value == focusedRowHandle) return;
                var previous = focusedRowHandle;
                if (!RaiseBeforeLeaveRow(previous)) return;
                focusedRowHandle = value;
                FocusedRowModified = false;
                if (!IsMultiSelect)
                {
                    selectedRows.Clear();
                    if (IsDataRow(value)) selectedRows.Add(value);
                }
                RaiseFocusedRowChanged(previous, value);
            }
        }
        internal virtual bool IsMultiSelect { get { return false; } }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn ?? VisibleColumns.FirstOrDefault(); }
            set
            {
                if (ReferenceEquals(value, focusedColumn)) return;
                var previous = focusedColumn;
                focusedColumn = value;
                RaiseFocusedColumnChanged(new FocusedColumnChangedEventArgs(previous, value));
            }
        }

        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { FocusedRowHandle = FocusedRowHandle + 1; }
        public void MovePrev() { FocusedRowHandle = FocusedRowHandle - 1; }
        public bool IsFirstRow { get { return FocusedRowHandle == 0; } }
        public bool IsLastRow { get { return FocusedRowHandle == RowCount - 1; } }
        /// <summary>
        /// MakeRowVisible has empty bodies and TopRowIndex only stores a value, whereas in
        /// DevExpress they scroll the view.
        /// </summary>
        public virtual void MakeRowVisible(int rowHandle) { }
        public virtual void MakeRowVisible(int rowHandle, bool invalidate) { }
        public int TopRowIndex { get; set; }

        // Selection

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        /// <summary>Handles of the selected rows; without multi-selection, the focused row.</summary>
        public int[] GetSelectedRows()
        {
            if (!IsMultiSelect) return IsValidRowHandle(FocusedRowHandle) ? new[] { FocusedRowHandle } : new int[0];
            return selectedRows.Where(IsDataRow).ToArray();
        }
        public void SelectRow(int rowHandle) { if (IsDataRow(rowHandle) && selectedRows.Add(rowHandle)) OnSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Add, rowHandle)); }
        public virtual void SelectAll() { BeginSelection(); for (var h = 0; h < RowCount; h++) SelectRow(h); EndSelection(); }
        public void ClearSelection()
        {
            if (selectedRows.Count == 0 && selectedCells.Count == 0) return;
            selectedRows.Clear(); selectedCells.Clear();
            OnSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }
        public void BeginSelection() { selectionLock++; }
        public void EndSelection()
        {
            if (--selectionLock > 0 || !selectionChangedWhileLocked) return;
            selectionChangedWhileLocked = false;
            RaiseSelectionChanged(new SelectionChangedEventArgs());
        }
        void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (selectionLock > 0) { selectionChangedWhileLocked = true; return; }
            RaiseSelectionChanged(e);
        }

        public void SelectCell(GridCell cell) { if (cell != null) SelectCell(cell.RowHandle, cell.Column); }
        public void SelectCell(int rowHandle, GridColumn column)
        {
            if (column == null || selectedCells.Any(c => c.RowHandle == rowHandle && c.Column == column)) return;
            selectedCells.Add(new GridCell(rowHandle, column));
            selectedRows.Add(rowHandle);
            OnSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Add, rowHandle));
        }
        public void SelectCells(int startRowHandle, GridColumn startColumn, int endRowHandle, GridColumn endColumn)
        {
            var visible = VisibleColumns;
            var first = Math.Min(visible.IndexOf(startColumn), visible.IndexOf(endColumn));
            var last = Math.Max(visible.IndexOf(startColumn), visible.IndexOf(endColumn));
            for (var h = Math.Min(startRowHandle, endRowHandle); h <= Math.Max(startRowHandle, endRowHandle); h++)
                for (var c = Math.Max(first, 0); c <= last; c++) SelectCell(h, visible[c]);
        }
        /// <summary>Selected cells; without cell selection, the focused cell.</summary>
        public GridCell[] GetSelectedCells()
        {
            if (selectedCells.Count == 0 && IsValidRowHandle(FocusedRowHandle) && FocusedColumn != null) return new[] { new GridCell(FocusedRowHandle, FocusedColumn) };
            return selectedCells.ToArray();
        }
        public GridColumn[] GetSelectedCells(int rowHandle) { return selectedCells.Where(c => c.RowHandle == rowHandle).Select(c => c.Column).ToArray(); }
        public bool IsCellSelected(int rowHandle, GridColumn column) { return selectedCells.Any(c => c.RowHandle == rowHandle && c.Column == column) || selectedCells.Count == 0 && rowHandle == FocusedRowHandle && column == FocusedColumn; }

        // Editing

        public BaseEdit ActiveEditor { get { return null; } }
        /// <summary>
        /// IsEditing is always false and ActiveEditor always null here, because no cell editor is
        /// ever opened; in DevExpress they reflect an open in-place editor.
        /// </summary>
        public bool IsEditing { get { return false; } }
        public override bool PostEditor() { return true; }

        /// <summary>Validates the focused row: ValidateRow, and InvalidRowException when it is not valid.</summary>
        public override bool UpdateCurrentRow()
        {
            if (!IsValidRowHandle(FocusedRowHandle)) return true;
            var e = new ValidateRowEventArgs(FocusedRowHandle, GetFocusedRow());
            RaiseValidateRow(e);
            if (!e.Valid)
            {
                RaiseInvalidRowException(new InvalidRowExceptionEventArgs(e.ErrorText, GetFocusedRow()));
                return false;
            }
            if (FocusedRowHandle == GridControl.NewItemRowHandle) newRow = null;
            FocusedRowModified = false;
            RaiseRowUpdated(new RowObjectEventArgs(FocusedRowHandle, GetFocusedRow()));
            return true;
        }

        /// <summary>Adds a row to the list (IBindingList.AddNew, or a new item of the list's type), focuses it and raises InitNewRow.</summary>
        public virtual void AddNewRow()
        {
            var list = List;
            if (list == null) return;
            object row;
            if (list is IBindingList bindingList && bindingList.AllowNew) row = bindingList.AddNew();
            else
            {
                var itemType = list.GetType().GetInterfaces().Concat(new[] { list.GetType() })
                    .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IList<>)).Select(t => t.GetGenericArguments()[0]).FirstOrDefault();
                if (itemType == null) return;
                row = Activator.CreateInstance(itemType);
                list.Add(row);
            }
            if (row is IEditableObject editable) editable.EndEdit();
            var handle = list.IndexOf(row);
            if (handle < 0) handle = list.Count - 1;
            FocusedRowHandle = handle;
            RaiseInitNewRow(new InitNewRowEventArgs(handle));
        }

        /// <summary>Removes a row from the list and raises RowDeleted.</summary>
        public virtual void DeleteRow(int rowHandle)
        {
            var list = List;
            if (list == null || !IsDataRow(rowHandle)) return;
            var row = list[rowHandle];
            var e = new RowAllowEventArgs(rowHandle, true);
            list.RemoveAt(rowHandle);
            selectedRows.Remove(rowHandle);
            RaiseRowDeleted(new RowDeletedEventArgs(rowHandle, row));
            ClampFocus();
        }
        public void DeleteSelectedRows()
        {
            foreach (var handle in GetSelectedRows().OrderByDescending(h => h)) DeleteRow(handle);
        }

        public override void RefreshData() { ClampFocus(); Invalidate(); }
        public void RefreshRow(int rowHandle) { Invalidate(); }
        public void BeginSort() { StartSorting?.Invoke(this, EventArgs.Empty); }
        public void EndSort() { EndSorting?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// ShowFindPanel, BestFitColumns, ShowPrintPreview and Print have empty bodies here. In
        /// DevExpress they show the find panel, size columns to their content, and preview or print
        /// the view.
        /// </summary>
        public void ShowFindPanel() { }
        public void BestFitColumns() { }
        public void BestFitColumns(bool onlyVisibleRows) { }
        public void ShowPrintPreview() { }
        public void Print() { }

        // Events

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event RowAllowEventHandler BeforeLeaveRow;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event InitNewRowEventHandler InitNewRow;
        public event RowObjectEventHandler RowUpdated;
        public event RowDeletedEventHandler RowDeleted;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        internal void RaiseFocusedRowChanged(int previous, int current) { FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, current)); }
        bool RaiseBeforeLeaveRow(int rowHandle)
        {
            if (BeforeLeaveRow == null || !IsValidRowHandle(rowHandle)) return true;
            var e = new RowAllowEventArgs(rowHandle, true);
            BeforeLeaveRow(this, e);
            return e.Allow;
        }
        internal void RaiseFocusedColumnChanged(FocusedColumnChangedEventArgs e) { FocusedColumnChanged?.Invoke(this, e); }
        internal void RaiseCellValueChanged(CellValueChangedEventArgs e) { CellValueChanged?.Invoke(this, e); }
        internal void RaiseCellValueChanging(CellValueChangedEventArgs e) { CellValueChanging?.Invoke(this, e); }
        internal void RaiseCustomColumnDisplayText(CustomColumnDisplayTextEventArgs e) { CustomColumnDisplayText?.Invoke(this, e); }
        internal void RaiseCustomUnboundColumnData(CustomColumnDataEventArgs e) { CustomUnboundColumnData?.Invoke(this, e); }
        internal void RaiseValidateRow(ValidateRowEventArgs e) { ValidateRow?.Invoke(this, e); }
        internal void RaiseInvalidRowException(InvalidRowExceptionEventArgs e) { InvalidRowException?.Invoke(this, e); }
        internal void RaiseInitNewRow(InitNewRowEventArgs e) { InitNewRow?.Invoke(this, e); }
        internal void RaiseRowUpdated(RowObjectEventArgs e) { RowUpdated?.Invoke(this, e); }
        internal void RaiseRowDeleted(RowDeletedEventArgs e) { RowDeleted?.Invoke(this, e); }
        internal void RaiseSelectionChanged(SelectionChangedEventArgs e) { SelectionChanged?.Invoke(this, e); }
        internal bool RaiseShowingEditor() { var e = new CancelEventArgs(); ShowingEditor?.Invoke(this, e); return !e.Cancel; }
    }

    public class ColumnViewActiveFilter
    {
        /// <summary>
        /// IsEmpty is fixed at true and Clear does nothing in this stub, unlike DevExpress, where
        /// they report on and reset the view's active filter.
        /// </summary>
        public bool IsEmpty { get { return true; } }
        public void Clear() { }
    }

    public class VisibleColumnCollection : List<GridColumn>
    {
        internal VisibleColumnCollection(IEnumerable<GridColumn> columns) : base(columns) { }
        public GridColumn this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName); } }
    }

    /// <summary>A cell: a row handle and a column.</summary>
    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public override bool Equals(object obj) { return obj is GridCell other && other.RowHandle == RowHandle && other.Column == Column; }
        public override int GetHashCode() { return RowHandle ^ (Column == null ? 0 : Column.GetHashCode()); }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn) { PrevFocusedColumn = prevFocusedColumn; FocusedColumn = focusedColumn; }
        public GridColumn PrevFocusedColumn { get; private set; }
        public GridColumn FocusedColumn { get; private set; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
    }

    public class RowObjectEventArgs : RowEventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) : base(rowHandle) { Row = row; }
        public object Row { get; private set; }
    }
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

    public class RowAllowEventArgs : RowEventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow) : base(rowHandle) { Allow = allow; }
        public bool Allow { get; set; }
    }
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

    public class InitNewRowEventArgs : RowEventArgs
    {
        public InitNewRowEventArgs(int rowHandle) : base(rowHandle) { }
    }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class CellValueChangedEventArgs : RowEventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) : base(rowHandle) { Column = column; Value = value; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class ColumnEventArgs : EventArgs
    {
        public ColumnEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; private set; }
    }
    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex) { Column = column; Value = value; DisplayText = displayText; ListSourceRowIndex = listSourceRowIndex; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; private set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetAction, object row) { Column = column; ListSourceRowIndex = listSourceRowIndex; Value = value; IsGetData = isGetAction; Row = row; }
        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Value { get; set; }
        public bool IsGetData { get; private set; }
        public object Row { get; private set; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class ValidateRowEventArgs : RowObjectEventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { Valid = true; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(string errorText, Exception exception) { ErrorText = errorText; Exception = exception; ExceptionMode = ExceptionMode.DisplayError; WindowCaption = "Error"; }
        public string ErrorText { get; set; }
        public Exception Exception { get; private set; }
        public ExceptionMode ExceptionMode { get; set; }
        public string WindowCaption { get; set; }
    }

    public class InvalidRowExceptionEventArgs : ExceptionEventArgs
    {
        public InvalidRowExceptionEventArgs(string errorText, object row) : base(errorText, null) { Row = row; }
        public object Row { get; private set; }
        public int RowHandle { get; set; }
    }
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public class InvalidValueExceptionEventArgs : ExceptionEventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value) : base(errorText, null) { Value = value; }
        public object Value { get; private set; }
    }

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; Valid = true; }
        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, string displayText, AppearanceObject appearance, Graphics graphics, Rectangle bounds)
        { RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText; Appearance = appearance; Graphics = graphics; Bounds = bounds; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public bool Handled { get; set; }
        public GridCell Cell { get { return new GridCell(RowHandle, Column); } }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get { return new DevExpress.Utils.Drawing.GraphicsCache(Graphics); } }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}
