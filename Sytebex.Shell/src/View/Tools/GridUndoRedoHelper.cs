/*
 * Records edits made in a DevExpress GridView into a linear history list and replays them
 * backwards or forwards on Ctrl+Z and Ctrl+Y. A cell edit enters the list in two steps: the
 * CellValueChanging handler adds an open item holding the old value, and the CellValueChanged
 * handler completes it with the committed value. Row additions and deletions enter as items that
 * are already complete. HistoryPointer marks the last applied item, so a new record first cuts off
 * everything after it. Undo and Redo set InternalChange while they replay, which makes the
 * recording handlers return early, and they treat items stamped within 500 ms of their neighbour
 * as one step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.BindingSupport;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.View.Tools
{
    public class GridUndoRedoHelper
    {
        /// <summary>
        /// Upper bound on the list length, applied only when a cell edit is recorded; the oldest
        /// items are dropped first.
        /// </summary>
        private const int MaxHistoryItems = 10000;        
        private readonly GridView _gridView;

        /// <summary>
        /// Items in time order; entries up to HistoryPointer can be undone and any after it can be
        /// redone.
        /// </summary>
        private List<EditlHistoryItem> GridEditHistory = new List<EditlHistoryItem>();
        /// <summary>
        /// Index of the last applied item, -1 when nothing can be undone. For example, with 4 items
        /// and the pointer at 1, items 1 and 0 can be undone and items 2 and 3 can be redone.
        /// </summary>
        private int HistoryPointer = -1;


        public bool CanUndo
        {
            get
            {
                // True while at least one applied item remains, that is, while the pointer is 0 or
                // more.
                return GridEditHistory.Count > 0 && HistoryPointer >= 0 ? true : false;
            }
        }


        public bool CanRedo
        {
            get
            {
                // True when items exist past the pointer; with 3 items the pointer must be -1, 0
                // or 1.
                return GridEditHistory.Count > 0 && HistoryPointer < GridEditHistory.Count - 1 ? true : false;
            }
        }

        /// <summary>
        /// Set for the duration of Undo and Redo, so grid events caused by replaying history are
        /// not recorded again and a Ctrl+Z or Ctrl+Y processed by DoEvents during a replay does
        /// nothing.
        /// </summary>
        bool InternalChange = false;

        private enum ActionType { CellEditing, RowDeleting, RowAdding }


        public GridUndoRedoHelper(GridView gridView)
        {
            _gridView = gridView;

            // The helper is stored in the view's Tag only when the Tag is free, so an existing Tag
            // value is kept and the helper is then not reachable through it.
            if (_gridView.Tag == null)
            {
                _gridView.Tag = this;
            }

            // Both value events are needed: Changing opens a history item with the old value and
            // Changed completes it with the committed one.
            _gridView.CellValueChanging += _gridView_CellValueChanging;
            _gridView.CellValueChanged += _gridView_CellValueChanged;

            // Delete is handled in two stages: PreviewKeyDown runs first and opens items for the
            // selected cells, then ProcessGridKey completes them.
            _gridView.GridControl.ProcessGridKey += GridControl_ProcessGridKey;
            _gridView.GridControl.PreviewKeyDown += GridControl_PreviewKeyDown;

            _gridView.RowDeleted += _gridView_RowDeleted;
            _gridView.InitNewRow += _gridView_InitNewRow;
        }


        private void GridControl_ProcessGridKey(object sender, KeyEventArgs e)
        {
            // Handled and SuppressKeyPress stop the grid from also acting on the keystroke.
            if (e.KeyCode == Keys.Z && e.Control)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.Undo();
            }
            if (e.KeyCode == Keys.Y && e.Control)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.Redo();
            }


            // Delete with no open editor clears the selected cells. Each cell's value as read here
            // is passed as the new value, so the Changed handler completes the item opened in
            // GridControl_PreviewKeyDown for that cell.
            if (e.KeyCode == Keys.Delete)
            {
                if (_gridView.IsEditing == false)
                {
                    foreach (var cell in _gridView.GetSelectedCells())
                    {
                        var Column = cell.Column;
                        var RowHandle = cell.RowHandle;
                        var CellValue = _gridView.GetRowCellValue(RowHandle, Column);
                        this._gridView_CellValueChanged(null, new CellValueChangedEventArgs(RowHandle, Column, CellValue));
                    }

                    // Pairs with the BeginSort call made in GridControl_PreviewKeyDown.
                    _gridView.EndSort();
                }
            }
        }

        private void GridControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _gridView.BeginSort(); // to prevent double call from OnCellValueChanged


                // Each selected cell gets an open history item with its current value as OldValue
                // and null as NewValue; the Changing handler skips a cell whose open item already
                // has the same old value.
                foreach (var cell in _gridView.GetSelectedCells())
                {
                    var Column = cell.Column;
                    var RowHandle = cell.RowHandle;
                    this._gridView_CellValueChanging(null, new CellValueChangedEventArgs(RowHandle, Column, null));
                }
            }
        }




        /// <summary>
        /// Handle row deleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _gridView_RowDeleted(object sender, DevExpress.Data.RowDeletedEventArgs e)
        {
            // Follows the same pattern as the other recording handlers: return during replay, drop
            // the redo tail, append, then move the pointer to the end. The deleted row object is
            // kept so Undo can put it back at its data source index.
            if (InternalChange) return;

            // Example: with 5 items and the pointer at 2, items 4 and 3 are removed, leaving 3
            // items before the new one is added.
            while (GridEditHistory.Count > HistoryPointer + 1)
            {
                GridEditHistory.RemoveAt(GridEditHistory.Count - 1); // chop off the end
            }

            var item = new EditlHistoryItem(e.ListSourceIndex, e.Row, ActionType.RowDeleting);
            GridEditHistory.Add(item);
            HistoryPointer = GridEditHistory.Count - 1;
        }

        private void _gridView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            if (InternalChange) return;

            while (GridEditHistory.Count > HistoryPointer + 1)
            {
                GridEditHistory.RemoveAt(GridEditHistory.Count - 1); // chop off the end
            }

            // The row object and its data source index are captured now; Undo deletes the row
            // found at that index and Redo restores this object there.
            var Row = this._gridView.GetRow(e.RowHandle);
            var ListIndex = this._gridView.GetDataSourceRowIndex(e.RowHandle);

            var item = new EditlHistoryItem(ListIndex, Row, ActionType.RowAdding);
            GridEditHistory.Add(item);
            HistoryPointer = GridEditHistory.Count - 1;
        }

        /// <summary>
        /// Handle cell value change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _gridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Opens a cell-edit history item holding the value the cell had before the edit.
            if (InternalChange) return;

            // The redo tail is cut before the new-row check, so typing into the new item row still
            // discards redo history even though nothing is recorded for it.
            while (GridEditHistory.Count > HistoryPointer + 1)
                GridEditHistory.RemoveAt(GridEditHistory.Count - 1); // chop off the end

            if (e.RowHandle == GridControl.NewItemRowHandle)
                return; // ignore new row


            var Row = this._gridView.GetRow(e.RowHandle);
            var ListIndex = this._gridView.GetDataSourceRowIndex(e.RowHandle);
            var oldValue = _gridView.GetRowCellValue(e.RowHandle, e.Column.FieldName);
            // Walks back through cell edits made since the last row add or delete, looking for an
            // open item on the same field and data source row; a completed item on that cell does
            // not stop the search.
            for (int i = GridEditHistory.Count - 1; i >= 0; i--)
            {
                EditlHistoryItem item = GridEditHistory[i];

                if (item.ActionType == ActionType.RowDeleting || item.ActionType == ActionType.RowAdding)
                {
                    // if row add/delete, treat item as new
                    break;
                }

                if (item.ActionType == ActionType.CellEditing && item.Column.FieldName == e.Column.FieldName && item.ListIndex == ListIndex && item.IsComplete == false)
                {
                    // Values are compared as strings with null as empty, so an open item whose old
                    // value was the int 5 and a current value of "5" count as the same edit and
                    // nothing new is added.
                    var a = oldValue != null ? oldValue.ToString() : "";
                    var b = item.OldValue != null ? item.OldValue.ToString() : "";
                    if (a == b)
                    {
                        return; // ignore duplicates
                    }
                    // A matching open item with a different old value stops the search, and a new
                    // item is added.
                    break;
                }
            }

            // e.Value is only a provisional NewValue; Redo applies it only after the Changed
            // handler marks the item complete.
            var historyItem = new EditlHistoryItem(ListIndex, e.Column, oldValue, e.Value, Row);
            GridEditHistory.Add(historyItem);

            // The pointer is set after trimming, so it still indexes the last item.
            while (GridEditHistory.Count > MaxHistoryItems)
            {
                GridEditHistory.RemoveAt(0); // remove the oldest, keep only the latest
            }

            HistoryPointer = GridEditHistory.Count - 1;
        }


        /// <summary>
        /// Handle cell value Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _gridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Completes the most recent cell-edit item for the same field and data source row,
            // searching back no further than the last row add or delete; if no item is found,
            // nothing is recorded.
            if (InternalChange) return;

            while (GridEditHistory.Count > HistoryPointer + 1)
            {
                GridEditHistory.RemoveAt(GridEditHistory.Count - 1); // chop off the end
            }

            var ListIndex = this._gridView.GetDataSourceRowIndex(e.RowHandle);

            for (int i = GridEditHistory.Count - 1; i >= 0; i--)
            {
                EditlHistoryItem item = GridEditHistory[i];

                if (item.ActionType == ActionType.RowDeleting || item.ActionType == ActionType.RowAdding)
                {
                    // if row add/delete, treat item as new
                    break;
                }

                if (item.ActionType == ActionType.CellEditing && item.Column.FieldName == e.Column.FieldName
                    && item.ListIndex == ListIndex)
                {
                    // If the committed value differs from the provisional one as a string, it
                    // replaces NewValue; an item that was already complete is completed again with
                    // the later value.
                    var a = e.Value != null ? e.Value.ToString() : "";
                    var b = item.NewValue != null ? item.NewValue.ToString() : "";
                    if (a != b)
                    {
                        item.NewValue = e.Value;
                        HistoryPointer = GridEditHistory.Count - 1;
                    }
                    item.IsComplete = true; // mark as changed committed
                    return;
                }
            }
        }


        #region public method


        /// <summary>
        /// Records a change made from code as one complete edit. The old value is read from the
        /// grid during the Changing step, so this should be called before the cell receives
        /// CellValue; if it is called afterwards, the old and new values match.
        /// </summary>
        public void CellValueChanged(GridColumn Column, int RowHandle, object CellValue)
        {
            CellValueChangedEventArgs e = new CellValueChangedEventArgs(RowHandle, Column, CellValue);

            _gridView_CellValueChanging(null, e);
            _gridView_CellValueChanged(null, e);
        }


        /// <summary>
        /// Records a row added from code as a RowAdding item for that row handle.
        /// </summary>
        public void NewRowAdded(int RowHandle)
        {
            InitNewRowEventArgs e = new InitNewRowEventArgs(RowHandle);

            _gridView_InitNewRow(null, e);
        }



        /// <summary>
        /// Attached only during Undo and Redo, so no editor can open while history is replayed,
        /// including from input processed by DoEvents.
        /// </summary>
        private void _gridView_ShowingEditorCancel(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }
        #endregion public method

        #region public event

        public delegate void UndoRedoEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised from the finally blocks of Undo and Redo after the grid update has ended, once
        /// replay has begun.
        /// </summary>
        public event UndoRedoEventHandler OnUndo;
        public event UndoRedoEventHandler OnRedo;


        #endregion public event



        public void Undo()
        {
            if (!CanUndo)
                return;
            if (InternalChange)
                return;

            // The open editor is closed before the flag is set, so its value completes the edit's
            // history item and Redo can replay it.
            _gridView.CloseEditor();

            // From here on, the recording handlers ignore the grid events raised by
            // SetRowCellValue, DeleteRow or RestoreItem.
            InternalChange = true;

            _gridView.ShowingEditor += _gridView_ShowingEditorCancel;


            // The previous cursor settings are saved so the finally block can restore them.
            // DoEvents processes pending messages before the replay, which is why the flag is
            // already set at this point.
            var PrevCursor = System.Windows.Forms.Application.UseWaitCursor;
            var PrevCurrentCursor = Cursor.Current;
            System.Windows.Forms.Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();

            // Clamps a pointer past the end back to the last item.
            if (HistoryPointer >= GridEditHistory.Count)
            {
                HistoryPointer = GridEditHistory.Count - 1;
            }


            _gridView.BeginUpdate();



            // IsViewUpdating is saved and forced on for the replay, then restored to its saved
            // value in the finally block.
            var bgc = _gridView.GridControl as BaseGridControl;
            var XDisableSourceUpdate = false;
            if (bgc != null)
            {
                XDisableSourceUpdate = bgc.IsViewUpdating;
                bgc.IsViewUpdating = true;
            }
            try
            {

                while (HistoryPointer >= 0)
                {
                    EditlHistoryItem item = GridEditHistory[HistoryPointer];

                    // Items store data source indexes, which are mapped to the current row handle
                    // here, so sorting or filtering after the edit still reaches the same record.
                    var hrow = _gridView.GetRowHandle(item.ListIndex);

                    // Restoring a deleted row needs the concrete list type. The data source type
                    // must exactly equal one of the four listed types; for any other type the row
                    // is not restored, but the pointer still moves back.
                    if (item.ActionType == ActionType.RowDeleting)
                    {
                        // restore the row
                        if (_gridView.DataSource.GetType().Equals(typeof(GridBindingList<RecordViewModel>)))
                        {
                            ((ExtendedBindingList<RecordViewModel>)(_gridView.DataSource as GridBindingList<RecordViewModel>)).RestoreItem(item.ListIndex, item.Row);
                        }
                        else if (_gridView.DataSource.GetType().Equals(typeof(BindingProxyList<ModificationItemRow>)))
                        {
                            ((ExtendedBindingList<ModificationItemRow>)(_gridView.DataSource as BindingProxyList<ModificationItemRow>)).RestoreItem(item.ListIndex, item.Row);
                        }
                        else if (_gridView.DataSource.GetType().Equals(typeof(BindingProxyList<MeasureItemRow>)))
                        {
                            ((ExtendedBindingList<MeasureItemRow>)(_gridView.DataSource as BindingProxyList<MeasureItemRow>)).RestoreItem(item.ListIndex, item.Row);
                        }
                        else if (_gridView.DataSource.GetType().Equals(typeof(BindingProxyList<MeasureModifierRow>)))
                        {
                            ((ExtendedBindingList<MeasureModifierRow>)(_gridView.DataSource as BindingProxyList<MeasureModifierRow>)).RestoreItem(item.ListIndex, item.Row);
                        }

                    }
                    else if (item.ActionType == ActionType.RowAdding)
                    {
                        // delete the added row
                        _gridView.DeleteRow(hrow);

                    }
                    else if (item.ActionType == ActionType.CellEditing)
                    {
                        // change the value back to the old value
                        _gridView.SetRowCellValue(hrow, item.Column, item.OldValue);
                    }
                    if (HistoryPointer >= 0)
                    {
                        HistoryPointer--;
                    }

                    // Example: items stamped at 0, 200 and 900 ms with the pointer at 2. The first
                    // Undo reverts item 2 and stops because item 1 is 700 ms earlier. The next
                    // Undo reverts item 1, finds item 0 only 200 ms earlier, reverts it too and
                    // ends with the pointer at -1.
                    if (HistoryPointer >= 0)
                    {
                        // Multiple undo operations within the time span are included.
                        var mspan = (item.changeTime - GridEditHistory[HistoryPointer].changeTime).TotalMilliseconds;
                        if (Math.Abs(mspan) > 500)
                        {
                            break;
                        }
                    }

                }
            }
            finally
            {


                // Cleanup runs even if a replay step throws, so the view update, IsViewUpdating,
                // the cursors, the editor handler and InternalChange are all restored.
                _gridView.EndUpdate();

                if (bgc != null)
                {
                    bgc.IsViewUpdating = XDisableSourceUpdate;
                }

                OnUndo?.Invoke(this, new EventArgs());


                System.Windows.Forms.Application.UseWaitCursor = PrevCursor;
                Cursor.Current = PrevCurrentCursor;

                _gridView.ShowingEditor -= _gridView_ShowingEditorCancel;

                InternalChange = false;
            }
        }


        public void Redo()
        {
            if (!this.CanRedo)
                return;
            if (InternalChange) return;

            // Unlike Undo, the flag is set before CloseEditor, so the handlers ignore a value
            // committed by closing the editor here and do not record it.
            InternalChange = true;

            _gridView.CloseEditor();
            _gridView.ShowingEditor += _gridView_ShowingEditorCancel;

            var PrevCursor = System.Windows.Forms.Application.UseWaitCursor;
            var PrevCurrentCursor = Cursor.Current;
            System.Windows.Forms.Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();

            // A pointer below -1 is reset to -1, so the replay starts at item 0.
            if (HistoryPointer + 1 < 0 && GridEditHistory.Count > 0)
                HistoryPointer = -1; // reset history

            _gridView.BeginUpdate();


            var bgc = _gridView.GridControl as BaseGridControl;
            var XDisableSourceUpdate = false;
            if (bgc != null)
            {
                XDisableSourceUpdate = bgc.IsViewUpdating;
                bgc.IsViewUpdating = true;
            }


            try
            {
                // Each pass advances the pointer first and then applies that item; the inner check
                // always holds given the loop condition.
                while (HistoryPointer < GridEditHistory.Count - 1)
                {
                    if (HistoryPointer < GridEditHistory.Count - 1)
                        HistoryPointer++;

                    EditlHistoryItem item = GridEditHistory[HistoryPointer];

                    var hrow = _gridView.GetRowHandle(item.ListIndex);

                    // Redoing an added row puts the stored row object back at its index through
                    // the same type dispatch that Undo uses for deletions.
                    if (item.ActionType == ActionType.RowAdding)
                    {
                        // re-add the deleted row
                        if (_gridView.DataSource.GetType().Equals(typeof(GridBindingList<RecordViewModel>)))
                        {
                            ((ExtendedBindingList<RecordViewModel>)(_gridView.DataSource as GridBindingList<RecordViewModel>)).RestoreItem(item.ListIndex, item.Row);
                        }
                        else if (_gridView.DataSource.GetType().Equals(typeof(BindingProxyList<ModificationItemRow>)))
                        {
                            ((ExtendedBindingList<ModificationItemRow>)(_gridView.DataSource as BindingProxyList<ModificationItemRow>)).RestoreItem(item.ListIndex, item.Row);
                        }
                        else if (_gridView.DataSource.GetType().Equals(typeof(BindingProxyList<MeasureItemRow>)))
                        {
                            ((ExtendedBindingList<MeasureItemRow>)(_gridView.DataSource as BindingProxyList<MeasureItemRow>)).RestoreItem(item.ListIndex, item.Row);
                        }
                        else if (_gridView.DataSource.GetType().Equals(typeof(BindingProxyList<MeasureModifierRow>)))
                        {
                            ((ExtendedBindingList<MeasureModifierRow>)(_gridView.DataSource as BindingProxyList<MeasureModifierRow>)).RestoreItem(item.ListIndex, item.Row);
                        }
                    }
                    else if (item.ActionType == ActionType.RowDeleting)
                    {
                        // delete the row
                        _gridView.DeleteRow(hrow);
                    }
                    else if (item.ActionType == ActionType.CellEditing)
                    {
                        // change the value to the new value
                        if (item.IsComplete)
                        {
                            // An open item has only its provisional value, so it is skipped while
                            // the pointer still moves past it.
                            _gridView.SetRowCellValue(hrow, item.Column, item.NewValue);
                        }
                    }


                    // Grouping mirrors Undo: the item just redone is compared with the next one,
                    // and a gap above 500 ms ends this Redo.
                    if (HistoryPointer < GridEditHistory.Count - 1)
                    {
                        // Multiple redo operations within the time span are included.
                        var mspan = (item.changeTime - GridEditHistory[HistoryPointer + 1].changeTime).TotalMilliseconds;
                        if (Math.Abs(mspan) > 500)
                        {
                            break;
                        }
                    }
                }
            }
            finally
            {


                _gridView.EndUpdate();

                if (bgc != null)
                {
                    bgc.IsViewUpdating = XDisableSourceUpdate;
                }


                OnRedo?.Invoke(this, new EventArgs());


                System.Windows.Forms.Application.UseWaitCursor = PrevCursor;
                Cursor.Current = PrevCurrentCursor;

                _gridView.ShowingEditor -= _gridView_ShowingEditorCancel;

                InternalChange = false;

            }
        }




        /// <summary>
        /// One history entry. A cell edit holds the column and the old and new values and starts
        /// open; row add and delete entries hold the row object and start complete.
        /// </summary>
        class EditlHistoryItem
        {
            public GridUndoRedoHelper.ActionType ActionType;

            public GridColumn Column;
            /// <summary>
            /// Index in the data source, not a row handle, so the entry stays tied to the same
            /// record when the view's row order changes.
            /// </summary>
            public int ListIndex;
            public object Row;
            public object OldValue;
            public object NewValue;

            /// <summary>
            /// False for a cell edit until CellValueChanged confirms it. Redo skips open edits, and
            /// the Changing handler uses them to drop duplicates.
            /// </summary>
            public bool IsComplete;

            /// <summary>
            /// Local time of creation, compared between neighbouring items to group replays within
            /// 500 ms.
            /// </summary>
            public DateTime changeTime;

            public EditlHistoryItem(int ListIndex, GridColumn Column, object oldValue, object newValue,
                object Row)
            {
                this.ActionType = GridUndoRedoHelper.ActionType.CellEditing;
                this.ListIndex = ListIndex;
                this.Column = Column;
                this.OldValue = oldValue;
                this.NewValue = newValue;
                this.Row = Row;
                this.IsComplete = false;
                changeTime = DateTime.Now;
            }


            /// <summary>
            /// Used for row adds and deletes, which leave Column, OldValue and NewValue null.
            /// </summary>
            public EditlHistoryItem(int ListIndex, object Row, GridUndoRedoHelper.ActionType actionType)
            {
                this.ActionType = actionType;
                this.ListIndex = ListIndex;
                this.Row = Row;
                this.IsComplete = true;
                changeTime = DateTime.Now;
            }
        }
    }

}
