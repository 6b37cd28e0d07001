namespace Sytebex.Shell.View
{
    partial class RatePowerFactorItemView
    {
        private void InitializeComponentPart4()
        {
            PFtabEdit2_15.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PFtabEdit2_15.Size = new System.Drawing.Size(71, 20);
            this.PFtabEdit2_15.TabIndex = 304;
            this.PFtabEdit2_15.EditValueChanged += new System.EventHandler(this.PFtabEdit1_EditValueChanged);
            // 
            // PFtabEdit3_9
            // 
            this.PFtabEdit3_9.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_9.Enabled = false;
            this.PFtabEdit3_9.EnterMoveNextControl = true;
            this.PFtabEdit3_9.Location = new System.Drawing.Point(394, 197);
            this.PFtabEdit3_9.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_9.Name = "PFtabEdit3_9";
            this.PFtabEdit3_9.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_9.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_9.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_9.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit3_9.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_9.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_9.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_9.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_9.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_9.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_9.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_9.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit3_9.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_9.TabIndex = 264;
            // 
            // PFtabEdit3_10
            // 
            this.PFtabEdit3_10.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_10.Enabled = false;
            this.PFtabEdit3_10.EnterMoveNextControl = true;
            this.PFtabEdit3_10.Location = new System.Drawing.Point(394, 216);
            this.PFtabEdit3_10.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_10.Name = "PFtabEdit3_10";
            this.PFtabEdit3_10.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_10.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_10.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_10.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit3_10.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_10.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_10.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_10.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_10.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_10.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_10.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_10.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit3_10.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_10.TabIndex = 271;
            // 
            // PFtabEdit3_11
            // 
            this.PFtabEdit3_11.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_11.Enabled = false;
            this.PFtabEdit3_11.EnterMoveNextControl = true;
            this.PFtabEdit3_11.Location = new System.Drawing.Point(394, 235);
            this.PFtabEdit3_11.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_11.Name = "PFtabEdit3_11";
            this.PFtabEdit3_11.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_11.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_11.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_11.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit3_11.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_11.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_11.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_11.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_11.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_11.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_11.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_11.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit3_11.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_11.TabIndex = 278;
            // 
            // PFtabEdit3_12
            // 
            this.PFtabEdit3_12.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_12.Enabled = false;
            this.PFtabEdit3_12.EnterMoveNextControl = true;
            this.PFtabEdit3_12.Location = new System.Drawing.Point(394, 254);
            this.PFtabEdit3_12.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_12.Name = "PFtabEdit3_12";
            this.PFtabEdit3_12.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_12.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_12.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_12.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit3_12.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_12.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_12.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_12.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_12.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_12.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_12.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_12.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit3_12.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_12.TabIndex = 285;
            // 
            // PFtabEdit3_13
            // 
            this.PFtabEdit3_13.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_13.Enabled = false;
            this.PFtabEdit3_13.EnterMoveNextControl = true;
            this.PFtabEdit3_13.Location = new System.Drawing.Point(394, 273);
            this.PFtabEdit3_13.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_13.Name = "PFtabEdit3_13";
            this.PFtabEdit3_13.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_13.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_13.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_13.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit3_13.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_13.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_13.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_13.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_13.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_13.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_13.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_13.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit3_13.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_13.TabIndex = 292;
            // 
            // PFtabEdit3_14
            // 
            this.PFtabEdit3_14.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_14.Enabled = false;
            this.PFtabEdit3_14.EnterMoveNextControl = true;
            this.PFtabEdit3_14.Location = new System.Drawing.Point(394, 292);
            this.PFtabEdit3_14.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_14.Name = "PFtabEdit3_14";
            this.PFtabEdit3_14.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_14.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_14.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_14.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit3_14.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_14.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_14.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_14.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_14.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_14.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_14.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_14.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit3_14.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_14.TabIndex = 299;
            // 
            // PFtabEdit3_15
            // 
            this.PFtabEdit3_15.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.PFtabEdit3_15.Enabled = false;
            this.PFtabEdit3_15.EnterMoveNextControl = true;
            this.PFtabEdit3_15.Location = new System.Drawing.Point(394, 311);
            this.PFtabEdit3_15.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PFtabEdit3_15.Name = "PFtabEdit3_15";
            this.PFtabEdit3_15.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PFtabEdit3_15.Properties.Appearance.Options.UseForeColor = true;
            this.PFtabEdit3_15.Properties.Appearance.Options.UseTextOptions = true;
            this.PFtabEdit3_15.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PFtabEdit3_15.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.PFtabEdit3_15.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.PFtabEdit3_15.Properties.DisplayFormat.FormatString = "p1";
            this.PFtabEdit3_15.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_15.Properties.EditFormat.FormatString = "p1";
            this.PFtabEdit3_15.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PFtabEdit3_15.Properties.Mask.EditMask = "p1";
            this.PFtabEdit3_15.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PFtabEdit3_15.Size = new System.Drawing.Size(53, 20);
            this.PFtabEdit3_15.TabIndex = 306;
            //
            // _tabPowerFactorSetup
            // 
            this._tabPowerFactorSetup.Controls.Add(this.panel8);
            this._tabPowerFactorSetup.Name = "_tabPowerFactorSetup";
            this._tabPowerFactorSetup.Size = new System.Drawing.Size(611, 381);
            this._tabPowerFactorSetup.Text = "Power Factor Setup";
            //
            // panel8
            //
            this.panel8.BackColor = System.Drawing.Color.Transparent;
            this.panel8.Controls.Add(this.xtraTabControl2);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Padding = new System.Windows.Forms.Padding(10, 10, 7, 7);
            this.panel8.Size = new System.Drawing.Size(611, 381);
            this.panel8.TabIndex = 3;
            //
            // xtraTabControl2
            //
            this.xtraTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl2.Location = new System.Drawing.Point(10, 10);
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl2.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl2.Size = new System.Drawing.Size(594, 364);
            this.xtraTabControl2.TabIndex = 4;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            this.xtraTabControl2.TabStop = false;
            this.xtraTabControl2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControl1_KeyDown);
            this.xtraTabControl2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControl1_PreviewKeyDown);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.PFradioOption2);
            this.xtraTabPage1.Controls.Add(this.PFpanel2);
            this.xtraTabPage1.Controls.Add(this.PFpanel1);
            this.xtraTabPage1.Controls.Add(this.PFradioOption1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(588, 358);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // PFradioOption2
            // 
            this.PFradioOption2.EditValue = ((short)(0));
            this.PFradioOption2.Location = new System.Drawing.Point(27, 40);
            this.PFradioOption2.Name = "PFradioOption2";
            this.PFradioOption2.Properties.AutoWidth = true;
            this.PFradioOption2.Properties.Caption = "";
            this.PFradioOption2.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.PFradioOption2.Properties.FullFocusRect = true;
            this.PFradioOption2.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PFradioOption2.Size = new System.Drawing.Size(19, 19);
            this.PFradioOption2.TabIndex = 3;
            // 
            // PFpanel2
            // 
            this.PFpanel2.Controls.Add(this._penaltyOption);
            this.PFpanel2.Controls.Add(this._opt2Calc3Active);
            this.PFpanel2.Controls.Add(this._opt2Calc2Active);
            this.PFpanel2.Controls.Add(this._opt2Calc1Active);
            this.PFpanel2.Controls.Add(this._opt2Cond3Active);
            this.PFpanel2.Controls.Add(this._opt2Cond2Active);
            this.PFpanel2.Controls.Add(this._opt2Cond1Active);
            this.PFpanel2.Controls.Add(this._opt2Calc2Value1);
            this.PFpanel2.Controls.Add(this._opt2Cond2Value);
            this.PFpanel2.Controls.Add(this._opt2Cond1Value);
            this.PFpanel2.Controls.Add(this.PFlabel15);
            this.PFpanel2.Controls.Add(this.labelControl76);
            this.PFpanel2.Controls.Add(this.PFlabel5);
            this.PFpanel2.Controls.Add(this.PFlabel4);
            this.PFpanel2.Controls.Add(this.PFlabel17);
            this.PFpanel2.Controls.Add(this.PFlabel14);
            this.PFpanel2.Controls.Add(this.PFlabel16);
            this.PFpanel2.Controls.Add(this.PFlabel8);
            this.PFpanel2.Controls.Add(this.PFlabel7);
            this.PFpanel2.Controls.Add(this.PFlabel6);
            this.PFpanel2.Controls.Add(this.PFlabel3);
            this.PFpanel2.Controls.Add(this.PFpanel3);
            this.PFpanel2.Enabled = false;
            this.PFpanel2.Location = new System.Drawing.Point(52, 42);
            this.PFpanel2.Name = "PFpanel2";
            this.PFpanel2.Size = new System.Drawing.Size(509, 291);
            this.PFpanel2.TabIndex = 4;
            // 
            // _penaltyOption
            // 
            this._penaltyOption.Enabled = false;
            this._penaltyOption.Location = new System.Drawing.Point(178, 226);
            this._penaltyOption.Name = "_penaltyOption";
            this._penaltyOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._penaltyOption.Properties.Items.AddRange(new object[] {
            "Penalty Only",
            "Penalty/Credit"});
            this._penaltyOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._penaltyOption.Size = new System.Drawing.Size(98, 20);
            this._penaltyOption.TabIndex = 10;
            this._penaltyOption.EnabledChanged += new System.EventHandler(this._penaltyOption_EnabledChanged);
            // 
            // _opt2Calc3Active
            // 
            this._opt2Calc3Active.Location = new System.Drawing.Point(21, 262);
            this._opt2Calc3Active.Name = "_opt2Calc3Active";
            this._opt2Calc3Active.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._opt2Calc3Active.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Calc3Active.Properties.Caption = "See Table";
            this._opt2Calc3Active.Size = new System.Drawing.Size(73, 19);
            this._opt2Calc3Active.TabIndex = 11;
            this._opt2Calc3Active.CheckedChanged += new System.EventHandler(this._opt2Calc3Active_CheckedChanged);
            // 
            // _opt2Calc2Active
            // 
            this._opt2Calc2Active.Location = new System.Drawing.Point(21, 207);
            this._opt2Calc2Active.Name = "_opt2Calc2Active";
            this._opt2Calc2Active.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._opt2Calc2Active.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Calc2Active.Properties.Caption = "Billed kW";
            this._opt2Calc2Active.Size = new System.Drawing.Size(62, 19);
            this._opt2Calc2Active.TabIndex = 8;
            this._opt2Calc2Active.CheckedChanged += new System.EventHandler(this._opt2Calc2Active_CheckedChanged);
            // 
            // _opt2Calc1Active
            // 
            this._opt2Calc1Active.Location = new System.Drawing.Point(21, 98);
            this._opt2Calc1Active.Name = "_opt2Calc1Active";
            this._opt2Calc1Active.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._opt2Calc1Active.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Calc1Active.Properties.Caption = "PF Charge";
            this._opt2Calc1Active.Size = new System.Drawing.Size(73, 19);
            this._opt2Calc1Active.TabIndex = 6;
            this._opt2Calc1Active.CheckedChanged += new System.EventHandler(this._opt2Calc1Active_CheckedChanged);
            // 
            // _opt2Cond3Active
            // 
            this._opt2Cond3Active.Location = new System.Drawing.Point(21, 57);
            this._opt2Cond3Active.Name = "_opt2Cond3Active";
            this._opt2Cond3Active.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._opt2Cond3Active.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Cond3Active.Properties.Caption = "Always";
            this._opt2Cond3Active.Size = new System.Drawing.Size(62, 19);
            this._opt2Cond3Active.TabIndex = 5;
            this._opt2Cond3Active.CheckedChanged += new System.EventHandler(this._opt2Cond3Active_CheckedChanged);
            // 
            // _opt2Cond2Active
            // 
            this._opt2Cond2Active.Location = new System.Drawing.Point(21, 36);
            this._opt2Cond2Active.Name = "_opt2Cond2Active";
            this._opt2Cond2Active.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._opt2Cond2Active.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Cond2Active.Properties.Caption = "kVAr";
            this._opt2Cond2Active.Size = new System.Drawing.Size(46, 19);
            this._opt2Cond2Active.TabIndex = 3;
            this._opt2Cond2Active.CheckedChanged += new System.EventHandler(this._opt2Cond2Active_CheckedChanged);
            // 
            // _opt2Cond1Active
            // 
            this._opt2Cond1Active.Location = new System.Drawing.Point(21, 16);
            this._opt2Cond1Active.Name = "_opt2Cond1Active";
            this._opt2Cond1Active.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._opt2Cond1Active.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Cond1Active.Properties.Caption = "PF";
            this._opt2Cond1Active.Size = new System.Drawing.Size(46, 19);
            this._opt2Cond1Active.TabIndex = 1;
            this._opt2Cond1Active.CheckedChanged += new System.EventHandler(this._opt2Cond1Active_CheckedChanged);
            // 
            // _opt2Calc2Value1
            // 
            this._opt2Calc2Value1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this._opt2Calc2Value1.Enabled = false;
            this._opt2Calc2Value1.EnterMoveNextControl = true;
            this._opt2Calc2Value1.Location = new System.Drawing.Point(178, 207);
            this._opt2Calc2Value1.Name = "_opt2Calc2Value1";
            this._opt2Calc2Value1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this._opt2Calc2Value1.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Calc2Value1.Properties.Appearance.Options.UseTextOptions = true;
            this._opt2Calc2Value1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._opt2Calc2Value1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this._opt2Calc2Value1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this._opt2Calc2Value1.Properties.DisplayFormat.FormatString = "p1";
            this._opt2Calc2Value1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Calc2Value1.Properties.EditFormat.FormatString = "p1";
            this._opt2Calc2Value1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Calc2Value1.Properties.Mask.EditMask = "p1";
            this._opt2Calc2Value1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._opt2Calc2Value1.Size = new System.Drawing.Size(98, 20);
            this._opt2Calc2Value1.TabIndex = 9;
            // 
            // _opt2Cond2Value
            // 
            this._opt2Cond2Value.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this._opt2Cond2Value.Enabled = false;
            this._opt2Cond2Value.EnterMoveNextControl = true;
            this._opt2Cond2Value.Location = new System.Drawing.Point(87, 36);
            this._opt2Cond2Value.Name = "_opt2Cond2Value";
            this._opt2Cond2Value.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this._opt2Cond2Value.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Cond2Value.Properties.Appearance.Options.UseTextOptions = true;
            this._opt2Cond2Value.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._opt2Cond2Value.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this._opt2Cond2Value.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this._opt2Cond2Value.Properties.DisplayFormat.FormatString = "p1";
            this._opt2Cond2Value.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Cond2Value.Properties.EditFormat.FormatString = "p1";
            this._opt2Cond2Value.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Cond2Value.Properties.Mask.EditMask = "p1";
            this._opt2Cond2Value.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._opt2Cond2Value.Size = new System.Drawing.Size(53, 20);
            this._opt2Cond2Value.TabIndex = 4;
            // 
            // _opt2Cond1Value
            // 
            this._opt2Cond1Value.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this._opt2Cond1Value.Enabled = false;
            this._opt2Cond1Value.EnterMoveNextControl = true;
            this._opt2Cond1Value.Location = new System.Drawing.Point(87, 17);
            this._opt2Cond1Value.Name = "_opt2Cond1Value";
            this._opt2Cond1Value.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this._opt2Cond1Value.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Cond1Value.Properties.Appearance.Options.UseTextOptions = true;
            this._opt2Cond1Value.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._opt2Cond1Value.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this._opt2Cond1Value.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this._opt2Cond1Value.Properties.DisplayFormat.FormatString = "p1";
            this._opt2Cond1Value.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Cond1Value.Properties.EditFormat.FormatString = "p1";
            this._opt2Cond1Value.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Cond1Value.Properties.Mask.EditMask = "p1";
            this._opt2Cond1Value.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._opt2Cond1Value.Size = new System.Drawing.Size(53, 20);
            this._opt2Cond1Value.TabIndex = 2;
            // 
            // PFlabel15
            // 
            this.PFlabel15.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.PFlabel15.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PFlabel15.Location = new System.Drawing.Point(85, 210);
            this.PFlabel15.Name = "PFlabel15";
            this.PFlabel15.Size = new System.Drawing.Size(91, 13);
            this.PFlabel15.TabIndex = 216;
            this.PFlabel15.Text = " =  Metered kW x (";
            // 
            // labelControl76
            // 
            this.labelControl76.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl76.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelControl76.Location = new System.Drawing.Point(93, 102);
            this.labelControl76.Name = "labelControl76";
            this.labelControl76.Size = new System.Drawing.Size(8, 13);
            this.labelControl76.TabIndex = 215;
            this.labelControl76.Text = "=";
            // 
            // PFlabel5
            // 
            this.PFlabel5.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.PFlabel5.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PFlabel5.Location = new System.Drawing.Point(73, 39);
            this.PFlabel5.Name = "PFlabel5";
            this.PFlabel5.Size = new System.Drawing.Size(8, 13);
            this.PFlabel5.TabIndex = 214;
            this.PFlabel5.Text = ">";
            // 
            // PFlabel4
            // 
            this.PFlabel4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.PFlabel4.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PFlabel4.Location = new System.Drawing.Point(73, 20);
            this.PFlabel4.Name = "PFlabel4";
            this.PFlabel4.Size = new System.Drawing.Size(8, 13);
            this.PFlabel4.TabIndex = 213;
            this.PFlabel4.Text = "<";
            // 
            // PFlabel17
            // 
            this.PFlabel17.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.PFlabel17.Location = new System.Drawing.Point(23, 246);
            this.PFlabel17.Name = "PFlabel17";
            this.PFlabel17.Size = new System.Drawing.Size(10, 13);
            this.PFlabel17.TabIndex = 212;
            this.PFlabel17.Text = "or";
            // 
            // PFlabel14
            // 
            this.PFlabel14.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.PFlabel14.Location = new System.Drawing.Point(23, 193);
            this.PFlabel14.Name = "PFlabel14";
            this.PFlabel14.Size = new System.Drawing.Size(10, 13);
            this.PFlabel14.TabIndex = 209;
            this.PFlabel14.Text = "or";
            // 
            // PFlabel16
            // 
            this.PFlabel16.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.PFlabel16.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PFlabel16.Location = new System.Drawing.Point(279, 210);
            this.PFlabel16.Name = "PFlabel16";
            this.PFlabel16.Size = new System.Drawing.Size(75, 13);
            this.PFlabel16.TabIndex = 207;
            this.PFlabel16.Text = "/ Power Factor)";
            // 
            // PFlabel8
            // 
            this.PFlabel8.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.PFlabel8.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PFlabel8.Location = new System.Drawing.Point(106, 102);
            this.PFlabel8.Name = "PFlabel8";
            this.PFlabel8.Size = new System.Drawing.Size(58, 13);
            this.PFlabel8.TabIndex = 190;
            this.PFlabel8.Text = "Maximum of";
            // 
            // PFlabel7
            // 
            this.PFlabel7.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.PFlabel7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.PFlabel7.Location = new System.Drawing.Point(2, 81);
            this.PFlabel7.Name = "PFlabel7";
            this.PFlabel7.Size = new System.Drawing.Size(28, 13);
            this.PFlabel7.TabIndex = 188;
            this.PFlabel7.Text = "Then:";
            // 
            // PFlabel6
            // 
            this.PFlabel6.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.PFlabel6.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PFlabel6.Location = new System.Drawing.Point(146, 39);
            this.PFlabel6.Name = "PFlabel6";
            this.PFlabel6.Size = new System.Drawing.Size(28, 13);
            this.PFlabel6.TabIndex = 186;
            this.PFlabel6.Text = "of kW";
            // 
            // PFlabel3
            // 
            this.PFlabel3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.PFlabel3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.PFlabel3.Location = new System.Drawing.Point(2, 1);
            this.PFlabel3.Name = "PFlabel3";
            this.PFlabel3.Size = new System.Drawing.Size(12, 13);
            this.PFlabel3.TabIndex = 181;
            this.PFlabel3.Text = "If:";
            this.PFlabel3.Click += new System.EventHandler(this.PFlabel3_Click);
            // 
            // PFpanel3
            // 
            this.PFpanel3.Controls.Add(this._opt2Calc1Value2d1);
            this.PFpanel3.Controls.Add(this.PFlabel10d1);
            this.PFpanel3.Controls.Add(this._opt2Calc1Value1d1);
            this.PFpanel3.Controls.Add(this.PFlabel9d1);
            this.PFpanel3.Controls.Add(this._opt2Calc1Value4Active);
            this.PFpanel3.Controls.Add(this._opt2Calc1Value3Active);
            this.PFpanel3.Controls.Add(this._opt2Calc1Value2Active);
            this.PFpanel3.Controls.Add(this._opt2Calc1Value1Active);
            this.PFpanel3.Controls.Add(this._opt2Calc1Value4d2);
            this.PFpanel3.Controls.Add(this._opt2Calc1Value4d1);
            this.PFpanel3.Controls.Add(this._opt2Calc1Value3);
            this.PFpanel3.Controls.Add(this._opt2Calc1Value2d2);
            this.PFpanel3.Controls.Add(this._opt2Calc1Value1d2);
            this.PFpanel3.Controls.Add(this.PFlabel13);
            this.PFpanel3.Controls.Add(this.PFlabel12);
            this.PFpanel3.Controls.Add(this.PFlabel11);
            this.PFpanel3.Controls.Add(this.PFlabel10d2);
            this.PFpanel3.Controls.Add(this.PFlabel9d2);
            this.PFpanel3.Enabled = false;
            this.PFpanel3.Location = new System.Drawing.Point(148, 115);
            this.PFpanel3.Name = "PFpanel3";
            this.PFpanel3.Size = new System.Drawing.Size(309, 87);
            this.PFpanel3.TabIndex = 7;
            //
            // _opt2Calc1Value2d1
            //
            this._opt2Calc1Value2d1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this._opt2Calc1Value2d1.Enabled = false;
            this._opt2Calc1Value2d1.EnterMoveNextControl = true;
            this._opt2Calc1Value2d1.Location = new System.Drawing.Point(24, 22);
            this._opt2Calc1Value2d1.Name = "_opt2Calc1Value2d1";
            this._opt2Calc1Value2d1.Properties.Appearance.Options.UseTextOptions = true;
            this._opt2Calc1Value2d1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._opt2Calc1Value2d1.Properties.DisplayFormat.FormatString = "c2";
            this._opt2Calc1Value2d1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Calc1Value2d1.Properties.EditFormat.FormatString = "c2";
            this._opt2Calc1Value2d1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Calc1Value2d1.Properties.Mask.EditMask = "c2";
            this._opt2Calc1Value2d1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._opt2Calc1Value2d1.Size = new System.Drawing.Size(68, 20);
            this._opt2Calc1Value2d1.TabIndex = 5;
            //
            // PFlabel10d1
            //
            this.PFlabel10d1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.PFlabel10d1.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PFlabel10d1.Location = new System.Drawing.Point(97, 26);
            this.PFlabel10d1.Name = "PFlabel10d1";
            this.PFlabel10d1.Size = new System.Drawing.Size(9, 13);
            this.PFlabel10d1.TabIndex = 233;
            this.PFlabel10d1.Text = "x ";
            //
            // _opt2Calc1Value1d1
            //
            this._opt2Calc1Value1d1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this._opt2Calc1Value1d1.Enabled = false;
            this._opt2Calc1Value1d1.EnterMoveNextControl = true;
            this._opt2Calc1Value1d1.Location = new System.Drawing.Point(24, 3);
            this._opt2Calc1Value1d1.Name = "_opt2Calc1Value1d1";
            this._opt2Calc1Value1d1.Properties.Appearance.Options.UseTextOptions = true;
            this._opt2Calc1Value1d1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._opt2Calc1Value1d1.Properties.DisplayFormat.FormatString = "c2";
            this._opt2Calc1Value1d1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Calc1Value1d1.Properties.EditFormat.FormatString = "c2";
            this._opt2Calc1Value1d1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Calc1Value1d1.Properties.Mask.EditMask = "c2";
            this._opt2Calc1Value1d1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._opt2Calc1Value1d1.Size = new System.Drawing.Size(68, 20);
            this._opt2Calc1Value1d1.TabIndex = 2;
            //
            // PFlabel9d1
            //
            this.PFlabel9d1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.PFlabel9d1.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PFlabel9d1.Location = new System.Drawing.Point(97, 7);
            this.PFlabel9d1.Name = "PFlabel9d1";
            this.PFlabel9d1.Size = new System.Drawing.Size(9, 13);
            this.PFlabel9d1.TabIndex = 231;
            this.PFlabel9d1.Text = "x ";
            //
            // _opt2Calc1Value4Active
            //
            this._opt2Calc1Value4Active.Location = new System.Drawing.Point(3, 60);
            this._opt2Calc1Value4Active.Name = "_opt2Calc1Value4Active";
            this._opt2Calc1Value4Active.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._opt2Calc1Value4Active.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Calc1Value4Active.Properties.Caption = "";
            this._opt2Calc1Value4Active.Size = new System.Drawing.Size(19, 19);
            this._opt2Calc1Value4Active.TabIndex = 9;
            this._opt2Calc1Value4Active.CheckedChanged += new System.EventHandler(this._opt2Calc1Value4Active_CheckedChanged);
            // 
            // _opt2Calc1Value3Active
            // 
            this._opt2Calc1Value3Active.Location = new System.Drawing.Point(3, 41);
            this._opt2Calc1Value3Active.Name = "_opt2Calc1Value3Active";
            this._opt2Calc1Value3Active.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._opt2Calc1Value3Active.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Calc1Value3Active.Properties.Caption = "";
            this._opt2Calc1Value3Active.Size = new System.Drawing.Size(19, 19);
            this._opt2Calc1Value3Active.TabIndex = 7;
            this._opt2Calc1Value3Active.CheckedChanged += new System.EventHandler(this._opt2Calc1Value3Active_CheckedChanged);
            // 
            // _opt2Calc1Value2Active
            // 
            this._opt2Calc1Value2Active.Location = new System.Drawing.Point(3, 22);
            this._opt2Calc1Value2Active.Name = "_opt2Calc1Value2Active";
            this._opt2Calc1Value2Active.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._opt2Calc1Value2Active.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Calc1Value2Active.Properties.Caption = "";
            this._opt2Calc1Value2Active.Size = new System.Drawing.Size(19, 19);
            this._opt2Calc1Value2Active.TabIndex = 4;
            this._opt2Calc1Value2Active.CheckedChanged += new System.EventHandler(this._opt2Calc1Value2Active_CheckedChanged);
            // 
            // _opt2Calc1Value1Active
            // 
            this._opt2Calc1Value1Active.Location = new System.Drawing.Point(3, 3);
            this._opt2Calc1Value1Active.Name = "_opt2Calc1Value1Active";
            this._opt2Calc1Value1Active.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._opt2Calc1Value1Active.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Calc1Value1Active.Properties.Caption = "";
            this._opt2Calc1Value1Active.Size = new System.Drawing.Size(19, 19);
            this._opt2Calc1Value1Active.TabIndex = 1;
            this._opt2Calc1Value1Active.CheckedChanged += new System.EventHandler(this._opt2Calc1Value1Active_CheckedChanged);
            // 
            // _opt2Calc1Value4d2
            // 
            this._opt2Calc1Value4d2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this._opt2Calc1Value4d2.Enabled = false;
            this._opt2Calc1Value4d2.EnterMoveNextControl = true;
            this._opt2Calc1Value4d2.Location = new System.Drawing.Point(195, 60);
            this._opt2Calc1Value4d2.Name = "_opt2Calc1Value4d2";
            this._opt2Calc1Value4d2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this._opt2Calc1Value4d2.Properties.Appearance.Options.UseForeColor = true;
            this._opt2Calc1Value4d2.Properties.Appearance.Options.UseTextOptions = true;
            this._opt2Calc1Value4d2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._opt2Calc1Value4d2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this._opt2Calc1Value4d2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this._opt2Calc1Value4d2.Properties.DisplayFormat.FormatString = "p1";
            this._opt2Calc1Value4d2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Calc1Value4d2.Properties.EditFormat.FormatString = "p1";
            this._opt2Calc1Value4d2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Calc1Value4d2.Properties.Mask.EditMask = "p1";
            this._opt2Calc1Value4d2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._opt2Calc1Value4d2.Size = new System.Drawing.Size(68, 20);
            this._opt2Calc1Value4d2.TabIndex = 11;
            // 
            // _opt2Calc1Value4d1
            // 
            this._opt2Calc1Value4d1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this._opt2Calc1Value4d1.Enabled = false;
            this._opt2Calc1Value4d1.EnterMoveNextControl = true;
            this._opt2Calc1Value4d1.Location = new System.Drawing.Point(24, 60);
            this._opt2Calc1Value4d1.Name = "_opt2Calc1Value4d1";
            this._opt2Calc1Value4d1.Properties.Appearance.Options.UseTextOptions = true;
            this._opt2Calc1Value4d1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._opt2Calc1Value4d1.Properties.DisplayFormat.FormatString = "c2";
            this._opt2Calc1Value4d1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Calc1Value4d1.Properties.EditFormat.FormatString = "c2";
            this._opt2Calc1Value4d1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._opt2Calc1Value4d1.Properties.Mask.EditMask = "c2";
            this._opt2Calc1Value4d1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this._opt2Calc1Value4d1.Size = new System.Drawing.Size(68, 20);
            this._opt2Calc1Value4d1.TabIndex = 10;
            // 
            // _opt2Calc1Value3
            // 
            this._opt2Calc1Value3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this._opt2Calc1Value3.Enabled = false;
            this._opt2Calc1Value3.EnterMoveNextControl = true;
            this._opt2Calc1Value3.Location = new System.Drawing.Point(24, 41);
            this._opt2Calc1Value3.Name = "_opt2Calc1Value3";
            this._opt2Calc1Value3.Properties.Appearance.Options.UseTextOptions = true;
        }
    }
}
