/*
 * Shows CommonReportOptionsViewModel's start page and save-settings fields. The check box and name
 * box use two-way data bindings. The start page is copied into the spin editor once, in
 * SetViewModel, and written back to the view model by the spin editor's ValueChanged handler. The
 * name box is enabled from the flag when bound and again on every check change.
 */
using System;
using DevExpress.XtraEditors;
using Sytebex.UI.Reporting.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View
{
    /// <summary>
    /// The options every report has: the number its first page starts at, and whether the report's
    /// settings are saved under a name when it runs. Each editor is bound to the view model.
    /// </summary>
    public class UserControlCommonReportOptions : UserControlReportParameters
    {
        public CommonReportOptionsViewModel CommonReportOptionsViewModel;
        private System.ComponentModel.IContainer components = null;
        private GroupControl groupControl1;
        private LabelControl labelStartPageNumber;
        private SpinEdit spinStartPageNumber;
        private CheckEdit chk_SaveReportSettings;
        private TextEdit txe_ReportSettingsName;

        public UserControlCommonReportOptions()
        {
            InitializeComponent();
        }

        public void SetViewModel(CommonReportOptionsViewModel viewModel)
        {
            // Passing the instance already held does nothing, so repeated calls keep the existing
            // bindings; a different instance rebinds every editor. viewModel must not be null,
            // since its page number is read at once.
            if (CommonReportOptionsViewModel != viewModel)
            {
                CommonReportOptionsViewModel = viewModel;
                // The field is already set at this point, so the ValueChanged this raises writes
                // the same number back to the view model.
                spinStartPageNumber.Value = viewModel.ReportStartPageNumber;
                // Each binding is cleared before it is added, since WinForms rejects a second
                // binding to the same control property with an ArgumentException.
                chk_SaveReportSettings.DataBindings.Clear();
                chk_SaveReportSettings.DataBindings.Add("Checked", viewModel, "SaveReportSettings");
                txe_ReportSettingsName.DataBindings.Clear();
                txe_ReportSettingsName.DataBindings.Add("Text", viewModel, "ReportSettingsName");
                // The name is asked for only when the settings are to be saved.
                txe_ReportSettingsName.Enabled = viewModel.SaveReportSettings;
            }
        }

        private void spinStartPageNumber_ValueChanged(object sender, EventArgs e)
        {
            if (CommonReportOptionsViewModel != null)
                CommonReportOptionsViewModel.ReportStartPageNumber = (int)spinStartPageNumber.Value;
        }

        private void chk_SaveReportSettings_CheckedChanged(object sender, EventArgs e)
        {
            txe_ReportSettingsName.Enabled = chk_SaveReportSettings.Checked;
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
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelStartPageNumber = new DevExpress.XtraEditors.LabelControl();
            this.spinStartPageNumber = new DevExpress.XtraEditors.SpinEdit();
            this.chk_SaveReportSettings = new DevExpress.XtraEditors.CheckEdit();
            this.txe_ReportSettingsName = new DevExpress.XtraEditors.TextEdit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelStartPageNumber
            // 
            this.labelStartPageNumber.Location = new System.Drawing.Point(10, 29);
            this.labelStartPageNumber.Name = "labelStartPageNumber";
            this.labelStartPageNumber.Size = new System.Drawing.Size(120, 13);
            this.labelStartPageNumber.Text = "First page number:";
            // 
            // spinStartPageNumber
            // 
            this.spinStartPageNumber.Location = new System.Drawing.Point(140, 26);
            this.spinStartPageNumber.Name = "spinStartPageNumber";
            this.spinStartPageNumber.Size = new System.Drawing.Size(60, 20);
            this.spinStartPageNumber.ValueChanged += new System.EventHandler(this.spinStartPageNumber_ValueChanged);
            // 
            // chk_SaveReportSettings
            // 
            this.chk_SaveReportSettings.Location = new System.Drawing.Point(8, 52);
            this.chk_SaveReportSettings.Name = "chk_SaveReportSettings";
            this.chk_SaveReportSettings.Properties.Caption = "Save the report settings as:";
            this.chk_SaveReportSettings.Size = new System.Drawing.Size(230, 19);
            this.chk_SaveReportSettings.CheckedChanged += new System.EventHandler(this.chk_SaveReportSettings_CheckedChanged);
            // 
            // txe_ReportSettingsName
            // 
            this.txe_ReportSettingsName.Location = new System.Drawing.Point(10, 75);
            this.txe_ReportSettingsName.Name = "txe_ReportSettingsName";
            this.txe_ReportSettingsName.Size = new System.Drawing.Size(228, 20);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelStartPageNumber);
            this.groupControl1.Controls.Add(this.spinStartPageNumber);
            this.groupControl1.Controls.Add(this.chk_SaveReportSettings);
            this.groupControl1.Controls.Add(this.txe_ReportSettingsName);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Text = "Report options";
            // 
            // UserControlCommonReportOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlCommonReportOptions";
            this.Size = new System.Drawing.Size(250, 105);
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
