/*
 * Shows three check boxes bound to the view model's IncludeUnitSavings, IncludeKWSavings and
 * IncludeCostSavings flags. SetViewModel replaces the bindings only when a different view model is
 * passed. The block has no radio group or drop-down, so it does not override the mouse-wheel hook.
 */
using DevExpress.XtraEditors;
using Sytebex.UI.Reporting.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View
{
    /// <summary>
    /// The savings the simple savings report shows: usage, demand (kW) and cost, each a check box
    /// bound to its flag of the view model.
    /// </summary>
    public class UserControlSimpleSavingsReportParameters : UserControlReportParameters
    {
        /// <summary>
        /// Null until SetViewModel runs.
        /// </summary>
        public SimpleSavingsReportParametersViewModel SimpleSavingsReportViewModel;
        private System.ComponentModel.IContainer components = null;
        private GroupControl groupControl1;
        private CheckEdit chk_IncludeUnitSavings;
        private CheckEdit chk_IncludeKWSavings;
        private CheckEdit chk_IncludeCostSavings;

        public UserControlSimpleSavingsReportParameters()
        {
            InitializeComponent();
        }

        public void SetViewModel(SimpleSavingsReportParametersViewModel viewModel)
        {
            // The same view model is not bound twice, since a second binding of one property
            // throws.
            if (SimpleSavingsReportViewModel != viewModel)
            {
                SimpleSavingsReportViewModel = viewModel;
                // Each Clear before Add leaves one binding per box, pointing at the new view
                // model. These bindings use the WinForms default update mode, OnValidation, so a
                // flag changes when its check box validates, typically on losing focus.
                chk_IncludeUnitSavings.DataBindings.Clear();
                chk_IncludeUnitSavings.DataBindings.Add("Checked", viewModel, "IncludeUnitSavings");
                chk_IncludeKWSavings.DataBindings.Clear();
                chk_IncludeKWSavings.DataBindings.Add("Checked", viewModel, "IncludeKWSavings");
                chk_IncludeCostSavings.DataBindings.Clear();
                chk_IncludeCostSavings.DataBindings.Add("Checked", viewModel, "IncludeCostSavings");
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
            this.chk_IncludeUnitSavings = new DevExpress.XtraEditors.CheckEdit();
            this.chk_IncludeKWSavings = new DevExpress.XtraEditors.CheckEdit();
            this.chk_IncludeCostSavings = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chk_IncludeUnitSavings
            // 
            this.chk_IncludeUnitSavings.Location = new System.Drawing.Point(8, 26);
            this.chk_IncludeUnitSavings.Name = "chk_IncludeUnitSavings";
            this.chk_IncludeUnitSavings.Properties.Caption = "Include unit savings";
            this.chk_IncludeUnitSavings.Size = new System.Drawing.Size(230, 19);
            // 
            // chk_IncludeKWSavings
            // 
            this.chk_IncludeKWSavings.Location = new System.Drawing.Point(8, 49);
            this.chk_IncludeKWSavings.Name = "chk_IncludeKWSavings";
            this.chk_IncludeKWSavings.Properties.Caption = "Include kW savings";
            this.chk_IncludeKWSavings.Size = new System.Drawing.Size(230, 19);
            // 
            // chk_IncludeCostSavings
            // 
            this.chk_IncludeCostSavings.Location = new System.Drawing.Point(8, 72);
            this.chk_IncludeCostSavings.Name = "chk_IncludeCostSavings";
            this.chk_IncludeCostSavings.Properties.Caption = "Include cost savings";
            this.chk_IncludeCostSavings.Size = new System.Drawing.Size(230, 19);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.chk_IncludeUnitSavings);
            this.groupControl1.Controls.Add(this.chk_IncludeKWSavings);
            this.groupControl1.Controls.Add(this.chk_IncludeCostSavings);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Text = "Savings";
            // 
            // UserControlSimpleSavingsReportParameters
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlSimpleSavingsReportParameters";
            this.Size = new System.Drawing.Size(250, 100);
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
