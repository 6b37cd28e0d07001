// Stand-in for Microsoft.Office.Interop.Excel: the Excel application, working over plain tab-separated text files.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The Excel application. It opens the plain files the report exports write (see
    /// <see cref="Workbook"/> for their layout) and keeps its workbooks in memory until they are
    /// saved or closed.
    /// </summary>
    [Guid("00024500-0000-0000-C000-000000000046")]
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
            WorksheetFunction = new WorksheetFunction();
        }

        /// <summary>Kept as set; the stand-in never prompts.</summary>
        public bool DisplayAlerts { get; set; }

        public Workbooks Workbooks { get; }

        public WorksheetFunction WorksheetFunction { get; }

        /// <summary>Ends the application: workbooks still open are dropped without saving.</summary>
        public void Quit()
        {
            Workbooks.CloseAll();
        }
    }

    /// <summary>The open workbooks of the application.</summary>
    public class Workbooks
    {
        private readonly List<Workbook> openWorkbooks = new List<Workbook>();

        /// <summary>Opens a plain sectioned text file as a workbook, one sheet a section.</summary>
        public Workbook Open(string Filename)
        {
            var workbook = Workbook.Load(this, Filename);
            openWorkbooks.Add(workbook);
            return workbook;
        }

        /// <summary>A new workbook with one empty sheet named Sheet1 and no file yet.</summary>
        public Workbook Add()
        {
            var workbook = new Workbook(this, null);
            workbook.Sheets.Append(new Worksheet(workbook, "Sheet1"));
            openWorkbooks.Add(workbook);
            return workbook;
        }

        internal void Remove(Workbook workbook)
        {
            openWorkbooks.Remove(workbook);
        }

        internal void CloseAll()
        {
            openWorkbooks.Clear();
        }
    }

    /// <summary>The worksheet functions the code calls.</summary>
    public class WorksheetFunction
    {
        /// <summary>Counts the cells of the range that hold a value (not null and not empty text).</summary>
        public double CountA(Range Arg1)
        {
            return Arg1.CountValues();
        }
    }
}
