// VerificationDialog: the box where the security settings take the e-mail verification code, written from SettingsView's caller.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// Asks for the verification code sent to the administrator e-mail; OK hands the typed code
    /// back in VerificationCode.
    /// </summary>
    public class VerificationDialog : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private LabelControl labelPrompt;
        private TextEdit teCode;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public VerificationDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the text exactly as typed, with no trimming or check. OK and Cancel both close
        /// the dialog through their buttons' DialogResult, so the caller must test ShowDialog's
        /// result before reading the code.
        /// </summary>
        public string VerificationCode
        {
            get { return teCode.Text; }
        }

        /// <summary>
        /// components is never assigned, so the null check leaves disposal to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelPrompt = new LabelControl();
            this.teCode = new TextEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            // 
            // labelPrompt
            // 
            this.labelPrompt.Location = new Point(24, 12);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Text = "Enter the verification code sent to the administrator email:";
            // 
            // teCode
            // 
            this.teCode.Location = new Point(24, 36);
            this.teCode.Name = "teCode";
            this.teCode.Size = new Size(329, 20);
            this.teCode.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(197, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(278, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // VerificationDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(380, 111);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.teCode);
            this.Controls.Add(this.labelPrompt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerificationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Email verification";
            this.ResumeLayout(false);
        }
    }
}
