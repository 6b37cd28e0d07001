using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.Shell.Model;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Utils;
using Sytebex.UI.Infrastructure.Utils;
using DXClipboard = System.Windows.Forms.Clipboard;

namespace Sytebex.Shell.View.Tools
{
    //https://docs.devexpress.com/WindowsForms/DevExpress.XtraGrid.Views.Grid.GridView.IsCellSelected.overloads
    //https://support.microsoft.com/en-us/kb/324146
    public static class GridControlClipboardHelper
    {
        public enum CopyMode
        {
            SelectedCells,
            AllRows,
            SelectedRows,
            SelectedColumn
        }

        /// <summary>
        /// Copy simple rectangular selection of a grid, supports multi-select though
        /// </summary>
        public static void CopySelectedCellsToClipboard(GridView gridView, bool includeHeaders, CopyMode CopyMode = CopyMode.SelectedCells)
        {
            // With nothing selected there is nothing to copy, except when copying all rows.
            if (gridView.SelectedRowsCount == 0 && CopyMode != CopyMode.AllRows)
            {
                return;
            }

            // In row or checkbox selection modes, a cell copy copies whole rows.
            if (CopyMode == CopyMode.SelectedCells && gridView.OptionsSelection.MultiSelect && gridView.OptionsSelection.MultiSelectMode != GridMultiSelectMode.CellSelect)
            {
                //Chec the case where we are copying and the grid is in RowSelect or CheckBoxRowSelect, in which case we copy the rows
                CopyMode = CopyMode.SelectedRows;
            }

            StringBuilder headerSb = new StringBuilder();
            StringBuilder sb = new StringBuilder();

            // Get the min and max, ignoring the actual order in which the cells were selected
            CellSelectionBoundaries cellSelectionBoundaries = CellSelectionBoundaries.GetSelectionBoundariesFrom(gridView);
            // Bounds of the selection by row index and visible column index, ignoring the order of
            // selection.
            var minRow = cellSelectionBoundaries.MinRowIndex;
            var maxRow = cellSelectionBoundaries.MaxRowIndex;
            var minCol = cellSelectionBoundaries.MinColumnDisplayIndex;
            var maxCol = cellSelectionBoundaries.MaxColumnDisplayIndex;

            //Modify selection according to CopyMode
            if (CopyMode == CopyMode.AllRows)
            {
                minRow = 0;
                maxRow = gridView.RowCount - 1;

                if (gridView.VisibleColumns.Count > 0)
                {
                    minCol = gridView.VisibleColumns[0].VisibleIndex;
                    maxCol = gridView.VisibleColumns[gridView.VisibleColumns.Count - 1].VisibleIndex;
                }
            }

            if (CopyMode == CopyMode.SelectedColumn)
            {
                minRow = 0;
                maxRow = gridView.RowCount - 1;
                if (gridView.OptionsSelection.MultiSelect && gridView.OptionsSelection.MultiSelectMode != GridMultiSelectMode.CellSelect)
                {
                    // In row selection modes a column copy spans every visible column. Only the
                    // columns that have a selected cell are filled.
                    minCol = gridView.VisibleColumns[0].VisibleIndex;
                    maxCol = gridView.VisibleColumns[gridView.VisibleColumns.Count - 1].VisibleIndex;
                }
            }

            if (CopyMode == CopyMode.SelectedRows)
            {
                // Select from first to last column because 'EntireRowSelect' selects just the first column
                if (gridView.VisibleColumns.Count > 0)
                {
                    minCol = gridView.VisibleColumns[0].VisibleIndex;
                    maxCol = gridView.VisibleColumns[gridView.VisibleColumns.Count - 1].VisibleIndex;
                }
            }

            // Step through the selection from top to bottom
            bool insertTab = false;

            for (int gridRowIndex = minRow; gridRowIndex <= maxRow; gridRowIndex++)
            {
                // Ignore grouped rows and other stuff that is not data
                if (gridView.IsDataRow(gridRowIndex))
                {
                    // Step through the selection from left to right
                    for (int gridColIndex = minCol; gridColIndex <= maxCol; gridColIndex++)
                    {
                        bool columnSelected = false;

                        //Check if the column is selected, since GridView.IsCellSelected(GridCell gridCell) doesn't guarantee the cell is selected
                        for (int row = minRow; row <= maxRow; row++)
                        {
                            if (gridView.IsCellSelected(row, gridView.VisibleColumns[gridColIndex]))
                            {
                                columnSelected = true;
                                break;
                            }
                        }

                        // Check if the cell is within the selection and if so add it to the StringBuilder.
                        var cellSelected = gridView.IsCellSelected(gridRowIndex, gridView.VisibleColumns[gridColIndex]);
                        if (CopyMode == CopyMode.AllRows
                            || CopyMode == CopyMode.SelectedRows
                            || (CopyMode == CopyMode.SelectedColumn && columnSelected)
                            || (CopyMode == CopyMode.SelectedCells && cellSelected))
                        {
                            // Headers are taken only while the first data row is written. After
                            // that, insertTab is true and no more headers are added.
                            if (!insertTab)
                            {
                                if (headerSb.Length > 0)
                                {
                                    headerSb.Append("\t");
                                }

                                var col = gridView.VisibleColumns[gridColIndex];
                                string bandName = ((col as BandedGridColumn)?.OwnerBand?.Caption ?? string.Empty);
                                if (bandName.Length > 0)
                                {
                                    bandName += " ";
                                }
                                // Control characters such as line breaks are removed so each
                                // header stays on one tab-separated line.
                                string headerText = Regex.Replace(string.Format("{0}{1}", bandName, col.Caption), @"\p{C}+", string.Empty);
                                headerSb.Append(headerText);
                            }

                            // Cells outside the selection still get their tab below, so every
                            // output line has the same number of fields.
                            object cellVal = gridView.GetRowCellValue(gridRowIndex, gridView.VisibleColumns[gridColIndex]);

                            if (cellVal == null)
                            {
                                sb.Append("");
                            }
                            else if (cellVal.GetType() == typeof(bool))
                            {
                                // Booleans are written as TRUE/FALSE.
                                if (((bool)cellVal))
                                    sb.Append("TRUE");
                                else
                                    sb.Append("FALSE");
                            }
                            else if (cellVal.GetType() == typeof(DateTime))
                            {
                                // Dates are copied as the grid shows them, following the column's
                                // display format.
                                sb.Append(gridView.GetRowCellDisplayText(gridRowIndex, gridView.VisibleColumns[gridColIndex]));
                            }
                            else if (cellVal.GetType() == typeof(decimal))
                            {
                                decimal dec = (decimal)cellVal;
                                // Any lowercase n in the column's format becomes C; for example
                                // "n2" becomes "C2".
                                string formatString = gridView.VisibleColumns[gridColIndex].DisplayFormat.FormatString.Replace("n", "C");
                                sb.Append(dec.ToString(formatString));

                            }
                            else if (cellVal.GetType() == typeof(double))
                            {
                                double dbl = (double)cellVal;
                                sb.Append(dbl.ToString());

                            }
                            else
                            {
                                sb.Append(Convert.ToString(cellVal));
                            }
                        }
                        // Add the tabs and end of line where needed.
                        if (gridColIndex != maxCol)
                        {
                            sb.Append("\t"); // Tab is a common delimiter.
                        }
                        else
                        {
                            sb.Append("\r\n");
                        }
                    } // Column Loop

                    insertTab = true;
                }
            } // Row Loop

            // Put the string on the clipboard. 
            // It can now be pasted into Excel or Wordpad.
            ThreadUtils.ClearClipBoard();
            if (includeHeaders)
            {
                // The header line goes first, followed by the data lines.
                headerSb.Append("\r\n");
                headerSb.Append(sb.ToString());
                ThreadUtils.CopyToClipBoard(headerSb.ToString());
            }
            else
            {
                ThreadUtils.CopyToClipBoard(sb.ToString());
            }
        }


