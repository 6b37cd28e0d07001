/*
 * Collects the options for exporting reports to HTML, or to MHT when mhtMode is set, as a dialog
 * whose public properties read and write its editors directly. The export source and export mode
 * dropdowns are rebuilt from enum values, filtered by the number of reports being exported and the
 * number of active report sections. Changing the source rebuilds the mode list, because which
 * modes are allowed depends on the chosen source. The constructor must set the source value and
 * create both lists before either rebuild runs, and isLoaded stays false until then.
 */
namespace Sytebex.UI.Reporting.UI.View
{
    using System.Collections.Generic;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Infrastructure;

    public partial class ExportToHtmlOptionsDialog : XtraForm
    {
        #region Private variables

        private List<ReportExportSourceLookup> exportSources;
        private List<ReportExportModeLookup> exportModes;
        private bool isLoaded;

        /// <summary>
        /// Starts at 1, so until a caller sets a larger count the source list holds only the enum
        /// member whose numeric value is 0.
        /// </summary>
        private int exportingReportsCount = 1;
        private int activeReportSectionsCount;

        #endregion

        #region Constructors

        public ExportToHtmlOptionsDialog(bool mhtMode)
        {
            this.InitializeComponent();

            // Export source
            this.exportSources = new List<ReportExportSourceLookup>();

            // The source value is set before the mode list is built, because ResetExportModeList
            // reads ReportExportSource, which unboxes this EditValue.
            this.exportSource.EditValue = ReportExportSource.SingleReport;
            this.ResetExportSourceList();

            // Export mode
            this.exportModes = new List<ReportExportModeLookup>();

            this.exportMode.EditValue = ReportExportMode.SectionBySection;
            this.ResetExportModeList();

            // Character set
            this.characterSet.Properties.DataSource = CharsetNames.LookupList;
            // Showing as many rows as there are charsets means the popup never scrolls, and
            // matching the popup width to the editor keeps the two aligned.
            this.characterSet.Properties.DropDownRows = CharsetNames.LookupList.Count;
            this.characterSet.Properties.PopupWidth = this.characterSet.Size.Width;

            this.characterSet.EditValue = "UTF-8";

            if (mhtMode)
            {
                // This is the vertical distance between two neighbouring checkbox rows. Two rows
                // are hidden, so the form shrinks by twice this pitch, and exportWatermarks moves
                // up into tableLayout's slot.
                var markupHeight = this.embedimages.Top - this.exportWatermarks.Top;

                this.exportWatermarks.Top = this.tableLayout.Top;
                this.embedimages.Visible = false;
                this.tableLayout.Visible = false;

                this.Height -= markupHeight * 2;

                this.Text = Sytebex.UI.Infrastructure.Resources.Strings.MHTExportOptions_title;
            }

            // From here on, source changes rebuild the mode list. Before this point the handler
            // returns early, because exportModes may still be null.
            this.isLoaded = true;
        }

        #endregion

        #region Public properties

        public ReportExportSource ReportExportSource
        {
            get
            {
                return (ReportExportSource)this.exportSource.EditValue;
            }
            set
            {
                // When the list has one entry or none, the requested value is ignored and the
                // first entry is used. An empty list would throw here.
                if (this.exportSources.Count > 1)
                {
                    this.exportSource.EditValue = value;
                }
                else
                {
                    this.exportSource.EditValue = this.exportSources[0].Value;
                }
            }
        }

        public ReportExportMode ReportExportMode
        {
            get
            {
                return (ReportExportMode)this.exportMode.EditValue;
            }
            set
            {
                // With a single entry, that entry is forced. A two-entry list is the shape
                // ResetExportModeList produces without DifferentFiles, so a DifferentFiles request
                // falls back to SectionBySection.
                if (this.exportModes.Count == 1)
                {
                    this.exportMode.EditValue = this.exportModes[0].Value;
                }
                else if (this.exportModes.Count == 2 && value == ReportExportMode.DifferentFiles)
                {
                    this.exportMode.EditValue = ReportExportMode.SectionBySection;
                }
                else
                {
                    this.exportMode.EditValue = value;
                }
            }
        }

        public System.Drawing.Color PageBorderColor
        {
            get
            {
                return this.pageBorderColor.Color;
            }
            set
            {
                this.pageBorderColor.Color = value;
            }
        }

        public int PageBorderWidth
        {
            get
            {
                // Value is a decimal, and the cast drops any fractional part.
                return (int)this.pageBorderWidth.Value;
            }
            set
            {
                this.pageBorderWidth.Value = (decimal)value;
            }
        }

        public string Title
        {
            get
            {
                return this.title.Text;
            }
            set
            {
                this.title.Text = value;
            }
        }

