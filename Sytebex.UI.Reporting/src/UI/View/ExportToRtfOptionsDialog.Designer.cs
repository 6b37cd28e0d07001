namespace Sytebex.UI.Reporting.UI.View {
    partial class ExportToRtfOptionsDialog {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportToRtfOptionsDialog));
            this.exportMode = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.exportWatermarks = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.exportSource = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.exportMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportWatermarks.Properties)).BeginInit();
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
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // exportWatermarks
            // 
            resources.ApplyResources(this.exportWatermarks, "exportWatermarks");
            this.exportWatermarks.Name = "exportWatermarks";
            this.exportWatermarks.Properties.Caption = resources.GetString("exportWatermarks.Properties.Caption");
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            // 
            // simpleButton2
            // 
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl3.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControl3.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl3.LineVisible = true;
            this.labelControl3.Name = "labelControl3";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.labelControl3);
            this.panelControl2.Controls.Add(this.simpleButton2);
            this.panelControl2.Controls.Add(this.simpleButton1);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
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
            // ExportToRtfOptionsDialog
            // 
            this.AcceptButton = this.simpleButton1;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton2;
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.exportSource);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.exportWatermarks);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.exportMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportToRtfOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.exportMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportWatermarks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exportSource.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit exportMode;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit exportWatermarks;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit exportSource;
    }
}
