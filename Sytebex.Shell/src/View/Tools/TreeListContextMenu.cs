/*
 * Builds the right-click menu for a project tree list and turns each menu choice into a message
 * for the rest of the shell instead of editing the tree itself. CreatelMenuItems picks between two
 * menus: a short whole-tree menu when no node was clicked, and a full node menu whose items are
 * shown or enabled from the view model's operation flags and the tree kind. Clicks become one of
 * four kinds of message: an editor-change request for a new child record, an expand/collapse
 * event, a clipboard request, or a tree-change delete event. Cut, copy and paste read the globally
 * marked item before sending, so that its node can be refreshed afterwards. When the menu closes
 * it repaints the supplied controls and unhooks itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Observable;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.Delegation;
using Sytebex.UI.Infrastructure.Resources;
using Application = Sytebex.Shell.Application;
using Cursors = System.Windows.Forms.Cursors;

namespace Sytebex.Shell.View.Tools
{
    /// <summary>
    /// All four fields are set once in the constructor, so an instance describes the node and view
    /// model it was built with; a different node needs a new instance.
    /// </summary>
    public class TreeListContextMenu
    {
        /// <summary>
        /// These controls are invalidated when the menu closes; null entries in the array are
        /// skipped.
        /// </summary>
        private readonly Control[] _controlsToRepaint;
        /// <summary>
        /// The data item under the click. Null means empty tree space was clicked, and then only
        /// the whole-tree items are built. Every creation handler uses this node's id and type as
        /// the parent of the new record.
        /// </summary>
        private readonly TreeItemWrapper _selectedNode;
        /// <summary>
        /// Supplies the multi-row selection for delete, the iterator used to find the previously
        /// marked node, and the focused node refreshed after cut or copy.
        /// </summary>
        private readonly TreeList _treeList;
        /// <summary>
        /// Supplies the Is...Allowed flags and the ProjectTreeKind that decide which items are
        /// visible or enabled.
        /// </summary>
        private readonly ProjectTreeViewModel _viewModel;

        public TreeListContextMenu(TreeList treeList, Control[] controlsToRepaint, ProjectTreeViewModel viewModel, TreeItemWrapper selectedNode)
        {
            _treeList = treeList;
            _controlsToRepaint = controlsToRepaint;
            _viewModel = viewModel;
            _selectedNode = selectedNode;
        }

        /// <summary>
        /// When true, the Whole tree submenu of the node menu is disabled. It has no effect on the
        /// empty-space menu, because that menu adds the same items straight to the top level.
        /// </summary>
        public bool IsDisableTreeSubTree { get; set; }

        public void CreatelMenuItems(TreeListNodeMenu mainMenu)
        {
            // The CloseUp handler removes itself, so each call adds one subscription that lasts
            // for a single showing of the menu.
            mainMenu.CloseUp += treeListMenu_CloseUp;
            if (_selectedNode == null)
            {
                CreateMenuItemsForTree(mainMenu);
            }
            else
            {
                CreateMenuItemsForCell(mainMenu);
            }
        }

        /// <summary>
        /// The empty-space menu holds only the five align, expand-all and collapse-all items,
        /// placed at top level.
        /// </summary>
        private void CreateMenuItemsForTree(TreeListNodeMenu mainMenu)
        {
            var collection = mainMenu.Items;
            CreatWholeTreeSubMenu(collection);
        }

        /// <summary>
        /// Apart from New Measure, each creation item is always added and then hidden through
        /// Visible. A flag is usually paired with a tree kind: New Site shows only when
        /// IsNewSiteAllowed is true and the kind is ProjectTree. New Area and New Meter depend on
        /// their flag alone.
        /// </summary>
        private void CreateMenuItemsForCell(TreeListNodeMenu mainMenu)
        {
            DXMenuItem item = CreateCheckItem(Strings.ContextMenu_NewSite, OnNewSiteClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewSiteAllowed &&
                           _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.ProjectTree;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_NewWeather, OnNewWeatherClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewWeatherAllowed &&
                           _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.WeatherItems;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_NewArea, OnNewAreaClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewAreaAllowed;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_NewMeter, OnNewMeterClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewMeterAllowed;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_NewVariableDefinition, OnNewVariableDefinitionClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewVariableAllowed &&
                           _viewModel.ProjectTreeDataManager.ProjectTreeKind ==
                           ProjectTreeKind.VariableDefinitionItems;
            mainMenu.Items.Add(item);

            // Add Variable Value uses the same IsNewVariableAllowed flag as New Variable
            // Definition, but it appears in the project tree instead of the variable definition
            // tree.
            item = CreateCheckItem(Strings.ContextMenu_AddVariableValue, OnAddVariableValueClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewVariableAllowed &&
                           _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.ProjectTree;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_NewModification, OnAddModificationClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewModificationAllowed &&
                           _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.ProjectTree;
            mainMenu.Items.Add(item);

            // New Measure is added only when the project baseline method is PreRetrofit; under any
            // other method it is absent from the collection, not just hidden.
            if (CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit)
            {
                item = CreateCheckItem(Strings.ContextMenu_NewMeasure, OnAddMeasureClicked, null);
                item.Visible = _viewModel.ProjectTreeOperations.IsNewMeasureAllowed &&
                               _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.ProjectTree;
                mainMenu.Items.Add(item);
            }

            item = CreateCheckItem(Strings.ContextMenu_NewRateGroup, OnAddRateGroupClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewRateGroupAllowed &&
                           _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.Rates;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_NewRate, OnAddRateClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewRateAllowed &&
                           _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.Rates;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_NewRateConsumptionItem,
                OnAddRateConsumptionItemClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewRateConsumptionItemAllowed &&
                           _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.Rates;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_NewRateDemandItem, OnAddRateDemandItemClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewRateDemandItemAllowed &&
                           _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.Rates;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_NewRatePowerFactor, OnAddRatePowerFactorClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewRatePowerFactorAllowed &&
                           _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.Rates;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_NewRateMaxMinMonthly, OnAddRateMaxMinMonthlyClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewRateMaxMinMonthlyAllowed &&
                           _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.Rates;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_NewVariableCharge, OnAddVariableChargeClicked, null);
            item.Visible = _viewModel.ProjectTreeOperations.IsNewVariableChargeAllowed &&
                           _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.Rates;
            mainMenu.Items.Add(item);

            // BeginGroup draws a separator above Expand to, which divides the creation items from
            // the navigation items.
            var subExpandMenuItem = new DXSubMenuItem(Strings.ContextMenu_ExpandTo) { BeginGroup = true };
            mainMenu.Items.Add(subExpandMenuItem);

            // An Expand to target is disabled, not hidden, when its operation is not allowed. The
            // whole submenu is hidden outside the project tree.
            item = CreateCheckItem(Strings.Site, OnExpandToSiteClicked, null);
            item.Enabled = _viewModel.ProjectTreeOperations.IsExpandToSiteAllowed;
            subExpandMenuItem.Items.Add(item);

            item = CreateCheckItem(Strings.Area, OnExpandToAreaClicked, null);
            item.Enabled = _viewModel.ProjectTreeOperations.IsExpandToAreaAllowed;
            subExpandMenuItem.Items.Add(item);

            item = CreateCheckItem(Strings.Meter, OnExpandToMeterClicked, null);
            item.Enabled = _viewModel.ProjectTreeOperations.IsExpandToMeterAllowed;
            subExpandMenuItem.Items.Add(item);

            subExpandMenuItem.Visible =
                _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.ProjectTree;

            // Expand starts a new group only when the tree kind is WeatherItems; in other kinds it
            // follows the item above without a separator.
            item = CreateCheckItem(Strings.ContextMenu_Expand, OnExpandClicked, ViewUtils.GetResImage("plus_small"));
            item.BeginGroup =
                _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.WeatherItems;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_Collapse, OnCollapseClicked,
                ViewUtils.GetResImage("minus_small"));
            mainMenu.Items.Add(item);

            // These are the same align and expand-all items as in the empty-space menu, nested
            // under Whole tree and visible only in the project tree.
            var wholeTreeMenu = new DXSubMenuItem(Strings.ContextMenu_WholeTree);
            CreatWholeTreeSubMenu(wholeTreeMenu.Items);
            mainMenu.Items.Add(wholeTreeMenu);
            wholeTreeMenu.Visible =
                _viewModel.ProjectTreeDataManager.ProjectTreeKind == ProjectTreeKind.ProjectTree;

            // This flag can only disable the submenu. When it is false, the submenu keeps its
            // default enabled state.
            if (IsDisableTreeSubTree)
            {
                wholeTreeMenu.Enabled = false;
            }

            // Clipboard and delete items are present in every tree kind and are only enabled or
            // disabled. Cut opens a separator group, and Cut and Copy share the IsCutOrCopyAllowed
            // flag.
            item = CreateCheckItem(Strings.ContextMenu_Cut, OnCutClicked, ViewUtils.GetResImage("clip_cut"),
                Shortcut.CtrlX);
            item.BeginGroup = true;
            item.Enabled = _viewModel.ProjectTreeOperations.IsCutOrCopyAllowed;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_Copy, OnCopyClicked, ViewUtils.GetResImage("clip_copy"),
                Shortcut.CtrlC);
            item.Enabled = _viewModel.ProjectTreeOperations.IsCutOrCopyAllowed;
            mainMenu.Items.Add(item);

            item = CreateCheckItem(Strings.ContextMenu_Paste, OnPasteClicked, ViewUtils.GetResImage("clip_paste"),
                Shortcut.CtrlV);
            item.Enabled = _viewModel.ProjectTreeOperations.IsPasteAllowed;
            mainMenu.Items.Add(item);

            // Delete starts its own group, so it sits apart from the clipboard items.
            item = CreateCheckItem(Strings.ContextMenu_Delete, OnDeleteClicked,
                ViewUtils.GetResImage("clip_delete"), Shortcut.Del);
            item.BeginGroup = true;
            item.Enabled = _viewModel.ProjectTreeOperations.IsDeleteAllowed;
            mainMenu.Items.Add(item);
        }

        /// <summary>
        /// Fills any item collection it is given, so the same five items serve as the top level of
        /// the empty-space menu and as the Whole tree submenu.
        /// </summary>
        private void CreatWholeTreeSubMenu(DXMenuItemCollection items)
        {
            items.Add(CreateCheckItem(Strings.ContextMenu_AlignToSite,
                OnAllignToSiteClicked, null));
            items.Add(CreateCheckItem(Strings.ContextMenu_AlignToArea,
                OnAllignToAreaClicked, null));
            items.Add(CreateCheckItem(Strings.ContextMenu_AlignToMeter,
                OnAllignToMeterClicked, null));
            items.Add(CreateCheckItem(Strings.ContextMenu_ExpandAll, OnExpandAllClicked,
                ViewUtils.GetResImage("plus_small")));
            items.Add(CreateCheckItem(Strings.ContextMenu_CollapseAll, OnCollapseAllClicked,
                ViewUtils.GetResImage("minus_small")));
        }

        /// <summary>
        /// Invalidates each listed control so it is redrawn after the menu closes. It then
        /// unsubscribes from the menu that raised the event, so a reused menu does not collect
        /// handlers.
        /// </summary>
        private void treeListMenu_CloseUp(object sender, EventArgs e)
        {
            foreach (Control c in _controlsToRepaint)
            {
                c?.Invalidate();
            }

            ((TreeListNodeMenu)sender).CloseUp -= treeListMenu_CloseUp;
        }

        public DXMenuItem CreateCheckItem(string caption, EventHandler clickHandler, Image image)
        {
            return CreateCheckItem(caption, clickHandler, image, Shortcut.None);
        }

        /// <summary>
        /// Despite the name, this builds a plain DXMenuItem, not a check item. HotkeyPrefix.Show
        /// makes an ampersand in the caption render as an underlined access key instead of a
        /// literal character.
        /// </summary>
        public DXMenuItem CreateCheckItem(string caption, EventHandler clickHandler, Image image, Shortcut shortcut)
        {
            var item = new DXMenuItem(caption, clickHandler, image) { Shortcut = shortcut };
            item.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            return item;
        }

        /// <summary>
        /// The creation handlers differ only in the entity type they pass. The parent id and type
        /// always come from _selectedNode inside SendEditorChangedForNewRecord.
        /// </summary>
        public void OnNewVariableDefinitionClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(VariableDefinition));
        }

        /// <summary>
        /// Asks the user to choose a variable definition before requesting a new Variable editor.
        /// The chosen definition id travels as the message Parameter.
        /// </summary>
        public void OnAddVariableValueClicked(object sender, EventArgs e)
        {
            var parentForm = Application.WinFormsContainer.MainForm as RibbonForm;

            // Follows Parent links up to the owning Project node, because the dialog needs both
            // the project id and the clicked node's id.
            TreeItemWrapper projectItem = _selectedNode;
            while (projectItem.ItemType != typeof(Project)) projectItem = projectItem.Parent;

            // Maps the clicked node's type to a Level. Project and any type other than Site, Area
            // or Meter keep Level.Project; an Area node gives Level.Area.
            Level level = Level.Project;
            if (_selectedNode.ItemType == typeof(Project))
            {
                level = Level.Project;
            }
            else if (_selectedNode.ItemType == typeof(Site))
            {
                level = Level.Site;
            }
            else if (_selectedNode.ItemType == typeof(Area))
            {
                level = Level.Area;
            }
            else if (_selectedNode.ItemType == typeof(Meter))
            {
                level = Level.Meter;
            }

            var formChooseVariableDefinitionForm = new FormChooseVariableDefinition(projectItem.ItemId, _selectedNode.ItemId, level);
            // The dialog is shown modally with the main form as owner and CenterParent as start
            // position. Nothing is sent unless it closes with OK.
            formChooseVariableDefinitionForm.SetDesktopLocation(parentForm.Location.X, parentForm.Location.Y);
            formChooseVariableDefinitionForm.StartPosition = FormStartPosition.CenterParent;
            if (formChooseVariableDefinitionForm.ShowDialog(parentForm) == DialogResult.OK)
            {
                SendEditorChangedForNewRecord(sender, typeof(Variable),
                    formChooseVariableDefinitionForm.VariableDefinitionId);
            }
        }

        public void OnNewSiteClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(Site));
        }

        public void OnNewWeatherClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(Weather));
        }

        public void OnNewAreaClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(Area));
        }

        public void OnNewMeterClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(Meter));
        }

        public void OnAddModificationClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(Modification));
        }

        public void OnAddMeasureClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(Measure));
        }

        public void OnAddRateGroupClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(RateGroup));
        }

        public void OnAddRateClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(Rate));
        }

        public void OnAddRateConsumptionItemClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(RateConsumptionItem));
        }

        public void OnAddRateDemandItemClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(RateDemandItem));
        }

        public void OnAddRatePowerFactorClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(RatePowerFactorItem));
        }

        public void OnAddRateMaxMinMonthlyClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(RateMaxMinMonthlyItem));
        }

        public void OnAddVariableChargeClicked(object sender, EventArgs e)
        {
            SendEditorChangedForNewRecord(sender, typeof(VariableCharge));
        }

        /// <summary>
        /// Builds one EditorChangeMessage with IsCreateNew set, whose parent is always the clicked
        /// node. For example, New Meter on an area node sends EntityType Meter, ParentEntityType
        /// Area and that area's ItemId. Parameter stays null except for variable values.
        /// </summary>
        private void SendEditorChangedForNewRecord(object sender, Type entityType, object parameter = null)
        {
            Messages.Request.EditorChange.Send(new EditorChangeMessage
            {
                EntityType = entityType,
                IsCreateNew = true,
                ParentEntityId = _selectedNode.ItemId,
                ParentEntityType = _selectedNode.ItemType,
                Parameter = parameter
            });
        }

        /// <summary>
        /// All expand and collapse handlers follow one pattern. The first flag is false for the
        /// node-level items and true for the whole-tree items. The second flag is false only in the
        /// two collapse handlers. The type names the target level, or is null when no level is
        /// given.
        /// </summary>
        public void OnExpandToSiteClicked(object sender, EventArgs e)
        {
            Messages.Event.ExpandCollapseProjectTree.Send(new ExpandCollpaseTreeMessage(false, true, typeof(Site)));
        }

        public void OnExpandToAreaClicked(object sender, EventArgs e)
        {
            Messages.Event.ExpandCollapseProjectTree.Send(new ExpandCollpaseTreeMessage(false, true, typeof(Area)));
        }

        public void OnExpandToMeterClicked(object sender, EventArgs e)
        {
            Messages.Event.ExpandCollapseProjectTree.Send(new ExpandCollpaseTreeMessage(false, true, typeof(Meter)));
        }


        public void OnExpandClicked(object sender, EventArgs e)
        {
            // Expanding with (false, true) is the counterpart of OnCollapseClicked, which
            // passes (false, false).
            Messages.Event.ExpandCollapseProjectTree.Send(new ExpandCollpaseTreeMessage(false, true, null));
        }

        public void OnCollapseClicked(object sender, EventArgs e)
        {
            Messages.Event.ExpandCollapseProjectTree.Send(new ExpandCollpaseTreeMessage(false, false, null));
        }

        /// <summary>
        /// The align handlers pass the same level types as the Expand to handlers, but with the
        /// first flag true, matching their place in the whole-tree menu.
        /// </summary>
        public void OnAllignToSiteClicked(object sender, EventArgs e)
        {
            Messages.Event.ExpandCollapseProjectTree.Send(new ExpandCollpaseTreeMessage(true, true, typeof(Site)));
        }

        public void OnAllignToAreaClicked(object sender, EventArgs e)
        {
            Messages.Event.ExpandCollapseProjectTree.Send(new ExpandCollpaseTreeMessage(true, true, typeof(Area)));
        }

        public void OnAllignToMeterClicked(object sender, EventArgs e)
        {
            Messages.Event.ExpandCollapseProjectTree.Send(new ExpandCollpaseTreeMessage(true, true, typeof(Meter)));
        }

        /// <summary>
        /// Expand all and Collapse all match Expand and Collapse in their second flag and null
        /// type, but set the first flag to true.
        /// </summary>
        public void OnExpandAllClicked(object sender, EventArgs e)
        {
            Messages.Event.ExpandCollapseProjectTree.Send(new ExpandCollpaseTreeMessage(true, true, null));
        }

        public void OnCollapseAllClicked(object sender, EventArgs e)
        {
            Messages.Event.ExpandCollapseProjectTree.Send(new ExpandCollpaseTreeMessage(true, false, null));
        }

        /// <summary>
        /// Cut and copy act at once, without the confirmation or wait cursor that paste and delete
        /// use.
        /// </summary>
        public void OnCutClicked(object sender, EventArgs e)
        {
            CutAction();
        }

        public void OnCopyClicked(object sender, EventArgs e)
        {
            CopyAction();
        }

        /// <summary>
        /// Sets the wait cursor before the confirmation and paste. DoEvents lets the cursor change
        /// paint before the blocking work starts. The finally block restores the cursor even if the
        /// paste throws or the user declines.
        /// </summary>
        public void OnPasteClicked(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                System.Windows.Forms.Application.UseWaitCursor = true;
                System.Windows.Forms.Application.DoEvents();
                ShowPasteDialogAndPaste();
            }
            finally
            {
                System.Windows.Forms.Application.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Uses the same wait-cursor wrapping as paste, here around the delete confirmation and
        /// request.
        /// </summary>
        public void OnDeleteClicked(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                System.Windows.Forms.Application.UseWaitCursor = true;
                System.Windows.Forms.Application.DoEvents();
                ShowDeleteDialogAndDelete();
            }
            finally
            {
                System.Windows.Forms.Application.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads the previously marked item before sending, so the node marked before this cut can
        /// still be found after the request is handled. That old node is then refreshed, followed
        /// by the focused node.
        /// </summary>
        private void CutAction()
        {
            // Returns without sending anything when no node was clicked. The empty-space menu has
            // no Cut item, so the menu itself does not reach this path.
            if (ReferenceEquals(_selectedNode, null))
            {
                return;
            }

            var previousItem = Application.Context.GlobalState.CutOrCopiedProjectItem;
            Messages.Request.ClipboardProjectTreeItem.Send(new ClipboardTreeItemMessage(ClipboardMode.Cut,
                    _selectedNode));
            RepaintPreviousCutCopiedNodeStyle(previousItem);

            _treeList.RefreshNode(_treeList.FocusedNode);
        }

        /// <summary>
        /// Follows the same sequence as CutAction, but with ClipboardMode.Copy.
        /// </summary>
        private void CopyAction()
        {
            if (ReferenceEquals(_selectedNode, null))
            {
                return;
            }

            var previousItem = Application.Context.GlobalState.CutOrCopiedProjectItem;
            Messages.Request.ClipboardProjectTreeItem.Send(new ClipboardTreeItemMessage(ClipboardMode.Copy,
                    _selectedNode));
            RepaintPreviousCutCopiedNodeStyle(previousItem);

            _treeList.RefreshNode(_treeList.FocusedNode);
        }

        /// <summary>
        /// A null previous item means nothing was marked, so nothing is repainted. Otherwise the
        /// tree's node iterator runs RefreshUiNode on the nodes that
        /// TreeListOperationOnProvidedNode selects for that wrapper.
        /// </summary>
        private void RepaintPreviousCutCopiedNodeStyle(TreeItemWrapper prevCutCopiedItem)
        {
            if (!ReferenceEquals(prevCutCopiedItem, null))
            {
                var operation = new TreeListOperationOnProvidedNode(prevCutCopiedItem, RefreshUiNode);
                _treeList.NodesIterator.DoOperation(operation);
            }
        }

        /// <summary>
        /// The iterator callback redraws only the given UI node, not the whole tree.
        /// </summary>
        private void RefreshUiNode(TreeItemWrapper viewModelNode, TreeListNode uiNode)
        {
            uiNode.TreeList.RefreshNode(uiNode);
        }

        /// <summary>
        /// More than one selected row switches to a bulk confirmation over the whole selection.
        /// With zero or one selected rows, the clicked node is the target.
        /// </summary>
        private void ShowDeleteDialogAndDelete()
        {
            if (_treeList.Selection.Count > 1)
            {
                ShowDeleteSelectedDialogAndDelete();
            }
            else
            {
                // When deleting is not allowed, nothing happens, not even a prompt.
                if (_viewModel.ProjectTreeOperations.IsDeleteAllowed)
                {
                    string message = $"{Strings.ContextMenu_YouWantToDelete} '{_selectedNode.Name}'?";

                    // Variables and variable definitions get an extra warning line added under the
                    // question, joined with Environment.NewLine.
                    if (_selectedNode.ItemType == typeof(Variable))
                    {
                        message = string.Join(Environment.NewLine, message,
                            Strings.ContextMenu_YouWantToDeleteVariable);
                    }

                    if (_selectedNode.ItemType == typeof(VariableDefinition))
                    {
                        message = string.Join(Environment.NewLine, message,
                            Strings.ContextMenu_YouWantToDeleteVariableDefinition);
                    }

                    if (XtraMessageBox.Show(message, Strings.ContextMenu_ConfirmDelete,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        // The message carries the id, the type and this menu as sender. Removing
                        // the node is left to whatever handles ProjectTreeChange.
                        Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeDeleteNodeMessage(_selectedNode.ItemId, _selectedNode.ItemType, this));
                    }
                }
            }
        }

        /// <summary>
        /// Collects the data record behind each selected row and drops any row whose record is not
        /// a TreeItemWrapper. The list can be shorter than the selection, or empty, and it is sent
        /// either way once the user confirms.
        /// </summary>
        private void ShowDeleteSelectedDialogAndDelete()
        {
            if (_viewModel.ProjectTreeOperations.IsDeleteAllowed)
            {
                if (XtraMessageBox.Show($"{Strings.ContextMenu_YouWantToDeleteSelected}?",
                        Strings.ContextMenu_ConfirmDelete, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    var nodeList = new List<TreeItemWrapper>();

                    for (int i = 0; i < _treeList.Selection.Count; i++)
                    {
                        var nodeRecord = _treeList.GetDataRecordByNode(_treeList.Selection[i]) as TreeItemWrapper;
                        if (nodeRecord != null)
                        {
                            nodeList.Add(nodeRecord);
                        }
                    }

                    Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeDeleteSelectedNodesMessage(nodeList, this));
                }
            }
        }

        /// <summary>
        /// Captures the marked item before the paste request, as cut and copy do, so its node can
        /// be refreshed afterwards. A prompt appears only when IsPasteAllowed is true and global
        /// state holds a clipboard mode.
        /// </summary>
        private void ShowPasteDialogAndPaste()
        {
            var previousItem = Application.Context.GlobalState.CutOrCopiedProjectItem;

            if (_viewModel.ProjectTreeOperations.IsPasteAllowed)
            {
                if (Application.Context.GlobalState.ClipboardMode.HasValue)
                {
                    // Hands this menu's view model to the target wrapper before the confirmation
                    // and the paste request.
                    _selectedNode.TreeViewModel = _viewModel;

                    var clipboardMode = Application.Context.GlobalState.ClipboardMode.Value;
                    // The mode decides the wording. Copy uses the copy text, and any other mode
                    // uses the move text. The text is lower-cased inside the question and left
                    // as-is in the title.
                    var modeString = clipboardMode == ClipboardMode.Copy
                        ? Strings.ContextMenu_Copy.ToLower()
                        : Strings.ContextMenu_Move.ToLower();
                    var confirmString = clipboardMode == ClipboardMode.Copy
                        ? Strings.ContextMenu_Copy
                        : Strings.ContextMenu_Move;
                    string modifiedObjectName = Application.Context.GlobalState.CutOrCopiedProjectItem.Name;

                    if (XtraMessageBox.Show(
                            $"{Strings.ContextMenu_WouldYouLike} {modeString} '{modifiedObjectName}' {Strings.ContextMenu_Into} '{_selectedNode.Name}'",
                            $"{Strings.ContextMenu_Confirm} '{confirmString}'", MessageBoxButtons.YesNo) ==
                        DialogResult.Yes)
                    {
                        // The request carries only the target node; the item being pasted is
                        // whatever global state holds. Afterwards the previously marked node is
                        // refreshed.
                        Messages.Request.ClipboardProjectTreeItem.Send(new ClipboardTreeItemMessage(ClipboardMode.Paste,
                                _selectedNode));
                        RepaintPreviousCutCopiedNodeStyle(previousItem);
                    }
                }
            }
        }
    }
}