        public string CharacterSet
        {
            get
            {
                return (string)this.characterSet.EditValue;
            }
            set
            {
                this.characterSet.EditValue = value;
            }
        }

        public bool RemoveSecondarySymbols
        {
            get
            {
                return this.removeCR.Checked;
            }
            set
            {
                this.removeCR.Checked = value;
            }
        }

        public bool TableLayout
        {
            get
            {
                return this.tableLayout.Checked;
            }
            set
            {
                this.tableLayout.Checked = value;
            }
        }

        public bool ExportWatermarks
        {
            get
            {
                return this.exportWatermarks.Checked;
            }
            set
            {
                this.exportWatermarks.Checked = value;
            }
        }

        public bool EmbedImagesInHTML
        {
            get
            {
                return this.embedimages.Checked;
            }
            set
            {
                this.embedimages.Checked = value;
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
                // Rebuilding here lets a count set after construction take effect at once. If the
                // source value changes, the change handler also rebuilds the mode list.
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
                // Only the mode list depends on the section count, so only that list is rebuilt.
                this.ResetExportModeList();
            }
        }

        #endregion

        #region Private methods

        private void ResetExportSourceList()
        {
            this.exportSources.Clear();

            // A choice of source exists only when more than one report is exported. Otherwise only
            // the value-0 member is offered.
            var enabled = this.exportingReportsCount > 1;

            foreach (ReportExportSource item in Utils.GetEnumValues<ReportExportSource>())
            {
                if (enabled || (int)item == 0)
                {
                    this.exportSources.Add(new ReportExportSourceLookup { Value = item, Name = Utils.GetDisplayAttribute(item) });
                }
            }

            this.exportSource.Properties.DataSource = this.exportSources;
            this.exportSource.Properties.DropDownRows = this.exportSources.Count;
            this.exportSource.Properties.PopupWidth = this.exportSource.Size.Width;

            if (!enabled)
            {
                // Goes through the property setter, which, with one entry, stores
                // exportSources[0].Value rather than the literal argument.
                this.ReportExportSource = ReportExportSource.SingleReport;
            }
        }

        private void ResetExportModeList()
        {
            this.exportModes.Clear();

            // Example: SingleReport with 3 sections gives enabled true and enabledDifferentFiles
            // true, so all modes that pass the filter are listed. AllReportsSingleFile gives
            // enabled true but excludes DifferentFiles.
            var enabled = this.ReportExportSource != ReportExportSource.SingleReport || this.activeReportSectionsCount > 1;
            var enabledDifferentFiles = enabled && this.ReportExportSource != ReportExportSource.AllReportsSingleFile;

            foreach (ReportExportMode item in Utils.GetEnumValues<ReportExportMode>())
            {
                var value = new ReportExportModeLookup { Value = item, Name = Utils.GetDisplayAttribute(item) };

                // The value-0 mode is always kept, so the list is never empty.
                if ((int)item == 0 || (enabled && item == ReportExportMode.SectionBySection) || (enabledDifferentFiles && item == ReportExportMode.DifferentFiles))
                {
                    this.exportModes.Add(value);
                }
            }

            this.exportMode.Properties.DataSource = this.exportModes;
            this.exportMode.Properties.DropDownRows = this.exportModes.Count;
            this.exportMode.Properties.PopupWidth = this.exportMode.Size.Width;

            if (!enabled)
            {
                // When no choice exists, SingleFile is forced. When DifferentFiles is excluded,
                // SectionBySection is forced, which replaces any mode chosen earlier.
                this.ReportExportMode = ReportExportMode.SingleFile;
            }
            else if (!enabledDifferentFiles && enabled)
            {
                this.ReportExportMode = ReportExportMode.SectionBySection;
            }
        }

        #endregion

        #region Event handlers

        private void exportSource_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!this.isLoaded)
            {
                return;
            }

            this.ResetExportModeList();
        }

        #endregion

        #region Auxiliary classes

        /// <summary>
        /// Row type for the source lookup. Its property names match the ValueMember "Value" and
        /// DisplayMember "Name" set on the editor, so renaming them breaks the binding.
        /// </summary>
        private class ReportExportSourceLookup
        {
            #region Public properties

            public ReportExportSource Value { get; set; }

            public string Name { get; set; }

            #endregion
        }

        /// <summary>
        /// Row type for the mode lookup, bound through the same "Value" and "Name" members as the
        /// source rows.
        /// </summary>
        private class ReportExportModeLookup
        {
            #region Public properties

            public ReportExportMode Value { get; set; }

            public string Name { get; set; }

            #endregion
        }

        #endregion
    }
}
