// Written from its callers (OCMainForm: the Weather editor tab, its ViewModel.WeatherRecordViewModel, CanCreateNewRecords and EditorChangeTask; WeatherViewModel and its month and day editors): the weather editor.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Security;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.BindingSupport;
using Sytebex.UI.Charts;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// The weather record's fields, its month rows (one row a month with a high and a low column for
    /// every day) and the charts: the daily highs and lows of the focused month, and the degree days
    /// of the checked years.
    /// </summary>
    public class WeatherView : BaseView
    {
        /// <summary>
        /// Fills the month grid's row menu; gridViewMonths_PopupMenuShowing passes row menus to it.
        /// </summary>
        private readonly GridControlContextMenu _contextMenu;
        private readonly GridViewShortKeyHandler _shortKeyHandler;
        /// <summary>
        /// True while LoadYears refills _years, so the ItemCheck raised by each SetItemChecked does
        /// not rebuild all four charts once per year.
        /// </summary>
        private bool _isLoadingYears;

        public WeatherView()
        {
            EditorType = EditorNavigationState.Weather;
            // The view model exists before InitializeComponent and is read by BindToViewModel,
            // EditorChangeTask and the chart builders.
            ViewModel = new WeatherViewModel();

            InitializeComponent();
            // Runs after InitializeComponent, because it appends to the designer's view and
            // numbers its columns after the Year, Month, HDD and CDD columns already there.
            AddMonthColumns();

            gridViewMonths.NewItemRowText = Properties.Resources.WeatherView_ClickHereToAddNewRecord;
            gridViewMonths.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            _contextMenu = new GridControlContextMenu(gridViewMonths);
            _shortKeyHandler = new GridViewShortKeyHandler(gridViewMonths, false);
            gridViewMonths.PopupMenuShowing += gridViewMonths_PopupMenuShowing;

            if (!DesignMode)
            {
                BindToViewModel();
                // Registered only outside design mode, together with the bindings;
                // DataGridRefreshTask filters the messages by target.
                Messages.Event.DataGridRefreshDataSource.Register(this, DataGridRefreshTask);
                // A change of user while the editor is open takes effect at once; EditorChangeTask
                // applies the same rule when a record loads.
                AuthContext.AccessLevelChanged += level => SetEditingEnabled();
            }
        }

        public WeatherViewModel ViewModel { get; private set; }

        private void BindToViewModel()
        {
            var record = ViewModel.WeatherRecordViewModel.WeatherRecord;
            var proxy = new VmBindingProxy();
            // The editors below bind to the proxy by property name, so each name must match a
            // WeatherRecord property.
            proxy.AddFromType<WeatherRecord>(record);
            _name.DataBindings.Add("EditValue", proxy, "Name");
            _locationId.DataBindings.Add("EditValue", proxy, "LocationId");
            _wban.DataBindings.Add("EditValue", proxy, "Wban");
            _description.DataBindings.Add("EditValue", proxy, "Description");
            // _title is not data-bound, so a rename typed into _name reaches the title through the
            // record's PropertyChanged.
            record.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "Name")
                    _title.Text = record.Name;
            };

            var months = ViewModel.WeatherMonthEditors;
            // Each grid FieldName, including the Hi1 to Lo31 columns from AddMonthColumns, is
            // resolved against the editor's Record cast to WeatherMonthRecord.
            months.AddPropertyDescriptorsFromType<WeatherMonthRecord>(string.Empty, x => (WeatherMonthRecord)x.Record);
            // The data source is set only after the descriptors exist, so the grid finds every
            // column's field.
            gridMonths.DataSource = months;

            // BuildChart ends with Update, which raises Updated.
            ViewModel.Updated += (sender, e) => chartHistory.BindData(ViewModel.ChartHistoryData);
        }

        /// <summary>
        /// A high and a low column for each of the 31 days, named as the month record's properties.
        /// </summary>
        private void AddMonthColumns()
        {
            // Starts after the four designer columns. Day 1 Hi gets index 4, Lo 5, and so on up to
            // day 31 Lo at 65, which is 62 columns added.
            var visibleIndex = gridViewMonths.Columns.Count;
            for (var day = 1; day <= 31; day++)
            {
                foreach (var hiLo in new[] { "Hi", "Lo" })
                {
                    var column = new GridColumn
                    {
                        FieldName = hiLo + day,
                        Name = "column" + hiLo + day,
                        Caption = string.Format("{0} {1}", hiLo == "Hi" ? Properties.Resources.WeatherView_Hi : Properties.Resources.WeatherView_Lo, day),
                        Width = 40
                    };
                    gridViewMonths.Columns.Add(column);
                    column.VisibleIndex = visibleIndex++;
                }
            }
        }

        /// <summary>
        /// Messages for other entity types are ignored. Grid rows are refreshed before ChartMonth
        /// and the years are set, so both read the newly loaded months.
        /// </summary>
        public void EditorChangeTask(EditorChangeMessage msg)
        {
            if (msg.EntityType != typeof(Weather))
                return;

            SetEditingEnabled();
            gridViewMonths.RefreshData();
            _title.Text = ViewModel.WeatherRecordViewModel.WeatherRecord.Name;

            // Index 0 charts the first month row; -1 stands for a record with no months. Focusing
            // a row later moves ChartMonth to that row.
            ViewModel.ChartMonth = ViewModel.WeatherMonthEditors.Count > 0 ? 0 : -1;
            LoadYears();

            Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage
            {
                StatusText = string.Format(Properties.Resources.param0_param1_loaded_in_param2_seconds, Properties.Resources.WeatherView_Weather,
                    ViewModel.WeatherRecordViewModel.WeatherRecord.Name, msg.ElapsedSeconds)
            });
        }

        /// <summary>
        /// Lists the years of the month rows, all checked, and charts them.
        /// </summary>
        private void LoadYears()
        {
            _isLoadingYears = true;
            try
            {
                _years.Items.Clear();
                // Distinct years in ascending order: rows for 2021-12, 2022-01 and 2021-01 give
                // 2021 and 2022. Items.Add returns the new item's index, which SetItemChecked
                // uses.
                var years = ViewModel.WeatherMonthEditors.Select(x => ((WeatherMonthRecord)x.Record).Year).Distinct().OrderBy(x => x);
                foreach (var year in years)
                    _years.SetItemChecked(_years.Items.Add(year), true);
            }
            finally
            {
                // The finally block resets the flag even if filling the list throws, so later user
                // checks still rebuild the charts.
                _isLoadingYears = false;
            }
            // Builds the charts once, after every year has been added and checked.
            BuildDegreeDayCharts();
        }

        private void BuildDegreeDayCharts()
        {
            // Maps checked positions back to their year values; the items were added as ints, so
            // the cast holds. The four charts are bound only after BuildHddCddCharts has filled
            // their data.
            ViewModel.BuildHddCddCharts(_years.CheckedIndices.Cast<int>().Select(i => (int)_years.Items[i]).ToList());
            chartHdd.BindData(ViewModel.ChartHddData);
            chartCumulativeHdd.BindData(ViewModel.ChartCumulativeHddData);
            chartCdd.BindData(ViewModel.ChartCddData);
            chartCumulativeCdd.BindData(ViewModel.ChartCumulativeCddData);
        }

        private void _years_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Only a user's check or uncheck rebuilds here; refills are covered by LoadYears.
            if (!_isLoadingYears)
                BuildDegreeDayCharts();
        }

        /// <summary>
        /// Row handles follow the grid's sort order, not list positions. GetDataSourceRowIndex
        /// turns the handle into the index within WeatherMonthEditors that ChartMonth expects.
        /// </summary>
        private void gridViewMonths_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The history chart shows the focused month; the new row has no month yet.
            if (gridViewMonths.IsDataRow(e.FocusedRowHandle))
                ViewModel.ChartMonth = gridViewMonths.GetDataSourceRowIndex(e.FocusedRowHandle);
        }

        private void gridViewMonths_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Only row menus get the extra items; other menu types keep the grid's default items.
            if (e.MenuType == GridMenuType.Row)
                _contextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);
        }

        private void DataGridRefreshTask(DataGridRefreshMessage msg)
        {
            // Other refresh targets are ignored, so only this grid's target redraws the month
            // rows.
            if (msg.Target == DataGridRefreshMessageTarget.WeatherHistoryGrid)
                gridViewMonths.RefreshData();
        }

        /// <summary>
        /// Only an administrator edits weather.
        /// </summary>
        public void SetEditingEnabled()
        {
            // The grid sets both ReadOnly and Editable, so a non-administrator can neither edit a
            // cell nor open its editor. The four record editors become read-only in the same way.
            var isAdmin = AuthContext.IsAdministrator;
            _name.ReadOnly = !isAdmin;
            _locationId.ReadOnly = !isAdmin;
            _wban.ReadOnly = !isAdmin;
            _description.ReadOnly = !isAdmin;
            gridViewMonths.OptionsBehavior.ReadOnly = !isAdmin;
            gridViewMonths.OptionsBehavior.Editable = isAdmin;
        }

        #region Component Designer generated code

        /// <summary>
        /// Never assigned, so Dispose skips it and disposes only through the base control.
        /// </summary>
        private IContainer components = null;
        private PanelControl panelTitle;
        private LabelControl _caption;
        private LabelControl _title;
        private XtraTabControl tabControl;
        private XtraTabPage tabDetails;
        private XtraTabPage tabHistory;
        private XtraTabPage tabDegreeDays;
        private LabelControl labelName;
        private TextEdit _name;
        private LabelControl labelLocationId;
        private TextEdit _locationId;
        private LabelControl labelWban;
        private TextEdit _wban;
        private LabelControl labelDescription;
        private MemoEdit _description;
        private SplitContainerControl splitHistory;
        private BaseGridControl gridMonths;
        private GridView gridViewMonths;
        private GridColumn columnYear;
        private GridColumn columnMonth;
        private GridColumn columnHdd;
        private GridColumn columnCdd;
        private SytebexChart chartHistory;
        private CheckedListBoxControl _years;
        private XtraTabControl tabControlDegreeDays;
        private XtraTabPage tabHdd;
        private XtraTabPage tabCumulativeHdd;
        private XtraTabPage tabCdd;
        private XtraTabPage tabCumulativeCdd;
        private SytebexChart chartHdd;
        private SytebexChart chartCumulativeHdd;
        private SytebexChart chartCdd;
        private SytebexChart chartCumulativeCdd;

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
            this.panelTitle = new PanelControl();
            this._caption = new LabelControl();
            this._title = new LabelControl();
            this.tabControl = new XtraTabControl();
            this.tabDetails = new XtraTabPage();
            this.tabHistory = new XtraTabPage();
            this.tabDegreeDays = new XtraTabPage();
            this.labelName = new LabelControl();
            this._name = new TextEdit();
            this.labelLocationId = new LabelControl();
            this._locationId = new TextEdit();
            this.labelWban = new LabelControl();
            this._wban = new TextEdit();
            this.labelDescription = new LabelControl();
            this._description = new MemoEdit();
            this.splitHistory = new SplitContainerControl();
            this.gridMonths = new BaseGridControl();
            this.gridViewMonths = new GridView();
            this.columnYear = new GridColumn();
            this.columnMonth = new GridColumn();
            this.columnHdd = new GridColumn();
            this.columnCdd = new GridColumn();
            this.chartHistory = new SytebexChart();
            this._years = new CheckedListBoxControl();
            this.tabControlDegreeDays = new XtraTabControl();
            this.tabHdd = new XtraTabPage();
            this.tabCumulativeHdd = new XtraTabPage();
            this.tabCdd = new XtraTabPage();
            this.tabCumulativeCdd = new XtraTabPage();
            this.chartHdd = new SytebexChart();
            this.chartCumulativeHdd = new SytebexChart();
            this.chartCdd = new SytebexChart();
            this.chartCumulativeCdd = new SytebexChart();
            ((ISupportInitialize)(this.tabControl)).BeginInit();
            ((ISupportInitialize)(this.gridMonths)).BeginInit();
            ((ISupportInitialize)(this.gridViewMonths)).BeginInit();
            ((ISupportInitialize)(this.tabControlDegreeDays)).BeginInit();
            this.panelTitle.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.splitHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this._title);
            this.panelTitle.Controls.Add(this._caption);
            this.panelTitle.Dock = DockStyle.Top;
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(800, 32);
            this._caption.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this._caption.Location = new System.Drawing.Point(8, 6);
            this._caption.Name = "_caption";
            this._caption.Text = Properties.Resources.WeatherView_Weather + ":";
            this._title.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this._title.Location = new System.Drawing.Point(100, 6);
            this._title.Name = "_title";
            // 
            // tabControl
            // 
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.TabPages.AddRange(new XtraTabPage[] { this.tabDetails, this.tabHistory, this.tabDegreeDays });
            // 
            // tabDetails
            // 
            this.tabDetails.Controls.Add(this.labelName);
            this.tabDetails.Controls.Add(this._name);
            this.tabDetails.Controls.Add(this.labelLocationId);
            this.tabDetails.Controls.Add(this._locationId);
            this.tabDetails.Controls.Add(this.labelWban);
            this.tabDetails.Controls.Add(this._wban);
            this.tabDetails.Controls.Add(this.labelDescription);
            this.tabDetails.Controls.Add(this._description);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.Text = "Details";
            this.labelName.Location = new System.Drawing.Point(10, 15);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name";
            this._name.Location = new System.Drawing.Point(100, 12);
            this._name.Name = "_name";
            this._name.Size = new System.Drawing.Size(300, 20);
            this.labelLocationId.Location = new System.Drawing.Point(10, 41);
            this.labelLocationId.Name = "labelLocationId";
            this.labelLocationId.Text = "Location";
            this._locationId.Location = new System.Drawing.Point(100, 38);
            this._locationId.Name = "_locationId";
            this._locationId.Size = new System.Drawing.Size(120, 20);
            this.labelWban.Location = new System.Drawing.Point(230, 41);
            this.labelWban.Name = "labelWban";
            this.labelWban.Text = "WBAN";
            this._wban.Location = new System.Drawing.Point(280, 38);
            this._wban.Name = "_wban";
            this._wban.Size = new System.Drawing.Size(120, 20);
            this.labelDescription.Location = new System.Drawing.Point(10, 67);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Text = "Description";
            this._description.Location = new System.Drawing.Point(100, 64);
            this._description.Name = "_description";
            this._description.Size = new System.Drawing.Size(300, 80);
            // 
            // tabHistory: the month rows above, the focused month's highs and lows below
            // 
            this.tabHistory.Controls.Add(this.splitHistory);
            this.tabHistory.Name = "tabHistory";
            this.tabHistory.Text = "Weather History";
            this.splitHistory.Dock = DockStyle.Fill;
            this.splitHistory.Horizontal = false;
            this.splitHistory.Name = "splitHistory";
            this.splitHistory.Panel1.Controls.Add(this.gridMonths);
            this.splitHistory.Panel2.Controls.Add(this.chartHistory);
            this.splitHistory.SplitterPosition = 260;
            this.gridMonths.Dock = DockStyle.Fill;
            this.gridMonths.MainView = this.gridViewMonths;
            this.gridMonths.Name = "gridMonths";
            this.gridMonths.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewMonths });
            this.gridViewMonths.Columns.AddRange(new GridColumn[] { this.columnYear, this.columnMonth, this.columnHdd, this.columnCdd });
            this.gridViewMonths.GridControl = this.gridMonths;
            this.gridViewMonths.Name = "gridViewMonths";
            this.gridViewMonths.OptionsView.ColumnAutoWidth = false;
            this.gridViewMonths.OptionsView.ShowGroupPanel = false;
            this.gridViewMonths.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridViewMonths_FocusedRowChanged);
            this.columnYear.Caption = "Year";
            this.columnYear.FieldName = "Year";
            this.columnYear.Name = "columnYear";
            this.columnYear.Visible = true;
            this.columnYear.VisibleIndex = 0;
            this.columnMonth.Caption = "Month";
            this.columnMonth.FieldName = "Month";
            this.columnMonth.Name = "columnMonth";
            this.columnMonth.Visible = true;
            this.columnMonth.VisibleIndex = 1;
            this.columnHdd.Caption = "HDD";
            this.columnHdd.FieldName = "HDD";
            this.columnHdd.Name = "columnHdd";
            this.columnHdd.OptionsColumn.AllowEdit = false;
            this.columnHdd.Visible = true;
            this.columnHdd.VisibleIndex = 2;
            this.columnCdd.Caption = "CDD";
            this.columnCdd.FieldName = "CDD";
            this.columnCdd.Name = "columnCdd";
            this.columnCdd.OptionsColumn.AllowEdit = false;
            this.columnCdd.Visible = true;
            this.columnCdd.VisibleIndex = 3;
            this.chartHistory.Dock = DockStyle.Fill;
            this.chartHistory.Name = "chartHistory";
            // 
            // tabDegreeDays: the checked years' degree days, month by month and cumulated
            // 
            this.tabDegreeDays.Controls.Add(this.tabControlDegreeDays);
            this.tabDegreeDays.Controls.Add(this._years);
            this.tabDegreeDays.Name = "tabDegreeDays";
            this.tabDegreeDays.Text = "Degree Days";
            this._years.Dock = DockStyle.Left;
            this._years.Name = "_years";
            this._years.Size = new System.Drawing.Size(90, 300);
            this._years.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this._years_ItemCheck);
            this.tabControlDegreeDays.Dock = DockStyle.Fill;
            this.tabControlDegreeDays.Name = "tabControlDegreeDays";
            this.tabControlDegreeDays.TabPages.AddRange(new XtraTabPage[] { this.tabHdd, this.tabCumulativeHdd, this.tabCdd, this.tabCumulativeCdd });
            this.tabHdd.Controls.Add(this.chartHdd);
            this.tabHdd.Name = "tabHdd";
            this.tabHdd.Text = "HDD";
            this.tabCumulativeHdd.Controls.Add(this.chartCumulativeHdd);
            this.tabCumulativeHdd.Name = "tabCumulativeHdd";
            this.tabCumulativeHdd.Text = "Cumulative HDD";
            this.tabCdd.Controls.Add(this.chartCdd);
            this.tabCdd.Name = "tabCdd";
            this.tabCdd.Text = "CDD";
            this.tabCumulativeCdd.Controls.Add(this.chartCumulativeCdd);
            this.tabCumulativeCdd.Name = "tabCumulativeCdd";
            this.tabCumulativeCdd.Text = "Cumulative CDD";
            this.chartHdd.Dock = DockStyle.Fill;
            this.chartHdd.Name = "chartHdd";
            this.chartCumulativeHdd.Dock = DockStyle.Fill;
            this.chartCumulativeHdd.Name = "chartCumulativeHdd";
            this.chartCdd.Dock = DockStyle.Fill;
            this.chartCdd.Name = "chartCdd";
            this.chartCumulativeCdd.Dock = DockStyle.Fill;
            this.chartCumulativeCdd.Name = "chartCumulativeCdd";
            // 
            // WeatherView
            // 
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelTitle);
            this.Name = "WeatherView";
            this.Size = new System.Drawing.Size(800, 560);
            ((ISupportInitialize)(this.tabControl)).EndInit();
            ((ISupportInitialize)(this.gridMonths)).EndInit();
            ((ISupportInitialize)(this.gridViewMonths)).EndInit();
            ((ISupportInitialize)(this.tabControlDegreeDays)).EndInit();
            this.panelTitle.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.splitHistory.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
