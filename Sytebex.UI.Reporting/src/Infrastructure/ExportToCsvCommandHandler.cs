/*
 * Exports the report shown in a DevExpress print preview to CSV or plain text, then either
 * attaches the results to a mail popup or offers to open them. The public HandleCommand stores the
 * preview's control, export options and page sections in fields, and the private HandleCommand
 * then shows the options dialog, asks for a path and exports either the active report or every
 * tab's report. Export either writes one file through the printing system or, when sections go to
 * separate files, converts a temporary xlsx through Excel automation. exportedFiles is cleared per
 * command and collects every written path for the final send or open step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraTab;
using Sytebex.Data.Model;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.UI.View;
using Microsoft.Office.Interop.Excel;

namespace Sytebex.UI.Reporting.Infrastructure
{
    public class ExportToCsvCommandHandler : ICommandHandler
    {
        private ProjectSettings projectSettings;
        private XtraTabControl tabControl;
        private PrintControl printControl;
        private CsvExportOptions csvExportOptions;
        /// <summary>
        /// The dialog's choices are written into these two option objects, and the same objects are
        /// passed to every export, including those of other tabs' reports in the all-reports loop.
        /// </summary>
        private TextExportOptions txtExportOptions;
        private ReportExportSource reportSource;
        /// <summary>
        /// These keep their values between commands, so the next options dialog starts from the
        /// last choice.
        /// </summary>
        private ReportExportMode exportMode;
        private DocumentSections documentSections;
        /// <summary>
        /// Holds only paths confirmed to exist after saving.
        /// </summary>
        private List<string> exportedFiles;
        private string tempFolder;
        private bool isTextMode;

        /// <summary>
        /// Started for each command in HandleCommand and quit in its finally block, even when an
        /// export throws.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application ExcelApp;

        public ExportToCsvCommandHandler(ProjectSettings _projectSettings)
        {
            this.projectSettings = _projectSettings;
            exportedFiles = new List<string>();
            reportSource = ReportExportSource.SingleReport;
            exportMode = ReportExportMode.SingleFile;
        }

        #region ICommandHandler Members

        public virtual bool CanHandleCommand(PrintingSystemCommand command, IPrintControl control)
        {
            switch (command)
            {
                case PrintingSystemCommand.SendCsv:
                case PrintingSystemCommand.SendText:
                case PrintingSystemCommand.ExportCsv:
                case PrintingSystemCommand.ExportTxt:
                    return true;
            }
            return false;
        }

        public virtual void HandleCommand(PrintingSystemCommand command, object[] args, IPrintControl control, ref bool handled)
        {
            if (!CanHandleCommand(command, control)) return;

            // Set before any dialog, so a cancelled export still counts as handled.
            handled = true;

            printControl = (PrintControl)control;

            csvExportOptions = printControl.PrintingSystem.ExportOptions.Csv;
            txtExportOptions = printControl.PrintingSystem.ExportOptions.Text;

            isTextMode = command == PrintingSystemCommand.ExportTxt || command == PrintingSystemCommand.SendText;

            // Sections of the active report give the dialog its section count and tell Export how
            // to split the file.
            documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
            HandleCommand(command);
        }

        #endregion ICommandHandler Members

        private void HandleCommand(PrintingSystemCommand command)
        {
            exportedFiles.Clear();

            // Expects the print control to sit directly on a tab page, with sibling pages holding
            // the other reports.
            XtraTabPage page = printControl.Parent as XtraTabPage;

            tabControl = page.TabControl;
            // With a single tab the all-reports choice is forced back to the active report.
            if (tabControl.TabPages.Count <= 1) reportSource = ReportExportSource.SingleReport;

            if (!GetExportOptions()) return;

            // One report is named after its document, while several reports share a name built
            // from the project name, the reports label and today's date in yyyy-MM-dd form.
            string filename = reportSource == ReportExportSource.SingleReport ?
                (printControl.PrintingSystem.Document.Name) :
                (Utils.MakeValidFileName(string.Format("{0} {1}, {2}", projectSettings.Project.Name.Trim(), Strings.Reports.Trim(), DateTime.Today.ToString("yyyy-MM-dd")))); 

            string ext = isTextMode ? "Text Documents (*.txt)|*.txt" : "CSV Documents (*.csv)|*.csv";

            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                FileName = filename,
                RestoreDirectory = true,
                OverwritePrompt = false,
                Filter = ext,
                FilterIndex = 1
            };

            if (saveFileDialog.ShowDialog() != DialogResult.OK) return;

            string filePath = saveFileDialog.FileName;

            Cursor.Current = Cursors.WaitCursor;
            // printControl is reassigned in the all-reports loop, so the original is kept here for
            // restoring the preview option in the finally block.
            PrintControl sourcePrintControl = printControl;
            printControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = false;

            string extention = isTextMode ? ".txt" : ".csv";

            ExcelApp = new Microsoft.Office.Interop.Excel.Application();
            // Keeps Excel from showing prompts, for example when SaveAs replaces an existing file.
            ExcelApp.DisplayAlerts = false;

            tempFolder = Utils.GetTempFolder("TxtExportTemp");

            try
            {
                // A source other than these two writes nothing, and the empty-list check after the
                // finally block then ends the command.
                if (reportSource == ReportExportSource.SingleReport)
                {
                    Export(Utils.GetValidFileName(filePath));
                }
                else if (reportSource == ReportExportSource.AllReportsDifferentFiles)
                {
                    // Each report goes into a folder next to the chosen file, named after that
                    // file without its extension, so choosing Sales.csv in a folder gives a Sales
                    // subfolder.
                    string folder = Utils.GetValidDirectoryName(Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath).Trim()));
                    Directory.CreateDirectory(folder);

                    foreach (XtraTabPage tpage in tabControl.TabPages)
                    {
                        printControl = tpage.Controls[0] as PrintControl;

                        // Sections are rebuilt for each tab so that Export splits that tab's
                        // report by its own pages.
                        documentSections = new DocumentSections(printControl.PrintingSystem.Pages);

                        filePath = Utils.GetValidFileName(Path.Combine(folder, printControl.PrintingSystem.Document.Name + extention));
                        Export(filePath);
                    }
                }
            }
            finally
            {
                ExcelApp.Quit();
                Utils.DeleteTempFolder(tempFolder, "TxtExportTemp");

                sourcePrintControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = true;
                Cursor.Current = Cursors.Default;
            }

            if (exportedFiles.Count == 0) return;

            if (command == PrintingSystemCommand.SendCsv || command == PrintingSystemCommand.SendText)
            {
                MAPI mailMan = new MAPI();
 
                foreach (string fileName in exportedFiles) mailMan.AddAttachment(fileName);

                mailMan.SendMailPopup(Path.GetFileNameWithoutExtension(exportedFiles[0]), "");
            }
            else
            {
                if (XtraMessageBox.Show(Strings.DoYouWantToOpen, Strings.Export, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // One file is opened directly; with several, the folder of the first one is
                    // opened, which in all-reports mode is the created subfolder.
                    if (exportedFiles.Count == 1)
                    {
                        System.Diagnostics.Process.Start(exportedFiles[0]); //open file
                    }
                    else
                    {
                        System.Diagnostics.Process.Start(Path.GetDirectoryName(exportedFiles[0])); //open folder
                    }
                }
            }
        }

        /// <summary>
        /// Seeds the dialog from the option set of the current mode and returns false only when it
        /// closes with Cancel; any other result copies its choices back into the fields and the
        /// matching option set.
        /// </summary>
        private bool GetExportOptions()
        {
            ExportToCsvOptionsDialog dialog = new ExportToCsvOptionsDialog()
            {
                ExportingReportsCount = tabControl.TabPages.Count,
                ActiveReportSectionsCount = documentSections.Count,
                ReportExportSource = reportSource,
                ReportExportMode = exportMode,
                Encoding = isTextMode ? txtExportOptions.Encoding : csvExportOptions.Encoding,
                TextExportMode = isTextMode ? txtExportOptions.TextExportMode : csvExportOptions.TextExportMode,
                QuoteStrings = isTextMode ? txtExportOptions.QuoteStringsWithSeparators : csvExportOptions.QuoteStringsWithSeparators,
                Separator = isTextMode ? txtExportOptions.Separator : csvExportOptions.Separator,
                Title = isTextMode ? Strings.TextExportOptions : Strings.CsvExportOptions
            };

            if (dialog.ShowDialog() == DialogResult.Cancel) return false;

            reportSource = dialog.ReportExportSource;
            exportMode = dialog.ReportExportMode;

            if (isTextMode)
            {
                txtExportOptions.Encoding = dialog.Encoding;
                txtExportOptions.TextExportMode = dialog.TextExportMode;
                txtExportOptions.QuoteStringsWithSeparators = dialog.QuoteStrings;
                txtExportOptions.Separator = dialog.Separator;
            }
            else
            {
                csvExportOptions.Encoding = dialog.Encoding;
                csvExportOptions.TextExportMode = dialog.TextExportMode;
                csvExportOptions.QuoteStringsWithSeparators = dialog.QuoteStrings;
                csvExportOptions.Separator = dialog.Separator;
            }

            return true;
        }

        //Merge all pages from one section into the same sheet
        private void MergeSectionSheets(Workbook workbook, int sheetIndex, DocumentSection docSection)
        {
            // sheetIndex is 1-based and assumes one sheet per page. With sections of 3 and 2 pages
            // (5 sheets), index 1 copies sheets 2 and 3 under sheet 1 and deletes them, leaving 3
            // sheets; index 2 then finds the second section's first page at sheet 2 and merges
            // sheet 3 into it.
            if (sheetIndex > workbook.Sheets.Count) return;

            Worksheet newSheet = workbook.Sheets[sheetIndex];

            string sectionName = docSection.Name;
            if (!string.IsNullOrWhiteSpace(sectionName)) newSheet.Name = sectionName;


            // Each page is pasted below the last used row, so a used range starting at row 1 with
            // 20 rows puts the next page at A21.
            for (int pageIndex = 1; pageIndex < docSection.PagesCount() && (sheetIndex + pageIndex) <= workbook.Sheets.Count; pageIndex++)
            {
                workbook.Sheets[sheetIndex + pageIndex].UsedRange.Copy(newSheet.Range[String.Format("A{0}", newSheet.UsedRange.Row + newSheet.UsedRange.Rows.Count)]);
            }

            // Deleting from the highest index down keeps the lower indexes valid, and the count
            // check keeps at least one sheet.
            for (int pageIndex = docSection.PagesCount() - 1; pageIndex > 0 && (sheetIndex + pageIndex) <= workbook.Sheets.Count && workbook.Sheets.Count > 1; pageIndex--)
            {
                workbook.Sheets[sheetIndex + pageIndex].Delete();
            }
        }

        private void Export(string filename)
        {
            // Without per-section files, or with at most one section, the whole document is
            // written straight to the chosen file.
            if (exportMode != ReportExportMode.DifferentFiles || documentSections.Count <= 1) //export document to one text file
            {
                if (isTextMode)
                {
                    printControl.PrintingSystem.ExportToText(filename, txtExportOptions);
                }
                else
                {
                    printControl.PrintingSystem.ExportToCsv(filename, csvExportOptions);
                }

                if (File.Exists(filename)) exportedFiles.Add(filename);

                return;
            }

            //export to one xlsx file, then convert each section to text/CSV

            XlsxExportOptions xlsxExportOptions = new XlsxExportOptions();
            // Page-by-page mode writes each page to its own sheet, which MergeSectionSheets
            // depends on.
            xlsxExportOptions.ExportMode = XlsxExportMode.SingleFilePageByPage;

            // The same temporary name is reused for every report and deleted at the end of each
            // export.
            string tmpXlsxName = Path.Combine(tempFolder, "tmpExport.xlsx");
            printControl.PrintingSystem.ExportToXlsx(tmpXlsxName, xlsxExportOptions);

            Workbook xlsxWorkbook = ExcelApp.Workbooks.Open(tmpXlsxName);

            //merge sheets in one section together
            for (int sheetIndex = 0; sheetIndex < documentSections.Count; sheetIndex++) MergeSectionSheets(xlsxWorkbook, sheetIndex + 1, documentSections[sheetIndex]);

            //create a new text/CSV workbook
            Workbook txtCSVWorkbook = ExcelApp.Workbooks.Add();

            //for each sheet copy excel sheet to CSV sheet then save into separate file
            int fileIndex = 1;
            foreach (Worksheet sheet in xlsxWorkbook.Sheets)
            {
                // Copying before the first sheet and deleting the second drops whatever was in
                // front before this copy, so SaveAs writes the current sheet.
                sheet.Copy(txtCSVWorkbook.Sheets[1]);
                txtCSVWorkbook.Sheets[2].Delete();

                // fileIndex starts at 1 and rises with each sheet, giving every section its own
                // name derived from filename.
                string newFileName = Utils.IndexedFileName(filename, fileIndex, ",{0}");
                fileIndex++;

                if (isTextMode)
                {
                    // Excel's own text format is used here; the separator and encoding chosen in
                    // the dialog are not passed on this path.
                    txtCSVWorkbook.SaveAs(newFileName, XlFileFormat.xlTextWindows);
                }
                else
                {
                    txtCSVWorkbook.SaveAs(newFileName, XlFileFormat.xlCSVWindows);
                }

                if (File.Exists(newFileName)) exportedFiles.Add(newFileName);
            }

            // Both workbooks are closed without saving, since the output files have already been
            // written by SaveAs.
            txtCSVWorkbook.Close(Microsoft.Office.Interop.Excel.XlSaveAction.xlDoNotSaveChanges);
            xlsxWorkbook.Close(Microsoft.Office.Interop.Excel.XlSaveAction.xlDoNotSaveChanges);

            // Only the xlsx file is removed here; the temporary folder itself is deleted in
            // HandleCommand's finally block.
            if (File.Exists(tmpXlsxName)) File.Delete(tmpXlsxName);
        }
    }
}
