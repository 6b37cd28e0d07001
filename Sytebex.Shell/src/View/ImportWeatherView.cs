// Written from its callers (OCMainForm's Import Weather page, the weather import of 006 with its WeatherImportViewModel rows, run through the project's import services): the weather import.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.ImportExport.Bills.Import.Weather;
using Sytebex.Shell.Resources;
using Sytebex.Shell.View.Tools;

namespace Sytebex.Shell.View.ImportExport
{
    /// <summary>
    /// Read: the weather files (station high/low files, or typical-year files) are parsed; each
    /// location found is listed, selected, with New for a location the project lacks and Update for
    /// one it has. Import: the selected locations are saved with their chosen action, the others
    /// skipped.
    /// </summary>
    public class ImportWeatherView : BaseView
    {
        /// <summary>
        /// The import from the last successful Read. It is null after Reset or a failed parse, and
        /// then Import does nothing.
        /// </summary>
        private WeatherImport _import;
        /// <summary>
        /// The grid rows, one per location found. Reset replaces the list and binds the grid to the
        /// new one.
        /// </summary>
        private List<WeatherImportViewModel> _rows = new List<WeatherImportViewModel>();

        public ImportWeatherView()
        {
            InitializeComponent();
            // The Action column offers only New and Update; Import itself gives unchecked rows
            // Skip.
            _action.Items.AddRange(new object[] { ImportAction.New, ImportAction.Update });

            if (!DesignMode)
            {
                Messages.Event.ImpExpWizardOpened.Register(this, ImpExpWizardOpenedTask);
            }
            // Calling Reset here binds the grid to an empty row list from the start, with Import
            // disabled.
            Reset();
        }

        private void ImpExpWizardOpenedTask(ImpExpNavigationState state)
        {
            if (state == ImpExpNavigationState.ImportWeather)
                Reset();
        }

        private void Reset()
        {
            _import = null;
            _rows = new List<WeatherImportViewModel>();
            gridWeathers.DataSource = _rows;
            _info.Text = string.Empty;
            _buttonImport.Enabled = false;
        }

