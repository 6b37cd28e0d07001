namespace Sytebex.Shell.View
{
    partial class VariableDefinitionView : BaseView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing ) ;
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( VariableDefinitionView ) ) ;
            this.repositoryItemDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit() ;
            this.repositoryItemNumberEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit() ;
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView() ;
            this.panelControlMain = new DevExpress.XtraEditors.PanelControl() ;
            this.xtraTabControlVariableDefiniiton = new DevExpress.XtraTab.XtraTabControl() ;
            this.xtraTabDefinitionDetails = new DevExpress.XtraTab.XtraTabPage() ;
            this.groupVariableDetails = new DevExpress.XtraEditors.GroupControl() ;
            this.typeGeneratingMonthly = new DevExpress.XtraEditors.CheckEdit() ;
            this.typeGeneratingDaily = new DevExpress.XtraEditors.CheckEdit() ;
            this.labelControlTypeOfDailyData = new DevExpress.XtraEditors.LabelControl() ;
            this.labelControlEndDate = new DevExpress.XtraEditors.LabelControl() ;
            this._variableType = new DevExpress.XtraEditors.LookUpEdit() ;
            this._lastReadingDate = new DevExpress.XtraEditors.DateEdit() ;
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl() ;
            this.simpleButtonGenerateData = new DevExpress.XtraEditors.SimpleButton() ;
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl() ;
            this.pasteButton = new DevExpress.XtraEditors.SimpleButton() ;
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl() ;
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl() ;
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl() ;
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl() ;
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl() ;
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl() ;
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl() ;
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl() ;
            this._description = new DevExpress.XtraEditors.MemoEdit() ;
            this._name = new DevExpress.XtraEditors.TextEdit() ;
            this.labelControlName = new DevExpress.XtraEditors.LabelControl() ;
            this.simpleButtonDeleteAllRows = new DevExpress.XtraEditors.SimpleButton() ;
            this.labelAbbreviation = new DevExpress.XtraEditors.LabelControl() ;
            this._unit = new DevExpress.XtraEditors.TextEdit() ;
            this._abbreviation = new DevExpress.XtraEditors.TextEdit() ;
            this._level = new DevExpress.XtraEditors.LookUpEdit() ;
            this.labelUnit = new DevExpress.XtraEditors.LabelControl() ;
            this._firstReadingDate = new DevExpress.XtraEditors.DateEdit() ;
            this.labelControlDesc = new DevExpress.XtraEditors.LabelControl() ;
            this.labelLevel = new DevExpress.XtraEditors.LabelControl() ;
            this.labelControlFirstReading = new DevExpress.XtraEditors.LabelControl() ;
            this.gridControlVariableRegister = new Sytebex.Shell.View.BaseGridControl() ;
            this.gridViewRegister = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView() ;
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() ;
            this.gridColumnEffectiveDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn() ;
            this.gridColumnValue = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn() ;
            this.gridColumnComment = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn() ;
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit() ;
            this.panelControlTitle = new DevExpress.XtraEditors.PanelControl() ;
            this._caption = new DevExpress.XtraEditors.LabelControl() ;
            this._title = new DevExpress.XtraEditors.LabelControl() ;
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNumberEdit)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit() ;
            this.panelControlMain.SuspendLayout() ;
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlVariableDefiniiton)).BeginInit() ;
            this.xtraTabControlVariableDefiniiton.SuspendLayout() ;
            this.xtraTabDefinitionDetails.SuspendLayout() ;
            ((System.ComponentModel.ISupportInitialize)(this.groupVariableDetails)).BeginInit() ;
            this.groupVariableDetails.SuspendLayout() ;
            ((System.ComponentModel.ISupportInitialize)(this.typeGeneratingMonthly.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.typeGeneratingDaily.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._variableType.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._lastReadingDate.Properties.CalendarTimeProperties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._lastReadingDate.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._description.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._unit.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._abbreviation.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._level.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._firstReadingDate.Properties.CalendarTimeProperties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._firstReadingDate.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVariableRegister)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRegister)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTitle)).BeginInit() ;
            this.panelControlTitle.SuspendLayout() ;
            this.SuspendLayout() ;
            // 
            // repositoryItemDateEdit
            // 
            resources.ApplyResources( this.repositoryItemDateEdit , "repositoryItemDateEdit" ) ;
            this.repositoryItemDateEdit.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]{ new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines)( resources.GetObject( "repositoryItemDateEdit.Buttons" ) ) ) ) } ) ;
            this.repositoryItemDateEdit.CalendarTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]{ new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines)( resources.GetObject( "repositoryItemDateEdit.CalendarTimeProperties.Buttons" ) ) ) ) } ) ;
            this.repositoryItemDateEdit.Name = "repositoryItemDateEdit" ;
            this.repositoryItemDateEdit.ShowToday = false ;
            // 
            // repositoryItemNumberEdit
            // 
            resources.ApplyResources( this.repositoryItemNumberEdit , "repositoryItemNumberEdit" ) ;
            this.repositoryItemNumberEdit.Name = "repositoryItemNumberEdit" ;
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1" ;
            // 
            // panelControlMain
            // 
            this.panelControlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlMain.Controls.Add( this.xtraTabControlVariableDefiniiton ) ;
            this.panelControlMain.Controls.Add( this.panelControlTitle ) ;
            resources.ApplyResources( this.panelControlMain , "panelControlMain" ) ;
            this.panelControlMain.Name = "panelControlMain" ;
            // 
            // xtraTabControlVariableDefiniiton
            // 
            resources.ApplyResources( this.xtraTabControlVariableDefiniiton , "xtraTabControlVariableDefiniiton" ) ;
            this.xtraTabControlVariableDefiniiton.Name = "xtraTabControlVariableDefiniiton" ;
            this.xtraTabControlVariableDefiniiton.SelectedTabPage = this.xtraTabDefinitionDetails;
            this.xtraTabControlVariableDefiniiton.TabPages.AddRange( new DevExpress.XtraTab.XtraTabPage[]{ this.xtraTabDefinitionDetails} ) ;
            // 
            // xtraTabDefinitionDetails
            // 
            this.xtraTabDefinitionDetails.Controls.Add( this.groupVariableDetails ) ;
            this.xtraTabDefinitionDetails.Controls.Add( this.gridControlVariableRegister ) ;
            this.xtraTabDefinitionDetails.Name = "xtraTabDefinitionDetails" ;
            resources.ApplyResources( this.xtraTabDefinitionDetails , "xtraTabDefinitionDetails" ) ;
            // 
            // groupVariableDetails
            // 
            resources.ApplyResources( this.groupVariableDetails , "groupVariableDetails" ) ;
            this.groupVariableDetails.Controls.Add( this.typeGeneratingMonthly ) ;
            this.groupVariableDetails.Controls.Add( this.typeGeneratingDaily ) ;
            this.groupVariableDetails.Controls.Add( this.labelControlTypeOfDailyData ) ;
            this.groupVariableDetails.Controls.Add( this.labelControlEndDate ) ;
            this.groupVariableDetails.Controls.Add( this._variableType ) ;
            this.groupVariableDetails.Controls.Add( this._lastReadingDate ) ;
            this.groupVariableDetails.Controls.Add( this.labelControl11 ) ;
            this.groupVariableDetails.Controls.Add( this.simpleButtonGenerateData ) ;
            this.groupVariableDetails.Controls.Add( this.labelControl9 ) ;
            this.groupVariableDetails.Controls.Add( this.pasteButton ) ;
            this.groupVariableDetails.Controls.Add( this.labelControl8 ) ;
            this.groupVariableDetails.Controls.Add( this.labelControl7 ) ;
            this.groupVariableDetails.Controls.Add( this.labelControl6 ) ;
            this.groupVariableDetails.Controls.Add( this.labelControl5 ) ;
            this.groupVariableDetails.Controls.Add( this.labelControl4 ) ;
            this.groupVariableDetails.Controls.Add( this.labelControl3 ) ;
            this.groupVariableDetails.Controls.Add( this.labelControl2 ) ;
            this.groupVariableDetails.Controls.Add( this.labelControl1 ) ;
            this.groupVariableDetails.Controls.Add( this._description ) ;
            this.groupVariableDetails.Controls.Add( this._name ) ;
            this.groupVariableDetails.Controls.Add( this.labelControlName ) ;
            this.groupVariableDetails.Controls.Add( this.simpleButtonDeleteAllRows ) ;
            this.groupVariableDetails.Controls.Add( this.labelAbbreviation ) ;
            this.groupVariableDetails.Controls.Add( this._unit ) ;
            this.groupVariableDetails.Controls.Add( this._abbreviation ) ;
            this.groupVariableDetails.Controls.Add( this._level ) ;
            this.groupVariableDetails.Controls.Add( this.labelUnit ) ;
            this.groupVariableDetails.Controls.Add( this._firstReadingDate ) ;
            this.groupVariableDetails.Controls.Add( this.labelControlDesc ) ;
            this.groupVariableDetails.Controls.Add( this.labelLevel ) ;
            this.groupVariableDetails.Controls.Add( this.labelControlFirstReading ) ;
            this.groupVariableDetails.Name = "groupVariableDetails" ;
            // 
            // typeGeneratingMonthly
            // 
            resources.ApplyResources( this.typeGeneratingMonthly , "typeGeneratingMonthly" ) ;
            this.typeGeneratingMonthly.Name = "typeGeneratingMonthly" ;
            this.typeGeneratingMonthly.Properties.Caption = resources.GetString( "typeGeneratingMonthly.Properties.Caption" ) ;
            this.typeGeneratingMonthly.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( DevExpress.XtraEditors.Controls.CheckStyles.Default ) ) ;
            this.typeGeneratingMonthly.Properties.RadioGroupIndex = 0 ;
            // 
            // typeGeneratingDaily
            // 
            resources.ApplyResources( this.typeGeneratingDaily , "typeGeneratingDaily" ) ;
            this.typeGeneratingDaily.Name = "typeGeneratingDaily" ;
            this.typeGeneratingDaily.Properties.Appearance.ForeColor = ( (System.Drawing.Color)( resources.GetObject( "typeGeneratingDaily.Properties.Appearance.ForeColor" ) ) ) ;
            this.typeGeneratingDaily.Properties.Appearance.Options.UseForeColor = true ;
            this.typeGeneratingDaily.Properties.Caption = resources.GetString( "typeGeneratingDaily.Properties.Caption" ) ;
            this.typeGeneratingDaily.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( DevExpress.XtraEditors.Controls.CheckStyles.Default ) ) ;
            this.typeGeneratingDaily.Properties.RadioGroupIndex = 0 ;
            this.typeGeneratingDaily.TabStop = false ;
            this.typeGeneratingDaily.CheckedChanged += new System.EventHandler( this.typeGeneratingDaily_CheckedChanged ) ;
            // 
            // labelControlTypeOfDailyData
            // 
            resources.ApplyResources( this.labelControlTypeOfDailyData , "labelControlTypeOfDailyData" ) ;
            this.labelControlTypeOfDailyData.Name = "labelControlTypeOfDailyData" ;
            // 
            // labelControlEndDate
            // 
            resources.ApplyResources( this.labelControlEndDate , "labelControlEndDate" ) ;
            this.labelControlEndDate.Name = "labelControlEndDate" ;
            // 
            // _variableType
            // 
            resources.ApplyResources( this._variableType , "_variableType" ) ;
            this._variableType.Name = "_variableType" ;
            this._variableType.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]{ new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines)( resources.GetObject( "_variableType.Properties.Buttons" ) ) ) ) } ) ;
            this._variableType.Properties.DropDownRows = 5 ;
            this._variableType.EditValueChanged += new System.EventHandler( this._variableType_EditValueChanged ) ;
            // 
            // _lastReadingDate
            // 
            resources.ApplyResources( this._lastReadingDate , "_lastReadingDate" ) ;
            this._lastReadingDate.Name = "_lastReadingDate" ;
            this._lastReadingDate.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]{ new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines)( resources.GetObject( "_lastReadingDate.Properties.Buttons" ) ) ) ) } ) ;
            this._lastReadingDate.Properties.CalendarTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]{ new DevExpress.XtraEditors.Controls.EditorButton() } ) ;
            this._lastReadingDate.Properties.Mask.MaskType = ( (DevExpress.XtraEditors.Mask.MaskType)( resources.GetObject( "_lastReadingDate.Properties.Mask.MaskType" ) ) ) ;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources( this.labelControl11 , "labelControl11" ) ;
            this.labelControl11.Name = "labelControl11" ;
            // 
            // simpleButtonGenerateData
            // 
            resources.ApplyResources( this.simpleButtonGenerateData , "simpleButtonGenerateData" ) ;
            this.simpleButtonGenerateData.Name = "simpleButtonGenerateData" ;
            this.simpleButtonGenerateData.Click += new System.EventHandler( this.simpleButtonGenerateData_Click ) ;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources( this.labelControl9 , "labelControl9" ) ;
            this.labelControl9.Name = "labelControl9" ;
            // 
            // pasteButton
            // 
            resources.ApplyResources( this.pasteButton , "pasteButton" ) ;
            this.pasteButton.Name = "pasteButton" ;
            this.pasteButton.Click += new System.EventHandler( this.pasteButton_Click ) ;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources( this.labelControl8 , "labelControl8" ) ;
            this.labelControl8.Name = "labelControl8" ;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "labelControl7.Appearance.Font" ) ) ) ;
            resources.ApplyResources( this.labelControl7 , "labelControl7" ) ;
            this.labelControl7.Name = "labelControl7" ;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "labelControl6.Appearance.Font" ) ) ) ;
            resources.ApplyResources( this.labelControl6 , "labelControl6" ) ;
            this.labelControl6.Name = "labelControl6" ;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "labelControl5.Appearance.Font" ) ) ) ;
            resources.ApplyResources( this.labelControl5 , "labelControl5" ) ;
            this.labelControl5.Name = "labelControl5" ;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "labelControl4.Appearance.Font" ) ) ) ;
            this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources( this.labelControl4 , "labelControl4" ) ;
            this.labelControl4.Name = "labelControl4" ;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "labelControl3.Appearance.Font" ) ) ) ;
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources( this.labelControl3 , "labelControl3" ) ;
            this.labelControl3.Name = "labelControl3" ;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "labelControl2.Appearance.Font" ) ) ) ;
            resources.ApplyResources( this.labelControl2 , "labelControl2" ) ;
            this.labelControl2.Name = "labelControl2" ;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "labelControl1.Appearance.Font" ) ) ) ;
            resources.ApplyResources( this.labelControl1 , "labelControl1" ) ;
            this.labelControl1.Name = "labelControl1" ;
            // 
            // _description
            // 
            resources.ApplyResources( this._description , "_description" ) ;
            this._description.Name = "_description" ;
            this._description.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            // 
            // _name
            // 
            resources.ApplyResources( this._name , "_name" ) ;
            this._name.Name = "_name" ;
            // 
            // labelControlName
            // 
            this.labelControlName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources( this.labelControlName , "labelControlName" ) ;
            this.labelControlName.Name = "labelControlName" ;
            // 
            // simpleButtonDeleteAllRows
            // 
            resources.ApplyResources( this.simpleButtonDeleteAllRows , "simpleButtonDeleteAllRows" ) ;
            this.simpleButtonDeleteAllRows.Name = "simpleButtonDeleteAllRows" ;
            this.simpleButtonDeleteAllRows.Click += new System.EventHandler( this.simpleButtonDeleteAllRows_Click ) ;
            // 
            // labelAbbreviation
            // 
            this.labelAbbreviation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources( this.labelAbbreviation , "labelAbbreviation" ) ;
            this.labelAbbreviation.Name = "labelAbbreviation" ;
            // 
            // _unit
            // 
            resources.ApplyResources( this._unit , "_unit" ) ;
            this._unit.Name = "_unit" ;
            // 
            // _abbreviation
            // 
            resources.ApplyResources( this._abbreviation , "_abbreviation" ) ;
            this._abbreviation.Name = "_abbreviation" ;
            // 
            // _level
            // 
            resources.ApplyResources( this._level , "_level" ) ;
            this._level.Name = "_level" ;
            this._level.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]{ new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines)( resources.GetObject( "_level.Properties.Buttons" ) ) ) ) } ) ;
            this._level.Properties.DropDownRows = 5 ;
            // 
            // labelUnit
            // 
            this.labelUnit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources( this.labelUnit , "labelUnit" ) ;
            this.labelUnit.Name = "labelUnit" ;
            // 
            // _firstReadingDate
            // 
            resources.ApplyResources( this._firstReadingDate , "_firstReadingDate" ) ;
            this._firstReadingDate.Name = "_firstReadingDate" ;
            this._firstReadingDate.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]{ new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines)( resources.GetObject( "_firstReadingDate.Properties.Buttons" ) ) ) ) } ) ;
            this._firstReadingDate.Properties.CalendarTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]{ new DevExpress.XtraEditors.Controls.EditorButton() } ) ;
            // 
            // labelControlDesc
            // 
            this.labelControlDesc.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources( this.labelControlDesc , "labelControlDesc" ) ;
            this.labelControlDesc.Name = "labelControlDesc" ;
            // 
            // labelLevel
            // 
            this.labelLevel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources( this.labelLevel , "labelLevel" ) ;
            this.labelLevel.Name = "labelLevel" ;
            // 
            // labelControlFirstReading
            // 
            resources.ApplyResources( this.labelControlFirstReading , "labelControlFirstReading" ) ;
            this.labelControlFirstReading.Name = "labelControlFirstReading" ;
            // 
            // gridControlVariableRegister
            // 
            resources.ApplyResources( this.gridControlVariableRegister , "gridControlVariableRegister" ) ;
            this.gridControlVariableRegister.IsViewUpdating = false;
            this.gridControlVariableRegister.MainView = this.gridViewRegister;
            this.gridControlVariableRegister.Name = "gridControlVariableRegister" ;
            this.gridControlVariableRegister.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[]{ this.repositoryItemDateEdit1} ) ;
            this.gridControlVariableRegister.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[]{ this.gridViewRegister} ) ;
            this.gridControlVariableRegister.ProcessGridKey += new System.Windows.Forms.KeyEventHandler( this.gridControlVariableRegister_ProcessGridKey) ;
            this.gridControlVariableRegister.Leave += new System.EventHandler( this.gridControlVariableRegister_Leave) ;
            // 
            // gridViewRegister
            // 
            this.gridViewRegister.ActiveFilterEnabled = false;
            this.gridViewRegister.Appearance.EvenRow.BackColor = ( (System.Drawing.Color)( resources.GetObject( "gridViewRegister.Appearance.EvenRow.BackColor" ) ) ) ;
            this.gridViewRegister.Bands.AddRange( new DevExpress.XtraGrid.Views.BandedGrid.GridBand[]{ this.gridBand1} ) ;
            this.gridViewRegister.Columns.AddRange( new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[]{ this.gridColumnEffectiveDate, this.gridColumnValue, this.gridColumnComment} ) ;
            this.gridViewRegister.GridControl = this.gridControlVariableRegister;
            this.gridViewRegister.Name = "gridViewRegister" ;
            this.gridViewRegister.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewRegister.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.gridViewRegister.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewRegister.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewRegister.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewRegister.OptionsNavigation.UseTabKey = false;
            this.gridViewRegister.OptionsSelection.MultiSelect = true;
            this.gridViewRegister.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewRegister.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewRegister.OptionsView.ShowBands = false;
            this.gridViewRegister.OptionsView.ShowGroupPanel = false;
            this.gridViewRegister.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewRegister_RowCellClick) ;
            this.gridViewRegister.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewRegister_ShowingEditor) ;
            this.gridViewRegister.HiddenEditor += new System.EventHandler(this.gridViewRegister_HiddenEditor) ;
            this.gridViewRegister.EndSorting += new System.EventHandler(this.gridViewRegister_EndSorting) ;
            this.gridViewRegister.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewRegister_FocusedRowChanged) ;
            this.gridViewRegister.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewRegister_ValidateRow) ;
            this.gridViewRegister.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewRegister_MouseDown) ;
            this.gridViewRegister.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewRegister_MouseUp) ;
            this.gridViewRegister.LostFocus += new System.EventHandler(this.gridViewRegister_LostFocus) ;
            // 
            // gridBand1
            // 
            this.gridBand1.Columns.Add( this.gridColumnEffectiveDate ) ;
            this.gridBand1.Columns.Add( this.gridColumnValue ) ;
            this.gridBand1.Columns.Add( this.gridColumnComment ) ;
            resources.ApplyResources( this.gridBand1 , "gridBand1" ) ;
            this.gridBand1.VisibleIndex = 0;
            this.gridColumnEffectiveDate.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnEffectiveDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnEffectiveDate.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnEffectiveDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources( this.gridColumnEffectiveDate , "gridColumnEffectiveDate" ) ;
            this.gridColumnEffectiveDate.ColumnEdit = this.repositoryItemDateEdit;
            this.gridColumnEffectiveDate.DisplayFormat.FormatString = "d";
            this.gridColumnEffectiveDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnEffectiveDate.FieldName = "EndDate";
            this.gridColumnEffectiveDate.Name = "gridColumnEffectiveDate" ;
            this.gridColumnEffectiveDate.OptionsColumn.AllowShowHide = false;
            this.gridColumnEffectiveDate.OptionsColumn.FixedWidth = true;
            this.gridColumnValue.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnValue.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnValue.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources( this.gridColumnValue , "gridColumnValue" ) ;
            this.gridColumnValue.ColumnEdit = this.repositoryItemNumberEdit;
            this.gridColumnValue.DisplayFormat.FormatString = "0.######";
            this.gridColumnValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnValue.FieldName = "Value";
            this.gridColumnValue.Name = "gridColumnValue" ;
            this.gridColumnValue.OptionsColumn.AllowShowHide = false;
            this.gridColumnValue.OptionsColumn.FixedWidth = true;
            resources.ApplyResources( this.gridColumnComment , "gridColumnComment" ) ;
            this.gridColumnComment.FieldName = "Comment";
            this.gridColumnComment.Name = "gridColumnComment" ;
            this.gridColumnComment.OptionsColumn.AllowShowHide = false;
            // 
            // repositoryItemDateEdit1
            // 
            resources.ApplyResources( this.repositoryItemDateEdit1 , "repositoryItemDateEdit1" ) ;
            this.repositoryItemDateEdit1.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]{ new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines)( resources.GetObject( "repositoryItemDateEdit1.Buttons" ) ) ) ) } ) ;
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]{ new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines)( resources.GetObject( "repositoryItemDateEdit1.CalendarTimeProperties.Buttons" ) ) ) ) } ) ;
            this.repositoryItemDateEdit1.Mask.MaskType = ( (DevExpress.XtraEditors.Mask.MaskType)( resources.GetObject( "repositoryItemDateEdit1.Mask.MaskType" ) ) ) ;
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1" ;
            this.repositoryItemDateEdit1.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.repositoryItemDateEdit_Closed) ;
            // 
            // panelControlTitle
            // 
            this.panelControlTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTitle.Controls.Add( this._caption ) ;
            this.panelControlTitle.Controls.Add( this._title ) ;
            resources.ApplyResources( this.panelControlTitle , "panelControlTitle" ) ;
            this.panelControlTitle.Name = "panelControlTitle" ;
            // 
            // _caption
            // 
            this._caption.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "_caption.Appearance.Font" ) ) ) ;
            this._caption.Appearance.FontStyleDelta = ( (System.Drawing.FontStyle)( resources.GetObject( "_caption.Appearance.FontStyleDelta" ) ) ) ;
            resources.ApplyResources( this._caption , "_caption" ) ;
            this._caption.Name = "_caption" ;
            // 
            // _title
            // 
            this._title.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "_title.Appearance.Font" ) ) ) ;
            this._title.Appearance.FontStyleDelta = ( (System.Drawing.FontStyle)( resources.GetObject( "_title.Appearance.FontStyleDelta" ) ) ) ;
            resources.ApplyResources( this._title , "_title" ) ;
            this._title.Name = "_title" ;
            // 
            // VariableDefinitionView
            // 
            resources.ApplyResources( this , "$this" ) ;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add( this.panelControlMain ) ;
            this.DoubleBuffered = true;
            this.Name = "VariableDefinitionView" ;
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNumberEdit)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit() ;
            this.panelControlMain.ResumeLayout( false ) ;
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlVariableDefiniiton)).EndInit() ;
            this.xtraTabControlVariableDefiniiton.ResumeLayout( false ) ;
            this.xtraTabDefinitionDetails.ResumeLayout( false ) ;
            ((System.ComponentModel.ISupportInitialize)(this.groupVariableDetails)).EndInit() ;
            this.groupVariableDetails.ResumeLayout( false ) ;
            this.groupVariableDetails.PerformLayout() ;
            ((System.ComponentModel.ISupportInitialize)(this.typeGeneratingMonthly.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.typeGeneratingDaily.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._variableType.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._lastReadingDate.Properties.CalendarTimeProperties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._lastReadingDate.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._description.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._unit.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._abbreviation.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._level.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._firstReadingDate.Properties.CalendarTimeProperties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this._firstReadingDate.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVariableRegister)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRegister)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTitle)).EndInit() ;
            this.panelControlTitle.ResumeLayout( false ) ;
            this.panelControlTitle.PerformLayout() ;
            this.ResumeLayout( false ) ;

        }

        #endregion

        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        public Sytebex.Shell.ViewModel.VariableDefinitionViewModel VariableDefinitionViewModel
        {
            get; 
            private set;
        }

        private DevExpress.XtraEditors.PanelControl panelControlMain;
        private DevExpress.XtraEditors.PanelControl panelControlTitle;
        private DevExpress.XtraEditors.LabelControl _caption;
        private DevExpress.XtraEditors.LabelControl _title;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlVariableDefiniiton;
        private DevExpress.XtraTab.XtraTabPage xtraTabDefinitionDetails;
        private DevExpress.XtraEditors.TextEdit _unit;
        private DevExpress.XtraEditors.LookUpEdit _level;
        private DevExpress.XtraEditors.LabelControl labelLevel;
        private DevExpress.XtraEditors.LabelControl labelUnit;
        private DevExpress.XtraEditors.LabelControl labelAbbreviation;
        private DevExpress.XtraEditors.TextEdit _abbreviation;
        private DevExpress.XtraEditors.MemoEdit _description;
        private DevExpress.XtraEditors.LabelControl labelControlDesc;
        private DevExpress.XtraEditors.LabelControl labelControlName;
        private DevExpress.XtraEditors.TextEdit _name;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDeleteAllRows;
        private DevExpress.XtraEditors.SimpleButton simpleButtonGenerateData;
        private DevExpress.XtraEditors.LabelControl labelControlTypeOfDailyData;
        private DevExpress.XtraEditors.DateEdit _lastReadingDate;
        private DevExpress.XtraEditors.LabelControl labelControlEndDate;
        private DevExpress.XtraEditors.LabelControl labelControlFirstReading;
        private DevExpress.XtraEditors.DateEdit _firstReadingDate;
        private BaseGridControl gridControlVariableRegister;
        private DevExpress.XtraEditors.GroupControl groupVariableDetails;
        private DevExpress.XtraEditors.LookUpEdit _variableType;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridViewRegister;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnEffectiveDate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnValue;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnComment;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemNumberEdit;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SimpleButton pasteButton;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.CheckEdit typeGeneratingMonthly;
        private DevExpress.XtraEditors.CheckEdit typeGeneratingDaily;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
    }
}
