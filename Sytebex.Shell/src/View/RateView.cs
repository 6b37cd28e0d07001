/*
 * Hosts the editor for one utility rate: it creates a RateViewModel, binds the form's DevExpress
 * controls to its properties, and keeps both sides in step. When an EditorChangeMessage targets a
 * rate, EditorChangeTask either creates and saves a new rate or reads an existing one, then
 * RefreshControls applies the currency symbol, unit labels and the utility's allowed features.
 * View-model change notifications flow back through ViewModel_PropertyChanged, which renames the
 * tree node and pushes season From/To values into the month and day editors. Administrator status
 * decides what is editable, and the rate type switches between the simple and complicated layouts,
 * resizing the main panel.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using GalaSoft.MvvmLight;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.Rates;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Sytebex.Shell.View
{
    public partial class RateView : BaseView
    {
        #region Members
        /// <summary>
        /// The constructor creates this instance and every binding in BindViewModel points at it.
        /// Assigning a new object later would leave the controls bound to the old one.
        /// </summary>
        public RateViewModel ViewModel;
        /// <summary>
        /// While true, ViewModel_PropertyChanged skips the eight season From/To cases, so the month
        /// and day editors are not rewritten from the view model.
        /// </summary>
        bool _isUpdating = false;

        private bool isBusy = false;

        #endregion
        #region Controls
        private IContainer components;
        private XtraTabControl _ratetabs;
        private XtraTabPage _rateOptionsTab;
        private Panel panel1;
        private CheckEdit _isTaxed;
        private CheckEdit _isComparedToMin;
        private ComboBoxEdit _rateType;
        private LabelControl labelRateType;
        private TextEdit _rateName;
        private LabelControl labelRateName;
        private LabelControl labelUtilityName;
        private LabelControl labelUtilityType;
        private XtraTabPage _rateDetails;
        private Panel panelComplicatedRates;
        private GridControl _rateItemsGrid;
        private GridView _rateItemsGridView;
        private GridColumn _chargeDescription;
        private GridColumn _typeOfCharge;
        private GridColumn _IdColumn;
        private GridView gridView1;
        private Panel panel3;
        private SimpleButton _buttonDeleteCharge;
        private SimpleButton _buttonEditCharge;
        private SimpleButton _buttonAddCharge;
        private Panel panelSimpleRates;
        private LabelControl labelMonthlyCharge;
        private LabelControl labelDemandRate;
        private TextEdit _consumptionRate;
        private LabelControl labelConsumptionRate;
        private TextEdit _demandRate;
        private TextEdit _monthlyCharge;
        private LabelControl _labelName;
        private GroupControl panelMain;
        private XtraTabControl xtraTabControl3;
        private XtraTabPage xtraTabPage3;
        private TextEdit _utilityProvider;
        private TextEdit _utility;
        private Panel panel2;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private DateEdit _effectiveTo;
        private LabelControl labelEffectiveFrom;
        private DateEdit _effectiveFrom;
        private TextEdit _annualEscalation;
        private LabelControl labelEscalation;
        private LabelControl labelSalesTax;
        private TextEdit _salesTax;
        private LabelControl labelEfectiveTo;
        private XtraTabPage _rateSeasons;
        private Panel panel4;
        private XtraTabControl xtraTabControl4;
        private XtraTabPage xtraTabPage4;
        private LabelControl labelControl1;
        private ComboBoxEdit _seasonToMonth1;
        private ComboBoxEdit _seasonFromMonth1;
        private Label labelSeasonFrom;
        private Label labelSeasonTo;
        private TextEdit _seasonName4;
        private ComboBoxEdit _seasonToMonth4;
        private ComboBoxEdit _seasonFromMonth4;
        private TextEdit _seasonName3;
        private ComboBoxEdit _seasonToMonth3;
        private ComboBoxEdit _seasonFromMonth3;
        private TextEdit _seasonName2;
        private ComboBoxEdit _seasonToMonth2;
        private ComboBoxEdit _seasonFromMonth2;
        private TextEdit _seasonName1;
        private CheckEdit _seasonActive4;
        private CheckEdit _seasonActive3;
        private CheckEdit _seasonActive2;
        private CheckEdit _seasonActive1;
        private LabelControl _seasonlabel1;
        private LabelControl _seasonlabel2;
        private LabelControl _seasonlabel3;
        private LabelControl _seasonlabel4;
        private ComboBoxEdit _straddleSeasonsAction;
        private Label labelDemandStraddleSeasons;
        private SimpleButton _resetToDefault;
        private XtraTabControl xtraTabControl5;
        private XtraTabPage xtraTabPage5;
        private PopupContainerControl popupDays;
        /// <summary>
        /// Shows DaysBundle, a grid of day numbers 1 to 31, set up in InitializeGridDaysControl.
        /// </summary>
        private GridControl gridDays;
        private GridView gridViewDays;
        /// <summary>
        /// The from-day editors are popup editors, while the matching to-day editors further down
        /// are plain text boxes.
        /// </summary>
        private PopupContainerEdit _seasonFromDay1;
        private PopupContainerEdit _seasonFromDay4;
        private PopupContainerEdit _seasonFromDay3;
        private PopupContainerEdit _seasonFromDay2;
        private TextEdit _seasonToDay4;
        private TextEdit _seasonToDay3;
        private TextEdit _seasonToDay2;
        private TextEdit _seasonToDay1;
        private CheckEdit _prorateMonthlyCharges;
        private TextEdit _periodDeviation;
        private SimpleButton _buttonCloneCharge;
        private DateEdit _escalationStart;
        private Panel panelEscalation;
        private LabelControl labelControl3;
        private Panel panelTax;
        private Panel panelProration;
        private XtraTabControl xtraTabControl2;
        private XtraTabPage xtraTabPage2;
        private LabelControl labelControl2;
        private LabelControl labelProration;
        private PopupMenu popupMenu1;
        private BarButtonItem _newConsumptionItem;
        private BarButtonItem newDemandItem;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem newPowerFactorItem;
        private BarButtonItem newMaxMinMonthlyItem;
        private Panel panelDemand;
        private Panel panelConsumption;
        private Panel panelMonthlyCharge;
        private LabelControl _consumptionUnit;
        private LabelControl _demandUnit;
        private Panel panelName;
        private Panel panelContainer;
        private Panel panelChecks;
        private CheckEdit _isEscalated;
        private PanelControl _panelEffectiveDates;
        #endregion
        #region Constructor Public Methods
        /// <summary>
        /// Order matters here. Controls must exist before the view model is created and bound. The
        /// AfterReadData handler is attached before any read, so every load ends in
        /// RefreshControls. SetControlUsability runs while no grid row is selected, so edit, delete
        /// and clone start disabled.
        /// </summary>
        public RateView()
        {
            EditorType = EditorNavigationState.Rate;
            InitializeComponent();
            ViewModel = new RateViewModel();
            ViewModel.AfterReadData += new EventHandler(AfterReadData);
            BindViewModel();
            SetControlUsability();

            InitializeGridDaysControl();

            Messages.Event.AppSettingsChanged.Register(this, new Action<AppSettingsChangedMessage>(AppSettingsChangedTask));
            // Applies the current settings immediately. The handler never reads its argument, so
            // passing null is harmless.
            AppSettingsChangedTask(null);

            // The level passed in is ignored. SetEditingEnabled re-reads
            // AuthContext.IsAdministrator instead.
            AuthContext.AccessLevelChanged += new Action<AccessLevel>(OnAccessLevelChanged);
        }
        private void OnAccessLevelChanged(AccessLevel level)
        {
            SetEditingEnabled();
        }
        void AppSettingsChangedTask(AppSettingsChangedMessage msg)
        {
            // Both dropdowns follow the same application setting. Only Application.Settings is
            // read, which is why this can run with a null message.
            _rateType.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
            _straddleSeasonsAction.Properties.AllowMouseWheel = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
        }
        private void InitializeGridDaysControl()
        {
            // DaysBundle has six rows: five full rows of six days, plus a last row holding only
            // 31.
            gridDays.DataSource = DaysBundle;
            gridDays_SetColumnsWidth();

            // Takes the skin's "Selection" colour so the focused day cell looks like a normal
            // selection in the current look and feel.
            Color _selectionColor = DevExpress.Skins.CommonSkins.GetSkin(gridDays.LookAndFeel)["Selection"].Color.BackColor;
            gridViewDays.Appearance.FocusedCell.BackColor = _selectionColor;
        }

        /// <summary>
        /// Call this only once. Binding the same control property twice makes WinForms throw.
        /// Two-argument Add calls use the default OnValidation mode, so they write back when the
        /// control validates. The calls given DataSourceUpdateMode.OnPropertyChanged push each edit
        /// to the view model at once.
        /// </summary>
        public void BindViewModel()
        {
            _utility.DataBindings.Add("Text", ViewModel, "UtilityName");
            _utilityProvider.DataBindings.Add("Text", ViewModel, "UtilityProviderName");

            _rateName.DataBindings.Add("EditValue", ViewModel, "RateName");
            _rateType.DataBindings.Add("SelectedIndex", ViewModel, "RateType");
            _isComparedToMin.DataBindings.Add("Checked", ViewModel, "IsComparedToMin");
            _isEscalated.DataBindings.Add("Checked", ViewModel, "IsEscalated");
            // A second binding on the same control, this time to Enabled, so the view model
            // decides whether escalation can be switched at all.
            _isEscalated.DataBindings.Add("Enabled", ViewModel, "IsEscalationEnabled");
            _isTaxed.DataBindings.Add("Checked", ViewModel, "IsTaxed");
            _effectiveFrom.DataBindings.Add("EditValue", ViewModel, "EffectiveFrom");
            _effectiveTo.DataBindings.Add("EditValue", ViewModel, "EffectiveTo");
            _panelEffectiveDates.DataBindings.Add("Enabled", ViewModel, "EffectiveDatesEnabled");

            _consumptionRate.DataBindings.Add("EditValue", ViewModel, "ConsumptionRate", false, DataSourceUpdateMode.OnPropertyChanged);
            _demandRate.DataBindings.Add("EditValue", ViewModel, "DemandRate", false, DataSourceUpdateMode.OnPropertyChanged);
            _monthlyCharge.DataBindings.Add("EditValue", ViewModel, "MonthlyCharge", false, DataSourceUpdateMode.OnPropertyChanged);
            _prorateMonthlyCharges.DataBindings.Add("Checked", ViewModel, "ProrateMonthlyCharge", false, DataSourceUpdateMode.OnPropertyChanged);
            _periodDeviation.DataBindings.Add("EditValue", ViewModel, "BillPeriodDeviation", false, DataSourceUpdateMode.OnPropertyChanged);
            _salesTax.DataBindings.Add("EditValue", ViewModel, "SalesTax", false, DataSourceUpdateMode.OnPropertyChanged);
            _annualEscalation.DataBindings.Add("EditValue", ViewModel, "Escalation", false, DataSourceUpdateMode.OnPropertyChanged);
            _escalationStart.DataBindings.Add("EditValue", ViewModel, "EscalationStart");

            _seasonActive1.DataBindings.Add("Checked", ViewModel, "Season1Active", false, DataSourceUpdateMode.OnPropertyChanged);
            _seasonActive2.DataBindings.Add("Checked", ViewModel, "Season2Active", false, DataSourceUpdateMode.OnPropertyChanged);
            _seasonActive3.DataBindings.Add("Checked", ViewModel, "Season3Active", false, DataSourceUpdateMode.OnPropertyChanged);
            _seasonActive4.DataBindings.Add("Checked", ViewModel, "Season4Active", false, DataSourceUpdateMode.OnPropertyChanged);

            _seasonName1.DataBindings.Add("Text", ViewModel, "Season1Name", false, DataSourceUpdateMode.OnPropertyChanged);
            _seasonName2.DataBindings.Add("Text", ViewModel, "Season2Name", false, DataSourceUpdateMode.OnPropertyChanged);
            _seasonName3.DataBindings.Add("Text", ViewModel, "Season3Name", false, DataSourceUpdateMode.OnPropertyChanged);
            _seasonName4.DataBindings.Add("Text", ViewModel, "Season4Name", false, DataSourceUpdateMode.OnPropertyChanged);

            _straddleSeasonsAction.DataBindings.Add("SelectedIndex", ViewModel, "StraddleSeasonsAction", false, DataSourceUpdateMode.OnPropertyChanged);

            // The charges grid shows the view model's RateItems collection directly, and
            // SetControlUsability indexes into that same collection.
            _rateItemsGrid.DataSource = ViewModel.RateItems;

            // Subscribed after all bindings exist, so change notifications are handled only once
            // the controls are wired.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            // Calls the checkbox handler by hand once, so whatever it derives from the initial
            // Checked state is applied without waiting for a user click.
            _prorateMonthlyCharges_CheckedChanged(_prorateMonthlyCharges, new EventArgs());
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("RateName"))
            {
                // The header label and the project tree node get the same "Rate: name" text.
                // ViewModel.Rate must already be loaded, because its Id identifies the tree node.
                _labelName.Text = Strings.Rate + ": " + ViewModel.RateName;
                Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeNameChangeMessage(ViewModel.Rate.Id, typeof(Data.Model.Rate), Strings.Rate + ": " + ViewModel.RateName, this));
            }
            
            else if (e.PropertyName.Equals("Season1From") && !_isUpdating) {
                // Each season From/To notification is routed to that season's month combo and day
                // editor, together with the season's Active flag. The return ends the handler.
                // While _isUpdating is true, none of these branches match, so nothing happens.
                SetSeasonControls(ViewModel.Season1Active, ViewModel.Season1From, _seasonFromMonth1, _seasonFromDay1);
                return;
            }
            else if (e.PropertyName.Equals("Season1To") && !_isUpdating) {
                SetSeasonControls(ViewModel.Season1Active, ViewModel.Season1To, _seasonToMonth1, _seasonToDay1);
                return;
            }

            else if ( e.PropertyName.Equals("Season2From") && !_isUpdating) {
                SetSeasonControls(ViewModel.Season2Active, ViewModel.Season2From, _seasonFromMonth2, _seasonFromDay2);
                return;
            }
            else if (e.PropertyName.Equals("Season2To") && !_isUpdating) {
                SetSeasonControls(ViewModel.Season2Active, ViewModel.Season2To, _seasonToMonth2, _seasonToDay2);
                return;
            }

            else if (e.PropertyName.Equals("Season3From") && !_isUpdating) {
                SetSeasonControls(ViewModel.Season3Active, ViewModel.Season3From, _seasonFromMonth3, _seasonFromDay3);
                return;
            }
            else if (e.PropertyName.Equals("Season3To") && !_isUpdating) {
                SetSeasonControls(ViewModel.Season3Active, ViewModel.Season3To, _seasonToMonth3, _seasonToDay3);
                return;
            }

            else if (e.PropertyName.Equals("Season4From") && !_isUpdating) {
                SetSeasonControls(ViewModel.Season4Active, ViewModel.Season4From, _seasonFromMonth4, _seasonFromDay4);
                return;
            }
            else if (e.PropertyName.Equals("Season4To") && !_isUpdating) {
                SetSeasonControls(ViewModel.Season4Active, ViewModel.Season4To, _seasonToMonth4, _seasonToDay4);
                return;
            }
            else if (e.PropertyName.Equals("IsEscalated")) {
                // Escalation start validation runs each time the escalation flag changes.
                ValidateEsaclationStartDate();
            }
        }

        #region Messages
        /// <summary>
        /// Called by the owner, separately from the constructor. Until it runs, RefreshRate
        /// messages do not reach this view.
        /// </summary>
        public void RegisterEditorChageTask()
        {
            Messages.Event.RefreshRate.Register(this, new Action<RateRefreshMessage>(RateRefreshTask));
        }
        /// <summary>
        /// Only messages for the Rate entity type are handled. Editing rights are applied first, so
        /// the controls are read-only or editable as appropriate before data arrives.
        /// </summary>
        public void EditorChangeTask(EditorChangeMessage msg)
        {
            if (msg.EntityType == typeof(Data.Model.Rate))
            {
                SetEditingEnabled();

                if (msg.IsCreateNew)
                {
                    // The tree is told about the new node and the refresh runs only when saving
                    // succeeded.
                    if (!ViewModel.CreateAndSaveNewRate(msg.ParentEntityId))
                        return;
                    // The refresh runs only after the new rate is saved, so ViewModel.Rate.Id is
                    // valid for the tree message that follows.
                    ViewModel.Refresh();

                    Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeCreateNodeMessage(ViewModel.Rate.Id, typeof(Data.Model.Rate), Strings.Rate + ": " + ViewModel.RateName, msg.ParentEntityId, msg.ParentEntityType, this));
                }
                else
                    ViewModel.ReadData(msg.EntityId, msg.ParentEntityId);

                // Runs for both the create branch and the read branch, then reports the load time
                // in the status bar using the rate's name and msg.ElapsedSeconds.
                RefreshControls();
                Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage { StatusText = string.Format(Shell.Properties.Resources.param0_param1_loaded_in_param2_seconds, Shell.Properties.Resources.StatusText_Measure, ViewModel.Rate.Name, msg.ElapsedSeconds) });
            }
        }
        public void SetEditingEnabled()
        {
            // Any user who is not an administrator gets a read-only form. The same flag disables
            // the charge and reset buttons below.
            var notEditable = AuthContext.IsAdministrator == false;

            _rateName.ReadOnly = notEditable;
            _rateType.ReadOnly = notEditable;
            _isComparedToMin.ReadOnly = notEditable;
            _isEscalated.ReadOnly = notEditable;
            _isTaxed.ReadOnly = notEditable;
            _effectiveFrom.ReadOnly = notEditable;
            _effectiveTo.ReadOnly = notEditable;
            _annualEscalation.ReadOnly = notEditable;
            _escalationStart.ReadOnly = notEditable;
            _salesTax.ReadOnly = notEditable;
            _consumptionRate.ReadOnly = notEditable;
            _demandRate.ReadOnly = notEditable;
            _monthlyCharge.ReadOnly = notEditable;
            _periodDeviation.ReadOnly = notEditable;
            _prorateMonthlyCharges.ReadOnly = notEditable;

            _seasonActive1.ReadOnly = notEditable;
            _seasonActive2.ReadOnly = notEditable;
            _seasonActive3.ReadOnly = notEditable;
            _seasonActive4.ReadOnly = notEditable;

            _seasonName1.ReadOnly = notEditable || !ViewModel.Season2Active;
            _seasonName2.ReadOnly = notEditable;
            _seasonName3.ReadOnly = notEditable;
            _seasonName4.ReadOnly = notEditable;

            _seasonFromMonth1.ReadOnly = notEditable || !ViewModel.Season2Active;
            _seasonFromMonth2.ReadOnly = notEditable;
            _seasonFromMonth3.ReadOnly = notEditable;
            _seasonFromMonth4.ReadOnly = notEditable;
            _seasonToMonth1.ReadOnly = notEditable;
            _seasonToMonth2.ReadOnly = notEditable;
            _seasonToMonth3.ReadOnly = notEditable;
            _seasonToMonth4.ReadOnly = notEditable;

            _seasonFromDay1.ReadOnly = notEditable || !ViewModel.Season2Active;
            _seasonFromDay2.ReadOnly = notEditable;
            _seasonFromDay3.ReadOnly = notEditable;
            _seasonFromDay4.ReadOnly = notEditable;
            _seasonToDay1.ReadOnly = notEditable;
            _seasonToDay2.ReadOnly = notEditable;
            _seasonToDay3.ReadOnly = notEditable;
            _seasonToDay4.ReadOnly = notEditable;

            _straddleSeasonsAction.ReadOnly = notEditable;

            // These buttons simply follow the access level. SetControlUsability applies the
            // selection rules on its own, so whichever of the two runs last decides the final
            // state.
            _buttonAddCharge.Enabled = !notEditable;
            _buttonEditCharge.Enabled = !notEditable;
            _buttonDeleteCharge.Enabled = !notEditable;
            _buttonCloneCharge.Enabled = !notEditable;
            _resetToDefault.Enabled = !notEditable;
        }
        private void RateRefreshTask(RateRefreshMessage msg)
        {
            // Ignores refresh messages while no rate is loaded. Otherwise it refreshes only when
            // the message names this view's rate.
            if (ViewModel.Rate == null) return;

            if (msg.RateId == ViewModel.Rate.Id)
                ViewModel.Refresh();
        }

        /// <summary>
        /// Raised by the view model after ReadData, so controls that are not bound are redrawn from
        /// the freshly loaded data.
        /// </summary>
        private void AfterReadData(object sender, EventArgs e)
        {
            RefreshControls();
        }
        #endregion

        #endregion
        #region Public Methods
        /// <summary>
        /// Without project settings the previous format strings stay in place. With settings, each
        /// "$" in the resource strings is replaced by the project symbol. For example, a symbol "£"
        /// turns every "$" in the six-decimal currency format into "£".
        /// </summary>
        void RefreshControls()
        {
            // set currency symbol in options here
            if (CacheManager.ProjectSettings != null)
            {
                var _currencySymbol = CacheManager.ProjectSettings.CurrencySymbol;

                _rateType.Properties.Items[0] = Strings.RateViewRateTypeItem0.Replace("$", _currencySymbol);
                _consumptionRate.Properties.DisplayFormat.FormatString = Strings.CurrencyFormatString6D.Replace("$", _currencySymbol);
                _demandRate.Properties.DisplayFormat.FormatString = Strings.CurrencyFormatString6D.Replace("$", _currencySymbol);
                _monthlyCharge.Properties.DisplayFormat.FormatString = Strings.CurrencyFormatString6D.Replace("$", _currencySymbol);
            }

            _utility.Text = ViewModel.UtilityName;
            _utilityProvider.Text = ViewModel.UtilityProviderName;

            // A missing unit gives an empty label. Otherwise the label is "/" plus the symbol. For
            // example, "kWh" becomes "/kWh", while "m3/h" contains a slash and becomes "/[ m3/h
            // ]".
            _consumptionUnit.Text = (ViewModel.ConsumptionUnit == null) ? string.Empty : "/" + unitSymbol(ViewModel.ConsumptionUnit.Symbol);
            _demandUnit.Text = (ViewModel.DemandUnit == null) ? string.Empty : "/" + unitSymbol(ViewModel.DemandUnit.Symbol);

            // show as simple  if not allow complicated - but do not 
            // change the utility variable if the user asked for complicated
            if (!ViewModel.Utility.AllowComplicated)
                ViewModel.RateType = 0;

            _rateType.Enabled = ViewModel.Utility.AllowComplicated;
            // ViewModel.Utility must be set by this point. Its flags enable the demand and
            // monthly-charge panels.
            panelDemand.Enabled = ViewModel.Utility.AllowDemand;
            panelMonthlyCharge.Enabled = ViewModel.Utility.AllowMaxMinMonthly;

            RefreshSeasonControls();
        }
        /// <summary>
        /// The symbol must be non-null, since Contains is called on it. Only symbols that contain a
        /// slash are wrapped in brackets, so the extra "/" prefix stays readable.
        /// </summary>
        private string unitSymbol(string unitSymbol)
        {
            if (unitSymbol.Contains("/"))
            {
                unitSymbol = "[ " + unitSymbol + " ]";
            }

            return unitSymbol;
        }

        /// <summary>
        /// Tells the designer that true is the default, so only false is serialized. The setter
        /// resizes the control after toggling visibility, because hiding the name panel changes the
        /// space the view needs.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        public bool LabelNameVisible
        {
            get
            {
                return panelName.Visible;
            }
            set
            {
                panelName.Visible = value;
                ResizeControl();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Looks only at the first selected row and uses its row handle as an index into
        /// ViewModel.RateItems. An Id above zero is required for edit, delete and clone. Clone also
        /// requires a Consumption or Demand item. Any exception while reading the selection
        /// disables all three buttons, the same as having no selection.
        /// </summary>
        private void SetControlUsability()
        {
            var hasAccess = AuthContext.IsAdministrator;
            try
            {
                if (_rateItemsGridView.SelectedRowsCount > 0)
                {
                    var selected = _rateItemsGridView.GetSelectedRows();
                    var gridItem = ViewModel.RateItems[selected[0]];
                    var id = gridItem.Id;
                    var itemType = gridItem.ItemType;

                    _buttonEditCharge.Enabled = hasAccess && id > 0;
                    _buttonDeleteCharge.Enabled = hasAccess && id > 0;
                    _buttonCloneCharge.Enabled = hasAccess && id > 0 && (itemType == RateItemType.Consumption || itemType == RateItemType.Demand);
                }
                else
                {
                    _buttonEditCharge.Enabled = false;
                    _buttonDeleteCharge.Enabled = false;
                    _buttonCloneCharge.Enabled = false;
                }
            }
            catch
            {
                _buttonEditCharge.Enabled = false;
                _buttonDeleteCharge.Enabled = false;
                _buttonCloneCharge.Enabled = false;
            }
        }

        private void _isTaxed_CheckedChanged(object sender, EventArgs e)
        {
            // Tax fields can be edited only while the rate is marked as taxed.
            panelTax.Enabled = _isTaxed.Checked;
        }
        private void _rateType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the simple rate type. Any other index shows the charges grid, the seasons
            // tab and the compared-to-minimum checkbox.
            bool showSimple = _rateType.SelectedIndex == 0;

            panelSimpleRates.Visible = showSimple;
            panelComplicatedRates.Visible = !showSimple;

            _isComparedToMin.Visible = !showSimple;
            // In the simple layout, the remaining checkboxes move up into the hidden checkbox's
            // place. In the complicated layout they sit below it, with a 4-pixel gap.
            panelChecks.Top = showSimple ? _isComparedToMin.Top : _isComparedToMin.Top + _isComparedToMin.Height + 4;
            _rateSeasons.PageVisible = !showSimple;

            int panelHeight = 0;

            if (showSimple)
            {
                // The height is the screen distance from the top of panelMain to the selected tab
                // page, plus panel2, plus whichever rate panel is visible. For example, an offset
                // of 120, panel2 at 80 and the simple panel at 60 give 260. With padding of 5 and
                // 5 and the extra 2, that makes 272.
                panelHeight = _ratetabs.SelectedTabPage.PointToScreen(Point.Empty).Y - panelMain.PointToScreen(Point.Empty).Y + panel2.Height + panelSimpleRates.Height;
            }
            else
            {
                panelHeight = _ratetabs.SelectedTabPage.PointToScreen(Point.Empty).Y - panelMain.PointToScreen(Point.Empty).Y + panel2.Height + panelComplicatedRates.Height;
            }
            panelHeight += panelMain.Padding.Top + panelMain.Padding.Bottom + 2;
            panelMain.Height = panelHeight;
            ResizeControl();
        }
        private void _buttonAddCharge_Click(object sender, EventArgs e)
        {
            // Saves first so the rate's current item collections are up to date before the menu's
            // items are enabled or disabled.
            ViewModel.Save();
            newDemandItem.Enabled = ViewModel.Utility.AllowDemand;
            // Power-factor and max/min-monthly charges may exist only once per rate. Their menu
            // items are enabled only when the utility allows them and none is present yet.
            newPowerFactorItem.Enabled = ViewModel.Utility.AllowPowerFactor && ViewModel.Rate.RatePowerFactorItem == null;
            newMaxMinMonthlyItem.Enabled = ViewModel.Utility.AllowMaxMinMonthly && ViewModel.Rate.RateMaxMinMonthlyItems.Count == 0;

            // The popup opens just below the button's bottom-left corner: 1 pixel left of its edge
            // and 1 pixel below its bottom.
            var pt = _buttonAddCharge.PointToScreen(new Point(-1, _buttonAddCharge.Height + 1));
            popupMenu1.ShowPopup(pt, _buttonAddCharge);
        }
        #endregion
        #region Components
        /// <summary>
        /// The data for the day-picker grid: six columns, with days 1 to 30 across five rows and 31
        /// alone in the sixth row. The unset columns of that last row keep their default values.
        /// </summary>
        List<DaysRow> DaysBundle = new List<DaysRow>()
	    {
            new DaysRow() { col1=1,  col2=2,  col3=3,  col4=4,  col5=5,  col6=6},
            new DaysRow() { col1=7,  col2=8,  col3=9,  col4=10, col5=11, col6=12},
            new DaysRow() { col1=13, col2=14, col3=15, col4=16, col5=17, col6=18},
            new DaysRow() { col1=19, col2=20, col3=21, col4=22, col5=23, col6=24},
            new DaysRow() { col1=25, col2=26, col3=27, col4=28, col5=29, col6=30},
            new DaysRow() { col1=31}
	    };
        #endregion
    }
}
