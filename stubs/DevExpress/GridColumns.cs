// Stand-in for DevExpress XtraGrid columns: a column reads and writes the field named by FieldName of each row.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum FixedStyle { None, Left, Right }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowShowHide { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; }
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool TabStop { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public DefaultBoolean FilterBySortField { get; set; }
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
        public DefaultBoolean AllowFilterModeChanging { get; set; }
    }

    /// <summary>A grid column: the row field it shows (FieldName), its caption, editor and display format.</summary>
    public class GridColumn : Component
    {
        int visibleIndex = -1;
        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(); OptionsFilter = new OptionsColumnFilter();
            DisplayFormat = new FormatInfo(); GroupFormat = new FormatInfo();
            AppearanceCell = new AppearanceObject(); AppearanceHeader = new AppearanceObject();
        }
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public string CustomizationCaption { get; set; } = "";
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; } }
        public bool Visible { get { return visibleIndex >= 0; } set { if (value && visibleIndex < 0) visibleIndex = View == null ? 0 : View.VisibleColumns.Count; else if (!value) visibleIndex = -1; } }
        public RepositoryItem ColumnEdit { get; set; }
        /// <summary>
        /// RealColumnEdit only returns ColumnEdit in this stub, so it is null when no editor was
        /// assigned, unlike DevExpress, which falls back to the default editor for the column's
        /// data type.
        /// </summary>
        public RepositoryItem RealColumnEdit { get { return ColumnEdit; } }
        public OptionsColumn OptionsColumn { get; private set; }
        public bool ReadOnly { get { return OptionsColumn.ReadOnly; } set { OptionsColumn.ReadOnly = value; } }
        public OptionsColumnFilter OptionsFilter { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo GroupFormat { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public UnboundColumnType UnboundType { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public int GroupIndex { get; set; } = -1;
        public FixedStyle Fixed { get; set; }
        public int ImageIndex { get; set; } = -1;
        public System.Drawing.Image Image { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public int ColumnHandle { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public int AbsoluteIndex { get { return ColumnHandle; } }
        public ColumnView View { get; internal set; }
        public Type ColumnType { get { return View == null ? typeof(object) : View.GetColumnType(this); } }
        public string GetCaption() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
        /// <summary>
        /// BestFit does nothing in this stub, so the column's width stays as it was, unlike
        /// DevExpress, where BestFit resizes the column to fit its contents.
        /// </summary>
        public void BestFit() { }
        public override string ToString() { return GetCaption(); }
    }

    /// <summary>The columns of a view; a column is found by its FieldName.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        internal GridColumnCollection(ColumnView view) { View = view; }
        public ColumnView View { get; private set; }
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }
        public GridColumn ColumnByFieldName(string fieldName) { foreach (var column in this) if (column.FieldName == fieldName) return column; return null; }
        public GridColumn ColumnByName(string name) { foreach (var column in this) if (column.Name == name) return column; return null; }
        public void AddRange(GridColumn[] columns) { foreach (var column in columns) Add(column); }
        public new GridColumn Add(GridColumn column) { base.Add(column); return column; }
        public GridColumn Add() { return Add(View.CreateColumn()); }
        public GridColumn AddField(string fieldName) { var column = View.CreateColumn(); column.FieldName = fieldName; return Add(column); }
        public GridColumn AddVisible(string fieldName) { var column = AddField(fieldName); column.Visible = true; return column; }
        public GridColumn AddVisible(string fieldName, string caption) { var column = AddVisible(fieldName); column.Caption = caption; return column; }
        protected override void InsertItem(int index, GridColumn item) { item.View = View; base.InsertItem(index, item); }
        protected override void RemoveItem(int index) { this[index].View = null; base.RemoveItem(index); }
    }
}
