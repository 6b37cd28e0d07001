// Stand-in for Microsoft.Office.Interop.Excel: a block of cells of a worksheet.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A block of cells: its first row and column and its size. A range taken through Rows counts
    /// and indexes rows. A bounded range follows its sheet's rows when rows are deleted; one whose
    /// rows are all deleted can't be used any more, as in Excel.
    /// </summary>
    public class Range
    {
        private readonly Worksheet sheet;
        private int firstRow;
        private readonly int firstColumn;
        private int rowCount;
        private readonly int columnCount;
        private readonly bool byRows;

        internal Range(Worksheet sheet, int firstRow, int firstColumn, int rowCount, int columnCount, bool byRows)
        {
            this.sheet = sheet;
            this.firstRow = firstRow;
            this.firstColumn = firstColumn;
            this.rowCount = rowCount;
            this.columnCount = columnCount;
            this.byRows = byRows;
            if (rowCount != int.MaxValue)
                sheet.Register(this);
        }

        /// <summary>The rows of the range.</summary>
        public Range Rows => new Range(sheet, firstRow, firstColumn, Live(rowCount), columnCount, true);

        /// <summary>The number of the range's first row.</summary>
        public int Row => firstRow;

        /// <summary>The whole rows the range covers.</summary>
        public Range EntireRow => new Range(sheet, firstRow, 1, Live(rowCount), int.MaxValue, false);

        /// <summary>Rows taken through Rows count their rows; other ranges count their cells.</summary>
        public int Count => byRows ? Live(rowCount) : Live(rowCount) * columnCount;

        /// <summary>
        /// Range[n]: through Rows the n-th row, otherwise the n-th cell row by row. Range["B4"]:
        /// the cell B4, counted from the range's first cell.
        /// </summary>
        public Range this[object RowIndex]
        {
            get
            {
                Live(rowCount);
                var reference = RowIndex as string;
                if (reference != null)
                {
                    int row, column;
                    ParseReference(reference, out row, out column);
                    return new Range(sheet, firstRow + row - 1, firstColumn + column - 1, 1, 1, false);
                }

                var index = Convert.ToInt32(RowIndex);
                if (byRows)
                    return new Range(sheet, firstRow + index - 1, firstColumn, 1, columnCount, false);
                return new Range(sheet, firstRow + (index - 1) / columnCount, firstColumn + (index - 1) % columnCount, 1, 1, false);
            }
        }

        /// <summary>One cell, counted from the range's first cell: reading gives the cell's range, writing sets its value.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                Live(rowCount);
                return new Range(sheet, firstRow + Convert.ToInt32(RowIndex) - 1, firstColumn + Convert.ToInt32(ColumnIndex) - 1, 1, 1, false);
            }
            set
            {
                Live(rowCount);
                sheet.SetCell(firstRow + Convert.ToInt32(RowIndex) - 1, firstColumn + Convert.ToInt32(ColumnIndex) - 1, value);
            }
        }

        /// <summary>Deletes the whole rows the range covers; the rows below move up.</summary>
        public object Delete()
        {
            var count = rowCount == int.MaxValue ? Math.Max(0, sheet.RowCount - firstRow + 1) : Live(rowCount);
            sheet.DeleteRows(firstRow, count);
            return true;
        }

        /// <summary>
        /// Copies the values of the range (as far as its sheet holds rows and columns) to the
        /// range Destination, starting at its first cell; the destination may be another sheet or
        /// workbook.
        /// </summary>
        public object Copy(object Destination)
        {
            var destination = (Range)Destination;
            var lastRow = Math.Min((long)firstRow + Live(rowCount) - 1, sheet.RowCount);
            var lastColumn = Math.Min((long)firstColumn + columnCount - 1, sheet.ColumnCount);
            var values = new List<Tuple<int, int, object>>();
            for (var row = firstRow; row <= lastRow; row++)
                for (var column = firstColumn; column <= lastColumn; column++)
                    values.Add(Tuple.Create(row - firstRow, column - firstColumn, sheet.GetCell(row, column)));

            foreach (var value in values)
                if (value.Item3 != null)
                    destination.sheet.SetCell(destination.firstRow + value.Item1, destination.firstColumn + value.Item2, value.Item3);
            return true;
        }

        /// <summary>Fits row heights; plain text has none, so nothing changes.</summary>
        public object AutoFit()
        {
            return true;
        }

        internal double CountValues()
        {
            var lastRow = Math.Min((long)firstRow + Live(rowCount) - 1, sheet.RowCount);
            var lastColumn = Math.Min((long)firstColumn + columnCount - 1, sheet.ColumnCount);
            var count = 0;
            for (var row = firstRow; row <= lastRow; row++)
                for (var column = firstColumn; column <= lastColumn; column++)
                    if (Workbook.CellText(sheet.GetCell(row, column)).Length > 0)
                        count++;
            return count;
        }

        internal void RowsDeleted(int first, int count)
        {
            var last = first + count - 1;
            var rangeLast = firstRow + rowCount - 1;
            var removedAbove = Math.Max(0, Math.Min(firstRow - 1, last) - first + 1);
            var removedInside = Math.Max(0, Math.Min(rangeLast, last) - Math.Max(firstRow, first) + 1);
            firstRow -= removedAbove;
            rowCount -= removedInside;
        }

        private int Live(int rows)
        {
            if (rows <= 0)
                throw new InvalidOperationException("The rows of this range were deleted.");
            return rows;
        }

        private static void ParseReference(string reference, out int row, out int column)
        {
            column = 0;
            var i = 0;
            for (; i < reference.Length && char.IsLetter(reference[i]); i++)
                column = column * 26 + (char.ToUpperInvariant(reference[i]) - 'A' + 1);
            if (column == 0 || i == reference.Length || !int.TryParse(reference.Substring(i), out row) || row < 1)
                throw new ArgumentException(string.Format("'{0}' is no cell reference.", reference));
        }
    }
}
