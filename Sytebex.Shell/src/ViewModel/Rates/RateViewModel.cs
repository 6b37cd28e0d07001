/*
 * Backs the rate editor. ReadData loads a stored rate, or builds a new one for a rate group,
 * copies its fields into bindable properties and builds one grid row per rate item; Save copies
 * the properties back into the Rate and sends it as a SaveUpdateJob. A PropertyChanged handler
 * marks the record and the project dirty and notes season edits, and Save does nothing while the
 * record is clean. Season names and dates left unset are shown with defaults that depend on how
 * many seasons in a row are active, and after a saved season edit the season dates are pushed to
 * the rate's seasonal child items. Cloning and removing rate items send their own jobs and project
 * tree messages, then reload through Refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using GalaSoft.MvvmLight.Command;

using Sytebex.Data;
using Sytebex.Data.Extensions;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Globals;
using Sytebex.UI.Infrastructure.Binding;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;

namespace Sytebex.Shell.ViewModel.Rates
{
    /// <summary>
    /// Editor state for one Rate. The fields keep the loaded domain objects next to editable copies
    /// of their values, so edits stay here until CollectRateValues writes them into _rate during
    /// Save.
    /// </summary>
    public class RateViewModel : EditorBase.BaseViewModel
    {
        //
        // Domain objects
        private long _rateGroupId;
        private RateGroup _rateGroup;
        /// <summary>
        /// A _rateId of 0 means no stored rate. GetRate then builds a new one, ReadData leaves it
        /// dirty so the first Save stores it, and Refresh does nothing.
        /// </summary>
        private long _rateId;
        private Rate _rate;
        private Utility _utility;

        /// <summary>
        /// Holds the grid rows that ReadData rebuilds with Reset. RemoveRateItem reads them by
        /// position, so a row index must match this list as last loaded.
        /// </summary>
        private ExtendedBindingList<RateItemsGridItem> _rateItems = new ExtendedBindingList<RateItemsGridItem>();

        private string _utilityName;
        private string _utilityProviderName;
        private string _rateName;
        /// <summary>
        /// 1 when the rate IsComplicated and 0 otherwise. CollectRateValues maps back with RateType
        /// == 1, so any other value is saved as not complicated.
        /// </summary>
        private int _rateType;
        private bool _isComparedToMin;
        private double _consumptionRate;
        private double _demandRate;
        private double _monthlyCharge;
        private bool _prorateMonthlyCharge;
        /// <summary>
        /// A new rate starts with 10 here (see CreateNewRate).
        /// </summary>
        private int _billPeriodDeviation;
        private bool _isTaxed;
        private double _salesTax;

        // Effective
        private DateTime _effectiveFrom;
        /// <summary>
        /// Effective dates are only live when the project baseline method is PreRetrofit. Otherwise
        /// ReadData loads DateTime tick 0 and CollectRateValues stores DateTime.MinValue and
        /// MaxValue.
        /// </summary>
        private DateTime _effectiveTo;
        private bool _effectiveDatesEnabled;

        // Escalation
        private bool _isEscalated;
        /// <summary>
        /// Follows the same PreRetrofit rule as the effective dates; when it is false, IsEscalated
        /// and Escalation are loaded as false and 0.
        /// </summary>
        private bool _isEscalationEnabled;
        private double _escalation;
        private DateTime _escalationStart;

        // Seasons
        private bool _season1Active;
        private bool _season2Active;
        private bool _season3Active;
        private bool _season4Active;
        /// <summary>
        /// A null or empty name means "not set": the SeasonNName getters then return a default from
        /// GetSeasonDefaultName, while the field and the saved rate stay empty.
        /// </summary>
        private string _season1Name;
        private string _season2Name;
        private string _season3Name;
        private string _season4Name;
        /// <summary>
        /// A date equal to DateTime tick 0 means "not set"; the getters substitute a default from
        /// GetSeasonDefaultFrom or GetSeasonDefaultTo.
        /// </summary>
        private DateTime _season1From;
        private DateTime _season1To;
        private DateTime _season2From;
        private DateTime _season2To;
        private DateTime _season3From;
        private DateTime _season3To;
        private DateTime _season4From;
        private DateTime _season4To;

        /// <summary>
        /// Copied onto every seasonal consumption and demand item by ApplySeasonChangesToChildren.
        /// </summary>
        private int _straddleSeasonsAction;

        // Special handling
        private bool _seasonsChanged;


        /// <summary>
        /// Set by SetDataDirty and cleared by ReadData, Save and CancelChanges; Save returns at
        /// once while it is false. _seasonsChanged is set by any change to a property whose name
        /// contains "Season" and makes Save push season dates to child items.
        /// </summary>
        private bool _isDirty = false;

        /// <summary>
        /// Every property change after construction goes through Record_PropertyChanged and marks
        /// the record dirty; ReadData detaches this handler while it loads.
        /// </summary>
        public RateViewModel()
        {
            PropertyChanged += Record_PropertyChanged;
        }

        //
        // Domain object (expose limited properties)
        public Rate Rate { get { return _rate; } }
        /// <summary>
        /// The same list instance for the life of the view model; ReadData replaces its contents
        /// with Reset instead of swapping the list.
        /// </summary>
        public ExtendedBindingList<RateItemsGridItem> RateItems { get { return _rateItems; } }
        public Utility Utility { get { return _utility; } }

        //
        // PROPERTIES
        public string UtilityName { get { return _utilityName; } }
        /// <summary>
        /// UtilityName has no setter and is filled through its field in ReadData. The setters here
        /// pass their own property name to Set, and Record_PropertyChanged checks that name for
        /// "Season".
        /// </summary>
        public string UtilityProviderName { get { return _utilityProviderName; } set { Set("UtilityProviderName", ref _utilityProviderName, value); } }
        public string RateName { get { return _rateName; } set { Set("RateName", ref _rateName, value); } }
        public int RateType { get { return _rateType; } set { Set("RateType", ref _rateType, value); } }
        public bool IsComparedToMin { get { return _isComparedToMin; } set { Set("IsComparedToMin", ref _isComparedToMin, value); } }

        /// <summary>
        /// Held in ConsumptionUnit and DemandUnit: ReadData converts the stored rates with
        /// ConvertFrom and CollectRateValues converts back with ConvertTo on the same unit.
        /// </summary>
        public double ConsumptionRate { get { return _consumptionRate; } set { Set("ConsumptionRate", ref _consumptionRate, value); } }
        public double DemandRate { get { return _demandRate; } set { Set("DemandRate", ref _demandRate, value); } }
        /// <summary>
        /// Set in ReadData and CreateNewRate from the utility's default unit for the project's unit
        /// system, one lookup for the Consumption TOU type and one for Demand.
        /// </summary>
        public Unit ConsumptionUnit {get; private set; }
        public Unit DemandUnit { get; private set; }

        public double MonthlyCharge { get { return _monthlyCharge; } set { Set("MonthlyCharge", ref _monthlyCharge, value); } }
        public bool ProrateMonthlyCharge { get { return _prorateMonthlyCharge; } set { Set("ProrateMonthlyCharge", ref _prorateMonthlyCharge, value); } }
        public int BillPeriodDeviation { get {return _billPeriodDeviation; } set { Set("BillPeriodDeviation", ref _billPeriodDeviation, value); } }
        public bool IsTaxed { get { return _isTaxed; } set { Set("IsTaxed", ref _isTaxed, value); } }
        public double SalesTax { get { return _salesTax; } set { Set("SalesTax", ref _salesTax, value); } }

        // Effective
        public DateTime EffectiveFrom { get { return _effectiveFrom; } set { Set("EffectiveFrom", ref _effectiveFrom, value); } }
        public DateTime EffectiveTo { get { return _effectiveTo; } set { Set("EffectiveTo", ref _effectiveTo, value); } }
        public bool EffectiveDatesEnabled { get { return _effectiveDatesEnabled; } set { Set("EffectiveDatesEnabled", ref _effectiveDatesEnabled, value); } }

        // Escalation
        public bool IsEscalated { get { return _isEscalated; } set { Set("IsEscalated", ref _isEscalated, value); } }
        public bool IsEscalationEnabled { get { return _isEscalationEnabled; } set { Set("IsEscalationEnabled", ref _isEscalationEnabled, value); } }
        public double Escalation { get { return _escalation; } set { Set("Escalation", ref _escalation, value); } }
        public DateTime EscalationStart { get { return _escalationStart; } set { Set("EscalationStart", ref _escalationStart, value); } }

        // Seasons
        public bool Season1Active { get { return _season1Active; } set { Set("Season1Active", ref _season1Active, value); } }
        public bool Season2Active { get { return _season2Active; } set { Set("Season2Active", ref _season2Active, value); } }
        public bool Season3Active { get { return _season3Active; } set { Set("Season3Active", ref _season3Active, value); } }
        public bool Season4Active { get { return _season4Active; } set { Set("Season4Active", ref _season4Active, value); } }
        /// <summary>
        /// The getters run through GetSeasonName and the date getters below, so a binding shows the
        /// default for an unset season while the setters still write the raw field.
        /// </summary>
        public string Season1Name { get { return GetSeasonName(1); } set { Set("Season1Name", ref _season1Name, value); } }
        public string Season2Name { get { return GetSeasonName(2); } set { Set("Season2Name", ref _season2Name, value); } }
        public string Season3Name { get { return GetSeasonName(3); } set { Set("Season3Name", ref _season3Name, value); } }
        public string Season4Name { get { return GetSeasonName(4); } set { Set("Season4Name", ref _season4Name, value); } }
        public DateTime Season1From { get { return GetSeasonFrom(1); } set { Set("Season1From", ref _season1From, value); } }
        public DateTime Season1To { get { return GetSeasonTo(1); } set { Set("Season1To", ref _season1To, value); } }
        public DateTime Season2From { get { return GetSeasonFrom(2); } set { Set("Season2From", ref _season2From, value); } }
        public DateTime Season2To { get { return GetSeasonTo(2); } set { Set("Season2To", ref _season2To, value); } }
        public DateTime Season3From { get { return GetSeasonFrom(3); } set { Set("Season3From", ref _season3From, value); } }
        public DateTime Season3To { get { return GetSeasonTo(3); } set { Set("Season3To", ref _season3To, value); } }
        public DateTime Season4From { get { return GetSeasonFrom(4); } set { Set("Season4From", ref _season4From, value); } }
        public DateTime Season4To { get { return GetSeasonTo(4); } set { Set("Season4To", ref _season4To, value); } }
        public int StraddleSeasonsAction { get { return _straddleSeasonsAction; } set { Set("StraddleSeasonsAction", ref _straddleSeasonsAction, value); } }

        /// <summary>
        /// Read from project settings in ReadData; PreRetrofit turns on the effective-date and
        /// escalation fields.
        /// </summary>
        public BaselineMethod BaselineMethod { get; private set; }

        #region "ReadData"
        /// <summary>
        /// Needs a nonzero rateId, or a rateGroupId that names a group, because the steps after
        /// GetRate read _rate, _rateGroup and _utility. The order matters: detach the dirty
        /// handler, load, fill properties, rebuild the grid, reset the flags, attach the handler
        /// again, force season 1 on, then raise AfterReadData.
        /// </summary>
        public void ReadData(long rateId, long rateGroupId)
        {
            // Detached so the property assignments below do not reach Record_PropertyChanged and
            // mark a freshly loaded record dirty.
            PropertyChanged -= Record_PropertyChanged;

            _rateId = rateId;
            _rateGroupId = rateGroupId;

            // With a nonzero rateId, GetRate replaces _rateGroupId with the rate's own group id,
            // so the rateGroupId argument is only used for a new rate.
            GetRate();

            _utilityName = Utility.Name;
            UtilityProviderName = _rateGroup.UtilityProvider.Name;
            RateName = _rate.Name;
            // Maps the IsComplicated flag to 1 or 0; CollectRateValues turns 1 back into true.
            RateType = _rate.IsComplicated ? 1 : 0;
            IsComparedToMin = _rate.IsComparedToMin;

            var unitSystem = CacheManager.ProjectSettings.UnitSystem;
            // Indexes the fully loaded utility first by TOU type and then by the project unit
            // system; the same lookup runs in CreateNewRate.
            ConsumptionUnit = Utility.UtilityTouTypes[TouType.Consumption].UtilityTouTypeDefaultUnits[unitSystem].DefaultUnit;
            DemandUnit = Utility.UtilityTouTypes[TouType.Demand].UtilityTouTypeDefaultUnits[unitSystem].DefaultUnit;

            ConsumptionRate = _rate.UsageRate.ConvertFrom(ConsumptionUnit);
            DemandRate = _rate.DemandRate.ConvertFrom(DemandUnit);
            MonthlyCharge = _rate.MonthlyCharge;
            ProrateMonthlyCharge = _rate.ProrateMonthlyCharge;
            BillPeriodDeviation = _rate.BillPeriodDeviation;
            IsTaxed = _rate.IsTaxed;
            SalesTax = _rate.SalesTax;

            BaselineMethod = CacheManager.ProjectSettings.BaselineMethod;

            // Only the PreRetrofit baseline method enables effective dates. For any other method
            // they are shown as DateTime tick 0 and never read from the rate.
            EffectiveDatesEnabled = BaselineMethod == BaselineMethod.PreRetrofit;
            EffectiveFrom = EffectiveDatesEnabled ? _rate.EffectiveDate : new DateTime(0);
            EffectiveTo = EffectiveDatesEnabled ? _rate.EffectiveTo : new DateTime(0);

            IsEscalationEnabled = BaselineMethod == BaselineMethod.PreRetrofit;
            // Escalation counts as on only when the baseline method enables it and the rate has it
            // on. The start date is loaded only when IsEscalated is true, otherwise tick 0.
            IsEscalated = IsEscalationEnabled && _rate.IsEscalation;
            Escalation = IsEscalationEnabled ? _rate.Escalation : 0;
            EscalationStart = IsEscalated ? _rate.EscalationStart : new DateTime(0);

            // Raw stored values, including empty names and tick-0 dates, go into the fields.
            // Defaults appear only through the getters and are not written back unless the user
            // sets them.
            Season1Active = _rate.Season1Active;
            Season1Name = _rate.Season1Name;
            Season1From = _rate.Season1From;
            Season1To = _rate.Season1To;

            Season2Active = _rate.Season2Active;
            Season2Name = _rate.Season2Name;
            Season2From = _rate.Season2From;
            Season2To = _rate.Season2To;

            Season3Active = _rate.Season3Active;
            Season3Name = _rate.Season3Name;
            Season3From = _rate.Season3From;
            Season3To = _rate.Season3To;

            Season4Active = _rate.Season4Active;
            Season4Name = _rate.Season4Name;
            Season4From = _rate.Season4From;
            Season4To = _rate.Season4To;

            StraddleSeasonsAction = _rate.StraddleSeasonsAction;

            // Rate Items
            List<RateItemsGridItem> items = new List<RateItemsGridItem>();
            // One row per consumption item. The edit text is "<label>: name" and the display text
            // adds the season range and the active TOU periods; for example, item Base, seasonal
            // 06/01 to 09/30, with On and Off Peak active, shows "<label>: Base, effective from
            // 06/01 to 09/30 (On Peak, Off Peak)".
            foreach (RateConsumptionItem rateItem in _rate.RateConsumptionItems)
            {
                // The order of this array must match the indices 0 to 4 read by
                // NumOfTOUPeriodsToDescription.
                Boolean[] tou = { rateItem.OnPeakActive, rateItem.OffPeakActive, rateItem.PartPeakActive, rateItem.SuperOffPeakActive, rateItem.SuperOnPeakActive };
                string edit = SmallUtils.GetDisplayAttribute(RateItemType.Consumption) + ": " + rateItem.Name;
                string display = SmallUtils.GetDisplayAttribute(RateItemType.Consumption) + ": " + rateItem.Name + SeasonalDescription(rateItem.IsSeasonal, rateItem.EffectiveFrom, rateItem.EffectiveTo) + NumOfTOUPeriodsToDescription(tou);
                items.Add(new RateItemsGridItem(rateItem.Id, RateItemType.Consumption, edit, display));
            }
            // Same row layout as the consumption items, labelled with the Demand item type.
            foreach (RateDemandItem rateItem in _rate.RateDemandItems)
            {
                Boolean[] tou = { rateItem.OnPeakActive, rateItem.OffPeakActive, rateItem.PartPeakActive, rateItem.SuperOffPeakActive, rateItem.SuperOnPeakActive };
                string edit = SmallUtils.GetDisplayAttribute(RateItemType.Demand) + ": " + rateItem.Name;
                string display = SmallUtils.GetDisplayAttribute(RateItemType.Demand) + ": " + rateItem.Name + SeasonalDescription(rateItem.IsSeasonal, rateItem.EffectiveFrom, rateItem.EffectiveTo) + NumOfTOUPeriodsToDescription(tou);
                items.Add(new RateItemsGridItem(rateItem.Id, RateItemType.Demand, edit, display));
            }

            // At most one power factor row, carrying the item's own id and using the type label as
            // both edit and display text.
            if (_rate.RatePowerFactorItem != null)
            {
                string edit = SmallUtils.GetDisplayAttribute(RateItemType.Power_factor);
                items.Add(new RateItemsGridItem(_rate.RatePowerFactorItem.Id, RateItemType.Power_factor, edit, edit));
            }

            // All max/min monthly items collapse into one row that carries the rate's id, not an
            // item id; removing that row in RemoveRateItem deletes every one of them.
            if (_rate.RateMaxMinMonthlyItems.Count > 0)
            {
                string edit = SmallUtils.GetDisplayAttribute(RateItemType.Max_Min_Monthly);
                items.Add(new RateItemsGridItem(_rate.Id, RateItemType.Max_Min_Monthly, edit, edit));
            }

            _rateItems.Reset(items);

            //
            // Reset dirty flags
            _isDirty = _rateId == 0;
            // A new rate (id 0) has just been left dirty so the next Save stores it.
            // _seasonsChanged is cleared so that loading alone never triggers
            // ApplySeasonChangesToChildren.
            _seasonsChanged = false;
            // Reattached before season 1 is forced on, so if the stored rate had season 1 off,
            // that change marks the record dirty and seasons changed.
            PropertyChanged += Record_PropertyChanged;

            // Force refresh for season 1
            if (!Season1Active)
                Season1Active = true;

            // Raised at the end of every load, including the reloads done by Refresh after clone
            // and remove.
            if (AfterReadData != null)
                AfterReadData(this, EventArgs.Empty);
        }

        /// <summary>
        /// A nonzero _rateId loads the rate, its group and the fully loaded utility. Otherwise
        /// CreateNewRate builds an unsaved rate, or leaves _rate null when there is no group id.
        /// </summary>
        private void GetRate()
        {
            if (_rateId != 0)
            {
                _rate = Application.DataReader.GetRateById(_rateId);
                // The group comes from the loaded rate, so a stored rate always pairs with its own
                // group whatever id the caller passed.
                _rateGroupId = _rate.RateGroup.Id;
                _rateGroup = Application.DataReader.GetRateGroupById(_rateGroupId);
                _utility = Application.DataReader.GetFullyLoadedUtility(_rate.RateGroup.Utility.Id);
            }
            else
            {
                CreateNewRate();
            }
        }

        private void CreateNewRate()
        {
            // The project baseline method is read here, because ReadData sets EffectiveDatesEnabled
            // only after GetRate returns.
            var effectiveDatesEnabled = CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreRetrofit;
            // Starting range for a new rate: with effective dates on, 2000-01-01 to December 31 of
            // the current year; otherwise the Constants minimum and maximum.
            var rateEffectiveDate = effectiveDatesEnabled ? new DateTime(2000, 1, 1) : Constants.MinDateTime;
            var rateEffectiveToDate = effectiveDatesEnabled ? new DateTime(DateTime.Now.Year, 12, 31) : Constants.MaxDateTime;

            // With no group id nothing can be built: _rate becomes null, which
            // CreateAndSaveNewRate reports as false.
            if (_rateGroupId != 0)
            {
                _rateGroup = Application.DataReader.GetRateGroupById(_rateGroupId);
                _utility = Application.DataReader.GetFullyLoadedUtility(_rateGroup.Utility.Id);

                // When the group already has rates, the new rate follows the latest one and takes
                // on the length of the group's last rate.
                if (effectiveDatesEnabled && _rateGroup.Rates.Count > 0)
                {
                    // Starts the day after the latest EffectiveTo among the group's rates; for
                    // example, a latest end of 2020-12-31 gives a start of 2021-01-01.
                    rateEffectiveDate = _rateGroup.Rates.Max(x => x.EffectiveTo).AddDays(1);
                    // The length comes from the last rate in collection order, which can differ
                    // from the rate with the latest EffectiveTo.
                    var lastRate = _rateGroup.Rates.Last();
                    var dateIntervalTicks = lastRate.EffectiveTo.Subtract(lastRate.EffectiveDate).TotalDays;
                    // The interval is in days. For 365 days or more the end is the day before the
                    // start plus the rounded number of years: 2020-01-01 to 2020-12-31 gives 365
                    // days, 1 year, and a start of 2021-01-01 gives an end of 2021-12-31. For 30
                    // to 364 days whole months are used, so 90 days gives 3 months. Below 30 days
                    // the interval is added to the start itself.
                    if (dateIntervalTicks >= 365)
                        rateEffectiveToDate = rateEffectiveDate.AddDays(-1).AddYears((int)Math.Round(dateIntervalTicks / 365));
                    else if (dateIntervalTicks >= 30)
                        rateEffectiveToDate = rateEffectiveDate.AddDays(-1).AddMonths((int)Math.Round(dateIntervalTicks / 30));
                    else
                        rateEffectiveToDate = rateEffectiveDate.AddDays(dateIntervalTicks);
                }

                // The units are needed here because the new Rate stores them as UsageUnit and
                // DemandUnit. Utility returns the _utility just loaded.
                var unitSystem = CacheManager.ProjectSettings.UnitSystem;
                ConsumptionUnit = Utility.UtilityTouTypes[TouType.Consumption].UtilityTouTypeDefaultUnits[unitSystem].DefaultUnit;
                DemandUnit = Utility.UtilityTouTypes[TouType.Demand].UtilityTouTypeDefaultUnits[unitSystem].DefaultUnit;


                // A blank rate with zero charges, monthly charge prorated, a deviation of 10 and
                // only season 1 active. It is not saved here.
                _rate = new Rate()
                                {
                                    Name = "New Rate",
                                    RateGroup = _rateGroup,
                                    EffectiveDate = rateEffectiveDate,
                                    EffectiveTo = rateEffectiveToDate,
                                    IsComplicated = false,
                                    IsTaxed = false,
                                    UsageRate = 0D,
                                    UsageUnit = ConsumptionUnit,
                                    DemandRate = 0D,
                                    DemandUnit = DemandUnit,
                                    MonthlyCharge = 0D,
                                    ProrateMonthlyCharge = true,
                                    BillPeriodDeviation = 10,
                                    SalesTax = 0D,
                                    IsEscalation = false,
                                    Escalation = 0D,

                                    Season1Active = true,

                                    StraddleSeasonsAction = 0
                                };
            }
            else
            {
                // Callers must check for null: ReadData would fail on the reads that follow
                // GetRate.
                _rate = null;
            }
        }

        /// <summary>
        /// Builds a new rate for the given group and saves it at once as one high-priority job.
        /// Returns false when the group id is 0. The editable properties are not filled; a ReadData
        /// call is needed before the rate is edited here.
        /// </summary>
        public bool CreateAndSaveNewRate(long rateGroupId)
        {
            _rateId = 0;
            _rateGroupId = rateGroupId;

            CreateNewRate();

            if (_rate == null)
            {
                return false;
            }

            SaveUpdateJob job = new SaveUpdateJob(_rate, PriorityType.High);

            List<IJob> jobs = new List<IJob>() { job };

            Application.DataEditor.SendJobsToServer(jobs);

            // Read after SendJobsToServer, as Save does, so the id the rate carries after sending
            // becomes _rateId.
            _rateId = _rate.Id;

            Application.Context.ProjectInfo.IsDirty = true;

            return true;
        }

        #endregion

        #region seasons
        /// <summary>
        /// Season numbers run from 1 to 4; any other index counts as inactive.
        /// </summary>
        public bool GetSeasonActive(int index)
        {
            switch (index)
            {
                case 1: return Season1Active;
                case 2: return Season2Active;
                case 3: return Season3Active;
                case 4: return Season4Active;
                default: return false;
            }
        }

        /// <summary>
        /// Returns the default only when the stored name is null or empty and allowDefault is true.
        /// With allowDefault false an unset name comes back as stored, which may be null. Any index
        /// outside 1 to 4 gives an empty string.
        /// </summary>
        public string GetSeasonName(int index, bool allowDefault = true)
        {
            switch (index)
            {
                case 1: return (_season1Name ?? "") == string.Empty & allowDefault ? GetSeasonDefaultName(1) : _season1Name;
                case 2: return (_season2Name ?? "") == string.Empty & allowDefault ? GetSeasonDefaultName(2) : _season2Name;
                case 3: return (_season3Name ?? "") == string.Empty & allowDefault ? GetSeasonDefaultName(3) : _season3Name;
                case 4: return (_season4Name ?? "") == string.Empty & allowDefault ? GetSeasonDefaultName(4) : _season4Name;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Tick 0 marks an unset date. With allowDefault false the raw field is returned, which
        /// SetSeasonEndDates relies on to skip unset starts. An index outside 1 to 4 gives tick 0.
        /// </summary>
        public DateTime GetSeasonFrom(int index, bool allowDefault = true)
        {
            switch (index)
            {
                case 1: return _season1From.Equals(new DateTime(0)) & allowDefault ? GetSeasonDefaultFrom(1) : _season1From;
                case 2: return _season2From.Equals(new DateTime(0)) & allowDefault ? GetSeasonDefaultFrom(2) : _season2From;
                case 3: return _season3From.Equals(new DateTime(0)) & allowDefault ? GetSeasonDefaultFrom(3) : _season3From;
                case 4: return _season4From.Equals(new DateTime(0)) & allowDefault ? GetSeasonDefaultFrom(4) : _season4From;
                default: return new DateTime(0);
            }
        }

        public DateTime GetSeasonTo(int index, bool allowDefault = true)
        {
            switch (index)
            {
                case 1: return _season1To.Equals(new DateTime(0)) & allowDefault ? GetSeasonDefaultTo(1) : _season1To;
                case 2: return _season2To.Equals(new DateTime(0)) & allowDefault ? GetSeasonDefaultTo(2) : _season2To;
                case 3: return _season3To.Equals(new DateTime(0)) & allowDefault ? GetSeasonDefaultTo(3) : _season3To;
                case 4: return _season4To.Equals(new DateTime(0)) & allowDefault ? GetSeasonDefaultTo(4) : _season4To;
                default: return new DateTime(0);
            }
        }

        /// <summary>
        /// These go through the public properties, so every call marks the record dirty and seasons
        /// changed, just as a binding would.
        /// </summary>
        public void SetSeasonActive(int index, bool value)
        {
            switch (index)
            {
                case 1: Season1Active = value; break;
                case 2: Season2Active = value; break;
                case 3: Season3Active = value; break;
                case 4: Season4Active = value; break;
            }
        }

        public void SetSeasonName(int index, string value)
        {
            switch (index)
            {
                case 1: Season1Name = value; break;
                case 2: Season2Name = value; break;
                case 3: Season3Name = value; break;
                case 4: Season4Name = value; break;
            }
        }

        public void SetSeasonFrom(int index, DateTime value)
        {
            switch (index)
            {
                case 1: Season1From = value; break;
                case 2: Season2From = value; break;
                case 3: Season3From = value; break;
                case 4: Season4From = value; break;
            }
        }

        public void SetSeasonTo(int index, DateTime value)
        {
            switch (index)
            {
                case 1: Season1To = value; break;
                case 2: Season2To = value; break;
                case 3: Season3To = value; break;
                case 4: Season4To = value; break;
            }
        }

        /// <summary>
        /// Counts the seasons active in a row from season 1: with 1 and 2 on and 3 off the loop
        /// stops at 3, giving 2; with all four on it ends at 5, giving 4. A season past that count
        /// gets an empty name. One season is AllYear, two are Summer then Winter, and three or four
        /// use Strings.Season followed by the number, so season 3 of 3 gets Season plus "3".
        /// </summary>
        private string GetSeasonDefaultName(int index)
        {
            var result = "";

            int activeSeasons;
            for (activeSeasons = 1; activeSeasons <= 4; activeSeasons++)
            {
                if (!GetSeasonActive(activeSeasons))
                    break;
            }
            activeSeasons = activeSeasons - 1;

            if (activeSeasons < index) return result;

            if (activeSeasons == 1)
                result = Strings.AllYear;
            else if (activeSeasons == 2 && index == 1)
                result = Strings.Summer;
            else if (activeSeasons == 2 && index == 2)
                result = Strings.Winter;
            else
                result = Strings.Season + index.ToString();

            return result;
        }

        /// <summary>
        /// Uses the same run-of-active-seasons count as GetSeasonDefaultName. One season starts
        /// 2000-01-01; two start 2000-04-15 and 2000-10-15. With three or four seasons, or an index
        /// past the count, the result stays tick 0.
        /// </summary>
        private DateTime GetSeasonDefaultFrom(int index)
        {
            var result = new DateTime(0);

            int activeSeasons;
            for (activeSeasons = 1; activeSeasons <= 4; activeSeasons++)
            {
                if (!GetSeasonActive(activeSeasons))
                    break;
            }
            activeSeasons = activeSeasons - 1;

            if (activeSeasons < index) return result;

            if (activeSeasons == 1)
                result = new DateTime(2000, 1, 1);
            else if (activeSeasons == 2 && index == 1)
                result = new DateTime(2000, 4, 15);
            else if (activeSeasons == 2 && index == 2)
                result = new DateTime(2000, 10, 15);

            return result;
        }

        /// <summary>
        /// The end depends on the next season's start as read through the getters, which may
        /// themselves be defaults. With two seasons and both starts unset, Season2From gives
        /// 2000-10-15, so season 1 ends 2000-10-14; season 2 ends 2001-04-14 because Season1From
        /// gives 2000-04-15. Any other case returns tick 0.
        /// </summary>
        private DateTime GetSeasonDefaultTo(int index)
        {
            var result = new DateTime(0);

            int activeSeasons;
            for (activeSeasons = 1; activeSeasons <= 4; activeSeasons++)
            {
                if (!GetSeasonActive(activeSeasons))
                    break;
            }
            activeSeasons = activeSeasons - 1;

            if (activeSeasons < index) return result;

            if (activeSeasons == 1 && Season1From.Equals(new DateTime(2000, 1, 1)))
                result = new DateTime(2000, 12, 31);
            else if (activeSeasons == 2 && index == 1 && Season2From.Equals(new DateTime(2000, 10, 15)))
                result = new DateTime(2000, 10, 14);
            else if (activeSeasons == 2 && index == 2 && Season1From.Equals(new DateTime(2000, 4, 15)))
                result = new DateTime(2001, 4, 14);

            return result;
        }

        public void SetSeasonEndDates()
        {
            // Each active season from 2 on closes the previous one: its end becomes this season's
            // start minus one day. For example, season 2 from 2000-10-15 gives
            // season 1 an end of 2000-10-14. The loop stops at the first inactive season, so
            // seasons after a gap are ignored.
            for (int i = 2; i <= 4; i++)
            {
                if (!GetSeasonActive(i)) break;

                var fromDate = GetSeasonFrom(i, false);
                // Starts before year 2000, including the tick-0 "unset" value, are skipped and
                // leave the previous end untouched.
                if (fromDate.Year >= 2000)
                {
                    fromDate = fromDate.AddDays(-1);
                    // The setter is called only when the end would change, so an unchanged end
                    // does not mark the record dirty.
                    var toDate = GetSeasonTo(i - 1, true);
                    if (!toDate.Equals(fromDate))
                        SetSeasonTo(i - 1, fromDate);
                }
            }

            // Counts the active seasons in a row from season 2, with season 1 taken as active, so
            // the result is between 1 and 4; with seasons 1 to 3 on the loop stops at 4, giving 3.
            var numActiveSeasons = 2;
            for (; numActiveSeasons <= 4; numActiveSeasons++)
            {
                if (!GetSeasonActive(numActiveSeasons))
                    break;
            }
            numActiveSeasons--;

            var firstSeasonFrom = GetSeasonFrom(1, false);

            // With season 1's start unset or before 2000, the last season's end is left alone.
            if (firstSeasonFrom.Year < 2000) return;

            // The last active season ends the day before season 1 starts again a year later: a
            // season 1 start of 2000-04-15 gives 2001-04-14, and with one season starting
            // 2000-01-01 season 1 ends 2000-12-31.
            firstSeasonFrom = firstSeasonFrom.AddDays(-1).AddYears(1);
            var lastSeasonTo = GetSeasonTo(numActiveSeasons, true);
            if (lastSeasonTo.Equals(firstSeasonFrom)) return;
            SetSeasonTo(numActiveSeasons, firstSeasonFrom);
        }
        #endregion seasons

        #region Refresh and Save
        /// <summary>
        /// Does nothing unless both ids are set. Otherwise it reloads from the data reader, which
        /// replaces any unsaved edits held in the properties and rebuilds the item grid.
        /// </summary>
        public void Refresh()
        {
            if (_rateId == 0 || _rateGroupId == 0)
                return;

            ReadData(_rateId, _rateGroupId);
        }

        /// <summary>
        /// Writes the properties into _rate and sends one high-priority SaveUpdateJob. It then
        /// notifies the project tree and, if a season property changed, updates the child items in
        /// a second batch. The children step reads the season values CollectRateValues has just
        /// written.
        /// </summary>
        public void Save()
        {
            // A clean record is not saved, so CancelChanges or a fresh ReadData turns this into a
            // no-op.
            if (Rate == null || !_isDirty) return;

            CollectRateValues();

            SaveUpdateJob job = new SaveUpdateJob(_rate, PriorityType.High);
            List<IJob> jobs = new List<IJob>() { job };
            Application.DataEditor.SendJobsToServer(jobs);

            _rateId = Rate.Id; // in case it was 0 (new rate record)

            // The tree receives the updated Rate object itself so it can refresh that node.
            Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeUpdateDataObjectMessage(_rate.Id, typeof(Rate), _rate));

            if (_seasonsChanged)
                ApplySeasonChangesToChildren();

            //
            // Reset dirty flag
            _isDirty = false;
        }

        /// <summary>
        /// Only clears the record flag, so the next Save skips. The edited values stay in the
        /// properties until the next ReadData or Refresh, and neither _seasonsChanged nor the
        /// project dirty flag is reset.
        /// </summary>
        public void CancelChanges()
        {
            _isDirty = false;
        }
        #endregion

        #region Private

        /// <summary>
        /// The dates are formatted as MM/dd, where "/" is the culture's date separator; for example
        /// ", effective from 06/01 to 09/30". A non-seasonal item gets ", effective for all year".
        /// </summary>
        private string SeasonalDescription(bool isSeasonal, DateTime fromDate, DateTime toDate)
        {
            string seasonalDescription = "";
            if (isSeasonal)
                seasonalDescription += ", effective from " + fromDate.ToString("MM/dd") + " to " + toDate.ToString("MM/dd"); 
            else
                seasonalDescription += ", effective for all year";
            return seasonalDescription;
        }

        /// <summary>
        /// Expects at least five flags in the order On, Off, Part, Super Off and Super On Peak. It
        /// builds a comma list, drops the trailing ", " and wraps it as " (...)", so {true, false,
        /// true, false, false} gives " (On Peak, Part Peak)"; with no flag set the result is empty.
        /// </summary>
        private string NumOfTOUPeriodsToDescription(Boolean[] activeTouPeriods)
        {
            string s = "";
            if (activeTouPeriods[0])
                s += "On Peak, ";
            if (activeTouPeriods[1])
                s += "Off Peak, ";
            if (activeTouPeriods[2])
                s += "Part Peak, ";
            if (activeTouPeriods[3])
                s += "Super Off Peak, ";
            if (activeTouPeriods[4])
                s += "Super On Peak, ";

            if (s != "")
                s = " (" + s.Substring(0, s.Length - 2) + ")";
            return s;
        }

        /// <summary>
        /// position indexes the grid rows as last loaded. Only max/min monthly items get DeleteJobs
        /// here; for the other types this method only sends the delete-node message with the row's
        /// id and type. It then marks the project dirty and reloads.
        /// </summary>
        internal void RemoveRateItem(int position)
        {
            // Get rate item identifiers
            RateItemType itemType = _rateItems[position].ItemType;
            long id = _rateItems[position].Id;
            Type dataObjectType;

            //
            // Get data object type (max/min items are deleted here)
            if (itemType == RateItemType.Consumption)
                dataObjectType = typeof(RateConsumptionItem);
            else if (itemType == RateItemType.Demand)
                dataObjectType = typeof(RateDemandItem);
            else if (itemType == RateItemType.Power_factor)
                dataObjectType = typeof(RatePowerFactorItem);
            else if (itemType == RateItemType.Max_Min_Monthly)
            {
                var jobs = new List<IJob>();
                foreach (var rateMaxMinMonthlyItem in this.Rate.RateMaxMinMonthlyItems)
                {
                    var job = new DeleteJob(rateMaxMinMonthlyItem, PriorityType.High);
                    jobs.Add(job);
                }
                Application.DataEditor.SendJobsToServer(jobs);

                // The row's id is the rate id here (see ReadData), so the tree message carries the
                // rate id with this item type.
                dataObjectType = typeof(RateMaxMinMonthlyItem);
            }
            else    // something went wrong
            {
                // An unknown type leaves everything as it was: no message, no dirty flag, no
                // reload.
                return;
            }

            //
            // Send message to tree 
            Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeDeleteNodeMessage(id, dataObjectType, this));

            Application.Context.ProjectInfo.IsDirty = true;
            Refresh();
        }

        /// <summary>
        /// Returns -1 when the item cannot be read. Otherwise it copies the item with "_copy" added
        /// to its name (Base becomes Base_copy) under the current Rate, along with its TOU periods
        /// and their thresholds and charges, all with Id 0. The copies are sent as one batch, the
        /// tree gets a new unselected node under _rateId, and the grid is reloaded.
        /// </summary>
        private long CloneConsumptionRateItem(long rateItemId)
        {
            RateConsumptionItem copyFrom = Application.DataReader.GetRateConsumptionItemById(rateItemId);
            if (copyFrom == null) return -1;

            // The periods are loaded separately and attached to the source before the loop below
            // walks them; the thresholds and charges are read from each period as loaded.
            copyFrom.RateConsumptionTOUPeriods = Application.DataReader.GetRateConsumptionTOUPeriodsByRateItemId(rateItemId);

            RateConsumptionItem copyTo = new RateConsumptionItem
            {
                Id = 0,
                Rate = Rate,
                Name = copyFrom.Name + "_copy",
                IsSeasonal = copyFrom.IsSeasonal,
                Season_Id = copyFrom.Season_Id,
                EffectiveFrom = copyFrom.EffectiveFrom,
                EffectiveTo = copyFrom.EffectiveTo,
                StraddleSeasonsAction = copyFrom.StraddleSeasonsAction,
                OnPeakActive = copyFrom.OnPeakActive,
                OffPeakActive = copyFrom.OffPeakActive,
                PartPeakActive = copyFrom.PartPeakActive,
                SuperOffPeakActive = copyFrom.SuperOffPeakActive,
                SuperOnPeakActive = copyFrom.SuperOnPeakActive
            };

            var jobs = new List<IJob>();

            // Each job is queued right after its object is built, so the item comes before its
            // periods and each period before its thresholds and charges.
            SaveUpdateJob job = new SaveUpdateJob(copyTo, PriorityType.High);
            jobs.Add(job);

            foreach (RateConsumptionTOUPeriod p in copyFrom.RateConsumptionTOUPeriods)
            {
                RateConsumptionTOUPeriod rcp = new RateConsumptionTOUPeriod
                {
                    Id = 0,
                    RateConsumptionItem = copyTo,
                    TOUPeriod = p.TOUPeriod,
                    HasTiers = p.HasTiers,
                    HasThresholds = p.HasThresholds,
                    TierSizesUnit = p.TierSizesUnit,
                    Denominator = p.Denominator,
                    DemandTOUperiod = p.DemandTOUperiod,
                    ThresholdsCount = p.ThresholdsCount
                };
                copyTo.RateConsumptionTOUPeriods.Add(rcp);
                job = new SaveUpdateJob(rcp, PriorityType.High);
                jobs.Add(job);

                foreach (RateConsumptionThreshold thres in p.RateConsumptionThresholds)
                {
                    RateConsumptionThreshold treshold = new RateConsumptionThreshold
                    {
                        Id = 0,
                        RateConsumptionTOUPeriod = rcp,
                        ThresholdNumber = thres.ThresholdNumber,
                        ThresholdUnit = thres.ThresholdUnit,
                        ApplyForAll = thres.ApplyForAll,
                        ThresholdValue = thres.ThresholdValue,
                    };
                    rcp.RateConsumptionThresholds.Add(treshold);
                    job = new SaveUpdateJob(treshold, PriorityType.High);
                    jobs.Add(job);
                }

                foreach (RateConsumptionCharge charge in p.RateConsumptionCharges)
                {
                    RateConsumptionCharge charg = new RateConsumptionCharge
                    {
                        Id = 0,
                        RateConsumptionTOUPeriod = rcp,
                        ChargeNumber = charge.ChargeNumber,
                        Threshold = charge.Threshold,
                        ChargeValue = charge.ChargeValue,
                        SizeValue = charge.SizeValue,
                        SizeUnit = charge.SizeUnit
                    };
                    rcp.RateConsumptionCharges.Add(charg);
                    job = new SaveUpdateJob(charg, PriorityType.High);
                    jobs.Add(job);
                }
            }

            Application.Context.ProjectInfo.IsDirty = true;

            Application.DataEditor.SendJobsToServer(jobs);

            //
            // Send message to tree
            string nodeName = SmallUtils.GetDisplayAttribute(RateItemType.Consumption) + ": " + copyTo.Name;
            // copyTo.Id is read after SendJobsToServer, as in Save, and becomes the new node's id
            // and the return value.
            var message = ProjectTreeChangeMessage.MakeCreateNodeMessage(copyTo.Id, typeof(RateConsumptionItem), nodeName, _rateId, typeof(Rate), this);
            message.MakeSelected = false;
            Messages.Event.ProjectTreeChange.Send(message);

            Refresh();

            return copyTo.Id;
        }

        /// <summary>
        /// Same flow as CloneConsumptionRateItem, but the copy starts from the RateDemandItem copy
        /// constructor and only TOU periods are cloned; their charges and sizes 1 to 5 are fields
        /// of the period itself.
        /// </summary>
        private long CloneDemandRateItem(long rateItemId)
        {
            RateDemandItem copyFrom = Application.DataReader.GetRateDemandItemById(rateItemId);
            if (copyFrom == null) return -1;

            RateDemandItem copyTo = new RateDemandItem(copyFrom)
            {
                Id = 0,
                Rate = Rate,
                Name = copyFrom.Name + "_copy",
                IsSeasonal = copyFrom.IsSeasonal,
                Season_Id = copyFrom.Season_Id,
                EffectiveFrom = copyFrom.EffectiveFrom,
                EffectiveTo = copyFrom.EffectiveTo,
                OnPeakActive = copyFrom.OnPeakActive,
                OffPeakActive = copyFrom.OffPeakActive,
                PartPeakActive = copyFrom.PartPeakActive,
                SuperOffPeakActive = copyFrom.SuperOffPeakActive,
                SuperOnPeakActive = copyFrom.SuperOnPeakActive,
                ContractUsed = copyFrom.ContractUsed,
                HasCredit = copyFrom.HasCredit,
                HasRatchets = copyFrom.HasRatchets,
                HasTOUandMaxDemand = copyFrom.HasTOUandMaxDemand,
                IsProratedByDays = copyFrom.IsProratedByDays,
                ProratedByDays = copyFrom.ProratedByDays,
                StraddleSeasonsAction = copyFrom.StraddleSeasonsAction
            };

            var jobs = new List<IJob>();

            SaveUpdateJob job = new SaveUpdateJob(copyTo, PriorityType.High);
            jobs.Add(job);

            foreach (RateDemandTOUPeriod p in copyFrom.RateDemandTOUPeriods)
            {
                RateDemandTOUPeriod rdp = new RateDemandTOUPeriod
                {
                    Id = 0,
                    RateDemandItem = copyTo,
                    TOUPeriod = p.TOUPeriod,
                    CheckIfDemandIsBilled = p.CheckIfDemandIsBilled,
                    BilledIfGreaterThen = p.BilledIfGreaterThen,
                    MeteredDemandIsCalculated = p.MeteredDemandIsCalculated,
                    ConsiderThresholdDemand = p.ConsiderThresholdDemand,
                    ThresholdDemandAmount = p.ThresholdDemandAmount,
                    ConsiderMinDemand = p.ConsiderMinDemand,
                    MinDemandAmount = p.MinDemandAmount,
                    ConsiderMinOfContract = p.ConsiderMinOfContract,
                    MinOfContractAmount = p.MinOfContractAmount,
                    ConsiderCurrMonthRatchet = p.ConsiderCurrMonthRatchet,
                    CurrMonthRatchetAmount = p.CurrMonthRatchetAmount,
                    Ratchet1Active = p.Ratchet1Active,
                    Ratchet1Amount = p.Ratchet1Amount,
                    Ratchet1PeriodType = p.Ratchet1PeriodType,
                    Ratchet1NumOfMonths = p.Ratchet1NumOfMonths,
                    Ratchet1From = p.Ratchet1From,
                    Ratchet1To = p.Ratchet1To,
                    Ratchet2Active = p.Ratchet2Active,
                    Ratchet2Amount = p.Ratchet2Amount,
                    Ratchet2PeriodType = p.Ratchet2PeriodType,
                    Ratchet2NumOfMonths = p.Ratchet2NumOfMonths,
                    Ratchet2From = p.Ratchet2From,
                    Ratchet2To = p.Ratchet2To,
                    Charge1 = p.Charge1,
                    Size1 = p.Size1,
                    Charge2 = p.Charge2,
                    Size2 = p.Size2,
                    Charge3 = p.Charge3,
                    Size3 = p.Size3,
                    Charge4 = p.Charge4,
                    Size4 = p.Size4,
                    Charge5 = p.Charge5,
                    Size5 = p.Size5,
                };
                copyTo.RateDemandTOUPeriods.Add(rdp);
                job = new SaveUpdateJob(rdp, PriorityType.High);
                jobs.Add(job);
            }

            Application.Context.ProjectInfo.IsDirty = true;
            Application.DataEditor.SendJobsToServer(jobs);

            //
            // Send message to tree
            string nodeName = SmallUtils.GetDisplayAttribute(RateItemType.Demand) + ": " + copyTo.Name;
            var message = ProjectTreeChangeMessage.MakeCreateNodeMessage(copyTo.Id, typeof(RateDemandItem), nodeName, _rateId, typeof(Rate), this);
            message.MakeSelected = false;
            Messages.Event.ProjectTreeChange.Send(message);

            Refresh();

            return copyTo.Id;
        }

        /// <summary>
        /// Only consumption and demand items can be cloned; every other type returns -1 without
        /// doing anything.
        /// </summary>
        internal long CloneRateItem(RateItemType itemType, long itemId)
        {
            if (itemType == RateItemType.Consumption)
                return CloneConsumptionRateItem(itemId);
            if (itemType == RateItemType.Demand)
                return CloneDemandRateItem(itemId);

            return -1;
        }

        /// <summary>
        /// The inverse of ReadData. Season values are copied from the raw fields, not the getters,
        /// so the defaults shown for unset names and dates are never saved.
        /// </summary>
        private void CollectRateValues()
        {
            _rate.Name = RateName;
            _rate.IsComplicated = RateType == 1;
            _rate.IsComparedToMin = IsComparedToMin;
            _rate.IsTaxed = IsTaxed;

            // Uses the effective-date flag read at load time: when it is off, the rate is stored
            // as covering DateTime.MinValue to DateTime.MaxValue.
            _rate.EffectiveDate = _effectiveDatesEnabled ? EffectiveFrom : DateTime.MinValue;
            _rate.EffectiveTo = _effectiveDatesEnabled ? EffectiveTo : DateTime.MaxValue;

            // Converts the displayed values back with the same units ReadData used, and stores
            // those units on the rate.
            _rate.DemandRate = DemandRate.ConvertTo(DemandUnit);
            _rate.DemandUnit = DemandUnit;
            _rate.UsageRate = ConsumptionRate.ConvertTo(ConsumptionUnit);
            _rate.UsageUnit = ConsumptionUnit;
            _rate.MonthlyCharge = MonthlyCharge;
            _rate.ProrateMonthlyCharge = ProrateMonthlyCharge;
            _rate.BillPeriodDeviation = BillPeriodDeviation;
            _rate.IsEscalation = IsEscalated;
            _rate.Escalation = Escalation;
            // The start is kept only when escalation is on; otherwise tick 0 is stored.
            _rate.EscalationStart = IsEscalated ? EscalationStart : new DateTime(0);
            _rate.SalesTax = SalesTax;

            _rate.Season1Active = _season1Active;
            _rate.Season1Name = _season1Name;
            _rate.Season1From = _season1From;
            _rate.Season1To = _season1To;

            _rate.Season2Active = _season2Active;
            _rate.Season2Name = _season2Name;
            _rate.Season2From = _season2From; 
            _rate.Season2To = _season2To; 

            _rate.Season3Active = _season3Active;
            _rate.Season3Name = _season3Name;
            _rate.Season3From = _season3From; 
            _rate.Season3To = _season3To; 

            _rate.Season4Active = _season4Active;
            _rate.Season4Name = _season4Name;
            _rate.Season4From = _season4From; 
            _rate.Season4To = _season4To; 

            _rate.StraddleSeasonsAction = StraddleSeasonsAction;
        }

        /// <summary>
        /// Runs from Save after CollectRateValues, so _rate already holds the edited seasons.
        /// Consumption and demand items are only touched when they are seasonal and have a
        /// Season_Id above 0. Every change goes out in one batch, and the flag is cleared even when
        /// there is nothing to send.
        /// </summary>
        private void ApplySeasonChangesToChildren()
        {
            // changes to handle:
            // 1. start/end dates or season names changed
            // 2. more or less seasons than the previous 
            var jobs = new List<IJob>();
            RateSeason season;

            if (_rate.RateConsumptionItems.Count > 0)
            {
                foreach (RateConsumptionItem item in _rate.RateConsumptionItems)
                {
                    if (item.IsSeasonal && item.Season_Id > 0)
                    {
                        season = RateExtensions.GetSeasonById(_rate, item.Season_Id);
                        if (!RateExtensions.GetSeasonActive(_rate,item.Season_Id))
                        {
                            // An inactive season's range is set to new DateTime(0) plus one year
                            // minus one day, which is 0001-12-31, for both ends, and the item then
                            // takes that range.
                            season.SeasonFrom = new DateTime(0).AddYears(1).AddDays(-1);
                            season.SeasonTo = new DateTime(0).AddYears(1).AddDays(-1);
                        }
                        item.EffectiveFrom = season.SeasonFrom;
                        item.EffectiveTo = season.SeasonTo;
                        // Seasonal items follow the rate's straddle setting on every season save,
                        // whatever value they held before.
                        item.StraddleSeasonsAction = _rate.StraddleSeasonsAction;

                        jobs.Add(new SaveUpdateJob(item, PriorityType.High));
                    }
                }
            }

            if (_rate.RateDemandItems.Count > 0)
            {
                foreach (RateDemandItem item in _rate.RateDemandItems)
                {
                    if (item.IsSeasonal && item.Season_Id > 0)
                    {
                        season = RateExtensions.GetSeasonById(_rate, item.Season_Id);
                        if (!RateExtensions.GetSeasonActive(_rate, item.Season_Id))
                        {
                            season.SeasonFrom = new DateTime(0).AddYears(1).AddDays(-1);
                            season.SeasonTo = new DateTime(0).AddYears(1).AddDays(-1);
                        }
                        item.EffectiveFrom = season.SeasonFrom;
                        item.EffectiveTo = season.SeasonTo;
                        item.StraddleSeasonsAction = _rate.StraddleSeasonsAction;

                        jobs.Add(new SaveUpdateJob(item, PriorityType.High));
                    }
                }
            }

            if (_rate.RateMaxMinMonthlyItems.Count > 0)
            {
                var seasons = RateExtensions.GetSeasonList(_rate);
                foreach (RateMaxMinMonthlyItem item in _rate.RateMaxMinMonthlyItems)
                {
                    // Set season values from rate
                    if (_rate.RateMaxMinMonthlyItems.Count == 1)
                    {
                        // A lone max/min item always takes the first season from the list,
                        // whatever its SeasonNum, and is never deleted here.
                        season = seasons[0];
                    }
                    else
                    {
                        season = RateExtensions.GetSeasonById(_rate, item.SeasonNum);  //  SeasonNum & Season_Id are the same
                        // With several items, an item whose season is no longer active gets a
                        // DeleteJob instead of an update.
                        if (!RateExtensions.GetSeasonActive(_rate, item.SeasonNum))
                        {
                            jobs.Add(new DeleteJob(item, PriorityType.High));
                            continue;
                        }
                    }

                    item.SeasonName = season.Name;
                    item.EffectiveFrom = season.SeasonFrom;
                    item.EffectiveTo = season.SeasonTo;

                    jobs.Add(new SaveUpdateJob(item, PriorityType.High));
                }
            }

            if (jobs.Count > 0)
            {
                Application.DataEditor.SendJobsToServer(jobs);
            }

            _seasonsChanged = false;
        }

        #endregion

        /// <summary>
        /// Every property change marks the record and the project dirty. Names containing "Season"
        /// also set _seasonsChanged; these include the SeasonN properties and
        /// StraddleSeasonsAction.
        /// </summary>
        private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetDataDirty();

            if (e.PropertyName.Contains("Season"))
                _seasonsChanged = true;
        }

        /// <summary>
        /// Raised once at the end of each ReadData, after the handler is attached again and season
        /// 1 is forced on.
        /// </summary>
        public event EventHandler AfterReadData;

        /// <summary>
        /// Public so callers can force the next Save to write even when no property changed; it
        /// also flags the whole project as modified.
        /// </summary>
        public void SetDataDirty()
        {
            _isDirty = true;
            Application.Context.ProjectInfo.IsDirty = true;
        }

        // Extended (external requests): save all changes;
        public void BeforeNavigationChangeTask(NavigationChangeMessage obj)
        {
            // Saves only when the record is dirty, so leaving a clean editor sends nothing.
            Save();
        }

        /// <summary>
        /// Same as BeforeNavigationChangeTask: switching editors saves pending edits through Save.
        /// </summary>
        public void BeforeEditorChangeTask(EditorChangeMessage obj)
        {
            Save();
        }
    } // RateViewModel
} // namespace
