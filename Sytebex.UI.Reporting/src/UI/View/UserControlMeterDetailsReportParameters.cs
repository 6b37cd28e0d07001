/*
 * Carries one option of the meter detail report. Once SetViewModel runs, the check box and the
 * view model's flag follow each other through a two-way WinForms binding, and the control keeps
 * nothing else.
 */
using DevExpress.XtraEditors;
using Sytebex.UI.Reporting.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View
{
    /// <summary>
    /// The meter detail report's option: a check box bound to AlwaysDisplayDemandRows of the view
    /// model.
    /// </summary>
    public class UserControlMeterDetailsReportParameters : UserControlReportParameters
    {
        public MeterDetailsReportParametersViewModel MeterDetailsReportViewModel;
        private System.ComponentModel.IContainer components = null;
        private GroupControl groupControl1;
        private CheckEdit chk_AlwaysDisplayDemandRows;

        public UserControlMeterDetailsReportParameters()
        {
            InitializeComponent();
        }

        public void SetViewModel(MeterDetailsReportParametersViewModel viewModel)
        {
            // Passing the instance already held does nothing. For a new instance, the old binding
            // is cleared first, since a second binding on Checked would be rejected. The flag is
            // named by a string, so renaming it breaks only at run time.
            if (MeterDetailsReportViewModel != viewModel)
            {
                MeterDetailsReportViewModel = viewModel;
                chk_AlwaysDisplayDemandRows.DataBindings.Clear();
                chk_AlwaysDisplayDemandRows.DataBindings.Add("Checked", viewModel, "AlwaysDisplayDemandRows");
            }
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
            this.chk_AlwaysDisplayDemandRows = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chk_AlwaysDisplayDemandRows
            // 
            this.chk_AlwaysDisplayDemandRows.Location = new System.Drawing.Point(8, 26);
            this.chk_AlwaysDisplayDemandRows.Name = "chk_AlwaysDisplayDemandRows";
            this.chk_AlwaysDisplayDemandRows.Properties.Caption = "Always display demand rows";
            this.chk_AlwaysDisplayDemandRows.Size = new System.Drawing.Size(230, 19);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.chk_AlwaysDisplayDemandRows);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Text = "Options";
            // 
            // UserControlMeterDetailsReportParameters
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlMeterDetailsReportParameters";
            this.Size = new System.Drawing.Size(250, 55);
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
