/*
 * Builds a DevExpress parameter panel for a cost/usage report and binds it to a
 * CostUsageParameterBlockViewModel. SetViewModel fills the radio group, both combo boxes and the
 * TOU period lookup from the view model's lists and binds their selections. It then hides rows the
 * view model does not need and resizes the layout to fit. Later changes to the cost/usage radio or
 * the cost combo re-run AdjustTouPeriodControl, which can disable the TOU lookup and force SumMax.
 * Every handler reads CostUsageViewModel, so SetViewModel must run before user interaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.UI.ViewModel;
using Strings = Sytebex.UI.Infrastructure.Resources.Strings;

namespace Sytebex.UI.Reporting.UI.View
{
    public class UserControlCostUsageParameterBlock : UserControlReportParameters
    {
        /// <summary>
        /// Set only through SetViewModel. Handlers and EnableDisableStuff dereference it without a
        /// null check.
        /// </summary>
        public CostUsageParameterBlockViewModel CostUsageViewModel;
        private IContainer components;
        private RadioGroup radioGroupCostUsage;
        private ComboBoxEdit comboBoxUtilityUnit;
        private ComboBoxEdit comboBoxCost;
        private GroupControl groupControl1;
        private Panel panel2;
        private LabelControl labelControl1;
        private LookUpEdit lookupTouPeriod;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel1;
        private Panel panel3;
        private CheckEdit chkSumCommonUnits;
        private PictureBox pictureBox1;

        /// <summary>
        /// Cached by EnableDisableStuff and used there for the panel visibility and height sum.
        /// </summary>
        private bool isTouPeriodVisible = true;
        private bool isSumCommonUnitsVisible = true;

        public UserControlCostUsageParameterBlock()
        {
            InitializeComponent();

            // One "Name" column is used for display and "Value" is the bound key, so each
            // TouPeriodList item must expose both properties.
            lookupTouPeriod.Properties.Columns.Add(new LookUpColumnInfo("Name"));

            lookupTouPeriod.Properties.DisplayMember = "Name";
            lookupTouPeriod.Properties.ValueMember = "Value";
            lookupTouPeriod.Properties.ShowHeader = false;
            lookupTouPeriod.Properties.ShowFooter = false;
            // A tiny minimum size together with no header or footer lets the popup stay as narrow
            // as its single column.
            lookupTouPeriod.Properties.PopupFormMinSize = new Size(10, 0);
        }

        public void SetViewModel(CostUsageParameterBlockViewModel viewModel)
        {
            // This is a reference comparison, so passing the same instance again rebuilds nothing.
            // The field is assigned before the editors are cleared so that any events raised while
            // clearing see the new model.
            if (CostUsageViewModel != viewModel)
            {
                // Remove earlier bindings, view model has been changed.
                CostUsageViewModel = viewModel;

                radioGroupCostUsage.ResetBindings();
                radioGroupCostUsage.DataBindings.Clear();
                radioGroupCostUsage.Properties.Items.Clear();

                // Each radio item stores the BillValueType itself. Its caption comes from the
                // resource key "CostUsageReportParameterOption_" plus the value's ToString. A
                // missing resource yields a null caption.
                foreach (BillValueType type in viewModel.CostOrUsageOptionList)
                {
                    BillValueType value = type;
                    {
                        radioGroupCostUsage.Properties.Items.Add(new RadioGroupItem(
                        value,
                        Strings.ResourceManager.GetString("CostUsageReportParameterOption_" + value)));
                    }
                }
                // The binding is by position, so CostOrUsageOptionIndex must index
                // CostOrUsageOptionList in the order the items were added. AdjustTouPeriodControl
                // treats index 0 specially.
                radioGroupCostUsage.DataBindings.Add("SelectedIndex", viewModel, "CostOrUsageOptionIndex", false,
                    DataSourceUpdateMode.OnPropertyChanged);

                comboBoxUtilityUnit.ResetBindings();
                comboBoxUtilityUnit.DataBindings.Clear();
                comboBoxUtilityUnit.Properties.Items.Clear();

                // Only the dictionary values are shown. SelectedUtilityUnitItemIndex therefore
                // relies on the dictionary's enumeration order to map back to a key.
                foreach (string str in viewModel.UtilityUnitList.Values)
                {
                    comboBoxUtilityUnit.Properties.Items.Add(str);
                }

                comboBoxUtilityUnit.DataBindings.Add("SelectedIndex", viewModel, "SelectedUtilityUnitItemIndex", false,
                    DataSourceUpdateMode.OnPropertyChanged);
                comboBoxUtilityUnit.DataBindings.Add("Enabled", viewModel, "IsUtilityUnitControlEnabled", false,
                    DataSourceUpdateMode.OnPropertyChanged);

                comboBoxCost.ResetBindings();
                comboBoxCost.DataBindings.Clear();
                comboBoxCost.Properties.Items.Clear();
                foreach (string str in viewModel.CostItemList.Values)
                {
                    comboBoxCost.Properties.Items.Add(str);
                }

                comboBoxCost.DataBindings.Add("SelectedIndex", viewModel, "SelectedCostOptionItemIndex", false,
                    DataSourceUpdateMode.OnPropertyChanged);

                comboBoxCost.DataBindings.Add("Enabled", viewModel, "IsCostCyriRelontrolEnabled", false,
                    DataSourceUpdateMode.OnPropertyChanged);

                lookupTouPeriod.DataBindings.Clear();
                lookupTouPeriod.Properties.DataSource = viewModel.TouPeriodList;
                // One row per period, so the whole list shows without scrolling.
                lookupTouPeriod.Properties.DropDownRows = viewModel.TouPeriodList.Count;
                lookupTouPeriod.DataBindings.Add("EditValue", viewModel, "SelectedTouPeriod", false, DataSourceUpdateMode.OnPropertyChanged);
                // Pushes the current SelectedTouPeriod into the editor now instead of waiting for
                // a later binding refresh.
                lookupTouPeriod.DataBindings[0].ReadValue();

                chkSumCommonUnits.DataBindings.Clear();
                // This binding uses the default update mode (on validation), unlike the other
                // bindings, which update on each property change.
                chkSumCommonUnits.DataBindings.Add("Checked", viewModel, "SumCommonUnits");
                chkSumCommonUnits.DataBindings.Add("Enabled", viewModel, "IsSumCommonUnitsControlEnabled", false,
                    DataSourceUpdateMode.OnPropertyChanged);

                

                // Runs after the bindings exist, so values it forces on the view model can reach
                // the bound editors.
                EnableDisableStuff();
                MouseWheelScrollsChanged();
            }
        }


        /// <summary>
        /// Applies the inherited mouse-wheel setting to the three dropdown editors as well as to
        /// whatever the base class handles.
        /// </summary>
        protected override void MouseWheelScrollsChanged()
        {
            base.MouseWheelScrollsChanged();

            comboBoxCost.Properties.AllowMouseWheel = MouseWheelScrollsRadiosAndDropdowns;
            comboBoxUtilityUnit.Properties.AllowMouseWheel = MouseWheelScrollsRadiosAndDropdowns;
            lookupTouPeriod.Properties.AllowMouseWheel = MouseWheelScrollsRadiosAndDropdowns;
        }

        /// <summary>
        /// The TOU row appears only if the view model allows it and there are at least two periods.
        /// With a single period the row is hidden and SumMax is forced. A hidden or disabled
        /// checkbox forces SumCommonUnits to false.
        /// </summary>
        private void EnableDisableStuff()
        {
            isTouPeriodVisible = (CostUsageViewModel.IsTouPeriodControlVisible && CostUsageViewModel.TouPeriodList.Count > 1);
            isSumCommonUnitsVisible = CostUsageViewModel.IsSumCommonUnitsControlVisible;

            if (!isTouPeriodVisible || !lookupTouPeriod.Enabled)
            {
                CostUsageViewModel.SelectedTouPeriod = TouPeriod.SumMax;
            }

            if (!isSumCommonUnitsVisible || !chkSumCommonUnits.Enabled)
            {
                CostUsageViewModel.SumCommonUnits = false;
            }

            panel3.Visible = isSumCommonUnitsVisible;
            panel2.Visible = isTouPeriodVisible;

            // The flow panel's height is the sum of the visible rows. For example, panel1 60,
            // hidden panel2, panel3 25 and pictureBox1 10 give 95.
            int height = panel1.Height + (isTouPeriodVisible ? panel2.Height : 0) + (isSumCommonUnitsVisible ? panel3.Height : 0) + pictureBox1.Height;
            flowLayoutPanel1.Height = height;
        }

        private void AdjustTouPeriodControl()
        {
            // Radio index 0 is the first option from CostOrUsageOptionList.
            if (radioGroupCostUsage.SelectedIndex == 0)
            {
                Boolean enabled = CostUsageViewModel.SelectedUtilityCostOptionId >= 4; //Only Hedge Cost - first 4 TOU periods n/a
                lookupTouPeriod.Enabled = enabled;
            }
            else
            {
                lookupTouPeriod.Enabled = true;
            }

            // A disabled lookup must not carry a specific period, so it falls back to SumMax.
            // Assigning EditValue afterward refreshes the display even if the binding has not.
            if (!lookupTouPeriod.Enabled)
            {
                CostUsageViewModel.SelectedTouPeriod = TouPeriod.SumMax;
            }

            lookupTouPeriod.EditValue = CostUsageViewModel.SelectedTouPeriod;
        }

        private void radioGroupCostUsage_SelectedIndexChanged(object sender, EventArgs e)
        {
            AdjustTouPeriodControl();
        }

        


        private void comboBoxCost_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the index at once instead of waiting for the binding, so the view model holds
            // the new choice before the TOU lookup is re-evaluated.
            CostUsageViewModel.SelectedCostOptionItemIndex = comboBoxCost.SelectedIndex;
            AdjustTouPeriodControl();
        }

        // fixes issue that after view switch <Select one> is displayed as CustomDisplayText
        private void comboBoxCost_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // A disabled cost combo shows blank text instead of its current item.
            if (!comboBoxCost.Enabled)
            {
                e.DisplayText = string.Empty;
            }
        }

        private void groupControl1_SizeChanged(object sender, EventArgs e)
        {
            // The control's height follows the group box plus its own vertical padding. For
            // example, a 120 px group with 5 px top and bottom padding gives 130. The minimum size
            // keeps the current width.
            int height = (groupControl1.Height) + Padding.Top + Padding.Bottom;
            MinimumSize = new Size(Width, height);
            Height = height;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlCostUsageParameterBlock));
            this.radioGroupCostUsage = new DevExpress.XtraEditors.RadioGroup();
            this.comboBoxUtilityUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxCost = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lookupTouPeriod = new DevExpress.XtraEditors.LookUpEdit();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkSumCommonUnits = new DevExpress.XtraEditors.CheckEdit();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupCostUsage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUtilityUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookupTouPeriod.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSumCommonUnits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // radioGroupCostUsage
            // 
            resources.ApplyResources(this.radioGroupCostUsage, "radioGroupCostUsage");
            this.radioGroupCostUsage.Name = "radioGroupCostUsage";
            this.radioGroupCostUsage.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupCostUsage.Properties.Appearance.BackColor")));
            this.radioGroupCostUsage.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupCostUsage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupCostUsage.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupCostUsage.Properties.Items"), resources.GetString("radioGroupCostUsage.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupCostUsage.Properties.Items2"), resources.GetString("radioGroupCostUsage.Properties.Items3"))});
            this.radioGroupCostUsage.SelectedIndexChanged += new System.EventHandler(this.radioGroupCostUsage_SelectedIndexChanged);
            // 
            // comboBoxUtilityUnit
            // 
            resources.ApplyResources(this.comboBoxUtilityUnit, "comboBoxUtilityUnit");
            this.comboBoxUtilityUnit.Name = "comboBoxUtilityUnit";
            this.comboBoxUtilityUnit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.comboBoxUtilityUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxUtilityUnit.Properties.Buttons"))))});
            this.comboBoxUtilityUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboBoxCost
            // 
            resources.ApplyResources(this.comboBoxCost, "comboBoxCost");
            this.comboBoxCost.Name = "comboBoxCost";
            this.comboBoxCost.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.comboBoxCost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxCost.Properties.Buttons"))))});
            this.comboBoxCost.Properties.DropDownRows = 12;
            this.comboBoxCost.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxCost.SelectedIndexChanged += new System.EventHandler(this.comboBoxCost_SelectedIndexChanged);
            this.comboBoxCost.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.comboBoxCost_CustomDisplayText);
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.flowLayoutPanel1);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.UseDisabledStatePainter = false;
            this.groupControl1.SizeChanged += new System.EventHandler(this.groupControl1_SizeChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Controls.Add(this.panel3);
            this.flowLayoutPanel1.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBoxUtilityUnit);
            this.panel1.Controls.Add(this.radioGroupCostUsage);
            this.panel1.Controls.Add(this.comboBoxCost);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.labelControl1);
            this.panel2.Controls.Add(this.lookupTouPeriod);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // lookupTouPeriod
            // 
            resources.ApplyResources(this.lookupTouPeriod, "lookupTouPeriod");
            this.lookupTouPeriod.Name = "lookupTouPeriod";
            this.lookupTouPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookupTouPeriod.Properties.Buttons"))))});
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.chkSumCommonUnits);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // chkSumCommonUnits
            // 
            resources.ApplyResources(this.chkSumCommonUnits, "chkSumCommonUnits");
            this.chkSumCommonUnits.Name = "chkSumCommonUnits";
            this.chkSumCommonUnits.Properties.Caption = resources.GetString("chkSumCommonUnits.Properties.Caption");
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // UserControlCostUsageParameterBlock
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserControlCostUsageParameterBlock.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UserControlCostUsageParameterBlock";
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupCostUsage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUtilityUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookupTouPeriod.Properties)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkSumCommonUnits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
