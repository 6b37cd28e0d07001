// Stand-in for Microsoft.Office.Interop.Excel: a worksheet, one list of cell values a row.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A sheet of a workbook. Rows and columns count from 1. The ranges it hands out follow its
    /// rows as Excel's do: deleting rows moves a range up or shrinks it.
    /// </summary>
    public class Worksheet
    {
        private const int MaxNameLength = 31;

        private readonly List<List<object>> rows = new List<List<object>>();
        private readonly List<Range> liveRanges = new List<Range>();
        private string name;

        internal Worksheet(Workbook workbook, string name)
        {
            Workbook = workbook;
            this.name = name;
        }

        internal Workbook Workbook { get; private set; }

        /// <summary>
        /// The sheet's name. As in Excel, a name longer than 31 characters or one that another
        /// sheet of the workbook already has is refused.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (string.IsNullOrEmpty(value) || value.Length > MaxNameLength)
                    throw new ArgumentException(string.Format("'{0}' is no valid sheet name.", value));
                if (Workbook.Sheets.HasName(value, this))
                    throw new ArgumentException(string.Format("The workbook already has a sheet named '{0}'.", value));
                name = value;
            }
        }

        /// <summary>All cells of the sheet; Cells[row, column] reads or writes one cell.</summary>
        public Range Cells => new Range(this, 1, 1, int.MaxValue, int.MaxValue, false);

        /// <summary>All cells of the sheet; Range["A5"] is the cell A5.</summary>
        public Range Range => Cells;

        /// <summary>All rows of the sheet; Rows[3] is the third row.</summary>
        public Range Rows => new Range(this, 1, 1, int.MaxValue, int.MaxValue, true);

        /// <summary>The cell at an A1 reference, as Range[reference].</summary>
        public Range this[string Cell] => Range[Cell];

        /// <summary>
        /// From A1 to the last line of the sheet and its widest row: every line of the file counts,
        /// empty or not. An empty sheet gives A1.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                var columns = rows.Count == 0 ? 1 : Math.Max(1, rows.Max(x => x.Count));
                return new Range(this, 1, 1, Math.Max(1, rows.Count), columns, false);
            }
        }

        /// <summary>Removes the sheet from its workbook; the last sheet of a workbook can't go.</summary>
        public void Delete()
        {
            if (Workbook.Sheets.Count <= 1)
                throw new InvalidOperationException("A workbook must keep at least one sheet.");
            Workbook.Sheets.Remove(this);
        }

        /// <summary>
        /// Copies the sheet, values and name, into the workbook of Before (placed in front of it)
        /// or of After (placed behind it). A name the target already has gets " (2)", " (3)"...
        /// </summary>
        public void Copy(object Before = null, object After = null)
        {
            var before = Before as Worksheet;
            var after = After as Worksheet;
            var anchor = before ?? after;
            if (anchor == null)
                throw new ArgumentException("Copy needs the sheet to copy before or after.");

            var target = anchor.Workbook;
            var copyName = name;
            for (var i = 2; target.Sheets.HasName(copyName, null); i++)
            {
                var suffix = string.Format(" ({0})", i);
                copyName = name.Substring(0, Math.Min(name.Length, MaxNameLength - suffix.Length)) + suffix;
            }

            var copy = new Worksheet(target, copyName);
            foreach (var row in rows)
                copy.rows.Add(new List<object>(row));

            var position = target.Sheets.PositionOf(anchor) + (before != null ? 0 : 1);
            target.Sheets.Insert(position, copy);
        }

        /// <summary>Selects the sheet; nothing is shown, so this changes nothing.</summary>
        public void Select(object Replace)
        {
        }

        internal int RowCount => rows.Count;

        internal int ColumnCount => rows.Count == 0 ? 0 : rows.Max(x => x.Count);

        internal void AppendRow(IEnumerable<object> values)
        {
            rows.Add(values.ToList());
        }

        internal IEnumerable<List<string>> RowTexts()
        {
            foreach (var row in rows)
            {
                var texts = row.Select(Workbook.CellText).ToList();
                while (texts.Count > 0 && texts[texts.Count - 1].Length == 0)
                    texts.RemoveAt(texts.Count - 1);
                yield return texts;
            }
        }

        internal object GetCell(int row, int column)
        {
            if (row < 1 || column < 1 || row > rows.Count || column > rows[row - 1].Count)
                return null;
            return rows[row - 1][column - 1];
        }

        internal void SetCell(int row, int column, object value)
        {
            if (row < 1 || column < 1)
                throw new ArgumentOutOfRangeException(nameof(row), "Rows and columns count from 1.");
            while (rows.Count < row)
                rows.Add(new List<object>());
            var cells = rows[row - 1];
            while (cells.Count < column)
                cells.Add(null);
            cells[column - 1] = value;
        }

        internal void Register(Range range)
        {
            liveRanges.Add(range);
        }

        /// <summary>Deletes whole rows; the rows below move up and the live ranges follow.</summary>
        internal void DeleteRows(int first, int count)
        {
            if (first <= rows.Count)
                rows.RemoveRange(first - 1, Math.Min(count, rows.Count - first + 1));
            foreach (var range in liveRanges)
                range.RowsDeleted(first, count);
        }
    }
}
