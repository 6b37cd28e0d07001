// Stand-in for DevExpress XtraTreeList: a tree of nodes built from its DataSource (virtual data, key/parent fields or appended nodes), with focus, selection and node events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public enum FindMode { Default, Always, FindClick }
    public enum FilterMode { Default, Standard, Extended, Smart, ParentBranch, EntireBranch, Matches }
    public enum DragNodesMode { None, Single, Multiple }
    public enum ScrollVisibility { Auto, Always, Never }
    public enum HitInfoType { None, Cell, Column, Button, StateImage, SelectImage, Row, RowIndicator, Empty, ColumnButton }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool EnableFiltering { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool ExpandNodesOnIncrementalSearch { get; set; }
        public bool ImmediateEditor { get; set; } = true;
        public bool AutoPopulateColumns { get; set; } = true;
    }

    public class TreeListOptionsView
    {
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool AutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; }
    }

    public class TreeListOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public class TreeListOptionsFind
    {
        public FindMode FindMode { get; set; }
        public bool AllowFindPanel { get; set; } = true;
        public bool AlwaysVisible { get; set; }
        public bool ShowCloseButton { get; set; } = true;
    }

    public class TreeListOptionsFilter
    {
        public FilterMode FilterMode { get; set; }
        public bool AllowFilterEditor { get; set; } = true;
    }

    public class TreeListOptionsDragAndDrop
    {
        public DragNodesMode DragNodesMode { get; set; }
        public bool CanCloneNodesOnDrop { get; set; }
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
    }

    /// <summary>
    /// The tree: nodes come from DataSource (an IVirtualTreeListData root that hands out its children and cell values,
    /// or a list whose rows are joined by KeyFieldName and ParentFieldName) or from AppendNode. It draws no nodes.
    /// </summary>
    public enum TreeListState { Regular, RegularSelection, Editing, ColumnDragging, ColumnSizing, RowResizing, NodeDragging, IncSearch }

    public class TreeList : DevExpress.XtraEditors.Container.EditorContainer, ISupportInitialize
    {
        /// <summary>Data that gives the tree its children and cell values itself.</summary>
        public interface IVirtualTreeListData
        {
            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);
            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);
            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }

        object dataSource;
        TreeListNode focusedNode;
        int lastNodeId;
        int updateLock;
        readonly List<INotifyCollectionChanged> observedCollections = new List<INotifyCollectionChanged>();

        public TreeList()
        {
            Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            Selection = new TreeListMultiSelection(this);
            NodesIterator = new TreeListNodesIterator(this);
            RepositoryItems = new RepositoryItemCollection();
            LookAndFeel = new UserLookAndFeel(this);
        }

        protected override Size DefaultSize { get { return new Size(200, 200); } }
        public TreeListNodes Nodes { get; private set; }
        public TreeListColumnCollection Columns { get; private set; }
        public TreeListMultiSelection Selection { get; private set; }
        public TreeListNodesIterator NodesIterator { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public object StateImageList { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public object RootValue { get; set; } = 0;
        public string DataMember { get; set; }
        public string PreviewFieldName { get; set; }
        public int TopVisibleNodeIndex { get; set; }
        /// <summary>
        /// The value is kept only: TreeListViewInfo always lays out 18-pixel rows, where DevExpress
        /// gives every row a positive RowHeight.
        /// </summary>
        public int RowHeight { get; set; } = -1;
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public TreeListViewInfo ViewInfo { get { return new TreeListViewInfo(this); } }
        /// <summary>The stand-in edits and drags nothing, so the tree is in its regular state.</summary>
        public TreeListState State { get { return TreeListState.Regular; } }
        /// <summary>
        /// The filter string is stored but never applied, so it hides no node; DevExpress filters
        /// the nodes by this criteria.
        /// </summary>
        public string ActiveFilterString { get; set; } = string.Empty;
        public void SelectNode(TreeListNode node) { Selection.Add(node); }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; RefreshDataSource(); }
        }

        // Building the nodes

        /// <summary>Builds the nodes again from the DataSource, keeping the focus on the same record, with no focus change, when it is still there.</summary>
        public void RefreshDataSource()
        {
            if (dataSource == null) return;
            var focusedRecord = focusedNode == null ? null : focusedNode.Record;
            foreach (var collection in observedCollections) collection.CollectionChanged -= OnSourceCollectionChanged;
            observedCollections.Clear();
            Nodes.ClearItems();
            lastNodeId = 0;
            if (dataSource is IVirtualTreeListData root) AddVirtualChildren(root, Nodes);
            else AddListNodes(BoundData.GetList(dataSource, DataMember));
            focusedNode = focusedRecord == null ? null : FindNode(n => ReferenceEquals(n.Record, focusedRecord));
            if (focusedNode != null && (!OptionsSelection.MultiSelect || Selection.Count == 0)) Selection.SetQuiet(focusedNode);
            if (focusedNode == null) SetFocusedNode(Nodes.Count > 0 ? Nodes[0] : null);
            NodesReloaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised after the nodes are built again from the DataSource.</summary>
        public event EventHandler NodesReloaded;

        /// <summary>
        /// The whole tree is read at once, recursing into every child that is itself virtual data;
        /// DevExpress asks for a node's children only when it is about to show them, as on
        /// expanding it.
        /// </summary>
        void AddVirtualChildren(IVirtualTreeListData record, TreeListNodes into)
        {
            var info = new VirtualTreeGetChildNodesInfo(record);
            record.VirtualTreeGetChildNodes(info);
            if (info.Children == null) return;
            if (info.Children is INotifyCollectionChanged observable && !observedCollections.Contains(observable))
            {
                observable.CollectionChanged += OnSourceCollectionChanged;
                observedCollections.Add(observable);
            }
            foreach (var child in info.Children)
            {
                var node = CreateNode(child, into);
                into.AddItem(node);
                if (child is IVirtualTreeListData childData) AddVirtualChildren(childData, node.Nodes);
            }
        }

        void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (updateLock == 0) RefreshDataSource();
        }

        void AddListNodes(IList list)
        {
            if (list == null) return;
            var byKey = new Dictionary<object, TreeListNode>();
            var pending = new List<Tuple<TreeListNode, object>>();
            foreach (var row in list)
            {
                var node = CreateNode(row, Nodes);
                var key = BoundData.GetValue(row, KeyFieldName);
                if (key != null && key != DBNull.Value && !byKey.ContainsKey(key)) byKey[key] = node;
                pending.Add(Tuple.Create(node, BoundData.GetValue(row, ParentFieldName)));
            }
            foreach (var item in pending)
            {
                TreeListNode parent;
                if (item.Item2 != null && item.Item2 != DBNull.Value && !Equals(item.Item2, RootValue) && byKey.TryGetValue(item.Item2, out parent) && parent != item.Item1)
                {
                    item.Item1.SetParent(parent);
                    parent.Nodes.AddItem(item.Item1);
                }
                else Nodes.AddItem(item.Item1);
            }
        }

        internal TreeListNode CreateNode(object record, TreeListNodes owner)
        {
            return new TreeListNode(++lastNodeId, owner) { Record = record };
        }

        /// <summary>Adds an unbound node holding the given cell values (one a column).</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var owner = parentNode == null ? Nodes : parentNode.Nodes;
            var node = CreateNode(null, owner);
            if (nodeData is object[] values) node.Values = (object[])values.Clone();
            else if (nodeData != null) node.Record = nodeData;
            owner.AddItem(node);
            if (focusedNode == null) SetFocusedNode(node);
            return node;
        }
        public TreeListNode AppendNode(object nodeData, int parentNodeId) { return AppendNode(nodeData, FindNodeByID(parentNodeId)); }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag) { var node = AppendNode(nodeData, parentNode); node.Tag = tag; return node; }
        public void DeleteNode(TreeListNode node)
        {
            if (node == null) return;
            var owner = node.ParentNode == null ? Nodes : node.ParentNode.Nodes;
            owner.RemoveItem(node);
            Selection.Remove(node);
            if (focusedNode != null && (focusedNode == node || focusedNode.HasAsParent(node))) SetFocusedNode(owner.Count > 0 ? owner[0] : node.ParentNode);
        }

        // Values

        /// <summary>The record a node stands for (a row of the list, or a virtual data item).</summary>
        public object GetDataRecordByNode(TreeListNode node) { return node == null ? null : node.Record; }

        internal object GetNodeValue(TreeListNode node, TreeListColumn column)
        {
            if (node == null) return null;
            if (node.Values != null)
            {
                var index = column == null ? 0 : column.AbsoluteIndex;
                return index >= 0 && index < node.Values.Length ? node.Values[index] : null;
            }
            if (node.Record is IVirtualTreeListData data)
            {
                var info = new VirtualTreeGetCellValueInfo(node.Record, column);
                data.VirtualTreeGetCellValue(info);
                return info.CellData;
            }
            return column == null ? node.Record : BoundData.GetValue(node.Record, column.FieldName);
        }

        internal void SetNodeValue(TreeListNode node, TreeListColumn column, object value)
        {
            if (node == null) return;
            var old = GetNodeValue(node, column);
            if (node.Values != null)
            {
                var index = column == null ? 0 : column.AbsoluteIndex;
                if (index >= node.Values.Length) { var values = node.Values; Array.Resize(ref values, index + 1); node.Values = values; }
                if (index >= 0) node.Values[index] = value;
            }
            else if (node.Record is IVirtualTreeListData data)
            {
                var info = new VirtualTreeSetCellValueInfo(old, value, node.Record, column);
                data.VirtualTreeSetCellValue(info);
                if (info.Cancel) return;
            }
            else if (column != null) BoundData.SetValue(node.Record, column.FieldName, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(column, node, value));
        }

        // Finding and walking

        public TreeListNode FindNode(Predicate<TreeListNode> match) { return AllNodes().FirstOrDefault(n => match(n)); }
        public TreeListNode FindNodeByID(int nodeId) { return AllNodes().FirstOrDefault(n => n.Id == nodeId); }
        public TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            var column = Columns.ColumnByFieldName(fieldName);
            return AllNodes().FirstOrDefault(n => Equals(column != null ? GetNodeValue(n, column) : BoundData.GetValue(n.Record, fieldName), value));
        }
        internal IEnumerable<TreeListNode> AllNodes() { return Walk(Nodes); }
        static IEnumerable<TreeListNode> Walk(TreeListNodes nodes)
        {
            foreach (var node in nodes.ToList())
            {
                yield return node;
                foreach (var child in Walk(node.Nodes)) yield return child;
            }
        }
        /// <summary>Nodes in display order: visible nodes whose parents are all expanded.</summary>
        internal List<TreeListNode> VisibleNodes()
        {
            var result = new List<TreeListNode>();
            AddVisible(Nodes, result);
            return result;
        }
        static void AddVisible(TreeListNodes nodes, List<TreeListNode> result)
        {
            foreach (var node in nodes)
            {
                if (!node.Visible) continue;
                result.Add(node);
                if (node.Expanded) AddVisible(node.Nodes, result);
            }
        }
        public int GetVisibleIndexByNode(TreeListNode node) { return VisibleNodes().IndexOf(node); }
        public TreeListNode GetNodeByVisibleIndex(int visibleIndex) { var visible = VisibleNodes(); return visibleIndex >= 0 && visibleIndex < visible.Count ? visible[visibleIndex] : null; }
        public int VisibleNodesCount { get { return VisibleNodes().Count; } }

        // Focus and selection

        /// <summary>The focused node; BeforeFocusNode may refuse the change, then FocusedNodeChanged follows.</summary>
        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set { SetFocusedNode(value); }
        }
        public void SetFocusedNode(TreeListNode node)
        {
            if (node == focusedNode) return;
            var before = new BeforeFocusNodeEventArgs(focusedNode, node);
            BeforeFocusNode?.Invoke(this, before);
            if (!before.CanFocus) return;
            var old = focusedNode;
            focusedNode = node;
            if (!OptionsSelection.MultiSelect || Selection.Count == 0)
            {
                Selection.SetQuiet(node);
            }
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
            AfterFocusNode?.Invoke(this, new NodeEventArgs(node));
        }
        public TreeListColumn FocusedColumn { get; set; }
        public object FocusedValue { get { return GetNodeValue(focusedNode, FocusedColumn ?? Columns.FirstOrDefault()); } }
        public void MoveFirst() { SetFocusedNode(GetNodeByVisibleIndex(0)); }
        public void MoveLast() { SetFocusedNode(GetNodeByVisibleIndex(VisibleNodesCount - 1)); }
        public void MoveNext() { var next = GetNodeByVisibleIndex(GetVisibleIndexByNode(focusedNode) + 1); if (next != null) SetFocusedNode(next); }
        public void MovePrev() { var previous = GetNodeByVisibleIndex(GetVisibleIndexByNode(focusedNode) - 1); if (previous != null) SetFocusedNode(previous); }
        public void SelectAll() { foreach (var node in AllNodes()) Selection.Add(node); }
        internal void RaiseSelectionChanged() { SelectionChanged?.Invoke(this, EventArgs.Empty); }

        // Expanding

        public void ExpandAll() { foreach (var node in AllNodes()) node.Expanded = true; }
        public void CollapseAll() { foreach (var node in AllNodes()) node.Expanded = false; }
        internal bool RaiseBeforeExpand(TreeListNode node)
        {
            var e = new BeforeExpandEventArgs(node);
            BeforeExpand?.Invoke(this, e);
            return e.CanExpand;
        }
        internal void RaiseAfterExpand(TreeListNode node) { AfterExpand?.Invoke(this, new NodeEventArgs(node)); }
        internal bool RaiseBeforeCollapse(TreeListNode node)
        {
            var e = new BeforeCollapseEventArgs(node);
            BeforeCollapse?.Invoke(this, e);
            return e.CanCollapse;
        }
        internal void RaiseAfterCollapse(TreeListNode node) { AfterCollapse?.Invoke(this, new NodeEventArgs(node)); }

        /// <summary>Runs FilterNode for every node, as a filter or find text does; a handler may hide nodes or expand them.</summary>
        public void FilterNodes()
        {
            foreach (var node in AllNodes())
            {
                var e = new FilterNodeEventArgs(node);
                FilterNode?.Invoke(this, e);
            }
        }

        /// <summary>Drags a node under another parent: BeforeDragNode may refuse it; AfterDragNode follows.</summary>
        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode)
        {
            if (sourceNode == null || sourceNode == destinationNode || destinationNode != null && destinationNode.HasAsParent(sourceNode)) return false;
            var before = new BeforeDragNodeEventArgs(sourceNode);
            BeforeDragNode?.Invoke(this, before);
            if (!before.CanDrag) return false;
            var owner = sourceNode.ParentNode == null ? Nodes : sourceNode.ParentNode.Nodes;
            owner.RemoveItem(sourceNode);
            var target = destinationNode == null ? Nodes : destinationNode.Nodes;
            sourceNode.SetParent(destinationNode);
            target.AddItem(sourceNode);
            AfterDragNode?.Invoke(this, new AfterDragNodeEventArgs(sourceNode, destinationNode));
            return true;
        }

        /// <summary>
        /// Only the point is set: Node and Column stay null and HitInfoType stays None, so InRow is
        /// false for any point; DevExpress finds the node, column and element under it.
        /// </summary>
        public TreeListHitInfo CalcHitInfo(Point point) { return new TreeListHitInfo { MousePoint = point }; }
        public void BeginUpdate() { updateLock++; }
        /// <summary>
        /// This only counts down: nothing is redrawn at the last EndUpdate, and a collection change
        /// that came while the count was above zero is not rebuilt afterwards; DevExpress repaints
        /// the tree when the last update ends.
        /// </summary>
        public void EndUpdate() { if (updateLock > 0) updateLock--; }
        public void RefreshNode(TreeListNode node) { Invalidate(); }
        public void LayoutChanged() { Invalidate(); }
        /// <summary>
        /// PostEditor, CloseEditor, ShowEditor and HideEditor do nothing, so no in-place editor
        /// opens, ShowingEditor is never raised and cell values change only through SetValue; in
        /// DevExpress these open, save and close the cell editor.
        /// </summary>
        public void PostEditor() { }
        public void CloseEditor() { }
        public void ShowEditor() { }
        public void HideEditor() { }
        /// <summary>
        /// Column widths are left as they are, and TreeListColumn.BestFit does the same; DevExpress
        /// fits each column to its content.
        /// </summary>
        public void BestFitColumns() { }
        public void ForceInitialize() { }
        public void PopulateColumns()
        {
            Columns.Clear();
            var index = 0;
            foreach (PropertyDescriptor property in BoundData.GetProperties(BoundData.GetList(dataSource, DataMember)))
                Columns.Add(new TreeListColumn { FieldName = property.Name, Caption = property.DisplayName, VisibleIndex = index++ });
        }
        /// <summary>
        /// BeginInit and EndInit defer nothing here, so a DataSource or columns set between them
        /// take effect at once; DevExpress holds the tree's loading and layout until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// No spreadsheet is written: both exports write a text file with one line per node in tree
        /// order, indented by one tab per level, with the visible columns' values in collection
        /// order split by tabs. For example, a child of a top node whose values are A and B gives
        /// the line tab, A, tab, B.
        /// </summary>
        public void ExportToXls(string path) { ExportText(path); }
        public void ExportToXlsx(string path) { ExportText(path); }
        void ExportText(string path)
        {
            var lines = AllNodes().Select(n => new string('\t', n.Level) + string.Join("\t", Columns.Where(c => c.Visible).Select(c => Convert.ToString(GetNodeValue(n, c)))));
            System.IO.File.WriteAllLines(path, lines);
        }

        // Events

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event NodeEventHandler AfterFocusNode;
        public event BeforeExpandEventHandler BeforeExpand;
        public event NodeEventHandler AfterExpand;
        public event BeforeCollapseEventHandler BeforeCollapse;
        public event NodeEventHandler AfterCollapse;
        /// <summary>
        /// NodeCellStyle and GetStateImage are never raised, since nothing is drawn; DevExpress
        /// raises them while painting cells and state images.
        /// </summary>
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event GetStateImageEventHandler GetStateImage;
        public event FilterNodeEventHandler FilterNode;
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event AfterDragNodeEventHandler AfterDragNode;
        public event CellValueChangedEventHandler CellValueChanged;
        public event EventHandler SelectionChanged;
        public event CancelEventHandler ShowingEditor;

        /// <summary>Asks the handlers for a node's state image, cell style and pop-up menu, as drawing and right clicks do.</summary>
    }

    public class TreeListNodesIterator
    {
        readonly TreeList treeList;
        internal TreeListNodesIterator(TreeList treeList) { this.treeList = treeList; }
        /// <summary>Runs the operation on every node, depth first, visiting children only where the operation asks for them.</summary>
        public void DoOperation(TreeListOperation operation) { Visit(treeList.Nodes, operation); }
        public void DoOperation(TreeListNodes nodes, TreeListOperation operation) { Visit(nodes, operation); }
        bool Visit(TreeListNodes nodes, TreeListOperation operation)
        {
            foreach (var node in nodes.ToList())
            {
                if (!operation.CanContinueIteration(node)) return false;
                operation.Execute(node);
                if (operation.NeedsVisitChildren(node) && !Visit(node.Nodes, operation)) return false;
            }
            return true;
        }
    }

    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object node) { Node = node; }
        public object Node { get; private set; }
        public IList Children { get; set; }
    }

    public class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object node, TreeListColumn column) { Node = node; Column = column; }
        public object Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public object CellData { get; set; }
    }

    public class VirtualTreeSetCellValueInfo
    {
        public VirtualTreeSetCellValueInfo(object oldCellData, object newCellData, object node, TreeListColumn column) { OldCellData = oldCellData; NewCellData = newCellData; Node = node; Column = column; }
        public object OldCellData { get; private set; }
        public object NewCellData { get; private set; }
        public object Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public bool Cancel { get; set; }
    }

    public class TreeListHitInfo
    {
        public Point MousePoint { get; set; }
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
        public HitInfoType HitInfoType { get; set; }
        public bool InRow { get { return Node != null; } }
        public bool InRowCell { get { return Node != null && Column != null; } }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; private set; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class BeforeFocusNodeEventArgs : NodeEventArgs
    {
        public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; CanFocus = true; }
        public TreeListNode OldNode { get; private set; }
        public bool CanFocus { get; set; }
    }
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { CanExpand = true; }
        public bool CanExpand { get; set; }
    }
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class BeforeCollapseEventArgs : NodeEventArgs
    {
        public BeforeCollapseEventArgs(TreeListNode node) : base(node) { CanCollapse = true; }
        public bool CanCollapse { get; set; }
    }
    public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);

    public class FilterNodeEventArgs : NodeEventArgs
    {
        public FilterNodeEventArgs(TreeListNode node) : base(node) { }
        public bool Handled { get; set; }
    }
    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }
        public TreeListColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node) : base(node) { NodeImageIndex = node == null ? -1 : node.StateImageIndex; }
        public int NodeImageIndex { get; set; }
    }
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class GetSelectImageEventArgs : GetStateImageEventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node, bool focusedNode) : base(node) { FocusedNode = focusedNode; NodeImageIndex = node == null ? -1 : node.ImageIndex; }
        public bool FocusedNode { get; private set; }
    }

    public class BeforeDragNodeEventArgs : NodeEventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node) : base(node) { CanDrag = true; }
        public bool CanDrag { get; set; }
    }
    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);

    public class AfterDragNodeEventArgs : NodeEventArgs
    {
        public AfterDragNodeEventArgs(TreeListNode node, TreeListNode parentNode) : base(node) { ParentNode = parentNode; }
        public TreeListNode ParentNode { get; private set; }
    }
    public delegate void AfterDragNodeEventHandler(object sender, AfterDragNodeEventArgs e);

    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value) : base(node) { Column = column; Value = value; }
        public TreeListColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public enum NodeChangeTypeEnum { Add, Remove, Expanded, Collapsed, Tag, ImageIndex, SelectImageIndex, StateImageIndex, CheckedState, HasChildren, User1 }

    public class NodeChangedEventArgs : NodeEventArgs
    {
        public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType) : base(node) { ChangeType = changeType; }
        public NodeChangeTypeEnum ChangeType { get; private set; }
    }

}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node: the record it stands for (or its own cell values), its children, and its expanded, visible and selected state.</summary>
    public class TreeListNode
    {
        bool expanded;
        internal TreeListNode(int id, TreeListNodes owner)
        {
            Id = id;
            TreeList = owner.TreeList;
            Nodes = new TreeListNodes(TreeList, this);
            ParentNode = owner.ParentNode;
            Visible = true;
            ImageIndex = SelectImageIndex = StateImageIndex = -1;
        }
        public int Id { get; private set; }
        public TreeList TreeList { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public TreeListNode ParentNode { get; private set; }
        internal object Record { get; set; }
        internal object[] Values { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; }
        public bool Checked { get { return CheckState == CheckState.Checked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }
        public CheckState CheckState { get; set; }
        public int ImageIndex { get; set; }
        public int SelectImageIndex { get; set; }
        public int StateImageIndex { get; set; }
        /// <summary>
        /// Setting HasChildren is ignored and the value comes only from the loaded children; in
        /// DevExpress setting it to true shows an expand button on a node whose children are not
        /// loaded yet.
        /// </summary>
        public bool HasChildren { get { return Nodes.Count > 0; } set { } }
        public int Level { get { var level = 0; for (var parent = ParentNode; parent != null; parent = parent.ParentNode) level++; return level; } }
        public bool Selected
        {
            get { return TreeList != null && TreeList.Selection.Contains(this); }
            set { if (TreeList == null) return; if (value) TreeList.Selection.Add(this); else TreeList.Selection.Remove(this); }
        }
        /// <summary>Expands or collapses the node; the Before events may refuse it, the After events follow.</summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                if (value)
                {
                    if (TreeList != null && !TreeList.RaiseBeforeExpand(this)) return;
                    expanded = true;
                    TreeList?.RaiseAfterExpand(this);
                }
                else
                {
                    if (TreeList != null && !TreeList.RaiseBeforeCollapse(this)) return;
                    expanded = false;
                    TreeList?.RaiseAfterCollapse(this);
                }
            }
        }
        public void ExpandAll() { Expanded = true; foreach (var child in Nodes.ToList()) child.ExpandAll(); }
        public void Collapse() { Expanded = false; }
        public void CollapseAll() { Expanded = false; foreach (var child in Nodes.ToList()) child.CollapseAll(); }
        public object GetValue(TreeListColumn column) { return TreeList.GetNodeValue(this, column); }
        public object GetValue(string fieldName) { return TreeList.GetNodeValue(this, TreeList.Columns.ColumnByFieldName(fieldName) ?? new TreeListColumn { FieldName = fieldName }); }
        public object GetValue(int columnIndex) { return TreeList.GetNodeValue(this, columnIndex >= 0 && columnIndex < TreeList.Columns.Count ? TreeList.Columns[columnIndex] : null); }
        public void SetValue(TreeListColumn column, object value) { TreeList.SetNodeValue(this, column, value); }
        public void SetValue(string fieldName, object value) { SetValue(TreeList.Columns.ColumnByFieldName(fieldName) ?? new TreeListColumn { FieldName = fieldName }, value); }
        public void SetValue(int columnIndex, object value) { SetValue(columnIndex >= 0 && columnIndex < TreeList.Columns.Count ? TreeList.Columns[columnIndex] : null, value); }
        public object this[object column] { get { return column is TreeListColumn c ? GetValue(c) : column is int i ? GetValue(i) : GetValue(Convert.ToString(column)); } set { if (column is TreeListColumn c) SetValue(c, value); else SetValue(Convert.ToString(column), value); } }
        public string GetDisplayText(TreeListColumn column) { return Convert.ToString(GetValue(column)); }
        public string GetDisplayText(string fieldName) { return Convert.ToString(GetValue(fieldName)); }
        public string GetDisplayText(int columnIndex) { return Convert.ToString(GetValue(columnIndex)); }
        public TreeListNode FirstNode { get { return Nodes.FirstNode; } }
        public TreeListNode LastNode { get { return Nodes.LastNode; } }
        TreeListNodes Siblings { get { return ParentNode == null ? TreeList.Nodes : ParentNode.Nodes; } }
        public bool HasAsParent(TreeListNode node) { for (var parent = ParentNode; parent != null; parent = parent.ParentNode) if (parent == node) return true; return false; }
        internal void SetParent(TreeListNode parent) { ParentNode = parent; }
    }

    public class TreeListAutoFilterNode : TreeListNode
    {
        internal TreeListAutoFilterNode(TreeListNodes owner) : base(-1, owner) { }
    }

    /// <summary>The children of a node (or the top level of a tree).</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>, IList
    {
        readonly List<TreeListNode> nodes = new List<TreeListNode>();
        internal TreeListNodes(TreeList treeList, TreeListNode parentNode) { TreeList = treeList; ParentNode = parentNode; }
        public TreeList TreeList { get; private set; }
        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return nodes.Count; } }
        public TreeListNode this[int index] { get { return nodes[index]; } }
        public TreeListNode FirstNode { get { return nodes.Count > 0 ? nodes[0] : null; } }
        public TreeListNode LastNode { get { return nodes.Count > 0 ? nodes[nodes.Count - 1] : null; } }
        public int IndexOf(TreeListNode node) { return nodes.IndexOf(node); }
        public bool Contains(TreeListNode node) { return nodes.Contains(node); }
        public TreeListNode Add(object nodeData) { return TreeList.AppendNode(nodeData, ParentNode); }
        public void Remove(TreeListNode node) { TreeList.DeleteNode(node); }
        public void Clear() { foreach (var node in nodes.ToList()) TreeList.DeleteNode(node); }
        internal void AddItem(TreeListNode node) { nodes.Add(node); }
        internal void RemoveItem(TreeListNode node) { nodes.Remove(node); }
        internal void ClearItems() { nodes.Clear(); }
        public IEnumerator<TreeListNode> GetEnumerator() { return nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return nodes.GetEnumerator(); }
        object IList.this[int index] { get { return nodes[index]; } set { throw new NotSupportedException(); } }
        bool IList.IsReadOnly { get { return true; } }
        bool IList.IsFixedSize { get { return false; } }
        int IList.Add(object value) { throw new NotSupportedException(); }
        bool IList.Contains(object value) { return nodes.Contains(value as TreeListNode); }
        int IList.IndexOf(object value) { return nodes.IndexOf(value as TreeListNode); }
        void IList.Insert(int index, object value) { throw new NotSupportedException(); }
        void IList.Remove(object value) { Remove(value as TreeListNode); }
        void IList.RemoveAt(int index) { Remove(nodes[index]); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)nodes).CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return nodes; } }
    }

    /// <summary>The selected nodes of a tree.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> nodes = new List<TreeListNode>();
        readonly TreeList treeList;
        internal TreeListMultiSelection(TreeList treeList) { this.treeList = treeList; }
        public int Count { get { return nodes.Count; } }
        public TreeListNode this[int index] { get { return nodes[index]; } }
        public bool Contains(TreeListNode node) { return nodes.Contains(node); }
        public void Add(TreeListNode node) { if (node == null || nodes.Contains(node)) return; if (!treeList.OptionsSelection.MultiSelect) nodes.Clear(); nodes.Add(node); treeList.RaiseSelectionChanged(); }
        public void Add(IEnumerable<TreeListNode> items) { foreach (var node in items) Add(node); }
        public void Remove(TreeListNode node) { if (nodes.Remove(node)) treeList.RaiseSelectionChanged(); }
        public void Clear() { if (nodes.Count == 0) return; nodes.Clear(); treeList.RaiseSelectionChanged(); }
        public void Set(TreeListNode node) { nodes.Clear(); if (node != null) nodes.Add(node); treeList.RaiseSelectionChanged(); }
        public void SelectNode(TreeListNode node) { Add(node); }
        internal void SetQuiet(TreeListNode node) { Set(node); }
        public IEnumerator<TreeListNode> GetEnumerator() { return nodes.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    /// <summary>An action run on the nodes of a tree by its NodesIterator.</summary>
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);
        public virtual bool NeedsVisitChildren(TreeListNode node) { return true; }
        public virtual bool CanContinueIteration(TreeListNode node) { return true; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
    }

    public class TreeListColumn : Component
    {
        int visibleIndex = -1;
        public TreeListColumn() { OptionsColumn = new TreeListOptionsColumn(); Format = new FormatInfo(); AppearanceCell = new AppearanceObject(); AppearanceHeader = new AppearanceObject(); }
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; } }
        /// <summary>
        /// Showing a hidden column sets its VisibleIndex to 0, so it can share 0 with another
        /// column; DevExpress places it after the visible columns.
        /// </summary>
        public bool Visible { get { return visibleIndex >= 0; } set { visibleIndex = value ? Math.Max(visibleIndex, 0) : -1; } }
        public bool AllowIncrementalSearch { get; set; } = true;
        public RepositoryItem ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; private set; }
        public FormatInfo Format { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public ColumnSortOrder SortOrder { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public object Tag { get; set; }
        public TreeList TreeList { get; internal set; }
        public int AbsoluteIndex { get { return TreeList == null ? 0 : TreeList.Columns.IndexOf(this); } }
        public string GetCaption() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
        public void BestFit() { }
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        readonly TreeList treeList;
        internal TreeListColumnCollection(TreeList treeList) { this.treeList = treeList; }
        public TreeListColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }
        public TreeListColumn ColumnByFieldName(string fieldName) { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        public TreeListColumn ColumnByName(string name) { return this.FirstOrDefault(c => c.Name == name); }
        public void AddRange(TreeListColumn[] columns) { foreach (var column in columns) Add(column); }
        public new TreeListColumn Add(TreeListColumn column) { base.Add(column); return column; }
        public TreeListColumn Add() { return Add(new TreeListColumn()); }
        public TreeListColumn AddField(string fieldName) { return Add(new TreeListColumn { FieldName = fieldName }); }
        public TreeListColumn AddVisible(string fieldName) { return Add(new TreeListColumn { FieldName = fieldName, VisibleIndex = Count }); }
        protected override void InsertItem(int index, TreeListColumn item) { item.TreeList = treeList; base.InsertItem(index, item); }
    }
}

