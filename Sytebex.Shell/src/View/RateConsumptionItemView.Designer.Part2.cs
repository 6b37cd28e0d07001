namespace Sytebex.Shell.View
{
    partial class RateConsumptionItemView
    {
        private void InitializeComponentPart2()
        {
            this._demandTouPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._demandTouPeriod.Size = new System.Drawing.Size(126, 20);
            this._demandTouPeriod.TabIndex = 82;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(40, 29);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(174, 13);
            this.labelControl7.TabIndex = 80;
            this.labelControl7.Text = "Which TOU Period of Demand to use";
            // 
            // _comboDenominator
            // 
            this._comboDenominator.EditValue = "Metered Demand";
            this._comboDenominator.Location = new System.Drawing.Point(222, 2);
            this._comboDenominator.Name = "_comboDenominator";
            this._comboDenominator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._comboDenominator.Properties.Items.AddRange(new object[] {
            "Metered Demand",
            "Billed Demand"});
            this._comboDenominator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._comboDenominator.Size = new System.Drawing.Size(126, 20);
            this._comboDenominator.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(4, 5);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(210, 13);
            this.labelControl2.TabIndex = 79;
            this.labelControl2.Text = "Type of kW in the denominator for the Tiers";
            // 
            // panelTierSizeUnit
            // 
            this.panelTierSizeUnit.Controls.Add(this._comboTierSizesUnit);
            this.panelTierSizeUnit.Controls.Add(this.labelTierSizesUnit);
            this.panelTierSizeUnit.Location = new System.Drawing.Point(0, 11);
            this.panelTierSizeUnit.Name = "panelTierSizeUnit";
            this.panelTierSizeUnit.Size = new System.Drawing.Size(364, 22);
            this.panelTierSizeUnit.TabIndex = 1;
            // 
            // _comboTierSizesUnit
            // 
            this._comboTierSizesUnit.EditValue = "kWh";
            this._comboTierSizesUnit.Location = new System.Drawing.Point(222, 1);
            this._comboTierSizesUnit.Name = "_comboTierSizesUnit";
            this._comboTierSizesUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._comboTierSizesUnit.Properties.Items.AddRange(new object[] {
            "kWh",
            "kWh/kW (Hours Use)",
            "Both"});
            this._comboTierSizesUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._comboTierSizesUnit.Size = new System.Drawing.Size(126, 20);
            this._comboTierSizesUnit.TabIndex = 9;
            this._comboTierSizesUnit.SelectedIndexChanged += new System.EventHandler(this._comboTierSizesUnit_SelectedIndexChanged);
            // 
            // labelTierSizesUnit
            // 
            this.labelTierSizesUnit.Location = new System.Drawing.Point(147, 4);
            this.labelTierSizesUnit.Name = "labelTierSizesUnit";
            this.labelTierSizesUnit.Size = new System.Drawing.Size(68, 13);
            this.labelTierSizesUnit.TabIndex = 79;
            this.labelTierSizesUnit.Text = "Tier sizes unit ";
            // 
            // panelTiersOptions
            // 
            this.panelTiersOptions.Controls.Add(this._radioHasTiers);
            this.panelTiersOptions.Controls.Add(this.labelTieredCharges);
            this.panelTiersOptions.Location = new System.Drawing.Point(19, 19);
            this.panelTiersOptions.Name = "panelTiersOptions";
            this.panelTiersOptions.Size = new System.Drawing.Size(234, 26);
            this.panelTiersOptions.TabIndex = 1;
            // 
            // _radioHasTiers
            // 
            this._radioHasTiers.Location = new System.Drawing.Point(131, 2);
            this._radioHasTiers.Name = "_radioHasTiers";
            this._radioHasTiers.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this._radioHasTiers.Properties.Appearance.Options.UseBackColor = true;
            this._radioHasTiers.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._radioHasTiers.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "No")});
            this._radioHasTiers.Size = new System.Drawing.Size(98, 22);
            this._radioHasTiers.TabIndex = 8;
            this._radioHasTiers.SelectedIndexChanged += new System.EventHandler(this._radioHasTiers_SelectedIndexChanged);
            // 
            // labelTieredCharges
            // 
            this.labelTieredCharges.Location = new System.Drawing.Point(4, 6);
            this.labelTieredCharges.Name = "labelTieredCharges";
            this.labelTieredCharges.Size = new System.Drawing.Size(123, 13);
            this.labelTieredCharges.TabIndex = 7;
            this.labelTieredCharges.Text = "Are there tiered charges?";
            // 
            // panelThresholdsOptions
            // 
            this.panelThresholdsOptions.Controls.Add(this._radioHasThresholds);
            this.panelThresholdsOptions.Controls.Add(this.labelControl3);
            this.panelThresholdsOptions.Location = new System.Drawing.Point(19, 45);
            this.panelThresholdsOptions.Name = "panelThresholdsOptions";
            this.panelThresholdsOptions.Size = new System.Drawing.Size(234, 26);
            this.panelThresholdsOptions.TabIndex = 2;
            this.panelThresholdsOptions.Visible = false;
            // 
            // _radioHasThresholds
            // 
            this._radioHasThresholds.Location = new System.Drawing.Point(131, 2);
            this._radioHasThresholds.Name = "_radioHasThresholds";
            this._radioHasThresholds.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this._radioHasThresholds.Properties.Appearance.Options.UseBackColor = true;
            this._radioHasThresholds.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._radioHasThresholds.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "No")});
            this._radioHasThresholds.Size = new System.Drawing.Size(98, 22);
            this._radioHasThresholds.TabIndex = 10;
            this._radioHasThresholds.SelectedIndexChanged += new System.EventHandler(this._radioHasThresholds_SelectedIndexChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(4, 6);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(123, 13);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Text = "Are there tier thresholds?";
            // 
            // panelNoTieredCharge
            // 
            this.panelNoTieredCharge.Controls.Add(this.labelConsumptionCharge);
            this.panelNoTieredCharge.Controls.Add(this.labelControl4);
            this.panelNoTieredCharge.Controls.Add(this.editConsumptionCharge);
            this.panelNoTieredCharge.Location = new System.Drawing.Point(19, 53);
            this.panelNoTieredCharge.Name = "panelNoTieredCharge";
            this.panelNoTieredCharge.Size = new System.Drawing.Size(292, 26);
            this.panelNoTieredCharge.TabIndex = 2;
            // 
            // labelConsumptionCharge
            // 
            this.labelConsumptionCharge.Location = new System.Drawing.Point(161, 6);
            this.labelConsumptionCharge.Name = "labelConsumptionCharge";
            this.labelConsumptionCharge.Size = new System.Drawing.Size(82, 13);
            this.labelConsumptionCharge.TabIndex = 86;
            this.labelConsumptionCharge.Text = "/ kWh for all kWh";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(4, 6);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(35, 13);
            this.labelControl4.TabIndex = 84;
            this.labelControl4.Text = "Charge";
            // 
            // editConsumptionCharge
            // 
            this.editConsumptionCharge.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.editConsumptionCharge.EnterMoveNextControl = true;
            this.editConsumptionCharge.Location = new System.Drawing.Point(45, 3);
            this.editConsumptionCharge.Name = "editConsumptionCharge";
            this.editConsumptionCharge.Properties.Appearance.Options.UseTextOptions = true;
            this.editConsumptionCharge.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editConsumptionCharge.Properties.DisplayFormat.FormatString = "c6";
            this.editConsumptionCharge.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.editConsumptionCharge.Properties.EditFormat.FormatString = "n6";
            this.editConsumptionCharge.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editConsumptionCharge.Properties.Mask.EditMask = "n6";
            this.editConsumptionCharge.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editConsumptionCharge.Size = new System.Drawing.Size(113, 20);
            this.editConsumptionCharge.TabIndex = 1;
            // 
            // panelGroupCharges
            // 
            this.panelGroupCharges.Controls.Add(this.textEditGroup10);
            this.panelGroupCharges.Controls.Add(this.textEditGroup9);
            this.panelGroupCharges.Controls.Add(this.textEditGroup8);
            this.panelGroupCharges.Controls.Add(this.textEditGroup7);
            this.panelGroupCharges.Controls.Add(this.textEditGroup6);
            this.panelGroupCharges.Controls.Add(this.textEditGroup5);
            this.panelGroupCharges.Controls.Add(this.textEditGroup4);
            this.panelGroupCharges.Controls.Add(this.textEditGroup3);
            this.panelGroupCharges.Controls.Add(this.labelControl22);
            this.panelGroupCharges.Controls.Add(this.textEditGroup2);
            this.panelGroupCharges.Controls.Add(this.textEditGroup1);
            this.panelGroupCharges.Location = new System.Drawing.Point(55, 101);
            this.panelGroupCharges.Name = "panelGroupCharges";
            this.panelGroupCharges.Size = new System.Drawing.Size(61, 221);
            this.panelGroupCharges.TabIndex = 10;
            this.panelGroupCharges.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseClick);
            this.panelGroupCharges.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.panelGroupCharges.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.panelGroupCharges.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // textEditGroup10
            // 
            this.textEditGroup10.EditValue = ((short)(1));
            this.textEditGroup10.EnterMoveNextControl = true;
            this.textEditGroup10.Location = new System.Drawing.Point(8, 193);
            this.textEditGroup10.Name = "textEditGroup10";
            this.textEditGroup10.Properties.AllowMouseWheel = false;
            this.textEditGroup10.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditGroup10.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEditGroup10.Properties.DisplayFormat.FormatString = "n0";
            this.textEditGroup10.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup10.Properties.EditFormat.FormatString = "n0";
            this.textEditGroup10.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup10.Properties.Mask.EditMask = "n0";
            this.textEditGroup10.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEditGroup10.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
            this.textEditGroup10.Size = new System.Drawing.Size(47, 20);
            this.textEditGroup10.TabIndex = 128;
            this.textEditGroup10.EditValueChanged += new System.EventHandler(this.textEditGroup1_EditValueChanged);
            this.textEditGroup10.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEditGroup1_EditValueChanging);
            this.textEditGroup10.Click += new System.EventHandler(this.textEditGroup1_Click);
            this.textEditGroup10.Enter += new System.EventHandler(this.textEditGroup_Enter);
            this.textEditGroup10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditGroup1_KeyDown);
            this.textEditGroup10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.textEditGroup10.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.textEditGroup10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            this.textEditGroup10.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
            // 
            // textEditGroup9
            // 
            this.textEditGroup9.EditValue = ((short)(1));
            this.textEditGroup9.EnterMoveNextControl = true;
            this.textEditGroup9.Location = new System.Drawing.Point(8, 174);
            this.textEditGroup9.Name = "textEditGroup9";
            this.textEditGroup9.Properties.AllowMouseWheel = false;
            this.textEditGroup9.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditGroup9.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEditGroup9.Properties.DisplayFormat.FormatString = "n0";
            this.textEditGroup9.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup9.Properties.EditFormat.FormatString = "n0";
            this.textEditGroup9.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup9.Properties.Mask.EditMask = "n0";
            this.textEditGroup9.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEditGroup9.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
            this.textEditGroup9.Size = new System.Drawing.Size(47, 20);
            this.textEditGroup9.TabIndex = 125;
            this.textEditGroup9.EditValueChanged += new System.EventHandler(this.textEditGroup1_EditValueChanged);
            this.textEditGroup9.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEditGroup1_EditValueChanging);
            this.textEditGroup9.Click += new System.EventHandler(this.textEditGroup1_Click);
            this.textEditGroup9.Enter += new System.EventHandler(this.textEditGroup_Enter);
            this.textEditGroup9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditGroup1_KeyDown);
            this.textEditGroup9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.textEditGroup9.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.textEditGroup9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            this.textEditGroup9.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
            // 
            // textEditGroup8
            // 
            this.textEditGroup8.EditValue = ((short)(1));
            this.textEditGroup8.EnterMoveNextControl = true;
            this.textEditGroup8.Location = new System.Drawing.Point(8, 155);
            this.textEditGroup8.Name = "textEditGroup8";
            this.textEditGroup8.Properties.AllowMouseWheel = false;
            this.textEditGroup8.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditGroup8.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEditGroup8.Properties.DisplayFormat.FormatString = "n0";
            this.textEditGroup8.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup8.Properties.EditFormat.FormatString = "n0";
            this.textEditGroup8.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup8.Properties.Mask.EditMask = "n0";
            this.textEditGroup8.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEditGroup8.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
            this.textEditGroup8.Size = new System.Drawing.Size(47, 20);
            this.textEditGroup8.TabIndex = 122;
            this.textEditGroup8.EditValueChanged += new System.EventHandler(this.textEditGroup1_EditValueChanged);
            this.textEditGroup8.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEditGroup1_EditValueChanging);
            this.textEditGroup8.Click += new System.EventHandler(this.textEditGroup1_Click);
            this.textEditGroup8.Enter += new System.EventHandler(this.textEditGroup_Enter);
            this.textEditGroup8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditGroup1_KeyDown);
            this.textEditGroup8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.textEditGroup8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.textEditGroup8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            this.textEditGroup8.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
            // 
            // textEditGroup7
            // 
            this.textEditGroup7.EditValue = ((short)(1));
            this.textEditGroup7.EnterMoveNextControl = true;
            this.textEditGroup7.Location = new System.Drawing.Point(8, 136);
            this.textEditGroup7.Name = "textEditGroup7";
            this.textEditGroup7.Properties.AllowMouseWheel = false;
            this.textEditGroup7.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditGroup7.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEditGroup7.Properties.DisplayFormat.FormatString = "n0";
            this.textEditGroup7.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup7.Properties.EditFormat.FormatString = "n0";
            this.textEditGroup7.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup7.Properties.Mask.EditMask = "n0";
            this.textEditGroup7.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEditGroup7.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
            this.textEditGroup7.Size = new System.Drawing.Size(47, 20);
            this.textEditGroup7.TabIndex = 119;
            this.textEditGroup7.EditValueChanged += new System.EventHandler(this.textEditGroup1_EditValueChanged);
            this.textEditGroup7.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEditGroup1_EditValueChanging);
            this.textEditGroup7.Click += new System.EventHandler(this.textEditGroup1_Click);
            this.textEditGroup7.Enter += new System.EventHandler(this.textEditGroup_Enter);
            this.textEditGroup7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditGroup1_KeyDown);
            this.textEditGroup7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.textEditGroup7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.textEditGroup7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            this.textEditGroup7.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
            // 
            // textEditGroup6
            // 
            this.textEditGroup6.EditValue = ((short)(1));
            this.textEditGroup6.EnterMoveNextControl = true;
            this.textEditGroup6.Location = new System.Drawing.Point(8, 117);
            this.textEditGroup6.Name = "textEditGroup6";
            this.textEditGroup6.Properties.AllowMouseWheel = false;
            this.textEditGroup6.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditGroup6.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEditGroup6.Properties.DisplayFormat.FormatString = "n0";
            this.textEditGroup6.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup6.Properties.EditFormat.FormatString = "n0";
            this.textEditGroup6.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup6.Properties.Mask.EditMask = "n0";
            this.textEditGroup6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEditGroup6.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
            this.textEditGroup6.Size = new System.Drawing.Size(47, 20);
            this.textEditGroup6.TabIndex = 116;
            this.textEditGroup6.EditValueChanged += new System.EventHandler(this.textEditGroup1_EditValueChanged);
            this.textEditGroup6.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEditGroup1_EditValueChanging);
            this.textEditGroup6.Click += new System.EventHandler(this.textEditGroup1_Click);
            this.textEditGroup6.Enter += new System.EventHandler(this.textEditGroup_Enter);
            this.textEditGroup6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditGroup1_KeyDown);
            this.textEditGroup6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.textEditGroup6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.textEditGroup6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            this.textEditGroup6.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
            // 
            // textEditGroup5
            // 
            this.textEditGroup5.EditValue = ((short)(1));
            this.textEditGroup5.EnterMoveNextControl = true;
            this.textEditGroup5.Location = new System.Drawing.Point(8, 98);
            this.textEditGroup5.Name = "textEditGroup5";
            this.textEditGroup5.Properties.AllowMouseWheel = false;
            this.textEditGroup5.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditGroup5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEditGroup5.Properties.DisplayFormat.FormatString = "n0";
            this.textEditGroup5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup5.Properties.EditFormat.FormatString = "n0";
            this.textEditGroup5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup5.Properties.Mask.EditMask = "n0";
            this.textEditGroup5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEditGroup5.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
            this.textEditGroup5.Size = new System.Drawing.Size(47, 20);
            this.textEditGroup5.TabIndex = 113;
            this.textEditGroup5.EditValueChanged += new System.EventHandler(this.textEditGroup1_EditValueChanged);
            this.textEditGroup5.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEditGroup1_EditValueChanging);
            this.textEditGroup5.Click += new System.EventHandler(this.textEditGroup1_Click);
            this.textEditGroup5.Enter += new System.EventHandler(this.textEditGroup_Enter);
            this.textEditGroup5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditGroup1_KeyDown);
            this.textEditGroup5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.textEditGroup5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.textEditGroup5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            this.textEditGroup5.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
            // 
            // textEditGroup4
            // 
            this.textEditGroup4.EditValue = ((short)(1));
            this.textEditGroup4.EnterMoveNextControl = true;
            this.textEditGroup4.Location = new System.Drawing.Point(8, 79);
            this.textEditGroup4.Name = "textEditGroup4";
            this.textEditGroup4.Properties.AllowMouseWheel = false;
            this.textEditGroup4.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditGroup4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEditGroup4.Properties.DisplayFormat.FormatString = "n0";
            this.textEditGroup4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup4.Properties.EditFormat.FormatString = "n0";
            this.textEditGroup4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup4.Properties.Mask.EditMask = "n0";
            this.textEditGroup4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEditGroup4.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
            this.textEditGroup4.Size = new System.Drawing.Size(47, 20);
            this.textEditGroup4.TabIndex = 110;
            this.textEditGroup4.EditValueChanged += new System.EventHandler(this.textEditGroup1_EditValueChanged);
            this.textEditGroup4.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEditGroup1_EditValueChanging);
            this.textEditGroup4.Click += new System.EventHandler(this.textEditGroup1_Click);
            this.textEditGroup4.Enter += new System.EventHandler(this.textEditGroup_Enter);
            this.textEditGroup4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditGroup1_KeyDown);
            this.textEditGroup4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.textEditGroup4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.textEditGroup4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            this.textEditGroup4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
            // 
            // textEditGroup3
            // 
            this.textEditGroup3.EditValue = ((short)(1));
            this.textEditGroup3.EnterMoveNextControl = true;
            this.textEditGroup3.Location = new System.Drawing.Point(8, 60);
            this.textEditGroup3.Name = "textEditGroup3";
            this.textEditGroup3.Properties.AllowMouseWheel = false;
            this.textEditGroup3.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditGroup3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEditGroup3.Properties.DisplayFormat.FormatString = "n0";
            this.textEditGroup3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup3.Properties.EditFormat.FormatString = "n0";
            this.textEditGroup3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup3.Properties.Mask.EditMask = "n0";
            this.textEditGroup3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEditGroup3.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
            this.textEditGroup3.Size = new System.Drawing.Size(47, 20);
            this.textEditGroup3.TabIndex = 107;
            this.textEditGroup3.EditValueChanged += new System.EventHandler(this.textEditGroup1_EditValueChanged);
            this.textEditGroup3.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEditGroup1_EditValueChanging);
            this.textEditGroup3.Click += new System.EventHandler(this.textEditGroup1_Click);
            this.textEditGroup3.Enter += new System.EventHandler(this.textEditGroup_Enter);
            this.textEditGroup3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditGroup1_KeyDown);
            this.textEditGroup3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.textEditGroup3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.textEditGroup3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            this.textEditGroup3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(11, 6);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(29, 13);
            this.labelControl22.TabIndex = 95;
            this.labelControl22.Text = "Group";
            this.labelControl22.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.labelControl22.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.labelControl22.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // textEditGroup2
            // 
            this.textEditGroup2.EditValue = ((short)(1));
            this.textEditGroup2.EnterMoveNextControl = true;
            this.textEditGroup2.Location = new System.Drawing.Point(8, 41);
            this.textEditGroup2.Name = "textEditGroup2";
            this.textEditGroup2.Properties.AllowMouseWheel = false;
            this.textEditGroup2.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditGroup2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEditGroup2.Properties.DisplayFormat.FormatString = "n0";
            this.textEditGroup2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup2.Properties.EditFormat.FormatString = "n0";
            this.textEditGroup2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup2.Properties.Mask.EditMask = "n0";
            this.textEditGroup2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEditGroup2.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
            this.textEditGroup2.Size = new System.Drawing.Size(47, 20);
            this.textEditGroup2.TabIndex = 104;
            this.textEditGroup2.EditValueChanged += new System.EventHandler(this.textEditGroup1_EditValueChanged);
            this.textEditGroup2.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEditGroup1_EditValueChanging);
            this.textEditGroup2.Click += new System.EventHandler(this.textEditGroup1_Click);
            this.textEditGroup2.Enter += new System.EventHandler(this.textEditGroup_Enter);
            this.textEditGroup2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditGroup1_KeyDown);
            this.textEditGroup2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.textEditGroup2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.textEditGroup2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            this.textEditGroup2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
            // 
            // textEditGroup1
            // 
            this.textEditGroup1.EditValue = ((short)(1));
            this.textEditGroup1.EnterMoveNextControl = true;
            this.textEditGroup1.Location = new System.Drawing.Point(8, 22);
            this.textEditGroup1.Name = "textEditGroup1";
            this.textEditGroup1.Properties.AllowMouseWheel = false;
            this.textEditGroup1.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditGroup1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEditGroup1.Properties.DisplayFormat.FormatString = "n0";
            this.textEditGroup1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup1.Properties.EditFormat.FormatString = "n0";
            this.textEditGroup1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditGroup1.Properties.Mask.EditMask = "n0";
            this.textEditGroup1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEditGroup1.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.tierEditor_Properties_BeforeShowMenu);
            this.textEditGroup1.Size = new System.Drawing.Size(47, 20);
            this.textEditGroup1.TabIndex = 101;
            this.textEditGroup1.EditValueChanged += new System.EventHandler(this.textEditGroup1_EditValueChanged);
            this.textEditGroup1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEditGroup1_EditValueChanging);
            this.textEditGroup1.Click += new System.EventHandler(this.textEditGroup1_Click);
            this.textEditGroup1.Enter += new System.EventHandler(this.textEditGroup_Enter);
            this.textEditGroup1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditGroup1_KeyDown);
            this.textEditGroup1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.textEditGroup1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.textEditGroup1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            this.textEditGroup1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textEditGroup1_PreviewKeyDown);
            // 
            // panelTieredCharges
            // 
            this.panelTieredCharges.Controls.Add(this.labelConsumptionCharge1);
            this.panelTieredCharges.Controls.Add(this.labelControl8);
            this.panelTieredCharges.Controls.Add(this.panelConsumptionSizeUnit2);
            this.panelTieredCharges.Controls.Add(this.panelConsumptionSizeUnit1);
            this.panelTieredCharges.Controls.Add(this.labelConsumptionCharge2);
            this.panelTieredCharges.Controls.Add(this.labelControl5);
            this.panelTieredCharges.Controls.Add(this.panelConsumptionSizeUnit10);
            this.panelTieredCharges.Controls.Add(this.panelConsumptionSizeUnit9);
            this.panelTieredCharges.Controls.Add(this.panelConsumptionSizeUnit8);
            this.panelTieredCharges.Controls.Add(this.panelConsumptionSizeUnit7);
            this.panelTieredCharges.Controls.Add(this.panelConsumptionSizeUnit6);
            this.panelTieredCharges.Controls.Add(this.panelConsumptionSizeUnit5);
            this.panelTieredCharges.Controls.Add(this.panelConsumptionSizeUnit4);
            this.panelTieredCharges.Controls.Add(this.panelConsumptionSizeUnit3);
            this.panelTieredCharges.Controls.Add(this.labelConsumptionCharge10);
            this.panelTieredCharges.Controls.Add(this.editConsumptionSize10);
            this.panelTieredCharges.Controls.Add(this.editConsumptionCharge10);
            this.panelTieredCharges.Controls.Add(this.labelConsumptionCharge9);
            this.panelTieredCharges.Controls.Add(this.editConsumptionSize9);
            this.panelTieredCharges.Controls.Add(this.editConsumptionCharge9);
            this.panelTieredCharges.Controls.Add(this.labelConsumptionCharge8);
            this.panelTieredCharges.Controls.Add(this.editConsumptionSize8);
            this.panelTieredCharges.Controls.Add(this.editConsumptionCharge8);
            this.panelTieredCharges.Controls.Add(this.labelConsumptionCharge7);
            this.panelTieredCharges.Controls.Add(this.editConsumptionSize7);
            this.panelTieredCharges.Controls.Add(this.editConsumptionCharge7);
            this.panelTieredCharges.Controls.Add(this.labelConsumptionCharge6);
            this.panelTieredCharges.Controls.Add(this.editConsumptionSize6);
            this.panelTieredCharges.Controls.Add(this.editConsumptionCharge6);
            this.panelTieredCharges.Controls.Add(this.labelConsumptionCharge5);
            this.panelTieredCharges.Controls.Add(this.editConsumptionSize5);
            this.panelTieredCharges.Controls.Add(this.editConsumptionCharge5);
            this.panelTieredCharges.Controls.Add(this.labelConsumptionCharge4);
            this.panelTieredCharges.Controls.Add(this.editConsumptionSize4);
            this.panelTieredCharges.Controls.Add(this.editConsumptionCharge4);
            this.panelTieredCharges.Controls.Add(this.labelConsumptionCharge3);
            this.panelTieredCharges.Controls.Add(this.editConsumptionSize3);
            this.panelTieredCharges.Controls.Add(this.editConsumptionCharge3);
            this.panelTieredCharges.Controls.Add(this.editConsumptionCharge2);
            this.panelTieredCharges.Controls.Add(this.editConsumptionSize2);
            this.panelTieredCharges.Controls.Add(this.editConsumptionSize1);
            this.panelTieredCharges.Controls.Add(this.editConsumptionCharge1);
            this.panelTieredCharges.Location = new System.Drawing.Point(140, 101);
            this.panelTieredCharges.Name = "panelTieredCharges";
            this.panelTieredCharges.Size = new System.Drawing.Size(471, 221);
            this.panelTieredCharges.TabIndex = 11;
            this.panelTieredCharges.Visible = false;
            this.panelTieredCharges.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseClick);
            this.panelTieredCharges.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.panelTieredCharges.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.panelTieredCharges.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // labelConsumptionCharge1
            // 
            this.labelConsumptionCharge1.Location = new System.Drawing.Point(110, 25);
            this.labelConsumptionCharge1.Name = "labelConsumptionCharge1";
            this.labelConsumptionCharge1.Size = new System.Drawing.Size(82, 13);
            this.labelConsumptionCharge1.TabIndex = 175;
            this.labelConsumptionCharge1.Text = "/ kWh for all kWh";
            this.labelConsumptionCharge1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.labelConsumptionCharge1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.labelConsumptionCharge1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(10, 6);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(35, 13);
            this.labelControl8.TabIndex = 174;
            this.labelControl8.Text = "Charge";
            this.labelControl8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.labelControl8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.labelControl8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // panelConsumptionSizeUnit2
            // 
            this.panelConsumptionSizeUnit2.Controls.Add(this.labelConsumptionSize2_2);
            this.panelConsumptionSizeUnit2.Controls.Add(this.labelConsumptionSize2);
            this.panelConsumptionSizeUnit2.Location = new System.Drawing.Point(352, 41);
            this.panelConsumptionSizeUnit2.Name = "panelConsumptionSizeUnit2";
            this.panelConsumptionSizeUnit2.Size = new System.Drawing.Size(117, 20);
            this.panelConsumptionSizeUnit2.TabIndex = 173;
            this.panelConsumptionSizeUnit2.Visible = false;
            this.panelConsumptionSizeUnit2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.panelConsumptionSizeUnit2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.panelConsumptionSizeUnit2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // labelConsumptionSize2_2
            // 
            this.labelConsumptionSize2_2.Location = new System.Drawing.Point(65, 3);
            this.labelConsumptionSize2_2.Name = "labelConsumptionSize2_2";
            this.labelConsumptionSize2_2.Size = new System.Drawing.Size(30, 13);
            this.labelConsumptionSize2_2.TabIndex = 93;
            this.labelConsumptionSize2_2.Text = "o kWh";
            this.labelConsumptionSize2_2.Visible = false;
            this.labelConsumptionSize2_2.Click += new System.EventHandler(this.labelConsumptionSize2_1_Click);
            this.labelConsumptionSize2_2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.labelConsumptionSize2_2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.labelConsumptionSize2_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // labelConsumptionSize2
            // 
            this.labelConsumptionSize2.Location = new System.Drawing.Point(5, 3);
            this.labelConsumptionSize2.Name = "labelConsumptionSize2";
            this.labelConsumptionSize2.Size = new System.Drawing.Size(50, 13);
            this.labelConsumptionSize2.TabIndex = 92;
            this.labelConsumptionSize2.Text = "● kWh/kW";
            this.labelConsumptionSize2.Click += new System.EventHandler(this.labelConsumptionSize1_Click);
            this.labelConsumptionSize2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.labelConsumptionSize2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.labelConsumptionSize2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // panelConsumptionSizeUnit1
            // 
            this.panelConsumptionSizeUnit1.Controls.Add(this.labelConsumptionSize2_1);
            this.panelConsumptionSizeUnit1.Controls.Add(this.labelConsumptionSize1);
            this.panelConsumptionSizeUnit1.Location = new System.Drawing.Point(352, 22);
            this.panelConsumptionSizeUnit1.Name = "panelConsumptionSizeUnit1";
            this.panelConsumptionSizeUnit1.Size = new System.Drawing.Size(117, 20);
            this.panelConsumptionSizeUnit1.TabIndex = 172;
            this.panelConsumptionSizeUnit1.Visible = false;
            this.panelConsumptionSizeUnit1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.panelConsumptionSizeUnit1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.panelConsumptionSizeUnit1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // labelConsumptionSize2_1
            // 
            this.labelConsumptionSize2_1.Location = new System.Drawing.Point(65, 3);
            this.labelConsumptionSize2_1.Name = "labelConsumptionSize2_1";
            this.labelConsumptionSize2_1.Size = new System.Drawing.Size(30, 13);
            this.labelConsumptionSize2_1.TabIndex = 92;
            this.labelConsumptionSize2_1.Text = "o kWh";
            this.labelConsumptionSize2_1.Visible = false;
            this.labelConsumptionSize2_1.Click += new System.EventHandler(this.labelConsumptionSize2_1_Click);
            this.labelConsumptionSize2_1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.labelConsumptionSize2_1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.labelConsumptionSize2_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // labelConsumptionSize1
            // 
            this.labelConsumptionSize1.Location = new System.Drawing.Point(5, 3);
            this.labelConsumptionSize1.Name = "labelConsumptionSize1";
            this.labelConsumptionSize1.Size = new System.Drawing.Size(50, 13);
            this.labelConsumptionSize1.TabIndex = 91;
            this.labelConsumptionSize1.Text = "● kWh/kW";
            this.labelConsumptionSize1.Click += new System.EventHandler(this.labelConsumptionSize1_Click);
            this.labelConsumptionSize1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.labelConsumptionSize1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.labelConsumptionSize1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // labelConsumptionCharge2
            // 
            this.labelConsumptionCharge2.Location = new System.Drawing.Point(110, 44);
            this.labelConsumptionCharge2.Name = "labelConsumptionCharge2";
            this.labelConsumptionCharge2.Size = new System.Drawing.Size(107, 13);
            this.labelConsumptionCharge2.TabIndex = 171;
            this.labelConsumptionCharge2.Text = "/ kWh for all remaining";
            this.labelConsumptionCharge2.Visible = false;
            this.labelConsumptionCharge2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.labelConsumptionCharge2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.labelConsumptionCharge2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(256, 6);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(19, 13);
            this.labelControl5.TabIndex = 170;
            this.labelControl5.Text = "Size";
            this.labelControl5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.labelControl5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.labelControl5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // panelConsumptionSizeUnit10
            // 
            this.panelConsumptionSizeUnit10.Controls.Add(this.labelConsumptionSize2_10);
            this.panelConsumptionSizeUnit10.Controls.Add(this.labelConsumptionSize10);
            this.panelConsumptionSizeUnit10.Location = new System.Drawing.Point(352, 193);
            this.panelConsumptionSizeUnit10.Name = "panelConsumptionSizeUnit10";
            this.panelConsumptionSizeUnit10.Size = new System.Drawing.Size(117, 20);
            this.panelConsumptionSizeUnit10.TabIndex = 169;
            this.panelConsumptionSizeUnit10.Visible = false;
            this.panelConsumptionSizeUnit10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseDown);
            this.panelConsumptionSizeUnit10.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseMove);
            this.panelConsumptionSizeUnit10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelChargeDetails_MouseUp);
            // 
            // labelConsumptionSize2_10
            // 
            this.labelConsumptionSize2_10.Location = new System.Drawing.Point(65, 3);
            this.labelConsumptionSize2_10.Name = "labelConsumptionSize2_10";
        }
    }
}
