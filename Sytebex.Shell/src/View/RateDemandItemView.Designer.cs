using CyriRel.UI.Controls;

namespace Sytebex.Shell.View
{
    partial class RateDemandItemView
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject17 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject18 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject19 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject20 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject21 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject22 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject23 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject24 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject25 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject26 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject27 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject28 = new DevExpress.Utils.SerializableAppearanceObject();
            this.panelMain = new DevExpress.XtraEditors.GroupControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabsTOU = new DevExpress.XtraTab.XtraTabControl();
            this._tabDemandMax = new DevExpress.XtraTab.XtraTabPage();
            this._tabDemandOnPeak = new DevExpress.XtraTab.XtraTabPage();
            this.panelDemandDetails = new System.Windows.Forms.Panel();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.tabGeneralProvisions = new DevExpress.XtraTab.XtraTabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panelCharges = new System.Windows.Forms.Panel();
            this.labelDemandSize2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl48 = new DevExpress.XtraEditors.LabelControl();
            this.labelDemandSize3 = new DevExpress.XtraEditors.LabelControl();
            this.demandCharge1 = new DevExpress.XtraEditors.TextEdit();
            this.labelDemandSize4 = new DevExpress.XtraEditors.LabelControl();
            this.demandSize1 = new DevExpress.XtraEditors.TextEdit();
            this.labelDemandSize5 = new DevExpress.XtraEditors.LabelControl();
            this.demandCharge2 = new DevExpress.XtraEditors.TextEdit();
            this.labelDemandSize1 = new DevExpress.XtraEditors.LabelControl();
            this.demandSize2 = new DevExpress.XtraEditors.TextEdit();
            this.labelDemandCharge5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl47 = new DevExpress.XtraEditors.LabelControl();
            this.demandSize5 = new DevExpress.XtraEditors.TextEdit();
            this.labelDemandCharge1 = new DevExpress.XtraEditors.LabelControl();
            this.demandCharge5 = new DevExpress.XtraEditors.TextEdit();
            this.labelDemandCharge2 = new DevExpress.XtraEditors.LabelControl();
            this.labelDemandCharge4 = new DevExpress.XtraEditors.LabelControl();
            this.demandCharge3 = new DevExpress.XtraEditors.TextEdit();
            this.demandSize4 = new DevExpress.XtraEditors.TextEdit();
            this.demandSize3 = new DevExpress.XtraEditors.TextEdit();
            this.demandCharge4 = new DevExpress.XtraEditors.TextEdit();
            this.labelDemandCharge3 = new DevExpress.XtraEditors.LabelControl();
            this.tabBilledDemand = new DevExpress.XtraTab.XtraTabPage();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panelApplyDemandCredit = new System.Windows.Forms.Panel();
            this.applyDemandCredit = new DevExpress.XtraEditors.CheckEdit();
            this.panelDemandConditions = new System.Windows.Forms.Panel();
            this.panelRatches = new System.Windows.Forms.Panel();
            this.ratchet2Active = new DevExpress.XtraEditors.CheckEdit();
            this.ratchet1Active = new DevExpress.XtraEditors.CheckEdit();
            this.panelDemandRatchet2 = new System.Windows.Forms.Panel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ratchet2To = new DevExpress.XtraEditors.DateEdit();
            this.ratchet2From = new DevExpress.XtraEditors.DateEdit();
            this.labelRatchet2to = new DevExpress.XtraEditors.LabelControl();
            this.labelRatchet2Months = new DevExpress.XtraEditors.LabelControl();
            this.ratchet2NumOfMonths = new DevExpress.XtraEditors.TextEdit();
            this.labelRatched2Amount = new DevExpress.XtraEditors.LabelControl();
            this.ratchet2Amount = new DevExpress.XtraEditors.TextEdit();
            this.ratchet2PeriodType = new DevExpress.XtraEditors.RadioGroup();
            this.panelDemandRatchet1 = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ratchet1To = new DevExpress.XtraEditors.DateEdit();
            this.ratchet1From = new DevExpress.XtraEditors.DateEdit();
            this.labelRatchet1to = new DevExpress.XtraEditors.LabelControl();
            this.labelRatchet1Months = new DevExpress.XtraEditors.LabelControl();
            this.ratchet1NumOfMonths = new DevExpress.XtraEditors.TextEdit();
            this.labelRatched1Amount = new DevExpress.XtraEditors.LabelControl();
            this.ratchet1Amount = new DevExpress.XtraEditors.TextEdit();
            this.ratchet1PeriodType = new DevExpress.XtraEditors.RadioGroup();
            this.panelCuurentMonthMeterd = new System.Windows.Forms.Panel();
            this.considerCurrMonthRatchet = new DevExpress.XtraEditors.CheckEdit();
            this.labelDemandCond4 = new DevExpress.XtraEditors.LabelControl();
            this.currMonthRatchetAmount = new DevExpress.XtraEditors.TextEdit();
            this.panelMinimumAsContract = new System.Windows.Forms.Panel();
            this.considerMinOfContract = new DevExpress.XtraEditors.CheckEdit();
            this.minOfContractAmount = new DevExpress.XtraEditors.TextEdit();
            this.labelDemandCond3 = new DevExpress.XtraEditors.LabelControl();
            this.panelMinimumDemand = new System.Windows.Forms.Panel();
            this.minDemandAmount = new DevExpress.XtraEditors.TextEdit();
            this.considerMinDemand = new DevExpress.XtraEditors.CheckEdit();
            this.labelDemandCond2 = new DevExpress.XtraEditors.LabelControl();
            this.panel7 = new System.Windows.Forms.Panel();
            this.billedDemandIsCalculated = new DevExpress.XtraEditors.CheckEdit();
            this.checkIfDemandIsBilled = new DevExpress.XtraEditors.CheckEdit();
            this.labelDemandIsBilled = new DevExpress.XtraEditors.LabelControl();
            this.billedIfGreaterThen = new DevExpress.XtraEditors.TextEdit();
            this._tabDemandOffPeak = new DevExpress.XtraTab.XtraTabPage();
            this._tabDemandPartPeak = new DevExpress.XtraTab.XtraTabPage();
            this._tabDemandSuperOffPeak = new DevExpress.XtraTab.XtraTabPage();
            this._tabDemandSuperOnPeak = new DevExpress.XtraTab.XtraTabPage();
            this.panelDemandOptions = new System.Windows.Forms.Panel();
            this.xtraTabControlDemandOptions = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.touPeriodsPanel = new DevExpress.XtraEditors.PanelControl();
            this._SuperOnPeakActive = new DevExpress.XtraEditors.CheckEdit();
            this._OnPeakActive = new DevExpress.XtraEditors.CheckEdit();
            this._SuperOffPeakActive = new DevExpress.XtraEditors.CheckEdit();
            this._demandHasTOUandMax = new DevExpress.XtraEditors.CheckEdit();
            this._PartPeakActive = new DevExpress.XtraEditors.CheckEdit();
            this._OffPeakActive = new DevExpress.XtraEditors.CheckEdit();
            this.touPeriodsBorder = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this._effectiveTo = new DevExpress.XtraEditors.DateEdit();
            this._effectiveFrom = new DevExpress.XtraEditors.DateEdit();
            this._season = new DevExpress.XtraEditors.LookUpEdit();
            this._demandStraddleSeasons = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelSeasonFrom = new System.Windows.Forms.Label();
            this.labelSeasonTo = new System.Windows.Forms.Label();
            this._demandHasRatchets = new DevExpress.XtraEditors.CheckEdit();
            this._demandHasCredit = new DevExpress.XtraEditors.CheckEdit();
            this._demandContractUsed = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this._demandItemName = new DevExpress.XtraEditors.TextEdit();
            this.labelDemandStraddleSeasons = new System.Windows.Forms.Label();
            this.panelBilledDemand = new System.Windows.Forms.Panel();
            this._demandIsProrated = new DevExpress.XtraEditors.CheckEdit();
            this._demandProratedByDays = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelDemandProratedDays = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.panelCover = new DevExpress.XtraEditors.GroupControl();
            this._labelName = new DevExpress.XtraEditors.LabelControl();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.panelName = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabsTOU)).BeginInit();
            this.tabsTOU.SuspendLayout();
            this._tabDemandOnPeak.SuspendLayout();
            this.panelDemandDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.tabGeneralProvisions.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelCharges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.demandCharge1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandSize1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandCharge2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandSize2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandSize5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandCharge5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandCharge3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandSize4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandSize3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandCharge4.Properties)).BeginInit();
            this.tabBilledDemand.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panelApplyDemandCredit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.applyDemandCredit.Properties)).BeginInit();
            this.panelDemandConditions.SuspendLayout();
            this.panelRatches.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2Active.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1Active.Properties)).BeginInit();
            this.panelDemandRatchet2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2To.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2To.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2From.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2From.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2NumOfMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2Amount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2PeriodType.Properties)).BeginInit();
            this.panelDemandRatchet1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1To.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1To.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1From.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1From.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1NumOfMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1Amount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1PeriodType.Properties)).BeginInit();
            this.panelCuurentMonthMeterd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.considerCurrMonthRatchet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currMonthRatchetAmount.Properties)).BeginInit();
            this.panelMinimumAsContract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.considerMinOfContract.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minOfContractAmount.Properties)).BeginInit();
            this.panelMinimumDemand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minDemandAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.considerMinDemand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billedDemandIsCalculated.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIfDemandIsBilled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billedIfGreaterThen.Properties)).BeginInit();
            this.panelDemandOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlDemandOptions)).BeginInit();
            this.xtraTabControlDemandOptions.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.touPeriodsPanel)).BeginInit();
            this.touPeriodsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._SuperOnPeakActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._OnPeakActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._SuperOffPeakActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandHasTOUandMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._PartPeakActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._OffPeakActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.touPeriodsBorder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._season.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandStraddleSeasons.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandHasRatchets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandHasCredit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandContractUsed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandItemName.Properties)).BeginInit();
            this.panelBilledDemand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._demandIsProrated.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandProratedByDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCover)).BeginInit();
            this.panelContainer.SuspendLayout();
            this.panelName.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Controls.Add(this.panelDemandOptions);
            this.panelMain.Controls.Add(this.panelCover);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMain.Location = new System.Drawing.Point(0, 31);
            this.panelMain.MinimumSize = new System.Drawing.Size(639, 490);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(639, 490);
            this.panelMain.TabIndex = 0;
            this.panelMain.ShowCaption = false;
            this.panelMain.Resize += new System.EventHandler(this.panelMain_Resize);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.tabsTOU);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 212);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5, 1, 1, 1);
            this.panel1.Size = new System.Drawing.Size(635, 276);
            this.panel1.TabIndex = 4;
            // 
            // tabsTOU
            // 
            this.tabsTOU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabsTOU.Location = new System.Drawing.Point(5, 1);
            this.tabsTOU.Name = "tabsTOU";
            this.tabsTOU.SelectedTabPage = this._tabDemandOnPeak;
            this.tabsTOU.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.True;
            this.tabsTOU.Size = new System.Drawing.Size(629, 274);
            this.tabsTOU.TabIndex = 5;
            this.tabsTOU.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this._tabDemandMax,
            this._tabDemandOnPeak,
            this._tabDemandOffPeak,
            this._tabDemandPartPeak,
            this._tabDemandSuperOffPeak,
            this._tabDemandSuperOnPeak});
            this.tabsTOU.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabsDemandTOU_SelectedPageChanged);
            this.tabsTOU.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControl_KeyDown);
            this.tabsTOU.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // _tabDemandOnPeak
            // 
            this._tabDemandOnPeak.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this._tabDemandOnPeak.Appearance.PageClient.Options.UseBackColor = true;
            this._tabDemandOnPeak.Controls.Add(this.panelDemandDetails);
            this._tabDemandOnPeak.Name = "_tabDemandOnPeak";
            this._tabDemandOnPeak.PageVisible = false;
            this._tabDemandOnPeak.Size = new System.Drawing.Size(623, 246);
            this._tabDemandOnPeak.Text = "On Peak";
            // 
            // panelDemandDetails
            // 
            this.panelDemandDetails.BackColor = System.Drawing.Color.Transparent;
            this.panelDemandDetails.Controls.Add(this.xtraTabControl2);
            this.panelDemandDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDemandDetails.Location = new System.Drawing.Point(0, 0);
            this.panelDemandDetails.Name = "panelDemandDetails";
            this.panelDemandDetails.Padding = new System.Windows.Forms.Padding(5, 3, 1, 1);
            this.panelDemandDetails.Size = new System.Drawing.Size(623, 246);
            this.panelDemandDetails.TabIndex = 0;
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl2.Location = new System.Drawing.Point(5, 3);
            this.xtraTabControl2.Margin = new System.Windows.Forms.Padding(0);
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.tabGeneralProvisions;
            this.xtraTabControl2.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl2.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl2.Size = new System.Drawing.Size(617, 242);
            this.xtraTabControl2.TabIndex = 0;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabGeneralProvisions,
            this.tabBilledDemand});
            this.xtraTabControl2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControl_KeyDown);
            this.xtraTabControl2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // tabGeneralProvisions
            // 
            this.tabGeneralProvisions.Controls.Add(this.panel4);
            this.tabGeneralProvisions.Name = "tabGeneralProvisions";
            this.tabGeneralProvisions.Size = new System.Drawing.Size(611, 214);
            this.tabGeneralProvisions.Text = "General Provisions";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.panelCharges);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(10);
            this.panel4.Size = new System.Drawing.Size(611, 214);
            this.panel4.TabIndex = 0;
            // 
            // panelCharges
            // 
            this.panelCharges.Controls.Add(this.labelDemandSize2);
            this.panelCharges.Controls.Add(this.labelControl48);
            this.panelCharges.Controls.Add(this.labelDemandSize3);
            this.panelCharges.Controls.Add(this.demandCharge1);
            this.panelCharges.Controls.Add(this.labelDemandSize4);
            this.panelCharges.Controls.Add(this.demandSize1);
            this.panelCharges.Controls.Add(this.labelDemandSize5);
            this.panelCharges.Controls.Add(this.demandCharge2);
            this.panelCharges.Controls.Add(this.labelDemandSize1);
            this.panelCharges.Controls.Add(this.demandSize2);
            this.panelCharges.Controls.Add(this.labelDemandCharge5);
            this.panelCharges.Controls.Add(this.labelControl47);
            this.panelCharges.Controls.Add(this.demandSize5);
            this.panelCharges.Controls.Add(this.labelDemandCharge1);
            this.panelCharges.Controls.Add(this.demandCharge5);
            this.panelCharges.Controls.Add(this.labelDemandCharge2);
            this.panelCharges.Controls.Add(this.labelDemandCharge4);
            this.panelCharges.Controls.Add(this.demandCharge3);
            this.panelCharges.Controls.Add(this.demandSize4);
            this.panelCharges.Controls.Add(this.demandSize3);
            this.panelCharges.Controls.Add(this.demandCharge4);
            this.panelCharges.Controls.Add(this.labelDemandCharge3);
            this.panelCharges.Location = new System.Drawing.Point(96, 10);
            this.panelCharges.Name = "panelCharges";
            this.panelCharges.Size = new System.Drawing.Size(500, 149);
            this.panelCharges.TabIndex = 204;
            // 
            // labelDemandSize2
            // 
            this.labelDemandSize2.Location = new System.Drawing.Point(376, 52);
            this.labelDemandSize2.Name = "labelDemandSize2";
            this.labelDemandSize2.Size = new System.Drawing.Size(15, 13);
            this.labelDemandSize2.TabIndex = 194;
            this.labelDemandSize2.Text = "kW";
            this.labelDemandSize2.Visible = false;
            // 
            // labelControl48
            // 
            this.labelControl48.Location = new System.Drawing.Point(8, 3);
            this.labelControl48.Name = "labelControl48";
            this.labelControl48.Size = new System.Drawing.Size(35, 13);
            this.labelControl48.TabIndex = 99;
            this.labelControl48.Text = "Charge";
            // 
            // labelDemandSize3
            // 
            this.labelDemandSize3.Location = new System.Drawing.Point(376, 77);
            this.labelDemandSize3.Name = "labelDemandSize3";
            this.labelDemandSize3.Size = new System.Drawing.Size(15, 13);
            this.labelDemandSize3.TabIndex = 195;
            this.labelDemandSize3.Text = "kW";
            this.labelDemandSize3.Visible = false;
            // 
            // demandCharge1
            // 
            this.demandCharge1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.demandCharge1.EnterMoveNextControl = true;
            this.demandCharge1.Location = new System.Drawing.Point(5, 24);
            this.demandCharge1.Name = "demandCharge1";
            this.demandCharge1.Properties.Appearance.Options.UseTextOptions = true;
            this.demandCharge1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.demandCharge1.Properties.DisplayFormat.FormatString = "C6";
            this.demandCharge1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.demandCharge1.Properties.EditFormat.FormatString = "n6";
            this.demandCharge1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandCharge1.Properties.Mask.EditMask = "n6";
            this.demandCharge1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.demandCharge1.Size = new System.Drawing.Size(100, 20);
            this.demandCharge1.TabIndex = 1;
            // 
            // labelDemandSize4
            // 
            this.labelDemandSize4.Location = new System.Drawing.Point(376, 102);
            this.labelDemandSize4.Name = "labelDemandSize4";
            this.labelDemandSize4.Size = new System.Drawing.Size(15, 13);
            this.labelDemandSize4.TabIndex = 196;
            this.labelDemandSize4.Text = "kW";
            this.labelDemandSize4.Visible = false;
            // 
            // demandSize1
            // 
            this.demandSize1.EditValue = ((short)(0));
            this.demandSize1.EnterMoveNextControl = true;
            this.demandSize1.Location = new System.Drawing.Point(271, 24);
            this.demandSize1.Name = "demandSize1";
            this.demandSize1.Properties.Appearance.Options.UseTextOptions = true;
            this.demandSize1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.demandSize1.Properties.DisplayFormat.FormatString = "n3";
            this.demandSize1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandSize1.Properties.EditFormat.FormatString = "n3";
            this.demandSize1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandSize1.Properties.Mask.EditMask = "n3";
            this.demandSize1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.demandSize1.Size = new System.Drawing.Size(99, 20);
            this.demandSize1.TabIndex = 2;
            this.demandSize1.EditValueChanged += new System.EventHandler(this.demandSize1_EditValueChanged);
            // 
            // labelDemandSize5
            // 
            this.labelDemandSize5.Location = new System.Drawing.Point(376, 127);
            this.labelDemandSize5.Name = "labelDemandSize5";
            this.labelDemandSize5.Size = new System.Drawing.Size(15, 13);
            this.labelDemandSize5.TabIndex = 197;
            this.labelDemandSize5.Text = "kW";
            this.labelDemandSize5.Visible = false;
            // 
            // demandCharge2
            // 
            this.demandCharge2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.demandCharge2.Enabled = false;
            this.demandCharge2.EnterMoveNextControl = true;
            this.demandCharge2.Location = new System.Drawing.Point(5, 49);
            this.demandCharge2.Name = "demandCharge2";
            this.demandCharge2.Properties.Appearance.Options.UseTextOptions = true;
            this.demandCharge2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.demandCharge2.Properties.DisplayFormat.FormatString = "C6";
            this.demandCharge2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.demandCharge2.Properties.EditFormat.FormatString = "n6";
            this.demandCharge2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandCharge2.Properties.Mask.EditMask = "n6";
            this.demandCharge2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.demandCharge2.Size = new System.Drawing.Size(100, 20);
            this.demandCharge2.TabIndex = 3;
            // 
            // labelDemandSize1
            // 
            this.labelDemandSize1.Location = new System.Drawing.Point(376, 27);
            this.labelDemandSize1.Name = "labelDemandSize1";
            this.labelDemandSize1.Size = new System.Drawing.Size(15, 13);
            this.labelDemandSize1.TabIndex = 203;
            this.labelDemandSize1.Text = "kW";
            this.labelDemandSize1.Visible = false;
            // 
            // demandSize2
            // 
            this.demandSize2.EditValue = ((short)(0));
            this.demandSize2.Enabled = false;
            this.demandSize2.Location = new System.Drawing.Point(271, 49);
            this.demandSize2.Name = "demandSize2";
            this.demandSize2.Properties.Appearance.Options.UseTextOptions = true;
            this.demandSize2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.demandSize2.Properties.DisplayFormat.FormatString = "n3";
            this.demandSize2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandSize2.Properties.EditFormat.FormatString = "n3";
            this.demandSize2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandSize2.Properties.Mask.EditMask = "n3";
            this.demandSize2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.demandSize2.Size = new System.Drawing.Size(99, 20);
            this.demandSize2.TabIndex = 4;
            this.demandSize2.EditValueChanged += new System.EventHandler(this.demandSize1_EditValueChanged);
            // 
            // labelDemandCharge5
            // 
            this.labelDemandCharge5.Location = new System.Drawing.Point(108, 127);
            this.labelDemandCharge5.Name = "labelDemandCharge5";
            this.labelDemandCharge5.Size = new System.Drawing.Size(101, 13);
            this.labelDemandCharge5.TabIndex = 178;
            this.labelDemandCharge5.Text = "/ kW for all remaining";
            this.labelDemandCharge5.Visible = false;
            // 
            // labelControl47
            // 
            this.labelControl47.Location = new System.Drawing.Point(274, 3);
            this.labelControl47.Name = "labelControl47";
            this.labelControl47.Size = new System.Drawing.Size(19, 13);
            this.labelControl47.TabIndex = 100;
            this.labelControl47.Text = "Size";
            // 
            // demandSize5
            // 
            this.demandSize5.EditValue = ((short)(0));
            this.demandSize5.Enabled = false;
            this.demandSize5.EnterMoveNextControl = true;
            this.demandSize5.Location = new System.Drawing.Point(271, 124);
            this.demandSize5.Name = "demandSize5";
            this.demandSize5.Properties.Appearance.Options.UseTextOptions = true;
            this.demandSize5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.demandSize5.Properties.DisplayFormat.FormatString = "n3";
            this.demandSize5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandSize5.Properties.EditFormat.FormatString = "n3";
            this.demandSize5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandSize5.Properties.Mask.EditMask = "n3";
            this.demandSize5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.demandSize5.Size = new System.Drawing.Size(99, 20);
            this.demandSize5.TabIndex = 10;
            this.demandSize5.Visible = false;
            this.demandSize5.EditValueChanged += new System.EventHandler(this.demandSize1_EditValueChanged);
            // 
            // labelDemandCharge1
            // 
            this.labelDemandCharge1.Location = new System.Drawing.Point(108, 27);
            this.labelDemandCharge1.Name = "labelDemandCharge1";
            this.labelDemandCharge1.Size = new System.Drawing.Size(70, 13);
            this.labelDemandCharge1.TabIndex = 101;
            this.labelDemandCharge1.Text = "/ kW for all kW";
            // 
            // demandCharge5
            // 
            this.demandCharge5.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.demandCharge5.Enabled = false;
            this.demandCharge5.EnterMoveNextControl = true;
            this.demandCharge5.Location = new System.Drawing.Point(5, 124);
            this.demandCharge5.Name = "demandCharge5";
            this.demandCharge5.Properties.Appearance.Options.UseTextOptions = true;
            this.demandCharge5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.demandCharge5.Properties.DisplayFormat.FormatString = "C6";
            this.demandCharge5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.demandCharge5.Properties.EditFormat.FormatString = "n6";
            this.demandCharge5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandCharge5.Properties.Mask.EditMask = "n6";
            this.demandCharge5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.demandCharge5.Size = new System.Drawing.Size(100, 20);
            this.demandCharge5.TabIndex = 9;
            // 
            // labelDemandCharge2
            // 
            this.labelDemandCharge2.Location = new System.Drawing.Point(108, 52);
            this.labelDemandCharge2.Name = "labelDemandCharge2";
            this.labelDemandCharge2.Size = new System.Drawing.Size(101, 13);
            this.labelDemandCharge2.TabIndex = 102;
            this.labelDemandCharge2.Text = "/ kW for all remaining";
            this.labelDemandCharge2.Visible = false;
            // 
            // labelDemandCharge4
            // 
            this.labelDemandCharge4.Location = new System.Drawing.Point(108, 102);
            this.labelDemandCharge4.Name = "labelDemandCharge4";
            this.labelDemandCharge4.Size = new System.Drawing.Size(101, 13);
            this.labelDemandCharge4.TabIndex = 175;
            this.labelDemandCharge4.Text = "/ kW for all remaining";
            this.labelDemandCharge4.Visible = false;
            // 
            // demandCharge3
            // 
            this.demandCharge3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.demandCharge3.Enabled = false;
            this.demandCharge3.EnterMoveNextControl = true;
            this.demandCharge3.Location = new System.Drawing.Point(5, 74);
            this.demandCharge3.Name = "demandCharge3";
            this.demandCharge3.Properties.Appearance.Options.UseTextOptions = true;
            this.demandCharge3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.demandCharge3.Properties.DisplayFormat.FormatString = "C6";
            this.demandCharge3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.demandCharge3.Properties.EditFormat.FormatString = "n6";
            this.demandCharge3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandCharge3.Properties.Mask.EditMask = "n6";
            this.demandCharge3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.demandCharge3.Size = new System.Drawing.Size(100, 20);
            this.demandCharge3.TabIndex = 5;
            // 
            // demandSize4
            // 
            this.demandSize4.EditValue = ((short)(0));
            this.demandSize4.Enabled = false;
            this.demandSize4.EnterMoveNextControl = true;
            this.demandSize4.Location = new System.Drawing.Point(271, 99);
            this.demandSize4.Name = "demandSize4";
            this.demandSize4.Properties.Appearance.Options.UseTextOptions = true;
            this.demandSize4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.demandSize4.Properties.DisplayFormat.FormatString = "n3";
            this.demandSize4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandSize4.Properties.EditFormat.FormatString = "n3";
            this.demandSize4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandSize4.Properties.Mask.EditMask = "n3";
            this.demandSize4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.demandSize4.Size = new System.Drawing.Size(99, 20);
            this.demandSize4.TabIndex = 8;
            this.demandSize4.EditValueChanged += new System.EventHandler(this.demandSize1_EditValueChanged);
            // 
            // demandSize3
            // 
            this.demandSize3.EditValue = ((short)(0));
            this.demandSize3.Enabled = false;
            this.demandSize3.EnterMoveNextControl = true;
            this.demandSize3.Location = new System.Drawing.Point(271, 74);
            this.demandSize3.Name = "demandSize3";
            this.demandSize3.Properties.Appearance.Options.UseTextOptions = true;
            this.demandSize3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.demandSize3.Properties.DisplayFormat.FormatString = "n3";
            this.demandSize3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandSize3.Properties.EditFormat.FormatString = "n3";
            this.demandSize3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandSize3.Properties.Mask.EditMask = "n3";
            this.demandSize3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.demandSize3.Size = new System.Drawing.Size(99, 20);
            this.demandSize3.TabIndex = 6;
            this.demandSize3.EditValueChanged += new System.EventHandler(this.demandSize1_EditValueChanged);
            // 
            // demandCharge4
            // 
            this.demandCharge4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.demandCharge4.Enabled = false;
            this.demandCharge4.EnterMoveNextControl = true;
            this.demandCharge4.Location = new System.Drawing.Point(5, 99);
            this.demandCharge4.Name = "demandCharge4";
            this.demandCharge4.Properties.Appearance.Options.UseTextOptions = true;
            this.demandCharge4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.demandCharge4.Properties.DisplayFormat.FormatString = "C6";
            this.demandCharge4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.demandCharge4.Properties.EditFormat.FormatString = "n6";
            this.demandCharge4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.demandCharge4.Properties.Mask.EditMask = "n6";
            this.demandCharge4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.demandCharge4.Size = new System.Drawing.Size(100, 20);
            this.demandCharge4.TabIndex = 7;
            // 
            // labelDemandCharge3
            // 
            this.labelDemandCharge3.Location = new System.Drawing.Point(108, 77);
            this.labelDemandCharge3.Name = "labelDemandCharge3";
            this.labelDemandCharge3.Size = new System.Drawing.Size(101, 13);
            this.labelDemandCharge3.TabIndex = 172;
            this.labelDemandCharge3.Text = "/ kW for all remaining";
            this.labelDemandCharge3.Visible = false;
            // 
            // tabBilledDemand
            // 
            this.tabBilledDemand.Controls.Add(this.panel9);
            this.tabBilledDemand.Name = "tabBilledDemand";
            this.tabBilledDemand.Size = new System.Drawing.Size(611, 214);
            this.tabBilledDemand.Text = "Billed Demand";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Transparent;
            this.panel9.Controls.Add(this.panelApplyDemandCredit);
            this.panel9.Controls.Add(this.panelDemandConditions);
            this.panel9.Controls.Add(this.billedDemandIsCalculated);
            this.panel9.Controls.Add(this.checkIfDemandIsBilled);
            this.panel9.Controls.Add(this.labelDemandIsBilled);
            this.panel9.Controls.Add(this.billedIfGreaterThen);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Padding = new System.Windows.Forms.Padding(10, 10, 10, 15);
            this.panel9.Size = new System.Drawing.Size(611, 214);
            this.panel9.TabIndex = 1;
            // 
            // panelApplyDemandCredit
            // 
            this.panelApplyDemandCredit.Controls.Add(this.applyDemandCredit);
            this.panelApplyDemandCredit.Location = new System.Drawing.Point(10, 191);
            this.panelApplyDemandCredit.Name = "panelApplyDemandCredit";
            this.panelApplyDemandCredit.Size = new System.Drawing.Size(579, 26);
            this.panelApplyDemandCredit.TabIndex = 8;
            this.panelApplyDemandCredit.Visible = false;
            // 
            // applyDemandCredit
            // 
            this.applyDemandCredit.Location = new System.Drawing.Point(9, 2);
            this.applyDemandCredit.Name = "applyDemandCredit";
            this.applyDemandCredit.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.applyDemandCredit.Properties.Appearance.Options.UseForeColor = true;
            this.applyDemandCredit.Properties.Caption = "Apply Demand Credit";
            this.applyDemandCredit.Size = new System.Drawing.Size(278, 19);
            this.applyDemandCredit.TabIndex = 1;
            this.applyDemandCredit.CheckedChanged += new System.EventHandler(this.applyDemandCredit_CheckedChanged);
            // 
            // panelDemandConditions
            // 
            this.panelDemandConditions.Controls.Add(this.panelRatches);
            this.panelDemandConditions.Controls.Add(this.panelCuurentMonthMeterd);
            this.panelDemandConditions.Controls.Add(this.panelMinimumAsContract);
            this.panelDemandConditions.Controls.Add(this.panelMinimumDemand);
            this.panelDemandConditions.Controls.Add(this.panel7);
            this.panelDemandConditions.Enabled = false;
            this.panelDemandConditions.Location = new System.Drawing.Point(17, 62);
            this.panelDemandConditions.Name = "panelDemandConditions";
            this.panelDemandConditions.Size = new System.Drawing.Size(579, 133);
            this.panelDemandConditions.TabIndex = 167;
            // 
            // panelRatches
            // 
            this.panelRatches.BackColor = System.Drawing.Color.Transparent;
            this.panelRatches.Controls.Add(this.ratchet2Active);
            this.panelRatches.Controls.Add(this.ratchet1Active);
            this.panelRatches.Controls.Add(this.panelDemandRatchet2);
            this.panelRatches.Controls.Add(this.panelDemandRatchet1);
            this.panelRatches.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRatches.Enabled = false;
            this.panelRatches.Location = new System.Drawing.Point(0, 76);
            this.panelRatches.Name = "panelRatches";
            this.panelRatches.Size = new System.Drawing.Size(579, 55);
            this.panelRatches.TabIndex = 7;
            this.panelRatches.Visible = false;
            // 
            // ratchet2Active
            // 
            this.ratchet2Active.Location = new System.Drawing.Point(26, 32);
            this.ratchet2Active.Name = "ratchet2Active";
            this.ratchet2Active.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ratchet2Active.Properties.Appearance.Options.UseForeColor = true;
            this.ratchet2Active.Properties.Caption = "Ratchet #2";
            this.ratchet2Active.Size = new System.Drawing.Size(80, 19);
            this.ratchet2Active.TabIndex = 3;
            this.ratchet2Active.CheckedChanged += new System.EventHandler(this.ratchet2Active_CheckedChanged);
            // 
            // ratchet1Active
            // 
            this.ratchet1Active.Location = new System.Drawing.Point(26, 10);
            this.ratchet1Active.Name = "ratchet1Active";
            this.ratchet1Active.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ratchet1Active.Properties.Appearance.Options.UseForeColor = true;
            this.ratchet1Active.Properties.Caption = "Ratchet #1";
            this.ratchet1Active.Size = new System.Drawing.Size(80, 19);
            this.ratchet1Active.TabIndex = 1;
            this.ratchet1Active.CheckedChanged += new System.EventHandler(this.ratchet1Active_CheckedChanged);
            // 
            // panelDemandRatchet2
            // 
            this.panelDemandRatchet2.Controls.Add(this.labelControl2);
            this.panelDemandRatchet2.Controls.Add(this.ratchet2To);
            this.panelDemandRatchet2.Controls.Add(this.ratchet2From);
            this.panelDemandRatchet2.Controls.Add(this.labelRatchet2to);
            this.panelDemandRatchet2.Controls.Add(this.labelRatchet2Months);
            this.panelDemandRatchet2.Controls.Add(this.ratchet2NumOfMonths);
            this.panelDemandRatchet2.Controls.Add(this.labelRatched2Amount);
            this.panelDemandRatchet2.Controls.Add(this.ratchet2Amount);
            this.panelDemandRatchet2.Controls.Add(this.ratchet2PeriodType);
            this.panelDemandRatchet2.Enabled = false;
            this.panelDemandRatchet2.Location = new System.Drawing.Point(105, 31);
            this.panelDemandRatchet2.Name = "panelDemandRatchet2";
            this.panelDemandRatchet2.Size = new System.Drawing.Size(467, 22);
            this.panelDemandRatchet2.TabIndex = 4;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(261, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(10, 13);
            this.labelControl2.TabIndex = 164;
            this.labelControl2.Text = "or";
            // 
            // ratchet2To
            // 
            this.ratchet2To.EditValue = null;
            this.ratchet2To.Enabled = false;
            this.ratchet2To.Location = new System.Drawing.Point(405, 1);
            this.ratchet2To.Name = "ratchet2To";
            this.ratchet2To.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ratchet2To.Properties.Appearance.Options.UseTextOptions = true;
            this.ratchet2To.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ratchet2To.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, true)});
            this.ratchet2To.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ratchet2To.Properties.CalendarTimeProperties.Mask.EditMask = "";
            this.ratchet2To.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.ratchet2To.Properties.DisplayFormat.FormatString = "MM/dd";
            this.ratchet2To.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ratchet2To.Properties.EditFormat.FormatString = "MM/dd";
            this.ratchet2To.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ratchet2To.Properties.Mask.EditMask = "MM/dd";
            this.ratchet2To.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.ratchet2To.Properties.ShowMonthHeaders = false;
            this.ratchet2To.Properties.ShowMonthNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this.ratchet2To.Properties.ShowToday = false;
            this.ratchet2To.Properties.ShowYearNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this.ratchet2To.Size = new System.Drawing.Size(54, 20);
            this.ratchet2To.TabIndex = 6;
            this.ratchet2To.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._demandSeasonFrom_QueryPopUp);
            // 
            // ratchet2From
            // 
            this.ratchet2From.EditValue = null;
            this.ratchet2From.Enabled = false;
            this.ratchet2From.Location = new System.Drawing.Point(325, 1);
            this.ratchet2From.Name = "ratchet2From";
            this.ratchet2From.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ratchet2From.Properties.Appearance.Options.UseTextOptions = true;
            this.ratchet2From.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ratchet2From.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, true)});
            this.ratchet2From.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ratchet2From.Properties.CalendarTimeProperties.Mask.EditMask = "";
            this.ratchet2From.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.ratchet2From.Properties.DisplayFormat.FormatString = "MM/dd";
            this.ratchet2From.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ratchet2From.Properties.EditFormat.FormatString = "MM/dd";
            this.ratchet2From.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ratchet2From.Properties.Mask.EditMask = "MM/dd";
            this.ratchet2From.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.ratchet2From.Properties.ShowMonthHeaders = false;
            this.ratchet2From.Properties.ShowMonthNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this.ratchet2From.Properties.ShowToday = false;
            this.ratchet2From.Properties.ShowYearNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this.ratchet2From.Size = new System.Drawing.Size(54, 20);
            this.ratchet2From.TabIndex = 5;
            this.ratchet2From.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._demandSeasonFrom_QueryPopUp);
            // 
            // labelRatchet2to
            // 
            this.labelRatchet2to.Enabled = false;
            this.labelRatchet2to.Location = new System.Drawing.Point(387, 4);
            this.labelRatchet2to.Name = "labelRatchet2to";
            this.labelRatchet2to.Size = new System.Drawing.Size(10, 13);
            this.labelRatchet2to.TabIndex = 163;
            this.labelRatchet2to.Text = "to";
            // 
            // labelRatchet2Months
            // 
            this.labelRatchet2Months.Location = new System.Drawing.Point(209, 4);
            this.labelRatchet2Months.Name = "labelRatchet2Months";
            this.labelRatchet2Months.Size = new System.Drawing.Size(43, 13);
            this.labelRatchet2Months.TabIndex = 162;
            this.labelRatchet2Months.Text = "month(s)";
            // 
            // ratchet2NumOfMonths
            // 
            this.ratchet2NumOfMonths.EditValue = "12";
            this.ratchet2NumOfMonths.EnterMoveNextControl = true;
            this.ratchet2NumOfMonths.Location = new System.Drawing.Point(184, 1);
            this.ratchet2NumOfMonths.Name = "ratchet2NumOfMonths";
            this.ratchet2NumOfMonths.Properties.Appearance.Options.UseTextOptions = true;
            this.ratchet2NumOfMonths.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ratchet2NumOfMonths.Properties.DisplayFormat.FormatString = "n0";
            this.ratchet2NumOfMonths.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ratchet2NumOfMonths.Properties.EditFormat.FormatString = "n0";
            this.ratchet2NumOfMonths.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ratchet2NumOfMonths.Properties.Mask.EditMask = "n0";
            this.ratchet2NumOfMonths.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.ratchet2NumOfMonths.Size = new System.Drawing.Size(20, 20);
            this.ratchet2NumOfMonths.TabIndex = 4;
            // 
            // labelRatched2Amount
            // 
            this.labelRatched2Amount.Location = new System.Drawing.Point(49, 6);
            this.labelRatched2Amount.Name = "labelRatched2Amount";
            this.labelRatched2Amount.Size = new System.Drawing.Size(65, 13);
            this.labelRatched2Amount.TabIndex = 156;
            this.labelRatched2Amount.Text = "% of demand";
            // 
            // ratchet2Amount
            // 
            this.ratchet2Amount.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
            this.ratchet2Amount.EnterMoveNextControl = true;
            this.ratchet2Amount.Location = new System.Drawing.Point(1, 1);
            this.ratchet2Amount.Name = "ratchet2Amount";
            this.ratchet2Amount.Properties.Appearance.Options.UseTextOptions = true;
            this.ratchet2Amount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ratchet2Amount.Properties.DisplayFormat.FormatString = "n1";
            this.ratchet2Amount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ratchet2Amount.Properties.EditFormat.FormatString = "n1";
            this.ratchet2Amount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ratchet2Amount.Properties.Mask.EditMask = "n1";
            this.ratchet2Amount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.ratchet2Amount.Size = new System.Drawing.Size(45, 20);
            this.ratchet2Amount.TabIndex = 2;
            // 
            // ratchet2PeriodType
            // 
            this.ratchet2PeriodType.Location = new System.Drawing.Point(117, 0);
            this.ratchet2PeriodType.Name = "ratchet2PeriodType";
            this.ratchet2PeriodType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ratchet2PeriodType.Properties.Appearance.Options.UseBackColor = true;
            this.ratchet2PeriodType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ratchet2PeriodType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "for past"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "from")});
            this.ratchet2PeriodType.Size = new System.Drawing.Size(323, 22);
            this.ratchet2PeriodType.TabIndex = 3;
            this.ratchet2PeriodType.SelectedIndexChanged += new System.EventHandler(this.ratchet2PeriodType_SelectedIndexChanged);
            // 
            // panelDemandRatchet1
            // 
            this.panelDemandRatchet1.Controls.Add(this.labelControl1);
            this.panelDemandRatchet1.Controls.Add(this.ratchet1To);
            this.panelDemandRatchet1.Controls.Add(this.ratchet1From);
            this.panelDemandRatchet1.Controls.Add(this.labelRatchet1to);
            this.panelDemandRatchet1.Controls.Add(this.labelRatchet1Months);
            this.panelDemandRatchet1.Controls.Add(this.ratchet1NumOfMonths);
            this.panelDemandRatchet1.Controls.Add(this.labelRatched1Amount);
            this.panelDemandRatchet1.Controls.Add(this.ratchet1Amount);
            this.panelDemandRatchet1.Controls.Add(this.ratchet1PeriodType);
            this.panelDemandRatchet1.Enabled = false;
            this.panelDemandRatchet1.Location = new System.Drawing.Point(105, 8);
            this.panelDemandRatchet1.Name = "panelDemandRatchet1";
            this.panelDemandRatchet1.Size = new System.Drawing.Size(467, 22);
            this.panelDemandRatchet1.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(261, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(10, 13);
            this.labelControl1.TabIndex = 156;
            this.labelControl1.Text = "or";
            // 
            // ratchet1To
            // 
            this.ratchet1To.EditValue = null;
            this.ratchet1To.Enabled = false;
            this.ratchet1To.Location = new System.Drawing.Point(405, 1);
            this.ratchet1To.Name = "ratchet1To";
            this.ratchet1To.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ratchet1To.Properties.Appearance.Options.UseTextOptions = true;
            this.ratchet1To.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ratchet1To.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, "", null, null, true)});
            this.ratchet1To.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ratchet1To.Properties.CalendarTimeProperties.Mask.EditMask = "";
            this.ratchet1To.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.ratchet1To.Properties.DisplayFormat.FormatString = "MM/dd";
            this.ratchet1To.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ratchet1To.Properties.EditFormat.FormatString = "MM/dd";
            this.ratchet1To.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ratchet1To.Properties.Mask.EditMask = "MM/dd";
            this.ratchet1To.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.ratchet1To.Properties.ShowMonthHeaders = false;
            this.ratchet1To.Properties.ShowMonthNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this.ratchet1To.Properties.ShowToday = false;
            this.ratchet1To.Properties.ShowYearNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this.ratchet1To.Size = new System.Drawing.Size(54, 20);
            this.ratchet1To.TabIndex = 6;
            this.ratchet1To.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._demandSeasonFrom_QueryPopUp);
            // 
            // ratchet1From
            // 
            this.ratchet1From.EditValue = null;
            this.ratchet1From.Enabled = false;
            this.ratchet1From.Location = new System.Drawing.Point(325, 1);
            this.ratchet1From.Name = "ratchet1From";
            this.ratchet1From.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ratchet1From.Properties.Appearance.Options.UseTextOptions = true;
            this.ratchet1From.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ratchet1From.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, "", null, null, true)});
            this.ratchet1From.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ratchet1From.Properties.CalendarTimeProperties.Mask.EditMask = "";
            this.ratchet1From.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.ratchet1From.Properties.DisplayFormat.FormatString = "MM/dd";
            this.ratchet1From.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ratchet1From.Properties.EditFormat.FormatString = "MM/dd";
            this.ratchet1From.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ratchet1From.Properties.Mask.EditMask = "MM/dd";
            this.ratchet1From.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.ratchet1From.Properties.ShowMonthHeaders = false;
            this.ratchet1From.Properties.ShowMonthNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this.ratchet1From.Properties.ShowToday = false;
            this.ratchet1From.Properties.ShowYearNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this.ratchet1From.Size = new System.Drawing.Size(54, 20);
            this.ratchet1From.TabIndex = 5;
            this.ratchet1From.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._demandSeasonFrom_QueryPopUp);
            // 
            // labelRatchet1to
            // 
            this.labelRatchet1to.Enabled = false;
            this.labelRatchet1to.Location = new System.Drawing.Point(387, 5);
            this.labelRatchet1to.Name = "labelRatchet1to";
            this.labelRatchet1to.Size = new System.Drawing.Size(10, 13);
            this.labelRatchet1to.TabIndex = 155;
            this.labelRatchet1to.Text = "to";
            // 
            // labelRatchet1Months
            // 
            this.labelRatchet1Months.Location = new System.Drawing.Point(209, 4);
            this.labelRatchet1Months.Name = "labelRatchet1Months";
            this.labelRatchet1Months.Size = new System.Drawing.Size(43, 13);
            this.labelRatchet1Months.TabIndex = 154;
            this.labelRatchet1Months.Text = "month(s)";
            // 
            // ratchet1NumOfMonths
            // 
            this.ratchet1NumOfMonths.EditValue = "12";
            this.ratchet1NumOfMonths.EnterMoveNextControl = true;
            this.ratchet1NumOfMonths.Location = new System.Drawing.Point(184, 1);
            this.ratchet1NumOfMonths.Name = "ratchet1NumOfMonths";
            this.ratchet1NumOfMonths.Properties.Appearance.Options.UseTextOptions = true;
            this.ratchet1NumOfMonths.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ratchet1NumOfMonths.Properties.DisplayFormat.FormatString = "n0";
            this.ratchet1NumOfMonths.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ratchet1NumOfMonths.Properties.EditFormat.FormatString = "n0";
            this.ratchet1NumOfMonths.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ratchet1NumOfMonths.Properties.Mask.EditMask = "n0";
            this.ratchet1NumOfMonths.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.ratchet1NumOfMonths.Size = new System.Drawing.Size(20, 20);
            this.ratchet1NumOfMonths.TabIndex = 4;
            // 
            // labelRatched1Amount
            // 
            this.labelRatched1Amount.Location = new System.Drawing.Point(49, 5);
            this.labelRatched1Amount.Name = "labelRatched1Amount";
            this.labelRatched1Amount.Size = new System.Drawing.Size(65, 13);
            this.labelRatched1Amount.TabIndex = 148;
            this.labelRatched1Amount.Text = "% of demand";
            // 
            // ratchet1Amount
            // 
            this.ratchet1Amount.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
            this.ratchet1Amount.EnterMoveNextControl = true;
            this.ratchet1Amount.Location = new System.Drawing.Point(1, 1);
            this.ratchet1Amount.Name = "ratchet1Amount";
            this.ratchet1Amount.Properties.Appearance.Options.UseTextOptions = true;
            this.ratchet1Amount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ratchet1Amount.Properties.DisplayFormat.FormatString = "n1";
            this.ratchet1Amount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ratchet1Amount.Properties.EditFormat.FormatString = "n1";
            this.ratchet1Amount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ratchet1Amount.Properties.Mask.EditMask = "n1";
            this.ratchet1Amount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.ratchet1Amount.Size = new System.Drawing.Size(45, 20);
            this.ratchet1Amount.TabIndex = 2;
            // 
            // ratchet1PeriodType
            // 
            this.ratchet1PeriodType.Location = new System.Drawing.Point(117, 0);
            this.ratchet1PeriodType.Name = "ratchet1PeriodType";
            this.ratchet1PeriodType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ratchet1PeriodType.Properties.Appearance.Options.UseBackColor = true;
            this.ratchet1PeriodType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ratchet1PeriodType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "for past"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "from")});
            this.ratchet1PeriodType.Size = new System.Drawing.Size(323, 22);
            this.ratchet1PeriodType.TabIndex = 3;
            this.ratchet1PeriodType.SelectedIndexChanged += new System.EventHandler(this.ratchet1PeriodType_SelectedIndexChanged);
            // 
            // panelCuurentMonthMeterd
            // 
            this.panelCuurentMonthMeterd.BackColor = System.Drawing.Color.Transparent;
            this.panelCuurentMonthMeterd.Controls.Add(this.considerCurrMonthRatchet);
            this.panelCuurentMonthMeterd.Controls.Add(this.labelDemandCond4);
            this.panelCuurentMonthMeterd.Controls.Add(this.currMonthRatchetAmount);
            this.panelCuurentMonthMeterd.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCuurentMonthMeterd.Location = new System.Drawing.Point(0, 56);
            this.panelCuurentMonthMeterd.Name = "panelCuurentMonthMeterd";
            this.panelCuurentMonthMeterd.Size = new System.Drawing.Size(579, 20);
            this.panelCuurentMonthMeterd.TabIndex = 6;
            // 
            // considerCurrMonthRatchet
            // 
            this.considerCurrMonthRatchet.Location = new System.Drawing.Point(26, 0);
            this.considerCurrMonthRatchet.Name = "considerCurrMonthRatchet";
            this.considerCurrMonthRatchet.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.considerCurrMonthRatchet.Properties.Appearance.Options.UseForeColor = true;
            this.considerCurrMonthRatchet.Properties.Caption = "% of Current Month’s Metered Demand";
            this.considerCurrMonthRatchet.Size = new System.Drawing.Size(214, 19);
            this.considerCurrMonthRatchet.TabIndex = 1;
            this.considerCurrMonthRatchet.CheckedChanged += new System.EventHandler(this.considerCurrMonthRatchet_CheckedChanged);
            // 
            // labelDemandCond4
            // 
            this.labelDemandCond4.Enabled = false;
            this.labelDemandCond4.Location = new System.Drawing.Point(350, 3);
            this.labelDemandCond4.Name = "labelDemandCond4";
            this.labelDemandCond4.Size = new System.Drawing.Size(11, 13);
            this.labelDemandCond4.TabIndex = 145;
            this.labelDemandCond4.Text = "%";
            // 
            // currMonthRatchetAmount
            // 
            this.currMonthRatchetAmount.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
            this.currMonthRatchetAmount.Enabled = false;
            this.currMonthRatchetAmount.EnterMoveNextControl = true;
            this.currMonthRatchetAmount.Location = new System.Drawing.Point(242, 0);
            this.currMonthRatchetAmount.Name = "currMonthRatchetAmount";
            this.currMonthRatchetAmount.Properties.Appearance.Options.UseTextOptions = true;
            this.currMonthRatchetAmount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.currMonthRatchetAmount.Properties.DisplayFormat.FormatString = "n1";
            this.currMonthRatchetAmount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.currMonthRatchetAmount.Properties.EditFormat.FormatString = "n1";
            this.currMonthRatchetAmount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.currMonthRatchetAmount.Properties.Mask.EditMask = "n1";
            this.currMonthRatchetAmount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.currMonthRatchetAmount.Size = new System.Drawing.Size(99, 20);
            this.currMonthRatchetAmount.TabIndex = 2;
            // 
            // panelMinimumAsContract
            // 
            this.panelMinimumAsContract.BackColor = System.Drawing.Color.Transparent;
            this.panelMinimumAsContract.Controls.Add(this.considerMinOfContract);
            this.panelMinimumAsContract.Controls.Add(this.minOfContractAmount);
            this.panelMinimumAsContract.Controls.Add(this.labelDemandCond3);
            this.panelMinimumAsContract.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMinimumAsContract.Location = new System.Drawing.Point(0, 33);
            this.panelMinimumAsContract.Name = "panelMinimumAsContract";
            this.panelMinimumAsContract.Size = new System.Drawing.Size(579, 23);
            this.panelMinimumAsContract.TabIndex = 5;
            this.panelMinimumAsContract.Visible = false;
            // 
            // considerMinOfContract
            // 
            this.considerMinOfContract.Location = new System.Drawing.Point(26, 0);
            this.considerMinOfContract.Name = "considerMinOfContract";
            this.considerMinOfContract.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.considerMinOfContract.Properties.Appearance.Options.UseForeColor = true;
            this.considerMinOfContract.Properties.Caption = "Minimum as % of Contract Demand";
            this.considerMinOfContract.Size = new System.Drawing.Size(190, 19);
            this.considerMinOfContract.TabIndex = 1;
            this.considerMinOfContract.CheckedChanged += new System.EventHandler(this.considerMinOfContract_CheckedChanged);
            // 
            // minOfContractAmount
            // 
            this.minOfContractAmount.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
            this.minOfContractAmount.Enabled = false;
            this.minOfContractAmount.EnterMoveNextControl = true;
            this.minOfContractAmount.Location = new System.Drawing.Point(242, 0);
            this.minOfContractAmount.Name = "minOfContractAmount";
            this.minOfContractAmount.Properties.Appearance.Options.UseTextOptions = true;
            this.minOfContractAmount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.minOfContractAmount.Properties.DisplayFormat.FormatString = "n1";
            this.minOfContractAmount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.minOfContractAmount.Properties.EditFormat.FormatString = "n1";
            this.minOfContractAmount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.minOfContractAmount.Properties.Mask.EditMask = "n1";
            this.minOfContractAmount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.minOfContractAmount.Size = new System.Drawing.Size(99, 20);
            this.minOfContractAmount.TabIndex = 2;
            // 
            // labelDemandCond3
            // 
            this.labelDemandCond3.Enabled = false;
            this.labelDemandCond3.Location = new System.Drawing.Point(350, 3);
            this.labelDemandCond3.Name = "labelDemandCond3";
            this.labelDemandCond3.Size = new System.Drawing.Size(11, 13);
            this.labelDemandCond3.TabIndex = 142;
            this.labelDemandCond3.Text = "%";
            // 
            // panelMinimumDemand
            // 
            this.panelMinimumDemand.BackColor = System.Drawing.Color.Transparent;
            this.panelMinimumDemand.Controls.Add(this.minDemandAmount);
            this.panelMinimumDemand.Controls.Add(this.considerMinDemand);
            this.panelMinimumDemand.Controls.Add(this.labelDemandCond2);
            this.panelMinimumDemand.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMinimumDemand.Location = new System.Drawing.Point(0, 10);
            this.panelMinimumDemand.Name = "panelMinimumDemand";
            this.panelMinimumDemand.Size = new System.Drawing.Size(579, 23);
            this.panelMinimumDemand.TabIndex = 4;
            // 
            // minDemandAmount
            // 
            this.minDemandAmount.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.minDemandAmount.Enabled = false;
            this.minDemandAmount.EnterMoveNextControl = true;
            this.minDemandAmount.Location = new System.Drawing.Point(242, 0);
            this.minDemandAmount.Name = "minDemandAmount";
            this.minDemandAmount.Properties.Appearance.Options.UseTextOptions = true;
            this.minDemandAmount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.minDemandAmount.Properties.DisplayFormat.FormatString = "n3";
            this.minDemandAmount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.minDemandAmount.Properties.EditFormat.FormatString = "n3";
            this.minDemandAmount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.minDemandAmount.Properties.Mask.EditMask = "n3";
            this.minDemandAmount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.minDemandAmount.Size = new System.Drawing.Size(99, 20);
            this.minDemandAmount.TabIndex = 2;
            // 
            // considerMinDemand
            // 
            this.considerMinDemand.Location = new System.Drawing.Point(26, 0);
            this.considerMinDemand.Name = "considerMinDemand";
            this.considerMinDemand.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.considerMinDemand.Properties.Appearance.Options.UseForeColor = true;
            this.considerMinDemand.Properties.Caption = "Minimum Demand";
            this.considerMinDemand.Size = new System.Drawing.Size(190, 19);
            this.considerMinDemand.TabIndex = 1;
            this.considerMinDemand.CheckedChanged += new System.EventHandler(this.considerMinDemand_CheckedChanged);
            // 
            // labelDemandCond2
            // 
            this.labelDemandCond2.Enabled = false;
            this.labelDemandCond2.Location = new System.Drawing.Point(350, 3);
            this.labelDemandCond2.Name = "labelDemandCond2";
            this.labelDemandCond2.Size = new System.Drawing.Size(15, 13);
            this.labelDemandCond2.TabIndex = 139;
            this.labelDemandCond2.Text = "kW";
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(579, 10);
            this.panel7.TabIndex = 170;
            this.panel7.Visible = false;
            // 
            // billedDemandIsCalculated
            // 
            this.billedDemandIsCalculated.Location = new System.Drawing.Point(18, 41);
            this.billedDemandIsCalculated.Name = "billedDemandIsCalculated";
            this.billedDemandIsCalculated.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.billedDemandIsCalculated.Properties.Appearance.Options.UseForeColor = true;
            this.billedDemandIsCalculated.Properties.Caption = "Billed Demand = the maximum of the following:";
            this.billedDemandIsCalculated.Size = new System.Drawing.Size(278, 19);
            this.billedDemandIsCalculated.TabIndex = 3;
            this.billedDemandIsCalculated.CheckedChanged += new System.EventHandler(this.meteredDemandIsCalculated_CheckedChanged);
            // 
            // checkIfDemandIsBilled
            // 
            this.checkIfDemandIsBilled.Location = new System.Drawing.Point(18, 18);
            this.checkIfDemandIsBilled.Name = "checkIfDemandIsBilled";
            this.checkIfDemandIsBilled.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.checkIfDemandIsBilled.Properties.Appearance.Options.UseForeColor = true;
            this.checkIfDemandIsBilled.Properties.Caption = "Demand is billed If metered demand  > ";
            this.checkIfDemandIsBilled.Size = new System.Drawing.Size(206, 19);
            this.checkIfDemandIsBilled.TabIndex = 1;
            this.checkIfDemandIsBilled.CheckedChanged += new System.EventHandler(this.checkIfDemandIsBilled_CheckedChanged);
            // 
            // labelDemandIsBilled
            // 
            this.labelDemandIsBilled.Enabled = false;
            this.labelDemandIsBilled.Location = new System.Drawing.Point(332, 21);
            this.labelDemandIsBilled.Name = "labelDemandIsBilled";
            this.labelDemandIsBilled.Size = new System.Drawing.Size(15, 13);
            this.labelDemandIsBilled.TabIndex = 134;
            this.labelDemandIsBilled.Text = "kW";
            // 
            // billedIfGreaterThen
            // 
            this.billedIfGreaterThen.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.billedIfGreaterThen.Enabled = false;
            this.billedIfGreaterThen.EnterMoveNextControl = true;
            this.billedIfGreaterThen.Location = new System.Drawing.Point(227, 18);
            this.billedIfGreaterThen.Name = "billedIfGreaterThen";
            this.billedIfGreaterThen.Properties.Appearance.Options.UseTextOptions = true;
            this.billedIfGreaterThen.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.billedIfGreaterThen.Properties.DisplayFormat.FormatString = "n3";
            this.billedIfGreaterThen.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.billedIfGreaterThen.Properties.EditFormat.FormatString = "n3";
            this.billedIfGreaterThen.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.billedIfGreaterThen.Properties.Mask.EditMask = "n3";
            this.billedIfGreaterThen.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.billedIfGreaterThen.Size = new System.Drawing.Size(99, 20);
            this.billedIfGreaterThen.TabIndex = 2;
            this.billedIfGreaterThen.EditValueChanged += new System.EventHandler(this.billedIfGreaterThen_EditValueChanged);
            // 
            // _tabDemandMax
            // 
            this._tabDemandMax.Name = "_tabDemandMax";
            this._tabDemandMax.PageVisible = false;
            this._tabDemandMax.Size = new System.Drawing.Size(623, 246);
            this._tabDemandMax.Text = "Max";
            // 
            // _tabDemandOffPeak
            // 
            this._tabDemandOffPeak.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this._tabDemandOffPeak.Appearance.PageClient.Options.UseBackColor = true;
            this._tabDemandOffPeak.Name = "_tabDemandOffPeak";
            this._tabDemandOffPeak.PageVisible = false;
            this._tabDemandOffPeak.Size = new System.Drawing.Size(623, 246);
            this._tabDemandOffPeak.Text = "Off Peak";
            // 
            // _tabDemandPartPeak
            // 
            this._tabDemandPartPeak.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this._tabDemandPartPeak.Appearance.PageClient.Options.UseBackColor = true;
            this._tabDemandPartPeak.Name = "_tabDemandPartPeak";
            this._tabDemandPartPeak.PageVisible = false;
            this._tabDemandPartPeak.Size = new System.Drawing.Size(623, 246);
            this._tabDemandPartPeak.Text = "Part Peak";
            // 
            // _tabDemandSuperOffPeak
            // 
            this._tabDemandSuperOffPeak.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this._tabDemandSuperOffPeak.Appearance.PageClient.Options.UseBackColor = true;
            this._tabDemandSuperOffPeak.Name = "_tabDemandSuperOffPeak";
            this._tabDemandSuperOffPeak.PageVisible = false;
            this._tabDemandSuperOffPeak.Size = new System.Drawing.Size(623, 246);
            this._tabDemandSuperOffPeak.Text = "Super Off Peak";
            // 
            // _tabDemandSuperOnPeak
            // 
            this._tabDemandSuperOnPeak.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this._tabDemandSuperOnPeak.Appearance.PageClient.Options.UseBackColor = true;
            this._tabDemandSuperOnPeak.Name = "_tabDemandSuperOnPeak";
            this._tabDemandSuperOnPeak.PageVisible = false;
            this._tabDemandSuperOnPeak.Size = new System.Drawing.Size(623, 246);
            this._tabDemandSuperOnPeak.Text = "Super On Peak";
            // 
            // panelDemandOptions
            // 
            this.panelDemandOptions.BackColor = System.Drawing.Color.Transparent;
            this.panelDemandOptions.Controls.Add(this.xtraTabControlDemandOptions);
            this.panelDemandOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDemandOptions.Location = new System.Drawing.Point(2, 2);
            this.panelDemandOptions.Name = "panelDemandOptions";
            this.panelDemandOptions.Padding = new System.Windows.Forms.Padding(5, 5, 1, 1);
            this.panelDemandOptions.Size = new System.Drawing.Size(635, 210);
            this.panelDemandOptions.TabIndex = 3;
            // 
            // xtraTabControlDemandOptions
            // 
            this.xtraTabControlDemandOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControlDemandOptions.Location = new System.Drawing.Point(5, 5);
            this.xtraTabControlDemandOptions.MultiLine = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControlDemandOptions.Name = "xtraTabControlDemandOptions";
            this.xtraTabControlDemandOptions.SelectedTabPage = this.xtraTabPage5;
            this.xtraTabControlDemandOptions.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControlDemandOptions.Size = new System.Drawing.Size(629, 204);
            this.xtraTabControlDemandOptions.TabIndex = 115;
            this.xtraTabControlDemandOptions.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage5});
            this.xtraTabControlDemandOptions.TabStop = false;
            this.xtraTabControlDemandOptions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlDemandOptions_KeyDown);
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.panel2);
            this.xtraTabPage5.Controls.Add(this.labelControl3);
            this.xtraTabPage5.Controls.Add(this._effectiveTo);
            this.xtraTabPage5.Controls.Add(this._effectiveFrom);
            this.xtraTabPage5.Controls.Add(this._season);
            this.xtraTabPage5.Controls.Add(this._demandStraddleSeasons);
            this.xtraTabPage5.Controls.Add(this.labelSeasonFrom);
            this.xtraTabPage5.Controls.Add(this.labelSeasonTo);
            this.xtraTabPage5.Controls.Add(this._demandHasRatchets);
            this.xtraTabPage5.Controls.Add(this._demandHasCredit);
            this.xtraTabPage5.Controls.Add(this._demandContractUsed);
            this.xtraTabPage5.Controls.Add(this.labelControl7);
            this.xtraTabPage5.Controls.Add(this._demandItemName);
            this.xtraTabPage5.Controls.Add(this.labelDemandStraddleSeasons);
            this.xtraTabPage5.Controls.Add(this.panelBilledDemand);
            this.xtraTabPage5.Controls.Add(this.labelControl9);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(623, 198);
            this.xtraTabPage5.Text = "xtraTabPage5";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.touPeriodsPanel);
            this.panel2.Controls.Add(this.touPeriodsBorder);
            this.panel2.Location = new System.Drawing.Point(77, 150);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(2);
            this.panel2.Size = new System.Drawing.Size(519, 30);
            this.panel2.TabIndex = 10;
            // 
            // touPeriodsPanel
            // 
            this.touPeriodsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.touPeriodsPanel.Controls.Add(this._SuperOnPeakActive);
            this.touPeriodsPanel.Controls.Add(this._OnPeakActive);
            this.touPeriodsPanel.Controls.Add(this._SuperOffPeakActive);
            this.touPeriodsPanel.Controls.Add(this._demandHasTOUandMax);
            this.touPeriodsPanel.Controls.Add(this._PartPeakActive);
            this.touPeriodsPanel.Controls.Add(this._OffPeakActive);
            this.touPeriodsPanel.Location = new System.Drawing.Point(3, 3);
            this.touPeriodsPanel.Name = "touPeriodsPanel";
            this.touPeriodsPanel.Size = new System.Drawing.Size(513, 24);
            this.touPeriodsPanel.TabIndex = 1;
            // 
            // _SuperOnPeakActive
            // 
            this._SuperOnPeakActive.Location = new System.Drawing.Point(323, 2);
            this._SuperOnPeakActive.Name = "_SuperOnPeakActive";
            this._SuperOnPeakActive.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._SuperOnPeakActive.Properties.Appearance.Options.UseForeColor = true;
            this._SuperOnPeakActive.Properties.AutoWidth = true;
            this._SuperOnPeakActive.Properties.Caption = "Super On Peak";
            this._SuperOnPeakActive.Size = new System.Drawing.Size(93, 19);
            this._SuperOnPeakActive.TabIndex = 5;
            this._SuperOnPeakActive.CheckedChanged += new System.EventHandler(this.touPeriodActive_CheckedChanged);
            this._SuperOnPeakActive.EditValueChanged += new System.EventHandler(this.touPeriodActive_EditValueChanged);
            this._SuperOnPeakActive.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.touPeriodActive_EditValueChanging);
            this._SuperOnPeakActive.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // _OnPeakActive
            // 
            this._OnPeakActive.Location = new System.Drawing.Point(6, 2);
            this._OnPeakActive.Name = "_OnPeakActive";
            this._OnPeakActive.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._OnPeakActive.Properties.Appearance.Options.UseForeColor = true;
            this._OnPeakActive.Properties.AutoWidth = true;
            this._OnPeakActive.Properties.Caption = "On Peak";
            this._OnPeakActive.Size = new System.Drawing.Size(62, 19);
            this._OnPeakActive.TabIndex = 1;
            this._OnPeakActive.CheckedChanged += new System.EventHandler(this.touPeriodActive_CheckedChanged);
            this._OnPeakActive.EditValueChanged += new System.EventHandler(this.touPeriodActive_EditValueChanged);
            this._OnPeakActive.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.touPeriodActive_EditValueChanging);
            this._OnPeakActive.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // _SuperOffPeakActive
            // 
            this._SuperOffPeakActive.Location = new System.Drawing.Point(221, 2);
            this._SuperOffPeakActive.Name = "_SuperOffPeakActive";
            this._SuperOffPeakActive.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._SuperOffPeakActive.Properties.Appearance.Options.UseForeColor = true;
            this._SuperOffPeakActive.Properties.AutoWidth = true;
            this._SuperOffPeakActive.Properties.Caption = "Super Off Peak";
            this._SuperOffPeakActive.Size = new System.Drawing.Size(95, 19);
            this._SuperOffPeakActive.TabIndex = 4;
            this._SuperOffPeakActive.CheckedChanged += new System.EventHandler(this.touPeriodActive_CheckedChanged);
            this._SuperOffPeakActive.EditValueChanged += new System.EventHandler(this.touPeriodActive_EditValueChanged);
            this._SuperOffPeakActive.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.touPeriodActive_EditValueChanging);
            this._SuperOffPeakActive.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // _demandHasTOUandMax
            // 
            this._demandHasTOUandMax.Location = new System.Drawing.Point(423, 2);
            this._demandHasTOUandMax.Name = "_demandHasTOUandMax";
            this._demandHasTOUandMax.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._demandHasTOUandMax.Properties.Appearance.Options.UseForeColor = true;
            this._demandHasTOUandMax.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this._demandHasTOUandMax.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this._demandHasTOUandMax.Properties.AutoWidth = true;
            this._demandHasTOUandMax.Properties.Caption = "Max Demand";
            this._demandHasTOUandMax.Size = new System.Drawing.Size(84, 19);
            this._demandHasTOUandMax.TabIndex = 6;
            this._demandHasTOUandMax.CheckedChanged += new System.EventHandler(this.touPeriodActive_CheckedChanged);
            this._demandHasTOUandMax.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // _PartPeakActive
            // 
            this._PartPeakActive.Location = new System.Drawing.Point(146, 2);
            this._PartPeakActive.Name = "_PartPeakActive";
            this._PartPeakActive.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._PartPeakActive.Properties.Appearance.Options.UseForeColor = true;
            this._PartPeakActive.Properties.AutoWidth = true;
            this._PartPeakActive.Properties.Caption = "Part Peak";
            this._PartPeakActive.Size = new System.Drawing.Size(68, 19);
            this._PartPeakActive.TabIndex = 3;
            this._PartPeakActive.CheckedChanged += new System.EventHandler(this.touPeriodActive_CheckedChanged);
            this._PartPeakActive.EditValueChanged += new System.EventHandler(this.touPeriodActive_EditValueChanged);
            this._PartPeakActive.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.touPeriodActive_EditValueChanging);
            this._PartPeakActive.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // _OffPeakActive
            // 
            this._OffPeakActive.Location = new System.Drawing.Point(75, 2);
            this._OffPeakActive.Name = "_OffPeakActive";
            this._OffPeakActive.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._OffPeakActive.Properties.Appearance.Options.UseForeColor = true;
            this._OffPeakActive.Properties.AutoWidth = true;
            this._OffPeakActive.Properties.Caption = "Off Peak";
            this._OffPeakActive.Size = new System.Drawing.Size(64, 19);
            this._OffPeakActive.TabIndex = 2;
            this._OffPeakActive.CheckedChanged += new System.EventHandler(this.touPeriodActive_CheckedChanged);
            this._OffPeakActive.EditValueChanged += new System.EventHandler(this.touPeriodActive_EditValueChanged);
            this._OffPeakActive.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.touPeriodActive_EditValueChanging);
            this._OffPeakActive.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // touPeriodsBorder
            // 
            this.touPeriodsBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.touPeriodsBorder.Location = new System.Drawing.Point(2, 2);
            this.touPeriodsBorder.Name = "touPeriodsBorder";
            this.touPeriodsBorder.Properties.AutoHeight = false;
            this.touPeriodsBorder.Size = new System.Drawing.Size(515, 26);
            this.touPeriodsBorder.TabIndex = 128;
            this.touPeriodsBorder.TabStop = false;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(15, 158);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(59, 13);
            this.labelControl3.TabIndex = 126;
            this.labelControl3.Text = "TOU Periods";
            // 
            // _effectiveTo
            // 
            this._effectiveTo.EditValue = null;
            this._effectiveTo.Enabled = false;
            this._effectiveTo.Location = new System.Drawing.Point(505, 45);
            this._effectiveTo.Name = "_effectiveTo";
            this._effectiveTo.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            this._effectiveTo.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._effectiveTo.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._effectiveTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject17, serializableAppearanceObject18, serializableAppearanceObject19, serializableAppearanceObject20, "", null, null, true)});
            this._effectiveTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._effectiveTo.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
            this._effectiveTo.Properties.DisplayFormat.FormatString = "m";
            this._effectiveTo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this._effectiveTo.Properties.EditFormat.FormatString = "m";
            this._effectiveTo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this._effectiveTo.Properties.Mask.EditMask = "m";
            this._effectiveTo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this._effectiveTo.Properties.ReadOnly = true;
            this._effectiveTo.Size = new System.Drawing.Size(89, 20);
            this._effectiveTo.TabIndex = 4;
            this._effectiveTo.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // _effectiveFrom
            // 
            this._effectiveFrom.EditValue = null;
            this._effectiveFrom.Enabled = false;
            this._effectiveFrom.Location = new System.Drawing.Point(317, 45);
            this._effectiveFrom.Name = "_effectiveFrom";
            this._effectiveFrom.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            this._effectiveFrom.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._effectiveFrom.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._effectiveFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject21, serializableAppearanceObject22, serializableAppearanceObject23, serializableAppearanceObject24, "", null, null, true)});
            this._effectiveFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._effectiveFrom.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
            this._effectiveFrom.Properties.DisplayFormat.FormatString = "m";
            this._effectiveFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this._effectiveFrom.Properties.EditFormat.FormatString = "m";
            this._effectiveFrom.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this._effectiveFrom.Properties.Mask.EditMask = "m";
            this._effectiveFrom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this._effectiveFrom.Properties.ReadOnly = true;
            this._effectiveFrom.Size = new System.Drawing.Size(89, 20);
            this._effectiveFrom.TabIndex = 3;
            this._effectiveFrom.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // _season
            // 
            this._season.Location = new System.Drawing.Point(81, 45);
            this._season.Name = "_season";
            this._season.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._season.Size = new System.Drawing.Size(126, 20);
            this._season.TabIndex = 2;
            this._season.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // _demandStraddleSeasons
            // 
            this._demandStraddleSeasons.Enabled = false;
            this._demandStraddleSeasons.Location = new System.Drawing.Point(317, 73);
            this._demandStraddleSeasons.Name = "_demandStraddleSeasons";
            this._demandStraddleSeasons.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            this._demandStraddleSeasons.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.MidnightBlue;
            this._demandStraddleSeasons.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this._demandStraddleSeasons.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject25, serializableAppearanceObject26, serializableAppearanceObject27, serializableAppearanceObject28, "", null, null, true)});
            this._demandStraddleSeasons.Properties.Items.AddRange(new object[] {
            "Prorate",
            "Bill based on read date"});
            this._demandStraddleSeasons.Properties.ReadOnly = true;
            this._demandStraddleSeasons.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._demandStraddleSeasons.Size = new System.Drawing.Size(277, 20);
            this._demandStraddleSeasons.TabIndex = 5;
            this._demandStraddleSeasons.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // labelSeasonFrom
            // 
            this.labelSeasonFrom.Enabled = false;
            this.labelSeasonFrom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSeasonFrom.Location = new System.Drawing.Point(213, 40);
            this.labelSeasonFrom.Name = "labelSeasonFrom";
            this.labelSeasonFrom.Size = new System.Drawing.Size(98, 21);
            this.labelSeasonFrom.TabIndex = 118;
            this.labelSeasonFrom.Text = "Effective From";
            this.labelSeasonFrom.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // labelSeasonTo
            // 
            this.labelSeasonTo.Enabled = false;
            this.labelSeasonTo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSeasonTo.Location = new System.Drawing.Point(412, 40);
            this.labelSeasonTo.Name = "labelSeasonTo";
            this.labelSeasonTo.Size = new System.Drawing.Size(87, 21);
            this.labelSeasonTo.TabIndex = 119;
            this.labelSeasonTo.Text = "Effective To";
            this.labelSeasonTo.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // _demandHasRatchets
            // 
            this._demandHasRatchets.Location = new System.Drawing.Point(319, 125);
            this._demandHasRatchets.Name = "_demandHasRatchets";
            this._demandHasRatchets.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._demandHasRatchets.Properties.Appearance.Options.UseForeColor = true;
            this._demandHasRatchets.Properties.AutoWidth = true;
            this._demandHasRatchets.Properties.Caption = "There are Demand Ratchets";
            this._demandHasRatchets.Size = new System.Drawing.Size(157, 19);
            this._demandHasRatchets.TabIndex = 9;
            this._demandHasRatchets.CheckedChanged += new System.EventHandler(this._demandHasRatchets_CheckedChanged);
            this._demandHasRatchets.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // _demandHasCredit
            // 
            this._demandHasCredit.Location = new System.Drawing.Point(88, 126);
            this._demandHasCredit.Name = "_demandHasCredit";
            this._demandHasCredit.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._demandHasCredit.Properties.Appearance.Options.UseForeColor = true;
            this._demandHasCredit.Properties.AutoWidth = true;
            this._demandHasCredit.Properties.Caption = "There is a Demand Credit";
            this._demandHasCredit.Size = new System.Drawing.Size(143, 19);
            this._demandHasCredit.TabIndex = 8;
            this._demandHasCredit.CheckedChanged += new System.EventHandler(this._demandHasCredit_CheckedChanged);
            this._demandHasCredit.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // _demandContractUsed
            // 
            this._demandContractUsed.Location = new System.Drawing.Point(88, 101);
            this._demandContractUsed.Name = "_demandContractUsed";
            this._demandContractUsed.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._demandContractUsed.Properties.Appearance.Options.UseForeColor = true;
            this._demandContractUsed.Properties.AutoWidth = true;
            this._demandContractUsed.Properties.Caption = "Contract Demand Used";
            this._demandContractUsed.Size = new System.Drawing.Size(133, 19);
            this._demandContractUsed.TabIndex = 6;
            this._demandContractUsed.CheckedChanged += new System.EventHandler(this._demandContractUsed_CheckedChanged);
            this._demandContractUsed.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(18, 20);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(27, 13);
            this.labelControl7.TabIndex = 78;
            this.labelControl7.Text = "Name";
            // 
            // _demandItemName
            // 
            this._demandItemName.Location = new System.Drawing.Point(81, 17);
            this._demandItemName.Name = "_demandItemName";
            this._demandItemName.Properties.EditValueChangedDelay = 700;
            this._demandItemName.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this._demandItemName.Size = new System.Drawing.Size(513, 20);
            this._demandItemName.TabIndex = 1;
            this._demandItemName.Modified += new System.EventHandler(this._demandItemName_Modified);
            this._demandItemName.Leave += new System.EventHandler(this._demandItemName_Leave);
            this._demandItemName.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // labelDemandStraddleSeasons
            // 
            this.labelDemandStraddleSeasons.AccessibleDescription = "";
            this.labelDemandStraddleSeasons.Enabled = false;
            this.labelDemandStraddleSeasons.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDemandStraddleSeasons.Location = new System.Drawing.Point(6, 68);
            this.labelDemandStraddleSeasons.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelDemandStraddleSeasons.Name = "labelDemandStraddleSeasons";
            this.labelDemandStraddleSeasons.Size = new System.Drawing.Size(297, 21);
            this.labelDemandStraddleSeasons.TabIndex = 113;
            this.labelDemandStraddleSeasons.Text = "What to do with Bills that Straddle Seasons?";
            this.labelDemandStraddleSeasons.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // panelBilledDemand
            // 
            this.panelBilledDemand.Controls.Add(this._demandIsProrated);
            this.panelBilledDemand.Controls.Add(this._demandProratedByDays);
            this.panelBilledDemand.Controls.Add(this.labelDemandProratedDays);
            this.panelBilledDemand.Location = new System.Drawing.Point(318, 100);
            this.panelBilledDemand.Name = "panelBilledDemand";
            this.panelBilledDemand.Size = new System.Drawing.Size(260, 22);
            this.panelBilledDemand.TabIndex = 7;
            // 
            // _demandIsProrated
            // 
            this._demandIsProrated.Location = new System.Drawing.Point(1, 1);
            this._demandIsProrated.Name = "_demandIsProrated";
            this._demandIsProrated.Properties.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._demandIsProrated.Properties.Appearance.Options.UseForeColor = true;
            this._demandIsProrated.Properties.AutoWidth = true;
            this._demandIsProrated.Properties.Caption = "Billed Demand is prorated by";
            this._demandIsProrated.Size = new System.Drawing.Size(158, 19);
            this._demandIsProrated.TabIndex = 1;
            this._demandIsProrated.CheckedChanged += new System.EventHandler(this._demandIsProrated_CheckedChanged);
            this._demandIsProrated.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // _demandProratedByDays
            // 
            this._demandProratedByDays.Enabled = false;
            this._demandProratedByDays.Location = new System.Drawing.Point(167, 1);
            this._demandProratedByDays.Name = "_demandProratedByDays";
            this._demandProratedByDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._demandProratedByDays.Properties.Items.AddRange(new object[] {
            "29",
            "30",
            "31",
            "32"});
            this._demandProratedByDays.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._demandProratedByDays.Size = new System.Drawing.Size(47, 20);
            this._demandProratedByDays.TabIndex = 2;
            this._demandProratedByDays.EditValueChanged += new System.EventHandler(this._demandProratedByDays_EditValueChanged);
            this._demandProratedByDays.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tabsTOU_PreviewKeyDown);
            // 
            // labelDemandProratedDays
            // 
            this.labelDemandProratedDays.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelDemandProratedDays.Enabled = false;
            this.labelDemandProratedDays.Location = new System.Drawing.Point(220, 4);
            this.labelDemandProratedDays.Name = "labelDemandProratedDays";
            this.labelDemandProratedDays.Size = new System.Drawing.Size(23, 13);
            this.labelDemandProratedDays.TabIndex = 104;
            this.labelDemandProratedDays.Text = "days";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(18, 48);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(57, 13);
            this.labelControl9.TabIndex = 105;
            this.labelControl9.Text = "Charges for";
            // 
            // panelCover
            // 
            this.panelCover.Location = new System.Drawing.Point(-2, -2);
            this.panelCover.Name = "panelCover";
            this.panelCover.Size = new System.Drawing.Size(651, 510);
            this.panelCover.TabIndex = 19;
            this.panelCover.ShowCaption = false;
            // 
            // _labelName
            // 
            this._labelName.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this._labelName.Location = new System.Drawing.Point(9, 9);
            this._labelName.Name = "_labelName";
            this._labelName.Size = new System.Drawing.Size(136, 16);
            this._labelName.TabIndex = 18;
            this._labelName.Text = "Demand Charge Item";
            // 
            // panelContainer
            // 
            this.panelContainer.Controls.Add(this.panelMain);
            this.panelContainer.Controls.Add(this.panelName);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelContainer.Location = new System.Drawing.Point(0, 0);
            this.panelContainer.MinimumSize = new System.Drawing.Size(639, 521);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(639, 521);
            this.panelContainer.TabIndex = 19;
            this.panelContainer.Resize += new System.EventHandler(this.panelMain_Resize);
            // 
            // panelName
            // 
            this.panelName.Controls.Add(this._labelName);
            this.panelName.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelName.Location = new System.Drawing.Point(0, 0);
            this.panelName.Name = "panelName";
            this.panelName.Size = new System.Drawing.Size(639, 31);
            this.panelName.TabIndex = 0;
            // 
            // RateDemandItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContainer);
            this.MinimumSize = new System.Drawing.Size(639, 521);
            this.Name = "RateDemandItemView";
            this.Size = new System.Drawing.Size(640, 521);
            this.Load += new System.EventHandler(this.RateDemandItemView_Load);
            this.Resize += new System.EventHandler(this.panelMain_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabsTOU)).EndInit();
            this.tabsTOU.ResumeLayout(false);
            this._tabDemandOnPeak.ResumeLayout(false);
            this.panelDemandDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.tabGeneralProvisions.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panelCharges.ResumeLayout(false);
            this.panelCharges.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.demandCharge1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandSize1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandCharge2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandSize2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandSize5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandCharge5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandCharge3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandSize4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandSize3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.demandCharge4.Properties)).EndInit();
            this.tabBilledDemand.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panelApplyDemandCredit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.applyDemandCredit.Properties)).EndInit();
            this.panelDemandConditions.ResumeLayout(false);
            this.panelRatches.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2Active.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1Active.Properties)).EndInit();
            this.panelDemandRatchet2.ResumeLayout(false);
            this.panelDemandRatchet2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2To.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2To.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2From.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2From.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2NumOfMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2Amount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet2PeriodType.Properties)).EndInit();
            this.panelDemandRatchet1.ResumeLayout(false);
            this.panelDemandRatchet1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1To.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1To.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1From.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1From.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1NumOfMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1Amount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratchet1PeriodType.Properties)).EndInit();
            this.panelCuurentMonthMeterd.ResumeLayout(false);
            this.panelCuurentMonthMeterd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.considerCurrMonthRatchet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currMonthRatchetAmount.Properties)).EndInit();
            this.panelMinimumAsContract.ResumeLayout(false);
            this.panelMinimumAsContract.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.considerMinOfContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minOfContractAmount.Properties)).EndInit();
            this.panelMinimumDemand.ResumeLayout(false);
            this.panelMinimumDemand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minDemandAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.considerMinDemand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billedDemandIsCalculated.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIfDemandIsBilled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billedIfGreaterThen.Properties)).EndInit();
            this.panelDemandOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlDemandOptions)).EndInit();
            this.xtraTabControlDemandOptions.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            this.xtraTabPage5.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.touPeriodsPanel)).EndInit();
            this.touPeriodsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._SuperOnPeakActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._OnPeakActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._SuperOffPeakActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandHasTOUandMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._PartPeakActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._OffPeakActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.touPeriodsBorder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._effectiveFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._season.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandStraddleSeasons.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandHasRatchets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandHasCredit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandContractUsed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandItemName.Properties)).EndInit();
            this.panelBilledDemand.ResumeLayout(false);
            this.panelBilledDemand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._demandIsProrated.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandProratedByDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCover)).EndInit();
            this.panelContainer.ResumeLayout(false);
            this.panelName.ResumeLayout(false);
            this.panelName.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
