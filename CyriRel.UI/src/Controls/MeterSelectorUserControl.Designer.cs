namespace CyriRel.UI.Controls
{
    partial class MeterSelectorUserControl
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

        private void InitializeComponent()
        {
            this.buttonSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnProjectName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnSiteName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnAreaName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnMeterName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnUtility = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnAccountNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnMeterNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonClearAll = new DevExpress.XtraEditors.SimpleButton();
            this.labelSelectedCount = new DevExpress.XtraEditors.LabelControl();

            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSelectAll.Location = new System.Drawing.Point(3, 527);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectAll.TabIndex = 2;
            this.buttonSelectAll.Text = "Select All";
            this.buttonSelectAll.Click += new System.EventHandler(this.ButtonSelectAllClick);
            // 
            // grid
            // 
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MainView = this.gridView;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(862, 521);
            this.grid.TabIndex = 3;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
            {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]
            {
            this.columnProjectName,
            this.columnSiteName,
            this.columnAreaName,
            this.columnMeterName,
            this.columnUtility,
            this.columnAccountNumber,
            this.columnMeterNumber});
            this.gridView.GridControl = this.grid;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            // 
            // columnProjectName
            // 
            this.columnProjectName.Caption = "Project";
            this.columnProjectName.FieldName = "ProjectName";
            this.columnProjectName.Name = "columnProjectName";
            this.columnProjectName.OptionsColumn.AllowShowHide = false;
            this.columnProjectName.Visible = true;
            this.columnProjectName.VisibleIndex = 0;
            this.columnProjectName.Width = 114;
            // 
            // columnSiteName
            // 
            this.columnSiteName.Caption = "Site";
            this.columnSiteName.FieldName = "SiteName";
            this.columnSiteName.Name = "columnSiteName";
            this.columnSiteName.OptionsColumn.AllowShowHide = false;
            this.columnSiteName.Visible = true;
            this.columnSiteName.VisibleIndex = 1;
            this.columnSiteName.Width = 114;
            // 
            // columnAreaName
            // 
            this.columnAreaName.Caption = "Area";
            this.columnAreaName.FieldName = "AreaName";
            this.columnAreaName.Name = "columnAreaName";
            this.columnAreaName.OptionsColumn.AllowShowHide = false;
            this.columnAreaName.Visible = true;
            this.columnAreaName.VisibleIndex = 2;
            this.columnAreaName.Width = 114;
            // 
            // columnMeterName
            // 
            this.columnMeterName.Caption = "Meter";
            this.columnMeterName.FieldName = "MeterName";
            this.columnMeterName.Name = "columnMeterName";
            this.columnMeterName.OptionsColumn.AllowShowHide = false;
            this.columnMeterName.Visible = true;
            this.columnMeterName.VisibleIndex = 3;
            this.columnMeterName.Width = 114;
            // 
            // columnUtility
            // 
            this.columnUtility.Caption = "Utility";
            this.columnUtility.FieldName = "UtilityName";
            this.columnUtility.Name = "columnUtility";
            this.columnUtility.OptionsColumn.AllowShowHide = false;
            this.columnUtility.Visible = true;
            this.columnUtility.VisibleIndex = 4;
            this.columnUtility.Width = 114;
            // 
            // columnAccountNumber
            // 
            this.columnAccountNumber.Caption = "Account #";
            this.columnAccountNumber.FieldName = "AccountNumber";
            this.columnAccountNumber.Name = "columnAccountNumber";
            this.columnAccountNumber.OptionsColumn.AllowShowHide = false;
            this.columnAccountNumber.Visible = true;
            this.columnAccountNumber.VisibleIndex = 5;
            this.columnAccountNumber.Width = 114;
            // 
            // columnMeterNumber
            // 
            this.columnMeterNumber.Caption = "Meter #";
            this.columnMeterNumber.FieldName = "MeterNumber";
            this.columnMeterNumber.Name = "columnMeterNumber";
            this.columnMeterNumber.OptionsColumn.AllowShowHide = false;
            this.columnMeterNumber.Visible = true;
            this.columnMeterNumber.VisibleIndex = 6;
            this.columnMeterNumber.Width = 124;

            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonClearAll.Location = new System.Drawing.Point(84, 527);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(75, 23);
            this.buttonClearAll.TabIndex = 4;
            this.buttonClearAll.Text = "Clear All";
            this.buttonClearAll.Click += new System.EventHandler(this.ButtonClearAllClick);
            // 
            // labelSelectedCount
            // 
            this.labelSelectedCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSelectedCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelSelectedCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelSelectedCount.Location = new System.Drawing.Point(723, 527);
            this.labelSelectedCount.Name = "labelSelectedCount";
            this.labelSelectedCount.Size = new System.Drawing.Size(136, 19);
            this.labelSelectedCount.TabIndex = 5;
            this.labelSelectedCount.Text = "{0} of {1} selected";
            // 
            // MeterSelectorUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonClearAll);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.buttonSelectAll);
            this.Controls.Add(this.labelSelectedCount);
            this.Name = "MeterSelectorUserControl";
            this.Size = new System.Drawing.Size(862, 556);

            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton buttonSelectAll;
        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn columnProjectName;
        private DevExpress.XtraGrid.Columns.GridColumn columnSiteName;
        private DevExpress.XtraGrid.Columns.GridColumn columnAreaName;
        private DevExpress.XtraGrid.Columns.GridColumn columnMeterName;
        private DevExpress.XtraGrid.Columns.GridColumn columnUtility;
        private DevExpress.XtraGrid.Columns.GridColumn columnAccountNumber;
        private DevExpress.XtraGrid.Columns.GridColumn columnMeterNumber;
        private DevExpress.XtraEditors.SimpleButton buttonClearAll;
        private DevExpress.XtraEditors.LabelControl labelSelectedCount;
    }
}
