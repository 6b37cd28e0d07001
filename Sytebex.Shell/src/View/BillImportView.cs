// Written for ImportMt1View and ImportCsvView: what the two bill imports share, the files read, their meters matched in a grid and their bills written into the open project.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.Shell.Resources;
using Sytebex.Shell.View.Tools;

namespace Sytebex.Shell.View.ImportExport
{
    /// <summary>
    /// Read: the files are parsed and their meters matched to the project's meters. The grid then
    /// shows each meter found with its action and target meter, both of which the user may change.
    /// Import: the bills are written into the project.
    /// </summary>
    public abstract class BillImportView<TImport> : BaseView where TImport : class, IProcess
    {
        /// <summary>
        /// Page this view answers to when the wizard opens; other pages' openings are ignored.
        /// </summary>
        private readonly ImpExpNavigationState _navigationState;
        private readonly string _fileFilter;
        /// <summary>
        /// The import that was read and matched. It is null until a Read gets past NewImport and
        /// Parse, and again after every Reset. The Import button does nothing while it is null.
        /// </summary>
        private TImport _import;
        /// <summary>
        /// Project meters loaded at Read, shared by the target-meter look-up editor and by the
        /// unbound column's id-to-meter lookup. It starts empty, so no target can be resolved
        /// before a Read.
        /// </summary>
        private IList<Meter> _projectMeters = new List<Meter>();

        protected BillImportView(string title, ImpExpNavigationState navigationState, string fileFilter)
        {
            InitializeComponent();
            labelTitle.Text = title;
            _navigationState = navigationState;
            _fileFilter = fileFilter;
            // The action combo offers exactly the ImportAction values, in enum order.
            _action.Items.AddRange(Enum.GetValues(typeof(ImportAction)));

            if (!DesignMode)
            {
                Messages.Event.ImpExpWizardOpened.Register(this, ImpExpWizardOpenedTask);
            }
            // Clearing at construction leaves the Import button disabled until a Read whose match
            // did not fail.
            ClearImport();
        }

        private void ImpExpWizardOpenedTask(ImpExpNavigationState state)
        {
            if (state == _navigationState)
                Reset();
        }

        /// <summary>
        /// The services that run the import's steps.
        /// </summary>
        protected abstract IProcessServices ImportServices { get; }

        /// <summary>
        /// The import of the given files, or null while something else it needs is not chosen.
        /// </summary>
        protected abstract TImport NewImport(string path);

        /// <summary>
        /// The import's step of the given name: Parse, Match or Import.
        /// </summary>
        protected abstract IStep NewStep(TImport import, string step);

        /// <summary>
        /// The meters that the import found in its files.
        /// </summary>
        protected abstract IList<ImportMeter> GetImportMeters(TImport import);

        /// <summary>
        /// A row of the view's own (label and editor) put under the title; the rows below move
        /// down to make room.
        /// </summary>
        protected void InsertRow(Control label, Control editor)
        {
            // The five controls below the title each move down one 26-pixel row, and the grid,
            // anchored top and bottom, loses the same height. For example, the file box goes from
            // 42 to 68 and the grid top from 75 to 101, with height 260 becoming 234. The new row
            // takes the file row's old place at 45 and 42.
            const int height = 26;
            foreach (Control control in new Control[] { labelFile, _fileName, _buttonRead, _buttonImport, gridMeters })
                control.Top += height;
            gridMeters.Height -= height;
            label.Location = new System.Drawing.Point(10, 45);
            editor.Location = new System.Drawing.Point(80, 42);
            Controls.Add(label);
            Controls.Add(editor);
        }

        /// <summary>
        /// Run when the page opens and before each Read; a view with more to show reloads it here.
        /// </summary>
        protected virtual void Reset()
        {
            // An override that reloads its own choices still needs this base call, or an earlier
            // import and grid would survive a new Read.
            ClearImport();
        }

        private void ClearImport()
        {
            // Dropping the import with its grid means a Read that stops early never leaves an
            // older import ready to be written.
            _import = null;
            gridMeters.DataSource = null;
            _info.Text = string.Empty;
            _buttonImport.Enabled = false;
        }

