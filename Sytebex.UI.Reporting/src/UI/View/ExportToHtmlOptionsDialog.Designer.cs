namespace Sytebex.UI.Reporting.UI.View
{
    public partial class ExportToHtmlOptionsDialog
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit embedimages;
        private DevExpress.XtraEditors.CheckEdit exportWatermarks;
        private DevExpress.XtraEditors.CheckEdit tableLayout;
        private DevExpress.XtraEditors.CheckEdit removeCR;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit title;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit pageBorderWidth;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ColorEdit pageBorderColor;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LookUpEdit characterSet;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LookUpEdit exportSource;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LookUpEdit exportMode;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportToHtmlOptionsDialog));
            this.embedimages = new DevExpress.XtraEditors.CheckEdit();
            this.exportWatermarks = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayout = new DevExpress.XtraEditors.CheckEdit();
            this.removeCR = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.title = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.pageBorderWidth = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.pageBorderColor = new DevExpress.XtraEditors.ColorEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.characterSet = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.exportSource = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.exportMode = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.embedimages.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportWatermarks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableLayout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeCR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.title.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageBorderWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageBorderColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.characterSet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // embedimages
            // 
            resources.ApplyResources(this.embedimages, "embedimages");
            this.embedimages.Name = "embedimages";
            this.embedimages.Properties.Caption = resources.GetString("embedimages.Properties.Caption");
            // 
            // exportWatermarks
            // 
            resources.ApplyResources(this.exportWatermarks, "exportWatermarks");
            this.exportWatermarks.Name = "exportWatermarks";
            this.exportWatermarks.Properties.Caption = resources.GetString("exportWatermarks.Properties.Caption");
            this.exportWatermarks.Tag = "1";
            // 
            // tableLayout
            // 
            resources.ApplyResources(this.tableLayout, "tableLayout");
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.Properties.Caption = resources.GetString("tableLayout.Properties.Caption");
            // 
            // removeCR
            // 
            resources.ApplyResources(this.removeCR, "removeCR");
            this.removeCR.Name = "removeCR";
            this.removeCR.Properties.Caption = resources.GetString("removeCR.Properties.Caption");
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // title
            // 
            resources.ApplyResources(this.title, "title");
            this.title.Name = "title";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // pageBorderWidth
            // 
            resources.ApplyResources(this.pageBorderWidth, "pageBorderWidth");
            this.pageBorderWidth.Name = "pageBorderWidth";
            this.pageBorderWidth.Properties.Appearance.Options.UseTextOptions = true;
            this.pageBorderWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.pageBorderWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("pageBorderWidth.Properties.Buttons"))))});
            this.pageBorderWidth.Properties.DisplayFormat.FormatString = "n0";
            this.pageBorderWidth.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pageBorderWidth.Properties.EditFormat.FormatString = "n0";
            this.pageBorderWidth.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pageBorderWidth.Properties.IsFloatValue = false;
            this.pageBorderWidth.Properties.Mask.EditMask = resources.GetString("pageBorderWidth.Properties.Mask.EditMask");
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // pageBorderColor
            // 
            resources.ApplyResources(this.pageBorderColor, "pageBorderColor");
            this.pageBorderColor.Name = "pageBorderColor";
            this.pageBorderColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("pageBorderColor.Properties.Buttons"))))});
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Controls.Add(this.simpleButton2);
            this.panelControl2.Controls.Add(this.simpleButton1);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl2.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControl2.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl2.LineVisible = true;
            this.labelControl2.Name = "labelControl2";
            // 
            // simpleButton2
            // 
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Name = "simpleButton2";
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Name = "simpleButton1";
            // 
            // characterSet
            // 
            resources.ApplyResources(this.characterSet, "characterSet");
            this.characterSet.Name = "characterSet";
            this.characterSet.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.characterSet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("characterSet.Properties.Buttons"))))});
            this.characterSet.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("characterSet.Properties.Columns"), resources.GetString("characterSet.Properties.Columns1"), ((int)(resources.GetObject("characterSet.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("characterSet.Properties.Columns3"))), resources.GetString("characterSet.Properties.Columns4"), ((bool)(resources.GetObject("characterSet.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("characterSet.Properties.Columns6")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("characterSet.Properties.Columns7"), resources.GetString("characterSet.Properties.Columns8"))});
            this.characterSet.Properties.DisplayMember = "Name";
            this.characterSet.Properties.DropDownRows = 3;
            this.characterSet.Properties.PopupFormMinSize = new System.Drawing.Size(10, 0);
            this.characterSet.Properties.PopupSizeable = false;
            this.characterSet.Properties.PopupWidth = 160;
            this.characterSet.Properties.ShowFooter = false;
            this.characterSet.Properties.ShowHeader = false;
            this.characterSet.Properties.ValueMember = "Value";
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
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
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
            // ExportToHtmlOptionsDialog
            // 
            this.AcceptButton = this.simpleButton1;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton2;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.exportSource);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.exportMode);
            this.Controls.Add(this.characterSet);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.embedimages);
            this.Controls.Add(this.exportWatermarks);
            this.Controls.Add(this.tableLayout);
            this.Controls.Add(this.removeCR);
            this.Controls.Add(this.pageBorderColor);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.pageBorderWidth);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportToHtmlOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Tag = "";
            ((System.ComponentModel.ISupportInitialize)(this.embedimages.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportWatermarks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableLayout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeCR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.title.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageBorderWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageBorderColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.characterSet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportMode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
