/*
 * Binds the report-title text box and four include check boxes to a
 * GuaranteedSavingsReportParameterBlockViewModel, so edits flow into its ReportTitle and Include
 * properties. The designer part builds the controls, and SetViewModel must be called afterwards to
 * connect them.
 */
using System.Windows.Forms;
using Sytebex.UI.Reporting.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View
{
    public partial class UserControlGuaranteedSavingsReportParameterBlock : UserControlReportParameters
    {
        public GuaranteedSavingsReportParameterBlockViewModel MelremexViewModel;

        public UserControlGuaranteedSavingsReportParameterBlock()
        {
            InitializeComponent();
        }
        public void SetViewModel(GuaranteedSavingsReportParameterBlockViewModel viewModel)
        {
            // Passing the same instance again does nothing, so no duplicate bindings are added.
            if (MelremexViewModel != viewModel)
            {
                MelremexViewModel = viewModel;

                this.txe_ReportTitle.ResetBindings();
                // Property names are matched as strings, so renaming a view model property breaks
                // binding only at run time.
                this.txe_ReportTitle.DataBindings.Add("Text", this.MelremexViewModel, "ReportTitle");

                this.chk_IncludeTarget.ResetBindings();
                this.chk_IncludeTarget.DataBindings.Add("Checked", this.MelremexViewModel, "IncludeTarget");

                this.chk_IncludeGuaranteedSavings.ResetBindings();
                this.chk_IncludeGuaranteedSavings.DataBindings.Add("Checked", this.MelremexViewModel, "IncludeGuaranteedSavings");

                this.chk_IncludeActualSavings.ResetBindings();
                this.chk_IncludeActualSavings.DataBindings.Add("Checked", this.MelremexViewModel, "IncludeActualSavings");

                this.chk_IncludeOverUnder.ResetBindings();
                this.chk_IncludeOverUnder.DataBindings.Add("Checked", this.MelremexViewModel, "IncludeOverUnder");
            }
        }

    }
}
