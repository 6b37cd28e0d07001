/*
 * Shows two check boxes whose Checked properties are two-way bound to IsDifferenceSelected and
 * IsPercentageDifferenceSelected once SetViewModel runs. Apart from the view model reference, the
 * control keeps no state of its own. The captions and the group title come from the Strings
 * resources.
 */
using DevExpress.XtraEditors;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View
{
    /// <summary>
    /// Whether the report adds the difference and the percent difference of the two years chosen:
    /// two check boxes bound to the flags of the view model. The report holder enables the block
    /// only while two years are chosen.
    /// </summary>
    public class UserControlDifferencePercentageParameterBlock : UserControlReportParameters
    {
        public DifferencePercentageParameterBlockViewModel DifferencePercentageViewModel;
        private System.ComponentModel.IContainer components = null;
        private GroupControl groupControl1;
        private CheckEdit chk_Difference;
        private CheckEdit chk_PercentageDifference;

        public UserControlDifferencePercentageParameterBlock()
        {
            InitializeComponent();
        }

        public void SetViewModel(DifferencePercentageParameterBlockViewModel viewModel)
        {
            // Only a new instance is rebound. Each binding is cleared first, because WinForms
            // refuses a second binding on the same property. The property names are strings, so a
            // renamed view model property fails at run time rather than at compile time.
            if (DifferencePercentageViewModel != viewModel)
            {
                DifferencePercentageViewModel = viewModel;
                chk_Difference.DataBindings.Clear();
                chk_Difference.DataBindings.Add("Checked", viewModel, "IsDifferenceSelected");
                chk_PercentageDifference.DataBindings.Clear();
                chk_PercentageDifference.DataBindings.Add("Checked", viewModel, "IsPercentageDifferenceSelected");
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

        /// <summary>
        /// The group title and the first check box share the same text, Strings.Difference.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.chk_Difference = new DevExpress.XtraEditors.CheckEdit();
            this.chk_PercentageDifference = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chk_Difference
            // 
            this.chk_Difference.Location = new System.Drawing.Point(8, 26);
            this.chk_Difference.Name = "chk_Difference";
            this.chk_Difference.Properties.Caption = Strings.Difference;
            this.chk_Difference.Size = new System.Drawing.Size(230, 19);
            // 
            // chk_PercentageDifference
            // 
            this.chk_PercentageDifference.Location = new System.Drawing.Point(8, 49);
            this.chk_PercentageDifference.Name = "chk_PercentageDifference";
            this.chk_PercentageDifference.Properties.Caption = Strings.DifferencePercent;
            this.chk_PercentageDifference.Size = new System.Drawing.Size(230, 19);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.chk_Difference);
            this.groupControl1.Controls.Add(this.chk_PercentageDifference);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Text = Strings.Difference;
            // 
            // UserControlDifferencePercentageParameterBlock
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlDifferencePercentageParameterBlock";
            this.Size = new System.Drawing.Size(250, 78);
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
