/*
 * Binds five report option check boxes to a TimeAcrossItemsReportParameterBlockViewModel and keeps
 * the one-graph-per-year box consistent with the don't-display-graphs box. SetViewModel wires the
 * bindings and hands this control to the view model. RefreshControls copies two values and their
 * enabled flags back into the boxes. The check-changed handler reads the view model, so
 * SetViewModel must come before that box is toggled.
 */
using Sytebex.UI.Reporting.UI.ViewModel;
using System;
using System.Windows.Forms;

namespace Sytebex.UI.Reporting.UI.View
{
    public partial class UserControlTimeAcrossItemsReportParameterBlock : UserControlReportParameters
    {
        public TimeAcrossItemsReportParameterBlockViewModel ViewModel;

        public UserControlTimeAcrossItemsReportParameterBlock()
        {
            InitializeComponent();
        }

        public void SetViewModel(TimeAcrossItemsReportParameterBlockViewModel viewModel)
        {
            if (this.ViewModel != viewModel)
            {
                // This is assigned before the bindings below because adding the DontDisplayGraphs
                // binding can set Checked and run the handler, which reads this.ViewModel.
                this.ViewModel = viewModel;
                this.ViewModel.parent = this;

                this._oneGraphPerYear.ResetBindings();
                this._oneGraphPerYear.DataBindings.Add("Checked", this.ViewModel, "OneGraphPerYear");
              
                this._pageBreakForEachNewYear.ResetBindings();
                this._pageBreakForEachNewYear.DataBindings.Add("Checked", this.ViewModel, "PageBreakForEachNewYear");

                this._dontDisplayGraphs.ResetBindings();
                this._dontDisplayGraphs.DataBindings.Add("Checked", this.ViewModel, "DontDisplayGraphs");

                this._markHighAndLowValues.ResetBindings();
                this._markHighAndLowValues.DataBindings.Add("Checked", this.ViewModel, "MarkHighAndLowValues");

                this._addTotals.ResetBindings();
                this._addTotals.DataBindings.Add("Checked", this.ViewModel, "AddTotals");
            }
        }

        public void RefreshControls()
        {
            this._oneGraphPerYear.Checked = this.ViewModel.OneGraphPerYear;
            this._oneGraphPerYear.Enabled = this.ViewModel.OneGraphPerYear_Enabled;

            this._addTotals.Checked = this.ViewModel.AddTotals;
            this._addTotals.Enabled = this.ViewModel.AddTotals_Enabled;
        }

        private void _dontDisplayGraphs_CheckedChanged(object sender, EventArgs e)
        {
            // Turning graphs off clears one graph per year in both the view model and the box, and
            // locks the box. Turning graphs back on restores only the enabled state, so the box
            // stays unchecked.
            if (this._dontDisplayGraphs.Checked == true)
            {
                this.ViewModel.OneGraphPerYear = false;
                this._oneGraphPerYear.Checked = false;
                this._oneGraphPerYear.Enabled = false;
            }
            else
            {
                this._oneGraphPerYear.Enabled = this.ViewModel.OneGraphPerYear_Enabled;
            }
        }
    }
}
