namespace Sytebex.Shell.View
{
    partial class MonthlyMaximumView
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
            this._grid = new BaseGridControl();
            this._gridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBandMain = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this._columnIsManual = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this._columnEndDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._columnConsumption = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this._columnDemand = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupControlAdditional = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._selectedRowsCount = new DevExpress.XtraEditors.SpinEdit();
            this._escalationDate = new DevExpress.XtraEditors.LookUpEdit();
            this._escalationFactor = new DevExpress.XtraEditors.SpinEdit();
            this.labelControlPercentEscalation = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDates = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAdditional)).BeginInit();
            this.groupControlAdditional.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._selectedRowsCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._escalationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._escalationFactor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _grid
            // 
            this._grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grid.IsViewUpdating = false;
            this._grid.Location = new System.Drawing.Point(0, 0);
            this._grid.MainView = this._gridView;
            this._grid.Margin = new System.Windows.Forms.Padding(0);
            this._grid.Name = "_grid";
            this._grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemDateEdit1});
            this._grid.Size = new System.Drawing.Size(869, 392);
            this._grid.TabIndex = 5;
            this._grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gridView});
            // 
            // _gridView
            // 
            this._gridView.Appearance.EvenRow.BackColor = System.Drawing.Color.LightBlue;
            this._gridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandMain});
            this._gridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this._columnIsManual,
            this._columnEndDate,
            this._columnConsumption,
            this._columnDemand});
            this._gridView.GridControl = this._grid;
            this._gridView.Name = "_gridView";
            this._gridView.OptionsCustomization.AllowColumnMoving = false;
            this._gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._gridView.OptionsNavigation.UseTabKey = false;
            this._gridView.OptionsSelection.MultiSelect = true;
            this._gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this._gridView.OptionsView.ColumnAutoWidth = false;
            this._gridView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this._gridView.OptionsView.EnableAppearanceEvenRow = true;
            this._gridView.OptionsView.ShowGroupPanel = false;
            this._gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this._gridView_RowCellStyle);
            this._gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this._gridView_CellValueChanged);
            this._gridView.DataSourceChanged += new System.EventHandler(this._gridView_DataSourceChanged);
            // 
            // gridBandMain
            // 
            this.gridBandMain.Columns.Add(this._columnIsManual);
            this.gridBandMain.Columns.Add(this._columnEndDate);
            this.gridBandMain.Columns.Add(this._columnConsumption);
            this.gridBandMain.Columns.Add(this._columnDemand);
            this.gridBandMain.Name = "gridBandMain";
            this.gridBandMain.VisibleIndex = 0;
            this.gridBandMain.Width = 300;
            // 
            // _columnIsManual
            // 
            this._columnIsManual.AppearanceHeader.Options.UseTextOptions = true;
            this._columnIsManual.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._columnIsManual.Caption = "Manual";
            this._columnIsManual.ColumnEdit = this.repositoryItemCheckEdit1;
            this._columnIsManual.FieldName = "IsManual";
            this._columnIsManual.Name = "_columnIsManual";
            this._columnIsManual.OptionsColumn.AllowShowHide = false;
            this._columnIsManual.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._columnIsManual.Visible = true;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // _columnEndDate
            // 
            this._columnEndDate.AppearanceCell.Options.UseTextOptions = true;
            this._columnEndDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._columnEndDate.AppearanceHeader.Options.UseTextOptions = true;
            this._columnEndDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._columnEndDate.Caption = "End Date";
            this._columnEndDate.FieldName = "EndDate";
            this._columnEndDate.MinWidth = 70;
            this._columnEndDate.Name = "_columnEndDate";
            this._columnEndDate.OptionsColumn.AllowEdit = false;
            this._columnEndDate.OptionsColumn.AllowMove = false;
            this._columnEndDate.OptionsColumn.AllowShowHide = false;
            this._columnEndDate.OptionsColumn.ReadOnly = true;
            this._columnEndDate.OptionsColumn.TabStop = false;
            this._columnEndDate.Visible = true;
            // 
            // _columnConsumption
            // 
            this._columnConsumption.AppearanceHeader.Options.UseTextOptions = true;
            this._columnConsumption.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._columnConsumption.Caption = "Max $/kWh";
            this._columnConsumption.DisplayFormat.FormatString = "n4";
            this._columnConsumption.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._columnConsumption.FieldName = "Consumption";
            this._columnConsumption.Name = "_columnConsumption";
            this._columnConsumption.OptionsColumn.AllowShowHide = false;
            this._columnConsumption.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._columnConsumption.Visible = true;
            // 
            // _columnDemand
            // 
            this._columnDemand.AppearanceHeader.Options.UseTextOptions = true;
            this._columnDemand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._columnDemand.Caption = "Max $/kW";
            this._columnDemand.DisplayFormat.FormatString = "n4";
            this._columnDemand.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._columnDemand.FieldName = "Demand";
            this._columnDemand.Name = "_columnDemand";
            this._columnDemand.OptionsColumn.AllowShowHide = false;
            this._columnDemand.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._columnDemand.Visible = true;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 392);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(869, 10);
            this.panel1.TabIndex = 6;
            // 
            // groupControlAdditional
            // 
            this.groupControlAdditional.Controls.Add(this.labelControl2);
            this.groupControlAdditional.Controls.Add(this.labelControl1);
            this.groupControlAdditional.Controls.Add(this._selectedRowsCount);
            this.groupControlAdditional.Controls.Add(this._escalationDate);
            this.groupControlAdditional.Controls.Add(this._escalationFactor);
            this.groupControlAdditional.Controls.Add(this.labelControlPercentEscalation);
            this.groupControlAdditional.Controls.Add(this.labelControlDates);
            this.groupControlAdditional.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupControlAdditional.Location = new System.Drawing.Point(0, 402);
            this.groupControlAdditional.Name = "groupControlAdditional";
            this.groupControlAdditional.ShowCaption = false;
            this.groupControlAdditional.Size = new System.Drawing.Size(869, 49);
            this.groupControlAdditional.TabIndex = 4;
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(397, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 19);
            this.labelControl2.TabIndex = 13;
            this.labelControl2.Text = "will increase by";
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(218, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 19);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "rows through";
            // 
            // _selectedRowsCount
            // 
            this._selectedRowsCount.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this._selectedRowsCount.Location = new System.Drawing.Point(160, 15);
            this._selectedRowsCount.Name = "_selectedRowsCount";
            this._selectedRowsCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._selectedRowsCount.Properties.IsFloatValue = false;
            this._selectedRowsCount.Properties.Mask.EditMask = "N00";
            this._selectedRowsCount.Properties.Mask.ShowPlaceHolders = false;
            this._selectedRowsCount.Size = new System.Drawing.Size(50, 20);
            this._selectedRowsCount.TabIndex = 11;
            // 
            // _escalationDate
            // 
            this._escalationDate.Location = new System.Drawing.Point(290, 15);
            this._escalationDate.Name = "_escalationDate";
            this._escalationDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._escalationDate.Size = new System.Drawing.Size(100, 20);
            this._escalationDate.TabIndex = 10;
            this._escalationDate.Modified += new System.EventHandler(this._escalationFactor_Modified);
            // 
            // _escalationFactor
            // 
            this._escalationFactor.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this._escalationFactor.Location = new System.Drawing.Point(477, 15);
            this._escalationFactor.Name = "_escalationFactor";
            this._escalationFactor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._escalationFactor.Properties.Mask.EditMask = "f";
            this._escalationFactor.Properties.Mask.UseMaskAsDisplayFormat = true;
            this._escalationFactor.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._escalationFactor.Size = new System.Drawing.Size(58, 20);
            this._escalationFactor.TabIndex = 6;
            this._escalationFactor.Modified += new System.EventHandler(this._escalationFactor_Modified);
            // 
            // labelControlPercentEscalation
            // 
            this.labelControlPercentEscalation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlPercentEscalation.Location = new System.Drawing.Point(542, 15);
            this.labelControlPercentEscalation.Name = "labelControlPercentEscalation";
            this.labelControlPercentEscalation.Size = new System.Drawing.Size(87, 19);
            this.labelControlPercentEscalation.TabIndex = 4;
            this.labelControlPercentEscalation.Text = "% each year";
            // 
            // labelControlDates
            // 
            this.labelControlDates.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControlDates.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlDates.Location = new System.Drawing.Point(14, 15);
            this.labelControlDates.Name = "labelControlDates";
            this.labelControlDates.Size = new System.Drawing.Size(142, 19);
            this.labelControlDates.TabIndex = 3;
            this.labelControlDates.Text = "The last 365 days of the first ";
            // 
            // MonthlyMaximumView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._grid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupControlAdditional);
            this.Name = "MonthlyMaximumView";
            this.Size = new System.Drawing.Size(869, 451);
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAdditional)).EndInit();
            this.groupControlAdditional.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._selectedRowsCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._escalationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._escalationFactor.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BaseGridControl _grid;
        public DevExpress.XtraGrid.Views.BandedGrid.BandedGridView _gridView;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _columnIsManual;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _columnEndDate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _columnConsumption;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn _columnDemand;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandMain;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.GroupControl groupControlAdditional;
        private DevExpress.XtraEditors.LabelControl labelControlDates;
        private DevExpress.XtraEditors.LabelControl labelControlPercentEscalation;
        private DevExpress.XtraEditors.LookUpEdit _escalationDate;
        private DevExpress.XtraEditors.SpinEdit _escalationFactor;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit _selectedRowsCount;
        private DevExpress.XtraEditors.LabelControl labelControl2;
    }
}
