namespace Sytebex.Shell.View
{
    public partial class RateMaxMinMonthlyItemView : BaseView
    {
        private void InitializeComponent()
        {
            this._labelName = new DevExpress.XtraEditors.LabelControl();
            this.panelMain = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControl4 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPeriodDeviation = new System.Windows.Forms.Panel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this._periodDeviation = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this._prorateMonthlyCharges = new DevExpress.XtraEditors.CheckEdit();
            this.panelSeparator2 = new System.Windows.Forms.Panel();
            this.xtraTabControl3 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.chkMaxTotalBill = new DevExpress.XtraEditors.CheckEdit();
            this.chkMinTotalBill = new DevExpress.XtraEditors.CheckEdit();
            this.chkMaxDemandRate = new DevExpress.XtraEditors.CheckEdit();
            this.chkMinDemandRate = new DevExpress.XtraEditors.CheckEdit();
            this.chkMaxConsumptionRate = new DevExpress.XtraEditors.CheckEdit();
            this.chkMinConsumptionRate = new DevExpress.XtraEditors.CheckEdit();
            this.chkDailyCharge = new DevExpress.XtraEditors.CheckEdit();
            this.chkMonthlyCharge = new DevExpress.XtraEditors.CheckEdit();
            this.mmcLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.mmcLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.panelSeason2 = new System.Windows.Forms.Panel();
            this.mmcDateEditFrom2 = new DevExpress.XtraEditors.TextEdit();
            this.seasonLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.mmcMonthlyCharge2 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMinKWh2 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMinKW2 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMinTotalBill2 = new DevExpress.XtraEditors.TextEdit();
            this.mmcDailyCharge2 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMaxKWh2 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMaxKW2 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMaxTotalBill2 = new DevExpress.XtraEditors.TextEdit();
            this.mmcDateEditTo2 = new DevExpress.XtraEditors.TextEdit();
            this.panelSeason3 = new System.Windows.Forms.Panel();
            this.mmcDateEditFrom3 = new DevExpress.XtraEditors.TextEdit();
            this.mmcDateEditTo3 = new DevExpress.XtraEditors.TextEdit();
            this.seasonLabel3 = new DevExpress.XtraEditors.LabelControl();
            this.mmcMonthlyCharge3 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMinKWh3 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMinKW3 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMinTotalBill3 = new DevExpress.XtraEditors.TextEdit();
            this.mmcDailyCharge3 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMaxKWh3 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMaxKW3 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMaxTotalBill3 = new DevExpress.XtraEditors.TextEdit();
            this.panelSeason4 = new System.Windows.Forms.Panel();
            this.mmcDateEditFrom4 = new DevExpress.XtraEditors.TextEdit();
            this.mmcDateEditTo4 = new DevExpress.XtraEditors.TextEdit();
            this.seasonLabel4 = new DevExpress.XtraEditors.LabelControl();
            this.mmcMonthlyCharge4 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMinKWh4 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMinKW4 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMinTotalBill4 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMaxKW4 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMaxTotalBill4 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMaxKWh4 = new DevExpress.XtraEditors.TextEdit();
            this.mmcDailyCharge4 = new DevExpress.XtraEditors.TextEdit();
            this.panelSeason1 = new System.Windows.Forms.Panel();
            this.mmcDateEditTo1 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMonthlyCharge1 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMinKWh1 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMinKW1 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMinTotalBill1 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMaxTotalBill1 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMaxKW1 = new DevExpress.XtraEditors.TextEdit();
            this.mmcMaxKWh1 = new DevExpress.XtraEditors.TextEdit();
            this.mmcDailyCharge1 = new DevExpress.XtraEditors.TextEdit();
            this.seasonLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.mmcDateEditFrom1 = new DevExpress.XtraEditors.TextEdit();
            this.panelSeparator1 = new System.Windows.Forms.Panel();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.radioChargesFor = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelCover = new DevExpress.XtraEditors.GroupControl();
            this.panelName = new System.Windows.Forms.Panel();
            this.panelContainer = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl4)).BeginInit();
            this.xtraTabControl4.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.panelPeriodDeviation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._periodDeviation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._prorateMonthlyCharges.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl3)).BeginInit();
            this.xtraTabControl3.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxTotalBill.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMinTotalBill.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxDemandRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMinDemandRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxConsumptionRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMinConsumptionRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDailyCharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonthlyCharge.Properties)).BeginInit();
            this.panelSeason2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditFrom2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMonthlyCharge2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKWh2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKW2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinTotalBill2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDailyCharge2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKWh2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKW2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxTotalBill2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditTo2.Properties)).BeginInit();
            this.panelSeason3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditFrom3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditTo3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMonthlyCharge3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKWh3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKW3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinTotalBill3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDailyCharge3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKWh3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKW3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxTotalBill3.Properties)).BeginInit();
            this.panelSeason4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditFrom4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditTo4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMonthlyCharge4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKWh4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKW4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinTotalBill4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKW4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxTotalBill4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKWh4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDailyCharge4.Properties)).BeginInit();
            this.panelSeason1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditTo1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMonthlyCharge1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKWh1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKW1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinTotalBill1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxTotalBill1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKW1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKWh1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDailyCharge1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditFrom1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioChargesFor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCover)).BeginInit();
            this.panelName.SuspendLayout();
            this.panelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // _labelName
            // 
            this._labelName.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this._labelName.Location = new System.Drawing.Point(9, 9);
            this._labelName.Name = "_labelName";
            this._labelName.Size = new System.Drawing.Size(196, 16);
            this._labelName.TabIndex = 18;
            this._labelName.Text = "Maximum and Minimum Charge";
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.xtraTabControl4);
            this.panelMain.Controls.Add(this.panelSeparator2);
            this.panelMain.Controls.Add(this.xtraTabControl3);
            this.panelMain.Controls.Add(this.panelSeparator1);
            this.panelMain.Controls.Add(this.xtraTabControl1);
            this.panelMain.Controls.Add(this.panelCover);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMain.Location = new System.Drawing.Point(0, 31);
            this.panelMain.MinimumSize = new System.Drawing.Size(594, 430);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(5, 5, 3, 6);
            this.panelMain.ShowCaption = false;
            this.panelMain.Size = new System.Drawing.Size(594, 430);
            this.panelMain.TabIndex = 19;
            // 
            // xtraTabControl4
            // 
            this.xtraTabControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.xtraTabControl4.Location = new System.Drawing.Point(7, 360);
            this.xtraTabControl4.Name = "xtraTabControl4";
            this.xtraTabControl4.SelectedTabPage = this.xtraTabPage3;
            this.xtraTabControl4.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl4.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl4.Size = new System.Drawing.Size(582, 67);
            this.xtraTabControl4.TabIndex = 4;
            this.xtraTabControl4.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage3});
            this.xtraTabControl4.TabStop = false;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.panelPeriodDeviation);
            this.xtraTabPage3.Controls.Add(this._prorateMonthlyCharges);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(576, 61);
            this.xtraTabPage3.Text = "xtraTabPage3";
            // 
            // panelPeriodDeviation
            // 
            this.panelPeriodDeviation.Controls.Add(this.labelControl2);
            this.panelPeriodDeviation.Controls.Add(this._periodDeviation);
            this.panelPeriodDeviation.Controls.Add(this.labelControl3);
            this.panelPeriodDeviation.Enabled = false;
            this.panelPeriodDeviation.Location = new System.Drawing.Point(23, 9);
            this.panelPeriodDeviation.Name = "panelPeriodDeviation";
            this.panelPeriodDeviation.Size = new System.Drawing.Size(213, 21);
            this.panelPeriodDeviation.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(125, 13);
            this.labelControl2.TabIndex = 468;
            this.labelControl2.Text = "Period deviation threshold";
            // 
            // _periodDeviation
            // 
            this._periodDeviation.EditValue = "10";
            this._periodDeviation.Location = new System.Drawing.Point(134, 0);
            this._periodDeviation.Name = "_periodDeviation";
            this._periodDeviation.Properties.Appearance.Options.UseTextOptions = true;
            this._periodDeviation.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._periodDeviation.Size = new System.Drawing.Size(21, 20);
            this._periodDeviation.TabIndex = 454;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(161, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(23, 13);
            this.labelControl3.TabIndex = 467;
            this.labelControl3.Text = "days";
            // 
            // _prorateMonthlyCharges
            // 
            this._prorateMonthlyCharges.Location = new System.Drawing.Point(23, 31);
            this._prorateMonthlyCharges.Name = "_prorateMonthlyCharges";
            this._prorateMonthlyCharges.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._prorateMonthlyCharges.Properties.Appearance.Options.UseForeColor = true;
            this._prorateMonthlyCharges.Properties.Appearance.Options.UseTextOptions = true;
            this._prorateMonthlyCharges.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._prorateMonthlyCharges.Properties.Caption = "Prorate monthly charge by days where bill period deviation exceeds threshold value";
            this._prorateMonthlyCharges.Properties.FullFocusRect = true;
            this._prorateMonthlyCharges.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._prorateMonthlyCharges.Size = new System.Drawing.Size(427, 19);
            this._prorateMonthlyCharges.TabIndex = 2;
            this._prorateMonthlyCharges.CheckedChanged += new System.EventHandler(this._prorateMonthlyCharges_CheckedChanged);
            // 
            // panelSeparator2
            // 
            this.panelSeparator2.BackColor = System.Drawing.Color.Transparent;
            this.panelSeparator2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSeparator2.Location = new System.Drawing.Point(7, 357);
            this.panelSeparator2.Name = "panelSeparator2";
            this.panelSeparator2.Size = new System.Drawing.Size(582, 3);
            this.panelSeparator2.TabIndex = 451;
            // 
            // xtraTabControl3
            // 
            this.xtraTabControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.xtraTabControl3.Location = new System.Drawing.Point(7, 46);
            this.xtraTabControl3.Name = "xtraTabControl3";
            this.xtraTabControl3.SelectedTabPage = this.xtraTabPage2;
            this.xtraTabControl3.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl3.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl3.Size = new System.Drawing.Size(582, 311);
            this.xtraTabControl3.TabIndex = 3;
            this.xtraTabControl3.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage2});
            this.xtraTabControl3.TabStop = false;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.xtraTabControl2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Padding = new System.Windows.Forms.Padding(9, 9, 6, 6);
            this.xtraTabPage2.Size = new System.Drawing.Size(576, 305);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl2.Location = new System.Drawing.Point(9, 9);
            this.xtraTabControl2.MultiLine = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage6;
            this.xtraTabControl2.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl2.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl2.Size = new System.Drawing.Size(561, 290);
            this.xtraTabControl2.TabIndex = 2;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage6});
            this.xtraTabControl2.TabStop = false;
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Controls.Add(this.chkMaxTotalBill);
            this.xtraTabPage6.Controls.Add(this.chkMinTotalBill);
            this.xtraTabPage6.Controls.Add(this.chkMaxDemandRate);
            this.xtraTabPage6.Controls.Add(this.chkMinDemandRate);
            this.xtraTabPage6.Controls.Add(this.chkMaxConsumptionRate);
            this.xtraTabPage6.Controls.Add(this.chkMinConsumptionRate);
            this.xtraTabPage6.Controls.Add(this.chkDailyCharge);
            this.xtraTabPage6.Controls.Add(this.chkMonthlyCharge);
            this.xtraTabPage6.Controls.Add(this.mmcLabel2);
            this.xtraTabPage6.Controls.Add(this.mmcLabel1);
            this.xtraTabPage6.Controls.Add(this.panelSeason2);
            this.xtraTabPage6.Controls.Add(this.panelSeason3);
            this.xtraTabPage6.Controls.Add(this.panelSeason4);
            this.xtraTabPage6.Controls.Add(this.panelSeason1);
            this.xtraTabPage6.Name = "xtraTabPage6";
            this.xtraTabPage6.Size = new System.Drawing.Size(555, 284);
            this.xtraTabPage6.Text = "xtraTabPage6";
            // 
            // chkMaxTotalBill
            // 
            this.chkMaxTotalBill.Location = new System.Drawing.Point(21, 251);
            this.chkMaxTotalBill.Name = "chkMaxTotalBill";
            this.chkMaxTotalBill.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkMaxTotalBill.Properties.Appearance.Options.UseForeColor = true;
            this.chkMaxTotalBill.Properties.Appearance.Options.UseTextOptions = true;
            this.chkMaxTotalBill.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkMaxTotalBill.Properties.Caption = "Maximum Total Bill";
            this.chkMaxTotalBill.Size = new System.Drawing.Size(141, 19);
            this.chkMaxTotalBill.TabIndex = 8;
            this.chkMaxTotalBill.CheckedChanged += new System.EventHandler(this.chkMaxTotalBill_CheckedChanged);
            // 
            // chkMinTotalBill
            // 
            this.chkMinTotalBill.Location = new System.Drawing.Point(21, 231);
            this.chkMinTotalBill.Name = "chkMinTotalBill";
            this.chkMinTotalBill.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkMinTotalBill.Properties.Appearance.Options.UseForeColor = true;
            this.chkMinTotalBill.Properties.Appearance.Options.UseTextOptions = true;
            this.chkMinTotalBill.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkMinTotalBill.Properties.Caption = "Minimum Total Bill";
            this.chkMinTotalBill.Size = new System.Drawing.Size(141, 19);
            this.chkMinTotalBill.TabIndex = 7;
            this.chkMinTotalBill.CheckedChanged += new System.EventHandler(this.chkMinTotalBill_CheckedChanged);
            // 
            // chkMaxDemandRate
            // 
            this.chkMaxDemandRate.Location = new System.Drawing.Point(21, 201);
            this.chkMaxDemandRate.Name = "chkMaxDemandRate";
            this.chkMaxDemandRate.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkMaxDemandRate.Properties.Appearance.Options.UseForeColor = true;
            this.chkMaxDemandRate.Properties.Appearance.Options.UseTextOptions = true;
            this.chkMaxDemandRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkMaxDemandRate.Properties.Caption = "Maximum $/kW";
            this.chkMaxDemandRate.Size = new System.Drawing.Size(141, 19);
            this.chkMaxDemandRate.TabIndex = 6;
            this.chkMaxDemandRate.CheckedChanged += new System.EventHandler(this.chkMaxKW_CheckedChanged);
            // 
            // chkMinDemandRate
            // 
            this.chkMinDemandRate.Location = new System.Drawing.Point(21, 182);
            this.chkMinDemandRate.Name = "chkMinDemandRate";
            this.chkMinDemandRate.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkMinDemandRate.Properties.Appearance.Options.UseForeColor = true;
            this.chkMinDemandRate.Properties.Appearance.Options.UseTextOptions = true;
            this.chkMinDemandRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkMinDemandRate.Properties.Caption = "Minimum $/kW";
            this.chkMinDemandRate.Size = new System.Drawing.Size(141, 19);
            this.chkMinDemandRate.TabIndex = 5;
            this.chkMinDemandRate.CheckedChanged += new System.EventHandler(this.chkMinKW_CheckedChanged);
            // 
            // chkMaxConsumptionRate
            // 
            this.chkMaxConsumptionRate.Location = new System.Drawing.Point(21, 152);
            this.chkMaxConsumptionRate.Name = "chkMaxConsumptionRate";
            this.chkMaxConsumptionRate.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkMaxConsumptionRate.Properties.Appearance.Options.UseForeColor = true;
            this.chkMaxConsumptionRate.Properties.Appearance.Options.UseTextOptions = true;
            this.chkMaxConsumptionRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkMaxConsumptionRate.Properties.Caption = "Maximum $/kWh";
            this.chkMaxConsumptionRate.Size = new System.Drawing.Size(141, 19);
            this.chkMaxConsumptionRate.TabIndex = 4;
            this.chkMaxConsumptionRate.CheckedChanged += new System.EventHandler(this.chkMaxKWh_CheckedChanged);
            // 
            // chkMinConsumptionRate
            // 
            this.chkMinConsumptionRate.Location = new System.Drawing.Point(21, 133);
            this.chkMinConsumptionRate.Name = "chkMinConsumptionRate";
            this.chkMinConsumptionRate.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkMinConsumptionRate.Properties.Appearance.Options.UseForeColor = true;
            this.chkMinConsumptionRate.Properties.Appearance.Options.UseTextOptions = true;
            this.chkMinConsumptionRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkMinConsumptionRate.Properties.Caption = "Minimum $/kWh";
            this.chkMinConsumptionRate.Size = new System.Drawing.Size(141, 19);
            this.chkMinConsumptionRate.TabIndex = 3;
            this.chkMinConsumptionRate.CheckedChanged += new System.EventHandler(this.chkMinKWh_CheckedChanged);
            // 
            // chkDailyCharge
            // 
            this.chkDailyCharge.Location = new System.Drawing.Point(21, 102);
            this.chkDailyCharge.Name = "chkDailyCharge";
            this.chkDailyCharge.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkDailyCharge.Properties.Appearance.Options.UseForeColor = true;
            this.chkDailyCharge.Properties.Appearance.Options.UseTextOptions = true;
            this.chkDailyCharge.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkDailyCharge.Properties.Caption = "Daily Charge";
            this.chkDailyCharge.Size = new System.Drawing.Size(141, 19);
            this.chkDailyCharge.TabIndex = 2;
            this.chkDailyCharge.CheckedChanged += new System.EventHandler(this.chkDailyCharge_CheckedChanged);
            // 
            // chkMonthlyCharge
            // 
            this.chkMonthlyCharge.Location = new System.Drawing.Point(21, 83);
            this.chkMonthlyCharge.Name = "chkMonthlyCharge";
            this.chkMonthlyCharge.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkMonthlyCharge.Properties.Appearance.Options.UseForeColor = true;
            this.chkMonthlyCharge.Properties.Appearance.Options.UseTextOptions = true;
            this.chkMonthlyCharge.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkMonthlyCharge.Properties.Caption = "Monthly Charge";
            this.chkMonthlyCharge.Size = new System.Drawing.Size(141, 19);
            this.chkMonthlyCharge.TabIndex = 1;
            this.chkMonthlyCharge.CheckedChanged += new System.EventHandler(this.chkMonthlyCharge_CheckedChanged);
            // 
            // mmcLabel2
            // 
            this.mmcLabel2.Location = new System.Drawing.Point(101, 55);
            this.mmcLabel2.Name = "mmcLabel2";
            this.mmcLabel2.Size = new System.Drawing.Size(58, 13);
            this.mmcLabel2.TabIndex = 434;
            this.mmcLabel2.Text = "Effective To";
            // 
            // mmcLabel1
            // 
            this.mmcLabel1.Location = new System.Drawing.Point(89, 36);
            this.mmcLabel1.Name = "mmcLabel1";
            this.mmcLabel1.Size = new System.Drawing.Size(70, 13);
            this.mmcLabel1.TabIndex = 433;
            this.mmcLabel1.Text = "Effective From";
            // 
            // panelSeason2
            // 
            this.panelSeason2.Controls.Add(this.mmcDateEditFrom2);
            this.panelSeason2.Controls.Add(this.seasonLabel2);
            this.panelSeason2.Controls.Add(this.mmcMonthlyCharge2);
            this.panelSeason2.Controls.Add(this.mmcMinKWh2);
            this.panelSeason2.Controls.Add(this.mmcMinKW2);
            this.panelSeason2.Controls.Add(this.mmcMinTotalBill2);
            this.panelSeason2.Controls.Add(this.mmcDailyCharge2);
            this.panelSeason2.Controls.Add(this.mmcMaxKWh2);
            this.panelSeason2.Controls.Add(this.mmcMaxKW2);
            this.panelSeason2.Controls.Add(this.mmcMaxTotalBill2);
            this.panelSeason2.Controls.Add(this.mmcDateEditTo2);
            this.panelSeason2.Location = new System.Drawing.Point(261, 7);
            this.panelSeason2.Name = "panelSeason2";
            this.panelSeason2.Size = new System.Drawing.Size(93, 268);
            this.panelSeason2.TabIndex = 10;
            this.panelSeason2.Visible = false;
            // 
            // mmcDateEditFrom2
            // 
            this.mmcDateEditFrom2.Location = new System.Drawing.Point(2, 25);
            this.mmcDateEditFrom2.Name = "mmcDateEditFrom2";
            this.mmcDateEditFrom2.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcDateEditFrom2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mmcDateEditFrom2.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mmcDateEditFrom2.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.mmcDateEditFrom2.Properties.DisplayFormat.FormatString = "m";
            this.mmcDateEditFrom2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.mmcDateEditFrom2.Properties.ReadOnly = true;
            this.mmcDateEditFrom2.Size = new System.Drawing.Size(83, 20);
            this.mmcDateEditFrom2.TabIndex = 333;
            this.mmcDateEditFrom2.TabStop = false;
            // 
            // seasonLabel2
            // 
            this.seasonLabel2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.seasonLabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.seasonLabel2.Location = new System.Drawing.Point(2, 4);
            this.seasonLabel2.Name = "seasonLabel2";
            this.seasonLabel2.Size = new System.Drawing.Size(83, 18);
            this.seasonLabel2.TabIndex = 441;
            this.seasonLabel2.Text = "Season 2";
            this.seasonLabel2.ToolTip = "Double click to edit";
            // 
            // mmcMonthlyCharge2
            // 
            this.mmcMonthlyCharge2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMonthlyCharge2.Enabled = false;
            this.mmcMonthlyCharge2.EnterMoveNextControl = true;
            this.mmcMonthlyCharge2.Location = new System.Drawing.Point(2, 75);
            this.mmcMonthlyCharge2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMonthlyCharge2.Name = "mmcMonthlyCharge2";
            this.mmcMonthlyCharge2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMonthlyCharge2.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMonthlyCharge2.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMonthlyCharge2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMonthlyCharge2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMonthlyCharge2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMonthlyCharge2.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMonthlyCharge2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMonthlyCharge2.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMonthlyCharge2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMonthlyCharge2.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMonthlyCharge2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMonthlyCharge2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMonthlyCharge2.Size = new System.Drawing.Size(83, 20);
            this.mmcMonthlyCharge2.TabIndex = 342;
            // 
            // mmcMinKWh2
            // 
            this.mmcMinKWh2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMinKWh2.Enabled = false;
            this.mmcMinKWh2.EnterMoveNextControl = true;
            this.mmcMinKWh2.Location = new System.Drawing.Point(2, 125);
            this.mmcMinKWh2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMinKWh2.Name = "mmcMinKWh2";
            this.mmcMinKWh2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMinKWh2.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMinKWh2.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMinKWh2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMinKWh2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMinKWh2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMinKWh2.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKWh2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKWh2.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKWh2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKWh2.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMinKWh2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMinKWh2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMinKWh2.Size = new System.Drawing.Size(83, 20);
            this.mmcMinKWh2.TabIndex = 352;
            // 
            // mmcMinKW2
            // 
            this.mmcMinKW2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMinKW2.Enabled = false;
            this.mmcMinKW2.EnterMoveNextControl = true;
            this.mmcMinKW2.Location = new System.Drawing.Point(2, 174);
            this.mmcMinKW2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMinKW2.Name = "mmcMinKW2";
            this.mmcMinKW2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMinKW2.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMinKW2.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMinKW2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMinKW2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMinKW2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMinKW2.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKW2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKW2.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKW2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKW2.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMinKW2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMinKW2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMinKW2.Size = new System.Drawing.Size(83, 20);
            this.mmcMinKW2.TabIndex = 362;
            // 
            // mmcMinTotalBill2
            // 
            this.mmcMinTotalBill2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMinTotalBill2.Enabled = false;
            this.mmcMinTotalBill2.EnterMoveNextControl = true;
            this.mmcMinTotalBill2.Location = new System.Drawing.Point(2, 224);
            this.mmcMinTotalBill2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMinTotalBill2.Name = "mmcMinTotalBill2";
            this.mmcMinTotalBill2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMinTotalBill2.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMinTotalBill2.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMinTotalBill2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMinTotalBill2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMinTotalBill2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMinTotalBill2.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinTotalBill2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinTotalBill2.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinTotalBill2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinTotalBill2.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMinTotalBill2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMinTotalBill2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMinTotalBill2.Size = new System.Drawing.Size(83, 20);
            this.mmcMinTotalBill2.TabIndex = 372;
            // 
            // mmcDailyCharge2
            // 
            this.mmcDailyCharge2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcDailyCharge2.Enabled = false;
            this.mmcDailyCharge2.EnterMoveNextControl = true;
            this.mmcDailyCharge2.Location = new System.Drawing.Point(2, 94);
            this.mmcDailyCharge2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcDailyCharge2.Name = "mmcDailyCharge2";
            this.mmcDailyCharge2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcDailyCharge2.Properties.Appearance.Options.UseForeColor = true;
            this.mmcDailyCharge2.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcDailyCharge2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcDailyCharge2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcDailyCharge2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcDailyCharge2.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcDailyCharge2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcDailyCharge2.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcDailyCharge2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcDailyCharge2.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcDailyCharge2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcDailyCharge2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcDailyCharge2.Size = new System.Drawing.Size(83, 20);
            this.mmcDailyCharge2.TabIndex = 347;
            // 
            // mmcMaxKWh2
            // 
            this.mmcMaxKWh2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMaxKWh2.Enabled = false;
            this.mmcMaxKWh2.EnterMoveNextControl = true;
            this.mmcMaxKWh2.Location = new System.Drawing.Point(2, 144);
            this.mmcMaxKWh2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMaxKWh2.Name = "mmcMaxKWh2";
            this.mmcMaxKWh2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMaxKWh2.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMaxKWh2.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMaxKWh2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMaxKWh2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMaxKWh2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMaxKWh2.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKWh2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKWh2.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKWh2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKWh2.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMaxKWh2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMaxKWh2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMaxKWh2.Size = new System.Drawing.Size(83, 20);
            this.mmcMaxKWh2.TabIndex = 357;
            // 
            // mmcMaxKW2
            // 
            this.mmcMaxKW2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMaxKW2.Enabled = false;
            this.mmcMaxKW2.EnterMoveNextControl = true;
            this.mmcMaxKW2.Location = new System.Drawing.Point(2, 193);
            this.mmcMaxKW2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMaxKW2.Name = "mmcMaxKW2";
            this.mmcMaxKW2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMaxKW2.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMaxKW2.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMaxKW2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMaxKW2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMaxKW2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMaxKW2.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKW2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKW2.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKW2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKW2.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMaxKW2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMaxKW2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMaxKW2.Size = new System.Drawing.Size(83, 20);
            this.mmcMaxKW2.TabIndex = 367;
            // 
            // mmcMaxTotalBill2
            // 
            this.mmcMaxTotalBill2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMaxTotalBill2.Enabled = false;
            this.mmcMaxTotalBill2.EnterMoveNextControl = true;
            this.mmcMaxTotalBill2.Location = new System.Drawing.Point(2, 243);
            this.mmcMaxTotalBill2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMaxTotalBill2.Name = "mmcMaxTotalBill2";
            this.mmcMaxTotalBill2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMaxTotalBill2.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMaxTotalBill2.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMaxTotalBill2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMaxTotalBill2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMaxTotalBill2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMaxTotalBill2.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxTotalBill2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxTotalBill2.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxTotalBill2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxTotalBill2.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMaxTotalBill2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMaxTotalBill2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMaxTotalBill2.Size = new System.Drawing.Size(83, 20);
            this.mmcMaxTotalBill2.TabIndex = 377;
            // 
            // mmcDateEditTo2
            // 
            this.mmcDateEditTo2.Location = new System.Drawing.Point(2, 44);
            this.mmcDateEditTo2.Name = "mmcDateEditTo2";
            this.mmcDateEditTo2.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcDateEditTo2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mmcDateEditTo2.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mmcDateEditTo2.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.mmcDateEditTo2.Properties.DisplayFormat.FormatString = "m";
            this.mmcDateEditTo2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.mmcDateEditTo2.Properties.ReadOnly = true;
            this.mmcDateEditTo2.Size = new System.Drawing.Size(83, 20);
            this.mmcDateEditTo2.TabIndex = 337;
            this.mmcDateEditTo2.TabStop = false;
            // 
            // panelSeason3
            // 
            this.panelSeason3.Controls.Add(this.mmcDateEditFrom3);
            this.panelSeason3.Controls.Add(this.mmcDateEditTo3);
            this.panelSeason3.Controls.Add(this.seasonLabel3);
            this.panelSeason3.Controls.Add(this.mmcMonthlyCharge3);
            this.panelSeason3.Controls.Add(this.mmcMinKWh3);
            this.panelSeason3.Controls.Add(this.mmcMinKW3);
            this.panelSeason3.Controls.Add(this.mmcMinTotalBill3);
            this.panelSeason3.Controls.Add(this.mmcDailyCharge3);
            this.panelSeason3.Controls.Add(this.mmcMaxKWh3);
            this.panelSeason3.Controls.Add(this.mmcMaxKW3);
            this.panelSeason3.Controls.Add(this.mmcMaxTotalBill3);
            this.panelSeason3.Location = new System.Drawing.Point(353, 7);
            this.panelSeason3.Name = "panelSeason3";
            this.panelSeason3.Size = new System.Drawing.Size(93, 268);
            this.panelSeason3.TabIndex = 11;
            this.panelSeason3.Visible = false;
            // 
            // mmcDateEditFrom3
            // 
            this.mmcDateEditFrom3.Location = new System.Drawing.Point(2, 26);
            this.mmcDateEditFrom3.Name = "mmcDateEditFrom3";
            this.mmcDateEditFrom3.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcDateEditFrom3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mmcDateEditFrom3.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mmcDateEditFrom3.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.mmcDateEditFrom3.Properties.DisplayFormat.FormatString = "m";
            this.mmcDateEditFrom3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.mmcDateEditFrom3.Properties.ReadOnly = true;
            this.mmcDateEditFrom3.Size = new System.Drawing.Size(83, 20);
            this.mmcDateEditFrom3.TabIndex = 334;
            this.mmcDateEditFrom3.TabStop = false;
            // 
            // mmcDateEditTo3
            // 
            this.mmcDateEditTo3.Location = new System.Drawing.Point(2, 45);
            this.mmcDateEditTo3.Name = "mmcDateEditTo3";
            this.mmcDateEditTo3.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcDateEditTo3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mmcDateEditTo3.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mmcDateEditTo3.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.mmcDateEditTo3.Properties.DisplayFormat.FormatString = "m";
            this.mmcDateEditTo3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.mmcDateEditTo3.Properties.ReadOnly = true;
            this.mmcDateEditTo3.Size = new System.Drawing.Size(83, 20);
            this.mmcDateEditTo3.TabIndex = 338;
            this.mmcDateEditTo3.TabStop = false;
            // 
            // seasonLabel3
            // 
            this.seasonLabel3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.seasonLabel3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.seasonLabel3.Location = new System.Drawing.Point(2, 4);
            this.seasonLabel3.Name = "seasonLabel3";
            this.seasonLabel3.Size = new System.Drawing.Size(83, 18);
            this.seasonLabel3.TabIndex = 442;
            this.seasonLabel3.Text = "Season 3";
            this.seasonLabel3.ToolTip = "Double click to edit";
            // 
            // mmcMonthlyCharge3
            // 
            this.mmcMonthlyCharge3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMonthlyCharge3.Enabled = false;
            this.mmcMonthlyCharge3.EnterMoveNextControl = true;
            this.mmcMonthlyCharge3.Location = new System.Drawing.Point(2, 75);
            this.mmcMonthlyCharge3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMonthlyCharge3.Name = "mmcMonthlyCharge3";
            this.mmcMonthlyCharge3.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMonthlyCharge3.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMonthlyCharge3.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMonthlyCharge3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMonthlyCharge3.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMonthlyCharge3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMonthlyCharge3.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMonthlyCharge3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMonthlyCharge3.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMonthlyCharge3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMonthlyCharge3.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMonthlyCharge3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMonthlyCharge3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMonthlyCharge3.Size = new System.Drawing.Size(83, 20);
            this.mmcMonthlyCharge3.TabIndex = 343;
            // 
            // mmcMinKWh3
            // 
            this.mmcMinKWh3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMinKWh3.Enabled = false;
            this.mmcMinKWh3.EnterMoveNextControl = true;
            this.mmcMinKWh3.Location = new System.Drawing.Point(2, 125);
            this.mmcMinKWh3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMinKWh3.Name = "mmcMinKWh3";
            this.mmcMinKWh3.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMinKWh3.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMinKWh3.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMinKWh3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMinKWh3.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMinKWh3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMinKWh3.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKWh3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKWh3.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKWh3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKWh3.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMinKWh3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMinKWh3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMinKWh3.Size = new System.Drawing.Size(83, 20);
            this.mmcMinKWh3.TabIndex = 353;
            // 
            // mmcMinKW3
            // 
            this.mmcMinKW3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMinKW3.Enabled = false;
            this.mmcMinKW3.EnterMoveNextControl = true;
            this.mmcMinKW3.Location = new System.Drawing.Point(2, 174);
            this.mmcMinKW3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMinKW3.Name = "mmcMinKW3";
            this.mmcMinKW3.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMinKW3.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMinKW3.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMinKW3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMinKW3.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMinKW3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMinKW3.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKW3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKW3.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKW3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKW3.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMinKW3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMinKW3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMinKW3.Size = new System.Drawing.Size(83, 20);
            this.mmcMinKW3.TabIndex = 363;
            // 
            // mmcMinTotalBill3
            // 
            this.mmcMinTotalBill3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMinTotalBill3.Enabled = false;
            this.mmcMinTotalBill3.EnterMoveNextControl = true;
            this.mmcMinTotalBill3.Location = new System.Drawing.Point(2, 224);
            this.mmcMinTotalBill3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMinTotalBill3.Name = "mmcMinTotalBill3";
            this.mmcMinTotalBill3.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMinTotalBill3.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMinTotalBill3.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMinTotalBill3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMinTotalBill3.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMinTotalBill3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMinTotalBill3.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinTotalBill3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinTotalBill3.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinTotalBill3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinTotalBill3.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMinTotalBill3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMinTotalBill3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMinTotalBill3.Size = new System.Drawing.Size(83, 20);
            this.mmcMinTotalBill3.TabIndex = 373;
            // 
            // mmcDailyCharge3
            // 
            this.mmcDailyCharge3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcDailyCharge3.Enabled = false;
            this.mmcDailyCharge3.EnterMoveNextControl = true;
            this.mmcDailyCharge3.Location = new System.Drawing.Point(2, 94);
            this.mmcDailyCharge3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcDailyCharge3.Name = "mmcDailyCharge3";
            this.mmcDailyCharge3.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcDailyCharge3.Properties.Appearance.Options.UseForeColor = true;
            this.mmcDailyCharge3.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcDailyCharge3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcDailyCharge3.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcDailyCharge3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcDailyCharge3.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcDailyCharge3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcDailyCharge3.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcDailyCharge3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcDailyCharge3.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcDailyCharge3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcDailyCharge3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcDailyCharge3.Size = new System.Drawing.Size(83, 20);
            this.mmcDailyCharge3.TabIndex = 348;
            // 
            // mmcMaxKWh3
            // 
            this.mmcMaxKWh3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMaxKWh3.Enabled = false;
            this.mmcMaxKWh3.EnterMoveNextControl = true;
            this.mmcMaxKWh3.Location = new System.Drawing.Point(2, 144);
            this.mmcMaxKWh3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMaxKWh3.Name = "mmcMaxKWh3";
            this.mmcMaxKWh3.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMaxKWh3.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMaxKWh3.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMaxKWh3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMaxKWh3.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMaxKWh3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMaxKWh3.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKWh3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKWh3.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKWh3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKWh3.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMaxKWh3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMaxKWh3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMaxKWh3.Size = new System.Drawing.Size(83, 20);
            this.mmcMaxKWh3.TabIndex = 358;
            // 
            // mmcMaxKW3
            // 
            this.mmcMaxKW3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMaxKW3.Enabled = false;
            this.mmcMaxKW3.EnterMoveNextControl = true;
            this.mmcMaxKW3.Location = new System.Drawing.Point(2, 193);
            this.mmcMaxKW3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMaxKW3.Name = "mmcMaxKW3";
            this.mmcMaxKW3.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMaxKW3.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMaxKW3.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMaxKW3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMaxKW3.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMaxKW3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMaxKW3.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKW3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKW3.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKW3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKW3.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMaxKW3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMaxKW3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMaxKW3.Size = new System.Drawing.Size(83, 20);
            this.mmcMaxKW3.TabIndex = 368;
            // 
            // mmcMaxTotalBill3
            // 
            this.mmcMaxTotalBill3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMaxTotalBill3.Enabled = false;
            this.mmcMaxTotalBill3.EnterMoveNextControl = true;
            this.mmcMaxTotalBill3.Location = new System.Drawing.Point(2, 243);
            this.mmcMaxTotalBill3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMaxTotalBill3.Name = "mmcMaxTotalBill3";
            this.mmcMaxTotalBill3.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMaxTotalBill3.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMaxTotalBill3.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMaxTotalBill3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMaxTotalBill3.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMaxTotalBill3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMaxTotalBill3.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxTotalBill3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxTotalBill3.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxTotalBill3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxTotalBill3.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMaxTotalBill3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMaxTotalBill3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMaxTotalBill3.Size = new System.Drawing.Size(83, 20);
            this.mmcMaxTotalBill3.TabIndex = 378;
            // 
            // panelSeason4
            // 
            this.panelSeason4.Controls.Add(this.mmcDateEditFrom4);
            this.panelSeason4.Controls.Add(this.mmcDateEditTo4);
            this.panelSeason4.Controls.Add(this.seasonLabel4);
            this.panelSeason4.Controls.Add(this.mmcMonthlyCharge4);
            this.panelSeason4.Controls.Add(this.mmcMinKWh4);
            this.panelSeason4.Controls.Add(this.mmcMinKW4);
            this.panelSeason4.Controls.Add(this.mmcMinTotalBill4);
            this.panelSeason4.Controls.Add(this.mmcMaxKW4);
            this.panelSeason4.Controls.Add(this.mmcMaxTotalBill4);
            this.panelSeason4.Controls.Add(this.mmcMaxKWh4);
            this.panelSeason4.Controls.Add(this.mmcDailyCharge4);
            this.panelSeason4.Location = new System.Drawing.Point(445, 7);
            this.panelSeason4.Name = "panelSeason4";
            this.panelSeason4.Size = new System.Drawing.Size(93, 268);
            this.panelSeason4.TabIndex = 12;
            this.panelSeason4.Visible = false;
            // 
            // mmcDateEditFrom4
            // 
            this.mmcDateEditFrom4.Location = new System.Drawing.Point(2, 26);
            this.mmcDateEditFrom4.Name = "mmcDateEditFrom4";
            this.mmcDateEditFrom4.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcDateEditFrom4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mmcDateEditFrom4.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mmcDateEditFrom4.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.mmcDateEditFrom4.Properties.DisplayFormat.FormatString = "m";
            this.mmcDateEditFrom4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.mmcDateEditFrom4.Properties.ReadOnly = true;
            this.mmcDateEditFrom4.Size = new System.Drawing.Size(83, 20);
            this.mmcDateEditFrom4.TabIndex = 335;
            this.mmcDateEditFrom4.TabStop = false;
            // 
            // mmcDateEditTo4
            // 
            this.mmcDateEditTo4.Location = new System.Drawing.Point(2, 45);
            this.mmcDateEditTo4.Name = "mmcDateEditTo4";
            this.mmcDateEditTo4.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcDateEditTo4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mmcDateEditTo4.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mmcDateEditTo4.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.mmcDateEditTo4.Properties.DisplayFormat.FormatString = "m";
            this.mmcDateEditTo4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.mmcDateEditTo4.Properties.ReadOnly = true;
            this.mmcDateEditTo4.Size = new System.Drawing.Size(83, 20);
            this.mmcDateEditTo4.TabIndex = 339;
            this.mmcDateEditTo4.TabStop = false;
            // 
            // seasonLabel4
            // 
            this.seasonLabel4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.seasonLabel4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.seasonLabel4.Location = new System.Drawing.Point(2, 4);
            this.seasonLabel4.Name = "seasonLabel4";
            this.seasonLabel4.Size = new System.Drawing.Size(83, 18);
            this.seasonLabel4.TabIndex = 443;
            this.seasonLabel4.Text = "Season 4";
            this.seasonLabel4.ToolTip = "Double click to edit";
            // 
            // mmcMonthlyCharge4
            // 
            this.mmcMonthlyCharge4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMonthlyCharge4.Enabled = false;
            this.mmcMonthlyCharge4.EnterMoveNextControl = true;
            this.mmcMonthlyCharge4.Location = new System.Drawing.Point(2, 75);
            this.mmcMonthlyCharge4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMonthlyCharge4.Name = "mmcMonthlyCharge4";
            this.mmcMonthlyCharge4.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMonthlyCharge4.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMonthlyCharge4.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMonthlyCharge4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMonthlyCharge4.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMonthlyCharge4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMonthlyCharge4.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMonthlyCharge4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMonthlyCharge4.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMonthlyCharge4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMonthlyCharge4.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMonthlyCharge4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMonthlyCharge4.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMonthlyCharge4.Size = new System.Drawing.Size(83, 20);
            this.mmcMonthlyCharge4.TabIndex = 344;
            // 
            // mmcMinKWh4
            // 
            this.mmcMinKWh4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMinKWh4.Enabled = false;
            this.mmcMinKWh4.EnterMoveNextControl = true;
            this.mmcMinKWh4.Location = new System.Drawing.Point(2, 125);
            this.mmcMinKWh4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMinKWh4.Name = "mmcMinKWh4";
            this.mmcMinKWh4.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMinKWh4.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMinKWh4.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMinKWh4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMinKWh4.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMinKWh4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMinKWh4.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKWh4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKWh4.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKWh4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKWh4.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMinKWh4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMinKWh4.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMinKWh4.Size = new System.Drawing.Size(83, 20);
            this.mmcMinKWh4.TabIndex = 354;
            // 
            // mmcMinKW4
            // 
            this.mmcMinKW4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMinKW4.Enabled = false;
            this.mmcMinKW4.EnterMoveNextControl = true;
            this.mmcMinKW4.Location = new System.Drawing.Point(2, 174);
            this.mmcMinKW4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMinKW4.Name = "mmcMinKW4";
            this.mmcMinKW4.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMinKW4.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMinKW4.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMinKW4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMinKW4.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMinKW4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMinKW4.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKW4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKW4.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKW4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKW4.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMinKW4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMinKW4.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMinKW4.Size = new System.Drawing.Size(83, 20);
            this.mmcMinKW4.TabIndex = 364;
            // 
            // mmcMinTotalBill4
            // 
            this.mmcMinTotalBill4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMinTotalBill4.Enabled = false;
            this.mmcMinTotalBill4.EnterMoveNextControl = true;
            this.mmcMinTotalBill4.Location = new System.Drawing.Point(2, 224);
            this.mmcMinTotalBill4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMinTotalBill4.Name = "mmcMinTotalBill4";
            this.mmcMinTotalBill4.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMinTotalBill4.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMinTotalBill4.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMinTotalBill4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMinTotalBill4.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMinTotalBill4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMinTotalBill4.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinTotalBill4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinTotalBill4.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinTotalBill4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinTotalBill4.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMinTotalBill4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMinTotalBill4.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMinTotalBill4.Size = new System.Drawing.Size(83, 20);
            this.mmcMinTotalBill4.TabIndex = 374;
            // 
            // mmcMaxKW4
            // 
            this.mmcMaxKW4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMaxKW4.Enabled = false;
            this.mmcMaxKW4.EnterMoveNextControl = true;
            this.mmcMaxKW4.Location = new System.Drawing.Point(2, 193);
            this.mmcMaxKW4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMaxKW4.Name = "mmcMaxKW4";
            this.mmcMaxKW4.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMaxKW4.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMaxKW4.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMaxKW4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMaxKW4.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMaxKW4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMaxKW4.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKW4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKW4.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKW4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKW4.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMaxKW4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMaxKW4.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMaxKW4.Size = new System.Drawing.Size(83, 20);
            this.mmcMaxKW4.TabIndex = 369;
            // 
            // mmcMaxTotalBill4
            // 
            this.mmcMaxTotalBill4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMaxTotalBill4.Enabled = false;
            this.mmcMaxTotalBill4.EnterMoveNextControl = true;
            this.mmcMaxTotalBill4.Location = new System.Drawing.Point(2, 243);
            this.mmcMaxTotalBill4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMaxTotalBill4.Name = "mmcMaxTotalBill4";
            this.mmcMaxTotalBill4.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMaxTotalBill4.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMaxTotalBill4.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMaxTotalBill4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMaxTotalBill4.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMaxTotalBill4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMaxTotalBill4.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxTotalBill4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxTotalBill4.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxTotalBill4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxTotalBill4.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMaxTotalBill4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMaxTotalBill4.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMaxTotalBill4.Size = new System.Drawing.Size(83, 20);
            this.mmcMaxTotalBill4.TabIndex = 379;
            // 
            // mmcMaxKWh4
            // 
            this.mmcMaxKWh4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMaxKWh4.Enabled = false;
            this.mmcMaxKWh4.EnterMoveNextControl = true;
            this.mmcMaxKWh4.Location = new System.Drawing.Point(2, 144);
            this.mmcMaxKWh4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMaxKWh4.Name = "mmcMaxKWh4";
            this.mmcMaxKWh4.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMaxKWh4.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMaxKWh4.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMaxKWh4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMaxKWh4.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMaxKWh4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMaxKWh4.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKWh4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKWh4.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKWh4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKWh4.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMaxKWh4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMaxKWh4.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMaxKWh4.Size = new System.Drawing.Size(83, 20);
            this.mmcMaxKWh4.TabIndex = 359;
            // 
            // mmcDailyCharge4
            // 
            this.mmcDailyCharge4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcDailyCharge4.Enabled = false;
            this.mmcDailyCharge4.EnterMoveNextControl = true;
            this.mmcDailyCharge4.Location = new System.Drawing.Point(2, 94);
            this.mmcDailyCharge4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcDailyCharge4.Name = "mmcDailyCharge4";
            this.mmcDailyCharge4.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcDailyCharge4.Properties.Appearance.Options.UseForeColor = true;
            this.mmcDailyCharge4.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcDailyCharge4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcDailyCharge4.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcDailyCharge4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcDailyCharge4.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcDailyCharge4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcDailyCharge4.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcDailyCharge4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcDailyCharge4.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcDailyCharge4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcDailyCharge4.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcDailyCharge4.Size = new System.Drawing.Size(83, 20);
            this.mmcDailyCharge4.TabIndex = 349;
            // 
            // panelSeason1
            // 
            this.panelSeason1.Controls.Add(this.mmcDateEditTo1);
            this.panelSeason1.Controls.Add(this.mmcMonthlyCharge1);
            this.panelSeason1.Controls.Add(this.mmcMinKWh1);
            this.panelSeason1.Controls.Add(this.mmcMinKW1);
            this.panelSeason1.Controls.Add(this.mmcMinTotalBill1);
            this.panelSeason1.Controls.Add(this.mmcMaxTotalBill1);
            this.panelSeason1.Controls.Add(this.mmcMaxKW1);
            this.panelSeason1.Controls.Add(this.mmcMaxKWh1);
            this.panelSeason1.Controls.Add(this.mmcDailyCharge1);
            this.panelSeason1.Controls.Add(this.seasonLabel1);
            this.panelSeason1.Controls.Add(this.mmcDateEditFrom1);
            this.panelSeason1.Location = new System.Drawing.Point(169, 7);
            this.panelSeason1.Name = "panelSeason1";
            this.panelSeason1.Size = new System.Drawing.Size(93, 268);
            this.panelSeason1.TabIndex = 9;
            // 
            // mmcDateEditTo1
            // 
            this.mmcDateEditTo1.EditValue = new System.DateTime(2018, 12, 31, 0, 0, 0, 0);
            this.mmcDateEditTo1.Location = new System.Drawing.Point(2, 44);
            this.mmcDateEditTo1.Name = "mmcDateEditTo1";
            this.mmcDateEditTo1.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcDateEditTo1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mmcDateEditTo1.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mmcDateEditTo1.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.mmcDateEditTo1.Properties.DisplayFormat.FormatString = "m";
            this.mmcDateEditTo1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.mmcDateEditTo1.Properties.ReadOnly = true;
            this.mmcDateEditTo1.Size = new System.Drawing.Size(83, 20);
            this.mmcDateEditTo1.TabIndex = 336;
            this.mmcDateEditTo1.TabStop = false;
            // 
            // mmcMonthlyCharge1
            // 
            this.mmcMonthlyCharge1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMonthlyCharge1.Enabled = false;
            this.mmcMonthlyCharge1.EnterMoveNextControl = true;
            this.mmcMonthlyCharge1.Location = new System.Drawing.Point(2, 75);
            this.mmcMonthlyCharge1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMonthlyCharge1.Name = "mmcMonthlyCharge1";
            this.mmcMonthlyCharge1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMonthlyCharge1.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMonthlyCharge1.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMonthlyCharge1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMonthlyCharge1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMonthlyCharge1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMonthlyCharge1.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMonthlyCharge1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMonthlyCharge1.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMonthlyCharge1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMonthlyCharge1.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMonthlyCharge1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMonthlyCharge1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMonthlyCharge1.Size = new System.Drawing.Size(83, 20);
            this.mmcMonthlyCharge1.TabIndex = 341;
            // 
            // mmcMinKWh1
            // 
            this.mmcMinKWh1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMinKWh1.Enabled = false;
            this.mmcMinKWh1.EnterMoveNextControl = true;
            this.mmcMinKWh1.Location = new System.Drawing.Point(2, 125);
            this.mmcMinKWh1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMinKWh1.Name = "mmcMinKWh1";
            this.mmcMinKWh1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMinKWh1.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMinKWh1.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMinKWh1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMinKWh1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMinKWh1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMinKWh1.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKWh1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKWh1.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKWh1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKWh1.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMinKWh1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMinKWh1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMinKWh1.Size = new System.Drawing.Size(83, 20);
            this.mmcMinKWh1.TabIndex = 351;
            // 
            // mmcMinKW1
            // 
            this.mmcMinKW1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMinKW1.Enabled = false;
            this.mmcMinKW1.EnterMoveNextControl = true;
            this.mmcMinKW1.Location = new System.Drawing.Point(2, 174);
            this.mmcMinKW1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMinKW1.Name = "mmcMinKW1";
            this.mmcMinKW1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMinKW1.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMinKW1.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMinKW1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMinKW1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMinKW1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMinKW1.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKW1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKW1.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinKW1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinKW1.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMinKW1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMinKW1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMinKW1.Size = new System.Drawing.Size(83, 20);
            this.mmcMinKW1.TabIndex = 361;
            // 
            // mmcMinTotalBill1
            // 
            this.mmcMinTotalBill1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMinTotalBill1.Enabled = false;
            this.mmcMinTotalBill1.EnterMoveNextControl = true;
            this.mmcMinTotalBill1.Location = new System.Drawing.Point(2, 224);
            this.mmcMinTotalBill1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMinTotalBill1.Name = "mmcMinTotalBill1";
            this.mmcMinTotalBill1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMinTotalBill1.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMinTotalBill1.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMinTotalBill1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMinTotalBill1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMinTotalBill1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMinTotalBill1.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinTotalBill1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinTotalBill1.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMinTotalBill1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMinTotalBill1.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMinTotalBill1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMinTotalBill1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMinTotalBill1.Size = new System.Drawing.Size(83, 20);
            this.mmcMinTotalBill1.TabIndex = 371;
            // 
            // mmcMaxTotalBill1
            // 
            this.mmcMaxTotalBill1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMaxTotalBill1.Enabled = false;
            this.mmcMaxTotalBill1.EnterMoveNextControl = true;
            this.mmcMaxTotalBill1.Location = new System.Drawing.Point(2, 243);
            this.mmcMaxTotalBill1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMaxTotalBill1.Name = "mmcMaxTotalBill1";
            this.mmcMaxTotalBill1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMaxTotalBill1.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMaxTotalBill1.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMaxTotalBill1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMaxTotalBill1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMaxTotalBill1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMaxTotalBill1.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxTotalBill1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxTotalBill1.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxTotalBill1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxTotalBill1.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMaxTotalBill1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMaxTotalBill1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMaxTotalBill1.Size = new System.Drawing.Size(83, 20);
            this.mmcMaxTotalBill1.TabIndex = 376;
            // 
            // mmcMaxKW1
            // 
            this.mmcMaxKW1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMaxKW1.Enabled = false;
            this.mmcMaxKW1.EnterMoveNextControl = true;
            this.mmcMaxKW1.Location = new System.Drawing.Point(2, 193);
            this.mmcMaxKW1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMaxKW1.Name = "mmcMaxKW1";
            this.mmcMaxKW1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMaxKW1.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMaxKW1.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMaxKW1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMaxKW1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMaxKW1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMaxKW1.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKW1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKW1.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKW1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKW1.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMaxKW1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMaxKW1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMaxKW1.Size = new System.Drawing.Size(83, 20);
            this.mmcMaxKW1.TabIndex = 366;
            // 
            // mmcMaxKWh1
            // 
            this.mmcMaxKWh1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcMaxKWh1.Enabled = false;
            this.mmcMaxKWh1.EnterMoveNextControl = true;
            this.mmcMaxKWh1.Location = new System.Drawing.Point(2, 144);
            this.mmcMaxKWh1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcMaxKWh1.Name = "mmcMaxKWh1";
            this.mmcMaxKWh1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcMaxKWh1.Properties.Appearance.Options.UseForeColor = true;
            this.mmcMaxKWh1.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcMaxKWh1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcMaxKWh1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcMaxKWh1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcMaxKWh1.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKWh1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKWh1.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcMaxKWh1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcMaxKWh1.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcMaxKWh1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcMaxKWh1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcMaxKWh1.Size = new System.Drawing.Size(83, 20);
            this.mmcMaxKWh1.TabIndex = 356;
            // 
            // mmcDailyCharge1
            // 
            this.mmcDailyCharge1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.mmcDailyCharge1.Enabled = false;
            this.mmcDailyCharge1.EnterMoveNextControl = true;
            this.mmcDailyCharge1.Location = new System.Drawing.Point(2, 94);
            this.mmcDailyCharge1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mmcDailyCharge1.Name = "mmcDailyCharge1";
            this.mmcDailyCharge1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mmcDailyCharge1.Properties.Appearance.Options.UseForeColor = true;
            this.mmcDailyCharge1.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcDailyCharge1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mmcDailyCharge1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkGray;
            this.mmcDailyCharge1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mmcDailyCharge1.Properties.DisplayFormat.FormatString = "$#,###,##0.00#########";
            this.mmcDailyCharge1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcDailyCharge1.Properties.EditFormat.FormatString = "$#,###,##0.00#########";
            this.mmcDailyCharge1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mmcDailyCharge1.Properties.Mask.EditMask = "$#,###,##0.00#########";
            this.mmcDailyCharge1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.mmcDailyCharge1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.mmcDailyCharge1.Size = new System.Drawing.Size(83, 20);
            this.mmcDailyCharge1.TabIndex = 346;
            // 
            // seasonLabel1
            // 
            this.seasonLabel1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.seasonLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.seasonLabel1.Location = new System.Drawing.Point(2, 4);
            this.seasonLabel1.Name = "seasonLabel1";
            this.seasonLabel1.Size = new System.Drawing.Size(83, 18);
            this.seasonLabel1.TabIndex = 440;
            this.seasonLabel1.Text = "Season 1";
            this.seasonLabel1.ToolTip = "Double click to edit";
            // 
            // mmcDateEditFrom1
            // 
            this.mmcDateEditFrom1.EditValue = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
            this.mmcDateEditFrom1.Location = new System.Drawing.Point(2, 25);
            this.mmcDateEditFrom1.Name = "mmcDateEditFrom1";
            this.mmcDateEditFrom1.Properties.Appearance.Options.UseTextOptions = true;
            this.mmcDateEditFrom1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mmcDateEditFrom1.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mmcDateEditFrom1.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.mmcDateEditFrom1.Properties.DisplayFormat.FormatString = "m";
            this.mmcDateEditFrom1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.mmcDateEditFrom1.Properties.ReadOnly = true;
            this.mmcDateEditFrom1.Size = new System.Drawing.Size(83, 20);
            this.mmcDateEditFrom1.TabIndex = 332;
            this.mmcDateEditFrom1.TabStop = false;
            // 
            // panelSeparator1
            // 
            this.panelSeparator1.BackColor = System.Drawing.Color.Transparent;
            this.panelSeparator1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSeparator1.Location = new System.Drawing.Point(7, 43);
            this.panelSeparator1.Name = "panelSeparator1";
            this.panelSeparator1.Size = new System.Drawing.Size(582, 3);
            this.panelSeparator1.TabIndex = 447;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.xtraTabControl1.Location = new System.Drawing.Point(7, 7);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Size = new System.Drawing.Size(582, 36);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            this.xtraTabControl1.TabStop = false;
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.radioChargesFor);
            this.xtraTabPage1.Controls.Add(this.labelControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(576, 30);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // radioChargesFor
            // 
            this.radioChargesFor.Location = new System.Drawing.Point(86, 4);
            this.radioChargesFor.Name = "radioChargesFor";
            this.radioChargesFor.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioChargesFor.Properties.Appearance.Options.UseBackColor = true;
            this.radioChargesFor.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioChargesFor.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All Year"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Seasons")});
            this.radioChargesFor.Size = new System.Drawing.Size(141, 24);
            this.radioChargesFor.TabIndex = 450;
            this.radioChargesFor.SelectedIndexChanged += new System.EventHandler(this.radioChargesFor_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(23, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(57, 13);
            this.labelControl1.TabIndex = 449;
            this.labelControl1.Text = "Charges for";
            // 
            // panelCover
            // 
            this.panelCover.Location = new System.Drawing.Point(-2, -2);
            this.panelCover.Name = "panelCover";
            this.panelCover.ShowCaption = false;
            this.panelCover.Size = new System.Drawing.Size(593, 444);
            this.panelCover.TabIndex = 452;
            // 
            // panelName
            // 
            this.panelName.BackColor = System.Drawing.Color.Transparent;
            this.panelName.Controls.Add(this._labelName);
            this.panelName.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelName.Location = new System.Drawing.Point(0, 0);
            this.panelName.Name = "panelName";
            this.panelName.Size = new System.Drawing.Size(594, 31);
            this.panelName.TabIndex = 20;
            // 
            // panelContainer
            // 
            this.panelContainer.Controls.Add(this.panelMain);
            this.panelContainer.Controls.Add(this.panelName);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelContainer.Location = new System.Drawing.Point(0, 0);
            this.panelContainer.MinimumSize = new System.Drawing.Size(594, 506);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(594, 506);
            this.panelContainer.TabIndex = 21;
            // 
            // RateMaxMinMonthlyItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContainer);
            this.MinimumSize = new System.Drawing.Size(594, 506-46);
            this.Name = "RateMaxMinMonthlyItemView";
            this.Size = new System.Drawing.Size(594, 460);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl4)).EndInit();
            this.xtraTabControl4.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.panelPeriodDeviation.ResumeLayout(false);
            this.panelPeriodDeviation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._periodDeviation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._prorateMonthlyCharges.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl3)).EndInit();
            this.xtraTabControl3.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage6.ResumeLayout(false);
            this.xtraTabPage6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxTotalBill.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMinTotalBill.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxDemandRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMinDemandRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxConsumptionRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMinConsumptionRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDailyCharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonthlyCharge.Properties)).EndInit();
            this.panelSeason2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditFrom2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMonthlyCharge2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKWh2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKW2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinTotalBill2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDailyCharge2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKWh2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKW2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxTotalBill2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditTo2.Properties)).EndInit();
            this.panelSeason3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditFrom3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditTo3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMonthlyCharge3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKWh3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKW3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinTotalBill3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDailyCharge3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKWh3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKW3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxTotalBill3.Properties)).EndInit();
            this.panelSeason4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditFrom4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditTo4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMonthlyCharge4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKWh4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKW4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinTotalBill4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKW4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxTotalBill4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKWh4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDailyCharge4.Properties)).EndInit();
            this.panelSeason1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditTo1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMonthlyCharge1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKWh1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinKW1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMinTotalBill1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxTotalBill1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKW1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcMaxKWh1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDailyCharge1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmcDateEditFrom1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioChargesFor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCover)).EndInit();
            this.panelName.ResumeLayout(false);
            this.panelName.PerformLayout();
            this.panelContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public DevExpress.XtraEditors.GroupControl panelMain;
        public System.Windows.Forms.Panel panelName;
        public DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        public DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.LabelControl _labelName;
        public System.Windows.Forms.Panel panelContainer;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.RadioGroup radioChargesFor;
        private DevExpress.XtraEditors.GroupControl panelCover;
        public System.Windows.Forms.Panel panelSeparator1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraEditors.CheckEdit chkMaxTotalBill;
        private DevExpress.XtraEditors.CheckEdit chkMinTotalBill;
        private DevExpress.XtraEditors.CheckEdit chkMaxDemandRate;
        private DevExpress.XtraEditors.CheckEdit chkMinDemandRate;
        private DevExpress.XtraEditors.CheckEdit chkMaxConsumptionRate;
        private DevExpress.XtraEditors.CheckEdit chkMinConsumptionRate;
        private DevExpress.XtraEditors.CheckEdit chkDailyCharge;
        private DevExpress.XtraEditors.CheckEdit chkMonthlyCharge;
        private DevExpress.XtraEditors.LabelControl mmcLabel2;
        private DevExpress.XtraEditors.LabelControl mmcLabel1;
        private System.Windows.Forms.Panel panelSeason2;
        private DevExpress.XtraEditors.TextEdit mmcDateEditFrom2;
        private DevExpress.XtraEditors.LabelControl seasonLabel2;
        private DevExpress.XtraEditors.TextEdit mmcMonthlyCharge2;
        private DevExpress.XtraEditors.TextEdit mmcMinKWh2;
        private DevExpress.XtraEditors.TextEdit mmcMinKW2;
        private DevExpress.XtraEditors.TextEdit mmcMinTotalBill2;
        private DevExpress.XtraEditors.TextEdit mmcDailyCharge2;
        private DevExpress.XtraEditors.TextEdit mmcMaxKWh2;
        private DevExpress.XtraEditors.TextEdit mmcMaxKW2;
        private DevExpress.XtraEditors.TextEdit mmcMaxTotalBill2;
        private DevExpress.XtraEditors.TextEdit mmcDateEditTo2;
        private System.Windows.Forms.Panel panelSeason3;
        private DevExpress.XtraEditors.TextEdit mmcDateEditFrom3;
        private DevExpress.XtraEditors.TextEdit mmcDateEditTo3;
        private DevExpress.XtraEditors.LabelControl seasonLabel3;
        private DevExpress.XtraEditors.TextEdit mmcMonthlyCharge3;
        private DevExpress.XtraEditors.TextEdit mmcMinKWh3;
        private DevExpress.XtraEditors.TextEdit mmcMinKW3;
        private DevExpress.XtraEditors.TextEdit mmcMinTotalBill3;
        private DevExpress.XtraEditors.TextEdit mmcDailyCharge3;
        private DevExpress.XtraEditors.TextEdit mmcMaxKWh3;
        private DevExpress.XtraEditors.TextEdit mmcMaxKW3;
        private DevExpress.XtraEditors.TextEdit mmcMaxTotalBill3;
        private System.Windows.Forms.Panel panelSeason4;
        private DevExpress.XtraEditors.TextEdit mmcDateEditFrom4;
        private DevExpress.XtraEditors.TextEdit mmcDateEditTo4;
        private DevExpress.XtraEditors.LabelControl seasonLabel4;
        private DevExpress.XtraEditors.TextEdit mmcMonthlyCharge4;
        private DevExpress.XtraEditors.TextEdit mmcMinKWh4;
        private DevExpress.XtraEditors.TextEdit mmcMinKW4;
        private DevExpress.XtraEditors.TextEdit mmcMinTotalBill4;
        private DevExpress.XtraEditors.TextEdit mmcMaxKW4;
        private DevExpress.XtraEditors.TextEdit mmcMaxTotalBill4;
        private DevExpress.XtraEditors.TextEdit mmcMaxKWh4;
        private DevExpress.XtraEditors.TextEdit mmcDailyCharge4;
        private System.Windows.Forms.Panel panelSeason1;
        private DevExpress.XtraEditors.TextEdit mmcDateEditTo1;
        private DevExpress.XtraEditors.TextEdit mmcMonthlyCharge1;
        private DevExpress.XtraEditors.TextEdit mmcMinKWh1;
        private DevExpress.XtraEditors.TextEdit mmcMinKW1;
        private DevExpress.XtraEditors.TextEdit mmcMinTotalBill1;
        private DevExpress.XtraEditors.TextEdit mmcMaxTotalBill1;
        private DevExpress.XtraEditors.TextEdit mmcMaxKW1;
        private DevExpress.XtraEditors.TextEdit mmcMaxKWh1;
        private DevExpress.XtraEditors.TextEdit mmcDailyCharge1;
        private DevExpress.XtraEditors.LabelControl seasonLabel1;
        private DevExpress.XtraEditors.TextEdit mmcDateEditFrom1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        public System.Windows.Forms.Panel panelSeparator2;
        private System.Windows.Forms.Panel panelPeriodDeviation;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit _periodDeviation;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit _prorateMonthlyCharges;
    }
}
