/*
 * Keeps one view model's project tree of TreeItemWrapper nodes in step with the data layer. It
 * does this by reacting to the expand/collapse, tree-change and project-closed messages registered
 * in the constructor. Builder methods turn ProjectTreeItem hierarchies and data-reader lists (rate
 * groups, weathers, variables, variable definitions) into wrapper nodes, filtered by the
 * hidden-type list that ProjectTreeKind selects. Change handlers locate nodes with
 * FindByIdAndType, edit the wrappers, write entity changes through Application.DataEditor and mark
 * the project dirty, then announce each change on the TreeNodeStateChange message so the view can
 * refresh. The current selection is read from the shared GlobalState, not stored here.
 * ProjectTreeKind must be set before building so its filter applies, and most handlers search from
 * TreeModel, so it must be assigned before tree-change messages arrive.
 */
using Sytebex.Data.BO;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Context;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Observable;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Utils;
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using MessageBox = DevExpress.XtraEditors.XtraMessageBox;
using Application = Sytebex.Shell.Application;
using Messages = Sytebex.Shell.Model.Message;

namespace Sytebex.Shell.ViewModel.Delegation
{
    /// <summary>
    /// Derives from MvvmLight's ObservableObject, although none of the properties shown here raise
    /// change notifications.
    /// </summary>
    public class ProjectTreeDataManager : ObservableObject
    {
        private ProjectTreeKind _projectTreeKind;
        /// <summary>
        /// Root of the wrapper tree; several methods treat TreeModel.Children[0] as the single
        /// top-level node whose children are sites or other first-level items.
        /// </summary>
        private TreeItemWrapper _treeModel;

        /// <summary>
        /// Lives and dies with TreeModel: the TreeModel setter disposes the old instance and
        /// creates a new one, so it is null exactly when no tree is loaded.
        /// </summary>
        private ProjectTreeStatusManager _statusManager;

        /// <summary>
        /// Entity types that must not appear in this tree; consulted when building wrappers, when
        /// creating nodes and before re-sorting after a rename. It starts empty, so nothing is
        /// hidden until ProjectTreeKind is assigned.
        /// </summary>
        private List<Type> _itemsToHide = new List<Type>();

        /// <summary>
        /// The handlers registered here run for the whole life of the instance, so every message
        /// sent after construction is processed, even before TreeModel is assigned;
        /// ExpandCollpaseTreeTask guards for that, while most other paths search from TreeModel.
        /// </summary>
        public ProjectTreeDataManager(ProjectTreeViewModel viewModel)
        {
            GlobalState = Application.Context.GlobalState;
            ViewModel = viewModel;

            Messages.Event.ExpandCollapseProjectTree.Register(this, ExpandCollpaseTreeTask);
            Messages.Event.ProjectTreeChange.Register(this, ProjectTreeChangeTask);
            Messages.Event.ProjectClosed.Register(this, ProjectClosedTask);
        }

        /// <summary>
        /// Shared application state; its CurrentProjectItem is the selection this class reads
        /// through SelectedNode.
        /// </summary>
        private GlobalState GlobalState { get; set; }

        /// <summary>
        /// which tree are we running
        /// </summary>
        public ProjectTreeStatusManager StatusManager
        {
            // Null whenever TreeModel is null, because only the TreeModel setter creates and
            // disposes the status manager.
            get { return _statusManager; }
        }

        public ProjectTreeKind ProjectTreeKind
        {
            get { return _projectTreeKind; }
            // Assigning the same kind again does nothing, so the hidden-type list is rebuilt only
            // on a real change. The list is read during tree building, so changing the kind after
            // the tree exists does not remove already built nodes.
            set
            {
                if (_projectTreeKind != value)
                {
                    _projectTreeKind = value;
                    // A kind without a case here, such as Rates, leaves _itemsToHide as it was
                    // before the assignment.
                    switch (_projectTreeKind)
                    {
                        case ProjectTreeKind.ProjectTree:
                            _itemsToHide = new List<Type> { typeof(VariableDefinition) };
                            break;
                        case ProjectTreeKind.VariableDefinitionItems:
                            _itemsToHide = new List<Type> { typeof(Site), typeof(Area), typeof(Meter) };
                            break;
                        case ProjectTreeKind.WeatherItems:
                            _itemsToHide = new List<Type>
                            {
                                typeof(Site),
                                typeof(Area),
                                typeof(Meter),
                                typeof(Variable),
                                typeof(VariableDefinition)
                            };
                            break;
                        case ProjectTreeKind.ReportsTree:
                            _itemsToHide = new List<Type>();
                            break;
                    }
                }
            }
        }

        public TreeItemWrapper TreeModel
        {
            get { return _treeModel; }
            // Reassigning the current instance is a no-op, so the status manager survives; any
            // other assignment replaces it, including setting null, which only disposes it.
            set
            {
                if (_treeModel != value)
                {
                    // Disposal comes before the new manager is created, so two managers never
                    // coexist for the same data manager.
                    if (_statusManager != null)
                    {
                        _statusManager.Dispose();
                        _statusManager = null;
                    }

                    if (value != null)
                    {
                        _statusManager = new ProjectTreeStatusManager();
                    }

                    _treeModel = value;
                }
            }
        }

        public ProjectTreeViewModel ViewModel { get; protected set; }

        /// <summary>
        /// This is the globally current item and may belong to a different tree instance, which is
        /// why delete checks IsInThisTree before trusting it. The sort methods read its ItemId and
        /// ItemType directly.
        /// </summary>
        private TreeItemWrapper SelectedNode
        {
            get { return GlobalState.CurrentProjectItem; }
        }

        #region Message Handlers

        /// <summary>
        /// Brackets all expand/collapse work in BeginUpdate and EndUpdate notifications so the view
        /// can suspend redrawing while many IsExpanded flags change.
        /// </summary>
        void ExpandCollpaseTreeTask(ExpandCollpaseTreeMessage msg)
        {
            if (ViewModel == null || TreeModel == null)
                return;

            Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage { Node = null, Mode = ChangeMode.BeginUpdate, ViewModel = ViewModel });

