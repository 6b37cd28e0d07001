/*
 * Collects contact details for a license request, checks them, saves them to the registry and
 * starts a process built from a formatted request text. SetLicenseCredentials prefills the
 * editable fields from the registry and fills the read-only computer ID and version, which
 * otherwise stay empty. On OK, name and company need at least two non-blank characters and the
 * email must pass UI_Utils.IsEmailValid. Each failing field turns red along with its label and
 * asterisk, and the Modified handlers clear that red once the field becomes valid again.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Sytebex.Shell.Utils;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.Shell.View {
	public partial class RequestLicenseForm : DevExpress.XtraEditors.XtraForm {
		public RequestLicenseForm() {
			this.InitializeComponent();
		}

		public void SetLicenseCredentials(string computerID, string version) {
			// These are the same registry keys sbOK_Click writes after a valid submit, so a
			// returning user sees their last entries.
			this.teUserName.Text = (string)SmallUtils.GetRegistryValue("LicRequestUserName");
			this.teCompany.Text = (string)SmallUtils.GetRegistryValue("LicRequestCompany");
			this.teEmail.Text = (string)SmallUtils.GetRegistryValue("LicRequestEmail");
			this.tePhone.Text = (string)SmallUtils.GetRegistryValue("LicRequestPhone");

			this.teVersion.Text = version;
			this.teComputerId.Text = computerID;
		}

		private void sbOK_Click(object sender, EventArgs e) {
			bool requireNotifyUser = false;
			// Trim makes whitespace-only input fail, and " a " has length 1, so it fails too. All
			// three checks run, so every invalid field is marked at once, not just the first.
			if (this.teUserName.Text.Trim().Length < 2) {
				this.teUserName.Properties.Appearance.ForeColor = Color.Red;
				this.teUserName.Properties.Appearance.Options.UseForeColor = true;
				this.lcUserName.Appearance.ForeColor = Color.Red;
				this.lcUserName.Appearance.Options.UseForeColor = true;
				this.lcAsterisk1.Appearance.ForeColor = Color.Red;
				this.lcAsterisk1.Appearance.Options.UseForeColor = true;
				requireNotifyUser = true;
			}
			if (this.teCompany.Text.Trim().Length < 2) {
				this.teCompany.Properties.Appearance.ForeColor = Color.Red;
				this.teCompany.Properties.Appearance.Options.UseForeColor = true;
				this.lcCompany.Appearance.ForeColor = Color.Red;
				this.lcCompany.Appearance.Options.UseForeColor = true;
				this.lcAsterisk2.Appearance.ForeColor = Color.Red;
				this.lcAsterisk2.Appearance.Options.UseForeColor = true;
				requireNotifyUser = true;
			}
			// Phone is never checked and has no asterisk.
			if (!UI_Utils.IsEmailValid(this.teEmail.Text)) {
				this.teEmail.Properties.Appearance.ForeColor = Color.Red;
				this.teEmail.Properties.Appearance.Options.UseForeColor = true;
				this.lcEmail.Appearance.ForeColor = Color.Red;
				this.lcEmail.Appearance.Options.UseForeColor = true;
				this.lcAsterisk3.Appearance.ForeColor = Color.Red;
				this.lcAsterisk3.Appearance.Options.UseForeColor = true;
				requireNotifyUser = true;
			}
			// Returning here keeps the dialog open and saves nothing.
			if (requireNotifyUser) {
				DevExpress.XtraEditors.XtraMessageBox.Show(Strings.Message_FillAllFields, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// Values are saved untrimmed, and only after every check has passed.
			SmallUtils.SaveToRegistry("LicRequestUserName", this.teUserName.Text);
			SmallUtils.SaveToRegistry("LicRequestCompany", this.teCompany.Text);
			SmallUtils.SaveToRegistry("LicRequestEmail", this.teEmail.Text);
			SmallUtils.SaveToRegistry("LicRequestPhone", this.tePhone.Text);

			// The template gets version, computer ID, name, company, email and phone as arguments
			// 0 to 5. The result becomes the FileName of the started process.
			var emailContent = string.Format(Strings.LicenseRequestEmailTemplate, this.teVersion.Text, this.teComputerId.Text, this.teUserName.Text, this.teCompany.Text, this.teEmail.Text, this.tePhone.Text);
			var proc = new Process() {
				StartInfo = { FileName = emailContent }
			};
			proc.Start();
			// Setting DialogResult closes the modal form with OK. Cancel gets its result from the
			// designer instead.
			this.DialogResult = DialogResult.OK;
		}

		private void teUserName_Modified(object sender, EventArgs e) {
			// The red is only cleared here, never set while typing, so it first appears after OK
			// is pressed.
			if (this.teUserName.Text.Trim().Length >= 2) {
				this.teUserName.Properties.Appearance.Options.UseForeColor = false;
				this.lcUserName.Appearance.Options.UseForeColor = false;
				this.lcAsterisk1.Appearance.Options.UseForeColor = false;
			}
		}

		private void teCompany_Modified(object sender, EventArgs e) {
			if (this.teCompany.Text.Trim().Length >= 2) {
				this.teCompany.Properties.Appearance.Options.UseForeColor = false;
				this.lcCompany.Appearance.Options.UseForeColor = false;
				this.lcAsterisk2.Appearance.Options.UseForeColor = false;
			}
		}

		private void teEmail_Modified(object sender, EventArgs e) {
			if (UI_Utils.IsEmailValid(this.teEmail.Text)) {
				this.teEmail.Properties.Appearance.Options.UseForeColor = false;
				this.lcEmail.Appearance.Options.UseForeColor = false;
				this.lcAsterisk3.Appearance.Options.UseForeColor = false;
			}
		}
	}
}
