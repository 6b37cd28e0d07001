using DevExpress.XtraEditors;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.UI.ChartPages;

namespace Sytebex.Shell.View
{
    partial class ProjectView
    {
        // === Dynamic statistics rows ===========================================
        private LabelControl[] PortfolioName;
        private LabelControl[] PortfolioCvrmse;
        private PictureEdit[] PortfolioIconCvrmse;
        private LabelControl[] PortfolioR2;
        private PictureEdit[] PortfolioIconR2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectView));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this._title = new DevExpress.XtraEditors.LabelControl();
            this.panelControlTitle = new DevExpress.XtraEditors.PanelControl();
            this.labelControlTitle = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControlProject = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageProjectDetails = new DevExpress.XtraTab.XtraTabPage();

            this.panelPortfolioStatistics = new System.Windows.Forms.Panel();
            this.PortfolioName10 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconRi10 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioRi10 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconCvrmse10 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioCvrmse10 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioName9 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconRi9 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioRi9 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconCvrmse9 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioCvrmse9 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioName8 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconRi8 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioRi8 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconCvrmse8 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioCvrmse8 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioName7 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconRi7 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioRi7 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconCvrmse7 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioCvrmse7 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioName6 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconRi6 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioRi6 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconCvrmse6 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioCvrmse6 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioName5 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconRi5 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioRi5 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconCvrmse5 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioCvrmse5 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioName1 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioName4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioCvrmse1 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconRi4 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioIconCvrmse1 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioRi4 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioRi1 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconCvrmse4 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioIconRi1 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioCvrmse4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioName3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconRi3 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioCvrmse2 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioRi3 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconCvrmse2 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioName2 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioIconCvrmse3 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioIconRi2 = new DevExpress.XtraEditors.PictureEdit();
            this.PortfolioRi2 = new DevExpress.XtraEditors.LabelControl();
            this.PortfolioCvrmse3 = new DevExpress.XtraEditors.LabelControl();

            this.panelDetailsEditingControls = new System.Windows.Forms.Panel();
            this._owner = new DevExpress.XtraEditors.TextEdit();
            this._name = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            this._endDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControlCountry = new DevExpress.XtraEditors.LabelControl();
            this.labelEndDate = new DevExpress.XtraEditors.LabelControl();
            this.labelControlState = new DevExpress.XtraEditors.LabelControl();
            this.labelStartDate = new DevExpress.XtraEditors.LabelControl();
            this._description = new DevExpress.XtraEditors.MemoEdit();
            this.labelPerformancePeriod = new DevExpress.XtraEditors.LabelControl();
            this._country = new DevExpress.XtraEditors.LookUpEdit();
            this._state = new DevExpress.XtraEditors.LookUpEdit();
            this._startDate = new DevExpress.XtraEditors.DateEdit();

            this.xtraTabPageProjectUtilities = new DevExpress.XtraTab.XtraTabPage();
            this.editSelectedUnit = new DevExpress.XtraEditors.SimpleButton();
            this.addNewUnit = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();

            this.gridDemandUnits = new DevExpress.XtraGrid.GridControl();
            this.gridViewDemandUnits = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDemandUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDemandInclude = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnDemandUnitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDemandSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDemandDecimals = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumnDemandDisplayFormat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridConsmptionUnits = new DevExpress.XtraGrid.GridControl();
            this.gridViewConsumptionUnits = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnConsumptionUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnInclude = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDecimals = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumnDisplayFormat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelProjectUtilities = new DevExpress.XtraEditors.LabelControl();
            this.gridProjectUtilities = new DevExpress.XtraGrid.GridControl();
            this.gridViewProjectUtilities = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColUtility = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColUtilityName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColConsumptionUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this._consumptionLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColDemandUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this._demandLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();

            this.xtraTabPageCharts = new DevExpress.XtraTab.XtraTabPage();
            this._chartsControl = new ProjectChartPage();
            this.xtraTabPageNotes = new DevExpress.XtraTab.XtraTabPage();
            this.gridProjectNotes = new Sytebex.Shell.View.BaseGridControl();
            this.gridViewNotes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.xtraTabPageEvents = new DevExpress.XtraTab.XtraTabPage();
            this.gridProjectEvents = new Sytebex.Shell.View.BaseGridControl();
            this.gridViewEvents = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.eventGridColumnApply = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.eventGridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventGridColumnUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventGridColumnNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventGridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTitle)).BeginInit();
            this.panelControlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlProject)).BeginInit();
            this.xtraTabControlProject.SuspendLayout();
            this.xtraTabPageProjectDetails.SuspendLayout();
            this.panelPortfolioStatistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi2.Properties)).BeginInit();
            this.panelDetailsEditingControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._owner.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._endDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._endDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._country.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._state.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._startDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._startDate.Properties)).BeginInit();
            this.xtraTabPageProjectUtilities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDemandUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDemandUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridConsmptionUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewConsumptionUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProjectUtilities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProjectUtilities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._consumptionLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandLookUpEdit)).BeginInit();
            this.xtraTabPageCharts.SuspendLayout();
            this.xtraTabPageNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProjectNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            this.xtraTabPageEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProjectEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // _title
            // 
            this._title.Appearance.FontSizeDelta = ((int)(resources.GetObject("_title.Appearance.FontSizeDelta")));
            this._title.Appearance.FontStyleDelta = ((System.Drawing.FontStyle) (resources.GetObject("_title.Appearance.FontStyleDelta")));
            resources.ApplyResources(this._title, "_title");
            this._title.Name = "_title";
            // 
            // panelControlTitle
            // 
            this.panelControlTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTitle.Controls.Add(this.labelControlTitle);
            this.panelControlTitle.Controls.Add(this._title);
            resources.ApplyResources(this.panelControlTitle, "panelControlTitle");
            this.panelControlTitle.Name = "panelControlTitle";
            //
            // labelControlTitle
            // 
            this.labelControlTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControlTitle.Appearance.FontSizeDelta")));
            this.labelControlTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle) (resources.GetObject("labelControlTitle.Appearance.FontStyleDelta")));
            resources.ApplyResources(this.labelControlTitle, "labelControlTitle");
            this.labelControlTitle.Name = "labelControlTitle";
            // 
            // xtraTabControlProject
            // 
            resources.ApplyResources(this.xtraTabControlProject, "xtraTabControlProject");
            this.xtraTabControlProject.Name = "xtraTabControlProject";
            this.xtraTabControlProject.SelectedTabPage = this.xtraTabPageProjectDetails;

        this.xtraTabControlProject.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]
           {
                this.xtraTabPageProjectDetails,
                this.xtraTabPageProjectUtilities,
                this.xtraTabPageCharts,
                this.xtraTabPageNotes,
                this.xtraTabPageEvents
            });
            this.xtraTabControlProject.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControlProject_SelectedPageChanged);
            this.xtraTabControlProject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlProject_KeyDown);
            this.xtraTabControlProject.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlProject_PreviewKeyDown);
            // 
            // xtraTabPageProjectDetails
            // 
            this.xtraTabPageProjectDetails.Controls.Add(this.panelPortfolioStatistics);
            this.xtraTabPageProjectDetails.Controls.Add(this.panelDetailsEditingControls);
            this.xtraTabPageProjectDetails.Name = "xtraTabPageProjectDetails";
            resources.ApplyResources(this.xtraTabPageProjectDetails, "xtraTabPageProjectDetails");

            this.panelPortfolioStatistics.Controls.Add(this.PortfolioName10);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconRi10);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioRi10);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconCvrmse10);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioCvrmse10);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioName9);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconRi9);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioRi9);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconCvrmse9);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioCvrmse9);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioName8);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconRi8);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioRi8);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconCvrmse8);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioCvrmse8);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioName7);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconRi7);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioRi7);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconCvrmse7);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioCvrmse7);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioName6);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconRi6);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioRi6);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconCvrmse6);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioCvrmse6);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioName5);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconRi5);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioRi5);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconCvrmse5);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioCvrmse5);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioName1);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioName4);
            this.panelPortfolioStatistics.Controls.Add(this.labelControl15);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioCvrmse1);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconRi4);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconCvrmse1);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioRi4);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioRi1);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconCvrmse4);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconRi1);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioCvrmse4);
            this.panelPortfolioStatistics.Controls.Add(this.labelControl5);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioName3);
            this.panelPortfolioStatistics.Controls.Add(this.labelControl6);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconRi3);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioCvrmse2);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioRi3);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconCvrmse2);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioName2);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconCvrmse3);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioIconRi2);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioRi2);
            this.panelPortfolioStatistics.Controls.Add(this.PortfolioCvrmse3);
            resources.ApplyResources(this.panelPortfolioStatistics, "panelPortfolioStatistics");
            this.panelPortfolioStatistics.Name = "panelPortfolioStatistics";
            // 
            // PortfolioName10
            // 
            resources.ApplyResources(this.PortfolioName10, "PortfolioName10");
            this.PortfolioName10.Name = "PortfolioName10";
            // 
            // PortfolioIconRi10
            // 
            this.PortfolioIconRi10.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconRi10.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconRi10, "PortfolioIconRi10");
            this.PortfolioIconRi10.Name = "PortfolioIconRi10";
            this.PortfolioIconRi10.Properties.AllowFocused = false;
            this.PortfolioIconRi10.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconRi10.Properties.Appearance.BackColor")));
            this.PortfolioIconRi10.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconRi10.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconRi10.Properties.ReadOnly = true;
            // 
            // PortfolioRi10
            // 
            this.PortfolioRi10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioRi10, "PortfolioRi10");
            this.PortfolioRi10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioRi10.Name = "PortfolioRi10";
            // 
            // PortfolioIconCvrmse10
            // 
            this.PortfolioIconCvrmse10.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconCvrmse10.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconCvrmse10, "PortfolioIconCvrmse10");
            this.PortfolioIconCvrmse10.Name = "PortfolioIconCvrmse10";
            this.PortfolioIconCvrmse10.Properties.AllowFocused = false;
            this.PortfolioIconCvrmse10.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconCvrmse10.Properties.Appearance.BackColor")));
            this.PortfolioIconCvrmse10.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconCvrmse10.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconCvrmse10.Properties.ReadOnly = true;
            // 
            // PortfolioCvrmse10
            // 
            this.PortfolioCvrmse10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioCvrmse10, "PortfolioCvrmse10");
            this.PortfolioCvrmse10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioCvrmse10.Name = "PortfolioCvrmse10";
            // 
            // PortfolioName9
            // 
            resources.ApplyResources(this.PortfolioName9, "PortfolioName9");
            this.PortfolioName9.Name = "PortfolioName9";
            // 
            // PortfolioIconRi9
            // 
            this.PortfolioIconRi9.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconRi9.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconRi9, "PortfolioIconRi9");
            this.PortfolioIconRi9.Name = "PortfolioIconRi9";
            this.PortfolioIconRi9.Properties.AllowFocused = false;
            this.PortfolioIconRi9.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconRi9.Properties.Appearance.BackColor")));
            this.PortfolioIconRi9.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconRi9.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconRi9.Properties.ReadOnly = true;
            // 
            // PortfolioRi9
            // 
            this.PortfolioRi9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioRi9, "PortfolioRi9");
            this.PortfolioRi9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioRi9.Name = "PortfolioRi9";
            // 
            // PortfolioIconCvrmse9
            // 
            this.PortfolioIconCvrmse9.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconCvrmse9.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconCvrmse9, "PortfolioIconCvrmse9");
            this.PortfolioIconCvrmse9.Name = "PortfolioIconCvrmse9";
            this.PortfolioIconCvrmse9.Properties.AllowFocused = false;
            this.PortfolioIconCvrmse9.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconCvrmse9.Properties.Appearance.BackColor")));
            this.PortfolioIconCvrmse9.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconCvrmse9.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconCvrmse9.Properties.ReadOnly = true;
            // 
            // PortfolioCvrmse9
            // 
            this.PortfolioCvrmse9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioCvrmse9, "PortfolioCvrmse9");
            this.PortfolioCvrmse9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioCvrmse9.Name = "PortfolioCvrmse9";
            // 
            // PortfolioName8
            // 
            resources.ApplyResources(this.PortfolioName8, "PortfolioName8");
            this.PortfolioName8.Name = "PortfolioName8";
            // 
            // PortfolioIconRi8
            // 
            this.PortfolioIconRi8.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconRi8.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconRi8, "PortfolioIconRi8");
            this.PortfolioIconRi8.Name = "PortfolioIconRi8";
            this.PortfolioIconRi8.Properties.AllowFocused = false;
            this.PortfolioIconRi8.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconRi8.Properties.Appearance.BackColor")));
            this.PortfolioIconRi8.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconRi8.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconRi8.Properties.ReadOnly = true;
            // 
            // PortfolioRi8
            // 
            this.PortfolioRi8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioRi8, "PortfolioRi8");
            this.PortfolioRi8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioRi8.Name = "PortfolioRi8";
            // 
            // PortfolioIconCvrmse8
            // 
            this.PortfolioIconCvrmse8.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconCvrmse8.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconCvrmse8, "PortfolioIconCvrmse8");
            this.PortfolioIconCvrmse8.Name = "PortfolioIconCvrmse8";
            this.PortfolioIconCvrmse8.Properties.AllowFocused = false;
            this.PortfolioIconCvrmse8.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconCvrmse8.Properties.Appearance.BackColor")));
            this.PortfolioIconCvrmse8.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconCvrmse8.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconCvrmse8.Properties.ReadOnly = true;
            // 
            // PortfolioCvrmse8
            // 
            this.PortfolioCvrmse8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioCvrmse8, "PortfolioCvrmse8");
            this.PortfolioCvrmse8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioCvrmse8.Name = "PortfolioCvrmse8";
            // 
            // PortfolioName7
            // 
            resources.ApplyResources(this.PortfolioName7, "PortfolioName7");
            this.PortfolioName7.Name = "PortfolioName7";
            // 
            // PortfolioIconRi7
            // 
            this.PortfolioIconRi7.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconRi7.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconRi7, "PortfolioIconRi7");
            this.PortfolioIconRi7.Name = "PortfolioIconRi7";
            this.PortfolioIconRi7.Properties.AllowFocused = false;
            this.PortfolioIconRi7.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconRi7.Properties.Appearance.BackColor")));
            this.PortfolioIconRi7.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconRi7.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconRi7.Properties.ReadOnly = true;
            // 
            // PortfolioRi7
            // 
            this.PortfolioRi7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioRi7, "PortfolioRi7");
            this.PortfolioRi7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioRi7.Name = "PortfolioRi7";
            // 
            // PortfolioIconCvrmse7
            // 
            this.PortfolioIconCvrmse7.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconCvrmse7.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconCvrmse7, "PortfolioIconCvrmse7");
            this.PortfolioIconCvrmse7.Name = "PortfolioIconCvrmse7";
            this.PortfolioIconCvrmse7.Properties.AllowFocused = false;
            this.PortfolioIconCvrmse7.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconCvrmse7.Properties.Appearance.BackColor")));
            this.PortfolioIconCvrmse7.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconCvrmse7.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconCvrmse7.Properties.ReadOnly = true;
            // 
            // PortfolioCvrmse7
            // 
            this.PortfolioCvrmse7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioCvrmse7, "PortfolioCvrmse7");
            this.PortfolioCvrmse7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioCvrmse7.Name = "PortfolioCvrmse7";
            // 
            // PortfolioName6
            // 
            resources.ApplyResources(this.PortfolioName6, "PortfolioName6");
            this.PortfolioName6.Name = "PortfolioName6";
            // 
            // PortfolioIconRi6
            // 
            this.PortfolioIconRi6.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconRi6.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconRi6, "PortfolioIconRi6");
            this.PortfolioIconRi6.Name = "PortfolioIconRi6";
            this.PortfolioIconRi6.Properties.AllowFocused = false;
            this.PortfolioIconRi6.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconRi6.Properties.Appearance.BackColor")));
            this.PortfolioIconRi6.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconRi6.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconRi6.Properties.ReadOnly = true;
            // 
            // PortfolioRi6
            // 
            this.PortfolioRi6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioRi6, "PortfolioRi6");
            this.PortfolioRi6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioRi6.Name = "PortfolioRi6";
            // 
            // PortfolioIconCvrmse6
            // 
            this.PortfolioIconCvrmse6.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconCvrmse6.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconCvrmse6, "PortfolioIconCvrmse6");
            this.PortfolioIconCvrmse6.Name = "PortfolioIconCvrmse6";
            this.PortfolioIconCvrmse6.Properties.AllowFocused = false;
            this.PortfolioIconCvrmse6.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconCvrmse6.Properties.Appearance.BackColor")));
            this.PortfolioIconCvrmse6.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconCvrmse6.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconCvrmse6.Properties.ReadOnly = true;
            // 
            // PortfolioCvrmse6
            // 
            this.PortfolioCvrmse6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioCvrmse6, "PortfolioCvrmse6");
            this.PortfolioCvrmse6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioCvrmse6.Name = "PortfolioCvrmse6";
            // 
            // PortfolioName5
            // 
            resources.ApplyResources(this.PortfolioName5, "PortfolioName5");
            this.PortfolioName5.Name = "PortfolioName5";
            // 
            // PortfolioIconRi5
            // 
            this.PortfolioIconRi5.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconRi5.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconRi5, "PortfolioIconRi5");
            this.PortfolioIconRi5.Name = "PortfolioIconRi5";
            this.PortfolioIconRi5.Properties.AllowFocused = false;
            this.PortfolioIconRi5.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconRi5.Properties.Appearance.BackColor")));
            this.PortfolioIconRi5.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconRi5.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconRi5.Properties.ReadOnly = true;
            // 
            // PortfolioRi5
            // 
            this.PortfolioRi5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioRi5, "PortfolioRi5");
            this.PortfolioRi5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioRi5.Name = "PortfolioRi5";
            // 
            // PortfolioIconCvrmse5
            // 
            this.PortfolioIconCvrmse5.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconCvrmse5.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconCvrmse5, "PortfolioIconCvrmse5");
            this.PortfolioIconCvrmse5.Name = "PortfolioIconCvrmse5";
            this.PortfolioIconCvrmse5.Properties.AllowFocused = false;
            this.PortfolioIconCvrmse5.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconCvrmse5.Properties.Appearance.BackColor")));
            this.PortfolioIconCvrmse5.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconCvrmse5.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconCvrmse5.Properties.ReadOnly = true;
            // 
            // PortfolioCvrmse5
            // 
            this.PortfolioCvrmse5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioCvrmse5, "PortfolioCvrmse5");
            this.PortfolioCvrmse5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioCvrmse5.Name = "PortfolioCvrmse5";
            // 
            // PortfolioName1
            // 
            resources.ApplyResources(this.PortfolioName1, "PortfolioName1");
            this.PortfolioName1.Name = "PortfolioName1";
            // 
            // PortfolioName4
            // 
            resources.ApplyResources(this.PortfolioName4, "PortfolioName4");
            this.PortfolioName4.Name = "PortfolioName4";
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl15.Appearance.Font")));
            resources.ApplyResources(this.labelControl15, "labelControl15");
            this.labelControl15.Name = "labelControl15";
            // 
            // PortfolioCvrmse1
            // 
            this.PortfolioCvrmse1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioCvrmse1, "PortfolioCvrmse1");
            this.PortfolioCvrmse1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioCvrmse1.Name = "PortfolioCvrmse1";
            // 
            // PortfolioIconRi4
            // 
            this.PortfolioIconRi4.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconRi4.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconRi4, "PortfolioIconRi4");
            this.PortfolioIconRi4.Name = "PortfolioIconRi4";
            this.PortfolioIconRi4.Properties.AllowFocused = false;
            this.PortfolioIconRi4.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconRi4.Properties.Appearance.BackColor")));
            this.PortfolioIconRi4.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconRi4.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconRi4.Properties.ReadOnly = true;
            // 
            // PortfolioIconCvrmse1
            // 
            this.PortfolioIconCvrmse1.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconCvrmse1.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconCvrmse1, "PortfolioIconCvrmse1");
            this.PortfolioIconCvrmse1.Name = "PortfolioIconCvrmse1";
            this.PortfolioIconCvrmse1.Properties.AllowFocused = false;
            this.PortfolioIconCvrmse1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconCvrmse1.Properties.Appearance.BackColor")));
            this.PortfolioIconCvrmse1.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconCvrmse1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconCvrmse1.Properties.ReadOnly = true;
            // 
            // PortfolioRi4
            // 
            this.PortfolioRi4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioRi4, "PortfolioRi4");
            this.PortfolioRi4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioRi4.Name = "PortfolioRi4";
            // 
            // PortfolioRi1
            // 
            this.PortfolioRi1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioRi1, "PortfolioRi1");
            this.PortfolioRi1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioRi1.Name = "PortfolioRi1";
            // 
            // PortfolioIconCvrmse4
            // 
            this.PortfolioIconCvrmse4.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconCvrmse4.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconCvrmse4, "PortfolioIconCvrmse4");
            this.PortfolioIconCvrmse4.Name = "PortfolioIconCvrmse4";
            this.PortfolioIconCvrmse4.Properties.AllowFocused = false;
            this.PortfolioIconCvrmse4.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconCvrmse4.Properties.Appearance.BackColor")));
            this.PortfolioIconCvrmse4.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconCvrmse4.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconCvrmse4.Properties.ReadOnly = true;
            // 
            // PortfolioIconRi1
            // 
            this.PortfolioIconRi1.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconRi1.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconRi1, "PortfolioIconRi1");
            this.PortfolioIconRi1.Name = "PortfolioIconRi1";
            this.PortfolioIconRi1.Properties.AllowFocused = false;
            this.PortfolioIconRi1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconRi1.Properties.Appearance.BackColor")));
            this.PortfolioIconRi1.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconRi1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconRi1.Properties.ReadOnly = true;
            // 
            // PortfolioCvrmse4
            // 
            this.PortfolioCvrmse4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioCvrmse4, "PortfolioCvrmse4");
            this.PortfolioCvrmse4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioCvrmse4.Name = "PortfolioCvrmse4";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // PortfolioName3
            // 
            resources.ApplyResources(this.PortfolioName3, "PortfolioName3");
            this.PortfolioName3.Name = "PortfolioName3";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // PortfolioIconRi3
            // 
            this.PortfolioIconRi3.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconRi3.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconRi3, "PortfolioIconRi3");
            this.PortfolioIconRi3.Name = "PortfolioIconRi3";
            this.PortfolioIconRi3.Properties.AllowFocused = false;
            this.PortfolioIconRi3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconRi3.Properties.Appearance.BackColor")));
            this.PortfolioIconRi3.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconRi3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconRi3.Properties.ReadOnly = true;
            // 
            // PortfolioCvrmse2
            // 
            this.PortfolioCvrmse2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioCvrmse2, "PortfolioCvrmse2");
            this.PortfolioCvrmse2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioCvrmse2.Name = "PortfolioCvrmse2";
            // 
            // PortfolioRi3
            // 
            this.PortfolioRi3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioRi3, "PortfolioRi3");
            this.PortfolioRi3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioRi3.Name = "PortfolioRi3";
            // 
            // PortfolioIconCvrmse2
            // 
            this.PortfolioIconCvrmse2.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconCvrmse2.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconCvrmse2, "PortfolioIconCvrmse2");
            this.PortfolioIconCvrmse2.Name = "PortfolioIconCvrmse2";
            this.PortfolioIconCvrmse2.Properties.AllowFocused = false;
            this.PortfolioIconCvrmse2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconCvrmse2.Properties.Appearance.BackColor")));
            this.PortfolioIconCvrmse2.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconCvrmse2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconCvrmse2.Properties.ReadOnly = true;
            // 
            // PortfolioName2
            // 
            resources.ApplyResources(this.PortfolioName2, "PortfolioName2");
            this.PortfolioName2.Name = "PortfolioName2";
            // 
            // PortfolioIconCvrmse3
            // 
            this.PortfolioIconCvrmse3.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconCvrmse3.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconCvrmse3, "PortfolioIconCvrmse3");
            this.PortfolioIconCvrmse3.Name = "PortfolioIconCvrmse3";
            this.PortfolioIconCvrmse3.Properties.AllowFocused = false;
            this.PortfolioIconCvrmse3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconCvrmse3.Properties.Appearance.BackColor")));
            this.PortfolioIconCvrmse3.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconCvrmse3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconCvrmse3.Properties.ReadOnly = true;
            // 
            // PortfolioIconRi2
            // 
            this.PortfolioIconRi2.Cursor = System.Windows.Forms.Cursors.Default;
            this.PortfolioIconRi2.EditValue = global::Sytebex.Shell.Properties.Resources.OK;
            resources.ApplyResources(this.PortfolioIconRi2, "PortfolioIconRi2");
            this.PortfolioIconRi2.Name = "PortfolioIconRi2";
            this.PortfolioIconRi2.Properties.AllowFocused = false;
            this.PortfolioIconRi2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortfolioIconRi2.Properties.Appearance.BackColor")));
            this.PortfolioIconRi2.Properties.Appearance.Options.UseBackColor = true;
            this.PortfolioIconRi2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PortfolioIconRi2.Properties.ReadOnly = true;
            // 
            // PortfolioRi2
            // 
            this.PortfolioRi2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioRi2, "PortfolioRi2");
            this.PortfolioRi2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioRi2.Name = "PortfolioRi2";
            // 
            // PortfolioCvrmse3
            // 
            this.PortfolioCvrmse3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.PortfolioCvrmse3, "PortfolioCvrmse3");
            this.PortfolioCvrmse3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.PortfolioCvrmse3.Name = "PortfolioCvrmse3";
            // 
            // panelDetailsEditingControls
            // 
            this.panelDetailsEditingControls.Controls.Add(this._owner);
            this.panelDetailsEditingControls.Controls.Add(this._name);
            this.panelDetailsEditingControls.Controls.Add(this.labelControl7);
            this.panelDetailsEditingControls.Controls.Add(this.labelControlName);
            this.panelDetailsEditingControls.Controls.Add(this.labelControlDescription);
            this.panelDetailsEditingControls.Controls.Add(this._endDate);
            this.panelDetailsEditingControls.Controls.Add(this.labelControlCountry);
            this.panelDetailsEditingControls.Controls.Add(this.labelEndDate);
            this.panelDetailsEditingControls.Controls.Add(this.labelControlState);
            this.panelDetailsEditingControls.Controls.Add(this.labelStartDate);
            this.panelDetailsEditingControls.Controls.Add(this._description);
            this.panelDetailsEditingControls.Controls.Add(this.labelPerformancePeriod);
            this.panelDetailsEditingControls.Controls.Add(this._country);
            this.panelDetailsEditingControls.Controls.Add(this._state);
            this.panelDetailsEditingControls.Controls.Add(this._startDate);
            resources.ApplyResources(this.panelDetailsEditingControls, "panelDetailsEditingControls");
            this.panelDetailsEditingControls.Name = "panelDetailsEditingControls";
            // 
            // _owner
            // 
            resources.ApplyResources(this._owner, "_owner");
            this._owner.Name = "_owner";
            // 
            // _name
            // 
            resources.ApplyResources(this._name, "_name");
            this._name.Name = "_name";
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // labelControlName
            // 
            resources.ApplyResources(this.labelControlName, "labelControlName");
            this.labelControlName.Name = "labelControlName";
            // 
            // labelControlDescription
            // 
            resources.ApplyResources(this.labelControlDescription, "labelControlDescription");
            this.labelControlDescription.Name = "labelControlDescription";
            // 
            // _endDate
            // 
            resources.ApplyResources(this._endDate, "_endDate");
            this._endDate.Name = "_endDate";
            this._endDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_endDate.Properties.Buttons"))))});
            this._endDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._endDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_endDate.Properties.Mask.MaskType")));
            this._endDate.EditValueChanged += new System.EventHandler(this._endDate_EditValueChanged);
            // 
            // labelControlCountry
            // 
            resources.ApplyResources(this.labelControlCountry, "labelControlCountry");
            this.labelControlCountry.Name = "labelControlCountry";
            // 
            // labelEndDate
            // 
            resources.ApplyResources(this.labelEndDate, "labelEndDate");
            this.labelEndDate.Name = "labelEndDate";
            // 
            // labelControlState
            // 
            resources.ApplyResources(this.labelControlState, "labelControlState");
            this.labelControlState.Name = "labelControlState";
            // 
            // labelStartDate
            // 
            resources.ApplyResources(this.labelStartDate, "labelStartDate");
            this.labelStartDate.Name = "labelStartDate";
            // 
            // _description
            // 
            resources.ApplyResources(this._description, "_description");
            this._description.Name = "_description";
            // 
            // labelPerformancePeriod
            // 
            this.labelPerformancePeriod.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelPerformancePeriod.Appearance.Font")));
            resources.ApplyResources(this.labelPerformancePeriod, "labelPerformancePeriod");
            this.labelPerformancePeriod.Name = "labelPerformancePeriod";
            // 
            // _country
            // 
            resources.ApplyResources(this._country, "_country");
            this._country.Name = "_country";
            this._country.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_country.Properties.Buttons"))))});
            // 
            // _state
            // 
            resources.ApplyResources(this._state, "_state");
            this._state.Name = "_state";
            this._state.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_state.Properties.Buttons"))))});
            // 
            // _startDate
            // 
            resources.ApplyResources(this._startDate, "_startDate");
            this._startDate.Name = "_startDate";
            this._startDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_startDate.Properties.Buttons"))))});
            this._startDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._startDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_startDate.Properties.Mask.MaskType")));
            this._startDate.EditValueChanged += new System.EventHandler(this._startDate_EditValueChanged);
            // 
            // xtraTabPageProjectUtilities
            // 
            resources.ApplyResources(this.xtraTabPageProjectUtilities, "xtraTabPageProjectUtilities");
            this.xtraTabPageProjectUtilities.Controls.Add(this.editSelectedUnit);
            this.xtraTabPageProjectUtilities.Controls.Add(this.addNewUnit);
            this.xtraTabPageProjectUtilities.Controls.Add(this.labelControl2);
            this.xtraTabPageProjectUtilities.Controls.Add(this.labelControl1);
            this.xtraTabPageProjectUtilities.Controls.Add(this.gridDemandUnits);
            this.xtraTabPageProjectUtilities.Controls.Add(this.gridConsmptionUnits);
            this.xtraTabPageProjectUtilities.Controls.Add(this.labelProjectUtilities);
            this.xtraTabPageProjectUtilities.Controls.Add(this.gridProjectUtilities);
            this.xtraTabPageProjectUtilities.Name = "xtraTabPageProjectUtilities";
            // 
            // editSelectedUnit
            // 
            resources.ApplyResources(this.editSelectedUnit, "editSelectedUnit");
            this.editSelectedUnit.Name = "editSelectedUnit";
            this.editSelectedUnit.Click += new System.EventHandler(this.editSelectedUnit_Click);
            // 
            // addNewUnit
            // 
            resources.ApplyResources(this.addNewUnit, "addNewUnit");
            this.addNewUnit.Name = "addNewUnit";
            this.addNewUnit.Click += new System.EventHandler(this.addNewUnit_Click);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // gridDemandUnits
            // 
            resources.ApplyResources(this.gridDemandUnits, "gridDemandUnits");
            this.gridDemandUnits.MainView = this.gridViewDemandUnits;
            this.gridDemandUnits.Name = "gridDemandUnits";
            this.gridDemandUnits.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2,
            this.repositoryItemSpinEdit2});
            this.gridDemandUnits.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDemandUnits});
            this.gridDemandUnits.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlProject_KeyDown);
            this.gridDemandUnits.Leave += new System.EventHandler(this.gridUnits_Leave);
            this.gridDemandUnits.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlProject_PreviewKeyDown);
            // 
            // gridViewDemandUnits
            // 
            this.gridViewDemandUnits.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDemandUnit,
            this.gridColumnDemandInclude,
            this.gridColumnDemandUnitName,
            this.gridColumnDemandSymbol,
            this.gridColumnDemandDecimals,
            this.gridColumnDemandDisplayFormat});
            this.gridViewDemandUnits.GridControl = this.gridDemandUnits;
            this.gridViewDemandUnits.Name = "gridViewDemandUnits";
            this.gridViewDemandUnits.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDemandUnits.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDemandUnits.OptionsNavigation.UseTabKey = false;
            this.gridViewDemandUnits.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewDemandUnits.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewDemandUnits.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewDemandUnits.OptionsView.ShowGroupPanel = false;
            this.gridViewDemandUnits.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewUnits_FocusedRowChanged);
            this.gridViewDemandUnits.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewUnits_FocusedColumnChanged);
            this.gridViewDemandUnits.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridViewUnits_BeforeLeaveRow);
            this.gridViewDemandUnits.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlProject_KeyDown);
            this.gridViewDemandUnits.LostFocus += new System.EventHandler(this.gridUnits_Leave);
            this.gridViewDemandUnits.GotFocus += new System.EventHandler(this.gridViewUnits_GotFocus);
            // 
            // gridColumnDemandUnit
            // 
            resources.ApplyResources(this.gridColumnDemandUnit, "gridColumnDemandUnit");
            this.gridColumnDemandUnit.FieldName = "Unit";
            this.gridColumnDemandUnit.Name = "gridColumnDemandUnit";
            this.gridColumnDemandUnit.OptionsColumn.AllowEdit = false;
            this.gridColumnDemandUnit.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnDemandInclude
            // 
            this.gridColumnDemandInclude.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnDemandInclude.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridColumnDemandInclude, "gridColumnDemandInclude");
            this.gridColumnDemandInclude.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumnDemandInclude.FieldName = "Include";
            this.gridColumnDemandInclude.Name = "gridColumnDemandInclude";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // gridColumnDemandUnitName
            // 
            resources.ApplyResources(this.gridColumnDemandUnitName, "gridColumnDemandUnitName");
            this.gridColumnDemandUnitName.FieldName = "Name";
            this.gridColumnDemandUnitName.Name = "gridColumnDemandUnitName";
            this.gridColumnDemandUnitName.OptionsColumn.AllowEdit = false;
            this.gridColumnDemandUnitName.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnDemandSymbol
            // 
            resources.ApplyResources(this.gridColumnDemandSymbol, "gridColumnDemandSymbol");
            this.gridColumnDemandSymbol.FieldName = "Symbol";
            this.gridColumnDemandSymbol.Name = "gridColumnDemandSymbol";
            // 
            // gridColumnDemandDecimals
            // 
            this.gridColumnDemandDecimals.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnDemandDecimals.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnDemandDecimals.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnDemandDecimals.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridColumnDemandDecimals, "gridColumnDemandDecimals");
            this.gridColumnDemandDecimals.ColumnEdit = this.repositoryItemSpinEdit2;
            this.gridColumnDemandDecimals.DisplayFormat.FormatString = "n0";
            this.gridColumnDemandDecimals.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnDemandDecimals.FieldName = "Decimals";
            this.gridColumnDemandDecimals.Name = "gridColumnDemandDecimals";
            // 
            // repositoryItemSpinEdit2
            // 
            resources.ApplyResources(this.repositoryItemSpinEdit2, "repositoryItemSpinEdit2");
            this.repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit2.Buttons"))))});
            this.repositoryItemSpinEdit2.DisplayFormat.FormatString = "n0";
            this.repositoryItemSpinEdit2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit2.EditFormat.FormatString = "n0";
            this.repositoryItemSpinEdit2.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit2.IsFloatValue = false;
            this.repositoryItemSpinEdit2.Mask.EditMask = resources.GetString("repositoryItemSpinEdit2.Mask.EditMask");
            this.repositoryItemSpinEdit2.MaxValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            // 
            // gridColumnDemandDisplayFormat
            // 
            resources.ApplyResources(this.gridColumnDemandDisplayFormat, "gridColumnDemandDisplayFormat");
            this.gridColumnDemandDisplayFormat.FieldName = "DisplayFormat";
            this.gridColumnDemandDisplayFormat.Name = "gridColumnDemandDisplayFormat";
            // 
            // gridConsmptionUnits
            // 
            resources.ApplyResources(this.gridConsmptionUnits, "gridConsmptionUnits");
            this.gridConsmptionUnits.MainView = this.gridViewConsumptionUnits;
            this.gridConsmptionUnits.Name = "gridConsmptionUnits";
            this.gridConsmptionUnits.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemCheckEdit1});
            this.gridConsmptionUnits.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewConsumptionUnits});
            this.gridConsmptionUnits.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlProject_KeyDown);
            this.gridConsmptionUnits.Leave += new System.EventHandler(this.gridUnits_Leave);
            this.gridConsmptionUnits.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlProject_PreviewKeyDown);
            // 
            // gridViewConsumptionUnits
            // 
            this.gridViewConsumptionUnits.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnConsumptionUnit,
            this.gridColumnInclude,
            this.gridColumnName,
            this.gridColumnSymbol,
            this.gridColumnDecimals,
            this.gridColumnDisplayFormat});
            this.gridViewConsumptionUnits.GridControl = this.gridConsmptionUnits;
            this.gridViewConsumptionUnits.Name = "gridViewConsumptionUnits";
            this.gridViewConsumptionUnits.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewConsumptionUnits.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewConsumptionUnits.OptionsNavigation.UseTabKey = false;
            this.gridViewConsumptionUnits.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewConsumptionUnits.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewConsumptionUnits.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewConsumptionUnits.OptionsView.ShowGroupPanel = false;
            this.gridViewConsumptionUnits.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewUnits_FocusedRowChanged);
            this.gridViewConsumptionUnits.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewUnits_FocusedColumnChanged);
            this.gridViewConsumptionUnits.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridViewUnits_BeforeLeaveRow);
            this.gridViewConsumptionUnits.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlProject_KeyDown);
            this.gridViewConsumptionUnits.LostFocus += new System.EventHandler(this.gridUnits_Leave);
            this.gridViewConsumptionUnits.GotFocus += new System.EventHandler(this.gridViewUnits_GotFocus);
            // 
            // gridColumnConsumptionUnit
            // 
            resources.ApplyResources(this.gridColumnConsumptionUnit, "gridColumnConsumptionUnit");
            this.gridColumnConsumptionUnit.FieldName = "Unit";
            this.gridColumnConsumptionUnit.Name = "gridColumnConsumptionUnit";
            this.gridColumnConsumptionUnit.OptionsColumn.AllowEdit = false;
            this.gridColumnConsumptionUnit.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnInclude
            // 
            this.gridColumnInclude.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnInclude.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridColumnInclude, "gridColumnInclude");
            this.gridColumnInclude.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnInclude.FieldName = "Include";
            this.gridColumnInclude.Name = "gridColumnInclude";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridColumnName
            // 
            resources.ApplyResources(this.gridColumnName, "gridColumnName");
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.OptionsColumn.AllowEdit = false;
            this.gridColumnName.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnSymbol
            // 
            resources.ApplyResources(this.gridColumnSymbol, "gridColumnSymbol");
            this.gridColumnSymbol.FieldName = "Symbol";
            this.gridColumnSymbol.Name = "gridColumnSymbol";
            // 
            // gridColumnDecimals
            // 
            this.gridColumnDecimals.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnDecimals.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnDecimals.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnDecimals.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridColumnDecimals, "gridColumnDecimals");
            this.gridColumnDecimals.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gridColumnDecimals.DisplayFormat.FormatString = "n0";
            this.gridColumnDecimals.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnDecimals.FieldName = "Decimals";
            this.gridColumnDecimals.Name = "gridColumnDecimals";
            // 
            // repositoryItemSpinEdit1
            // 
            resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit1.Buttons"))))});
            this.repositoryItemSpinEdit1.DisplayFormat.FormatString = "n0";
            this.repositoryItemSpinEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit1.EditFormat.FormatString = "n0";
            this.repositoryItemSpinEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit1.IsFloatValue = false;
            this.repositoryItemSpinEdit1.Mask.EditMask = resources.GetString("repositoryItemSpinEdit1.Mask.EditMask");
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // gridColumnDisplayFormat
            // 
            resources.ApplyResources(this.gridColumnDisplayFormat, "gridColumnDisplayFormat");
            this.gridColumnDisplayFormat.FieldName = "DisplayFormat";
            this.gridColumnDisplayFormat.Name = "gridColumnDisplayFormat";
            // 
            // labelProjectUtilities
            // 
            resources.ApplyResources(this.labelProjectUtilities, "labelProjectUtilities");
            this.labelProjectUtilities.Name = "labelProjectUtilities";
            // 
            // gridProjectUtilities
            // 
            resources.ApplyResources(this.gridProjectUtilities, "gridProjectUtilities");
            this.gridProjectUtilities.MainView = this.gridViewProjectUtilities;
            this.gridProjectUtilities.Name = "gridProjectUtilities";
            this.gridProjectUtilities.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._consumptionLookUpEdit,
            this._demandLookUpEdit});
            this.gridProjectUtilities.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewProjectUtilities});
            this.gridProjectUtilities.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlProject_KeyDown);
            this.gridProjectUtilities.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlProject_PreviewKeyDown);
            // 
            // gridViewProjectUtilities
            // 
            this.gridViewProjectUtilities.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColUtility,
            this.gridColUtilityName,
            this.gridColConsumptionUnit,
            this.gridColDemandUnit});
            this.gridViewProjectUtilities.GridControl = this.gridProjectUtilities;
            this.gridViewProjectUtilities.Name = "gridViewProjectUtilities";
            this.gridViewProjectUtilities.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewProjectUtilities.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewProjectUtilities.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridViewProjectUtilities.OptionsNavigation.UseTabKey = false;
            this.gridViewProjectUtilities.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewProjectUtilities.OptionsView.ShowGroupPanel = false;
            this.gridViewProjectUtilities.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewProjectUtilities_ColumnWidthChanged);
            this.gridViewProjectUtilities.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewProjectUtilities_FocusedRowChanged);
            this.gridViewProjectUtilities.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridViewProjectUtilities_CustomColumnDisplayText);
            this.gridViewProjectUtilities.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlProject_KeyDown);
            // 
            // gridColUtility
            // 
            resources.ApplyResources(this.gridColUtility, "gridColUtility");
            this.gridColUtility.FieldName = "Utility";
            this.gridColUtility.Name = "gridColUtility";
            // 
            // gridColUtilityName
            // 
            resources.ApplyResources(this.gridColUtilityName, "gridColUtilityName");
            this.gridColUtilityName.FieldName = "Name";
            this.gridColUtilityName.Name = "gridColUtilityName";
            this.gridColUtilityName.OptionsColumn.AllowEdit = false;
            this.gridColUtilityName.OptionsColumn.ReadOnly = true;
            // 
            // gridColConsumptionUnit
            // 
            resources.ApplyResources(this.gridColConsumptionUnit, "gridColConsumptionUnit");
            this.gridColConsumptionUnit.ColumnEdit = this._consumptionLookUpEdit;
            this.gridColConsumptionUnit.FieldName = "ConsumptionUnit";
            this.gridColConsumptionUnit.Name = "gridColConsumptionUnit";
            // 
            // _consumptionLookUpEdit
            // 
            this._consumptionLookUpEdit.AllowFocused = false;
            resources.ApplyResources(this._consumptionLookUpEdit, "_consumptionLookUpEdit");
            this._consumptionLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_consumptionLookUpEdit.Buttons"))))});
            this._consumptionLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("_consumptionLookUpEdit.Columns"), resources.GetString("_consumptionLookUpEdit.Columns1"))});
            this._consumptionLookUpEdit.DisplayMember = "Name";
            this._consumptionLookUpEdit.DropDownItemHeight = 20;
            this._consumptionLookUpEdit.Name = "_consumptionLookUpEdit";
            this._consumptionLookUpEdit.PopupFormMinSize = new System.Drawing.Size(50, 20);
            this._consumptionLookUpEdit.PopupSizeable = false;
            this._consumptionLookUpEdit.ShowFooter = false;
            this._consumptionLookUpEdit.ShowHeader = false;
            this._consumptionLookUpEdit.ShowLines = false;
            this._consumptionLookUpEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._consumptionLookUpEdit_QueryPopUp);
            this._consumptionLookUpEdit.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this._lookUpEdit_CloseUp);
            this._consumptionLookUpEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this._lookUpEdit_Closed);
            // 
            // gridColDemandUnit
            // 
            resources.ApplyResources(this.gridColDemandUnit, "gridColDemandUnit");
            this.gridColDemandUnit.ColumnEdit = this._demandLookUpEdit;
            this.gridColDemandUnit.FieldName = "DemandUnit";
            this.gridColDemandUnit.Name = "gridColDemandUnit";
            // 
            // _demandLookUpEdit
            // 
            this._demandLookUpEdit.AllowFocused = false;
            resources.ApplyResources(this._demandLookUpEdit, "_demandLookUpEdit");
            this._demandLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_demandLookUpEdit.Buttons"))))});
            this._demandLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("_demandLookUpEdit.Columns"), resources.GetString("_demandLookUpEdit.Columns1"))});
            this._demandLookUpEdit.DisplayMember = "Name";
            this._demandLookUpEdit.DropDownItemHeight = 20;
            this._demandLookUpEdit.Name = "_demandLookUpEdit";
            this._demandLookUpEdit.PopupFormMinSize = new System.Drawing.Size(50, 20);
            this._demandLookUpEdit.ShowFooter = false;
            this._demandLookUpEdit.ShowHeader = false;
            this._demandLookUpEdit.ShowLines = false;
            this._demandLookUpEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this._demandLookUpEdit_QueryPopUp);
            this._demandLookUpEdit.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this._lookUpEdit_CloseUp);
            this._demandLookUpEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this._lookUpEdit_Closed);
            // 
            // xtraTabPageCharts
            // 
            this.xtraTabPageCharts.Controls.Add(this._chartsControl);
            this.xtraTabPageCharts.Name = "xtraTabPageCharts";
            resources.ApplyResources(this.xtraTabPageCharts, "xtraTabPageCharts");
            // 
            // _chartsControl
            // 
            resources.ApplyResources(this._chartsControl, "_chartsControl");
            this._chartsControl.Id = 0L;
            this._chartsControl.Name = "_chartsControl";
            this._chartsControl.NormalizationMethod = default(Sytebex.Data.Model.NormalizationMethod);
            // 
            // xtraTabPageNotes
            // 
            this.xtraTabPageNotes.Controls.Add(this.gridProjectNotes);
            this.xtraTabPageNotes.Name = "xtraTabPageNotes";
            resources.ApplyResources(this.xtraTabPageNotes, "xtraTabPageNotes");
            // 
            // gridProjectNotes
            // 
            resources.ApplyResources(this.gridProjectNotes, "gridProjectNotes");
            this.gridProjectNotes.IsViewUpdating = false;
            this.gridProjectNotes.MainView = this.gridViewNotes;
            this.gridProjectNotes.Name = "gridProjectNotes";
            this.gridProjectNotes.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1});
            this.gridProjectNotes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewNotes});
            this.gridProjectNotes.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.xtraTabControlProject_KeyDown);
            this.gridProjectNotes.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.xtraTabControlProject_PreviewKeyDown);
            // 
            // gridViewNotes
            // 
            this.gridViewNotes.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewNotes.Appearance.EvenRow.BackColor")));
            this.gridViewNotes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDate,
            this.gridColumnUser,
            this.gridColumnNote});
            this.gridViewNotes.GridControl = this.gridProjectNotes;
            this.gridViewNotes.Name = "gridViewNotes";
            this.gridViewNotes.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewNotes.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.gridViewNotes.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewNotes.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewNotes.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewNotes.OptionsSelection.MultiSelect = true;
            this.gridViewNotes.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewNotes.OptionsView.ColumnAutoWidth = false;
            this.gridViewNotes.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewNotes.OptionsView.ShowGroupPanel = false;
            this.gridViewNotes.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewNotes_PopupMenuShowing);
            // 
            // gridColumnDate
            // 
            resources.ApplyResources(this.gridColumnDate, "gridColumnDate");
            this.gridColumnDate.Name = "gridColumnDate";
            this.gridColumnDate.OptionsColumn.AllowShowHide = false;
            // 
            // gridColumnUser
            // 
            resources.ApplyResources(this.gridColumnUser, "gridColumnUser");
            this.gridColumnUser.Name = "gridColumnUser";
            this.gridColumnUser.OptionsColumn.AllowShowHide = false;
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
            // 
            // xtraTabPageEvents
            // 
            this.xtraTabPageEvents.Controls.Add(this.gridProjectEvents);
            this.xtraTabPageEvents.Name = "xtraTabPageEvents";
            resources.ApplyResources(this.xtraTabPageEvents, "xtraTabPageEvents");
            // 
            // gridProjectEvents
            // 
            resources.ApplyResources(this.gridProjectEvents, "gridProjectEvents");
            this.gridProjectEvents.IsViewUpdating = false;
            this.gridProjectEvents.MainView = this.gridViewEvents;
            this.gridProjectEvents.Name = "gridProjectEvents";
            this.gridProjectEvents.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this.gridProjectEvents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEvents});
            // 
            // gridViewEvents
            // 
            this.gridViewEvents.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewEvents.Appearance.EvenRow.BackColor")));
            this.gridViewEvents.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.eventGridColumnApply,
            this.eventGridColumnDate,
            this.eventGridColumnUser,
            this.eventGridColumnNote,
            this.eventGridColumnDescription});
            this.gridViewEvents.GridControl = this.gridProjectEvents;
            this.gridViewEvents.Name = "gridViewEvents";
            this.gridViewEvents.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewEvents.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.gridViewEvents.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewEvents.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewEvents.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewEvents.OptionsSelection.MultiSelect = true;
            this.gridViewEvents.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewEvents.OptionsView.ColumnAutoWidth = false;
            this.gridViewEvents.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewEvents.OptionsView.ShowGroupPanel = false;
            // 
            // eventGridColumnApply
            // 
            this.eventGridColumnApply.ColumnEdit = this.repositoryItemButtonEdit1;
            this.eventGridColumnApply.Name = "eventGridColumnApply";
            this.eventGridColumnApply.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            resources.ApplyResources(this.eventGridColumnApply, "eventGridColumnApply");
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit1.Buttons"))), resources.GetString("repositoryItemButtonEdit1.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEdit1.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEdit1.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("repositoryItemButtonEdit1.Buttons8"), resources.GetObject("repositoryItemButtonEdit1.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit1.Buttons10"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons11"))))});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemButtonEdit1_ButtonClick);
            // 
            // eventGridColumnDate
            // 
            resources.ApplyResources(this.eventGridColumnDate, "eventGridColumnDate");
            this.eventGridColumnDate.Name = "eventGridColumnDate";
            this.eventGridColumnDate.OptionsColumn.AllowShowHide = false;
            // 
            // eventGridColumnUser
            // 
            resources.ApplyResources(this.eventGridColumnUser, "eventGridColumnUser");
            this.eventGridColumnUser.Name = "eventGridColumnUser";
            this.eventGridColumnUser.OptionsColumn.AllowShowHide = false;
            // 
            // eventGridColumnNote
            // 
            resources.ApplyResources(this.eventGridColumnNote, "eventGridColumnNote");
            this.eventGridColumnNote.Name = "eventGridColumnNote";
            this.eventGridColumnNote.OptionsColumn.AllowShowHide = false;
            // 
            // eventGridColumnDescription
            // 
            resources.ApplyResources(this.eventGridColumnDescription, "eventGridColumnDescription");
            this.eventGridColumnDescription.Name = "eventGridColumnDescription";
            this.eventGridColumnDescription.OptionsColumn.AllowShowHide = false;
            // 
            // ProjectView
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.xtraTabControlProject);
            this.Controls.Add(this.panelControlTitle);
            this.DoubleBuffered = true;
            this.Name = "ProjectView";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTitle)).EndInit();
            this.panelControlTitle.ResumeLayout(false);
            this.panelControlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlProject)).EndInit();
            this.xtraTabControlProject.ResumeLayout(false);
            this.xtraTabPageProjectDetails.ResumeLayout(false);
            this.panelPortfolioStatistics.ResumeLayout(false);
            this.panelPortfolioStatistics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconCvrmse3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortfolioIconRi2.Properties)).EndInit();
            this.panelDetailsEditingControls.ResumeLayout(false);
            this.panelDetailsEditingControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._owner.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._endDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._endDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._country.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._state.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._startDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._startDate.Properties)).EndInit();
            this.xtraTabPageProjectUtilities.ResumeLayout(false);
            this.xtraTabPageProjectUtilities.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDemandUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDemandUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridConsmptionUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewConsumptionUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProjectUtilities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProjectUtilities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._consumptionLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._demandLookUpEdit)).EndInit();
            this.xtraTabPageCharts.ResumeLayout(false);
            this.xtraTabPageNotes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridProjectNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            this.xtraTabPageEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridProjectEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private LabelControl _title;
        private DevExpress.XtraEditors.PanelControl panelControlTitle;
        private DevExpress.XtraEditors.LabelControl labelControlTitle;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlProject;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageProjectDetails;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageCharts;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageNotes;
        private DevExpress.XtraEditors.LabelControl labelControlState;
        private DevExpress.XtraEditors.LabelControl labelControlCountry;
        private DevExpress.XtraEditors.LabelControl labelControlDescription;
        private DevExpress.XtraEditors.LabelControl labelControlName;
        private DevExpress.XtraEditors.LookUpEdit _state;
        private DevExpress.XtraEditors.LookUpEdit _country;
        private DevExpress.XtraEditors.MemoEdit _description;
        private DevExpress.XtraEditors.TextEdit _name;
        private BaseGridControl gridProjectNotes;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewNotes;
        public DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
        public DevExpress.XtraGrid.Columns.GridColumn gridColumnUser;
        public DevExpress.XtraGrid.Columns.GridColumn gridColumnNote;
        private ProjectChartPage _chartsControl;
        private DevExpress.XtraEditors.LabelControl labelStartDate;
        private DevExpress.XtraEditors.DateEdit _endDate;
        private DevExpress.XtraEditors.LabelControl labelEndDate;
        private DevExpress.XtraEditors.DateEdit _startDate;
        private DevExpress.XtraEditors.LabelControl labelPerformancePeriod;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageProjectUtilities;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.GridControl gridDemandUnits;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDemandUnits;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDemandUnit;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDemandUnitName;
        private DevExpress.XtraGrid.GridControl gridConsmptionUnits;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewConsumptionUnits;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnConsumptionUnit;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDisplayFormat;
        private DevExpress.XtraEditors.LabelControl labelProjectUtilities;
        private DevExpress.XtraGrid.GridControl gridProjectUtilities;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewProjectUtilities;
        private DevExpress.XtraGrid.Columns.GridColumn gridColUtility;
        private DevExpress.XtraGrid.Columns.GridColumn gridColUtilityName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColConsumptionUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit _consumptionLookUpEdit;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDemandUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit _demandLookUpEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDemandSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDemandDisplayFormat;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDemandInclude;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDemandDecimals;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnInclude;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDecimals;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageEvents;
        private BaseGridControl gridProjectEvents;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewEvents;
        public DevExpress.XtraGrid.Columns.GridColumn eventGridColumnDate;
        public DevExpress.XtraGrid.Columns.GridColumn eventGridColumnUser;
        public DevExpress.XtraGrid.Columns.GridColumn eventGridColumnNote;
        public DevExpress.XtraGrid.Columns.GridColumn eventGridColumnDescription;
        private DevExpress.XtraGrid.Columns.GridColumn eventGridColumnApply;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private SimpleButton addNewUnit;
        private SimpleButton editSelectedUnit;
        private LabelControl PortfolioName4;
        private PictureEdit PortfolioIconRi4;
        private LabelControl PortfolioRi4;
        private PictureEdit PortfolioIconCvrmse4;
        private LabelControl PortfolioCvrmse4;
        private LabelControl PortfolioName3;
        private PictureEdit PortfolioIconRi3;
        private LabelControl PortfolioRi3;
        private PictureEdit PortfolioIconCvrmse3;
        private LabelControl PortfolioCvrmse3;
        private LabelControl PortfolioName2;
        private PictureEdit PortfolioIconRi2;
        private LabelControl PortfolioRi2;
        private PictureEdit PortfolioIconCvrmse2;
        private LabelControl PortfolioCvrmse2;
        private LabelControl PortfolioName1;
        private LabelControl labelControl6;
        private LabelControl labelControl5;
        private PictureEdit PortfolioIconRi1;
        private LabelControl PortfolioRi1;
        private PictureEdit PortfolioIconCvrmse1;
        private LabelControl PortfolioCvrmse1;
        private LabelControl labelControl15;
        private LabelControl PortfolioName10;
        private PictureEdit PortfolioIconRi10;
        private LabelControl PortfolioRi10;
        private PictureEdit PortfolioIconCvrmse10;
        private LabelControl PortfolioCvrmse10;
        private LabelControl PortfolioName9;
        private PictureEdit PortfolioIconRi9;
        private LabelControl PortfolioRi9;
        private PictureEdit PortfolioIconCvrmse9;
        private LabelControl PortfolioCvrmse9;
        private LabelControl PortfolioName8;
        private PictureEdit PortfolioIconRi8;
        private LabelControl PortfolioRi8;
        private PictureEdit PortfolioIconCvrmse8;
        private LabelControl PortfolioCvrmse8;
        private LabelControl PortfolioName7;
        private PictureEdit PortfolioIconRi7;
        private LabelControl PortfolioRi7;
        private PictureEdit PortfolioIconCvrmse7;
        private LabelControl PortfolioCvrmse7;
        private LabelControl PortfolioName6;
        private PictureEdit PortfolioIconRi6;
        private LabelControl PortfolioRi6;
        private PictureEdit PortfolioIconCvrmse6;
        private LabelControl PortfolioCvrmse6;
        private LabelControl PortfolioName5;
        private PictureEdit PortfolioIconRi5;
        private LabelControl PortfolioRi5;
        private PictureEdit PortfolioIconCvrmse5;
        private LabelControl PortfolioCvrmse5;
        private System.Windows.Forms.Panel panelPortfolioStatistics;
        private TextEdit _owner;
        private LabelControl labelControl7;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private System.Windows.Forms.Panel panelDetailsEditingControls;
    }
}