            // The finally block guarantees EndUpdate is sent even if a traversal throws, so a view
            // that suspended drawing on BeginUpdate is always released.
            try
            {
                switch (msg.Mode)
                {
                    case ExpandCollpaseTreeMessageMode.Normal:
                        ExpandCollpaseTreeNormalMode(msg);
                        break;
                    case ExpandCollpaseTreeMessageMode.AutoCollapseOthers:
                        // In auto-collapse mode only the chain from the selected node up to, but
                        // not including, the root stays expanded; every other branch under the
                        // root is collapsed.
                        List<TreeItemWrapper> allParents = GetAllParentsFor(SelectedNode);
                        CollapseAllExceptSelectedChildren(TreeModel, allParents);
                        break;
                }
            }
            finally
            {
                Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage { Node = null, Mode = ChangeMode.EndUpdate, ViewModel = ViewModel });
            }
        }

        /// <summary>
        /// Project scope walks from TreeModel; otherwise the walk starts at SelectedNode, so a null
        /// selection makes this path fail.
        /// </summary>
        void ExpandCollpaseTreeNormalMode(ExpandCollpaseTreeMessage msg)
        {
            TreeItemWrapper thisNode;
            if (msg.IsProjectScopeMode)
            {
                if (msg.TypeWhenStopExpand == null)
                    ExpandeCollapseTillEnd(TreeModel, msg.IsExpand);
                else
                {
                    // With a stop type, project scope first collapses everything and then
                    // re-expands only down to the first level holding that type, so stale
                    // expansions elsewhere are cleared.
                    ExpandeCollapseTillEnd(TreeModel, false);
                    ExpandTillType(TreeModel, msg.TypeWhenStopExpand);
                }
            }
            else
            {
                thisNode = SelectedNode;
                if (msg.TypeWhenStopExpand == null)
                {
                    ExpandeCollapseTillEnd(thisNode, msg.IsExpand);
                    // ExpandeCollapseTillEnd touches only descendants, so the start node's own
                    // flag is set here to match.
                    thisNode.IsExpanded = msg.IsExpand;
                }
                else
                {
                    // Expanding toward a stop type always leaves the selected node itself open,
                    // whatever IsExpand says.
                    ExpandTillType(thisNode, msg.TypeWhenStopExpand);
                    thisNode.IsExpanded = true;
                }
            }

        }

        /// <summary>
        /// Collects the node and each ancestor below the root, nearest first. Example: for root R
        /// &gt; Site S &gt; Area A, passing A returns [A, S]; R is left out because its Parent is
        /// null, and passing R itself returns an empty list.
        /// </summary>
        List<TreeItemWrapper> GetAllParentsFor(TreeItemWrapper node)
        {
            var result = new List<TreeItemWrapper>();

            TreeItemWrapper n = node;

            while (n.Parent != null)
            {
                result.Add(n);
                n = n.Parent;
            }
            return result;
        }

        /// <summary>
        /// Walks the whole tree under node. A child keeps its expansion when it matches an entry of
        /// allParents or is selected; all others are collapsed. Recursion does not enter the
        /// selected child, so the selection's own descendants keep whatever state they had.
        /// </summary>
        void CollapseAllExceptSelectedChildren(TreeItemWrapper node, List<TreeItemWrapper> allParents)
        {
            foreach (TreeItemWrapper child in node.Children)
            {
                bool isParentOfSelectedNode = false;
                foreach (var n in allParents)
                {
                    // Matching uses ItemType and ItemId rather than object identity, so an equal
                    // item reached by another path still counts as an ancestor of the selection.
                    if (child.ItemType == n.ItemType && child.ItemId == n.ItemId)
                        isParentOfSelectedNode = true;
                }

                if (child.IsSelected) isParentOfSelectedNode = true;
                if (!isParentOfSelectedNode)
                    child.IsExpanded = false;

                if (!child.IsSelected)
                    CollapseAllExceptSelectedChildren(child, allParents);
            }
        }

        /// <summary>
        /// Renames the wrapper matching msg.Id and msg.EntityType, announces NameChanged, then
        /// re-sorts the parent when its order depends on names.
        /// </summary>
        void ProjectTreeRenameNode(ProjectTreeChangeMessage msg)
        {
            long id = msg.Id;
            Type entityType = msg.EntityType;

            //if we should always rename weather in this list then this piece of code should be right
            if (entityType == typeof(Weather) && ProjectTreeKind == ProjectTreeKind.ProjectTree)
            {
                // In the project tree a weather can appear under several sites, so every copy with
                // this id is renamed and announced rather than only the first match.
                List<TreeItemWrapper> wtrItems = FindWeathersById(id);
                foreach (TreeItemWrapper item in wtrItems)
                {
                    item.Name = msg.NewName;
                    Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                    {
                        Node = item,
                        Mode = ChangeMode.NameChanged,
                        ViewModel = ViewModel
                    });
                }
                return;
            }

            // An id/type not present in this tree is ignored silently, so rename messages for
            // other tree kinds are harmless.
            TreeItemWrapper node = FindByIdAndType(TreeModel, id, entityType);
            if (node == null) return;

            node.Name = msg.NewName;

            Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
            {
                Node = node,
                Mode = ChangeMode.NameChanged,
                ViewModel = ViewModel
            });

            // Only Meter and Rate parents keep a sorted order; under a Meter the project setting
            // chooses name or id order, and renaming an item of a hidden type never triggers a
            // sort.
            TreeItemWrapper parent = node.Parent;
            if (parent != null && !_itemsToHide.Contains(msg.EntityType))
            {
                if (parent.ItemType == typeof(Meter))
                {
                    if (CacheManager.ProjectSettings.ModificationMeasuresSortType == SortType.Alphabetically)
                        SortChildrenByTypeAndName(parent);
                    else
                        SortChildrenByTypeAndItemId(parent);
                }
                else if (parent.ItemType == typeof(Rate))
                {
                    SortChildrenByTypeAndName(parent);
                }
            }
        }

        /// <summary>
        /// Only the Rates tree keeps live Rate objects on its nodes; here the node's DataObject is
        /// swapped for the sender instead of being reread from the database.
        /// </summary>
        void ProjectTreeUpdateDataObject(ProjectTreeChangeMessage msg)
        {
            long id = msg.Id;
            Type entityType = msg.EntityType;

            if (entityType == typeof(Rate) && ProjectTreeKind == ProjectTreeKind.Rates)
            {
                TreeItemWrapper node = FindByIdAndType(TreeModel, id, entityType);
                if (node != null)
                {
                    //should not use the db passed data
                    node.DataObject = msg.Sender;
                    return;
                }
            }
        }

        void ProjectTreeCreateNode(ProjectTreeChangeMessage msg)
        {
            // Builds a single new wrapper under the parent named by ParentId and ParentEntityType.
            // It then keeps the parent's sort order, announces the addition, expands the parent
            // and optionally selects the child.
            long parentId = msg.ParentId;
            Type parentEntityType = msg.ParentEntityType;

            // NOTE: there is little bit of mess up here. Probably due to using one changeType for different things. 
            //It is difficult to say which uses ParentId or Id so, let's just be carfull ...
            //hanlde Weathers & variableDefs
            if (msg.EntityType == typeof(Weather) && ProjectTreeKind != ProjectTreeKind.WeatherItems) return;
            // Together with the Weather guard above, these guards make weathers appear only in the
            // weather tree, variable definitions only in the variable-definition tree and
            // variables only in the project tree.
            if (msg.EntityType == typeof(VariableDefinition) && ProjectTreeKind != ProjectTreeKind.VariableDefinitionItems) return;
            if (msg.EntityType == typeof(Variable) && ProjectTreeKind != ProjectTreeKind.ProjectTree) return;

            //TEMPORARY handling for creating ReportGroups as they have a fake parentID
            TreeItemWrapper parent = FindByIdAndType(TreeModel, parentId, parentEntityType);
            // When no ReportFolder node matches ParentId, the root takes its place so the child is
            // still added at the top level.
            if (parent == null && parentEntityType == typeof(ReportFolder))
                parent = TreeModel;

            // Nothing happens if no parent is found or the new type is hidden in this kind of
            // tree.
            if (parent != null && !_itemsToHide.Contains(msg.EntityType))
            {
                TreeItemWrapper child = new TreeItemWrapper
                (
                    msg.Id,
                    msg.EntityType,
                    msg.NewName,
                    parent
                );

                // The child gets an empty collection so later code that adds to or walks its
                // Children does not meet null.
                child.Children = new ObservableCollection<TreeItemWrapper>();

                parent.Children.Add(child);

                // Sorting happens after the add so the new child lands in the same position a
                // rebuild would give it. Meter parents follow the project sort setting, Rate
                // parents sort by name, and a ReportFolder parent with ItemId 100 sorts by id.
                if (parent.ItemType == typeof(Meter))
                {
                    if (CacheManager.ProjectSettings.ModificationMeasuresSortType == SortType.Alphabetically)
                        SortChildrenByTypeAndName(parent);
                    else
                        SortChildrenByTypeAndItemId(parent);
                }
                else if (parent.ItemType == typeof(Rate))
                {
                    SortChildrenByTypeAndName(parent);
                }
                else if (parent.ItemType == typeof(ReportFolder) && parent.ItemId == 100L)
                {
                    SortChildrenByTypeAndItemId(parent);
                }

                // The view is told about the addition before the parent is expanded and the child
                // selected, so the node exists in the view when those flags change.
                Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                {
                    Mode = ChangeMode.NodeAddedDeleted,
                    Node = child,
                    ViewModel = ViewModel
                });


                parent.IsExpanded = true;
                child.TreeViewModel = ViewModel;

                if (msg.MakeSelected)
                {
                    child.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Replaces all children of the matching report-group node with the sender's report
        /// definitions, then announces the change and expands the group.
        /// </summary>
        private void RefreshReportGroupReports(ProjectTreeChangeMessage msg)
        {
            long id = msg.Id;
            Type entityType = msg.EntityType;

            TreeItemWrapper reportGroupToRefresh = FindByIdAndType(TreeModel, id, entityType);
            // The sender must be a ReportFolder or null; null skips the refresh, and any other
            // type makes this cast throw.
            var _reportFolder = (ReportFolder)msg.Sender;
            if (reportGroupToRefresh != null && _reportFolder != null)
            {
                reportGroupToRefresh.Children.Clear();
                // Children are rebuilt ordered by SequenceNumber and then Name; e.g. definitions
                // (2,"A"), (1,"Z"), (1,"B") become B, Z, A.
                foreach (var reportDef in _reportFolder.ReportDefinitions.OrderBy(x => x.SequenceNumber).ThenBy(x => x.Name))
                {
                    var reportDefinitionWrapper = new TreeItemWrapper
                    (reportDef.Id, typeof(ReportDefinition), reportDef.Name, reportGroupToRefresh);

                    reportGroupToRefresh.Children.Add(reportDefinitionWrapper);
                }

                Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                {
                    Mode = ChangeMode.NodeAddedDeleted,
                    Node = reportGroupToRefresh,
                    ViewModel = ViewModel
                });

                // Expanding after the announcement shows the rebuilt list immediately.
                reportGroupToRefresh.IsExpanded = true;
            }
        }

        /// <summary>
        /// Deletes the entity named by msg.EntityType and msg.Id from the data store, then removes
        /// its wrapper from the tree and selects the parent. Weathers attached to a site are only
        /// detached, not deleted.
        /// </summary>
        void ProjectTreeDeleteNode(ProjectTreeChangeMessage msg)
        {
            // DoEvents lets the wait cursor actually appear before the slow work begins, and the
            // finally block restores it.
            System.Windows.Forms.Application.UseWaitCursor = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {

                //fast return - perhaps the fastest way
                TreeItemWrapper targetNode = SelectedNode;
                // The selected node is reused when it is exactly the target and lives in this
                // tree; otherwise the whole tree is searched.
                if (targetNode.ItemType != msg.EntityType || targetNode.ItemId != msg.Id || !IsInThisTree(targetNode))
                    targetNode = FindByIdAndType(TreeModel, msg.Id, msg.EntityType);

                // A null result means the entity is already gone from the store; the method then
                // skips the data work and only removes the wrapper.
                object toDelete = Application.DataReader.FindById(msg.EntityType, msg.Id);

                if (toDelete != null)
                {
                    // A weather shown under a site is that site's assignment, not the weather
                    // record itself: the site's Weather or WeatherTMY reference is cleared
                    // depending on IsTMY, the site is saved, and the method returns without
                    // deleting the weather.
                    if (toDelete is Weather && targetNode.Parent != null && targetNode.Parent.ItemType == typeof(Site))
                    {
                        //used by a site, remove this weather and send messages to site.
                        Site sParent = Application.DataReader.FindById(typeof(Site), targetNode.Parent.ItemId) as Site;
                        if (sParent != null)
                        {
                            if ((toDelete as Weather).IsTMY.HasValue && (toDelete as Weather).IsTMY.Value)
                            {
                                // A tree-change message is sent for the site before its reference
                                // is cleared, so the site's weather node is updated through the
                                // normal message path rather than being removed here.
                                Messages.Event.ProjectTreeChange.Send(
                                    ProjectTreeChangeMessage.MakeSiteWeatherTMYNodeMessage(sParent.Id, typeof(Site), "", -1, this
                                    ));
                                sParent.WeatherTMY = null;
                            }
                            else
                            {
                                Messages.Event.ProjectTreeChange.Send(
                                    ProjectTreeChangeMessage.MakeSiteWeatherNodeMessage(sParent.Id, typeof(Site), "", -1, this
                                    ));
                                sParent.Weather = null;
                            }
                            // The site is saved and the project marked dirty right away, because
                            // the return below skips the common dirty-flag update.
                            Application.DataEditor.SaveEntity(sParent);
                            Application.Context.ProjectInfo.IsDirty = true;
                        }
                        //Don't even show error, just return
                        return;
                    }
                    // A weather under the project node is the record itself, so every site that
                    // uses it as Weather or WeatherTMY is detached and saved before the weather is
                    // deleted further down. A site using it in both roles gets both messages but
                    // one save.
                    if (toDelete is Weather && targetNode.Parent != null && targetNode.Parent.ItemType == typeof(Project))
                    {
                        //used by sites, remove this weather and send messages to each site.
                        IList<Site> sites = Application.DataReader.GetAllSites();
                        {
                            foreach (var site in sites)
                            {
                                bool changed = false;
                                if (site.Weather != null && site.Weather.Id == (toDelete as Weather).Id)
                                {
                                    Messages.Event.ProjectTreeChange.Send(
                                        ProjectTreeChangeMessage.MakeSiteWeatherNodeMessage(site.Id, typeof(Site), "", -1, this
                                        ));
                                    site.Weather = null;
                                    changed = true;
                                }
                                if (site.WeatherTMY != null && site.WeatherTMY.Id == (toDelete as Weather).Id)
                                {
                                    Messages.Event.ProjectTreeChange.Send(
                                        ProjectTreeChangeMessage.MakeSiteWeatherTMYNodeMessage(site.Id, typeof(Site), "", -1, this
                                        ));
                                    site.WeatherTMY = null;
                                    changed = true;
                                }
                                if (changed)
                                {
                                    Application.DataEditor.SaveEntity(site);
                                    Application.Context.ProjectInfo.IsDirty = true;
                                }
                            }
                        }
                    }
                    // BeforeEditorChange goes out before the delete, so listeners can act while
                    // the entity still exists.
                    Messages.Validation.BeforeEditorChange.Send(new EditorChangeMessage());
                    string errorMsg = Application.DataEditor.DeleteEntity(toDelete);

                    Application.Context.ProjectInfo.IsDirty = true;

                    // The project is marked dirty even when deletion reports an error; on error
                    // the user sees a message and the tree is left untouched.
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        MessageBox.Show(Strings.Could_not_delete_item, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                //proceed with normal delete operation
                if (targetNode != null)
                {
                    // A null targetNode, when the entity is in the store but not in this tree,
                    // skips UI work entirely.
                    TreeItemWrapper parent = targetNode.Parent;

                    // A node whose parent has no ItemType is never removed here.
                    if (parent != null && parent.ItemType != null )
                    {
                        parent.Children.Remove(targetNode);

                        Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                        {
                            Mode = ChangeMode.NodeAddedDeleted,
                            Node = targetNode
                        });

                        // After removal the parent becomes the selected node, so the view never
                        // keeps a dangling selection.
                        Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                        {
                            Mode = ChangeMode.Selected,
                            Node = parent,
                            ViewModel = ViewModel
                        });
                    }
                }
            }
            finally
            {
                // Restoring the cursor in finally also covers the early returns in the weather and
                // error paths.
                System.Windows.Forms.Application.UseWaitCursor = false;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Deletes all nodes in msg.SelectedTreeNodes in one batch: weathers are first detached
        /// from sites, then the store deletes the topmost selected entities, and finally every
        /// selected wrapper is removed and a surviving parent is selected.
        /// </summary>
        void ProjectTreeDeleteMultipleNodes(ProjectTreeChangeMessage msg)
        {
            System.Windows.Forms.Application.UseWaitCursor = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                // Sent once for the batch, before any data change, including the weather detaching
                // below.
                Messages.Validation.BeforeEditorChange.Send(new EditorChangeMessage());

                IList<TreeItemWrapper> treeNodes = msg.SelectedTreeNodes;

                // Weather nodes need special handling because, depending on the tree layout, they
                // stand either for site assignments or for the weather records themselves.
                var weatherNodes = treeNodes.Where(x => x.ItemType == typeof(Weather)).ToList();
                TreeItemWrapper firstParent = null;
                if (weatherNodes.Count > 0)
                {
                    //if we have site level weather delete overridden version
                    if(TreeModel.Children[0].Children.Count > 0 && TreeModel.Children[0].Children[0].ItemType == typeof(Site) )
                    {
                        // A Site as the first child of the first top-level node marks the
                        // site-level layout. There each selected weather is only a site
                        // assignment: its wrapper is removed at once, the site's Weather or
                        // WeatherTMY is cleared by IsTMY, and the site is saved.
                        foreach (TreeItemWrapper weather in weatherNodes)
                        {
                            var steWeather = Application.DataReader.FindById(typeof(Weather), weather.ItemId);
                            Site sParent = Application.DataReader.FindById(typeof(Site), weather.Parent.ItemId) as Site;
                            if (sParent != null)
                            {
                                // Remembered so that, if nothing else sets it, the site that lost
                                // its weather becomes the selection afterwards.
                                firstParent = weather.Parent; 
                                weather.Parent.Children.Remove(weather);
                                if ((steWeather as Weather).IsTMY.HasValue && (steWeather as Weather).IsTMY.Value)
                                {
                                    sParent.WeatherTMY = null;
                                }
                                else
                                {
                                    sParent.Weather = null;
                                }
                                Application.DataEditor.SaveEntity(sParent);
                                Application.Context.ProjectInfo.IsDirty = true;
                            }
                        }
                        // Weathers are dropped from the batch so the records themselves survive
                        // the store deletion and are not removed again from the UI.
                        treeNodes = treeNodes.Where(x => x.ItemType != typeof(Weather)).ToList();
                    }
                    else
                    {
                        //perform a lot faster delete
                        List<long> weatherIds = weatherNodes.Select(x => x.ItemId).ToList();
                        // In the other layout the weather records are deleted, so every site
                        // referencing any selected id as Weather or WeatherTMY is cleared and
                        // saved first. A site without a reference maps to -1, which never matches
                        // a stored id.
                        var sites = Application.DataReader.GetAllSites();
                        //fix settings for each site
                        var affectedWTR = sites.Where(x => ( x.Weather != null)
                            && weatherIds.Contains( x.Weather?.Id ?? -1) ).ToList();
                        foreach (var site in affectedWTR)
                        {
                            site.Weather = null;
                            Application.DataEditor.SaveEntity(site);
                            Application.Context.ProjectInfo.IsDirty = true;
                        }
                        var affectedWTRTMY = sites.Where(x => (x.WeatherTMY != null) 
                            && weatherIds.Contains(x.WeatherTMY?.Id ?? -1) ).ToList();
                        foreach (var site in affectedWTRTMY)
                        {
                            site.WeatherTMY = null;
                            Application.DataEditor.SaveEntity(site);
                            Application.Context.ProjectInfo.IsDirty = true;
                        }
                    }

                }

                //list of toplavel Ids ( no children but all parents)
                List<TreeItemWrapper> finalDeleteList = treeNodes.ToList();
                // Nodes whose parent is also selected are removed from the store list so only
                // subtree roots are passed to DeleteEntities. Example: selecting Site S and its
                // Area A passes only S. The UI loop below still walks every selected node.
                foreach (TreeItemWrapper wrp in treeNodes)
                {
                    if (treeNodes.Contains(wrp.Parent)) finalDeleteList.Remove(wrp);
                }

                //read all levels to DB
                List<object> objectsToDelete = new List<object>();
                // Wrappers whose entity is no longer in the store are skipped; if none remain,
                // DeleteEntities is not called at all.
                foreach (TreeItemWrapper tw in finalDeleteList)
                {
                    object toDelete = Application.DataReader.FindById(tw.ItemType, tw.ItemId);
                    if (toDelete != null)
                        objectsToDelete.Add(toDelete);
                }

                //and delete db
                if (objectsToDelete.Count > 0)
                {
                    // On a non-empty error string the user sees it formatted into the message and
                    // the tree is left as it was, although site detachments already saved stay
                    // saved.
                    string errorMsg = Application.DataEditor.DeleteEntities(objectsToDelete);

                    Application.Context.ProjectInfo.IsDirty = true;

                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        MessageBox.Show(string.Format(Strings.Error_occured_deleting_selected_items, errorMsg),
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                }

                //succesful deletion, now update UI
                foreach (TreeItemWrapper wrp in treeNodes)
                {
                    // Each wrapper is removed from its parent. A parent that is not itself
                    // selected becomes the next selection; when several qualify, the last one
                    // visited wins.
                    if (wrp.Parent != null && wrp.Parent.ItemType != null)
                    {
                        if (!treeNodes.Contains(wrp.Parent))
                        {
                            firstParent = wrp.Parent;
                        }
                        wrp.Parent.Children.Remove(wrp);
                    }
                }

                // Falls back to the first top-level node when no surviving parent was recorded.
                if (firstParent == null) firstParent = TreeModel.Children[0];

                // This notification carries no node, so the view must treat it as a general
                // structure change.
                Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                {
                    Mode = ChangeMode.NodeAddedDeleted,
                });

                Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                {
                    Mode = ChangeMode.Selected,
                    Node = firstParent,
                    ViewModel = ViewModel
                });
            }
            finally
            {
                System.Windows.Forms.Application.UseWaitCursor = false;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Replaces a site's regular or TMY weather child with the weather named by msg.ParentId,
        /// or only removes it when ParentId is 0 or less. Regular and TMY children are told apart
        /// by a Tag that holds true for TMY.
        /// </summary>
        void ProjectTreeChangeSiteWeatherNode(ProjectTreeChangeMessage msg)
        {
            TreeItemWrapper site = FindByIdAndType(TreeModel, msg.Id, msg.EntityType);
            if (site == null)
                return;

            if (site.Children == null)
                site.Children = new ObservableCollection<TreeItemWrapper>();

            // Iterating backwards keeps indices valid while RemoveAt shifts later items down.
            for (int i = site.Children.Count - 1; i >= 0; i--)
            {
                bool isWeather = site.Children[i].ItemType == typeof(Weather);
                // A weather child counts as TMY only when its Tag is the boolean true; a missing
                // or non-boolean Tag means regular weather.
                bool isTMY = isWeather && (site.Children[i].Tag != null) && (site.Children[i].Tag is bool) && (bool)(site.Children[i].Tag);
                if (((msg.ChangeType == ProjectTreeChangeType.SiteWeatherNode) & isWeather && !isTMY)
                    || ((msg.ChangeType == ProjectTreeChangeType.SiteWeatherNodeTMY) & isWeather & isTMY))
                    site.Children.RemoveAt(i);
            }

            // For this change type ParentId carries the weather id, not a parent; zero or a
            // negative value such as -1 means the site has no weather of that kind any more.
            if (msg.ParentId > 0)
            {
                //when double calling
                int insertindex = 0;
                // The TMY node goes after an existing regular weather node. Example: children
                // [Weather, Area] with a TMY change become [Weather, WeatherTMY, Area]; with no
                // leading weather the TMY node goes first.
                if ((msg.ChangeType == ProjectTreeChangeType.SiteWeatherNodeTMY) && (site.Children.Count > 0) && (site.Children[0].ItemType == typeof(Weather)))
                    insertindex++;

                // The Tag set below follows the same convention that MakeWeatherTreeItemsFrom
                // uses, so the loop above recognises this node on the next change.
                TreeItemWrapper weather = new TreeItemWrapper(msg.ParentId, typeof(Weather), msg.NewName, site);
                weather.Tag = (msg.ChangeType == ProjectTreeChangeType.SiteWeatherNodeTMY);
                site.Children.Insert(insertindex, weather);

            }
            // Both notifications are sent without a node, so the view refreshes selection and
            // structure as a whole rather than for the site alone.
            Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
            {
                Mode = ChangeMode.Selected,
                ViewModel = ViewModel
            });
            Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
            {
                Mode = ChangeMode.NodeAddedDeleted,
                ViewModel = ViewModel
            });
        }

        /// <summary>
        /// Routes each change type to its handler and stops at the first match; types without a
        /// branch are ignored, and nothing runs when no view model is attached.
        /// </summary>
        void ProjectTreeChangeTask(ProjectTreeChangeMessage msg)
        {
            if (ViewModel == null)
                return;

            if (msg.ChangeType == ProjectTreeChangeType.RenameNode)
            {
                ProjectTreeRenameNode(msg);
                return;
            }

            if (msg.ChangeType == ProjectTreeChangeType.UpdateDataObject)
            {
                ProjectTreeUpdateDataObject(msg);
                return;
            }

            if (msg.ChangeType == ProjectTreeChangeType.CreateNode)
            {
                ProjectTreeCreateNode(msg);
                return;
            }

            if (msg.ChangeType == ProjectTreeChangeType.SiteWeatherNode || msg.ChangeType == ProjectTreeChangeType.SiteWeatherNodeTMY)
            {
                ProjectTreeChangeSiteWeatherNode(msg);
                return;
            }

            if (msg.ChangeType == ProjectTreeChangeType.DeleteNode)
            {
                ProjectTreeDeleteNode(msg);
                return;
            }

            // A DeleteSelectedNodes message without MultiplyEntities set falls through and does
            // nothing.
            if (msg.ChangeType == ProjectTreeChangeType.DeleteSelectedNodes && msg.MultiplyEntities)
            {
                ProjectTreeDeleteMultipleNodes(msg);
                return;
            }

            if (msg.ChangeType == ProjectTreeChangeType.RefreshReportGroupReports)
            {
                RefreshReportGroupReports(msg);
                return;
            }

            // Selecting only sends the Selected notification; the node's own IsSelected flag is
            // not touched here, and unknown nodes are ignored.
            if (msg.ChangeType == ProjectTreeChangeType.SelectNode)
            {
                TreeItemWrapper node = FindByIdAndType(TreeModel, msg.Id, msg.EntityType);
                if (node != null)
                {
                    Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                    {
                        Mode = ChangeMode.Selected,
                        Node = node,
                        ViewModel = ViewModel
                    });
                }
                return;
            }
        }

        /// <summary>
        /// Maps a type name to the value of the EditorNavigationState member with the same name,
        /// which gives the type's rank when sorting. Names without a matching member get 0, so all
        /// such types rank together and then sort among themselves by name or id.
        /// </summary>
        int TypeEnumValue(string TypeName)
        {
            int value = 0;
            string[] names = Enum.GetNames(typeof(EditorNavigationState));
            Array values = Enum.GetValues(typeof(EditorNavigationState));
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i].Equals(TypeName))
                {
                    value = (int)values.GetValue(i);
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// Orders a node's children by type rank and then by name, then reselects the item that was
        /// selected before the sort. Everything runs between BeginUpdate and EndUpdate
        /// notifications so the view redraws once.
        /// </summary>
        void SortChildrenByTypeAndName(TreeItemWrapper node)
        {
            if (node == null)
                return;

            bool bAnyChanges = false;

            // The selection is captured by id and type before any move, because Move can change
            // which node the view reports as selected.
            long Id = SelectedNode.ItemId;
            Type type = SelectedNode.ItemType;

            Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
            {
                Mode = ChangeMode.BeginUpdate,
                Node = node,
                ViewModel = ViewModel
            });

            try
            {
                // A pairwise pass: for each position j, any later child i that ranks lower is
                // moved into position j and the rest shift right. Example: same-type names [c, a,
                // b]; j=0 moves a forward giving [a, c, b]; j=1 moves b giving [a, b, c].
                for (int j = 0; j < node.Children.Count - 1; j++)
                {
                    for (int i = j + 1; i < node.Children.Count; i++)
                    {
                        int typeValue1 = TypeEnumValue(node.Children[j].ItemType.Name);
                        int typeValue2 = TypeEnumValue(node.Children[i].ItemType.Name);
                        if (typeValue1 > typeValue2)
                        {
                            // Move(i, j) takes the item at i and inserts it at j, so after a move
                            // index j holds the smaller item and the comparison continues against
                            // it.
                            node.Children.Move(i, j);
                            bAnyChanges = true;
                        }
                        else if (typeValue1 == typeValue2)
                        {
                            string name1 = node.Children[j].Name;
                            string name2 = node.Children[i].Name;
                            //custom feature - allow Bill Matching to remain after rate/VC
                            if (node.ItemType == typeof(Meter) && node.Children[j].ItemType == typeof(Modification))
                            {
                                // Under a Meter, modifications whose name contains the
                                // BillMatching text, compared case-insensitively, are moved ahead
                                // of those that do not; within each group plain ordinal name order
                                // applies. The check looks only at child j's type.
                                if (name1.ToLower().Contains(Strings.BillMatching.ToLower()))
                                {
                                    if (name2.ToLower().Contains(Strings.BillMatching.ToLower()) && (name1.CompareTo(name2) > 0))
                                    {
                                        node.Children.Move(i, j);
                                        bAnyChanges = true;
                                    }
                                }
                                else if (name2.ToLower().Contains(Strings.BillMatching.ToLower()) || (name1.CompareTo(name2) > 0))
                                {
                                    node.Children.Move(i, j);
                                    bAnyChanges = true;
                                }
                            }
                            else if (name1.CompareTo(name2) > 0)
                            {
                                node.Children.Move(i, j);
                                bAnyChanges = true;
                            }
                        }
                    }
                }

                // Notifications and reselection happen only when something moved, so an already
                // sorted list causes no redraw beyond the update bracket.
                if (bAnyChanges)
                {
                    Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                    {
                        Mode = ChangeMode.NodeAddedDeleted,
                        Node = node,
                        ViewModel = ViewModel
                    });

                    // The saved item is looked up again and marked selected, and OrderChanged
                    // tells the view to bring it back into focus at its new position.
                    TreeItemWrapper selectedItem = FindByIdAndType(TreeModel, Id, type);
                    if (selectedItem != null)
                    {
                        selectedItem.IsSelected = true;
                        Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                        {
                            Mode = ChangeMode.OrderChanged,
                            Node = selectedItem,
                            ViewModel = ViewModel
                        });
                    }
                }
            }
            finally
            {
                // Sent in finally so a view paused by BeginUpdate resumes even if sorting throws.
                Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                {
                    Mode = ChangeMode.EndUpdate,
                    Node = node,
                    ViewModel = ViewModel
                });
            }
        }

        /// <summary>
        /// Same pass as SortChildrenByTypeAndName, but children of equal type rank are ordered by
        /// ItemId, so equal-ranked items keep creation order when ids grow over time.
        /// </summary>
        void SortChildrenByTypeAndItemId(TreeItemWrapper node)
        {
            if (node == null)
                return;

            bool bAnyChanges = false;

            long Id = SelectedNode.ItemId;
            Type type = SelectedNode.ItemType;

            Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
            {
                Mode = ChangeMode.BeginUpdate,
                Node = node,
                ViewModel = ViewModel
            });

            try
            {
                for (int j = 0; j < node.Children.Count - 1; j++)
                {
                    for (int i = j + 1; i < node.Children.Count; i++)
                    {
                        int typeValue1 = TypeEnumValue(node.Children[j].ItemType.Name);
                        int typeValue2 = TypeEnumValue(node.Children[i].ItemType.Name);
                        if (typeValue1 > typeValue2)
                        {
                            node.Children.Move(i, j);
                            bAnyChanges = true;
                        }
                        else if (typeValue1 == typeValue2)
                        {
                            // Example: same-type ids [7, 3, 5] become [3, 7, 5] at j=0 and then
                            // [3, 5, 7] at j=1.
                            long id1 = node.Children[j].ItemId;
                            long id2 = node.Children[i].ItemId;
                            //custom feature - allow Bill Matching to remain after rate/VC
                            if (node.ItemType == typeof(Meter) && node.Children[j].ItemType == typeof(Modification))
                            {
                                string name1 = node.Children[j].Name;
                                string name2 = node.Children[i].Name;
                                // The BillMatching grouping still goes by name here; only the
                                // order within each group uses ids.
                                if (name1.ToLower().Contains(Strings.BillMatching.ToLower()))
                                {
                                    if (name2.ToLower().Contains(Strings.BillMatching.ToLower()) && (id1 > id2))
                                    {
                                        node.Children.Move(i, j);
                                        bAnyChanges = true;
                                    }
                                }
                                else if (name2.ToLower().Contains(Strings.BillMatching.ToLower()) || (id1 > id2))
                                {
                                    node.Children.Move(i, j);
                                    bAnyChanges = true;
                                }
                            }
                            else if (id1 > id2)
                            {
                                node.Children.Move(i, j);
                                bAnyChanges = true;
                            }
                        }
                    }
                }

                if (bAnyChanges)
                {
                    Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                    {
                        Mode = ChangeMode.NodeAddedDeleted,
                        Node = node,
                        ViewModel = ViewModel
                    });

                    TreeItemWrapper selectedItem = FindByIdAndType(TreeModel, Id, type);
                    if (selectedItem != null)
                    {
                        selectedItem.IsSelected = true;
                        Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                        {
                            Mode = ChangeMode.OrderChanged,
                            Node = selectedItem,
                            ViewModel = ViewModel
                        });
                    }
                }
            }
            finally
            {
                Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage
                {
                    Mode = ChangeMode.EndUpdate,
                    Node = node,
                    ViewModel = ViewModel
                });
            }
        }

        /// <summary>
        /// Clearing TreeModel also disposes the status manager through its setter; the string
        /// payload is not used.
        /// </summary>
        private void ProjectClosedTask(string dummy)
        {
            TreeModel = null;
        }
        #endregion Message Handlers

        #region Tree Binding Methods

        /// <summary>
        /// Rebuilds a rate-group wrapper's children: one node per rate with its item nodes beneath,
        /// followed by one node per variable charge. Existing children are replaced, not merged.
        /// </summary>
        public void MakeRateGroupChildrenTreeItemsFrom(RateGroup rategroup, TreeItemWrapper rateGroupWrap, bool doNotReadFromDatabase = false)
        {
            rateGroupWrap.Children = new ObservableCollection<TreeItemWrapper>();
            // When the caller supplies in-memory objects they are attached as DataObject and used
            // as they are. Otherwise each rate is reread by id so its item collections come from
            // the store.
            if (doNotReadFromDatabase)
                rateGroupWrap.DataObject = rategroup;
            foreach (Rate rate in rategroup.Rates)
            {
                // A rate reread from the store always gets its DataObject set; the group only gets
                // one when doNotReadFromDatabase is true.
                Rate rateDB = doNotReadFromDatabase ? rate : Application.DataReader.GetRateById(rate.Id);
                TreeItemWrapper rateWrap = new TreeItemWrapper(rateDB.Id, typeof(Rate), Strings.Rate + ": " + rateDB.Name, rateGroupWrap);

                rateWrap.DataObject = rateDB;

                rateWrap.Children = new ObservableCollection<TreeItemWrapper>();

                foreach (RateConsumptionItem c in rateDB.RateConsumptionItems)
                {
                    TreeItemWrapper consWrap = new TreeItemWrapper(c.Id
                        , typeof(RateConsumptionItem)
                        , SmallUtils.GetDisplayAttribute(RateItemType.Consumption) + ": " + c.Name
                        , rateWrap);
                    rateWrap.Children.Add(consWrap);
                }
                foreach (RateDemandItem d in rateDB.RateDemandItems)
                {
                    TreeItemWrapper dmTreeItem = new TreeItemWrapper(d.Id
                        , typeof(RateDemandItem)
                        , SmallUtils.GetDisplayAttribute(RateItemType.Demand) + ": " + d.Name
                        , rateWrap);

                    rateWrap.Children.Add(dmTreeItem);
                }
                if (rateDB.RatePowerFactorItem != null)
                {
                    TreeItemWrapper pfTreeItem = new TreeItemWrapper(rateDB.RatePowerFactorItem.Id
                        , typeof(RatePowerFactorItem)
                        , SmallUtils.GetDisplayAttribute(RateItemType.Power_factor)
                        , rateWrap);
                    rateWrap.Children.Add(pfTreeItem);
                }
                // All max/min monthly entries of a rate share one node, which carries the rate's
                // id rather than an item id, so it is found through the rate.
                if (rateDB.RateMaxMinMonthlyItems.Count > 0)
                {
                    TreeItemWrapper mmTreeItem = new TreeItemWrapper(rateDB.Id
                        , typeof(RateMaxMinMonthlyItem)
                        , SmallUtils.GetDisplayAttribute(RateItemType.Max_Min_Monthly)
                        , rateWrap);
                    rateWrap.Children.Add(mmTreeItem);
                }
                rateGroupWrap.Children.Add(rateWrap);
            }
            // Variable charges get no children and only carry their object when
            // doNotReadFromDatabase is true.
            foreach (VariableCharge vc in rategroup.VariableCharges)
            {
                TreeItemWrapper vcWrap = new TreeItemWrapper(vc.Id, typeof(VariableCharge), Strings.VariableCharge + ": " + vc.Name, rateGroupWrap);
                if (doNotReadFromDatabase)
                    vcWrap.DataObject = vc;
                rateGroupWrap.Children.Add(vcWrap);
            }
        }
        /// <summary>
        /// Builds the rate-groups root from the project item and fills it from every rate group in
        /// the store, always reading rates fresh.
        /// </summary>
        public TreeItemWrapper MakeRateGroupsTreeItemsFrom(ProjectTreeItem projectItem, TreeItemWrapper parent)
        {
            TreeItemWrapper rateGroupsRoot = new TreeItemWrapper(projectItem.ItemId, projectItem.ItemType, projectItem.ItemName, parent);

            IList<RateGroup> rateGroups = Application.DataReader.GetAllRateGroups();
            rateGroupsRoot.Children = new ObservableCollection<TreeItemWrapper>();
            // A null or empty result still returns the root with an empty Children collection.
            if (rateGroups != null && rateGroups.Count > 0)
            {
                foreach (RateGroup r in rateGroups)
                {
                    TreeItemWrapper rgTreeItem = new TreeItemWrapper(r.Id, typeof(RateGroup), Strings.RateGroup + ": " + r.Name, rateGroupsRoot);

                    MakeRateGroupChildrenTreeItemsFrom(r, rgTreeItem, false);


                    rateGroupsRoot.Children.Add(rgTreeItem);
                }
            }

            return rateGroupsRoot;
        }

        /// <summary>
        /// Copies a ProjectTreeItem hierarchy into wrappers recursively. An item whose type is in
        /// _itemsToHide is dropped with its entire subtree, so hidden types also cut off anything
        /// beneath them. Example: in the weather tree a Site child is skipped, and its Areas and
        /// Meters never appear.
        /// </summary>
        public TreeItemWrapper MakeTreeItemWrapperFrom(ProjectTreeItem projectItem, TreeItemWrapper parent)
        {
            TreeItemWrapper wrapper = new TreeItemWrapper(projectItem.ItemId, projectItem.ItemType, projectItem.ItemName, parent, projectItem.Tag);
            wrapper.Children = new ObservableCollection<TreeItemWrapper>();
            if (projectItem.Children != null)
            {
                foreach (ProjectTreeItem item in projectItem.Children)
                {
                    // The filter applies to children only; the item passed in is always wrapped,
                    // whatever its type.
                    if (!_itemsToHide.Contains(item.ItemType))
                        wrapper.Children.Add(MakeTreeItemWrapperFrom(item, wrapper));
                }
            }

            return wrapper;
        }

        /// <summary>
        /// Lists every weather in the store directly under the given root; each node's Tag is true
        /// for TMY weather and false otherwise, including when IsTMY has no value.
        /// </summary>
        public TreeItemWrapper MakeWeatherTreeItemsFrom(ProjectTreeItem projectItem, TreeItemWrapper parent)
        {
            TreeItemWrapper weatherRoot = new TreeItemWrapper(projectItem.ItemId, projectItem.ItemType, projectItem.ItemName, parent);

            IList<Weather> allWeathers = Application.DataReader.GetAllWeathers();
            weatherRoot.Children = new ObservableCollection<TreeItemWrapper>();
            if (allWeathers != null && allWeathers.Count > 0)
            {
                foreach (var weather in allWeathers)
                {
                    TreeItemWrapper rgTreeItem = new TreeItemWrapper(weather.Id, typeof(Weather), weather.Name, weatherRoot);
                    rgTreeItem.Tag = (weather.IsTMY.HasValue && weather.IsTMY.Value);
                    weatherRoot.Children.Add(rgTreeItem);
                }
            }

            return weatherRoot;
        }

        /// <summary>
        /// Flat list of every variable in the store under one root; a null or empty result leaves
        /// the root with an empty Children collection.
        /// </summary>
        public TreeItemWrapper MakeVariableTreeItemsFrom(ProjectTreeItem projectItem, TreeItemWrapper parent)
        {
            TreeItemWrapper variableRoot = new TreeItemWrapper(projectItem.ItemId, projectItem.ItemType, projectItem.ItemName, parent);

            IList<Variable> allVariables = Application.DataReader.GetAllVariables();
            variableRoot.Children = new ObservableCollection<TreeItemWrapper>();
            if (allVariables != null && allVariables.Count > 0)
            {
                foreach (var variable in allVariables)
                {
                    TreeItemWrapper rgTreeItem = new TreeItemWrapper(variable.Id, typeof(Variable), variable.Name, variableRoot);
                    variableRoot.Children.Add(rgTreeItem);
                }
            }

            return variableRoot;
        }

        /// <summary>
        /// Flat list of every variable definition in the store, built the same way as the variable
        /// list.
        /// </summary>
        public TreeItemWrapper MakeVariableDefinitionTreeItemsFrom(ProjectTreeItem projectItem, TreeItemWrapper parent)
        {
            TreeItemWrapper variableDefinitionRoot = new TreeItemWrapper(projectItem.ItemId, projectItem.ItemType, projectItem.ItemName, parent);

            IList<VariableDefinition> allVariableDefinitions = Application.DataReader.GetAllVariableDefinitions();
            variableDefinitionRoot.Children = new ObservableCollection<TreeItemWrapper>();
            if (allVariableDefinitions != null && allVariableDefinitions.Count > 0)
            {
                foreach (var variableDefinition in allVariableDefinitions)
                {
                    TreeItemWrapper rgTreeItem = new TreeItemWrapper(variableDefinition.Id, typeof(VariableDefinition), variableDefinition.Name, variableDefinitionRoot);
                    variableDefinitionRoot.Children.Add(rgTreeItem);
                }
            }

            return variableDefinitionRoot;
        }

        #endregion

        #region Recursive helpers
        /// <summary>
        /// Climbs to the topmost ancestor and compares it by reference with TreeModel; a null node
        /// or one from another tree gives false.
        /// </summary>
        private bool IsInThisTree(TreeItemWrapper node)
        {
            while (node != null && node.Parent != null)
                node = node.Parent;
            return node != null && node == TreeModel;
        }

        /// <summary>
        /// Sets IsExpanded on every descendant, depth first, but not on thisNode itself. A null
        /// Children collection ends that branch.
        /// </summary>
        private void ExpandeCollapseTillEnd(TreeItemWrapper thisNode, bool isExpand)
        {
            if (thisNode.Children == null) return;

            foreach (TreeItemWrapper subNode in thisNode.Children)
            {
                subNode.IsExpanded = isExpand;
                ExpandeCollapseTillEnd(subNode, isExpand);
            }
        }
        /// <summary>
        /// Expands children in order, descending into each, until a child of the stop type is met;
        /// the return then abandons the rest of that level, so later siblings keep their state.
        /// Example: children [Area, Meter, Area] with stop type Meter expands only the first Area.
        /// </summary>
        private void ExpandTillType(TreeItemWrapper thisNode, Type type)
        {
            if (thisNode.Children == null) return;

            foreach (TreeItemWrapper subNode in thisNode.Children)
            {
                if (type == subNode.ItemType)
                    return;
                subNode.IsExpanded = true;
                ExpandTillType(subNode, type);
            }
        }

        /// <summary>
        /// Collects weather nodes among the grandchildren of the first top-level node, which is
        /// where site weather assignments sit. Weather nodes at any other depth are not found.
        /// </summary>
        private List<TreeItemWrapper> FindWeathersById(long idToFind)
        {
            List<TreeItemWrapper> lst = new List<TreeItemWrapper>();

            if (TreeModel == null || TreeModel.Children == null || TreeModel.Children.Count == 0) return lst;

            // Assumes each child of the first top-level node has a Children collection.
            foreach (TreeItemWrapper item1 in TreeModel.Children[0].Children)
            {
                foreach (TreeItemWrapper item in item1.Children)
                {
                    if (item.ItemType == typeof(Weather) && item.ItemId == idToFind)
                    {
                        lst.Add(item);
                    }
                }
            }
            return lst;
        }

        /// <summary>
        /// Depth-first search returning the first node whose ItemType and ItemId both match. A null
        /// start means search from TreeModel; the start node itself only matches when its ItemType
        /// is not null.
        /// </summary>
        public TreeItemWrapper FindByIdAndType(TreeItemWrapper thisNode, long idToFind, Type typeToFind)
        {
            if (thisNode == null) thisNode = TreeModel;
            if (thisNode.ItemType != null && thisNode.ItemType == typeToFind && thisNode.ItemId == idToFind) return thisNode;
            if (thisNode.Children == null) return null;

            foreach (TreeItemWrapper subNode in thisNode.Children)
            {
                // Children are tested before recursing, so a direct child match returns without
                // descending into its subtree.
                if (subNode.ItemType == typeToFind && subNode.ItemId == idToFind) return subNode;
                TreeItemWrapper item = FindByIdAndType(subNode, idToFind, typeToFind);
                if (item != null) return item;
            }
            return null;
        }
        #endregion Recursive helpers
    }
}
