namespace Sytebex.Shell.View
{
    partial class CompareTuningsView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareTuningsView));
            this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this._tmyChart = new Sytebex.UI.Charts.ConcreteCharts.TuningChart();
            this.splitterControl5 = new DevExpress.XtraEditors.SplitterControl();
            this.panelLeftBottom = new DevExpress.XtraEditors.PanelControl();
            this._tuningsChart = new Sytebex.UI.Charts.ConcreteCharts.TuningChart();
            this.splitterPanelTop = new DevExpress.XtraEditors.SplitterControl();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.gridTMYTuningItems = new BaseGridControl();
            this.gridViewTMYTuningItems = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTmyPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDays = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreRetrofitCDD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostRetrofitCDD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreRetrofitHDD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostRetrofitHDD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreRetrofit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostRetrofit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNormalizedSavings = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNormalizedSavingsPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitterPanelLeftTop = new DevExpress.XtraEditors.SplitterControl();
            this.panelLeftTop = new DevExpress.XtraEditors.PanelControl();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.gridCompareStatistics = new BaseGridControl();
            this.gridViewTuningStatistics = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitterGridCompareTunings = new DevExpress.XtraEditors.SplitterControl();
            this.gridCompareTunings = new BaseGridControl();
            this.gridViewCompareTunings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnItemName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnPreRetrofit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnPostRetrofit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitterSettingsGroup = new DevExpress.XtraEditors.SplitterControl();
            this.groupComparisonSettings = new DevExpress.XtraEditors.GroupControl();
            this.chkShowLegend = new DevExpress.XtraEditors.CheckEdit();
            this.chkShowMonthMarkers = new DevExpress.XtraEditors.CheckEdit();
            this.labelXaxis = new DevExpress.XtraEditors.LabelControl();
            this._axisType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlTUOPeriod = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTUOType = new DevExpress.XtraEditors.LabelControl();
            this._touType = new DevExpress.XtraEditors.LookUpEdit();
            this._touPeriod = new DevExpress.XtraEditors.LookUpEdit();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
            this.postRetrofitFormula = new DevExpress.XtraEditors.LabelControl();
            this.preRetrofitFormula = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.barManagerTuningChart = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.menuItemCopyToClipboard = new DevExpress.XtraBars.BarButtonItem();
            this.menuItemSaveToFile = new DevExpress.XtraBars.BarButtonItem();
            this.menuitemIncludeTuningEquations = new DevExpress.XtraBars.BarCheckItem();
            this.menuStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.popupMenuTuningChart = new DevExpress.XtraBars.PopupMenu(this.components);
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit();
            this.panelControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeftBottom)).BeginInit();
            this.panelLeftBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTMYTuningItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTMYTuningItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeftTop)).BeginInit();
            this.panelLeftTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCompareStatistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTuningStatistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCompareTunings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCompareTunings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupComparisonSettings)).BeginInit();
            this.groupComparisonSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowLegend.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowMonthMarkers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._axisType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._touType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._touPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).BeginInit();
            this.panelControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerTuningChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTuningChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlMain
            // 
            this.panelControlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlMain.Controls.Add(this.panelControl4);
            this.panelControlMain.Controls.Add(this.splitterPanelTop);
            this.panelControlMain.Controls.Add(this.panelTop);
            resources.ApplyResources(this.panelControlMain, "panelControlMain");
            this.panelControlMain.Name = "panelControlMain";
            this.panelControlMain.SizeChanged += new System.EventHandler(this.panelControlMain_SizeChanged);
            this.panelControlMain.Resize += new System.EventHandler(this.panelControlMain_Resize);
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.panelControl6);
            this.panelControl4.Controls.Add(this.splitterControl5);
            this.panelControl4.Controls.Add(this.panelLeftBottom);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this._tmyChart);
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.Name = "panelControl6";
            // 
            // _tmyChart
            // 
            resources.ApplyResources(this._tmyChart, "_tmyChart");
            this._tmyChart.Name = "_tmyChart";
            this._tmyChart.TabStop = false;
            // 
            // splitterControl5
            // 
            resources.ApplyResources(this.splitterControl5, "splitterControl5");
            this.splitterControl5.Name = "splitterControl5";
            this.splitterControl5.TabStop = false;
            // 
            // panelLeftBottom
            // 
            this.panelLeftBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLeftBottom.Controls.Add(this._tuningsChart);
            resources.ApplyResources(this.panelLeftBottom, "panelLeftBottom");
            this.panelLeftBottom.Name = "panelLeftBottom";
            // 
            // _tuningsChart
            // 
            resources.ApplyResources(this._tuningsChart, "_tuningsChart");
            this._tuningsChart.Name = "_tuningsChart";
            this._tuningsChart.TabStop = false;
            // 
            // splitterPanelTop
            // 
            resources.ApplyResources(this.splitterPanelTop, "splitterPanelTop");
            this.splitterPanelTop.Name = "splitterPanelTop";
            this.splitterPanelTop.TabStop = false;
            this.splitterPanelTop.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterPanelTop_SplitterMoved);
            // 
            // panelTop
            // 
            this.panelTop.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelTop.Appearance.BackColor")));
            this.panelTop.Appearance.Options.UseBackColor = true;
            this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTop.Controls.Add(this.panelControl3);
            this.panelTop.Controls.Add(this.splitterPanelLeftTop);
            this.panelTop.Controls.Add(this.panelLeftTop);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.gridTMYTuningItems);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // gridTMYTuningItems
            // 
            resources.ApplyResources(this.gridTMYTuningItems, "gridTMYTuningItems");
            this.gridTMYTuningItems.IsViewUpdating = false;
            this.gridTMYTuningItems.MainView = this.gridViewTMYTuningItems;
            this.gridTMYTuningItems.Name = "gridTMYTuningItems";
            this.gridTMYTuningItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1});
            this.gridTMYTuningItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTMYTuningItems});
            // 
            // gridViewTMYTuningItems
            // 
            this.gridViewTMYTuningItems.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTMYTuningItems.Appearance.EvenRow.BackColor")));
            this.gridViewTMYTuningItems.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTmyPeriod,
            this.colDays,
            this.colPreRetrofitCDD,
            this.colPostRetrofitCDD,
            this.colPreRetrofitHDD,
            this.colPostRetrofitHDD,
            this.colPreRetrofit,
            this.colPostRetrofit,
            this.colNormalizedSavings,
            this.colNormalizedSavingsPercent});
            this.gridViewTMYTuningItems.GridControl = this.gridTMYTuningItems;
            this.gridViewTMYTuningItems.Name = "gridViewTMYTuningItems";
            this.gridViewTMYTuningItems.OptionsBehavior.AlignGroupSummaryInGroupRow = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewTMYTuningItems.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewTMYTuningItems.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewTMYTuningItems.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewTMYTuningItems.OptionsBehavior.AllowPartialGroups = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewTMYTuningItems.OptionsBehavior.Editable = false;
            this.gridViewTMYTuningItems.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewTMYTuningItems.OptionsBehavior.ReadOnly = true;
            this.gridViewTMYTuningItems.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewTMYTuningItems.OptionsCustomization.AllowFilter = false;
            this.gridViewTMYTuningItems.OptionsCustomization.AllowGroup = false;
            this.gridViewTMYTuningItems.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewTMYTuningItems.OptionsCustomization.AllowSort = false;
            this.gridViewTMYTuningItems.OptionsFind.AllowFindPanel = false;
            this.gridViewTMYTuningItems.OptionsNavigation.UseTabKey = false;
            this.gridViewTMYTuningItems.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewTMYTuningItems.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewTMYTuningItems.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewTMYTuningItems.OptionsSelection.MultiSelect = true;
            this.gridViewTMYTuningItems.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewTMYTuningItems.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewTMYTuningItems.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewTMYTuningItems.OptionsView.ShowGroupPanel = false;
            this.gridViewTMYTuningItems.OptionsView.ShowIndicator = false;
            // 
            // colTmyPeriod
            // 
            this.colTmyPeriod.AppearanceCell.Options.UseTextOptions = true;
            this.colTmyPeriod.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colTmyPeriod.AppearanceHeader.Options.UseTextOptions = true;
            this.colTmyPeriod.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colTmyPeriod.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colTmyPeriod.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.colTmyPeriod, "colTmyPeriod");
            this.colTmyPeriod.FieldName = "TMYPeriod";
            this.colTmyPeriod.Name = "colTmyPeriod";
            this.colTmyPeriod.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colTmyPeriod.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colTmyPeriod.OptionsColumn.AllowMove = false;
            this.colTmyPeriod.OptionsColumn.AllowShowHide = false;
            this.colTmyPeriod.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colDays
            // 
            this.colDays.AppearanceCell.Options.UseTextOptions = true;
            this.colDays.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDays.AppearanceHeader.Options.UseTextOptions = true;
            this.colDays.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDays.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colDays.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.colDays, "colDays");
            this.colDays.FieldName = "Days";
            this.colDays.Name = "colDays";
            this.colDays.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDays.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colDays.OptionsColumn.AllowMove = false;
            this.colDays.OptionsColumn.AllowShowHide = false;
            this.colDays.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colPreRetrofitCDD
            // 
            this.colPreRetrofitCDD.AppearanceHeader.Options.UseTextOptions = true;
            this.colPreRetrofitCDD.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPreRetrofitCDD.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colPreRetrofitCDD.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.colPreRetrofitCDD, "colPreRetrofitCDD");
            this.colPreRetrofitCDD.DisplayFormat.FormatString = "###,###,###,##0.#";
            this.colPreRetrofitCDD.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colPreRetrofitCDD.FieldName = "PreRetrofitCDD";
            this.colPreRetrofitCDD.Name = "colPreRetrofitCDD";
            this.colPreRetrofitCDD.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPreRetrofitCDD.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colPreRetrofitCDD.OptionsColumn.AllowMove = false;
            this.colPreRetrofitCDD.OptionsColumn.AllowShowHide = false;
            this.colPreRetrofitCDD.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colPostRetrofitCDD
            // 
            this.colPostRetrofitCDD.AppearanceHeader.Options.UseTextOptions = true;
            this.colPostRetrofitCDD.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPostRetrofitCDD.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colPostRetrofitCDD.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.colPostRetrofitCDD, "colPostRetrofitCDD");
            this.colPostRetrofitCDD.DisplayFormat.FormatString = "###,###,###,##0.#";
            this.colPostRetrofitCDD.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colPostRetrofitCDD.FieldName = "PostRetrofitCDD";
            this.colPostRetrofitCDD.Name = "colPostRetrofitCDD";
            this.colPostRetrofitCDD.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPostRetrofitCDD.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colPostRetrofitCDD.OptionsColumn.AllowMove = false;
            this.colPostRetrofitCDD.OptionsColumn.AllowShowHide = false;
            this.colPostRetrofitCDD.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colPreRetrofitHDD
            // 
            this.colPreRetrofitHDD.AppearanceHeader.Options.UseTextOptions = true;
            this.colPreRetrofitHDD.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPreRetrofitHDD.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colPreRetrofitHDD.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.colPreRetrofitHDD, "colPreRetrofitHDD");
            this.colPreRetrofitHDD.DisplayFormat.FormatString = "###,###,###,##0.#";
            this.colPreRetrofitHDD.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colPreRetrofitHDD.FieldName = "PreRetrofitHDD";
            this.colPreRetrofitHDD.Name = "colPreRetrofitHDD";
            this.colPreRetrofitHDD.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPreRetrofitHDD.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colPreRetrofitHDD.OptionsColumn.AllowMove = false;
            this.colPreRetrofitHDD.OptionsColumn.AllowShowHide = false;
            this.colPreRetrofitHDD.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colPostRetrofitHDD
            // 
            this.colPostRetrofitHDD.AppearanceHeader.Options.UseTextOptions = true;
            this.colPostRetrofitHDD.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPostRetrofitHDD.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colPostRetrofitHDD.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.colPostRetrofitHDD, "colPostRetrofitHDD");
            this.colPostRetrofitHDD.DisplayFormat.FormatString = "###,###,###,##0.#";
            this.colPostRetrofitHDD.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colPostRetrofitHDD.FieldName = "PostRetrofitHDD";
            this.colPostRetrofitHDD.Name = "colPostRetrofitHDD";
            this.colPostRetrofitHDD.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPostRetrofitHDD.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colPostRetrofitHDD.OptionsColumn.AllowMove = false;
            this.colPostRetrofitHDD.OptionsColumn.AllowShowHide = false;
            this.colPostRetrofitHDD.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colPreRetrofit
            // 
            this.colPreRetrofit.AppearanceHeader.Options.UseTextOptions = true;
            this.colPreRetrofit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPreRetrofit.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colPreRetrofit.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.colPreRetrofit, "colPreRetrofit");
            this.colPreRetrofit.DisplayFormat.FormatString = "n0";
            this.colPreRetrofit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPreRetrofit.FieldName = "PreRetrofitMod";
            this.colPreRetrofit.Name = "colPreRetrofit";
            this.colPreRetrofit.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPreRetrofit.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colPreRetrofit.OptionsColumn.AllowMove = false;
            this.colPreRetrofit.OptionsColumn.AllowShowHide = false;
            this.colPreRetrofit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colPostRetrofit
            // 
            this.colPostRetrofit.AppearanceHeader.Options.UseTextOptions = true;
            this.colPostRetrofit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPostRetrofit.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colPostRetrofit.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.colPostRetrofit, "colPostRetrofit");
            this.colPostRetrofit.DisplayFormat.FormatString = "n0";
            this.colPostRetrofit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPostRetrofit.FieldName = "PostRetrofitMod";
            this.colPostRetrofit.Name = "colPostRetrofit";
            this.colPostRetrofit.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPostRetrofit.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colPostRetrofit.OptionsColumn.AllowMove = false;
            this.colPostRetrofit.OptionsColumn.AllowShowHide = false;
            this.colPostRetrofit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colNormalizedSavings
            // 
            this.colNormalizedSavings.AppearanceHeader.Options.UseTextOptions = true;
            this.colNormalizedSavings.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colNormalizedSavings.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colNormalizedSavings.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.colNormalizedSavings, "colNormalizedSavings");
            this.colNormalizedSavings.DisplayFormat.FormatString = "n0";
            this.colNormalizedSavings.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colNormalizedSavings.FieldName = "NormalizedSavings";
            this.colNormalizedSavings.Name = "colNormalizedSavings";
            this.colNormalizedSavings.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colNormalizedSavings.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colNormalizedSavings.OptionsColumn.AllowMove = false;
            this.colNormalizedSavings.OptionsColumn.AllowShowHide = false;
            this.colNormalizedSavings.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colNormalizedSavingsPercent
            // 
            this.colNormalizedSavingsPercent.AppearanceHeader.Options.UseTextOptions = true;
            this.colNormalizedSavingsPercent.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colNormalizedSavingsPercent.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colNormalizedSavingsPercent.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.colNormalizedSavingsPercent, "colNormalizedSavingsPercent");
            this.colNormalizedSavingsPercent.DisplayFormat.FormatString = "p1";
            this.colNormalizedSavingsPercent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colNormalizedSavingsPercent.FieldName = "NormalizedSavingsPercent";
            this.colNormalizedSavingsPercent.Name = "colNormalizedSavingsPercent";
            this.colNormalizedSavingsPercent.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colNormalizedSavingsPercent.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colNormalizedSavingsPercent.OptionsColumn.AllowMove = false;
            this.colNormalizedSavingsPercent.OptionsColumn.AllowShowHide = false;
            this.colNormalizedSavingsPercent.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // splitterPanelLeftTop
            // 
            resources.ApplyResources(this.splitterPanelLeftTop, "splitterPanelLeftTop");
            this.splitterPanelLeftTop.Name = "splitterPanelLeftTop";
            this.splitterPanelLeftTop.TabStop = false;
            this.splitterPanelLeftTop.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterPanelLeftTop_SplitterMoved);
            // 
            // panelLeftTop
            // 
            this.panelLeftTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLeftTop.Controls.Add(this.panelControl8);
            this.panelLeftTop.Controls.Add(this.splitterSettingsGroup);
            this.panelLeftTop.Controls.Add(this.groupComparisonSettings);
            this.panelLeftTop.Controls.Add(this.panelControl7);
            resources.ApplyResources(this.panelLeftTop, "panelLeftTop");
            this.panelLeftTop.Name = "panelLeftTop";
            // 
            // panelControl8
            // 
            this.panelControl8.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl8.Appearance.BackColor")));
            this.panelControl8.Appearance.Options.UseBackColor = true;
            this.panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl8.Controls.Add(this.gridCompareStatistics);
            this.panelControl8.Controls.Add(this.splitterGridCompareTunings);
            this.panelControl8.Controls.Add(this.gridCompareTunings);
            resources.ApplyResources(this.panelControl8, "panelControl8");
            this.panelControl8.Name = "panelControl8";
            // 
            // gridCompareStatistics
            // 
            resources.ApplyResources(this.gridCompareStatistics, "gridCompareStatistics");
            this.gridCompareStatistics.IsViewUpdating = false;
            this.gridCompareStatistics.MainView = this.gridViewTuningStatistics;
            this.gridCompareStatistics.Name = "gridCompareStatistics";
            this.gridCompareStatistics.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTuningStatistics});
            // 
            // gridViewTuningStatistics
            // 
            this.gridViewTuningStatistics.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTuningStatistics.Appearance.EvenRow.BackColor")));
            this.gridViewTuningStatistics.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.gridViewTuningStatistics.GridControl = this.gridCompareStatistics;
            this.gridViewTuningStatistics.Name = "gridViewTuningStatistics";
            this.gridViewTuningStatistics.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewTuningStatistics.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewTuningStatistics.OptionsBehavior.Editable = false;
            this.gridViewTuningStatistics.OptionsBehavior.ReadOnly = true;
            this.gridViewTuningStatistics.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewTuningStatistics.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewTuningStatistics.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewTuningStatistics.OptionsFilter.AllowFilterEditor = false;
            this.gridViewTuningStatistics.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridViewTuningStatistics.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewTuningStatistics.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.gridViewTuningStatistics.OptionsFind.AllowFindPanel = false;
            this.gridViewTuningStatistics.OptionsLayout.Columns.AddNewColumns = false;
            this.gridViewTuningStatistics.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridViewTuningStatistics.OptionsNavigation.UseTabKey = false;
            this.gridViewTuningStatistics.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewTuningStatistics.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewTuningStatistics.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewTuningStatistics.OptionsSelection.MultiSelect = true;
            this.gridViewTuningStatistics.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewTuningStatistics.OptionsSelection.ResetSelectionClickOutsideCheckboxSelector = true;
            this.gridViewTuningStatistics.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewTuningStatistics.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewTuningStatistics.OptionsView.ShowGroupPanel = false;
            this.gridViewTuningStatistics.OptionsView.ShowIndicator = false;
            this.gridViewTuningStatistics.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewTuningStatistics_ColumnWidthChanged);
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "ItemName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowMove = false;
            this.gridColumn1.OptionsColumn.AllowShowHide = false;
            this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn1.OptionsFilter.AllowFilter = false;
            this.gridColumn1.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn1.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn1.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "PreRetrofitParam";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.AllowMove = false;
            this.gridColumn2.OptionsColumn.AllowShowHide = false;
            this.gridColumn2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn2.OptionsFilter.AllowFilter = false;
            this.gridColumn2.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn2.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn2.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "PostRetrofitParam";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowMove = false;
            this.gridColumn3.OptionsColumn.AllowShowHide = false;
            this.gridColumn3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn3.OptionsFilter.AllowFilter = false;
            this.gridColumn3.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn3.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn3.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // splitterGridCompareTunings
            // 
            resources.ApplyResources(this.splitterGridCompareTunings, "splitterGridCompareTunings");
            this.splitterGridCompareTunings.Name = "splitterGridCompareTunings";
            this.splitterGridCompareTunings.TabStop = false;
            this.splitterGridCompareTunings.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterGridCompareTunings_SplitterMoved);
            // 
            // gridCompareTunings
            // 
            resources.ApplyResources(this.gridCompareTunings, "gridCompareTunings");
            this.gridCompareTunings.IsViewUpdating = false;
            this.gridCompareTunings.MainView = this.gridViewCompareTunings;
            this.gridCompareTunings.Name = "gridCompareTunings";
            this.gridCompareTunings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCompareTunings});
            // 
            // gridViewCompareTunings
            // 
            this.gridViewCompareTunings.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewCompareTunings.Appearance.EvenRow.BackColor")));
            this.gridViewCompareTunings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnItemName,
            this.columnPreRetrofit,
            this.columnPostRetrofit});
            this.gridViewCompareTunings.GridControl = this.gridCompareTunings;
            this.gridViewCompareTunings.Name = "gridViewCompareTunings";
            this.gridViewCompareTunings.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewCompareTunings.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewCompareTunings.OptionsBehavior.Editable = false;
            this.gridViewCompareTunings.OptionsBehavior.ReadOnly = true;
            this.gridViewCompareTunings.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewCompareTunings.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewCompareTunings.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewCompareTunings.OptionsFilter.AllowFilterEditor = false;
            this.gridViewCompareTunings.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridViewCompareTunings.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewCompareTunings.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.gridViewCompareTunings.OptionsFind.AllowFindPanel = false;
            this.gridViewCompareTunings.OptionsNavigation.UseTabKey = false;
            this.gridViewCompareTunings.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewCompareTunings.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewCompareTunings.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewCompareTunings.OptionsSelection.MultiSelect = true;
            this.gridViewCompareTunings.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewCompareTunings.OptionsSelection.ResetSelectionClickOutsideCheckboxSelector = true;
            this.gridViewCompareTunings.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewCompareTunings.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewCompareTunings.OptionsView.ShowGroupPanel = false;
            this.gridViewCompareTunings.OptionsView.ShowIndicator = false;
            this.gridViewCompareTunings.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewCompareTunings_ColumnWidthChanged);
            // 
            // columnItemName
            // 
            this.columnItemName.AppearanceCell.Options.UseTextOptions = true;
            this.columnItemName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.columnItemName.AppearanceHeader.Options.UseTextOptions = true;
            this.columnItemName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.columnItemName, "columnItemName");
            this.columnItemName.FieldName = "ItemName";
            this.columnItemName.Name = "columnItemName";
            this.columnItemName.OptionsColumn.AllowMove = false;
            this.columnItemName.OptionsColumn.AllowShowHide = false;
            this.columnItemName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.columnItemName.OptionsColumn.ReadOnly = true;
            this.columnItemName.OptionsFilter.AllowAutoFilter = false;
            this.columnItemName.OptionsFilter.AllowFilter = false;
            this.columnItemName.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.columnItemName.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.columnItemName.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // columnPreRetrofit
            // 
            this.columnPreRetrofit.AppearanceCell.Options.UseTextOptions = true;
            this.columnPreRetrofit.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnPreRetrofit.AppearanceHeader.Options.UseTextOptions = true;
            this.columnPreRetrofit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.columnPreRetrofit, "columnPreRetrofit");
            this.columnPreRetrofit.FieldName = "PreRetrofitParam";
            this.columnPreRetrofit.Name = "columnPreRetrofit";
            this.columnPreRetrofit.OptionsColumn.AllowMove = false;
            this.columnPreRetrofit.OptionsColumn.AllowShowHide = false;
            this.columnPreRetrofit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.columnPreRetrofit.OptionsColumn.ReadOnly = true;
            this.columnPreRetrofit.OptionsFilter.AllowAutoFilter = false;
            this.columnPreRetrofit.OptionsFilter.AllowFilter = false;
            this.columnPreRetrofit.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.columnPreRetrofit.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.columnPreRetrofit.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // columnPostRetrofit
            // 
            this.columnPostRetrofit.AppearanceCell.Options.UseTextOptions = true;
            this.columnPostRetrofit.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnPostRetrofit.AppearanceHeader.Options.UseTextOptions = true;
            this.columnPostRetrofit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.columnPostRetrofit, "columnPostRetrofit");
            this.columnPostRetrofit.FieldName = "PostRetrofitParam";
            this.columnPostRetrofit.Name = "columnPostRetrofit";
            this.columnPostRetrofit.OptionsColumn.AllowMove = false;
            this.columnPostRetrofit.OptionsColumn.AllowShowHide = false;
            this.columnPostRetrofit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.columnPostRetrofit.OptionsColumn.ReadOnly = true;
            this.columnPostRetrofit.OptionsFilter.AllowAutoFilter = false;
            this.columnPostRetrofit.OptionsFilter.AllowFilter = false;
            this.columnPostRetrofit.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.columnPostRetrofit.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.columnPostRetrofit.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // splitterSettingsGroup
            // 
            resources.ApplyResources(this.splitterSettingsGroup, "splitterSettingsGroup");
            this.splitterSettingsGroup.Name = "splitterSettingsGroup";
            this.splitterSettingsGroup.TabStop = false;
            this.splitterSettingsGroup.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterSettingsGroup_SplitterMoved);
            // 
            // groupComparisonSettings
            // 
            this.groupComparisonSettings.AllowTouchScroll = true;
            this.groupComparisonSettings.Controls.Add(this.chkShowLegend);
            this.groupComparisonSettings.Controls.Add(this.chkShowMonthMarkers);
            this.groupComparisonSettings.Controls.Add(this.labelXaxis);
            this.groupComparisonSettings.Controls.Add(this._axisType);
            this.groupComparisonSettings.Controls.Add(this.labelControlTUOPeriod);
            this.groupComparisonSettings.Controls.Add(this.labelControlTUOType);
            this.groupComparisonSettings.Controls.Add(this._touType);
            this.groupComparisonSettings.Controls.Add(this._touPeriod);
            resources.ApplyResources(this.groupComparisonSettings, "groupComparisonSettings");
            this.groupComparisonSettings.Name = "groupComparisonSettings";
            this.groupComparisonSettings.Resize += new System.EventHandler(this.groupComparisonSettings_Resize);
            // 
            // chkShowLegend
            // 
            resources.ApplyResources(this.chkShowLegend, "chkShowLegend");
            this.chkShowLegend.Name = "chkShowLegend";
            this.chkShowLegend.Properties.Caption = resources.GetString("chkShowLegend.Properties.Caption");
            this.chkShowLegend.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("chkShowLegend.Properties.GlyphAlignment")));
            this.chkShowLegend.CheckedChanged += new System.EventHandler(this.chkShowLegend_CheckedChanged);
            // 
            // chkShowMonthMarkers
            // 
            resources.ApplyResources(this.chkShowMonthMarkers, "chkShowMonthMarkers");
            this.chkShowMonthMarkers.Name = "chkShowMonthMarkers";
            this.chkShowMonthMarkers.Properties.Caption = resources.GetString("chkShowMonthMarkers.Properties.Caption");
            this.chkShowMonthMarkers.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("chkShowMonthMarkers.Properties.GlyphAlignment")));
            this.chkShowMonthMarkers.CheckedChanged += new System.EventHandler(this.chkShowMonthMarkers_CheckedChanged);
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
            this._axisType.ListChanged += new System.ComponentModel.ListChangedEventHandler(this._axisType_ListChanged);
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
            // panelControl7
            // 
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.panelControl10);
            resources.ApplyResources(this.panelControl7, "panelControl7");
            this.panelControl7.Name = "panelControl7";
            // 
            // panelControl10
            // 
            this.panelControl10.Controls.Add(this.postRetrofitFormula);
            this.panelControl10.Controls.Add(this.preRetrofitFormula);
            this.panelControl10.Controls.Add(this.labelControl3);
            this.panelControl10.Controls.Add(this.labelControl2);
            resources.ApplyResources(this.panelControl10, "panelControl10");
            this.panelControl10.Name = "panelControl10";
            // 
            // postRetrofitFormula
            // 
            resources.ApplyResources(this.postRetrofitFormula, "postRetrofitFormula");
            this.postRetrofitFormula.Name = "postRetrofitFormula";
            // 
            // preRetrofitFormula
            // 
            resources.ApplyResources(this.preRetrofitFormula, "preRetrofitFormula");
            this.preRetrofitFormula.Name = "preRetrofitFormula";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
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
            this.menuitemIncludeTuningEquations,
            this.menuStaticItem1});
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
            // menuitemIncludeTuningEquations
            // 
            this.menuitemIncludeTuningEquations.BindableChecked = true;
            resources.ApplyResources(this.menuitemIncludeTuningEquations, "menuitemIncludeTuningEquations");
            this.menuitemIncludeTuningEquations.Checked = true;
            this.menuitemIncludeTuningEquations.CloseSubMenuOnClick = false;
            this.menuitemIncludeTuningEquations.Id = 10;
            this.menuitemIncludeTuningEquations.Name = "menuitemIncludeTuningEquations";
            // 
            // menuStaticItem1
            // 
            resources.ApplyResources(this.menuStaticItem1, "menuStaticItem1");
            this.menuStaticItem1.Id = 11;
            this.menuStaticItem1.Name = "menuStaticItem1";
            this.menuStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // popupMenuTuningChart
            // 
            this.popupMenuTuningChart.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemCopyToClipboard),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemSaveToFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuStaticItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuitemIncludeTuningEquations)});
            this.popupMenuTuningChart.Manager = this.barManagerTuningChart;
            this.popupMenuTuningChart.Name = "popupMenuTuningChart";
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
            // 
            // CompareTuningsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CompareTuningsView";
            this.Load += new System.EventHandler(this.CompareTuningsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit();
            this.panelControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeftBottom)).EndInit();
            this.panelLeftBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTMYTuningItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTMYTuningItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeftTop)).EndInit();
            this.panelLeftTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCompareStatistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTuningStatistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCompareTunings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCompareTunings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupComparisonSettings)).EndInit();
            this.groupComparisonSettings.ResumeLayout(false);
            this.groupComparisonSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowLegend.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowMonthMarkers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._axisType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._touType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._touPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
            this.panelControl10.ResumeLayout(false);
            this.panelControl10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerTuningChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTuningChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.PanelControl panelControlMain;
        private DevExpress.XtraEditors.GroupControl groupComparisonSettings;
        private DevExpress.XtraEditors.LabelControl labelControlTUOPeriod;
        private DevExpress.XtraEditors.LabelControl labelControlTUOType;
        private DevExpress.XtraEditors.LookUpEdit _touType;
        private DevExpress.XtraEditors.LookUpEdit _touPeriod;
        private BaseGridControl gridCompareTunings;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCompareTunings;
        private DevExpress.XtraGrid.Columns.GridColumn columnItemName;
        private DevExpress.XtraGrid.Columns.GridColumn columnPreRetrofit;
        private DevExpress.XtraGrid.Columns.GridColumn columnPostRetrofit;
        private BaseGridControl gridCompareStatistics;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTuningStatistics;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private Sytebex.UI.Charts.ConcreteCharts.TuningChart _tuningsChart;
        private BaseGridControl gridTMYTuningItems;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTMYTuningItems;
        private DevExpress.XtraGrid.Columns.GridColumn colTmyPeriod;
        private DevExpress.XtraGrid.Columns.GridColumn colPreRetrofit;
        private DevExpress.XtraGrid.Columns.GridColumn colPostRetrofit;
        private DevExpress.XtraGrid.Columns.GridColumn colNormalizedSavings;
        private DevExpress.XtraGrid.Columns.GridColumn colNormalizedSavingsPercent;
        private Sytebex.UI.Charts.ConcreteCharts.TuningChart _tmyChart;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.PanelControl panelLeftBottom;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.PanelControl panelLeftTop;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.LabelControl labelXaxis;
        private DevExpress.XtraEditors.CheckEdit chkShowMonthMarkers;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.PanelControl panelControl10;
        private DevExpress.XtraEditors.LabelControl postRetrofitFormula;
        private DevExpress.XtraEditors.LabelControl preRetrofitFormula;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraGrid.Columns.GridColumn colDays;
        private DevExpress.XtraGrid.Columns.GridColumn colPreRetrofitCDD;
        private DevExpress.XtraGrid.Columns.GridColumn colPreRetrofitHDD;
        private DevExpress.XtraGrid.Columns.GridColumn colPostRetrofitCDD;
        private DevExpress.XtraGrid.Columns.GridColumn colPostRetrofitHDD;
        private DevExpress.XtraEditors.SplitterControl splitterPanelTop;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SplitterControl splitterPanelLeftTop;
        private DevExpress.XtraEditors.SplitterControl splitterGridCompareTunings;
        private DevExpress.XtraEditors.SplitterControl splitterSettingsGroup;
        private DevExpress.XtraEditors.SplitterControl splitterControl5;
        private DevExpress.XtraBars.BarManager barManagerTuningChart;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem menuItemCopyToClipboard;
        private DevExpress.XtraBars.BarButtonItem menuItemSaveToFile;
        private DevExpress.XtraBars.BarCheckItem menuitemIncludeTuningEquations;
        private DevExpress.XtraBars.BarStaticItem menuStaticItem1;
        private DevExpress.XtraBars.PopupMenu popupMenuTuningChart;
        public DevExpress.XtraEditors.LookUpEdit _axisType;
        private DevExpress.XtraEditors.CheckEdit chkShowLegend;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
    }
}
