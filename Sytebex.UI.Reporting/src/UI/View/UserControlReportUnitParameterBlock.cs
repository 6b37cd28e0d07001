/*
 * Shows report parameters for a unit block: a utility choice, a cost-or-quantity choice with its
 * option list, a TOU period and a sum-common-units checkbox, and it grows or shrinks its own
 * height as these rows appear or hide. SetViewModel assigns the view model, fills the editors from
 * it and binds the TOU lookup and the checkbox to it, then calls EnableDisableStuff.
 * EnableDisableStuff decides what is enabled and visible, writes fallback values back into the
 * view model, and sets the height. Each selection handler pushes the new choice into the view
 * model, then reruns AdjustTouPeriodControl and/or EnableDisableStuff. A separate height is
 * remembered for each of four display states: the constructor seeds them, SizeChanged overwrites
 * the one for the current state, and EnableDisableStuff restores it.
 */
namespace Sytebex.UI.Reporting.UI.View
{
  using System;
  using System.Windows.Forms;
  using DevExpress.XtraEditors.Controls;
  using Sytebex.Data.Model;
  using Sytebex.UI.Infrastructure.Resources;
  using Sytebex.UI.Reporting.Infrastructure;
  using Sytebex.UI.Reporting.UI.ViewModel;

  /// <summary>
  /// Provides a user control to select whether a unit parameter should be used during report execution.
  /// Unlike others, this control cannot be generalized, but supports a variety of special cases and includes a resizing handle.
  /// </summary>
  public class UserControlReportUnitParameterBlock : UserControlReportParameters
  {
    /// <summary>
    /// View-model for access to logic.
    /// </summary>
    public ReportUnitParameterBlockViewModel ReportUnitViewModel;

    /// <summary>
    /// Set in EnableDisableStuff and read by CalcMinimumHeight, EnableDisableStuff and the
    /// SizeChanged handler to decide which display state is active.
    /// </summary>
    private bool isTouPeriodVisible = true;
    private bool isSumCommonUnitsVisible = true;
    /// <summary>
    /// One remembered height per display state: 1 is the utility row only, 2 adds the cost/quantity
    /// row, 3 adds either the TOU row or the checkbox row, and 4 adds both.
    /// </summary>
    private int manualHeight1;
    private int manualHeight2;
    private int manualHeight3;
    private int manualHeight4;

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.RadioGroup radioGroupCostUsage;
    private DevExpress.XtraEditors.ComboBoxEdit cb_QuantityUnits;
    private DevExpress.XtraEditors.ComboBoxEdit cb_Cost;
    private DevExpress.XtraEditors.ComboBoxEdit cb_UtilityType;
    private DevExpress.XtraEditors.LabelControl lbl_UtilityType;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.PictureBox pictureBox1;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.LookUpEdit lookupTouPeriod;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel4;
    private DevExpress.XtraEditors.CheckEdit chkSumCommonUnits;

    /// <summary>
    /// Initializes a new instance of the <see cref="UserControlReportUnitParameterBlock"/> class.
    /// </summary>
    public UserControlReportUnitParameterBlock()
    {
      // Must run first, because the height sums below read the panel, picture box and padding
      // sizes that it applies from resources.
      this.InitializeComponent();

      // Hook up the resize grip functionality.
      ControlResizer.Init(this.pictureBox1, this, ControlResizer.Direction.Vertical, Cursors.SizeNS);

      // Calculate the height of this control when the controls are in all four possible different displayed states, and remember that.
      this.manualHeight1 = Math.Max(this.panel2.Top + this.pictureBox1.Height + this.Padding.Top + this.Padding.Bottom, Utils.AlignToDisplayScalingFactor(68));
      // Each state adds its panel's height to the previous one, never less than a scaled floor.
      // For example, if the base sum is 60 and the floor helper returns 68, state 1 is 68; a
      // 40-pixel panel2 against a floor of 51 gives 119; floors of 26 then give 145 and 171.
      this.manualHeight2 = this.manualHeight1 + Math.Max(this.panel2.Height, Utils.AlignToDisplayScalingFactor(51));
      this.manualHeight3 = this.manualHeight2 + Math.Max(this.panel3.Height, Utils.AlignToDisplayScalingFactor(26));
      this.manualHeight4 = this.manualHeight3 + Math.Max(this.panel4.Height, Utils.AlignToDisplayScalingFactor(26));

      // Prepare the lookup control for tou periods.
      this.lookupTouPeriod.Properties.Columns.Add(new LookUpColumnInfo("Name"));
      this.lookupTouPeriod.Properties.DisplayMember = "Name";
      this.lookupTouPeriod.Properties.ValueMember = "Value";
      this.lookupTouPeriod.Properties.ShowHeader = false;
      this.lookupTouPeriod.Properties.ShowFooter = false;
      this.lookupTouPeriod.Properties.PopupFormMinSize = new System.Drawing.Size(10, 0); // Horizontal size doesn't matter, since it will use the size of its parent control automatically.
    }

