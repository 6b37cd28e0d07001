namespace Sytebex.Shell.View
{
    partial class UserInfoForm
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

        private void InitializeComponent()
        {
            this.teFirstName = new DevExpress.XtraEditors.TextEdit();
            this.teLastName = new DevExpress.XtraEditors.TextEdit();
            this.lcFirstName = new DevExpress.XtraEditors.LabelControl();
            this.lcLastName = new DevExpress.XtraEditors.LabelControl();
            this.lcPosition = new DevExpress.XtraEditors.LabelControl();
            this.tePosition = new DevExpress.XtraEditors.TextEdit();
            this.lcCompany = new DevExpress.XtraEditors.LabelControl();
            this.teCompany = new DevExpress.XtraEditors.TextEdit();
            this.lcPhone = new DevExpress.XtraEditors.LabelControl();
            this.tePhone = new DevExpress.XtraEditors.TextEdit();
            this.lcEmail = new DevExpress.XtraEditors.LabelControl();
            this.teEmail = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.teFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEmail.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // teFirstName
            // 
            this.teFirstName.Location = new System.Drawing.Point(74, 21);
            this.teFirstName.Name = "teFirstName";
            this.teFirstName.Size = new System.Drawing.Size(100, 20);
            this.teFirstName.TabIndex = 0;
            // 
            // teLastName
            // 
            this.teLastName.Location = new System.Drawing.Point(257, 21);
            this.teLastName.Name = "teLastName";
            this.teLastName.Size = new System.Drawing.Size(100, 20);
            this.teLastName.TabIndex = 1;
            // 
            // lcFirstName
            // 
            this.lcFirstName.Location = new System.Drawing.Point(17, 24);
            this.lcFirstName.Name = "lcFirstName";
            this.lcFirstName.Size = new System.Drawing.Size(51, 13);
            this.lcFirstName.TabIndex = 2;
            this.lcFirstName.Text = "First Name";
            // 
            // lcLastName
            // 
            this.lcLastName.Location = new System.Drawing.Point(200, 24);
            this.lcLastName.Name = "lcLastName";
            this.lcLastName.Size = new System.Drawing.Size(50, 13);
            this.lcLastName.TabIndex = 3;
            this.lcLastName.Text = "Last Name";
            // 
            // lcPosition
            // 
            this.lcPosition.Location = new System.Drawing.Point(17, 50);
            this.lcPosition.Name = "lcPosition";
            this.lcPosition.Size = new System.Drawing.Size(37, 13);
            this.lcPosition.TabIndex = 5;
            this.lcPosition.Text = "Position";
            // 
            // tePosition
            // 
            this.tePosition.Location = new System.Drawing.Point(74, 47);
            this.tePosition.Name = "tePosition";
            this.tePosition.Size = new System.Drawing.Size(283, 20);
            this.tePosition.TabIndex = 4;
            // 
            // lcCompany
            // 
            this.lcCompany.Location = new System.Drawing.Point(17, 76);
            this.lcCompany.Name = "lcCompany";
            this.lcCompany.Size = new System.Drawing.Size(45, 13);
            this.lcCompany.TabIndex = 7;
            this.lcCompany.Text = "Company";
            // 
            // teCompany
            // 
            this.teCompany.Location = new System.Drawing.Point(74, 73);
            this.teCompany.Name = "teCompany";
            this.teCompany.Size = new System.Drawing.Size(283, 20);
            this.teCompany.TabIndex = 6;
            // 
            // lcPhone
            // 
            this.lcPhone.Location = new System.Drawing.Point(17, 102);
            this.lcPhone.Name = "lcPhone";
            this.lcPhone.Size = new System.Drawing.Size(30, 13);
            this.lcPhone.TabIndex = 9;
            this.lcPhone.Text = "Phone";
            // 
            // tePhone
            // 
            this.tePhone.Location = new System.Drawing.Point(74, 99);
            this.tePhone.Name = "tePhone";
            this.tePhone.Size = new System.Drawing.Size(100, 20);
            this.tePhone.TabIndex = 8;
            // 
            // lcEmail
            // 
            this.lcEmail.Location = new System.Drawing.Point(188, 102);
            this.lcEmail.Name = "lcEmail";
            this.lcEmail.Size = new System.Drawing.Size(28, 13);
            this.lcEmail.TabIndex = 11;
            this.lcEmail.Text = "E-Mail";
            // 
            // teEmail
            // 
            this.teEmail.Location = new System.Drawing.Point(222, 99);
            this.teEmail.Name = "teEmail";
            this.teEmail.Size = new System.Drawing.Size(135, 20);
            this.teEmail.TabIndex = 10;
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(282, 146);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancel.TabIndex = 13;
            this.simpleButtonCancel.Text = "Cancel";
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Location = new System.Drawing.Point(201, 146);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 12;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // UserInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(380, 187);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.lcEmail);
            this.Controls.Add(this.teEmail);
            this.Controls.Add(this.lcPhone);
            this.Controls.Add(this.tePhone);
            this.Controls.Add(this.lcCompany);
            this.Controls.Add(this.teCompany);
            this.Controls.Add(this.lcPosition);
            this.Controls.Add(this.tePosition);
            this.Controls.Add(this.lcLastName);
            this.Controls.Add(this.lcFirstName);
            this.Controls.Add(this.teLastName);
            this.Controls.Add(this.teFirstName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Information";
            this.Load += new System.EventHandler(this.UserInfoForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.teFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEmail.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.TextEdit teFirstName;
        private DevExpress.XtraEditors.TextEdit teLastName;
        private DevExpress.XtraEditors.LabelControl lcFirstName;
        private DevExpress.XtraEditors.LabelControl lcLastName;
        private DevExpress.XtraEditors.LabelControl lcPosition;
        private DevExpress.XtraEditors.TextEdit tePosition;
        private DevExpress.XtraEditors.LabelControl lcCompany;
        private DevExpress.XtraEditors.TextEdit teCompany;
        private DevExpress.XtraEditors.LabelControl lcPhone;
        private DevExpress.XtraEditors.TextEdit tePhone;
        private DevExpress.XtraEditors.LabelControl lcEmail;
        private DevExpress.XtraEditors.TextEdit teEmail;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
    }
}
