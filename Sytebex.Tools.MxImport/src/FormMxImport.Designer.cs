using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Sytebex;

namespace Sytebex.Tools.MxImport
{
	partial class FormMxImport
	{
		private IContainer components = null;

        private ButtonEdit _metrixPath;
        private ButtonEdit _cyriRelPath;
        private LabelControl labelControlMetrixFile;
        private LabelControl labelControlCyriRelFile;
        private SimpleButton simpleButtonImport;
        private LabelControl _labelInfo;
        private SimpleButton simpleButtonNew;
        private SimpleButton simpleButtonNewWithTheSameName;
	    private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager;
        private CheckEdit recalculate;
        private CheckEdit recalcDates;
        private LabelControl labelControl1;
        private RadioGroup rgUnitSystem;
        private LabelControl labelUnitSystem;
        private Panel panelUnitSystem;

        class ExtendedLocalizer : DevExpress.XtraEditors.Controls.Localizer
        {
            public override string GetLocalizedString(DevExpress.XtraEditors.Controls.StringId id)
            {
                switch ((DevExpress.XtraEditors.Controls.StringId)id)
                {
                    case DevExpress.XtraEditors.Controls.StringId.ImportCompleteOpenFile:
                        return " Open Converted Project ";
                    case DevExpress.XtraEditors.Controls.StringId.ImportCompleteReturnToImport:
                        return " Convert Another File ";
                    case DevExpress.XtraEditors.Controls.StringId.ImportCompleteClose:
                        return " Close ";
                    default:
                        return base.GetLocalizedString(id);
                }
            }
        }  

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMxImport));
            this._metrixPath = new DevExpress.XtraEditors.ButtonEdit();
            this._cyriRelPath = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControlMetrixFile = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCyriRelFile = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonImport = new DevExpress.XtraEditors.SimpleButton();
            this._labelInfo = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonNew = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNewWithTheSameName = new DevExpress.XtraEditors.SimpleButton();
            this.splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::Sytebex.Tools.MxImport.WaitForm), true, true);
            this.recalculate = new DevExpress.XtraEditors.CheckEdit();
            this.recalcDates = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.rgUnitSystem = new DevExpress.XtraEditors.RadioGroup();
            this.labelUnitSystem = new DevExpress.XtraEditors.LabelControl();
            this.panelUnitSystem = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this._metrixPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._cyriRelPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recalculate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recalcDates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgUnitSystem.Properties)).BeginInit();
            this.panelUnitSystem.SuspendLayout();
            this.SuspendLayout();
            // 
            // _metrixPath
            // 
            this._metrixPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._metrixPath.Location = new System.Drawing.Point(12, 97);
            this._metrixPath.Name = "_metrixPath";
            this._metrixPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._metrixPath.Size = new System.Drawing.Size(414, 20);
            this._metrixPath.TabIndex = 1;
            this._metrixPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this._metrixPath_ButtonClick);
            // 
            // _cyriRelPath
            // 
            this._cyriRelPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._cyriRelPath.Location = new System.Drawing.Point(12, 142);
            this._cyriRelPath.Name = "_cyriRelPath";
            this._cyriRelPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._cyriRelPath.Size = new System.Drawing.Size(414, 20);
            this._cyriRelPath.TabIndex = 2;
            this._cyriRelPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this._cyriRelPath_ButtonClick);
            // 
            // labelControlMetrixFile
            // 
            this.labelControlMetrixFile.Location = new System.Drawing.Point(12, 78);
            this.labelControlMetrixFile.Name = "labelControlMetrixFile";
            this.labelControlMetrixFile.Size = new System.Drawing.Size(113, 13);
            this.labelControlMetrixFile.TabIndex = 2;
            this.labelControlMetrixFile.Text = "Convert this Metrix file:";
            // 
            // labelControlCyriRelFile
            // 
            this.labelControlCyriRelFile.Location = new System.Drawing.Point(12, 123);
            this.labelControlCyriRelFile.Name = "labelControlCyriRelFile";
            this.labelControlCyriRelFile.Size = new System.Drawing.Size(104, 13);
            this.labelControlCyriRelFile.TabIndex = 3;
            this.labelControlCyriRelFile.Text = "into this CyriRel file:";
            // 
            // simpleButtonImport
            // 
            this.simpleButtonImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonImport.Enabled = false;
            this.simpleButtonImport.Location = new System.Drawing.Point(12, 287);
            this.simpleButtonImport.Name = "simpleButtonImport";
            this.simpleButtonImport.Size = new System.Drawing.Size(414, 23);
            this.simpleButtonImport.TabIndex = 4;
            this.simpleButtonImport.Text = "Import";
            this.simpleButtonImport.Click += new System.EventHandler(this.simpleButtonImport_Click);
            // 
            // _labelInfo
            // 
            this._labelInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this._labelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._labelInfo.Location = new System.Drawing.Point(0, 318);
            this._labelInfo.Name = "_labelInfo";
            this._labelInfo.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this._labelInfo.Size = new System.Drawing.Size(439, 25);
            this._labelInfo.TabIndex = 5;
            this._labelInfo.Text = "Info:";
            // 
            // simpleButtonNew
            // 
            this.simpleButtonNew.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.simpleButtonNew.Location = new System.Drawing.Point(301, 167);
            this.simpleButtonNew.Name = "simpleButtonNew";
            this.simpleButtonNew.Size = new System.Drawing.Size(125, 23);
            this.simpleButtonNew.TabIndex = 3;
            this.simpleButtonNew.Text = "New";
            this.simpleButtonNew.Click += new System.EventHandler(this.simpleButtonNew_Click);
            // 
            // simpleButtonNewWithTheSameName
            // 
            this.simpleButtonNewWithTheSameName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.simpleButtonNewWithTheSameName.Location = new System.Drawing.Point(12, 168);
            this.simpleButtonNewWithTheSameName.Name = "simpleButtonNewWithTheSameName";
            this.simpleButtonNewWithTheSameName.Size = new System.Drawing.Size(283, 23);
            this.simpleButtonNewWithTheSameName.TabIndex = 6;
            this.simpleButtonNewWithTheSameName.Text = "New file with the same name in CyriRel format";
            this.simpleButtonNewWithTheSameName.Click += new System.EventHandler(this.simpleButtonNewWithTheSameName_Click);
            // 
            // splashScreenManager
            // 
            this.splashScreenManager.ClosingDelay = 500;
            // 
            // recalculate
            // 
            this.recalculate.EditValue = true;
            this.recalculate.Location = new System.Drawing.Point(16, 231);
            this.recalculate.Name = "recalculate";
            this.recalculate.Properties.AutoWidth = true;
            this.recalculate.Properties.Caption = "Recalculate All Meters After Import";
            this.recalculate.Size = new System.Drawing.Size(190, 19);
            this.recalculate.TabIndex = 7;
            this.recalculate.CheckedChanged += new System.EventHandler(this.recalculate_CheckedChanged);
            // 
            // recalcDates
            // 
            this.recalcDates.EditValue = true;
            this.recalcDates.Location = new System.Drawing.Point(16, 256);
            this.recalcDates.Name = "recalcDates";
            this.recalcDates.Properties.AutoWidth = true;
            this.recalcDates.Properties.Caption = "Perform Start End Dates Integrity Task";
            this.recalcDates.Size = new System.Drawing.Size(209, 19);
            this.recalcDates.TabIndex = 8;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(12, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(414, 55);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = resources.GetString("labelControl1.Text");
            // 
            // rgUnitSystem
            // 
            this.rgUnitSystem.Location = new System.Drawing.Point(182, 3);
            this.rgUnitSystem.Name = "rgUnitSystem";
            this.rgUnitSystem.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgUnitSystem.Properties.Appearance.Options.UseBackColor = true;
            this.rgUnitSystem.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgUnitSystem.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "IP"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "SI")});
            this.rgUnitSystem.Size = new System.Drawing.Size(80, 22);
            this.rgUnitSystem.TabIndex = 10;
            // 
            // labelUnitSystem
            // 
            this.labelUnitSystem.Location = new System.Drawing.Point(6, 7);
            this.labelUnitSystem.Name = "labelUnitSystem";
            this.labelUnitSystem.Size = new System.Drawing.Size(171, 13);
            this.labelUnitSystem.TabIndex = 11;
            this.labelUnitSystem.Text = "Select CyriRel project Unit System";
            // 
            // panelUnitSystem
            // 
            this.panelUnitSystem.Controls.Add(this.rgUnitSystem);
            this.panelUnitSystem.Controls.Add(this.labelUnitSystem);
            this.panelUnitSystem.Location = new System.Drawing.Point(12, 200);
            this.panelUnitSystem.Name = "panelUnitSystem";
            this.panelUnitSystem.Size = new System.Drawing.Size(383, 28);
            this.panelUnitSystem.TabIndex = 13;
            // 
            // FormMxImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 343);
            this.Controls.Add(this.recalcDates);
            this.Controls.Add(this.recalculate);
            this.Controls.Add(this.panelUnitSystem);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.simpleButtonNewWithTheSameName);
            this.Controls.Add(this.simpleButtonNew);
            this.Controls.Add(this.simpleButtonImport);
            this.Controls.Add(this.labelControlCyriRelFile);
            this.Controls.Add(this.labelControlMetrixFile);
            this.Controls.Add(this._cyriRelPath);
            this.Controls.Add(this._metrixPath);
            this.Controls.Add(this._labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMxImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MxImport";
            ((System.ComponentModel.ISupportInitialize)(this._metrixPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._cyriRelPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recalculate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recalcDates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgUnitSystem.Properties)).EndInit();
            this.panelUnitSystem.ResumeLayout(false);
            this.panelUnitSystem.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