    /// <summary>
    /// Calculates the minimum height this control should have currently.
    /// </summary>
    /// <returns>Returns the calculated height.</returns>
    private int CalcMinimumHeight()
    {
      // The base height covers the top panel, the resize handle and the padding.
      var calculatedHeight = Math.Max(this.panel2.Top + this.pictureBox1.Height + this.Padding.Top + this.Padding.Bottom, Utils.AlignToDisplayScalingFactor(68));
      // Mirrors the constructor's sums but adds only the rows now shown; panel2 counts when cost
      // or quantity is enabled, the same test that sets panel2.Visible. The result becomes the
      // MinimumSize height, which ControlResizer also uses as its lower bound while dragging.
      if (this.ReportUnitViewModel.IsCostCyriRelontrolEnabled || this.ReportUnitViewModel.IsQuantityControlEnabled)
      {
        calculatedHeight += Math.Max(this.panel2.Height, Utils.AlignToDisplayScalingFactor(51));
      }

      // The flags must already be updated; EnableDisableStuff sets them before calling this.
      if (this.isTouPeriodVisible)
      {
        calculatedHeight += Math.Max(this.panel3.Height, Utils.AlignToDisplayScalingFactor(26));
      }

      if (this.isSumCommonUnitsVisible)
      {
        calculatedHeight += Math.Max(this.panel4.Height, Utils.AlignToDisplayScalingFactor(26));
      }

      return calculatedHeight;
    }

