/*
 * Handles the print preview's Excel 97-2003 export and send commands. It asks for export options
 * and a target file, then exports the current report, or every report on the surrounding tab
 * control, through the DevExpress printing system, and post-processes the result in an Excel
 * instance. The public HandleCommand captures the print control, its Xls options and its page
 * sections. The private HandleCommand then chooses one report, all reports merged into one
 * workbook, or one file per report, calling Export for each report. Export appends every file that
 * ends up on disk to exportedFiles, which the caller then merges, mails or offers to open.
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
    /// Instances keep the chosen report source and export mode in fields, so one handler remembers
    /// them from one command to the next.
    /// </summary>
    public class ExportToXlsCommandHandler : ICommandHandler
    {
        // member variables
        private ExcelUtils excel;
        private ProjectSettings projectSettings;
        private XtraTabControl tabControl;
        private PrintControl printControl;
        private XlsExportOptions xlsExportOptions;
        /// <summary>
        /// Both start as single report, section by section; GetExportOptions receives them by ref,
        /// so the user's last choice becomes the next default.
        /// </summary>
        private ReportExportSource reportSource;
        private ReportXlsExportMode exportMode;
        private DocumentSections documentSections;
        /// <summary>
        /// Paths written by Export, in export order; in the merged mode it first holds the
        /// per-report temp files and is then replaced by the merged file.
        /// </summary>
        private List<string> exportedFiles;
        /// <summary>
        /// Created per command and deleted in the finally block, so files placed here do not
        /// outlive one export.
        /// </summary>
        private string tempFolder;

        // constructor
        public ExportToXlsCommandHandler(ProjectSettings _projectSettings)
        {
            projectSettings = _projectSettings;
            exportedFiles = new List<string>();
            reportSource = ReportExportSource.SingleReport;
            exportMode = ReportXlsExportMode.SectionBySection;
        }

        public virtual bool CanHandleCommand(PrintingSystemCommand command, IPrintControl control)
        {
            // Export and send share the whole path; SendXls only changes what happens after the
            // files are written.
            return command == PrintingSystemCommand.ExportXls || command == PrintingSystemCommand.SendXls;
        }

        public virtual void HandleCommand(PrintingSystemCommand command, object[] args, IPrintControl control, ref bool handled)
        {
            if (!CanHandleCommand(command, control))
                return;
            // Set before any dialog, so it stays true even when the user cancels later.
            handled = true;
            // Throws InvalidCastException if the control is not a PrintControl.
            printControl = (PrintControl)control;
            xlsExportOptions = printControl.PrintingSystem.ExportOptions.Xls;
            // Sections of the current report only; the multi-report loops rebuild this for each
            // tab before calling Export.
            documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
            HandleCommand(command);
        }

        private void HandleCommand(PrintingSystemCommand command)
        {
            // clear the list
            exportedFiles.Clear();

            // get the tab control from print control
            XtraTabPage page = printControl.Parent as XtraTabPage;
            tabControl = page.TabControl;
            // With one tab or none, only a single report can be exported, overriding any
            // remembered multi-report choice.
            if (tabControl.TabPages.Count <= 1) reportSource = ReportExportSource.SingleReport;

            // get export options
            if (!Utils.GetExportOptions(tabControl.TabPages.Count, documentSections.Count, ref reportSource, ref exportMode, xlsExportOptions))
                return;

            // get file name
            string defaultFilename = reportSource == ReportExportSource.SingleReport ?
                    printControl.PrintingSystem.Document.Name.Trim() :
                    Utils.MakeValidFileName(string.Format("{0} {1}, {2}", projectSettings.Project.Name.Trim(), Strings.Reports.Trim(), DateTime.Today.ToString("yyyy-MM-dd")));

            // No overwrite prompt here; the chosen name is passed through Utils.GetValidFileName
            // before anything is written.
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                FileName = defaultFilename,
                RestoreDirectory = true,
                OverwritePrompt = false,
                Filter = "Excel files (*.xls)|*.xls",
                FilterIndex = 1
            };
            // Cancelling returns before the cursor, Excel instance or temp folder are touched, so
            // nothing needs undoing.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // get filename for export
            string filename = saveFileDialog.FileName;

            // change cursor
            Cursor.Current = Cursors.WaitCursor;

            // change current options
            printControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = false;

            // open an instance of Excel
            excel = new ExcelUtils();

            // create a temp folder
            tempFolder = Utils.GetTempFolder("XlsExportTemp");

            // The finally block undoes the Excel instance, temp folder, preview option and wait
            // cursor even when an export throws; the option is reset on whatever printControl
            // refers to then, which after a loop is the last tab's control.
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
                    // Each tab page is expected to hold its PrintControl as its first child
                    // control.
                    foreach (XtraTabPage page1 in tabControl.TabPages)
                    {
                        printControl = page1.Controls[0] as PrintControl;
                        documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
                        // Strips the project name plus one separator character; e.g. project
                        // "Alpha" (length 5) and document "Alpha Cost Report, Q1" give "Cost
                        // Report, Q1".
                        string fileName = printControl.PrintingSystem.Document.Name.Remove(0, projectNameLength + 1);
                        // Keeps the text before the first comma and drops "Report", so "Cost
                        // Report, Q1" becomes "Cost"; a name with no comma makes IndexOf return -1
                        // and Substring throw.
                        fileName = fileName.Substring(0, fileName.IndexOf(",")).Replace("Report", "").Trim();
                        string file = Utils.GetValidFileName(Path.Combine(tempFolder, fileName + ".xls"));
                        Export(file);
                    }

                    // merge all export files in single file
                    filename = Utils.GetValidFileName(filename);
                    // Receives the target path, the per-report temp files in tab order and the
                    // sheet name read through the XlsExportOptionsBase view of the options.
                    excel.MergeAllFiles(filename, exportedFiles, ((XlsExportOptionsBase)xlsExportOptions).SheetName);

                    // clear the list of exported files
                    exportedFiles.Clear();

                    // add summary file to the list
                    exportedFiles.Add(filename);
                }
                else if (reportSource == ReportExportSource.AllReportsDifferentFiles)
                {
                    // create target folder with the same name as the filename
                    string folder = Path.Combine(Path.GetDirectoryName(filename), Path.GetFileNameWithoutExtension(filename).Trim());
                    // A folder named after the chosen file without its extension, e.g.
                    // "Out\Sales.xls" gives "Out\Sales", passed through GetValidDirectoryName.
                    string targetFolder = Utils.GetValidDirectoryName(folder);
                    // Does nothing if the directory already exists.
                    Directory.CreateDirectory(targetFolder);

                    foreach (XtraTabPage page1 in tabControl.TabPages)
                    {
                        printControl = page1.Controls[0] as PrintControl;
                        documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
                        // Reuses filename, so after the loop it holds the last report's path; only
                        // exportedFiles is used afterwards.
                        filename = Utils.GetValidFileName(Path.Combine(targetFolder, printControl.PrintingSystem.Document.Name.Trim() + ".xls"));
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
                Utils.DeleteTempFolder(tempFolder, "XlsExportTemp");

                // restore previous settings
                printControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = true;

                // restore cursor
                Cursor.Current = Cursors.Default;
            }

            // If no file reached disk, there is nothing to mail or open.
            if (exportedFiles.Count == 0)
                return;
            if (command == PrintingSystemCommand.SendXls)
            {
                // Every exported file is attached, and the first file's name without extension is
                // passed with an empty string.
                MAPI mail = new MAPI();
                foreach (string file in exportedFiles)
                    mail.AddAttachment(file);
                mail.SendMailPopup(Path.GetFileNameWithoutExtension(exportedFiles[0]), "");
                return;
            }

            if (XtraMessageBox.Show(Strings.DoYouWantToOpen, Strings.Export, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // One file is opened with its associated application; several files open the
                // folder of the first, which in per-report mode is the target folder.
                if (exportedFiles.Count == 1)
                {
                    var process = System.Diagnostics.Process.Start(exportedFiles[0]);
                }
                else System.Diagnostics.Process.Start(Path.GetDirectoryName(exportedFiles[0]));
            }
        }

        /// <summary>
        /// Writes one report to filename. Several sections in a non section-by-section mode split
        /// into sheets or files per section; otherwise one workbook is written and its sheets
        /// trimmed.
        /// </summary>
        private void Export(string filename)
        {
            // disconnected view with several sections is split into sheets
            if (exportMode != ReportXlsExportMode.SectionBySection && documentSections.Count > 1)
            {
                // SingleFile cannot give one sheet per page, so the report goes to a page-by-page
                // xlsx in the temp folder and the sheets are merged per section in Excel.
                if (xlsExportOptions.ExportMode == XlsExportMode.SingleFile)
                {
                    // export page by page to xlsx, merge the sheets per section and save as xls
                    string tempFilename = Path.Combine(tempFolder, "temp_workbook.xlsx");
                    XlsExportMode save = xlsExportOptions.ExportMode;
                    // A separate options object: only the grid line setting is carried over from
                    // the Xls options.
                    XlsxExportOptions xlsxOptions = new XlsxExportOptions();
                    xlsxOptions.ExportMode = XlsxExportMode.SingleFilePageByPage;
                    xlsxOptions.ShowGridLines = xlsExportOptions.ShowGridLines;
                    printControl.PrintingSystem.ExportToXlsx(tempFilename, xlsxOptions);
                    xlsExportOptions.ExportMode = save;
                    Microsoft.Office.Interop.Excel.Workbook workbook = excel.ExcelApp.Workbooks.Open(tempFilename);
                    // Sections are passed with 1-based numbers, e.g. three sections give 1, 2 and
                    // 3.
                    for (int i = 0; i < documentSections.Count; i++)
                        excel.MergeSectionSheets(workbook, i + 1, documentSections[i]);
                    // The old file is removed first so SaveAs does not meet an existing file.
                    if (File.Exists(filename))
                        File.Delete(filename);
                    // xlWorkbookNormal saves in the Excel 97-2003 format that the .xls target
                    // expects.
                    workbook.SaveAs(filename, Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal, AccessMode: Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange);
                    workbook.Close(Microsoft.Office.Interop.Excel.XlSaveAction.xlDoNotSaveChanges);
                    if (File.Exists(filename))
                        exportedFiles.Add(filename);
                }
                else
                {
                    // Other modes keep the user's own export mode; each section is then merged
                    // into its own output file.
                    string tempFilename = Path.Combine(tempFolder, "temp_workbook.xls");
                    XlsExportMode save = xlsExportOptions.ExportMode;
                    printControl.PrintingSystem.ExportToXls(tempFilename, xlsExportOptions);
                    xlsExportOptions.ExportMode = save;
                    for (int i = 0; i < documentSections.Count; i++)
                    {
                        // One result per section, each recorded only if MergeSectionFiles'
                        // returned path exists.
                        string newfilename = excel.MergeSectionFiles(filename, tempFilename, i + 1, documentSections[i]);
                        if (File.Exists(newfilename))
                            exportedFiles.Add(newfilename);
                    }
                }
            }
            else
            {
                // create export file
                XlsExportMode save = xlsExportOptions.ExportMode;
                // Forced to SingleFile for this call and restored right after, since these options
                // belong to the printing system and persist.
                xlsExportOptions.ExportMode = XlsExportMode.SingleFile;
                printControl.PrintingSystem.ExportToXls(filename, xlsExportOptions);
                xlsExportOptions.ExportMode = save;

                // open export file
                if (File.Exists(filename))
                {
                    Microsoft.Office.Interop.Excel.Workbook workbook = excel.ExcelApp.Workbooks.Open(filename);
                    // Excel interop collections are 1-based, hence the loop from 1 to Count.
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
