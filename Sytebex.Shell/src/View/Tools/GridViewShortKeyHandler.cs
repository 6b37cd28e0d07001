/*
 * Maps Ctrl+X, C, V, A, D, L, Z, Y and plain Delete on one GridView to the same clipboard,
 * select-all, delete, highlight and undo/redo actions that the grid context menu offers. The
 * constructor either hooks the view's KeyDown itself or, when customizeKeyDownHandler is true,
 * leaves the caller to forward key events to HandleEvent. Each recognised key is marked handled
 * and its key press is suppressed even when the action's own conditions stop it from running, so
 * the grid never gets its default behaviour for these keys.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Sytebex.Shell.View.Tools
{
    public class GridViewShortKeyHandler
    {
        private readonly GridView _gridView;
        private bool _customizeKeyDownHandler;

        /// <summary>
        /// Guards paste against re-entry, like the context menu's flag of the same name but kept
        /// separately for each instance.
        /// </summary>
        public bool IsGridUpdating { get; set; }

        public GridViewShortKeyHandler(GridView gridView, bool customizeKeyDownHandler = false)
        {
            _gridView = gridView;
            _customizeKeyDownHandler = customizeKeyDownHandler;
            if (!customizeKeyDownHandler)
            {
                gridView.KeyDown += GridViewKeyDown;
            }
        }

        private void GridViewKeyDown(object sender, KeyEventArgs e)
        {
            // Skips keys that an earlier subscriber has already handled.
            if (e.Handled)
                return;
            HandleEvent(e);
        }

        /// <summary>
        /// Public so that a host with its own KeyDown handler can forward events here; keys not
        /// listed fall through untouched.
        /// </summary>
        public void HandleEvent(KeyEventArgs e)
        {
            // Ctrl+X copies the selection with headers; nothing is removed from the grid.
            if (e.Control && e.KeyCode == Keys.X)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                GridControlClipboardHelper.CopySelectedCellsToClipboard(_gridView, true, GridControlClipboardHelper.CopyMode.SelectedCells);
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                var copyMode = GridControlClipboardHelper.CopyMode.SelectedCells;
                // Outside cell-select mode the copy works on whole rows. Example: in RowSelect
                // mode with two rows selected, both full rows are copied rather than a set of
                // cells.
                if (_gridView.OptionsSelection.MultiSelectMode != GridMultiSelectMode.CellSelect) { copyMode = GridControlClipboardHelper.CopyMode.SelectedRows; }
                GridControlClipboardHelper.CopySelectedCellsToClipboard(_gridView, false, copyMode);
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                // Follows the same commit, paste and re-sort sequence as the context menu's
                // OnPasteClicked, guarded by this instance's own flag.
                if (!IsGridUpdating && _gridView != null && _gridView.OptionsBehavior.Editable && !_gridView.OptionsBehavior.ReadOnly)
                {
                    if (_gridView.FocusedRowHandle == GridControl.NewItemRowHandle && _gridView.FocusedRowModified)
                    {
                        _gridView.UpdateCurrentRow();
                        _gridView.ClearSelection();
                    }

                    IsGridUpdating = true;
                    try
                    {
                        GridControlClipboardHelper.PasteToGridControl(_gridView);

                        if (_gridView.FocusedRowHandle == GridControl.NewItemRowHandle && _gridView.FocusedRowModified)
                            _gridView.UpdateCurrentRow();

                        _gridView.BeginSort();
                    }
                    finally
                    {
                        _gridView.EndSort();
                        IsGridUpdating = false;
                    }
                }
            }
            else if (e.Control && e.KeyCode == Keys.A)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                _gridView.SelectAll();
            }
            else if (e.Control && e.KeyCode == Keys.D)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                var gridView = _gridView;
                if (gridView != null && gridView.OptionsBehavior.AllowDeleteRows != DevExpress.Utils.DefaultBoolean.True && gridView.OptionsBehavior.Editable && !gridView.OptionsBehavior.ReadOnly)
                {
                    // The neighbouring row is kept as an object before deletion so that focus can
                    // be restored after handles shift, as in the context menu's delete.
                    object rowAround = null;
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

                    // After deletion, either the new-item-row recovery runs or the remembered
                    // neighbour is refocused and scrolled into view.
                    gridView.DeleteSelectedRows();
                    if (gridView.RowCount > 0 && gridView.FocusedRowHandle == GridControl.NewItemRowHandle)
                    {
                        gridView.CancelUpdateCurrentRow();
                        gridView.MoveLast();
                    }
                    else if (rowAround != null)
                    {
                        try
                        {
                            var handle = gridView.FindRow(rowAround);
                            if (gridView.IsDataRow(handle))
                            {
                                gridView.FocusedRowHandle = handle;
                                _gridView.MakeRowVisible(handle);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else if (e.Control && e.KeyCode == Keys.L)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                (_gridView.GridControl as BaseGridControl).ToggleHighlightingForSelectedRows();
            }
            else if (e.Control && e.KeyCode == Keys.Z)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                (_gridView.GridControl as BaseGridControl).UndoRedoHelper.Undo();
            }
            else if (e.Control && e.KeyCode == Keys.Y)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                (_gridView.GridControl as BaseGridControl).UndoRedoHelper.Redo();
            }
            else if (e.KeyCode == Keys.Delete && !_gridView.IsEditing)
            {
                // Plain Delete acts only outside an active editor, so it still erases text while a
                // cell is being edited; rows are removed through ViewUtils, without the neighbour
                // refocusing used for Ctrl+D.
                e.Handled = true;
                e.SuppressKeyPress = true;
                var gridView = _gridView;
                if (gridView != null && gridView.OptionsBehavior.AllowDeleteRows != DevExpress.Utils.DefaultBoolean.True && gridView.OptionsBehavior.Editable && !gridView.OptionsBehavior.ReadOnly)
                {
                    ViewUtils.DeleteSelectedRowsFromGrid(gridView);
                    // The same new-item-row recovery as after Ctrl+D: pending edits are cancelled
                    // and focus moves to the last row.
                    if (gridView.RowCount > 0 && gridView.FocusedRowHandle == GridControl.NewItemRowHandle)
                    {
                        gridView.CancelUpdateCurrentRow();
                        gridView.MoveLast();
                    }
                }
            }
        }
    }
}
