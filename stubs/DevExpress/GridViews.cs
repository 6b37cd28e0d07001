// Stand-in for DevExpress.XtraGrid.Views.Grid and BandedGrid: the grid view with its options, appearances, menus and row events.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GridEditingMode { Default, Inplace, EditForm, EditFormInplace, EditFormInplaceHideCurrentRow }
    public enum GridMenuType { User, Summary, Column, Group, Row }
    [Flags] public enum ScrollStyleFlags { None = 0, LiveVertScroll = 1, LiveHorzScroll = 2 }
    public enum GridState { Normal, Editing, Selection, Sizing, ColumnDragging, ColumnSizing, RowSizing, Scrolling }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public DefaultBoolean ShowPreviewRowLines { get; set; }
        public bool ShowBands { get; set; } = true;
        public DefaultBoolean ShowVerticalLines { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public bool ShowVertLines { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public EditorShowMode EditorShowMode { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public DefaultBoolean AllowPartialGroups { get; set; }
        public DefaultBoolean AllowFixedGroups { get; set; }
        public bool SmartVertScrollBar { get; set; } = true;
        public bool FocusLeaveOnTab { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public GridEditingMode EditingMode { get; set; }
        public DefaultBoolean AlignGroupSummaryInGroupRow { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool ResetSelectionClickOutsideCheckboxSelector { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        public bool UseTabKey { get; set; } = true;
        public bool AutoFocusNewRow { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowGroupSummaryEditorItem { get; set; }
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public DefaultBoolean ShowAddNewSummaryItem { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMultiSelectInCheckedFilterPopup { get; set; } = true;
        public bool AllowFilterIncrementalSearch { get; set; } = true;
    }

    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
        public bool AlwaysVisible { get; set; }
        public DevExpress.XtraEditors.FindMode FindMode { get; set; }
        public bool ShowCloseButton { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
    }

    public class GridOptionsLayout
    {
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
        public bool StoreAppearance { get; set; }
    }

    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
        public bool StoreAppearance { get; set; }
    }

    public class GridOptionsEditForm
    {
        public int EditFormColumnCount { get; set; } = 3;
    }

    /// <summary>Appearances of the parts of a grid view, kept as plain values.</summary>
    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
    }

    /// <summary>The table view of a grid.</summary>
    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl gridControl) { GridControl = gridControl; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();
        public GridOptionsEditForm OptionsEditForm { get; } = new GridOptionsEditForm();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public ScrollStyleFlags ScrollStyle { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public int RowHeight { get; set; } = -1;
        public string GroupFormat { get; set; }
        public string PreviewFieldName { get; set; }
        public object Images { get; set; }
        internal override bool IsMultiSelect { get { return OptionsSelection.MultiSelect; } }
        /// <summary>Whether the cells can be edited: the view is editable and not read-only.</summary>
        public bool Editable { get { return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly; } }
        /// <summary>The stand-in opens no in-place editor, so the view is always in its normal state.</summary>
        public GridState State { get { return GridState.Normal; } }

        /// <summary>
        /// Nothing in this stub raises these seven events, so their handlers never run, unlike
        /// DevExpress, which raises them as it paints rows and cells, handles clicks, works out row
        /// heights, resizes columns and opens menus.
        /// </summary>
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event RowCellClickEventHandler RowCellClick;
        public event RowClickEventHandler RowClick;
        public event CalcRowHeightEventHandler CalcRowHeight;
        public event ColumnEventHandler ColumnWidthChanged;

        /// <summary>Raises PopupMenuShowing for a menu of the view, as a right click does; a handler may fill e.Menu.</summary>

        public GridHitInfo CalcHitInfo(Point point) { return new GridHitInfo { HitPoint = point, View = this }; }
        /// <summary>
        /// Whatever the point, the result keeps RowHandle at InvalidRowHandle, Column null and
        /// HitTest None, so InRow and InRowCell are false; DevExpress reports the row, cell or
        /// header that lies under the point.
        /// </summary>
        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }
        public BaseViewInfo GetViewInfo() { return new GridViewInfo(this); }
        public void CopyToClipboard()
        {
            var lines = GetSelectedRows().Select(h => string.Join("\t", VisibleColumns.Select(c => GetRowCellDisplayText(h, c))));
            var text = string.Join(Environment.NewLine, lines);
            if (text.Length > 0) Clipboard.SetText(text);
        }
        /// <summary>
        /// These export the grid control's MainView rather than this view, as the same
        /// tab-separated text for every format, and write nothing when the view has no GridControl;
        /// DevExpress exports the view they are called on.
        /// </summary>
        public void ExportToXls(string path) { GridControl?.ExportToXls(path); }
        public void ExportToXlsx(string path) { GridControl?.ExportToXlsx(path); }
        public void ExportToCsv(string path) { GridControl?.ExportToCsv(path); }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, bool allow)
        { MenuType = menuType; Menu = menu; HitInfo = hitInfo; Allow = allow; Point = hitInfo == null ? Point.Empty : hitInfo.HitPoint; }
        public GridMenuType MenuType { get; private set; }
        public GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; private set; }
        public bool Allow { get; set; }
        public Point Point { get; private set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RowCellStyleEventArgs : RowEventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) : base(rowHandle) { Column = column; Appearance = appearance ?? new AppearanceObject(); }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public object CellValue { get; set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowStyleEventArgs : RowEventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) : base(rowHandle) { Appearance = appearance ?? new AppearanceObject(); }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowClickEventArgs : DXMouseEventArgs
    {
        public RowClickEventArgs(DXMouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class RowCellClickEventArgs : RowClickEventArgs
    {
        public RowCellClickEventArgs(DXMouseEventArgs e, int rowHandle, GridColumn column, object cellValue) : base(e, rowHandle) { Column = column; CellValue = cellValue; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public int RowHandle { get; set; }
        public bool Handled { get; set; }
    }

    public class RowHeightEventArgs : RowEventArgs
    {
        public RowHeightEventArgs(int rowHandle, int rowHeight) : base(rowHandle) { RowHeight = rowHeight; }
        public int RowHeight { get; set; }
    }
    public delegate void CalcRowHeightEventHandler(object sender, RowHeightEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, RowCell, Column, ColumnButton, RowIndicator, GroupPanel, EmptyRow, Footer, RowFooter }

    /// <summary>What lies at a point of a grid view; the stand-in draws no rows, so nothing is hit.</summary>
    public class GridHitInfo
    {
        public GridHitInfo() { RowHandle = GridControl.InvalidRowHandle; }
        public Point HitPoint { get; set; }
        public GridView View { get; set; }
        public int RowHandle { get; set; }
        public GridColumn Column { get; set; }
        public GridHitTest HitTest { get; set; }
        public bool InRow { get { return RowHandle != GridControl.InvalidRowHandle; } }
        public bool InRowCell { get { return InRow && Column != null; } }
        public bool IsValid { get { return View != null; } }
    }

    public class GridCellInfo
    {
        public int RowHandle { get; set; }
        public GridColumn Column { get; set; }
        public object CellValue { get; set; }
        public Rectangle Bounds { get; set; }
    }

    public class BaseViewInfo
    {
        internal BaseViewInfo(BaseView view) { View = view; }
        public BaseView View { get; private set; }
        public Rectangle Bounds { get { return View.GridControl == null ? Rectangle.Empty : View.GridControl.ClientRectangle; } }
    }

    public class GridViewInfo : BaseViewInfo
    {
        public GridViewInfo(GridView view) : base(view) { }
        /// <summary>The cell at a row and column: its value and place; null for a row or column that is not in the view.</summary>
        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            var view = (GridView)View;
            if (column == null || !view.IsValidRowHandle(rowHandle)) return null;
            // Bounds is left as Rectangle.Empty, unlike DevExpress, which gives the rectangle the
            // cell is drawn in.
            return new GridCellInfo { RowHandle = rowHandle, Column = column, CellValue = view.GetRowCellValue(rowHandle, column) };
        }
        public GridCellInfo GetGridCellInfo(GridHitInfo hitInfo) { return hitInfo == null ? null : GetGridCellInfo(hitInfo.RowHandle, hitInfo.Column); }
        /// <summary>
        /// Always 20 here, whatever the fonts or the row contents, while DevExpress measures the
        /// row height from the view's appearance.
        /// </summary>
        public int CalcRowHeight() { return 20; }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>A context menu of a grid view.</summary>
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; private set; }
        public GridMenuType MenuType { get; set; }
        public void Init(GridHitInfo hitInfo) { }
        public void Show(Point point) { Show(View?.GridControl, point); }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public enum BandedGridState { Normal, Editing, Selection, Sizing, ColumnDragging, ColumnSizing, BandDragging, BandSizing, RowSizing, Scrolling }

    public class BandedGridColumn : GridColumn
    {
        public GridBand OwnerBand { get; internal set; }
        public int RowCount { get; set; } = 1;
    }

    public class OptionsBand
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>A band: a caption over a group of columns (and of child bands).</summary>
    public class GridBand : Component
    {
        /// <summary>
        /// Child bands go into a collection made with a null view, so a child band's View stays
        /// null and columns put into it are not added to any view's Columns; in DevExpress a nested
        /// band belongs to the same view as its parent.
        /// </summary>
        public GridBand() { Columns = new GridBandColumnCollection(this); Children = new GridBandCollection(null); AppearanceHeader = new AppearanceObject(); OptionsBand = new OptionsBand(); }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int VisibleIndex { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int RowCount { get; set; } = 1;
        public FixedStyle Fixed { get; set; }
        public GridBandColumnCollection Columns { get; private set; }
        public GridBandCollection Children { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public OptionsBand OptionsBand { get; private set; }
        public BandedGridView View { get; internal set; }
        public bool HasChildren { get { return Children.Count > 0; } }
    }

    public class GridBandColumnCollection : Collection<BandedGridColumn>
    {
        readonly GridBand band;
        internal GridBandColumnCollection(GridBand band) { this.band = band; }
        public new BandedGridColumn Add(BandedGridColumn column) { base.Add(column); return column; }
        public void AddRange(BandedGridColumn[] columns) { foreach (var column in columns) Add(column); }
        public int VisibleColumnCount { get { return this.Count(c => c.Visible); } }
        /// <summary>A column put into a band belongs to the band's view too.</summary>
        protected override void InsertItem(int index, BandedGridColumn item)
        {
            item.OwnerBand = band;
            base.InsertItem(index, item);
            if (band.View != null && !band.View.Columns.Contains(item)) band.View.Columns.Add(item);
        }
    }

    public class GridBandCollection : Collection<GridBand>
    {
        readonly BandedGridView view;
        internal GridBandCollection(BandedGridView view) { this.view = view; }
        public new GridBand Add(GridBand band) { base.Add(band); return band; }
        public void AddRange(GridBand[] bands) { foreach (var band in bands) Add(band); }
        public GridBand this[string name] { get { return this.FirstOrDefault(b => b.Name == name); } }
        protected override void InsertItem(int index, GridBand item) { item.View = view; base.InsertItem(index, item); }
    }

    public class BandedGridColumnCollection : GridColumnCollection
    {
        internal BandedGridColumnCollection(ColumnView view) : base(view) { }
        public new BandedGridColumn this[string fieldName] { get { return (BandedGridColumn)ColumnByFieldName(fieldName); } }
        public new BandedGridColumn this[int index] { get { return (BandedGridColumn)base[index]; } }
        public void AddRange(BandedGridColumn[] columns) { foreach (var column in columns) Add(column); }
    }

    public class BandedGridOptionsView : GridOptionsView { }

    /// <summary>A grid view whose columns sit under bands.</summary>
    public class BandedGridView : GridView
    {
        public BandedGridView() { Bands = new GridBandCollection(this); }
        public BandedGridView(GridControl gridControl) : this() { GridControl = gridControl; }
        internal override GridColumnCollection CreateColumnCollection() { return new BandedGridColumnCollection(this); }
        public new BandedGridColumnCollection Columns { get { return (BandedGridColumnCollection)base.Columns; } }
        public override GridColumn CreateColumn() { return new BandedGridColumn(); }
        public GridBandCollection Bands { get; private set; }
        /// <summary>
        /// Always Normal here, unlike DevExpress, where the state follows editing and the dragging
        /// or sizing of bands, columns and rows.
        /// </summary>
        public new BandedGridState State { get { return BandedGridState.Normal; } }
    }

    public class AdvBandedGridView : BandedGridView { }
}
