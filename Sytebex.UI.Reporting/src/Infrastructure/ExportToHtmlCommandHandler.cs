/*
 * Handles the print preview's HTML export command by asking the user for options and a target,
 * then writing one report or every report open in the tab control to HTML. The public entry point
 * captures the preview's print control, its HTML options and its page sections in fields, and the
 * private HandleCommand, GetExportOptions and Export read and change them in that order. A
 * document with several sections is first exported page by page into a temporary folder; those
 * page files are then stitched into one file per section or one file for all sections, and their
 * image folders are moved along. Every written file is recorded in exportedFiles, which decides
 * what is opened at the end and which files MergeAllFiles joins.
 */
namespace Sytebex.UI.Reporting.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrinting.Control;
    using DevExpress.XtraTab;

    using Sytebex.Data.Model;
    using Sytebex.UI.Infrastructure.Resources;
    using Sytebex.UI.Reporting.UI.View;

    /// <summary>
    /// Answers only the HTML export command of a DevExpress print preview and replaces the
    /// library's own HTML export dialog and output with the section-aware export below.
    /// </summary>
    public class ExportToHtmlCommandHandler : ICommandHandler
    {
        #region Fields
        /// <summary>
        /// Supplies the project name used to build the default file name and to cut report names
        /// down to a short name.
        /// </summary>
        private ProjectSettings projectSettings;

        /// <summary>
        /// Tab control holding the report tab pages; each page's first child control is expected to
        /// be a PrintControl.
        /// </summary>
        private XtraTabControl tabControl;

        private PrintControl printControl;

        /// <summary>
        /// The printing system's own HTML options object, changed in place, so the user's choices
        /// stay on the preview for the next export.
        /// </summary>
        private HtmlExportOptions htmlExportOptions;

        /// <summary>
        /// Kept across exports, so the source and mode the user last chose become the dialog's
        /// defaults next time.
        /// </summary>
        private ReportExportSource reportSource;

        private ReportExportMode exportMode;

        /// <summary>
        /// Page sections of the report being exported; rebuilt for each report before Export runs.
        /// </summary>
        private DocumentSections documentSections;

        /// <summary>
        /// Files produced by the current export; cleared at the start of each command and read at
        /// the end to decide what to open.
        /// </summary>
        private List<string> exportedFiles;

        /// <summary>
        /// Scratch folder for the page-per-file export; deleted in the finally block of
        /// HandleCommand.
        /// </summary>
        private string tempFolder;
        #endregion

        #region Constructors and Destructor
        public ExportToHtmlCommandHandler(ProjectSettings _projectSettings)
        {
            projectSettings = _projectSettings;
            exportedFiles = new List<string>();

            // Set default values
            reportSource = ReportExportSource.SingleReport;
            exportMode = ReportExportMode.SectionBySection;
        }
        #endregion

        #region Methods (ICommandHandler)
        public virtual bool CanHandleCommand(PrintingSystemCommand command, IPrintControl control)
        {
            // Only the HTML export command is claimed; any other command is left to other
            // handlers.
            return command == PrintingSystemCommand.ExportHtm;
        }

        public virtual void HandleCommand(PrintingSystemCommand command, Object[] args, IPrintControl control, ref Boolean handled)
        {
            // For any other command the method returns without setting handled, so the preview's
            // default handling still runs.
            if (CanHandleCommand(command, control) == false) return;
            handled = true;
            // The cast assumes the control is a PrintControl placed directly on an XtraTabPage,
            // which the private HandleCommand relies on.
            printControl = control as PrintControl;
            htmlExportOptions = printControl.PrintingSystem.ExportOptions.Html;
            // These fields must be set before the private overload runs, because GetExportOptions
            // reads htmlExportOptions and documentSections to fill its dialog.
            documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
            HandleCommand(command);
        }
        #endregion

        #region Methods

        private void HandleCommand(PrintingSystemCommand command)
        {
            // Files from an earlier export must not be reopened or merged again.
            exportedFiles.Clear();
            XtraTabPage tabPage = printControl.Parent as XtraTabPage;
            tabControl = tabPage.TabControl;

            // With a single tab page the multi-report choices make no sense, so a source left over
            // from an earlier export is reset.
            if (tabControl.TabPages.Count <= 1)
            {
                // If user opened only one tab, User can't select report source. Can export only the current opened report.
                reportSource = ReportExportSource.SingleReport;
            }

            // Get export html options from user and set to htmlExportOptions
            if (GetExportOptions() == false) return;

            // Create default file name
            string defaultFileName = reportSource == ReportExportSource.SingleReport
                               ? printControl.PrintingSystem.Document.Name
                               : Utils.MakeValidFileName(String.Format("{0} {1}, {2}",
                                                                       projectSettings.Project.Name.Trim(),
                                                                       Strings.Reports.Trim(),
                                                                       DateTime.Today.ToString(@"yyyy-MM-dd")));

            // Show save file dialog and get file name from user
            SaveFileDialog dialog = new SaveFileDialog
                {
                    FileName = defaultFileName,
                    RestoreDirectory = true,
                    OverwritePrompt = false,
                    Filter = @"HTML Documents (*.html)|*.html",
                    FilterIndex = 1
                };
            // Cancelling here leaves the export options already applied by GetExportOptions on the
            // preview.
            if (dialog.ShowDialog() != DialogResult.OK) return;
            string fileName = dialog.FileName;

            // Show wait cursor
            Cursor.Current = Cursors.WaitCursor;

            // Deactivate ExportOptions dialog shown when exporting in print preview
            printControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = false;

            // Create temp folder
            tempFolder = Utils.GetTempFolder("HtmlExportTemp");
            // The finally block removes the temporary folder and restores the options dialog and
            // cursor, even when an export throws.
            try
            {
                if (reportSource == ReportExportSource.SingleReport)
                {
                    // The single report path goes straight to Export, which chooses between the
                    // whole-document and section-by-section paths.
                    Export(Utils.GetValidFileName(fileName));
                }
                else if (reportSource == ReportExportSource.AllReportsSingleFile)
                {
                    // Remove project name from report tab page text
                    int pos = projectSettings.Project.Name.Length;
                    // Each report is exported into the temporary folder first, then all of them
                    // are merged into the chosen file after the loop.
                    foreach (XtraTabPage tab in tabControl.TabPages)
                    {
                        // printControl and documentSections are swapped per tab because Export
                        // works on the fields, not on parameters.
                        printControl = tab.Controls[0] as PrintControl;
                        documentSections = new DocumentSections(printControl.PrintingSystem.Pages);

                        // Get Filename from printControl.PrintingSystem.Document.Name
                        string filename = printControl.PrintingSystem.Document.Name.Remove(0, pos + 1);
                        // Keeps the text before the first comma and drops "Report", so "Sales
                        // Report, Q1" becomes "Sales " and the temporary file is "Sales .html".
                        filename = filename.Substring(0, filename.IndexOf(",")).Replace("Report", "");

                        // Generate tempFileName for each report
                        string tempFileName = Utils.GetValidFileName(Path.Combine(tempFolder, filename + ".html"));

                        Export(tempFileName);
                    }

                    // Merge all files
                    fileName = Utils.GetValidFileName(fileName);
                    // Merges the temporary files in the order exportedFiles lists them, which is
                    // the tab order.
                    MergeAllFiles(fileName);
                    exportedFiles.Clear();
                    // After merging, only the final file is listed, so the prompt at the end opens
                    // that file rather than a folder.
                    exportedFiles.Add(fileName);
                }
                else if (reportSource == ReportExportSource.AllReportsDifferentFiles)
                {
                    // Create directory, if directory does not exist.
                    string validDirectoryName = Utils.GetValidDirectoryName(Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName).Trim()));
                    // The folder takes the chosen file's name without extension, so picking
                    // "Out\Reports.html" writes each report into a folder built from
                    // "Out\Reports".
                    Directory.CreateDirectory(validDirectoryName);

                    // Create file for each report.
                    foreach (XtraTabPage tab in tabControl.TabPages)
                    {
                        printControl = tab.Controls[0] as PrintControl;
                        documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
                        // Each report's file is named after its document name inside that folder;
                        // the name the user typed only decides the folder.
                        fileName = Utils.GetValidFileName(Path.Combine(validDirectoryName, printControl.PrintingSystem.Document.Name + ".html"));
                        Export(fileName);
                    }
                }
            }
            finally
            {
                // Removes the page files and image folders left in the temporary folder by
                // section-by-section exports.
                Utils.DeleteTempFolder(tempFolder, "HtmlExportTemp");

                // Activate ExportOptions dialog shown when exporting in print preview
                printControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = true;

                // Reset cursor
                Cursor.Current = Cursors.Default;
            }

            // Nothing was written, for example when every export produced no file, so there is
            // nothing to offer to open.
            if (exportedFiles.Count == 0) return;

            // Open file
            if (XtraMessageBox.Show(Strings.DoYouWantToOpen, Strings.Export, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // One file is opened directly; several files are shown by opening the folder of
                // the first one.
                if (exportedFiles.Count == 1)
                {
                    Process.Start(exportedFiles[0]);
                }
                else
                {
                    // Open folder
                    Process.Start(Path.GetDirectoryName(exportedFiles[0]));
                }
            }
        }

        /// <summary>
        /// Shows the options dialog filled from the current settings; returns false on Cancel,
        /// otherwise copies the choices back and returns true.
        /// </summary>
        private Boolean GetExportOptions()
        {
            ExportToHtmlOptionsDialog dialog = new ExportToHtmlOptionsDialog(false)
                {
                    ExportingReportsCount = tabControl.TabPages.Count,
                    ActiveReportSectionsCount = documentSections.Count,

                    ReportExportSource = reportSource,
                    ReportExportMode = exportMode,

                    PageBorderColor = htmlExportOptions.PageBorderColor,
                    PageBorderWidth = htmlExportOptions.PageBorderWidth,
                    Title = htmlExportOptions.Title,
                    CharacterSet = htmlExportOptions.CharacterSet,
                    RemoveSecondarySymbols = htmlExportOptions.RemoveSecondarySymbols,
                    TableLayout = htmlExportOptions.TableLayout,
                    ExportWatermarks = htmlExportOptions.ExportWatermarks,
                    EmbedImagesInHTML = htmlExportOptions.EmbedImagesInHTML,
                }; ;
            // Only Cancel aborts; any other dialog result applies the chosen options.
            if (dialog.ShowDialog() == DialogResult.Cancel) return false;

            reportSource = dialog.ReportExportSource;
            exportMode = dialog.ReportExportMode;
            // The library's export mode follows the report mode: DifferentFiles gives one file per
            // section, every other mode gives one file, which Export later reads to decide how
            // sections are merged.
            htmlExportOptions.ExportMode = HtmlExportMode.SingleFile;
            if (exportMode == ReportExportMode.DifferentFiles)
            {
                htmlExportOptions.ExportMode = HtmlExportMode.DifferentFiles;
            }

            htmlExportOptions.PageBorderColor = dialog.PageBorderColor;
            htmlExportOptions.PageBorderWidth = dialog.PageBorderWidth;
            htmlExportOptions.Title = dialog.Title;
            htmlExportOptions.CharacterSet = dialog.CharacterSet;
            htmlExportOptions.RemoveSecondarySymbols = dialog.RemoveSecondarySymbols;
            htmlExportOptions.TableLayout = dialog.TableLayout;
            htmlExportOptions.ExportWatermarks = dialog.ExportWatermarks;
            htmlExportOptions.EmbedImagesInHTML = dialog.EmbedImagesInHTML;

            return true;
        }

        /// <summary>
        /// Copies only the options this handler uses, so Export can make a temporary options object
        /// without changing the user's settings.
        /// </summary>
        private void CopyExportOptions(HtmlExportOptions source, HtmlExportOptions target)
        {
            target.ExportMode = source.ExportMode;
            target.PageBorderColor = source.PageBorderColor;
            target.PageBorderWidth = source.PageBorderWidth;
            target.Title = source.Title;
            target.CharacterSet = source.CharacterSet;
            target.RemoveSecondarySymbols = source.RemoveSecondarySymbols;
            target.TableLayout = source.TableLayout;
            target.ExportWatermarks = source.ExportWatermarks;
            target.EmbedImagesInHTML = source.EmbedImagesInHTML;
        }

        /// <summary>
        /// Wraps the exported page body in a div that draws the configured border; with a border
        /// width of 0 the file is left unchanged.
        /// </summary>
        private void AddReportBoder(string filename)
        {
            if (htmlExportOptions.PageBorderWidth == 0) return;

            string html = File.ReadAllText(filename);

            // Insert div tag with style
            // Get page width from "width:" tag in html
            int bodyStart = html.IndexOf("<", html.IndexOf(">", html.IndexOf("<body")));
            // Adds 7, the length of ";width:", to point at the number; for ";width:794px" the
            // substring up to "px" is "794", so the div is made 794 pixels wide.
            int pos = html.IndexOf(";width:", bodyStart) + 7;
            int length = html.IndexOf("px", pos) - pos;
            int pagewidth = int.Parse(html.Substring(pos, length));
            // The colour is written by its lower-cased name, for example "red", so the CSS uses
            // the named colour.
            string style = string.Format("<div style=\"border: {0}px solid {1};padding: 0px;width:{2}px\">\r\n",
                                          htmlExportOptions.PageBorderWidth,
                                          htmlExportOptions.PageBorderColor.Name.ToLower(),
                                          pagewidth);
            html = html.Insert(bodyStart, style);
            int pos3 = html.IndexOf("</body>", bodyStart);
            // The closing div goes right before the closing body tag, so the div encloses all of
            // the body's content.
            html = html.Insert(pos3, "</div>\r\n");

            File.WriteAllText(filename, html);
        }

        /// <summary>
        /// Builds one section's output from the page files of the temporary export: pages are
        /// merged into the first page file, bordered, and then moved or appended to the target.
        /// </summary>
        private void MergeSections(Boolean singlefile, string reportfilename, string tempfilename, int sectionIndex, DocumentSection docSection)
        {
            // With several output files the section number is added to the report name through the
            // ",{0}" format; with one file every section goes to the same target.
            string targetFileName = singlefile ? reportfilename : Utils.IndexedFileName(reportfilename, sectionIndex, ",{0}");
            // The page files are indexed from 1, so a section starting at page index 4 begins with
            // file 5.
            string sourceFileName = Utils.IndexedFileName(tempfilename, docSection.StartPageIndex + 1, null);

            // Page Count of section 
            if (docSection.PagesCount() > 1)
            {
                // Appends the rest of the section's pages to its first page file; a section at
                // page index 4 with 3 pages merges files 6 and 7 into file 5.
                for (int index = 2; index <= docSection.PagesCount(); index++)
                {
                    string sourceFile = Utils.IndexedFileName(tempfilename, docSection.StartPageIndex + index, null);
                    MergeHtmlFiles(sourceFileName, sourceFile);
                }
            }

            // The border is added after the pages are merged, so it surrounds the whole section
            // once and not each page.
            AddReportBoder(sourceFileName);
            if (singlefile)
            {
                // Copy files into target file.
                if (File.Exists(targetFileName) == false)
                {

                    // The first section to reach the target becomes the target file, with its
                    // image folder renamed to match.
                    MoveHtmlFile(sourceFileName, targetFileName);
                }
                else
                {
                    // Later sections are appended to the end of the existing target.
                    MergeHtmlFiles(targetFileName, sourceFileName);
                }
            }
            else
            {
                // Target file exists, delete it.
                if (File.Exists(targetFileName))
                {
                    // In per-section mode the section's file replaces any earlier file of the same
                    // name.
                    File.Delete(targetFileName);
                }
                MoveHtmlFile(sourceFileName, targetFileName);
            }

            // Register exported file
            if (exportedFiles.Contains(targetFileName) == false)
            {
                // In single-file mode every section has the same target, so the name is listed
                // only once.
                exportedFiles.Add(targetFileName);
            }
        }

        /// <summary>
        /// Moves images from the "&lt;name&gt;_files" folder of the source HTML into the target's
        /// folder and removes the then empty source folder.
        /// </summary>
        private void MoveImageFiles(string sourceFileName, string targetFileName)
        {
            string sourceImageFolder = Path.Combine(Path.GetDirectoryName(sourceFileName), Path.GetFileNameWithoutExtension(sourceFileName) + "_files");
            string targetImageFolder = Path.Combine(Path.GetDirectoryName(targetFileName), Path.GetFileNameWithoutExtension(targetFileName) + "_files");

            if (Directory.Exists(sourceImageFolder) == false) return;

            if (Directory.Exists(targetImageFolder) == false)
            {
                Directory.CreateDirectory(targetImageFolder);
            }
            foreach (string file in Directory.GetFiles(sourceImageFolder, "*.*"))
            {
                // Despite its name this is the image's path in the target folder.
                string sourceImageFileName = Path.Combine(targetImageFolder, Path.GetFileName(file));

                // Move image file to target image folder
                if (File.Exists(sourceImageFileName) == false)
                {
                    File.Move(file, sourceImageFileName);
                }
                else
                {
                    // When the target already has an image of that name, the target's copy is kept
                    // and the source copy is dropped.
                    File.Delete(file);
                }
            }

            // Delete folder
            Directory.Delete(sourceImageFolder);
        }

        private string GetDocumentBody(string document)
        {
            int pos = document.IndexOf("<", document.IndexOf(">", document.IndexOf("<body")));
            // A result of 0 or below means the tags were not found as expected, and the caller
            // gets an empty body.
            if (pos <= 0 || pos >= document.Length) return string.Empty;

            // Include the closing </body> tag
            int length = document.IndexOf("</body>", pos) - pos + 7;

            return document.Substring(pos, length);
        }

        private string GetDocumentStyle(string document)
        {
            int posStart = document.IndexOf("<style type=\"text/css\">");
            // Without the style tag there is nothing to carry over, so an empty string is
            // returned.
            if (posStart <= 0 || posStart >= document.Length) return string.Empty;
            // Skips the 23 characters of the opening style tag, so only the rules are taken.
            posStart = posStart + 23;

            // </style> for style tag
            int length = document.IndexOf("</style>", posStart) - posStart + 8;

            return document.Substring(posStart, length);
        }

        /// <summary>
        /// Appends the source file's styles and body to the target file, fixes image references,
        /// and then moves the source's images next to the target.
        /// </summary>
        private void MergeHtmlFiles(string targetFileName, string sourceFileName)
        {
            // Read contentes 
            string sourceDocument = File.ReadAllText(sourceFileName);
            // An empty source or target stops the merge, and in that case no images are moved
            // either.
            if (string.IsNullOrEmpty(sourceDocument)) return;

            string targetDocument = File.ReadAllText(targetFileName);
            if (string.IsNullOrEmpty(targetDocument)) return;

            // Trim parts of html file that will be merged
            // Get image folder name
            string sourceImageFolder = Path.GetFileNameWithoutExtension(sourceFileName) + "_files";
            string targetImageFolder = Path.GetFileNameWithoutExtension(targetFileName) + "_files";
            string style = GetDocumentStyle(sourceDocument);
            string body = GetDocumentBody(sourceDocument);
            // References to the source's image folder are rewritten to the target's folder, where
            // MoveImageFiles puts the images.
            body = body.Replace(sourceImageFolder, targetImageFolder);
            int tag = body.IndexOf("padding: 0px;width:");
            if (tag >= 0)
            {
                // When the source has a border div from AddReportBoder, its top border is set to 0
                // so two joined sections show a single line between them.
                body = body.Insert(tag, "border-top: 0px; ");
            }
            // Add buffer html
            var document = targetDocument.Replace("</style>", style).Replace("</body>", body).Replace("\r\n\r\n", "\r\n");

            // Write to target document
            File.WriteAllText(targetFileName, document);

            // Move image files
            MoveImageFiles(sourceFileName, targetFileName);
        }

        /// <summary>
        /// Moves an HTML file to a new name and renames its image folder references and images to
        /// match; an empty file is left where it is.
        /// </summary>
        private void MoveHtmlFile(string sourceFileName, string targetFileName)
        {
            string html = File.ReadAllText(sourceFileName);
            if (string.IsNullOrEmpty(html)) return;

            string sourceImageFolder = Path.GetFileNameWithoutExtension(sourceFileName) + "_files";
            string targetImageFolder = Path.GetFileNameWithoutExtension(targetFileName) + "_files";
            // Replace image names in html content
            html = html.Replace(sourceImageFolder, targetImageFolder);
            // The rewritten content is saved in the source file before the move, so the moved file
            // already points at the new image folder.
            File.WriteAllText(sourceFileName, html);

            File.Move(sourceFileName, targetFileName);

            // Move image files
            MoveImageFiles(sourceFileName, targetFileName);
        }

        /// <summary>
        /// Moves the first listed file to the destination and appends every further file to it in
        /// list order; an existing destination is replaced.
        /// </summary>
        private void MergeAllFiles(string destination)
        {
            if (exportedFiles.Count < 1) return;

            if (File.Exists(destination))
            {
                File.Delete(destination);
            }
            MoveHtmlFile(exportedFiles[0], destination);

            // Check count of reports
            if (exportedFiles.Count == 1) return;

            for (int index = 1; index < exportedFiles.Count; index++)
            {
                MergeHtmlFiles(destination, exportedFiles[index]);
            }
        }

        /// <summary>
        /// The given list becomes the handler's own list, not a copy, so later exports clear and
        /// add to that same list.
        /// </summary>
        public void MergeAllFiles(List<string> _exportedFiles, string destination)
        {
            exportedFiles = _exportedFiles;
            MergeAllFiles(destination);
        }

        /// <summary>
        /// Exports the current printControl to filename, adding every file written to
        /// exportedFiles.
        /// </summary>
        private void Export(string filename)
        {
            // Export Mode: single file
            if (exportMode == ReportExportMode.SingleFile || documentSections.Count <= 1)
            {
                HtmlExportMode tmpExportMode = htmlExportOptions.ExportMode;
                // The mode is forced to SingleFile for this call and restored after it, so the
                // user's choice is kept for the next export.
                htmlExportOptions.ExportMode = HtmlExportMode.SingleFile;


                printControl.PrintingSystem.ExportToHtml(filename, htmlExportOptions);

                htmlExportOptions.ExportMode = tmpExportMode;

                if (File.Exists(filename))
                {
                    exportedFiles.Add(filename);
                }
                return;
            }

            // Export Mode: section by section
            // Export all files as separate pages into temp folder
            // First export to temp folder and temp file
            var tmpFileName = Guid.NewGuid();
            var tempFile = Path.Combine(tempFolder, tmpFileName + ".html");
            // Read from the user's options, where GetExportOptions set DifferentFiles only for the
            // per-section report mode.
            var singleFile = htmlExportOptions.ExportMode == HtmlExportMode.SingleFile;
            var tmpExportOptions = new HtmlExportOptions();
            CopyExportOptions(htmlExportOptions, tmpExportOptions);
            // Pages are written one per file so that MergeSections can group them into sections.
            tmpExportOptions.ExportMode = HtmlExportMode.DifferentFiles; // Temporarily files will be generated in different files.
            // The border is left out of the page files because MergeSections adds it once per
            // merged section.
            tmpExportOptions.PageBorderWidth = 0;
            printControl.PrintingSystem.ExportToHtml(tempFile, tmpExportOptions);

            for (int sectionIndex = 0; sectionIndex < documentSections.Count; sectionIndex++)
            {
                // Section numbers passed on start at 1 and are used in per-section file names.
                MergeSections(singleFile, filename, tempFile, sectionIndex + 1, documentSections[sectionIndex]);
            }
        }

        /// <summary>
        /// Runs an export from outside the command with the given control, sections, options, mode
        /// and temporary folder, all of which replace the handler's fields.
        /// </summary>
        public List<string> Export(DevExpress.XtraPrinting.Control.PrintControl _printControl, DocumentSections _documentSections, DevExpress.XtraPrinting.HtmlExportOptions _htmlExportOptions, Sytebex.UI.Reporting.Infrastructure.ReportExportMode _exportMode, string _tempFolder, string filename)
        {
            printControl = _printControl;
            documentSections = _documentSections;
            htmlExportOptions = _htmlExportOptions;
            exportMode = _exportMode;
            tempFolder = _tempFolder;
            exportedFiles.Clear();
            Export(filename);

            // Returns the handler's own list, so a later export on this handler changes the list
            // the caller received.
            return exportedFiles;
        }
        #endregion

    }
}
