/*
 * Edits one demand-charge rate item in a WinForms form made of DevExpress controls, bound two-way
 * to a RateDemandItemViewModel. An editor-change message drives loading: EditorChangeTask creates
 * or reads the item, BindViewModel rebinds every editor, and RefreshControls applies the currency
 * format, unit symbols and the utility's billed-demand and ratchet permissions. View-model
 * property changes come back through Record_PropertyChanged, which saves name edits, enables the
 * seasonal fields and shows or hides the per-period tabs. EditorChangeTask and BindViewModel share
 * suspendCount to nest layout suspension, so layout resumes only when the outermost caller
 * finishes. Editors are read-only unless the user is an administrator, and this is re-applied
 * whenever the access level changes.
 */
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel;
using Sytebex.Data.Infrastructure;
using Sytebex.Data.Model;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel.Rates;
using Char = System.Char;
using String = System.String;

namespace Sytebex.Shell.View
{
    public partial class RateDemandItemView : BaseView
    {
        /// <summary>
        /// Created once in the constructor, and Record_PropertyChanged is subscribed to that
        /// instance, so assigning a different view model would leave the handler listening to the
        /// old one.
        /// </summary>
        public RateDemandItemViewModel ViewModel;
        /// <summary>
        /// True while BindViewModel runs; Record_PropertyChanged then ignores ItemName and
        /// IsSeasonal changes, so rebinding neither saves the item nor toggles the seasonal
        /// editors.
        /// </summary>
        private bool _isUpdating;
        /// <summary>
        /// Nesting depth of layout suspension shared by EditorChangeTask and BindViewModel: only
        /// the step from 0 to 1 suspends layout and only the step from 1 back to 0 resumes it.
        /// </summary>
        private int suspendCount;
        /// <summary>
        /// Re-entrancy guard for RefreshControls, which can itself change HasRatchets and so raise
        /// further property changes.
        /// </summary>
        private bool controlsUpdating;
        bool chargeBindingInProcess;
        Control FocusedControl;

