/*
 * Exports the report in a print preview tab, or every report in its tab control, to MHT archives,
 * then either offers to open the results or attaches them to a mail message. The four-argument
 * HandleCommand captures the print control, its MHT options and its page sections. The
 * one-argument overload then asks for options and a target path and branches on the chosen source.
 * Direct exports go through the printing system. Section-by-section and merged exports first write
 * HTML with images in a sibling "_files" folder. CreateMHT turns that HTML into a MIME message
 * with linked images, and SaveToMHT writes the message to disk through an SMTP pickup folder.
 * printControl, documentSections and exportedFiles are shared state rewritten for each tab, so the
 * four-argument entry point must run before the one-argument overload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net.Mime;
using System.Web;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraEditors;
using Sytebex.UI.Infrastructure;
using Resources = Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.UI.View;
using Sytebex.Data.Model;

namespace Sytebex.UI.Reporting.Infrastructure {
    public class ExportToMhtCommandHandler : ICommandHandler {
	    private ProjectSettings projectSettings;
		private XtraTabControl tabControl;
		private PrintControl printControl;
        private MhtExportOptions mhtExportOptions;
        private ReportExportSource reportSource;
        private ReportExportMode exportMode;
        private DocumentSections documentSections;
        /// <summary>
        /// Paths of the final output files only; the send or open step at the end reads this list,
        /// and each command clears it first.
        /// </summary>
        private List<string> exportedFiles;
		/// <summary>
		/// Scratch folder for intermediate HTML and message files, created for each export and
		/// deleted in the finally block.
		/// </summary>
		private string tempFolder;

        /// <summary>
        /// The defaults apply only to the first command, because GetExportOptions writes the user's
        /// choices back into these fields and the dialog reopens with them.
        /// </summary>
        public ExportToMhtCommandHandler(ProjectSettings _projectSettings) {
            projectSettings = _projectSettings;
            exportedFiles = new List<string>();
            reportSource = ReportExportSource.SingleReport;
            exportMode = ReportExportMode.SectionBySection;
        }
        public virtual bool CanHandleCommand(PrintingSystemCommand command, IPrintControl control) {
            return command == PrintingSystemCommand.ExportMht || command == PrintingSystemCommand.SendMht;
        }
        public virtual void HandleCommand(PrintingSystemCommand command, object[] args, IPrintControl control, ref bool handled) {
            if(!CanHandleCommand(command, control))
                return;
            // Set before any work so the caller treats the command as consumed, even if the user
            // later cancels a dialog.
            handled = true;
			printControl = (PrintControl)control;
            mhtExportOptions = printControl.PrintingSystem.ExportOptions.Mht;
            // Sections are computed from the active document's pages; GetExportOptions and Export
            // use their count.
            documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
            HandleCommand(command);
        }
        public virtual void HandleCommand(PrintingSystemCommand command) {
            exportedFiles.Clear();
            // The tab control is reached through the print control's parent tab page; its page
            // count decides whether the multi-report sources make sense.
            XtraTabPage activeTabPage = printControl.Parent as XtraTabPage;
            tabControl = activeTabPage.TabControl;
            // With one tab, a source chosen in an earlier command that spans all reports is reset
            // to the single report.
            if(tabControl.TabPages.Count <= 1)
                reportSource = ReportExportSource.SingleReport;
            // Get export options
            if(!GetExportOptions())
                return;
            // Get filename
            string fName = reportSource == ReportExportSource.SingleReport ? printControl.PrintingSystem.Document.Name : Utils.MakeValidFileName(string.Format("{0} {1}, {2}", projectSettings.Project.Name.Trim(), Resources.Strings.Reports.Trim(), DateTime.Today.ToString("yyyy-MM-dd")));
			// A single report suggests its document name; otherwise the name is built as
			// "{project} {reports}, yyyy-MM-dd" from today's date.
			SaveFileDialog dlg = new SaveFileDialog {
                FileName = fName, 
                RestoreDirectory = true,
                OverwritePrompt = false,
                Filter = "MHT Documents (*.mht)|*.mht", 
                FilterIndex = 1
            };
            if(dlg.ShowDialog() != DialogResult.OK)
                return;
            // Export to *.mht
            string path = dlg.FileName;
            Cursor.Current = Cursors.WaitCursor;
            // The printing system's own options dialog is suppressed because the options were
            // already gathered; the finally block turns it back on.
            printControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = false;

            tempFolder = Utils.GetTempFolder("MhtExportTemp");
            try {
                if(reportSource == ReportExportSource.SingleReport) {
                    Export(Utils.GetValidFileName(path));
                }
                else if(reportSource == ReportExportSource.AllReportsSingleFile) {
                    // Each document name is expected to start with the project name plus one
                    // separator character.
                    int prefixLen = projectSettings.Project.Name.Length;
                    foreach(XtraTabPage page in tabControl.TabPages) {
                        printControl = page.Controls[0] as PrintControl;
                        documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
                        // With project "Alpha" (length 5) and document "Alpha Sales Report, x",
                        // Remove(0, 6) gives "Sales Report, x"; the next line keeps "Sales Report"
                        // and drops "Report", giving "Sales ".
                        string prefix = printControl.PrintingSystem.Document.Name.Remove(0, prefixLen + 1);
                        prefix = prefix.Substring(0, prefix.IndexOf(",")).Replace("Report", "");
                        string htmlFile = Utils.GetValidFileName(Path.Combine(tempFolder, prefix + ".html"));
                        // Every tab contributes its HTML files to one list, which is merged after
                        // the loop.
                        exportedFiles.AddRange(GetHtmlFiles(htmlFile));
                    }
                    string tempFile = Utils.GetValidFileName(Path.Combine(tempFolder, Path.GetFileNameWithoutExtension(path) + ".html"));
                    ExportToHtmlCommandHandler h = new ExportToHtmlCommandHandler(projectSettings);
                    h.MergeAllFiles(exportedFiles, tempFile);
                    // Cleared so that, from here on, the list holds only the final MHT path.
                    exportedFiles.Clear();
                    // If the merge produced nothing, the method returns; the finally block still
                    // cleans up, and with an empty list no prompt is shown.
                    if(!File.Exists(tempFile))
                        return;
                    path = Utils.GetValidFileName(path);
                    CreateMHT(tempFile, path);
                    DeleteHtmlSource(tempFile);
                    if(!File.Exists(path))
                        return;
                    exportedFiles.Add(path);
                }
                else if(reportSource == ReportExportSource.AllReportsDifferentFiles) {
                    // For "C:\Out\Reports.mht" the reports go into a folder "C:\Out\Reports", one
                    // "{document name}.mht" per tab.
                    string dirPath = Utils.GetValidDirectoryName(Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path).Trim()));
                    Directory.CreateDirectory(dirPath);
                    foreach(XtraTabPage page in tabControl.TabPages) {
                        printControl = page.Controls[0] as PrintControl;
                        documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
                        // path is reused for each tab; Export adds every file it actually writes
                        // to exportedFiles.
                        path = Utils.GetValidFileName(Path.Combine(dirPath, printControl.PrintingSystem.Document.Name + ".mht"));
                        Export(path);
                    }
                }
			} finally {
				Utils.DeleteTempFolder(tempFolder, "MhtExportTemp");
				// Restored on the current printControl, which after a multi-report loop is the
				// last tab's control.
				printControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = true;
				Cursor.Current = Cursors.Default;
			}
            if(exportedFiles.Count == 0)
                return;
            // Send E-mail
            if(command == PrintingSystemCommand.SendMht) {
                // Every exported file is attached, and the first file's name becomes the mail
                // subject.
                MAPI mail = new MAPI();
                foreach(string fileName in exportedFiles)
                    mail.AddAttachment(fileName);
                mail.SendMailPopup(Path.GetFileNameWithoutExtension(exportedFiles[0]), "");
            }
            else {
                if(XtraMessageBox.Show(Resources.Strings.DoYouWantToOpen,
                    Resources.Strings.Export, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    if(exportedFiles.Count == 1) {
                        Process.Start(exportedFiles[0]);
                    }
                    else {
                        Process.Start(Path.GetDirectoryName(exportedFiles[0]));
                    }
            }
        }
        /// <summary>
        /// The intermediate HTML export takes the user's MHT settings, so merged or split output
        /// looks like a direct MHT export.
        /// </summary>
        private void CopyExportOptions(MhtExportOptions source, HtmlExportOptions target) {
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
        /// The dialog is seeded from the current fields and MHT options. Cancel returns false;
        /// otherwise the choices are written back into the printing system's MHT options, so they
        /// persist for later exports.
        /// </summary>
        private bool GetExportOptions() {
            ExportToHtmlOptionsDialog exportToHtmlOptionsDialog = new ExportToHtmlOptionsDialog(true) {
                ExportingReportsCount = tabControl.TabPages.Count,
                ActiveReportSectionsCount = documentSections.Count,
                ReportExportSource = reportSource,
                ReportExportMode = exportMode,
                PageBorderColor = mhtExportOptions.PageBorderColor,
                PageBorderWidth = mhtExportOptions.PageBorderWidth,
                Title = mhtExportOptions.Title,
                CharacterSet = mhtExportOptions.CharacterSet,
                RemoveSecondarySymbols = mhtExportOptions.RemoveSecondarySymbols,
                TableLayout = mhtExportOptions.TableLayout,
                ExportWatermarks = mhtExportOptions.ExportWatermarks,
                EmbedImagesInHTML = mhtExportOptions.EmbedImagesInHTML,
            };
            if(exportToHtmlOptionsDialog.ShowDialog() == DialogResult.Cancel)
                return false;
            reportSource = exportToHtmlOptionsDialog.ReportExportSource;
            exportMode = exportToHtmlOptionsDialog.ReportExportMode;
            // Any report mode other than DifferentFiles maps to the single-file HTML mode.
            mhtExportOptions.ExportMode = HtmlExportMode.SingleFile;
            if(exportMode == ReportExportMode.DifferentFiles)
              mhtExportOptions.ExportMode = HtmlExportMode.DifferentFiles;
            mhtExportOptions.PageBorderColor = exportToHtmlOptionsDialog.PageBorderColor;
            mhtExportOptions.PageBorderWidth = exportToHtmlOptionsDialog.PageBorderWidth;
            mhtExportOptions.Title = exportToHtmlOptionsDialog.Title;
            mhtExportOptions.CharacterSet = exportToHtmlOptionsDialog.CharacterSet;
            mhtExportOptions.RemoveSecondarySymbols = exportToHtmlOptionsDialog.RemoveSecondarySymbols;
            mhtExportOptions.TableLayout = exportToHtmlOptionsDialog.TableLayout;
            mhtExportOptions.ExportWatermarks = exportToHtmlOptionsDialog.ExportWatermarks;
            mhtExportOptions.EmbedImagesInHTML = exportToHtmlOptionsDialog.EmbedImagesInHTML;
            return true;
        }
        private void DeleteHtmlSource(string html_filename) {
            // The images folder follows the "{html name}_files" layout that CreateAlternateView
            // reads.
            string imgPath = Path.Combine(Path.GetDirectoryName(html_filename), Path.GetFileNameWithoutExtension(html_filename) + "_files");
            if(!Directory.Exists(imgPath))
                return;
            // Directory.Delete without recursion needs an empty folder, so the files go first.
            foreach(string img in Directory.GetFiles(imgPath, "*.*"))
                File.Delete(img);
            Directory.Delete(imgPath);
            File.Delete(html_filename);
        }
        /// <summary>
        /// With a pickup directory, SmtpClient writes the message as a file instead of connecting
        /// anywhere. A fresh GUID subfolder ensures the only file there is this message, so
        /// FirstOrDefault finds it.
        /// </summary>
        private void SaveToMHT(MailMessage message, string mht_filename) {
            Guid gid = Guid.NewGuid();
            string host = Assembly.GetExecutingAssembly().GetName().Name;
            string tempFilesPath = Path.Combine(tempFolder, gid.ToString());
            if(!Directory.Exists(tempFilesPath))
                Directory.CreateDirectory(tempFilesPath);
            SmtpClient smtp = new SmtpClient("mysmtphost") {
                DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory,
                PickupDirectoryLocation = tempFilesPath
            };
            smtp.Send(message);
            string messageFile = Directory.GetFiles(tempFilesPath).FirstOrDefault();
            if(!string.IsNullOrEmpty(messageFile) && File.Exists(messageFile)) {
                // These header strings must match the sender and recipient set in CreateMHT. The
                // envelope lines are stripped, and the sender is replaced by the executing
                // assembly's name.
                string content = File.ReadAllText(messageFile)
                    .Replace("X-Sender: from@h.c\r\n", "")
                    .Replace("X-Receiver: to@h.c\r\n", "")
                    .Replace("To: to@h.c\r\n", "")
                    .Replace("From: from@h.c", string.Format("From: {0}", host));
                File.WriteAllText(mht_filename, content);
                File.Delete(messageFile);
            }
            // Recursive delete removes the GUID folder whether or not a message file was found.
            if(Directory.Exists(tempFilesPath))
                Directory.Delete(tempFilesPath, true);
        }
        /// <summary>
        /// Each image in the "_files" folder becomes a linked resource with a new content ID, and
        /// its relative reference in the HTML is rewritten to point at that ID.
        /// </summary>
        private AlternateView CreateAlternateView(string html_filename) {
            string imgFolder = Path.GetFileNameWithoutExtension(html_filename) + "_files";
            string imgPath = Path.Combine(Path.GetDirectoryName(html_filename), imgFolder);
            string content = File.ReadAllText(html_filename);
            List<LinkedResource> resources = new List<LinkedResource>();
            if(Directory.Exists(imgPath)) {
                foreach(string img in Directory.GetFiles(imgPath, "*.*")) {
                    // Separators are turned into forward slashes to match the HTML text; for
                    // example "Sales_files\img1.png" becomes "Sales_files/img1.png", which is then
                    // replaced by "cid:{guid}".
                    string subPath = Path.Combine(imgFolder, Path.GetFileName(img)).Replace(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                    string contentType = MimeMapping.GetMimeMapping(Path.GetFileName(img));
                    string contentID = Guid.NewGuid().ToString();
                    var mediaType = new ContentType(contentType);
                    // File.ReadAllBytes closes the image file at once, so DeleteHtmlSource can
                    // delete it after the message is saved.
                    LinkedResource linkedImage = new LinkedResource(new MemoryStream(File.ReadAllBytes(img)), mediaType) {
                        ContentId = contentID,
                        TransferEncoding = TransferEncoding.Base64
                    };
                    resources.Add(linkedImage);
                    content = content.Replace(subPath, "cid:" + contentID);
                }
            }
            AlternateView alternateView = AlternateView.CreateAlternateViewFromString(content, new ContentType("text/html"));
            alternateView.TransferEncoding = TransferEncoding.Base64;
            foreach(LinkedResource contentXtraPrintingKey in resources)
                alternateView.LinkedResources.Add(contentXtraPrintingKey);
            return alternateView;
        }
        private void CreateMHT(string html_filename, string mht_filename) {
            // Sender and recipient are fixed strings that SaveToMHT removes again. The subject
            // comes from the HTML file name, and the body is UTF-8.
            MailMessage message = new MailMessage("from@h.c", "to@h.c") { 
                Subject = Path.GetFileNameWithoutExtension(html_filename),
                BodyEncoding = Encoding.UTF8,
                IsBodyHtml = true
            };
            message.AlternateViews.Add(CreateAlternateView(html_filename));
            SaveToMHT(message, mht_filename);
        }
        /// <summary>
        /// The output lands in tempFolder under the given file's name with an .html extension.
        /// </summary>
        private List<string> GetHtmlFiles(string filename) {
            string tempFileName = Path.Combine(tempFolder, Path.GetFileName(Path.ChangeExtension(filename, ".html")));
            HtmlExportOptions options = new HtmlExportOptions();
            CopyExportOptions(mhtExportOptions, options);
            // Images must be separate files, not embedded, because CreateAlternateView reads them
            // from the "_files" folder.
            options.EmbedImagesInHTML = false;
            ExportToHtmlCommandHandler h = new ExportToHtmlCommandHandler(projectSettings);
            return h.Export(printControl, documentSections, options, exportMode, tempFolder, tempFileName);
        }
        private void Export(string filename) {
            // With single-file mode or at most one section, the printing system writes the MHT
            // directly. The export mode is forced to SingleFile for that call and then restored,
            // so the user's choice survives.
            if(exportMode == ReportExportMode.SingleFile || documentSections.Count <= 1) {
                HtmlExportMode savedHtmlMode = mhtExportOptions.ExportMode;
                mhtExportOptions.ExportMode = HtmlExportMode.SingleFile;
                printControl.PrintingSystem.ExportToMht(filename, mhtExportOptions);
                mhtExportOptions.ExportMode = savedHtmlMode;
                if(File.Exists(filename))
                    exportedFiles.Add(filename);
            }
            else {
                // Otherwise each section is written as HTML in the temp folder and converted to an
                // MHT with the same base name next to the target file. Sections whose HTML file is
                // missing are skipped.
                List<string> files = GetHtmlFiles(filename);
                string path = Path.GetDirectoryName(filename);
                foreach(string htmlFileName in files) {
                    if(!File.Exists(htmlFileName))
                        continue;
                    string mhtFileName = Path.Combine(path, Path.GetFileName(Path.ChangeExtension(htmlFileName, ".mht")));
                    CreateMHT(htmlFileName, mhtFileName);
                    DeleteHtmlSource(htmlFileName);
                    if(File.Exists(mhtFileName))
                        exportedFiles.Add(mhtFileName);
                }
            }
        }
    }
}
