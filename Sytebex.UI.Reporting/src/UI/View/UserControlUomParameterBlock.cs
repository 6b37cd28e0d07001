/*
 * Shows one label that describes the report's unit of measure. The text is built from selections
 * held by the scenario, cost-or-usage and variable view models, together with symbols from
 * ProjectSettings. SetViewModel stores the references, and RefreshUOM composes the text from them.
 * RefreshUOM must therefore run after SetViewModel, and nothing here calls it when a selection
 * changes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils.Paint;
using Sytebex.UI.Reporting.UI.ViewModel;
using Sytebex.Data.Model;

namespace Sytebex.UI.Reporting.UI.View
{
  public partial class UserControlUomParameterBlock : UserControlReportParameters
  {
        #region Private Fields

    /// <summary>
    /// These view models are read only by RefreshUOM.
    /// </summary>
    private VariableParameterBlockViewModel _variableViewModel;
    private CostUsageParameterBlockViewModel _costUsageViewModel;
    private ScenarioParameterBlockViewModel _scenarioViewModel;

        #endregion

    /// <summary>
    /// Supplies the currency, energy unit and area unit symbols used in the label.
    /// </summary>
    public ProjectSettings projectSettings;
    public UserControlUomParameterBlock()
    {
      InitializeComponent();
    }

        #region Public Methods

    /// <summary>
    /// Each stored reference ends up equal to its argument, including null. projectSettings is
    /// overwritten on every call.
    /// </summary>
    public void SetViewModel(CostUsageParameterBlockViewModel CostUsageViewModel, VariableParameterBlockViewModel VariableViewModel, ScenarioParameterBlockViewModel ScenarioViewModel, ProjectSettings projectSettings)
    {
      if (_costUsageViewModel != CostUsageViewModel)
      {
        _costUsageViewModel = CostUsageViewModel;
      }

      if (_variableViewModel != VariableViewModel)
      {
        _variableViewModel = VariableViewModel;
      }

      if (_scenarioViewModel != ScenarioViewModel)
      {
        _scenarioViewModel = ScenarioViewModel;
      }
      this.projectSettings = projectSettings;
    }

    public void RefreshUOM()
    {
      // SelectedIndex must be a valid position in SourceList, or the lookup throws.
      ReportScenarioType scenario = _scenarioViewModel.SourceList[_scenarioViewModel.SelectedIndex];
      // Option index 0 selects the currency symbol, and any other index selects the energy
      // consumption unit symbol.
      string costOrUsage = _costUsageViewModel.CostOrUsageOptionIndex == 0 ? projectSettings.CurrencySymbol : projectSettings.EnergyConsumptionUnit.Symbol;

      // Special case for BTU
      if(costOrUsage.ToLower() == "btu")
      {
        // The comparison lowercases first, so "BTU" and "Btu" are also replaced.
        costOrUsage = "kBtu";
      }

      // This is looked up the same way as the scenario, so the same index rule applies.
      ReportVariableOption variable = _variableViewModel.SourceList[_variableViewModel.SelectedIndex];
      string relation;
      // SquareUnits adds a per-area suffix and NumberOfDays adds per-days. Other variables add no suffix, which
      // leaves a trailing space in the label.
      switch (variable)
      {
        case ReportVariableOption.SquareUnits:
          relation = "/ " + projectSettings.AreaUnit.Symbol;
          break;
        case ReportVariableOption.NumberOfDays:
          relation = "/ #Days";
          break;
        default:
          relation = "";
          break;
      }

      // For example, a scenario, the "$" symbol and the NumberOfDays variable give "<scenario> $ / #Days".
      string str = string.Format("{0} {1} {2}", scenario, costOrUsage, relation);
      labelUOM.Text = str;
    }

        #endregion
  }
}
