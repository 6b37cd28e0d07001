/*
 * Shows a DevExpress wait form whose progress bar follows an IProgress source. While the window
 * handle exists, the form listens for ProgressChanged and rounds each value into a small bindable
 * model, and the bar's EditValue binding displays it. Caption and description calls are copied
 * onto the inner progress panel. Both the cancel button and a close made by the user ask the
 * source to cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Sytebex.BusinessLogic;
using Sytebex.Shell.Properties;
using Sytebex.Shell.ViewModel;
using DevExpress.XtraWaitForm;

namespace Sytebex.Shell.View
{
    public class ProgressForm : WaitForm
    {
        private ProgressFormDataModel _dataModel;

        private IProgress _viewModel;
        public IProgress ViewModel
        {
            get { return _viewModel; }
            set { _viewModel = value;}
        }

        public int Percentage { get; set; }

        public ProgressForm()
        {
            // The model must exist before the data binding below refers to it.
            _dataModel = new ProgressFormDataModel();
            InitializeComponent();
            _progressBar.DataBindings.Add("EditValue", _dataModel, "Percentage");
            FormClosing += ProgressForm_Closing;
        }

        void ProgressForm_Closing(object sender, FormClosingEventArgs e)
        {
            // Only a close made by the user cancels; closing the form from code does not call
            // Cancel.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                _viewModel?.Cancel();
            }
        }

        protected override void CreateHandle()
        {
            base.CreateHandle();
            // This is the only place the form subscribes, so ViewModel must be assigned before the
            // handle is created for updates to reach the bar.
            if (_viewModel != null)
            {
                _viewModel.ProgressChanged += _viewModel_ProgressChanged;
            }
        }

        protected override void DestroyHandle()
        {
            base.DestroyHandle();
            if (_viewModel != null)
            {
                _viewModel.ProgressChanged -= _viewModel_ProgressChanged;
            }
        }

        private void _viewModel_ProgressChanged(object sender, ProgressEventArgs e)
        {
            // Math.Round uses banker's rounding by default: 42.5 becomes 42 and 42.6 becomes 43.
            _dataModel.Percentage = (int)Math.Round(e.Progress);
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


        private void _cancelButton_Click(object sender, EventArgs e)
        {
            _viewModel?.Cancel();
        }

        private IContainer components;
        private SimpleButton _cancelButton;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private ProgressBarControl _progressBar;
        private PanelControl panelControl1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this._cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this._progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this._progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // progressPanel
            // 
            resources.ApplyResources(this.progressPanel, "progressPanel");
            this.progressPanel.Appearance.BackColor = ((System.Drawing.Color) (resources.GetObject("progressPanel.Appearance.BackColor")));
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = ((System.Drawing.Font) (resources.GetObject("resource.Font")));
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = ((System.Drawing.Font) (resources.GetObject("resource.Font1")));
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Name = "progressPanel";
            // 
            // _progressBar
            // 
            resources.ApplyResources(this._progressBar, "_progressBar");
            this._progressBar.Name = "_progressBar";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this._cancelButton);
            this.panelControl1.Controls.Add(this._progressBar);
            this.panelControl1.Controls.Add(this.progressPanel);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // ProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ProgressForm";
            this.ShowIcon = false;
            this.ShowOnTopMode = DevExpress.XtraWaitForm.ShowFormOnTopMode.AboveParent;
            ((System.ComponentModel.ISupportInitialize)(this._progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
