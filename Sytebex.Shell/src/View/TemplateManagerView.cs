// Written from its callers (OCMainForm's Manage Templates page, TemplateManagerViewModel, TemplateViewModel): the editor of the import/export templates.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.ImportExport.Templates;
using Sytebex.Shell.Resources;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;

namespace Sytebex.Shell.View.ImportExport
{
    /// <summary>
    /// The stored templates on the left, the current one on the right. Choosing another template,
    /// or leaving the page, saves the current one through the view model; a template that does not
    /// validate is either discarded or kept for editing, as the user answers.
    /// </summary>
    public class TemplateManagerView : BaseView
    {
        /// <summary>
        /// Set while ViewModel_PropertyChanged moves grid focus itself, so
        /// gridViewTemplates_FocusedRowChanged does not send that change back to the view model as
        /// a user choice.
        /// </summary>
        private bool _isSyncingFocus;

        public TemplateManagerView()
        {
            // The view model and its template view model are created before InitializeComponent,
            // so they exist when the controls are bound.
            ViewModel = new TemplateManagerViewModel
            {
                Settings = Application.ImportExportSettings,
                CurrentTemplateViewModel = new TemplateViewModel()
            };

            InitializeComponent();

            // Binding and the message registration need application data, so they are skipped when
            // the designer hosts the control.
            if (!DesignMode)
            {
                BindToViewModel();
                Messages.Event.ImpExpWizardOpened.Register(this, ImpExpWizardOpenedTask);
            }
        }

        public TemplateManagerViewModel ViewModel { get; private set; }

        private TemplateViewModel TemplateViewModel
        {
            // Every binding in BindToViewModel captures this object, so it must stay the same
            // instance for the life of the view. A replaced instance would leave the editors bound
            // to the old one.
            get { return ViewModel.CurrentTemplateViewModel; }
        }

        private void BindToViewModel()
        {
            gridTemplates.DataSource = ViewModel.TemplateList;
            gridMappings.DataSource = TemplateViewModel.Mappings;
            repositoryItemField.DataSource = TemplateViewModel.DatabaseFieldList;

            // OnPropertyChanged writes each change to the template view model at once, not only
            // when the editor loses focus.
            _name.DataBindings.Add("EditValue", TemplateViewModel, "Name", false, DataSourceUpdateMode.OnPropertyChanged);
            _description.DataBindings.Add("EditValue", TemplateViewModel, "Description", false, DataSourceUpdateMode.OnPropertyChanged);
            _delimiter.DataBindings.Add("EditValue", TemplateViewModel, "Delimiter", false, DataSourceUpdateMode.OnPropertyChanged);
            _textQualifier.DataBindings.Add("EditValue", TemplateViewModel, "TextQualifier", false, DataSourceUpdateMode.OnPropertyChanged);
            ViewUtils.BindSpinEdit(_firstDataRow, TemplateViewModel, "FirstDataRow");
            ViewUtils.BindCheckBox(_isImport, TemplateViewModel, "IsImport");
            ViewUtils.BindCheckBox(_isExport, TemplateViewModel, "IsExport");
            ViewUtils.BindCheckBox(_ignoreHeadings, TemplateViewModel, "IgnoreHeadings");
            ViewUtils.BindComboBox(_templateType, TemplateViewModel, TemplateViewModel.TemplateTypeList, "TemplateType", "Value");
            ViewUtils.BindComboBox(_unitSystem, TemplateViewModel, TemplateViewModel.UnitSystemList, "UnitSystem", "Value");

            // Handlers are attached before Reset, so the CurrentTemplate change raised by Reset
            // already moves grid focus.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            ViewModel.ValidationFailedHandler += ViewModel_ValidationFailed;
            TemplateViewModel.ValidationFailed += TemplateViewModel_ValidationFailed;

            ViewModel.Reset();
            // Sets the editor's enabled state for whatever template Reset left current, including
            // none.
            UpdateEditorEnabled();
        }

        private void ImpExpWizardOpenedTask(ImpExpNavigationState state)
        {
            // Reloads only when the wizard opens on the Manage Templates page; other pages leave
            // this view's state alone.
            if (state == ImpExpNavigationState.ManageTemplates)
                ViewModel.Reset();
        }