        public static bool isMultiColumnClipboardData()
        {
            List<string[]> clipboardData = PasteClipboardHelper.GetClipboardData();
            // True only when the first clip row has two or more values.
            return clipboardData.Count > 0 && clipboardData[0].Length > 1;
        }

        private static void GetConversion(string clipboardValue, object dataSource, string fieldName, out ConversionError conversionError, out object convertedValue)
        {
            var columnType = BindingList_GetTypeOfPropertyNameAs(dataSource, fieldName);
            // An empty cell becomes null, so a blank clip value clears the target cell rather than
            // failing to convert.
            if (clipboardValue == string.Empty)
                clipboardValue = null;

            convertedValue = null;
            conversionError = ConversionUtils.ConvertStringToValue(columnType, clipboardValue, ref convertedValue);
        }

        private static void PasteToGridColumn(GridView gridView, GridColumn gridCol, int gridDataRowIndex, string clipboardValue, out ConversionError conversionError)
        {
            object convertedValue;
            GetConversion(clipboardValue, gridView.DataSource, gridCol.FieldName, out conversionError, out convertedValue);
            // Failed conversions and non-editable columns are silently skipped; the caller has
            // already warned about mismatches.
            if(conversionError == null && gridCol.OptionsColumn.AllowEdit && !gridCol.OptionsColumn.ReadOnly)
            {
                // The caller passes a data-source row index, which is turned back into a grid
                // handle before the write.
                int rowHandle = gridView.GetRowHandle(gridDataRowIndex);
                //add undo redo history entry before set value of cell
                if (gridView.Tag != null && gridView.Tag is GridUndoRedoHelper)
                {
                    (gridView.Tag as GridUndoRedoHelper).CellValueChanged(gridCol, rowHandle, convertedValue);
                }
                gridView.SetRowCellValue(rowHandle, gridCol, convertedValue);
            }
        }

