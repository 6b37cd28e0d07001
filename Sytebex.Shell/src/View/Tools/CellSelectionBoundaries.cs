/*
 * Computes the bounding box of a grid view's selection as the min and max row handles and the min
 * and max visible column indexes. In cell-select mode the columns come from each row's selected
 * cells. In the other selection modes every visible column counts, so the column range spans the
 * whole visible grid.
 */
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;

namespace Sytebex.Shell.View.Tools
{
    public class CellSelectionBoundaries
    {
        public int MinRowIndex { get; set; }
        public int MaxRowIndex { get; set; }
        public int MinColumnDisplayIndex { get; set; }
        public int MaxColumnDisplayIndex { get; set; }

        public static CellSelectionBoundaries GetSelectionBoundariesFrom(GridView gridView)
        {
            // The start values are the opposite extremes, so the first candidate always replaces
            // them. With no selected rows, MinRowIndex stays int.MaxValue and MaxRowIndex stays
            // int.MinValue, and the columns behave the same way, so Min greater than Max marks an
            // empty selection.
            var minRowHandle = int.MaxValue;
            var maxRowHandle = int.MinValue;
            var minColumnIndex = int.MaxValue;
            var maxColumnIndex = int.MinValue;

            for (var i = 0; i < gridView.SelectedRowsCount; i++)
            {
                // Row handles are stored as row indexes as they stand. Example: selected rows 3, 7
                // and 5 give MinRowIndex 3 and MaxRowIndex 7.
                var rowHandle = gridView.GetSelectedRows()[i];
                MinInt(ref minRowHandle, rowHandle);
                MaxInt(ref maxRowHandle, rowHandle);
                if (gridView.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect)
                {
                    foreach (var visibleColumnIndex in from column in gridView.GetSelectedCells(rowHandle).ToList()
                                                       let visibleColumnIndex = column.VisibleIndex
                                                       select visibleColumnIndex)
                    {
                        MinInt(ref minColumnIndex, visibleColumnIndex);
                        MaxInt(ref maxColumnIndex, visibleColumnIndex);
                    }
                }
                else
                {
                    var visibleColumns = gridView.VisibleColumns;
                    for (var j = 0; j < visibleColumns.Count; j++)
                    {
                        var visibleColumnIndex = visibleColumns[j].VisibleIndex;
                        MinInt(ref minColumnIndex, visibleColumnIndex);
                        MaxInt(ref maxColumnIndex, visibleColumnIndex);
                    }
                }
            }
            return new CellSelectionBoundaries
            {
                MinRowIndex = minRowHandle,
                MaxRowIndex = maxRowHandle,
                MinColumnDisplayIndex = minColumnIndex,
                MaxColumnDisplayIndex = maxColumnIndex

            };
        }

        /// <summary>
        /// Lowers calculatedMin in place when the candidate is smaller; MaxInt mirrors this for the
        /// maximum.
        /// </summary>
        private static void MinInt(ref int calculatedMin, int candidate)
        {
            if (calculatedMin > candidate)
                calculatedMin = candidate;
        }

        private static void MaxInt(ref int calculatedMax, int candidate)
        {
            if (calculatedMax < candidate)
                calculatedMax = candidate;
        }
    }
}
