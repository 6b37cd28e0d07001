namespace Sytebex.Shell.View {
	partial class RequestLicenseForm {
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.lcUserName = new DevExpress.XtraEditors.LabelControl();
			this.lcCompany = new DevExpress.XtraEditors.LabelControl();
			this.lcPhone = new DevExpress.XtraEditors.LabelControl();
			this.lcEmail = new DevExpress.XtraEditors.LabelControl();
			this.lcComputerId = new DevExpress.XtraEditors.LabelControl();
			this.teUserName = new DevExpress.XtraEditors.TextEdit();
			this.teCompany = new DevExpress.XtraEditors.TextEdit();
			this.tePhone = new DevExpress.XtraEditors.TextEdit();
			this.teEmail = new DevExpress.XtraEditors.TextEdit();
			this.teComputerId = new DevExpress.XtraEditors.TextEdit();
			this.teProductName = new DevExpress.XtraEditors.TextEdit();
			this.lcProductName = new DevExpress.XtraEditors.LabelControl();
			this.teVersion = new DevExpress.XtraEditors.TextEdit();
			this.lcVersion = new DevExpress.XtraEditors.LabelControl();
			this.sbOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lcAsterisk1 = new DevExpress.XtraEditors.LabelControl();
			this.lcAsterisk2 = new DevExpress.XtraEditors.LabelControl();
			this.lcAsterisk3 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.teUserName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teCompany.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tePhone.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teEmail.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teComputerId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teProductName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teVersion.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lcUserName
			// 
			this.lcUserName.Location = new System.Drawing.Point(31, 29);
			this.lcUserName.Name = "lcUserName";
			this.lcUserName.Size = new System.Drawing.Size(52, 13);
			this.lcUserName.TabIndex = 0;
			this.lcUserName.Text = "User Name";
			// 
			// lcCompany
			// 
			this.lcCompany.Location = new System.Drawing.Point(31, 55);
			this.lcCompany.Name = "lcCompany";
			this.lcCompany.Size = new System.Drawing.Size(45, 13);
			this.lcCompany.TabIndex = 1;
			this.lcCompany.Text = "Company";
			// 
			// lcPhone
			// 
			this.lcPhone.Location = new System.Drawing.Point(31, 107);
			this.lcPhone.Name = "lcPhone";
			this.lcPhone.Size = new System.Drawing.Size(30, 13);
			this.lcPhone.TabIndex = 2;
			this.lcPhone.Text = "Phone";
			// 
			// lcEmail
			// 
			this.lcEmail.Location = new System.Drawing.Point(31, 81);
			this.lcEmail.Name = "lcEmail";
			this.lcEmail.Size = new System.Drawing.Size(24, 13);
			this.lcEmail.TabIndex = 3;
			this.lcEmail.Text = "Email";
			// 
			// lcComputerId
			// 
			this.lcComputerId.Location = new System.Drawing.Point(31, 133);
			this.lcComputerId.Name = "lcComputerId";
			this.lcComputerId.Size = new System.Drawing.Size(61, 13);
			this.lcComputerId.TabIndex = 4;
			this.lcComputerId.Text = "Computer ID";
			// 
			// teUserName
			// 
			this.teUserName.Location = new System.Drawing.Point(114, 26);
			this.teUserName.Name = "teUserName";
			this.teUserName.Size = new System.Drawing.Size(302, 20);
			this.teUserName.TabIndex = 5;
			this.teUserName.Modified += new System.EventHandler(this.teUserName_Modified);
			this.teUserName.EditValueChanged += new System.EventHandler(this.teUserName_Modified);
			// 
			// teCompany
			// 
			this.teCompany.Location = new System.Drawing.Point(114, 52);
			this.teCompany.Name = "teCompany";
			this.teCompany.Size = new System.Drawing.Size(302, 20);
			this.teCompany.TabIndex = 6;
			this.teCompany.Modified += new System.EventHandler(this.teCompany_Modified);
			this.teCompany.EditValueChanged += new System.EventHandler(this.teCompany_Modified);
			// 
			// tePhone
			// 
			this.tePhone.Location = new System.Drawing.Point(114, 104);
			this.tePhone.Name = "tePhone";
			this.tePhone.Size = new System.Drawing.Size(302, 20);
			this.tePhone.TabIndex = 8;
			// 
			// teEmail
			// 
			this.teEmail.Location = new System.Drawing.Point(114, 78);
			this.teEmail.Name = "teEmail";
			this.teEmail.Size = new System.Drawing.Size(302, 20);
			this.teEmail.TabIndex = 7;
			this.teEmail.Modified += new System.EventHandler(this.teEmail_Modified);
			this.teEmail.EditValueChanged += new System.EventHandler(this.teEmail_Modified);
			// 
			// teComputerId
			// 
			this.teComputerId.Location = new System.Drawing.Point(114, 130);
			this.teComputerId.Name = "teComputerId";
			this.teComputerId.Properties.ReadOnly = true;
			this.teComputerId.Size = new System.Drawing.Size(302, 20);
			this.teComputerId.TabIndex = 9;
			// 
			// teProductName
			// 
			this.teProductName.EditValue = "CyriRel";
			this.teProductName.Location = new System.Drawing.Point(114, 156);
			this.teProductName.Name = "teProductName";
			this.teProductName.Properties.ReadOnly = true;
			this.teProductName.Size = new System.Drawing.Size(302, 20);
			this.teProductName.TabIndex = 11;
			// 
			// lcProductName
			// 
			this.lcProductName.Location = new System.Drawing.Point(31, 159);
			this.lcProductName.Name = "lcProductName";
			this.lcProductName.Size = new System.Drawing.Size(67, 13);
			this.lcProductName.TabIndex = 10;
			this.lcProductName.Text = "Product Name";
			// 
			// teVersion
			// 
			this.teVersion.Location = new System.Drawing.Point(114, 182);
			this.teVersion.Name = "teVersion";
			this.teVersion.Properties.ReadOnly = true;
			this.teVersion.Size = new System.Drawing.Size(302, 20);
			this.teVersion.TabIndex = 13;
			// 
			// lcVersion
			// 
			this.lcVersion.Location = new System.Drawing.Point(31, 185);
			this.lcVersion.Name = "lcVersion";
			this.lcVersion.Size = new System.Drawing.Size(35, 13);
			this.lcVersion.TabIndex = 12;
			this.lcVersion.Text = "Version";
			// 
			// sbOK
			// 
			this.sbOK.Location = new System.Drawing.Point(260, 231);
			this.sbOK.Name = "sbOK";
			this.sbOK.Size = new System.Drawing.Size(75, 23);
			this.sbOK.TabIndex = 14;
			this.sbOK.Text = "OK";
			this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
			// 
			// sbCancel
			// 
			this.sbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbCancel.Location = new System.Drawing.Point(341, 231);
			this.sbCancel.Name = "sbCancel";
			this.sbCancel.Size = new System.Drawing.Size(75, 23);
			this.sbCancel.TabIndex = 15;
			this.sbCancel.Text = "Cancel";
			// 
			// lcAsterisk1
			// 
			this.lcAsterisk1.Appearance.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lcAsterisk1.Location = new System.Drawing.Point(20, 33);
			this.lcAsterisk1.Name = "lcAsterisk1";
			this.lcAsterisk1.Size = new System.Drawing.Size(6, 11);
			this.lcAsterisk1.TabIndex = 16;
			this.lcAsterisk1.Text = "*";
			// 
			// lcAsterisk2
			// 
			this.lcAsterisk2.Appearance.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lcAsterisk2.Location = new System.Drawing.Point(20, 59);
			this.lcAsterisk2.Name = "lcAsterisk2";
			this.lcAsterisk2.Size = new System.Drawing.Size(6, 11);
			this.lcAsterisk2.TabIndex = 17;
			this.lcAsterisk2.Text = "*";
			// 
			// lcAsterisk3
			// 
			this.lcAsterisk3.Appearance.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lcAsterisk3.Location = new System.Drawing.Point(19, 85);
			this.lcAsterisk3.Name = "lcAsterisk3";
			this.lcAsterisk3.Size = new System.Drawing.Size(6, 11);
			this.lcAsterisk3.TabIndex = 18;
			this.lcAsterisk3.Text = "*";
			// 
			// RequestLicenseForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.sbCancel;
			this.ClientSize = new System.Drawing.Size(456, 266);
			this.Controls.Add(this.lcAsterisk3);
			this.Controls.Add(this.lcAsterisk2);
			this.Controls.Add(this.lcAsterisk1);
			this.Controls.Add(this.sbCancel);
			this.Controls.Add(this.sbOK);
			this.Controls.Add(this.teVersion);
			this.Controls.Add(this.lcVersion);
			this.Controls.Add(this.teProductName);
			this.Controls.Add(this.lcProductName);
			this.Controls.Add(this.teComputerId);
			this.Controls.Add(this.teEmail);
			this.Controls.Add(this.tePhone);
			this.Controls.Add(this.teCompany);
			this.Controls.Add(this.teUserName);
			this.Controls.Add(this.lcComputerId);
			this.Controls.Add(this.lcEmail);
			this.Controls.Add(this.lcPhone);
			this.Controls.Add(this.lcCompany);
			this.Controls.Add(this.lcUserName);
			this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "RequestLicenseForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Request License";
			((System.ComponentModel.ISupportInitialize)(this.teUserName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teCompany.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tePhone.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teEmail.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teComputerId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teProductName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teVersion.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraEditors.LabelControl lcUserName;
		private DevExpress.XtraEditors.LabelControl lcCompany;
		private DevExpress.XtraEditors.LabelControl lcPhone;
		private DevExpress.XtraEditors.LabelControl lcEmail;
		private DevExpress.XtraEditors.LabelControl lcComputerId;
		private DevExpress.XtraEditors.TextEdit teUserName;
		private DevExpress.XtraEditors.TextEdit teCompany;
		private DevExpress.XtraEditors.TextEdit tePhone;
		private DevExpress.XtraEditors.TextEdit teEmail;
		private DevExpress.XtraEditors.TextEdit teComputerId;
		private DevExpress.XtraEditors.TextEdit teProductName;
		private DevExpress.XtraEditors.LabelControl lcProductName;
		private DevExpress.XtraEditors.TextEdit teVersion;
		private DevExpress.XtraEditors.LabelControl lcVersion;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbCancel;
		private DevExpress.XtraEditors.LabelControl lcAsterisk1;
		private DevExpress.XtraEditors.LabelControl lcAsterisk2;
		private DevExpress.XtraEditors.LabelControl lcAsterisk3;
	}
}
