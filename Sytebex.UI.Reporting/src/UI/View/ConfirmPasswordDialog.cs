/*
 * Makes the user type a password a second time, comparing it with a value the caller supplies.
 * Caption, PasswordLable and Description forward to the form text and the two labels, and Password
 * is used only in the OK check. Enter runs that check through AcceptButton. Cancel and Esc close
 * with DialogResult.Cancel and skip the check.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.UI.Reporting.UI.View
{
    /// <summary>
    /// Asks for a password once more. The caller sets Password, Caption, PasswordLable and
    /// Description before each ShowDialog; OK closes the dialog only when the password typed here
    /// equals Password.
    /// </summary>
    public class ConfirmPasswordDialog : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private LabelControl labelDescription;
        private LabelControl labelPassword;
        private TextEdit confirmPassword;
        private SimpleButton buttonOk;
        private SimpleButton buttonCancel;

        public ConfirmPasswordDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The password that has to be typed again.
        /// </summary>
        public string Password { get; set; }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        public string PasswordLable
        {
            get { return labelPassword.Text; }
            set { labelPassword.Text = value; }
        }

        public string Description
        {
            get { return labelDescription.Text; }
            set { labelDescription.Text = value; }
        }

        private void ConfirmPasswordDialog_Shown(object sender, EventArgs e)
        {
            // Each prompt starts empty, since one dialog serves both passwords.
            confirmPassword.Text = string.Empty;
            // Focus is set in Shown, after the form is visible, so the user can type at once.
            confirmPassword.Focus();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The comparison is ordinal and case-sensitive, so "abc" and "ABC" differ. On a
            // mismatch DialogResult stays None and the dialog remains open. The warning is titled
            // with the form text, which is what Caption sets.
            if (confirmPassword.Text != Password)
            {
                XtraMessageBox.Show(Strings.ConfirmPasswordDoesNotMatch, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Setting DialogResult on a modal form closes it, and ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }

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
            this.labelDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelPassword = new DevExpress.XtraEditors.LabelControl();
            this.confirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(12, 12);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(330, 26);
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new System.Drawing.Point(12, 50);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(120, 13);
            // 
            // confirmPassword
            // 
            this.confirmPassword.Location = new System.Drawing.Point(140, 47);
            this.confirmPassword.Name = "confirmPassword";
            this.confirmPassword.Properties.PasswordChar = '*';
            this.confirmPassword.Size = new System.Drawing.Size(202, 20);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(186, 82);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(267, 82);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            // 
            // ConfirmPasswordDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(354, 117);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.confirmPassword);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmPasswordDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.ConfirmPasswordDialog_Shown);
            this.ResumeLayout(false);
        }
    }
}