        private System.ComponentModel.IContainer components;
        private GroupControl panelMain;
        private System.Windows.Forms.Panel panel1;
        private XtraTabControl tabsTOU;
        private XtraTabPage _tabDemandOnPeak;
        private System.Windows.Forms.Panel panelDemandDetails;
        private XtraTabControl xtraTabControl2;
        private XtraTabPage tabGeneralProvisions;
        private System.Windows.Forms.Panel panel4;
        private LabelControl labelDemandSize2;
        private LabelControl labelDemandSize3;
        private LabelControl labelDemandSize4;
        private LabelControl labelDemandSize5;
        private LabelControl labelDemandSize1;
        private LabelControl labelDemandCharge5;
        private TextEdit demandSize5;
        private TextEdit demandCharge5;
        private LabelControl labelDemandCharge4;
        private TextEdit demandSize4;
        private TextEdit demandCharge4;
        private LabelControl labelDemandCharge3;
        private TextEdit demandSize3;
        private TextEdit demandCharge3;
        private LabelControl labelDemandCharge2;
        private LabelControl labelDemandCharge1;
        private LabelControl labelControl47;
        private LabelControl labelControl48;
        private TextEdit demandSize2;
        private TextEdit demandCharge2;
        private TextEdit demandSize1;
        private TextEdit demandCharge1;
        private XtraTabPage tabBilledDemand;
        private System.Windows.Forms.Panel panel9;
        private CheckEdit billedDemandIsCalculated;
        private CheckEdit checkIfDemandIsBilled;
        private LabelControl labelDemandCond4;
        private LabelControl labelDemandCond3;
        private LabelControl labelDemandCond2;
        private LabelControl labelDemandIsBilled;
        private TextEdit billedIfGreaterThen;
        private XtraTabPage _tabDemandMax;
        private XtraTabPage _tabDemandOffPeak;
        private XtraTabPage _tabDemandPartPeak;
        private XtraTabPage _tabDemandSuperOffPeak;
        private System.Windows.Forms.Panel panelDemandOptions;
        private XtraTabControl xtraTabControlDemandOptions;
        private XtraTabPage xtraTabPage5;
        private CheckEdit _demandHasTOUandMax;
        private CheckEdit _demandHasRatchets;
        private CheckEdit _demandHasCredit;
        private CheckEdit _demandContractUsed;
        private LabelControl labelControl7;
        private TextEdit _demandItemName;
        private System.Windows.Forms.Label labelDemandStraddleSeasons;
        private System.Windows.Forms.Panel panelBilledDemand;
        private CheckEdit _demandIsProrated;
        private ComboBoxEdit _demandProratedByDays;
        private LabelControl labelDemandProratedDays;
        private LabelControl labelControl9;
        private LabelControl _labelName;
        private System.Windows.Forms.Panel panelCharges;
        private XtraTabPage _tabDemandSuperOnPeak;
        private System.Windows.Forms.Panel panelDemandConditions;
        private System.Windows.Forms.Panel panelRatches;
        private CheckEdit ratchet2Active;
        private CheckEdit ratchet1Active;
        private System.Windows.Forms.Panel panelDemandRatchet2;
        private LabelControl labelControl2;
        private DateEdit ratchet2To;
        private DateEdit ratchet2From;
        private LabelControl labelRatchet2to;
        private LabelControl labelRatchet2Months;
        private TextEdit ratchet2NumOfMonths;
        private LabelControl labelRatched2Amount;
        private TextEdit ratchet2Amount;
        private RadioGroup ratchet2PeriodType;
        private System.Windows.Forms.Panel panelDemandRatchet1;
        private LabelControl labelControl1;
        private DateEdit ratchet1To;
        private DateEdit ratchet1From;
        private LabelControl labelRatchet1to;
        private LabelControl labelRatchet1Months;
        private TextEdit ratchet1NumOfMonths;
        private LabelControl labelRatched1Amount;
        private TextEdit ratchet1Amount;
        private RadioGroup ratchet1PeriodType;
        private System.Windows.Forms.Panel panelCuurentMonthMeterd;
        private CheckEdit considerCurrMonthRatchet;
        private TextEdit currMonthRatchetAmount;
        private System.Windows.Forms.Panel panelMinimumAsContract;
        private CheckEdit considerMinOfContract;
        private TextEdit minOfContractAmount;
        private System.Windows.Forms.Panel panelMinimumDemand;
        private TextEdit minDemandAmount;
        private CheckEdit considerMinDemand;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label labelSeasonFrom;
        private System.Windows.Forms.Label labelSeasonTo;
        private DateEdit _effectiveTo;
        private DateEdit _effectiveFrom;
        private LookUpEdit _season;
        private ComboBoxEdit _demandStraddleSeasons;
        private CheckEdit applyDemandCredit;
        private System.Windows.Forms.Panel panelApplyDemandCredit;
        private CheckEdit _SuperOnPeakActive;
        private CheckEdit _SuperOffPeakActive;
        private CheckEdit _PartPeakActive;
        private CheckEdit _OffPeakActive;
        private CheckEdit _OnPeakActive;
        private LabelControl labelControl3;
        private PanelControl touPeriodsPanel;
        private TextEdit touPeriodsBorder;
        private GroupControl panelCover;
        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.Panel panelName;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// The attribute only tells the designer that true is the default for serialization; the
        /// actual value is read from and written to panelName.Visible.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(bool), "true")]
        public bool LabelNameVisible
        {
            get { return panelName.Visible; }
            set
            {
                panelName.Visible = value;
                // Re-runs the form sizing so the layout accounts for the name panel being shown or
                // hidden.
                ResizeForm();
            }
        }