    /// <summary>
    /// Pre-populates the control with data.
    /// </summary>
    /// <param name="viewModel">The view model to connect this control with.</param>
    public void SetViewModel(ReportUnitParameterBlockViewModel viewModel)
    {
      // Passing the same view model again does nothing, so editors are filled and bindings added
      // only when the instance changes.
      if (this.ReportUnitViewModel != viewModel)
      {
        // Assigned before any editor is filled because setting SelectedIndex below raises the
        // change handlers, and they read ReportUnitViewModel.
        this.ReportUnitViewModel = viewModel;

        // Fill combobox with utility types.
        this.cb_UtilityType.Properties.Items.Clear();
        foreach (var utility in viewModel.ProjectUtilities)
        {
          // The item's Id carries the utility key, which cb_UtilityType_SelectedIndexChanged
          // writes back to SelectedUtilityId. If several entries match the selected id, the last
          // one stays selected.
          var comboBoxItem = new MxComboBoxItem() { Caption = utility.Value, Id = utility.Key };
          var index = this.cb_UtilityType.Properties.Items.Add(comboBoxItem);
          if (viewModel.SelectedUtilityId == utility.Key)
          {
            this.cb_UtilityType.SelectedIndex = index;
          }
        }

        // Rescue.
        if (this.cb_UtilityType.SelectedIndex < 0 && this.cb_UtilityType.Properties.Items.Count > 0)
        {
          // When nothing matched, the first utility is chosen, which raises the handler and
          // overwrites SelectedUtilityId with that item's Id; an empty list leaves the index at
          // -1.
          this.cb_UtilityType.SelectedIndex = 0;
        }

        // Fill radio group for cost vs. usage.
        this.radioGroupCostUsage.ResetBindings();
        // Replaces the two designer items with one item per ReportUnitType, captioned by the
        // resource named "ReportUnitReportParameterOption_" plus the value's ToString text.
        this.radioGroupCostUsage.Properties.Items.Clear();
        foreach (ReportUnitType type in viewModel.ReportUnitTypeList)
        {
          var temp = type;
          this.radioGroupCostUsage.Properties.Items.Add(new RadioGroupItem(temp,
            Strings.ResourceManager.GetString("ReportUnitReportParameterOption_" + temp)));
        }

        // Finally set up and enable the data binding.
        this.radioGroupCostUsage.DataBindings.Clear();
        // The binding is by position, so list order matters: EnableDisableStuff and
        // AdjustTouPeriodControl treat index 0 as cost and index 1 as quantity.
        this.radioGroupCostUsage.DataBindings.Add("SelectedIndex", viewModel, "SelectedReportUnitTypeIndex");

        // Detect cost column config to fill combo box.
        this.cb_Cost.Properties.Items.Clear();
        foreach (var cost in viewModel.CostItems)
        {
          // Tag holds the cost key, which cb_Cost_SelectedIndexChanged unboxes as
          // ReportCostOption, so keys must be of that type for the cast to succeed.
          var comboBoxItem = new MxComboBoxItem() { Caption = cost.Value, Tag = cost.Key };
          var index = this.cb_Cost.Properties.Items.Add(comboBoxItem);
          if (viewModel.SelectedCostOption == cost.Key)
          {
            this.cb_Cost.SelectedIndex = index;
          }
        }

        // Rescue.
        if (this.cb_Cost.SelectedIndex == -1 && this.cb_Cost.Properties.Items.Count > 0)
        {
          this.cb_Cost.SelectedIndex = 0;
        }

        // Disable the radio group if either of the two options is missing.
        this.radioGroupCostUsage.Enabled = this.ReportUnitViewModel.IsCostCyriRelontrolEnabled && this.ReportUnitViewModel.IsQuantityControlEnabled;

        // Now that we have settled which panels are visible, choose a sensible default combination if necessary.
        if (this.ReportUnitViewModel.IsCostCyriRelontrolEnabled && !this.ReportUnitViewModel.IsQuantityControlEnabled)
        {
          // With only one option available, the disabled radio group is forced onto it: index 0
          // for cost here, index 1 for quantity below. If neither is available, the bound
          // selection is left alone.
          this.radioGroupCostUsage.SelectedIndex = 0;
        }

        if (!this.ReportUnitViewModel.IsCostCyriRelontrolEnabled && this.ReportUnitViewModel.IsQuantityControlEnabled)
        {
          this.radioGroupCostUsage.SelectedIndex = 1;
        }

        // Special case utility combo box.
        this.cb_UtilityType.Enabled = this.ReportUnitViewModel.IsUtilityCyriRelontrolEnabled;

        // Prepare tou period.
        this.lookupTouPeriod.DataBindings.Clear();
        this.lookupTouPeriod.Properties.DataSource = viewModel.TouPeriodList;
        // One drop-down row per period, so the whole list shows without scrolling.
        this.lookupTouPeriod.Properties.DropDownRows = viewModel.TouPeriodList.Count;
        // OnPropertyChanged pushes each edit straight into SelectedTouPeriod; ReadValue then pulls
        // the view model's current period into the lookup at once.
        this.lookupTouPeriod.DataBindings.Add("EditValue", viewModel, "SelectedTouPeriod", false, DataSourceUpdateMode.OnPropertyChanged);
        this.lookupTouPeriod.DataBindings[0].ReadValue();

        // Set up the control for summing up common units.
        this.chkSumCommonUnits.DataBindings.Clear();
        this.chkSumCommonUnits.DataBindings.Add("Checked", viewModel, "SumCommonUnits");
        // Enabled is both bound here and set directly in EnableDisableStuff and
        // cb_QuantityUnits_SelectedIndexChanged, all from the same view-model flag.
        this.chkSumCommonUnits.DataBindings.Add("Enabled", viewModel, "IsSumCommonUnitsControlEnabled", false, DataSourceUpdateMode.OnPropertyChanged);

        // Set up other controls.
        this.EnableDisableStuff();

        // Apply the mouse wheel setting to the controls.
        this.MouseWheelScrollsChanged();
      }
    }

