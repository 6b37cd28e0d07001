// Stand-in for DevExpress.XtraGrid.GridControl: a control that holds the DataSource and the views that answer from it; it draws no rows.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var view in views) Add(view); }
    }

    public class GridLevelNode
    {
        public GridLevelNode() { Nodes = new GridLevelNodeCollection(); }
        public GridLevelNodeCollection Nodes { get; private set; }
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { foreach (var node in nodes) Add(node); }
    }

    public class ControlNavigator
    {
        public bool Visible { get; set; }
        public ControlNavigatorButtons Buttons { get; } = new ControlNavigatorButtons();
    }

    public class ControlNavigatorButtons
    {
        public NavigatorButton Append { get; } = new NavigatorButton();
        public NavigatorButton Remove { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
    }

    public class NavigatorButton
    {
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
    }

    /// <summary>The grid: DataSource (with DataMember) is the list its views read; key and mouse input goes to the focused view.</summary>
    public class GridControl : DevExpress.XtraEditors.Container.EditorContainer, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        object dataSource;
        string dataMember;
        BaseView mainView;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection();
            RepositoryItems = new RepositoryItemCollection();
            LevelTree = new GridLevelNode();
            EmbeddedNavigator = new ControlNavigator();
            LookAndFeel = new UserLookAndFeel(this);
        }

        protected override System.Drawing.Size DefaultSize { get { return new System.Drawing.Size(400, 200); } }
        public ViewRepositoryCollection ViewCollection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public GridLevelNode LevelTree { get; private set; }
        public ControlNavigator EmbeddedNavigator { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OnDataChanged(); }
        }
        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value; OnDataChanged(); }
        }

        /// <summary>The view shown; a GridView is made on first use when the designer set none.</summary>
        public BaseView MainView
        {
            get { return mainView ?? (MainView = new GridView()); }
            set
            {
                mainView = value;
                if (value == null) return;
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                value.GridControl = this;
            }
        }
        /// <summary>
        /// Setting FocusedView is ignored and reading it always gives MainView, unlike DevExpress,
        /// where a detail view can take focus and is then returned here.
        /// </summary>
        public BaseView FocusedView { get { return MainView; } set { } }
        public BaseView DefaultView { get { return MainView; } }
        public BaseView[] Views { get { return ViewCollection.ToArray(); } }

        void OnDataChanged()
        {
            foreach (var view in ViewCollection) if (view.GridControl == this) view.OnDataSourceChanged();
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }
        public event EventHandler DataSourceChanged;

        public void RefreshDataSource() { foreach (var view in ViewCollection) view.RefreshData(); }
        /// <summary>
        /// ForceInitialize does nothing in this stub, while DevExpress uses it to make the grid
        /// finish its initialization at once.
        /// </summary>
        public void ForceInitialize() { }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        /// <summary>Raised for the keys pressed in the grid, before the view handles them.</summary>
        public event KeyEventHandler ProcessGridKey;
        /// <summary>
        /// ShowPrintPreview and Print do nothing here, unlike DevExpress, which opens a preview
        /// window or prints the grid.
        /// </summary>
        public void ShowPrintPreview() { }
        public void Print() { }

        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); ProcessGridKey?.Invoke(this, e); if (!e.Handled) MainView.RaiseKeyDown(e); }
        protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); MainView.RaiseKeyUp(e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { base.OnKeyPress(e); MainView.RaiseKeyPress(e); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); MainView.RaiseMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); MainView.RaiseMouseUp(e); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); MainView.RaiseMouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); MainView.RaiseMouseLeave(); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); MainView.RaiseClick(); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); MainView.RaiseDoubleClick(); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); MainView.RaiseGotFocus(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); MainView.RaiseLostFocus(); }

        /// <summary>Writes the main view as plain text: a line of column captions, then a line a row, cells separated by tabs.</summary>
        void ExportText(string path)
        {
            var view = MainView as ColumnView;
            var builder = new StringBuilder();
            if (view != null)
            {
                var columns = view.VisibleColumns;
                builder.AppendLine(string.Join("\t", columns.Select(c => c.GetCaption())));
                for (var handle = 0; handle < view.RowCount; handle++)
                    builder.AppendLine(string.Join("\t", columns.Select(c => view.GetRowCellDisplayText(handle, c))));
            }
            File.WriteAllText(path, builder.ToString());
        }
        /// <summary>
        /// Each of these exports writes the same tab-separated text whatever format its name gives,
        /// whereas DevExpress writes a real file of that format.
        /// </summary>
        public void ExportToXls(string path) { ExportText(path); }
        public void ExportToXlsx(string path) { ExportText(path); }
        public void ExportToCsv(string path) { ExportText(path); }
        public void ExportToText(string path) { ExportText(path); }
        public void ExportToHtml(string path) { ExportText(path); }
        public void ExportToPdf(string path) { ExportText(path); }
        public void ExportToRtf(string path) { ExportText(path); }
    }
}
