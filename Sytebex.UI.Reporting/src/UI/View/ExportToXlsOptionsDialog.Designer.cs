namespace Sytebex.UI.Reporting.UI.View
{
    partial class ExportToXlsOptionsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportToXlsOptionsDialog));
            this.exportMode = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.showGridLines = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textExportMode = new DevExpress.XtraEditors.LookUpEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.separator = new DevExpress.XtraEditors.LabelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.exportSource = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.exportMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showGridLines.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textExportMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportSource.Properties)).BeginInit();
            this.SuspendLayout();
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
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // showGridLines
            // 
            resources.ApplyResources(this.showGridLines, "showGridLines");
            this.showGridLines.Name = "showGridLines";
            this.showGridLines.Properties.Caption = resources.GetString("showGridLines.Properties.Caption");
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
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
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            // 
            // simpleButton2
            // 
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            // 
            // separator
            // 
            resources.ApplyResources(this.separator, "separator");
            this.separator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.separator.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.separator.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.separator.LineVisible = true;
            this.separator.Name = "separator";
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
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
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
            // ExportToXlsOptionsDialog
            // 
            this.AcceptButton = this.simpleButton1;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton2;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.exportSource);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.textExportMode);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.showGridLines);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.exportMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportToXlsOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.exportMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showGridLines.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textExportMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exportSource.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit exportMode;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit showGridLines;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LookUpEdit textExportMode;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.LabelControl separator;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LookUpEdit exportSource;
    }
}
