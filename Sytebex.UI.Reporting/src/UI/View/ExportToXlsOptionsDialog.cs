/*
 * Drives a dialog for XLS export options: which reports to export, how their output is split into
 * files, a text export mode and grid lines. The caller sets ExportingReportsCount and
 * ActiveReportSectionsCount, and each rebuilds its drop-down list. Picking a different source
 * after construction rebuilds the export mode list, because the modes on offer depend on the
 * source. The source and mode setters adjust the requested value to one that the current list
 * offers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sytebex.UI.Reporting.Infrastructure;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;

namespace Sytebex.UI.Reporting.UI.View
{
    public partial class ExportToXlsOptionsDialog : XtraForm
    {
        /// <summary>
        /// Bound as the source drop-down's data source; the designer maps its items through
        /// ValueMember "Value" and DisplayMember "Name".
        /// </summary>
        private List<ReportExportSourceLookup> exportSources;
        private List<ReportExportModeLookup> exportModes;
        /// <summary>
        /// Holds the enum values themselves. The designer sets no Value or Display member for this
        /// editor, so each item is shown and stored as is.
        /// </summary>
        private List<TextExportMode> textExportModes;
        /// <summary>
        /// Stays false until the constructor ends, so edit-value changes made while the lists are
        /// first filled do not trigger the handler.
        /// </summary>
        private bool isLoaded;
        private int exportingReportsCount = 1;
        private int activeReportSectionsCount;
        
        public ExportToXlsOptionsDialog()
        {
            this.InitializeComponent();
            this.exportSources = new List<ReportExportSourceLookup>();
            // The constructor then runs with one exporting report and zero sections. The source
            // list holds only SingleReport, and ResetExportModeList forces SingleFile, which
            // overrides the SectionBySection set below.
            this.exportSource.EditValue = ReportExportSource.SingleReport;
            this.ResetExportSourceList();
            this.exportModes = new List<ReportExportModeLookup>();
            this.exportMode.EditValue = ReportXlsExportMode.SectionBySection;
            this.ResetExportModeList();
            this.textExportModes = new List<TextExportMode>();
            foreach (TextExportMode item in Utils.GetEnumValues<TextExportMode>())
                this.textExportModes.Add(item);
            this.textExportMode.Properties.DataSource = this.textExportModes;
            this.textExportMode.Properties.DropDownRows = this.textExportModes.Count;
            this.textExportMode.Properties.PopupWidth = this.textExportMode.Size.Width;
            // Defaults to the first value that GetEnumValues returns.
            this.textExportMode.EditValue = this.textExportModes[0];
            this.isLoaded = true;

        }

        public ReportExportSource ReportExportSource
        {
            get
            {
                return (ReportExportSource)this.exportSource.EditValue;
            }
            set
            {
                // With one entry or fewer, the request is ignored and the single listed source is
                // used.
                if (this.exportSources.Count > 1)
                    this.exportSource.EditValue = value;
                else
                    this.exportSource.EditValue = this.exportSources[0].Value;
            }
        }

        public ReportXlsExportMode ReportExportMode
        {
            get
            {
                return (ReportXlsExportMode)this.exportMode.EditValue;
            }
            set
            {
                // A list of two always holds SingleFile and SectionBySection, since DifferentFiles
                // needs the same condition as SectionBySection and more. So DifferentFiles is
                // mapped to SectionBySection there.
                if (this.exportModes.Count == 1)
                    this.exportMode.EditValue = this.exportModes[0].Value;
                else if (this.exportModes.Count == 2 && value == ReportXlsExportMode.DifferentFiles)
                    this.exportMode.EditValue = ReportXlsExportMode.SectionBySection;
                else
                    this.exportMode.EditValue = value;
            }
        }

        public TextExportMode TextExportMode
        {
            get
            {
                return (TextExportMode)this.textExportMode.EditValue;
            }
            set
            {
                this.textExportMode.EditValue = value;
            }
        }

        public bool ShowGridLines
        {
            get
            {
                return this.showGridLines.Checked;
            }
            set
            {
                this.showGridLines.Checked = value;
            }
        }

        public int ExportingReportsCount
        {
            get
            {
                return this.exportingReportsCount;
            }
            set
            {
                this.exportingReportsCount = value;
                // A count of 1 or less leaves only SingleReport and forces the source to it.
                this.ResetExportSourceList();
            }
        }

        public int ActiveReportSectionsCount
        {
            get
            {
                return this.activeReportSectionsCount;
            }
            set
            {
                this.activeReportSectionsCount = value;
                // The mode list also reads the current source, so set the source before this
                // count.
                this.ResetExportModeList();
            }
        }

        private void ResetExportSourceList()
        {
            this.exportSources.Clear();
            bool isMultipleReportsCount = this.exportingReportsCount > 1;
            foreach (ReportExportSource item in Utils.GetEnumValues<ReportExportSource>())
            {
                // SingleReport is always listed. The other sources are listed only when more than
                // one report is exported.
                if (isMultipleReportsCount || item == ReportExportSource.SingleReport)
                    this.exportSources.Add(new ReportExportSourceLookup()
                    {
                        Value = item,
                        Name = Utils.GetDisplayAttribute<ReportExportSource>(item)
                    });
            }
            this.exportSource.Properties.DataSource = this.exportSources;
            // Sizes the popup to the list, with no scrolling, and to the editor's width.
            this.exportSource.Properties.DropDownRows = this.exportSources.Count;
            this.exportSource.Properties.PopupWidth = this.exportSource.Size.Width;
            if (!isMultipleReportsCount)
                this.ReportExportSource = ReportExportSource.SingleReport;
        }

        private void ResetExportModeList()
        {
            this.exportModes.Clear();
            // For example, SingleReport with 3 sections makes both flags true and lists all three
            // modes. AllReportsSingleFile makes only the first flag true, so it lists SingleFile
            // and SectionBySection and forces SectionBySection. SingleReport with 1 section lists
            // only SingleFile and forces it.
            bool isMoreThanOneSection = this.ReportExportSource != ReportExportSource.SingleReport || this.activeReportSectionsCount > 1;
            bool allOrSelectedReports = isMoreThanOneSection && this.ReportExportSource != ReportExportSource.AllReportsSingleFile;
            foreach (ReportXlsExportMode item in Utils.GetEnumValues<ReportXlsExportMode>())
            {
                var export = new ReportExportModeLookup()
                        {
                            Value = item,
                            Name = Utils.GetDisplayAttribute<ReportXlsExportMode>(item)
                        };
                if (item == ReportXlsExportMode.SingleFile || (isMoreThanOneSection && item == ReportXlsExportMode.SectionBySection) || (allOrSelectedReports && item == ReportXlsExportMode.DifferentFiles))
                        this.exportModes.Add(export);
            }
            this.exportMode.Properties.DataSource = this.exportModes;
            this.exportMode.Properties.DropDownRows = this.exportModes.Count;
            this.exportMode.Properties.PopupWidth = this.exportMode.Size.Width;
            if (!isMoreThanOneSection)
                this.ReportExportMode = ReportXlsExportMode.SingleFile;
            else if (!allOrSelectedReports && isMoreThanOneSection)
                this.ReportExportMode = ReportXlsExportMode.SectionBySection;
        }

        private void exportSource_EditValueChanged(object sender, EventArgs e)
        {
            if (!this.isLoaded)
                return;
            // Called only on user changes after construction, so the mode list follows the chosen
            // source.
            this.ResetExportModeList();

        }

        /// <summary>
        /// Property names must stay Value and Name to match the lookup editor's member settings.
        /// </summary>
        private class ReportExportSourceLookup
        {
            public ReportExportSource Value { get; set; }
            public string Name { get; set; }
        }

        private class ReportExportModeLookup
        {
            public ReportXlsExportMode Value { get; set; }
            public string Name { get; set; }
        }
    }
}