        private void _fileName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = string.Format("{0} (*.csv;*.txt)|*.csv;*.txt|{1}|*.*", Strings.Weather, Strings.All_Files);
                // Several files may be picked; they are joined with ';' into one Path, e.g. two
                // files give "first.csv;second.csv".
                dialog.Multiselect = true;
                dialog.InitialDirectory = ViewUtils.GetDefaultDataFolder();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    _fileName.Text = string.Join(";", dialog.FileNames);
            }
        }

        private void _buttonRead_Click(object sender, EventArgs e)
        {
            // Reset first, so a failed parse leaves _import null and Import disabled.
            Reset();
            if (string.IsNullOrWhiteSpace(_fileName.Text))
                return;

            // The TMY box and the unit are read when Read is pressed, not when Import is pressed;
            // the unit starts at °F.
            var import = new WeatherImport
            {
                Path = _fileName.Text,
                IsTMY = _isTmy.Checked,
                UnitId = (CommonUnitId)_temperatureUnit.EditValue
            };
            var parse = import.NewStep(WeatherImportSteps.Parse);
            ImportExportViewUtils.Services.WeatherImportService.ProcessStep(import, parse);
            // Describe writes "Read: <status>", then any step info, and ends with a newline, so
            // Import's outcome can be appended below it.
            _info.Text = ImportExportViewUtils.Describe("Read", parse);
            if (parse.Status == StepStatus.Failure)
                return;

            _import = import;
            // Each location becomes a checked row. ImportWeathersExist, keyed by location id,
            // tells whether the project has it: Update if so, New otherwise.
            foreach (var weather in import.ImportWeathers)
            {
                var isExisting = import.ImportWeathersExist[weather.LocationId];
                _rows.Add(new WeatherImportViewModel
                {
                    Code = weather.LocationId,
                    Wban = weather.Wban,
                    Description = weather.Description,
                    IsSelected = true,
                    IsExisting = isExisting,
                    Action = isExisting ? ImportAction.Update : ImportAction.New,
                    Status = ImportStatus.Valid
                });
            }
            // Rows were added to the list the grid is already bound to, so the grid needs
            // RefreshData to show them.
            gridViewWeathers.RefreshData();
            _buttonImport.Enabled = _rows.Count > 0;
        }

        private void _buttonImport_Click(object sender, EventArgs e)
        {
            if (_import == null)
                return;
            // These calls commit an edit still open in the grid, such as a checkbox just toggled,
            // so the loop reads the values the user sees.
            gridViewWeathers.PostEditor();
            gridViewWeathers.UpdateCurrentRow();

            // Each row's action is keyed by its location code. Checked rows keep their chosen New
            // or Update; unchecked rows get Skip.
            foreach (var row in _rows)
                _import.Actions[row.Code] = row.IsSelected ? row.Action : ImportAction.Skip;

            var step = _import.NewStep(WeatherImportSteps.Import);
            ImportExportViewUtils.Services.WeatherImportService.ProcessStep(_import, step);
            // Appended after the Read text, so both outcomes stay visible.
            _info.Text += ImportExportViewUtils.Describe(Strings.Import, step);
            if (step.Status == StepStatus.Failure)
                return;

            // The import converts the temperatures in place, so it runs once for each read.
            _buttonImport.Enabled = false;
            // Reached only when the step did not fail: the project is marked changed and its views
            // reload.
            ImportExportViewUtils.ProjectDataChanged();
        }

        #region Component Designer generated code

        private IContainer components = null;
        private LabelControl labelTitle;
        private LabelControl labelFile;
        private ButtonEdit _fileName;
        private CheckEdit _isTmy;
        private LabelControl labelTemperatureUnit;
        private RadioGroup _temperatureUnit;
        private SimpleButton _buttonRead;
        private SimpleButton _buttonImport;
        private GridControl gridWeathers;
        private GridView gridViewWeathers;
        private GridColumn columnIsSelected;
        private GridColumn columnCode;
        private GridColumn columnWban;
        private GridColumn columnDescription;
        /// <summary>
        /// Bound to IsExistingStr, not to the bool IsExisting, and read-only like the other
        /// location columns.
        /// </summary>
        private GridColumn columnIsExisting;
        private GridColumn columnAction;
        /// <summary>
        /// Combo editor of the Action column. Text editing is disabled, so only the two listed
        /// actions can be picked.
        /// </summary>
        private RepositoryItemComboBox _action;
        private MemoEdit _info;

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
            this.labelTitle = new LabelControl();
            this.labelFile = new LabelControl();
            this._fileName = new ButtonEdit();
            this._isTmy = new CheckEdit();
            this.labelTemperatureUnit = new LabelControl();
            this._temperatureUnit = new RadioGroup();
            this._buttonRead = new SimpleButton();
            this._buttonImport = new SimpleButton();
            this.gridWeathers = new GridControl();
            this.gridViewWeathers = new GridView();
            this.columnIsSelected = new GridColumn();
            this.columnCode = new GridColumn();
            this.columnWban = new GridColumn();
            this.columnDescription = new GridColumn();
            this.columnIsExisting = new GridColumn();
            this.columnAction = new GridColumn();
            this._action = new RepositoryItemComboBox();
            this._info = new MemoEdit();
            ((ISupportInitialize)(this._temperatureUnit)).BeginInit();
            ((ISupportInitialize)(this.gridWeathers)).BeginInit();
            ((ISupportInitialize)(this.gridViewWeathers)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(10, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Import Weather From Files";
            // 
            // labelFile / _fileName
            // 
            this.labelFile.Location = new System.Drawing.Point(10, 45);
            this.labelFile.Name = "labelFile";
            this.labelFile.Text = "File(s)";
            this._fileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._fileName.Location = new System.Drawing.Point(80, 42);
            this._fileName.Name = "_fileName";
            this._fileName.Properties.Buttons.Add(new EditorButton());
            this._fileName.Size = new System.Drawing.Size(420, 20);
            this._fileName.ButtonClick += new ButtonPressedEventHandler(this._fileName_ButtonClick);
            // 
            // _isTmy
            // 
            this._isTmy.Location = new System.Drawing.Point(80, 70);
            this._isTmy.Name = "_isTmy";
            this._isTmy.Text = "Typical Meteorological Year (TMY) files";
            this._isTmy.Size = new System.Drawing.Size(250, 20);
            // 
            // labelTemperatureUnit / _temperatureUnit
            // 
            this.labelTemperatureUnit.Location = new System.Drawing.Point(340, 73);
            this.labelTemperatureUnit.Name = "labelTemperatureUnit";
            this.labelTemperatureUnit.Text = "Temperatures in";
            this._temperatureUnit.EditValue = CommonUnitId.F;
            this._temperatureUnit.Location = new System.Drawing.Point(430, 68);
            this._temperatureUnit.Name = "_temperatureUnit";
            this._temperatureUnit.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(CommonUnitId.F, "°F"),
                new RadioGroupItem(CommonUnitId.C, "°C")});
            this._temperatureUnit.Size = new System.Drawing.Size(120, 24);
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
            // gridWeathers
            // 
            this.gridWeathers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridWeathers.Location = new System.Drawing.Point(10, 100);
            this.gridWeathers.MainView = this.gridViewWeathers;
            this.gridWeathers.Name = "gridWeathers";
            this.gridWeathers.RepositoryItems.AddRange(new RepositoryItem[] { this._action });
            this.gridWeathers.Size = new System.Drawing.Size(686, 235);
            this.gridWeathers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewWeathers });
            this.gridViewWeathers.Columns.AddRange(new GridColumn[] { this.columnIsSelected, this.columnCode, this.columnWban, this.columnDescription, this.columnIsExisting, this.columnAction });
            this.gridViewWeathers.GridControl = this.gridWeathers;
            this.gridViewWeathers.Name = "gridViewWeathers";
            this.gridViewWeathers.OptionsView.ShowGroupPanel = false;
            this.columnIsSelected.Caption = "Import";
            this.columnIsSelected.FieldName = "IsSelected";
            this.columnIsSelected.Visible = true;
            this.columnIsSelected.VisibleIndex = 0;
            this.columnCode.Caption = "Location";
            this.columnCode.FieldName = "Code";
            this.columnCode.OptionsColumn.AllowEdit = false;
            this.columnCode.Visible = true;
            this.columnCode.VisibleIndex = 1;
            this.columnWban.Caption = "WBAN";
            this.columnWban.FieldName = "Wban";
            this.columnWban.OptionsColumn.AllowEdit = false;
            this.columnWban.Visible = true;
            this.columnWban.VisibleIndex = 2;
            this.columnDescription.Caption = "Description";
            this.columnDescription.FieldName = "Description";
            this.columnDescription.OptionsColumn.AllowEdit = false;
            this.columnDescription.Visible = true;
            this.columnDescription.VisibleIndex = 3;
            this.columnIsExisting.Caption = "In Project";
            this.columnIsExisting.FieldName = "IsExistingStr";
            this.columnIsExisting.OptionsColumn.AllowEdit = false;
            this.columnIsExisting.Visible = true;
            this.columnIsExisting.VisibleIndex = 4;
            this.columnAction.Caption = "Action";
            this.columnAction.ColumnEdit = this._action;
            this.columnAction.FieldName = "Action";
            this.columnAction.Visible = true;
            this.columnAction.VisibleIndex = 5;
            this._action.Name = "_action";
            this._action.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // _info
            // 
            this._info.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._info.Location = new System.Drawing.Point(10, 345);
            this._info.Name = "_info";
            this._info.Properties.ReadOnly = true;
            this._info.Size = new System.Drawing.Size(686, 90);
            // 
            // ImportWeatherView
            // 
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this._fileName);
            this.Controls.Add(this._isTmy);
            this.Controls.Add(this.labelTemperatureUnit);
            this.Controls.Add(this._temperatureUnit);
            this.Controls.Add(this._buttonRead);
            this.Controls.Add(this._buttonImport);
            this.Controls.Add(this.gridWeathers);
            this.Controls.Add(this._info);
            this.Name = "ImportWeatherView";
            this.Size = new System.Drawing.Size(706, 445);
            ((ISupportInitialize)(this._temperatureUnit)).EndInit();
            ((ISupportInitialize)(this.gridWeathers)).EndInit();
            ((ISupportInitialize)(this.gridViewWeathers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
