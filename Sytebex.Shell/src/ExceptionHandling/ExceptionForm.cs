/*
 * Modal dialog that shows an exception's full text read-only and lets the user choose Continue
 * (DialogResult.OK) or Exit (DialogResult.Cancel). The caller creates it, saying whether
 * continuing is allowed. It then fills the dialog through SetExceptionInfo and reads the user's
 * choice from the ShowDialog result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sytebex.Shell.Resources;

namespace Sytebex.Shell.ExceptionHandling
{
    public class ExceptionForm : DevExpress.XtraEditors.XtraForm
    {
        private Exception curentException = null;

        #region Windows Form Designer generated code
        private IContainer components;
        private DevExpress.XtraEditors.SimpleButton buttonContinue;
        private DevExpress.XtraEditors.SimpleButton buttonExit;
        private DevExpress.XtraEditors.LabelControl labelDescription;
        private DevExpress.XtraEditors.MemoEdit memoException;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionForm));
            this.buttonContinue = new DevExpress.XtraEditors.SimpleButton();
            this.buttonExit = new DevExpress.XtraEditors.SimpleButton();
            this.labelDescription = new DevExpress.XtraEditors.LabelControl();
            this.memoException = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.memoException.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonContinue
            // 
            resources.ApplyResources(this.buttonContinue, "buttonContinue");
            this.buttonContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonContinue.Name = "buttonContinue";
            // 
            // buttonExit
            // 
            resources.ApplyResources(this.buttonExit, "buttonExit");
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Name = "buttonExit";
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelDescription.Name = "labelDescription";
            // 
            // memoException
            // 
            resources.ApplyResources(this.memoException, "memoException");
            this.memoException.Name = "memoException";
            this.memoException.Properties.ReadOnly = true;            
            // 
            // ExceptionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.memoException);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.buttonExit);            
            this.Controls.Add(this.buttonContinue);
            this.Name = "ExceptionForm";
            ((System.ComponentModel.ISupportInitialize)(this.memoException.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Construct
        /// <summary>
        /// When continueEnabled is false, the Continue button is both disabled and hidden, so Exit
        /// is the only button left. Closing the window then also gives Cancel.
        /// </summary>
        public ExceptionForm(bool continueEnabled = true)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            labelDescription.Text = Strings.ExceptionFormDescription;
            SetContunueEnabled(continueEnabled);
            curentException = null;
        }
        #endregion

        #region Methods
        public void SetExceptionInfo(string exceptionText, Exception inException)
        {
            // The text is shown exactly as passed. ExceptionHelper passes exception.ToString(), so
            // the memo includes stack traces and inner exceptions.
            memoException.Text = exceptionText;
            curentException = inException;
        }

        private void SetContunueEnabled(bool continueAllowed)
        {
            this.buttonContinue.Enabled = continueAllowed;
            this.buttonContinue.Visible = continueAllowed;
        }
        #endregion

        #region Clean Up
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
        #endregion
    }
}
