/*
 * Handles the ExportRtf and SendRtf preview commands with the same flow as the PDF handler, but it
 * is always interactive: arguments are ignored and reports are taken directly from the tab
 * control's pages. The private HandleCommand asks for options and a path, exports through Export,
 * and for the single-file case joins the per-tab RTF files with MergeAllFiles, which moves the
 * first file into place and appends the rest through a RichEditDocumentServer. Export switches the
 * shared RtfExportOptions to SingleFile for its own calls and restores the previous mode
 * afterwards.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using Sytebex.Data.Model;
using Sytebex.UI.Reporting.UI.View;
using Sytebex.UI.Infrastructure.Resources;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraTab;

namespace Sytebex.UI.Reporting.Infrastructure
{
  public class ExportToRtfCommandHandler : ICommandHandler
  {
    ProjectSettings projectSettings;
    XtraTabControl tabControl;
    PrintControl printControl;
    RtfExportOptions rtfExportOptions;
    ReportExportSource reportSource;
    ReportExportMode exportMode;
    DocumentSections documentSections;
    List<string> exportedFiles;
    string tempFolder;

    public ExportToRtfCommandHandler(ProjectSettings _projectSettings)
    {
      projectSettings = _projectSettings;
      exportedFiles = new List<string>();
      reportSource = ReportExportSource.SingleReport;
      // Defaults to SectionBySection; Export only treats DifferentFiles specially, so this value
      // exports each report whole.
      exportMode = ReportExportMode.SectionBySection;
    }

    public virtual bool CanHandleCommand(PrintingSystemCommand command, IPrintControl control)
    {
      return command == PrintingSystemCommand.ExportRtf || command == PrintingSystemCommand.SendRtf;
    }

    /// <summary>
    /// The args array is not read, so every export goes through the options and save dialogs.
    /// </summary>
    public virtual void HandleCommand(PrintingSystemCommand command, object[] args, IPrintControl control, ref bool handled)
    {
      if (!CanHandleCommand(command, control))
        return;
      handled = true;

      printControl = (PrintControl)control;
      rtfExportOptions = printControl.PrintingSystem.ExportOptions.Rtf;
      documentSections = new DocumentSections(printControl.PrintingSystem.Pages);

      HandleCommand(command);
    }

    void HandleCommand(PrintingSystemCommand command)
    {
      exportedFiles.Clear();
      XtraTabPage currentTab = printControl.Parent as XtraTabPage;

      // Kept in a field because the dialog's report count and both all-report loops read its
      // pages.
      tabControl = currentTab.TabControl;
      //Determine report export option
      if (tabControl.TabPages.Count <= 1)
        reportSource = ReportExportSource.SingleReport;

      //Configure Export options
      if (!GetExportOptions())
        return;

      string fileName = (reportSource == ReportExportSource.SingleReport) ? printControl.PrintingSystem.Document.Name : Utils.MakeValidFileName(string.Format("{0} {1}, {2}", projectSettings.Project.Name.Trim(), Sytebex.UI.Infrastructure.Resources.Strings.Reports.Trim(), DateTime.Today.ToString("yyyy-MM-dd")));
      SaveFileDialog dialog = new SaveFileDialog { FileName = fileName, RestoreDirectory = true, OverwritePrompt = false, Filter = "RTF Documents (*.rtf)|*.rtf", FilterIndex = 1 };
      if (dialog.ShowDialog() != DialogResult.OK)
        return;

      string destinationfile = dialog.FileName;

      //Performing actual export
      Cursor.Current = Cursors.WaitCursor;
      printControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = false;
      tempFolder = Utils.GetTempFolder("RtfExportTemp");
      try
      {
        //Export based on user options
        if (reportSource == ReportExportSource.SingleReport)
        {
          Export(Utils.GetValidFileName(destinationfile));
        }
        else//Export all reports
        {
          if (reportSource == ReportExportSource.AllReportsSingleFile)
          {
            //Export tabs into separate files within the Temp folder
            int l = projectSettings.Project.Name.Length;
            foreach (XtraTabPage tp in tabControl.TabPages)
            {
              // Every tab page's first child must be a PrintControl; the loop replaces the current
              // control and sections for each page before calling Export.
              printControl = tp.Controls[0] as PrintControl;
              documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
              // Same short-name rule as the PDF handler: the document name must start with the
              // project name plus one character and contain a comma, or Remove or Substring
              // throws.
              string s = printControl.PrintingSystem.Document.Name.Remove(0, l + 1);
              s = s.Substring(0, s.IndexOf(",")).Replace("Report", "");
              var filename = Utils.GetValidFileName(Path.Combine(tempFolder, s + ".rtf"));
              Export(filename);
            }
            //Merge files from temp folder into one report
            destinationfile = Utils.GetValidFileName(destinationfile);
            // Unlike the PDF merge, the first temporary file is moved rather than copied, so the
            // merged result replaces its temporary path.
            MergeAllFiles(destinationfile);
            // Only the merged file remains listed for mailing or opening, because the temporary
            // folder is removed in the finally block.
            exportedFiles.Clear();
            exportedFiles.Add(destinationfile);
          }
          else if (reportSource == ReportExportSource.AllReportsDifferentFiles)
          {
            //Export tabs into different files within the destination folder
            string folder = Utils.GetValidDirectoryName(Path.Combine(Path.GetDirectoryName(destinationfile), Path.GetFileNameWithoutExtension(destinationfile).Trim()));
            Directory.CreateDirectory(folder);
            foreach (XtraTabPage tp in tabControl.TabPages)
            {
              printControl = tp.Controls[0] as PrintControl;
              documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
              destinationfile = Utils.GetValidFileName(Path.Combine(folder, printControl.PrintingSystem.Document.Name + ".rtf"));
              Export(destinationfile);
            }
          }
        }
      }
      finally
      {
        Utils.DeleteTempFolder(tempFolder, "RtfExportTemp");
        printControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = true;
        Cursor.Current = Cursors.Default;
      }

      if (exportedFiles.Count == 0)
        return;

      //Handle SendRtf command:
      if (command == PrintingSystemCommand.SendRtf)
      {
        MAPI mapi = new MAPI();
        foreach (string s in exportedFiles)
          mapi.AddAttachment(s);
        mapi.SendMailPopup(System.IO.Path.GetFileNameWithoutExtension(exportedFiles[0]), "");
      }
      else //Handle ExportRtf command: Exported RTF file to open it in a default RTF viewer
      {
        if (XtraMessageBox.Show(Strings.DoYouWantToOpen, Strings.Export, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          if (exportedFiles.Count == 1)
            Process.Start(exportedFiles[0]);
          else
            Process.Start(Path.GetDirectoryName(exportedFiles[0]));
        }
      }
    }

    bool GetExportOptions()
    {
      // The report count is always the number of tabs, even when only one report will be exported.
      var form = new ExportToRtfOptionsDialog
      {
        ExportingReportsCount = tabControl.TabPages.Count,
        ActiveReportSectionsCount = documentSections.Count,
        ReportExportSource = reportSource,
        ReportExportMode = exportMode,
        //RTF export options
        ExportWatermarks = rtfExportOptions.ExportWatermarks
      };

      if (form.ShowDialog() == DialogResult.Cancel)
        return false;
      else
      {
        reportSource = form.ReportExportSource;
        exportMode = form.ReportExportMode;
        //RTF export options
        rtfExportOptions.ExportMode = RtfExportMode.SingleFilePageByPage;
        rtfExportOptions.ExportWatermarks = form.ExportWatermarks;
      }

      return true;
    }

    void MergeAllFiles(string destination)
    {
      //Append report files into one report
      if (exportedFiles.Count < 1)
        return;

      // File.Move throws when the target already exists, so any earlier file at the destination is
      // removed first.
      if (File.Exists(destination))
        File.Delete(destination);

      File.Move(exportedFiles[0], destination);

      // A single exported file has already become the result, so no document server is needed.
      if (exportedFiles.Count == 1)
        return;

      RichEditDocumentServer server = new RichEditDocumentServer();
      server.LoadDocument(destination);

      // Starts at the second file because the first already forms the document. Example: with
      // three tab files, the first becomes the destination, and the second and third are each
      // appended after a new section.
      for (int i = 1; i < exportedFiles.Count; i++)
      {
        server.Document.AppendSection();
        server.Document.AppendDocumentContent(exportedFiles[i], DevExpress.XtraRichEdit.DocumentFormat.Rtf);
      }

      // Overwrites the destination with the joined content.
      server.SaveDocument(destination, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
    }

    /// <summary>
    /// Unlike the PDF handler, this changes the shared RtfExportOptions directly, so PageRange and
    /// ExportMode have to be put back after each export.
    /// </summary>
    void Export(string filename)
    {
      //Temporarily switch export mode
      RtfExportMode oldExportMode = rtfExportOptions.ExportMode;

      if (exportMode == ReportExportMode.DifferentFiles && documentSections.Count > 1)
      {
        //Export section by section - avoid overriding files
        rtfExportOptions.ExportMode = RtfExportMode.SingleFile;
        for (int i = 0; i < documentSections.Count; i++)
        {
          //Export the range
          var newName = Utils.IndexedFileName(filename, i + 1, ",{0}");

          rtfExportOptions.PageRange = string.Format("{0}-{1}", documentSections[i].StartPageIndex, documentSections[i].EndPageIndex);
          printControl.PrintingSystem.ExportToRtf(newName, rtfExportOptions);
          if (File.Exists(newName))
            exportedFiles.Add(newName);
        }
        //Don't forget to restore default value
        rtfExportOptions.PageRange = "";
      }
      else //For ReportExportMode.SingleFile - just export all
      {
        rtfExportOptions.ExportMode = RtfExportMode.SingleFile;

        //Export the file
        printControl.PrintingSystem.ExportToRtf(filename, rtfExportOptions);

        //Remember generated file name
        if (File.Exists(filename))
          exportedFiles.Add(filename);
      }
     
      //Switch back Export mode
      rtfExportOptions.ExportMode = oldExportMode;
    }
  }
}
