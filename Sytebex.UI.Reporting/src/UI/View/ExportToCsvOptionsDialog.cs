/*
 * Shows a fixed dialog that gathers CSV export settings: which reports to export, how sections are
 * split into files, text encoding, text export mode, a one-character separator and whether strings
 * are quoted. The caller sets ExportingReportsCount and ActiveReportSectionsCount, and their
 * setters rebuild the source and mode lookup lists. Each rebuild swaps the DataSource, sizes the
 * dropdown to the item count and may force a selection. The mode list depends on the selected
 * source, so ResetExportModeList reads the ReportExportSource property. Settings are read back
 * through the public properties after the OK or Cancel button closes the dialog.
 */
using Sytebex.UI.Reporting.Infrastructure;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Sytebex.UI.Reporting.UI.View
{
    public partial class ExportToCsvOptionsDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Backing lists for the lookup dropdowns. The source and mode lists are cleared and
        /// refilled by their Reset methods, so the same instance stays bound as the DataSource.
        /// </summary>
        private List<ReportExportSourceLookup> exportSources;
        private List<ReportExportModeLookup> exportModes;
        private List<EncodingLookup> textEncodings;
        private List<DevExpress.XtraPrinting.TextExportMode> textExportModes;
        /// <summary>
        /// Guards exportSource_EditValueChanged. While it is false, source changes do not rebuild
        /// the mode list.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// With these defaults (zero sections, one report), only the SingleReport source and the
        /// SingleFile mode are offered.
        /// </summary>
        private int activeReportSectionsCount = 0;
        private int exportingReportsCount = 1;

        public ExportToCsvOptionsDialog()
        {
            InitializeComponent();

            exportSources = new List<ReportExportSourceLookup>();
            // The ReportExportSource getter unboxes this EditValue, so it must hold a value before
            // ResetExportModeList reads it below.
            exportSource.EditValue = ReportExportSource.SingleReport;
            ResetExportSourceList();

            exportModes = new List<ReportExportModeLookup>();
            // This starting value is replaced at once. With SingleReport and no sections, the
            // rebuild offers only SingleFile and selects it.
            exportMode.EditValue = ReportXlsExportMode.SectionBySection;
            ResetExportModeList();

            textExportModes = new List<DevExpress.XtraPrinting.TextExportMode>();
            foreach (DevExpress.XtraPrinting.TextExportMode item in Utils.GetEnumValues<DevExpress.XtraPrinting.TextExportMode>())
            {
                textExportModes.Add(item);
            }
            textExportMode.Properties.DataSource = textExportModes;
            // Showing as many rows as there are items, with the popup matched to the editor width,
            // keeps every entry visible in the popup.
            this.textExportMode.Properties.DropDownRows = textExportModes.Count;
            this.textExportMode.Properties.PopupWidth = this.textExportMode.Size.Width;
            // Selects the first value returned by GetEnumValues as the initial text export mode.
            textExportMode.EditValue = textExportModes[0];

            textEncodings = new List<EncodingLookup>();
            textEncodings.Add(new EncodingLookup { Value = Encoding.ASCII, Name = Encoding.ASCII.EncodingName });
            textEncodings.Add(new EncodingLookup { Value = Encoding.Default, Name = Encoding.Default.EncodingName });
            textEncodings.Add(new EncodingLookup { Value = Encoding.Unicode, Name = Encoding.Unicode.EncodingName });
            textEncodings.Add(new EncodingLookup { Value = Encoding.BigEndianUnicode, Name = Encoding.BigEndianUnicode.EncodingName });
            textEncodings.Add(new EncodingLookup { Value = Encoding.UTF7, Name = Encoding.UTF7.EncodingName });
            textEncodings.Add(new EncodingLookup { Value = Encoding.UTF8, Name = Encoding.UTF8.EncodingName });
            textEncodings.Add(new EncodingLookup { Value = Encoding.UTF32, Name = Encoding.UTF32.EncodingName });
            encoding.Properties.DataSource = textEncodings;
            this.encoding.Properties.DropDownRows = textEncodings.Count;
            this.encoding.Properties.PopupWidth = this.encoding.Size.Width;
            // Matched against each entry's Value member, so this selects the Encoding.Default
            // entry added above.
            encoding.EditValue = Encoding.Default;
        }

        public ReportExportSource ReportExportSource
        {
            // Unboxes the editor value, so a null EditValue would throw here.
            get { return (ReportExportSource)exportSource.EditValue; }
            set
            {
                // With two sources, any value is stored as given. With one source, the request is
                // ignored and the only entry, SingleReport, is chosen.
                if (exportSources.Count > 1)
                {
                    exportSource.EditValue = value;
                    return;
                }

                exportSource.EditValue = exportSources[0].Value;
            }
        }
        public ReportExportMode ReportExportMode
        {
            get { return (ReportExportMode)exportMode.EditValue; }
            // Clamps the requested mode to what the current list allows. A one-item list always
            // yields that item, and with two items that lack DifferentFiles it is replaced by
            // SectionBySection.
            set
            {
                if (exportModes.Count == 1)
                {
                    exportMode.EditValue = exportModes[0].Value;
                    return;
                }

                if (exportModes.Count == 2 && value == ReportExportMode.DifferentFiles &&
                    !exportModes.Exists(m => m.Value == ReportExportMode.DifferentFiles))
                {
                    exportMode.EditValue = ReportExportMode.SectionBySection;
                    return;
                }

                // With three entries, or two that include DifferentFiles, the value is stored
                // without checking that it is in the list.
                exportMode.EditValue = value;
            }
        }

        public Encoding Encoding
        {
            get { return (Encoding)encoding.EditValue; }
            set { encoding.EditValue = value; }
        }

        public DevExpress.XtraPrinting.TextExportMode TextExportMode
        {
            get { return (DevExpress.XtraPrinting.TextExportMode)textExportMode.EditValue; }
            set { textExportMode.EditValue = value; }
        }

        public string Separator
        {
            // The designer limits typed input in this editor to one character.
            get { return textSeparator.Text; }
            set { textSeparator.Text = value; }
        }

        public bool QuoteStrings
        {
            get { return quoteStrings.Checked; }
            set { quoteStrings.Checked = value; }
        }

        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
        public int ExportingReportsCount
        {
            get { return this.exportingReportsCount; }
            set
            {
                // Rebuilds only the source list. For example, 3 reports gives SingleReport and
                // AllReportsDifferentFiles, while 1 gives SingleReport alone. The mode list
                // follows only through exportSource_EditValueChanged.
                this.exportingReportsCount = value;
                ResetExportSourceList();
            }
        }
        public int ActiveReportSectionsCount
        {
            get { return this.activeReportSectionsCount; }
            set
            {
                // Rebuilds the mode list against the currently selected source.
                this.activeReportSectionsCount = value;
                ResetExportModeList();
            }
        }

        private void ResetExportSourceList()
        {
            exportSources.Clear();

            // SingleReport is always offered. AllReportsDifferentFiles is added only when more
            // than one report is exported.
            bool hasMultipleReports = exportingReportsCount > 1;
            exportSources.Add(new ReportExportSourceLookup
            {
                Value = ReportExportSource.SingleReport,
                Name = Utils.GetDisplayAttribute(ReportExportSource.SingleReport)
            });

            if (hasMultipleReports)
            {
                exportSources.Add(new ReportExportSourceLookup
                {
                    Value = ReportExportSource.AllReportsDifferentFiles,
                    Name = Utils.GetDisplayAttribute(ReportExportSource.AllReportsDifferentFiles)
                });
            }

            exportSource.Properties.DataSource = exportSources;
            this.exportSource.Properties.DropDownRows = exportSources.Count;
            this.exportSource.Properties.PopupWidth = this.exportSource.Size.Width;

            // With one report, the selection may still hold an earlier all-reports value, so it is
            // reset to the only entry.
            if (!hasMultipleReports)
            {
                ReportExportSource = ReportExportSource.SingleReport;
            }
        }
        private void ResetExportModeList()
        {
            exportModes.Clear();

            bool isAllReports = ReportExportSource != ReportExportSource.SingleReport;
            // True when exporting all reports or when the single report has more than one section,
            // except for AllReportsSingleFile.
            bool hasMultipleSections = (isAllReports || activeReportSectionsCount > 1) &&
                ReportExportSource != ReportExportSource.AllReportsSingleFile;

            foreach (ReportExportMode item in Utils.GetEnumValues<ReportExportMode>())
            {
                // SingleFile is always kept, SectionBySection only for all-report sources, and
                // DifferentFiles only when there are multiple sections. For example, SingleReport
                // with 2 sections gives SingleFile and DifferentFiles, and
                // AllReportsDifferentFiles gives all three.
                if (item == ReportExportMode.SingleFile || (isAllReports && item == ReportExportMode.SectionBySection) || (hasMultipleSections && item == ReportExportMode.DifferentFiles))
                {
                    ReportExportModeLookup lookupItem = new ReportExportModeLookup
                    {
                        Value = item,
                        Name = Utils.GetDisplayAttribute(item)
                    };

                    exportModes.Add(lookupItem);
                }
            }

            exportMode.Properties.DataSource = exportModes;
            this.exportMode.Properties.DropDownRows = exportModes.Count;
            this.exportMode.Properties.PopupWidth = this.exportMode.Size.Width;

            // For a single report, the selection falls to SingleFile. With two entries the setter
            // stores it as is, because the value is not DifferentFiles.
            if (!isAllReports)
            {
                ReportExportMode = ReportExportMode.SingleFile;
                return;
            }

            // Reached for AllReportsSingleFile, whose list is SingleFile and SectionBySection, and
            // SectionBySection is chosen. Other all-report sources keep their current mode.
            if (!hasMultipleSections && isAllReports)
            {
                ReportExportMode = ReportExportMode.SectionBySection;
            }
        }

        private void exportSource_EditValueChanged(object sender, System.EventArgs e)
        {
            // InitializeComponent subscribes this handler, so it already fires at the
            // constructor's EditValue assignment, while exportModes is still null. A rebuild at
            // that point would fail on exportModes.Clear().
            if (!isLoaded)
            {
                return;
            }
            ResetExportModeList();
        }

        /// <summary>
        /// Lookup row type. The designer binds DisplayMember to Name and ValueMember to Value, so
        /// the editor's EditValue holds Value.
        /// </summary>
        private class ReportExportSourceLookup
        {
            public ReportExportSource Value { get; set; }
            public string Name { get; set; }
        }

        private class ReportExportModeLookup
        {
            public ReportExportMode Value { get; set; }
            public string Name { get; set; }
        }

        private class EncodingLookup
        {
            public Encoding Value { get; set; }
            public string Name { get; set; }
        }
    }
}
