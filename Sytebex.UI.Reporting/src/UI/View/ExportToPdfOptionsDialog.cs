/*
 * Presents a fixed-size options form for PDF export: which reports to export, how to split the
 * output, JPEG conversion, image quality, compression and password security. The source list
 * depends on ExportingReportsCount. The mode list depends on the selected source and on
 * ActiveReportSectionsCount, and it is rebuilt whenever the source changes after construction.
 * Rebuilding the mode list can overwrite the selected mode, so callers should set both counts
 * before restoring ReportExportMode. Password and permission values live in a separate
 * PdfPasswordOptionsDialog that this form forwards to. A read-only button editor shows which
 * passwords are set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.UI.View
{
    public class ExportToPdfOptionsDialog : XtraForm
    {
        /// <summary>
        /// These three lists are created once and refilled in place, and each one stays bound as
        /// its editor's DataSource.
        /// </summary>
        private List<ReportExportSourceLookup> exportSources;
        private List<ReportExportModeLookup> exportModes;
        private List<PdfJpegImageQualityLookup> imageQualities;
        /// <summary>
        /// Holds every password and permission value behind the forwarding properties below, so it
        /// must exist before any of them is read or written.
        /// </summary>
        private PdfPasswordOptionsDialog passwordSecurityOptions;
        private bool isLoaded;

        private IContainer components;
        private LabelControl labelControl2;
        private LookUpEdit exportSource;
        private PanelControl panelControl2;
        private LabelControl labelControl3;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton1;
        private LabelControl labelControl1;
        private LookUpEdit exportMode;
        private CheckEdit convertImagesToJpeg;
        private CheckEdit compressed;
        private LookUpEdit imageQuality;
        private LabelControl labelControl4;
        private LabelControl LabelControl5;
        private ButtonEdit buttonEdit1;
        private LabelControl labelControl6;
        private LabelControl labelControl7;

        /// <summary>
        /// Starts at 1, so the first source list holds only SingleReport.
        /// </summary>
        private int exportingReportsCount = 1;
        public int ExportingReportsCount {
            get { return exportingReportsCount; }
            // Rebuilding the source list can change the selected source, which rebuilds the mode
            // list through the EditValueChanged handler once the dialog is loaded.
            set { exportingReportsCount = value; ResetExportSourceList(); }
        }

        /// <summary>
        /// Starts at 0, so a single report with no sections set is not offered DifferentFiles.
        /// </summary>
        private int activeReportSectionsCount;
        public int ActiveReportSectionsCount {
            get { return activeReportSectionsCount; }
            // The section count decides whether DifferentFiles is offered, so the mode list is
            // rebuilt.
            set { activeReportSectionsCount = value; ResetExportModeList(); }
        }

        
        public ExportToPdfOptionsDialog()
        {
            // Must run first, because every step below reads or writes the designer's controls.
            InitializeComponent();

            passwordSecurityOptions = new PdfPasswordOptionsDialog();

            exportSources = new List<ReportExportSourceLookup>();
            // The source must hold a value before the lists are built, because ResetExportModeList
            // reads ReportExportSource, which unboxes EditValue and would throw on null.
            exportSource.EditValue = ReportExportSource.SingleReport;  
            // With the default count of 1, the list holds only SingleReport, and the method
            // assigns SingleReport again through the property.
            ResetExportSourceList();

            exportModes = new List<ReportExportModeLookup>();
            // Same here: the mode setter and later reads unbox this EditValue, so it needs a value
            // before ResetExportModeList runs.
            exportMode.EditValue = ReportExportMode.SectionBySection;  
            // Traced with SingleReport and 0 sections: only SingleFile is listed, so the
            // SectionBySection value set just above is replaced by SingleFile.
            ResetExportModeList();

            imageQualities = new List<PdfJpegImageQualityLookup>();
            // Every quality level is offered; there is no filtering as there is for sources and
            // modes.
            foreach (PdfJpegImageQuality source in Utils.GetEnumValues<PdfJpegImageQuality>())
            {
                imageQualities.Add(new PdfJpegImageQualityLookup {
                    Value = source,
                    Name = Utils.GetDisplayAttribute(source)
                });
            }
            imageQuality.Properties.DataSource = imageQualities;
            imageQuality.Properties.DropDownRows = imageQualities.Count;
            imageQuality.Properties.PopupWidth = imageQuality.Size.Width;
            ImageQuality = PdfJpegImageQuality.Highest;

            // Until this flag is set, exportSource_EditValueChanged does nothing, so the value
            // assignments above do not rebuild the mode list before its fields exist.
            isLoaded = true;
        }

        #region Gettings/Settings

        public ReportExportSource ReportExportSource { 
            get { return (ReportExportSource)exportSource.EditValue; }  
            set {
                // When only one source is listed, any requested value is replaced by that entry,
                // so the editor never shows a value missing from its list. The list is never empty
                // as long as the enum contains SingleReport.
                if (exportSources.Count > 1) {
                    // A count above 1 means every enum value was listed, so any value assigned
                    // here is in the list. A change raises EditValueChanged, which rebuilds the
                    // mode list once the dialog is loaded.
                    exportSource.EditValue = value;
                }
                else {
                    exportSource.EditValue = exportSources[0].Value;
                }
            }  
        }

        public ReportExportMode ReportExportMode {
            get { return (ReportExportMode)exportMode.EditValue; }  
            set {
                // With a single listed mode, that mode is forced. When DifferentFiles is not listed,
                // a DifferentFiles request is replaced by SectionBySection.
                if (exportModes.Count == 1) {
                    exportMode.EditValue = exportModes[0].Value;
                }
                else if (value == ReportExportMode.DifferentFiles && !exportModes.Any(m => m.Value == value)) {
                    exportMode.EditValue = ReportExportMode.SectionBySection;
                }
                else {
                    exportMode.EditValue = value;
                }
            } 
        }

        /// <summary>
        /// Starts checked, as set in InitializeComponent.
        /// </summary>
        public bool ConvertImagesToJpeg {
            get { return convertImagesToJpeg.Checked; }
            set { convertImagesToJpeg.Checked = value; }
        }

        /// <summary>
        /// The constructor sets Highest, so the unboxing getter has a value from the start.
        /// </summary>
        public PdfJpegImageQuality ImageQuality {
            get { return (PdfJpegImageQuality)imageQuality.EditValue; }
            set { imageQuality.EditValue = value; }
        }

        /// <summary>
        /// Starts checked, as set in InitializeComponent.
        /// </summary>
        public bool Compressed {
            get { return compressed.Checked; }
            set { compressed.Checked = value; }
        }

        /// <summary>
        /// Only the two password setters refresh the summary text, because AssignSecurityValue
        /// reads nothing but the passwords.
        /// </summary>
        public string OpenPassword {
            get { return passwordSecurityOptions.OpenPassword; }
            set {
                passwordSecurityOptions.OpenPassword = value;
                AssignSecurityValue();  
            }
        }

        public string PermissionsPassword {
            get { return passwordSecurityOptions.PermissionsPassword; }
            set {
                passwordSecurityOptions.PermissionsPassword = value;
                AssignSecurityValue();  
            }
        }

        /// <summary>
        /// Permission values are forwarded without refreshing the summary, since the summary does
        /// not show them.
        /// </summary>
        public ChangingPermissions ChangingPermissions {
            get { return passwordSecurityOptions.ChangingPermissions; }
            set { passwordSecurityOptions.ChangingPermissions = value; }
        }

        public bool EnableCopying {
            get { return passwordSecurityOptions.EnableCopying; }
            set { passwordSecurityOptions.EnableCopying = value; }
        }

        public bool EnableScreenReaders {
            get { return passwordSecurityOptions.EnableScreenReaders; }
            set { passwordSecurityOptions.EnableScreenReaders = value; }
        }

        public PrintingPermissions PrintingPermissions {
            get { return passwordSecurityOptions.PrintingPermissions; }
            set { passwordSecurityOptions.PrintingPermissions = value; }
        }

        #endregion

        #region Lookups methods

        /// <summary>
        /// Called from the constructor and from the ExportingReportsCount setter.
        /// </summary>
        private void ResetExportSourceList()
        {
            exportSources.Clear();
            // Only SingleReport is offered for a single report. Every source is offered when more
            // than one report is exported.
            bool isMultiagent = exportingReportsCount > 1;
            // The lookup items follow the order in which Utils.GetEnumValues returns the values.
            foreach (ReportExportSource source in Utils.GetEnumValues<ReportExportSource>())
            {
                if (isMultiagent || source == ReportExportSource.SingleReport)  {
                    exportSources.Add(new ReportExportSourceLookup {
                        Value = source,
                        Name = Utils.GetDisplayAttribute(source)
                    });
                }
            }
            exportSource.Properties.DataSource = exportSources;
            // The drop-down shows as many rows as there are items, so the popup never scrolls.
            exportSource.Properties.DropDownRows = exportSources.Count;
            // The popup width is set to the editor's current width, which replaces the 160 set by
            // the designer.
            exportSource.Properties.PopupWidth = exportSource.Size.Width;

            // With one report, the selection is pulled back to SingleReport in case an earlier,
            // larger count left another source selected.
            if (!isMultiagent) {
                // Through the property setter, a list with one item forces that item's value,
                // which is SingleReport.
                ReportExportSource = ReportExportSource.SingleReport;   
            }
        }

        /// <summary>
        /// Called from the constructor, from the ActiveReportSectionsCount setter and on a source
        /// change after load. It reads the source currently selected in the editor.
        /// </summary>
        private void ResetExportModeList()
        {
            exportModes.Clear();
            // SingleFile is always offered. SectionBySection is offered only for sources other
            // than SingleReport. DifferentFiles needs several reports or more than one section,
            // and is never offered for AllReportsSingleFile. For example, SingleReport with 3
            // sections offers SingleFile and DifferentFiles.
            bool isTotallityExportSource = ReportExportSource != ReportExportSource.SingleReport;
            bool isMultiSection = (isTotallityExportSource || activeReportSectionsCount > 1) && 
                ReportExportSource != ReportExportSource.AllReportsSingleFile;
            foreach (ReportExportMode mode in Utils.GetEnumValues<ReportExportMode>())
            {
                if (mode == ReportExportMode.SingleFile || 
                    (isTotallityExportSource && mode == ReportExportMode.SectionBySection) ||  
                    (isMultiSection && mode == ReportExportMode.DifferentFiles))
                {
                    ReportExportModeLookup item = new ReportExportModeLookup {
                        Value = mode,
                        Name = Utils.GetDisplayAttribute(mode)
                    };
                    exportModes.Add(item);
                }
            }
            exportMode.Properties.DataSource = exportModes;
            exportMode.Properties.DropDownRows = exportModes.Count;
            exportMode.Properties.PopupWidth = exportMode.Size.Width;

            // SingleReport always resets the mode to SingleFile, even when DifferentFiles is
            // listed.
            if (!isTotallityExportSource) {
                // Assigning through the property applies its own checks; with a one-entry list it
                // forces that entry.
                ReportExportMode = ReportExportMode.SingleFile;  
            }
            else if (!isMultiSection && isTotallityExportSource) {
                // Example: AllReportsSingleFile lists SingleFile and SectionBySection, and the
                // mode becomes SectionBySection. When DifferentFiles is listed for a multi-report
                // source, neither branch runs and the current mode stays.
                ReportExportMode = ReportExportMode.SectionBySection;
            }
        }

        #endregion

        /// <summary>
        /// Wired to exportSource.EditValueChanged in InitializeComponent.
        /// </summary>
        private void exportSource_EditValueChanged(object sender, EventArgs e)
        {
            // Changes made during construction are skipped here; the constructor builds the mode
            // list itself.
            if (!isLoaded) return;
            ResetExportModeList();
        }

        /// <summary>
        /// Example: with only an open password set, the text is the DocumentOpenPassword caption
        /// alone. With neither password set, it is empty.
        /// </summary>
        private void AssignSecurityValue()
        {
            // The two captions are joined with no separator. A password that is null or only
            // whitespace counts as not set.
            buttonEdit1.EditValue =
                (!string.IsNullOrWhiteSpace(OpenPassword) ? Sytebex.UI.Infrastructure.Resources.Strings.DocumentOpenPassword : "") +
                (!string.IsNullOrWhiteSpace(PermissionsPassword) ? Sytebex.UI.Infrastructure.Resources.Strings.Permissions : "");
        }

        /// <summary>
        /// The text editor is disabled in the designer, so this button is the only way to change
        /// password settings from the form.
        /// </summary>
        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The same password dialog instance is reused, so its values persist between openings.
            // The summary text is refreshed only when the user confirms with OK.
            if (passwordSecurityOptions.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                AssignSecurityValue();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer layout

        /// <summary>
        /// Each lookup defines a hidden Value column and a visible Name column, with ValueMember
        /// and DisplayMember pointing at them. The DropDownRows and PopupWidth set here are
        /// replaced at run time by the constructor and the reset methods. OK and Cancel set
        /// DialogResult and serve as AcceptButton and CancelButton, so Enter and Esc close the form
        /// with those results.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl2 = new LabelControl();
            this.exportSource = new LookUpEdit();
            this.panelControl2 = new PanelControl();
            this.labelControl3 = new LabelControl();
            this.simpleButton2 = new SimpleButton();
            this.simpleButton1 = new SimpleButton();
            this.labelControl1 = new LabelControl();
            this.exportMode = new LookUpEdit();
            this.convertImagesToJpeg = new CheckEdit();
            this.compressed = new CheckEdit();
            this.imageQuality = new LookUpEdit();
            this.labelControl4 = new LabelControl();
            this.LabelControl5 = new LabelControl();
            this.buttonEdit1 = new ButtonEdit();
            this.labelControl6 = new LabelControl();
            this.labelControl7 = new LabelControl();
            ((ISupportInitialize)(this.exportSource.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((ISupportInitialize)(this.exportMode.Properties)).BeginInit();
            ((ISupportInitialize)(this.convertImagesToJpeg.Properties)).BeginInit();
            ((ISupportInitialize)(this.compressed.Properties)).BeginInit();
            ((ISupportInitialize)(this.imageQuality.Properties)).BeginInit();
            ((ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new Point(17, 17);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(115, 13);
            this.labelControl2.TabIndex = 21;
            this.labelControl2.Text = "Source and Destination:";
            // 
            // exportSource
            // 
            this.exportSource.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.exportSource.Location = new Point(136, 14);
            this.exportSource.Name = "exportSource";
            this.exportSource.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.exportSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.exportSource.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 5, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.exportSource.Properties.DisplayMember = "Name";
            this.exportSource.Properties.DropDownRows = 3;
            this.exportSource.Properties.PopupFormMinSize = new Size(10, 0);
            this.exportSource.Properties.PopupSizeable = false;
            this.exportSource.Properties.PopupWidth = 160;
            this.exportSource.Properties.ShowFooter = false;
            this.exportSource.Properties.ShowHeader = false;
            this.exportSource.Properties.ValueMember = "Value";
            this.exportSource.Size = new Size(224, 20);
            this.exportSource.TabIndex = 22;
            this.exportSource.EditValueChanged += new EventHandler(this.exportSource_EditValueChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.labelControl3);
            this.panelControl2.Controls.Add(this.simpleButton2);
            this.panelControl2.Controls.Add(this.simpleButton1);
            this.panelControl2.Dock = DockStyle.Bottom;
            this.panelControl2.Location = new Point(3, 195);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(371, 43);
            this.panelControl2.TabIndex = 18;
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl3.Dock = DockStyle.Top;
            this.labelControl3.LineLocation = LineLocation.Center;
            this.labelControl3.LineOrientation = LabelLineOrientation.Horizontal;
            this.labelControl3.LineVisible = true;
            this.labelControl3.Location = new Point(0, 0);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(371, 5);
            this.labelControl3.TabIndex = 18;
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new Point(288, 14);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.simpleButton2.Size = new Size(75, 23);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = "Cancel";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Location = new Point(202, 14);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.simpleButton1.Size = new Size(75, 23);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "OK";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(17, 43);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(65, 13);
            this.labelControl1.TabIndex = 19;
            this.labelControl1.Text = "Export mode:";
            // 
            // exportMode
            // 
            this.exportMode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.exportMode.Location = new Point(136, 40);
            this.exportMode.Name = "exportMode";
            this.exportMode.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.exportMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.exportMode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 5, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.exportMode.Properties.DisplayMember = "Name";
            this.exportMode.Properties.DropDownRows = 3;
            this.exportMode.Properties.PopupFormMinSize = new Size(10, 0);
            this.exportMode.Properties.PopupSizeable = false;
            this.exportMode.Properties.PopupWidth = 160;
            this.exportMode.Properties.ShowFooter = false;
            this.exportMode.Properties.ShowHeader = false;
            this.exportMode.Properties.ValueMember = "Value";
            this.exportMode.Size = new Size(224, 20);
            this.exportMode.TabIndex = 20;
            // 
            // convertImagesToJpeg
            // 
            this.convertImagesToJpeg.EditValue = true;
            this.convertImagesToJpeg.Location = new Point(14, 76);
            this.convertImagesToJpeg.Name = "convertImagesToJpeg";
            this.convertImagesToJpeg.Properties.Caption = "Convert Images to Jpeg";
            this.convertImagesToJpeg.Size = new Size(161, 19);
            this.convertImagesToJpeg.TabIndex = 23;
            // 
            // compressed
            // 
            this.compressed.EditValue = true;
            this.compressed.Location = new Point(14, 140);
            this.compressed.Name = "compressed";
            this.compressed.Properties.Caption = "Compressed";
            this.compressed.Size = new Size(114, 19);
            this.compressed.TabIndex = 24;
            // 
            // imageQuality
            // 
            this.imageQuality.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.imageQuality.Location = new Point(136, 104);
            this.imageQuality.Name = "imageQuality";
            this.imageQuality.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.imageQuality.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageQuality.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 5, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.imageQuality.Properties.DisplayMember = "Name";
            this.imageQuality.Properties.DropDownRows = 3;
            this.imageQuality.Properties.PopupFormMinSize = new Size(10, 0);
            this.imageQuality.Properties.PopupSizeable = false;
            this.imageQuality.Properties.PopupWidth = 160;
            this.imageQuality.Properties.ShowFooter = false;
            this.imageQuality.Properties.ShowHeader = false;
            this.imageQuality.Properties.ValueMember = "Value";
            this.imageQuality.Size = new Size(224, 20);
            this.imageQuality.TabIndex = 26;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new Point(17, 174);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(93, 13);
            this.labelControl4.TabIndex = 27;
            this.labelControl4.Text = "Password Sequrity:";
            // 
            // LabelControl5
            // 
            this.LabelControl5.Location = new Point(17, 107);
            this.LabelControl5.Name = "LabelControl5";
            this.LabelControl5.Size = new Size(71, 13);
            this.LabelControl5.TabIndex = 25;
            this.LabelControl5.Text = "Image Quality:";
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Location = new Point(139, 168);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.buttonEdit1.Size = new Size(224, 20);
            this.buttonEdit1.TabIndex = 28;
            this.buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            // 
            // labelControl6
            // 
            this.labelControl6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelControl6.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl6.LineLocation = LineLocation.Center;
            this.labelControl6.LineOrientation = LabelLineOrientation.Horizontal;
            this.labelControl6.LineVisible = true;
            this.labelControl6.Location = new Point(3, 131);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(371, 5);
            this.labelControl6.TabIndex = 29;
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelControl7.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl7.LineLocation = LineLocation.Center;
            this.labelControl7.LineOrientation = LabelLineOrientation.Horizontal;
            this.labelControl7.LineVisible = true;
            this.labelControl7.Location = new Point(3, 68);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new Size(371, 5);
            this.labelControl7.TabIndex = 30;
            // 
            // ExportToPdfOptionsDialog
            // 
            this.AcceptButton = this.simpleButton1;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton2;
            this.ClientSize = new Size(377, 241);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.buttonEdit1);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.LabelControl5);
            this.Controls.Add(this.imageQuality);
            this.Controls.Add(this.compressed);
            this.Controls.Add(this.convertImagesToJpeg);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.exportSource);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.exportMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportToPdfOptionsDialog";
            this.Padding = new Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PDF Export Options";
            ((ISupportInitialize)(this.exportSource.Properties)).EndInit();
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((ISupportInitialize)(this.exportMode.Properties)).EndInit();
            ((ISupportInitialize)(this.convertImagesToJpeg.Properties)).EndInit();
            ((ISupportInitialize)(this.compressed.Properties)).EndInit();
            ((ISupportInitialize)(this.imageQuality.Properties)).EndInit();
            ((ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Lookup classes

        /// <summary>
        /// The Value and Name properties are bound by name through ValueMember and DisplayMember,
        /// so renaming them breaks the lookups.
        /// </summary>
        private class ReportExportSourceLookup
        {
            public ReportExportSource Value { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Bound the same way as ReportExportSourceLookup, through the Value and Name member names.
        /// </summary>
        private class ReportExportModeLookup
        {
            public ReportExportMode Value { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Bound the same way, and filled once in the constructor with every quality level.
        /// </summary>
        private class PdfJpegImageQualityLookup
        {
            public PdfJpegImageQuality Value { get; set; }
            public string Name { get; set; }
        }

        #endregion
    }
}
