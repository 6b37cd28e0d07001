/*
 * Fills a DevExpress grid view's popup menu with navigation, add-row, copy, delete, select-all,
 * paste, undo/redo and highlight commands, and runs those commands against the one GridView given
 * to the constructor and its BaseGridControl. CreatelMenuItems decides which items appear from the
 * view's read-only, editable, editing and selection state at the moment it is called. It hooks the
 * menu's CloseUp so that the handler is removed again when the menu closes. Clipboard work goes to
 * GridControlClipboardHelper, undo and redo to the control's UndoRedoHelper, and row adding and
 * highlighting to the control itself.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.Shell.Resources;

namespace Sytebex.Shell.View.Tools
{
    public class GridControlContextMenu
    {
        #region fields

        private readonly GridView _gridView;

        /// <summary>
        /// The view's control cast to BaseGridControl; the undo, redo, add-row and highlight
        /// commands all go through this reference.
        /// </summary>
        private readonly BaseGridControl _gridControl;

        #endregion

        #region properties

        /// <summary>
        /// Set for the span of a paste so that a second paste request arriving during it returns at
        /// once; this flag is separate from the one on GridViewShortKeyHandler.
        /// </summary>
        public bool IsGridUpdating { get; set; }

        #endregion //properties

        #region ctor

        public GridControlContextMenu(GridView gridView)
        {
            _gridView = gridView;
            _gridControl = _gridView.GridControl as BaseGridControl;
        }

        #endregion //ctor

        /// <summary>
        /// Appends items in fixed groups, each starting with BeginGroup so a separator is drawn
        /// before it; any menuType other than User leaves out the Add Row copy item and the
        /// highlight item.
        /// </summary>
        public void CreatelMenuItems(GridViewMenu gridViewMenu, GridMenuType menuType = GridMenuType.User)
        {
            // Each call subscribes once and gridViewMenu_CloseUp unsubscribes, so a menu object
            // reused for several openings does not collect duplicate handlers.
            gridViewMenu.CloseUp += gridViewMenu_CloseUp;
            gridViewMenu.Items.Add(CreateCheckItem("Navigate To Top", OnNavigateToTopClicked, null));
            gridViewMenu.Items.Add(CreateCheckItem("Navigate To Bottom", OnNavigateToBottomClicked, null));

            // The menu's own add-row items appear only when the grid's built-in AllowAddRows is
            // not True (that is, False or Default) and the view accepts edits.
            if (!_gridView.OptionsBehavior.ReadOnly && _gridView.Editable && _gridView.OptionsBehavior.AllowAddRows != DevExpress.Utils.DefaultBoolean.True)
            {
                var addItem = CreateCheckItem("Add Row (New)", OnAddRowNewClicked, null);
                addItem.BeginGroup = true;
                gridViewMenu.Items.Add(addItem);

                if (menuType == GridMenuType.User)
                {
                    gridViewMenu.Items.Add(CreateCheckItem(Strings.ContextMenu_AddRowCopy, OnAddRowCopyClicked,
                        null));
                }
            }

            // Copy and delete items need at least one selected cell or selected row; otherwise the
            // menu starts directly with the select-all group.
            if (_gridView.GetSelectedCells().Length > 0 || _gridView.SelectedRowsCount > 0)
            {
                var copyItem = CreateCheckItem(Strings.ContextMenu_CopySelection, OnCopyClicked,
                    ViewUtils.GetResImage("clip_copy"),
                    Shortcut.CtrlC);
                copyItem.BeginGroup = true;
                gridViewMenu.Items.Add(copyItem);

                gridViewMenu.Items.Add(CreateCheckItem("Copy Selection With Headers", OnCopyWithHeadersClicked,
                    ViewUtils.GetResImage("clip_cut"),
                    Shortcut.CtrlX));

                // Row-wise and column-wise copy are offered only when cells can be picked
                // individually, which means multi-select in CellSelect mode.
                if (_gridView.OptionsSelection.MultiSelect && _gridView.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect)
                {
                    gridViewMenu.Items.Add(CreateCheckItem("Copy Selected Row(s)", OnCopySelectedRowsClicked,
                        null));

                    gridViewMenu.Items.Add(CreateCheckItem("Copy Selected Column(s)", OnCopySelectedColumnClicked,
                        null));
                }

                // Only add delete if the gridview is editable
                if (!_gridView.OptionsBehavior.ReadOnly && _gridView.Editable && !_gridView.IsEditing &&
                    _gridView.OptionsBehavior.AllowDeleteRows != DevExpress.Utils.DefaultBoolean.True)
                {
                    // Unlike the other captions, this one is looked up by a key string, so
                    // ResourceManager.GetString returns null for the caption if no entry of that
                    // name exists.
                    var deleteItem = CreateCheckItem(Strings.ResourceManager.GetString("DeleteSelectedRows"),
                        OnDeleteRowClicked, null, Shortcut.CtrlD);
                    deleteItem.BeginGroup = true;
                    gridViewMenu.Items.Add(deleteItem);
                }
            }

            var selectAllItem = CreateCheckItem(Strings.ContextMenu_SelectAllRows, OnSelectAllClicked, null,
                Shortcut.CtrlA);
            selectAllItem.BeginGroup = true;
            gridViewMenu.Items.Add(selectAllItem);

            gridViewMenu.Items.Add(CreateCheckItem("Copy All Rows", OnCopyAllClicked, null));

            gridViewMenu.Items.Add(CreateCheckItem("Copy All Rows With Headers", OnCopyAllWithHeadersClicked,
                null));

            // Only add paste if the gridview is editable
            if (!_gridView.OptionsBehavior.ReadOnly && _gridView.Editable && !_gridView.IsEditing)
            {
                // Only cells whose column allows editing and is not read-only count as paste
                // targets.
                var cellsSelected = _gridView.GetSelectedCells().Where(x =>
                    x.Column.OptionsColumn.AllowEdit && !x.Column.OptionsColumn.ReadOnly).ToList();

                var anythingSelected = cellsSelected.Count > 0;

                // With no such cell, the focused cell is used instead when it is on a data row
                // (handle >= 0) or the new-item row and a column is focused. Example: no
                // selection, focus on row 4 in an editable column gives true; focus on a group row
                // with a negative handle gives false.
                if (!anythingSelected && (_gridView.FocusedRowHandle >= 0 || _gridView.FocusedRowHandle == GridControl.NewItemRowHandle) && _gridView.FocusedColumn != null)
                {
                    anythingSelected = _gridView.FocusedColumn.OptionsColumn.AllowEdit && !_gridView.FocusedColumn.OptionsColumn.ReadOnly;
                }

                var pasteItem = CreateCheckItem("Paste", OnPasteClicked,
                    ViewUtils.GetResImage("clip_paste"), Shortcut.CtrlV);
                // Paste is shown whenever the view is editable and not editing, but is enabled
                // only when the clipboard helper accepts the content and there is an editable
                // target.
                pasteItem.Enabled = GridControlClipboardHelper.CanPasteToGridControl(_gridView) && anythingSelected;
                gridViewMenu.Items.Add(pasteItem);
            }
            
            // Only add undo if the gridview is editable
            if (!_gridView.OptionsBehavior.ReadOnly && _gridView.Editable)
            {
                var undoItem = CreateCheckItem("Undo", OnUndoClicked, ViewUtils.GetResImage("undo"),
                    Shortcut.CtrlZ);
                undoItem.BeginGroup = true;
                // The enabled state is read once, when the menu is built, and does not follow
                // later changes while the menu is open.
                undoItem.Enabled = _gridControl.UndoRedoHelper.CanUndo;
                gridViewMenu.Items.Add(undoItem);
            }

            // Only add redo if the gridview is editable
            if (!_gridView.OptionsBehavior.ReadOnly && _gridView.Editable)
            {
                var redoItem = CreateCheckItem("Redo", OnRedoClicked, ViewUtils.GetResImage("redo"),
                    Shortcut.CtrlY);
                // Redo starts a separator only when Undo cannot run.
                redoItem.BeginGroup = !_gridControl.UndoRedoHelper.CanUndo;
                redoItem.Enabled = _gridControl.UndoRedoHelper.CanRedo;
                gridViewMenu.Items.Add(redoItem);
            }

            if (menuType == GridMenuType.User)
            {
                var itemHighlight = CreateCheckItem("Highlight / Unhighlight rows", OnHighlightClicked,
                    null, Shortcut.CtrlL);
                itemHighlight.BeginGroup = true;
                gridViewMenu.Items.Add(itemHighlight);
            }
        }
        
        /// <summary>
        /// Overload for items without a keyboard shortcut.
        /// </summary>
        public DXMenuItem CreateCheckItem(string caption, EventHandler clickHandler, Image image)
        {
            return CreateCheckItem(caption, clickHandler, image, Shortcut.None);
        }
        
        /// <summary>
        /// Builds a plain clickable DXMenuItem with the given shortcut attached; HotkeyPrefix Show
        /// makes an ampersand in the caption render as an underlined access key.
        /// </summary>
        public DXMenuItem CreateCheckItem(string caption, EventHandler clickHandler, Image image, Shortcut shortcut)
        {
            var item = new DXMenuItem(caption, clickHandler, image);
            item.Shortcut = shortcut;
            item.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            return item;
        }
        
        public void OnNavigateToTopClicked(object sender, EventArgs e)
        {
            _gridView.MoveFirst();
        }
        
        public void OnNavigateToBottomClicked(object sender, EventArgs e)
        {
            _gridView.MoveLast();
        }
        
        /// <summary>
        /// If the new-item row is focused, its open editor is closed and the row is committed
        /// first, so values typed there are kept before AddNewRow starts another row.
        /// </summary>
        public void OnAddRowNewClicked(object sender, EventArgs e)
        {
            if (_gridView.IsNewItemRow(_gridView.FocusedRowHandle))
            {
                _gridView.CloseEditor();
                _gridView.UpdateCurrentRow();
            }
            _gridControl.AddNewRow();
        }

        public void OnAddRowCopyClicked(object sender, EventArgs e)
        {
            _gridControl.AddNewRowByCloningTheSelectedOne();
        }
        
        public void OnCopyClicked(object sender, EventArgs e)
        {
            GridControlClipboardHelper.CopySelectedCellsToClipboard(_gridView, false, GridControlClipboardHelper.CopyMode.SelectedCells);
        }
        
        public void OnCopyWithHeadersClicked(object sender, EventArgs e)
        {
            GridControlClipboardHelper.CopySelectedCellsToClipboard(_gridView, true, GridControlClipboardHelper.CopyMode.SelectedCells);
        }

        public void OnCopySelectedRowsClicked(object sender, EventArgs e)
        {
            GridControlClipboardHelper.CopySelectedCellsToClipboard(_gridView, false, GridControlClipboardHelper.CopyMode.SelectedRows);
        }
        
        public void OnCopySelectedColumnClicked(object sender, EventArgs e)
        {
            GridControlClipboardHelper.CopySelectedCellsToClipboard(_gridView, false, GridControlClipboardHelper.CopyMode.SelectedColumn);
        }
        
        /// <summary>
        /// Works on the control's focused view, which need not be _gridView, and checks
        /// deletability and editability again at click time.
        /// </summary>
        public void OnDeleteRowClicked(object sender, EventArgs e)
        {
            var gridView = _gridControl.FocusedView as GridView;
            if (gridView != null && gridView.OptionsBehavior.AllowDeleteRows != DevExpress.Utils.DefaultBoolean.True && gridView.OptionsBehavior.Editable && !gridView.OptionsBehavior.ReadOnly)
            {
                // Before deleting, a neighbour of the selection is remembered as a data object,
                // because row handles shift once rows go away. Example: rows 0–9, rows 3–5
                // selected and row 3 focused keeps row 2's object, which FindRow later locates at
                // handle 2. With row 5 focused, row 6's object is kept instead and is found
                // afterwards at handle 3.
                object rowAround = null;
                // Failures while choosing the neighbour are swallowed; deletion still goes ahead
                // with rowAround left null.
                try
                {
                    var selRows = gridView.GetSelectedRows();
                    if (selRows.Length > 0)
                    {
                        if (gridView.FocusedRowHandle == selRows[0] && !gridView.IsFirstRow)
                        {
                            rowAround = gridView.GetRow(gridView.FocusedRowHandle - 1);
                        }
                        else if (gridView.FocusedRowHandle == selRows[selRows.Length - 1] && !gridView.IsLastRow)
                        {
                            rowAround = gridView.GetRow(gridView.FocusedRowHandle + 1);
                        }
                    }
                }
                catch
                {
                    // ignored
                }
                
                gridView.DeleteSelectedRows();
                // If deletion left focus on the new-item row while data rows remain, that row's
                // pending edits are cancelled and focus goes to the last row instead of the
                // remembered neighbour.
                if (gridView.RowCount > 0 && gridView.FocusedRowHandle == GridControl.NewItemRowHandle)
                {
                    gridView.CancelUpdateCurrentRow();
                    gridView.MoveLast();
                }
                else if (rowAround != null)
                {
                    // If the neighbour can no longer be located, the handle fails IsDataRow and
                    // focus stays where the deletion left it; exceptions here are swallowed as
                    // well.
                    try
                    {
                        var handle = gridView.FindRow(rowAround);
                        if (gridView.IsDataRow(handle))
                        {
                            gridView.FocusedRowHandle = handle;
                            gridView.MakeRowVisible(handle);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        
        public void OnSelectAllClicked(object sender, EventArgs e)
        {
            _gridView.SelectAll();
        }
        
        public void OnCopyAllClicked(object sender, EventArgs e)
        {
            GridControlClipboardHelper.CopySelectedCellsToClipboard(_gridView, false, GridControlClipboardHelper.CopyMode.AllRows);
        }
        
        public void OnCopyAllWithHeadersClicked(object sender, EventArgs e)
        {
            GridControlClipboardHelper.CopySelectedCellsToClipboard(_gridView, true, GridControlClipboardHelper.CopyMode.AllRows);
        }
        
        public void OnPasteClicked(object sender, EventArgs e)
        {
            // Re-entrancy guard: while a paste is already running through this instance, further
            // requests do nothing.
            if (IsGridUpdating)
            {
                return;
            }
            if (_gridView != null && _gridView.OptionsBehavior.Editable && !_gridView.OptionsBehavior.ReadOnly)
            {
                 // A modified new-item row is committed and the selection cleared before pasting,
                 // so the paste works against a saved row rather than the old selection.
                 if (_gridView.FocusedRowHandle == GridControl.NewItemRowHandle && _gridView.FocusedRowModified)
                 {
                     _gridView.UpdateCurrentRow();
                     _gridView.ClearSelection();
                 }

                IsGridUpdating = true;
                try
                {
                    GridControlClipboardHelper.PasteToGridControl(_gridView);

                    // The paste may itself have filled the new-item row, so that row is committed
                    // straight away.
                    if (_gridView.FocusedRowHandle == GridControl.NewItemRowHandle && _gridView.FocusedRowModified)
                        _gridView.UpdateCurrentRow();

                    // BeginSort here and EndSort in finally bracket the update so the view
                    // re-applies its sorting over the changed values. EndSort and the flag reset
                    // run even if the paste throws.
                    _gridView.BeginSort();
                }
                finally
                {
                    _gridView.EndSort();
                    IsGridUpdating = false;
                }
            }
        }
        
        public void OnUndoClicked(object sender, EventArgs e)
        {
            _gridControl.UndoRedoHelper.Undo();
        }
        
        public void OnRedoClicked(object sender, EventArgs e)
        {
            _gridControl.UndoRedoHelper.Redo();
        }
        
        public void OnHighlightClicked(object sender, EventArgs e)
        {
            _gridControl.ToggleHighlightingForSelectedRows();
        }
        
        /// <summary>
        /// Repaints the grid once the menu closes and detaches this handler from the menu that
        /// raised the event.
        /// </summary>
        private void gridViewMenu_CloseUp(object sender, EventArgs e)
        {
            _gridView.GridControl.Invalidate();
            (sender as GridViewMenu).CloseUp -= gridViewMenu_CloseUp;
        }
    }
}
