namespace Sytebex.Shell.View
{
    partial class TuningView
    {
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TuningView));
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.XYDiagram xyDiagram2 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.XYDiagram xyDiagram3 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView3 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle3 = new DevExpress.XtraCharts.ChartTitle();
            this.splitContainerControlGridChart = new DevExpress.XtraEditors.SplitContainerControl();
            this._grid2 = new Sytebex.Shell.View.BaseGridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grid2Col_BalPt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridCol_R2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridCol_CVRMSE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridCol_SEE = new DevExpress.XtraGrid.Columns.GridColumn();
            this._grid1 = new Sytebex.Shell.View.BaseGridControl();
            this.tuningGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._isIncludedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._endDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._usageColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._usageDay = new DevExpress.XtraGrid.Columns.GridColumn();
            this._isForTuneColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._idColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chart_SEE = new DevExpress.XtraCharts.ChartControl();
            this.chart_CVRMSE = new DevExpress.XtraCharts.ChartControl();
            this.chart_R2 = new DevExpress.XtraCharts.ChartControl();
            this.tuningChart2 = new Sytebex.UI.Charts.ConcreteCharts.TuningChart();
            this._tuningChart = new Sytebex.UI.Charts.ConcreteCharts.TuningChart();
            this.chkShowSEE = new DevExpress.XtraEditors.CheckEdit();
            this.panelTuneOnlySumTOU = new DevExpress.XtraEditors.PanelControl();
            this._tuneSumMax = new DevExpress.XtraEditors.CheckEdit();
            this._autoTune = new DevExpress.XtraEditors.SimpleButton();
            this.panelControlTuning = new DevExpress.XtraEditors.PanelControl();
            this.panelTuningGridChart = new DevExpress.XtraEditors.PanelControl();
            this.panelControlTuningUp = new DevExpress.XtraEditors.PanelControl();
            this.panelControlTuningParameters = new DevExpress.XtraEditors.PanelControl();
            this.panelControlTuningVariablesStatistics = new DevExpress.XtraEditors.PanelControl();
            this.groupControlTuningVariables = new DevExpress.XtraEditors.GroupControl();
            this._gridEquation = new Sytebex.Shell.View.BaseGridControl();
            this._gridEquationView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.isIncludedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameCoulumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._balancePointColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this._regressionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.tStatsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.iconColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.panelControlSeparator = new DevExpress.XtraEditors.PanelControl();
            this.groupControlStatistics = new DevExpress.XtraEditors.GroupControl();
            this._iconSSE = new DevExpress.XtraEditors.PictureEdit();
            this._sse = new DevExpress.XtraEditors.LabelControl();
            this.labelSEE = new DevExpress.XtraEditors.LabelControl();
            this._iconBias = new DevExpress.XtraEditors.PictureEdit();
            this._bias = new DevExpress.XtraEditors.LabelControl();
            this.labelBias = new DevExpress.XtraEditors.LabelControl();
            this._iconR2 = new DevExpress.XtraEditors.PictureEdit();
            this._ri = new DevExpress.XtraEditors.LabelControl();
            this.labelR2 = new DevExpress.XtraEditors.LabelControl();
            this._iconCvrmse = new DevExpress.XtraEditors.PictureEdit();
            this._cvrmse = new DevExpress.XtraEditors.LabelControl();
            this.labelCVRMSE = new DevExpress.XtraEditors.LabelControl();
            this._formulaText = new DevExpress.XtraEditors.LabelControl();
            this.groupControlTuning = new DevExpress.XtraEditors.GroupControl();
            this._tuneClosed = new DevExpress.XtraEditors.CheckEdit();
            this._tuneManual = new DevExpress.XtraEditors.CheckEdit();
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this._billMatch = new DevExpress.XtraEditors.CheckButton();
            this._setFit = new DevExpress.XtraEditors.SimpleButton();
            this.panelControlGraph = new DevExpress.XtraEditors.PanelControl();
            this.groupControlGraph = new DevExpress.XtraEditors.GroupControl();
            this.lbl_ConfLevel = new DevExpress.XtraEditors.LabelControl();
            this.lue_ConfLevel = new DevExpress.XtraEditors.LookUpEdit();
            this.chkShowMonthMarkers = new DevExpress.XtraEditors.CheckEdit();
            this._movingSa = new DevExpress.XtraEditors.CheckEdit();
            this._axisType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlXAxis = new DevExpress.XtraEditors.LabelControl();
            this.panelTuningParameters = new DevExpress.XtraEditors.PanelControl();
            this.groupControlTuningPeriod = new DevExpress.XtraEditors.GroupControl();
            this.panelBalancePointOptions = new System.Windows.Forms.Panel();
            this.rb_BPA_HDD = new DevExpress.XtraEditors.CheckEdit();
            this.barManagerTuningChart = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.menuItemCopyToClipboard = new DevExpress.XtraBars.BarButtonItem();
            this.menuItemSaveToFile = new DevExpress.XtraBars.BarButtonItem();
            this.menuItemCopyRegEquation = new DevExpress.XtraBars.BarButtonItem();
            this.menuItemCopyStatistic = new DevExpress.XtraBars.BarButtonItem();
            this.menuItemCopyAllRows = new DevExpress.XtraBars.BarButtonItem();
            this.menuitemIncludeRegEquation = new DevExpress.XtraBars.BarCheckItem();
            this.menuStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barCheckItem2 = new DevExpress.XtraBars.BarCheckItem();
            this.menuitemIncludeR2Value = new DevExpress.XtraBars.BarCheckItem();
            this.menuitemIncludeStatistics = new DevExpress.XtraBars.BarCheckItem();
            this.menuitemIncludeTuningDates = new DevExpress.XtraBars.BarCheckItem();
            this.menuitemIncludeWeatherLocation = new DevExpress.XtraBars.BarCheckItem();
            this.menuitemIncludeBalancePonts = new DevExpress.XtraBars.BarCheckItem();
            this.rb_BPA_CDD = new DevExpress.XtraEditors.CheckEdit();
            this.chk_BalPtAnalysis = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlBillsStartAt = new DevExpress.XtraEditors.LabelControl();
            this.labelControlShow = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTUOPeriod = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTUOType = new DevExpress.XtraEditors.LabelControl();
            this.labelControlEndingOn = new DevExpress.XtraEditors.LabelControl();
            this.labelControlStartingOn = new DevExpress.XtraEditors.LabelControl();
            this._showUsageDay = new DevExpress.XtraEditors.CheckEdit();
            this._tunebillsCount = new DevExpress.XtraEditors.SpinEdit();
            this._firstTuneBillNumber = new DevExpress.XtraEditors.SpinEdit();
            this._touType = new DevExpress.XtraEditors.LookUpEdit();
            this._touPeriod = new DevExpress.XtraEditors.LookUpEdit();
            this._endDate = new DevExpress.XtraEditors.TextEdit();
            this._startDate = new DevExpress.XtraEditors.TextEdit();
            this.labelControlLength = new DevExpress.XtraEditors.LabelControl();
            this.popupMenuTuningChart = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlGridChart)).BeginInit();
            this.splitContainerControlGridChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuningGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_SEE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_CVRMSE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_R2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowSEE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTuneOnlySumTOU)).BeginInit();
            this.panelTuneOnlySumTOU.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._tuneSumMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTuning)).BeginInit();
            this.panelControlTuning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTuningGridChart)).BeginInit();
            this.panelTuningGridChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTuningUp)).BeginInit();
            this.panelControlTuningUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTuningParameters)).BeginInit();
            this.panelControlTuningParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTuningVariablesStatistics)).BeginInit();
            this.panelControlTuningVariablesStatistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTuningVariables)).BeginInit();
            this.groupControlTuningVariables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridEquation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridEquationView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlStatistics)).BeginInit();
            this.groupControlStatistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._iconSSE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._iconBias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._iconR2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._iconCvrmse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTuning)).BeginInit();
            this.groupControlTuning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._tuneClosed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._tuneManual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlGraph)).BeginInit();
            this.panelControlGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGraph)).BeginInit();
            this.groupControlGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lue_ConfLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowMonthMarkers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._movingSa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._axisType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTuningParameters)).BeginInit();
            this.panelTuningParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTuningPeriod)).BeginInit();
            this.groupControlTuningPeriod.SuspendLayout();
            this.panelBalancePointOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rb_BPA_HDD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerTuningChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb_BPA_CDD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_BalPtAnalysis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._showUsageDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._tunebillsCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._firstTuneBillNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._touType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._touPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._endDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._startDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTuningChart)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControlGridChart
            // 
            resources.ApplyResources(this.splitContainerControlGridChart, "splitContainerControlGridChart");
            this.splitContainerControlGridChart.Name = "splitContainerControlGridChart";
            // 
            // splitContainerControlGridChart.Panel1
            // 
            this.splitContainerControlGridChart.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.splitContainerControlGridChart.Panel1.Controls.Add(this._grid2);
            this.splitContainerControlGridChart.Panel1.Controls.Add(this._grid1);
            this.splitContainerControlGridChart.Panel1.MinSize = 280;
            resources.ApplyResources(this.splitContainerControlGridChart.Panel1, "splitContainerControlGridChart.Panel1");
            // 
            // splitContainerControlGridChart.Panel2
            // 
            this.splitContainerControlGridChart.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.splitContainerControlGridChart.Panel2.Controls.Add(this.chart_SEE);
            this.splitContainerControlGridChart.Panel2.Controls.Add(this.chart_CVRMSE);
            this.splitContainerControlGridChart.Panel2.Controls.Add(this.chart_R2);
            this.splitContainerControlGridChart.Panel2.Controls.Add(this.tuningChart2);
            this.splitContainerControlGridChart.Panel2.Controls.Add(this._tuningChart);
            resources.ApplyResources(this.splitContainerControlGridChart.Panel2, "splitContainerControlGridChart.Panel2");
            this.splitContainerControlGridChart.Panel2.Resize += new System.EventHandler(this.splitContainerControlGridChart_Panel2_Resize);
            this.splitContainerControlGridChart.SplitterPosition = 280;
            // 
            // _grid2
            // 
            this._grid2.IsViewUpdating = false;
            resources.ApplyResources(this._grid2, "_grid2");
            this._grid2.MainView = this.gridView2;
            this._grid2.Name = "_grid2";
            this._grid2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            this._grid2.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this._grid1_ProcessGridKey);
            this._grid2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._grid1_PreviewKeyDown);
            // 
            // gridView2
            // 
            this.gridView2.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView2.Appearance.EvenRow.BackColor")));
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grid2Col_BalPt,
            this.gridCol_R2,
            this.gridCol_CVRMSE,
            this.gridCol_SEE});
            this.gridView2.GridControl = this._grid2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsCustomization.AllowColumnMoving = false;
            this.gridView2.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView2.OptionsNavigation.UseTabKey = false;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsSelection.MultiSelect = true;
            this.gridView2.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView2.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ShowIndicator = false;
            this.gridView2.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView2_RowClick);
            this.gridView2.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView2_RowCellStyle);
            this.gridView2.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView_BaseRowStyle);
            this.gridView2.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView2_PopupMenuShowing);
            this.gridView2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView2_MouseDown);
            // 
            // grid2Col_BalPt
            // 
            this.grid2Col_BalPt.AppearanceHeader.Options.UseTextOptions = true;
            this.grid2Col_BalPt.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grid2Col_BalPt.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.grid2Col_BalPt, "grid2Col_BalPt");
            this.grid2Col_BalPt.FieldName = "Temperature";
            this.grid2Col_BalPt.MinWidth = 50;
            this.grid2Col_BalPt.Name = "grid2Col_BalPt";
            this.grid2Col_BalPt.OptionsColumn.AllowShowHide = false;
            // 
            // gridCol_R2
            // 
            this.gridCol_R2.AppearanceCell.Options.UseTextOptions = true;
            this.gridCol_R2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridCol_R2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridCol_R2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridCol_R2, "gridCol_R2");
            this.gridCol_R2.DisplayFormat.FormatString = "n3";
            this.gridCol_R2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridCol_R2.FieldName = "R2";
            this.gridCol_R2.MinWidth = 50;
            this.gridCol_R2.Name = "gridCol_R2";
            this.gridCol_R2.OptionsColumn.AllowEdit = false;
            this.gridCol_R2.OptionsColumn.AllowMove = false;
            this.gridCol_R2.OptionsColumn.AllowShowHide = false;
            this.gridCol_R2.OptionsColumn.ReadOnly = true;
            // 
            // gridCol_CVRMSE
            // 
            this.gridCol_CVRMSE.AppearanceCell.Options.UseTextOptions = true;
            this.gridCol_CVRMSE.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridCol_CVRMSE.AppearanceHeader.Options.UseTextOptions = true;
            this.gridCol_CVRMSE.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridCol_CVRMSE, "gridCol_CVRMSE");
            this.gridCol_CVRMSE.DisplayFormat.FormatString = "n2";
            this.gridCol_CVRMSE.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridCol_CVRMSE.FieldName = "CVRMSE";
            this.gridCol_CVRMSE.MinWidth = 50;
            this.gridCol_CVRMSE.Name = "gridCol_CVRMSE";
            this.gridCol_CVRMSE.OptionsColumn.AllowEdit = false;
            this.gridCol_CVRMSE.OptionsColumn.AllowMove = false;
            this.gridCol_CVRMSE.OptionsColumn.AllowShowHide = false;
            this.gridCol_CVRMSE.OptionsColumn.ReadOnly = true;
            // 
            // gridCol_SEE
            // 
            this.gridCol_SEE.AppearanceCell.Options.UseTextOptions = true;
            this.gridCol_SEE.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridCol_SEE.AppearanceHeader.Options.UseTextOptions = true;
            this.gridCol_SEE.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridCol_SEE, "gridCol_SEE");
            this.gridCol_SEE.DisplayFormat.FormatString = "n0";
            this.gridCol_SEE.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridCol_SEE.FieldName = "SEE";
            this.gridCol_SEE.MinWidth = 50;
            this.gridCol_SEE.Name = "gridCol_SEE";
            this.gridCol_SEE.OptionsColumn.AllowEdit = false;
            this.gridCol_SEE.OptionsColumn.AllowMove = false;
            this.gridCol_SEE.OptionsColumn.AllowShowHide = false;
            this.gridCol_SEE.OptionsColumn.ReadOnly = true;
            // 
            // _grid1
            // 
            this._grid1.IsViewUpdating = false;
            resources.ApplyResources(this._grid1, "_grid1");
            this._grid1.MainView = this.tuningGridView;
            this._grid1.Name = "_grid1";
            this._grid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tuningGridView});
            this._grid1.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this._grid1_ProcessGridKey);
            this._grid1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._grid1_PreviewKeyDown);
            // 
            // tuningGridView
            // 
            this.tuningGridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("tuningGridView.Appearance.EvenRow.BackColor")));
            this.tuningGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._isIncludedColumn,
            this._endDateColumn,
            this._usageColumn,
            this._usageDay,
            this._isForTuneColumn,
            this._idColumn});
            this.tuningGridView.GridControl = this._grid1;
            this.tuningGridView.Name = "tuningGridView";
            this.tuningGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.tuningGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.tuningGridView.OptionsCustomization.AllowColumnMoving = false;
            this.tuningGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.tuningGridView.OptionsNavigation.UseTabKey = false;
            this.tuningGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tuningGridView.OptionsSelection.MultiSelect = true;
            this.tuningGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.tuningGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.tuningGridView.OptionsView.ShowGroupPanel = false;
            this.tuningGridView.OptionsView.ShowIndicator = false;
            this.tuningGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this._gridView_RowCellClick);
            this.tuningGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this._gridView_PopupMenuShowing);
            this.tuningGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            // 
            // _isIncludedColumn
            // 
            resources.ApplyResources(this._isIncludedColumn, "_isIncludedColumn");
            this._isIncludedColumn.FieldName = "IsIncluded";
            this._isIncludedColumn.MaxWidth = 20;
            this._isIncludedColumn.Name = "_isIncludedColumn";
            this._isIncludedColumn.OptionsColumn.AllowShowHide = false;
            // 
            // _endDateColumn
            // 
            this._endDateColumn.AppearanceCell.Options.UseTextOptions = true;
            this._endDateColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._endDateColumn.AppearanceHeader.Options.UseTextOptions = true;
            this._endDateColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this._endDateColumn, "_endDateColumn");
            this._endDateColumn.FieldName = "EndDate";
            this._endDateColumn.MinWidth = 80;
            this._endDateColumn.Name = "_endDateColumn";
            this._endDateColumn.OptionsColumn.AllowEdit = false;
            this._endDateColumn.OptionsColumn.AllowMove = false;
            this._endDateColumn.OptionsColumn.AllowShowHide = false;
            this._endDateColumn.OptionsColumn.ReadOnly = true;
            // 
            // _usageColumn
            // 
            this._usageColumn.AppearanceCell.Options.UseTextOptions = true;
            this._usageColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._usageColumn.AppearanceHeader.Options.UseTextOptions = true;
            this._usageColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this._usageColumn, "_usageColumn");
            this._usageColumn.FieldName = "Usage";
            this._usageColumn.MinWidth = 80;
            this._usageColumn.Name = "_usageColumn";
            this._usageColumn.OptionsColumn.AllowEdit = false;
            this._usageColumn.OptionsColumn.AllowMove = false;
            this._usageColumn.OptionsColumn.AllowShowHide = false;
            this._usageColumn.OptionsColumn.ReadOnly = true;
            // 
            // _usageDay
            // 
            this._usageDay.AppearanceCell.Options.UseTextOptions = true;
            this._usageDay.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._usageDay.AppearanceHeader.Options.UseTextOptions = true;
            this._usageDay.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this._usageDay, "_usageDay");
            this._usageDay.FieldName = "UsageDay";
            this._usageDay.MinWidth = 80;
            this._usageDay.Name = "_usageDay";
            this._usageDay.OptionsColumn.AllowEdit = false;
            this._usageDay.OptionsColumn.AllowMove = false;
            this._usageDay.OptionsColumn.AllowShowHide = false;
            this._usageDay.OptionsColumn.ReadOnly = true;
            // 
            // _isForTuneColumn
            // 
            resources.ApplyResources(this._isForTuneColumn, "_isForTuneColumn");
            this._isForTuneColumn.FieldName = "IsForTune";
            this._isForTuneColumn.MinWidth = 50;
            this._isForTuneColumn.Name = "_isForTuneColumn";
            this._isForTuneColumn.OptionsColumn.AllowShowHide = false;
            // 
            // _idColumn
            // 
            resources.ApplyResources(this._idColumn, "_idColumn");
            this._idColumn.FieldName = "Id";
            this._idColumn.MinWidth = 50;
            this._idColumn.Name = "_idColumn";
            this._idColumn.OptionsColumn.AllowShowHide = false;
            // 
            // chart_SEE
            // 
            this.chart_SEE.BorderOptions.Color = System.Drawing.SystemColors.ActiveCaption;
            xyDiagram1.AxisX.Label.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
            xyDiagram1.AxisX.Title.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font1")));
            xyDiagram1.AxisX.Title.Text = resources.GetString("resource.Text");
            xyDiagram1.AxisX.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.Label.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font2")));
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.Margins.Bottom = 0;
            xyDiagram1.Margins.Left = 0;
            xyDiagram1.Margins.Right = 0;
            xyDiagram1.Margins.Top = 0;
            this.chart_SEE.Diagram = xyDiagram1;
            this.chart_SEE.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.chart_SEE, "chart_SEE");
            this.chart_SEE.Name = "chart_SEE";
            this.chart_SEE.Padding.Bottom = 0;
            this.chart_SEE.Padding.Left = 0;
            this.chart_SEE.Padding.Right = 1;
            this.chart_SEE.Padding.Top = 0;
            resources.ApplyResources(series1, "series1");
            lineSeriesView1.LineMarkerOptions.Kind = DevExpress.XtraCharts.MarkerKind.Square;
            series1.View = lineSeriesView1;
            this.chart_SEE.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            this.chart_SEE.TabStop = false;
            resources.ApplyResources(chartTitle1, "chartTitle1");
            chartTitle1.Indent = 0;
            chartTitle1.Visibility = DevExpress.Utils.DefaultBoolean.True;
            this.chart_SEE.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // chart_CVRMSE
            // 
            this.chart_CVRMSE.BorderOptions.Color = System.Drawing.SystemColors.ActiveCaption;
            xyDiagram2.AxisX.Label.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font3")));
            xyDiagram2.AxisX.Title.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font4")));
            xyDiagram2.AxisX.Title.Text = resources.GetString("resource.Text1");
            xyDiagram2.AxisX.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram2.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram2.AxisY.Label.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font5")));
            xyDiagram2.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram2.Margins.Bottom = 0;
            xyDiagram2.Margins.Left = 0;
            xyDiagram2.Margins.Right = 0;
            xyDiagram2.Margins.Top = 0;
            this.chart_CVRMSE.Diagram = xyDiagram2;
            this.chart_CVRMSE.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.chart_CVRMSE, "chart_CVRMSE");
            this.chart_CVRMSE.Name = "chart_CVRMSE";
            this.chart_CVRMSE.Padding.Bottom = 0;
            this.chart_CVRMSE.Padding.Left = 0;
            this.chart_CVRMSE.Padding.Right = 1;
            this.chart_CVRMSE.Padding.Top = 0;
            resources.ApplyResources(series2, "series2");
            lineSeriesView2.LineMarkerOptions.Kind = DevExpress.XtraCharts.MarkerKind.Square;
            series2.View = lineSeriesView2;
            this.chart_CVRMSE.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series2};
            this.chart_CVRMSE.TabStop = false;
            resources.ApplyResources(chartTitle2, "chartTitle2");
            chartTitle2.Indent = 0;
            chartTitle2.Visibility = DevExpress.Utils.DefaultBoolean.True;
            this.chart_CVRMSE.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle2});
            // 
            // chart_R2
            // 
            this.chart_R2.BorderOptions.Color = System.Drawing.SystemColors.ActiveCaption;
            xyDiagram3.AxisX.Label.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font6")));
            xyDiagram3.AxisX.Title.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font7")));
            xyDiagram3.AxisX.Title.Text = resources.GetString("resource.Text2");
            xyDiagram3.AxisX.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram3.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram3.AxisY.Label.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font8")));
            xyDiagram3.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram3.Margins.Bottom = 0;
            xyDiagram3.Margins.Left = 0;
            xyDiagram3.Margins.Right = 0;
            xyDiagram3.Margins.Top = 0;
            this.chart_R2.Diagram = xyDiagram3;
            this.chart_R2.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.chart_R2, "chart_R2");
            this.chart_R2.Name = "chart_R2";
            this.chart_R2.Padding.Bottom = 0;
            this.chart_R2.Padding.Left = 0;
            this.chart_R2.Padding.Right = 1;
            this.chart_R2.Padding.Top = 0;
            resources.ApplyResources(series3, "series3");
            lineSeriesView3.LineMarkerOptions.Kind = DevExpress.XtraCharts.MarkerKind.Square;
            series3.View = lineSeriesView3;
            this.chart_R2.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series3};
            this.chart_R2.TabStop = false;
            resources.ApplyResources(chartTitle3, "chartTitle3");
            chartTitle3.Indent = 0;
            chartTitle3.Visibility = DevExpress.Utils.DefaultBoolean.True;
            this.chart_R2.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle3});
            // 
            // tuningChart2
            // 
            resources.ApplyResources(this.tuningChart2, "tuningChart2");
            this.tuningChart2.Name = "tuningChart2";
            this.tuningChart2.TabStop = false;
            // 
            // _tuningChart
            // 
            resources.ApplyResources(this._tuningChart, "_tuningChart");
            this._tuningChart.Name = "_tuningChart";
            this._tuningChart.TabStop = false;
            // 
            // chkShowSEE
            // 
            resources.ApplyResources(this.chkShowSEE, "chkShowSEE");
            this.chkShowSEE.Name = "chkShowSEE";
            this.chkShowSEE.Properties.Caption = resources.GetString("chkShowSEE.Properties.Caption");
            // 
            // panelTuneOnlySumTOU
            // 
            this.panelTuneOnlySumTOU.Controls.Add(this._tuneSumMax);
            resources.ApplyResources(this.panelTuneOnlySumTOU, "panelTuneOnlySumTOU");
            this.panelTuneOnlySumTOU.Name = "panelTuneOnlySumTOU";
            // 
            // _tuneSumMax
            // 
            resources.ApplyResources(this._tuneSumMax, "_tuneSumMax");
            this._tuneSumMax.Name = "_tuneSumMax";
            this._tuneSumMax.Properties.Caption = resources.GetString("_tuneSumMax.Properties.Caption");
            // 
            // _autoTune
            // 
            this._autoTune.Appearance.Options.UseTextOptions = true;
            this._autoTune.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this._autoTune, "_autoTune");
            this._autoTune.Image = global::Sytebex.Shell.Properties.Resources.Button_AutoTune_16x16;
            this._autoTune.Name = "_autoTune";
            this._autoTune.Click += new System.EventHandler(this._autoTune_Click);
            // 
            // panelControlTuning
            // 
            this.panelControlTuning.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTuning.Controls.Add(this.panelTuningGridChart);
            this.panelControlTuning.Controls.Add(this.panelControlTuningUp);
            resources.ApplyResources(this.panelControlTuning, "panelControlTuning");
            this.panelControlTuning.Name = "panelControlTuning";
            // 
            // panelTuningGridChart
            // 
            this.panelTuningGridChart.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTuningGridChart.Controls.Add(this.splitContainerControlGridChart);
            resources.ApplyResources(this.panelTuningGridChart, "panelTuningGridChart");
            this.panelTuningGridChart.Name = "panelTuningGridChart";
            // 
            // panelControlTuningUp
            // 
            this.panelControlTuningUp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTuningUp.Controls.Add(this.panelControlTuningParameters);
            this.panelControlTuningUp.Controls.Add(this.panelTuningParameters);
            resources.ApplyResources(this.panelControlTuningUp, "panelControlTuningUp");
            this.panelControlTuningUp.Name = "panelControlTuningUp";
            // 
            // panelControlTuningParameters
            // 
            this.panelControlTuningParameters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTuningParameters.Controls.Add(this.panelControlTuningVariablesStatistics);
            this.panelControlTuningParameters.Controls.Add(this.groupControlTuning);
            this.panelControlTuningParameters.Controls.Add(this.panelControlButtons);
            this.panelControlTuningParameters.Controls.Add(this.panelControlGraph);
            resources.ApplyResources(this.panelControlTuningParameters, "panelControlTuningParameters");
            this.panelControlTuningParameters.Name = "panelControlTuningParameters";
            // 
            // panelControlTuningVariablesStatistics
            // 
            this.panelControlTuningVariablesStatistics.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTuningVariablesStatistics.Controls.Add(this.groupControlTuningVariables);
            this.panelControlTuningVariablesStatistics.Controls.Add(this.panelControlSeparator);
            this.panelControlTuningVariablesStatistics.Controls.Add(this.groupControlStatistics);
            this.panelControlTuningVariablesStatistics.Controls.Add(this._formulaText);
            resources.ApplyResources(this.panelControlTuningVariablesStatistics, "panelControlTuningVariablesStatistics");
            this.panelControlTuningVariablesStatistics.Name = "panelControlTuningVariablesStatistics";
            // 
            // groupControlTuningVariables
            // 
            this.groupControlTuningVariables.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupControlTuningVariables.Appearance.BackColor")));
            this.groupControlTuningVariables.Appearance.Options.UseBackColor = true;
            this.groupControlTuningVariables.Controls.Add(this._gridEquation);
            resources.ApplyResources(this.groupControlTuningVariables, "groupControlTuningVariables");
            this.groupControlTuningVariables.Name = "groupControlTuningVariables";
            // 
            // _gridEquation
            // 
            resources.ApplyResources(this._gridEquation, "_gridEquation");
            this._gridEquation.IsViewUpdating = false;
            this._gridEquation.MainView = this._gridEquationView;
            this._gridEquation.Name = "_gridEquation";
            this._gridEquation.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemPictureEdit1,
            this.repositoryItemTextEdit1});
            this._gridEquation.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gridEquationView});
            this._gridEquation.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this._grid1_ProcessGridKey);
            this._gridEquation.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._grid1_PreviewKeyDown);
            // 
            // _gridEquationView
            // 
            this._gridEquationView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("_gridEquationView.Appearance.EvenRow.BackColor")));
            this._gridEquationView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._gridEquationView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.isIncludedColumn,
            this.nameCoulumn,
            this._balancePointColumn,
            this._regressionColumn,
            this.tStatsColumn,
            this.iconColumn});
            this._gridEquationView.GridControl = this._gridEquation;
            this._gridEquationView.Name = "_gridEquationView";
            this._gridEquationView.OptionsCustomization.AllowColumnMoving = false;
            this._gridEquationView.OptionsCustomization.AllowQuickHideColumns = false;
            this._gridEquationView.OptionsMenu.EnableColumnMenu = false;
            this._gridEquationView.OptionsNavigation.UseTabKey = false;
            this._gridEquationView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gridEquationView.OptionsView.EnableAppearanceEvenRow = true;
            this._gridEquationView.OptionsView.ShowGroupPanel = false;
            this._gridEquationView.OptionsView.ShowIndicator = false;
            this._gridEquationView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this._gridEquationView_CustomColumnDisplayText_1);
            // 
            // isIncludedColumn
            // 
            resources.ApplyResources(this.isIncludedColumn, "isIncludedColumn");
            this.isIncludedColumn.FieldName = "IsIncluded";
            this.isIncludedColumn.MaxWidth = 20;
            this.isIncludedColumn.Name = "isIncludedColumn";
            this.isIncludedColumn.OptionsColumn.AllowShowHide = false;
            this.isIncludedColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.isIncludedColumn.OptionsFilter.AllowAutoFilter = false;
            this.isIncludedColumn.OptionsFilter.AllowFilter = false;
            this.isIncludedColumn.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.isIncludedColumn.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            // 
            // nameCoulumn
            // 
            this.nameCoulumn.AppearanceCell.Options.UseTextOptions = true;
            this.nameCoulumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.nameCoulumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameCoulumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.nameCoulumn, "nameCoulumn");
            this.nameCoulumn.FieldName = "Name";
            this.nameCoulumn.Name = "nameCoulumn";
            this.nameCoulumn.OptionsColumn.AllowShowHide = false;
            this.nameCoulumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.nameCoulumn.OptionsColumn.ReadOnly = true;
            this.nameCoulumn.OptionsFilter.AllowAutoFilter = false;
            this.nameCoulumn.OptionsFilter.AllowFilter = false;
            this.nameCoulumn.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.nameCoulumn.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            // 
            // _balancePointColumn
            // 
            this._balancePointColumn.AppearanceCell.Options.UseTextOptions = true;
            this._balancePointColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._balancePointColumn.AppearanceHeader.Options.UseTextOptions = true;
            this._balancePointColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this._balancePointColumn, "_balancePointColumn");
            this._balancePointColumn.ColumnEdit = this.repositoryItemSpinEdit1;
            this._balancePointColumn.DisplayFormat.FormatString = "N2";
            this._balancePointColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._balancePointColumn.FieldName = "BalancePoint";
            this._balancePointColumn.Name = "_balancePointColumn";
            this._balancePointColumn.OptionsColumn.AllowShowHide = false;
            this._balancePointColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._balancePointColumn.OptionsFilter.AllowAutoFilter = false;
            this._balancePointColumn.OptionsFilter.AllowFilter = false;
            this._balancePointColumn.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this._balancePointColumn.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this._balancePointColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemSpinEdit1.Appearance.BackColor")));
            this.repositoryItemSpinEdit1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemSpinEdit1.Appearance.ForeColor")));
            this.repositoryItemSpinEdit1.Appearance.Options.UseBackColor = true;
            this.repositoryItemSpinEdit1.Appearance.Options.UseForeColor = true;
            this.repositoryItemSpinEdit1.AppearanceFocused.BackColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemSpinEdit1.AppearanceFocused.BackColor")));
            this.repositoryItemSpinEdit1.AppearanceFocused.ForeColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemSpinEdit1.AppearanceFocused.ForeColor")));
            this.repositoryItemSpinEdit1.AppearanceFocused.Options.UseBackColor = true;
            this.repositoryItemSpinEdit1.AppearanceFocused.Options.UseForeColor = true;
            resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit1.Buttons"))))});
            this.repositoryItemSpinEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit1.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // _regressionColumn
            // 
            this._regressionColumn.AppearanceCell.Options.UseTextOptions = true;
            this._regressionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._regressionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this._regressionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this._regressionColumn, "_regressionColumn");
            this._regressionColumn.ColumnEdit = this.repositoryItemTextEdit1;
            this._regressionColumn.DisplayFormat.FormatString = "N2";
            this._regressionColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._regressionColumn.FieldName = "RegressionCoefficient";
            this._regressionColumn.Name = "_regressionColumn";
            this._regressionColumn.OptionsColumn.AllowShowHide = false;
            this._regressionColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._regressionColumn.OptionsFilter.AllowAutoFilter = false;
            this._regressionColumn.OptionsFilter.AllowFilter = false;
            this._regressionColumn.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this._regressionColumn.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemTextEdit1.Appearance.BackColor")));
            this.repositoryItemTextEdit1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemTextEdit1.Appearance.ForeColor")));
            this.repositoryItemTextEdit1.Appearance.Options.UseBackColor = true;
            this.repositoryItemTextEdit1.Appearance.Options.UseForeColor = true;
            this.repositoryItemTextEdit1.AppearanceFocused.BackColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemTextEdit1.AppearanceFocused.BackColor")));
            this.repositoryItemTextEdit1.AppearanceFocused.ForeColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemTextEdit1.AppearanceFocused.ForeColor")));
            this.repositoryItemTextEdit1.AppearanceFocused.Options.UseBackColor = true;
            this.repositoryItemTextEdit1.AppearanceFocused.Options.UseForeColor = true;
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemTextEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemTextEdit1.EditValueChangedDelay = 10000;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // tStatsColumn
            // 
            this.tStatsColumn.AppearanceCell.Options.UseTextOptions = true;
            this.tStatsColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tStatsColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.tStatsColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.tStatsColumn, "tStatsColumn");
            this.tStatsColumn.DisplayFormat.FormatString = "0.##";
            this.tStatsColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tStatsColumn.FieldName = "TStats";
            this.tStatsColumn.Name = "tStatsColumn";
            this.tStatsColumn.OptionsColumn.AllowEdit = false;
            this.tStatsColumn.OptionsColumn.AllowMove = false;
            this.tStatsColumn.OptionsColumn.AllowShowHide = false;
            this.tStatsColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.tStatsColumn.OptionsColumn.ReadOnly = true;
            this.tStatsColumn.OptionsFilter.AllowAutoFilter = false;
            this.tStatsColumn.OptionsFilter.AllowFilter = false;
            this.tStatsColumn.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.tStatsColumn.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            // 
            // iconColumn
            // 
            this.iconColumn.ColumnEdit = this.repositoryItemPictureEdit1;
            this.iconColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.iconColumn.FieldName = "Icon";
            resources.ApplyResources(this.iconColumn, "iconColumn");
            this.iconColumn.MaxWidth = 130;
            this.iconColumn.MinWidth = 30;
            this.iconColumn.Name = "iconColumn";
            this.iconColumn.OptionsColumn.AllowEdit = false;
            this.iconColumn.OptionsColumn.AllowFocus = false;
            this.iconColumn.OptionsColumn.AllowMove = false;
            this.iconColumn.OptionsColumn.AllowShowHide = false;
            this.iconColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.iconColumn.OptionsColumn.ReadOnly = true;
            this.iconColumn.OptionsColumn.ShowCaption = false;
            this.iconColumn.OptionsFilter.AllowAutoFilter = false;
            this.iconColumn.OptionsFilter.AllowFilter = false;
            this.iconColumn.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.iconColumn.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.iconColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.AllowDisposeImage = true;
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            resources.ApplyResources(this.repositoryItemPictureEdit1, "repositoryItemPictureEdit1");
            // 
            // panelControlSeparator
            // 
            this.panelControlSeparator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.panelControlSeparator, "panelControlSeparator");
            this.panelControlSeparator.Name = "panelControlSeparator";
            // 
            // groupControlStatistics
            // 
            this.groupControlStatistics.Controls.Add(this._iconSSE);
            this.groupControlStatistics.Controls.Add(this._sse);
            this.groupControlStatistics.Controls.Add(this.labelSEE);
            this.groupControlStatistics.Controls.Add(this._iconBias);
            this.groupControlStatistics.Controls.Add(this._bias);
            this.groupControlStatistics.Controls.Add(this.labelBias);
            this.groupControlStatistics.Controls.Add(this._iconR2);
            this.groupControlStatistics.Controls.Add(this._ri);
            this.groupControlStatistics.Controls.Add(this.labelR2);
            this.groupControlStatistics.Controls.Add(this._iconCvrmse);
            this.groupControlStatistics.Controls.Add(this._cvrmse);
            this.groupControlStatistics.Controls.Add(this.labelCVRMSE);
            resources.ApplyResources(this.groupControlStatistics, "groupControlStatistics");
            this.groupControlStatistics.Name = "groupControlStatistics";
            this.groupControlStatistics.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlStatistics_MouseUp);
            // 
            // _iconSSE
            // 
            this._iconSSE.Cursor = System.Windows.Forms.Cursors.Default;
            this._iconSSE.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this._iconSSE, "_iconSSE");
            this._iconSSE.Name = "_iconSSE";
            this._iconSSE.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_iconSSE.Properties.Appearance.BackColor")));
            this._iconSSE.Properties.Appearance.Options.UseBackColor = true;
            this._iconSSE.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._iconSSE.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this._iconSSE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlStatistics_MouseUp);
            // 
            // _sse
            // 
            this._sse.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this._sse, "_sse");
            this._sse.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this._sse.Name = "_sse";
            this._sse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlStatistics_MouseUp);
            // 
            // labelSEE
            // 
            this.labelSEE.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.labelSEE, "labelSEE");
            this.labelSEE.Name = "labelSEE";
            this.labelSEE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlStatistics_MouseUp);
            // 
            // _iconBias
            // 
            this._iconBias.Cursor = System.Windows.Forms.Cursors.Default;
            this._iconBias.EditValue = global::Sytebex.Shell.Properties.Resources.Cancel;
            resources.ApplyResources(this._iconBias, "_iconBias");
            this._iconBias.Name = "_iconBias";
            this._iconBias.Properties.AllowFocused = false;
            this._iconBias.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_iconBias.Properties.Appearance.BackColor")));
            this._iconBias.Properties.Appearance.Options.UseBackColor = true;
            this._iconBias.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._iconBias.Properties.ReadOnly = true;
            this._iconBias.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlStatistics_MouseUp);
            // 
            // _bias
            // 
            this._bias.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this._bias, "_bias");
            this._bias.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this._bias.Name = "_bias";
            this._bias.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlStatistics_MouseUp);
            // 
            // labelBias
            // 
            this.labelBias.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.labelBias, "labelBias");
            this.labelBias.Name = "labelBias";
            this.labelBias.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlStatistics_MouseUp);
            // 
            // _iconR2
            // 
            this._iconR2.Cursor = System.Windows.Forms.Cursors.Default;
            this._iconR2.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this._iconR2, "_iconR2");
            this._iconR2.Name = "_iconR2";
            this._iconR2.Properties.AllowFocused = false;
            this._iconR2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_iconR2.Properties.Appearance.BackColor")));
            this._iconR2.Properties.Appearance.Options.UseBackColor = true;
            this._iconR2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._iconR2.Properties.ReadOnly = true;
            this._iconR2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlStatistics_MouseUp);
            // 
            // _ri
            // 
            this._ri.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this._ri, "_ri");
            this._ri.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this._ri.Name = "_ri";
            this._ri.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlStatistics_MouseUp);
            // 
            // labelR2
            // 
            this.labelR2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.labelR2, "labelR2");
            this.labelR2.Name = "labelR2";
            this.labelR2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlStatistics_MouseUp);
            // 
            // _iconCvrmse
            // 
            this._iconCvrmse.Cursor = System.Windows.Forms.Cursors.Default;
            this._iconCvrmse.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this._iconCvrmse, "_iconCvrmse");
            this._iconCvrmse.Name = "_iconCvrmse";
            this._iconCvrmse.Properties.AllowFocused = false;
            this._iconCvrmse.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_iconCvrmse.Properties.Appearance.BackColor")));
            this._iconCvrmse.Properties.Appearance.Options.UseBackColor = true;
            this._iconCvrmse.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._iconCvrmse.Properties.ReadOnly = true;
            this._iconCvrmse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlStatistics_MouseUp);
            // 
            // _cvrmse
            // 
            this._cvrmse.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this._cvrmse, "_cvrmse");
            this._cvrmse.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this._cvrmse.Name = "_cvrmse";
            this._cvrmse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlStatistics_MouseUp);
            // 
            // labelCVRMSE
            // 
            this.labelCVRMSE.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.labelCVRMSE, "labelCVRMSE");
            this.labelCVRMSE.Name = "labelCVRMSE";
            this.labelCVRMSE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlStatistics_MouseUp);
            // 
            // _formulaText
            // 
            this._formulaText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            resources.ApplyResources(this._formulaText, "_formulaText");
            this._formulaText.Name = "_formulaText";
            this._formulaText.MouseUp += new System.Windows.Forms.MouseEventHandler(this._formulaText_MouseUp);
            // 
            // groupControlTuning
            // 
            this.groupControlTuning.Controls.Add(this._tuneClosed);
            this.groupControlTuning.Controls.Add(this._tuneManual);
            resources.ApplyResources(this.groupControlTuning, "groupControlTuning");
            this.groupControlTuning.Name = "groupControlTuning";
            // 
            // _tuneClosed
            // 
            resources.ApplyResources(this._tuneClosed, "_tuneClosed");
            this._tuneClosed.Name = "_tuneClosed";
            this._tuneClosed.Properties.Caption = resources.GetString("_tuneClosed.Properties.Caption");
            // 
            // _tuneManual
            // 
            resources.ApplyResources(this._tuneManual, "_tuneManual");
            this._tuneManual.Name = "_tuneManual";
            this._tuneManual.Properties.Caption = resources.GetString("_tuneManual.Properties.Caption");
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlButtons.Controls.Add(this._autoTune);
            this.panelControlButtons.Controls.Add(this._billMatch);
            this.panelControlButtons.Controls.Add(this._setFit);
            resources.ApplyResources(this.panelControlButtons, "panelControlButtons");
            this.panelControlButtons.Name = "panelControlButtons";
            // 
            // _billMatch
            // 
            this._billMatch.AllowFocus = false;
            this._billMatch.Appearance.Options.UseTextOptions = true;
            this._billMatch.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this._billMatch.Image = global::Sytebex.Shell.Properties.Resources.Button_BillMatch_16x16;
            resources.ApplyResources(this._billMatch, "_billMatch");
            this._billMatch.Name = "_billMatch";
            this._billMatch.Click += new System.EventHandler(this._billMatch_Click);
            // 
            // _setFit
            // 
            this._setFit.Appearance.Options.UseTextOptions = true;
            this._setFit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this._setFit.Image = global::Sytebex.Shell.Properties.Resources.Button_SetFit0_16x16;
            resources.ApplyResources(this._setFit, "_setFit");
            this._setFit.Name = "_setFit";
            this._setFit.Click += new System.EventHandler(this._setFit_Click);
            // 
            // panelControlGraph
            // 
            this.panelControlGraph.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlGraph.Controls.Add(this.groupControlGraph);
            resources.ApplyResources(this.panelControlGraph, "panelControlGraph");
            this.panelControlGraph.Name = "panelControlGraph";
            // 
            // groupControlGraph
            // 
            this.groupControlGraph.Controls.Add(this.lbl_ConfLevel);
            this.groupControlGraph.Controls.Add(this.lue_ConfLevel);
            this.groupControlGraph.Controls.Add(this.chkShowMonthMarkers);
            this.groupControlGraph.Controls.Add(this._movingSa);
            this.groupControlGraph.Controls.Add(this._axisType);
            this.groupControlGraph.Controls.Add(this.labelControlXAxis);
            this.groupControlGraph.Controls.Add(this.chkShowSEE);
            resources.ApplyResources(this.groupControlGraph, "groupControlGraph");
            this.groupControlGraph.Name = "groupControlGraph";
            // 
            // lbl_ConfLevel
            // 
            resources.ApplyResources(this.lbl_ConfLevel, "lbl_ConfLevel");
            this.lbl_ConfLevel.Name = "lbl_ConfLevel";
            // 
            // lue_ConfLevel
            // 
            resources.ApplyResources(this.lue_ConfLevel, "lue_ConfLevel");
            this.lue_ConfLevel.Name = "lue_ConfLevel";
            this.lue_ConfLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lue_ConfLevel.Properties.Buttons"))))});
            // 
            // chkShowMonthMarkers
            // 
            resources.ApplyResources(this.chkShowMonthMarkers, "chkShowMonthMarkers");
            this.chkShowMonthMarkers.Name = "chkShowMonthMarkers";
            this.chkShowMonthMarkers.Properties.Caption = resources.GetString("chkShowMonthMarkers.Properties.Caption");
            this.chkShowMonthMarkers.CheckedChanged += new System.EventHandler(this.chkShowMonthMarkers_CheckedChanged);
            // 
            // _movingSa
            // 
            resources.ApplyResources(this._movingSa, "_movingSa");
            this._movingSa.Name = "_movingSa";
            this._movingSa.Properties.Caption = resources.GetString("_movingSa.Properties.Caption");
            this._movingSa.CheckedChanged += new System.EventHandler(this._movingSa_CheckedChanged);
            // 
            // _axisType
            // 
            resources.ApplyResources(this._axisType, "_axisType");
            this._axisType.Name = "_axisType";
            this._axisType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_axisType.Properties.Buttons"))))});
            this._axisType.ListChanged += new System.ComponentModel.ListChangedEventHandler(this._axisType_ListChanged);
            // 
            // labelControlXAxis
            // 
            resources.ApplyResources(this.labelControlXAxis, "labelControlXAxis");
            this.labelControlXAxis.Name = "labelControlXAxis";
            // 
            // panelTuningParameters
            // 
            this.panelTuningParameters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTuningParameters.Controls.Add(this.groupControlTuningPeriod);
            resources.ApplyResources(this.panelTuningParameters, "panelTuningParameters");
            this.panelTuningParameters.Name = "panelTuningParameters";
            // 
            // groupControlTuningPeriod
            // 
            this.groupControlTuningPeriod.Controls.Add(this.panelBalancePointOptions);
            this.groupControlTuningPeriod.Controls.Add(this.labelControlBillsStartAt);
            this.groupControlTuningPeriod.Controls.Add(this.labelControlShow);
            this.groupControlTuningPeriod.Controls.Add(this.labelControlTUOPeriod);
            this.groupControlTuningPeriod.Controls.Add(this.labelControlTUOType);
            this.groupControlTuningPeriod.Controls.Add(this.labelControlEndingOn);
            this.groupControlTuningPeriod.Controls.Add(this.labelControlStartingOn);
            this.groupControlTuningPeriod.Controls.Add(this._showUsageDay);
            this.groupControlTuningPeriod.Controls.Add(this._tunebillsCount);
            this.groupControlTuningPeriod.Controls.Add(this._firstTuneBillNumber);
            this.groupControlTuningPeriod.Controls.Add(this._touType);
            this.groupControlTuningPeriod.Controls.Add(this._touPeriod);
            this.groupControlTuningPeriod.Controls.Add(this._endDate);
            this.groupControlTuningPeriod.Controls.Add(this._startDate);
            this.groupControlTuningPeriod.Controls.Add(this.labelControlLength);
            resources.ApplyResources(this.groupControlTuningPeriod, "groupControlTuningPeriod");
            this.groupControlTuningPeriod.Name = "groupControlTuningPeriod";
            // 
            // panelBalancePointOptions
            // 
            this.panelBalancePointOptions.BackColor = System.Drawing.Color.Transparent;
            this.panelBalancePointOptions.Controls.Add(this.rb_BPA_HDD);
            this.panelBalancePointOptions.Controls.Add(this.rb_BPA_CDD);
            this.panelBalancePointOptions.Controls.Add(this.chk_BalPtAnalysis);
            resources.ApplyResources(this.panelBalancePointOptions, "panelBalancePointOptions");
            this.panelBalancePointOptions.Name = "panelBalancePointOptions";
            // 
            // rb_BPA_HDD
            // 
            resources.ApplyResources(this.rb_BPA_HDD, "rb_BPA_HDD");
            this.rb_BPA_HDD.MenuManager = this.barManagerTuningChart;
            this.rb_BPA_HDD.Name = "rb_BPA_HDD";
            this.rb_BPA_HDD.Properties.AutoWidth = true;
            this.rb_BPA_HDD.Properties.Caption = resources.GetString("rb_BPA_HDD.Properties.Caption");
            this.rb_BPA_HDD.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.rb_BPA_HDD.Properties.RadioGroupIndex = 1;
            this.rb_BPA_HDD.TabStop = false;
            // 
            // barManagerTuningChart
            // 
            this.barManagerTuningChart.DockControls.Add(this.barDockControlTop);
            this.barManagerTuningChart.DockControls.Add(this.barDockControlBottom);
            this.barManagerTuningChart.DockControls.Add(this.barDockControlLeft);
            this.barManagerTuningChart.DockControls.Add(this.barDockControlRight);
            this.barManagerTuningChart.Form = this;
            this.barManagerTuningChart.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.menuItemCopyToClipboard,
            this.menuItemSaveToFile,
            this.menuItemCopyRegEquation,
            this.menuItemCopyStatistic,
            this.menuItemCopyAllRows,
            this.menuitemIncludeRegEquation,
            this.menuStaticItem1,
            this.barCheckItem2,
            this.menuitemIncludeR2Value,
            this.menuitemIncludeStatistics,
            this.menuitemIncludeTuningDates,
            this.menuitemIncludeWeatherLocation,
            this.menuitemIncludeBalancePonts});
            this.barManagerTuningChart.MaxItemId = 18;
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
            // menuItemCopyToClipboard
            // 
            resources.ApplyResources(this.menuItemCopyToClipboard, "menuItemCopyToClipboard");
            this.menuItemCopyToClipboard.Id = 1;
            this.menuItemCopyToClipboard.Name = "menuItemCopyToClipboard";
            this.menuItemCopyToClipboard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuItemCopyToClipboard_Click);
            // 
            // menuItemSaveToFile
            // 
            resources.ApplyResources(this.menuItemSaveToFile, "menuItemSaveToFile");
            this.menuItemSaveToFile.Id = 6;
            this.menuItemSaveToFile.Name = "menuItemSaveToFile";
            this.menuItemSaveToFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuItemSaveToFile_Click);
            // 
            // menuItemCopyRegEquation
            // 
            resources.ApplyResources(this.menuItemCopyRegEquation, "menuItemCopyRegEquation");
            this.menuItemCopyRegEquation.Id = 7;
            this.menuItemCopyRegEquation.Name = "menuItemCopyRegEquation";
            this.menuItemCopyRegEquation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyRegEquation_ItemClick);
            // 
            // menuItemCopyStatistic
            // 
            resources.ApplyResources(this.menuItemCopyStatistic, "menuItemCopyStatistic");
            this.menuItemCopyStatistic.Id = 8;
            this.menuItemCopyStatistic.Name = "menuItemCopyStatistic";
            this.menuItemCopyStatistic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyStatistic_ItemClick);
            // 
            // menuItemCopyAllRows
            // 
            resources.ApplyResources(this.menuItemCopyAllRows, "menuItemCopyAllRows");
            this.menuItemCopyAllRows.Id = 9;
            this.menuItemCopyAllRows.Name = "menuItemCopyAllRows";
            this.menuItemCopyAllRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyAllRows_ItemClick);
            // 
            // menuitemIncludeRegEquation
            // 
            this.menuitemIncludeRegEquation.BindableChecked = true;
            resources.ApplyResources(this.menuitemIncludeRegEquation, "menuitemIncludeRegEquation");
            this.menuitemIncludeRegEquation.Checked = true;
            this.menuitemIncludeRegEquation.CloseSubMenuOnClick = false;
            this.menuitemIncludeRegEquation.Id = 10;
            this.menuitemIncludeRegEquation.Name = "menuitemIncludeRegEquation";
            // 
            // menuStaticItem1
            // 
            resources.ApplyResources(this.menuStaticItem1, "menuStaticItem1");
            this.menuStaticItem1.Id = 11;
            this.menuStaticItem1.Name = "menuStaticItem1";
            this.menuStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barCheckItem2
            // 
            resources.ApplyResources(this.barCheckItem2, "barCheckItem2");
            this.barCheckItem2.Id = 12;
            this.barCheckItem2.Name = "barCheckItem2";
            // 
            // menuitemIncludeR2Value
            // 
            this.menuitemIncludeR2Value.AllowAllUp = true;
            resources.ApplyResources(this.menuitemIncludeR2Value, "menuitemIncludeR2Value");
            this.menuitemIncludeR2Value.CloseSubMenuOnClick = false;
            this.menuitemIncludeR2Value.GroupIndex = 1;
            this.menuitemIncludeR2Value.Id = 13;
            this.menuitemIncludeR2Value.Name = "menuitemIncludeR2Value";
            // 
            // menuitemIncludeStatistics
            // 
            this.menuitemIncludeStatistics.AllowAllUp = true;
            this.menuitemIncludeStatistics.BindableChecked = true;
            resources.ApplyResources(this.menuitemIncludeStatistics, "menuitemIncludeStatistics");
            this.menuitemIncludeStatistics.Checked = true;
            this.menuitemIncludeStatistics.CloseSubMenuOnClick = false;
            this.menuitemIncludeStatistics.GroupIndex = 1;
            this.menuitemIncludeStatistics.Id = 14;
            this.menuitemIncludeStatistics.Name = "menuitemIncludeStatistics";
            // 
            // menuitemIncludeTuningDates
            // 
            this.menuitemIncludeTuningDates.BindableChecked = true;
            resources.ApplyResources(this.menuitemIncludeTuningDates, "menuitemIncludeTuningDates");
            this.menuitemIncludeTuningDates.Checked = true;
            this.menuitemIncludeTuningDates.CloseSubMenuOnClick = false;
            this.menuitemIncludeTuningDates.Id = 15;
            this.menuitemIncludeTuningDates.Name = "menuitemIncludeTuningDates";
            // 
            // menuitemIncludeWeatherLocation
            // 
            this.menuitemIncludeWeatherLocation.BindableChecked = true;
            resources.ApplyResources(this.menuitemIncludeWeatherLocation, "menuitemIncludeWeatherLocation");
            this.menuitemIncludeWeatherLocation.Checked = true;
            this.menuitemIncludeWeatherLocation.CloseSubMenuOnClick = false;
            this.menuitemIncludeWeatherLocation.Id = 16;
            this.menuitemIncludeWeatherLocation.Name = "menuitemIncludeWeatherLocation";
            // 
            // menuitemIncludeBalancePonts
            // 
            this.menuitemIncludeBalancePonts.BindableChecked = true;
            resources.ApplyResources(this.menuitemIncludeBalancePonts, "menuitemIncludeBalancePonts");
            this.menuitemIncludeBalancePonts.Checked = true;
            this.menuitemIncludeBalancePonts.CloseSubMenuOnClick = false;
            this.menuitemIncludeBalancePonts.Id = 17;
            this.menuitemIncludeBalancePonts.Name = "menuitemIncludeBalancePonts";
            // 
            // rb_BPA_CDD
            // 
            resources.ApplyResources(this.rb_BPA_CDD, "rb_BPA_CDD");
            this.rb_BPA_CDD.MenuManager = this.barManagerTuningChart;
            this.rb_BPA_CDD.Name = "rb_BPA_CDD";
            this.rb_BPA_CDD.Properties.AutoWidth = true;
            this.rb_BPA_CDD.Properties.Caption = resources.GetString("rb_BPA_CDD.Properties.Caption");
            this.rb_BPA_CDD.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.rb_BPA_CDD.Properties.RadioGroupIndex = 1;
            // 
            // chk_BalPtAnalysis
            // 
            this.chk_BalPtAnalysis.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chk_BalPtAnalysis, "chk_BalPtAnalysis");
            this.chk_BalPtAnalysis.Name = "chk_BalPtAnalysis";
            this.chk_BalPtAnalysis.Properties.AutoWidth = true;
            this.chk_BalPtAnalysis.Properties.Caption = resources.GetString("chk_BalPtAnalysis.Properties.Caption");
            this.chk_BalPtAnalysis.CheckedChanged += new System.EventHandler(this.chk_BalPtAnalysis_CheckedChanged);
            // 
            // labelControlBillsStartAt
            // 
            this.labelControlBillsStartAt.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.labelControlBillsStartAt, "labelControlBillsStartAt");
            this.labelControlBillsStartAt.Name = "labelControlBillsStartAt";
            // 
            // labelControlShow
            // 
            resources.ApplyResources(this.labelControlShow, "labelControlShow");
            this.labelControlShow.Name = "labelControlShow";
            // 
            // labelControlTUOPeriod
            // 
            resources.ApplyResources(this.labelControlTUOPeriod, "labelControlTUOPeriod");
            this.labelControlTUOPeriod.Name = "labelControlTUOPeriod";
            // 
            // labelControlTUOType
            // 
            resources.ApplyResources(this.labelControlTUOType, "labelControlTUOType");
            this.labelControlTUOType.Name = "labelControlTUOType";
            // 
            // labelControlEndingOn
            // 
            resources.ApplyResources(this.labelControlEndingOn, "labelControlEndingOn");
            this.labelControlEndingOn.Name = "labelControlEndingOn";
            // 
            // labelControlStartingOn
            // 
            resources.ApplyResources(this.labelControlStartingOn, "labelControlStartingOn");
            this.labelControlStartingOn.Name = "labelControlStartingOn";
            // 
            // _showUsageDay
            // 
            this._showUsageDay.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this._showUsageDay, "_showUsageDay");
            this._showUsageDay.Name = "_showUsageDay";
            this._showUsageDay.Properties.AutoWidth = true;
            this._showUsageDay.Properties.Caption = resources.GetString("_showUsageDay.Properties.Caption");
            // 
            // _tunebillsCount
            // 
            resources.ApplyResources(this._tunebillsCount, "_tunebillsCount");
            this._tunebillsCount.Name = "_tunebillsCount";
            this._tunebillsCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._tunebillsCount.Properties.EditValueChangedDelay = 500;
            this._tunebillsCount.Properties.IsFloatValue = false;
            this._tunebillsCount.Properties.Mask.EditMask = resources.GetString("_tunebillsCount.Properties.Mask.EditMask");
            this._tunebillsCount.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this._tunebillsCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._tunebillsCount.EditValueChanged += new System.EventHandler(this._billCount_EditValueChanged);
            this._tunebillsCount.Modified += new System.EventHandler(this._tunebillsCount_Modified);
            // 
            // _firstTuneBillNumber
            // 
            resources.ApplyResources(this._firstTuneBillNumber, "_firstTuneBillNumber");
            this._firstTuneBillNumber.Name = "_firstTuneBillNumber";
            this._firstTuneBillNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._firstTuneBillNumber.Properties.EditValueChangedDelay = 300;
            this._firstTuneBillNumber.Properties.IsFloatValue = false;
            this._firstTuneBillNumber.Properties.Mask.EditMask = resources.GetString("_firstTuneBillNumber.Properties.Mask.EditMask");
            this._firstTuneBillNumber.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this._firstTuneBillNumber.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._firstTuneBillNumber.EditValueChanged += new System.EventHandler(this._firstBillNumber_EditValueChanged);
            this._firstTuneBillNumber.Modified += new System.EventHandler(this._firstTuneBillNumber_Modified);
            // 
            // _touType
            // 
            resources.ApplyResources(this._touType, "_touType");
            this._touType.Name = "_touType";
            this._touType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_touType.Properties.Buttons"))))});
            this._touType.Properties.UseDropDownRowsAsMaxCount = true;
            // 
            // _touPeriod
            // 
            resources.ApplyResources(this._touPeriod, "_touPeriod");
            this._touPeriod.Name = "_touPeriod";
            this._touPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_touPeriod.Properties.Buttons"))))});
            this._touPeriod.Properties.UseDropDownRowsAsMaxCount = true;
            // 
            // _endDate
            // 
            resources.ApplyResources(this._endDate, "_endDate");
            this._endDate.Name = "_endDate";
            this._endDate.Properties.DisplayFormat.FormatString = "d";
            this._endDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this._endDate.Properties.Mask.EditMask = resources.GetString("_endDate.Properties.Mask.EditMask");
            this._endDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_endDate.Properties.Mask.MaskType")));
            this._endDate.Properties.ReadOnly = true;
            // 
            // _startDate
            // 
            resources.ApplyResources(this._startDate, "_startDate");
            this._startDate.Name = "_startDate";
            this._startDate.Properties.DisplayFormat.FormatString = "d";
            this._startDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this._startDate.Properties.Mask.EditMask = resources.GetString("_startDate.Properties.Mask.EditMask");
            this._startDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_startDate.Properties.Mask.MaskType")));
            this._startDate.Properties.ReadOnly = true;
            // 
            // labelControlLength
            // 
            resources.ApplyResources(this.labelControlLength, "labelControlLength");
            this.labelControlLength.Name = "labelControlLength";
            // 
            // popupMenuTuningChart
            // 
            this.popupMenuTuningChart.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemCopyToClipboard),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemSaveToFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemCopyRegEquation),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemCopyStatistic),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemCopyAllRows),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuStaticItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuitemIncludeTuningDates),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuitemIncludeWeatherLocation),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuitemIncludeBalancePonts),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuitemIncludeRegEquation),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuitemIncludeR2Value),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuitemIncludeStatistics)});
            this.popupMenuTuningChart.Manager = this.barManagerTuningChart;
            this.popupMenuTuningChart.Name = "popupMenuTuningChart";
            // 
            // TuningView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlTuning);
            this.Controls.Add(this.panelTuneOnlySumTOU);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TuningView";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlGridChart)).EndInit();
            this.splitContainerControlGridChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._grid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuningGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_SEE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_CVRMSE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_R2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowSEE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTuneOnlySumTOU)).EndInit();
            this.panelTuneOnlySumTOU.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._tuneSumMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTuning)).EndInit();
            this.panelControlTuning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTuningGridChart)).EndInit();
            this.panelTuningGridChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTuningUp)).EndInit();
            this.panelControlTuningUp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTuningParameters)).EndInit();
            this.panelControlTuningParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTuningVariablesStatistics)).EndInit();
            this.panelControlTuningVariablesStatistics.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTuningVariables)).EndInit();
            this.groupControlTuningVariables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gridEquation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridEquationView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlStatistics)).EndInit();
            this.groupControlStatistics.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._iconSSE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._iconBias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._iconR2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._iconCvrmse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTuning)).EndInit();
            this.groupControlTuning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._tuneClosed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._tuneManual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlGraph)).EndInit();
            this.panelControlGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGraph)).EndInit();
            this.groupControlGraph.ResumeLayout(false);
            this.groupControlGraph.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lue_ConfLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowMonthMarkers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._movingSa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._axisType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTuningParameters)).EndInit();
            this.panelTuningParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTuningPeriod)).EndInit();
            this.groupControlTuningPeriod.ResumeLayout(false);
            this.groupControlTuningPeriod.PerformLayout();
            this.panelBalancePointOptions.ResumeLayout(false);
            this.panelBalancePointOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rb_BPA_HDD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerTuningChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb_BPA_CDD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_BalPtAnalysis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._showUsageDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._tunebillsCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._firstTuneBillNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._touType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._touPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._endDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._startDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTuningChart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