    /// <summary>
    /// Handles changes of this user setting.
    /// </summary>
    protected override void MouseWheelScrollsChanged()
    {
      // Applies the user's mouse-wheel setting to all five selection editors; the checkbox is not
      // included.
      base.MouseWheelScrollsChanged();
      this.radioGroupCostUsage.Properties.AllowMouseWheel = this.MouseWheelScrollsRadiosAndDropdowns;
      this.cb_UtilityType.Properties.AllowMouseWheel = this.MouseWheelScrollsRadiosAndDropdowns;
      this.cb_Cost.Properties.AllowMouseWheel = this.MouseWheelScrollsRadiosAndDropdowns;
      this.cb_QuantityUnits.Properties.AllowMouseWheel = this.MouseWheelScrollsRadiosAndDropdowns;
      this.lookupTouPeriod.Properties.AllowMouseWheel = this.MouseWheelScrollsRadiosAndDropdowns;
    }

    /// <summary>
    /// Cost options are enabled only in cost mode (index 0) when cost is available. Quantity units
    /// are enabled only in quantity mode (index 1) when quantity is available and the utility combo
    /// is enabled or not on its first item; for example, a disabled utility combo left on item 0
    /// keeps units disabled.
    /// </summary>
    private void EnableDisableStuff()
    {
      this.cb_Cost.Enabled = this.ReportUnitViewModel.IsCostCyriRelontrolEnabled && this.radioGroupCostUsage.SelectedIndex == 0;
      this.cb_QuantityUnits.Enabled = this.ReportUnitViewModel.IsQuantityControlEnabled && this.radioGroupCostUsage.SelectedIndex == 1 && (this.cb_UtilityType.SelectedIndex != 0 || this.cb_UtilityType.Enabled);
      // The TOU row shows only if the view model allows it, there are at least two periods to
      // choose between, and cost or quantity is enabled.
      this.isTouPeriodVisible = this.ReportUnitViewModel.IsTouPeriodControlVisible && this.ReportUnitViewModel.TouPeriodList.Count > 1 && (this.ReportUnitViewModel.IsCostCyriRelontrolEnabled || this.ReportUnitViewModel.IsQuantityControlEnabled);
      this.isSumCommonUnitsVisible = this.ReportUnitViewModel.IsSumCommonUnitsControlVisible;
      this.chkSumCommonUnits.Enabled = this.ReportUnitViewModel.IsSumCommonUnitsControlEnabled;

      // Re-set to a default value, if the combo cannot be chosen.
      if (!this.cb_Cost.Enabled)
      {
        // Setting the index can raise cb_Cost_SelectedIndexChanged, which writes the option back
        // and re-evaluates the TOU lookup.
        this.cb_Cost.SelectedIndex = 0;
      }

      if (!this.cb_QuantityUnits.Enabled)
      {
        this.cb_QuantityUnits.SelectedIndex = 0;
      }

      if (!this.isTouPeriodVisible || !this.lookupTouPeriod.Enabled)
      {
        // A hidden or disabled TOU choice always falls back to SumMax in the view model.
        this.ReportUnitViewModel.SelectedTouPeriod = TouPeriod.SumMax;
      }

      if (!this.isSumCommonUnitsVisible || !this.chkSumCommonUnits.Enabled)
      {
        this.ReportUnitViewModel.SumCommonUnits = false;
      }

      // The flow layout panel skips invisible panels, so the rows below move up as rows hide.
      this.panel4.Visible = this.isSumCommonUnitsVisible;
      this.panel3.Visible = this.isTouPeriodVisible;
      this.panel2.Visible = this.ReportUnitViewModel.IsCostCyriRelontrolEnabled || this.ReportUnitViewModel.IsQuantityControlEnabled;

      // Adjust the minimum size.
      this.MinimumSize = new System.Drawing.Size(this.Width, this.CalcMinimumHeight());

      // #558: Reset size to a default.
      if (this.isTouPeriodVisible && this.isSumCommonUnitsVisible)
      {
        // Restores the remembered height for the new state, checked from most rows to fewest.
        // Setting Height raises SizeChanged, which stores the same value back into the same slot
        // because the flags are already updated. A stored height below the new MinimumSize is
        // raised to it.
        this.Height = this.manualHeight4;
      }
      else if (this.isTouPeriodVisible || this.isSumCommonUnitsVisible)
      {
        this.Height = this.manualHeight3;
      }
      else if (this.ReportUnitViewModel.IsCostCyriRelontrolEnabled || this.ReportUnitViewModel.IsQuantityControlEnabled)
      {
        this.Height = this.manualHeight2;
      }
      else
      {
        this.Height = this.manualHeight1;
      }
    }