namespace DevExpress.XtraTreeList.Menu
{
    /// <summary>A context menu of a tree list.</summary>
    public class TreeListMenu : DXPopupMenu
    {
        public TreeListMenu(TreeList treeList) { TreeList = treeList; }
        public TreeList TreeList { get; private set; }
        public void Show(Point point) { Show(TreeList, point); }
    }

    public class TreeListNodeMenu : TreeListMenu
    {
        public TreeListNodeMenu(TreeList treeList) : base(treeList) { }
        public TreeListNode Node { get; set; }
    }

    public class TreeListColumnMenu : TreeListMenu
    {
        public TreeListColumnMenu(TreeList treeList) : base(treeList) { }
        public TreeListColumn Column { get; set; }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowInfo
    {
        internal RowInfo(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
        public Rectangle Bounds { get; internal set; }
    }

    public class RowsInfo
    {
        internal RowsInfo(List<RowInfo> rows) { Rows = rows; }
        public List<RowInfo> Rows { get; private set; }
    }

    /// <summary>The rows a tree shows: its visible nodes from TopVisibleNodeIndex on, as many as fit its height at 18 pixels a row.</summary>
    public class TreeListViewInfo
    {
        internal TreeListViewInfo(TreeList treeList)
        {
            var visible = treeList.VisibleNodes();
            var fit = Math.Max(1, treeList.Height / 18);
            var rows = visible.Skip(Math.Max(0, treeList.TopVisibleNodeIndex)).Take(fit).Select((n, i) => new RowInfo(n) { Bounds = new Rectangle(0, i * 18, treeList.Width, 18) }).ToList();
            RowsInfo = new RowsInfo(rows);
            VisibleRowCount = fit;
            TotalRowHeight = 18;
            var used = Math.Min(rows.Count, fit) * 18;
            EmptyArea = new Rectangle(0, used, treeList.Width, Math.Max(0, treeList.Height - used));
        }
        public RowsInfo RowsInfo { get; private set; }
        public int VisibleRowCount { get; private set; }
        public int TotalRowHeight { get; private set; }
        public Rectangle EmptyArea { get; private set; }
    }
}