        public RateDemandItemView()
        {
            // The editor type is set before the designer code runs, and the view model is created
            // afterwards; no control is bound to it until BindViewModel is called.
            EditorType = EditorNavigationState.RateDemandItem;
            InitializeComponent();
            ViewModel = new RateDemandItemViewModel();
            ViewModel.PropertyChanged += Record_PropertyChanged;
            AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }

        private void OnAccessLevelChanged(AccessLevel level)
        {
            // A change of access level can grant or revoke administrator rights, so the read-only
            // state of all editors is recomputed.
            SetEditingEnabled();
        }

        void Record_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Name edits are saved immediately, but only while the name header is visible and no
            // rebinding is running; with LabelNameVisible false, this handler neither saves nor
            // relabels the item.
            if (e.PropertyName.Equals("ItemName") && LabelNameVisible && !this._isUpdating)
            {
                this._labelName.Text = "Demand Charge Item: " + ViewModel.ItemName;
                ViewModel.Save(false);
            }
            else if (e.PropertyName.Equals("IsSeasonal") && !this._isUpdating)
            {
                // The seasonal date range and straddle-seasons editors are usable only when the
                // item is seasonal.
                this.labelSeasonFrom.Enabled = this.ViewModel.IsSeasonal;
                this._effectiveFrom.Enabled = this.ViewModel.IsSeasonal;
                this.labelSeasonTo.Enabled = this.ViewModel.IsSeasonal;
                this._effectiveTo.Enabled = this.ViewModel.IsSeasonal;

                this.labelDemandStraddleSeasons.Enabled = this.ViewModel.IsSeasonal;
                this._demandStraddleSeasons.Enabled = this.ViewModel.IsSeasonal;
            }
            else if (e.PropertyName.Equals("OnPeakActive"))
            {
                _tabDemandOnPeak.PageVisible = this.ViewModel.OnPeakActive;
            }
            else if (e.PropertyName.Equals("OffPeakActive"))
            {
                _tabDemandOffPeak.PageVisible = this.ViewModel.OffPeakActive;
            }
            else if (e.PropertyName.Equals("PartPeakActive"))
            {
                _tabDemandPartPeak.PageVisible = this.ViewModel.PartPeakActive;
            }
            else if (e.PropertyName.Equals("SuperOffPeakActive"))
            {
                _tabDemandSuperOffPeak.PageVisible = this.ViewModel.SuperOffPeakActive;
            }
            else if (e.PropertyName.Equals("SuperOnPeakActive"))
            {
                _tabDemandSuperOnPeak.PageVisible = this.ViewModel.SuperOnPeakActive;
            }
            else if (e.PropertyName.Equals("HasTOUandMaxDemand"))
            {
                // BindViewModel forces this flag false when fewer than two TOU periods are active,
                // which hides the maximum-demand tab.
                this._tabDemandMax.PageVisible = this.ViewModel.HasTOUandMaxDemand;
            }
        }

        public void RegisterEditorChageTask()
        {
        }

