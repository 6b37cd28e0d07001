namespace Sytebex.Shell.View
{
    partial class RateGroupView
    {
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
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RateGroupView));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._name = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this._utility = new DevExpress.XtraEditors.LookUpEdit();
            this._labelName = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.panelDetails = new System.Windows.Forms.Panel();
            this.xtraTabRates = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this._ratesGrid = new DevExpress.XtraGrid.GridControl();
            this._ratesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._rateName = new DevExpress.XtraGrid.Columns.GridColumn();
            this._rateType = new DevExpress.XtraGrid.Columns.GridColumn();
            this._effectiveDateCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this._effectiveToCol = new DevExpress.XtraGrid.Columns.GridColumn();
            this._consumtionRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this._demandRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this._MonthlyCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this._SalesTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this._Escalation = new DevExpress.XtraGrid.Columns.GridColumn();
            this._idColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this._buttonCloneRate = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this._addRate = new DevExpress.XtraEditors.SimpleButton();
            this._removeRate = new DevExpress.XtraEditors.SimpleButton();
            this._editRate = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabVarCharges = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this._varChargesGrid = new DevExpress.XtraGrid.GridControl();
            this._varChargesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._varChargeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this._varChargeType = new DevExpress.XtraGrid.Columns.GridColumn();
            this._varChargeEffectiveDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this._varChargeValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this._varChargeId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this._addVarCharge = new DevExpress.XtraEditors.SimpleButton();
            this._removeVarCharge = new DevExpress.XtraEditors.SimpleButton();
            this._editVarCharge = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.labelNewProviderPrompt = new DevExpress.XtraEditors.LabelControl();
            this._utilityProvider = new DevExpress.XtraEditors.LookUpEdit();
            this.labelUtilityProvider = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.varChargesCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.panel3 = new System.Windows.Forms.Panel();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._utility.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.panelDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabRates)).BeginInit();
            this.xtraTabRates.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ratesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ratesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabVarCharges)).BeginInit();
            this.xtraTabVarCharges.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._varChargesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._varChargesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._utilityProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.varChargesCheckBox.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // _name
            // 
            resources.ApplyResources(this._name, "_name");
            this._name.Name = "_name";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // _utility
            // 
            resources.ApplyResources(this._utility, "_utility");
            this._utility.Name = "_utility";
            this._utility.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_utility.Properties.Buttons"))))});
            this._utility.ListChanged += new System.ComponentModel.ListChangedEventHandler(this._utility_ListChanged);
            this._utility.EditValueChanged += new System.EventHandler(this._utility_EditValueChanged);
            this._utility.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this._utility_EditValueChanging);
            // 
            // _labelName
            // 
            this._labelName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_labelName.Appearance.Font")));
            resources.ApplyResources(this._labelName, "_labelName");
            this._labelName.Name = "_labelName";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.panelDetails);
            this.groupControl1.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            // 
            // panelDetails
            // 
            this.panelDetails.BackColor = System.Drawing.Color.Transparent;
            this.panelDetails.Controls.Add(this.xtraTabRates);
            this.panelDetails.Controls.Add(this.xtraTabVarCharges);
            resources.ApplyResources(this.panelDetails, "panelDetails");
            this.panelDetails.Name = "panelDetails";
            this.panelDetails.Resize += new System.EventHandler(this.panelDetails_Resize);
            // 
            // xtraTabRates
            // 
            resources.ApplyResources(this.xtraTabRates, "xtraTabRates");
            this.xtraTabRates.Name = "xtraTabRates";
            this.xtraTabRates.SelectedTabPage = this.xtraTabPage2;
            this.xtraTabRates.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage2});
            this.xtraTabRates.TabStop = false;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this._ratesGrid);
            this.xtraTabPage2.Controls.Add(this.panel1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // _ratesGrid
            // 
            resources.ApplyResources(this._ratesGrid, "_ratesGrid");
            this._ratesGrid.MainView = this._ratesGridView;
            this._ratesGrid.Name = "_ratesGrid";
            this._ratesGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1});
            this._ratesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._ratesGridView});
            // 
            // _ratesGridView
            // 
            this._ratesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._rateName,
            this._rateType,
            this._effectiveDateCol,
            this._effectiveToCol,
            this._consumtionRate,
            this._demandRate,
            this._MonthlyCharge,
            this._SalesTax,
            this._Escalation,
            this._idColumn});
            this._ratesGridView.GridControl = this._ratesGrid;
            this._ratesGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this._ratesGridView.Name = "_ratesGridView";
            this._ratesGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this._ratesGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this._ratesGridView.OptionsBehavior.Editable = false;
            this._ratesGridView.OptionsBehavior.ReadOnly = true;
            this._ratesGridView.OptionsCustomization.AllowColumnMoving = false;
            this._ratesGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._ratesGridView.OptionsNavigation.UseTabKey = false;
            this._ratesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._ratesGridView.OptionsView.ShowGroupPanel = false;
            this._ratesGridView.DoubleClick += new System.EventHandler(this._ratesGridView_DoubleClick);
            // 
            // _rateName
            // 
            resources.ApplyResources(this._rateName, "_rateName");
            this._rateName.FieldName = "Name";
            this._rateName.MinWidth = 80;
            this._rateName.Name = "_rateName";
            this._rateName.OptionsColumn.AllowShowHide = false;
            // 
            // _rateType
            // 
            resources.ApplyResources(this._rateType, "_rateType");
            this._rateType.FieldName = "rateType";
            this._rateType.MinWidth = 40;
            this._rateType.Name = "_rateType";
            this._rateType.OptionsColumn.AllowShowHide = false;
            // 
            // _effectiveDateCol
            // 
            this._effectiveDateCol.AppearanceCell.Options.UseTextOptions = true;
            this._effectiveDateCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._effectiveDateCol.AppearanceHeader.Options.UseTextOptions = true;
            this._effectiveDateCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._effectiveDateCol, "_effectiveDateCol");
            this._effectiveDateCol.FieldName = "EffectiveDate";
            this._effectiveDateCol.MinWidth = 80;
            this._effectiveDateCol.Name = "_effectiveDateCol";
            this._effectiveDateCol.OptionsColumn.AllowEdit = false;
            this._effectiveDateCol.OptionsColumn.AllowShowHide = false;
            this._effectiveDateCol.OptionsColumn.ReadOnly = true;
            // 
            // _effectiveToCol
            // 
            this._effectiveToCol.AppearanceCell.Options.UseTextOptions = true;
            this._effectiveToCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._effectiveToCol.AppearanceHeader.Options.UseTextOptions = true;
            this._effectiveToCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._effectiveToCol, "_effectiveToCol");
            this._effectiveToCol.FieldName = "EffectiveTo";
            this._effectiveToCol.Name = "_effectiveToCol";
            // 
            // _consumtionRate
            // 
            this._consumtionRate.AppearanceCell.Options.UseTextOptions = true;
            this._consumtionRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._consumtionRate.AppearanceHeader.Options.UseTextOptions = true;
            this._consumtionRate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._consumtionRate, "_consumtionRate");
            this._consumtionRate.FieldName = "ConsumptionRate";
            this._consumtionRate.Name = "_consumtionRate";
            this._consumtionRate.OptionsColumn.AllowEdit = false;
            this._consumtionRate.OptionsColumn.AllowShowHide = false;
            this._consumtionRate.OptionsColumn.ReadOnly = true;
            // 
            // _demandRate
            // 
            this._demandRate.AppearanceCell.Options.UseTextOptions = true;
            this._demandRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._demandRate.AppearanceHeader.Options.UseTextOptions = true;
            this._demandRate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._demandRate, "_demandRate");
            this._demandRate.FieldName = "DemandRate";
            this._demandRate.Name = "_demandRate";
            this._demandRate.OptionsColumn.AllowEdit = false;
            this._demandRate.OptionsColumn.AllowShowHide = false;
            this._demandRate.OptionsColumn.ReadOnly = true;
            // 
            // _MonthlyCharge
            // 
            this._MonthlyCharge.AppearanceCell.Options.UseTextOptions = true;
            this._MonthlyCharge.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._MonthlyCharge.AppearanceHeader.Options.UseTextOptions = true;
            this._MonthlyCharge.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._MonthlyCharge, "_MonthlyCharge");
            this._MonthlyCharge.FieldName = "MonthlyCharge";
            this._MonthlyCharge.Name = "_MonthlyCharge";
            this._MonthlyCharge.OptionsColumn.AllowEdit = false;
            this._MonthlyCharge.OptionsColumn.AllowShowHide = false;
            this._MonthlyCharge.OptionsColumn.ReadOnly = true;
            // 
            // _SalesTax
            // 
            this._SalesTax.AppearanceCell.Options.UseTextOptions = true;
            this._SalesTax.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._SalesTax.AppearanceHeader.Options.UseTextOptions = true;
            this._SalesTax.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._SalesTax, "_SalesTax");
            this._SalesTax.FieldName = "SalesTax";
            this._SalesTax.Name = "_SalesTax";
            this._SalesTax.OptionsColumn.AllowShowHide = false;
            // 
            // _Escalation
            // 
            this._Escalation.AppearanceCell.Options.UseTextOptions = true;
            this._Escalation.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._Escalation.AppearanceHeader.Options.UseTextOptions = true;
            this._Escalation.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._Escalation, "_Escalation");
            this._Escalation.FieldName = "Escalation";
            this._Escalation.Name = "_Escalation";
            this._Escalation.OptionsColumn.AllowShowHide = false;
            // 
            // _idColumn
            // 
            resources.ApplyResources(this._idColumn, "_idColumn");
            this._idColumn.FieldName = "Id";
            this._idColumn.Name = "_idColumn";
            this._idColumn.OptionsColumn.AllowShowHide = false;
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
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this._buttonCloneRate);
            this.panel1.Controls.Add(this.labelControl4);
            this.panel1.Controls.Add(this._addRate);
            this.panel1.Controls.Add(this._removeRate);
            this.panel1.Controls.Add(this._editRate);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // _buttonCloneRate
            // 
            this._buttonCloneRate.Image = ((System.Drawing.Image)(resources.GetObject("_buttonCloneRate.Image")));
            resources.ApplyResources(this._buttonCloneRate, "_buttonCloneRate");
            this._buttonCloneRate.Name = "_buttonCloneRate";
            this._buttonCloneRate.Click += new System.EventHandler(this._buttonCloneRate_Click);
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // _addRate
            // 
            this._addRate.Image = ((System.Drawing.Image)(resources.GetObject("_addRate.Image")));
            resources.ApplyResources(this._addRate, "_addRate");
            this._addRate.Name = "_addRate";
            this._addRate.Click += new System.EventHandler(this._addRate_Click);
            // 
            // _removeRate
            // 
            this._removeRate.Image = ((System.Drawing.Image)(resources.GetObject("_removeRate.Image")));
            resources.ApplyResources(this._removeRate, "_removeRate");
            this._removeRate.Name = "_removeRate";
            this._removeRate.Click += new System.EventHandler(this._removeRate_Click);
            // 
            // _editRate
            // 
            this._editRate.Image = global::Sytebex.Shell.Properties.Resources.editname_16x16;
            resources.ApplyResources(this._editRate, "_editRate");
            this._editRate.Name = "_editRate";
            this._editRate.Click += new System.EventHandler(this._editRate_Click);
            // 
            // xtraTabVarCharges
            // 
            resources.ApplyResources(this.xtraTabVarCharges, "xtraTabVarCharges");
            this.xtraTabVarCharges.Name = "xtraTabVarCharges";
            this.xtraTabVarCharges.SelectedTabPage = this.xtraTabPage3;
            this.xtraTabVarCharges.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage3});
            this.xtraTabVarCharges.TabStop = false;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this._varChargesGrid);
            this.xtraTabPage3.Controls.Add(this.panel2);
            this.xtraTabPage3.Name = "xtraTabPage3";
            resources.ApplyResources(this.xtraTabPage3, "xtraTabPage3");
            // 
            // _varChargesGrid
            // 
            resources.ApplyResources(this._varChargesGrid, "_varChargesGrid");
            this._varChargesGrid.MainView = this._varChargesGridView;
            this._varChargesGrid.Name = "_varChargesGrid";
            this._varChargesGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit2});
            this._varChargesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._varChargesGridView});
            // 
            // _varChargesGridView
            // 
            this._varChargesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._varChargeName,
            this._varChargeType,
            this._varChargeEffectiveDate,
            this._varChargeValue,
            this.gridColumn1,
            this._varChargeId});
            this._varChargesGridView.GridControl = this._varChargesGrid;
            this._varChargesGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this._varChargesGridView.Name = "_varChargesGridView";
            this._varChargesGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this._varChargesGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this._varChargesGridView.OptionsBehavior.Editable = false;
            this._varChargesGridView.OptionsBehavior.ReadOnly = true;
            this._varChargesGridView.OptionsCustomization.AllowColumnMoving = false;
            this._varChargesGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._varChargesGridView.OptionsNavigation.UseTabKey = false;
            this._varChargesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._varChargesGridView.OptionsView.ShowGroupPanel = false;
            this._varChargesGridView.DoubleClick += new System.EventHandler(this._varChargesGridView_DoubleClick);
            // 
            // _varChargeName
            // 
            resources.ApplyResources(this._varChargeName, "_varChargeName");
            this._varChargeName.FieldName = "Name";
            this._varChargeName.Name = "_varChargeName";
            this._varChargeName.OptionsColumn.AllowEdit = false;
            this._varChargeName.OptionsColumn.AllowShowHide = false;
            this._varChargeName.OptionsColumn.ReadOnly = true;
            // 
            // _varChargeType
            // 
            resources.ApplyResources(this._varChargeType, "_varChargeType");
            this._varChargeType.FieldName = "Type";
            this._varChargeType.MinWidth = 30;
            this._varChargeType.Name = "_varChargeType";
            this._varChargeType.OptionsColumn.AllowEdit = false;
            this._varChargeType.OptionsColumn.AllowShowHide = false;
            this._varChargeType.OptionsColumn.ReadOnly = true;
            // 
            // _varChargeEffectiveDate
            // 
            this._varChargeEffectiveDate.AppearanceCell.Options.UseTextOptions = true;
            this._varChargeEffectiveDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._varChargeEffectiveDate.AppearanceHeader.Options.UseTextOptions = true;
            this._varChargeEffectiveDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._varChargeEffectiveDate, "_varChargeEffectiveDate");
            this._varChargeEffectiveDate.FieldName = "EffectiveDate";
            this._varChargeEffectiveDate.MinWidth = 80;
            this._varChargeEffectiveDate.Name = "_varChargeEffectiveDate";
            this._varChargeEffectiveDate.OptionsColumn.AllowEdit = false;
            this._varChargeEffectiveDate.OptionsColumn.AllowShowHide = false;
            this._varChargeEffectiveDate.OptionsColumn.ReadOnly = true;
            // 
            // _varChargeValue
            // 
            this._varChargeValue.AppearanceCell.Options.UseTextOptions = true;
            this._varChargeValue.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._varChargeValue.AppearanceHeader.Options.UseTextOptions = true;
            this._varChargeValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this._varChargeValue, "_varChargeValue");
            this._varChargeValue.FieldName = "Value";
            this._varChargeValue.Name = "_varChargeValue";
            this._varChargeValue.OptionsColumn.AllowEdit = false;
            this._varChargeValue.OptionsColumn.AllowShowHide = false;
            this._varChargeValue.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            // 
            // _varChargeId
            // 
            resources.ApplyResources(this._varChargeId, "_varChargeId");
            this._varChargeId.FieldName = "Id";
            this._varChargeId.Name = "_varChargeId";
            this._varChargeId.OptionsColumn.AllowShowHide = false;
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
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.labelControl5);
            this.panel2.Controls.Add(this._addVarCharge);
            this.panel2.Controls.Add(this._removeVarCharge);
            this.panel2.Controls.Add(this._editVarCharge);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // _addVarCharge
            // 
            this._addVarCharge.Image = ((System.Drawing.Image)(resources.GetObject("_addVarCharge.Image")));
            resources.ApplyResources(this._addVarCharge, "_addVarCharge");
            this._addVarCharge.Name = "_addVarCharge";
            this._addVarCharge.Click += new System.EventHandler(this._addVarCharge_Click);
            // 
            // _removeVarCharge
            // 
            this._removeVarCharge.Image = ((System.Drawing.Image)(resources.GetObject("_removeVarCharge.Image")));
            resources.ApplyResources(this._removeVarCharge, "_removeVarCharge");
            this._removeVarCharge.Name = "_removeVarCharge";
            this._removeVarCharge.Click += new System.EventHandler(this._removeVarCharge_Click);
            // 
            // _editVarCharge
            // 
            this._editVarCharge.Image = global::Sytebex.Shell.Properties.Resources.editname_16x16;
            resources.ApplyResources(this._editVarCharge, "_editVarCharge");
            this._editVarCharge.Name = "_editVarCharge";
            this._editVarCharge.Click += new System.EventHandler(this._editVarCharge_Click);
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            this.xtraTabControl1.TabStop = false;
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.labelNewProviderPrompt);
            this.xtraTabPage1.Controls.Add(this._utilityProvider);
            this.xtraTabPage1.Controls.Add(this.labelUtilityProvider);
            this.xtraTabPage1.Controls.Add(this.labelControl3);
            this.xtraTabPage1.Controls.Add(this.labelControl1);
            this.xtraTabPage1.Controls.Add(this.varChargesCheckBox);
            this.xtraTabPage1.Controls.Add(this.labelControl2);
            this.xtraTabPage1.Controls.Add(this._name);
            this.xtraTabPage1.Controls.Add(this._utility);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // labelNewProviderPrompt
            // 
            this.labelNewProviderPrompt.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelNewProviderPrompt.Appearance.BackColor")));
            this.labelNewProviderPrompt.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelNewProviderPrompt.Appearance.ForeColor")));
            resources.ApplyResources(this.labelNewProviderPrompt, "labelNewProviderPrompt");
            this.labelNewProviderPrompt.Name = "labelNewProviderPrompt";
            this.labelNewProviderPrompt.Click += new System.EventHandler(this.labelNewProviderPrompt_Click);
            // 
            // _utilityProvider
            // 
            resources.ApplyResources(this._utilityProvider, "_utilityProvider");
            this._utilityProvider.Name = "_utilityProvider";
            this._utilityProvider.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_utilityProvider.Properties.Buttons"))))});
            this._utilityProvider.Properties.PopupSizeable = false;
            this._utilityProvider.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this._utilityProvider.Properties.ShowFooter = false;
            this._utilityProvider.Properties.ShowHeader = false;
            this._utilityProvider.Properties.ShowLines = false;
            this._utilityProvider.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this._utilityProvider.ListChanged += new System.ComponentModel.ListChangedEventHandler(this._utilityProvider_ListChanged);
            this._utilityProvider.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this._utilityProvider_ProcessNewValue);
            this._utilityProvider.Enter += new System.EventHandler(this._utilityProvider_Enter);
            this._utilityProvider.Leave += new System.EventHandler(this._utilityProvider_Leave);
            // 
            // labelUtilityProvider
            // 
            resources.ApplyResources(this.labelUtilityProvider, "labelUtilityProvider");
            this.labelUtilityProvider.Name = "labelUtilityProvider";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // varChargesCheckBox
            // 
            resources.ApplyResources(this.varChargesCheckBox, "varChargesCheckBox");
            this.varChargesCheckBox.Name = "varChargesCheckBox";
            this.varChargesCheckBox.Properties.AutoHeight = ((bool)(resources.GetObject("varChargesCheckBox.Properties.AutoHeight")));
            this.varChargesCheckBox.Properties.Caption = resources.GetString("varChargesCheckBox.Properties.Caption");
            this.varChargesCheckBox.Properties.FullFocusRect = true;
            this.varChargesCheckBox.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("varChargesCheckBox.Properties.GlyphAlignment")));
            this.varChargesCheckBox.CheckedChanged += new System.EventHandler(this.varChargesCheckBox_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this._labelName);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.groupControl1);
            resources.ApplyResources(this.xtraScrollableControl1, "xtraScrollableControl1");
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.TabStop = false;
            // 
            // RateGroupView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panel3);
            this.Name = "RateGroupView";
            ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._utility.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.panelDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabRates)).EndInit();
            this.xtraTabRates.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._ratesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ratesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabVarCharges)).EndInit();
            this.xtraTabVarCharges.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._varChargesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._varChargesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._utilityProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.varChargesCheckBox.Properties)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.xtraScrollableControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit _name;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit _utility;
        private DevExpress.XtraEditors.LabelControl _labelName;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl _ratesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView _ratesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn _effectiveDateCol;
        private DevExpress.XtraGrid.Columns.GridColumn _consumtionRate;
        private DevExpress.XtraGrid.Columns.GridColumn _demandRate;
        private DevExpress.XtraEditors.SimpleButton _editRate;
        private DevExpress.XtraEditors.SimpleButton _removeRate;
        private DevExpress.XtraEditors.SimpleButton _addRate;
        private DevExpress.XtraGrid.Columns.GridColumn _idColumn;
        private DevExpress.XtraGrid.Columns.GridColumn _MonthlyCharge;
        private DevExpress.XtraGrid.Columns.GridColumn _SalesTax;
        private DevExpress.XtraGrid.Columns.GridColumn _Escalation;
        private DevExpress.XtraGrid.GridControl _varChargesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView _varChargesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn _varChargeName;
        private DevExpress.XtraGrid.Columns.GridColumn _varChargeType;
        private DevExpress.XtraGrid.Columns.GridColumn _varChargeEffectiveDate;
        private DevExpress.XtraGrid.Columns.GridColumn _varChargeValue;
        private DevExpress.XtraGrid.Columns.GridColumn _varChargeId;
        private DevExpress.XtraEditors.SimpleButton _addVarCharge;
        private DevExpress.XtraEditors.SimpleButton _removeVarCharge;
        private DevExpress.XtraEditors.SimpleButton _editVarCharge;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.CheckEdit varChargesCheckBox;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraGrid.Columns.GridColumn _rateName;
        private DevExpress.XtraGrid.Columns.GridColumn _rateType;
        private DevExpress.XtraTab.XtraTabControl xtraTabVarCharges;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabControl xtraTabRates;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private System.Windows.Forms.Panel panelDetails;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelUtilityProvider;
        private DevExpress.XtraEditors.LookUpEdit _utilityProvider;
        private DevExpress.XtraEditors.LabelControl labelNewProviderPrompt;
        private DevExpress.XtraGrid.Columns.GridColumn _effectiveToCol;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.SimpleButton _buttonCloneRate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
    }
}
