/*
 * Edits one demand item of a rate through bindable properties. ReadData loads the item, or builds
 * an unsaved new one, along with its rate, utility, season list and units. It then copies the
 * item's fields into the properties and has every TOU-period child view model read from it. While
 * the change handler is attached, every property notification marks the item and the project dirty
 * and keeps the entity name in step, and choosing a season copies its dates and straddle action.
 * Save writes the properties back, queues deletes for switched-off periods, saves the item and
 * active periods, and posts a project-tree message.
 */
using System;
using System.Collections.Generic;
using Sytebex.Data.Extensions;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

namespace Sytebex.Shell.ViewModel.Rates
{
    /// <summary>
    /// Owns one child view model per TouPeriod and passes itself to each one as the owner.
    /// </summary>
    public class RateDemandItemViewModel : Sytebex.Shell.ViewModel.EditorBase.BaseViewModel
    {
        /// <summary>
        /// Zero means a new, unsaved item: GetRateDemandItem then builds one instead of loading it,
        /// ReadData marks it dirty, and Refresh returns without reloading.
        /// </summary>
        long _rateItemId;
        /// <summary>
        /// For an existing item, GetRateDemandItem replaces the passed value with the id of the
        /// rate the loaded item belongs to.
        /// </summary>
        long _rateId;

        Rate _rate;
        Utility _utility;

        RateDemandItem _rateDemandItem;
        /// <summary>
        /// Built once in the constructor and reused by every later ReadData call, so keys never
        /// change after construction.
        /// </summary>
        IDictionary<TouPeriod, RateDemandTOUPeriodsViewModel> _touPeriods;
        IList<RateSeason> _seasonList;

        string _itemName;
        string _originalName;
        bool _isSeasonal;
        int _season_Id;
        DateTime _effectiveFrom;
        DateTime _effectiveTo;
        bool _onPeakActive;
        bool _offPeakActive;
        bool _partPeakActive;
        bool _superOffPeakActive;
        bool _superOnPeakActive;
        bool _contractUsed;
        bool _hasCredit;
        bool _hasRatchets;
        bool _hasTOUandMaxDemand;
        bool _isProratedByDays;
        int? _proratedByDays;
        int _straddleSeasonsAction;

        /// <summary>
        /// Save does nothing while this is false. Any property change sets it, and ReadData sets it
        /// for new items; Save and CancelChanges clear it.
        /// </summary>
        bool _isDirty;

        public RateDemandItemViewModel()
        {
            // Every TouPeriod value gets an entry, so the indexer lookups in Save never miss a
            // key.
            _touPeriods = new Dictionary<TouPeriod, RateDemandTOUPeriodsViewModel>();
            foreach (TouPeriod touPeriod in Enum.GetValues(typeof(TouPeriod)))
            {
                // SumMax (the maximum demand) takes index 0, which no TouPeriod value has; every other
                // period uses its enum value as the index.
                int index = (touPeriod == TouPeriod.SumMax) ? 0 : (int) touPeriod;
                var tou = new RateDemandTOUPeriodsViewModel(index, this);
                _touPeriods.Add(touPeriod, tou);
            }
            // Attached here so edits mark the item dirty; ReadData detaches it while loading.
            PropertyChanged += Record_PropertyChanged;
        }

        public Utility Utility { get { return _utility; } }
        public RateDemandItem RateDemandItem { get { return _rateDemandItem; } }
        public IDictionary<TouPeriod, RateDemandTOUPeriodsViewModel> TOUPeriods { get { return _touPeriods; } }
        public IList<RateSeason> SeasonList { get { return _seasonList; } }

        public string ItemName { get { return _itemName; } set { Set(() => ItemName, ref _itemName, value); } }
        public bool ItemNameChanged { get { return !_itemName.Equals(_originalName); } }

        public bool IsSeasonal { get { return _isSeasonal; } set { Set(() => IsSeasonal, ref _isSeasonal, value); } }
        /// <summary>
        /// Setting the season also drives IsSeasonal: for example, 3 sets it true and 0 sets it
        /// false.
        /// </summary>
        public int Season_Id { get { return _season_Id; } set { Set(() => Season_Id, ref _season_Id, value); IsSeasonal = value > 0; } }