    /// <summary>
    /// In cost mode the TOU lookup is enabled only for the Consumption and Demand options; in
    /// quantity mode it is always enabled. When it is disabled, the view model is reset to SumMax
    /// before the lookup shows the view model's value.
    /// </summary>
    private void AdjustTouPeriodControl()
    {
                if (this.radioGroupCostUsage.SelectedIndex == 0)
                {
                    var touEnabled = this.ReportUnitViewModel.SelectedCostOption == ReportCostOption.Consumption ||
                                     this.ReportUnitViewModel.SelectedCostOption == ReportCostOption.Demand;
                    this.lookupTouPeriod.Enabled = touEnabled;
                }
                else
                {
                    // No sensible interpretation, so no reason for restriction.
                    this.lookupTouPeriod.Enabled = true;
                }
      if (!this.lookupTouPeriod.Enabled)
      {
        this.ReportUnitViewModel.SelectedTouPeriod = TouPeriod.SumMax;
      }

      this.lookupTouPeriod.EditValue = this.ReportUnitViewModel.SelectedTouPeriod;
    }

    /// <summary>
    /// The order matters: AdjustTouPeriodControl reads the new radio index, and EnableDisableStuff
    /// then reads lookupTouPeriod.Enabled to decide whether to reset the period.
    /// </summary>
    private void radioGroupCostUsage_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.ReportUnitViewModel.SelectedReportUnitTypeIndex = this.radioGroupCostUsage.SelectedIndex;
      this.AdjustTouPeriodControl();
      this.EnableDisableStuff();
    }

    private void cb_UtilityType_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Safeguards for weird values and rescue.
      this.ReportUnitViewModel.SelectedUtilityId = this.cb_UtilityType.SelectedItem == null ? -1 : (this.cb_UtilityType.SelectedItem as MxComboBoxItem).Id;
            // Quantity units depend on the utility, so the list is rebuilt. Each item shows the
            // key and keeps the (TouType, Unit) tuple in Tag, which
            // cb_QuantityUnits_SelectedIndexChanged unpacks.
            var units = this.ReportUnitViewModel.GetCurrentQuantityUnits();
      this.cb_QuantityUnits.Properties.Items.Clear();
      foreach (var unit in units)
      {
        var comboBoxItem = new MxComboBoxItem() { Caption = unit.Key, Tag = unit.Value };
        var index = this.cb_QuantityUnits.Properties.Items.Add(comboBoxItem);
        // The previous choice is reselected only when both its TouType and its unit Id match; a
        // null unit in the list never matches.
        if (this.ReportUnitViewModel.QuantityUnit != null &&
            unit.Value.Item1 == this.ReportUnitViewModel.QuantityTouType &&
            unit.Value.Item2 != null &&
            unit.Value.Item2.Id == this.ReportUnitViewModel.QuantityUnit.Id)
        {
          this.cb_QuantityUnits.SelectedIndex = index;
        }
      }

      // Rescue.
      if (this.cb_QuantityUnits.SelectedIndex < 0 && this.cb_QuantityUnits.Properties.Items.Count > 0)
      {
        this.cb_QuantityUnits.SelectedIndex = 0;
      }

