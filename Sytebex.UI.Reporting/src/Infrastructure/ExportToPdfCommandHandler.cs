/*
 * Handles the ExportPdf and SendPdf preview commands by writing the current report, or the reports
 * shown in every tab beside it, to PDF and then opening the result or handing it to a mail
 * message. The public HandleCommand reads optional silent-mode arguments. The private overload
 * then chooses which reports to export, asks for options and a path unless silent, and calls
 * Export for each report; in the single-file case it merges the temporary per-tab PDFs with
 * MergeAllFiles. Export and MergeAllFiles both work from the printControl, documentSections and
 * exportedFiles fields, which the loops reassign per tab, so the fields must be set before each
 * Export call.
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
using DevExpress.Pdf;
using System.Net;
using DevExpress.XtraTab;

namespace Sytebex.UI.Reporting.Infrastructure
{
  public class ExportToPdfCommandHandler : ICommandHandler
  {
    ProjectSettings projectSettings;
    PrintControl printControl;
    IList<PrintControl> printControls;
    PdfExportOptions pdfExportOptions;
    ReportExportSource reportSource;
    /// <summary>
    /// reportSource, exportMode and targetFolder are set only by the constructor, by arguments or
    /// by the dialog, so they keep their last values from one command to the next and the dialog
    /// opens with the previous choices.
    /// </summary>
    ReportExportMode exportMode;
    DocumentSections documentSections;
    /// <summary>
    /// Paths of files that were actually written during the current command; it is cleared at the
    /// start of each run and read at the end for mailing or opening.
    /// </summary>
    List<string> exportedFiles;
    string targetFolder;
    string tempFolder;
    /// <summary>
    /// Set when any recognised argument is passed; it skips the options dialog, the save dialog and
    /// the prompt to open the result.
    /// </summary>
    bool silentMode;

    public ExportToPdfCommandHandler(ProjectSettings _projectSettings)
    {
      projectSettings = _projectSettings;
      exportedFiles = new List<string>();
      reportSource = ReportExportSource.SingleReport;
      exportMode = ReportExportMode.SingleFile;
    }

    public virtual bool CanHandleCommand(PrintingSystemCommand command, IPrintControl control)
    {
      return command == PrintingSystemCommand.ExportPdf || command == PrintingSystemCommand.SendPdf;
    }

    /// <summary>
    /// Arguments are matched by exact runtime type, so subclasses or other list types are ignored,
    /// null entries are skipped, and a later argument of the same type overrides an earlier one; a
    /// plain string is taken as the target folder.
    /// </summary>
    public virtual void HandleCommand(PrintingSystemCommand command, object[] args, IPrintControl control, ref bool handled)
    {
      if (!CanHandleCommand(command, control))
        return;
      // Marked handled before any dialog, so the default handler does not run even when the user
      // later cancels.
      handled = true;

      // The control must be a PrintControl, or the cast throws.
      printControl = (PrintControl)control;
      pdfExportOptions = printControl.PrintingSystem.ExportOptions.Pdf;
      documentSections = new DocumentSections(printControl.PrintingSystem.Pages);      

      //Silent mode configuration
      printControls = null;
      silentMode = false;
      if (args.Length!=0)
      {
        foreach (object o in args)
        {
          if (o != null)
          {
            if (o.GetType() == typeof(ReportExportSource))
            {
              reportSource = (ReportExportSource)o;
              silentMode = true;
            }
            else if (o.GetType() == typeof(ReportExportMode))
            {
              exportMode = (ReportExportMode)o;
              silentMode = true;
            }
            else if (o.GetType() == typeof(List<PrintControl>))
            {
              printControls = (List<PrintControl>)o;
              silentMode = true;
            }
            else if (o.GetType() == typeof(string))
            {
              targetFolder = (string)o;
              silentMode = true;
            }
          }
        }
      }
      //If everything works OK, then we can start exporting
      HandleCommand(command);
    }

    void HandleCommand(PrintingSystemCommand command)
    {
      exportedFiles.Clear();
      // The preview must sit directly in an XtraTabPage; otherwise currentTab is null and the tab
      // count check below throws.
      XtraTabPage currentTab = printControl.Parent as XtraTabPage;
      //Determine report export option
      if (currentTab.TabControl.TabPages.Count <= 1)
        reportSource = ReportExportSource.SingleReport;

      // Without a supplied list, the first child control of each tab page is collected; with a
      // single tab the list stays null and the dialog is told one report.
      if (printControls == null && currentTab.TabControl.TabPages.Count > 1)
      {
        printControls = new List<PrintControl>();
        foreach (XtraTabPage tp in currentTab.TabControl.TabPages)
        {
          printControls.Add(tp.Controls[0] as PrintControl);
        }
      }

      //Configure Export options
      if (!silentMode && !GetExportOptions())
        return;

      // A single report keeps its document name; several reports get "<project> <Reports text>,
      // yyyy-MM-dd" using today's date, passed through MakeValidFileName.
      string fileName = (reportSource == ReportExportSource.SingleReport) ? printControl.PrintingSystem.Document.Name : Utils.MakeValidFileName(string.Format("{0} {1}, {2}", projectSettings.Project.Name.Trim(), Sytebex.UI.Infrastructure.Resources.Strings.Reports.Trim(), DateTime.Today.ToString("yyyy-MM-dd")));
      string destinationfile;

      if (silentMode)
        destinationfile = Utils.GetValidFileName(Path.Combine(targetFolder, fileName + ".pdf"));
      else 
      {
        // Overwrite prompting is off; the chosen path is later passed through
        // Utils.GetValidFileName before anything is written.
        SaveFileDialog dialog = new SaveFileDialog { FileName = fileName, RestoreDirectory = true, OverwritePrompt = false, Filter = "PDF Documents (*.pdf)|*.pdf", FilterIndex = 1 };
        if (dialog.ShowDialog() != DialogResult.OK)
          return;
        else
          destinationfile = dialog.FileName;
      }

      //Performing actual export
      Cursor.Current = Cursors.WaitCursor;
      // Turns off the per-export options dialog so ExportToPdf does not prompt for every file; the
      // finally block turns it back on.
      printControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = false;
      // Holds the intermediate per-tab files of the merged export; it is deleted in the finally
      // block even if an export throws.
      tempFolder = Utils.GetTempFolder("PdfExportTemp");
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
            foreach (PrintControl pc in printControls)
            {
              printControl = pc;
              documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
              // Derives a short name: the document name must start with the project name plus one
              // separator character and contain a comma. Example: project "Alpha", document "Alpha
              // Stress Report, x" gives "Stress Report, x", then "Stress Report ", then "Stress "
              // after "Report" is removed.
              string s = printControl.PrintingSystem.Document.Name.Remove(0, l + 1);
              s = s.Substring(0, s.IndexOf(",")).Replace("Report", "");                
              var filename = Utils.GetValidFileName(Path.Combine(tempFolder, s + ".pdf"));
              // Temporary files are written without passwords or permissions; security is applied
              // only once, to the merged file.
              Export(filename, true);
            }
            //Merge files from temp folder into one report
            destinationfile = Utils.GetValidFileName(destinationfile);
            // Merges the temporary files in the order they were exported, which follows the order
            // of printControls.
            MergeAllFiles(destinationfile);
            // Only the merged file is kept in the list, because the temporary files are deleted in
            // the finally block and must not be mailed or opened.
            exportedFiles.Clear();
            exportedFiles.Add(destinationfile);
          }
          else if (reportSource == ReportExportSource.AllReportsDifferentFiles)
          {
            //Export tabs into different files within the destination folder
            string folder = Utils.GetValidDirectoryName(Path.Combine(Path.GetDirectoryName(destinationfile), Path.GetFileNameWithoutExtension(destinationfile).Trim()));
            Directory.CreateDirectory(folder);
            foreach (PrintControl pc in printControls)
            {
              printControl = pc;
              documentSections = new DocumentSections(printControl.PrintingSystem.Pages);
              destinationfile = Utils.GetValidFileName(Path.Combine(folder, printControl.PrintingSystem.Document.Name + ".pdf"));
              Export(destinationfile);
            }
          }
        }
      }
      finally
      {
        Utils.DeleteTempFolder(tempFolder, "PdfExportTemp");
        printControl.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = true;
        Cursor.Current = Cursors.Default;
      }

      // Nothing was written, for example after an export that produced no file, so there is
      // nothing to mail or open.
      if (exportedFiles.Count == 0)
        return;

      //Handle SendPdf command:
      if (command == PrintingSystemCommand.SendPdf)
      {
        // Attaches every exported file, then calls SendMailPopup with the first file's name
        // without its extension and an empty string.
        MAPI mapi = new MAPI();
        foreach (string s in exportedFiles)
          mapi.AddAttachment(s);
        mapi.SendMailPopup(System.IO.Path.GetFileNameWithoutExtension(exportedFiles[0]), "");
      }
      else //Handle ExportPdf command: Exported PDF file to open it in a default PDF viewer
      {
        // In silent mode there is no prompt. One file opens directly; several files open the
        // folder of the first file.
        if (!silentMode && XtraMessageBox.Show(Strings.DoYouWantToOpen, Strings.Export, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          if (exportedFiles.Count == 1)
            Process.Start(exportedFiles[0]);
          else
            Process.Start(Path.GetDirectoryName(exportedFiles[0]));
        }
      }
    }

    /// <summary>
    /// Seeds the dialog from the current state and the shared PDF export options of the
    /// PrintingSystem. Any result other than Cancel is accepted, and the choices are written back
    /// into those shared options, so they carry over to later exports on the same PrintingSystem.
    /// </summary>
    bool GetExportOptions()
    {
      var form = new ExportToPdfOptionsDialog
      {
        ExportingReportsCount = (printControls == null) ? 1 : printControls.Count,
        ActiveReportSectionsCount = documentSections.Count,
        ReportExportSource = reportSource,
        ReportExportMode = exportMode,
        //PDF export options
        ConvertImagesToJpeg = pdfExportOptions.ConvertImagesToJpeg,
        ImageQuality = pdfExportOptions.ImageQuality,
        Compressed = pdfExportOptions.Compressed,
        //Password
        OpenPassword = pdfExportOptions.PasswordSecurityOptions.OpenPassword,
        PermissionsPassword = pdfExportOptions.PasswordSecurityOptions.PermissionsPassword,
        //Permissions
        ChangingPermissions = pdfExportOptions.PasswordSecurityOptions.PermissionsOptions.ChangingPermissions,
        EnableCopying = pdfExportOptions.PasswordSecurityOptions.PermissionsOptions.EnableCopying,
        EnableScreenReaders = pdfExportOptions.PasswordSecurityOptions.PermissionsOptions.EnableScreenReaders,
        PrintingPermissions = pdfExportOptions.PasswordSecurityOptions.PermissionsOptions.PrintingPermissions
      };

      if (form.ShowDialog() == DialogResult.Cancel)
        return false;
      else
      {
        reportSource = form.ReportExportSource;
        exportMode = form.ReportExportMode;

        //Report export options
        pdfExportOptions.ConvertImagesToJpeg = form.ConvertImagesToJpeg;
        pdfExportOptions.ImageQuality = form.ImageQuality;
        pdfExportOptions.Compressed = form.Compressed;
        //Password
        pdfExportOptions.PasswordSecurityOptions.OpenPassword = form.OpenPassword;
        pdfExportOptions.PasswordSecurityOptions.PermissionsPassword = form.PermissionsPassword;
        //Permissions
        pdfExportOptions.PasswordSecurityOptions.PermissionsOptions.ChangingPermissions = form.ChangingPermissions;
        pdfExportOptions.PasswordSecurityOptions.PermissionsOptions.EnableCopying = form.EnableCopying;
        pdfExportOptions.PasswordSecurityOptions.PermissionsOptions.EnableScreenReaders = form.EnableScreenReaders;
        pdfExportOptions.PasswordSecurityOptions.PermissionsOptions.PrintingPermissions = form.PrintingPermissions;
      }
      

      return true;
    }

    /// <summary>
    /// Builds encryption settings for the merged file from the shared options, and returns null,
    /// meaning no encryption, when both passwords are empty or whitespace. The strings become
    /// SecureStrings through NetworkCredential, so a blank open password with a set permissions
    /// password gives an owner password and an empty user password.
    /// </summary>
    PdfEncryptionOptions GetCurrentEncryptionOptions()
    {
      if (string.IsNullOrWhiteSpace(pdfExportOptions.PasswordSecurityOptions.PermissionsPassword) && string.IsNullOrWhiteSpace(pdfExportOptions.PasswordSecurityOptions.OpenPassword))
        return null;

      var options = new PdfEncryptionOptions();
      //Set passwords
      options.OwnerPassword = new NetworkCredential("", pdfExportOptions.PasswordSecurityOptions.PermissionsPassword).SecurePassword;
      options.UserPassword = new NetworkCredential("", pdfExportOptions.PasswordSecurityOptions.OpenPassword).SecurePassword;
      //Printing permissions
      options.PrintingPermissions = pdfExportOptions.PasswordSecurityOptions.PermissionsOptions.PrintingPermissions;
      //Text-copying privileges
      if (pdfExportOptions.PasswordSecurityOptions.PermissionsOptions.EnableCopying)
        options.DataExtractionPermissions = PdfDocumentDataExtractionPermissions.Allowed;
      else if (pdfExportOptions.PasswordSecurityOptions.PermissionsOptions.EnableScreenReaders)
        options.DataExtractionPermissions = PdfDocumentDataExtractionPermissions.Accessibility;
      else
        options.DataExtractionPermissions = PdfDocumentDataExtractionPermissions.NotAllowed;
      //All other changes permissions      
      ChangingPermissions changes = pdfExportOptions.PasswordSecurityOptions.PermissionsOptions.ChangingPermissions;
      // AnyExceptExtractingPages allows modification and interaction; InsertingDeletingRotating
      // gives document assembly only; CommentingFillingSigning allows interaction but no
      // modification; FillingSigning gives form filling and signing; any other value denies both.
      if (changes == ChangingPermissions.AnyExceptExtractingPages)
        options.ModificationPermissions = PdfDocumentModificationPermissions.Allowed;
      else if (changes == ChangingPermissions.InsertingDeletingRotating)
        options.ModificationPermissions = PdfDocumentModificationPermissions.DocumentAssembly;
      else
        options.ModificationPermissions = PdfDocumentModificationPermissions.NotAllowed;
      //Interactivity permissions
      if (changes == ChangingPermissions.AnyExceptExtractingPages || 
        changes == ChangingPermissions.CommentingFillingSigning)
        options.InteractivityPermissions = PdfDocumentInteractivityPermissions.Allowed;
      else if (changes == ChangingPermissions.FillingSigning)
        options.InteractivityPermissions = PdfDocumentInteractivityPermissions.FormFillingAndSigning;
      else
        options.InteractivityPermissions = PdfDocumentInteractivityPermissions.NotAllowed;

      return options;
    }

    /// <summary>
    /// Creates an empty document at the destination with the current encryption, appends every file
    /// in exportedFiles in list order, and saves over the same path with the same options.
    /// </summary>
    void MergeAllFiles(string destination)
    {
      //Append report files into one report
      using (PdfDocumentProcessor docProcessor = new PdfDocumentProcessor())
      {
        //With current security options
        var encryptionOptions = GetCurrentEncryptionOptions();
        var saveOptions = new PdfSaveOptions { EncryptionOptions = encryptionOptions };

        //Create base document
        docProcessor.CreateEmptyDocument(destination, saveOptions);
        //Add tabbed report files into it
        foreach (string s in exportedFiles)
          docProcessor.AppendDocument(s);
        //Save destination file
        docProcessor.SaveDocument(destination, saveOptions);
      }
    }

    /// <summary>
    /// Works on a new options object, so section page ranges never touch the shared options. With
    /// suppressSecurity only compression and image settings are copied; otherwise Assign copies all
    /// the shared options, including passwords and permissions.
    /// </summary>
    void Export(string filename, bool suppressSecurity = false)
    {
      var settings = new PdfExportOptions
      {
        Compressed = pdfExportOptions.Compressed,
        ConvertImagesToJpeg = pdfExportOptions.ConvertImagesToJpeg,
        ImageQuality = pdfExportOptions.ImageQuality
      };
      if (!suppressSecurity)
        settings.Assign(pdfExportOptions);

      // Splitting happens only for DifferentFiles with more than one section. Example: sections
      // covering page indexes 0-2 and 3-5 give two exports with ranges "0-2" and "3-5", named by
      // IndexedFileName with indexes 1 and 2.
      if (exportMode == ReportExportMode.DifferentFiles && documentSections.Count > 1)
      {
        //Sections cause bug, so we go each by each
        for(var i = 0; i < documentSections.Count; i++)
        {
          //Export the range
          var newName = Utils.IndexedFileName(filename, i + 1, ",{0}");

          settings.PageRange = string.Format("{0}-{1}", documentSections[i].StartPageIndex, documentSections[i].EndPageIndex);
          printControl.PrintingSystem.ExportToPdf(newName, settings);
          // Only files that exist after the export are recorded, so a failed range is silently
          // left out.
          if (File.Exists(newName))
            exportedFiles.Add(newName);
        }
        //Don't forget to restore default value
        settings.PageRange = "";
      }
      else //For ReportExportMode.SingleFile - just export all
      {
        //Export the file
        printControl.PrintingSystem.ExportToPdf(filename, settings);

        //Remember generated file name
        if (File.Exists(filename))
          exportedFiles.Add(filename);
      }

      
    }
  }
}