        public DateTime EffectiveFrom { get { return _effectiveFrom; } set { Set(() => EffectiveFrom, ref _effectiveFrom, value); } }
        public DateTime EffectiveTo { get { return _effectiveTo; } set { Set(() => EffectiveTo, ref _effectiveTo, value); } }

        public bool OnPeakActive { get { return _onPeakActive; } set { Set(() => OnPeakActive, ref _onPeakActive, value); } }
        public bool OffPeakActive { get { return _offPeakActive; } set { Set(() => OffPeakActive, ref _offPeakActive, value); } }
        public bool PartPeakActive { get { return _partPeakActive; } set { Set(() => PartPeakActive, ref _partPeakActive, value); } }
        public bool SuperOffPeakActive { get { return _superOffPeakActive; } set { Set(() => SuperOffPeakActive, ref _superOffPeakActive, value); } }
        public bool SuperOnPeakActive { get { return _superOnPeakActive; } set { Set(() => SuperOnPeakActive, ref _superOnPeakActive, value); } }

        public bool ContractUsed { get { return _contractUsed; } set { Set(() => ContractUsed, ref _contractUsed, value); } }
        public bool HasCredit { get { return _hasCredit; } set { Set(() => HasCredit, ref _hasCredit, value); } }
        public bool HasRatchets { get { return _hasRatchets; } set { Set(() => HasRatchets, ref _hasRatchets, value); } }
        public bool HasTOUandMaxDemand { get { return _hasTOUandMaxDemand; } set { Set(() => HasTOUandMaxDemand, ref _hasTOUandMaxDemand, value); } }

        public bool IsProratedByDays { get { return _isProratedByDays; } set { Set(() => IsProratedByDays, ref _isProratedByDays, value); } }
        public int? ProratedByDays { get { return _proratedByDays; } set { Set(() => ProratedByDays, ref _proratedByDays, value); } }
        public int StraddleSeasonsAction { get { return _straddleSeasonsAction; } set { Set(() => StraddleSeasonsAction, ref _straddleSeasonsAction, value); } }

        public Unit ConsumptionUnit { get; private set; }
        public Unit DemandUnit { get; private set; }

        /// <summary>
        /// Marks both this editor and the whole project as needing a save.
        /// </summary>
        public void SetDataDirty()
        {
            _isDirty = true;
            Application.Context.ProjectInfo.IsDirty = true;
        }

        public void ReadData(long rateItemId, long rateId)
        {
            // Detached so that loading values neither marks the item dirty nor runs the season
            // lookup, which would overwrite the stored dates and straddle action.
            PropertyChanged -= Record_PropertyChanged;

            _rateItemId = rateItemId;
            _rateId = rateId;

            // Must run first, because it sets _rate and _utility, which RefreshSeasonList and the
            // unit lookups below read.
            GetRateDemandItem();
            RefreshSeasonList();
            var unitSystem = CacheManager.ProjectSettings.UnitSystem;
            // Assumes the utility defines Consumption and Demand TOU types with a default
            // unit for the project's unit system; the dictionary lookups throw otherwise.
            ConsumptionUnit = Utility.UtilityTouTypes[TouType.Consumption].UtilityTouTypeDefaultUnits[unitSystem].DefaultUnit;
            DemandUnit = Utility.UtilityTouTypes[TouType.Demand].UtilityTouTypeDefaultUnits[unitSystem].DefaultUnit;

            // Captured before ItemName is assigned. Save compares against it to detect a rename,
            // and CancelChanges restores it.
            _originalName = _rateDemandItem.Name;

            ItemName = _rateDemandItem.Name;
            IsSeasonal = _rateDemandItem.IsSeasonal;
            // The Season_Id setter also sets IsSeasonal from the id, so the value copied just
            // above is replaced by Season_Id > 0.
            Season_Id = _rateDemandItem.Season_Id;
            EffectiveFrom = _rateDemandItem.EffectiveFrom;
            EffectiveTo = _rateDemandItem.EffectiveTo;

            // Read straight from the stored item; with the handler detached, the Season_Id
            // assignment above did not reset it from the rate.
            StraddleSeasonsAction = _rateDemandItem.StraddleSeasonsAction;

            ContractUsed = _rateDemandItem.ContractUsed;
            HasCredit = _rateDemandItem.HasCredit;
            HasRatchets = _rateDemandItem.HasRatchets;
            HasTOUandMaxDemand = _rateDemandItem.HasTOUandMaxDemand;

            ProratedByDays = _rateDemandItem.ProratedByDays;
            IsProratedByDays = _rateDemandItem.IsProratedByDays;

            OnPeakActive = _rateDemandItem.OnPeakActive;
            OffPeakActive = _rateDemandItem.OffPeakActive;
            PartPeakActive = _rateDemandItem.PartPeakActive;
            SuperOffPeakActive = _rateDemandItem.SuperOffPeakActive;
            SuperOnPeakActive = _rateDemandItem.SuperOnPeakActive;

            // Runs after the scalar fields are copied; each child reads its own data from the same
            // entity.
            ReadTOUPeriods();

            // New items start dirty so the first Save persists them even without edits, while
            // loaded items start clean.
            _isDirty = _rateItemId == 0;

            // Re-enable auto-updates
            PropertyChanged += Record_PropertyChanged;

            if ((_season_Id > 0) != _isSeasonal)
            {
                IsSeasonal = _season_Id > 0;
            }
        }

