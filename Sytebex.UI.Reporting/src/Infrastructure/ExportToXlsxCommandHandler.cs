/*
 * Handles the print preview's xlsx export and send commands, also driven in a silent mode by a
 * caller that passes its choices as arguments. The public HandleCommand captures the print
 * control, its Xlsx options and page sections, and reads the arguments. The private HandleCommand
 * gathers one PrintControl per tab, then asks for options and a file name or, in silent mode,
 * builds the name under the given folder. It exports one report, all reports merged into one
 * workbook, or one file per report through Export, which records every written file in
 * exportedFiles. An Excel instance and a temp folder exist only for one command and are released
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sytebex.Data.Model;
using Sytebex.UI.Infrastructure.Resources;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraTab;

namespace Sytebex.UI.Reporting.Infrastructure
{
    /// <summary>
    /// One instance remembers report source and export mode between commands, whether they were set
    /// by dialog or by silent arguments.
    /// </summary>
    public class ExportToXlsxCommandHandler : ICommandHandler
    {
        // member variables
        private ExcelUtils excel;
        private ProjectSettings projectSettings;
        private PrintControl printControl;
        /// <summary>
        /// Print controls of all reports; null means only the current report is known. It is
        /// cleared per command and filled from arguments or from the tab pages.
        /// </summary>
        private IList<PrintControl> printControls;
        private XlsxExportOptions xlsxExportOptions;
        /// <summary>
        /// Start as single report, section by section; silent arguments or GetExportOptions
        /// overwrite them, and the values persist to later commands.
        /// </summary>
        private ReportExportSource reportSource;
        private ReportXlsExportMode exportMode;
        private DocumentSections documentSections;
        /// <summary>
        /// Paths written by Export, in export order; in the merged mode it first holds per-report
        /// temp files, then only the merged file.
        /// </summary>
        private List<string> exportedFiles;
        /// <summary>
        /// Output folder for silent mode; it must be set by a string argument, since Path.Combine
        /// throws on null.
        /// </summary>
        private string targetFolder;
        /// <summary>
        /// Lives for one command only and is deleted in the finally block.
        /// </summary>
        private string tempFolder;

        /// <summary>
        /// True when any recognised argument arrives; it skips the options dialog, file dialog and
        /// open question.
        /// </summary>
        private bool silentMode;

        // constructor
        public ExportToXlsxCommandHandler(ProjectSettings _projectSettings)
        {
            projectSettings = _projectSettings;
            exportedFiles = new List<string>();
            reportSource = ReportExportSource.SingleReport;
            exportMode = ReportXlsExportMode.SectionBySection;
        }

        public virtual bool CanHandleCommand(PrintingSystemCommand command, IPrintControl control)
        {
            // Export and send share one path; SendXlsx only changes what happens after the files
            // are written.
            return command == PrintingSystemCommand.ExportXlsx || command == PrintingSystemCommand.SendXlsx;
        }

        public virtual void HandleCommand(PrintingSystemCommand command, object[] args, IPrintControl control, ref bool handled)
        {
            if (!CanHandleCommand(command, control))
                return;
            // Set before any dialog, so it stays true even if the user cancels.
            handled = true;
            printControl = (PrintControl)control;
            xlsxExportOptions = printControl.PrintingSystem.ExportOptions.Xlsx;
            documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
            // Reset so a list from an earlier silent call is not reused.
            printControls = null;

            // arguments passed from silent exporter
            silentMode = false;
            // Arguments are recognised by exact runtime type, so a subclass of List<PrintControl>
            // would be ignored; nulls and other types are skipped, and a later argument of the
            // same type wins.
            if (args.Length > 0)
            {
                foreach (var xarg in args)
                {
                    if (xarg != null)
                    {
                        if (xarg.GetType() == typeof(ReportExportSource))
                        {
                            reportSource = (ReportExportSource)xarg;
                            silentMode = true;
                        }
                        else if (xarg.GetType() == typeof(ReportXlsExportMode))
                        {
                            exportMode = (ReportXlsExportMode)xarg;
                            silentMode = true;
                        }
                        else if (xarg.GetType() == typeof(List<PrintControl>))
                        {
                            printControls = (List<PrintControl>)xarg;
                            silentMode = true;
                        }
                        else if (xarg.GetType() == typeof(string))
                        {
                            targetFolder = (string)xarg;
                            silentMode = true;
                        }
                    }
                }
            }

            // handle command
            HandleCommand(command);
        }

        private void HandleCommand(PrintingSystemCommand command)
        {
            // clear the list
            exportedFiles.Clear();

            // if multiple tabs, get print controls from tab controls
            XtraTabPage page = printControl.Parent as XtraTabPage;
            // With at most one tab, only a single report can be exported, overriding any passed or
            // remembered source.
            if (page.TabControl.TabPages.Count <= 1)
                reportSource = ReportExportSource.SingleReport;
            // A list passed by a silent caller is kept; otherwise the first child control of each
            // tab page is collected.
            if (printControls == null && page.TabControl.TabPages.Count > 1)
            {
                printControls = new List<PrintControl>();
                foreach (XtraTabPage xp in page.TabControl.TabPages)
                    printControls.Add(xp.Controls[0] as PrintControl);
            }

            // Silent mode uses the passed or remembered source and mode without showing options.
            if (!silentMode)
            {
                // get export options
                if (!Utils.GetExportOptions((printControls == null) ? 1 : printControls.Count, documentSections.Count, ref reportSource, ref exportMode, xlsxExportOptions))
                    return;
            }

            // get file name
            string defaultFilename = reportSource == ReportExportSource.SingleReport ?
                    printControl.PrintingSystem.Document.Name.Trim() :
                    Utils.MakeValidFileName(string.Format("{0} {1}, {2}", projectSettings.Project.Name.Trim(), Strings.Reports.Trim(), DateTime.Today.ToString("yyyy-MM-dd")));

            // Silent mode writes "<default name>.xlsx" under targetFolder; interactive mode uses
            // the dialog's choice.
            string filename;
            if (silentMode)
            {
                filename = Utils.GetValidFileName(Path.Combine(targetFolder, defaultFilename + ".xlsx"));
            }
            else
            {
                // No overwrite prompt; the name goes through Utils.GetValidFileName before any
                // write.
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    FileName = defaultFilename,
                    RestoreDirectory = true,
                    OverwritePrompt = false,
                    Filter = "Excel files (*.xlsx)|*.xlsx",
                    FilterIndex = 1
                };
                // Cancelling returns before the cursor, Excel or temp folder change, so nothing
                // needs cleanup.
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return;

                // get filename for export
                filename = saveFileDialog.FileName;
            }

            // change cursor
            Cursor.Current = Cursors.WaitCursor;

            // change current options
            printControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = false;

            // open an instance of Excel
            excel = new ExcelUtils();

            // create a temp folder
            tempFolder = Utils.GetTempFolder("XlsxExportTemp");

            // The finally block restores the preview option on whatever printControl refers to
            // then, which after a loop is the last report's control.
            try
            {
                if (reportSource == ReportExportSource.SingleReport)
                {
                    Export(Utils.GetValidFileName(filename));
                }
                else if (reportSource == ReportExportSource.AllReportsSingleFile)
                {
                    // export each report to a separate file in the temp folder
                    // each export file contains one section per report
                    int projectNameLength = projectSettings.Project.Name.Length;
                    // Merged mode needs printControls; with more than one tab it was filled above.
                    foreach (PrintControl pc in printControls)
                    {
                        printControl = pc;
                        documentSections = new DocumentSections(pc.PrintingSystem.Pages);
                        // Strips the project name plus one separator; e.g. project "Alpha" and
                        // document "Alpha Cost Report, Q1" give "Cost Report, Q1".
                        string fileName = pc.PrintingSystem.Document.Name.Remove(0, projectNameLength + 1);
                        // Keeps the text before the first comma and drops "Report", giving "Cost";
                        // a name without a comma makes Substring throw on index -1.
                        fileName = fileName.Substring(0, fileName.IndexOf(",")).Replace("Report", "").Trim();
                        string file = Utils.GetValidFileName(Path.Combine(tempFolder, fileName + ".xlsx"));
                        Export(file);
                    }

                    // merge all export files in single file
                    filename = Utils.GetValidFileName(filename);
                    // Gets the target, the per-report temp files in report order and the sheet
                    // name from the options' XlsExportOptionsBase view.
                    excel.MergeAllFiles(filename, exportedFiles, ((XlsExportOptionsBase)xlsxExportOptions).SheetName);

                    // clear the list of exported files
                    exportedFiles.Clear();

                    // add summary file to the list
                    exportedFiles.Add(filename);
                }
                else if (reportSource == ReportExportSource.AllReportsDifferentFiles)
                {
                    // create target folder with the same name as the filename
                    string folder = Path.Combine(Path.GetDirectoryName(filename), Path.GetFileNameWithoutExtension(filename).Trim());
                    // This local hides the targetFolder field; it names a folder after the chosen
                    // file without extension, e.g. "Out\Sales.xlsx" gives "Out\Sales".
                    string targetFolder = Utils.GetValidDirectoryName(folder);
                    // Does nothing if the folder already exists.
                    Directory.CreateDirectory(targetFolder);

                    foreach (PrintControl pc in printControls)
                    {
                        printControl = pc;
                        documentSections = new DocumentSections(pc.PrintingSystem.Pages);
                        // filename is reused per report; only exportedFiles is read afterwards.
                        filename = Utils.GetValidFileName(Path.Combine(targetFolder, pc.PrintingSystem.Document.Name.Trim() + ".xlsx"));
                        // save report in specified file
                        Export(filename);
                    }
                }
            }
            finally
            {
                // dispose of Excel instance
                excel.Dispose();

                // delete temporary folder
                Utils.DeleteTempFolder(tempFolder, "XlsxExportTemp");

                // restore previous settings
                printControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = true;

                // restore cursor
                Cursor.Current = Cursors.Default;
            }

            // Nothing was written, so there is nothing to mail or open.
            if (exportedFiles.Count == 0)
                return;
            if (command == PrintingSystemCommand.SendXlsx)
            {
                // Mail is offered even in silent mode; all exported files are attached and the
                // first file's name without extension is passed.
                MAPI mail = new MAPI();
                foreach (string file in exportedFiles)
                    mail.AddAttachment(file);
                mail.SendMailPopup(Path.GetFileNameWithoutExtension(exportedFiles[0]), "");
                return;
            }

            // Silent callers get no question and nothing is opened.
            if (!silentMode)
            {
                if (XtraMessageBox.Show(Strings.DoYouWantToOpen, Strings.Export, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // One file opens in its associated application; several open the folder of the
                    // first.
                    if (exportedFiles.Count == 1)
                    {
                        System.Diagnostics.Process.Start(exportedFiles[0]);
                    }
                    else System.Diagnostics.Process.Start(Path.GetDirectoryName(exportedFiles[0]));
                }
            }
        }

        /// <summary>
        /// Writes one report to filename. Several sections in a non section-by-section mode are
        /// split per section; otherwise one workbook is written and its sheets trimmed.
        /// </summary>
        private void Export(string filename)
        {
            // disconnected view with several sections is split into sheets
            if (exportMode != ReportXlsExportMode.SectionBySection && documentSections.Count > 1)
            {
                // SingleFile gives one sheet for all pages, so a page-by-page temp export is made
                // and its sheets are merged per section.
                if (xlsxExportOptions.ExportMode == XlsxExportMode.SingleFile)
                {
                    // export page by page, merge the sheets per section and save
                    string tempFilename = Path.Combine(tempFolder, "temp_workbook.xlsx");
                    var save = xlsxExportOptions.ExportMode;
                    // Switched only for this export and restored right after, since these options
                    // belong to the printing system.
                    xlsxExportOptions.ExportMode = XlsxExportMode.SingleFilePageByPage;
                    printControl.PrintingSystem.ExportToXlsx(tempFilename, xlsxExportOptions);
                    xlsxExportOptions.ExportMode = save;
                    Microsoft.Office.Interop.Excel.Workbook workbook = excel.ExcelApp.Workbooks.Open(tempFilename);
                    // Sections are numbered from 1 for MergeSectionSheets.
                    for (int i = 0; i < documentSections.Count; i++)
                        excel.MergeSectionSheets(workbook, i + 1, documentSections[i]);
                    // The old file is deleted first so SaveAs does not meet an existing file.
                    if (File.Exists(filename))
                        File.Delete(filename);
                    // No file format is given here, unlike the xls handler.
                    workbook.SaveAs(filename, AccessMode: Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange);
                    workbook.Close(Microsoft.Office.Interop.Excel.XlSaveAction.xlDoNotSaveChanges);
                    if (File.Exists(filename))
                        exportedFiles.Add(filename);
                }
                else
                {
                    // Other modes export with the user's own mode; each section is then merged
                    // into its own output file.
                    string tempFilename = Path.Combine(tempFolder, "temp_workbook.xlsx");
                    var save = xlsxExportOptions.ExportMode;
                    printControl.PrintingSystem.ExportToXlsx(tempFilename, xlsxExportOptions);
                    xlsxExportOptions.ExportMode = save;
                    for (int i = 0; i < documentSections.Count; i++)
                    {
                        // One result per section; each is recorded only if the returned path
                        // exists.
                        string newfilename = excel.MergeSectionFiles(filename, tempFilename, i + 1, documentSections[i]);
                        if (File.Exists(newfilename))
                            exportedFiles.Add(newfilename);
                    }
                }
            }
            else
            {
                // create export file
                XlsxExportMode save = xlsxExportOptions.ExportMode;
                // Forced to SingleFile for this call and restored afterwards.
                xlsxExportOptions.ExportMode = XlsxExportMode.SingleFile;
                printControl.PrintingSystem.ExportToXlsx(filename, xlsxExportOptions);
                xlsxExportOptions.ExportMode = save;

                // open export file
                // trim empty rows
                if (File.Exists(filename))
                {
                    Microsoft.Office.Interop.Excel.Workbook workbook = excel.ExcelApp.Workbooks.Open(filename);
                    // Excel interop collections are 1-based, hence 1 to Count.
                    for (int i = 1; i <= workbook.Sheets.Count; i++)
                        excel.TrimRows(workbook.Sheets[i]);
                    workbook.Save();
                    workbook.Close();
                    // Only recorded when the export produced the file.
                    exportedFiles.Add(filename);
                }
            }
        }

    }
}
