/*
 * Works out which project-tree commands (create child, expand, cut, copy, paste, delete) are
 * enabled for the node currently selected in the shared GlobalState, and carries out clipboard
 * pastes. The constructor subscribes to clipboard tree-item messages. A Cut or Copy message only
 * records the wrapper and mode in GlobalState, so one of them must come before a Paste, or the
 * Paste is ignored. A Paste runs PasteAndRefreshTree inside a loading form. That method asks
 * MoveTreeItem to copy or move the data through DataEditor, attaches the resulting wrapper under
 * the target, clears the clipboard state and broadcasts a node-change event. The permission
 * properties are recomputed from the current selection and administrator status on every read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DevExpress.XtraEditors;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Context;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Observable;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;

namespace Sytebex.Shell.ViewModel.Delegation {
    public class ProjectTreeOperations {

        /// <summary>
        /// Ordered from most general to most specific. IsCurrentItemMoreGeneralThan compares
        /// positions in this list, so inserting a level changes which expand commands are offered.
        /// </summary>
        private static readonly List<Type> ItemHierarchy = new List<Type>() {
            typeof (Project),
            typeof (Site),
            typeof (Area),
            typeof (Meter)
        };

        private readonly ProjectTreeDataManager _projectTreeDataManager;

        /// <summary>
        /// Every instance registers itself for clipboard messages, so the paste branch checks which
        /// tree owns the target before acting.
        /// </summary>
        public ProjectTreeOperations(ProjectTreeDataManager aProjectTreeDataManager) {
            GlobalState = Application.Context.GlobalState;
            Messages.Request.ClipboardProjectTreeItem.Register(this, new Action<ClipboardTreeItemMessage>(ClipboardTreeItemTask));
            _projectTreeDataManager = aProjectTreeDataManager;
        }

        public GlobalState GlobalState { get; private set; }

        /// <summary>
        /// Each IsNew… property builds the full list of allowed child types for the selected node
        /// and checks whether one type is in it.
        /// </summary>
        public bool IsNewRateGroupAllowed { get {return IsNewAllowed(typeof(RateGroup));}}
        public bool IsNewRateAllowed { get { return IsNewAllowed(typeof(Rate)); } }
        public bool IsNewRateConsumptionItemAllowed {get { return IsNewAllowed(typeof(RateConsumptionItem)); }}
        public bool IsNewRateDemandItemAllowed {get { return IsNewAllowed(typeof(RateDemandItem)); }}
        public bool IsNewRatePowerFactorAllowed { get { return IsNewAllowed(typeof(RatePowerFactorItem)); } }
        public bool IsNewRateMaxMinMonthlyAllowed {get { return IsNewAllowed(typeof(RateMaxMinMonthlyItem)); }}
        public bool IsNewVariableChargeAllowed {get { return IsNewAllowed(typeof(VariableCharge)); }}
        public bool IsNewSiteAllowed {get { return IsNewAllowed(typeof(Site)); }}
        public bool IsNewWeatherAllowed { get { return IsNewAllowed(typeof(Weather)); } }
        public bool IsNewModificationAllowed {get { return IsNewAllowed(typeof(Modification)); }}
        public bool IsNewMeasureAllowed {get { return IsNewAllowed(typeof(Measure)); }}
        public bool IsNewVariableAllowed {get { return IsNewAllowed(typeof(Variable)); }}
        public bool IsNewAreaAllowed { get { return IsNewAllowed(typeof(Area)); } }
        public bool IsNewMeterAllowed {get { return IsNewAllowed(typeof(Meter)); }}
        /// <summary>
        /// Only Site, Area and Meter creation are considered here. Rates, variables, weather and
        /// the other types do not count.
        /// </summary>
        public bool IsAtLeasOneAllowed {
            get { return IsAtLeasOneNewAllowedDelegate(); }
        }

        /// <summary>
        /// The expand commands compare hierarchy positions. With a Site selected (index 1),
        /// expanding to Area (index 2) is allowed, but expanding to Site is not, because 1 &lt; 1
        /// is false.
        /// </summary>
        public bool IsExpandToSiteAllowed { get { return IsCurrentItemMoreGeneralThan(typeof (Site)); } }

        public bool IsExpandToAreaAllowed { get { return IsCurrentItemMoreGeneralThan(typeof (Area)); } }

        public bool IsExpandToMeterAllowed { get { return IsCurrentItemMoreGeneralThan(typeof (Meter)); } }

        public bool IsCutOrCopyAllowed {get { return IsCutOrCopyAllowedDelegate(); }}

        public bool IsPasteAllowed {get { return IsPasteAllowedDelegate(); }}

        public bool IsDeleteAllowed { get { return NodeCanBeDeleted(); } }

        /// <summary>
        /// Cut and Copy change no data. They only replace whatever was on the clipboard before, so
        /// the last Cut or Copy wins.
        /// </summary>
        private void ClipboardTreeItemTask(ClipboardTreeItemMessage msg) {
            #region Cut

            if (msg.ClipboardMode == ClipboardMode.Cut) {
                GlobalState.CutOrCopiedProjectItem = msg.TreeItemWrapper;
                GlobalState.ClipboardMode = ClipboardMode.Cut;
                return;
            }

            #endregion
            #region Copy

            if (msg.ClipboardMode == ClipboardMode.Copy) {
                GlobalState.CutOrCopiedProjectItem = msg.TreeItemWrapper;
                GlobalState.ClipboardMode = ClipboardMode.Copy;
                return;
            }

            #endregion
            #region Paste

            if (msg.ClipboardMode == ClipboardMode.Paste) {
                // A Paste with nothing cut or copied does nothing.
                if (!GlobalState.ClipboardMode.HasValue) return;
                // Only the instance whose data manager owns the target's tree view model performs
                // the paste. The other registered instances return here, so a paste is not
                // repeated once per tree.
                if (msg.TreeItemWrapper == null || !ReferenceEquals(msg.TreeItemWrapper.TreeViewModel, _projectTreeDataManager.ViewModel)) return;

                var vloadMsg = GlobalState.ClipboardMode.Value == ClipboardMode.Copy ? "Copying..." : "Moving...";
                ViewUtils.DoInLoadingForm(() => PasteAndRefreshTree(msg), vloadMsg, true);
                return;
            }
            #endregion
        }

        private TreeItemWrapper CurrentlySelectedNode{
            get { return Application.Context.GlobalState.CurrentProjectItem; }
        }

        /// <summary>
        /// Position-based test. With Meter selected (index 3) and Area as the argument (index 2), 3
        /// &lt; 2 is false, so nothing is offered.
        /// </summary>
        private bool IsCurrentItemMoreGeneralThan(Type typeToCheck) {
            var currentItemType = CurrentlySelectedNode.ItemType;
            var currentItem = ItemHierarchy.IndexOf(currentItemType);
            var otherItem = ItemHierarchy.IndexOf(typeToCheck);

            if (currentItem < otherItem) return true;
            return false;
        }

        /// <summary>
        /// Returns false when nothing is selected or the user is not an administrator. Otherwise it
        /// maps the selected node's type to the child types that may be created under it.
        /// </summary>
        private bool IsNewAllowed(Type typeToAllow) {

            var isEditor = AuthContext.IsAdministrator;
            var isAdmin = AuthContext.IsAdministrator;

            var typesAllowed = new List<Type>();

            var newNode = CurrentlySelectedNode;

            if (newNode == null || !isAdmin) return false;

            if (isEditor) {
                if (newNode.ItemType == typeof (Project)) {
                    typesAllowed.Add(typeof (Site));
                    typesAllowed.Add(typeof (Variable));
                    typesAllowed.Add(typeof (Weather));
                    typesAllowed.Add(typeof(RateGroup));
                }

                if (newNode.ItemType == typeof (Site)) {
                    typesAllowed.Add(typeof (Area));
                    typesAllowed.Add(typeof (Variable));
                }

                if (newNode.ItemType == typeof (Area)) {
                    typesAllowed.Add(typeof (Meter));
                    typesAllowed.Add(typeof (Variable));
                }

                if (newNode.ItemType == typeof (Meter)) {
                    typesAllowed.Add(typeof (Variable));
                    typesAllowed.Add(typeof (Modification));
                    typesAllowed.Add(typeof (Measure));
                }

                if (newNode.ItemType == typeof(RateGroup)) {
                    typesAllowed.Add(typeof(Rate));
                    typesAllowed.Add(typeof(VariableCharge));
                }

                // Rate children are offered only when both the utility allows complicated rates
                // and this rate is complicated. Demand items also depend on the utility setting.
                if (newNode.ItemType == typeof (Rate)) {
                    var rate = (Rate)newNode.DataObject;

                    if (rate != null) {
                        var utility = rate.RateGroup.Utility;

                        if (utility.AllowComplicated && rate.IsComplicated) {
                            typesAllowed.Add(typeof(RateConsumptionItem));

                            if (utility.AllowDemand) typesAllowed.Add(typeof(RateDemandItem));

                            var hasPowerFactor = false;
                            var hasMaxMinMonthly = false;

                            // Power-factor and max/min-monthly items are limited to one each per
                            // rate. For example, a rate that already has a RatePowerFactorItem
                            // child no longer offers another one, even when the utility allows
                            // power factor.
                            foreach (var child in newNode.Children) {
                                if (child.ItemType == typeof(RatePowerFactorItem)) hasPowerFactor = true;
                                if (child.ItemType == typeof(RateMaxMinMonthlyItem)) hasMaxMinMonthly = true;
                            }

                            if (!hasPowerFactor && utility.AllowPowerFactor) typesAllowed.Add(typeof(RatePowerFactorItem));
                            if (!hasMaxMinMonthly && utility.AllowMaxMinMonthly) typesAllowed.Add(typeof(RateMaxMinMonthlyItem));
                        }
                    }
                }

            }
            else {
                if (newNode.ItemType == typeof (Project)) {
                    typesAllowed.Add(typeof (Weather));
                }
            }

            return typesAllowed.Contains(typeToAllow);
        }

        /// <summary>
        /// Used for the general "new" command, so it counts only the structural levels below
        /// Project.
        /// </summary>
        private bool IsAtLeasOneNewAllowedDelegate() {
            return IsNewSiteAllowed || IsNewAreaAllowed || IsNewMeterAllowed;
        }

        /// <summary>
        /// Cut and copy are refused for the project root and for report folders and definitions.
        /// Weather items can be cut or copied only in a tree whose kind is WeatherItems.
        /// </summary>
        private bool IsCutOrCopyAllowedDelegate() {
            if (AuthContext.IsAdministrator == false) return false;

            var currentItemType = CurrentlySelectedNode?.ItemType;
            return currentItemType != typeof (Project) && currentItemType != typeof (ReportFolder) && currentItemType != typeof (ReportDefinition)
                && (currentItemType != typeof (Weather) || _projectTreeDataManager.ProjectTreeKind == ProjectTreeKind.WeatherItems);
        }

        /// <summary>
        /// Paste is offered only when the selected node's type is a direct parent of the clipped
        /// item's type. An Area can go under a Site, for example, but not under a Project. Only an
        /// area's Variable goes, and only under an Area (its copy service takes an area).
        /// </summary>
        private bool IsPasteAllowedDelegate() {
            if (AuthContext.IsAdministrator == false) return false;
            if (Application.Context.GlobalState.CutOrCopiedProjectItem == null) return false;

            var clippedItem = Application.Context.GlobalState.CutOrCopiedProjectItem.ItemType;
            if (clippedItem == typeof (Variable))
                return CurrentlySelectedNode?.ItemType == typeof (Area) && Application.Context.GlobalState.CutOrCopiedProjectItem.Parent?.ItemType == typeof (Area);

            if (CurrentlySelectedNode != null && SmallUtils.IsGivenItemIsDirectParentTo(CurrentlySelectedNode.ItemType, clippedItem)) return true;

            return false;
        }

        /// <summary>
        /// The project root can never be deleted. Report folders and definitions are loaded through
        /// DataServices on every read, so reading this property costs a data lookup for those
        /// types. Any other node type can be deleted by an administrator.
        /// </summary>
        private bool NodeCanBeDeleted() {
            if (AuthContext.IsAdministrator == false) return false;
            var selectedNode = CurrentlySelectedNode;
            if (selectedNode == null) return false;
            if (selectedNode.ItemType == typeof(Project)) return false;

            if (selectedNode.ItemType == typeof(ReportFolder)) {
                var folder = Application.DataServices.GetReportFolderById(selectedNode.ItemId);
                // Only saved-report folders and report groups that have a parent whose Id is
                // greater than 1 can be deleted. Other folder types return false.
                if (folder.ReportFolderType == ReportFolderType.SavedReportFolder || folder.ReportFolderType == ReportFolderType.ReportGroup) {
                    if (folder.ParentReportFolder != null) {
                        return folder.ParentReportFolder.Id > 1;
                    }
                }

                return false;
            }

            if (selectedNode.ItemType == typeof(ReportDefinition)) {
                var report = Application.DataServices.GetReportDefinitionById(selectedNode.ItemId);
                // Only group reports and saved reports can be deleted.
                return report.ReportType == ReportType.GroupReport || report.ReportType == ReportType.SavedReport;
            }
            return true;
        }

        private void PasteAndRefreshTree(ClipboardTreeItemMessage msg) {
            // The mode is read again here because this runs later than the message check, inside
            // the loading form.
            var mode = GlobalState.ClipboardMode;
            if (!mode.HasValue) return;
            var source = Application.Context.GlobalState.CutOrCopiedProjectItem;
            var target = msg.TreeItemWrapper;

            var result = MoveTreeItem(source, target, mode);

            // For a cut, result is the same wrapper that MoveTreeItem detached from its old
            // parent, so this line attaches it under the target.
            if (result != null) target.Children.Add(result);

            // The clipboard is cleared even when the paste produced nothing, so a failed paste
            // needs a new Cut or Copy before another attempt.
            GlobalState.CutOrCopiedProjectItem = null;
            GlobalState.ClipboardMode = null;

            // The event is sent even when result is null, in which case Node is null. The dirty
            // flag and the selection change only on success.
            Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage {Mode = ChangeMode.NodeAddedDeleted, Node = result});
            if (result != null) Application.Context.ProjectInfo.IsDirty = true;
            if (result != null) result.IsSelected = true;
        }

        [SuppressMessage("ReSharper", "RedundantArgumentDefaultValue")]
        private TreeItemWrapper MoveTreeItem(TreeItemWrapper sourceItem, TreeItemWrapper targetItem, ClipboardMode? mode) {
            // A null mode returns null, and the caller then adds nothing.
            if (!mode.HasValue) return null;
            switch (mode) {
                case ClipboardMode.Copy:
                    TreeItemWrapper copy = null;
                    // Each copy branch asks DataEditor to copy by id into the target. A null
                    // return leaves copy null. Sites, areas and meters get full wrapper subtrees
                    // built by the Create… helpers, while leaf types get a single wrapper.
                    if (sourceItem.ItemType == typeof (Site)) {
                        var copyedSite = Application.DataEditor.CopySite(sourceItem.ItemId, targetItem.ItemId);
                        if (copyedSite != null) copy = CreateCopySiteTreeItemWrapper(copyedSite, targetItem);
                    }
                    else if (sourceItem.ItemType == typeof (Area)) {
                        var copyedArea = Application.DataEditor.CopyArea(sourceItem.ItemId, targetItem.ItemId);
                        if (copyedArea != null) copy = CreateCopyAreaTreeItemWrapper(copyedArea, targetItem);
                    }
                    else if (sourceItem.ItemType == typeof (Meter)) {
                        var copyedMeter = Application.DataEditor.CopyMeter(sourceItem.ItemId, targetItem.ItemId);
                        if (copyedMeter != null) copy= CreateCopyMeterTreeItemWrapper(copyedMeter, targetItem);
                    }
                    else if (sourceItem.ItemType == typeof (Modification)) {
                        var copyedModification = Application.DataEditor.CopyModification(sourceItem.ItemId, targetItem.ItemId);
                        if (copyedModification != null) copy = new TreeItemWrapper(copyedModification.Id, typeof (Modification), copyedModification.Name, targetItem);
                    }
                    else if (sourceItem.ItemType == typeof (Measure)) {
                        var copyedMeasure = Application.DataEditor.CopyMeasure(sourceItem.ItemId, targetItem.ItemId);
                        if (copyedMeasure != null) copy = new TreeItemWrapper(copyedMeasure.Id, typeof (Measure), copyedMeasure.Name, targetItem);
                    }
                    else if (sourceItem.ItemType == typeof (Variable)) {
                        var copyedVariable = Application.DataEditor.CopyVariable(sourceItem.ItemId, targetItem.ItemId);
                        if (copyedVariable != null) copy = new TreeItemWrapper(copyedVariable.Id, typeof (Variable), copyedVariable.Name, targetItem);
                    }
                    else if (sourceItem.ItemType == typeof (Weather)) {
                        var copyedWeather = Application.DataEditor.CopyWeather(sourceItem.ItemId, targetItem.ItemId);
                        // Tag is true only when IsTMY compares equal to true, so a missing value
                        // ends up as false.
                        if (copyedWeather != null) copy = new TreeItemWrapper(copyedWeather.Id, typeof (Weather), copyedWeather.Name, targetItem) { Tag = copyedWeather.IsTMY == true };
                    }
                    return copy;
                case ClipboardMode.Cut:
                    if (sourceItem.ItemType == typeof (Variable)) { XtraMessageBox.Show("Not implemented"); return null; }
                    // Only areas, meters, modifications and measures are moved. Any other type
                    // returns null without changing the tree or the data.
                    if (sourceItem.ItemType != typeof (Area) && sourceItem.ItemType != typeof (Meter) && sourceItem.ItemType != typeof (Modification) && sourceItem.ItemType != typeof (Measure)) return null;
                    // The wrapper leaves its old parent's children before the data move. The
                    // caller adds it to the target, which keeps it from appearing twice.
                    sourceItem.Parent.Children.Remove(sourceItem);

                    if (sourceItem.ItemType == typeof (Area)) { Application.DataEditor.MoveArea(sourceItem.ItemId, targetItem.ItemId); } else if (sourceItem.ItemType == typeof (Meter)) { Application.DataEditor.MoveMeter(sourceItem.ItemId, targetItem.ItemId); } else if (sourceItem.ItemType == typeof (Modification)) { Application.DataEditor.MoveModification(sourceItem.ItemId, targetItem.ItemId); } else if (sourceItem.ItemType == typeof (Measure)) { Application.DataEditor.MoveMeasure(sourceItem.ItemId, targetItem.ItemId); } else if (sourceItem.ItemType == typeof (Variable)) XtraMessageBox.Show("Not implemented");

                    // Updates the back-reference so that the wrapper's Parent matches its new
                    // place in the tree.
                    sourceItem.Parent = targetItem;
                    return sourceItem;
            }
            return null;
        }

        /// <summary>
        /// The wrapper tree mirrors the copied site: each area, with its own subtree, is added
        /// first, then the site's variables. The order of the children is the order in which they
        /// are added here.
        /// </summary>
        private TreeItemWrapper CreateCopySiteTreeItemWrapper(Site copyedSite, TreeItemWrapper parent) {
            var newItem = new TreeItemWrapper(copyedSite.Id, typeof (Site), copyedSite.Name, parent);
            copyedSite.Areas.ForEachNullable(item => newItem.Children.Add(CreateCopyAreaTreeItemWrapper(item, newItem)));
            copyedSite.Variables.ForEachNullable(item => newItem.Children.Add(new TreeItemWrapper(item.Id, typeof (Variable), item.Name, newItem)));
            return newItem;
        }

        /// <summary>
        /// Variables are added before meters, and each meter brings its own subtree.
        /// </summary>
        private TreeItemWrapper CreateCopyAreaTreeItemWrapper(Area copyedArea, TreeItemWrapper parent) {
            var newItem = new TreeItemWrapper(copyedArea.Id, typeof (Area), copyedArea.Name, parent);
            copyedArea.Variables.ForEachNullable(item => newItem.Children.Add(new TreeItemWrapper(item.Id, typeof (Variable), item.Name, newItem)));
            copyedArea.Meters.ForEachNullable(item => newItem.Children.Add(CreateCopyMeterTreeItemWrapper(item, newItem)));
            return newItem;
        }

        /// <summary>
        /// Modifications come first, then measures, then variables. All of them are leaves, so no
        /// further recursion is needed.
        /// </summary>
        private TreeItemWrapper CreateCopyMeterTreeItemWrapper(Meter copyedMeter, TreeItemWrapper parent) {
            var newItem = new TreeItemWrapper(copyedMeter.Id, typeof (Meter), copyedMeter.Name, parent);
            copyedMeter.Modifications.ForEachNullable(item => newItem.Children.Add(new TreeItemWrapper(item.Id, typeof (Modification), item.Name, newItem)));
            copyedMeter.Measures.ForEachNullable(item => newItem.Children.Add(new TreeItemWrapper(item.Id, typeof (Measure), item.Name, newItem)));
            copyedMeter.Variables.ForEachNullable(item => newItem.Children.Add(new TreeItemWrapper(item.Id, typeof (Variable), item.Name, newItem)));
            return newItem;
        }
    }
}