        public void RefreshSeasonList()
        {
            // Depends on _rate already being set by GetRateDemandItem or CreateNewRateItem.
            _seasonList = _rate.GetSeasonList();
        }

        void ReadTOUPeriods()
        {
            foreach (var viewModel in _touPeriods.Values)
            {
                viewModel.ReadData(_rateDemandItem);
            }
        }

        void GetRateDemandItem()
        {
            if (_rateItemId != 0)
            {
                // Loads the stored item, then derives its rate and utility from it rather than
                // trusting the caller's rate id.
                _rateDemandItem = Application.DataReader.GetRateDemandItemById(_rateItemId);
                _rateId = _rateDemandItem.Rate.Id;
                _rate = Application.DataReader.GetRateById(_rateId);
                // The fully loaded utility supplies the TOU types whose default units ReadData
                // looks up.
                _utility = Application.DataReader.GetFullyLoadedUtility(_rate.RateGroup.Utility.Id);
            }
            else
                CreateNewRateItem();
        }

        /// <summary>
        /// Builds an in-memory item with defaults and does not save it. Only OnPeak starts active,
        /// and the straddle action is -1, the same value the change handler uses for non-seasonal
        /// items. With a zero rate id, the item is left null.
        /// </summary>
        void CreateNewRateItem()
        {
            if (_rateId != 0)
            {
                _rate = Application.DataReader.GetRateById(_rateId);
                _utility = Application.DataReader.GetFullyLoadedUtility(_rate.RateGroup.Utility.Id);
                _rateDemandItem = new RateDemandItem
                {
                    Name = "New Item",
                    Rate = _rate,
                    IsSeasonal = false,
                    Season_Id = 0,
                    EffectiveFrom = new DateTime(2000, 1, 1), EffectiveTo = new DateTime(2000, 12, 31),
                    ContractUsed = false,
                    HasCredit = false,
                    HasRatchets = false,
                    OnPeakActive = true,
                    OffPeakActive = false,
                    PartPeakActive = false,
                    SuperOffPeakActive = false,
                    SuperOnPeakActive = false,
                    HasTOUandMaxDemand = false,
                    IsProratedByDays = false,
                    StraddleSeasonsAction = -1
                };
            }
            else
            {
                _rateDemandItem = null;
            }
        }

        /// <summary>
        /// Unlike ReadData, this saves the new item at once with a single high-priority job, and
        /// returns false without sending anything when rateId is 0.
        /// </summary>
        public bool CreateAndSaveNewRateItem(long rateId)
        {
            _rateItemId = 0;
            _rateId = rateId;
            CreateNewRateItem();
            if (_rateDemandItem == null)
                return false;

            var job = new SaveUpdateJob(_rateDemandItem, PriorityType.High);
            var jobs = new List<IJob> { job };
            Application.DataEditor.SendJobsToServer(jobs);
            // Takes the item's Id as read after the job batch has been sent.
            _rateItemId = _rateDemandItem.Id;
            Application.Context.ProjectInfo.IsDirty = true;
            return true;
        }

