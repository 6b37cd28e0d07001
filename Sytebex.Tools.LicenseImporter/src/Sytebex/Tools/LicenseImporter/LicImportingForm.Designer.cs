using Sytebex.BusinessLogic.Licensing;
namespace Sytebex.Tools.LicenseImporter
{
    partial class LicImportingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicImportingForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textEditGUID = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonImport = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.resultInfo = new DevExpress.XtraEditors.LabelControl();
            this.textBoxLicenseBody = new System.Windows.Forms.RichTextBox();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGUID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Imported license details:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Your computer GUID is :";
            // 
            // textEditGUID
            // 
            this.textEditGUID.Location = new System.Drawing.Point(154, 13);
            this.textEditGUID.Name = "textEditGUID";
            this.textEditGUID.Properties.ReadOnly = true;
            this.textEditGUID.Size = new System.Drawing.Size(411, 20);
            this.textEditGUID.TabIndex = 6;
            // 
            // simpleButtonImport
            // 
            this.simpleButtonImport.Enabled = false;
            this.simpleButtonImport.Location = new System.Drawing.Point(583, 215);
            this.simpleButtonImport.Name = "simpleButtonImport";
            this.simpleButtonImport.Size = new System.Drawing.Size(149, 38);
            this.simpleButtonImport.TabIndex = 11;
            this.simpleButtonImport.Text = "Import";
            this.simpleButtonImport.Click += new System.EventHandler(this.simpleButtonImport_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point(583, 259);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(149, 40);
            this.simpleButtonCancel.TabIndex = 12;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.simpleButton3);
            this.panelControl1.Controls.Add(this.resultInfo);
            this.panelControl1.Controls.Add(this.textBoxLicenseBody);
            this.panelControl1.Controls.Add(this.simpleButton2);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.simpleButtonCancel);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.simpleButtonImport);
            this.panelControl1.Controls.Add(this.textEditGUID);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(744, 326);
            this.panelControl1.TabIndex = 13;
            // 
            // resultInfo
            // 
            this.resultInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.resultInfo.Location = new System.Drawing.Point(14, 305);
            this.resultInfo.Name = "resultInfo";
            this.resultInfo.Size = new System.Drawing.Size(56, 13);
            this.resultInfo.TabIndex = 16;
            this.resultInfo.Text = "resultInfo";
            this.resultInfo.Visible = false;
            // 
            // textBoxLicenseBody
            // 
            this.textBoxLicenseBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLicenseBody.Location = new System.Drawing.Point(14, 68);
            this.textBoxLicenseBody.Name = "textBoxLicenseBody";
            this.textBoxLicenseBody.ReadOnly = true;
            this.textBoxLicenseBody.Size = new System.Drawing.Size(551, 231);
            this.textBoxLicenseBody.TabIndex = 15;
            this.textBoxLicenseBody.Text = "";
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(583, 133);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(149, 38);
            this.simpleButton2.TabIndex = 14;
            this.simpleButton2.Text = "Paste";
            this.simpleButton2.Click += new System.EventHandler(this.sbPaste_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(583, 88);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(149, 38);
            this.simpleButton1.TabIndex = 13;
            this.simpleButton1.Text = "Load From File";
            this.simpleButton1.Click += new System.EventHandler(this.sbLoadLicense_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(583, 11);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(149, 38);
            this.simpleButton3.TabIndex = 17;
            this.simpleButton3.Text = "Request License";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // LicImportingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 326);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicImportingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Licensing Tool";
            ((System.ComponentModel.ISupportInitialize)(this.textEditGUID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
     

    }
}
