namespace Sytebex.Shell.View
{
    partial class VariableChargeView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariableChargeView));
            this._labelName = new DevExpress.XtraEditors.LabelControl();
            this._varChargeValuesGrid = new BaseGridControl();
            this._varChargeValuesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._endDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this._value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this._id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._addVarCharge = new DevExpress.XtraEditors.SimpleButton();
            this._removeVarCharge = new DevExpress.XtraEditors.SimpleButton();
            this.panelMain = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this._touPeriod = new DevExpress.XtraEditors.LookUpEdit();
            this.labelTouPeriod = new DevExpress.XtraEditors.LabelControl();
            this._dataInterval = new DevExpress.XtraEditors.LookUpEdit();
            this._varChargeType = new DevExpress.XtraEditors.LookUpEdit();
            this._name = new DevExpress.XtraEditors.TextEdit();
            this.labelDataIntevals = new DevExpress.XtraEditors.LabelControl();
            this.labelVarChargeName = new DevExpress.XtraEditors.LabelControl();
            this._description = new DevExpress.XtraEditors.MemoEdit();
            this.labelVarChargeDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelVarChargeType = new DevExpress.XtraEditors.LabelControl();
            this.panelHeader = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this._varChargeValuesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._varChargeValuesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._touPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._varChargeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._description.Properties)).BeginInit();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // _labelName
            // 
            this._labelName.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this._labelName.Location = new System.Drawing.Point(9, 9);
            this._labelName.Name = "_labelName";
            this._labelName.Size = new System.Drawing.Size(103, 16);
            this._labelName.TabIndex = 18;
            this._labelName.Text = "Variable Charge";
            // 
            // _varChargeValuesGrid
            // 
            this._varChargeValuesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._varChargeValuesGrid.IsViewUpdating = false;
            this._varChargeValuesGrid.Location = new System.Drawing.Point(8, 35);
            this._varChargeValuesGrid.MainView = this._varChargeValuesGridView;
            this._varChargeValuesGrid.Name = "_varChargeValuesGrid";
            this._varChargeValuesGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1,
            this.repositoryItemTextEdit1});
            this._varChargeValuesGrid.Size = new System.Drawing.Size(262, 244);
            this._varChargeValuesGrid.TabIndex = 2;
            this._varChargeValuesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._varChargeValuesGridView});
            // 
            // _varChargeValuesGridView
            // 
            this._varChargeValuesGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.LightBlue;
            this._varChargeValuesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._endDate,
            this._value,
            this._id});
            this._varChargeValuesGridView.GridControl = this._varChargeValuesGrid;
            this._varChargeValuesGridView.Name = "_varChargeValuesGridView";
            this._varChargeValuesGridView.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inplace;
            this._varChargeValuesGridView.OptionsCustomization.AllowColumnMoving = false;
            this._varChargeValuesGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._varChargeValuesGridView.OptionsNavigation.AutoFocusNewRow = true;
            this._varChargeValuesGridView.OptionsNavigation.UseTabKey = false;
            this._varChargeValuesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._varChargeValuesGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this._varChargeValuesGridView.OptionsSelection.MultiSelect = true;
            this._varChargeValuesGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this._varChargeValuesGridView.OptionsView.EnableAppearanceEvenRow = true;
            this._varChargeValuesGridView.OptionsView.ShowGroupPanel = false;
            this._varChargeValuesGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this._varChargeValuesGridView_PopupMenuShowing);
            this._varChargeValuesGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this._varChargeValuesGridView_MouseDown);
            // 
            // _endDate
            // 
            this._endDate.Caption = "End Date";
            this._endDate.ColumnEdit = this.repositoryItemDateEdit1;
            this._endDate.FieldName = "EndDate";
            this._endDate.MinWidth = 80;
            this._endDate.Name = "_endDate";
            this._endDate.OptionsColumn.AllowShowHide = false;
            this._endDate.Visible = true;
            this._endDate.VisibleIndex = 0;
            this._endDate.Width = 131;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.ShowMonthHeaders = false;
            this.repositoryItemDateEdit1.ShowMonthNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemDateEdit1.ShowToday = false;
            this.repositoryItemDateEdit1.ShowYearNavigationButtons = DevExpress.Utils.DefaultBoolean.False;
            // 
            // _value
            // 
            this._value.Caption = "Value $/Unit";
            this._value.ColumnEdit = this.repositoryItemTextEdit1;
            this._value.DisplayFormat.FormatString = "c2";
            this._value.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._value.FieldName = "Value";
            this._value.Name = "_value";
            this._value.OptionsColumn.AllowShowHide = false;
            this._value.Visible = true;
            this._value.VisibleIndex = 1;
            this._value.Width = 136;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.DisplayFormat.FormatString = "$#,##0.00######";
            this.repositoryItemTextEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemTextEdit1.EditFormat.FormatString = "#,##0.00######";
            this.repositoryItemTextEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemTextEdit1.Mask.EditMask = "###,###,##0.00######";
            this.repositoryItemTextEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // _id
            // 
            this._id.Caption = "Id";
            this._id.FieldName = "Id";
            this._id.Name = "_id";
            this._id.OptionsColumn.AllowEdit = false;
            this._id.OptionsColumn.AllowShowHide = false;
            this._id.OptionsColumn.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Controls.Add(this._addVarCharge);
            this.panel1.Controls.Add(this._removeVarCharge);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(262, 27);
            this.panel1.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(69, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Charge Values";
            // 
            // _addVarCharge
            // 
            this._addVarCharge.Image = ((System.Drawing.Image)(resources.GetObject("_addVarCharge.Image")));
            this._addVarCharge.Location = new System.Drawing.Point(114, 1);
            this._addVarCharge.Name = "_addVarCharge";
            this._addVarCharge.Size = new System.Drawing.Size(64, 20);
            this._addVarCharge.TabIndex = 1;
            this._addVarCharge.Text = "Add";
            this._addVarCharge.Click += new System.EventHandler(this._addVarCharge_Click);
            // 
            // _removeVarCharge
            // 
            this._removeVarCharge.Image = ((System.Drawing.Image)(resources.GetObject("_removeVarCharge.Image")));
            this._removeVarCharge.Location = new System.Drawing.Point(184, 1);
            this._removeVarCharge.Name = "_removeVarCharge";
            this._removeVarCharge.Size = new System.Drawing.Size(75, 20);
            this._removeVarCharge.TabIndex = 2;
            this._removeVarCharge.Text = "Remove";
            this._removeVarCharge.Click += new System.EventHandler(this._removeVarCharge_Click);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.xtraTabControl2);
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Controls.Add(this.xtraTabControl1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelMain.Location = new System.Drawing.Point(0, 34);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(5, 5, 1, 1);
            this.panelMain.ShowCaption = false;
            this.panelMain.Size = new System.Drawing.Size(295, 472);
            this.panelMain.TabIndex = 0;
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.xtraTabControl2.Location = new System.Drawing.Point(7, 176);
            this.xtraTabControl2.MultiLine = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage2;
            this.xtraTabControl2.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl2.Size = new System.Drawing.Size(284, 293);
            this.xtraTabControl2.TabIndex = 2;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage2});
            this.xtraTabControl2.TabStop = false;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this._varChargeValuesGrid);
            this.xtraTabPage2.Controls.Add(this.panel1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Padding = new System.Windows.Forms.Padding(8);
            this.xtraTabPage2.Size = new System.Drawing.Size(278, 287);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(7, 173);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(285, 3);
            this.panel2.TabIndex = 117;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.xtraTabControl1.Location = new System.Drawing.Point(7, 7);
            this.xtraTabControl1.MultiLine = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Size = new System.Drawing.Size(285, 166);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            this.xtraTabControl1.TabStop = false;
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this._touPeriod);
            this.xtraTabPage1.Controls.Add(this.labelTouPeriod);
            this.xtraTabPage1.Controls.Add(this._dataInterval);
            this.xtraTabPage1.Controls.Add(this._varChargeType);
            this.xtraTabPage1.Controls.Add(this._name);
            this.xtraTabPage1.Controls.Add(this.labelDataIntevals);
            this.xtraTabPage1.Controls.Add(this.labelVarChargeName);
            this.xtraTabPage1.Controls.Add(this._description);
            this.xtraTabPage1.Controls.Add(this.labelVarChargeDescription);
            this.xtraTabPage1.Controls.Add(this.labelVarChargeType);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(279, 160);
            this.xtraTabPage1.Text = "xtraTabPage2";
            // 
            // _touPeriod
            // 
            this._touPeriod.Location = new System.Drawing.Point(89, 66);
            this._touPeriod.Name = "_touPeriod";
            this._touPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._touPeriod.Properties.NullText = "All TOU Periods";
            this._touPeriod.Size = new System.Drawing.Size(167, 20);
            this._touPeriod.TabIndex = 119;
            // 
            // labelTouPeriod
            // 
            this.labelTouPeriod.Location = new System.Drawing.Point(29, 69);
            this.labelTouPeriod.Name = "labelTouPeriod";
            this.labelTouPeriod.Size = new System.Drawing.Size(54, 13);
            this.labelTouPeriod.TabIndex = 120;
            this.labelTouPeriod.Text = "TOU Period";
            // 
            // _dataInterval
            // 
            this._dataInterval.Location = new System.Drawing.Point(89, 91);
            this._dataInterval.Name = "_dataInterval";
            this._dataInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._dataInterval.Size = new System.Drawing.Size(167, 20);
            this._dataInterval.TabIndex = 3;
            // 
            // _varChargeType
            // 
            this._varChargeType.Location = new System.Drawing.Point(89, 41);
            this._varChargeType.Name = "_varChargeType";
            this._varChargeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._varChargeType.Size = new System.Drawing.Size(167, 20);
            this._varChargeType.TabIndex = 2;
            // 
            // _name
            // 
            this._name.Location = new System.Drawing.Point(89, 15);
            this._name.Name = "_name";
            this._name.Size = new System.Drawing.Size(167, 20);
            this._name.TabIndex = 1;
            this._name.Modified += new System.EventHandler(this._name_Modified);
            this._name.Leave += new System.EventHandler(this._name_Leave);
            // 
            // labelDataIntevals
            // 
            this.labelDataIntevals.Location = new System.Drawing.Point(14, 94);
            this.labelDataIntevals.Name = "labelDataIntevals";
            this.labelDataIntevals.Size = new System.Drawing.Size(69, 13);
            this.labelDataIntevals.TabIndex = 114;
            this.labelDataIntevals.Text = "Data Intervals";
            // 
            // labelVarChargeName
            // 
            this.labelVarChargeName.Location = new System.Drawing.Point(56, 18);
            this.labelVarChargeName.Name = "labelVarChargeName";
            this.labelVarChargeName.Size = new System.Drawing.Size(27, 13);
            this.labelVarChargeName.TabIndex = 115;
            this.labelVarChargeName.Text = "Name";
            // 
            // _description
            // 
            this._description.Location = new System.Drawing.Point(89, 117);
            this._description.Name = "_description";
            this._description.Properties.AcceptsReturn = false;
            this._description.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this._description.Size = new System.Drawing.Size(167, 35);
            this._description.TabIndex = 4;
            // 
            // labelVarChargeDescription
            // 
            this.labelVarChargeDescription.Location = new System.Drawing.Point(30, 119);
            this.labelVarChargeDescription.Name = "labelVarChargeDescription";
            this.labelVarChargeDescription.Size = new System.Drawing.Size(53, 13);
            this.labelVarChargeDescription.TabIndex = 117;
            this.labelVarChargeDescription.Text = "Description";
            // 
            // labelVarChargeType
            // 
            this.labelVarChargeType.Location = new System.Drawing.Point(59, 44);
            this.labelVarChargeType.Name = "labelVarChargeType";
            this.labelVarChargeType.Size = new System.Drawing.Size(24, 13);
            this.labelVarChargeType.TabIndex = 118;
            this.labelVarChargeType.Text = "Type";
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.Transparent;
            this.panelHeader.Controls.Add(this._labelName);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(294, 34);
            this.panelHeader.TabIndex = 19;
            // 
            // VariableChargeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelHeader);
            this.Name = "VariableChargeView";
            this.Size = new System.Drawing.Size(294, 506);
            ((System.ComponentModel.ISupportInitialize)(this._varChargeValuesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._varChargeValuesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._touPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._varChargeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._description.Properties)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl _labelName;
        private DevExpress.XtraEditors.MemoEdit _description;
        private DevExpress.XtraEditors.LabelControl labelVarChargeType;
        private DevExpress.XtraEditors.LabelControl labelDataIntevals;
        private DevExpress.XtraEditors.LabelControl labelVarChargeName;
        private DevExpress.XtraEditors.TextEdit _name;
        private DevExpress.XtraEditors.LabelControl labelVarChargeDescription;
        private BaseGridControl _varChargeValuesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView _varChargeValuesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn _endDate;
        private DevExpress.XtraGrid.Columns.GridColumn _value;
        private DevExpress.XtraGrid.Columns.GridColumn _id;
        private DevExpress.XtraEditors.SimpleButton _addVarCharge;
        private DevExpress.XtraEditors.SimpleButton _removeVarCharge;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.LookUpEdit _varChargeType;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl panelMain;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelHeader;
        private DevExpress.XtraEditors.LookUpEdit _dataInterval;
        private DevExpress.XtraEditors.LookUpEdit _touPeriod;
        private DevExpress.XtraEditors.LabelControl labelTouPeriod;
    }
}
