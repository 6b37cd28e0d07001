namespace Sytebex.Shell.View
{
    public partial class MeterView
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeterView));
            this.NavBarBillRegisterOptionsGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.panelControlTitle = new DevExpress.XtraEditors.PanelControl();
            this._title = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTitle = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControlMeter = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageMeterDetails = new DevExpress.XtraTab.XtraTabPage();
            this.panelDDCalcMethod = new System.Windows.Forms.Panel();
            this.rgDDCalcMethod = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.panelMaxDeltaTDemand = new System.Windows.Forms.Panel();
            this._addYear1Tuning = new DevExpress.XtraEditors.CheckEdit();
            this.chk_IncludeInPortfolioStatistic = new DevExpress.XtraEditors.CheckEdit();
            this._reversePanel1 = new System.Windows.Forms.Panel();
            this._reversePanel2 = new System.Windows.Forms.Panel();
            this._reverseMode = new DevExpress.XtraEditors.ToggleSwitch();
            this.directionNote = new DevExpress.XtraEditors.LabelControl();
            this._reverseBackControl = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this._maxDeltaTDemand = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEditUtility = new DevExpress.XtraEditors.LookUpEdit();
            this._description = new DevExpress.XtraEditors.MemoEdit();
            this._number = new DevExpress.XtraEditors.TextEdit();
            this._account = new DevExpress.XtraEditors.TextEdit();
            this._name = new DevExpress.XtraEditors.TextEdit();
            this.labelControlUtility = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelControlNumber = new DevExpress.XtraEditors.LabelControl();
            this.labelControlAccount = new DevExpress.XtraEditors.LabelControl();
            this.labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.panelMultiTargets = new System.Windows.Forms.Panel();
            this.grpMultiTargets = new DevExpress.XtraEditors.GroupControl();
            this.panelMultipleTargets = new System.Windows.Forms.Panel();
            this.btn_ResetTarget2Multiplier = new DevExpress.XtraEditors.SimpleButton();
            this._target1Description = new System.Windows.Forms.Panel();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this._target2Description = new System.Windows.Forms.Panel();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this._target2Multiplier = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this._target2Name = new DevExpress.XtraEditors.LabelControl();
            this._target1Name = new DevExpress.XtraEditors.LabelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this._enableMultipleTargets = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.frameMultiTargets = new DevExpress.XtraEditors.TextEdit();
            this.xtraTabPageBillRegister = new DevExpress.XtraTab.XtraTabPage();
            this.gc_BillCutOff = new DevExpress.XtraEditors.GroupControl();
            this.lbl_CutOff3 = new DevExpress.XtraEditors.LabelControl();
            this.se_CutOffDays = new DevExpress.XtraEditors.SpinEdit();
            this.lbl_CutOff2 = new DevExpress.XtraEditors.LabelControl();
            this.chk_CutOffEnd = new DevExpress.XtraEditors.CheckEdit();
            this.chk_CutOffStart = new DevExpress.XtraEditors.CheckEdit();
            this.lbl_CutOff1 = new DevExpress.XtraEditors.LabelControl();
            this.chk_CutOffAutomatic = new DevExpress.XtraEditors.CheckEdit();
            this.chk_CutOffManual = new DevExpress.XtraEditors.CheckEdit();
            this.groupControlSetup = new DevExpress.XtraEditors.GroupControl();
            this.panelControlTouType = new DevExpress.XtraEditors.PanelControl();
            this.xtraScrollableControlTouType = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControlTotal = new DevExpress.XtraEditors.LabelControl();
            this.dateEditFirstBill = new DevExpress.XtraEditors.DateEdit();
            this.labelControlFirstBill = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditTotal = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEditMisc = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTax = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCredit = new DevExpress.XtraEditors.CheckEdit();
            this.gridControlBills = new Sytebex.Shell.View.BaseGridControl();
            this._billRegisterGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBandMain = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandedGridColumnEstimated = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.bandedGridColumnReportingMonth = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.bandedGridColumnPeriodStart = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumnPeriodEnd = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumnTotal = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumnMisc = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumnCredit = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumnTax = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBandRate = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridColumnConsumptionRate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnDemandRate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnConsumptionRateOnPeak = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnDemandRateOnPeak = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnConsumptionRateOffPeak = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnDemandRatePartPeak = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnConsumptionRatePartPeak = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnDemandRateOffPeak = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnConsumptionRateSuperOnPeak = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnDemandRateSuperOnPeak = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnConsumptionRateSuperOffPeak = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnDemandRateSuperOffPeak = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemPercentEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemNumberEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.xtraTabPageBaselineTuning = new DevExpress.XtraTab.XtraTabPage();
            this.tuningViewBaseline = new TuningView();
            this.xtraTabPagePostRetrofitTuning = new DevExpress.XtraTab.XtraTabPage();
            this.tuningViewPostRetorfit = new TuningView();
            this.xtraTabPageYear1Tuning = new DevExpress.XtraTab.XtraTabPage();
            this.tuningViewYear1Baseline = new TuningView();
            this.xtraTabPageCompareTunings = new DevExpress.XtraTab.XtraTabPage();
            this.compareTuningsView1 = new CompareTuningsView();
            this.xtraTabPageScenarioInspection = new DevExpress.XtraTab.XtraTabPage();
            this._scenarioEditor = new ScenarioView();
            this.xtraTabPageSimactual = new DevExpress.XtraTab.XtraTabPage();
            this._simActualEditor = new SimActualView();
            this.xtraTabPageRatesAndCosts = new DevExpress.XtraTab.XtraTabPage();
            this.groupControlRateGroup = new DevExpress.XtraEditors.GroupControl();
            this.rateGroupTree = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this._editRate = new DevExpress.XtraEditors.SimpleButton();
            this._rateGroups = new DevExpress.XtraGrid.GridControl();
            this._ratesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._rateNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._removeRate = new DevExpress.XtraEditors.SimpleButton();
            this._addRate = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupControlUtilityPricing = new DevExpress.XtraEditors.GroupControl();
            this.panelPricingMinMaxMode = new System.Windows.Forms.Panel();
            this._monthMaxEscalctionDate = new DevExpress.XtraEditors.TextEdit();
            this._monthMaxEscalctionFactor = new DevExpress.XtraEditors.TextEdit();
            this._pricingMaximumMode = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this._maxDemand = new DevExpress.XtraEditors.TextEdit();
            this._adjustMiscCost = new DevExpress.XtraEditors.CheckEdit();
            this._adjustCreditCost = new DevExpress.XtraEditors.CheckEdit();
            this._maxUsage = new DevExpress.XtraEditors.TextEdit();
            this.labelMaxDemandUnit = new DevExpress.XtraEditors.LabelControl();
            this.labelMaxConsumptionUnit = new DevExpress.XtraEditors.LabelControl();
            this._pricingMinimumMode = new DevExpress.XtraEditors.LookUpEdit();
            this.labelPricingMinimumMode = new DevExpress.XtraEditors.LabelControl();
            this._monthMinEscalctionDate = new DevExpress.XtraEditors.TextEdit();
            this._monthMinEscalctionFactor = new DevExpress.XtraEditors.TextEdit();
            this._minDemand = new DevExpress.XtraEditors.TextEdit();
            this._minUsage = new DevExpress.XtraEditors.TextEdit();
            this.labelMinDemandUnit = new DevExpress.XtraEditors.LabelControl();
            this.labelMinConsumptionUnit = new DevExpress.XtraEditors.LabelControl();
            this._costCalcMethod = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlCostCalculationMethod = new DevExpress.XtraEditors.LabelControl();
            this.panelDemandCredit = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelDemandCreditUnit = new DevExpress.XtraEditors.LabelControl();
            this._demandCredit = new DevExpress.XtraEditors.TextEdit();
            this.panelContractDemand = new DevExpress.XtraEditors.PanelControl();
            this._contractDemand = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelContractDemandUnit = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageMonthlyMinimumRates = new DevExpress.XtraTab.XtraTabPage();
            this._monthlyMinimumView = new MonthlyMinimumView();
            this.xtraTabPageMonthlyMaximumRates = new DevExpress.XtraTab.XtraTabPage();
            this._monthlyMaximumView = new MonthlyMaximumView();
            this.xtraTabPageCharts = new DevExpress.XtraTab.XtraTabPage();
            this._chartsControl = new Sytebex.UI.ChartPages.MeterChartPage();
            this.xtraTabPageNotes = new DevExpress.XtraTab.XtraTabPage();
            this.gridMeterNotes = new Sytebex.Shell.View.BaseGridControl();
            this._notesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.xtraTabPageEvents = new DevExpress.XtraTab.XtraTabPage();
            this.gridMeterEvents = new Sytebex.Shell.View.BaseGridControl();
            this._eventsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.eventsGridColumnId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventsGridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventsGridColumnUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventsGridColumnNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventsGridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTitle)).BeginInit();
            this.panelControlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlMeter)).BeginInit();
            this.xtraTabControlMeter.SuspendLayout();
            this.xtraTabPageMeterDetails.SuspendLayout();
            this.panelDDCalcMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgDDCalcMethod.Properties)).BeginInit();
            this.panelMaxDeltaTDemand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._addYear1Tuning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_IncludeInPortfolioStatistic.Properties)).BeginInit();
            this._reversePanel1.SuspendLayout();
            this._reversePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._reverseMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._reverseBackControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxDeltaTDemand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditUtility.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._number.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._account.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).BeginInit();
            this.panelMultiTargets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMultiTargets)).BeginInit();
            this.grpMultiTargets.SuspendLayout();
            this.panelMultipleTargets.SuspendLayout();
            this._target1Description.SuspendLayout();
            this._target2Description.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._target2Multiplier.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._enableMultipleTargets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameMultiTargets.Properties)).BeginInit();
            this.xtraTabPageBillRegister.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_BillCutOff)).BeginInit();
            this.gc_BillCutOff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.se_CutOffDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_CutOffEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_CutOffStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_CutOffAutomatic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_CutOffManual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSetup)).BeginInit();
            this.groupControlSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTouType)).BeginInit();
            this.panelControlTouType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFirstBill.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFirstBill.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMisc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCredit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBills)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._billRegisterGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPercentEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNumberEdit)).BeginInit();
            this.xtraTabPageBaselineTuning.SuspendLayout();
            this.xtraTabPagePostRetrofitTuning.SuspendLayout();
            this.xtraTabPageYear1Tuning.SuspendLayout();
            this.xtraTabPageCompareTunings.SuspendLayout();
            this.xtraTabPageScenarioInspection.SuspendLayout();
            this.xtraTabPageSimactual.SuspendLayout();
            this.xtraTabPageRatesAndCosts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlRateGroup)).BeginInit();
            this.groupControlRateGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rateGroupTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rateGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ratesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlUtilityPricing)).BeginInit();
            this.groupControlUtilityPricing.SuspendLayout();
            this.panelPricingMinMaxMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._monthMaxEscalctionDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._monthMaxEscalctionFactor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pricingMaximumMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxDemand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._adjustMiscCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._adjustCreditCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxUsage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pricingMinimumMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._monthMinEscalctionDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._monthMinEscalctionFactor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._minDemand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._minUsage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._costCalcMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDemandCredit)).BeginInit();
            this.panelDemandCredit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._demandCredit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelContractDemand)).BeginInit();
            this.panelContractDemand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._contractDemand.Properties)).BeginInit();
            this.xtraTabPageMonthlyMinimumRates.SuspendLayout();
            this.xtraTabPageMonthlyMaximumRates.SuspendLayout();
            this.xtraTabPageCharts.SuspendLayout();
            this.xtraTabPageNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMeterNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._notesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            this.xtraTabPageEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMeterEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._eventsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // NavBarBillRegisterOptionsGroup1
            // 
            resources.ApplyResources(this.NavBarBillRegisterOptionsGroup1, "NavBarBillRegisterOptionsGroup1");
            this.NavBarBillRegisterOptionsGroup1.Expanded = true;
            this.NavBarBillRegisterOptionsGroup1.Name = "NavBarBillRegisterOptionsGroup1";
            // 
            // panelControlTitle
            // 
            this.panelControlTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTitle.Controls.Add(this._title);
            this.panelControlTitle.Controls.Add(this.labelControlTitle);
            resources.ApplyResources(this.panelControlTitle, "panelControlTitle");
            this.panelControlTitle.Name = "panelControlTitle";
            // 
            // _title
            // 
            this._title.Appearance.FontSizeDelta = ((int)(resources.GetObject("_title.Appearance.FontSizeDelta")));
            this._title.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_title.Appearance.FontStyleDelta")));
            resources.ApplyResources(this._title, "_title");
            this._title.Name = "_title";
            // 
            // labelControlTitle
            // 
            this.labelControlTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControlTitle.Appearance.FontSizeDelta")));
            this.labelControlTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControlTitle.Appearance.FontStyleDelta")));
            resources.ApplyResources(this.labelControlTitle, "labelControlTitle");
            this.labelControlTitle.Name = "labelControlTitle";
            // 
            // xtraTabControlMeter
            // 
            resources.ApplyResources(this.xtraTabControlMeter, "xtraTabControlMeter");
            this.xtraTabControlMeter.Name = "xtraTabControlMeter";
            this.xtraTabControlMeter.SelectedTabPage = this.xtraTabPageMeterDetails;
            this.xtraTabControlMeter.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControlMeter_SelectedPageChanging);
            this.xtraTabControlMeter.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControlMeter_SelectedPageChanged);
            this.xtraTabControlMeter.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlMeter_PreviewKeyDown);
            this.xtraTabControlMeter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlMeter_KeyDown);
            this.xtraTabControlMeter.Enter += new System.EventHandler(this.xtraTabControlMeter_Enter);
            this.xtraTabControlMeter.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageMeterDetails,
            this.xtraTabPageBillRegister,
            this.xtraTabPageBaselineTuning,
            this.xtraTabPagePostRetrofitTuning,
            this.xtraTabPageYear1Tuning,
            this.xtraTabPageCompareTunings,
            this.xtraTabPageScenarioInspection,
            this.xtraTabPageSimactual,
            this.xtraTabPageRatesAndCosts,
            this.xtraTabPageMonthlyMinimumRates,
            this.xtraTabPageMonthlyMaximumRates,
            this.xtraTabPageCharts,
            this.xtraTabPageNotes,
            this.xtraTabPageEvents});
            // 
            // xtraTabPageMeterDetails
            // 
            this.xtraTabPageMeterDetails.Controls.Add(this.panelDDCalcMethod);
            this.xtraTabPageMeterDetails.Controls.Add(this.panelMaxDeltaTDemand);
            this.xtraTabPageMeterDetails.Controls.Add(this.lookUpEditUtility);
            this.xtraTabPageMeterDetails.Controls.Add(this._description);
            this.xtraTabPageMeterDetails.Controls.Add(this._number);
            this.xtraTabPageMeterDetails.Controls.Add(this._account);
            this.xtraTabPageMeterDetails.Controls.Add(this._name);
            this.xtraTabPageMeterDetails.Controls.Add(this.labelControlUtility);
            this.xtraTabPageMeterDetails.Controls.Add(this.labelControlDescription);
            this.xtraTabPageMeterDetails.Controls.Add(this.labelControlNumber);
            this.xtraTabPageMeterDetails.Controls.Add(this.labelControlAccount);
            this.xtraTabPageMeterDetails.Controls.Add(this.labelControlName);
            this.xtraTabPageMeterDetails.Controls.Add(this.panelMultiTargets);
            this.xtraTabPageMeterDetails.Name = "xtraTabPageMeterDetails";
            resources.ApplyResources(this.xtraTabPageMeterDetails, "xtraTabPageMeterDetails");
            // 
            // panelDDCalcMethod
            // 
            this.panelDDCalcMethod.Controls.Add(this.rgDDCalcMethod);
            this.panelDDCalcMethod.Controls.Add(this.labelControl4);
            resources.ApplyResources(this.panelDDCalcMethod, "panelDDCalcMethod");
            this.panelDDCalcMethod.Name = "panelDDCalcMethod";
            // 
            // rgDDCalcMethod
            // 
            resources.ApplyResources(this.rgDDCalcMethod, "rgDDCalcMethod");
            this.rgDDCalcMethod.Name = "rgDDCalcMethod";
            this.rgDDCalcMethod.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgDDCalcMethod.Properties.Items"), resources.GetString("rgDDCalcMethod.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgDDCalcMethod.Properties.Items2"), resources.GetString("rgDDCalcMethod.Properties.Items3"))});
            this.rgDDCalcMethod.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // panelMaxDeltaTDemand
            // 
            this.panelMaxDeltaTDemand.Controls.Add(this._addYear1Tuning);
            this.panelMaxDeltaTDemand.Controls.Add(this.chk_IncludeInPortfolioStatistic);
            this.panelMaxDeltaTDemand.Controls.Add(this._reversePanel1);
            this.panelMaxDeltaTDemand.Controls.Add(this._maxDeltaTDemand);
            resources.ApplyResources(this.panelMaxDeltaTDemand, "panelMaxDeltaTDemand");
            this.panelMaxDeltaTDemand.Name = "panelMaxDeltaTDemand";
            // 
            // _addYear1Tuning
            // 
            resources.ApplyResources(this._addYear1Tuning, "_addYear1Tuning");
            this._addYear1Tuning.Name = "_addYear1Tuning";
            this._addYear1Tuning.Properties.AutoWidth = true;
            this._addYear1Tuning.Properties.Caption = resources.GetString("_addYear1Tuning.Properties.Caption");
            this._addYear1Tuning.Modified += new System.EventHandler(this._addYear1Tuning_Modified);
            // 
            // chk_IncludeInPortfolioStatistic
            // 
            resources.ApplyResources(this.chk_IncludeInPortfolioStatistic, "chk_IncludeInPortfolioStatistic");
            this.chk_IncludeInPortfolioStatistic.Name = "chk_IncludeInPortfolioStatistic";
            this.chk_IncludeInPortfolioStatistic.Properties.AutoWidth = true;
            this.chk_IncludeInPortfolioStatistic.Properties.Caption = resources.GetString("chk_IncludeInPortfolioStatistic.Properties.Caption");
            this.chk_IncludeInPortfolioStatistic.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // _reversePanel1
            // 
            this._reversePanel1.Controls.Add(this._reversePanel2);
            this._reversePanel1.Controls.Add(this._reverseBackControl);
            this._reversePanel1.Controls.Add(this.labelControl3);
            resources.ApplyResources(this._reversePanel1, "_reversePanel1");
            this._reversePanel1.Name = "_reversePanel1";
            // 
            // _reversePanel2
            // 
            this._reversePanel2.Controls.Add(this._reverseMode);
            this._reversePanel2.Controls.Add(this.directionNote);
            resources.ApplyResources(this._reversePanel2, "_reversePanel2");
            this._reversePanel2.Name = "_reversePanel2";
            // 
            // _reverseMode
            // 
            this._reverseMode.EnterMoveNextControl = true;
            resources.ApplyResources(this._reverseMode, "_reverseMode");
            this._reverseMode.Name = "_reverseMode";
            this._reverseMode.Properties.AllowFocused = false;
            this._reverseMode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_reverseMode.Properties.Appearance.BackColor")));
            this._reverseMode.Properties.Appearance.Options.UseBackColor = true;
            this._reverseMode.Properties.Appearance.Options.UseTextOptions = true;
            this._reverseMode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._reverseMode.Properties.OffText = resources.GetString("_reverseMode.Properties.OffText");
            this._reverseMode.Properties.OnText = resources.GetString("_reverseMode.Properties.OnText");
            this._reverseMode.Toggled += new System.EventHandler(this._reverseMode_Toggled);
            this._reverseMode.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // directionNote
            // 
            this.directionNote.AllowHtmlString = true;
            this.directionNote.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("directionNote.Appearance.BackColor")));
            this.directionNote.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("directionNote.Appearance.ForeColor")));
            this.directionNote.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.directionNote.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.directionNote, "directionNote");
            this.directionNote.Name = "directionNote";
            // 
            // _reverseBackControl
            // 
            resources.ApplyResources(this._reverseBackControl, "_reverseBackControl");
            this._reverseBackControl.Name = "_reverseBackControl";
            this._reverseBackControl.Properties.AllowFocused = false;
            this._reverseBackControl.Properties.AllowMouseWheel = false;
            this._reverseBackControl.Properties.AutoHeight = ((bool)(resources.GetObject("_reverseBackControl.Properties.AutoHeight")));
            this._reverseBackControl.Properties.ReadOnly = true;
            this._reverseBackControl.Properties.UseReadOnlyAppearance = false;
            this._reverseBackControl.TabStop = false;
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // _maxDeltaTDemand
            // 
            resources.ApplyResources(this._maxDeltaTDemand, "_maxDeltaTDemand");
            this._maxDeltaTDemand.Name = "_maxDeltaTDemand";
            this._maxDeltaTDemand.Properties.AutoWidth = true;
            this._maxDeltaTDemand.Properties.Caption = resources.GetString("_maxDeltaTDemand.Properties.Caption");
            this._maxDeltaTDemand.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // lookUpEditUtility
            // 
            resources.ApplyResources(this.lookUpEditUtility, "lookUpEditUtility");
            this.lookUpEditUtility.Name = "lookUpEditUtility";
            this.lookUpEditUtility.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditUtility.Properties.Buttons"))))});
            this.lookUpEditUtility.Modified += new System.EventHandler(this.meter_Modified);
            this.lookUpEditUtility.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpEditUtility_EditValueChanging);
            // 
            // _description
            // 
            resources.ApplyResources(this._description, "_description");
            this._description.Name = "_description";
            this._description.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // _number
            // 
            resources.ApplyResources(this._number, "_number");
            this._number.Name = "_number";
            this._number.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // _account
            // 
            resources.ApplyResources(this._account, "_account");
            this._account.Name = "_account";
            this._account.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // _name
            // 
            resources.ApplyResources(this._name, "_name");
            this._name.Name = "_name";
            this._name.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // labelControlUtility
            // 
            resources.ApplyResources(this.labelControlUtility, "labelControlUtility");
            this.labelControlUtility.Name = "labelControlUtility";
            // 
            // labelControlDescription
            // 
            resources.ApplyResources(this.labelControlDescription, "labelControlDescription");
            this.labelControlDescription.Name = "labelControlDescription";
            // 
            // labelControlNumber
            // 
            resources.ApplyResources(this.labelControlNumber, "labelControlNumber");
            this.labelControlNumber.Name = "labelControlNumber";
            // 
            // labelControlAccount
            // 
            resources.ApplyResources(this.labelControlAccount, "labelControlAccount");
            this.labelControlAccount.Name = "labelControlAccount";
            // 
            // labelControlName
            // 
            resources.ApplyResources(this.labelControlName, "labelControlName");
            this.labelControlName.Name = "labelControlName";
            // 
            // panelMultiTargets
            // 
            this.panelMultiTargets.Controls.Add(this.grpMultiTargets);
            this.panelMultiTargets.Controls.Add(this.frameMultiTargets);
            resources.ApplyResources(this.panelMultiTargets, "panelMultiTargets");
            this.panelMultiTargets.Name = "panelMultiTargets";
            // 
            // grpMultiTargets
            // 
            this.grpMultiTargets.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("grpMultiTargets.Appearance.BackColor")));
            this.grpMultiTargets.Appearance.Options.UseBackColor = true;
            this.grpMultiTargets.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grpMultiTargets.Controls.Add(this.panelMultipleTargets);
            this.grpMultiTargets.Controls.Add(this.panel2);
            resources.ApplyResources(this.grpMultiTargets, "grpMultiTargets");
            this.grpMultiTargets.Name = "grpMultiTargets";
            this.grpMultiTargets.ShowCaption = false;
            // 
            // panelMultipleTargets
            // 
            this.panelMultipleTargets.Controls.Add(this.btn_ResetTarget2Multiplier);
            this.panelMultipleTargets.Controls.Add(this._target1Description);
            this.panelMultipleTargets.Controls.Add(this._target2Description);
            this.panelMultipleTargets.Controls.Add(this._target2Name);
            this.panelMultipleTargets.Controls.Add(this._target1Name);
            resources.ApplyResources(this.panelMultipleTargets, "panelMultipleTargets");
            this.panelMultipleTargets.Name = "panelMultipleTargets";
            // 
            // btn_ResetTarget2Multiplier
            // 
            resources.ApplyResources(this.btn_ResetTarget2Multiplier, "btn_ResetTarget2Multiplier");
            this.btn_ResetTarget2Multiplier.Name = "btn_ResetTarget2Multiplier";
            this.btn_ResetTarget2Multiplier.Click += new System.EventHandler(this.btn_ResetTarget2Multiplier_Click);
            // 
            // _target1Description
            // 
            resources.ApplyResources(this._target1Description, "_target1Description");
            this._target1Description.Controls.Add(this.labelControl9);
            this._target1Description.Controls.Add(this.labelControl8);
            this._target1Description.Name = "_target1Description";
            // 
            // labelControl9
            // 
            this.labelControl9.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // labelControl8
            // 
            this.labelControl8.AllowHtmlString = true;
            this.labelControl8.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl8.Appearance.BackColor")));
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            // 
            // _target2Description
            // 
            resources.ApplyResources(this._target2Description, "_target2Description");
            this._target2Description.Controls.Add(this.labelControl17);
            this._target2Description.Controls.Add(this._target2Multiplier);
            this._target2Description.Controls.Add(this.labelControl12);
            this._target2Description.Controls.Add(this.labelControl7);
            this._target2Description.Name = "_target2Description";
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl17.Appearance.BackColor")));
            resources.ApplyResources(this.labelControl17, "labelControl17");
            this.labelControl17.Name = "labelControl17";
            // 
            // _target2Multiplier
            // 
            resources.ApplyResources(this._target2Multiplier, "_target2Multiplier");
            this._target2Multiplier.Name = "_target2Multiplier";
            this._target2Multiplier.Properties.Appearance.Options.UseTextOptions = true;
            this._target2Multiplier.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._target2Multiplier.Properties.DisplayFormat.FormatString = "p0";
            this._target2Multiplier.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._target2Multiplier.Properties.EditFormat.FormatString = "p0";
            this._target2Multiplier.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._target2Multiplier.Properties.Mask.EditMask = resources.GetString("_target2Multiplier.Properties.Mask.EditMask");
            this._target2Multiplier.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_target2Multiplier.Properties.Mask.MaskType")));
            this._target2Multiplier.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_target2Multiplier.Properties.Mask.ShowPlaceHolders")));
            this._target2Multiplier.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_target2Multiplier.Properties.Mask.UseMaskAsDisplayFormat")));
            this._target2Multiplier.Modified += new System.EventHandler(this._target2Multiplier_Modified);
            // 
            // labelControl12
            // 
            this.labelControl12.AllowHtmlString = true;
            this.labelControl12.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl12.Appearance.BackColor")));
            resources.ApplyResources(this.labelControl12, "labelControl12");
            this.labelControl12.Name = "labelControl12";
            // 
            // labelControl7
            // 
            this.labelControl7.AllowHtmlString = true;
            this.labelControl7.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl7.Appearance.BackColor")));
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // _target2Name
            // 
            this._target2Name.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_target2Name.Appearance.BackColor")));
            this._target2Name.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_target2Name.Appearance.Font")));
            resources.ApplyResources(this._target2Name, "_target2Name");
            this._target2Name.Name = "_target2Name";
            // 
            // _target1Name
            // 
            this._target1Name.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_target1Name.Appearance.BackColor")));
            this._target1Name.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_target1Name.Appearance.Font")));
            resources.ApplyResources(this._target1Name, "_target1Name");
            this._target1Name.Name = "_target1Name";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._enableMultipleTargets);
            this.panel2.Controls.Add(this.labelControl6);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // _enableMultipleTargets
            // 
            resources.ApplyResources(this._enableMultipleTargets, "_enableMultipleTargets");
            this._enableMultipleTargets.Name = "_enableMultipleTargets";
            this._enableMultipleTargets.Properties.Caption = resources.GetString("_enableMultipleTargets.Properties.Caption");
            this._enableMultipleTargets.CheckedChanged += new System.EventHandler(this._enableMultipleTargets_CheckedChanged);
            this._enableMultipleTargets.Modified += new System.EventHandler(this._target2Multiplier_Modified);
            // 
            // labelControl6
            // 
            this.labelControl6.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl6.Appearance.BackColor")));
            this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl6.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl6.Name = "labelControl6";
            // 
            // frameMultiTargets
            // 
            resources.ApplyResources(this.frameMultiTargets, "frameMultiTargets");
            this.frameMultiTargets.Name = "frameMultiTargets";
            this.frameMultiTargets.Properties.AllowFocused = false;
            this.frameMultiTargets.Properties.AllowMouseWheel = false;
            this.frameMultiTargets.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("frameMultiTargets.Properties.Appearance.BackColor")));
            this.frameMultiTargets.Properties.Appearance.Options.UseBackColor = true;
            this.frameMultiTargets.Properties.AutoHeight = ((bool)(resources.GetObject("frameMultiTargets.Properties.AutoHeight")));
            this.frameMultiTargets.Properties.ReadOnly = true;
            this.frameMultiTargets.Properties.UseReadOnlyAppearance = false;
            this.frameMultiTargets.TabStop = false;
            // 
            // xtraTabPageBillRegister
            // 
            this.xtraTabPageBillRegister.Controls.Add(this.gc_BillCutOff);
            this.xtraTabPageBillRegister.Controls.Add(this.groupControlSetup);
            this.xtraTabPageBillRegister.Controls.Add(this.gridControlBills);
            this.xtraTabPageBillRegister.Name = "xtraTabPageBillRegister";
            resources.ApplyResources(this.xtraTabPageBillRegister, "xtraTabPageBillRegister");
            // 
            // gc_BillCutOff
            // 
            this.gc_BillCutOff.Controls.Add(this.lbl_CutOff3);
            this.gc_BillCutOff.Controls.Add(this.se_CutOffDays);
            this.gc_BillCutOff.Controls.Add(this.lbl_CutOff2);
            this.gc_BillCutOff.Controls.Add(this.chk_CutOffEnd);
            this.gc_BillCutOff.Controls.Add(this.chk_CutOffStart);
            this.gc_BillCutOff.Controls.Add(this.lbl_CutOff1);
            this.gc_BillCutOff.Controls.Add(this.chk_CutOffAutomatic);
            this.gc_BillCutOff.Controls.Add(this.chk_CutOffManual);
            resources.ApplyResources(this.gc_BillCutOff, "gc_BillCutOff");
            this.gc_BillCutOff.Name = "gc_BillCutOff";
            // 
            // lbl_CutOff3
            // 
            resources.ApplyResources(this.lbl_CutOff3, "lbl_CutOff3");
            this.lbl_CutOff3.Name = "lbl_CutOff3";
            // 
            // se_CutOffDays
            // 
            resources.ApplyResources(this.se_CutOffDays, "se_CutOffDays");
            this.se_CutOffDays.Name = "se_CutOffDays";
            this.se_CutOffDays.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.se_CutOffDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("se_CutOffDays.Properties.Buttons"))))});
            this.se_CutOffDays.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.se_CutOffDays.Properties.IsFloatValue = false;
            this.se_CutOffDays.Properties.Mask.EditMask = resources.GetString("se_CutOffDays.Properties.Mask.EditMask");
            this.se_CutOffDays.Properties.MaxValue = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.se_CutOffDays.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.se_CutOffDays.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.se_CutOffDays_Spin);
            // 
            // lbl_CutOff2
            // 
            resources.ApplyResources(this.lbl_CutOff2, "lbl_CutOff2");
            this.lbl_CutOff2.Name = "lbl_CutOff2";
            // 
            // chk_CutOffEnd
            // 
            resources.ApplyResources(this.chk_CutOffEnd, "chk_CutOffEnd");
            this.chk_CutOffEnd.Name = "chk_CutOffEnd";
            this.chk_CutOffEnd.Properties.Caption = resources.GetString("chk_CutOffEnd.Properties.Caption");
            this.chk_CutOffEnd.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chk_CutOffEnd.Properties.RadioGroupIndex = 2;
            this.chk_CutOffEnd.TabStop = false;
            // 
            // chk_CutOffStart
            // 
            resources.ApplyResources(this.chk_CutOffStart, "chk_CutOffStart");
            this.chk_CutOffStart.Name = "chk_CutOffStart";
            this.chk_CutOffStart.Properties.Caption = resources.GetString("chk_CutOffStart.Properties.Caption");
            this.chk_CutOffStart.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chk_CutOffStart.Properties.RadioGroupIndex = 2;
            // 
            // lbl_CutOff1
            // 
            resources.ApplyResources(this.lbl_CutOff1, "lbl_CutOff1");
            this.lbl_CutOff1.Name = "lbl_CutOff1";
            // 
            // chk_CutOffAutomatic
            // 
            resources.ApplyResources(this.chk_CutOffAutomatic, "chk_CutOffAutomatic");
            this.chk_CutOffAutomatic.Name = "chk_CutOffAutomatic";
            this.chk_CutOffAutomatic.Properties.Caption = resources.GetString("chk_CutOffAutomatic.Properties.Caption");
            this.chk_CutOffAutomatic.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chk_CutOffAutomatic.Properties.RadioGroupIndex = 1;
            this.chk_CutOffAutomatic.TabStop = false;
            // 
            // chk_CutOffManual
            // 
            resources.ApplyResources(this.chk_CutOffManual, "chk_CutOffManual");
            this.chk_CutOffManual.Name = "chk_CutOffManual";
            this.chk_CutOffManual.Properties.Caption = resources.GetString("chk_CutOffManual.Properties.Caption");
            this.chk_CutOffManual.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chk_CutOffManual.Properties.RadioGroupIndex = 1;
            // 
            // groupControlSetup
            // 
            this.groupControlSetup.Controls.Add(this.panelControlTouType);
            this.groupControlSetup.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.groupControlSetup, "groupControlSetup");
            this.groupControlSetup.Name = "groupControlSetup";
            // 
            // panelControlTouType
            // 
            resources.ApplyResources(this.panelControlTouType, "panelControlTouType");
            this.panelControlTouType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlTouType.Controls.Add(this.xtraScrollableControlTouType);
            this.panelControlTouType.Name = "panelControlTouType";
            // 
            // xtraScrollableControlTouType
            // 
            resources.ApplyResources(this.xtraScrollableControlTouType, "xtraScrollableControlTouType");
            this.xtraScrollableControlTouType.Name = "xtraScrollableControlTouType";
            this.xtraScrollableControlTouType.Resize += new System.EventHandler(this.xtraScrollableControlTouType_Resize);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControlTotal);
            this.panelControl1.Controls.Add(this.dateEditFirstBill);
            this.panelControl1.Controls.Add(this.labelControlFirstBill);
            this.panelControl1.Controls.Add(this.lookUpEditTotal);
            this.panelControl1.Controls.Add(this.checkEditMisc);
            this.panelControl1.Controls.Add(this.checkEditTax);
            this.panelControl1.Controls.Add(this.checkEditCredit);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // labelControlTotal
            // 
            resources.ApplyResources(this.labelControlTotal, "labelControlTotal");
            this.labelControlTotal.Name = "labelControlTotal";
            // 
            // dateEditFirstBill
            // 
            resources.ApplyResources(this.dateEditFirstBill, "dateEditFirstBill");
            this.dateEditFirstBill.Name = "dateEditFirstBill";
            this.dateEditFirstBill.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFirstBill.Properties.Buttons"))))});
            this.dateEditFirstBill.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditFirstBill.Properties.EditValueChangedDelay = 1500;
            this.dateEditFirstBill.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dateEditFirstBill.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFirstBill.Properties.Mask.MaskType")));
            this.dateEditFirstBill.Modified += new System.EventHandler(this.dateEditFirstBill_Modified);
            this.dateEditFirstBill.Click += new System.EventHandler(this.dateEditFirstBill_Click);
            this.dateEditFirstBill.Enter += new System.EventHandler(this.dateEditFirstBill_Enter);
            this.dateEditFirstBill.Leave += new System.EventHandler(this.dateEditFirstBill_Leave);
            // 
            // labelControlFirstBill
            // 
            this.labelControlFirstBill.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelControlFirstBill, "labelControlFirstBill");
            this.labelControlFirstBill.Name = "labelControlFirstBill";
            // 
            // lookUpEditTotal
            // 
            resources.ApplyResources(this.lookUpEditTotal, "lookUpEditTotal");
            this.lookUpEditTotal.Name = "lookUpEditTotal";
            this.lookUpEditTotal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTotal.Properties.Buttons"))))});
            this.lookUpEditTotal.Properties.UseDropDownRowsAsMaxCount = true;
            this.lookUpEditTotal.EditValueChanged += new System.EventHandler(this.lookUpEditTotal_EditValueChanged);
            this.lookUpEditTotal.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // checkEditMisc
            // 
            resources.ApplyResources(this.checkEditMisc, "checkEditMisc");
            this.checkEditMisc.Name = "checkEditMisc";
            this.checkEditMisc.Properties.Caption = resources.GetString("checkEditMisc.Properties.Caption");
            this.checkEditMisc.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEditMisc.Properties.GlyphAlignment")));
            this.checkEditMisc.Modified += new System.EventHandler(this.meter_Modified);
            this.checkEditMisc.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.checkEditMisc_EditValueChanging);
            // 
            // checkEditTax
            // 
            resources.ApplyResources(this.checkEditTax, "checkEditTax");
            this.checkEditTax.Name = "checkEditTax";
            this.checkEditTax.Properties.Caption = resources.GetString("checkEditTax.Properties.Caption");
            this.checkEditTax.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEditTax.Properties.GlyphAlignment")));
            this.checkEditTax.Modified += new System.EventHandler(this.meter_Modified);
            this.checkEditTax.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.checkEditTax_EditValueChanging);
            // 
            // checkEditCredit
            // 
            resources.ApplyResources(this.checkEditCredit, "checkEditCredit");
            this.checkEditCredit.Name = "checkEditCredit";
            this.checkEditCredit.Properties.Caption = resources.GetString("checkEditCredit.Properties.Caption");
            this.checkEditCredit.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEditCredit.Properties.GlyphAlignment")));
            this.checkEditCredit.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // gridControlBills
            // 
            resources.ApplyResources(this.gridControlBills, "gridControlBills");
            this.gridControlBills.IsViewUpdating = false;
            this.gridControlBills.MainView = this._billRegisterGridView;
            this.gridControlBills.Name = "gridControlBills";
            this.gridControlBills.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPercentEdit,
            this.repositoryItemNumberEdit,
            this.repositoryItemDateEdit,
            this.repositoryItemCheckEdit1});
            this.gridControlBills.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._billRegisterGridView});
            this.gridControlBills.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlMeter_PreviewKeyDown);
            this.gridControlBills.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlMeter_KeyDown);
            this.gridControlBills.Leave += new System.EventHandler(this.gridControlBills_Leave);
            // 
            // _billRegisterGridView
            // 
            this._billRegisterGridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("_billRegisterGridView.Appearance.EvenRow.BackColor")));
            this._billRegisterGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandMain,
            this.gridBandRate});
            this._billRegisterGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.bandedGridColumnEstimated,
            this.bandedGridColumnReportingMonth,
            this.bandedGridColumnPeriodStart,
            this.bandedGridColumnPeriodEnd,
            this.bandedGridColumnTotal,
            this.bandedGridColumnMisc,
            this.bandedGridColumnCredit,
            this.bandedGridColumnTax,
            this.gridColumnConsumptionRateOnPeak,
            this.gridColumnDemandRateOnPeak,
            this.gridColumnConsumptionRateOffPeak,
            this.gridColumnDemandRatePartPeak,
            this.gridColumnConsumptionRatePartPeak,
            this.gridColumnDemandRateOffPeak,
            this.gridColumnConsumptionRateSuperOnPeak,
            this.gridColumnDemandRateSuperOnPeak,
            this.gridColumnConsumptionRateSuperOffPeak,
            this.gridColumnDemandRateSuperOffPeak,
            this.gridColumnConsumptionRate,
            this.gridColumnDemandRate});
            this._billRegisterGridView.GridControl = this.gridControlBills;
            this._billRegisterGridView.Name = "_billRegisterGridView";
            this._billRegisterGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this._billRegisterGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this._billRegisterGridView.OptionsCustomization.AllowColumnMoving = false;
            this._billRegisterGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._billRegisterGridView.OptionsNavigation.AutoFocusNewRow = true;
            this._billRegisterGridView.OptionsSelection.MultiSelect = true;
            this._billRegisterGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this._billRegisterGridView.OptionsView.ColumnAutoWidth = false;
            this._billRegisterGridView.OptionsView.EnableAppearanceEvenRow = true;
            this._billRegisterGridView.OptionsView.ShowGroupPanel = false;
            this._billRegisterGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this._billRegisterGridView_RowCellClick);
            this._billRegisterGridView.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this._billRegisterGridView_BeforeLeaveRow);
            this._billRegisterGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this._billRegisterGridView_CellValueChanged);
            this._billRegisterGridView.RowDeleted += new DevExpress.Data.RowDeletedEventHandler(this._billRegisterGridView_RowDeleted);
            this._billRegisterGridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this._billRegisterGridView_ValidateRow);
            this._billRegisterGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this._billRegisterGridView_FocusedRowChanged);
            this._billRegisterGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this._billRegisterGridView_CustomColumnDisplayText);
            this._billRegisterGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this._billRegisterGridView_ShowingEditor);
            this._billRegisterGridView.HiddenEditor += new System.EventHandler(this._billRegisterGridView_HiddenEditor);
            this._billRegisterGridView.EndSorting += new System.EventHandler(this._billRegisterGridView_EndSorting);
            this._billRegisterGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this._billRegisterGridView_MouseDown);
            this._billRegisterGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this._billRegisterGridView_MouseUp);
            this._billRegisterGridView.LostFocus += new System.EventHandler(this._billRegisterGridView_LostFocus);
            this._billRegisterGridView.RowCountChanged += new System.EventHandler(this._billRegisterGridView_RowCountChanged);
            // 
            // gridBandMain
            // 
            this.gridBandMain.Columns.Add(this.bandedGridColumnEstimated);
            this.gridBandMain.Columns.Add(this.bandedGridColumnReportingMonth);
            this.gridBandMain.Columns.Add(this.bandedGridColumnPeriodStart);
            this.gridBandMain.Columns.Add(this.bandedGridColumnPeriodEnd);
            this.gridBandMain.Columns.Add(this.bandedGridColumnTotal);
            this.gridBandMain.Columns.Add(this.bandedGridColumnMisc);
            this.gridBandMain.Columns.Add(this.bandedGridColumnCredit);
            this.gridBandMain.Columns.Add(this.bandedGridColumnTax);
            resources.ApplyResources(this.gridBandMain, "gridBandMain");
            this.gridBandMain.VisibleIndex = 0;
            // 
            // bandedGridColumnEstimated
            // 
            resources.ApplyResources(this.bandedGridColumnEstimated, "bandedGridColumnEstimated");
            this.bandedGridColumnEstimated.ColumnEdit = this.repositoryItemCheckEdit1;
            this.bandedGridColumnEstimated.FieldName = "bandedGridColumnEstimated";
            this.bandedGridColumnEstimated.MinWidth = 40;
            this.bandedGridColumnEstimated.Name = "bandedGridColumnEstimated";
            this.bandedGridColumnEstimated.OptionsColumn.AllowEdit = false;
            this.bandedGridColumnEstimated.OptionsColumn.AllowShowHide = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // bandedGridColumnReportingMonth
            // 
            resources.ApplyResources(this.bandedGridColumnReportingMonth, "bandedGridColumnReportingMonth");
            this.bandedGridColumnReportingMonth.ColumnEdit = this.repositoryItemDateEdit;
            this.bandedGridColumnReportingMonth.MinWidth = 90;
            this.bandedGridColumnReportingMonth.Name = "bandedGridColumnReportingMonth";
            this.bandedGridColumnReportingMonth.OptionsColumn.AllowShowHide = false;
            // 
            // repositoryItemDateEdit
            // 
            resources.ApplyResources(this.repositoryItemDateEdit, "repositoryItemDateEdit");
            this.repositoryItemDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit.Buttons"))))});
            this.repositoryItemDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit.Mask.MaskType")));
            this.repositoryItemDateEdit.Name = "repositoryItemDateEdit";
            this.repositoryItemDateEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.repositoryItemDateEdit_Closed);
            this.repositoryItemDateEdit.EditValueChanged += new System.EventHandler(this.repositoryItemDateEdit_EditValueChanged);
            this.repositoryItemDateEdit.Modified += new System.EventHandler(this.repositoryItemDateEdit_Modified);
            this.repositoryItemDateEdit.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemDateEdit_ParseEditValue);
            this.repositoryItemDateEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryItemDateEdit_CustomDisplayText);
            // 
            // bandedGridColumnPeriodStart
            // 
            this.bandedGridColumnPeriodStart.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("bandedGridColumnPeriodStart.AppearanceCell.ForeColor")));
            this.bandedGridColumnPeriodStart.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.bandedGridColumnPeriodStart, "bandedGridColumnPeriodStart");
            this.bandedGridColumnPeriodStart.ColumnEdit = this.repositoryItemDateEdit;
            this.bandedGridColumnPeriodStart.MinWidth = 60;
            this.bandedGridColumnPeriodStart.Name = "bandedGridColumnPeriodStart";
            this.bandedGridColumnPeriodStart.OptionsColumn.AllowEdit = false;
            this.bandedGridColumnPeriodStart.OptionsColumn.AllowShowHide = false;
            // 
            // bandedGridColumnPeriodEnd
            // 
            resources.ApplyResources(this.bandedGridColumnPeriodEnd, "bandedGridColumnPeriodEnd");
            this.bandedGridColumnPeriodEnd.ColumnEdit = this.repositoryItemDateEdit;
            this.bandedGridColumnPeriodEnd.MinWidth = 60;
            this.bandedGridColumnPeriodEnd.Name = "bandedGridColumnPeriodEnd";
            this.bandedGridColumnPeriodEnd.OptionsColumn.AllowShowHide = false;
            // 
            // bandedGridColumnTotal
            // 
            resources.ApplyResources(this.bandedGridColumnTotal, "bandedGridColumnTotal");
            this.bandedGridColumnTotal.MinWidth = 80;
            this.bandedGridColumnTotal.Name = "bandedGridColumnTotal";
            this.bandedGridColumnTotal.OptionsColumn.AllowEdit = false;
            this.bandedGridColumnTotal.OptionsColumn.AllowShowHide = false;
            // 
            // bandedGridColumnMisc
            // 
            resources.ApplyResources(this.bandedGridColumnMisc, "bandedGridColumnMisc");
            this.bandedGridColumnMisc.DisplayFormat.FormatString = "F0";
            this.bandedGridColumnMisc.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.bandedGridColumnMisc.MinWidth = 70;
            this.bandedGridColumnMisc.Name = "bandedGridColumnMisc";
            this.bandedGridColumnMisc.OptionsColumn.AllowShowHide = false;
            // 
            // bandedGridColumnCredit
            // 
            resources.ApplyResources(this.bandedGridColumnCredit, "bandedGridColumnCredit");
            this.bandedGridColumnCredit.DisplayFormat.FormatString = "F0";
            this.bandedGridColumnCredit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.bandedGridColumnCredit.MinWidth = 70;
            this.bandedGridColumnCredit.Name = "bandedGridColumnCredit";
            this.bandedGridColumnCredit.OptionsColumn.AllowShowHide = false;
            // 
            // bandedGridColumnTax
            // 
            resources.ApplyResources(this.bandedGridColumnTax, "bandedGridColumnTax");
            this.bandedGridColumnTax.DisplayFormat.FormatString = "F0";
            this.bandedGridColumnTax.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.bandedGridColumnTax.MinWidth = 70;
            this.bandedGridColumnTax.Name = "bandedGridColumnTax";
            this.bandedGridColumnTax.OptionsColumn.AllowShowHide = false;
            // 
            // gridBandRate
            // 
            resources.ApplyResources(this.gridBandRate, "gridBandRate");
            this.gridBandRate.Columns.Add(this.gridColumnConsumptionRate);
            this.gridBandRate.Columns.Add(this.gridColumnDemandRate);
            this.gridBandRate.VisibleIndex = 1;
            // 
            // gridColumnConsumptionRate
            // 
            this.gridColumnConsumptionRate.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnConsumptionRate.AppearanceCell.ForeColor")));
            this.gridColumnConsumptionRate.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnConsumptionRate, "gridColumnConsumptionRate");
            this.gridColumnConsumptionRate.DisplayFormat.FormatString = "n6";
            this.gridColumnConsumptionRate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnConsumptionRate.FieldName = "ConsumptionRate";
            this.gridColumnConsumptionRate.MinWidth = 70;
            this.gridColumnConsumptionRate.Name = "gridColumnConsumptionRate";
            this.gridColumnConsumptionRate.OptionsColumn.AllowEdit = false;
            this.gridColumnConsumptionRate.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnDemandRate
            // 
            this.gridColumnDemandRate.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnDemandRate.AppearanceCell.ForeColor")));
            this.gridColumnDemandRate.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnDemandRate, "gridColumnDemandRate");
            this.gridColumnDemandRate.DisplayFormat.FormatString = "n6";
            this.gridColumnDemandRate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnDemandRate.FieldName = "DemandRate";
            this.gridColumnDemandRate.MinWidth = 70;
            this.gridColumnDemandRate.Name = "gridColumnDemandRate";
            this.gridColumnDemandRate.OptionsColumn.AllowEdit = false;
            this.gridColumnDemandRate.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnConsumptionRateOnPeak
            // 
            this.gridColumnConsumptionRateOnPeak.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnConsumptionRateOnPeak.AppearanceCell.ForeColor")));
            this.gridColumnConsumptionRateOnPeak.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnConsumptionRateOnPeak, "gridColumnConsumptionRateOnPeak");
            this.gridColumnConsumptionRateOnPeak.DisplayFormat.FormatString = "n6";
            this.gridColumnConsumptionRateOnPeak.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnConsumptionRateOnPeak.FieldName = "ConsumptionRateOnPeak";
            this.gridColumnConsumptionRateOnPeak.MinWidth = 70;
            this.gridColumnConsumptionRateOnPeak.Name = "gridColumnConsumptionRateOnPeak";
            this.gridColumnConsumptionRateOnPeak.OptionsColumn.AllowEdit = false;
            this.gridColumnConsumptionRateOnPeak.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnDemandRateOnPeak
            // 
            this.gridColumnDemandRateOnPeak.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnDemandRateOnPeak.AppearanceCell.ForeColor")));
            this.gridColumnDemandRateOnPeak.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnDemandRateOnPeak, "gridColumnDemandRateOnPeak");
            this.gridColumnDemandRateOnPeak.DisplayFormat.FormatString = "n6";
            this.gridColumnDemandRateOnPeak.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnDemandRateOnPeak.FieldName = "DemandRateOnPeak";
            this.gridColumnDemandRateOnPeak.MinWidth = 70;
            this.gridColumnDemandRateOnPeak.Name = "gridColumnDemandRateOnPeak";
            this.gridColumnDemandRateOnPeak.OptionsColumn.AllowEdit = false;
            this.gridColumnDemandRateOnPeak.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnConsumptionRateOffPeak
            // 
            this.gridColumnConsumptionRateOffPeak.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnConsumptionRateOffPeak.AppearanceCell.ForeColor")));
            this.gridColumnConsumptionRateOffPeak.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnConsumptionRateOffPeak, "gridColumnConsumptionRateOffPeak");
            this.gridColumnConsumptionRateOffPeak.DisplayFormat.FormatString = "n6";
            this.gridColumnConsumptionRateOffPeak.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnConsumptionRateOffPeak.FieldName = "ConsumptionRateOffPeak";
            this.gridColumnConsumptionRateOffPeak.MinWidth = 70;
            this.gridColumnConsumptionRateOffPeak.Name = "gridColumnConsumptionRateOffPeak";
            this.gridColumnConsumptionRateOffPeak.OptionsColumn.AllowEdit = false;
            this.gridColumnConsumptionRateOffPeak.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnDemandRatePartPeak
            // 
            this.gridColumnDemandRatePartPeak.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnDemandRatePartPeak.AppearanceCell.ForeColor")));
            this.gridColumnDemandRatePartPeak.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnDemandRatePartPeak, "gridColumnDemandRatePartPeak");
            this.gridColumnDemandRatePartPeak.DisplayFormat.FormatString = "n6";
            this.gridColumnDemandRatePartPeak.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnDemandRatePartPeak.FieldName = "DemandRatePartPeak";
            this.gridColumnDemandRatePartPeak.MinWidth = 70;
            this.gridColumnDemandRatePartPeak.Name = "gridColumnDemandRatePartPeak";
            this.gridColumnDemandRatePartPeak.OptionsColumn.AllowEdit = false;
            this.gridColumnDemandRatePartPeak.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnConsumptionRatePartPeak
            // 
            this.gridColumnConsumptionRatePartPeak.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnConsumptionRatePartPeak.AppearanceCell.ForeColor")));
            this.gridColumnConsumptionRatePartPeak.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnConsumptionRatePartPeak, "gridColumnConsumptionRatePartPeak");
            this.gridColumnConsumptionRatePartPeak.DisplayFormat.FormatString = "n6";
            this.gridColumnConsumptionRatePartPeak.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnConsumptionRatePartPeak.FieldName = "ConsumptionRatePartPeak";
            this.gridColumnConsumptionRatePartPeak.MinWidth = 70;
            this.gridColumnConsumptionRatePartPeak.Name = "gridColumnConsumptionRatePartPeak";
            this.gridColumnConsumptionRatePartPeak.OptionsColumn.AllowEdit = false;
            this.gridColumnConsumptionRatePartPeak.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnDemandRateOffPeak
            // 
            this.gridColumnDemandRateOffPeak.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnDemandRateOffPeak.AppearanceCell.ForeColor")));
            this.gridColumnDemandRateOffPeak.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnDemandRateOffPeak, "gridColumnDemandRateOffPeak");
            this.gridColumnDemandRateOffPeak.DisplayFormat.FormatString = "n6";
            this.gridColumnDemandRateOffPeak.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnDemandRateOffPeak.FieldName = "DemandRateOffPeak";
            this.gridColumnDemandRateOffPeak.MinWidth = 70;
            this.gridColumnDemandRateOffPeak.Name = "gridColumnDemandRateOffPeak";
            this.gridColumnDemandRateOffPeak.OptionsColumn.AllowEdit = false;
            this.gridColumnDemandRateOffPeak.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnConsumptionRateSuperOnPeak
            // 
            this.gridColumnConsumptionRateSuperOnPeak.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnConsumptionRateSuperOnPeak.AppearanceCell.ForeColor")));
            this.gridColumnConsumptionRateSuperOnPeak.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnConsumptionRateSuperOnPeak, "gridColumnConsumptionRateSuperOnPeak");
            this.gridColumnConsumptionRateSuperOnPeak.DisplayFormat.FormatString = "n6";
            this.gridColumnConsumptionRateSuperOnPeak.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnConsumptionRateSuperOnPeak.FieldName = "ConsumptionRateSuperOnPeak";
            this.gridColumnConsumptionRateSuperOnPeak.MinWidth = 70;
            this.gridColumnConsumptionRateSuperOnPeak.Name = "gridColumnConsumptionRateSuperOnPeak";
            this.gridColumnConsumptionRateSuperOnPeak.OptionsColumn.AllowEdit = false;
            this.gridColumnConsumptionRateSuperOnPeak.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnDemandRateSuperOnPeak
            // 
            this.gridColumnDemandRateSuperOnPeak.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnDemandRateSuperOnPeak.AppearanceCell.ForeColor")));
            this.gridColumnDemandRateSuperOnPeak.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnDemandRateSuperOnPeak, "gridColumnDemandRateSuperOnPeak");
            this.gridColumnDemandRateSuperOnPeak.DisplayFormat.FormatString = "n6";
            this.gridColumnDemandRateSuperOnPeak.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnDemandRateSuperOnPeak.FieldName = "DemandRateSuperOnPeak";
            this.gridColumnDemandRateSuperOnPeak.MinWidth = 70;
            this.gridColumnDemandRateSuperOnPeak.Name = "gridColumnDemandRateSuperOnPeak";
            this.gridColumnDemandRateSuperOnPeak.OptionsColumn.AllowEdit = false;
            this.gridColumnDemandRateSuperOnPeak.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnConsumptionRateSuperOffPeak
            // 
            this.gridColumnConsumptionRateSuperOffPeak.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnConsumptionRateSuperOffPeak.AppearanceCell.ForeColor")));
            this.gridColumnConsumptionRateSuperOffPeak.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnConsumptionRateSuperOffPeak, "gridColumnConsumptionRateSuperOffPeak");
            this.gridColumnConsumptionRateSuperOffPeak.DisplayFormat.FormatString = "n6";
            this.gridColumnConsumptionRateSuperOffPeak.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnConsumptionRateSuperOffPeak.FieldName = "ConsumptionRateSuperOffPeak";
            this.gridColumnConsumptionRateSuperOffPeak.MinWidth = 70;
            this.gridColumnConsumptionRateSuperOffPeak.Name = "gridColumnConsumptionRateSuperOffPeak";
            this.gridColumnConsumptionRateSuperOffPeak.OptionsColumn.AllowEdit = false;
            this.gridColumnConsumptionRateSuperOffPeak.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnDemandRateSuperOffPeak
            // 
            this.gridColumnDemandRateSuperOffPeak.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnDemandRateSuperOffPeak.AppearanceCell.ForeColor")));
            this.gridColumnDemandRateSuperOffPeak.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnDemandRateSuperOffPeak, "gridColumnDemandRateSuperOffPeak");
            this.gridColumnDemandRateSuperOffPeak.DisplayFormat.FormatString = "n6";
            this.gridColumnDemandRateSuperOffPeak.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnDemandRateSuperOffPeak.FieldName = "DemandRateSuperOffPeak";
            this.gridColumnDemandRateSuperOffPeak.MinWidth = 70;
            this.gridColumnDemandRateSuperOffPeak.Name = "gridColumnDemandRateSuperOffPeak";
            this.gridColumnDemandRateSuperOffPeak.OptionsColumn.AllowEdit = false;
            this.gridColumnDemandRateSuperOffPeak.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemPercentEdit
            // 
            resources.ApplyResources(this.repositoryItemPercentEdit, "repositoryItemPercentEdit");
            this.repositoryItemPercentEdit.EditFormat.FormatString = "p1";
            this.repositoryItemPercentEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemPercentEdit.Mask.EditMask = resources.GetString("repositoryItemPercentEdit.Mask.EditMask");
            this.repositoryItemPercentEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemPercentEdit.Mask.MaskType")));
            this.repositoryItemPercentEdit.Name = "repositoryItemPercentEdit";
            this.repositoryItemPercentEdit.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // repositoryItemNumberEdit
            // 
            resources.ApplyResources(this.repositoryItemNumberEdit, "repositoryItemNumberEdit");
            this.repositoryItemNumberEdit.EditFormat.FormatString = "n2";
            this.repositoryItemNumberEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemNumberEdit.Name = "repositoryItemNumberEdit";
            this.repositoryItemNumberEdit.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // xtraTabPageBaselineTuning
            // 
            this.xtraTabPageBaselineTuning.Controls.Add(this.tuningViewBaseline);
            this.xtraTabPageBaselineTuning.Name = "xtraTabPageBaselineTuning";
            resources.ApplyResources(this.xtraTabPageBaselineTuning, "xtraTabPageBaselineTuning");
            // 
            // tuningViewBaseline
            // 
            resources.ApplyResources(this.tuningViewBaseline, "tuningViewBaseline");
            this.tuningViewBaseline.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.tuningViewBaseline.Name = "tuningViewBaseline";
            this.tuningViewBaseline.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlMeter_PreviewKeyDown);
            this.tuningViewBaseline.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlMeter_KeyDown);
            // 
            // xtraTabPagePostRetrofitTuning
            // 
            this.xtraTabPagePostRetrofitTuning.Controls.Add(this.tuningViewPostRetorfit);
            this.xtraTabPagePostRetrofitTuning.Name = "xtraTabPagePostRetrofitTuning";
            resources.ApplyResources(this.xtraTabPagePostRetrofitTuning, "xtraTabPagePostRetrofitTuning");
            // 
            // tuningViewPostRetorfit
            // 
            resources.ApplyResources(this.tuningViewPostRetorfit, "tuningViewPostRetorfit");
            this.tuningViewPostRetorfit.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.tuningViewPostRetorfit.Name = "tuningViewPostRetorfit";
            this.tuningViewPostRetorfit.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlMeter_PreviewKeyDown);
            this.tuningViewPostRetorfit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlMeter_KeyDown);
            // 
            // xtraTabPageYear1Tuning
            // 
            this.xtraTabPageYear1Tuning.Controls.Add(this.tuningViewYear1Baseline);
            this.xtraTabPageYear1Tuning.Name = "xtraTabPageYear1Tuning";
            this.xtraTabPageYear1Tuning.PageVisible = false;
            resources.ApplyResources(this.xtraTabPageYear1Tuning, "xtraTabPageYear1Tuning");
            // 
            // tuningViewYear1Baseline
            // 
            resources.ApplyResources(this.tuningViewYear1Baseline, "tuningViewYear1Baseline");
            this.tuningViewYear1Baseline.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.tuningViewYear1Baseline.Name = "tuningViewYear1Baseline";
            // 
            // xtraTabPageCompareTunings
            // 
            this.xtraTabPageCompareTunings.Controls.Add(this.compareTuningsView1);
            this.xtraTabPageCompareTunings.Name = "xtraTabPageCompareTunings";
            resources.ApplyResources(this.xtraTabPageCompareTunings, "xtraTabPageCompareTunings");
            // 
            // compareTuningsView1
            // 
            resources.ApplyResources(this.compareTuningsView1, "compareTuningsView1");
            this.compareTuningsView1.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.compareTuningsView1.Name = "compareTuningsView1";
            // 
            // xtraTabPageScenarioInspection
            // 
            this.xtraTabPageScenarioInspection.Controls.Add(this._scenarioEditor);
            this.xtraTabPageScenarioInspection.Name = "xtraTabPageScenarioInspection";
            resources.ApplyResources(this.xtraTabPageScenarioInspection, "xtraTabPageScenarioInspection");
            // 
            // _scenarioEditor
            // 
            resources.ApplyResources(this._scenarioEditor, "_scenarioEditor");
            this._scenarioEditor.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this._scenarioEditor.Name = "_scenarioEditor";
            this._scenarioEditor.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlMeter_PreviewKeyDown);
            this._scenarioEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlMeter_KeyDown);
            // 
            // xtraTabPageSimactual
            // 
            this.xtraTabPageSimactual.Controls.Add(this._simActualEditor);
            this.xtraTabPageSimactual.Name = "xtraTabPageSimactual";
            resources.ApplyResources(this.xtraTabPageSimactual, "xtraTabPageSimactual");
            // 
            // _simActualEditor
            // 
            resources.ApplyResources(this._simActualEditor, "_simActualEditor");
            this._simActualEditor.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this._simActualEditor.Name = "_simActualEditor";
            this._simActualEditor.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlMeter_PreviewKeyDown);
            this._simActualEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlMeter_KeyDown);
            // 
            // xtraTabPageRatesAndCosts
            // 
            this.xtraTabPageRatesAndCosts.Controls.Add(this.groupControlRateGroup);
            this.xtraTabPageRatesAndCosts.Controls.Add(this.panel1);
            this.xtraTabPageRatesAndCosts.Controls.Add(this.groupControlUtilityPricing);
            this.xtraTabPageRatesAndCosts.Name = "xtraTabPageRatesAndCosts";
            resources.ApplyResources(this.xtraTabPageRatesAndCosts, "xtraTabPageRatesAndCosts");
            // 
            // groupControlRateGroup
            // 
            this.groupControlRateGroup.Controls.Add(this.rateGroupTree);
            this.groupControlRateGroup.Controls.Add(this._editRate);
            this.groupControlRateGroup.Controls.Add(this._rateGroups);
            this.groupControlRateGroup.Controls.Add(this._removeRate);
            this.groupControlRateGroup.Controls.Add(this._addRate);
            resources.ApplyResources(this.groupControlRateGroup, "groupControlRateGroup");
            this.groupControlRateGroup.Name = "groupControlRateGroup";
            // 
            // rateGroupTree
            // 
            resources.ApplyResources(this.rateGroupTree, "rateGroupTree");
            this.rateGroupTree.Appearance.SelectedRow.Font = ((System.Drawing.Font)(resources.GetObject("rateGroupTree.Appearance.SelectedRow.Font")));
            this.rateGroupTree.Appearance.SelectedRow.Options.UseFont = true;
            this.rateGroupTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.rateGroupTree.Cursor = System.Windows.Forms.Cursors.Default;
            this.rateGroupTree.Name = "rateGroupTree";
            this.rateGroupTree.OptionsBehavior.AllowIncrementalSearch = true;
            this.rateGroupTree.OptionsBehavior.Editable = false;
            this.rateGroupTree.OptionsBehavior.ExpandNodesOnIncrementalSearch = true;
            this.rateGroupTree.OptionsBehavior.ImmediateEditor = false;
            this.rateGroupTree.OptionsBehavior.ReadOnly = true;
            this.rateGroupTree.OptionsCustomization.AllowColumnMoving = false;
            this.rateGroupTree.OptionsCustomization.AllowColumnResizing = false;
            this.rateGroupTree.OptionsCustomization.AllowQuickHideColumns = false;
            this.rateGroupTree.OptionsView.ShowHorzLines = false;
            this.rateGroupTree.OptionsView.ShowIndicator = false;
            this.rateGroupTree.OptionsView.ShowVertLines = false;
            this.rateGroupTree.NodesReloaded += new System.EventHandler(this.rateGroupTree_NodesReloaded);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // _editRate
            // 
            this._editRate.Image = global::Sytebex.Shell.Properties.Resources.editname_16x16;
            resources.ApplyResources(this._editRate, "_editRate");
            this._editRate.Name = "_editRate";
            this._editRate.Click += new System.EventHandler(this._editRate_Click);
            // 
            // _rateGroups
            // 
            resources.ApplyResources(this._rateGroups, "_rateGroups");
            this._rateGroups.MainView = this._ratesGridView;
            this._rateGroups.Name = "_rateGroups";
            this._rateGroups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._ratesGridView});
            this._rateGroups.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlMeter_PreviewKeyDown);
            this._rateGroups.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlMeter_KeyDown);
            // 
            // _ratesGridView
            // 
            this._ratesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._rateNameColumn});
            this._ratesGridView.GridControl = this._rateGroups;
            this._ratesGridView.Name = "_ratesGridView";
            this._ratesGridView.OptionsCustomization.AllowColumnMoving = false;
            this._ratesGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._ratesGridView.OptionsNavigation.UseTabKey = false;
            this._ratesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._ratesGridView.OptionsView.ShowGroupPanel = false;
            this._ratesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this._ratesGridView.OptionsView.ShowIndicator = false;
            this._ratesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this._ratesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this._ratesGridView_FocusedRowChanged);
            // 
            // _rateNameColumn
            // 
            resources.ApplyResources(this._rateNameColumn, "_rateNameColumn");
            this._rateNameColumn.FieldName = "Name";
            this._rateNameColumn.Name = "_rateNameColumn";
            this._rateNameColumn.OptionsColumn.AllowEdit = false;
            this._rateNameColumn.OptionsColumn.AllowShowHide = false;
            this._rateNameColumn.OptionsColumn.ReadOnly = true;
            // 
            // _removeRate
            // 
            this._removeRate.AutoWidthInLayoutControl = true;
            this._removeRate.Image = ((System.Drawing.Image)(resources.GetObject("_removeRate.Image")));
            resources.ApplyResources(this._removeRate, "_removeRate");
            this._removeRate.Name = "_removeRate";
            this._removeRate.Click += new System.EventHandler(this._removeRate_Click);
            // 
            // _addRate
            // 
            this._addRate.AutoWidthInLayoutControl = true;
            this._addRate.Image = ((System.Drawing.Image)(resources.GetObject("_addRate.Image")));
            resources.ApplyResources(this._addRate, "_addRate");
            this._addRate.Name = "_addRate";
            this._addRate.Click += new System.EventHandler(this._addRate_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // groupControlUtilityPricing
            // 
            this.groupControlUtilityPricing.Controls.Add(this.panelPricingMinMaxMode);
            this.groupControlUtilityPricing.Controls.Add(this._costCalcMethod);
            this.groupControlUtilityPricing.Controls.Add(this.labelControlCostCalculationMethod);
            this.groupControlUtilityPricing.Controls.Add(this.panelDemandCredit);
            this.groupControlUtilityPricing.Controls.Add(this.panelContractDemand);
            resources.ApplyResources(this.groupControlUtilityPricing, "groupControlUtilityPricing");
            this.groupControlUtilityPricing.Name = "groupControlUtilityPricing";
            // 
            // panelPricingMinMaxMode
            // 
            this.panelPricingMinMaxMode.BackColor = System.Drawing.Color.Transparent;
            this.panelPricingMinMaxMode.Controls.Add(this._monthMaxEscalctionDate);
            this.panelPricingMinMaxMode.Controls.Add(this._monthMaxEscalctionFactor);
            this.panelPricingMinMaxMode.Controls.Add(this._pricingMaximumMode);
            this.panelPricingMinMaxMode.Controls.Add(this.labelControl5);
            this.panelPricingMinMaxMode.Controls.Add(this._maxDemand);
            this.panelPricingMinMaxMode.Controls.Add(this._adjustMiscCost);
            this.panelPricingMinMaxMode.Controls.Add(this._adjustCreditCost);
            this.panelPricingMinMaxMode.Controls.Add(this._maxUsage);
            this.panelPricingMinMaxMode.Controls.Add(this.labelMaxDemandUnit);
            this.panelPricingMinMaxMode.Controls.Add(this.labelMaxConsumptionUnit);
            this.panelPricingMinMaxMode.Controls.Add(this._pricingMinimumMode);
            this.panelPricingMinMaxMode.Controls.Add(this.labelPricingMinimumMode);
            this.panelPricingMinMaxMode.Controls.Add(this._monthMinEscalctionDate);
            this.panelPricingMinMaxMode.Controls.Add(this._monthMinEscalctionFactor);
            this.panelPricingMinMaxMode.Controls.Add(this._minDemand);
            this.panelPricingMinMaxMode.Controls.Add(this._minUsage);
            this.panelPricingMinMaxMode.Controls.Add(this.labelMinDemandUnit);
            this.panelPricingMinMaxMode.Controls.Add(this.labelMinConsumptionUnit);
            resources.ApplyResources(this.panelPricingMinMaxMode, "panelPricingMinMaxMode");
            this.panelPricingMinMaxMode.Name = "panelPricingMinMaxMode";
            // 
            // _monthMaxEscalctionDate
            // 
            resources.ApplyResources(this._monthMaxEscalctionDate, "_monthMaxEscalctionDate");
            this._monthMaxEscalctionDate.Name = "_monthMaxEscalctionDate";
            this._monthMaxEscalctionDate.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // _monthMaxEscalctionFactor
            // 
            resources.ApplyResources(this._monthMaxEscalctionFactor, "_monthMaxEscalctionFactor");
            this._monthMaxEscalctionFactor.Name = "_monthMaxEscalctionFactor";
            this._monthMaxEscalctionFactor.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // _pricingMaximumMode
            // 
            resources.ApplyResources(this._pricingMaximumMode, "_pricingMaximumMode");
            this._pricingMaximumMode.Name = "_pricingMaximumMode";
            this._pricingMaximumMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_pricingMaximumMode.Properties.Buttons"))))});
            this._pricingMaximumMode.Properties.UseDropDownRowsAsMaxCount = true;
            this._pricingMaximumMode.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // _maxDemand
            // 
            resources.ApplyResources(this._maxDemand, "_maxDemand");
            this._maxDemand.Name = "_maxDemand";
            this._maxDemand.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // _adjustMiscCost
            // 
            resources.ApplyResources(this._adjustMiscCost, "_adjustMiscCost");
            this._adjustMiscCost.Name = "_adjustMiscCost";
            this._adjustMiscCost.Properties.Caption = resources.GetString("_adjustMiscCost.Properties.Caption");
            this._adjustMiscCost.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("_adjustMiscCost.Properties.GlyphAlignment")));
            this._adjustMiscCost.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // _adjustCreditCost
            // 
            resources.ApplyResources(this._adjustCreditCost, "_adjustCreditCost");
            this._adjustCreditCost.Name = "_adjustCreditCost";
            this._adjustCreditCost.Properties.Caption = resources.GetString("_adjustCreditCost.Properties.Caption");
            this._adjustCreditCost.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // _maxUsage
            // 
            resources.ApplyResources(this._maxUsage, "_maxUsage");
            this._maxUsage.Name = "_maxUsage";
            this._maxUsage.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // labelMaxDemandUnit
            // 
            resources.ApplyResources(this.labelMaxDemandUnit, "labelMaxDemandUnit");
            this.labelMaxDemandUnit.Name = "labelMaxDemandUnit";
            // 
            // labelMaxConsumptionUnit
            // 
            resources.ApplyResources(this.labelMaxConsumptionUnit, "labelMaxConsumptionUnit");
            this.labelMaxConsumptionUnit.Name = "labelMaxConsumptionUnit";
            // 
            // _pricingMinimumMode
            // 
            resources.ApplyResources(this._pricingMinimumMode, "_pricingMinimumMode");
            this._pricingMinimumMode.Name = "_pricingMinimumMode";
            this._pricingMinimumMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_pricingMinimumMode.Properties.Buttons"))))});
            this._pricingMinimumMode.Properties.UseDropDownRowsAsMaxCount = true;
            this._pricingMinimumMode.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // labelPricingMinimumMode
            // 
            resources.ApplyResources(this.labelPricingMinimumMode, "labelPricingMinimumMode");
            this.labelPricingMinimumMode.Name = "labelPricingMinimumMode";
            // 
            // _monthMinEscalctionDate
            // 
            resources.ApplyResources(this._monthMinEscalctionDate, "_monthMinEscalctionDate");
            this._monthMinEscalctionDate.Name = "_monthMinEscalctionDate";
            this._monthMinEscalctionDate.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // _monthMinEscalctionFactor
            // 
            resources.ApplyResources(this._monthMinEscalctionFactor, "_monthMinEscalctionFactor");
            this._monthMinEscalctionFactor.Name = "_monthMinEscalctionFactor";
            this._monthMinEscalctionFactor.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // _minDemand
            // 
            resources.ApplyResources(this._minDemand, "_minDemand");
            this._minDemand.Name = "_minDemand";
            this._minDemand.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // _minUsage
            // 
            resources.ApplyResources(this._minUsage, "_minUsage");
            this._minUsage.Name = "_minUsage";
            this._minUsage.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // labelMinDemandUnit
            // 
            resources.ApplyResources(this.labelMinDemandUnit, "labelMinDemandUnit");
            this.labelMinDemandUnit.Name = "labelMinDemandUnit";
            // 
            // labelMinConsumptionUnit
            // 
            resources.ApplyResources(this.labelMinConsumptionUnit, "labelMinConsumptionUnit");
            this.labelMinConsumptionUnit.Name = "labelMinConsumptionUnit";
            // 
            // _costCalcMethod
            // 
            resources.ApplyResources(this._costCalcMethod, "_costCalcMethod");
            this._costCalcMethod.Name = "_costCalcMethod";
            this._costCalcMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_costCalcMethod.Properties.Buttons"))))});
            this._costCalcMethod.Properties.UseDropDownRowsAsMaxCount = true;
            this._costCalcMethod.BeforePopup += new System.EventHandler(this._costCalcMethod_BeforePopup);
            this._costCalcMethod.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this._costCalcMethod_CloseUp);
            this._costCalcMethod.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // labelControlCostCalculationMethod
            // 
            resources.ApplyResources(this.labelControlCostCalculationMethod, "labelControlCostCalculationMethod");
            this.labelControlCostCalculationMethod.Name = "labelControlCostCalculationMethod";
            // 
            // panelDemandCredit
            // 
            this.panelDemandCredit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDemandCredit.Controls.Add(this.labelControl2);
            this.panelDemandCredit.Controls.Add(this.labelDemandCreditUnit);
            this.panelDemandCredit.Controls.Add(this._demandCredit);
            resources.ApplyResources(this.panelDemandCredit, "panelDemandCredit");
            this.panelDemandCredit.Name = "panelDemandCredit";
            this.panelDemandCredit.UseDisabledStatePainter = false;
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelDemandCreditUnit
            // 
            resources.ApplyResources(this.labelDemandCreditUnit, "labelDemandCreditUnit");
            this.labelDemandCreditUnit.Name = "labelDemandCreditUnit";
            // 
            // _demandCredit
            // 
            resources.ApplyResources(this._demandCredit, "_demandCredit");
            this._demandCredit.EnterMoveNextControl = true;
            this._demandCredit.Name = "_demandCredit";
            this._demandCredit.Properties.Appearance.Options.UseTextOptions = true;
            this._demandCredit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._demandCredit.Properties.DisplayFormat.FormatString = "###,###,###,###0.######";
            this._demandCredit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._demandCredit.Properties.EditFormat.FormatString = "###,###,###,###0.######";
            this._demandCredit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._demandCredit.Properties.Mask.EditMask = resources.GetString("_demandCredit.Properties.Mask.EditMask");
            this._demandCredit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_demandCredit.Properties.Mask.MaskType")));
            this._demandCredit.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // panelContractDemand
            // 
            this.panelContractDemand.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelContractDemand.Controls.Add(this._contractDemand);
            this.panelContractDemand.Controls.Add(this.labelControl1);
            this.panelContractDemand.Controls.Add(this.labelContractDemandUnit);
            resources.ApplyResources(this.panelContractDemand, "panelContractDemand");
            this.panelContractDemand.Name = "panelContractDemand";
            this.panelContractDemand.UseDisabledStatePainter = false;
            // 
            // _contractDemand
            // 
            resources.ApplyResources(this._contractDemand, "_contractDemand");
            this._contractDemand.EnterMoveNextControl = true;
            this._contractDemand.Name = "_contractDemand";
            this._contractDemand.Properties.Appearance.Options.UseTextOptions = true;
            this._contractDemand.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._contractDemand.Properties.DisplayFormat.FormatString = "###,###,###,##0.##";
            this._contractDemand.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._contractDemand.Properties.EditFormat.FormatString = "###,###,###,##0.##";
            this._contractDemand.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._contractDemand.Properties.Mask.EditMask = resources.GetString("_contractDemand.Properties.Mask.EditMask");
            this._contractDemand.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_contractDemand.Properties.Mask.MaskType")));
            this._contractDemand.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelContractDemandUnit
            // 
            resources.ApplyResources(this.labelContractDemandUnit, "labelContractDemandUnit");
            this.labelContractDemandUnit.Name = "labelContractDemandUnit";
            // 
            // xtraTabPageMonthlyMinimumRates
            // 
            this.xtraTabPageMonthlyMinimumRates.Controls.Add(this._monthlyMinimumView);
            this.xtraTabPageMonthlyMinimumRates.Name = "xtraTabPageMonthlyMinimumRates";
            this.xtraTabPageMonthlyMinimumRates.PageVisible = false;
            resources.ApplyResources(this.xtraTabPageMonthlyMinimumRates, "xtraTabPageMonthlyMinimumRates");
            // 
            // _monthlyMinimumView
            // 
            resources.ApplyResources(this._monthlyMinimumView, "_monthlyMinimumView");
            this._monthlyMinimumView.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this._monthlyMinimumView.Name = "_monthlyMinimumView";
            this._monthlyMinimumView.ViewModel = null;
            this._monthlyMinimumView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlMeter_PreviewKeyDown);
            this._monthlyMinimumView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlMeter_KeyDown);
            // 
            // xtraTabPageMonthlyMaximumRates
            // 
            this.xtraTabPageMonthlyMaximumRates.Controls.Add(this._monthlyMaximumView);
            this.xtraTabPageMonthlyMaximumRates.Name = "xtraTabPageMonthlyMaximumRates";
            this.xtraTabPageMonthlyMaximumRates.PageVisible = false;
            resources.ApplyResources(this.xtraTabPageMonthlyMaximumRates, "xtraTabPageMonthlyMaximumRates");
            // 
            // _monthlyMaximumView
            // 
            resources.ApplyResources(this._monthlyMaximumView, "_monthlyMaximumView");
            this._monthlyMaximumView.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this._monthlyMaximumView.Name = "_monthlyMaximumView";
            this._monthlyMaximumView.ViewModel = null;
            // 
            // xtraTabPageCharts
            // 
            this.xtraTabPageCharts.Controls.Add(this._chartsControl);
            this.xtraTabPageCharts.Name = "xtraTabPageCharts";
            resources.ApplyResources(this.xtraTabPageCharts, "xtraTabPageCharts");
            // 
            // _chartsControl
            // 
            this._chartsControl.Id = ((long)(0));
            resources.ApplyResources(this._chartsControl, "_chartsControl");
            this._chartsControl.Name = "_chartsControl";
            this._chartsControl.NormalizationMethod = Sytebex.Data.Model.NormalizationMethod.BillDate;
            // 
            // xtraTabPageNotes
            // 
            this.xtraTabPageNotes.Controls.Add(this.gridMeterNotes);
            this.xtraTabPageNotes.Name = "xtraTabPageNotes";
            resources.ApplyResources(this.xtraTabPageNotes, "xtraTabPageNotes");
            // 
            // gridMeterNotes
            // 
            resources.ApplyResources(this.gridMeterNotes, "gridMeterNotes");
            this.gridMeterNotes.IsViewUpdating = false;
            this.gridMeterNotes.MainView = this._notesGridView;
            this.gridMeterNotes.Name = "gridMeterNotes";
            this.gridMeterNotes.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1});
            this.gridMeterNotes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._notesGridView});
            this.gridMeterNotes.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlMeter_PreviewKeyDown);
            this.gridMeterNotes.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlMeter_KeyDown);
            // 
            // _notesGridView
            // 
            this._notesGridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("_notesGridView.Appearance.EvenRow.BackColor")));
            this._notesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDate,
            this.gridColumnUser,
            this.gridColumnNote});
            this._notesGridView.GridControl = this.gridMeterNotes;
            this._notesGridView.Name = "_notesGridView";
            this._notesGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this._notesGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this._notesGridView.OptionsCustomization.AllowColumnMoving = false;
            this._notesGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._notesGridView.OptionsNavigation.AutoFocusNewRow = true;
            this._notesGridView.OptionsSelection.MultiSelect = true;
            this._notesGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this._notesGridView.OptionsView.ColumnAutoWidth = false;
            this._notesGridView.OptionsView.EnableAppearanceEvenRow = true;
            this._notesGridView.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnDate
            // 
            resources.ApplyResources(this.gridColumnDate, "gridColumnDate");
            this.gridColumnDate.Name = "gridColumnDate";
            this.gridColumnDate.OptionsColumn.AllowShowHide = false;
            this.gridColumnDate.OptionsColumn.FixedWidth = true;
            // 
            // gridColumnUser
            // 
            resources.ApplyResources(this.gridColumnUser, "gridColumnUser");
            this.gridColumnUser.Name = "gridColumnUser";
            this.gridColumnUser.OptionsColumn.AllowShowHide = false;
            this.gridColumnUser.OptionsColumn.FixedWidth = true;
            // 
            // gridColumnNote
            // 
            resources.ApplyResources(this.gridColumnNote, "gridColumnNote");
            this.gridColumnNote.Name = "gridColumnNote";
            this.gridColumnNote.OptionsColumn.AllowShowHide = false;
            // 
            // repositoryItemDateEdit1
            // 
            resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit1.Mask.MaskType")));
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // xtraTabPageEvents
            // 
            this.xtraTabPageEvents.Controls.Add(this.gridMeterEvents);
            this.xtraTabPageEvents.Name = "xtraTabPageEvents";
            resources.ApplyResources(this.xtraTabPageEvents, "xtraTabPageEvents");
            // 
            // gridMeterEvents
            // 
            resources.ApplyResources(this.gridMeterEvents, "gridMeterEvents");
            this.gridMeterEvents.IsViewUpdating = false;
            this.gridMeterEvents.MainView = this._eventsGridView;
            this.gridMeterEvents.Name = "gridMeterEvents";
            this.gridMeterEvents.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit2});
            this.gridMeterEvents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._eventsGridView});
            // 
            // _eventsGridView
            // 
            this._eventsGridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("_eventsGridView.Appearance.EvenRow.BackColor")));
            this._eventsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.eventsGridColumnId,
            this.eventsGridColumnDate,
            this.eventsGridColumnUser,
            this.eventsGridColumnNote,
            this.eventsGridColumnDescription});
            this._eventsGridView.GridControl = this.gridMeterEvents;
            this._eventsGridView.Name = "_eventsGridView";
            this._eventsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this._eventsGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this._eventsGridView.OptionsCustomization.AllowColumnMoving = false;
            this._eventsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._eventsGridView.OptionsNavigation.AutoFocusNewRow = true;
            this._eventsGridView.OptionsSelection.MultiSelect = true;
            this._eventsGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this._eventsGridView.OptionsView.EnableAppearanceEvenRow = true;
            this._eventsGridView.OptionsView.ShowGroupPanel = false;
            this._eventsGridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this._eventsGridView_RowUpdated);
            // 
            // eventsGridColumnId
            // 
            resources.ApplyResources(this.eventsGridColumnId, "eventsGridColumnId");
            this.eventsGridColumnId.Name = "eventsGridColumnId";
            // 
            // eventsGridColumnDate
            // 
            resources.ApplyResources(this.eventsGridColumnDate, "eventsGridColumnDate");
            this.eventsGridColumnDate.Name = "eventsGridColumnDate";
            this.eventsGridColumnDate.OptionsColumn.AllowShowHide = false;
            this.eventsGridColumnDate.OptionsColumn.FixedWidth = true;
            // 
            // eventsGridColumnUser
            // 
            resources.ApplyResources(this.eventsGridColumnUser, "eventsGridColumnUser");
            this.eventsGridColumnUser.Name = "eventsGridColumnUser";
            this.eventsGridColumnUser.OptionsColumn.AllowShowHide = false;
            this.eventsGridColumnUser.OptionsColumn.FixedWidth = true;
            // 
            // eventsGridColumnNote
            // 
            resources.ApplyResources(this.eventsGridColumnNote, "eventsGridColumnNote");
            this.eventsGridColumnNote.Name = "eventsGridColumnNote";
            this.eventsGridColumnNote.OptionsColumn.AllowShowHide = false;
            // 
            // eventsGridColumnDescription
            // 
            resources.ApplyResources(this.eventsGridColumnDescription, "eventsGridColumnDescription");
            this.eventsGridColumnDescription.Name = "eventsGridColumnDescription";
            this.eventsGridColumnDescription.OptionsColumn.AllowShowHide = false;
            // 
            // repositoryItemDateEdit2
            // 
            resources.ApplyResources(this.repositoryItemDateEdit2, "repositoryItemDateEdit2");
            this.repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit2.Buttons"))))});
            this.repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit2.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit2.Mask.MaskType")));
            this.repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
            this.repositoryItemDateEdit2.Modified += new System.EventHandler(this.meter_Modified);
            // 
            // MeterView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.xtraTabControlMeter);
            this.Controls.Add(this.panelControlTitle);
            this.DoubleBuffered = true;
            this.Name = "MeterView";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTitle)).EndInit();
            this.panelControlTitle.ResumeLayout(false);
            this.panelControlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlMeter)).EndInit();
            this.xtraTabControlMeter.ResumeLayout(false);
            this.xtraTabPageMeterDetails.ResumeLayout(false);
            this.xtraTabPageMeterDetails.PerformLayout();
            this.panelDDCalcMethod.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgDDCalcMethod.Properties)).EndInit();
            this.panelMaxDeltaTDemand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._addYear1Tuning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_IncludeInPortfolioStatistic.Properties)).EndInit();
            this._reversePanel1.ResumeLayout(false);
            this._reversePanel1.PerformLayout();
            this._reversePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._reverseMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._reverseBackControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxDeltaTDemand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditUtility.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._number.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._account.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).EndInit();
            this.panelMultiTargets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpMultiTargets)).EndInit();
            this.grpMultiTargets.ResumeLayout(false);
            this.panelMultipleTargets.ResumeLayout(false);
            this.panelMultipleTargets.PerformLayout();
            this._target1Description.ResumeLayout(false);
            this._target1Description.PerformLayout();
            this._target2Description.ResumeLayout(false);
            this._target2Description.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._target2Multiplier.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._enableMultipleTargets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameMultiTargets.Properties)).EndInit();
            this.xtraTabPageBillRegister.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_BillCutOff)).EndInit();
            this.gc_BillCutOff.ResumeLayout(false);
            this.gc_BillCutOff.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.se_CutOffDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_CutOffEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_CutOffStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_CutOffAutomatic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_CutOffManual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSetup)).EndInit();
            this.groupControlSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTouType)).EndInit();
            this.panelControlTouType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFirstBill.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFirstBill.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMisc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCredit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBills)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._billRegisterGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPercentEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNumberEdit)).EndInit();
            this.xtraTabPageBaselineTuning.ResumeLayout(false);
            this.xtraTabPagePostRetrofitTuning.ResumeLayout(false);
            this.xtraTabPageYear1Tuning.ResumeLayout(false);
            this.xtraTabPageCompareTunings.ResumeLayout(false);
            this.xtraTabPageScenarioInspection.ResumeLayout(false);
            this.xtraTabPageSimactual.ResumeLayout(false);
            this.xtraTabPageRatesAndCosts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlRateGroup)).EndInit();
            this.groupControlRateGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rateGroupTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rateGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ratesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlUtilityPricing)).EndInit();
            this.groupControlUtilityPricing.ResumeLayout(false);
            this.groupControlUtilityPricing.PerformLayout();
            this.panelPricingMinMaxMode.ResumeLayout(false);
            this.panelPricingMinMaxMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._monthMaxEscalctionDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._monthMaxEscalctionFactor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pricingMaximumMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxDemand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._adjustMiscCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._adjustCreditCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxUsage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pricingMinimumMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._monthMinEscalctionDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._monthMinEscalctionFactor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._minDemand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._minUsage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._costCalcMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDemandCredit)).EndInit();
            this.panelDemandCredit.ResumeLayout(false);
            this.panelDemandCredit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._demandCredit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelContractDemand)).EndInit();
            this.panelContractDemand.ResumeLayout(false);
            this.panelContractDemand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._contractDemand.Properties)).EndInit();
            this.xtraTabPageMonthlyMinimumRates.ResumeLayout(false);
            this.xtraTabPageMonthlyMaximumRates.ResumeLayout(false);
            this.xtraTabPageCharts.ResumeLayout(false);
            this.xtraTabPageNotes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMeterNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._notesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            this.xtraTabPageEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMeterEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._eventsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
