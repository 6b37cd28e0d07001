/*
 * Lets the user choose how reports are exported to RTF: which reports to take (source), how
 * sections map to files (mode), and whether watermarks are included. The caller sets
 * ExportingReportsCount and ActiveReportSectionsCount. Each one rebuilds its lookup list and
 * narrows the current choice to an entry that is still listed. Changing the source in the editor
 * then rebuilds the mode list as well.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Sytebex.UI.Reporting.Infrastructure;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sytebex.UI.Reporting.UI.View {
    public partial class ExportToRtfOptionsDialog : XtraForm {

        /// <summary>
        /// Row type bound to the source editor. The designer uses Value as its ValueMember and Name
        /// as its DisplayMember.
        /// </summary>
        private class ReportExportSourceLookup {
            public ReportExportSource Value { get; set; }
            public string Name { get; set; }
        }

        private class ReportExportModeLookup {
            public ReportExportMode Value { get; set; }
            public string Name { get; set; }
        }

        private List<ReportExportSourceLookup> exportSources;
        private List<ReportExportModeLookup> exportModes;
        /// <summary>
        /// Stays false until the constructor finishes, so the EditValueChanged handler does nothing
        /// while exportModes is still null.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Defaults to 1, so the first source list holds only SingleReport.
        /// </summary>
        private int exportingReportsCount = 1;
        private int activeReportSectionsCount;

        public ExportToRtfOptionsDialog() {
            InitializeComponent();
            exportSources = new List<ReportExportSourceLookup>();
            // Seeds a value before the lists are built, because the ReportExportSource getter
            // unboxes EditValue and would fail on null.
            exportSource.EditValue = ReportExportSource.SingleReport;
            ResetExportSourceList();
            exportModes = new List<ReportExportModeLookup>();
            exportMode.EditValue = ReportExportMode.SectionBySection;
            ResetExportModeList();
            isLoaded = true;
        }

        public ReportExportSource ReportExportSource {
            get { return (ReportExportSource)exportSource.EditValue; }
            set {
                // With only one listed source, any requested value is replaced by that sole entry.
                if (exportSources.Count > 1) {
                    exportSource.EditValue = value;
                } else {
                    exportSource.EditValue = exportSources[0].Value;
                }
            }
        }

        public ReportExportMode ReportExportMode {
            get { return (ReportExportMode)exportMode.EditValue; }
            set {
                // One entry (SingleFile) is forced. Two entries are SingleFile and
                // SectionBySection, so DifferentFiles falls back to SectionBySection. With more
                // entries the value is kept.
                if (exportModes.Count == 1) {
                    exportMode.EditValue = exportModes[0].Value;
                    return;
                }
                if (exportModes.Count == 2 && value == ReportExportMode.DifferentFiles) {
                    exportMode.EditValue = ReportExportMode.SectionBySection;
                } else {
                    exportMode.EditValue = value;
                }
            }
        }

        public bool ExportWatermarks {
            get { return exportWatermarks.Checked; }
            set { exportWatermarks.Checked = value; }
        }

        public int ExportingReportsCount {
            get { return exportingReportsCount; }
            set {
                exportingReportsCount = value;
                // Rebuilding may change the selected source. Once the dialog is loaded, that
                // rebuilds the mode list through exportSource_EditValueChanged.
                ResetExportSourceList();
            }
        }

        public int ActiveReportSectionsCount {
            get { return activeReportSectionsCount; }
            set {
                activeReportSectionsCount = value;
                ResetExportModeList();
            }
        }

        private void ResetExportSourceList() {
            exportSources.Clear();
            // Example: with exportingReportsCount = 3 every ReportExportSource value is listed,
            // while with 1 only SingleReport is listed.
            bool check = exportingReportsCount > 1;
            foreach (ReportExportSource value in Utils.GetEnumValues<ReportExportSource>()) {
                if (check || value == ReportExportSource.SingleReport) {
                    exportSources.Add(new ReportExportSourceLookup() {
                        Value = value,
                        Name = Utils.GetDisplayAttribute(value)
                    });
                }
            }
            exportSource.Properties.DataSource = exportSources;
            // The popup shows exactly the listed rows and matches the editor's width.
            exportSource.Properties.DropDownRows = exportSources.Count;
            exportSource.Properties.PopupWidth = exportSource.Size.Width;
            if (!check) {
                // Goes through the property setter, so the value is snapped to the sole listed
                // entry.
                ReportExportSource = ReportExportSource.SingleReport;
            }
        }

        private void ResetExportModeList() {
            exportModes.Clear();
            // check allows SectionBySection when there are several reports or more than one active
            // section. check2 also allows DifferentFiles unless all reports go into one file.
            // Example: AllReportsSingleFile gives check true and check2 false, which lists
            // SingleFile and SectionBySection and selects SectionBySection.
            bool check = ReportExportSource != ReportExportSource.SingleReport || activeReportSectionsCount > 1;
            bool check2 = check && ReportExportSource != ReportExportSource.AllReportsSingleFile;
            foreach (ReportExportMode value in Utils.GetEnumValues<ReportExportMode>()) {
                ReportExportModeLookup item = new ReportExportModeLookup() {
                    Value = value,
                    Name = Utils.GetDisplayAttribute(value)
                };
                if (value == ReportExportMode.SingleFile ||
                    check && value == ReportExportMode.SectionBySection || check2 && value == ReportExportMode.DifferentFiles) {
                    exportModes.Add(item);
                }
            }
            exportMode.Properties.DataSource = exportModes;
            exportMode.Properties.DropDownRows = exportModes.Count;
            exportMode.Properties.PopupWidth = exportMode.Size.Width;
            // Set through the ReportExportMode setter so the selection matches the rebuilt list.
            // When DifferentFiles is also offered, the current value is kept.
            if (!check) {
                ReportExportMode = ReportExportMode.SingleFile;
            } else if (!check2 && check) {
                ReportExportMode = ReportExportMode.SectionBySection;
            }
        }

        private void exportSource_EditValueChanged(object sender, EventArgs e) {
            if (!isLoaded) {
                return;
            }
            ResetExportModeList();
        }
    }
}