        private static int BindingList_Count(object bindingDataList)
        {
            // The data source must expose a public int Count property. Otherwise InvokeMember
            // throws.
            return (int)bindingDataList.GetType().InvokeMember("Count", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, bindingDataList, null);
        }
        
        private static Type BindingList_GetTypeOfPropertyNameAs(object bindingDataList, string propertyName)
        {
            var type = bindingDataList.GetType();
            string memberName = "GetTypeOfPropertyNamedAs";
            // Data sources without this method give a null type, which is passed to the converter
            // as is.
            if (type.GetMember(memberName).Length == 0)
                return null;
            return (Type)type.InvokeMember(memberName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, bindingDataList, new object[] { propertyName });
        }
        private static void BindingList_RaiseListChangedEvents(object bindingDataList, bool value)
        {
            var type = bindingDataList.GetType();
            string memberName = "RaiseListChangedEvents";
            if (type.GetMember(memberName).Length == 0)
                return;
            type.InvokeMember(memberName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, bindingDataList, new object[] { value });
        }

        //adds a new row to bindingList if supported
        private static void BindingList_AddNew(object bindingDataList)
        {
            var type = bindingDataList.GetType();
            string memberName = "AddNew";
            if (type.GetMember(memberName).Length == 0)
                return;
            type.InvokeMember(memberName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, bindingDataList, null);
        }

        private static int GetLastClipDateFieldIndex(string[] clipRow, int start = 0)
        {
            // Scans from the right, so the rightmost date-like value wins. Returns -1 when no
            // value in the row is date-like.
            for (int t = clipRow.Length - 1; t >= start; t--)
            {
                string clipVal = clipRow[t].Trim();
                DateTime lastDate;
                // The current culture's date separator is required so that plain numbers, which
                // DateTime.TryParse may accept, are not taken as dates.
                string sep = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
                if (clipVal.Contains(sep) && DateTime.TryParse(clipVal, out lastDate))
                {
                    return t;
                }
            }
            return -1;
        }

        private static int GetLastGridDateColumnIndexInGrid(GridView gridView)
        {
            int lastGridDateColIndex = -1;
            // Scans from the right and returns the rightmost visible DateTime column, or -1 if
            // there is none.
            for (int gridColIndex = gridView.VisibleColumns.Count - 1; gridColIndex >= 0; gridColIndex--)
            {
                //don`t check if he column is Read Only, just used to set the proper index in grid
                if (gridView.VisibleColumns[gridColIndex].ColumnType == typeof(DateTime))
                {
                    lastGridDateColIndex = gridColIndex;
                    break;
                }
            }
            return lastGridDateColIndex;
        }

