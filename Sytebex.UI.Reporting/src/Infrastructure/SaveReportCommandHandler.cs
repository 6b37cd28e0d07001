/*
 * Handles the print preview's SaveFile command by storing the rendered document in the database
 * rather than in a file. The report goes under a folder named for today, which sits under a
 * saved-reports folder; missing folders and the report definition are created on demand. In silent
 * mode a free name is found by appending an index; otherwise a dialog asks for the name and
 * confirms overwriting. The lookup helpers set the three created flags, and SaveReport clears them
 * first and reads them afterwards to raise CreateTreeNodeEvent for each new item, parent before
 * child.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Sytebex.Data.Model;
using Sytebex.Data.Services;
using Sytebex.UI.Reporting.UI.View;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.UI.Reporting.Infrastructure
{
    public class SaveReportCommandHandler : ICommandHandler
    {
        private string reportName;
        private IDatabaseServices dbServices;
        /// <summary>
        /// Kept between saves only to prefill the dialog. Saving under an existing name reuses that
        /// definition whatever this flag says.
        /// </summary>
        private bool overrideIfExists;
        private PrintControl printControl;
        private bool silentMode;
        private bool reportNodeCreated;
        private bool reportFolderCreated;
        private bool savedReportsFolderCreated;
        public bool IsSaved { get; set; }

        public delegate void CreateTreeNode(long itemId, Type itemType, string itemName, long parentId, Type parentType);
        public event CreateTreeNode CreateTreeNodeEvent;
        public SaveReportCommandHandler(string _reportName, IDatabaseServices _dbServices)
        {
            this.IsSaved = false;
            this.reportName = _reportName;
            this.dbServices = _dbServices;
        }

        public virtual bool CanHandleCommand(PrintingSystemCommand command, IPrintControl control)
        {
            return command == PrintingSystemCommand.SaveFile;
        }

        public virtual void HandleCommand(PrintingSystemCommand command, object[] args, IPrintControl control, ref bool handled)
        {
            if (!CanHandleCommand(command, control)) return;
            handled = true;
            printControl = (PrintControl) control;
            // A first argument of true selects silent mode; when present it must be a bool, or the
            // cast throws.
            if (args != null && args.Length > 0 && (bool)args[0])
                silentMode = true;
            else
                silentMode = false;

            SaveReport();
        }

        private bool GetSaveReportOptions()
        {
            var dialogResult = false;
            using (var frm = new SaveReportDialog())
            {
                frm.ReportName = reportName;
                frm.OverrideIfExists = overrideIfExists;
                // The dialog shows again when the user declines to overwrite an existing name.
                // Accepting ticks the override box and leaves the loop, and Cancel ends it.
                while (DialogResult.OK == frm.ShowDialog())
                {
                    if (ReportNameExists(frm.ReportName))
                    {
                        if (!frm.OverrideIfExists)
                        {
                            var displayStr = string.Format(Strings.ReportExists_Override, frm.ReportName);
                            var msgResult = XtraMessageBox.Show(displayStr, Strings.Warning,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (msgResult == DialogResult.Yes)
                                frm.OverrideIfExists = true;
                            else
                                continue;
                        }
                    }

                    break;
                }

                // Only on OK are the name and flag kept in the fields, where SaveReport reads the
                // name.
                if (frm.DialogResult == DialogResult.OK)
                {
                    dialogResult = true;
                    reportName = frm.ReportName;
                    overrideIfExists = frm.OverrideIfExists;
                }
            }

            return dialogResult;
        }

        private bool ReportNameExists(string _reportName)
        {
            var _result = false;
            // Searches today's folder only and never creates it, so a name used on another day
            // counts as free.
            var todayFolder = GetTodayFolder(false);
            if (todayFolder != null)
            {
                var def = GetSavingDefinition(_reportName, todayFolder.Id, false);
                if (def != null) _result = true;
            }

            return _result;
        }

        private string IndexedReportName(string _reportname, int index, string indexFormat = null)
        {
            // Sales with index 2 and format ({0}) gives Sales(2); with no format the bare number
            // is appended.
            var _separator = (string.IsNullOrEmpty(indexFormat) ? index.ToString() : string.Format(indexFormat, index));
            return _reportname + _separator;
        }

        private void GetValidReportName()
        {
            var currName = reportName;
            var index = 1;
            // Each try indexes the original name, not the last candidate: Sales, then Sales(1),
            // then Sales(2), until one is free.
            while (ReportNameExists(currName))
            {
                currName = IndexedReportName(reportName, index, "({0})");
                index++;
            }

            reportName = currName;
        }

        private ReportFolder GetTodayFolder(bool createIfNotExists)
        {
            // In a custom format / stands for the current culture's date separator, and M and d
            // carry no leading zero. Month 3, day 7 therefore gives 3/7/ plus the year under a
            // slash culture, and other separators elsewhere.
            var todayFolderName = DateTime.Today.ToString("M/d/yyyy");
            var todayFolder = dbServices.GetReportFolderByName(todayFolderName);
            if (null == todayFolder && createIfNotExists)
            {
                var savedReportsFolder = dbServices.GetReportFolderByName(Strings.SavedReports);
                if (null == savedReportsFolder)
                {
                    savedReportsFolder = dbServices.CreateReportFolder(Strings.SavedReports, 0);
                    savedReportsFolderCreated = true;
                }
                todayFolder = dbServices.CreateReportFolder(todayFolderName, savedReportsFolder.Id);
                reportFolderCreated = true;
            }

            return todayFolder;
        }

        private ReportDefinition GetSavingDefinition(string _reportName, long folderId, bool createIfNotExists)
        {
            var def = dbServices.GetReportSavingDefinition(_reportName, folderId);
            if (null == def && createIfNotExists)
            {
                def = dbServices.CreateReportSavingDefinition(_reportName, folderId);
                reportNodeCreated = true;
            }
            return def;
        }

        private void SaveReport()
        {
            // Cleared on every save so that events are raised only for items this save created.
            reportNodeCreated = false;
            reportFolderCreated = false;
            savedReportsFolderCreated = false;
            if (silentMode)
                GetValidReportName();
            else if (!GetSaveReportOptions())
                return;

            var todayFolder = GetTodayFolder(true);
            // An existing definition with this name in today's folder is reused, and its stored
            // data is overwritten below.
            var reportDef = GetSavingDefinition(reportName, todayFolder.Id, true);
            var savedReport = dbServices.GetSavedReport(reportDef.SavedReport.Id);
            var reportStream = new MemoryStream();
            var printableObj = new DocumentSections(printControl.PrintingSystem.Pages);
            // The whole preview document is written into memory in the printing system's own
            // format and stored as bytes on the saved report.
            printControl.PrintingSystem.SaveDocument(reportStream);
            savedReport.ReportData = reportStream.ToArray();
            dbServices.SaveReport(savedReport);

            if (savedReportsFolderCreated)
            {
                // Events run parent first so a listener can attach each node under one it already
                // has. They read todayFolder.ParentReportFolder, so that reference must be loaded.
                CreateTreeNodeEvent?.Invoke(todayFolder.ParentReportFolder.Id, typeof(ReportFolder), Strings.SavedReports, 0, typeof(ReportFolder));
            }
            if (reportFolderCreated)
            {
                CreateTreeNodeEvent?.Invoke(todayFolder.Id, typeof(ReportFolder), todayFolder.Name, todayFolder.ParentReportFolder.Id, typeof(ReportFolder));
            }
            if (reportNodeCreated)
            {
                CreateTreeNodeEvent?.Invoke(reportDef.Id, typeof(ReportDefinition), reportDef.Name, todayFolder.Id, typeof(ReportFolder));
            }
            printControl.Tag = reportDef;
            // Set only after a complete save; a cancelled dialog leaves it as it was.
            IsSaved = true;
        }
    }
}