        private void _fileName_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = string.Format("{0}|{1}|*.*", _fileFilter, Strings.All_Files);
                dialog.Multiselect = true;
                dialog.InitialDirectory = ViewUtils.GetDefaultDataFolder();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    _fileName.Text = string.Join(";", dialog.FileNames);
            }
        }

        private void _buttonRead_Click(object sender, EventArgs e)
        {
            // Reset runs before any check, so even a Read that ends early clears what the previous
            // Read showed.
            Reset();
            if (string.IsNullOrWhiteSpace(_fileName.Text))
                return;
            var import = NewImport(_fileName.Text);
            if (import == null)
                return;

            // The services are read once and used for both the Parse and Match steps.
            var services = ImportServices;
            var parse = NewStep(import, "Parse");
            services.ProcessStep(import, parse);
            // Parse's description replaces the info text; Match's and Import's are appended after
            // it.
            _info.Text = ImportExportViewUtils.Describe("Read", parse);
            // A failed parse stops before matching, so the grid stays empty and Import stays
            // disabled.
            if (parse.Status == StepStatus.Failure)
                return;

            var match = NewStep(import, "Match");
            services.ProcessStep(import, match);
            _info.Text += ImportExportViewUtils.Describe("Match", match);

            // Project meters are reloaded after matching and before the grid is bound, so target
            // ids resolve against the meters current at this Read.
            _projectMeters = Application.DataReader.GetAllMeters();
            _targetMeter.DataSource = _projectMeters;
            _import = import;
            gridMeters.DataSource = GetImportMeters(import);
            // A failed match still fills the grid so the found meters can be inspected, but Import
            // stays disabled.
            _buttonImport.Enabled = match.Status != StepStatus.Failure;
        }

        private void _buttonImport_Click(object sender, EventArgs e)
        {
            if (_import == null)
                return;
            // PostEditor and UpdateCurrentRow push a cell still being edited, such as an action or
            // target, into its ImportMeter before the Import step reads it; without them the last
            // edit would be lost.
            gridViewMeters.PostEditor();
            gridViewMeters.UpdateCurrentRow();

            var step = NewStep(_import, "Import");
            ImportServices.ProcessStep(_import, step);
            _info.Text += ImportExportViewUtils.Describe("Import", step);
            // On failure the button stays enabled and no data change is announced, so the same
            // import can be tried again.
            if (step.Status == StepStatus.Failure)
                return;

            // The same meters are not imported twice.
            _buttonImport.Enabled = false;
            // Project data is announced as changed only after a successful import.
            ImportExportViewUtils.ProjectDataChanged();
        }

        /// <summary>
        /// The target meter is chosen by its id; choosing one makes the action an update.
        /// </summary>
        private void gridViewMeters_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            var importMeter = e.Row as ImportMeter;
            // Only the unbound target column on ImportMeter rows is handled here.
            if (importMeter == null || e.Column != columnTargetMeter)
                return;

            if (e.IsGetData)
            {
                // On get the cell holds the target meter's Id, which the look-up editor
                // (ValueMember Id) shows as the meter's name. No target gives a null cell.
                e.Value = importMeter.TargetMeter == null ? (object)null : importMeter.TargetMeter.Id;
            }
            else
            {
                // On set an empty cell becomes id 0, which clears the target unless a project
                // meter has id 0. For example, picking the meter with id 12 sets TargetMeter to
                // that project meter.
                var id = e.Value == null ? 0L : Convert.ToInt64(e.Value);
                importMeter.TargetMeter = _projectMeters.FirstOrDefault(x => x.Id == id);
                // The grid rereads its rows after the target changes, so every shown value
                // reflects the updated ImportMeter.
                gridViewMeters.RefreshData();
            }
        }

        #region Component Designer generated code

        private IContainer components = null;
        private LabelControl labelTitle;
        private LabelControl labelFile;
        private ButtonEdit _fileName;
        private SimpleButton _buttonRead;
        private SimpleButton _buttonImport;
        private GridControl gridMeters;
        private GridView gridViewMeters;
        private GridColumn columnMeterNumber;
        private GridColumn columnAccountNumber;
        private GridColumn columnUtility;
        private GridColumn columnStatus;
        private GridColumn columnAction;
        private GridColumn columnTargetMeter;
        private GridColumn columnError;
        private RepositoryItemComboBox _action;
        private RepositoryItemLookUpEdit _targetMeter;
        private MemoEdit _info;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The target column is unbound (UnboundType Object), so its values pass through
        /// gridViewMeters_CustomUnboundColumnData. Only the Action and Target Meter columns are
        /// left editable.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new LabelControl();
            this.labelFile = new LabelControl();
            this._fileName = new ButtonEdit();
            this._buttonRead = new SimpleButton();
            this._buttonImport = new SimpleButton();
            this.gridMeters = new GridControl();
            this.gridViewMeters = new GridView();
            this.columnMeterNumber = new GridColumn();
            this.columnAccountNumber = new GridColumn();
            this.columnUtility = new GridColumn();
            this.columnStatus = new GridColumn();
            this.columnAction = new GridColumn();
            this.columnTargetMeter = new GridColumn();
            this.columnError = new GridColumn();
            this._action = new RepositoryItemComboBox();
            this._targetMeter = new RepositoryItemLookUpEdit();
            this._info = new MemoEdit();
            ((ISupportInitialize)(this.gridMeters)).BeginInit();
            ((ISupportInitialize)(this.gridViewMeters)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(10, 10);
            this.labelTitle.Name = "labelTitle";
            // 
            // labelFile / _fileName
            // 
            this.labelFile.Location = new System.Drawing.Point(10, 45);
            this.labelFile.Name = "labelFile";
            this.labelFile.Text = "File(s)";
            this._fileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._fileName.Location = new System.Drawing.Point(80, 42);
            this._fileName.Name = "_fileName";
            this._fileName.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this._fileName.Size = new System.Drawing.Size(420, 20);
            this._fileName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this._fileName_ButtonClick);
            // 
            // _buttonRead / _buttonImport
            // 
            this._buttonRead.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._buttonRead.Location = new System.Drawing.Point(510, 40);
            this._buttonRead.Name = "_buttonRead";
            this._buttonRead.Size = new System.Drawing.Size(90, 24);
            this._buttonRead.Text = "Read";
            this._buttonRead.Click += new EventHandler(this._buttonRead_Click);
            this._buttonImport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._buttonImport.Location = new System.Drawing.Point(606, 40);
            this._buttonImport.Name = "_buttonImport";
            this._buttonImport.Size = new System.Drawing.Size(90, 24);
            this._buttonImport.Text = Strings.Import;
            this._buttonImport.Click += new EventHandler(this._buttonImport_Click);
            // 
            // gridMeters
            // 
            this.gridMeters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridMeters.Location = new System.Drawing.Point(10, 75);
            this.gridMeters.MainView = this.gridViewMeters;
            this.gridMeters.Name = "gridMeters";
            this.gridMeters.RepositoryItems.AddRange(new RepositoryItem[] { this._action, this._targetMeter });
            this.gridMeters.Size = new System.Drawing.Size(686, 260);
            this.gridMeters.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewMeters });
            this.gridViewMeters.Columns.AddRange(new GridColumn[] { this.columnMeterNumber, this.columnAccountNumber, this.columnUtility, this.columnStatus, this.columnAction, this.columnTargetMeter, this.columnError });
            this.gridViewMeters.GridControl = this.gridMeters;
            this.gridViewMeters.Name = "gridViewMeters";
            this.gridViewMeters.OptionsView.ShowGroupPanel = false;
            this.gridViewMeters.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.gridViewMeters_CustomUnboundColumnData);
            this.columnMeterNumber.Caption = "Meter Number";
            this.columnMeterNumber.FieldName = "MeterNumber";
            this.columnMeterNumber.OptionsColumn.AllowEdit = false;
            this.columnMeterNumber.Visible = true;
            this.columnMeterNumber.VisibleIndex = 0;
            this.columnAccountNumber.Caption = "Account Number";
            this.columnAccountNumber.FieldName = "AccountNumber";
            this.columnAccountNumber.OptionsColumn.AllowEdit = false;
            this.columnAccountNumber.Visible = true;
            this.columnAccountNumber.VisibleIndex = 1;
            this.columnUtility.Caption = "Utility";
            this.columnUtility.FieldName = "Utility.Name";
            this.columnUtility.OptionsColumn.AllowEdit = false;
            this.columnUtility.Visible = true;
            this.columnUtility.VisibleIndex = 2;
            this.columnStatus.Caption = "Status";
            this.columnStatus.FieldName = "Status";
            this.columnStatus.OptionsColumn.AllowEdit = false;
            this.columnStatus.Visible = true;
            this.columnStatus.VisibleIndex = 3;
            this.columnAction.Caption = "Action";
            this.columnAction.ColumnEdit = this._action;
            this.columnAction.FieldName = "Action";
            this.columnAction.Visible = true;
            this.columnAction.VisibleIndex = 4;
            this.columnTargetMeter.Caption = "Target Meter";
            this.columnTargetMeter.ColumnEdit = this._targetMeter;
            this.columnTargetMeter.FieldName = "TargetMeterId";
            this.columnTargetMeter.UnboundType = UnboundColumnType.Object;
            this.columnTargetMeter.Visible = true;
            this.columnTargetMeter.VisibleIndex = 5;
            this.columnError.Caption = "Message";
            this.columnError.FieldName = "ErrorMessage";
            this.columnError.OptionsColumn.AllowEdit = false;
            this.columnError.Visible = true;
            this.columnError.VisibleIndex = 6;
            this._action.Name = "_action";
            this._action.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._targetMeter.DisplayMember = "Name";
            this._targetMeter.ValueMember = "Id";
            this._targetMeter.Name = "_targetMeter";
            this._targetMeter.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
            // 
            // _info
            // 
            this._info.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._info.Location = new System.Drawing.Point(10, 345);
            this._info.Name = "_info";
            this._info.Properties.ReadOnly = true;
            this._info.Size = new System.Drawing.Size(686, 90);
            // 
            // BillImportView
            // 
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this._fileName);
            this.Controls.Add(this._buttonRead);
            this.Controls.Add(this._buttonImport);
            this.Controls.Add(this.gridMeters);
            this.Controls.Add(this._info);
            this.Name = "BillImportView";
            this.Size = new System.Drawing.Size(706, 445);
            ((ISupportInitialize)(this.gridMeters)).EndInit();
            ((ISupportInitialize)(this.gridViewMeters)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
