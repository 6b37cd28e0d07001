/*
 * A parameter block with one button that opens a diagnostics options dialog. SetViewModel must run
 * before the button is clicked. It loads the view model's diagnostics parameter from the project
 * settings and creates the dialog. On each click the dialog is filled from that parameter. Only
 * when the dialog closes with OK is the parameter taken back from the dialog and saved to the same
 * settings object that was passed to SetViewModel.
 */
namespace Sytebex.UI.Reporting.UI.View
{
    using Sytebex.UI.Reporting.UI.ViewModel;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Sytebex.Data.Model;
    using Sytebex.UI.Reporting.Infrastructure;
    using DevExpress.XtraEditors;
    using Sytebex.UI.Infrastructure.Resources;
    using System.Runtime.CompilerServices;

    public class UserControlDiagnosticsOptionsParameterBlock : UserControlReportParameters
    {
        private DiagnosticsOptionsParameterBlockViewModel _moreOptionsParameterViewModel;
        private FormDiagnosticOptions formDiagnosticOptions;
        private ProjectSettings _projectSettings;
        private IContainer components = null;
        private SimpleButton btn_DiagOpts;

        public UserControlDiagnosticsOptionsParameterBlock()
        {
            this.InitializeComponent();
        }

        public void SetViewModel(DiagnosticsOptionsParameterBlockViewModel viewModel, ProjectSettings projectSettings)
        {
            // The check compares by reference. Passing the same view model again leaves the stored
            // settings and dialog as they are, even if a different settings object is passed.
            if (this._moreOptionsParameterViewModel != viewModel)
            {
                this._moreOptionsParameterViewModel = viewModel;
                _projectSettings = projectSettings;
                _moreOptionsParameterViewModel.DiagnosticsParameter.LoadFromSettings(projectSettings.DiagnosticsOptions);
                // One dialog is made per view model and reused on every click.
                formDiagnosticOptions = new FormDiagnosticOptions();
            }
        }

        private void btn_DiagOpts_Click(object sender, EventArgs e)
        {
            // The form is refilled from the parameter before each showing, so it starts from the
            // parameter's current values.
            formDiagnosticOptions.SetFromParameter(_moreOptionsParameterViewModel.DiagnosticsParameter);
            if (formDiagnosticOptions.ShowDialog() == DialogResult.OK)
            {
                // DiagnosticsParameter is passed by ref, so it must be a field rather than a
                // property. The dialog can then replace the parameter on the view model itself.
                formDiagnosticOptions.SetParameterFrom(ref _moreOptionsParameterViewModel.DiagnosticsParameter);
                _moreOptionsParameterViewModel.DiagnosticsParameter.SaveToSettings(_projectSettings);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlDiagnosticsOptionsParameterBlock));
            this.btn_DiagOpts = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btn_DiagOpts
            // 
            resources.ApplyResources(this.btn_DiagOpts, "btn_DiagOpts");
            this.btn_DiagOpts.Name = "btn_DiagOpts";
            this.btn_DiagOpts.Click += new System.EventHandler(this.btn_DiagOpts_Click);
            // 
            // UserControlDiagnosticsOptionsParameterBlock
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserControlDiagnosticsOptionsParameterBlock.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_DiagOpts);
            this.Name = "UserControlDiagnosticsOptionsParameterBlock";
            this.ResumeLayout(false);

        }

    }
}
