/*
 * Wait form whose progress panel mirrors the caption and description set through the base WaitForm
 * calls, and whose Cancel button cancels the shared ViewUtils.TokenSource.
 */
using System;
using System.ComponentModel;
using Sytebex.Shell.View.Tools;

namespace Sytebex.Shell.View
{
    public partial class LoadingForm : DevExpress.XtraWaitForm.WaitForm
    {
        /// <summary>
        /// Read only in the constructor, so it must be set before the form is created to appear as
        /// the description.
        /// </summary>
        public static string ProcessDescription { get; set; }

        public LoadingForm()
        {
            InitializeComponent();
            progressPanel.AutoHeight = true;
            SetDescription(ProcessDescription);
            SetCaption(Resources.Strings.FormLoading_FormLoading_Please_Wait);
            // Visibility is fixed at construction; a token source assigned later does not reveal
            // the button.
            simpleButton1.Visible = ViewUtils.TokenSource != null;
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            progressPanel.Caption = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            progressPanel.Description = description;
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (ViewUtils.TokenSource != null)
            {
                ViewUtils.TokenSource.Cancel();
            }
        }
    }
}
