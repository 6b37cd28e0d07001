using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using DataTable = System.Data.DataTable;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace Sytebex.UI.Reporting.Infrastructure
{
    /// <summary>
    /// Manage Excel files
    /// </summary>
    public class ExcelUtils : IDisposable
    {
        private bool disposed;

        public ExcelUtils()
        {
            disposed = false;
            // Created as ExportToCsvCommandHandler creates it; a lookup by class id works only
            // through Windows COM.
            ExcelApp = new Application();
            // Keeps Excel from showing prompts on sheet deletes, overwrites and closes, which
            // would block the automation.
            ExcelApp.DisplayAlerts = false;
        }

        /// <summary>
        /// Excel application instance
        /// </summary>
        public Application ExcelApp { get; }

        /// <summary>
        /// Get a valid name for exporting worksheet
        /// </summary>
        /// <param name="workbook">Workbook of sheets</param>
        /// <param name="sheetname">Name of worksheet</param>
        /// <returns>Valid name</returns>
        public string GetValidSheetName(Workbook workbook, string sheetname)
        {
            // Check length of the name
            var validname = sheetname.Substring(0, Math.Min(31, sheetname.Length));

            // Check if the name is the duplicated with other
            // Naming as : {sheetname}(#)
            if (!string.IsNullOrWhiteSpace(sheetname))
            {
                // Keep room for a suffix like "(#)", eg: sales(1)
                sheetname = sheetname.Substring(0, Math.Min(26, sheetname.Length));

                var validcount = 0;
                // Counts sheets named exactly validname or starting with the first 26 characters.
                // With "sales" and "sales(1)" present, the count is 2 and the result is
                // "sales(2)".
                foreach (Worksheet wsheet in workbook.Sheets)
                    if (wsheet.Name == validname || wsheet.Name.IndexOf(sheetname) == 0)
                        validcount++;

                // Blank names skip this block and come back only truncated, so the caller keeps
                // the existing sheet name.
                if (validcount > 0)
                {
                    var seriesnum = $"({validcount})";
                    var remaininglength = 31 - seriesnum.Length;
                    validname = $"{validname.Substring(0, Math.Min(remaininglength, validname.Length))}{seriesnum}";
                }
            }

            return validname;
        }

        /// <summary>
        /// Merge sheets into single 
        /// </summary>
        /// <param name="workbook">Source workbook</param>
        /// <param name="sheetIndex">Index of sheet in the source workbook</param>
        /// <param name="docSection">Document section</param>
        public void MergeSectionSheets(Workbook workbook, int sheetIndex, DocumentSection docSection)
        {
            if (sheetIndex > workbook.Sheets.Count) return;
            var sheetByIndex = (Worksheet)workbook.Sheets[sheetIndex];
            var adjustedName = GetValidSheetName(workbook, docSection.Name);
            if (!string.IsNullOrWhiteSpace(adjustedName))
                sheetByIndex.Name = adjustedName;

            for (var i = 1; i < docSection.PagesCount() && sheetIndex + i <= workbook.Sheets.Count; i++)
            {
                // Recomputed on every pass so each page lands right below the rows copied before
                // it.
                var used = TrimRows(sheetByIndex);
                var nextrow = sheetByIndex.Range[$"A{used.Row + used.Rows.Count}"];
                TrimRows(workbook.Sheets[sheetIndex + i], false).Copy(nextrow);
            }

            // Deletes from the highest index down so the indexes of the remaining page sheets
            // don't shift. It stops at one sheet because a workbook can't lose its last sheet.
            for (var i = docSection.PagesCount() - 1;
                i > 0 && sheetIndex + i <= workbook.Sheets.Count && workbook.Sheets.Count > 1;
                i--)
                workbook.Sheets[sheetIndex + i].Delete();
        }

        /// <summary>
        /// Merge rows of files to a single file
        /// </summary>
        /// <param name="filename">Filename of merged file</param>
        /// <param name="tempfilename">Filename of the source files</param>
        /// <param name="sectionIndex">Section index of merging file</param>
        /// <param name="docSection">Document section</param>
        public string MergeSectionFiles(string filename, string tempfilename, int sectionIndex,
            DocumentSection docSection)
        {
            var destinationfilename = Utils.IndexedFileName(filename, sectionIndex, ",{0}");
            var exportfile = Utils.IndexedFileName(tempfilename, docSection.StartPageIndex + 1, null);

            // File.Move throws if the target already exists.
            if (File.Exists(destinationfilename))
                File.Delete(destinationfilename);

            // The first page file is moved, so it no longer exists under the temp name.
            File.Move(exportfile, destinationfilename);

            if (docSection.PagesCount() > 1)
            {
                var destworkbook = ExcelApp.Workbooks.Open(destinationfilename);
                var destsheet = (Worksheet)destworkbook.Sheets[1];

                for (var i = 2; i <= docSection.PagesCount(); i++)
                {
                    exportfile = Utils.IndexedFileName(tempfilename, docSection.StartPageIndex + i, null);

                    var sourceWorkbook = ExcelApp.Workbooks.Open(exportfile);
                    // Sources are trimmed at the top, while the destination keeps its leading
                    // rows.
                    var destused = TrimRows(destsheet, false);
                    TrimRows(sourceWorkbook.Sheets[1]).Copy(destsheet.Range[$"A{destused.Row + destused.Rows.Count}"]);
                    // Closing without saving leaves the temp files free of the trimming and
                    // renames.
                    sourceWorkbook.Close(XlSaveAction.xlDoNotSaveChanges);
                }

                destsheet.Rows.AutoFit();

                destworkbook.Close(XlSaveAction.xlSaveChanges);
            }

            return destinationfilename;
        }

        /// <summary>
        /// Merge all rows of files to a single file
        /// </summary>
        /// <param name="destination">Filename of merged file</param>
        /// <param name="exportedFiles">List of exported files</param>
        /// <param name="defaultSheetName">Default sheet name of merged file</param>
        public void MergeAllFiles(string destination, List<string> exportedFiles, string defaultSheetName)
        {
            if (exportedFiles.Count < 1) return;

            // Move exported file to destination file
            File.Move(exportedFiles[0], destination);                    
            // A single file keeps its original sheet names.
            if (exportedFiles.Count == 1) return;
            var aliasnames = new List<string>();
            foreach (var filename in exportedFiles)
            {
                // Get Alias Name
                var aliasname = Path.GetFileNameWithoutExtension(filename).Trim();
                // Cut to 26 characters so a later suffix still fits within 31.
                aliasname = aliasname.Substring(0, Math.Min(26, aliasname.Length)).Trim();
                // Drops a trailing "(...)" suffix, so "sales (2)" becomes "sales". A "(" at
                // position 0 leaves the name as it is.
                if (aliasname.Substring(aliasname.Length - 1, 1) == ")")
                {
                    var lidx = aliasname.LastIndexOf("(");
                    if (lidx > 0)
                        aliasname = aliasname.Substring(0, lidx).Trim();
                }

                aliasnames.Add(aliasname);
            }

            // Indexing duplicated name
            // Naming as : {sheetname}_#
            for (var i = aliasnames.Count - 1; i >= 0; i--)
            {
                var rptname = aliasnames[i];
                var nameroot = rptname.Substring(0, Math.Min(23, rptname.Length));
                var count = aliasnames.Count(x => x == rptname);
                if (aliasnames.Count(x => x.StartsWith(nameroot)) > 1)
                    aliasnames[i] = $"{nameroot}_{count}";
            }

            // Merge 2nd file to Nth file
            var destinationWorkBook = ExcelApp.Workbooks.Open(destination);
            var alias = aliasnames[0];
            var sheetIndex = 1;
            // Sheets of a multi-sheet workbook become alias(1), alias(2) and so on, with the alias
            // cut so the whole name stays within 31 characters.
            if (destinationWorkBook.Sheets.Count > 1)
                foreach (Worksheet sheet in destinationWorkBook.Sheets)
                {
                    var suffixname = $"({sheetIndex})";
                    var exceedlength = 31 - suffixname.Length;
                    var tname = $"{alias.Substring(0, Math.Min(exceedlength, alias.Length))}{suffixname}";
                    sheet.Name = tname;
                    sheetIndex++;
                }
            else
                ((Worksheet)destinationWorkBook.Sheets[1]).Name = alias;

            for (var i = 1; i < exportedFiles.Count; i++)
            {
                alias = aliasnames[i];
                var srcWorkbook = ExcelApp.Workbooks.Open(exportedFiles[i]);
                sheetIndex = 1;
                foreach (Worksheet sheet in srcWorkbook.Sheets)
                {
                    if (srcWorkbook.Sheets.Count > 1)
                    {
                        var suffixname = $"({sheetIndex})";
                        var exceedlength = 31 - suffixname.Length;
                        var tname =
                            $"{alias.Substring(0, Math.Min(exceedlength, alias.Length))}{suffixname}";
                        sheet.Name = tname;
                    }
                    else
                        ((Worksheet)srcWorkbook.Sheets[1]).Name = alias;

                    // Copies after the current last sheet, so files and sheets keep their input
                    // order.
                    sheet.Copy(Missing.Value,
                        destinationWorkBook.Sheets[destinationWorkBook.Sheets.Count]);
                    sheetIndex++;
                }

                srcWorkbook.Close(XlSaveAction.xlDoNotSaveChanges);
            }

            // Selected first sheet and save
            destinationWorkBook.Sheets[1].Select(Missing.Value);
            destinationWorkBook.Close(XlSaveAction.xlSaveChanges);
        }

        /// <summary>
        /// Trim empty rows of worksheet
        /// </summary>
        /// <param name="worksheet">Worksheet</param>
        /// <param name="trimTop">Whether empty rows at the top are removed too</param>
        public Range TrimRows(Worksheet worksheet, bool trimTop = true)
        {
            var usedrange = worksheet.UsedRange;

            if (trimTop)
                while (usedrange.Rows.Count > 1 && ExcelApp.WorksheetFunction.CountA(usedrange.Rows[1]) == 0)
                    worksheet.Rows[1].Delete();
            // CountA of zero means the row holds no values, so it is removed.
            while (usedrange.Rows.Count > 1 && ExcelApp.WorksheetFunction.CountA(usedrange.Rows[usedrange.Rows.Count]) == 0)
                usedrange.Rows[usedrange.Rows.Count].EntireRow.Delete();

            return usedrange;
        }

        /// <summary>
        /// Close and release the inner excel instance
        /// </summary>
        /// <param name="disposing">Whether managed resource should be cleared</param>
        protected virtual void Dispose(bool disposing)
        {
            // Guards against quitting Excel twice.
            if (disposed) return;
            // Excel is quit only on explicit disposal, and the finalizer path doesn't touch the
            // COM object.
            if (disposing)
                ExcelApp.Quit();
            disposed = true;
        }

        /// <summary>
        /// Close and release the inner excel instance
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
