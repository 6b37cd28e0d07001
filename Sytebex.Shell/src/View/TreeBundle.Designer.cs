namespace Sytebex.Shell.View
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using Data.Model;
    using Data.BO;
    using Data.Reporting;

    using Shell.Model;
    using Shell.Model.Observable;
    using Shell.Model.Message;
    using ViewModel;
    using ViewModel.Delegation;
    using Utils;
    using View.Tools;

    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.Skins;
    using DevExpress.LookAndFeel;
    using DevExpress.XtraBars;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraReports.UI;
    using DevExpress.Utils;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Menu;
    using DevExpress.XtraTreeList.Nodes.Operations;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraCharts;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraTab;
    using DevExpress.XtraReports;
    using HtmlAgilityPack;


    public class TreeBundle : BaseView
    {
        private bool _isBusy;
        private bool _preventChangeFocus;
        private string _validationMsg;

        private DevExpress.XtraTreeList.TreeList Tree
        {
            get
            {
                return this._treeBundleList;
            }
        }

        public TreeListNode CurentNode
        {
            get { return this._treeBundleList.Selection[0]; }
        }

        public System.Windows.Forms.Control ControlToRepaintInCaseOfPopup { get; set; }
        public ProjectTreeKind ProjectTreeKind
        {
            get { return this.TreeViewModel.ProjectTreeDataManager.ProjectTreeKind; }
        }
        public ProjectTreeViewModel TreeViewModel { get; private set; }
        public ProjectListViewModel ListViewModel { get; private set; }

        public void ShowFindPanel(bool isEnabled)
        {
            this.Tree.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            this.Tree.OptionsFind.AllowFindPanel = isEnabled;
            this.Tree.OptionsFind.AlwaysVisible = isEnabled;
            this._listGridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this._listGridView.OptionsFind.AllowFindPanel = isEnabled;
            this._listGridView.OptionsFind.AlwaysVisible = isEnabled;
        }

        readonly int[] normalMeterIconIndexes = new int[] {41, 35, 40, 34, 39, 37, 38, 36, 42, 33};
        readonly int[] reverseMeterIconIndexes = new int[] {61, 55, 60, 54, 59, 57, 58, 56, 62, 53};

        private bool treeReloadNeeded = true;

        private List<ChangeStatusQueueItem> changeStatusQueue = new List<ChangeStatusQueueItem>();
        private readonly object changeStatusQueueLock = new object();

        public TreeBundle()
        {
            this.TreeViewModel = new ProjectTreeViewModel()
            {
                ProjectTreeDataManager = {ProjectTreeKind = ProjectTreeKind.ProjectTree}
            };
            this.ListViewModel = new ProjectListViewModel();

            InitializeComponent();

            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
            {
                return;
            }

            DevExpress.XtraTreeList.Columns.TreeListColumn nameCol = new DevExpress.XtraTreeList.Columns.TreeListColumn()
            {
                Caption = Sytebex.Shell.Resources.Strings.Name,
                VisibleIndex = 0
            };

            nameCol.OptionsColumn.AllowMove = false;
            nameCol.OptionsColumn.ReadOnly = true;
            nameCol.AllowIncrementalSearch = true;

            this.Tree.OptionsMenu.ShowAutoFilterRowItem = true;
            this.Tree.OptionsBehavior.EnableFiltering = true;
            this.Tree.OptionsBehavior.AllowIncrementalSearch = true;
            this.Tree.OptionsBehavior.ExpandNodesOnIncrementalSearch = true;
            this.Tree.OptionsBehavior.ImmediateEditor = true;

            this.Tree.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
            this.ShowFindPanel(false);

            this.Tree.FilterNode += new FilterNodeEventHandler(Tree_FilterNode);
            this.Tree.Columns.AddRange(new[] {nameCol});
            Tree.AfterExpand += Tree_AfterExpand;

            this.Tree.GetStateImage += new GetStateImageEventHandler(treeBundle_GetStateImage);
            Tree.MouseUp += Tree_MouseUp;
            Tree.NodeCellStyle += treeBundle_NodeCellStyle;
            TreeViewModel.ProjectTreeDataManager.PropertyChanged += ProjectTreeDataManager_PropertyChanged;
            
            Tree.BeforeDragNode += treeBundle_BeforeDragNode;
            Tree.AfterDragNode += treeBundle_AfterDragNode;
            Tree.BeforeFocusNode += treeBundle_BeforeFocusNode;

            Tree.DragDrop += treeBundle_DragDrop;
            Tree.DragOver += treeBundle_DragOver;
            Tree.KeyDown += treeBundle_KeyDown;

            this._listView.DataSource = ListViewModel.ListViewItems;

            Messages.Event.TreeNodeStateChange.Register(this, this.TreeNodeStateChangeHandler);
            Messages.Event.ProjectChanged.Register(this, this.ProjectChangedTask);
            Messages.Event.AppSettingsChanged.Register(this, this.AppSettingsChangedTask);
            Data.Messages.Event.MeterStatusChanged.Register(this, this.MeterStatusChangedHandler);
            Messages.Event.ProjectTreeChange.Register(this, this.ProjectTreeChangeTask);

            AppSettingsChangedTask(null);
        }

        void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            this.comboOnlyShow.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        }

        void ProjectTreeDataManager_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TreeModel")
            {
                this.Tree.DataSource = this.TreeViewModel.ProjectTreeDataManager.TreeModel;
                this.Tree.RefreshDataSource();
            }
        }

        void ProjectChangedTask(String projectPath)
        {
            treeReloadNeeded = true;
            RefreshDataInTree();
            RefreshDatainListView();
        }

        bool RefreshDataInTree()
        {
            if (Application.DataReader == null)
            {
                return false;
            }

            if (treeReloadNeeded == false)
            {
                return false;
            }

            IList<ProjectTreeItem> projectItemTree;

            if (ProjectTreeKind == ProjectTreeKind.ReportsTree)
            {
                projectItemTree = Application.DataReader.GetReportTree();
            }
            else
            {
                projectItemTree = Application.DataReader.GetFullProjectTree();
            }
            TreeItemWrapper root = TreeItemWrapper.CreateRootInstance();

            root.Children = new System.Collections.ObjectModel.ObservableCollection<TreeItemWrapper>();

            TreeItemWrapper curItem = null;

            foreach (ProjectTreeItem item in projectItemTree)
            {
                switch (ProjectTreeKind)
                {
                    case Shell.ViewModel.Delegation.ProjectTreeKind.WeatherItems:
                        curItem = TreeViewModel.ProjectTreeDataManager.MakeWeatherTreeItemsFrom(item, curItem);
                        break;
                    case Shell.ViewModel.Delegation.ProjectTreeKind.VariableDefinitionItems:
                        curItem = TreeViewModel.ProjectTreeDataManager.MakeVariableDefinitionTreeItemsFrom(item, curItem);
                        break;
                    case Shell.ViewModel.Delegation.ProjectTreeKind.ProjectTree:
                    case Shell.ViewModel.Delegation.ProjectTreeKind.ReportsTree:
                        curItem = TreeViewModel.ProjectTreeDataManager.MakeTreeItemWrapperFrom(item, root);
                        break;
                    case Shell.ViewModel.Delegation.ProjectTreeKind.Rates:
                        curItem = TreeViewModel.ProjectTreeDataManager.MakeRateGroupsTreeItemsFrom(item, curItem);
                        break;
                }
                if (curItem != null)
                {
                    curItem.IsExpanded = true;
                    root.Children.Add(curItem);
                }
            }

            if (curItem == null)
            {
                TreeViewModel.ProjectTreeDataManager.TreeModel = root;
                Tree.DataSource = root;
                Tree.RefreshDataSource();
                return true;
            }

            TreeViewModel.ProjectTreeDataManager.TreeModel = root;
            Tree.DataSource = root;

            Tree.RefreshDataSource();
            System.Windows.Forms.Application.DoEvents();

            treeReloadNeeded = (ProjectTreeKind != ProjectTreeKind.ProjectTree);
            
            return true;
        }

        private void NodeExpandedVewModelSync(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            var viewModelNode = Tree.GetDataRecordByNode(node) as TreeItemWrapper;

            if (viewModelNode != null)
            {
                viewModelNode.InternalSyncIsExpanded(node.Expanded);
            }

            if (node.HasChildren)
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode childNode in node.Nodes)
                {
                    this.NodeExpandedVewModelSync(childNode);
                }
            }
        }

        public void FocusFirstNode()
        {
            if (Tree.Nodes != null && Tree.Nodes.Count > 0)
            {
                Tree.FocusedNode = Tree.Nodes[0];
            }
        }

        private void Tree_FilterNode(object sender, DevExpress.XtraTreeList.FilterNodeEventArgs e)
        {
            e.Node.ExpandAll();
            this.NodeExpandedVewModelSync(e.Node);
        }

        private void Tree_AfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            var tree = (TreeList)sender;
            var expandedNode = e.Node;

            int rowCount = tree.ViewInfo.RowsInfo.Rows.Count;
            int nodeRows = GetExpandedChildNodeCount(expandedNode) + 1;

            int visibleIndex = GetNodeVisibleIndex(tree, expandedNode);
            int maxVisibleNodes = rowCount - visibleIndex - 1;

            // If there are some invisible nodes, we should scroll the tree to make them visible
            if (nodeRows > maxVisibleNodes)
            {
                int topVisibleIndex = nodeRows - maxVisibleNodes;

                // We should also to make sure the target node is still visible
                if (topVisibleIndex > visibleIndex)
                {
                    topVisibleIndex = visibleIndex;
                }
                // And don't assign a negative value to the top index
                if (topVisibleIndex < 0)
                {
                    return;
                }

                var newTopNode = ((DevExpress.XtraTreeList.ViewInfo.RowInfo)tree.ViewInfo.RowsInfo.Rows[topVisibleIndex]).Node;
                tree.TopVisibleNodeIndex = tree.GetVisibleIndexByNode(newTopNode);
            }
        }

        private static int GetExpandedChildNodeCount(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            int nodeCount = 0;
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in node.Nodes)
            {
                nodeCount++;
                if (child.Expanded)
                {
                    nodeCount += GetExpandedChildNodeCount(child);
                }
            }
            return nodeCount;
        }

        // Gets the visible index of a node in the TreeList by its rows collection
        private static int GetNodeVisibleIndex(DevExpress.XtraTreeList.TreeList tree, DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            for (int i = 0; i < tree.ViewInfo.RowsInfo.Rows.Count; i++)
            {
                if (((DevExpress.XtraTreeList.ViewInfo.RowInfo)tree.ViewInfo.RowsInfo.Rows[i]).Node == node)
                {
                    return i;
                }
            }
            return -1;
        }



        void treeBundle_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            if (_preventChangeFocus)
            {
                e.CanFocus = false;
                return;
            }

            bool isNotBusy = System.Windows.Forms.Application.UseWaitCursor;

            try
            {
                if (e.Node is TreeListAutoFilterNode)
                {
                    e.CanFocus = true;
                    return;
                }

                System.Windows.Forms.Application.UseWaitCursor = true;

                var node = Tree.GetDataRecordByNode(e.Node) as TreeItemWrapper;

                if (node != null)
                {
                    var msg1 = new SetStatusBarTextMessage();
                    msg1.StatusText = "Loading " + node.ItemType.Name + " " + node.Name + "...";
                    Messages.Request.SetStatusBarText.Send(msg1);
                    System.Windows.Forms.Application.DoEvents();
                    e.CanFocus = TryToChangeEditorToBeActive(node, false);
                }
                else
                {
                    e.CanFocus = false;
                }
            }
            finally
            {
                if (e.OldNode != null && e.OldNode != e.Node)
                {
                    var oldNode = Tree.GetDataRecordByNode(e.OldNode) as TreeItemWrapper;
                    if (oldNode != null)
                    {
                        oldNode.IsSelected = !e.CanFocus;
                    }

                    if(!e.CanFocus)
                    {
                        var node = Tree.GetDataRecordByNode(e.Node) as TreeItemWrapper;
                        if (node != null)
                        {
                            node.IsSelected = false;
                        }
                    }
                }

                System.Windows.Forms.Application.UseWaitCursor = isNotBusy;
            }
        }

        private bool TryToChangeEditorToBeActive(TreeItemWrapper node, bool isOnlyValidateMode)
        {
            return TryToChangeEditorToBeActive(node, isOnlyValidateMode, false);
        }

        private bool TryToChangeEditorToBeActive(TreeItemWrapper node, bool isOnlyValidateMode, bool forceIgnoreOfValidationDialog)
        {
            this.ProcessStatusChangeQueue();
            Messages.Event.DataRequest.Send(Messages.Event.DataRequest.DataRequestKind.Started);

            EditorChangeMessage msg = null;
            try
            {
                if (isOnlyValidateMode)
                {
                    msg = new EditorChangeMessage();
                    Messages.Validation.BeforeEditorChange.Send(msg);
                }
                else
                {
                    if (node != null)
                    {
                        node.IsSelected = true;
                    }
                    msg = EditorChangeMessage.CreateFromTreeItemWrapper(node);
                    Messages.Request.EditorChange.Send(msg);
                }

                if (msg.CallbackIsAllowed)
                {
                    _validationMsg = null;
                    return true;
                }

                _validationMsg = msg.CallbackReasonWhyNot;

            }
            finally
            {
                Messages.Event.DataRequest.Send(Messages.Event.DataRequest.DataRequestKind.Completed);
            }


            if (!forceIgnoreOfValidationDialog)
            {
                this.ShowMessageAboutValidationFailed(msg);
            }

            return false;
        }

        private void ShowMessageAboutValidationFailed(EditorChangeMessage msg)
        {
            if (!msg.IsDiaogWasAlreadyShown)
            {
                if (msg.Severity.HasValue)
                {
                    if (msg.Severity.Value == EditorValidationSeverity.Critical)
                    {
                        XtraMessageBox.Show(_validationMsg, "Error", System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                    if (msg.Severity.Value == EditorValidationSeverity.Warning)
                    {
                        XtraMessageBox.Show(_validationMsg, "Warning", System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                }
                else
                {
                    XtraMessageBox.Show(_validationMsg, "Error", System.Windows.Forms.MessageBoxButtons.OK);
                }
            }
        }

        void treeBundle_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.Selected)
            {
                e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
            }
            if(Application.Context.GlobalState.CutOrCopiedProjectItem == Tree.GetDataRecordByNode(e.Node))
            {
                if (Application.Context.GlobalState.ClipboardMode == ClipboardMode.Cut)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Blue;
                }
                else if (Application.Context.GlobalState.ClipboardMode == ClipboardMode.Copy)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Green;
                }
            }
        }


        void treeBundle_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            if (e.Node is TreeListAutoFilterNode)
            {
                return;
            }

            var node = Tree.GetDataRecordByNode(e.Node) as TreeItemWrapper;

            if (node.ItemType == typeof(Project))
            {
                e.NodeImageIndex = 0;
            }
            else if (node.ItemType == typeof(Site))
            {
                e.NodeImageIndex = 1;
            }
            else if (node.ItemType == typeof(Area))
            {
                e.NodeImageIndex = 2;
            }
            else if (node.ItemType == typeof(Meter))
            {
                bool isReverse = node.Tag != null && node.Tag is bool && ((bool)node.Tag);

                if (TreeViewModel != null && TreeViewModel.ProjectTreeDataManager != null && TreeViewModel.ProjectTreeDataManager.StatusManager != null)
                {
                    var status = TreeViewModel.ProjectTreeDataManager.StatusManager.GetStatus(node.ItemId, node.ItemType);
                    e.NodeImageIndex = this.GetImageIndexByMeterStatus(status, isReverse);
                }
                else
                {
                    e.NodeImageIndex = isReverse ? 43 : 33;
                }
            }
            else if (node.ItemType == typeof(Weather))
            {
                e.NodeImageIndex = node.Tag != null && node.Tag is bool && ((bool)node.Tag) ? 24 : 5;
            }
            else if (node.ItemType == typeof(Variable))
            {
                e.NodeImageIndex = 6;
            }
            else if (node.ItemType == typeof(ReportFolder))
            {
                e.NodeImageIndex = 12;
            }
            else if (node.ItemType == typeof(ReportDefinition))
            {
                e.NodeImageIndex = 8;
            }
            else if (node.ItemType == typeof(VariableDefinition))
            {
                e.NodeImageIndex = 6;
            }
            else if (node.ItemType == typeof(Modification))
            {
                e.NodeImageIndex = 13;
            }
            else if (node.ItemType == typeof(Measure))
            {
                e.NodeImageIndex = 14;
            }
            else if (node.ItemType == typeof(RateGroup))
            {
                e.NodeImageIndex = 25;
            }
            else if (node.ItemType == typeof(Rate))
            {
                e.NodeImageIndex = 26;
            }
            else if (node.ItemType == typeof(RateConsumptionItem))
            {
                e.NodeImageIndex = 27;
            }
            else if (node.ItemType == typeof(RateDemandItem))
            {
                e.NodeImageIndex = 28;
            }
            else if (node.ItemType == typeof(RateMaxMinMonthlyItem))
            {
                e.NodeImageIndex = 29;
            }
            else if (node.ItemType == typeof(RatePowerFactorItem))
            {
                e.NodeImageIndex = 30;
            }
            else if (node.ItemType == typeof(VariableCharge))
            {
                e.NodeImageIndex = 31;
            }
            else if (node.ItemType == typeof(ReportSettings))
            {
                e.NodeImageIndex = 32;
            }
        }

        private int GetImageIndexByMeterStatus(Status status, bool isReverse)
        {
            // index == 9 - unknown status
            int index = Shell.Utils.CacheManager.ProjectSettings.TreeViewDisplayGraphicMarks ? (int)status : 9;

            if (isReverse)
            {
                return reverseMeterIconIndexes[index];
            }
            return normalMeterIconIndexes[index];
        }

        public void SetViewMode(ProjectTreeKind viewMode)
        {
            if (ProjectTreeKind == viewMode)
            {
                return;
            }

            if (this._isBusy)
            {
                return;
            }
            this._isBusy = true;

            bool isNotBusy = System.Windows.Forms.Application.UseWaitCursor;
            System.Windows.Forms.Application.UseWaitCursor = true;

            try
            {
                ProjectTreeKind oldViewMode = ProjectTreeKind;
                this.TreeViewModel.ProjectTreeDataManager.ProjectTreeKind = viewMode;

                _panelListView.Visible = viewMode == ProjectTreeKind.ListView;
                // Make sure these operations are done. rbViewListView depends on a reset of comboOnlyShow.
                System.Windows.Forms.Application.DoEvents();

                switch (viewMode)
                {
                    case ProjectTreeKind.ProjectTree:
                    case ProjectTreeKind.WeatherItems:
                    case ProjectTreeKind.ReportsTree:
                    case ProjectTreeKind.VariableDefinitionItems:
                    case ProjectTreeKind.Rates:
                        if (viewMode != ProjectTreeKind.ProjectTree)
                        {
                            treeReloadNeeded = true;
                        }
                        // check for Refresh
                        var foundTreeNode = RefreshDataInTree();
                        if (oldViewMode == ProjectTreeKind.ListView && viewMode == ProjectTreeKind.ProjectTree)
                        {
                            ListViewSelectionToTree(foundTreeNode);
                        }
                        else
                        {
                            Tree.Refresh();
                            this.UpdateSelected();
                        }
                        break;
                    case ProjectTreeKind.ListView:
                        RefreshDatainListView();
                        break;
                }
            }
            finally
            {
                this._isBusy = false;
                System.Windows.Forms.Application.UseWaitCursor = isNotBusy;
            }
        }

        public void RefreshDatainListView()
        {
            int opIndex = comboOnlyShow.SelectedIndex;
            if (Tree.Selection.Count > 0)
            {
                TreeListNode node = Tree.Selection[0];
                TreeItemWrapper treeNode = Tree.GetDataRecordByNode(node) as TreeItemWrapper;

                if (treeNode != null)
                {
                    if (treeNode.ItemType == typeof(Site))
                    {
                        comboOnlyShow.SelectedIndex = (int)ListViewIndex.Sites;
                    }
                    else if (treeNode.ItemType == typeof(Area))
                    {
                        comboOnlyShow.SelectedIndex = (int)ListViewIndex.Areas;
                    }
                    else if (treeNode.ItemType == typeof(Meter))
                    {
                        comboOnlyShow.SelectedIndex = (int)ListViewIndex.Meters;
                    }
                    else if (treeNode.ItemType == typeof(Modification))
                    {
                        comboOnlyShow.SelectedIndex = (int)ListViewIndex.Mods;
                    }
                    else if (treeNode.ItemType == typeof(Measure))
                    {
                        comboOnlyShow.SelectedIndex = (int)ListViewIndex.Meas;
                    }
                    else if (treeNode.ItemType == typeof(Variable))
                    {
                        comboOnlyShow.SelectedIndex = (int)ListViewIndex.Variables;
                    }
                    else if (treeNode.ItemType == typeof(Weather))
                    {
                        comboOnlyShow.SelectedIndex = (int)ListViewIndex.Weather;
                    }
                    else if (treeNode.ItemType == typeof(Project))
                    {
                        comboOnlyShow.SelectedIndex = (int)ListViewIndex.Meters;
                    }
                    else
                    {
                        comboOnlyShow.SelectedIndex = (int)ListViewIndex.Undefined;
                    }

                    if (comboOnlyShow.SelectedIndex == opIndex)
                    {
                        comboOnlyShow_SelectedIndexChanged(null, null);
                    }

                    if (opIndex > (int)ListViewIndex.Undefined && this._listGridView.RowCount > 0)
                    {
                        int visibleIndex;

                        if (treeNode.ItemType != typeof(Project))
                        {
                            visibleIndex = this._listGridView.LocateByValue("Id", treeNode.ItemId);
                        }
                        else
                        {
                            visibleIndex = 0;
                        }

                        if (visibleIndex != int.MinValue)
                        {
                            this._listGridView.FocusedRowHandle = visibleIndex;
                        }
                    }
                }
                else
                {
                    comboOnlyShow.SelectedIndex = (int)ListViewIndex.Undefined;
                }

            }
            else
            {
                comboOnlyShow.SelectedIndex = (int)ListViewIndex.Undefined;
            }
        }

        void SaveNodesExpandedState(TreeListNodes sourceNodes, IDictionary<object, bool> nodesDic)
        {
            foreach (TreeListNode node in sourceNodes)
            {
                TreeItemWrapper item = Tree.GetDataRecordByNode(node) as TreeItemWrapper;
                string nodeKey = item.Parent != null ? item.ItemType.Name + item.Parent.Name + item.Parent.ItemId.ToString() + item.Name + item.ItemId.ToString() : item.ItemType.Name + item.Name + item.ItemId.ToString();
                nodesDic.Add(nodeKey, node.Expanded);
                if (node.HasChildren)
                {
                    SaveNodesExpandedState(node.Nodes, nodesDic);
                }
            }
        }

        void RestoreNodesExpandedState(TreeListNodes sourceNodes, IDictionary<object, bool> nodesDic)
        {
            foreach (TreeListNode node in sourceNodes)
            {
                TreeItemWrapper item = Tree.GetDataRecordByNode(node) as TreeItemWrapper;
                string nodeKey = item.Parent != null ? item.ItemType.Name + item.Parent.Name + item.Parent.ItemId.ToString() + item.Name + item.ItemId.ToString() : item.ItemType.Name + item.Name + item.ItemId.ToString();
                bool expanded = true;

                nodesDic.TryGetValue(nodeKey, out expanded);
                node.Expanded = expanded;

                if (node.HasChildren)
                {
                    RestoreNodesExpandedState(node.Nodes, nodesDic);
                }
            }
        }

        private void TreeNodeStateChangeHandler(TreeNodeStateChangeMessage msg)
        {
            if (msg.ViewModel != null && this.TreeViewModel != msg.ViewModel)
            {
                return;
            }

            this.ProcessStatusChangeQueue();

            switch (msg.Mode)
            {
                case ChangeMode.ExpandedCollapsed:
                    {
                        var treeOperation = new TreeListOperationOnProvidedNode(msg.Node, this.ExpandCollapseTreeNode);
                        Tree.NodesIterator.DoOperation(treeOperation);
                        break;
                    }
                case ChangeMode.NameChanged:
                    {
                        var treeOperation = new TreeListOperationOnProvidedNode(msg.Node, this.RefreshTreeNode);
                        Tree.NodesIterator.DoOperation(treeOperation);
                        this.Filter();
                        this.ValidateFocusedNode(true);
                        break;
                    }
                case ChangeMode.NodeAddedDeleted:
                    {
                        Tree.BeginUpdate();
                        var topNodeIndex = Tree.TopVisibleNodeIndex;
                        try
                        {
                            IDictionary<object, bool> nodesExpandedState = new Dictionary<object, bool>();
                            //save expanded state
                            SaveNodesExpandedState(Tree.Nodes, nodesExpandedState);
                            _preventChangeFocus = true;
                            Tree.RefreshDataSource();
                            _preventChangeFocus = false;
                            //restore expanded state
                            RestoreNodesExpandedState(Tree.Nodes, nodesExpandedState);
                        }
                        finally
                        {
                            Tree.TopVisibleNodeIndex = topNodeIndex;
                            Tree.EndUpdate();
                        }
                        this.Filter();
                        this.ValidateFocusedNode(false);
                        break;
                    }
                case ChangeMode.Selected:
                    {
                        Tree.Selection.Clear();
                        var treeOperation = new TreeListOperationOnProvidedNode(msg.Node, this.FocusTreeNode);
                        Tree.NodesIterator.DoOperation(treeOperation);

                        var treeNode = Tree.FindNode(n => (Tree.GetDataRecordByNode(n) as TreeItemWrapper).ItemId == msg.Node?.ItemId 
                                            && (Tree.GetDataRecordByNode(n) as TreeItemWrapper).ItemType == msg.Node?.ItemType);

                        if (treeNode != null)
                        {
                            Tree.SelectNode(treeNode);
                        }

                        break;
                    }
                case ChangeMode.BeginUpdate:
                    Tree.BeginUpdate();
                    System.Windows.Forms.Application.UseWaitCursor = true;
                    break;
                case ChangeMode.EndUpdate:
                    System.Windows.Forms.Application.UseWaitCursor = false;
                    Tree.EndUpdate();
                    break;
                case ChangeMode.StateChanged:
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new System.Windows.Forms.MethodInvoker(Tree.Refresh));
                    }
                    else
                    {
                        Tree.Refresh();
                    }
                    break;
                case ChangeMode.OrderChanged:
                    {
                        var treeOperation = new TreeListOperationOnProvidedNode(msg.Node, this.FocusTreeNode);
                        Tree.NodesIterator.DoOperation(treeOperation);
                        this.UpdateSelected();
                        break;
                    }
            }
        }

        private void ProcessStatusChangeQueue()
        {
            if (this.TreeViewModel == null || this.TreeViewModel.ProjectTreeDataManager == null
                || this.TreeViewModel.ProjectTreeDataManager.StatusManager == null)
            {
                return;
            }

            for (int i = 5; this.changeStatusQueue.Count > 0 && i > 0; i--)
            {
                if(!this.ProcessOneStatusChange())
                {
                    break;
                }
            }
        }

        private bool ProcessOneStatusChange()
        {
            bool found = false;

            lock (this.changeStatusQueueLock)
            for (int i = 0; i < this.changeStatusQueue.Count; i++)
            {
                var queueItem = this.changeStatusQueue[i];

                if (queueItem.Status.HasValue)
                {
                    TreeListNode treeNode = null;
                    TreeItemWrapper node = null;
                    treeNode = Tree.FindNode(n => (Tree.GetDataRecordByNode(n) as TreeItemWrapper).ItemId == queueItem.MeterId 
                                        && (Tree.GetDataRecordByNode(n) as TreeItemWrapper).ItemType == typeof(Meter));

                    if (treeNode != null)
                    {
                        node = Tree.GetDataRecordByNode(treeNode) as TreeItemWrapper;
                    }

                    if (node != null)
                    {
                        var status = TreeViewModel.ProjectTreeDataManager.StatusManager.GetStatus(node.ItemId, node.ItemType, queueItem.Status.Value, null, true, true);
                        bool isReverse = node.Tag != null && node.Tag is bool && ((bool)node.Tag);
                        int newImageIndex = this.GetImageIndexByMeterStatus(status, isReverse);
                        if(treeNode.ImageIndex > 0  && newImageIndex != treeNode.ImageIndex)
                        {
                            Application.Context.ProjectInfo.IsDirty = true;
                        }
                        
                        treeNode.ImageIndex = newImageIndex;
                    }

                    this.changeStatusQueue.Remove(queueItem);
                    found = true;
                    break;
                }
            }
            return found;
        }

        private void MeterStatusChangedHandler(Data.Message.MeterStatusChangedMessage msg)
        {
            lock (this.changeStatusQueueLock)
            {
                var queueItem = this.changeStatusQueue.Where(x => x.MeterId == msg.MeterId).LastOrDefault();
                if (queueItem != null)
                {
                    queueItem.Status = msg.Status;
                }
                else
                {
                    this.changeStatusQueue.Add(new ChangeStatusQueueItem() { MeterId = msg.MeterId, Status = msg.Status});
                }
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(ProcessStatusChangeQueue));
            }
            else
            {
                ProcessStatusChangeQueue();
            }
        }

        public void MeterReverseChanged(long meterId, bool isReverse)
        {
            TreeListNode treeNode = null;
            TreeItemWrapper node = null;
            treeNode = Tree.FindNode(n => (Tree.GetDataRecordByNode(n) as TreeItemWrapper).ItemId == meterId 
                                        && (Tree.GetDataRecordByNode(n) as TreeItemWrapper).ItemType == typeof(Meter));

            if (treeNode != null)
            {
                node = Tree.GetDataRecordByNode(treeNode) as TreeItemWrapper;
            }

            if (node != null)
            {
                var status = TreeViewModel.ProjectTreeDataManager.StatusManager.GetStatus(node.ItemId, node.ItemType);
                node.Tag = isReverse;
                int newImageIndex = this.GetImageIndexByMeterStatus(status, isReverse);
                if(treeNode.ImageIndex > 0 && newImageIndex != treeNode.ImageIndex)
                {
                    Application.Context.ProjectInfo.IsDirty = true;
                }

                treeNode.ImageIndex = newImageIndex;
            }
        }

        private void ValidateFocusedNode(bool setVisible)
        {
            if (Tree.FocusedNode == null)
            {
                Messages.Request.EditorChange.Send(new EditorChangeMessage() { EntityType = null });
            }
            else if (!Tree.FocusedNode.Visible)
            {
                if (setVisible)
                {
                    Tree.FocusedNode.Visible = true;
                }
                else
                {
                    Messages.Request.EditorChange.Send(new EditorChangeMessage() { EntityType = null });
                }
            }
        }

        private void Filter()
        {
            if (this.Tree.ActiveFilterString != "")
            {
                this.Tree.FilterNodes();
            }
        }

        private void ExpandCollapseTreeNode(TreeItemWrapper viewModelNode, TreeListNode uiNode)
        {
            uiNode.Expanded = viewModelNode.IsExpanded;
        }

        private void RefreshTreeNode(TreeItemWrapper viewModelNode, TreeListNode uiNode)
        {
            uiNode.SetValue(0, viewModelNode.Name);
        }

        private void FocusTreeNode(TreeItemWrapper viewModelNode, TreeListNode uiNode)
        {
            Tree.BeginUpdate();
            var topNodeIndex = Tree.TopVisibleNodeIndex;

            if (!uiNode.Visible)
            {
                uiNode.Visible = true;
            }
            Tree.FocusedNode = uiNode;
            Tree.TopVisibleNodeIndex = topNodeIndex;
            int visibleIndex = Tree.GetVisibleIndexByNode(uiNode);
            int visibleCount = Math.Min(Tree.VisibleNodesCount, Tree.ViewInfo.VisibleRowCount);
            
            int emptyRowsCount = Tree.ViewInfo.EmptyArea.Height / Tree.ViewInfo.TotalRowHeight;
            
            if (visibleCount < emptyRowsCount)
            {
                Tree.TopVisibleNodeIndex = 0;
            }
            else if (visibleIndex < topNodeIndex)
            {
                Tree.TopVisibleNodeIndex = visibleIndex;
            }
            else if (visibleIndex > topNodeIndex + visibleCount - 1)
            {
                Tree.TopVisibleNodeIndex = visibleIndex - visibleCount + 1;
            }
            Tree.EndUpdate();
        }

        public void UpdateSelected()
        {
            if (Tree.Selection.Count > 0)
            {
                TreeListNode node = Tree.Selection[0];
                TreeItemWrapper treeNode = Tree.GetDataRecordByNode(node) as TreeItemWrapper;

                TryToChangeEditorToBeActive(treeNode, false);
            }
        }

        void treeBundle_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Left || e.KeyCode == System.Windows.Forms.Keys.NumPad4)
            {
                var node = Tree.FocusedNode;
                if (node == null)
                {
                    return;
                }

                if (node.Expanded)
                {
                    node.Expanded = false;
                }
                else
                {
                    Tree.FocusedNode = node.ParentNode;
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Right || e.KeyCode == System.Windows.Forms.Keys.NumPad6)
            {
                var node = Tree.FocusedNode;
                if (node == null)
                {
                    return;
                }

                if (node.Expanded)
                {
                    if (node.HasChildren)
                    {
                        Tree.FocusedNode = node.Nodes[0];
                    }
                }
                else
                {
                    node.Expanded = true;
                }
            }

            if (!e.Control && e.KeyCode != System.Windows.Forms.Keys.Delete)
            {
                return;
            }

            var currentNode = Tree.GetDataRecordByNode(Tree.FocusedNode) as TreeItemWrapper;
            var menu = new TreeListContextMenu(Tree, new[] {ControlToRepaintInCaseOfPopup, Tree}, TreeViewModel, currentNode);

            if (e.KeyCode == System.Windows.Forms.Keys.X)
            {
                menu.OnCutClicked(null, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.C)
            {
                menu.OnCopyClicked(null, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.V)
            {
                menu.OnPasteClicked(null, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Delete && !e.Control)
            {
                menu.OnDeleteClicked(null, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.A && e.Control)
            {
                Tree.SelectAll();
                TreeListNode root = Tree.Nodes.Count > 0 ? Tree.Nodes[0] : null;
                Tree.Selection.Remove(root);
            }
            else if (e.KeyCode != System.Windows.Forms.Keys.ControlKey || e.Modifiers != System.Windows.Forms.Keys.Control)
            {
                if (Tree.Selection.Count > 1)
                {
                    Tree.Selection.Clear();
                }
            }

            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        void Tree_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right && ModifierKeys == System.Windows.Forms.Keys.None)
            {
                if (Tree.State == TreeListState.RegularSelection || Tree.State == TreeListState.RowResizing)
                {
                    var hitInfo = this.Tree.CalcHitInfo(e.Location);
                    if (hitInfo.HitInfoType == HitInfoType.Empty)
                    {
                        if (!this.TryToChangeEditorToBeActive(null, true))
                        {
                            return;
                        }

                        TreeListNodeMenu treeMenu = new TreeListNodeMenu(Tree);
                        var menu = new TreeListContextMenu(Tree, new[] {ControlToRepaintInCaseOfPopup, Tree}, TreeViewModel, null);

                        menu.CreatelMenuItems(treeMenu);
                        treeMenu.Show(e.Location);
                    }
                    else if (hitInfo.HitInfoType == HitInfoType.Cell || hitInfo.HitInfoType == HitInfoType.SelectImage)
                    {
                        TreeListNodeMenu treeMenu = new TreeListNodeMenu(Tree);
                        TreeItemWrapper currentNode = Tree.GetDataRecordByNode(hitInfo.Node) as TreeItemWrapper;

                        bool isDisable = false;
                        if (Tree.FocusedNode == hitInfo.Node)
                        {
                            if (!this.TryToChangeEditorToBeActive(null, true, true))
                            {
                                isDisable = true;
                            }
                        }
                        else
                        {
                            Tree.FocusedNode = hitInfo.Node;
                        }

                        if (Tree.FocusedNode != hitInfo.Node)
                        {
                            return;
                        }

                        if (Application.Context.GlobalState.CurrentProjectItem != currentNode)
                        {
                            Application.Context.GlobalState.CurrentProjectItem = currentNode;
                        }

                        var menu = new TreeListContextMenu(Tree, new[] {ControlToRepaintInCaseOfPopup, Tree}, TreeViewModel, currentNode);
                        menu.IsDisableTreeSubTree = isDisable;
                        menu.CreatelMenuItems(treeMenu);
                        treeMenu.Show(e.Location);
                    }
                }
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Left && ModifierKeys == System.Windows.Forms.Keys.None)
            {
                if (Tree.Selection.Count > 1)
                {
                    Tree.Selection.Clear();
                }
            }
        }

        void treeBundle_AfterDragNode(object sender, AfterDragNodeEventArgs e)
        {
            Application.Context.GlobalState.CutOrCopiedProjectItem = null;

            _treeBundleList.ExpandAll();

            if (this.sourceTreeNode != null)
            {
                this.sourceTreeNode.ParentNode.ExpandAll();
                this.sourceTreeNode.Selected = true;
            }
        }

        void treeBundle_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            e.CanDrag = e.Node != null && e.Node.Level > 0; // first level nodes should not be dragable

            var node = Tree.GetDataRecordByNode(e.Node) as TreeItemWrapper;

            if (ProjectTreeKind == ProjectTreeKind.ReportsTree)
            {
                e.CanDrag = e.CanDrag && node.ItemType == typeof(ReportDefinition) && node.ItemId < 1000 && node.Parent.ItemId < 100;
            }
            else
            {
                e.CanDrag = e.CanDrag && (node.ItemType != typeof(Weather) || ProjectTreeKind == ProjectTreeKind.WeatherItems);
            }

            if (e.CanDrag)
            {
                this.sourceTreeNode = e.Node;
                this.draggedItem = node;
                Application.Context.GlobalState.CutOrCopiedProjectItem = this.draggedItem;
                Application.Context.GlobalState.ClipboardMode = ClipboardMode.Copy;
            }
        }

        private TreeItemWrapper draggedItem;
        private TreeItemWrapper destDragItem;
        private TreeListNode destTreeNode;
        private TreeListNode sourceTreeNode;

        void treeBundle_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                if (e.Effect == System.Windows.Forms.DragDropEffects.None)
                {
                    return;
                }

                if (ProjectTreeKind == ProjectTreeKind.ReportsTree && this.CanDropNode(draggedItem, destDragItem))
                {
                    // deal with report drag drop in report tree
                    OCMainForm mainForm = Application.WinFormsContainer.MainForm as OCMainForm;
                    mainForm.reportHolderView1.AddReportToGroup(draggedItem.ItemId, destDragItem.ItemId, -1, "");
                }
                else
                {
                    Application.Context.GlobalState.ClipboardMode = (e.Effect == System.Windows.Forms.DragDropEffects.Move)? ClipboardMode.Cut : ClipboardMode.Copy;
                    e.Effect = System.Windows.Forms.DragDropEffects.None;
                    Tree.Selection.Clear();
                    destDragItem.TreeViewModel = this.TreeViewModel;
                    destDragItem.IsSelected = true;
                    Application.Context.GlobalState.CurrentProjectItem = destDragItem;

                    TreeListContextMenu menu = new TreeListContextMenu(Tree, new[] {ControlToRepaintInCaseOfPopup, Tree}, TreeViewModel, destDragItem);
                    menu.OnPasteClicked(null, null);
                }
            }
            finally
            {
                draggedItem = null;
                destDragItem = null;
            }
        }

        void treeBundle_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            TreeListHitInfo hitInfo = this.Tree.CalcHitInfo(this.Tree.PointToClient(new System.Drawing.Point(e.X, e.Y)));
            var dragItem = this.GetDragTreeItem(e.Data);

            destTreeNode = hitInfo.Node;
            destDragItem = this.Tree.GetDataRecordByNode(destTreeNode) as TreeItemWrapper;

            // Move a report from other groups to report holder node (row id = 999999)
            if(ProjectTreeKind == ProjectTreeKind.ReportsTree && destDragItem != null
                && destDragItem.ItemType == typeof(ReportDefinition) && destDragItem.Parent.ItemId > 1000 && destDragItem.Parent.Parent != null && destDragItem.Parent.Parent.ItemId == 100)
            {
                // Set the destination node to its parent group that contains this report
                destDragItem = destDragItem.Parent;
                destTreeNode = this.destTreeNode.ParentNode;
            }

            if (dragItem == null || destTreeNode == null || !this.CanDropNode(dragItem, destDragItem))
            {
                e.Effect = System.Windows.Forms.DragDropEffects.None;
                return;
            }

            if (ProjectTreeKind == ProjectTreeKind.ReportsTree)
            {
                e.Effect = System.Windows.Forms.DragDropEffects.Copy;
            }

            return;
        }

        private bool CanDropNode(TreeItemWrapper dragItem, TreeItemWrapper destItem)
        {
            bool result = dragItem != null && destItem != null;

            if (ProjectTreeKind == ProjectTreeKind.ReportsTree)
            {
                result = result
                        && dragItem.ItemType == typeof(ReportDefinition) && dragItem.ItemId < 1000 && dragItem.Parent.ItemId < 100
                        && destItem.ItemType == typeof(ReportFolder) && destItem.ItemId > 1000 && destItem.ItemId != 999999 && destItem.Parent != null && destItem.Parent.ItemId == 100; //report holder exception
                return result;
            }

            result = result && SmallUtils.IsGivenItemIsDirectParentTo(destItem.ItemType, dragItem.ItemType);
            return result;
        }

        private TreeItemWrapper GetDragTreeItem(System.Windows.Forms.IDataObject data)
        {
            TreeItemWrapper dragItem = null;
            TreeListNode dragNode = data.GetData(typeof(TreeListNode)) as TreeListNode;

            if (dragNode != null)
            {
                dragItem = Tree.GetDataRecordByNode(dragNode) as TreeItemWrapper;
            }

            return dragItem;
        }

        private void comboOnlyShow_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isAccountVisible = _accountColumn.Visible;
            switch ((ListViewIndex)comboOnlyShow.SelectedIndex)
            {
                case ListViewIndex.Undefined:
                    ListViewModel.ClearList();
                    _accountColumn.Visible = false;
                    break;
                case ListViewIndex.Sites:
                    ListViewModel.GetList(typeof(Site));
                    _accountColumn.Visible = false;
                    break;
                case ListViewIndex.Areas:
                    ListViewModel.GetList(typeof(Area));
                    _accountColumn.Visible = false;
                    break;
                case ListViewIndex.Meters:
                    ListViewModel.GetList(typeof(Meter));
                    _accountColumn.Visible = true;
                    break;
                case ListViewIndex.Mods:
                    ListViewModel.GetList(typeof(Modification));
                    _accountColumn.Visible = false;
                    break;
                case ListViewIndex.Meas:
                    ListViewModel.GetList(typeof(Measure));
                    _accountColumn.Visible = false;
                    break;
                case ListViewIndex.Variables:
                    ListViewModel.GetList(typeof(Variable));
                    _accountColumn.Visible = false;
                    break;
                case ListViewIndex.Weather:
                    ListViewModel.GetList(typeof(Weather));
                    _accountColumn.Visible = false;
                    break;
            }

            if (isAccountVisible == false & _accountColumn.Visible == true)
            {
                this.Width = this.Width + 50; // adjust for the account column width
            }
            else if (isAccountVisible == true & _accountColumn.Visible == false)
            {
                this.Width = this.Width - 50;
            }
        }

        private void ListViewSelectionChanged()
        {
            if (_isBusy)
            {
                return;
            }
            if (ProjectTreeKind != ProjectTreeKind.ListView)
            {
                return;
            }
            _isBusy = true;
            bool isNotBusy = System.Windows.Forms.Application.UseWaitCursor;
            System.Windows.Forms.Application.UseWaitCursor = true;
            try
            {
                var index = this._listGridView.GetFocusedDataSourceRowIndex();
                if (index >= 0)
                {
                    ListViewGridItem node = ListViewModel.ListViewItems[index];
                    EditorChangeMessage msg = new EditorChangeMessage() { EntityType = node.EntityType, EntityId = node.Id };
                    if (node.Parent_Id != -1)
                    {
                        msg.ParentEntityType = node.ParentType;
                        msg.ParentEntityId = node.Parent_Id;
                    }

                    Messages.Request.EditorChange.Send(msg);
                }
            }
            finally
            {
                _isBusy = false;
                System.Windows.Forms.Application.UseWaitCursor = isNotBusy;
            }
        }

        private void ListViewSelectionToTree(bool updateSelection)
        {
            var index = this._listGridView.GetFocusedDataSourceRowIndex();
            if (index >= 0)
            {
                ListViewGridItem node = ListViewModel.ListViewItems[index];
                TreeListNode treeNode = null;
                treeNode = Tree.FindNode(n => (Tree.GetDataRecordByNode(n) as TreeItemWrapper).ItemId == node.Id 
                                        && (Tree.GetDataRecordByNode(n) as TreeItemWrapper).ItemType == node.EntityType);
                if (treeNode != null)
                {
                    Tree.Selection.Clear();
                    Tree.SelectNode(treeNode);
                    if (updateSelection)
                        UpdateSelected();
                }
            }
        }

        private void ProjectTreeChangeTask(ProjectTreeChangeMessage msg)
        {
            if(this.ProjectTreeKind == ProjectTreeKind.ListView && msg.ChangeType == ProjectTreeChangeType.UpdateNodeData)
            {
                var index = this._listGridView.GetFocusedDataSourceRowIndex();
                if (index < 0 || index >= this.ListViewModel.ListViewItems.Count)
                {
                    return;
                }

                ListViewGridItem node = ListViewModel.ListViewItems[index];
                if(node.EntityType == msg.EntityType && node.Id == msg.Id)
                {
                    this.ListViewModel.RefreshListItem(index);
                    this._listGridView.RefreshRow(this._listGridView.FocusedRowHandle);
                }
            }
        }

        private void _ratesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (this._listGridView.IsValidRowHandle(e.PrevFocusedRowHandle))
            {
                var prevIndex = this._listGridView.GetDataSourceRowIndex(e.PrevFocusedRowHandle);
                this.ListViewModel.RefreshListItem(prevIndex);
                this._listGridView.RefreshRow(e.PrevFocusedRowHandle);
            }

            ListViewSelectionChanged();
        }

        private void _treeBundleList_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Tab)
            {
                e.IsInputKey = true;
            }
        }

        private void Tree_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.ProcessStatusChangeQueue();
        }

        private void Tree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && ModifierKeys == System.Windows.Forms.Keys.None)
            {
                if (Tree.Selection.Count > 1)
                {
                    Tree.Selection.Clear();
                }
            }
        }

        private void _treeBundleList_AfterCollapse(object sender, NodeEventArgs e)
        {
            var viewModelNode = Tree.GetDataRecordByNode(e.Node) as TreeItemWrapper;

            if (viewModelNode != null)
            {
                viewModelNode.IsExpanded = e.Node.Expanded;
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeBundle));
            this._treeBundleList = new DevExpress.XtraTreeList.TreeList();
            this._treeBundleImages = new DevExpress.Utils.ImageCollection();
            this._panelListView = new System.Windows.Forms.Panel();
            this._listView = new DevExpress.XtraGrid.GridControl();
            this._listGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._parentColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._entityNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._accountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._IdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._entityType = new DevExpress.XtraGrid.Columns.GridColumn();
            this._parent_IdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._parentType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelOnlyShow = new DevExpress.XtraEditors.LabelControl();
            this.comboOnlyShow = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelMain = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this._treeBundleList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._treeBundleImages)).BeginInit();
            this._panelListView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._listView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._listGridView)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboOnlyShow.Properties)).BeginInit();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _treeBundleList
            // 
            this._treeBundleList.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._treeBundleList.Appearance.SelectedRow.Options.UseFont = true;
            this._treeBundleList.Cursor = System.Windows.Forms.Cursors.Default;
            this._treeBundleList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._treeBundleList.HorzScrollVisibility = DevExpress.XtraTreeList.ScrollVisibility.Never;
            this._treeBundleList.Location = new System.Drawing.Point(1, 1);
            this._treeBundleList.Name = "_treeBundleList";
            this._treeBundleList.OptionsBehavior.Editable = false;
            this._treeBundleList.OptionsBehavior.ImmediateEditor = false;
            this._treeBundleList.OptionsDragAndDrop.CanCloneNodesOnDrop = true;
            this._treeBundleList.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Multiple;
            this._treeBundleList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._treeBundleList.OptionsSelection.MultiSelect = true;
            this._treeBundleList.OptionsView.ShowHorzLines = false;
            this._treeBundleList.OptionsView.ShowIndicator = false;
            this._treeBundleList.OptionsView.ShowVertLines = false;
            this._treeBundleList.Size = new System.Drawing.Size(227, 454);
            this._treeBundleList.StateImageList = this._treeBundleImages;
            this._treeBundleList.TabIndex = 0;
            this._treeBundleList.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this._treeBundleList_AfterCollapse);
            this._treeBundleList.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this._treeBundleList_AfterCollapse);
            this._treeBundleList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tree_MouseDown);
            this._treeBundleList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Tree_MouseMove);
            this._treeBundleList.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._treeBundleList_PreviewKeyDown);
            // 
            // _treeBundleImages
            // 
            this._treeBundleImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("_treeBundleImages.ImageStream")));
            this._treeBundleImages.Images.SetKeyName(0, " ");
            this._treeBundleImages.Images.SetKeyName(1, "Site.png");
            this._treeBundleImages.Images.SetKeyName(2, "Area.png");
            this._treeBundleImages.Images.SetKeyName(3, "Meter.png");
            this._treeBundleImages.Images.SetKeyName(4, "Weather.png");
            this._treeBundleImages.InsertImage(Sytebex.Shell.Resources.MainResource.weather_icon1, "weather_icon1", typeof(Sytebex.Shell.Resources.MainResource), 5);
            this._treeBundleImages.Images.SetKeyName(5, "weather_icon1");
            this._treeBundleImages.Images.SetKeyName(6, "Variable");
            this._treeBundleImages.InsertImage(Sytebex.Shell.Resources.MainResource.building, "building", typeof(Sytebex.Shell.Resources.MainResource), 7);
            this._treeBundleImages.Images.SetKeyName(7, "building");
            this._treeBundleImages.InsertImage(Sytebex.Shell.Resources.MainResource.dotted_list, "dotted_list", typeof(Sytebex.Shell.Resources.MainResource), 8);
            this._treeBundleImages.Images.SetKeyName(8, "dotted_list");
            this._treeBundleImages.InsertImage(Sytebex.Shell.Resources.MainResource.pie_chart, "pie_chart", typeof(Sytebex.Shell.Resources.MainResource), 9);
            this._treeBundleImages.Images.SetKeyName(9, "pie_chart");
            this._treeBundleImages.InsertImage(Sytebex.Shell.Resources.MainResource.variable1, "variable1", typeof(Sytebex.Shell.Resources.MainResource), 10);
            this._treeBundleImages.Images.SetKeyName(10, "variable1");
            this._treeBundleImages.InsertImage(Sytebex.Shell.Resources.MainResource.open, "folder1", typeof(Sytebex.Shell.Resources.MainResource), 11, "open");
            this._treeBundleImages.Images.SetKeyName(11, "folder1");
            this._treeBundleImages.InsertImage(Sytebex.Shell.Resources.MainResource.report, "report", typeof(Sytebex.Shell.Resources.MainResource), 12);
            this._treeBundleImages.Images.SetKeyName(12, "report");
            this._treeBundleImages.Images.SetKeyName(13, "Modification.png");
            this._treeBundleImages.Images.SetKeyName(14, "Measure.png");
            this._treeBundleImages.Images.SetKeyName(15, "TunedMeter.png");
            this._treeBundleImages.Images.SetKeyName(16, "notTunedMeter.png");
            this._treeBundleImages.Images.SetKeyName(17, "TunedMatchedMeter.png");
            this._treeBundleImages.Images.SetKeyName(18, "notTunedMatchedMeter.png");
            this._treeBundleImages.Images.SetKeyName(19, "TunedMatchedNotCalculatedMeter.png");
            this._treeBundleImages.Images.SetKeyName(20, "notTunedMatchedNotCalculatedMeter.png");
            this._treeBundleImages.Images.SetKeyName(21, "TunedNotCalculatedMeter.png");
            this._treeBundleImages.Images.SetKeyName(22, "notTunedNotCalculatedMeter.png");
            this._treeBundleImages.Images.SetKeyName(23, "notCalculatedNewMeter.png");
            this._treeBundleImages.Images.SetKeyName(24, "WeatherTMY.png");
            this._treeBundleImages.Images.SetKeyName(25, "RateGroup");
            this._treeBundleImages.Images.SetKeyName(26, "Rate");
            this._treeBundleImages.Images.SetKeyName(27, "Consumption");
            this._treeBundleImages.Images.SetKeyName(28, "Demand");
            this._treeBundleImages.Images.SetKeyName(29, "MaxMin");
            this._treeBundleImages.Images.SetKeyName(30, "PowerFactor");
            this._treeBundleImages.Images.SetKeyName(31, "VariableCarges");
            this._treeBundleImages.Images.SetKeyName(32, "ReportSettings.png");
            this._treeBundleImages.Images.SetKeyName(33, "Meter2.png");
            this._treeBundleImages.Images.SetKeyName(34, "TunedMeter2.png");
            this._treeBundleImages.Images.SetKeyName(35, "notTunedMeter2.png");
            this._treeBundleImages.Images.SetKeyName(36, "TunedMatchedMeter2.png");
            this._treeBundleImages.Images.SetKeyName(37, "notTunedMatchedMeter2.png");
            this._treeBundleImages.Images.SetKeyName(38, "TunedMatchedNotCalculatedMeter2.png");
            this._treeBundleImages.Images.SetKeyName(39, "notTunedMatchedNotCalculatedMeter2.png");
            this._treeBundleImages.Images.SetKeyName(40, "TunedNotCalculatedMeter2.png");
            this._treeBundleImages.Images.SetKeyName(41, "notTunedNotCalculatedMeter2.png");
            this._treeBundleImages.Images.SetKeyName(42, "notCalculatedNewMeter2.png");
            this._treeBundleImages.Images.SetKeyName(43, "Meter3.png");
            this._treeBundleImages.Images.SetKeyName(44, "TunedMeter3.png");
            this._treeBundleImages.Images.SetKeyName(45, "notTunedMeter3.png");
            this._treeBundleImages.Images.SetKeyName(46, "TunedMatchedMeter3.png");
            this._treeBundleImages.Images.SetKeyName(47, "notTunedMatchedMeter3.png");
            this._treeBundleImages.Images.SetKeyName(48, "TunedMatchedNotCalculatedMeter3.png");
            this._treeBundleImages.Images.SetKeyName(49, "notTunedMatchedNotCalculatedMeter3.png");
            this._treeBundleImages.Images.SetKeyName(50, "TunedNotCalculatedMeter3.png");
            this._treeBundleImages.Images.SetKeyName(51, "notTunedNotCalculatedMeter3.png");
            this._treeBundleImages.Images.SetKeyName(52, "notCalculatedNewMeter3.png");
            this._treeBundleImages.Images.SetKeyName(53, "Meter4.png");
            this._treeBundleImages.Images.SetKeyName(54, "TunedMeter4.png");
            this._treeBundleImages.Images.SetKeyName(55, "notTunedMeter4.png");
            this._treeBundleImages.Images.SetKeyName(56, "TunedMatchedMeter4.png");
            this._treeBundleImages.Images.SetKeyName(57, "notTunedMatchedMeter4.png");
            this._treeBundleImages.Images.SetKeyName(58, "TunedMatchedNotCalculatedMeter4.png");
            this._treeBundleImages.Images.SetKeyName(59, "notTunedMatchedNotCalculatedMeter4.png");
            this._treeBundleImages.Images.SetKeyName(60, "TunedNotCalculatedMeter4.png");
            this._treeBundleImages.Images.SetKeyName(61, "notTunedNotCalculatedMeter4.png");
            this._treeBundleImages.Images.SetKeyName(62, "notCalculatedNewMeter4.png");
            // 
            // _panelListView
            // 
            this._panelListView.BackColor = System.Drawing.Color.Transparent;
            this._panelListView.Controls.Add(this._listView);
            this._panelListView.Controls.Add(this.panel1);
            this._panelListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelListView.Location = new System.Drawing.Point(1, 1);
            this._panelListView.Name = "_panelListView";
            this._panelListView.Size = new System.Drawing.Size(227, 454);
            this._panelListView.TabIndex = 1;
            this._panelListView.Visible = false;
            // 
            // _listView
            // 
            this._listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._listView.Location = new System.Drawing.Point(0, 38);
            this._listView.MainView = this._listGridView;
            this._listView.Name = "_listView";
            this._listView.Size = new System.Drawing.Size(227, 416);
            this._listView.TabIndex = 5;
            this._listView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._listGridView});
            // 
            // _listGridView
            // 
            this._listGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._parentColumn,
            this._entityNameColumn,
            this._descriptionColumn,
            this._accountColumn,
            this._IdColumn,
            this._entityType,
            this._parent_IdColumn,
            this._parentType});
            this._listGridView.GridControl = this._listView;
            this._listGridView.Name = "_listGridView";
            this._listGridView.OptionsBehavior.Editable = false;
            this._listGridView.OptionsBehavior.ReadOnly = true;
            this._listGridView.OptionsCustomization.AllowColumnMoving = false;
            this._listGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._listGridView.OptionsMenu.EnableColumnMenu = false;
            this._listGridView.OptionsMenu.EnableFooterMenu = false;
            this._listGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this._listGridView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this._listGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this._listGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this._listGridView.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this._listGridView.OptionsNavigation.UseTabKey = false;
            this._listGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._listGridView.OptionsView.ShowGroupPanel = false;
            this._listGridView.OptionsView.ShowIndicator = false;
            this._listGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this._ratesGridView_FocusedRowChanged);
            // 
            // _parentColumn
            // 
            this._parentColumn.Caption = "Parent";
            this._parentColumn.FieldName = "ParentName";
            this._parentColumn.Name = "_parentColumn";
            this._parentColumn.OptionsColumn.AllowShowHide = false;
            this._parentColumn.Visible = true;
            this._parentColumn.VisibleIndex = 0;
            // 
            // _entityNameColumn
            // 
            this._entityNameColumn.Caption = "Name";
            this._entityNameColumn.FieldName = "Name";
            this._entityNameColumn.Name = "_entityNameColumn";
            this._entityNameColumn.OptionsColumn.AllowEdit = false;
            this._entityNameColumn.OptionsColumn.AllowShowHide = false;
            this._entityNameColumn.OptionsColumn.ReadOnly = true;
            this._entityNameColumn.Visible = true;
            this._entityNameColumn.VisibleIndex = 1;
            // 
            // _descriptionColumn
            // 
            this._descriptionColumn.Caption = "Description";
            this._descriptionColumn.FieldName = "Description";
            this._descriptionColumn.Name = "_descriptionColumn";
            this._descriptionColumn.OptionsColumn.AllowShowHide = false;
            this._descriptionColumn.Visible = true;
            this._descriptionColumn.VisibleIndex = 2;
            // 
            // _accountColumn
            // 
            this._accountColumn.Caption = "Account#";
            this._accountColumn.FieldName = "Account";
            this._accountColumn.Name = "_accountColumn";
            this._accountColumn.OptionsColumn.AllowShowHide = false;
            // 
            // _IdColumn
            // 
            this._IdColumn.Caption = "Id";
            this._IdColumn.FieldName = "Id";
            this._IdColumn.Name = "_IdColumn";
            this._IdColumn.OptionsColumn.AllowShowHide = false;
            // 
            // _entityType
            // 
            this._entityType.Caption = "EntityType";
            this._entityType.FieldName = "EntityType";
            this._entityType.Name = "_entityType";
            this._entityType.OptionsColumn.AllowShowHide = false;
            // 
            // _parent_IdColumn
            // 
            this._parent_IdColumn.Caption = "Parent_Id";
            this._parent_IdColumn.FieldName = "Parent_Id";
            this._parent_IdColumn.Name = "_parent_IdColumn";
            this._parent_IdColumn.OptionsColumn.AllowShowHide = false;
            // 
            // _parentType
            // 
            this._parentType.Caption = "Parent Type";
            this._parentType.FieldName = "ParentType";
            this._parentType.Name = "_parentType";
            this._parentType.OptionsColumn.AllowShowHide = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelOnlyShow);
            this.panel1.Controls.Add(this.comboOnlyShow);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(227, 38);
            this.panel1.TabIndex = 10;
            // 
            // labelOnlyShow
            // 
            this.labelOnlyShow.Location = new System.Drawing.Point(7, 12);
            this.labelOnlyShow.Name = "labelOnlyShow";
            this.labelOnlyShow.Size = new System.Drawing.Size(51, 13);
            this.labelOnlyShow.TabIndex = 7;
            this.labelOnlyShow.Text = "Only Show";
            // 
            // comboOnlyShow
            // 
            this.comboOnlyShow.Location = new System.Drawing.Point(64, 9);
            this.comboOnlyShow.Name = "comboOnlyShow";
            this.comboOnlyShow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboOnlyShow.Properties.Items.AddRange(new object[] {
            "Sites",
            "Areas",
            "Meters",
            "Modifications",
            "Measures",
            "Variables",
            "Weather"});
            this.comboOnlyShow.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboOnlyShow.Size = new System.Drawing.Size(121, 20);
            this.comboOnlyShow.TabIndex = 6;
            this.comboOnlyShow.SelectedIndexChanged += new System.EventHandler(this.comboOnlyShow_SelectedIndexChanged);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this._panelListView);
            this.panelMain.Controls.Add(this._treeBundleList);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(1);
            this.panelMain.Size = new System.Drawing.Size(229, 456);
            this.panelMain.TabIndex = 3;
            // 
            // TreeBundle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "TreeBundle";
            this.Size = new System.Drawing.Size(229, 456);
            ((System.ComponentModel.ISupportInitialize)(this._treeBundleList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._treeBundleImages)).EndInit();
            this._panelListView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._listView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._listGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboOnlyShow.Properties)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.ImageCollection _treeBundleImages;
        private System.Windows.Forms.Panel _panelListView;
        private DevExpress.XtraGrid.GridControl _listView;
        private DevExpress.XtraGrid.Views.Grid.GridView _listGridView;
        private DevExpress.XtraGrid.Columns.GridColumn _parentColumn;
        private DevExpress.XtraGrid.Columns.GridColumn _entityNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn _descriptionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn _accountColumn;
        private DevExpress.XtraEditors.LabelControl labelOnlyShow;
        private DevExpress.XtraEditors.ComboBoxEdit comboOnlyShow;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.Columns.GridColumn _IdColumn;
        private DevExpress.XtraGrid.Columns.GridColumn _parent_IdColumn;
        private DevExpress.XtraGrid.Columns.GridColumn _parentType;
        private DevExpress.XtraGrid.Columns.GridColumn _entityType;
        private System.Windows.Forms.Panel panelMain;
        public DevExpress.XtraTreeList.TreeList _treeBundleList;

        class ChangeStatusQueueItem
        {
            public long MeterId;
            public Status? Status;
        }
    }
}