      // Rerun because whether quantity units are enabled depends on the utility selection.
      this.EnableDisableStuff();
    }

    private void cb_Cost_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // A null selection maps to the ReportCostOption with value 0. Only the TOU lookup is
      // re-evaluated here; visibility and height are not recomputed.
      this.ReportUnitViewModel.SelectedCostOption = this.cb_Cost.SelectedItem == null ? 0 : (ReportCostOption)(this.cb_Cost.SelectedItem as MxComboBoxItem).Tag;
      this.AdjustTouPeriodControl();
    }

    private void cb_QuantityUnits_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // With nothing selected, the view model gets Consumption and no unit.
      if (this.cb_QuantityUnits.SelectedItem == null)
      {
        this.ReportUnitViewModel.SetSelectedQuantityUnit(TouType.Consumption, null);
      }
      else
      {
        var data = (this.cb_QuantityUnits.SelectedItem as MxComboBoxItem).Tag as System.Tuple<TouType, Unit>;
        this.ReportUnitViewModel.SetSelectedQuantityUnit(data.Item1, data.Item2);
      }

      // Whether summing is allowed is read again from the view model after the unit changes.
      this.chkSumCommonUnits.Enabled = this.ReportUnitViewModel.IsSumCommonUnitsControlEnabled;
    }

    /// <summary>
    /// Called after each resize, but before the UI is finished.
    /// This is important to memorize the user's size preferences, in order to have
    /// the right manual height not counting panels that are currentyl invisible.
    /// The minimum size is always recalculated, so it will be smaller if less
    /// panels are visible now.
    /// </summary>
    private void UserControlReportUnitParameterBlock_SizeChanged(object sender, System.EventArgs e)
    {
      // Keeps the user's height per state. For example, dragging to 200 with both extra rows shown
      // stores 200 in manualHeight4; hiding the checkbox row restores manualHeight3, and showing
      // it again restores 200. While ControlResizer drags, this runs on each mouse move.
      if (this.isTouPeriodVisible && this.isSumCommonUnitsVisible)
      {
        this.manualHeight4 = this.Height;
      }
      else if (this.isTouPeriodVisible || this.isSumCommonUnitsVisible)
      {
        this.manualHeight3 = this.Height;
      }
      else if (this.ReportUnitViewModel.IsCostCyriRelontrolEnabled || this.ReportUnitViewModel.IsQuantityControlEnabled)
      {
        this.manualHeight2 = this.Height;
      }
      else
      {
        this.manualHeight1 = this.Height;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Disposes the designer's component container only on an explicit dispose, before the base
      // class releases the child controls.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlReportUnitParameterBlock));
      this.radioGroupCostUsage = new DevExpress.XtraEditors.RadioGroup();
      this.cb_QuantityUnits = new DevExpress.XtraEditors.ComboBoxEdit();
      this.cb_Cost = new DevExpress.XtraEditors.ComboBoxEdit();
      this.cb_UtilityType = new DevExpress.XtraEditors.ComboBoxEdit();
      this.lbl_UtilityType = new DevExpress.XtraEditors.LabelControl();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.lookupTouPeriod = new DevExpress.XtraEditors.LookUpEdit();
      this.panel4 = new System.Windows.Forms.Panel();
      this.chkSumCommonUnits = new DevExpress.XtraEditors.CheckEdit();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupCostUsage.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_QuantityUnits.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_Cost.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_UtilityType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lookupTouPeriod.Properties)).BeginInit();
      this.panel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkSumCommonUnits.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();

      // radioGroupCostUsage
      resources.ApplyResources(this.radioGroupCostUsage, "radioGroupCostUsage");
      this.radioGroupCostUsage.Name = "radioGroupCostUsage";
      this.radioGroupCostUsage.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroupCostUsage.Properties.Appearance.BackColor");
      this.radioGroupCostUsage.Properties.Appearance.Options.UseBackColor = true;
      this.radioGroupCostUsage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.radioGroupCostUsage.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[]
      {
        new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupCostUsage.Properties.Items"), resources.GetString("radioGroupCostUsage.Properties.Items1")),
        new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupCostUsage.Properties.Items2"), resources.GetString("radioGroupCostUsage.Properties.Items3"))
      });
      this.radioGroupCostUsage.SelectedIndexChanged += new System.EventHandler(this.radioGroupCostUsage_SelectedIndexChanged);

      // cb_QuantityUnits
      resources.ApplyResources(this.cb_QuantityUnits, "cb_QuantityUnits");
      this.cb_QuantityUnits.Name = "cb_QuantityUnits";
      this.cb_QuantityUnits.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.cb_QuantityUnits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
      {
        new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cb_QuantityUnits.Properties.Buttons"))
      });
      this.cb_QuantityUnits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.cb_QuantityUnits.SelectedIndexChanged += new System.EventHandler(this.cb_QuantityUnits_SelectedIndexChanged);

      // cb_Cost
      resources.ApplyResources(this.cb_Cost, "cb_Cost");
      this.cb_Cost.Name = "cb_Cost";
      this.cb_Cost.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.cb_Cost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
      {
        new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cb_Cost.Properties.Buttons"))
      });
      this.cb_Cost.Properties.DropDownRows = 12;
      this.cb_Cost.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.cb_Cost.SelectedIndexChanged += new System.EventHandler(this.cb_Cost_SelectedIndexChanged);

      // cb_UtilityType
      resources.ApplyResources(this.cb_UtilityType, "cb_UtilityType");
      this.cb_UtilityType.Name = "cb_UtilityType";
      this.cb_UtilityType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.cb_UtilityType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
      {
        new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cb_UtilityType.Properties.Buttons"))
      });
      this.cb_UtilityType.Properties.DropDownRows = 12;
      this.cb_UtilityType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.cb_UtilityType.SelectedIndexChanged += new System.EventHandler(this.cb_UtilityType_SelectedIndexChanged);

      // lbl_UtilityType
      resources.ApplyResources(this.lbl_UtilityType, "lbl_UtilityType");
      this.lbl_UtilityType.Name = "lbl_UtilityType";

      // groupControl1
      this.groupControl1.Controls.Add(this.flowLayoutPanel1);
      this.groupControl1.Controls.Add(this.pictureBox1);
      resources.ApplyResources(this.groupControl1, "groupControl1");
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.UseDisabledStatePainter = false;

      // flowLayoutPanel1
      this.flowLayoutPanel1.Controls.Add(this.panel1);
      this.flowLayoutPanel1.Controls.Add(this.panel2);
      this.flowLayoutPanel1.Controls.Add(this.panel3);
      this.flowLayoutPanel1.Controls.Add(this.panel4);
      resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";

      // panel1
      this.panel1.Controls.Add(this.cb_UtilityType);
      this.panel1.Controls.Add(this.lbl_UtilityType);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";

      // panel2
      this.panel2.BackColor = System.Drawing.Color.Transparent;
      this.panel2.Controls.Add(this.radioGroupCostUsage);
      this.panel2.Controls.Add(this.cb_QuantityUnits);
      this.panel2.Controls.Add(this.cb_Cost);
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";

      // panel3
      this.panel3.BackColor = System.Drawing.Color.Transparent;
      this.panel3.Controls.Add(this.labelControl1);
      this.panel3.Controls.Add(this.lookupTouPeriod);
      resources.ApplyResources(this.panel3, "panel3");
      this.panel3.Name = "panel3";

      // labelControl1
      resources.ApplyResources(this.labelControl1, "labelControl1");
      this.labelControl1.Name = "labelControl1";

      // lookupTouPeriod
      resources.ApplyResources(this.lookupTouPeriod, "lookupTouPeriod");
      this.lookupTouPeriod.Name = "lookupTouPeriod";
      this.lookupTouPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
      {
        new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookupTouPeriod.Properties.Buttons"))
      });

      // panel4
      this.panel4.BackColor = System.Drawing.Color.Transparent;
      this.panel4.Controls.Add(this.chkSumCommonUnits);
      resources.ApplyResources(this.panel4, "panel4");
      this.panel4.Name = "panel4";

      // chkSumCommonUnits
      resources.ApplyResources(this.chkSumCommonUnits, "chkSumCommonUnits");
      this.chkSumCommonUnits.Name = "chkSumCommonUnits";
      this.chkSumCommonUnits.Properties.Caption = resources.GetString("chkSumCommonUnits.Properties.Caption");

      // pictureBox1
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;

      // UserControlReportUnitParameterBlock
      this.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("UserControlReportUnitParameterBlock.Appearance.BackColor");
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupControl1);
      this.Name = "UserControlReportUnitParameterBlock";
      this.SizeChanged += new System.EventHandler(this.UserControlReportUnitParameterBlock_SizeChanged);
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupCostUsage.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_QuantityUnits.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_Cost.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cb_UtilityType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      this.flowLayoutPanel1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lookupTouPeriod.Properties)).EndInit();
      this.panel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkSumCommonUnits.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