        public void EditorChangeTask(EditorChangeMessage msg)
        {
            // Messages for other entity types are ignored. The cover panel hides the form while
            // data loads and rebinding runs, and the finally block hides it again.
            if (msg.EntityType == typeof(RateDemandItem))
            {   
                SetEditingEnabled();
                this.panelCover.Visible = true;
                this.panelCover.BringToFront();

                // Suspension is counted so that the nested BindViewModel call does not resume
                // layout early.
                if (suspendCount == 0)
                {
                    this.SuspendLayout();
                    this.panelMain.SuspendLayout();
                }
                suspendCount++;
                try
                {
                    if (msg.IsCreateNew)
                    {
                        // The new item is saved before the tree message is sent, because the tree
                        // node is keyed on RateDemandItem.Id. Refresh and the message run only
                        // when the create succeeded.
                        if (!ViewModel.CreateAndSaveNewRateItem(msg.ParentEntityId))
                            return;
                        // Refresh runs before the tree message reads RateDemandItem.Id and
                        // ItemName.
                        ViewModel.Refresh();
                        // The node text is the display name of RateItemType.Demand, then ": ",
                        // then the item name; for an item named "Peak" it reads "<display name>:
                        // Peak".
                        Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeCreateNodeMessage(ViewModel.RateDemandItem.Id, typeof(RateDemandItem), $"{SmallUtils.GetDisplayAttribute<RateItemType>(RateItemType.Demand)}: {ViewModel.ItemName}",
                            msg.ParentEntityId, msg.ParentEntityType, this));
                    }
                    else ViewModel.ReadData(msg.EntityId, msg.ParentEntityId);

                    // Here suspendCount goes from 1 to 2 and back to 1, so BindViewModel leaves
                    // the layout suspended for this method to resume.
                    BindViewModel();

                    RefreshControls();
                    // The status text is built from a resource format string, the
                    // StatusText_Measure label, the item name and the elapsed seconds carried by
                    // the message.
                    Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage { StatusText = string.Format(Properties.Resources.param0_param1_loaded_in_param2_seconds, Properties.Resources.StatusText_Measure, ViewModel.RateDemandItem.Name, msg.ElapsedSeconds) });
                }
                finally
                {
                    // Because this runs in finally, a failed create that returns early still hides
                    // the cover and resumes layout. Resizing happens before the cover is removed
                    // so the user does not see the intermediate layout.
                    suspendCount--;
                    if (suspendCount == 0)
                    {
                        this.ResizeForm();
                        panelCover.SendToBack();
                        panelCover.Visible = false;
                        panelMain.ResumeLayout(true);
                        this.ResumeLayout(true);
                    }
                }
            }
        }

        /// <summary>
        /// Every editor is read-only unless AuthContext reports an administrator. Named editors are
        /// set directly, and everything inside the TOU periods panel, the charges panel and the
        /// billed-demand tab is set recursively.
        /// </summary>
        public void SetEditingEnabled()
        {
            bool isReadOnly = !AuthContext.IsAdministrator;

            _demandItemName.ReadOnly = isReadOnly;
            _season.ReadOnly = isReadOnly;
            _demandContractUsed.ReadOnly = isReadOnly;
            _demandHasCredit.ReadOnly = isReadOnly;
            _demandHasRatchets.ReadOnly = isReadOnly;
            _demandIsProrated.ReadOnly = isReadOnly;
            _demandProratedByDays.ReadOnly = isReadOnly;

            // ControlCollection enumerates as object, hence the cast to Control.
            foreach (var ctrl in touPeriodsPanel.Controls)
                SmallUtils.ApplyReadOnlyRecursive((Control)ctrl, isReadOnly);

            foreach (var ctrl in panelCharges.Controls)
                SmallUtils.ApplyReadOnlyRecursive((Control)ctrl, isReadOnly);

            foreach (var ctrl in tabBilledDemand.Controls)
                SmallUtils.ApplyReadOnlyRecursive((Control)ctrl, isReadOnly);
        }

        /// <summary>
        /// Symbols containing a slash are wrapped in brackets so they read as one unit inside a
        /// label, e.g. "kWh/d" becomes "[kWh/d]", while "kWh" is returned unchanged.
        /// </summary>
        private string ConsumptionUnitSymbol()
        {
            string symbol = ViewModel.ConsumptionUnit.Symbol;
            if (symbol.Contains(@"/")) symbol = "[" + symbol + "]";
            return symbol;
        }
        /// <summary>
        /// Same bracketing rule as ConsumptionUnitSymbol, applied to the demand unit.
        /// </summary>
        private string DemandUnitSymbol()
        {
            string symbol = ViewModel.DemandUnit.Symbol;
            if (symbol.Contains(@"/")) symbol = "[" + symbol + "]";
            return symbol;
        }

        /// <summary>
        /// Does nothing while no TOU tab is selected (index -1) or while a previous call is still
        /// running.
        /// </summary>
        private void RefreshControls()
        {
            if (tabsTOU.SelectedTabPageIndex == -1) return;

            if (controlsUpdating) return;
            controlsUpdating = true;

            try
            {
                if (CacheManager.ProjectSettings != null)
                {
                    var currSymbol = CacheManager.ProjectSettings.CurrencySymbol;
                    // Each "$" in the six-decimal currency format is replaced by the project's
                    // currency symbol; if ProjectSettings is null, the charge editors keep
                    // whatever format they already had.
                    var currencyFormat = Resources.Strings.CurrencyFormatString6D.Replace("$", currSymbol);
                    demandCharge1.Properties.DisplayFormat.FormatString = currencyFormat;
                    demandCharge2.Properties.DisplayFormat.FormatString = currencyFormat;
                    demandCharge3.Properties.DisplayFormat.FormatString = currencyFormat;
                    demandCharge4.Properties.DisplayFormat.FormatString = currencyFormat;
                    demandCharge5.Properties.DisplayFormat.FormatString = currencyFormat;
                }

                // These labels show the raw unit symbol, without the bracketing done by
                // DemandUnitSymbol.
                labelDemandIsBilled.Text = ViewModel.DemandUnit.Symbol;
                labelDemandCond2.Text = ViewModel.DemandUnit.Symbol;

                // The billed-demand tab and panel are shown only when the utility allows billed
                // demand.
                tabBilledDemand.PageVisible = ViewModel.Utility.AllowBilledDemand;
                panelBilledDemand.Visible = ViewModel.Utility.AllowBilledDemand;

                // Ratchets need both permissions. If either is missing and the box is checked,
                // HasRatchets is cleared so that a hidden check box cannot leave ratchets switched
                // on. The test reads the control's Checked state, not the view model.
                if (!ViewModel.Utility.AllowBilledDemand || !ViewModel.Utility.AllowRatchets)
                {
                    if (_demandHasRatchets.Checked)
                    {
                        ViewModel.HasRatchets = false;
                    }
                }
                _demandHasRatchets.Visible = ViewModel.Utility.AllowBilledDemand && ViewModel.Utility.AllowRatchets;
            }
            finally 
            {
                controlsUpdating = false;
            }
        }

        /// <summary>
        /// Rebinds every editor to the current ViewModel. It sets _isUpdating for the whole run and
        /// shares the layout-suspension counter with EditorChangeTask.
        /// </summary>
        public void BindViewModel()
        {
            if (suspendCount == 0)
            {
                this.SuspendLayout();
                this.panelMain.SuspendLayout();
            }
            suspendCount++;
            _isUpdating = true;
            try
            {
                // Each binding is cleared before it is added, because WinForms throws if two
                // bindings target the same control property.
                _demandItemName.DataBindings.Clear();
                // OnPropertyChanged pushes each edit to the view model at once, which, through
                // Record_PropertyChanged, also saves the name on every change.
                _demandItemName.DataBindings.Add("EditValue", ViewModel, "ItemName", false, DataSourceUpdateMode.OnPropertyChanged);

                _effectiveFrom.DataBindings.Clear();
                // These date bindings use the default update mode, so the view model receives the
                // value when the editor validates, typically on leaving it.
                _effectiveFrom.DataBindings.Add("EditValue", ViewModel, "EffectiveFrom");
                _effectiveTo.DataBindings.Clear();
                _effectiveTo.DataBindings.Add("EditValue", ViewModel, "EffectiveTo");

                _season.DataBindings.Clear();
                // The season list is refreshed and bound as the lookup's data source before
                // EditValue is bound, so the bound Season_Id can be shown as a season name.
                _season.Properties.Columns.Clear();
                ViewModel.RefreshSeasonList();
                ViewUtils.BindComboBox(_season, ViewModel.SeasonList, "Name", "Season_Id");
                _season.DataBindings.Add("EditValue", ViewModel, "Season_Id", false, DataSourceUpdateMode.OnPropertyChanged);
                // The drop-down is as tall as the list, so every season is visible without
                // scrolling.
                _season.Properties.DropDownRows = ViewModel.SeasonList.Count;

                _demandStraddleSeasons.DataBindings.Clear();
                // The straddle action is bound to the combo's SelectedIndex, so the value stored
                // in the view model is the item's position; reordering the combo items changes
                // what a stored value means.
                _demandStraddleSeasons.DataBindings.Add("SelectedIndex", ViewModel, "StraddleSeasonsAction", false, DataSourceUpdateMode.OnPropertyChanged);

                _demandContractUsed.DataBindings.Clear();
                _demandContractUsed.DataBindings.Add("Checked", ViewModel, "ContractUsed", false, DataSourceUpdateMode.OnPropertyChanged);
                _demandHasCredit.DataBindings.Clear();
                _demandHasCredit.DataBindings.Add("Checked", ViewModel, "HasCredit", false, DataSourceUpdateMode.OnPropertyChanged);
                _demandHasRatchets.DataBindings.Clear();
                _demandHasRatchets.DataBindings.Add("Checked", ViewModel, "HasRatchets", false, DataSourceUpdateMode.OnPropertyChanged);
                _demandIsProrated.DataBindings.Clear();
                _demandIsProrated.DataBindings.Add("Checked", ViewModel, "IsProratedByDays", false, DataSourceUpdateMode.OnPropertyChanged);
                _demandProratedByDays.DataBindings.Clear();
                _demandProratedByDays.DataBindings.Add("EditValue", ViewModel, "ProratedByDays", false, DataSourceUpdateMode.OnPropertyChanged);

                _OnPeakActive.DataBindings.Clear();
                _OnPeakActive.DataBindings.Add("Checked", ViewModel, "OnPeakActive", false, DataSourceUpdateMode.OnPropertyChanged);
                _OffPeakActive.DataBindings.Clear();
                _OffPeakActive.DataBindings.Add("Checked", ViewModel, "OffPeakActive", false, DataSourceUpdateMode.OnPropertyChanged);
                _PartPeakActive.DataBindings.Clear();
                _PartPeakActive.DataBindings.Add("Checked", ViewModel, "PartPeakActive", false, DataSourceUpdateMode.OnPropertyChanged);
                _SuperOffPeakActive.DataBindings.Clear();
                _SuperOffPeakActive.DataBindings.Add("Checked", ViewModel, "SuperOffPeakActive", false, DataSourceUpdateMode.OnPropertyChanged);
                _SuperOnPeakActive.DataBindings.Clear();
                _SuperOnPeakActive.DataBindings.Add("Checked", ViewModel, "SuperOnPeakActive", false, DataSourceUpdateMode.OnPropertyChanged);
                _demandHasTOUandMax.DataBindings.Clear();
                _demandHasTOUandMax.DataBindings.Add("Checked", ViewModel, "HasTOUandMaxDemand", false, DataSourceUpdateMode.OnPropertyChanged);
   
                // The per-period charges are bound only when a TOU tab is selected.
                if (tabsTOU.SelectedTabPageIndex >= 0)
                    BindDemandTOUViewModel(tabsTOU.SelectedTabPageIndex);

                // Combined TOU-and-max demand needs at least two active periods. For example, with
                // only on-peak active the count is 1, so the flag is cleared and its check box is
                // disabled.
                var activeTou = ActiveTouPeriodsCount();
                if (activeTou.Count < 2) ViewModel.HasTOUandMaxDemand = false;
                _demandHasTOUandMax.Enabled = activeTou.Count >= 2;

            }

            finally
            {
                // This runs in finally, so _isUpdating is reset and layout is resumed even if a
                // binding throws; layout resumes only when no outer caller still holds the
                // suspension.
                _isUpdating = false;
                suspendCount--;
                if (suspendCount == 0)
                {
                    panelMain.ResumeLayout(true);
                    this.ResumeLayout(true);
                }
            }
        }
    }
}
