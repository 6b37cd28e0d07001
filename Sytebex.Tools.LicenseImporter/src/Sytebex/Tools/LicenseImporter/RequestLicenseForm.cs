/*
 * Collects contact details for a license request, checks the required ones and opens a mail link
 * built from a localized template. The caller creates the form, calls SetLicenseCredentials to
 * prefill the contact boxes from the current user's registry and supply the version and computer
 * ID, then shows it as a dialog. sbOK_Click validates, marks bad fields red, saves the entries
 * back to the registry, starts the link and sets DialogResult. The three Modified handlers share
 * that red-marking state and clear it as fields become valid, while Cancel closes through the
 * button's own DialogResult.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Infrastructure.Utils;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Sytebex.Tools.LicenseImporter
{
    /// <summary>
    /// A modal dialog that collects contact details and opens a pre-filled license request email.
    /// </summary>
    public class RequestLicenseForm : XtraForm
    {
        /// <summary>
        /// The editor and label fields stay null until InitializeComponent creates them, so nothing
        /// may touch them before this call.
        /// </summary>
        public RequestLicenseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets computer unique identifier and product version
        /// </summary>
        /// <param name="computerID">unuque identifier for the machine</param>
        public void SetLicenseCredentials(string computerID, string version)
        {
            // The cast throws if a stored value is not a string. SaveToRegistry always writes the
            // text values these reads expect. A missing key or value gives null.
            this.teUserName.Text = (string)GetRegistryValue("LicRequestUserName");
            this.teCompany.Text = (string)GetRegistryValue("LicRequestCompany");
            this.tePhone.Text = (string)GetRegistryValue("LicRequestPhone");
            this.teEmail.Text = (string)GetRegistryValue("LicRequestEmail");
            // Version and computer ID come only from the caller, never from the registry. Their
            // boxes are disabled, so the user cannot edit them, but both are still sent in the
            // request.
            this.teVersion.Text = version;
            this.teComputerId.Text = computerID;
        }

        /// <summary>
        /// sbOK has no DialogResult of its own, so the dialog stays open until this handler assigns
        /// one at its end.
        /// </summary>
        private void sbOK_Click(object sender, EventArgs e)
        {
            // All three checks run before returning, so every invalid field turns red at once.
            // Phone is optional and never checked.
            bool mandatoryFieldMissed = false;
            // At least 2 characters after trimming. For example, " A " fails and "Al" passes.
            if (this.teUserName.Text.Trim().Length < 2)
            {
                // The red ForeColor takes effect only while UseForeColor is true. The editor, its
                // caption label and its asterisk are colored together.
                this.teUserName.Properties.Appearance.ForeColor = Color.Red;
                this.teUserName.Properties.Appearance.Options.UseForeColor = true;
                this.lcUserName.Appearance.ForeColor = Color.Red;
                this.lcUserName.Appearance.Options.UseForeColor = true;
                this.lcAsterisk1.Appearance.ForeColor = Color.Red;
                this.lcAsterisk1.Appearance.Options.UseForeColor = true;
                mandatoryFieldMissed = true;
            }
            if (this.teCompany.Text.Trim().Length < 2)
            {
                this.teCompany.Properties.Appearance.ForeColor = Color.Red;
                this.teCompany.Properties.Appearance.Options.UseForeColor = true;
                this.lcCompany.Appearance.ForeColor = Color.Red;
                this.lcCompany.Appearance.Options.UseForeColor = true;
                this.lcAsterisk2.Appearance.ForeColor = Color.Red;
                this.lcAsterisk2.Appearance.Options.UseForeColor = true;
                mandatoryFieldMissed = true;
            }
            // The same UI_Utils.IsEmailValid test is used by teEmail_Modified to clear the mark,
            // so changing one check without the other leaves a field stuck red or cleared too
            // soon.
            if (!UI_Utils.IsEmailValid(this.teEmail.Text))
            {
                this.teEmail.Properties.Appearance.ForeColor = Color.Red;
                this.teEmail.Properties.Appearance.Options.UseForeColor = true;
                this.lcEmail.Appearance.ForeColor = Color.Red;
                this.lcEmail.Appearance.Options.UseForeColor = true;
                this.lcAsterisk3.Appearance.ForeColor = Color.Red;
                this.lcAsterisk3.Appearance.Options.UseForeColor = true;
                mandatoryFieldMissed = true;
            }

            if (mandatoryFieldMissed)
            {
                // Returning here leaves DialogResult unset, so the dialog stays open with the red
                // marks showing for the user to correct.
                XtraMessageBox.Show(Strings.Message_FillAllFields, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Entries are saved only after validation passes, so rejected input is never
            // remembered.
            SaveToRegistry("LicRequestUserName", this.teUserName.Text);
            // All four boxes are saved as text, including an empty phone. Saving happens before
            // the mail launch, so the entries are kept even if the launch fails.
            SaveToRegistry("LicRequestCompany", this.teCompany.Text);
            SaveToRegistry("LicRequestPhone", this.tePhone.Text);
            SaveToRegistry("LicRequestEmail", this.teEmail.Text);

            // The template's placeholders map by position: {0} version, {1} computer ID, {2} user
            // name, {3} company, {4} phone, {5} email. Reordering these arguments silently swaps
            // fields in the request.
            var url = string.Format(Strings.LicenseRequestEmailTemplate,
                Uri.EscapeDataString(this.teVersion.Text), Uri.EscapeDataString(this.teComputerId.Text), Uri.EscapeDataString(this.teUserName.Text),
                Uri.EscapeDataString(this.teCompany.Text), Uri.EscapeDataString(this.tePhone.Text), Uri.EscapeDataString(this.teEmail.Text));
            Process process = new Process();
            // The mail link is passed as a file name. With the .NET Framework default of
            // UseShellExecute = true, the shell opens it in the user's default mail handler.
            process.StartInfo.FileName = url;
            process.Start();
            // This is set only after Start returns, so if the launch throws, the dialog stays
            // open.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// This is wired to both EditValueChanged and Modified. It only clears the red highlight
        /// once the text is valid again. Only the OK click sets it.
        /// </summary>
        private void teUserName_Modified(object sender, EventArgs e)
        {
            // The threshold must match sbOK_Click: two or more characters after trimming. For
            // example, "Al" clears the mark and " A " does not. Text that becomes too short again
            // is not re-marked until the next OK click.
            if (this.teUserName.Text.Trim().Length >= 2)
            {
                // Turning UseForeColor off restores the default color and leaves ForeColor red for
                // the next failed check.
                this.teUserName.Properties.Appearance.Options.UseForeColor = false;
                this.lcUserName.Appearance.Options.UseForeColor = false;
                this.lcAsterisk1.Appearance.Options.UseForeColor = false;
            }
        }

        /// <summary>
        /// Same rule as the user name: clears the company marks once the trimmed text reaches two
        /// characters.
        /// </summary>
        private void teCompany_Modified(object sender, EventArgs e)
        {
            if (this.teCompany.Text.Trim().Length >= 2)
            {
                this.teCompany.Properties.Appearance.Options.UseForeColor = false;
                this.lcCompany.Appearance.Options.UseForeColor = false;
                this.lcAsterisk2.Appearance.Options.UseForeColor = false;
            }
        }

        /// <summary>
        /// Clears the email marks once the address passes the same validity test used on OK.
        /// </summary>
        private void teEmail_Modified(object sender, EventArgs e)
        {
            if (UI_Utils.IsEmailValid(this.teEmail.Text))
            {
                this.teEmail.Properties.Appearance.Options.UseForeColor = false;
                this.lcEmail.Appearance.Options.UseForeColor = false;
                this.lcAsterisk3.Appearance.Options.UseForeColor = false;
            }
        }

        /// <summary>
        /// Writes one value under the current user's key. The key is created if absent, and it is
        /// reopened and closed on every call.
        /// </summary>
        private void SaveToRegistry(string key, object value)
        {
            RegistryKey entry = null;
            // The key is opened writable. CreateSubKey runs when the open returns null because the
            // key is absent, or when the open throws. An exception from the CreateSubKey in the
            // catch reaches the caller, here sbOK_Click.
            try
            { entry = Registry.CurrentUser.OpenSubKey("Software\\Fennevex Energy Consulting\\CyriRel", true) ?? Registry.CurrentUser.CreateSubKey("Software\\Fennevex Energy Consulting\\CyriRel"); }
            catch
            { entry = Registry.CurrentUser.CreateSubKey("Software\\Fennevex Energy Consulting\\CyriRel"); }
            if (null != entry)
            {
                // A string value is stored as a registry string, which is what the casts in
                // SetLicenseCredentials read back.
                entry.SetValue(key, value);
                entry.Close();
            }
        }

        /// <summary>
        /// Returns null when the key or the value does not exist. The key is only created when
        /// opening it throws.
        /// </summary>
        private object GetRegistryValue(string key)
        {
            object val = null;
            RegistryKey entry = null;
            try
            { entry = Registry.CurrentUser.OpenSubKey("Software\\Fennevex Energy Consulting\\CyriRel", true); }
            catch
            { entry = Registry.CurrentUser.CreateSubKey("Software\\Fennevex Energy Consulting\\CyriRel"); }
            if (null != entry)
            {
                // GetValue gives null for a value name that was never written, for example on
                // first use before any OK click.
                val = entry.GetValue(key);
                entry.Close();
            }
            return val;
        }

        /// <summary>
        /// base.Dispose also disposes the child controls added to Controls in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each required TextEdit has a caption LabelControl and an asterisk label that the OK
        /// check and the Modified handlers recolor together.
        /// </summary>
        private IContainer components;
        private LabelControl lcUserName;
        private LabelControl lcCompany;
        private LabelControl lcPhone;
        private LabelControl lcEmail;
        private LabelControl lcComputerId;
        private TextEdit teUserName;
        private TextEdit teCompany;
        private TextEdit tePhone;
        private TextEdit teEmail;
        private TextEdit teComputerId;
        /// <summary>
        /// Fixed in the designer and disabled. Its text is not passed to the mail template.
        /// </summary>
        private TextEdit teProductName;
        private LabelControl lcProductName;
        private TextEdit teVersion;
        private LabelControl lcVersion;
        private SimpleButton sbOK;
        private SimpleButton sbCancel;
        /// <summary>
        /// By their vertical positions, the asterisks sit beside user name (1), company (2) and
        /// email (3), matching the order of the checks in sbOK_Click.
        /// </summary>
        private LabelControl lcAsterisk1;
        private LabelControl lcAsterisk2;
        private LabelControl lcAsterisk3;

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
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
            this.lcPhone.Location = new System.Drawing.Point(31, 81);
            this.lcPhone.Name = "lcPhone";
            this.lcPhone.Size = new System.Drawing.Size(30, 13);
            this.lcPhone.TabIndex = 2;
            this.lcPhone.Text = "Phone";
            // 
            // lcEmail
            // 
            this.lcEmail.Location = new System.Drawing.Point(31, 107);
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
            this.teUserName.EditValueChanged += new System.EventHandler(this.teUserName_Modified);
            this.teUserName.Modified += new System.EventHandler(this.teUserName_Modified);
            // 
            // teCompany
            // 
            this.teCompany.Location = new System.Drawing.Point(114, 52);
            this.teCompany.Name = "teCompany";
            this.teCompany.Size = new System.Drawing.Size(302, 20);
            this.teCompany.TabIndex = 6;
            this.teCompany.EditValueChanged += new System.EventHandler(this.teCompany_Modified);
            this.teCompany.Modified += new System.EventHandler(this.teCompany_Modified);
            // 
            // tePhone
            // 
            this.tePhone.Location = new System.Drawing.Point(114, 78);
            this.tePhone.Name = "tePhone";
            this.tePhone.Size = new System.Drawing.Size(302, 20);
            this.tePhone.TabIndex = 7;
            // 
            // teEmail
            // 
            this.teEmail.Location = new System.Drawing.Point(114, 104);
            this.teEmail.Name = "teEmail";
            this.teEmail.Size = new System.Drawing.Size(302, 20);
            this.teEmail.TabIndex = 8;
            this.teEmail.EditValueChanged += new System.EventHandler(this.teEmail_Modified);
            this.teEmail.Modified += new System.EventHandler(this.teEmail_Modified);
            // 
            // teComputerId
            // 
            this.teComputerId.Enabled = false;
            this.teComputerId.Location = new System.Drawing.Point(114, 130);
            this.teComputerId.Name = "teComputerId";
            this.teComputerId.Size = new System.Drawing.Size(302, 20);
            this.teComputerId.TabIndex = 9;
            // 
            // teProductName
            // 
            this.teProductName.EditValue = "CyriRel";
            this.teProductName.Enabled = false;
            this.teProductName.Location = new System.Drawing.Point(114, 156);
            this.teProductName.Name = "teProductName";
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
            this.teVersion.Enabled = false;
            this.teVersion.Location = new System.Drawing.Point(114, 182);
            this.teVersion.Name = "teVersion";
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
            this.lcAsterisk3.Location = new System.Drawing.Point(20, 111);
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
    }
}
