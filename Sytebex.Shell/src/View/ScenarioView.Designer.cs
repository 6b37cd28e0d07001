namespace Sytebex.Shell.View {
    
    
    public partial class ScenarioView : BaseView {
        
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScenarioView));
            this.grpControlScenarioSettings= new DevExpress.XtraEditors.GroupControl();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panelSettings2 = new System.Windows.Forms.Panel();
            this.chkHideZeroActuals = new DevExpress.XtraEditors.CheckEdit();
            this.chkShowModifications = new DevExpress.XtraEditors.CheckEdit();
            this.chkShowEvents = new DevExpress.XtraEditors.CheckEdit();
            this._chartVisible = new DevExpress.XtraEditors.CheckEdit();
            this.chkShowMonthMarkers = new DevExpress.XtraEditors.CheckEdit();
            this._cusum = new DevExpress.XtraEditors.CheckEdit();
            this.labelXaxis = new DevExpress.XtraEditors.LabelControl();
            this._axisType = new DevExpress.XtraEditors.LookUpEdit();
            this._showCost = new DevExpress.XtraEditors.CheckEdit();
            this._touPeriod = new DevExpress.XtraEditors.LookUpEdit();
            this._startBillNumber = new DevExpress.XtraEditors.SpinEdit();
            this.labelTuneBills = new DevExpress.XtraEditors.LabelControl();
            this._scenNumOfBills = new DevExpress.XtraEditors.SpinEdit();
            this._touType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelTuneTOUType = new DevExpress.XtraEditors.LabelControl();
            this.labelTuneTOUPeriod = new DevExpress.XtraEditors.LabelControl();
            this._endDate = new DevExpress.XtraEditors.TextEdit();
            this._startDate = new DevExpress.XtraEditors.TextEdit();
            this.labelTuneEndDate = new DevExpress.XtraEditors.LabelControl();
            this.labelTuneStartDate = new DevExpress.XtraEditors.LabelControl();
            this._grid = new BaseGridControl();
            this._gridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._endDateCol = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._isForTuneColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._idColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._isOnChart = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandActual = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._actualUsage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._actualCost = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandSimActual = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._simactualUsage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._simactualCost = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandBaseline = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._baselineUsage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._baselineCost = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandY1Baseline = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._year1baseUsage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._year1baseCost = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandPrelimBase = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._prelimBaseUsage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._prelimBaseCost = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandTarget = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._targetUsage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._targetCost = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandTarget2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._target2Usage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._target2Cost = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandBAdiff = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._BAusageDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._BAcostDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandBSdiff = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._BSusageDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._BScostDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandAY1Bdiff = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._AY1BusageDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._AY1BcostDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandSY1Bdiff = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._SY1BusageDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._SY1BcostDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandTAdiff = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._TAusageDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._TAcostDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandT2Adiff = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._T2AusageDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._T2AcostDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandTSdiff = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._TSusageDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._TScostDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandT2Sdiff = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._T2SusageDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._T2ScostDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._bandASdiff = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._ASusageDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._AScostDiff = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._isTargetVisible = new DevExpress.XtraEditors.CheckEdit();
            this._isBaselineVisible = new DevExpress.XtraEditors.CheckEdit();
            this._isSimActualVisible = new DevExpress.XtraEditors.CheckEdit();
            this._isActualVisible = new DevExpress.XtraEditors.CheckEdit();
            this._scenarioChart = new Sytebex.UI.Charts.ConcreteCharts.ScenarioChart();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelBaseYear1Scen = new System.Windows.Forms.Panel();
            this._isYear1BaselineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.panelBasePrelimScen = new System.Windows.Forms.Panel();
            this._isBaselineVisible2 = new DevExpress.XtraEditors.CheckEdit();
            this._isPrelimBaseVisible2 = new DevExpress.XtraEditors.CheckEdit();
            this.panelPrelimTargetScen = new System.Windows.Forms.Panel();
            this._isPrelimBaseVisible = new DevExpress.XtraEditors.CheckEdit();
            this.panelMultiTargetScen = new System.Windows.Forms.Panel();
            this._isTarget1Visible = new DevExpress.XtraEditors.CheckEdit();
            this._isTarget2Visible = new DevExpress.XtraEditors.CheckEdit();
            this.panel7 = new System.Windows.Forms.Panel();
            this._isBAdiffVisible = new DevExpress.XtraEditors.CheckEdit();
            this._isBSdiffVisible = new DevExpress.XtraEditors.CheckEdit();
            this.panelYear1BaseDiffScen = new System.Windows.Forms.Panel();
            this._isSY1BdiffVisible = new DevExpress.XtraEditors.CheckEdit();
            this._isAY1BdiffVisible = new DevExpress.XtraEditors.CheckEdit();
            this.panelTargetDiffScen = new System.Windows.Forms.Panel();
            this._isTAdiffVisible = new DevExpress.XtraEditors.CheckEdit();
            this._isTSdiffVisible = new DevExpress.XtraEditors.CheckEdit();
            this.panelTarget2DiffScen = new System.Windows.Forms.Panel();
            this._isT2AdiffVisible = new DevExpress.XtraEditors.CheckEdit();
            this._isT2SdiffVisible = new DevExpress.XtraEditors.CheckEdit();
            this.panel10 = new System.Windows.Forms.Panel();
            this._isASdiffVisible = new DevExpress.XtraEditors.CheckEdit();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.barManagerScenarioChart = new DevExpress.XtraBars.BarManager();
            this.popupMenuScenarioChart = new DevExpress.XtraBars.PopupMenu();
            this.barSubItemCTC = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemCTC_BMP = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSTF = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelMain = new DevExpress.XtraEditors.PanelControl();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.grpControlScenarioSettings.BeginInit();
            this.grpControlScenarioSettings.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panelSettings2.SuspendLayout();
            this.chkHideZeroActuals.Properties.BeginInit();
            this.chkShowModifications.Properties.BeginInit();
            this.chkShowEvents.Properties.BeginInit();
            this._chartVisible.Properties.BeginInit();
            this.chkShowMonthMarkers.Properties.BeginInit();
            this._cusum.Properties.BeginInit();
            this._axisType.Properties.BeginInit();
            this._showCost.Properties.BeginInit();
            this._touPeriod.Properties.BeginInit();
            this._startBillNumber.Properties.BeginInit();
            this._scenNumOfBills.Properties.BeginInit();
            this._touType.Properties.BeginInit();
            this._endDate.Properties.BeginInit();
            this._startDate.Properties.BeginInit();
            this._grid.BeginInit();
            this._gridView.BeginInit();
            this._isTargetVisible.Properties.BeginInit();
            this._isBaselineVisible.Properties.BeginInit();
            this._isSimActualVisible.Properties.BeginInit();
            this._isActualVisible.Properties.BeginInit();
            this.panelTop.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupControl1.BeginInit();
            this.groupControl1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelBaseYear1Scen.SuspendLayout();
            this._isYear1BaselineVisible.Properties.BeginInit();
            this.panelBasePrelimScen.SuspendLayout();
            this._isBaselineVisible2.Properties.BeginInit();
            this._isPrelimBaseVisible2.Properties.BeginInit();
            this.panelPrelimTargetScen.SuspendLayout();
            this._isPrelimBaseVisible.Properties.BeginInit();
            this.panelMultiTargetScen.SuspendLayout();
            this._isTarget1Visible.Properties.BeginInit();
            this._isTarget2Visible.Properties.BeginInit();
            this.panel7.SuspendLayout();
            this._isBAdiffVisible.Properties.BeginInit();
            this._isBSdiffVisible.Properties.BeginInit();
            this.panelYear1BaseDiffScen.SuspendLayout();
            this._isSY1BdiffVisible.Properties.BeginInit();
            this._isAY1BdiffVisible.Properties.BeginInit();
            this.panelTargetDiffScen.SuspendLayout();
            this._isTAdiffVisible.Properties.BeginInit();
            this._isTSdiffVisible.Properties.BeginInit();
            this.panelTarget2DiffScen.SuspendLayout();
            this._isT2AdiffVisible.Properties.BeginInit();
            this._isT2SdiffVisible.Properties.BeginInit();
            this.panel10.SuspendLayout();
            this._isASdiffVisible.Properties.BeginInit();
            this.panelBottom.SuspendLayout();
            this.barManagerScenarioChart.BeginInit();
            this.popupMenuScenarioChart.BeginInit();
            this.panelMain.BeginInit();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpControlScenarioSettings
            // 
            this.grpControlScenarioSettings.Controls.Add(this.panel6);
            resources.ApplyResources(this.grpControlScenarioSettings, "grpControlScenarioSettings");
            this.grpControlScenarioSettings.Name = "grpControlScenarioSettings";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panelSettings2);
            this.panel6.Controls.Add(this._showCost);
            this.panel6.Controls.Add(this._touPeriod);
            this.panel6.Controls.Add(this._startBillNumber);
            this.panel6.Controls.Add(this.labelTuneBills);
            this.panel6.Controls.Add(this._scenNumOfBills);
            this.panel6.Controls.Add(this._touType);
            this.panel6.Controls.Add(this.labelTuneTOUType);
            this.panel6.Controls.Add(this.labelTuneTOUPeriod);
            this.panel6.Controls.Add(this._endDate);
            this.panel6.Controls.Add(this._startDate);
            this.panel6.Controls.Add(this.labelTuneEndDate);
            this.panel6.Controls.Add(this.labelTuneStartDate);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // panelSettings2
            // 
            this.panelSettings2.Controls.Add(this.chkHideZeroActuals);
            this.panelSettings2.Controls.Add(this.chkShowModifications);
            this.panelSettings2.Controls.Add(this.chkShowEvents);
            this.panelSettings2.Controls.Add(this._chartVisible);
            this.panelSettings2.Controls.Add(this.chkShowMonthMarkers);
            this.panelSettings2.Controls.Add(this._cusum);
            this.panelSettings2.Controls.Add(this.labelXaxis);
            this.panelSettings2.Controls.Add(this._axisType);
            resources.ApplyResources(this.panelSettings2, "panelSettings2");
            this.panelSettings2.Name = "panelSettings2";
            // 
            // chkHideZeroActuals
            // 
            resources.ApplyResources(this.chkHideZeroActuals, "chkHideZeroActuals");
            this.chkHideZeroActuals.Name = "chkHideZeroActuals";
            this.chkHideZeroActuals.Properties.AutoWidth = true;
            this.chkHideZeroActuals.Properties.Caption = resources.GetString("chkHideZeroActuals.Properties.Caption");
            this.chkHideZeroActuals.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("chkHideZeroActuals.Properties.GlyphAlignment")));
            this.chkHideZeroActuals.CheckedChanged += new System.EventHandler(this.chkHideZeroActuals_CheckedChanged);
            // 
            // chkShowModifications
            // 
            resources.ApplyResources(this.chkShowModifications, "chkShowModifications");
            this.chkShowModifications.Name = "chkShowModifications";
            this.chkShowModifications.Properties.AutoWidth = true;
            this.chkShowModifications.Properties.Caption = resources.GetString("chkShowModifications.Properties.Caption");
            this.chkShowModifications.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("chkShowModifications.Properties.GlyphAlignment")));
            this.chkShowModifications.CheckedChanged += new System.EventHandler(this.chkShowEvents_CheckedChanged);
            // 
            // chkShowEvents
            // 
            resources.ApplyResources(this.chkShowEvents, "chkShowEvents");
            this.chkShowEvents.Name = "chkShowEvents";
            this.chkShowEvents.Properties.Caption = resources.GetString("chkShowEvents.Properties.Caption");
            this.chkShowEvents.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("chkShowEvents.Properties.GlyphAlignment")));
            this.chkShowEvents.CheckedChanged += new System.EventHandler(this.chkShowEvents_CheckedChanged);
            // 
            // _chartVisible
            // 
            resources.ApplyResources(this._chartVisible, "_chartVisible");
            this._chartVisible.Name = "_chartVisible";
            this._chartVisible.Properties.Caption = resources.GetString("_chartVisible.Properties.Caption");
            this._chartVisible.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("_chartVisible.Properties.GlyphAlignment")));
            this._chartVisible.CheckedChanged += new System.EventHandler(this._chartVisible_CheckedChanged);
            // 
            // chkShowMonthMarkers
            // 
            resources.ApplyResources(this.chkShowMonthMarkers, "chkShowMonthMarkers");
            this.chkShowMonthMarkers.Name = "chkShowMonthMarkers";
            this.chkShowMonthMarkers.Properties.AutoWidth = true;
            this.chkShowMonthMarkers.Properties.Caption = resources.GetString("chkShowMonthMarkers.Properties.Caption");
            this.chkShowMonthMarkers.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("chkShowMonthMarkers.Properties.GlyphAlignment")));
            this.chkShowMonthMarkers.CheckedChanged += new System.EventHandler(this.chkShowMonthMarkers_CheckedChanged);
            // 
            // _cusum
            // 
            resources.ApplyResources(this._cusum, "_cusum");
            this._cusum.Name = "_cusum";
            this._cusum.Properties.Caption = resources.GetString("_cusum.Properties.Caption");
            this._cusum.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("_cusum.Properties.GlyphAlignment")));
            this._cusum.CheckedChanged += new System.EventHandler(this._cusum_CheckedChanged);
            // 
            // labelXaxis
            // 
            resources.ApplyResources(this.labelXaxis, "labelXaxis");
            this.labelXaxis.Name = "labelXaxis";
            // 
            // _axisType
            // 
            resources.ApplyResources(this._axisType, "_axisType");
            this._axisType.Name = "_axisType";
            this._axisType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_axisType.Properties.Buttons"))))});
            this._axisType.Properties.UseDropDownRowsAsMaxCount = true;
            // 
            // _showCost
            // 
            resources.ApplyResources(this._showCost, "_showCost");
            this._showCost.Name = "_showCost";
            this._showCost.Properties.AutoWidth = true;
            this._showCost.Properties.Caption = resources.GetString("_showCost.Properties.Caption");
            this._showCost.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("_showCost.Properties.GlyphAlignment")));
            // 
            // _touPeriod
            // 
            resources.ApplyResources(this._touPeriod, "_touPeriod");
            this._touPeriod.Name = "_touPeriod";
            this._touPeriod.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this._touPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_touPeriod.Properties.Buttons"))))});
            this._touPeriod.Properties.UseDropDownRowsAsMaxCount = true;
            this._touPeriod.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this._touPeriod_CustomDisplayText);
            // 
            // _startBillNumber
            // 
            resources.ApplyResources(this._startBillNumber, "_startBillNumber");
            this._startBillNumber.Name = "_startBillNumber";
            this._startBillNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._startBillNumber.Properties.EditValueChangedDelay = 500;
            this._startBillNumber.Properties.IsFloatValue = false;
            this._startBillNumber.Properties.Mask.EditMask = resources.GetString("_startBillNumber.Properties.Mask.EditMask");
            this._startBillNumber.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this._startBillNumber.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._startBillNumber.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this._startBillNumber_EditValueChanging);
            // 
            // labelTuneBills
            // 
            this.labelTuneBills.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.labelTuneBills, "labelTuneBills");
            this.labelTuneBills.Name = "labelTuneBills";
            // 
            // _scenNumOfBills
            // 
            resources.ApplyResources(this._scenNumOfBills, "_scenNumOfBills");
            this._scenNumOfBills.Name = "_scenNumOfBills";
            this._scenNumOfBills.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._scenNumOfBills.Properties.EditValueChangedDelay = 500;
            this._scenNumOfBills.Properties.IsFloatValue = false;
            this._scenNumOfBills.Properties.Mask.EditMask = resources.GetString("_scenNumOfBills.Properties.Mask.EditMask");
            this._scenNumOfBills.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this._scenNumOfBills.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._scenNumOfBills.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this._scenNumOfBills_EditValueChanging);
            // 
            // _touType
            // 
            resources.ApplyResources(this._touType, "_touType");
            this._touType.Name = "_touType";
            this._touType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_touType.Properties.Buttons"))))});
            this._touType.Properties.UseDropDownRowsAsMaxCount = true;
            // 
            // labelTuneTOUType
            // 
            resources.ApplyResources(this.labelTuneTOUType, "labelTuneTOUType");
            this.labelTuneTOUType.Name = "labelTuneTOUType";
            // 
            // labelTuneTOUPeriod
            // 
            resources.ApplyResources(this.labelTuneTOUPeriod, "labelTuneTOUPeriod");
            this.labelTuneTOUPeriod.Name = "labelTuneTOUPeriod";
            // 
            // _endDate
            // 
            resources.ApplyResources(this._endDate, "_endDate");
            this._endDate.Name = "_endDate";
            this._endDate.Properties.DisplayFormat.FormatString = "d";
            this._endDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this._endDate.Properties.Mask.EditMask = resources.GetString("_endDate.Properties.Mask.EditMask");
            this._endDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_endDate.Properties.Mask.MaskType")));
            // 
            // _startDate
            // 
            resources.ApplyResources(this._startDate, "_startDate");
            this._startDate.Name = "_startDate";
            this._startDate.Properties.DisplayFormat.FormatString = "d";
            this._startDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this._startDate.Properties.Mask.EditMask = resources.GetString("_startDate.Properties.Mask.EditMask");
            this._startDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_startDate.Properties.Mask.MaskType")));
            // 
            // labelTuneEndDate
            // 
            resources.ApplyResources(this.labelTuneEndDate, "labelTuneEndDate");
            this.labelTuneEndDate.Name = "labelTuneEndDate";
            // 
            // labelTuneStartDate
            // 
            resources.ApplyResources(this.labelTuneStartDate, "labelTuneStartDate");
            this.labelTuneStartDate.Name = "labelTuneStartDate";
            // 
            // _grid
            // 
            resources.ApplyResources(this._grid, "_grid");
            this._grid.IsViewUpdating = false;
            this._grid.MainView = this._gridView;
            this._grid.Name = "_grid";
            this._grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gridView});
            this._grid.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this._grid_ProcessGridKey);
            this._grid.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._grid_PreviewKeyDown);
            // 
            // _gridView
            // 
            this._gridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("_gridView.Appearance.EvenRow.BackColor")));
            this._gridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this._bandActual,
            this._bandSimActual,
            this._bandBaseline,
            this._bandY1Baseline,
            this._bandPrelimBase,
            this._bandTarget,
            this._bandTarget2,
            this._bandBAdiff,
            this._bandBSdiff,
            this._bandAY1Bdiff,
            this._bandSY1Bdiff,
            this._bandTAdiff,
            this._bandT2Adiff,
            this._bandTSdiff,
            this._bandT2Sdiff,
            this._bandASdiff});
            this._gridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this._endDateCol,
            this._baselineUsage,
            this._baselineCost,
            this._year1baseUsage,
            this._year1baseCost,
            this._prelimBaseUsage,
            this._prelimBaseCost,
            this._actualUsage,
            this._actualCost,
            this._simactualUsage,
            this._simactualCost,
            this._targetUsage,
            this._targetCost,
            this._target2Usage,
            this._target2Cost,
            this._BAusageDiff,
            this._BAcostDiff,
            this._BSusageDiff,
            this._BScostDiff,
            this._AY1BusageDiff,
            this._AY1BcostDiff,
            this._SY1BusageDiff,
            this._SY1BcostDiff,
            this._TAusageDiff,
            this._TAcostDiff,
            this._TSusageDiff,
            this._TScostDiff,
            this._T2AusageDiff,
            this._T2AcostDiff,
            this._T2SusageDiff,
            this._T2ScostDiff,
            this._ASusageDiff,
            this._AScostDiff,
            this._isForTuneColumn,
            this._idColumn,
            this._isOnChart});
            this._gridView.GridControl = this._grid;
            this._gridView.Name = "_gridView";
            this._gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this._gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this._gridView.OptionsBehavior.Editable = false;
            this._gridView.OptionsBehavior.ReadOnly = true;
            this._gridView.OptionsCustomization.AllowColumnMoving = false;
            this._gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._gridView.OptionsNavigation.UseTabKey = false;
            this._gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gridView.OptionsSelection.MultiSelect = true;
            this._gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this._gridView.OptionsView.EnableAppearanceEvenRow = true;
            this._gridView.OptionsView.ShowGroupPanel = false;
            this._gridView.OptionsView.ShowIndicator = false;
            this._gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this._gridView_PopupMenuShowing);
            this._gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this._gridView_FocusedRowChanged);
            this._gridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            // 
            // gridBand1
            // 
            this.gridBand1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridBand1, "gridBand1");
            this.gridBand1.Columns.Add(this._endDateCol);
            this.gridBand1.Columns.Add(this._isForTuneColumn);
            this.gridBand1.Columns.Add(this._idColumn);
            this.gridBand1.Columns.Add(this._isOnChart);
            this.gridBand1.VisibleIndex = 0;
            // 
            // _endDateCol
            // 
            this._endDateCol.AppearanceCell.Options.UseTextOptions = true;
            this._endDateCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._endDateCol.AppearanceHeader.Options.UseTextOptions = true;
            this._endDateCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._endDateCol, "_endDateCol");
            this._endDateCol.FieldName = "EndDate";
            this._endDateCol.Name = "_endDateCol";
            this._endDateCol.OptionsColumn.AllowEdit = false;
            this._endDateCol.OptionsColumn.AllowMove = false;
            this._endDateCol.OptionsColumn.AllowShowHide = false;
            this._endDateCol.OptionsColumn.ReadOnly = true;
            // 
            // _isForTuneColumn
            // 
            resources.ApplyResources(this._isForTuneColumn, "_isForTuneColumn");
            this._isForTuneColumn.FieldName = "IsForTune";
            this._isForTuneColumn.Name = "_isForTuneColumn";
            this._isForTuneColumn.OptionsColumn.AllowEdit = false;
            this._isForTuneColumn.OptionsColumn.AllowMove = false;
            this._isForTuneColumn.OptionsColumn.AllowShowHide = false;
            // 
            // _idColumn
            // 
            resources.ApplyResources(this._idColumn, "_idColumn");
            this._idColumn.FieldName = "Id";
            this._idColumn.Name = "_idColumn";
            this._idColumn.OptionsColumn.AllowEdit = false;
            this._idColumn.OptionsColumn.AllowMove = false;
            this._idColumn.OptionsColumn.AllowShowHide = false;
            // 
            // _isOnChart
            // 
            resources.ApplyResources(this._isOnChart, "_isOnChart");
            this._isOnChart.FieldName = "IsOnChart";
            this._isOnChart.Name = "_isOnChart";
            this._isOnChart.OptionsColumn.AllowEdit = false;
            this._isOnChart.OptionsColumn.AllowMove = false;
            this._isOnChart.OptionsColumn.AllowShowHide = false;
            // 
            // _bandActual
            // 
            this._bandActual.AppearanceHeader.Options.UseTextOptions = true;
            this._bandActual.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandActual, "_bandActual");
            this._bandActual.Columns.Add(this._actualUsage);
            this._bandActual.Columns.Add(this._actualCost);
            this._bandActual.VisibleIndex = 1;
            // 
            // _actualUsage
            // 
            this._actualUsage.AppearanceCell.Options.UseTextOptions = true;
            this._actualUsage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._actualUsage.AppearanceHeader.Options.UseTextOptions = true;
            this._actualUsage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._actualUsage, "_actualUsage");
            this._actualUsage.DisplayFormat.FormatString = "n0";
            this._actualUsage.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._actualUsage.FieldName = "ActualUsage";
            this._actualUsage.Name = "_actualUsage";
            this._actualUsage.OptionsColumn.AllowEdit = false;
            this._actualUsage.OptionsColumn.AllowMove = false;
            this._actualUsage.OptionsColumn.AllowShowHide = false;
            this._actualUsage.OptionsColumn.ReadOnly = true;
            // 
            // _actualCost
            // 
            this._actualCost.AppearanceCell.Options.UseTextOptions = true;
            this._actualCost.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._actualCost.AppearanceHeader.Options.UseTextOptions = true;
            this._actualCost.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._actualCost, "_actualCost");
            this._actualCost.DisplayFormat.FormatString = "n2";
            this._actualCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._actualCost.FieldName = "ActualCost";
            this._actualCost.Name = "_actualCost";
            this._actualCost.OptionsColumn.AllowEdit = false;
            this._actualCost.OptionsColumn.AllowMove = false;
            this._actualCost.OptionsColumn.AllowShowHide = false;
            // 
            // _bandSimActual
            // 
            this._bandSimActual.AppearanceHeader.Options.UseTextOptions = true;
            this._bandSimActual.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandSimActual, "_bandSimActual");
            this._bandSimActual.Columns.Add(this._simactualUsage);
            this._bandSimActual.Columns.Add(this._simactualCost);
            this._bandSimActual.VisibleIndex = 2;
            // 
            // _simactualUsage
            // 
            this._simactualUsage.AppearanceCell.Options.UseTextOptions = true;
            this._simactualUsage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._simactualUsage.AppearanceHeader.Options.UseTextOptions = true;
            this._simactualUsage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._simactualUsage, "_simactualUsage");
            this._simactualUsage.DisplayFormat.FormatString = "n0";
            this._simactualUsage.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._simactualUsage.FieldName = "SimActualUsage";
            this._simactualUsage.Name = "_simactualUsage";
            this._simactualUsage.OptionsColumn.AllowEdit = false;
            this._simactualUsage.OptionsColumn.AllowMove = false;
            this._simactualUsage.OptionsColumn.AllowShowHide = false;
            // 
            // _simactualCost
            // 
            this._simactualCost.AppearanceCell.Options.UseTextOptions = true;
            this._simactualCost.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._simactualCost.AppearanceHeader.Options.UseTextOptions = true;
            this._simactualCost.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._simactualCost, "_simactualCost");
            this._simactualCost.DisplayFormat.FormatString = "n2";
            this._simactualCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._simactualCost.FieldName = "SimActualCost";
            this._simactualCost.Name = "_simactualCost";
            this._simactualCost.OptionsColumn.AllowEdit = false;
            this._simactualCost.OptionsColumn.AllowMove = false;
            this._simactualCost.OptionsColumn.AllowShowHide = false;
            // 
            // _bandBaseline
            // 
            this._bandBaseline.AppearanceHeader.Options.UseTextOptions = true;
            this._bandBaseline.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandBaseline, "_bandBaseline");
            this._bandBaseline.Columns.Add(this._baselineUsage);
            this._bandBaseline.Columns.Add(this._baselineCost);
            this._bandBaseline.VisibleIndex = 3;
            // 
            // _baselineUsage
            // 
            this._baselineUsage.AppearanceCell.Options.UseTextOptions = true;
            this._baselineUsage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._baselineUsage.AppearanceHeader.Options.UseTextOptions = true;
            this._baselineUsage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._baselineUsage, "_baselineUsage");
            this._baselineUsage.DisplayFormat.FormatString = "n0";
            this._baselineUsage.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._baselineUsage.FieldName = "BaselineUsage";
            this._baselineUsage.Name = "_baselineUsage";
            this._baselineUsage.OptionsColumn.AllowEdit = false;
            this._baselineUsage.OptionsColumn.AllowMove = false;
            this._baselineUsage.OptionsColumn.AllowShowHide = false;
            // 
            // _baselineCost
            // 
            this._baselineCost.AppearanceCell.Options.UseTextOptions = true;
            this._baselineCost.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._baselineCost.AppearanceHeader.Options.UseTextOptions = true;
            this._baselineCost.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._baselineCost, "_baselineCost");
            this._baselineCost.DisplayFormat.FormatString = "n2";
            this._baselineCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._baselineCost.FieldName = "BaselineCost";
            this._baselineCost.Name = "_baselineCost";
            this._baselineCost.OptionsColumn.AllowEdit = false;
            this._baselineCost.OptionsColumn.AllowMove = false;
            this._baselineCost.OptionsColumn.AllowShowHide = false;
            // 
            // _bandY1Baseline
            // 
            this._bandY1Baseline.AppearanceHeader.Options.UseTextOptions = true;
            this._bandY1Baseline.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandY1Baseline, "_bandY1Baseline");
            this._bandY1Baseline.Columns.Add(this._year1baseUsage);
            this._bandY1Baseline.Columns.Add(this._year1baseCost);
            this._bandY1Baseline.VisibleIndex = 4;
            // 
            // _year1baseUsage
            // 
            this._year1baseUsage.AppearanceCell.Options.UseTextOptions = true;
            this._year1baseUsage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._year1baseUsage.AppearanceHeader.Options.UseTextOptions = true;
            this._year1baseUsage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._year1baseUsage, "_year1baseUsage");
            this._year1baseUsage.DisplayFormat.FormatString = "n0";
            this._year1baseUsage.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._year1baseUsage.FieldName = "Year1BaseUsage";
            this._year1baseUsage.Name = "_year1baseUsage";
            this._year1baseUsage.OptionsColumn.AllowEdit = false;
            this._year1baseUsage.OptionsColumn.AllowMove = false;
            this._year1baseUsage.OptionsColumn.AllowShowHide = false;
            // 
            // _year1baseCost
            // 
            this._year1baseCost.AppearanceCell.Options.UseTextOptions = true;
            this._year1baseCost.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._year1baseCost.AppearanceHeader.Options.UseTextOptions = true;
            this._year1baseCost.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._year1baseCost, "_year1baseCost");
            this._year1baseCost.DisplayFormat.FormatString = "n2";
            this._year1baseCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._year1baseCost.FieldName = "Year1BaseCost";
            this._year1baseCost.Name = "_year1baseCost";
            this._year1baseCost.OptionsColumn.AllowEdit = false;
            this._year1baseCost.OptionsColumn.AllowMove = false;
            this._year1baseCost.OptionsColumn.AllowShowHide = false;
            // 
            // _bandPrelimBase
            // 
            this._bandPrelimBase.AppearanceHeader.Options.UseTextOptions = true;
            this._bandPrelimBase.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandPrelimBase, "_bandPrelimBase");
            this._bandPrelimBase.Columns.Add(this._prelimBaseUsage);
            this._bandPrelimBase.Columns.Add(this._prelimBaseCost);
            this._bandPrelimBase.VisibleIndex = 5;
            // 
            // _prelimBaseUsage
            // 
            this._prelimBaseUsage.AppearanceCell.Options.UseTextOptions = true;
            this._prelimBaseUsage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._prelimBaseUsage.AppearanceHeader.Options.UseTextOptions = true;
            this._prelimBaseUsage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._prelimBaseUsage, "_prelimBaseUsage");
            this._prelimBaseUsage.DisplayFormat.FormatString = "n0";
            this._prelimBaseUsage.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._prelimBaseUsage.FieldName = "PrelimBaseUsage";
            this._prelimBaseUsage.Name = "_prelimBaseUsage";
            this._prelimBaseUsage.OptionsColumn.AllowEdit = false;
            this._prelimBaseUsage.OptionsColumn.AllowMove = false;
            this._prelimBaseUsage.OptionsColumn.AllowShowHide = false;
            // 
            // _prelimBaseCost
            // 
            this._prelimBaseCost.AppearanceCell.Options.UseTextOptions = true;
            this._prelimBaseCost.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._prelimBaseCost.AppearanceHeader.Options.UseTextOptions = true;
            this._prelimBaseCost.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._prelimBaseCost, "_prelimBaseCost");
            this._prelimBaseCost.DisplayFormat.FormatString = "n2";
            this._prelimBaseCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._prelimBaseCost.FieldName = "PrelimBaseCost";
            this._prelimBaseCost.Name = "_prelimBaseCost";
            this._prelimBaseCost.OptionsColumn.AllowEdit = false;
            this._prelimBaseCost.OptionsColumn.AllowMove = false;
            this._prelimBaseCost.OptionsColumn.AllowShowHide = false;
            // 
            // _bandTarget
            // 
            this._bandTarget.AppearanceHeader.Options.UseTextOptions = true;
            this._bandTarget.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandTarget, "_bandTarget");
            this._bandTarget.Columns.Add(this._targetUsage);
            this._bandTarget.Columns.Add(this._targetCost);
            this._bandTarget.VisibleIndex = 6;
            // 
            // _targetUsage
            // 
            this._targetUsage.AppearanceCell.Options.UseTextOptions = true;
            this._targetUsage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._targetUsage.AppearanceHeader.Options.UseTextOptions = true;
            this._targetUsage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._targetUsage, "_targetUsage");
            this._targetUsage.DisplayFormat.FormatString = "n0";
            this._targetUsage.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._targetUsage.FieldName = "TargetUsage";
            this._targetUsage.Name = "_targetUsage";
            this._targetUsage.OptionsColumn.AllowEdit = false;
            this._targetUsage.OptionsColumn.AllowMove = false;
            this._targetUsage.OptionsColumn.AllowShowHide = false;
            // 
            // _targetCost
            // 
            this._targetCost.AppearanceCell.Options.UseTextOptions = true;
            this._targetCost.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._targetCost.AppearanceHeader.Options.UseTextOptions = true;
            this._targetCost.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._targetCost, "_targetCost");
            this._targetCost.DisplayFormat.FormatString = "n2";
            this._targetCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._targetCost.FieldName = "TargetCost";
            this._targetCost.Name = "_targetCost";
            this._targetCost.OptionsColumn.AllowEdit = false;
            this._targetCost.OptionsColumn.AllowMove = false;
            this._targetCost.OptionsColumn.AllowShowHide = false;
            // 
            // _bandTarget2
            // 
            this._bandTarget2.AppearanceHeader.Options.UseTextOptions = true;
            this._bandTarget2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandTarget2, "_bandTarget2");
            this._bandTarget2.Columns.Add(this._target2Usage);
            this._bandTarget2.Columns.Add(this._target2Cost);
            this._bandTarget2.VisibleIndex = 7;
            // 
            // _target2Usage
            // 
            this._target2Usage.AppearanceCell.Options.UseTextOptions = true;
            this._target2Usage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._target2Usage.AppearanceHeader.Options.UseTextOptions = true;
            this._target2Usage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._target2Usage, "_target2Usage");
            this._target2Usage.DisplayFormat.FormatString = "n0";
            this._target2Usage.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._target2Usage.FieldName = "Target2Usage";
            this._target2Usage.Name = "_target2Usage";
            this._target2Usage.OptionsColumn.AllowEdit = false;
            this._target2Usage.OptionsColumn.AllowMove = false;
            this._target2Usage.OptionsColumn.AllowShowHide = false;
            // 
            // _target2Cost
            // 
            this._target2Cost.AppearanceCell.Options.UseTextOptions = true;
            this._target2Cost.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._target2Cost.AppearanceHeader.Options.UseTextOptions = true;
            this._target2Cost.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._target2Cost, "_target2Cost");
            this._target2Cost.DisplayFormat.FormatString = "n2";
            this._target2Cost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._target2Cost.FieldName = "Target2Cost";
            this._target2Cost.Name = "_target2Cost";
            this._target2Cost.OptionsColumn.AllowEdit = false;
            this._target2Cost.OptionsColumn.AllowMove = false;
            this._target2Cost.OptionsColumn.AllowShowHide = false;
            // 
            // _bandBAdiff
            // 
            this._bandBAdiff.AppearanceHeader.Options.UseTextOptions = true;
            this._bandBAdiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandBAdiff, "_bandBAdiff");
            this._bandBAdiff.Columns.Add(this._BAusageDiff);
            this._bandBAdiff.Columns.Add(this._BAcostDiff);
            this._bandBAdiff.VisibleIndex = 8;
            // 
            // _BAusageDiff
            // 
            this._BAusageDiff.AppearanceCell.Options.UseTextOptions = true;
            this._BAusageDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._BAusageDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._BAusageDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._BAusageDiff, "_BAusageDiff");
            this._BAusageDiff.DisplayFormat.FormatString = "n0";
            this._BAusageDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._BAusageDiff.FieldName = "BAusageDiff";
            this._BAusageDiff.Name = "_BAusageDiff";
            this._BAusageDiff.OptionsColumn.AllowEdit = false;
            this._BAusageDiff.OptionsColumn.AllowMove = false;
            this._BAusageDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _BAcostDiff
            // 
            this._BAcostDiff.AppearanceCell.Options.UseTextOptions = true;
            this._BAcostDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._BAcostDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._BAcostDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._BAcostDiff, "_BAcostDiff");
            this._BAcostDiff.DisplayFormat.FormatString = "n2";
            this._BAcostDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._BAcostDiff.FieldName = "BAcostDiff";
            this._BAcostDiff.Name = "_BAcostDiff";
            this._BAcostDiff.OptionsColumn.AllowEdit = false;
            this._BAcostDiff.OptionsColumn.AllowMove = false;
            this._BAcostDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _bandBSdiff
            // 
            this._bandBSdiff.AppearanceHeader.Options.UseTextOptions = true;
            this._bandBSdiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandBSdiff, "_bandBSdiff");
            this._bandBSdiff.Columns.Add(this._BSusageDiff);
            this._bandBSdiff.Columns.Add(this._BScostDiff);
            this._bandBSdiff.VisibleIndex = 9;
            // 
            // _BSusageDiff
            // 
            this._BSusageDiff.AppearanceCell.Options.UseTextOptions = true;
            this._BSusageDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._BSusageDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._BSusageDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._BSusageDiff, "_BSusageDiff");
            this._BSusageDiff.DisplayFormat.FormatString = "n0";
            this._BSusageDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._BSusageDiff.FieldName = "BSusageDiff";
            this._BSusageDiff.Name = "_BSusageDiff";
            this._BSusageDiff.OptionsColumn.AllowEdit = false;
            this._BSusageDiff.OptionsColumn.AllowMove = false;
            this._BSusageDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _BScostDiff
            // 
            this._BScostDiff.AppearanceCell.Options.UseTextOptions = true;
            this._BScostDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._BScostDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._BScostDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._BScostDiff, "_BScostDiff");
            this._BScostDiff.DisplayFormat.FormatString = "n2";
            this._BScostDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._BScostDiff.FieldName = "BScostDiff";
            this._BScostDiff.Name = "_BScostDiff";
            this._BScostDiff.OptionsColumn.AllowEdit = false;
            this._BScostDiff.OptionsColumn.AllowMove = false;
            this._BScostDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _bandAY1Bdiff
            // 
            this._bandAY1Bdiff.AppearanceHeader.Options.UseTextOptions = true;
            this._bandAY1Bdiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandAY1Bdiff, "_bandAY1Bdiff");
            this._bandAY1Bdiff.Columns.Add(this._AY1BusageDiff);
            this._bandAY1Bdiff.Columns.Add(this._AY1BcostDiff);
            this._bandAY1Bdiff.VisibleIndex = 10;
            // 
            // _AY1BusageDiff
            // 
            this._AY1BusageDiff.AppearanceCell.Options.UseTextOptions = true;
            this._AY1BusageDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._AY1BusageDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._AY1BusageDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._AY1BusageDiff, "_AY1BusageDiff");
            this._AY1BusageDiff.DisplayFormat.FormatString = "n0";
            this._AY1BusageDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._AY1BusageDiff.FieldName = "AY1BusageDiff";
            this._AY1BusageDiff.Name = "_AY1BusageDiff";
            this._AY1BusageDiff.OptionsColumn.AllowEdit = false;
            this._AY1BusageDiff.OptionsColumn.AllowMove = false;
            this._AY1BusageDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _AY1BcostDiff
            // 
            this._AY1BcostDiff.AppearanceCell.Options.UseTextOptions = true;
            this._AY1BcostDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._AY1BcostDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._AY1BcostDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._AY1BcostDiff, "_AY1BcostDiff");
            this._AY1BcostDiff.DisplayFormat.FormatString = "n2";
            this._AY1BcostDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._AY1BcostDiff.FieldName = "AY1BcostDiff";
            this._AY1BcostDiff.Name = "_AY1BcostDiff";
            this._AY1BcostDiff.OptionsColumn.AllowEdit = false;
            this._AY1BcostDiff.OptionsColumn.AllowMove = false;
            this._AY1BcostDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _bandSY1Bdiff
            // 
            this._bandSY1Bdiff.AppearanceHeader.Options.UseTextOptions = true;
            this._bandSY1Bdiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandSY1Bdiff, "_bandSY1Bdiff");
            this._bandSY1Bdiff.Columns.Add(this._SY1BusageDiff);
            this._bandSY1Bdiff.Columns.Add(this._SY1BcostDiff);
            this._bandSY1Bdiff.VisibleIndex = 11;
            // 
            // _SY1BusageDiff
            // 
            this._SY1BusageDiff.AppearanceCell.Options.UseTextOptions = true;
            this._SY1BusageDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._SY1BusageDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._SY1BusageDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._SY1BusageDiff, "_SY1BusageDiff");
            this._SY1BusageDiff.DisplayFormat.FormatString = "n0";
            this._SY1BusageDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._SY1BusageDiff.FieldName = "SY1BusageDiff";
            this._SY1BusageDiff.Name = "_SY1BusageDiff";
            this._SY1BusageDiff.OptionsColumn.AllowEdit = false;
            this._SY1BusageDiff.OptionsColumn.AllowMove = false;
            this._SY1BusageDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _SY1BcostDiff
            // 
            this._SY1BcostDiff.AppearanceCell.Options.UseTextOptions = true;
            this._SY1BcostDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._SY1BcostDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._SY1BcostDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._SY1BcostDiff, "_SY1BcostDiff");
            this._SY1BcostDiff.DisplayFormat.FormatString = "n2";
            this._SY1BcostDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._SY1BcostDiff.FieldName = "SY1BcostDiff";
            this._SY1BcostDiff.Name = "_SY1BcostDiff";
            this._SY1BcostDiff.OptionsColumn.AllowEdit = false;
            this._SY1BcostDiff.OptionsColumn.AllowMove = false;
            this._SY1BcostDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _bandTAdiff
            // 
            this._bandTAdiff.AppearanceHeader.Options.UseTextOptions = true;
            this._bandTAdiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandTAdiff, "_bandTAdiff");
            this._bandTAdiff.Columns.Add(this._TAusageDiff);
            this._bandTAdiff.Columns.Add(this._TAcostDiff);
            this._bandTAdiff.VisibleIndex = 12;
            // 
            // _TAusageDiff
            // 
            this._TAusageDiff.AppearanceCell.Options.UseTextOptions = true;
            this._TAusageDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._TAusageDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._TAusageDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._TAusageDiff, "_TAusageDiff");
            this._TAusageDiff.DisplayFormat.FormatString = "n0";
            this._TAusageDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._TAusageDiff.FieldName = "TAusageDiff";
            this._TAusageDiff.Name = "_TAusageDiff";
            this._TAusageDiff.OptionsColumn.AllowEdit = false;
            this._TAusageDiff.OptionsColumn.AllowMove = false;
            this._TAusageDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _TAcostDiff
            // 
            this._TAcostDiff.AppearanceCell.Options.UseTextOptions = true;
            this._TAcostDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._TAcostDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._TAcostDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._TAcostDiff, "_TAcostDiff");
            this._TAcostDiff.DisplayFormat.FormatString = "n2";
            this._TAcostDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._TAcostDiff.FieldName = "TAcostDiff";
            this._TAcostDiff.Name = "_TAcostDiff";
            this._TAcostDiff.OptionsColumn.AllowEdit = false;
            this._TAcostDiff.OptionsColumn.AllowMove = false;
            this._TAcostDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _bandT2Adiff
            // 
            this._bandT2Adiff.AppearanceHeader.Options.UseTextOptions = true;
            this._bandT2Adiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandT2Adiff, "_bandT2Adiff");
            this._bandT2Adiff.Columns.Add(this._T2AusageDiff);
            this._bandT2Adiff.Columns.Add(this._T2AcostDiff);
            this._bandT2Adiff.VisibleIndex = 13;
            // 
            // _T2AusageDiff
            // 
            this._T2AusageDiff.AppearanceCell.Options.UseTextOptions = true;
            this._T2AusageDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._T2AusageDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._T2AusageDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._T2AusageDiff, "_T2AusageDiff");
            this._T2AusageDiff.DisplayFormat.FormatString = "n0";
            this._T2AusageDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._T2AusageDiff.FieldName = "T2AusageDiff";
            this._T2AusageDiff.Name = "_T2AusageDiff";
            this._T2AusageDiff.OptionsColumn.AllowEdit = false;
            this._T2AusageDiff.OptionsColumn.AllowMove = false;
            this._T2AusageDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _T2AcostDiff
            // 
            this._T2AcostDiff.AppearanceCell.Options.UseTextOptions = true;
            this._T2AcostDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._T2AcostDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._T2AcostDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._T2AcostDiff, "_T2AcostDiff");
            this._T2AcostDiff.DisplayFormat.FormatString = "n2";
            this._T2AcostDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._T2AcostDiff.FieldName = "T2AcostDiff";
            this._T2AcostDiff.Name = "_T2AcostDiff";
            this._T2AcostDiff.OptionsColumn.AllowEdit = false;
            this._T2AcostDiff.OptionsColumn.AllowMove = false;
            this._T2AcostDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _bandTSdiff
            // 
            this._bandTSdiff.AppearanceHeader.Options.UseTextOptions = true;
            this._bandTSdiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandTSdiff, "_bandTSdiff");
            this._bandTSdiff.Columns.Add(this._TSusageDiff);
            this._bandTSdiff.Columns.Add(this._TScostDiff);
            this._bandTSdiff.VisibleIndex = 14;
            // 
            // _TSusageDiff
            // 
            this._TSusageDiff.AppearanceCell.Options.UseTextOptions = true;
            this._TSusageDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._TSusageDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._TSusageDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._TSusageDiff, "_TSusageDiff");
            this._TSusageDiff.DisplayFormat.FormatString = "n0";
            this._TSusageDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._TSusageDiff.FieldName = "TSusageDiff";
            this._TSusageDiff.Name = "_TSusageDiff";
            this._TSusageDiff.OptionsColumn.AllowEdit = false;
            this._TSusageDiff.OptionsColumn.AllowMove = false;
            this._TSusageDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _TScostDiff
            // 
            this._TScostDiff.AppearanceCell.Options.UseTextOptions = true;
            this._TScostDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._TScostDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._TScostDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._TScostDiff, "_TScostDiff");
            this._TScostDiff.DisplayFormat.FormatString = "n2";
            this._TScostDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._TScostDiff.FieldName = "TScostDiff";
            this._TScostDiff.Name = "_TScostDiff";
            this._TScostDiff.OptionsColumn.AllowEdit = false;
            this._TScostDiff.OptionsColumn.AllowMove = false;
            this._TScostDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _bandT2Sdiff
            // 
            this._bandT2Sdiff.AppearanceHeader.Options.UseTextOptions = true;
            this._bandT2Sdiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandT2Sdiff, "_bandT2Sdiff");
            this._bandT2Sdiff.Columns.Add(this._T2SusageDiff);
            this._bandT2Sdiff.Columns.Add(this._T2ScostDiff);
            this._bandT2Sdiff.VisibleIndex = 15;
            // 
            // _T2SusageDiff
            // 
            this._T2SusageDiff.AppearanceCell.Options.UseTextOptions = true;
            this._T2SusageDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._T2SusageDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._T2SusageDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._T2SusageDiff, "_T2SusageDiff");
            this._T2SusageDiff.DisplayFormat.FormatString = "n0";
            this._T2SusageDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._T2SusageDiff.FieldName = "T2SusageDiff";
            this._T2SusageDiff.Name = "_T2SusageDiff";
            this._T2SusageDiff.OptionsColumn.AllowEdit = false;
            this._T2SusageDiff.OptionsColumn.AllowMove = false;
            this._T2SusageDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _T2ScostDiff
            // 
            this._T2ScostDiff.AppearanceCell.Options.UseTextOptions = true;
            this._T2ScostDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._T2ScostDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._T2ScostDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._T2ScostDiff, "_T2ScostDiff");
            this._T2ScostDiff.DisplayFormat.FormatString = "n2";
            this._T2ScostDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._T2ScostDiff.FieldName = "T2ScostDiff";
            this._T2ScostDiff.Name = "_T2ScostDiff";
            this._T2ScostDiff.OptionsColumn.AllowEdit = false;
            this._T2ScostDiff.OptionsColumn.AllowMove = false;
            this._T2ScostDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _bandASdiff
            // 
            this._bandASdiff.AppearanceHeader.Options.UseTextOptions = true;
            this._bandASdiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._bandASdiff, "_bandASdiff");
            this._bandASdiff.Columns.Add(this._ASusageDiff);
            this._bandASdiff.Columns.Add(this._AScostDiff);
            this._bandASdiff.VisibleIndex = 16;
            // 
            // _ASusageDiff
            // 
            this._ASusageDiff.AppearanceCell.Options.UseTextOptions = true;
            this._ASusageDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._ASusageDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._ASusageDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._ASusageDiff, "_ASusageDiff");
            this._ASusageDiff.DisplayFormat.FormatString = "n0";
            this._ASusageDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._ASusageDiff.FieldName = "ASusageDiff";
            this._ASusageDiff.Name = "_ASusageDiff";
            this._ASusageDiff.OptionsColumn.AllowEdit = false;
            this._ASusageDiff.OptionsColumn.AllowMove = false;
            this._ASusageDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _AScostDiff
            // 
            this._AScostDiff.AppearanceCell.Options.UseTextOptions = true;
            this._AScostDiff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._AScostDiff.AppearanceHeader.Options.UseTextOptions = true;
            this._AScostDiff.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._AScostDiff, "_AScostDiff");
            this._AScostDiff.DisplayFormat.FormatString = "n2";
            this._AScostDiff.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._AScostDiff.FieldName = "AScostDiff";
            this._AScostDiff.Name = "_AScostDiff";
            this._AScostDiff.OptionsColumn.AllowEdit = false;
            this._AScostDiff.OptionsColumn.AllowMove = false;
            this._AScostDiff.OptionsColumn.AllowShowHide = false;
            // 
            // _isTargetVisible
            // 
            resources.ApplyResources(this._isTargetVisible, "_isTargetVisible");
            this._isTargetVisible.Name = "_isTargetVisible";
            this._isTargetVisible.Properties.AutoWidth = true;
            this._isTargetVisible.Properties.Caption = resources.GetString("_isTargetVisible.Properties.Caption");
            // 
            // _isBaselineVisible
            // 
            resources.ApplyResources(this._isBaselineVisible, "_isBaselineVisible");
            this._isBaselineVisible.Name = "_isBaselineVisible";
            this._isBaselineVisible.Properties.AutoWidth = true;
            this._isBaselineVisible.Properties.Caption = resources.GetString("_isBaselineVisible.Properties.Caption");
            // 
            // _isSimActualVisible
            // 
            resources.ApplyResources(this._isSimActualVisible, "_isSimActualVisible");
            this._isSimActualVisible.Name = "_isSimActualVisible";
            this._isSimActualVisible.Properties.AutoWidth = true;
            this._isSimActualVisible.Properties.Caption = resources.GetString("_isSimActualVisible.Properties.Caption");
            // 
            // _isActualVisible
            // 
            resources.ApplyResources(this._isActualVisible, "_isActualVisible");
            this._isActualVisible.Name = "_isActualVisible";
            this._isActualVisible.Properties.AutoWidth = true;
            this._isActualVisible.Properties.Caption = resources.GetString("_isActualVisible.Properties.Caption");
            // 
            // _scenarioChart
            // 
            resources.ApplyResources(this._scenarioChart, "_scenarioChart");
            this._scenarioChart.Name = "_scenarioChart";
            this.barManagerScenarioChart.SetPopupContextMenu(this._scenarioChart, this.popupMenuScenarioChart);
            this._scenarioChart.TabStop = false;
            this._scenarioChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this._scenarioChart_MouseUp);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.panel2);
            this.panelTop.Controls.Add(this.grpControlScenarioSettings);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._grid);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.groupControl1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.panelBaseYear1Scen);
            this.flowLayoutPanel1.Controls.Add(this.panelBasePrelimScen);
            this.flowLayoutPanel1.Controls.Add(this.panelPrelimTargetScen);
            this.flowLayoutPanel1.Controls.Add(this.panelMultiTargetScen);
            this.flowLayoutPanel1.Controls.Add(this.panel7);
            this.flowLayoutPanel1.Controls.Add(this.panelYear1BaseDiffScen);
            this.flowLayoutPanel1.Controls.Add(this.panelTargetDiffScen);
            this.flowLayoutPanel1.Controls.Add(this.panelTarget2DiffScen);
            this.flowLayoutPanel1.Controls.Add(this.panel10);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this._isActualVisible);
            this.panel1.Controls.Add(this._isSimActualVisible);
            this.panel1.Name = "panel1";
            // 
            // panelBaseYear1Scen
            // 
            resources.ApplyResources(this.panelBaseYear1Scen, "panelBaseYear1Scen");
            this.panelBaseYear1Scen.Controls.Add(this._isBaselineVisible);
            this.panelBaseYear1Scen.Controls.Add(this._isYear1BaselineVisible);
            this.panelBaseYear1Scen.Name = "panelBaseYear1Scen";
            // 
            // _isYear1BaselineVisible
            // 
            resources.ApplyResources(this._isYear1BaselineVisible, "_isYear1BaselineVisible");
            this._isYear1BaselineVisible.Name = "_isYear1BaselineVisible";
            this._isYear1BaselineVisible.Properties.AutoWidth = true;
            this._isYear1BaselineVisible.Properties.Caption = resources.GetString("_isYear1BaselineVisible.Properties.Caption");
            // 
            // panelBasePrelimScen
            // 
            resources.ApplyResources(this.panelBasePrelimScen, "panelBasePrelimScen");
            this.panelBasePrelimScen.Controls.Add(this._isBaselineVisible2);
            this.panelBasePrelimScen.Controls.Add(this._isPrelimBaseVisible2);
            this.panelBasePrelimScen.Name = "panelBasePrelimScen";
            // 
            // _isBaselineVisible2
            // 
            resources.ApplyResources(this._isBaselineVisible2, "_isBaselineVisible2");
            this._isBaselineVisible2.Name = "_isBaselineVisible2";
            this._isBaselineVisible2.Properties.AutoWidth = true;
            this._isBaselineVisible2.Properties.Caption = resources.GetString("_isBaselineVisible2.Properties.Caption");
            // 
            // _isPrelimBaseVisible2
            // 
            resources.ApplyResources(this._isPrelimBaseVisible2, "_isPrelimBaseVisible2");
            this._isPrelimBaseVisible2.Name = "_isPrelimBaseVisible2";
            this._isPrelimBaseVisible2.Properties.AutoWidth = true;
            this._isPrelimBaseVisible2.Properties.Caption = resources.GetString("_isPrelimBaseVisible2.Properties.Caption");
            // 
            // panelPrelimTargetScen
            // 
            resources.ApplyResources(this.panelPrelimTargetScen, "panelPrelimTargetScen");
            this.panelPrelimTargetScen.Controls.Add(this._isPrelimBaseVisible);
            this.panelPrelimTargetScen.Controls.Add(this._isTargetVisible);
            this.panelPrelimTargetScen.Name = "panelPrelimTargetScen";
            // 
            // _isPrelimBaseVisible
            // 
            resources.ApplyResources(this._isPrelimBaseVisible, "_isPrelimBaseVisible");
            this._isPrelimBaseVisible.Name = "_isPrelimBaseVisible";
            this._isPrelimBaseVisible.Properties.AutoWidth = true;
            this._isPrelimBaseVisible.Properties.Caption = resources.GetString("_isPrelimBaseVisible.Properties.Caption");
            // 
            // panelMultiTargetScen
            // 
            resources.ApplyResources(this.panelMultiTargetScen, "panelMultiTargetScen");
            this.panelMultiTargetScen.Controls.Add(this._isTarget1Visible);
            this.panelMultiTargetScen.Controls.Add(this._isTarget2Visible);
            this.panelMultiTargetScen.Name = "panelMultiTargetScen";
            // 
            // _isTarget1Visible
            // 
            resources.ApplyResources(this._isTarget1Visible, "_isTarget1Visible");
            this._isTarget1Visible.Name = "_isTarget1Visible";
            this._isTarget1Visible.Properties.AutoWidth = true;
            this._isTarget1Visible.Properties.Caption = resources.GetString("_isTarget1Visible.Properties.Caption");
            // 
            // _isTarget2Visible
            // 
            resources.ApplyResources(this._isTarget2Visible, "_isTarget2Visible");
            this._isTarget2Visible.Name = "_isTarget2Visible";
            this._isTarget2Visible.Properties.AutoWidth = true;
            this._isTarget2Visible.Properties.Caption = resources.GetString("_isTarget2Visible.Properties.Caption");
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Controls.Add(this._isBAdiffVisible);
            this.panel7.Controls.Add(this._isBSdiffVisible);
            this.panel7.Name = "panel7";
            // 
            // _isBAdiffVisible
            // 
            resources.ApplyResources(this._isBAdiffVisible, "_isBAdiffVisible");
            this._isBAdiffVisible.Name = "_isBAdiffVisible";
            this._isBAdiffVisible.Properties.AutoWidth = true;
            this._isBAdiffVisible.Properties.Caption = resources.GetString("_isBAdiffVisible.Properties.Caption");
            // 
            // _isBSdiffVisible
            // 
            resources.ApplyResources(this._isBSdiffVisible, "_isBSdiffVisible");
            this._isBSdiffVisible.Name = "_isBSdiffVisible";
            this._isBSdiffVisible.Properties.AutoWidth = true;
            this._isBSdiffVisible.Properties.Caption = resources.GetString("_isBSdiffVisible.Properties.Caption");
            // 
            // panelYear1BaseDiffScen
            // 
            resources.ApplyResources(this.panelYear1BaseDiffScen, "panelYear1BaseDiffScen");
            this.panelYear1BaseDiffScen.Controls.Add(this._isSY1BdiffVisible);
            this.panelYear1BaseDiffScen.Controls.Add(this._isAY1BdiffVisible);
            this.panelYear1BaseDiffScen.Name = "panelYear1BaseDiffScen";
            // 
            // _isSY1BdiffVisible
            // 
            resources.ApplyResources(this._isSY1BdiffVisible, "_isSY1BdiffVisible");
            this._isSY1BdiffVisible.Name = "_isSY1BdiffVisible";
            this._isSY1BdiffVisible.Properties.AutoWidth = true;
            this._isSY1BdiffVisible.Properties.Caption = resources.GetString("_isSY1BdiffVisible.Properties.Caption");
            // 
            // _isAY1BdiffVisible
            // 
            resources.ApplyResources(this._isAY1BdiffVisible, "_isAY1BdiffVisible");
            this._isAY1BdiffVisible.Name = "_isAY1BdiffVisible";
            this._isAY1BdiffVisible.Properties.AutoWidth = true;
            this._isAY1BdiffVisible.Properties.Caption = resources.GetString("_isAY1BdiffVisible.Properties.Caption");
            // 
            // panelTargetDiffScen
            // 
            resources.ApplyResources(this.panelTargetDiffScen, "panelTargetDiffScen");
            this.panelTargetDiffScen.Controls.Add(this._isTAdiffVisible);
            this.panelTargetDiffScen.Controls.Add(this._isTSdiffVisible);
            this.panelTargetDiffScen.Name = "panelTargetDiffScen";
            // 
            // _isTAdiffVisible
            // 
            resources.ApplyResources(this._isTAdiffVisible, "_isTAdiffVisible");
            this._isTAdiffVisible.Name = "_isTAdiffVisible";
            this._isTAdiffVisible.Properties.AutoWidth = true;
            this._isTAdiffVisible.Properties.Caption = resources.GetString("_isTAdiffVisible.Properties.Caption");
            // 
            // _isTSdiffVisible
            // 
            resources.ApplyResources(this._isTSdiffVisible, "_isTSdiffVisible");
            this._isTSdiffVisible.Name = "_isTSdiffVisible";
            this._isTSdiffVisible.Properties.AutoWidth = true;
            this._isTSdiffVisible.Properties.Caption = resources.GetString("_isTSdiffVisible.Properties.Caption");
            // 
            // panelTarget2DiffScen
            // 
            resources.ApplyResources(this.panelTarget2DiffScen, "panelTarget2DiffScen");
            this.panelTarget2DiffScen.Controls.Add(this._isT2AdiffVisible);
            this.panelTarget2DiffScen.Controls.Add(this._isT2SdiffVisible);
            this.panelTarget2DiffScen.Name = "panelTarget2DiffScen";
            // 
            // _isT2AdiffVisible
            // 
            resources.ApplyResources(this._isT2AdiffVisible, "_isT2AdiffVisible");
            this._isT2AdiffVisible.Name = "_isT2AdiffVisible";
            this._isT2AdiffVisible.Properties.AutoWidth = true;
            this._isT2AdiffVisible.Properties.Caption = resources.GetString("_isT2AdiffVisible.Properties.Caption");
            // 
            // _isT2SdiffVisible
            // 
            resources.ApplyResources(this._isT2SdiffVisible, "_isT2SdiffVisible");
            this._isT2SdiffVisible.Name = "_isT2SdiffVisible";
            this._isT2SdiffVisible.Properties.AutoWidth = true;
            this._isT2SdiffVisible.Properties.Caption = resources.GetString("_isT2SdiffVisible.Properties.Caption");
            // 
            // panel10
            // 
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Controls.Add(this._isASdiffVisible);
            this.panel10.Name = "panel10";
            // 
            // _isASdiffVisible
            // 
            resources.ApplyResources(this._isASdiffVisible, "_isASdiffVisible");
            this._isASdiffVisible.Name = "_isASdiffVisible";
            this._isASdiffVisible.Properties.AutoWidth = true;
            this._isASdiffVisible.Properties.Caption = resources.GetString("_isASdiffVisible.Properties.Caption");
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this._scenarioChart);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // barManagerScenarioChart
            // 
            this.barManagerScenarioChart.DockControls.Add(this.barDockControlTop);
            this.barManagerScenarioChart.DockControls.Add(this.barDockControlBottom);
            this.barManagerScenarioChart.DockControls.Add(this.barDockControlLeft);
            this.barManagerScenarioChart.DockControls.Add(this.barDockControlRight);
            this.barManagerScenarioChart.Form = this;
            this.barManagerScenarioChart.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItemCTC,
            this.barButtonItemCTC_BMP,
            this.barButtonItemSTF});
            this.barManagerScenarioChart.MaxItemId = 10;
            // 
            // popupMenuScenarioChart
            // 
            this.popupMenuScenarioChart.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemCTC),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSTF)});
            this.popupMenuScenarioChart.Manager = this.barManagerScenarioChart;
            this.popupMenuScenarioChart.Name = "popupMenuScenarioChart";
            // 
            // barSubItemCTC
            // 
            resources.ApplyResources(this.barSubItemCTC, "barSubItemCTC");
            this.barSubItemCTC.Id = 0;
            this.barSubItemCTC.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCTC_BMP)});
            this.barSubItemCTC.Name = "barSubItemCTC";
            // 
            // barButtonItemCTC_BMP
            // 
            resources.ApplyResources(this.barButtonItemCTC_BMP, "barButtonItemCTC_BMP");
            this.barButtonItemCTC_BMP.Id = 1;
            this.barButtonItemCTC_BMP.Name = "barButtonItemCTC_BMP";
            this.barButtonItemCTC_BMP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSubItemCTC_BMP_ItemClick);
            // 
            // barButtonItemSTF
            // 
            resources.ApplyResources(this.barButtonItemSTF, "barButtonItemSTF");
            this.barButtonItemSTF.Id = 6;
            this.barButtonItemSTF.Name = "barButtonItemSTF";
            this.barButtonItemSTF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSTF_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.splitterControl1);
            this.panelMain.Controls.Add(this.panelTop);
            this.panelMain.Controls.Add(this.panelBottom);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ScenarioView";
            this.Resize += new System.EventHandler(this.ScenarioView_Resize);
            this.grpControlScenarioSettings.EndInit();
            this.grpControlScenarioSettings.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panelSettings2.ResumeLayout(false);
            this.panelSettings2.PerformLayout();
            this.chkHideZeroActuals.Properties.EndInit();
            this.chkShowModifications.Properties.EndInit();
            this.chkShowEvents.Properties.EndInit();
            this._chartVisible.Properties.EndInit();
            this.chkShowMonthMarkers.Properties.EndInit();
            this._cusum.Properties.EndInit();
            this._axisType.Properties.EndInit();
            this._showCost.Properties.EndInit();
            this._touPeriod.Properties.EndInit();
            this._startBillNumber.Properties.EndInit();
            this._scenNumOfBills.Properties.EndInit();
            this._touType.Properties.EndInit();
            this._endDate.Properties.EndInit();
            this._startDate.Properties.EndInit();
            this._grid.EndInit();
            this._gridView.EndInit();
            this._isTargetVisible.Properties.EndInit();
            this._isBaselineVisible.Properties.EndInit();
            this._isSimActualVisible.Properties.EndInit();
            this._isActualVisible.Properties.EndInit();
            this.panelTop.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupControl1.EndInit();
            this.groupControl1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelBaseYear1Scen.ResumeLayout(false);
            this._isYear1BaselineVisible.Properties.EndInit();
            this.panelBasePrelimScen.ResumeLayout(false);
            this._isBaselineVisible2.Properties.EndInit();
            this._isPrelimBaseVisible2.Properties.EndInit();
            this.panelPrelimTargetScen.ResumeLayout(false);
            this._isPrelimBaseVisible.Properties.EndInit();
            this.panelMultiTargetScen.ResumeLayout(false);
            this._isTarget1Visible.Properties.EndInit();
            this._isTarget2Visible.Properties.EndInit();
            this.panel7.ResumeLayout(false);
            this._isBAdiffVisible.Properties.EndInit();
            this._isBSdiffVisible.Properties.EndInit();
            this.panelYear1BaseDiffScen.ResumeLayout(false);
            this._isSY1BdiffVisible.Properties.EndInit();
            this._isAY1BdiffVisible.Properties.EndInit();
            this.panelTargetDiffScen.ResumeLayout(false);
            this._isTAdiffVisible.Properties.EndInit();
            this._isTSdiffVisible.Properties.EndInit();
            this.panelTarget2DiffScen.ResumeLayout(false);
            this._isT2AdiffVisible.Properties.EndInit();
            this._isT2SdiffVisible.Properties.EndInit();
            this.panel10.ResumeLayout(false);
            this._isASdiffVisible.Properties.EndInit();
            this.panelBottom.ResumeLayout(false);
            this.barManagerScenarioChart.EndInit();
            this.popupMenuScenarioChart.EndInit();
            this.panelMain.EndInit();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl grpControlScenarioSettings;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panelSettings2;
        private DevExpress.XtraEditors.CheckEdit chkHideZeroActuals;
        private DevExpress.XtraEditors.CheckEdit chkShowModifications;
        private DevExpress.XtraEditors.CheckEdit chkShowEvents;
        private DevExpress.XtraEditors.CheckEdit _chartVisible;
        private DevExpress.XtraEditors.CheckEdit chkShowMonthMarkers;
        private DevExpress.XtraEditors.CheckEdit _cusum;
        private DevExpress.XtraEditors.LabelControl labelXaxis;
        private DevExpress.XtraEditors.LookUpEdit _axisType;
        private DevExpress.XtraEditors.CheckEdit _showCost;
        private DevExpress.XtraEditors.LookUpEdit _touPeriod;
        private DevExpress.XtraEditors.SpinEdit _startBillNumber;
        private DevExpress.XtraEditors.LabelControl labelTuneBills;
        private DevExpress.XtraEditors.SpinEdit _scenNumOfBills;
        private DevExpress.XtraEditors.LookUpEdit _touType;
        private DevExpress.XtraEditors.LabelControl labelTuneTOUType;
        private DevExpress.XtraEditors.LabelControl labelTuneTOUPeriod;
        private DevExpress.XtraEditors.TextEdit _endDate;
        private DevExpress.XtraEditors.TextEdit _startDate;
        private DevExpress.XtraEditors.LabelControl labelTuneEndDate;
        private DevExpress.XtraEditors.LabelControl labelTuneStartDate;
        private BaseGridControl _grid;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView _gridView;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _endDateCol;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _isForTuneColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _idColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _isOnChart;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandActual;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _actualUsage;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _actualCost;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandSimActual;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _simactualUsage;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _simactualCost;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandBaseline;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _baselineUsage;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _baselineCost;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandY1Baseline;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _year1baseUsage;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _year1baseCost;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandPrelimBase;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _prelimBaseUsage;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _prelimBaseCost;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandTarget;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _targetUsage;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _targetCost;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandTarget2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _target2Usage;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _target2Cost;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandBAdiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _BAusageDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _BAcostDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandBSdiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _BSusageDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _BScostDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandAY1Bdiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _AY1BusageDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _AY1BcostDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandSY1Bdiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _SY1BusageDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _SY1BcostDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandTAdiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _TAusageDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _TAcostDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandT2Adiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _T2AusageDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _T2AcostDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandTSdiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _TSusageDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _TScostDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandT2Sdiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _T2SusageDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _T2ScostDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand _bandASdiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _ASusageDiff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _AScostDiff;
        private DevExpress.XtraEditors.CheckEdit _isTargetVisible;
        private DevExpress.XtraEditors.CheckEdit _isBaselineVisible;
        private DevExpress.XtraEditors.CheckEdit _isSimActualVisible;
        private DevExpress.XtraEditors.CheckEdit _isActualVisible;
        private Sytebex.UI.Charts.ConcreteCharts.ScenarioChart _scenarioChart;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelBaseYear1Scen;
        private DevExpress.XtraEditors.CheckEdit _isYear1BaselineVisible;
        private System.Windows.Forms.Panel panelBasePrelimScen;
        private DevExpress.XtraEditors.CheckEdit _isBaselineVisible2;
        private DevExpress.XtraEditors.CheckEdit _isPrelimBaseVisible2;
        private System.Windows.Forms.Panel panelPrelimTargetScen;
        private DevExpress.XtraEditors.CheckEdit _isPrelimBaseVisible;
        private System.Windows.Forms.Panel panelMultiTargetScen;
        private DevExpress.XtraEditors.CheckEdit _isTarget1Visible;
        private DevExpress.XtraEditors.CheckEdit _isTarget2Visible;
        private System.Windows.Forms.Panel panel7;
        private DevExpress.XtraEditors.CheckEdit _isBAdiffVisible;
        private DevExpress.XtraEditors.CheckEdit _isBSdiffVisible;
        private System.Windows.Forms.Panel panelYear1BaseDiffScen;
        private DevExpress.XtraEditors.CheckEdit _isSY1BdiffVisible;
        private DevExpress.XtraEditors.CheckEdit _isAY1BdiffVisible;
        private System.Windows.Forms.Panel panelTargetDiffScen;
        private DevExpress.XtraEditors.CheckEdit _isTAdiffVisible;
        private DevExpress.XtraEditors.CheckEdit _isTSdiffVisible;
        private System.Windows.Forms.Panel panelTarget2DiffScen;
        private DevExpress.XtraEditors.CheckEdit _isT2AdiffVisible;
        private DevExpress.XtraEditors.CheckEdit _isT2SdiffVisible;
        private System.Windows.Forms.Panel panel10;
        private DevExpress.XtraEditors.CheckEdit _isASdiffVisible;
        private System.Windows.Forms.Panel panelBottom;
        private DevExpress.XtraBars.BarManager barManagerScenarioChart;
        private DevExpress.XtraBars.PopupMenu popupMenuScenarioChart;
        private DevExpress.XtraBars.BarSubItem barSubItemCTC;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCTC_BMP;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSTF;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelMain;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
    }
}
