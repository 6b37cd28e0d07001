namespace Sytebex.Shell.View
{
    public partial class OCMainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region "Windows Form Designer generated code "
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (OCMainForm));
            Sytebex.Shell.ViewModel.ModificationViewModel modificationViewModel2 =
                new Sytebex.Shell.ViewModel.ModificationViewModel();
            Sytebex.Shell.ViewModel.MeasureViewModel measureViewModel3 = new Sytebex.Shell.ViewModel.MeasureViewModel();
            this._modificationView = new Sytebex.Shell.View.ModificationView();
            this.imageCollection16 = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.iNew = new DevExpress.XtraBars.BarButtonItem();
            this.iOpen = new DevExpress.XtraBars.BarButtonItem();
            this.iSave = new DevExpress.XtraBars.BarButtonItem();
            this.iSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.iExit = new DevExpress.XtraBars.BarButtonItem();
            this.iRecalculateAll = new DevExpress.XtraBars.BarButtonItem();
            this.iFindPanel = new DevExpress.XtraBars.BarButtonItem();
            this.barBackProcessStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barStatusText = new DevExpress.XtraBars.BarStaticItem();
            this.siTools = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemRecalculateAllBillStartDates = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barAccessLevel = new DevExpress.XtraBars.BarStaticItem();
            this.barSpring = new DevExpress.XtraBars.BarStaticItem();
            this.barSpace1 = new DevExpress.XtraBars.BarStaticItem();
            this.barSpace2 = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonPageHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageEditor = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupCalculation = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupEdit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupMeter = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.appMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.skinsRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage3 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.exitRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.fileRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.navBarControlMain = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarTreeView = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarSubTreeView = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSubListView = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSubWeather = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSubVariables = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarRates = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarReporting = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarImportExport = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarSubImportMt1 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSubImportCsv = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSubExportMt1 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSubExportCsv = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSubManageTemplates = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSettings = new DevExpress.XtraNavBar.NavBarGroup();
            this.inboxItem = new DevExpress.XtraNavBar.NavBarItem();
            this.outboxItem = new DevExpress.XtraNavBar.NavBarItem();
            this.draftsItem = new DevExpress.XtraNavBar.NavBarItem();
            this.trashItem = new DevExpress.XtraNavBar.NavBarItem();
            this.calendarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.tasksItem = new DevExpress.XtraNavBar.NavBarItem();
            this.tabControlMain = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageTreeView = new DevExpress.XtraTab.XtraTabPage();
            this.panelTreeView = new DevExpress.XtraEditors.PanelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabControlEditors = new DevExpress.XtraTab.XtraTabControl();
            this.tabProject = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this._projectView = new Sytebex.Shell.View.ProjectView();
            this.tabNone = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.tabSite = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this._siteView = new Sytebex.Shell.View.SiteView();
            this.tabArea = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this._areaView = new Sytebex.Shell.View.AreaView();
            this.tabMeter = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this._meterView = new Sytebex.Shell.View.MeterView();
            this.tabVariable = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this._variableView = new Sytebex.Shell.View.VariableView();
            this.tabWeather = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
            this._weatherView = new Sytebex.Shell.View.WeatherView();
            this.tabVariableDefinition = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
            this._variableDefinitionView = new Sytebex.Shell.View.VariableDefinitionView();
            this.tabModification = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl11 = new DevExpress.XtraEditors.PanelControl();
            this.tabMeasure = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl12 = new DevExpress.XtraEditors.PanelControl();
            this._measureView = new Sytebex.Shell.View.MeasureView();
            this.tabReprots = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl13 = new DevExpress.XtraEditors.PanelControl();
            this.reportHolderView1 = new Sytebex.Shell.View.ReportHolderView();
            this.tabRatesGroup = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl14 = new DevExpress.XtraEditors.PanelControl();
            this._rateGroupView = new Sytebex.Shell.View.RateGroupView();
            this.tabRate = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl15 = new DevExpress.XtraEditors.PanelControl();
            this._rateView = new Sytebex.Shell.View.RateView();
            this.tabRrateConsumptionItem = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl16 = new DevExpress.XtraEditors.PanelControl();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this._rateConsumptionItemView = new Sytebex.Shell.View.RateConsumptionItemView();
            this.tabRateDemandItem = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl17 = new DevExpress.XtraEditors.PanelControl();
            this.xtraScrollableControl2 = new DevExpress.XtraEditors.XtraScrollableControl();
            this._rateDemandItemView = new Sytebex.Shell.View.RateDemandItemView();
            this.tabRatePowerFactor = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl18 = new DevExpress.XtraEditors.PanelControl();
            this._ratePowerFactorItemView = new Sytebex.Shell.View.RatePowerFactorItemView();
            this.tabRateMaxMinMonthly = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl19 = new DevExpress.XtraEditors.PanelControl();
            this._rateMaxMinMonthlyItemView = new Sytebex.Shell.View.RateMaxMinMonthlyItemView();
            this.tabVariableCharges = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl20 = new DevExpress.XtraEditors.PanelControl();
            this._variableChargeView = new Sytebex.Shell.View.VariableChargeView();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panelLeft = new System.Windows.Forms.Panel();
            this._treeBundle = new Sytebex.Shell.View.TreeBundle();
            this.tabPageImportExport = new DevExpress.XtraTab.XtraTabPage();
            this.tabControlImportExport = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabDefault = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonImportRateGroups = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCustomDataExport = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonImportWeather = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonManageTemplates = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonExportToCsv = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonExportMt1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlImportWizardHeader = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonImportFromCsv = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonImportMT1 = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPageImportMt1 = new DevExpress.XtraTab.XtraTabPage();
            this.userControlMt1Import1 = new Sytebex.Shell.View.ImportExport.ImportMt1View();
            this.xtraTabPageExportMt1 = new DevExpress.XtraTab.XtraTabPage();
            this.userControlMt1Export1 = new Sytebex.Shell.View.ImportExport.ExportMt1View();
            this.xtraTabPageImportCsv = new DevExpress.XtraTab.XtraTabPage();
            this.userControlImportCsv1 = new Sytebex.Shell.View.ImportExport.ImportCsvView();
            this.xtraTabPageExportCsv = new DevExpress.XtraTab.XtraTabPage();
            this.userControlExportCsv1 = new Sytebex.Shell.View.ImportExport.ExportCsvView();
            this.xtraTabPageTemplate = new DevExpress.XtraTab.XtraTabPage();
            this.userControlBillTemplates1 = new Sytebex.Shell.View.ImportExport.TemplateManagerView();
            this.pageWeather = new DevExpress.XtraTab.XtraTabPage();
            this.importWeatherView1 = new Sytebex.Shell.View.ImportExport.ImportWeatherView();
            this.xtraTabPageCustomDataExport = new DevExpress.XtraTab.XtraTabPage();
            this.customDataExportView1 = new Sytebex.Shell.View.ImportExport.CustomDataExportView();
            this.xtraTabPageImportRates = new DevExpress.XtraTab.XtraTabPage();
            this.importRatesView1 = new Sytebex.Shell.View.ImportExport.ImportRatesView();
            this.tabPageSettings = new DevExpress.XtraTab.XtraTabPage();
            this.userControlSettings1 = new Sytebex.Shell.View.SettingsView();
            this.tabPageFile = new DevExpress.XtraTab.XtraTabPage();
            this.backstageViewControl = new DevExpress.XtraBars.Ribbon.BackstageViewControl();
            this.backstageViewClientControlRecent = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.recentItemsControl = new Sytebex.Shell.View.RecentView();
            this.backstageViewClientControlOptions = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.userControlApplicationSettings1 = new Sytebex.Shell.View.ApplicationSettingsView();
            this.backstageViewClientControl = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.helpView = new Sytebex.Shell.View.HelpView();
            this.backstageViewButtonBack = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageViewItemSeparator4 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.backstageViewButtonNew = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageViewButtonOpen = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.backstageViewButtonSave = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageViewButtonSaveAs = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageViewButtonClose = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageViewItemSeparator2 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.backstageViewTabRecent = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewTabOptions = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewTabAbout = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewItemSeparator3 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.backstageViewButtonExit = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.panelCover = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize) (this.imageCollection16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.appMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.navBarControlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.tabControlMain)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageTreeView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelTreeView)).BeginInit();
            this.panelTreeView.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.tabControlEditors)).BeginInit();
            this.tabControlEditors.SuspendLayout();
            this.tabProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.tabNone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl4)).BeginInit();
            this.tabSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            this.tabArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            this.tabMeter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            this.tabVariable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            this.tabWeather.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl9)).BeginInit();
            this.panelControl9.SuspendLayout();
            this.tabVariableDefinition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl10)).BeginInit();
            this.panelControl10.SuspendLayout();
            this.tabModification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl11)).BeginInit();
            this.panelControl11.SuspendLayout();
            this.tabMeasure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl12)).BeginInit();
            this.panelControl12.SuspendLayout();
            this.tabReprots.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl13)).BeginInit();
            this.panelControl13.SuspendLayout();
            this.tabRatesGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl14)).BeginInit();
            this.panelControl14.SuspendLayout();
            this.tabRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl15)).BeginInit();
            this.panelControl15.SuspendLayout();
            this.tabRrateConsumptionItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl16)).BeginInit();
            this.panelControl16.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            this.tabRateDemandItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl17)).BeginInit();
            this.panelControl17.SuspendLayout();
            this.xtraScrollableControl2.SuspendLayout();
            this.tabRatePowerFactor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl18)).BeginInit();
            this.panelControl18.SuspendLayout();
            this.tabRateMaxMinMonthly.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl19)).BeginInit();
            this.panelControl19.SuspendLayout();
            this.tabVariableCharges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl20)).BeginInit();
            this.panelControl20.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.tabPageImportExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.tabControlImportExport)).BeginInit();
            this.tabControlImportExport.SuspendLayout();
            this.xtraTabDefault.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.xtraTabPageImportMt1.SuspendLayout();
            this.xtraTabPageExportMt1.SuspendLayout();
            this.xtraTabPageImportCsv.SuspendLayout();
            this.xtraTabPageExportCsv.SuspendLayout();
            this.xtraTabPageTemplate.SuspendLayout();
            this.pageWeather.SuspendLayout();
            this.xtraTabPageCustomDataExport.SuspendLayout();
            this.xtraTabPageImportRates.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.tabPageFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.backstageViewControl)).BeginInit();
            this.backstageViewControl.SuspendLayout();
            this.backstageViewClientControlRecent.SuspendLayout();
            this.backstageViewClientControlOptions.SuspendLayout();
            this.backstageViewClientControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelCover)).BeginInit();
            this.SuspendLayout();
            // 
            // _modificationView
            // 
            resources.ApplyResources(this._modificationView, "_modificationView");
            this._modificationView.EditorType = Sytebex.Shell.EditorNavigationState.Modification;
            this._modificationView.Name = "_modificationView";
            modificationViewModel2.AddEventOnArea = false;
            modificationViewModel2.AddEventOnMeter = false;
            modificationViewModel2.AddEventOnProject = false;
            modificationViewModel2.AddEventOnSite = false;
            modificationViewModel2.ConsumptionPeriodCode = 0;
            modificationViewModel2.DemandKind =
                ((Sytebex.Data.Model.ModificationDemandKind) (0));
            modificationViewModel2.DemandPeriodCode = 0;
            modificationViewModel2.Description = null;
            modificationViewModel2.EndDate = new System.DateTime(((long) (0)));
            modificationViewModel2.HasDemand = false;
            modificationViewModel2.IsAccountForLeapYears = false;
            modificationViewModel2.IsApplyingToConsumption = false;
            modificationViewModel2.IsApplyingToDemand = false;
            modificationViewModel2.IsApplyingToSumTOUonly = false;
            modificationViewModel2.IsApplyingToYear1Baseline = false;
            modificationViewModel2.IsAutomaticAbsoluteMode = false;
            modificationViewModel2.IsAutomaticFractionalMode = false;
            modificationViewModel2.IsDemandLikeConsumption = false;
            modificationViewModel2.IsDemandYearly = false;
            modificationViewModel2.IsLoaded = false;
            modificationViewModel2.IsManualDirectMode = false;
            modificationViewModel2.IsManualRegressionMode = false;
            modificationViewModel2.IsMatchExludedBills = false;
            modificationViewModel2.IsMatchIncludedBills = false;
            modificationViewModel2.IsMultiTOU = false;
            modificationViewModel2.IsShowingInTuningContract = false;
            modificationViewModel2.IsUtilityCost = false;
            modificationViewModel2.MinRepeatItemCount = 0;
            modificationViewModel2.ModificationType =
                ((Sytebex.Data.Model.ModificationKind) (0));
            modificationViewModel2.Name = null;
            modificationViewModel2.Notes = null;
            modificationViewModel2.ParentView = this._modificationView;
            modificationViewModel2.PowerFactorPeriodCode = 0;
            modificationViewModel2.RepeatItemCount = 0;
            modificationViewModel2.RepeatItemsThrough = new System.DateTime(((long) (0)));
            modificationViewModel2.StartDate = new System.DateTime(((long) (0)));
            modificationViewModel2.SupplyPeriodCode = 0;
            modificationViewModel2.TimePeriodKind =
                ((Sytebex.Data.Model.ModificationPeriodKind) (0));
            modificationViewModel2.TuningType =
                ((Sytebex.Data.Model.TuningType) (0));
            this._modificationView.ViewModel = modificationViewModel2;
            // 
            // imageCollection16
            // 
            this.imageCollection16.ImageStream =
                ((DevExpress.Utils.ImageCollectionStreamer)
                    (resources.GetObject("imageCollection16.ImageStream")));
            this.imageCollection16.Images.SetKeyName(0, "new.png");
            this.imageCollection16.Images.SetKeyName(1, "open.png");
            this.imageCollection16.Images.SetKeyName(2, "open_in_place.png");
            this.imageCollection16.InsertImage(Sytebex.Shell.Resources.MainResource.save, "save",
                typeof (Sytebex.Shell.Resources.MainResource), 3);
            this.imageCollection16.Images.SetKeyName(3, "save");
            this.imageCollection16.InsertImage(Sytebex.Shell.Resources.MainResource.save_as, "save_as",
                typeof (Sytebex.Shell.Resources.MainResource), 4);
            this.imageCollection16.Images.SetKeyName(4, "save_as");
            this.imageCollection16.InsertImage(Sytebex.Shell.Resources.MainResource.close_file, "close_file",
                typeof (Sytebex.Shell.Resources.MainResource), 5);
            this.imageCollection16.Images.SetKeyName(5, "close_file");
            this.imageCollection16.Images.SetKeyName(6, "exit.png");
            this.imageCollection16.InsertImage(Sytebex.Shell.Resources.MainResource.edit, "edit",
                typeof (Sytebex.Shell.Resources.MainResource), 7);
            this.imageCollection16.Images.SetKeyName(7, "edit");
            this.imageCollection16.InsertImage(Sytebex.Shell.Resources.MainResource.export, "export",
                typeof (Sytebex.Shell.Resources.MainResource), 8);
            this.imageCollection16.Images.SetKeyName(8, "export");
            this.imageCollection16.InsertImage(Sytebex.Shell.Resources.MainResource.report, "report",
                typeof (Sytebex.Shell.Resources.MainResource), 9);
            this.imageCollection16.Images.SetKeyName(9, "report");
            this.imageCollection16.InsertImage(Sytebex.Shell.Resources.MainResource.settings, "settings",
                typeof (Sytebex.Shell.Resources.MainResource), 10);
            this.imageCollection16.Images.SetKeyName(10, "settings");
            this.imageCollection16.Images.SetKeyName(11, "form.png");
            this.imageCollection16.Images.SetKeyName(12, "tiles_horiz.png");
            this.imageCollection16.Images.SetKeyName(13, "Ribbon_Search_16x16.png");
            // 
            // ribbonControl
            // 
            this.ribbonControl.ApplicationButtonKeyTip = "F";
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.ApplicationIcon = Sytebex.Shell.Properties.Resources.CyriRelLogo;
            // 
            // ribbonControl.ExpandCollapseItem
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Images = this.imageCollection16;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[]
            {
                this.ribbonControl.ExpandCollapseItem,
                this.iNew,
                this.iOpen,
                this.iSave,
                this.iSaveAs,
                this.iExit,
                this.iRecalculateAll,
                this.iFindPanel,
                this.barBackProcessStatus,
                this.barStatusText,
                this.siTools,
                this.barButtonItemRecalculateAllBillStartDates,
                this.barSubItem2,
                this.barAccessLevel,
                this.barSpring,
                this.barSpace1,
                this.barSpace2
            });
            this.ribbonControl.MaxItemId = 4;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[]
            {
                this.ribbonPageHome,
                this.ribbonPageEditor
            });
            this.ribbonControl.QuickToolbarItemLinks.Add(this.iNew);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.iOpen);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.iSave, true);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.iSaveAs);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.siTools, true);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.iFindPanel);
            this.ribbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            this.ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Above;
            // 
            // iNew
            // 
            resources.ApplyResources(this.iNew, "iNew");
            this.iNew.Glyph = Sytebex.Shell.Properties.Resources.additem_16x16;
            this.iNew.Id = 1;
            this.iNew.LargeGlyph = Sytebex.Shell.Properties.Resources.additem_32x32;
            this.iNew.Name = "iNew";
            this.iNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iNew_ItemClick);
            // 
            // iOpen
            // 
            resources.ApplyResources(this.iOpen, "iOpen");
            this.iOpen.Glyph = Sytebex.Shell.Properties.Resources.open_16x16;
            this.iOpen.Id = 2;
            this.iOpen.ItemShortcut =
                new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.iOpen.LargeGlyph = Sytebex.Shell.Properties.Resources.open_32x32;
            this.iOpen.Name = "iOpen";
            this.iOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iOpen_ItemClick);
            // 
            // iSave
            // 
            resources.ApplyResources(this.iSave, "iSave");
            this.iSave.Glyph = Sytebex.Shell.Properties.Resources.save_16x16;
            this.iSave.GlyphDisabled = Sytebex.Shell.Properties.Resources.save_disabled_16x16;
            this.iSave.Id = 16;
            this.iSave.ItemShortcut =
                new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.iSave.LargeGlyph = Sytebex.Shell.Properties.Resources.save_32x32;
            this.iSave.LargeGlyphDisabled = Sytebex.Shell.Properties.Resources.save_disabled_32x32;
            this.iSave.Name = "iSave";
            this.iSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSave_ItemClick);
            // 
            // iSaveAs
            // 
            resources.ApplyResources(this.iSaveAs, "iSaveAs");
            this.iSaveAs.Glyph = Sytebex.Shell.Properties.Resources.savedialog_16x16;
            this.iSaveAs.GlyphDisabled = Sytebex.Shell.Properties.Resources.savedialog_disabled_16x16;
            this.iSaveAs.Id = 17;
            this.iSaveAs.LargeGlyph = Sytebex.Shell.Properties.Resources.savedialog_32x32;
            this.iSaveAs.LargeGlyphDisabled = Sytebex.Shell.Properties.Resources.savedialog_disabled_32x32;
            this.iSaveAs.Name = "iSaveAs";
            this.iSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSaveAs_ItemClick);
            // 
            // iExit
            // 
            resources.ApplyResources(this.iExit, "iExit");
            this.iExit.Glyph = Sytebex.Shell.Properties.Resources.close_16x16;
            this.iExit.Id = 20;
            this.iExit.LargeGlyph = Sytebex.Shell.Properties.Resources.close_32x32;
            this.iExit.Name = "iExit";
            this.iExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iExit_ItemClick);
            // 
            // iRecalculateAll
            // 
            resources.ApplyResources(this.iRecalculateAll, "iRecalculateAll");
            this.iRecalculateAll.Glyph = Sytebex.Shell.Properties.Resources.calculationoptions_16x16;
            this.iRecalculateAll.Id = 1;
            this.iRecalculateAll.LargeGlyph = Sytebex.Shell.Properties.Resources.calculationoptions_32x32;
            this.iRecalculateAll.Name = "iRecalculateAll";
            this.iRecalculateAll.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemrecalculateAll_ItemClick);
            // 
            // iFindPanel
            // 
            this.iFindPanel.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.iFindPanel, "iFindPanel");
            this.iFindPanel.Glyph = Sytebex.Shell.Properties.Resources.zoom_16x16;
            this.iFindPanel.Id = 2;
            this.iFindPanel.LargeGlyph = Sytebex.Shell.Properties.Resources.zoom_32x32;
            this.iFindPanel.Name = "iFindPanel";
            this.iFindPanel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iFindPanel_ItemClick);
            // 
            // barBackProcessStatus
            // 
            this.barBackProcessStatus.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.barBackProcessStatus.Id = 5;
            this.barBackProcessStatus.LargeGlyph = Sytebex.Shell.Properties.Resources.database_32x32;
            this.barBackProcessStatus.Name = "barBackProcessStatus";
            this.barBackProcessStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barBackProcessStatus.Width = 250;
            // 
            // barStatusText
            // 
            resources.ApplyResources(this.barStatusText, "barStatusText");
            this.barStatusText.Id = 6;
            this.barStatusText.Name = "barStatusText";
            this.barStatusText.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // siTools
            // 
            resources.ApplyResources(this.siTools, "siTools");
            this.siTools.Glyph = Sytebex.Shell.Properties.Resources.ide_16x16;
            this.siTools.Id = 13;
            this.siTools.LargeGlyph = Sytebex.Shell.Properties.Resources.ide_32x32;
            this.siTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
            {
                new DevExpress.XtraBars.LinkPersistInfo(this.iRecalculateAll)
            });
            this.siTools.Name = "siTools";
            // 
            // barButtonItemRecalculateAllBillStartDates
            // 
            resources.ApplyResources(this.barButtonItemRecalculateAllBillStartDates,
                "barButtonItemRecalculateAllBillStartDates");
            this.barButtonItemRecalculateAllBillStartDates.Glyph =
                Sytebex.Shell.Properties.Resources.kpi_16x16;
            this.barButtonItemRecalculateAllBillStartDates.Id = 14;
            this.barButtonItemRecalculateAllBillStartDates.LargeGlyph =
                Sytebex.Shell.Properties.Resources.kpi_32x32;
            this.barButtonItemRecalculateAllBillStartDates.Name = "barButtonItemRecalculateAllBillStartDates";
            this.barButtonItemRecalculateAllBillStartDates.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRecalculateAllBillStartDates_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 16;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
            {
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRecalculateAllBillStartDates)
            });
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barAccessLevel
            // 
            this.barAccessLevel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barAccessLevel, "barAccessLevel");
            this.barAccessLevel.Id = 1;
            this.barAccessLevel.Name = "barAccessLevel";
            this.barAccessLevel.ShowImageInToolbar = false;
            this.barAccessLevel.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barSpring
            // 
            this.barSpring.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barSpring.Id = 1;
            this.barSpring.Name = "barSpring";
            this.barSpring.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barSpace1
            // 
            this.barSpace1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barSpace1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.barSpace1.Id = 2;
            this.barSpace1.Name = "barSpace1";
            this.barSpace1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barSpace2
            // 
            this.barSpace2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barSpace2.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.barSpace2.Id = 3;
            this.barSpace2.Name = "barSpace2";
            this.barSpace2.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barSpace2.Width = 40;
            // 
            // ribbonPageHome
            // 
            this.ribbonPageHome.Name = "ribbonPageHome";
            resources.ApplyResources(this.ribbonPageHome, "ribbonPageHome");
            this.ribbonPageHome.Visible = false;
            // 
            // ribbonPageEditor
            // 
            this.ribbonPageEditor.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
            {
                this.ribbonPageGroupCalculation,
                this.ribbonPageGroupEdit,
                this.ribbonPageGroupMeter
            });
            this.ribbonPageEditor.Name = "ribbonPageEditor";
            resources.ApplyResources(this.ribbonPageEditor, "ribbonPageEditor");
            this.ribbonPageEditor.Visible = false;
            // 
            // ribbonPageGroupCalculation
            // 
            this.ribbonPageGroupCalculation.Name = "ribbonPageGroupCalculation";
            resources.ApplyResources(this.ribbonPageGroupCalculation, "ribbonPageGroupCalculation");
            // ribbonPageGroupEdit
            // 
            this.ribbonPageGroupEdit.Name = "ribbonPageGroupEdit";
            resources.ApplyResources(this.ribbonPageGroupEdit, "ribbonPageGroupEdit");
            // ribbonPageGroupMeter
            // 
            this.ribbonPageGroupMeter.Name = "ribbonPageGroupMeter";
            resources.ApplyResources(this.ribbonPageGroupMeter, "ribbonPageGroupMeter");
            this.ribbonPageGroupMeter.Visible = false;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.barBackProcessStatus, true);
            this.ribbonStatusBar.ItemLinks.Add(this.barStatusText, true);
            this.ribbonStatusBar.ItemLinks.Add(this.barSpring);
            this.ribbonStatusBar.ItemLinks.Add(this.barSpace1, true);
            this.ribbonStatusBar.ItemLinks.Add(this.barAccessLevel);
            this.ribbonStatusBar.ItemLinks.Add(this.barSpace2);
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            // 
            // appMenu
            // 
            this.appMenu.ItemLinks.Add(this.iNew);
            this.appMenu.ItemLinks.Add(this.iOpen);
            this.appMenu.ItemLinks.Add(this.iSave, true);
            this.appMenu.ItemLinks.Add(this.iSaveAs);
            this.appMenu.ItemLinks.Add(this.siTools, true);
            this.appMenu.ItemLinks.Add(this.iFindPanel);
            this.appMenu.ItemLinks.Add(this.iExit, true);
            this.appMenu.Name = "appMenu";
            this.appMenu.Ribbon = this.ribbonControl;
            this.appMenu.ShowRightPane = true;
            // 
            // skinsRibbonPageGroup
            // 
            this.skinsRibbonPageGroup.Name = "skinsRibbonPageGroup";
            // 
            // ribbonPage3
            // 
            this.ribbonPage3.Name = "ribbonPage3";
            resources.ApplyResources(this.ribbonPage3, "ribbonPage3");
            // 
            // exitRibbonPageGroup
            // 
            this.exitRibbonPageGroup.ItemLinks.Add(this.iExit);
            this.exitRibbonPageGroup.Name = "exitRibbonPageGroup";
            resources.ApplyResources(this.exitRibbonPageGroup, "exitRibbonPageGroup");
            // 
            // fileRibbonPageGroup
            // 
            this.fileRibbonPageGroup.ItemLinks.Add(this.iNew);
            this.fileRibbonPageGroup.ItemLinks.Add(this.iOpen);
            this.fileRibbonPageGroup.ItemLinks.Add(this.iSave);
            this.fileRibbonPageGroup.ItemLinks.Add(this.iSaveAs);
            this.fileRibbonPageGroup.Name = "fileRibbonPageGroup";
            resources.ApplyResources(this.fileRibbonPageGroup, "fileRibbonPageGroup");
            // 
            // navBarControlMain
            // 
            this.navBarControlMain.ActiveGroup = this.navBarTreeView;
            this.navBarControlMain.AllowDrop = false;
            this.navBarControlMain.Appearance.ItemActive.BackColor =
                ((System.Drawing.Color)
                    (resources.GetObject("navBarControlMain.Appearance.ItemActive.BackColor")));
            this.navBarControlMain.Appearance.ItemActive.BackColor2 =
                ((System.Drawing.Color)
                    (resources.GetObject("navBarControlMain.Appearance.ItemActive.BackColor2")));
            this.navBarControlMain.Appearance.ItemActive.Options.UseBackColor = true;
            this.navBarControlMain.Appearance.ItemPressed.BackColor =
                ((System.Drawing.Color)
                    (resources.GetObject("navBarControlMain.Appearance.ItemPressed.BackColor")));
            this.navBarControlMain.Appearance.ItemPressed.BackColor2 =
                ((System.Drawing.Color)
                    (resources.GetObject("navBarControlMain.Appearance.ItemPressed.BackColor2")));
            this.navBarControlMain.Appearance.ItemPressed.Options.UseBackColor = true;
            resources.ApplyResources(this.navBarControlMain, "navBarControlMain");
            this.navBarControlMain.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.navBarControlMain.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[]
            {
                this.navBarTreeView,
                this.navBarReporting,
                this.navBarImportExport,
                this.navBarSettings
            });
            this.navBarControlMain.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[]
            {
                this.inboxItem,
                this.outboxItem,
                this.draftsItem,
                this.trashItem,
                this.calendarItem,
                this.tasksItem,
                this.navBarSubListView,
                this.navBarSubTreeView,
                this.navBarSubImportMt1,
                this.navBarSubImportCsv,
                this.navBarSubExportMt1,
                this.navBarSubExportCsv,
                this.navBarSubManageTemplates,
                this.navBarSubWeather,
                this.navBarSubVariables,
                this.navBarRates
            });
            this.navBarControlMain.Name = "navBarControlMain";
            this.navBarControlMain.OptionsNavPane.AnimationFramesCount = 8;
            this.navBarControlMain.OptionsNavPane.CollapsedWidth =
                ((int) (resources.GetObject("resource.CollapsedWidth")));
            this.navBarControlMain.OptionsNavPane.ExpandedWidth =
                ((int) (resources.GetObject("resource.ExpandedWidth")));
            this.navBarControlMain.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControlMain.SmallImages = this.imageCollection16;
            this.navBarControlMain.View =
                new DevExpress.XtraNavBar.ViewInfo.SkinNavigationPaneViewInfoRegistrator();
            this.navBarControlMain.MouseDown +=
                new System.Windows.Forms.MouseEventHandler(this.navBarControlMain_MouseDown);
            // 
            // navBarTreeView
            // 
            this.navBarTreeView.AppearancePressed.BackColor =
                ((System.Drawing.Color)
                    (resources.GetObject("navBarTreeView.AppearancePressed.BackColor")));
            this.navBarTreeView.AppearancePressed.BackColor2 =
                ((System.Drawing.Color)
                    (resources.GetObject("navBarTreeView.AppearancePressed.BackColor2")));
            this.navBarTreeView.AppearancePressed.ForeColor =
                ((System.Drawing.Color)
                    (resources.GetObject("navBarTreeView.AppearancePressed.ForeColor")));
            this.navBarTreeView.AppearancePressed.Options.UseBackColor = true;
            this.navBarTreeView.AppearancePressed.Options.UseForeColor = true;
            resources.ApplyResources(this.navBarTreeView, "navBarTreeView");
            this.navBarTreeView.Expanded = true;
            this.navBarTreeView.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[]
            {
                new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSubTreeView),
                new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSubListView),
                new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSubWeather),
                new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSubVariables),
                new DevExpress.XtraNavBar.NavBarItemLink(this.navBarRates)
            });
            this.navBarTreeView.Name = "navBarTreeView";
            this.navBarTreeView.ItemChanged +=
                new System.EventHandler(this.navBarTreeView_ItemChanged);
            // 
            // navBarSubTreeView
            // 
            resources.ApplyResources(this.navBarSubTreeView, "navBarSubTreeView");
            this.navBarSubTreeView.Name = "navBarSubTreeView";
            this.navBarSubTreeView.LinkClicked +=
                new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarSubTreeView_LinkClicked);
            // 
            // navBarSubListView
            // 
            resources.ApplyResources(this.navBarSubListView, "navBarSubListView");
            this.navBarSubListView.Name = "navBarSubListView";
            this.navBarSubListView.LinkClicked +=
                new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarSubListView_LinkClicked);
            // 
            // navBarSubWeather
            // 
            resources.ApplyResources(this.navBarSubWeather, "navBarSubWeather");
            this.navBarSubWeather.Name = "navBarSubWeather";
            this.navBarSubWeather.LinkClicked +=
                new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarSubWeather_LinkClicked);
            // 
            // navBarSubVariables
            // 
            resources.ApplyResources(this.navBarSubVariables, "navBarSubVariables");
            this.navBarSubVariables.Name = "navBarSubVariables";
            this.navBarSubVariables.LinkClicked +=
                new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarSubVariables_LinkClicked);
            // 
            // navBarRates
            // 
            resources.ApplyResources(this.navBarRates, "navBarRates");
            this.navBarRates.Name = "navBarRates";
            this.navBarRates.LinkClicked +=
                new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarRates_LinkClicked);
            // 
            // navBarReporting
            // 
            resources.ApplyResources(this.navBarReporting, "navBarReporting");
            this.navBarReporting.Name = "navBarReporting";
            this.navBarReporting.ItemChanged += new System.EventHandler(this.navBarReporting_ItemChanged);
            // navBarImportExport
            // 
            resources.ApplyResources(this.navBarImportExport, "navBarImportExport");
            this.navBarImportExport.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[]
            {
                new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSubImportMt1),
                new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSubImportCsv),
                new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSubExportMt1),
                new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSubExportCsv),
                new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSubManageTemplates)
            });
            this.navBarImportExport.Name = "navBarImportExport";
            this.navBarImportExport.ItemChanged += new System.EventHandler(this.navBarImportExport_ItemChanged);
            // 
            // navBarSubImportMt1
            // 
            resources.ApplyResources(this.navBarSubImportMt1, "navBarSubImportMt1");
            this.navBarSubImportMt1.Name = "navBarSubImportMt1";
            this.navBarSubImportMt1.LinkClicked +=
                new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarSubImportMt1_LinkClicked);
            // 
            // navBarSubImportCsv
            // 
            resources.ApplyResources(this.navBarSubImportCsv, "navBarSubImportCsv");
            this.navBarSubImportCsv.Name = "navBarSubImportCsv";
            this.navBarSubImportCsv.LinkClicked +=
                new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarSubImportCsv_LinkClicked);
            // 
            // navBarSubExportMt1
            // 
            resources.ApplyResources(this.navBarSubExportMt1, "navBarSubExportMt1");
            this.navBarSubExportMt1.Name = "navBarSubExportMt1";
            this.navBarSubExportMt1.LinkClicked +=
                new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarSubExportMt1_LinkClicked);
            // 
            // navBarSubExportCsv
            // 
            resources.ApplyResources(this.navBarSubExportCsv, "navBarSubExportCsv");
            this.navBarSubExportCsv.Name = "navBarSubExportCsv";
            this.navBarSubExportCsv.LinkClicked +=
                new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarSubExportCsv_LinkClicked);
            // 
            // navBarSubManageTemplates
            // 
            resources.ApplyResources(this.navBarSubManageTemplates, "navBarSubManageTemplates");
            this.navBarSubManageTemplates.Name = "navBarSubManageTemplates";
            this.navBarSubManageTemplates.LinkClicked +=
                new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarSubBillTemplate_LinkClicked);
            // 
            // navBarSettings
            // 
            resources.ApplyResources(this.navBarSettings, "navBarSettings");
            this.navBarSettings.Name = "navBarSettings";
            this.navBarSettings.ItemChanged += new System.EventHandler(this.navBarSettings_ItemChanged);
            // 
            // inboxItem
            // 
            resources.ApplyResources(this.inboxItem, "inboxItem");
            this.inboxItem.Name = "inboxItem";
            // 
            // outboxItem
            // 
            resources.ApplyResources(this.outboxItem, "outboxItem");
            this.outboxItem.Name = "outboxItem";
            // 
            // draftsItem
            // 
            resources.ApplyResources(this.draftsItem, "draftsItem");
            this.draftsItem.Name = "draftsItem";
            // 
            // trashItem
            // 
            resources.ApplyResources(this.trashItem, "trashItem");
            this.trashItem.Name = "trashItem";
            // 
            // calendarItem
            // 
            resources.ApplyResources(this.calendarItem, "calendarItem");
            this.calendarItem.Name = "calendarItem";
            // 
            // tasksItem
            // 
            resources.ApplyResources(this.tasksItem, "tasksItem");
            this.tasksItem.Name = "tasksItem";
            // 
            // tabControlMain
            // 
            this.tabControlMain.Appearance.BackColor =
                ((System.Drawing.Color) (resources.GetObject("tabControlMain.Appearance.BackColor")));
            this.tabControlMain.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedTabPage = this.tabPageTreeView;
            this.tabControlMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]
            {
                this.tabPageTreeView,
                this.tabPageImportExport,
                this.tabPageSettings,
                this.tabPageFile
            });
            this.tabControlMain.TabStop = false;
            this.tabControlMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControlMain_KeyDown);
            // 
            // tabPageTreeView
            // 
            this.tabPageTreeView.Controls.Add(this.panelTreeView);
            resources.ApplyResources(this.tabPageTreeView, "tabPageTreeView");
            this.tabPageTreeView.Name = "tabPageTreeView";
            // 
            // panelTreeView
            // 
            resources.ApplyResources(this.panelTreeView, "panelTreeView");
            this.panelTreeView.Controls.Add(this.panel2);
            this.panelTreeView.Controls.Add(this.splitterControl1);
            this.panelTreeView.Controls.Add(this.panelLeft);
            this.panelTreeView.Name = "panelTreeView";
            this.panelTreeView.SizeChanged += new System.EventHandler(this.panelTreeView_SizeChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.tabControlEditors);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tabControlEditors
            // 
            this.tabControlEditors.Appearance.BackColor =
                ((System.Drawing.Color) (resources.GetObject("tabControlEditors.Appearance.BackColor")));
            this.tabControlEditors.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.tabControlEditors, "tabControlEditors");
            this.tabControlEditors.Name = "tabControlEditors";
            this.tabControlEditors.SelectedTabPage = this.tabProject;
            this.tabControlEditors.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]
            {
                this.tabNone,
                this.tabProject,
                this.tabSite,
                this.tabArea,
                this.tabMeter,
                this.tabVariable,
                this.tabWeather,
                this.tabVariableDefinition,
                this.tabModification,
                this.tabMeasure,
                this.tabReprots,
                this.tabRatesGroup,
                this.tabRate,
                this.tabRrateConsumptionItem,
                this.tabRateDemandItem,
                this.tabRatePowerFactor,
                this.tabRateMaxMinMonthly,
                this.tabVariableCharges
            });
            this.tabControlEditors.TabStop = false;
            this.tabControlEditors.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControlEditors_KeyDown);
            // 
            // tabProject
            // 
            this.tabProject.Controls.Add(this.panelControl3);
            resources.ApplyResources(this.tabProject, "tabProject");
            this.tabProject.Name = "tabProject";
            // 
            // panelControl3
            // 
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Controls.Add(this._projectView);
            this.panelControl3.Name = "panelControl3";
            // 
            // _projectView
            // 
            resources.ApplyResources(this._projectView, "_projectView");
            this._projectView.EditorType = Sytebex.Shell.EditorNavigationState.Project;
            this._projectView.Name = "_projectView";
            // 
            // tabNone
            // 
            this.tabNone.Controls.Add(this.panelControl4);
            this.tabNone.Name = "tabNone";
            resources.ApplyResources(this.tabNone, "tabNone");
            // 
            // panelControl4
            // 
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // tabSite
            // 
            this.tabSite.Controls.Add(this.panelControl5);
            resources.ApplyResources(this.tabSite, "tabSite");
            this.tabSite.Name = "tabSite";
            // 
            // panelControl5
            // 
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.Controls.Add(this._siteView);
            this.panelControl5.Name = "panelControl5";
            // 
            // _siteView
            // 
            resources.ApplyResources(this._siteView, "_siteView");
            this._siteView.EditorType = Sytebex.Shell.EditorNavigationState.Site;
            this._siteView.Name = "_siteView";
            // 
            // tabArea
            // 
            this.tabArea.Controls.Add(this.panelControl6);
            resources.ApplyResources(this.tabArea, "tabArea");
            this.tabArea.Name = "tabArea";
            // panelControl6
            // 
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.Controls.Add(this._areaView);
            this.panelControl6.Name = "panelControl6";
            // 
            // _areaView
            // 
            resources.ApplyResources(this._areaView, "_areaView");
            this._areaView.EditorType = Sytebex.Shell.EditorNavigationState.Area;
            this._areaView.Name = "_areaView";
            // 
            // tabMeter
            // 
            this.tabMeter.Controls.Add(this.panelControl7);
            resources.ApplyResources(this.tabMeter, "tabMeter");
            this.tabMeter.Name = "tabMeter";
            // panelControl7
            // 
            resources.ApplyResources(this.panelControl7, "panelControl7");
            this.panelControl7.Controls.Add(this._meterView);
            this.panelControl7.Name = "panelControl7";
            // 
            // _meterView
            // 
            resources.ApplyResources(this._meterView, "_meterView");
            this._meterView.EditorType = Sytebex.Shell.EditorNavigationState.Meter;
            this._meterView.Name = "_meterView";
            // 
            // tabVariable
            // 
            this.tabVariable.Controls.Add(this.panelControl8);
            this.tabVariable.Name = "tabVariable";
            resources.ApplyResources(this.tabVariable, "tabVariable");
            // panelControl8
            // 
            resources.ApplyResources(this.panelControl8, "panelControl8");
            this.panelControl8.Controls.Add(this._variableView);
            this.panelControl8.Name = "panelControl8";
            // 
            // _variableView
            // 
            resources.ApplyResources(this._variableView, "_variableView");
            this._variableView.EditorType = Sytebex.Shell.EditorNavigationState.Variable;
            this._variableView.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this._variableView.LookAndFeel.UseDefaultLookAndFeel = false;
            this._variableView.Name = "_variableView";
            // 
            // tabWeather
            // 
            this.tabWeather.Controls.Add(this.panelControl9);
            this.tabWeather.Name = "tabWeather";
            resources.ApplyResources(this.tabWeather, "tabWeather");
            // panelControl9
            // 
            resources.ApplyResources(this.panelControl9, "panelControl9");
            this.panelControl9.Controls.Add(this._weatherView);
            this.panelControl9.Name = "panelControl9";
            // 
            // _weatherView
            // 
            resources.ApplyResources(this._weatherView, "_weatherView");
            this._weatherView.EditorType = Sytebex.Shell.EditorNavigationState.Weather;
            this._weatherView.Name = "_weatherView";
            // 
            // tabVariableDefinition
            // 
            this.tabVariableDefinition.Controls.Add(this.panelControl10);
            this.tabVariableDefinition.Name = "tabVariableDefinition";
            resources.ApplyResources(this.tabVariableDefinition, "tabVariableDefinition");
            // panelControl10
            // 
            resources.ApplyResources(this.panelControl10, "panelControl10");
            this.panelControl10.Controls.Add(this._variableDefinitionView);
            this.panelControl10.Name = "panelControl10";
            // 
            // _variableDefinitionView
            // 
            resources.ApplyResources(this._variableDefinitionView, "_variableDefinitionView");
            this._variableDefinitionView.EditorType = Sytebex.Shell.EditorNavigationState.VariableDefinition;
            this._variableDefinitionView.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this._variableDefinitionView.LookAndFeel.UseDefaultLookAndFeel = false;
            this._variableDefinitionView.Name = "_variableDefinitionView";
            // 
            // tabModification
            // 
            this.tabModification.Controls.Add(this.panelControl11);
            this.tabModification.Name = "tabModification";
            resources.ApplyResources(this.tabModification, "tabModification");
            // panelControl11
            // 
            resources.ApplyResources(this.panelControl11, "panelControl11");
            this.panelControl11.Controls.Add(this._modificationView);
            this.panelControl11.Name = "panelControl11";
            // 
            // tabMeasure
            // 
            this.tabMeasure.Controls.Add(this.panelControl12);
            this.tabMeasure.Name = "tabMeasure";
            resources.ApplyResources(this.tabMeasure, "tabMeasure");
            // panelControl12
            // 
            resources.ApplyResources(this.panelControl12, "panelControl12");
            this.panelControl12.Controls.Add(this._measureView);
            this.panelControl12.Name = "panelControl12";
            // 
            // _measureView
            // 
            resources.ApplyResources(this._measureView, "_measureView");
            this._measureView.EditorType = Sytebex.Shell.EditorNavigationState.Measure;
            this._measureView.Name = "_measureView";
            measureViewModel3.ConsumptionPeriod = 0;
            measureViewModel3.DemandKind = ((Sytebex.Data.Model.MeasureDemandKind) (0));
            measureViewModel3.DemandPeriod = 0;
            measureViewModel3.DisplayedEndDate = new System.DateTime(((long) (0)));
            measureViewModel3.DisplayedStartDate = new System.DateTime(((long) (0)));
            measureViewModel3.IsCostOnlyMode = false;
            measureViewModel3.IsDemandLikeConsumption = false;
            measureViewModel3.IsDemandYearly = false;
            measureViewModel3.IsLoaded = false;
            measureViewModel3.IsManualDirectMode = false;
            measureViewModel3.IsManualRegressionMode = false;
            measureViewModel3.IsUtilityCost = false;
            measureViewModel3.MeasureType = ((Sytebex.Data.Model.MeasureKind) (0));
            measureViewModel3.MinRepeatItemCount = 0;
            measureViewModel3.Name = null;
            measureViewModel3.Notes = null;
            measureViewModel3.PowerFactorPeriod = 0;
            measureViewModel3.RepeatItemCount = 0;
            measureViewModel3.RepeatItemsThrough = new System.DateTime(((long) (0)));
            measureViewModel3.SupplyPeriod = 0;
            measureViewModel3.TimePeriodKind = ((Sytebex.Data.Model.MeasurePeriodKind) (0));
            this._measureView.ViewModel = measureViewModel3;
            // 
            // tabReprots
            // 
            this.tabReprots.Controls.Add(this.panelControl13);
            this.tabReprots.Name = "tabReprots";
            resources.ApplyResources(this.tabReprots, "tabReprots");
            // panelControl13
            // 
            resources.ApplyResources(this.panelControl13, "panelControl13");
            this.panelControl13.Controls.Add(this.reportHolderView1);
            this.panelControl13.Name = "panelControl13";
            // 
            // reportHolderView1
            // 
            resources.ApplyResources(this.reportHolderView1, "reportHolderView1");
            this.reportHolderView1.EditorType = Sytebex.Shell.EditorNavigationState.Reports;
            this.reportHolderView1.Name = "reportHolderView1";
            // 
            // tabRatesGroup
            // 
            this.tabRatesGroup.Controls.Add(this.panelControl14);
            this.tabRatesGroup.Name = "tabRatesGroup";
            resources.ApplyResources(this.tabRatesGroup, "tabRatesGroup");
            // panelControl14
            // 
            resources.ApplyResources(this.panelControl14, "panelControl14");
            this.panelControl14.Controls.Add(this._rateGroupView);
            this.panelControl14.Name = "panelControl14";
            // 
            // _rateGroupView
            // 
            resources.ApplyResources(this._rateGroupView, "_rateGroupView");
            this._rateGroupView.EditorType = Sytebex.Shell.EditorNavigationState.RateGroup;
            this._rateGroupView.Name = "_rateGroupView";
            // 
            // tabRate
            // 
            this.tabRate.Controls.Add(this.panelControl15);
            this.tabRate.Name = "tabRate";
            resources.ApplyResources(this.tabRate, "tabRate");
            // panelControl15
            // 
            resources.ApplyResources(this.panelControl15, "panelControl15");
            this.panelControl15.Controls.Add(this._rateView);
            this.panelControl15.Name = "panelControl15";
            // 
            // _rateView
            // 
            resources.ApplyResources(this._rateView, "_rateView");
            this._rateView.EditorType = Sytebex.Shell.EditorNavigationState.Rate;
            this._rateView.LabelNameVisible = false;
            this._rateView.Name = "_rateView";
            // 
            // tabRrateConsumptionItem
            // 
            this.tabRrateConsumptionItem.Controls.Add(this.panelControl16);
            this.tabRrateConsumptionItem.Name = "tabRrateConsumptionItem";
            resources.ApplyResources(this.tabRrateConsumptionItem, "tabRrateConsumptionItem");
            // panelControl16
            // 
            resources.ApplyResources(this.panelControl16, "panelControl16");
            this.panelControl16.Controls.Add(this.xtraScrollableControl1);
            this.panelControl16.Name = "panelControl16";
            // 
            // xtraScrollableControl1
            // 
            resources.ApplyResources(this.xtraScrollableControl1, "xtraScrollableControl1");
            this.xtraScrollableControl1.Controls.Add(this._rateConsumptionItemView);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.TabStop = false;
            // 
            // _rateConsumptionItemView
            // 
            this._rateConsumptionItemView.EditorType = Sytebex.Shell.EditorNavigationState.RateConsumptionItem;
            this._rateConsumptionItemView.LabelNameVisible = false;
            resources.ApplyResources(this._rateConsumptionItemView, "_rateConsumptionItemView");
            this._rateConsumptionItemView.Name = "_rateConsumptionItemView";
            // 
            // tabRateDemandItem
            // 
            this.tabRateDemandItem.Controls.Add(this.panelControl17);
            this.tabRateDemandItem.Name = "tabRateDemandItem";
            resources.ApplyResources(this.tabRateDemandItem, "tabRateDemandItem");
            // panelControl17
            // 
            resources.ApplyResources(this.panelControl17, "panelControl17");
            this.panelControl17.Controls.Add(this.xtraScrollableControl2);
            this.panelControl17.Name = "panelControl17";
            // 
            // xtraScrollableControl2
            // 
            resources.ApplyResources(this.xtraScrollableControl2, "xtraScrollableControl2");
            this.xtraScrollableControl2.Controls.Add(this._rateDemandItemView);
            this.xtraScrollableControl2.Name = "xtraScrollableControl2";
            this.xtraScrollableControl2.TabStop = false;
            // 
            // _rateDemandItemView
            // 
            this._rateDemandItemView.EditorType = Sytebex.Shell.EditorNavigationState.RateDemandItem;
            this._rateDemandItemView.LabelNameVisible = false;
            resources.ApplyResources(this._rateDemandItemView, "_rateDemandItemView");
            this._rateDemandItemView.Name = "_rateDemandItemView";
            // 
            // tabRatePowerFactor
            // 
            this.tabRatePowerFactor.Controls.Add(this.panelControl18);
            this.tabRatePowerFactor.Name = "tabRatePowerFactor";
            resources.ApplyResources(this.tabRatePowerFactor, "tabRatePowerFactor");
            // panelControl18
            // 
            resources.ApplyResources(this.panelControl18, "panelControl18");
            this.panelControl18.Controls.Add(this._ratePowerFactorItemView);
            this.panelControl18.Name = "panelControl18";
            // 
            // _ratePowerFactorItemView
            // 
            resources.ApplyResources(this._ratePowerFactorItemView, "_ratePowerFactorItemView");
            this._ratePowerFactorItemView.EditorType = Sytebex.Shell.EditorNavigationState.RatePowerFactorItem;
            this._ratePowerFactorItemView.LabelNameVisible = false;
            this._ratePowerFactorItemView.Name = "_ratePowerFactorItemView";
            // 
            // tabRateMaxMinMonthly
            // 
            this.tabRateMaxMinMonthly.Controls.Add(this.panelControl19);
            this.tabRateMaxMinMonthly.Name = "tabRateMaxMinMonthly";
            resources.ApplyResources(this.tabRateMaxMinMonthly, "tabRateMaxMinMonthly");
            // panelControl19
            // 
            resources.ApplyResources(this.panelControl19, "panelControl19");
            this.panelControl19.Controls.Add(this._rateMaxMinMonthlyItemView);
            this.panelControl19.Name = "panelControl19";
            // 
            // _rateMaxMinMonthlyItemView
            // 
            resources.ApplyResources(this._rateMaxMinMonthlyItemView, "_rateMaxMinMonthlyItemView");
            this._rateMaxMinMonthlyItemView.EditorType = Sytebex.Shell.EditorNavigationState.RateMaxMinMonthlyItem;
            this._rateMaxMinMonthlyItemView.LabelNameVisible = false;
            this._rateMaxMinMonthlyItemView.Name = "_rateMaxMinMonthlyItemView";
            // 
            // tabVariableCharges
            // 
            this.tabVariableCharges.Controls.Add(this.panelControl20);
            this.tabVariableCharges.Name = "tabVariableCharges";
            resources.ApplyResources(this.tabVariableCharges, "tabVariableCharges");
            // panelControl20
            // 
            resources.ApplyResources(this.panelControl20, "panelControl20");
            this.panelControl20.Controls.Add(this._variableChargeView);
            this.panelControl20.Name = "panelControl20";
            // 
            // _variableChargeView
            // 
            resources.ApplyResources(this._variableChargeView, "_variableChargeView");
            this._variableChargeView.EditorType = Sytebex.Shell.EditorNavigationState.VariableCharge;
            this._variableChargeView.LabelNameVisible = false;
            this._variableChargeView.Name = "_variableChargeView";
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            this.splitterControl1.SplitterMoving +=
                new System.Windows.Forms.SplitterEventHandler(this.splitterControl1_SplitterMoving);
            this.splitterControl1.SplitterMoved +=
                new System.Windows.Forms.SplitterEventHandler(this.splitterControl1_SplitterMoved);
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.Color.Transparent;
            this.panelLeft.Controls.Add(this._treeBundle);
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.SizeChanged += new System.EventHandler(this.panelLeft_SizeChanged);
            // 
            // _treeBundle
            // 
            this._treeBundle.ControlToRepaintInCaseOfPopup = null;
            resources.ApplyResources(this._treeBundle, "_treeBundle");
            this._treeBundle.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this._treeBundle.Name = "_treeBundle";
            // 
            // tabPageImportExport
            // 
            this.tabPageImportExport.Controls.Add(this.tabControlImportExport);
            resources.ApplyResources(this.tabPageImportExport, "tabPageImportExport");
            this.tabPageImportExport.Name = "tabPageImportExport";
            // tabControlImportExport
            // 
            resources.ApplyResources(this.tabControlImportExport, "tabControlImportExport");
            this.tabControlImportExport.Name = "tabControlImportExport";
            this.tabControlImportExport.SelectedTabPage = this.xtraTabDefault;
            this.tabControlImportExport.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]
            {
                this.xtraTabDefault,
                this.xtraTabPageImportMt1,
                this.xtraTabPageExportMt1,
                this.xtraTabPageImportCsv,
                this.xtraTabPageExportCsv,
                this.xtraTabPageTemplate,
                this.pageWeather,
                this.xtraTabPageCustomDataExport,
                this.xtraTabPageImportRates
            });
            // xtraTabDefault
            // 
            this.xtraTabDefault.Controls.Add(this.panelControl1);
            this.xtraTabDefault.Name = "xtraTabDefault";
            resources.ApplyResources(this.xtraTabDefault, "xtraTabDefault");
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.simpleButtonImportRateGroups);
            this.panelControl1.Controls.Add(this.simpleButtonCustomDataExport);
            this.panelControl1.Controls.Add(this.simpleButtonImportWeather);
            this.panelControl1.Controls.Add(this.simpleButtonManageTemplates);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.simpleButtonExportToCsv);
            this.panelControl1.Controls.Add(this.simpleButtonExportMt1);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.labelControlImportWizardHeader);
            this.panelControl1.Controls.Add(this.simpleButtonImportFromCsv);
            this.panelControl1.Controls.Add(this.simpleButtonImportMT1);
            this.panelControl1.Name = "panelControl1";
            // 
            // simpleButtonImportRateGroups
            // 
            resources.ApplyResources(this.simpleButtonImportRateGroups, "simpleButtonImportRateGroups");
            this.simpleButtonImportRateGroups.Name = "simpleButtonImportRateGroups";
            this.simpleButtonImportRateGroups.Click += new System.EventHandler(this.simpleButtonImportRateGroups_Click);
            // 
            // simpleButtonCustomDataExport
            // 
            resources.ApplyResources(this.simpleButtonCustomDataExport, "simpleButtonCustomDataExport");
            this.simpleButtonCustomDataExport.Name = "simpleButtonCustomDataExport";
            this.simpleButtonCustomDataExport.Click += new System.EventHandler(this.simpleButtonCustomDataExport_Click);
            // 
            // simpleButtonImportWeather
            // 
            resources.ApplyResources(this.simpleButtonImportWeather, "simpleButtonImportWeather");
            this.simpleButtonImportWeather.Name = "simpleButtonImportWeather";
            this.simpleButtonImportWeather.Click += new System.EventHandler(this.simpleButtonImportWeather_Click);
            // 
            // simpleButtonManageTemplates
            // 
            resources.ApplyResources(this.simpleButtonManageTemplates, "simpleButtonManageTemplates");
            this.simpleButtonManageTemplates.Name = "simpleButtonManageTemplates";
            this.simpleButtonManageTemplates.Click += new System.EventHandler(this.simpleButtonManageTemplates_Click);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font =
                ((System.Drawing.Font)
                    (resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Name = "labelControl2";
            // 
            // simpleButtonExportToCsv
            // 
            resources.ApplyResources(this.simpleButtonExportToCsv, "simpleButtonExportToCsv");
            this.simpleButtonExportToCsv.Name = "simpleButtonExportToCsv";
            this.simpleButtonExportToCsv.Click += new System.EventHandler(this.simpleButtonExportToCsv_Click);
            // 
            // simpleButtonExportMt1
            // 
            resources.ApplyResources(this.simpleButtonExportMt1, "simpleButtonExportMt1");
            this.simpleButtonExportMt1.Name = "simpleButtonExportMt1";
            this.simpleButtonExportMt1.Click += new System.EventHandler(this.simpleButtonExportMt1_Click);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font =
                ((System.Drawing.Font)
                    (resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControlImportWizardHeader
            // 
            resources.ApplyResources(this.labelControlImportWizardHeader, "labelControlImportWizardHeader");
            this.labelControlImportWizardHeader.Appearance.Font =
                ((System.Drawing.Font)
                    (resources.GetObject("labelControlImportWizardHeader.Appearance.Font")));
            this.labelControlImportWizardHeader.Name = "labelControlImportWizardHeader";
            // 
            // simpleButtonImportFromCsv
            // 
            resources.ApplyResources(this.simpleButtonImportFromCsv, "simpleButtonImportFromCsv");
            this.simpleButtonImportFromCsv.Name = "simpleButtonImportFromCsv";
            this.simpleButtonImportFromCsv.Click += new System.EventHandler(this.simpleButtonImportCsv_Click);
            // 
            // simpleButtonImportMT1
            // 
            resources.ApplyResources(this.simpleButtonImportMT1, "simpleButtonImportMT1");
            this.simpleButtonImportMT1.Name = "simpleButtonImportMT1";
            this.simpleButtonImportMT1.Click += new System.EventHandler(this.simpleButtonImportMt1_Click);
            // xtraTabPageImportMt1
            // 
            this.xtraTabPageImportMt1.Controls.Add(this.userControlMt1Import1);
            this.xtraTabPageImportMt1.Name = "xtraTabPageImportMt1";
            resources.ApplyResources(this.xtraTabPageImportMt1, "xtraTabPageImportMt1");
            // 
            // userControlMt1Import1
            // 
            resources.ApplyResources(this.userControlMt1Import1, "userControlMt1Import1");
            this.userControlMt1Import1.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.userControlMt1Import1.Name = "userControlMt1Import1";
            // 
            // xtraTabPageExportMt1
            // 
            this.xtraTabPageExportMt1.Controls.Add(this.userControlMt1Export1);
            this.xtraTabPageExportMt1.Name = "xtraTabPageExportMt1";
            resources.ApplyResources(this.xtraTabPageExportMt1, "xtraTabPageExportMt1");
            // 
            // userControlMt1Export1
            // 
            resources.ApplyResources(this.userControlMt1Export1, "userControlMt1Export1");
            this.userControlMt1Export1.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.userControlMt1Export1.Name = "userControlMt1Export1";
            // 
            // xtraTabPageImportCsv
            // 
            this.xtraTabPageImportCsv.Controls.Add(this.userControlImportCsv1);
            this.xtraTabPageImportCsv.Name = "xtraTabPageImportCsv";
            resources.ApplyResources(this.xtraTabPageImportCsv, "xtraTabPageImportCsv");
            // 
            // userControlImportCsv1
            // 
            resources.ApplyResources(this.userControlImportCsv1, "userControlImportCsv1");
            this.userControlImportCsv1.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.userControlImportCsv1.Name = "userControlImportCsv1";
            // 
            // xtraTabPageExportCsv
            // 
            this.xtraTabPageExportCsv.Controls.Add(this.userControlExportCsv1);
            this.xtraTabPageExportCsv.Name = "xtraTabPageExportCsv";
            resources.ApplyResources(this.xtraTabPageExportCsv, "xtraTabPageExportCsv");
            // 
            // userControlExportCsv1
            // 
            resources.ApplyResources(this.userControlExportCsv1, "userControlExportCsv1");
            this.userControlExportCsv1.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.userControlExportCsv1.Name = "userControlExportCsv1";
            // 
            // xtraTabPageTemplate
            // 
            this.xtraTabPageTemplate.Controls.Add(this.userControlBillTemplates1);
            this.xtraTabPageTemplate.Name = "xtraTabPageTemplate";
            resources.ApplyResources(this.xtraTabPageTemplate, "xtraTabPageTemplate");
            // 
            // userControlBillTemplates1
            // 
            resources.ApplyResources(this.userControlBillTemplates1, "userControlBillTemplates1");
            this.userControlBillTemplates1.Name = "userControlBillTemplates1";
            // 
            // pageWeather
            // 
            this.pageWeather.Controls.Add(this.importWeatherView1);
            this.pageWeather.Name = "pageWeather";
            resources.ApplyResources(this.pageWeather, "pageWeather");
            // 
            // importWeatherView1
            // 
            resources.ApplyResources(this.importWeatherView1, "importWeatherView1");
            this.importWeatherView1.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.importWeatherView1.Name = "importWeatherView1";
            // 
            // xtraTabPageCustomDataExport
            // 
            this.xtraTabPageCustomDataExport.Controls.Add(this.customDataExportView1);
            this.xtraTabPageCustomDataExport.Name = "xtraTabPageCustomDataExport";
            resources.ApplyResources(this.xtraTabPageCustomDataExport, "xtraTabPageCustomDataExport");
            // 
            // customDataExportView1
            // 
            resources.ApplyResources(this.customDataExportView1, "customDataExportView1");
            this.customDataExportView1.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.customDataExportView1.Name = "customDataExportView1";
            // 
            // xtraTabPageImportRates
            // 
            this.xtraTabPageImportRates.Controls.Add(this.importRatesView1);
            this.xtraTabPageImportRates.Name = "xtraTabPageImportRates";
            resources.ApplyResources(this.xtraTabPageImportRates, "xtraTabPageImportRates");
            // 
            // importRatesView1
            // 
            resources.ApplyResources(this.importRatesView1, "importRatesView1");
            this.importRatesView1.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.importRatesView1.Name = "importRatesView1";
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.userControlSettings1);
            resources.ApplyResources(this.tabPageSettings, "tabPageSettings");
            
            this.tabPageSettings.Name = "tabPageSettings";
            // 
            // userControlSettings1
            // 
            resources.ApplyResources(this.userControlSettings1, "userControlSettings1");
            this.userControlSettings1.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.userControlSettings1.Name = "userControlSettings1";
            // tabPageFile
            // 
            this.tabPageFile.Controls.Add(this.backstageViewControl);
            resources.ApplyResources(this.tabPageFile, "tabPageFile");
            this.tabPageFile.Name = "tabPageFile";
            // backstageViewControl
            // 
            this.backstageViewControl.ColorScheme = DevExpress.XtraBars.Ribbon.RibbonControlColorScheme.Yellow;
            this.backstageViewControl.Controls.Add(this.backstageViewClientControlRecent);
            this.backstageViewControl.Controls.Add(this.backstageViewClientControlOptions);
            this.backstageViewControl.Controls.Add(this.backstageViewClientControl);
            resources.ApplyResources(this.backstageViewControl, "backstageViewControl");
            this.backstageViewControl.Images = this.imageCollection16;
            this.backstageViewControl.Items.AddRange(new DevExpress.XtraBars.Ribbon.BackstageViewItemBase[]
            {
                this.backstageViewButtonBack,
                this.backstageViewItemSeparator4,
                this.backstageViewButtonNew,
                this.backstageViewButtonOpen,
                this.backstageViewItemSeparator1,
                this.backstageViewButtonSave,
                this.backstageViewButtonSaveAs,
                this.backstageViewButtonClose,
                this.backstageViewItemSeparator2,
                this.backstageViewTabRecent,
                this.backstageViewTabOptions,
                this.backstageViewTabAbout,
                this.backstageViewItemSeparator3,
                this.backstageViewButtonExit
            });
            this.backstageViewControl.Name = "backstageViewControl";
            this.backstageViewControl.Ribbon = this.ribbonControl;
            this.backstageViewControl.SelectedTab = this.backstageViewTabAbout;
            this.backstageViewControl.SelectedTabIndex = 11;
            // 
            // backstageViewClientControlRecent
            // 
            this.backstageViewClientControlRecent.Controls.Add(this.recentItemsControl);
            resources.ApplyResources(this.backstageViewClientControlRecent, "backstageViewClientControlRecent");
            this.backstageViewClientControlRecent.Name = "backstageViewClientControlRecent";
            // 
            // recentItemsControl
            // 
            this.recentItemsControl.Appearance.BackColor =
                ((System.Drawing.Color)
                    (resources.GetObject("recentItemsControl.Appearance.BackColor")));
            this.recentItemsControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.recentItemsControl, "recentItemsControl");
            this.recentItemsControl.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.recentItemsControl.Name = "recentItemsControl";
            // 
            // backstageViewClientControlOptions
            // 
            this.backstageViewClientControlOptions.Controls.Add(this.userControlApplicationSettings1);
            resources.ApplyResources(this.backstageViewClientControlOptions, "backstageViewClientControlOptions");
            this.backstageViewClientControlOptions.Name = "backstageViewClientControlOptions";
            // 
            // userControlApplicationSettings1
            // 
            resources.ApplyResources(this.userControlApplicationSettings1, "userControlApplicationSettings1");
            this.userControlApplicationSettings1.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.userControlApplicationSettings1.Name = "userControlApplicationSettings1";
            // 
            // backstageViewClientControl
            // 
            this.backstageViewClientControl.Controls.Add(this.helpView);
            resources.ApplyResources(this.backstageViewClientControl, "backstageViewClientControl");
            this.backstageViewClientControl.Name = "backstageViewClientControl";
            // 
            // helpView
            // 
            resources.ApplyResources(this.helpView, "helpView");
            this.helpView.EditorType = Sytebex.Shell.EditorNavigationState.None;
            this.helpView.Name = "helpView";
            // 
            // backstageViewButtonBack
            // 
            resources.ApplyResources(this.backstageViewButtonBack, "backstageViewButtonBack");
            this.backstageViewButtonBack.Glyph = ((System.Drawing.Image) (resources.GetObject("backstageViewButtonBack.Glyph")));
            this.backstageViewButtonBack.Name = "backstageViewButtonBack";
            this.backstageViewButtonBack.ItemClick +=
                new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.backstageViewButtonBack_ItemClick);
            // 
            // backstageViewItemSeparator4
            // 
            this.backstageViewItemSeparator4.Name = "backstageViewItemSeparator4";
            // 
            // backstageViewButtonNew
            // 
            resources.ApplyResources(this.backstageViewButtonNew, "backstageViewButtonNew");
            this.backstageViewButtonNew.CloseBackstageViewOnClick = false;
            this.backstageViewButtonNew.Glyph = Sytebex.Shell.Properties.Resources.additem_16x16;
            this.backstageViewButtonNew.Name = "backstageViewButtonNew";
            this.backstageViewButtonNew.ItemClick +=
                new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.backstageViewButtonNew_ItemClick);
            // 
            // backstageViewButtonOpen
            // 
            resources.ApplyResources(this.backstageViewButtonOpen, "backstageViewButtonOpen");
            this.backstageViewButtonOpen.CloseBackstageViewOnClick = false;
            this.backstageViewButtonOpen.Glyph = Sytebex.Shell.Properties.Resources.open_16x16;
            this.backstageViewButtonOpen.Name = "backstageViewButtonOpen";
            this.backstageViewButtonOpen.ItemClick +=
                new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.backstageViewButtonOpen_ItemClick);
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // backstageViewButtonSave
            // 
            resources.ApplyResources(this.backstageViewButtonSave, "backstageViewButtonSave");
            this.backstageViewButtonSave.CloseBackstageViewOnClick = false;
            this.backstageViewButtonSave.Glyph = Sytebex.Shell.Properties.Resources.save_16x16;
            this.backstageViewButtonSave.GlyphDisabled = Sytebex.Shell.Properties.Resources.save_disabled_16x16;
            this.backstageViewButtonSave.Name = "backstageViewButtonSave";
            this.backstageViewButtonSave.ItemClick +=
                new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.backstageViewButtonSave_ItemClick);
            // 
            // backstageViewButtonSaveAs
            // 
            resources.ApplyResources(this.backstageViewButtonSaveAs, "backstageViewButtonSaveAs");
            this.backstageViewButtonSaveAs.CloseBackstageViewOnClick = false;
            this.backstageViewButtonSaveAs.Glyph = Sytebex.Shell.Properties.Resources.savedialog_16x16;
            this.backstageViewButtonSaveAs.GlyphDisabled = Sytebex.Shell.Properties.Resources.savedialog_disabled_16x16;
            this.backstageViewButtonSaveAs.Name = "backstageViewButtonSaveAs";
            this.backstageViewButtonSaveAs.ItemClick +=
                new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.backstageViewButtonSaveAs_ItemClick);
            // 
            // backstageViewButtonClose
            // 
            resources.ApplyResources(this.backstageViewButtonClose, "backstageViewButtonClose");
            this.backstageViewButtonClose.CloseBackstageViewOnClick = false;
            this.backstageViewButtonClose.Glyph = Sytebex.Shell.Properties.Resources.deletedatasource_16x16;
            this.backstageViewButtonClose.GlyphDisabled =
                Sytebex.Shell.Properties.Resources.deletedatasource_disabled_16x16;
            this.backstageViewButtonClose.Name = "backstageViewButtonClose";
            this.backstageViewButtonClose.ItemClick +=
                new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(
                    this.backstageViewButtonItemClose_ItemClick);
            // 
            // backstageViewItemSeparator2
            // 
            this.backstageViewItemSeparator2.Name = "backstageViewItemSeparator2";
            // 
            // backstageViewTabRecent
            // 
            resources.ApplyResources(this.backstageViewTabRecent, "backstageViewTabRecent");
            this.backstageViewTabRecent.ContentControl = this.backstageViewClientControlRecent;
            this.backstageViewTabRecent.Glyph = Sytebex.Shell.Properties.Resources.historyitem_16x16;
            this.backstageViewTabRecent.Name = "backstageViewTabRecent";
            this.backstageViewTabRecent.Selected = false;
            // 
            // backstageViewTabOptions
            // 
            resources.ApplyResources(this.backstageViewTabOptions, "backstageViewTabOptions");
            this.backstageViewTabOptions.ContentControl = this.backstageViewClientControlOptions;
            this.backstageViewTabOptions.Glyph = Sytebex.Shell.Properties.Resources.properties_16x16;
            this.backstageViewTabOptions.Name = "backstageViewTabOptions";
            this.backstageViewTabOptions.Selected = false;
            // 
            // backstageViewTabAbout
            // 
            resources.ApplyResources(this.backstageViewTabAbout, "backstageViewTabAbout");
            this.backstageViewTabAbout.ContentControl = this.backstageViewClientControl;
            this.backstageViewTabAbout.Glyph = Sytebex.Shell.Properties.Resources.info_16x16;
            this.backstageViewTabAbout.Name = "backstageViewTabAbout";
            this.backstageViewTabAbout.Selected = true;
            // 
            // backstageViewItemSeparator3
            // 
            this.backstageViewItemSeparator3.Name = "backstageViewItemSeparator3";
            // 
            // backstageViewButtonExit
            // 
            resources.ApplyResources(this.backstageViewButtonExit, "backstageViewButtonExit");
            this.backstageViewButtonExit.Glyph = Sytebex.Shell.Properties.Resources.close_16x16;
            this.backstageViewButtonExit.Name = "backstageViewButtonExit";
            this.backstageViewButtonExit.ItemClick +=
                new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.backstageViewButtonExit_ItemClick);
            // 
            // panelCover
            // 
            resources.ApplyResources(this.panelCover, "panelCover");
            this.panelCover.Name = "panelCover";
            // 
            // OCMainForm
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.navBarControlMain);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.panelCover);
            this.Controls.Add(this.ribbonControl);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
            this.KeyPreview = true;
            this.Name = "OCMainForm";
            this.Ribbon = this.ribbonControl;
            this.StatusBar = this.ribbonStatusBar;
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Deactivate += new System.EventHandler(this.OCMainForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.BindingContextChanged += new System.EventHandler(this.MainFormBindingContextChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize) (this.imageCollection16)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.appMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.navBarControlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.tabControlMain)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageTreeView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelTreeView)).EndInit();
            this.panelTreeView.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.tabControlEditors)).EndInit();
            this.tabControlEditors.ResumeLayout(false);
            this.tabProject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.tabNone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl4)).EndInit();
            this.tabSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.tabArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.tabMeter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.tabVariable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            this.tabWeather.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl9)).EndInit();
            this.panelControl9.ResumeLayout(false);
            this.tabVariableDefinition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl10)).EndInit();
            this.panelControl10.ResumeLayout(false);
            this.tabModification.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl11)).EndInit();
            this.panelControl11.ResumeLayout(false);
            this.tabMeasure.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl12)).EndInit();
            this.panelControl12.ResumeLayout(false);
            this.tabReprots.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl13)).EndInit();
            this.panelControl13.ResumeLayout(false);
            this.tabRatesGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl14)).EndInit();
            this.panelControl14.ResumeLayout(false);
            this.tabRate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl15)).EndInit();
            this.panelControl15.ResumeLayout(false);
            this.tabRrateConsumptionItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl16)).EndInit();
            this.panelControl16.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.tabRateDemandItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl17)).EndInit();
            this.panelControl17.ResumeLayout(false);
            this.xtraScrollableControl2.ResumeLayout(false);
            this.tabRatePowerFactor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl18)).EndInit();
            this.panelControl18.ResumeLayout(false);
            this.tabRateMaxMinMonthly.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl19)).EndInit();
            this.panelControl19.ResumeLayout(false);
            this.tabVariableCharges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl20)).EndInit();
            this.panelControl20.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.tabPageImportExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.tabControlImportExport)).EndInit();
            this.tabControlImportExport.ResumeLayout(false);
            this.xtraTabDefault.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.xtraTabPageImportMt1.ResumeLayout(false);
            this.xtraTabPageExportMt1.ResumeLayout(false);
            this.xtraTabPageImportCsv.ResumeLayout(false);
            this.xtraTabPageExportCsv.ResumeLayout(false);
            this.xtraTabPageTemplate.ResumeLayout(false);
            this.pageWeather.ResumeLayout(false);
            this.xtraTabPageCustomDataExport.ResumeLayout(false);
            this.xtraTabPageImportRates.ResumeLayout(false);
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.backstageViewControl)).EndInit();
            this.backstageViewControl.ResumeLayout(false);
            this.backstageViewClientControlRecent.ResumeLayout(false);
            this.backstageViewClientControlOptions.ResumeLayout(false);
            this.backstageViewClientControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelCover)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
