// Stand-in for Microsoft.Office.Interop.Excel: a workbook read from and written to a plain sectioned text file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A workbook kept in memory. Its file is plain text: one row a line, cells split by tabs, one
    /// sheet a section. A line that starts with a form feed ('\f') starts the next section and
    /// holds that sheet's name after the form feed (an empty name gives SheetN); a file whose first
    /// line is no such line starts with Sheet1. The workbook formats write every sheet this way;
    /// xlTextWindows writes the first sheet alone with tabs, xlCSVWindows with commas.
    /// </summary>
    public class Workbook
    {
        internal const char SectionMark = '\f';

        private readonly Workbooks owner;
        private XlFileFormat fileFormat;

        internal Workbook(Workbooks owner, string fullName)
        {
            this.owner = owner;
            FullName = fullName;
            fileFormat = XlFileFormat.xlWorkbookNormal;
            Sheets = new Sheets();
        }

        internal string FullName { get; private set; }

        public Sheets Sheets { get; }

        internal static Workbook Load(Workbooks owner, string filename)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException(string.Format("'{0}' could not be found.", filename), filename);

            var workbook = new Workbook(owner, Path.GetFullPath(filename));
            Worksheet sheet = null;
            foreach (var line in File.ReadAllLines(filename, Encoding.UTF8))
            {
                if (line.Length > 0 && line[0] == SectionMark)
                {
                    var name = line.Substring(1);
                    sheet = new Worksheet(workbook, name.Length > 0 ? name : "Sheet" + (workbook.Sheets.Count + 1));
                    workbook.Sheets.Append(sheet);
                    continue;
                }

                if (sheet == null)
                {
                    sheet = new Worksheet(workbook, "Sheet1");
                    workbook.Sheets.Append(sheet);
                }
                sheet.AppendRow(line.Split('\t'));
            }

            if (sheet == null)
                workbook.Sheets.Append(new Worksheet(workbook, "Sheet1"));
            return workbook;
        }

        /// <summary>Writes the workbook back to its file, in the format it was last saved in.</summary>
        public void Save()
        {
            if (FullName == null)
                throw new InvalidOperationException("The workbook has no file yet; use SaveAs.");
            Write(FullName, fileFormat);
        }

        /// <summary>
        /// Writes the workbook to Filename in FileFormat (the workbook's own format when none is
        /// given); the workbook then belongs to that file.
        /// </summary>
        public void SaveAs(string Filename, object FileFormat = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange)
        {
            if (FileFormat is XlFileFormat)
                fileFormat = (XlFileFormat)FileFormat;
            FullName = Path.GetFullPath(Filename);
            Write(FullName, fileFormat);
        }

        /// <summary>Closes the workbook, writing it to its file first when SaveChanges says so.</summary>
        public void Close(XlSaveAction SaveChanges = XlSaveAction.xlDoNotSaveChanges)
        {
            if (SaveChanges == XlSaveAction.xlSaveChanges)
                Save();
            owner.Remove(this);
        }

        private void Write(string filename, XlFileFormat format)
        {
            var lines = new List<string>();
            switch (format)
            {
                case XlFileFormat.xlCSVWindows:
                    lines.AddRange(Sheets[1].RowTexts().Select(row => string.Join(",", row.Select(QuoteCsv))));
                    break;
                case XlFileFormat.xlTextWindows:
                    lines.AddRange(Sheets[1].RowTexts().Select(row => string.Join("\t", row)));
                    break;
                default:
                    foreach (Worksheet sheet in Sheets)
                    {
                        lines.Add(SectionMark + sheet.Name);
                        lines.AddRange(sheet.RowTexts().Select(row => string.Join("\t", row)));
                    }
                    break;
            }
            File.WriteAllLines(filename, lines, new UTF8Encoding(false));
        }

        private static string QuoteCsv(string text)
        {
            if (text.IndexOfAny(new[] { ',', '"', '\n', '\r' }) < 0)
                return text;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        internal static string CellText(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>The sheets of a workbook, numbered from 1 as in Excel.</summary>
    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        public int Count => sheets.Count;

        public Worksheet this[int Index]
        {
            get
            {
                if (Index < 1 || Index > sheets.Count)
                    throw new ArgumentOutOfRangeException(nameof(Index), Index, "No sheet has this index.");
                return sheets[Index - 1];
            }
        }

        /// <summary>Enumerates the sheets as they stand when the enumeration starts.</summary>
        public IEnumerator GetEnumerator()
        {
            return sheets.ToList().GetEnumerator();
        }

        internal void Append(Worksheet sheet)
        {
            sheets.Add(sheet);
        }

        internal void Insert(int position, Worksheet sheet)
        {
            sheets.Insert(position, sheet);
        }

        internal int PositionOf(Worksheet sheet)
        {
            return sheets.IndexOf(sheet);
        }

        internal void Remove(Worksheet sheet)
        {
            sheets.Remove(sheet);
        }

        internal bool HasName(string name, Worksheet except)
        {
            return sheets.Any(x => x != except && string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
