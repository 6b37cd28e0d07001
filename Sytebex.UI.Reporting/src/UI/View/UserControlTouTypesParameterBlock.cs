/*
 * Binds two check boxes to a TouTypeOptionsParameterBlockViewModel and keeps at least one of
 * consumption or demand selected. Clearing one while the other is off turns the other back on.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils.Paint;
using Sytebex.UI.Reporting.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View {
  public partial class UserControlTouTypesParameterBlock : UserControlReportParameters {

    public TouTypeOptionsParameterBlockViewModel ViewModel;

    public UserControlTouTypesParameterBlock() {
      InitializeComponent();
    }

    /// <summary>
    /// The bindings are added only when a new view model instance arrives.
    /// </summary>
    public void SetViewModel(TouTypeOptionsParameterBlockViewModel viewModel) {
      if (this.ViewModel != viewModel) {
        this.ViewModel = viewModel;

        _useConsumption.ResetBindings();
        _useConsumption.DataBindings.Add("Checked", this.ViewModel, "UseConsumption");

        _useDemand.ResetBindings();
        _useDemand.DataBindings.Add("Checked", this.ViewModel, "UseDemand");
      }
    }

    /// <summary>
    /// Reads ViewModel, so SetViewModel must have run before the user can toggle a box. It sets
    /// both the view model and the box so they agree at once.
    /// </summary>
    private void _useConsumption_CheckedChanged(object sender, EventArgs e) {
      if (!_useConsumption.Checked && !ViewModel.UseDemand) {
        ViewModel.UseDemand = true;
        _useDemand.Checked = true;
      }
    }

    private void _useDemand_CheckedChanged(object sender, EventArgs e) {
      if (!_useDemand.Checked && !ViewModel.UseConsumption) {
        ViewModel.UseConsumption = true;
        _useConsumption.Checked = true;
      }
    }
  }
}