        /// <summary>
        /// The grid follows CurrentTemplate, also when the view model refused to leave the current
        /// template.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "CurrentTemplate")
                return;

            _isSyncingFocus = true;
            try
            {
                // Refreshes before FindRow so a template that was just added or removed is in the
                // grid's rows when it is searched.
                gridViewTemplates.RefreshData();
                // No current template gives InvalidRowHandle, which leaves no row focused.
                var rowHandle = ViewModel.CurrentTemplate == null ? GridControl.InvalidRowHandle : gridViewTemplates.FindRow(ViewModel.CurrentTemplate);
                gridViewTemplates.FocusedRowHandle = rowHandle;
            }
            finally
            {
                // Cleared in finally so that an exception cannot leave the grid ignoring real user
                // focus changes.
                _isSyncingFocus = false;
            }
            UpdateEditorEnabled();
        }

        private void gridViewTemplates_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (_isSyncingFocus)
                return;

            // A handle without a Template row gives null and is ignored, so the grid never clears
            // CurrentTemplate. Setting it lets the view model save or refuse to leave the current
            // one, and ViewModel_PropertyChanged then puts focus where the view model says.
            var template = gridViewTemplates.GetRow(e.FocusedRowHandle) as Template;
            if (template != null)
                ViewModel.CurrentTemplate = template;
        }

        private void gridViewMappings_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Null when the focused handle has no Mapping, so Up and Down then have no current
            // mapping.
            TemplateViewModel.CurrentMapping = gridViewMappings.GetRow(e.FocusedRowHandle) as Mapping;
        }

        private void ViewModel_ValidationFailed(object sender, ValidationFailedArgs args)
        {
            // The validation message is shown with a Yes/No question about saving the changes.
            var answer = XtraMessageBox.Show(this, args.Message + Environment.NewLine + Environment.NewLine + Strings.Dialog_WouldYouLikeToSaveChanges,
                Strings.Error, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Yes keeps the template for editing; No drops its changes.
            args.DiscardChanges = answer != DialogResult.Yes;
        }

        private void TemplateViewModel_ValidationFailed(object sender, ValidationFailedArgs args)
        {
            // Only informs: this failure asks nothing and sets nothing on the arguments.
            XtraMessageBox.Show(this, args.Message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void UpdateEditorEnabled()
        {
            var template = ViewModel.CurrentTemplate;
            // With no current template, the whole editor and the Remove and Save buttons are
            // disabled together.
            panelEditor.Enabled = template != null;
            _buttonRemove.Enabled = template != null;
            _buttonSave.Enabled = template != null;
        }

        /// <summary>
        /// Commits an unfinished mapping cell, then validates the focused control so its pending
        /// value reaches the view model before Add, Save or Read Headings act.
        /// </summary>
        private void PostEditors()
        {
            gridViewMappings.PostEditor();
            gridViewMappings.UpdateCurrentRow();
            Validate();
        }

        private void _buttonAdd_Click(object sender, EventArgs e)
        {
            PostEditors();
            // Pending edits are posted first so that leaving the current template for the new one
            // sees its latest values.
            ViewModel.Add();
        }

        private void _buttonRemove_Click(object sender, EventArgs e)
        {
            ViewModel.Remove();
            // Re-evaluated directly because after Remove there may be no current template.
            UpdateEditorEnabled();
        }

        private void _buttonSave_Click(object sender, EventArgs e)
        {
            PostEditors();
            // The list is refreshed only after a successful save, so a changed name or description
            // shows in the grid. A failed save leaves the grid as it was.
            if (ViewModel.TrySaveCurrent())
                gridViewTemplates.RefreshData();
        }

        private void _buttonUp_Click(object sender, EventArgs e)
        {
            TemplateViewModel.MoveCurrentMappingUp();
            // Focus follows the moved mapping; otherwise it would stay on the old index, now held
            // by a neighbour, and the next click would move that neighbour instead.
            gridViewMappings.FocusedRowHandle = gridViewMappings.FindRow(TemplateViewModel.CurrentMapping);
        }

        private void _buttonDown_Click(object sender, EventArgs e)
        {
            TemplateViewModel.MoveCurrentMappingDown();
            gridViewMappings.FocusedRowHandle = gridViewMappings.FindRow(TemplateViewModel.CurrentMapping);
        }

        /// <summary>
        /// Reads the column headings of a sample file into the mappings.
        /// </summary>
        private void _buttonReadHeadings_Click(object sender, EventArgs e)
        {
            PostEditors();
            using (var dialog = new OpenFileDialog())
            {
                // The first entry limits the list to .csv and .txt files; the second shows all
                // files under a localized caption.
                dialog.Filter = string.Format("CSV (*.csv;*.txt)|*.csv;*.txt|{0}|*.*", Strings.All_Files);
                dialog.InitialDirectory = ViewUtils.GetDefaultDataFolder();
                // Cancelling the file dialog leaves the mappings unchanged.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    TemplateViewModel.SetFields(dialog.FileName);
            }
        }

        #region Component Designer generated code

        private IContainer components = null;
        private SplitContainerControl splitContainer;
        private GridControl gridTemplates;
        private GridView gridViewTemplates;
        private GridColumn columnTemplateName;
        private GridColumn columnTemplateDescription;
        private PanelControl panelTemplateButtons;
        private SimpleButton _buttonAdd;
        private SimpleButton _buttonRemove;
        private SimpleButton _buttonSave;
        private PanelControl panelEditor;
        private LabelControl labelName;
        private TextEdit _name;
        private LabelControl labelDescription;
        private MemoEdit _description;
        private LabelControl labelTemplateType;
        private LookUpEdit _templateType;
        private LabelControl labelUnitSystem;
        private LookUpEdit _unitSystem;
        private CheckEdit _isImport;
        private CheckEdit _isExport;
        private CheckEdit _ignoreHeadings;
        private LabelControl labelFirstDataRow;
        private SpinEdit _firstDataRow;
        private LabelControl labelDelimiter;
        private TextEdit _delimiter;
        private LabelControl labelTextQualifier;
        private TextEdit _textQualifier;
        private GridControl gridMappings;
        private GridView gridViewMappings;
        private GridColumn columnOrdinal;
        private GridColumn columnHeading;
        private GridColumn columnField;
        private GridColumn columnFormat;
        private GridColumn columnFixedText;
        private GridColumn columnIsRequired;
        private RepositoryItemLookUpEdit repositoryItemField;
        private SimpleButton _buttonUp;
        private SimpleButton _buttonDown;
        private SimpleButton _buttonReadHeadings;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The templates grid is read-only, so templates are chosen there and edited on the right.
        /// The mappings grid has a new-item row at the bottom, and its Ordinal column is read-only.
        /// The Field column edits through repositoryItemField, whose DataSource is set in
        /// BindToViewModel.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new SplitContainerControl();
            this.gridTemplates = new GridControl();
            this.gridViewTemplates = new GridView();
            this.columnTemplateName = new GridColumn();
            this.columnTemplateDescription = new GridColumn();
            this.panelTemplateButtons = new PanelControl();
            this._buttonAdd = new SimpleButton();
            this._buttonRemove = new SimpleButton();
            this._buttonSave = new SimpleButton();
            this.panelEditor = new PanelControl();
            this.labelName = new LabelControl();
            this._name = new TextEdit();
            this.labelDescription = new LabelControl();
            this._description = new MemoEdit();
            this.labelTemplateType = new LabelControl();
            this._templateType = new LookUpEdit();
            this.labelUnitSystem = new LabelControl();
            this._unitSystem = new LookUpEdit();
            this._isImport = new CheckEdit();
            this._isExport = new CheckEdit();
            this._ignoreHeadings = new CheckEdit();
            this.labelFirstDataRow = new LabelControl();
            this._firstDataRow = new SpinEdit();
            this.labelDelimiter = new LabelControl();
            this._delimiter = new TextEdit();
            this.labelTextQualifier = new LabelControl();
            this._textQualifier = new TextEdit();
            this.gridMappings = new GridControl();
            this.gridViewMappings = new GridView();
            this.columnOrdinal = new GridColumn();
            this.columnHeading = new GridColumn();
            this.columnField = new GridColumn();
            this.columnFormat = new GridColumn();
            this.columnFixedText = new GridColumn();
            this.columnIsRequired = new GridColumn();
            this.repositoryItemField = new RepositoryItemLookUpEdit();
            this._buttonUp = new SimpleButton();
            this._buttonDown = new SimpleButton();
            this._buttonReadHeadings = new SimpleButton();
            ((ISupportInitialize)(this.gridTemplates)).BeginInit();
            ((ISupportInitialize)(this.gridViewTemplates)).BeginInit();
            ((ISupportInitialize)(this.gridMappings)).BeginInit();
            ((ISupportInitialize)(this.gridViewMappings)).BeginInit();
            this.splitContainer.SuspendLayout();
            this.panelEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.gridTemplates);
            this.splitContainer.Panel1.Controls.Add(this.panelTemplateButtons);
            this.splitContainer.Panel2.Controls.Add(this.panelEditor);
            this.splitContainer.SplitterPosition = 260;
            // 
            // gridTemplates
            // 
            this.gridTemplates.Dock = DockStyle.Fill;
            this.gridTemplates.MainView = this.gridViewTemplates;
            this.gridTemplates.Name = "gridTemplates";
            this.gridTemplates.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewTemplates });
            this.gridViewTemplates.Columns.AddRange(new GridColumn[] { this.columnTemplateName, this.columnTemplateDescription });
            this.gridViewTemplates.GridControl = this.gridTemplates;
            this.gridViewTemplates.Name = "gridViewTemplates";
            this.gridViewTemplates.OptionsBehavior.Editable = false;
            this.gridViewTemplates.OptionsView.ShowGroupPanel = false;
            this.gridViewTemplates.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridViewTemplates_FocusedRowChanged);
            this.columnTemplateName.Caption = "Template";
            this.columnTemplateName.FieldName = "Name";
            this.columnTemplateName.Name = "columnTemplateName";
            this.columnTemplateName.Visible = true;
            this.columnTemplateName.VisibleIndex = 0;
            this.columnTemplateDescription.Caption = "Description";
            this.columnTemplateDescription.FieldName = "Description";
            this.columnTemplateDescription.Name = "columnTemplateDescription";
            this.columnTemplateDescription.Visible = true;
            this.columnTemplateDescription.VisibleIndex = 1;
            // 
            // panelTemplateButtons
            // 
            this.panelTemplateButtons.Controls.Add(this._buttonAdd);
            this.panelTemplateButtons.Controls.Add(this._buttonRemove);
            this.panelTemplateButtons.Controls.Add(this._buttonSave);
            this.panelTemplateButtons.Dock = DockStyle.Bottom;
            this.panelTemplateButtons.Name = "panelTemplateButtons";
            this.panelTemplateButtons.Size = new System.Drawing.Size(260, 36);
            this._buttonAdd.Location = new System.Drawing.Point(6, 6);
            this._buttonAdd.Name = "_buttonAdd";
            this._buttonAdd.Size = new System.Drawing.Size(75, 24);
            this._buttonAdd.Text = "Add";
            this._buttonAdd.Click += new EventHandler(this._buttonAdd_Click);
            this._buttonRemove.Location = new System.Drawing.Point(87, 6);
            this._buttonRemove.Name = "_buttonRemove";
            this._buttonRemove.Size = new System.Drawing.Size(75, 24);
            this._buttonRemove.Text = "Remove";
            this._buttonRemove.Click += new EventHandler(this._buttonRemove_Click);
            this._buttonSave.Location = new System.Drawing.Point(168, 6);
            this._buttonSave.Name = "_buttonSave";
            this._buttonSave.Size = new System.Drawing.Size(75, 24);
            this._buttonSave.Text = "Save";
            this._buttonSave.Click += new EventHandler(this._buttonSave_Click);
            // 
            // panelEditor
            // 
            this.panelEditor.Controls.Add(this.labelName);
            this.panelEditor.Controls.Add(this._name);
            this.panelEditor.Controls.Add(this.labelDescription);
            this.panelEditor.Controls.Add(this._description);
            this.panelEditor.Controls.Add(this.labelTemplateType);
            this.panelEditor.Controls.Add(this._templateType);
            this.panelEditor.Controls.Add(this.labelUnitSystem);
            this.panelEditor.Controls.Add(this._unitSystem);
            this.panelEditor.Controls.Add(this._isImport);
            this.panelEditor.Controls.Add(this._isExport);
            this.panelEditor.Controls.Add(this._ignoreHeadings);
            this.panelEditor.Controls.Add(this.labelFirstDataRow);
            this.panelEditor.Controls.Add(this._firstDataRow);
            this.panelEditor.Controls.Add(this.labelDelimiter);
            this.panelEditor.Controls.Add(this._delimiter);
            this.panelEditor.Controls.Add(this.labelTextQualifier);
            this.panelEditor.Controls.Add(this._textQualifier);
            this.panelEditor.Controls.Add(this.gridMappings);
            this.panelEditor.Controls.Add(this._buttonUp);
            this.panelEditor.Controls.Add(this._buttonDown);
            this.panelEditor.Controls.Add(this._buttonReadHeadings);
            this.panelEditor.Dock = DockStyle.Fill;
            this.panelEditor.Name = "panelEditor";
            this.labelName.Location = new System.Drawing.Point(10, 12);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name";
            this._name.Location = new System.Drawing.Point(110, 9);
            this._name.Name = "_name";
            this._name.Size = new System.Drawing.Size(300, 20);
            this.labelDescription.Location = new System.Drawing.Point(10, 38);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Text = "Description";
            this._description.Location = new System.Drawing.Point(110, 35);
            this._description.Name = "_description";
            this._description.Size = new System.Drawing.Size(300, 40);
            this.labelTemplateType.Location = new System.Drawing.Point(10, 84);
            this.labelTemplateType.Name = "labelTemplateType";
            this.labelTemplateType.Text = "Template Type";
            this._templateType.Location = new System.Drawing.Point(110, 81);
            this._templateType.Name = "_templateType";
            this._templateType.Size = new System.Drawing.Size(150, 20);
            this.labelUnitSystem.Location = new System.Drawing.Point(270, 84);
            this.labelUnitSystem.Name = "labelUnitSystem";
            this.labelUnitSystem.Text = "Units";
            this._unitSystem.Location = new System.Drawing.Point(310, 81);
            this._unitSystem.Name = "_unitSystem";
            this._unitSystem.Size = new System.Drawing.Size(100, 20);
            this._isImport.Location = new System.Drawing.Point(110, 107);
            this._isImport.Name = "_isImport";
            this._isImport.Text = "Import";
            this._isExport.Location = new System.Drawing.Point(200, 107);
            this._isExport.Name = "_isExport";
            this._isExport.Text = "Export";
            this._ignoreHeadings.Location = new System.Drawing.Point(290, 107);
            this._ignoreHeadings.Name = "_ignoreHeadings";
            this._ignoreHeadings.Text = "Ignore Headings";
            this.labelFirstDataRow.Location = new System.Drawing.Point(10, 136);
            this.labelFirstDataRow.Name = "labelFirstDataRow";
            this.labelFirstDataRow.Text = "First Data Row";
            this._firstDataRow.Location = new System.Drawing.Point(110, 133);
            this._firstDataRow.Name = "_firstDataRow";
            this._firstDataRow.Properties.IsFloatValue = false;
            this._firstDataRow.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this._firstDataRow.Size = new System.Drawing.Size(60, 20);
            this.labelDelimiter.Location = new System.Drawing.Point(180, 136);
            this.labelDelimiter.Name = "labelDelimiter";
            this.labelDelimiter.Text = "Delimiter";
            this._delimiter.Location = new System.Drawing.Point(235, 133);
            this._delimiter.Name = "_delimiter";
            this._delimiter.Size = new System.Drawing.Size(30, 20);
            this.labelTextQualifier.Location = new System.Drawing.Point(275, 136);
            this.labelTextQualifier.Name = "labelTextQualifier";
            this.labelTextQualifier.Text = "Text Qualifier";
            this._textQualifier.Location = new System.Drawing.Point(360, 133);
            this._textQualifier.Name = "_textQualifier";
            this._textQualifier.Size = new System.Drawing.Size(30, 20);
            // 
            // gridMappings
            // 
            this.gridMappings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridMappings.Location = new System.Drawing.Point(10, 165);
            this.gridMappings.MainView = this.gridViewMappings;
            this.gridMappings.Name = "gridMappings";
            this.gridMappings.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemField });
            this.gridMappings.Size = new System.Drawing.Size(400, 250);
            this.gridMappings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewMappings });
            this.gridViewMappings.Columns.AddRange(new GridColumn[] { this.columnOrdinal, this.columnHeading, this.columnField, this.columnFormat, this.columnFixedText, this.columnIsRequired });
            this.gridViewMappings.GridControl = this.gridMappings;
            this.gridViewMappings.Name = "gridViewMappings";
            this.gridViewMappings.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.gridViewMappings.OptionsView.ShowGroupPanel = false;
            this.gridViewMappings.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridViewMappings_FocusedRowChanged);
            this.columnOrdinal.Caption = "#";
            this.columnOrdinal.FieldName = "Ordinal";
            this.columnOrdinal.Name = "columnOrdinal";
            this.columnOrdinal.OptionsColumn.AllowEdit = false;
            this.columnOrdinal.Visible = true;
            this.columnOrdinal.VisibleIndex = 0;
            this.columnHeading.Caption = "Heading";
            this.columnHeading.FieldName = "Heading";
            this.columnHeading.Name = "columnHeading";
            this.columnHeading.Visible = true;
            this.columnHeading.VisibleIndex = 1;
            this.columnField.Caption = "Field";
            this.columnField.ColumnEdit = this.repositoryItemField;
            this.columnField.FieldName = "Field";
            this.columnField.Name = "columnField";
            this.columnField.Visible = true;
            this.columnField.VisibleIndex = 2;
            this.columnFormat.Caption = "Format";
            this.columnFormat.FieldName = "Format";
            this.columnFormat.Name = "columnFormat";
            this.columnFormat.Visible = true;
            this.columnFormat.VisibleIndex = 3;
            this.columnFixedText.Caption = "Fixed Text";
            this.columnFixedText.FieldName = "FixedText";
            this.columnFixedText.Name = "columnFixedText";
            this.columnFixedText.Visible = true;
            this.columnFixedText.VisibleIndex = 4;
            this.columnIsRequired.Caption = "Required";
            this.columnIsRequired.FieldName = "IsRequired";
            this.columnIsRequired.Name = "columnIsRequired";
            this.columnIsRequired.Visible = true;
            this.columnIsRequired.VisibleIndex = 5;
            // 
            // repositoryItemField: the field itself is the value of the cell.
            // 
            this.repositoryItemField.DisplayMember = "Name";
            this.repositoryItemField.Name = "repositoryItemField";
            this.repositoryItemField.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
            this.repositoryItemField.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ProcessingMethod_Name"));
            // 
            // mapping buttons
            // 
            this._buttonUp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._buttonUp.Location = new System.Drawing.Point(10, 421);
            this._buttonUp.Name = "_buttonUp";
            this._buttonUp.Size = new System.Drawing.Size(75, 24);
            this._buttonUp.Text = "Up";
            this._buttonUp.Click += new EventHandler(this._buttonUp_Click);
            this._buttonDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._buttonDown.Location = new System.Drawing.Point(91, 421);
            this._buttonDown.Name = "_buttonDown";
            this._buttonDown.Size = new System.Drawing.Size(75, 24);
            this._buttonDown.Text = "Down";
            this._buttonDown.Click += new EventHandler(this._buttonDown_Click);
            this._buttonReadHeadings.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._buttonReadHeadings.Location = new System.Drawing.Point(172, 421);
            this._buttonReadHeadings.Name = "_buttonReadHeadings";
            this._buttonReadHeadings.Size = new System.Drawing.Size(150, 24);
            this._buttonReadHeadings.Text = "Read Headings From File...";
            this._buttonReadHeadings.Click += new EventHandler(this._buttonReadHeadings_Click);
            // 
            // TemplateManagerView
            // 
            this.Controls.Add(this.splitContainer);
            this.Name = "TemplateManagerView";
            this.Size = new System.Drawing.Size(700, 460);
            ((ISupportInitialize)(this.gridTemplates)).EndInit();
            ((ISupportInitialize)(this.gridViewTemplates)).EndInit();
            ((ISupportInitialize)(this.gridMappings)).EndInit();
            ((ISupportInitialize)(this.gridViewMappings)).EndInit();
            this.panelEditor.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