        /// <summary>
        /// Reloads from storage, so ReadData overwrites any unsaved property edits.
        /// </summary>
        public void Refresh()
        {
            if (_rateItemId == 0 || _rateId == 0)
                return;
            ReadData(_rateItemId, _rateId);
        }

        public void Save(bool canCreateNode = false)
        {
            if (_rateDemandItem == null || !_isDirty)
                return;
            
            // Decided before any job is sent, from whether the entity still has no Id.
            bool createNode = _rateDemandItem.Id == 0;
            bool renamed = !_itemName.Equals(_originalName);
            // Copies the properties onto the entity so the save job queued below carries the
            // current values.
            CollectRateValues();
            var jobs = new List<IJob>();

            // We may need to delete some TOU Periods
            if (!OnPeakActive && _touPeriods[TouPeriod.OnPeak].TOUPeriodItem.Id > 0)
                jobs.Add(new DeleteJob(_touPeriods[TouPeriod.OnPeak].TOUPeriodItem, PriorityType.High));
            // Id > 0 means the period row already exists; an inactive period without a row needs
            // no delete.
            if (!OffPeakActive && _touPeriods[TouPeriod.OffPeak].TOUPeriodItem.Id > 0)
                jobs.Add(new DeleteJob(_touPeriods[TouPeriod.OffPeak].TOUPeriodItem, PriorityType.High));
            if (!PartPeakActive && _touPeriods[TouPeriod.PartPeak].TOUPeriodItem.Id > 0)
                jobs.Add(new DeleteJob(_touPeriods[TouPeriod.PartPeak].TOUPeriodItem, PriorityType.High));
            if (!SuperOffPeakActive && _touPeriods[TouPeriod.SuperOffPeak].TOUPeriodItem.Id > 0)
                jobs.Add(new DeleteJob(_touPeriods[TouPeriod.SuperOffPeak].TOUPeriodItem, PriorityType.High));
            if (!SuperOnPeakActive && _touPeriods[TouPeriod.SuperOnPeak].TOUPeriodItem.Id > 0)
                jobs.Add(new DeleteJob(_touPeriods[TouPeriod.SuperOnPeak].TOUPeriodItem, PriorityType.High));
            // The maximum-demand period is governed by HasTOUandMaxDemand rather than by an Active
            // flag.
            if (!HasTOUandMaxDemand && _touPeriods[TouPeriod.SumMax].TOUPeriodItem.Id > 0)
                jobs.Add(new DeleteJob(_touPeriods[TouPeriod.SumMax].TOUPeriodItem, PriorityType.High));

            // The item's save goes in the same batch, queued after the deletes.
            jobs.Add(new SaveUpdateJob(_rateDemandItem, PriorityType.High));
            Application.DataEditor.SendJobsToServer(jobs);

            // Save TOU Period Items
            if (OnPeakActive) _touPeriods[TouPeriod.OnPeak].Save();
            // Each active child saves its own period after the item's batch has been sent;
            // inactive periods are not saved.
            if (OffPeakActive) _touPeriods[TouPeriod.OffPeak].Save();
            if (PartPeakActive) _touPeriods[TouPeriod.PartPeak].Save();
            if (SuperOffPeakActive) _touPeriods[TouPeriod.SuperOffPeak].Save();
            if (SuperOnPeakActive) _touPeriods[TouPeriod.SuperOnPeak].Save();
            if (HasTOUandMaxDemand)
            {
                _touPeriods[TouPeriod.SumMax].Save();
            }

            // Cleared only after all saves are issued, so a later Save is a no-op until something
            // changes again.
            _isDirty = false;

            // The create-node path needs both a new item and caller permission. For example, plain
            // Save() on a new, renamed item sends a name-change message instead, and with no
            // rename it sends nothing.
            if (createNode && canCreateNode)
            {
                // The node label is the Demand display name, a colon and the item name, placed
                // under the rate's node.
                var message = ProjectTreeChangeMessage.MakeCreateNodeMessage(_rateDemandItem.Id,
                    typeof(RateDemandItem),
                    SmallUtils.GetDisplayAttribute(RateItemType.Demand) + ": " + _rateDemandItem.Name, _rateId, typeof (Rate), this);
                message.MakeSelected = false;
                Messages.Event.ProjectTreeChange.Send(message);
            }
            else if (renamed)
            {
                var message = ProjectTreeChangeMessage.MakeNameChangeMessage(_rateDemandItem.Id, typeof(RateDemandItem),
                    SmallUtils.GetDisplayAttribute(RateItemType.Demand) + ": " + ItemName, this);
                message.MakeSelected = false;
                Messages.Event.ProjectTreeChange.Send(message);
            }
        }

