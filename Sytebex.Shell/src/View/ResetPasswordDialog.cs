// ResetPasswordDialog: the "Forgot password?" confirmation that AuthenticationDialog opens, written from that caller.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// Asks whether a password reset code should be sent to the administrator e-mail. OK means
    /// send; the caller then generates and mails the code and switches reset mode on.
    /// </summary>
    public class ResetPasswordDialog : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private LabelControl labelPrompt;

        public ResetPasswordDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer component container when one exists, then the form itself;
        /// InitializeComponent never assigns components, so here only the base disposal does any
        /// work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Neither button has a Click handler: each button's DialogResult closes the modal dialog
        /// with OK or Cancel. AcceptButton and CancelButton map Enter to Send code and Escape to
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new SimpleButton();
            this.btnOK = new SimpleButton();
            this.labelPrompt = new LabelControl();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(278, 71);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(197, 71);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Send code";
            // 
            // labelPrompt
            // 
            this.labelPrompt.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelPrompt.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelPrompt.Location = new Point(24, 12);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new Size(329, 45);
            this.labelPrompt.TabIndex = 0;
            this.labelPrompt.Text = "A password reset code will be sent to the administrator email. Enter it in the password box to reset the administrator password.";
            // 
            // ResetPasswordDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(380, 111);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelPrompt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResetPasswordDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Forgot password";
            this.ResumeLayout(false);
        }
    }
}
