namespace Sytebex.UI.Reporting.UI.View
{
    partial class ExportToCsvOptionsDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportToCsvOptionsDialog));
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.separator = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.exportSource = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.exportMode = new DevExpress.XtraEditors.LookUpEdit();
            this.encoding = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textExportMode = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textSeparator = new DevExpress.XtraEditors.TextEdit();
            this.quoteStrings = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.encoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textExportMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSeparator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quoteStrings.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.separator);
            this.panelControl2.Controls.Add(this.simpleButton2);
            this.panelControl2.Controls.Add(this.simpleButton1);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // separator
            // 
            resources.ApplyResources(this.separator, "separator");
            this.separator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.separator.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.separator.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.separator.LineVisible = true;
            this.separator.Name = "separator";
            // 
            // simpleButton2
            // 
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // exportSource
            // 
            resources.ApplyResources(this.exportSource, "exportSource");
            this.exportSource.Name = "exportSource";
            this.exportSource.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.exportSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("exportSource.Properties.Buttons"))))});
            this.exportSource.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("exportSource.Properties.Columns"), resources.GetString("exportSource.Properties.Columns1"), ((int)(resources.GetObject("exportSource.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("exportSource.Properties.Columns3"))), resources.GetString("exportSource.Properties.Columns4"), ((bool)(resources.GetObject("exportSource.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("exportSource.Properties.Columns6")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("exportSource.Properties.Columns7"), resources.GetString("exportSource.Properties.Columns8"))});
            this.exportSource.Properties.DisplayMember = "Name";
            this.exportSource.Properties.DropDownRows = 3;
            this.exportSource.Properties.PopupFormMinSize = new System.Drawing.Size(10, 0);
            this.exportSource.Properties.PopupSizeable = false;
            this.exportSource.Properties.PopupWidth = 160;
            this.exportSource.Properties.ShowFooter = false;
            this.exportSource.Properties.ShowHeader = false;
            this.exportSource.Properties.ValueMember = "Value";
            this.exportSource.EditValueChanged += new System.EventHandler(this.exportSource_EditValueChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // exportMode
            // 
            resources.ApplyResources(this.exportMode, "exportMode");
            this.exportMode.Name = "exportMode";
            this.exportMode.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.exportMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("exportMode.Properties.Buttons"))))});
            this.exportMode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("exportMode.Properties.Columns"), resources.GetString("exportMode.Properties.Columns1"), ((int)(resources.GetObject("exportMode.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("exportMode.Properties.Columns3"))), resources.GetString("exportMode.Properties.Columns4"), ((bool)(resources.GetObject("exportMode.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("exportMode.Properties.Columns6")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("exportMode.Properties.Columns7"), resources.GetString("exportMode.Properties.Columns8"))});
            this.exportMode.Properties.DisplayMember = "Name";
            this.exportMode.Properties.DropDownRows = 3;
            this.exportMode.Properties.PopupFormMinSize = new System.Drawing.Size(10, 0);
            this.exportMode.Properties.PopupSizeable = false;
            this.exportMode.Properties.PopupWidth = 160;
            this.exportMode.Properties.ShowFooter = false;
            this.exportMode.Properties.ShowHeader = false;
            this.exportMode.Properties.ValueMember = "Value";
            // 
            // encoding
            // 
            resources.ApplyResources(this.encoding, "encoding");
            this.encoding.Name = "encoding";
            this.encoding.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.encoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("encoding.Properties.Buttons"))))});
            this.encoding.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("encoding.Properties.Columns"), resources.GetString("encoding.Properties.Columns1"), ((int)(resources.GetObject("encoding.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("encoding.Properties.Columns3"))), resources.GetString("encoding.Properties.Columns4"), ((bool)(resources.GetObject("encoding.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("encoding.Properties.Columns6")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("encoding.Properties.Columns7"), resources.GetString("encoding.Properties.Columns8"))});
            this.encoding.Properties.DisplayMember = "Name";
            this.encoding.Properties.DropDownRows = 3;
            this.encoding.Properties.PopupFormMinSize = new System.Drawing.Size(10, 0);
            this.encoding.Properties.PopupSizeable = false;
            this.encoding.Properties.PopupWidth = 160;
            this.encoding.Properties.ShowFooter = false;
            this.encoding.Properties.ShowHeader = false;
            this.encoding.Properties.ValueMember = "Value";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // textExportMode
            // 
            resources.ApplyResources(this.textExportMode, "textExportMode");
            this.textExportMode.Name = "textExportMode";
            this.textExportMode.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.textExportMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("textExportMode.Properties.Buttons"))))});
            this.textExportMode.Properties.DropDownRows = 2;
            this.textExportMode.Properties.PopupFormMinSize = new System.Drawing.Size(10, 0);
            this.textExportMode.Properties.PopupSizeable = false;
            this.textExportMode.Properties.PopupWidth = 160;
            this.textExportMode.Properties.ShowFooter = false;
            this.textExportMode.Properties.ShowHeader = false;
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // textSeparator
            // 
            resources.ApplyResources(this.textSeparator, "textSeparator");
            this.textSeparator.Name = "textSeparator";
            this.textSeparator.Properties.MaxLength = 1;
            // 
            // quoteStrings
            // 
            resources.ApplyResources(this.quoteStrings, "quoteStrings");
            this.quoteStrings.Name = "quoteStrings";
            this.quoteStrings.Properties.Caption = resources.GetString("quoteStrings.Properties.Caption");
            // 
            // ExportToCsvOptionsDialog
            // 
            this.AcceptButton = this.simpleButton1;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton2;
            this.Controls.Add(this.quoteStrings);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.textSeparator);
            this.Controls.Add(this.textExportMode);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.encoding);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.exportSource);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.exportMode);
            this.Controls.Add(this.panelControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportToCsvOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exportSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.encoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textExportMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSeparator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quoteStrings.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl separator;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit exportSource;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LookUpEdit exportMode;
        private DevExpress.XtraEditors.LookUpEdit encoding;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LookUpEdit textExportMode;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit textSeparator;
        private DevExpress.XtraEditors.CheckEdit quoteStrings;
    }
}