        /// <summary>
        /// Restores only the entity's name, not the other properties, and clears the dirty flag so
        /// a following Save does nothing.
        /// </summary>
        public void CancelChanges()
        {
            if (_rateDemandItem != null)
            {
                _rateDemandItem.Name = _originalName;
            }

            _isDirty = false;
        }

        /// <summary>
        /// Does nothing when no item exists, as happens after CreateNewRateItem with a zero rate
        /// id.
        /// </summary>
        void CollectRateValues()
        {
            // Get our values from the screen
            if (_rateDemandItem != null)
            {
                _rateDemandItem.Name = ItemName;
                _rateDemandItem.IsSeasonal = IsSeasonal;
                _rateDemandItem.Season_Id = Season_Id;
                _rateDemandItem.EffectiveFrom = EffectiveFrom;
                _rateDemandItem.EffectiveTo = EffectiveTo;
                
                _rateDemandItem.StraddleSeasonsAction = StraddleSeasonsAction;
                
                _rateDemandItem.IsProratedByDays = IsProratedByDays;
                _rateDemandItem.ProratedByDays = ProratedByDays;

                _rateDemandItem.ContractUsed = ContractUsed;
                _rateDemandItem.HasCredit = HasCredit;
                _rateDemandItem.HasRatchets = HasRatchets;
                _rateDemandItem.OnPeakActive = OnPeakActive;
                _rateDemandItem.OffPeakActive = OffPeakActive;
                _rateDemandItem.PartPeakActive = PartPeakActive;
                _rateDemandItem.SuperOffPeakActive = SuperOffPeakActive;
                _rateDemandItem.SuperOnPeakActive = SuperOnPeakActive;
                _rateDemandItem.HasTOUandMaxDemand = HasTOUandMaxDemand;
            }
        }

        /// <summary>
        /// Runs for every property notification, including those raised by the assignments inside
        /// it, which only mark the item dirty again.
        /// </summary>
        void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetDataDirty();
            if (e.PropertyName.Equals("ItemName"))
            {
                // Keeps the entity's name current as it is edited, not just at Save.
                _rateDemandItem.Name = ItemName;
            }

            if (e.PropertyName.Equals("Season_Id"))
            {
                // Uses the first season with a matching id; if none matches, as with id 0, the
                // dates stay as they were.
                foreach (var season in _seasonList)
                {
                    if (season.Season_Id == _season_Id)
                    {
                        EffectiveFrom = season.SeasonFrom;
                        EffectiveTo = season.SeasonTo;
                        break;
                    }
                }

                // For example, choosing season 2 copies the rate's straddle action, while clearing
                // the season back to 0 sets -1.
                StraddleSeasonsAction = (_season_Id > 0) ? _rate.StraddleSeasonsAction : -1;
            }
        }

        /// <summary>
        /// Saves with canCreateNode false, so a new item gets no create-node tree message from this
        /// path.
        /// </summary>
        public void BeforeNavigationChangeTask(NavigationChangeMessage obj)
        {
            Save();
        }

        /// <summary>
        /// Same as navigation: pending edits are saved before the editor changes.
        /// </summary>
        public void BeforeEditorChangeTask(EditorChangeMessage obj)
        {
            Save();
        }
    }
}
