/*
 * The partial class below is the meter editor view. Its constructor first builds the designer
 * controls. It then creates the view models for the tuning, scenario, simulated-actual and monthly
 * minimum and maximum pages, and sets up the bill register, notes and events grids. It binds to
 * the meter view model, registers for application messages and hands each child view its view
 * model. The event handlers keep shared state that later steps read: the modified and
 * recalculation flags, the mouse-down flag that holds editors closed, and the last shown rate
 * group id that limits when the rate structure tree is rebuilt. Changing bills marks every
 * dependent page to reread its data before it is next shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Sytebex.BusinessLogic.Globals;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Properties;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.BindingSupport;
using Sytebex.UI.Charts;
using Sytebex.UI.ChartPages;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Menu;

namespace Sytebex.Shell.View {
    public partial class MeterView : BaseView {
        private const string USAGE_BIND_NAME_ENDING = "Usage";
        private const string COST_BIND_NAME_ENDING = "Cost";

        #region MemberVariables

        #region private and others

        private readonly List<GridBand> dynamicBands = new List<GridBand>();

        private readonly List<BandedGridColumn> dynamicColumns = new List<BandedGridColumn>();

        private readonly List<TouTypeView> dynamicTouTypeControls = new List<TouTypeView>();

        private readonly Dictionary<long, List<int>> meterHighLightedBills = new Dictionary<long, List<int>>();

        private readonly GridControlContextMenu contextMenu;
        public readonly MeterViewModel meterViewModel;
        public SimActualViewModel SimActualViewModel { get; private set; }
        private GridViewShortKeyHandler shortKeyHandler;
        private bool isRefreshDynamicContentRequired = true;
        private GridBindingList<RecordViewModel> billGridDataSource;
        public readonly TuningEditorViewModel baselineEditorViewModel;
        public readonly TuningEditorViewModel postRetrofitEditorViewModel;
        public readonly TuningEditorViewModel year1tuningEditorViewModel;
        private readonly ScenarioEditorViewModel scenarioViewModel;
        public readonly MonthlyMinimumViewModel monthlyMinViewModel;
        public readonly MonthlyMaximumViewModel monthlyMaxViewModel;
        private readonly GridControlContextMenu notesContextMenu;
        private readonly GridViewShortKeyHandler notesShortKeyHandler;
        private readonly GridControlContextMenu eventsContextMenu;
        private readonly GridViewShortKeyHandler eventsShortKeyHandler;
        private long oldMeterId = -1;
        /// <summary>
        /// Starts at -1, the same value DisplayRateGroupStructure uses when no rate group is
        /// focused. So a first call with nothing focused returns early and leaves the tree as it
        /// is.
        /// </summary>
        private long lastRateGroupId = -1;
        /// <summary>
        /// Starts at tick zero, the earliest DateTime value, so any real time compares later.
        /// </summary>
        private DateTime lastMessageShowTime = new DateTime(0);
        #endregion

        #region .Modified

        /// <summary>
        /// Set by BillsChanged whenever a bill cell changes or a bill row is deleted.
        /// </summary>
        private bool isMeterModified;

        #endregion

        #region tabpages
        private Type LastEditorEntityType = null;
        private bool preRetrfitRefreshTuning;
        private bool preRetrofitReadTuningData = false;
        private bool postRetrfitRefreshTuning;
        private bool postRetrofitReadTuningData = false;
        private bool year1baselineRefreshTuning;
        private bool year1baselineReadTuningData = false;
        private bool tabPageIsChanging = false;
        /// <summary>
        /// Raised by changes to the misc and tax check boxes and by BillsChanged.
        /// </summary>
        private bool meterRecalculationIsNeeded;
        private bool isFirstBillDateUpdating;
        /// <summary>
        /// True only between a left press inside a bill row cell and the next mouse up. While it is
        /// true, _billRegisterGridView_ShowingEditor cancels editors.
        /// </summary>
        private bool isMouseDown = false;
        /// <summary>
        /// Set by the first bill date editor's Modified event. dateEditFirstBill_Leave reads it and
        /// clears it, so only a typed change is validated and written.
        /// </summary>
        private bool dateEditFirstBillModified = false;
        private bool repositoryDateEditModified = false;

        #endregion
        #region Year1Baseline

        private bool isYear1usingModified = false;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private NavBarGroup NavBarBillRegisterOptionsGroup1;
        private PanelControl panelControlTitle;
        private LabelControl _title;
        private LabelControl labelControlTitle;
        private XtraTabControl xtraTabControlMeter;
        private XtraTabPage xtraTabPageMeterDetails;
        private XtraTabPage xtraTabPageBillRegister;
        private XtraTabPage xtraTabPageBaselineTuning;
        private XtraTabPage xtraTabPageScenarioInspection;
        private ScenarioView _scenarioEditor;
        private XtraTabPage xtraTabPageSimactual;
        private SimActualView _simActualEditor;
        private XtraTabPage xtraTabPageRatesAndCosts;
        private XtraTabPage xtraTabPageCharts;
        private MeterChartPage _chartsControl;
        private XtraTabPage xtraTabPageNotes;
        private BaseGridControl gridMeterNotes;
        private GridView _notesGridView;
        private GridColumn gridColumnDate;
        private GridColumn gridColumnUser;
        private GridColumn gridColumnNote;
        private XtraTabPage xtraTabPageMonthlyMinimumRates;
        private MonthlyMinimumView _monthlyMinimumView;
        private LabelControl labelControlName;
        private LabelControl labelControlAccount;
        private LabelControl labelControlNumber;
        private MemoEdit _description;
        private TextEdit _number;
        private TextEdit _account;
        private TextEdit _name;
        private LabelControl labelControlUtility;
        private LabelControl labelControlDescription;
        private GroupControl groupControlSetup;
        private DateEdit dateEditFirstBill;
        private LookUpEdit lookUpEditTotal;
        private CheckEdit checkEditTax;
        private CheckEdit checkEditCredit;
        private CheckEdit checkEditMisc;
        private LabelControl labelControlFirstBill;
        private LabelControl labelControlTotal;
        private TuningView tuningViewBaseline;
        private BaseGridControl gridControlBills;
        public BandedGridView _billRegisterGridView;
        public BandedGridColumn bandedGridColumnEstimated;
        public BandedGridColumn bandedGridColumnReportingMonth;
        public BandedGridColumn bandedGridColumnPeriodStart;
        public BandedGridColumn bandedGridColumnPeriodEnd;
        public BandedGridColumn bandedGridColumnTotal;
        public BandedGridColumn bandedGridColumnMisc;
        public BandedGridColumn bandedGridColumnCredit;
        public BandedGridColumn bandedGridColumnTax;
        private GroupControl groupControlRateGroup;
        private GridControl _rateGroups;
        private GridView _ratesGridView;
        private GridColumn _rateNameColumn;
        private SimpleButton _removeRate;
        private SimpleButton _addRate;
        private GroupControl groupControlUtilityPricing;
        private CheckEdit _adjustCreditCost;
        private CheckEdit _adjustMiscCost;
        private TextEdit _minDemand;
        private TextEdit _minUsage;
        private LookUpEdit _costCalcMethod;
        private LabelControl labelMinDemandUnit;
        private LabelControl labelMinConsumptionUnit;
        private LabelControl labelControlCostCalculationMethod;
        private TextEdit _monthMinEscalctionFactor;
        private TextEdit _monthMinEscalctionDate;
        private LookUpEdit lookUpEditUtility;
        private PanelControl panelControlTouType;
        private XtraScrollableControl xtraScrollableControlTouType;
        private XtraTabPage xtraTabPagePostRetrofitTuning;
        private TuningView tuningViewPostRetorfit;
        private LabelControl labelDemandCreditUnit;
        private LabelControl labelContractDemandUnit;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private TextEdit _demandCredit;
        private TextEdit _contractDemand;
        private LookUpEdit _pricingMinimumMode;
        private LabelControl labelPricingMinimumMode;
        private Panel panelPricingMinMaxMode;
        private GroupControl gc_BillCutOff;
        private LabelControl lbl_CutOff3;
        private SpinEdit se_CutOffDays;
        private LabelControl lbl_CutOff2;
        private CheckEdit chk_CutOffEnd;
        private CheckEdit chk_CutOffStart;
        private LabelControl lbl_CutOff1;
        private CheckEdit chk_CutOffAutomatic;
        private CheckEdit chk_CutOffManual;
        private SimpleButton _editRate;
        private TreeList rateGroupTree;
        private TreeListColumn treeListColumn1;
        private PanelControl panelDemandCredit;
        private PanelControl panelContractDemand;
        private RepositoryItemTextEdit repositoryItemPercentEdit;
        private BandedGridColumn gridColumnConsumptionRate;
        private BandedGridColumn gridColumnDemandRate;
        private RepositoryItemTextEdit repositoryItemNumberEdit;
        private XtraTabPage xtraTabPageEvents;
        private BaseGridControl gridMeterEvents;
        private GridView _eventsGridView;
        private GridColumn eventsGridColumnDate;
        private GridColumn eventsGridColumnUser;
        private GridColumn eventsGridColumnNote;
        private GridColumn eventsGridColumnDescription;
        private RepositoryItemDateEdit repositoryItemDateEdit;
        private CheckEdit _maxDeltaTDemand;
        private PanelControl panelControl1;
        private LabelControl directionNote;
        private LabelControl labelControl3;
        private ToggleSwitch _reverseMode;
        private Panel _reversePanel1;
        private TextEdit _reverseBackControl;
        private Panel _reversePanel2;
        private RadioGroup rgDDCalcMethod;
        private LabelControl labelControl4;
        private Panel panelDDCalcMethod;
        private Panel panelMaxDeltaTDemand;
        private GridColumn eventsGridColumnId;
        private XtraTabPage xtraTabPageCompareTunings;
        private CompareTuningsView compareTuningsView1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private CheckEdit chk_IncludeInPortfolioStatistic;
        private XtraTabPage xtraTabPageYear1Tuning;
        private TuningView tuningViewYear1Baseline;
        private CheckEdit _addYear1Tuning;
        private BandedGridColumn gridColumnConsumptionRateOnPeak;
        private BandedGridColumn gridColumnConsumptionRateOffPeak;
        private BandedGridColumn gridColumnConsumptionRatePartPeak;
        private BandedGridColumn gridColumnConsumptionRateSuperOnPeak;
        private BandedGridColumn gridColumnConsumptionRateSuperOffPeak;
        private GridBand gridBandMain;
        private GridBand gridBandRate;
        private BandedGridColumn gridColumnDemandRateOnPeak;
        private BandedGridColumn gridColumnDemandRatePartPeak;
        private BandedGridColumn gridColumnDemandRateOffPeak;
        private BandedGridColumn gridColumnDemandRateSuperOnPeak;
        private BandedGridColumn gridColumnDemandRateSuperOffPeak;
        private RepositoryItemDateEdit repositoryItemDateEdit1;
        private RepositoryItemDateEdit repositoryItemDateEdit2;
        private LookUpEdit _pricingMaximumMode;
        private LabelControl labelControl5;
        private TextEdit _maxDemand;
        private TextEdit _maxUsage;
        private LabelControl labelMaxDemandUnit;
        private LabelControl labelMaxConsumptionUnit;
        private Panel panel1;
        private TextEdit _monthMaxEscalctionDate;
        private TextEdit _monthMaxEscalctionFactor;
        private XtraTabPage xtraTabPageMonthlyMaximumRates;
        private MonthlyMaximumView _monthlyMaximumView;
        private GroupControl grpMultiTargets;
        private Panel panelMultipleTargets;
        private SimpleButton btn_ResetTarget2Multiplier;
        private Panel _target1Description;
        private LabelControl labelControl9;
        private LabelControl labelControl8;
        private Panel _target2Description;
        private LabelControl labelControl17;
        private TextEdit _target2Multiplier;
        private LabelControl labelControl12;
        private LabelControl labelControl7;
        private LabelControl _target2Name;
        private LabelControl _target1Name;
        private Panel panel2;
        private CheckEdit _enableMultipleTargets;
        private LabelControl labelControl6;
        private TextEdit frameMultiTargets;
        private Panel panelMultiTargets;

        #endregion
        #endregion
        #region Construction and Loading
        /// <summary>
        /// constructor
        /// </summary>
        public MeterView() {
            EditorType = EditorNavigationState.Meter;
            // Must run before the view models are created, because the tuning view models receive
            // the tuning views this call creates, and later steps configure its grids and bands.
            InitializeComponent();


            if (meterViewModel == null)
            {
                // A readonly field can only be assigned here in the constructor; the later monthly
                // view models read its MeterRecordViewModel.
                meterViewModel = new MeterViewModel();
            }
            // Each tuning view model receives its own TuningView plus a tuning type. The
            // post-retrofit tab uses TuningType.PostRetrofit and the Year 1 tab uses TuningType.Year1Baseline.
            // Keep these pairs aligned when tabs are added or swapped.
            baselineEditorViewModel = new TuningEditorViewModel(tuningViewBaseline,TuningType.PreRetrofit);
            postRetrofitEditorViewModel = new TuningEditorViewModel(tuningViewPostRetorfit, TuningType.PostRetrofit);
            year1tuningEditorViewModel = new TuningEditorViewModel(tuningViewYear1Baseline,TuningType.Year1Baseline);
            scenarioViewModel = new ScenarioEditorViewModel();

            //create SimActualViewModel
           SimActualViewModel = new SimActualViewModel();

            // The monthly minimum and maximum view models share the meter record view model, the
            // scenario view model and SimActualViewModel. Those three must already exist at this
            // point, and all three pages then work on the same instances.
            monthlyMinViewModel = new MonthlyMinimumViewModel(meterViewModel.MeterRecordViewModel, scenarioViewModel, SimActualViewModel);
            
            monthlyMaxViewModel = new MonthlyMaximumViewModel(meterViewModel.MeterRecordViewModel, scenarioViewModel, SimActualViewModel);
            // Fixing the main band to the left keeps those bill columns visible while the user
            // scrolls sideways through the rate columns.
            gridBandMain.Fixed = FixedStyle.Left;
            ((GridView) _billRegisterGridView).NewItemRowText = Strings.ResourceManager.GetString("Dialog_ClickHereToAddNewMeter");
            ((GridOptionsView)_billRegisterGridView.OptionsView).NewItemRowPosition = NewItemRowPosition.Bottom;
            // The menu and the shortcut handler both expose IsGridUpdating, which the focused-row
            // and editor key handlers check. This keeps them from reacting to changes these
            // helpers make themselves.
            contextMenu = new GridControlContextMenu(_billRegisterGridView);
            
            shortKeyHandler = new GridViewShortKeyHandler(_billRegisterGridView, false);

            _billRegisterGridView.PopupMenuShowing += _billRegisterGridView_PopupMenuShowing;

            // The same key handler serves all three grids. It works on the sending control's
            // focused view, so it needs no grid-specific branch.
            gridControlBills.ProcessGridKey += gridControl_ProcessGridKey;

            // Bills are listed in ascending period-end order. The Delete handler never clears the
            // period end cell.
            bandedGridColumnPeriodEnd.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;


            //notes
            _notesGridView.NewItemRowText = Strings.ResourceManager.GetString("Dialog_ClickHereToAddNewMeter");
            // Notes get the same layout as bills: a new-item row at the bottom and ascending sort
            // by date.
            _notesGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            notesContextMenu = new GridControlContextMenu(_notesGridView);
            notesShortKeyHandler = new GridViewShortKeyHandler(_notesGridView, false);
            _notesGridView.PopupMenuShowing += _notesGridView_PopupMenuShowing;
            gridMeterNotes.ProcessGridKey += gridControl_ProcessGridKey;
            gridColumnDate.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            //events
            _eventsGridView.NewItemRowText = Strings.ResourceManager.GetString("Dialog_ClickHereToAddNewMeter");
            // Events are set up like notes: a new-item row at the bottom, a row-only context menu,
            // shortcut keys, the shared Delete handling and ascending sort by date.
            _eventsGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            eventsContextMenu = new GridControlContextMenu(_eventsGridView);
            eventsShortKeyHandler = new GridViewShortKeyHandler(_eventsGridView, false);
            _eventsGridView.PopupMenuShowing += _eventsGridView_PopupMenuShowing;
            gridMeterEvents.ProcessGridKey += gridControl_ProcessGridKey;
            eventsGridColumnDate.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;


            // Binding runs after the grids and columns are configured, so bound data arrives in
            // grids that already have their sort order and new-item rows.
            BindToViewModel();

            // Every message handler is registered against this view instance; each one runs when
            // its message is sent while the view is registered.
            Messages.Event.WeatherUpdated.Register(this, WeatherUpdatedMessageHandler);
            Messages.Event.ModificationUpdated.Register(this, ModificationUpdatedMessageHandler);
            Messages.Event.MeasureUpdated.Register(this, MeasureUpdatedMessageHandler);
            Messages.Request.OpenProject.Register(this, OpenProjectTask);
            Messages.Event.MeterTouTypesRefreshed.Register(this, RefreshDynamicContent);
            Messages.Event.DataGridRefresh.Register(this, DataGridRefreshTask);
            Messages.Event.DataGridRefreshDataSource.Register(this, DataGridRefreshDataSourceTask);
            Messages.Event.UnitOfMeterTouTypeChanged.Register(this, UnitOfMeterTouTypeChangedMessageTask);
            Messages.Event.UnitSystemChanged.Register(this, UnitSystemChangedTask);
            Messages.Request.EditorChange.Register(this, EditorChangeTask1);

            Messages.Event.AppSettingsChanged.Register(this, AppSettingsChangedTask);
            Messages.Request.NextTabPage.Register(this, GoToNextTabPageMessageTask);
            // Applies the current mouse-wheel setting at once. The handler never reads its message
            // argument, so null is accepted.
            AppSettingsChangedTask(null);

            // Each child view gets the view model the constructor built for it, so the tuning
            // pages, scenario, simulated-actual and monthly pages all work on the instances
            // BillsChanged later flags.
            tuningViewBaseline.EditorViewModel = baselineEditorViewModel;
            tuningViewPostRetorfit.EditorViewModel = postRetrofitEditorViewModel;
            tuningViewYear1Baseline.EditorViewModel = year1tuningEditorViewModel;
            _scenarioEditor.ViewModel = scenarioViewModel;

            //assign ViewModel for SimActual.View
            _simActualEditor.ViewModel = SimActualViewModel;


            _monthlyMinimumView.ViewModel = monthlyMinViewModel;
            _monthlyMaximumView.ViewModel = monthlyMaxViewModel;
            // The undo and redo helpers of all three grids are reset only after setup and binding,
            // so their history starts from the bound state.
            gridControlBills.ResetUndoRedoHelper();
            gridMeterNotes.ResetUndoRedoHelper();
            gridMeterEvents.ResetUndoRedoHelper();
            // OnAccessLevelChanged runs whenever the access level of the authorisation context
            // changes.
            AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }


        /// <summary>
        /// The meter's editors (tuning, scenario, simulated actual) ask with Ctrl+Tab for the next
        /// or, with Shift, the previous page; the meter's tab control moves to the nearest visible
        /// page that way, wrapping round at the ends.
        /// </summary>
        private void GoToNextTabPageMessageTask(NextTabPageMessage msg)
        {
            // The modular index wraps in both directions. With 5 pages, going forward from index 4
            // by one step gives (4 + 1) % 5 = 0. Going backward from index 0 gives ((0 - 1) % 5 +
            // 5) % 5 = 4. Steps run from 1 to count - 1, so the current page is never chosen
            // again. If no other page is both visible and enabled, the selection stays where it
            // is.
            var pages = xtraTabControlMeter.TabPages;
            int count = pages.Count;
            int index = pages.IndexOf(xtraTabControlMeter.SelectedTabPage);
            for (int step = 1; step < count; step++)
            {
                var page = pages[((index + (msg.forward ? step : -step)) % count + count) % count];
                if (page.PageVisible && page.PageEnabled)
                {
                    xtraTabControlMeter.SelectedTabPage = page;
                    return;
                }
            }
        }

        private void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            // All three lookups follow the single application setting for whether the mouse wheel
            // scrolls dropdowns.
            lookUpEditUtility.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
            lookUpEditTotal.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;

            _costCalcMethod.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        }

        void _billRegisterGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e) {

            // With no menu supplied, an empty grid menu is created so the custom items can still
            // be added.
            if (e.Menu == null) {
                // Create an empty menu.
                e.Menu = new GridViewMenu(this._billRegisterGridView);
            }

            //Use the custom menu for any type.
            contextMenu.CreatelMenuItems(e.Menu, e.MenuType);

            // The menu is treated as a DXSubMenuItem so its items can be walked. The copy-row item
            // is hidden only by matching its exact caption text; a different caption leaves it
            // visible.
            foreach(var item in ((DXSubMenuItem)e.Menu).Items.OfType<DXMenuItem>())
            {
                if (item.Caption == "Add Row (Copy)") { item.Visible = false; }
            }
        }

        void _notesGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e) {
            // Only row menus in the notes and events grids get the custom items; other menu types
            // keep the grid's own menu.
            if (e.MenuType == GridMenuType.Row) {
                notesContextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);
            }
        }

        void _eventsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e) {
            if (e.MenuType == GridMenuType.Row) {
                eventsContextMenu.CreatelMenuItems(e.Menu, GridMenuType.Row);
            }
        }

        #endregion

        void gridControl_ProcessGridKey(object sender, KeyEventArgs e) {
            // The sender is taken to be a BaseGridControl; its focused view supplies the cells to
            // clear.
            GridView view = (sender as BaseGridControl).FocusedView as GridView;
            // Delete clears values only while no cell editor is open; during editing the key
            // belongs to the editor.
            if (e.KeyData == Keys.Delete  &&  !view.IsEditing) {
                if (view.GetSelectedCells().Count() > 0) {
                    foreach (DevExpress.XtraGrid.Views.Base.GridCell cellInfo in view.GetSelectedCells()) {
                        // Each selected cell is cleared unless it is the period end, a column that
                        // does not allow editing, or a read-only column. Date cells get
                        // Constants.MinDateTime as their empty value and all other cells get null.
                        if (cellInfo.Column != bandedGridColumnPeriodEnd
                            && cellInfo.Column.OptionsColumn.AllowEdit
                            && !cellInfo.Column.OptionsColumn.ReadOnly) {

                            if (view.GetRowCellValue(cellInfo.RowHandle, cellInfo.Column) is System.DateTime) {
                                // for dates set 'not set'
                                view.SetRowCellValue(cellInfo.RowHandle, cellInfo.Column, Constants.MinDateTime);
                            }
                            else {
                                view.SetRowCellValue(cellInfo.RowHandle, cellInfo.Column, null);
                            }
                        }
                    }
                }
                else if (view.FocusedColumn != bandedGridColumnPeriodEnd 
                    && view.FocusedColumn.OptionsColumn.AllowEdit
                    && !view.FocusedColumn.OptionsColumn.ReadOnly) {

                    if (view.GetFocusedValue() is System.DateTime) {
                        // for dates set 'not set'
                        view.SetFocusedValue(Constants.MinDateTime);
                    }
                    else {
                        view.SetFocusedValue(null);
                    }
                }
                // The key is marked handled in every case, even when nothing was cleared, so the
                // grid's own Delete handling does not run.
                e.Handled = true;
            }
        }

        #region Handlers the designer attaches

        /// <summary>
        /// The record's pricing choices decide which pricing controls and rate tabs show.
        /// </summary>
        private void MeterRecord_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The record is read once and only used for the pricing-mode case. Property names not
            // listed here are ignored.
            var record = meterViewModel.MeterRecordViewModel.MeterRecord;
            switch (e.PropertyName)
            {
                case "PricingModeValue":
                    PricingControlsRefresh(record);
                    break;
                case "PricingMinimumModeValue":
                    ShowHideMonthlyMinimumRates();
                    break;
                case "PricingMaximumModeValue":
                    ShowHideMonthlyMaximumRates();
                    break;
            }
        }

        /// <summary>
        /// Shows the focused rate group's rates and their items in the structure tree, one row a
        /// node joined by ID and ParentID; it is built again only when another group is focused
        /// (lastRateGroupId -1 forces it).
        /// </summary>
        private void DisplayRateGroupStructure()
        {
            // A focused row that is not a RateGroupGridItem counts as no group, id -1. The tree is
            // rebuilt only when this id differs from the last one shown.
            var rateGroupItem = _ratesGridView.GetFocusedRow() as RateGroupGridItem;
            long rateGroupId = rateGroupItem != null ? rateGroupItem.Id : -1;
            if (rateGroupId == lastRateGroupId)
                return;
            lastRateGroupId = rateGroupId;

            var rows = new List<RateGroupStructureRow>();
            // If nothing is focused, or the data reader returns no group, the empty row list is
            // bound and the tree shows nothing.
            var rateGroup = rateGroupItem != null ? Application.DataReader.GetRateGroupById(rateGroupId) : null;
            if (rateGroup != null)
            {
                // The group row has id 1 and parent 0. Each later row's id is the row count before
                // it is added, plus one, so ids run 1, 2, 3 without gaps.
                rows.Add(new RateGroupStructureRow(1, 0, rateGroup.Name));
                // The group's query leaves the rates' power factor items unread: each rate is read
                // with its items, as the rate editor reads it.
                foreach (var rate in rateGroup.Rates.OrderBy(x => x.Name).Select(x => Application.DataReader.GetRateById(x.Id)))
                {
                    // Rates are taken in name order, and each hangs under the group row. For
                    // example, rate A with two consumption items and one demand item, then rate B
                    // with only a power factor item, gives: 1 group; 2 A; 3, 4 and 5 under A; 6 B;
                    // 7 under B.
                    var rateRow = new RateGroupStructureRow(rows.Count + 1, 1, rate.Name);
                    rows.Add(rateRow);
                    // Item rows follow each rate in a fixed order: consumption items, then demand
                    // items, then the power factor item if the rate has one.
                    foreach (var name in rate.RateConsumptionItems.Select(x => x.Name)
                        .Concat(rate.RateDemandItems.Select(x => x.Name))
                        .Concat(new[] { rate.RatePowerFactorItem }.Where(x => x != null).Select(x => x.Name)))
                    {
                        rows.Add(new RateGroupStructureRow(rows.Count + 1, rateRow.ID, name));
                    }
                }
            }
            rateGroupTree.DataSource = rows;
        }

        /// <summary>
        /// A flat row for the structure tree. ID and ParentID express the hierarchy, and the values
        /// cannot change after construction.
        /// </summary>
        private class RateGroupStructureRow
        {
            public RateGroupStructureRow(long id, long parentId, string name)
            {
                ID = id;
                ParentID = parentId;
                Name = name;
            }

            public long ID { get; private set; }
            public long ParentID { get; private set; }
            public string Name { get; private set; }
        }

        private void rateGroupTree_NodesReloaded(object sender, EventArgs e)
        {
            // Every reload expands all nodes, so the full structure of the group is visible
            // without clicking.
            rateGroupTree.ExpandAll();
        }

        private void _ratesGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DisplayRateGroupStructure();
        }

        /// <summary>
        /// Opens the focused rate group in its editor.
        /// </summary>
        private void _editRate_Click(object sender, EventArgs e)
        {
            // With no rate group focused the button does nothing. Otherwise a tree-change message
            // asks for the group's node to be selected, with this view as the sender.
            var rateGroupItem = _ratesGridView.GetFocusedRow() as RateGroupGridItem;
            if (rateGroupItem == null)
                return;
            Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeSelectNodeMessage(rateGroupItem.Id, typeof(RateGroup), this));
        }

        /// <summary>
        /// Ctrl+Tab moves to the next meter page and Ctrl+Shift+Tab to the previous one, also from
        /// the grids and editors this handler is attached to.
        /// </summary>
        private void xtraTabControlMeter_KeyDown(object sender, KeyEventArgs e)
        {
            // The key is handled and suppressed so the tab control does not also act on it. Focus
            // moves to the tab control before the page changes, and Shift reverses the direction.
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                xtraTabControlMeter.Select();
                GoToNextTabPageMessageTask(new NextTabPageMessage(GetType(), !e.Shift));
            }
        }

        private void xtraTabControlMeter_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                // Marking Ctrl+Tab as an input key stops WinForms from treating Tab as dialog
                // navigation, so the KeyDown handler receives it.
                e.IsInputKey = true;
            }
        }

        private void _reverseMode_Toggled(object sender, EventArgs e)
        {
            // The note under the toggle switches between the reverse and normal direction texts
            // whenever the switch changes.
            directionNote.Text = _reverseMode.IsOn ? Strings.DirectionNote_Reverse : Strings.DirectionNote_Normal;
        }

        /// <summary>
        /// Asks before a real utility replaces another one, as the rate group editor does.
        /// </summary>
        private void lookUpEditUtility_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Only a change from one Utility to a different Utility asks for confirmation. Setting
            // a utility for the first time, clearing it, or choosing the same one passes through
            // without a prompt.
            if (!(e.OldValue is Utility && e.NewValue is Utility) || e.NewValue.Equals(e.OldValue))
                return;

            if (XtraMessageBox.Show(Strings.UtilityChangeWarning, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                // Cancelling keeps the old utility in the editor.
                e.Cancel = true;
            }
        }

        // Misc and tax change the meter's costs, so the meter is recalculated when it is left.
        private void checkEditMisc_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            meterRecalculationIsNeeded = true;
        }

        private void checkEditTax_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            meterRecalculationIsNeeded = true;
        }

        private void se_CutOffDays_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            // Spinning the cut-off days counts as a meter modification, the same as typing a
            // value.
            meter_Modified(sender, e);
        }

        private void dateEditFirstBill_Modified(object sender, EventArgs e)
        {
            dateEditFirstBillModified = true;
        }

        /// <summary>
        /// A first bill date the user typed is checked against the first bill and written to the
        /// meter and its first bill when the editor is left.
        /// </summary>
        private void dateEditFirstBill_Leave(object sender, EventArgs e)
        {
            // Leaving the editor without typing writes nothing. The flag is cleared first, so one
            // edit is written only once.
            if (!dateEditFirstBillModified)
                return;
            dateEditFirstBillModified = false;
            // An edit value that is not a DateTime, such as an empty editor, arrives as null. The
            // result of ValidatedFirstBillDate is what gets written.
            WriteFirstBillDate(ValidatedFirstBillDate(dateEditFirstBill.EditValue as DateTime?));
        }

        // Dates on or before 1 Jan 1900 are shown blank, as in the bill columns.
        private void repositoryItemDateEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // Only DateTime values are checked. A date of exactly 1 Jan 1900 is blanked too, and
            // null or other values keep their normal text.
            if (e.Value is DateTime && (DateTime)e.Value <= new DateTime(1900, 1, 1))
            {
                e.DisplayText = string.Empty;
            }
        }

        private void repositoryItemDateEdit_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            // Closing the date dropdown also closes the grid editor, so the picked date is posted
            // to the cell straight away.
            _billRegisterGridView.CloseEditor();
        }

        private void gridControlBills_Leave(object sender, EventArgs e)
        {
            // Leaving the bill grid closes any open editor so a pending cell value is not left in
            // the editor.
            _billRegisterGridView.CloseEditor();
        }

        /// <summary>
        /// A changed bill changes the meter's results: the meter is recalculated when it is left
        /// and the views built from its bills read them again.
        /// </summary>
        private void _billRegisterGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            BillsChanged();
        }

        private void _billRegisterGridView_RowDeleted(object sender, DevExpress.Data.RowDeletedEventArgs e)
        {
            BillsChanged();
        }

        private void BillsChanged()
        {
            // Besides the meter flags, the project is marked dirty. Every view that works from the
            // bills is told to reread its data the next time it is shown: the three tunings,
            // scenario, tuning comparison and simulated actual.
            isMeterModified = true;
            meterRecalculationIsNeeded = true;
            Application.Context.ProjectInfo.IsDirty = true;
            baselineEditorViewModel.RereadDataBeforeNextDisplay = true;
            postRetrofitEditorViewModel.RereadDataBeforeNextDisplay = true;
            year1tuningEditorViewModel.RereadDataBeforeNextDisplay = true;
            scenarioViewModel.RereadDataBeforeNextDisplay = true;
            compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay = true;
            SimActualViewModel.RereadDataBeforeNextDisplay = true;
        }

        private void _billRegisterGridView_EndSorting(object sender, EventArgs e)
        {
            // After a sort, the focused bill is scrolled back into view.
            _billRegisterGridView.MakeRowVisible(_billRegisterGridView.FocusedRowHandle);
        }

        private void _billRegisterGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Focus changes made by the shortcut helper or the context menu keep their own
            // selection.
            if (shortKeyHandler.IsGridUpdating || contextMenu.IsGridUpdating) return;
            // Focus changes from the user are handled the same way as a change in the row count.
            _billRegisterGridView_RowCountChanged(sender, e);
        }

        private void _billRegisterGridView_HiddenEditor(object sender, EventArgs e)
        {
            // Undoes the subscription made in _billRegisterGridView_ShowingEditor. It is looked up
            // on the focused column's repository item, which every cell of that column shares.
            var column = _billRegisterGridView.FocusedColumn;
            if (column != null && column.ColumnEdit != null)
                column.ColumnEdit.KeyDown -= billColumnEditor_KeyDown;
        }

        private void billColumnEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are ignored while the shortcut helper or the context menu is itself changing
            // the grid.
            if (shortKeyHandler.IsGridUpdating || contextMenu.IsGridUpdating) return;

            // Grid shortcuts pressed while editing act on the grid cells; Ctrl+V only when the
            // clipboard holds several columns, so a single value still pastes into the editor.
            if (e.Control &&
                ((e.KeyCode == Keys.V && GridControlClipboardHelper.isMultiColumnClipboardData()) ||
                 e.KeyCode == Keys.A || e.KeyCode == Keys.D || e.KeyCode == Keys.L))
            {
                // The editor is closed first so the shortcut acts on grid cells rather than on the
                // editor text.
                _billRegisterGridView.CloseEditor();
                shortKeyHandler.HandleEvent(e);
            }
        }

        private void _billRegisterGridView_LostFocus(object sender, EventArgs e)
        {
            // The editor value is posted whenever the grid loses focus. The editor is also closed
            // when no column is focused.
            _billRegisterGridView.PostEditor();
            if (_billRegisterGridView.FocusedColumn == null)
                _billRegisterGridView.CloseEditor();
        }

        private void _billRegisterGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left click that lands in a row cell clears the selection and raises the
            // mouse-down flag; clicks on headers or empty space do neither.
            GridHitInfo hi = _billRegisterGridView.CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Left && hi.InRowCell)
            {
                // A left click starts a new selection; the editor stays closed while the mouse is
                // down so a drag selects cells.
                _billRegisterGridView.ClearSelection();
                isMouseDown = true;
            }
        }

        private void _billRegisterGridView_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button lets editors open again.
            isMouseDown = false;
        }

        private void _billRegisterGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // A click opens the editor only on columns that are editable.
            if (!e.Column.OptionsColumn.ReadOnly && e.Column.OptionsColumn.AllowEdit)
            {
                // ShowEditor still passes through _billRegisterGridView_ShowingEditor, which
                // cancels it while the mouse-down flag is set.
                _billRegisterGridView.ShowEditor();
            }
        }

        private void _billRegisterGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While the mouse button is held editors stay closed, except on the new-item row.
            if (isMouseDown && _billRegisterGridView.FocusedRowHandle != GridControl.NewItemRowHandle)
            {
                e.Cancel = true;
                return;
            }
            // The key handler is attached to the focused column's repository item, and only when
            // that column has an editor of its own.
            var column = _billRegisterGridView.FocusedColumn;
            if (column != null && column.ColumnEdit != null)
            {
                // Removed before it is added, so reopening an editor never subscribes it twice.
                column.ColumnEdit.KeyDown -= billColumnEditor_KeyDown;
                column.ColumnEdit.KeyDown += billColumnEditor_KeyDown;
            }
        }

        #endregion
    }
}