        public static bool CanPasteToGridControl(GridView gridView)
        {
            List<string[]> clipboardDataRows = PasteClipboardHelper.GetClipboardData();
            if (clipboardDataRows != null && clipboardDataRows.Count > 0)
            {
                // When no column is focused yet, VisibleIndex is negative; it is clamped to the
                // first column.
                var savedColVisibleIndex = Math.Max(gridView.FocusedColumn.VisibleIndex, 0); //when no column selected (grid just got focus) , set the first one for pasting

                bool multiSelect = gridView.GetSelectedCells().Length > 1;

                int startGridRowIndex = -1;
                int processingRowsCount = -1;
                int startGridColIndex = -1;
                int endGridColIndex = -1;
                GetColumnRange(clipboardDataRows, gridView, savedColVisibleIndex, 0, out startGridRowIndex, out processingRowsCount, out startGridColIndex, out endGridColIndex);

                bool allowedAndConvert = false;
                bool convertedData = false;

                // Only the first three clip rows are sampled, to keep this check cheap.
                for (int dataRowIndex = 0; dataRowIndex < Math.Min(clipboardDataRows.Count,3); dataRowIndex++) // only check first 3 or less rows
                {
                    int clipColIndex = 0;
                    for (int gridColIndex = startGridColIndex; gridColIndex <= endGridColIndex; gridColIndex++)
                    {
                        ConversionError conversionError = null;
                        // Becomes true once any target column in the range is editable. Pasting
                        // needs at least one such column.
                        convertedData = (convertedData || (!gridView.VisibleColumns[gridColIndex].ReadOnly && gridView.VisibleColumns[gridColIndex].OptionsColumn.AllowEdit && !gridView.VisibleColumns[gridColIndex].OptionsColumn.ReadOnly));

                        object convertedValue;
                        if (gridView.VisibleColumns[gridColIndex].ColumnType == typeof(DateTime))
                        {
                            DateTime convertedDate;
                            // DateTime and bool columns are tested by direct parsing. Every other
                            // type goes through the data source's type lookup.
                            if(DateTime.TryParse(clipboardDataRows[dataRowIndex][clipColIndex].Trim(),out convertedDate))
                            {
                                allowedAndConvert = true;//date only can be parsed
                            }
                        }
                        else if (gridView.VisibleColumns[gridColIndex].ColumnType == typeof(bool))
                        {
                            if(ConversionUtils.FromStringToBool(clipboardDataRows[dataRowIndex][clipColIndex]).HasValue)
                            {
                                allowedAndConvert = true;//bool only can be parsed
                            }
                        }
                        else
                        {
                            GetConversion(clipboardDataRows[dataRowIndex][clipColIndex], gridView.DataSource, gridView.VisibleColumns[gridColIndex].FieldName, out conversionError, out convertedValue);
                        }

                        // For date and bool columns conversionError stays null, so they always
                        // count as convertible here.
                        if (conversionError == null)
                        {
                            allowedAndConvert = true;
                        }
                        clipColIndex++;
                        if (clipColIndex >= clipboardDataRows[dataRowIndex].Length)
                        {
                            if (!multiSelect)
                            {
                                break;
                            }
                            clipColIndex = 0;
                        }
                    }
                }
                // Pasting is offered only if some target column is editable and at least one
                // sampled value converts.
                return convertedData && allowedAndConvert;
            }
            return false;
        }
        public static void PasteToGridControl(GridView gridView)
        {
            // Remember the current cursor and the form's wait flag so the outer finally block can
            // restore both.
            var cursor = Cursor.Current;
            bool wait = gridView.GridControl.FindForm().UseWaitCursor;
            Cursor.Current = Cursors.WaitCursor;

            gridView.GridControl.FindForm().UseWaitCursor = true;
            try
            {
                int bindingListItemsCount = BindingList_Count(gridView.DataSource);
                // Turn on list-changed notifications so the grid sees appended items and value
                // changes. Data sources without this member are skipped.
                BindingList_RaiseListChangedEvents(gridView.DataSource, true);

                List<string[]> clipboardDataRows = PasteClipboardHelper.GetClipboardData();
                if (clipboardDataRows != null && clipboardDataRows.Count > 0)
                {
                    int clipboardCols = clipboardDataRows[0].Length;
                    var savedColVisibleIndex = Math.Max(gridView.FocusedColumn.VisibleIndex, 0); //when no column selected (grid just got focus) , set the first one for pasting

                    bool multiSelect = gridView.GetSelectedCells().Length > 1;

                    int startGridRowIndex = -1;
                    int processingRowsCount = -1;
                    int startGridColIndex = -1;
                    int endGridColIndex = -1;
                    GetColumnRange(clipboardDataRows, gridView, savedColVisibleIndex, bindingListItemsCount, out startGridRowIndex, out processingRowsCount, out startGridColIndex, out endGridColIndex);

                    // Warn when the clipboard has more columns than the target range can take. For
                    // example, 4 clip columns into a range of 2..3 (2 columns) means 2 values are
                    // dropped. Cancel leaves the grid unchanged.
                    if (clipboardCols > endGridColIndex - startGridColIndex + 1
                        && XtraMessageBox.Show(Strings.CopyPasteWarningMessage, Strings.CopyPasteWarningTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        return;
                    }

                    //detect whether we can/cannot convert data to fit the target grid column dataType
                    //we wiil have warning message box to confirm to continue
                    List<int> gridRowHandles = new List<int>();
                    bool convertedData = false;
                    // Walks at most processingRowsCount grid rows from the start row. With a
                    // multi-cell selection, the clipboard rows repeat: a 2-row clip pasted over 5
                    // selected rows uses clip rows 0,1,0,1,0.
                    for (int gridRowIndex = startGridRowIndex, dataRowIndex = 0; dataRowIndex < processingRowsCount && gridRowIndex < startGridRowIndex + processingRowsCount; gridRowIndex++, dataRowIndex++)
                    {
                        if (multiSelect)
                        {
                            if (dataRowIndex >= clipboardDataRows.Count)
                            {
                                dataRowIndex = 0;
                            }
                        }
                        //collect gridRowHandles
                        if (gridRowIndex <= bindingListItemsCount - 1)
                        {
                            gridRowHandles.Add(gridView.GetDataSourceRowIndex(gridRowIndex));//get gridRowHandle using gridRowIndex
                        }
                        else
                        {
                            // A row past the end of the bound list has no data-source index yet,
                            // so its position stands in as the handle. The paste loop adds the
                            // list item when it reaches this value, and because the count grows by
                            // one each time, the next new row's value matches the count again.
                            gridRowHandles.Add(gridRowIndex);//it is a new row, gridRowIndex equal to gridRowHandle just because BindingList_Count(...) has not incresed , will be increased in the following try new row
                        }

                        // This pass only checks whether the values convert. After the first
                        // failure the remaining rows are not checked again, but their handles are
                        // still collected.
                        if (!convertedData)
                        {
                            int clipColIndex = 0;
                            for (int gridColIndex = startGridColIndex; gridColIndex <= endGridColIndex; gridColIndex++)
                            {
                                ConversionError conversionError = null;
                                object convertedValue;
                                GetConversion(clipboardDataRows[dataRowIndex][clipColIndex], gridView.DataSource, gridView.VisibleColumns[gridColIndex].FieldName, out conversionError, out convertedValue);
                                if (conversionError != null)
                                {
                                    convertedData = true;
                                }
                                clipColIndex++;
                                if (clipColIndex >= clipboardDataRows[dataRowIndex].Length)
                                {
                                    if (!multiSelect)
                                    {
                                        break;
                                    }
                                    clipColIndex = 0;
                                }
                            }
                        }
                    }                    

                    //we have data which can not convert to proper Grid Column DataType, e.g but we paste datetime to string,int, or paste string to boolean or int and other data types we can not convert
                    if (convertedData && XtraMessageBox.Show("Some of the pasted data cannot be converted to match the data type of grid columns. Continue with paste?", "Possible copy/paste mismatch", MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        return;
                    }

                    bool immediateUpdateRowPosition = gridView.OptionsBehavior.ImmediateUpdateRowPosition;
                    // Rows are not re-sorted or re-filtered after each cell write during the
                    // paste. The setting is restored in the finally block.
                    gridView.OptionsBehavior.ImmediateUpdateRowPosition = false;//increases speed 

                    try
                    {
                        bool insertedNewRows = false;
                        int clipRowIndex = 0;                        

                        foreach (int gridRowHandle in gridRowHandles)
                        {
                            // With a multi-cell selection, the clip row index wraps so a short
                            // clipboard fills every selected row.
                            if (multiSelect)
                            {
                                if (clipRowIndex >= clipboardDataRows.Count)
                                {
                                    clipRowIndex = 0;
                                }
                            }
                            //try to add new rows
                            if (gridRowHandle > bindingListItemsCount)
                            {
                                break;
                            }
                            else if (gridRowHandle == bindingListItemsCount)
                            {
                                if (gridView.OptionsBehavior.AllowAddRows == DevExpress.Utils.DefaultBoolean.False)
                                {
                                    break;
                                }
                                BindingList_AddNew(gridView.DataSource);
                                insertedNewRows = true;
                                // Read the count again so the next appended handle is compared
                                // against the grown list.
                                bindingListItemsCount = BindingList_Count(gridView.DataSource);

                                //try to add the row to undo/redo list
                                int newRowHandle = gridView.GetRowHandle(bindingListItemsCount - 1);
                                if (gridView.Tag != null && gridView.Tag is GridUndoRedoHelper)
                                {
                                    (gridView.Tag as GridUndoRedoHelper).NewRowAdded(newRowHandle);
                                }
                            }

                            int clipColIndex = 0;

                            for (int gridColIndex = startGridColIndex; gridColIndex <= endGridColIndex; gridColIndex++)
                            {
                                ConversionError conversionError = null;
                                PasteToGridColumn(gridView, gridView.VisibleColumns[gridColIndex], gridRowHandle, clipboardDataRows[clipRowIndex][clipColIndex], out conversionError);
                                clipColIndex++;
                                // When a clip row runs out of values, a single-cell paste stops at
                                // that column. A multi-cell paste starts the row's values over to
                                // fill the selected width.
                                if (clipColIndex >= clipboardDataRows[clipRowIndex].Length)
                                {
                                    if (!multiSelect)
                                    {
                                        break;
                                    }
                                    clipColIndex = 0;
                                }
                            }                            

                            clipRowIndex++;
                            // A single-cell paste ends after the last clip row. A multi-cell paste
                            // wraps and keeps going until every collected handle has been used.
                            if (clipRowIndex >= clipboardDataRows.Count)
                            {
                                if (!multiSelect)
                                {
                                    break;
                                }
                                clipRowIndex = 0;
                            }
                        }
                    }
                    finally
                    {
                        //recover
                        gridView.OptionsBehavior.ImmediateUpdateRowPosition = immediateUpdateRowPosition;

                        //try to bring focus back to the position before the pasting
                        gridView.FocusedColumn.VisibleIndex = savedColVisibleIndex;
                        gridView.MakeRowVisible(gridView.FocusedRowHandle);
                    }
                }
            }
            finally
            {
                // Restore the cursor and the form's wait state even if the paste fails or returns
                // early.
                Cursor.Current = cursor;
                gridView.GridControl.FindForm().UseWaitCursor = wait;
            }

        }

        private static void GetSmartColumnRange(List<string[]> clipboardDataRows, GridView gridView, int savedColVisibleIndex, int minGridColumnIndex, int maxGridColumnIndex, out int startGridColIndex, out int endGridColIndex)
        {
            var clipboardColsCount = clipboardDataRows[0].Length;

            int lastClipboardStringOrDateFieldIndex = GetLastClipDateFieldIndex(clipboardDataRows[0]);//check date colmns first

            //last date grid column index,we need to set the end index based on the count of clipboardCols    	
            int lastGridDateColumnIndex = GetLastGridDateColumnIndexInGrid(gridView);

            if (lastClipboardStringOrDateFieldIndex >= 0)//date field
            {
                if (lastGridDateColumnIndex >= lastClipboardStringOrDateFieldIndex)
                {
                    // Line up the last date in the clipboard with the grid's last DateTime column.
                    // For example, a clip date at index 2 and a grid date column at 5 give a start
                    // column of 3.
                    startGridColIndex = lastGridDateColumnIndex - lastClipboardStringOrDateFieldIndex;
                }
                else//no date grid column found, just set it as selectStartGridColIndex
                {

                    // The grid's last date column is too far left to line up with the clip date,
                    // so paste from the focused column.
                    startGridColIndex = savedColVisibleIndex;
                }
            }
            else//no date fields,we try to make it close the last data field in grid given the savedClindex, or maybe we just paste data in the column with the savedClindex
            {
                //edit here to ensure the first editable column index can be used.
                var firstEditableColumnIndex = Math.Max(minGridColumnIndex, lastGridDateColumnIndex + 1);

                // Move the start to firstEditableColumnIndex only when three things hold: the
                // focus is left of it, the clipboard would reach it anyway, and the whole
                // clipboard fits from there to the last column.
                if (savedColVisibleIndex < firstEditableColumnIndex && savedColVisibleIndex + clipboardColsCount >= firstEditableColumnIndex && maxGridColumnIndex - firstEditableColumnIndex + 1 >= clipboardColsCount)
                {
                    startGridColIndex = firstEditableColumnIndex;
                }
                else
                {
                    startGridColIndex = savedColVisibleIndex;
                }
                // If the clipboard does not fit from the chosen start but exactly fills the
                // columns from firstEditableColumnIndex to the end, start there instead.
                if (maxGridColumnIndex - startGridColIndex + 1 < clipboardColsCount
                    && maxGridColumnIndex - firstEditableColumnIndex + 1 == clipboardColsCount)
                {
                    startGridColIndex = firstEditableColumnIndex;
                }
                //edit here to ensure the first editable column index can be used. (END)
            }


            // Clamp to the last visible column. For example, start 4 with 3 clip columns and 6
            // visible columns (max 5) gives end 5, and the third value is not pasted.
            endGridColIndex = Math.Min(startGridColIndex + clipboardColsCount - 1, maxGridColumnIndex);
        }

        private static void GetColumnRange(List<string[]> clipboardDataRows, GridView gridView, int savedColVisibleIndex, int bindingListItemsCount, out int startGridRowIndex, out int processingRowsCount, out int startGridColIndex, out int endGridColIndex)
        {
            bool multiSelect = gridView.GetSelectedCells().Length > 1;
            int[] selectedRowHandles = gridView.GetSelectedRows();

            int selectedGridRowsCount = (multiSelect == true) ? selectedRowHandles.Length : 0;
            int selectSpanGridColsCount = (multiSelect == true) ? gridView.GetSelectedCells(selectedRowHandles[0]).Length : 0;
            //Check for multiselect but if there is a a single row and the clipboard rows count is greater than 1, let teh logic process it as if it was a single cell is copied
            if (selectedGridRowsCount == 1 && selectSpanGridColsCount == gridView.VisibleColumns.Count && clipboardDataRows.Count > 1)
            {
                multiSelect = false;
                selectedGridRowsCount = 0;
                selectSpanGridColsCount = 0;
            }
            
            startGridRowIndex = (multiSelect == true) ? selectedRowHandles[0] : gridView.FocusedRowHandle;//if multiselect is true, use select start row index, otherwise,use focused row
            // A negative handle means no data row is focused (footer, group row or the new-item
            // row).
            if (startGridRowIndex < 0)
            {
                //if the active cell is in the footer or the first row isnt a data row, set the start row to the first item in teh bound list./New item row (-2147483647) if there is nodata in bound list
                startGridRowIndex = gridView.FocusedColumn.VisibleIndex < 0 ? 0 : bindingListItemsCount;
            }

            // A selection of more than one row limits the paste to that many rows. Otherwise every
            // clip row is pasted.
            processingRowsCount = selectedGridRowsCount > 1 ? selectedGridRowsCount : clipboardDataRows.Count;//when Multiselect is true, we will use minimum because the selected rows must within the range of clips, else ,we will use all the clip rows

            int minGridColumnIndex = savedColVisibleIndex;
            int maxGridColumnIndex = gridView.VisibleColumns.Count - 1;

            if (multiSelect)
            {
                startGridColIndex = gridView.GetSelectedCells(selectedRowHandles[0])[0].VisibleIndex;

                // A selection wider than one column sets the target width. A one-column selection
                // takes its width from the first clip row. For example, start 2 with 3 clip
                // columns gives end 4, clamped to the last visible column.
                endGridColIndex = Math.Min(startGridColIndex + ((selectSpanGridColsCount > 1) ? selectSpanGridColsCount : clipboardDataRows[0].Length) - 1, maxGridColumnIndex);//when selected range is one column, we just paste data based on the clipboard , else, we will use the gridselection cols count

                //edit here US1117
                if (selectSpanGridColsCount == gridView.VisibleColumns.Count)
                {
                    GetSmartColumnRange(clipboardDataRows, gridView, savedColVisibleIndex, minGridColumnIndex, maxGridColumnIndex, out startGridColIndex, out endGridColIndex);
                }
                //edit here US1117 (END)
            }
            else
            {
                GetSmartColumnRange(clipboardDataRows, gridView, savedColVisibleIndex, minGridColumnIndex, maxGridColumnIndex, out startGridColIndex, out endGridColIndex);
            }
        }
    }
}
