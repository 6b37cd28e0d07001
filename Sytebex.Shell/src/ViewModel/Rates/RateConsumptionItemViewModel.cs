/*
 * Edits one consumption item of a rate and the time-of-use period entries beneath it. ReadData
 * loads a stored item, or builds a new one in memory for a rate, together with its rate and
 * utility. It copies the values into bindable properties and lets each child period view model
 * read its own data, with the change handler detached while it does so. After loading, every
 * property change marks the item and the project dirty, and choosing a season copies that season's
 * dates and straddle setting. Save writes the properties back, sends deletes and the item save as
 * one batch, then saves the active periods and updates the project tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Sytebex.Data;
using Sytebex.Data.Extensions;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.EditorBase;
using static Sytebex.Shell.Messages.Event;

namespace Sytebex.Shell.ViewModel.Rates {
    public class RateConsumptionItemViewModel : BaseViewModel {
        private long _rateItemId;
        private long _rateId;
        private Utility _utility;
        private Rate _rate;
        private RateConsumptionItem _rateConsumptionItem;
        /// <summary>
        /// One child view model per TouPeriod value except SumMax, keyed by the enum value; Save
        /// looks up the five peak periods here directly.
        /// </summary>
        private IDictionary<TouPeriod, RateConsumptionTOUPeriodViewModel> _touPeriods;
        private IList<RateSeason> _seasonList;
        /// <summary>
        /// Periods that the rate's demand items use, rebuilt by RefreshDemandTOUperios from the
        /// current rate.
        /// </summary>
        private BindingList<LookUpEntry<TouPeriod>> _demandTOUperiods;

        private string _itemName;
        /// <summary>
        /// Name as last loaded; Save compares _itemName against it to decide whether to send a
        /// rename message to the project tree.
        /// </summary>
        private string _originalName;
        private bool _isSeasonal;
        private int _season_Id;
        private DateTime _effectiveFrom;
        private DateTime _effectiveTo;
        private bool _onPeakActive;
        private bool _offPeakActive;
        private bool _partPeakActive;
        private bool _superOffPeakActive;
        private bool _superOnPeakActive;
        /// <summary>
        /// Set to -1 when the item has no season; otherwise the handler copies it from the rate.
        /// </summary>
        private int _straddleSeasonsAction;

        /// <summary>
        /// While false, Save sends nothing.
        /// </summary>
        private bool _isDirty;

        public RateConsumptionItemViewModel() {
            _touPeriods = new Dictionary<TouPeriod, RateConsumptionTOUPeriodViewModel>();
            foreach (TouPeriod val in Enum.GetValues(typeof(TouPeriod))) {
                // Skip max kw
                if (val == TouPeriod.SumMax) {
                    continue;
                }
                // Each child receives the enum's integer value minus one, along with this parent.
                RateConsumptionTOUPeriodViewModel viewmodel = new RateConsumptionTOUPeriodViewModel((int)val - 1, this);
                _touPeriods.Add(val, viewmodel);
            }

            _demandTOUperiods = new BindingList<LookUpEntry<TouPeriod>>();
            // Any property set now marks the item dirty, so ReadData detaches this handler while
            // it assigns the loaded values.
            PropertyChanged += Record_PropertyChanged;
        }

        public Utility Utility { get { return _utility; } }
        public Rate Rate { get { return _rate; } }
        public RateConsumptionItem RateConsumptionItem { get { return _rateConsumptionItem; } }
        public IDictionary<TouPeriod, RateConsumptionTOUPeriodViewModel> TOUPeriods { get { return _touPeriods; } }
        public IList<RateSeason> SeasonList { get { return _seasonList; } }
        public BindingList<LookUpEntry<TouPeriod>> DemandTOUperiods { get { return _demandTOUperiods; } }

        public string ItemName {
            get { return _itemName; }
            set { Set(() => ItemName, ref _itemName, value); }
        }

        public bool ItemNameChanged {
            // Calls Equals on _itemName, so it needs a non-null name, which ReadData supplies.
            get { return !_itemName.Equals(_originalName); }
        }

        public bool IsSeasonal {
            get { return _isSeasonal; }
            set { Set(() => IsSeasonal, ref _isSeasonal, value); }
        }

        public Unit ConsumptionUnit { get; private set; }
        public Unit DemandUnit { get; private set; }

        public event EventHandler AfterReadData;

        public int Season_Id {
            get {
                return _season_Id;
            }
            set {
                Set(() => Season_Id, ref _season_Id, value);
                // Keeps IsSeasonal tied to the id: a positive id sets it true, while zero or a
                // negative id sets it false.
                IsSeasonal = value > 0;
            }
        }

        public DateTime EffectiveFrom {
            get { return _effectiveFrom; }
            set { Set(() => EffectiveFrom, ref _effectiveFrom, value); }
        }

        public DateTime EffectiveTo {
            get { return _effectiveTo; }
            set { Set(() => EffectiveTo, ref _effectiveTo, value); }
        }

        public bool OnPeakActive {
            get { return _onPeakActive; }
            set { Set(() => OnPeakActive, ref _onPeakActive, value); }
        }
        public bool OffPeakActive {
            get { return _offPeakActive; }
            set { Set(() => OffPeakActive, ref _offPeakActive, value); }
        }
        public bool PartPeakActive {
            get { return _partPeakActive; }
            set { Set(() => PartPeakActive, ref _partPeakActive, value); }
        }
        public bool SuperOffPeakActive {
            get { return _superOffPeakActive; }
            set { Set(() => SuperOffPeakActive, ref _superOffPeakActive, value); }
        }
        public bool SuperOnPeakActive {
            get { return _superOnPeakActive; }
            set { Set(() => SuperOnPeakActive, ref _superOnPeakActive, value); }
        }

        public int StraddleSeasonsAction {
            get { return _straddleSeasonsAction; }
            set { Set(() => StraddleSeasonsAction, ref _straddleSeasonsAction, value); }
        }

        public void SetDataDirty() {
            _isDirty = true;
            // Marks both this editor and the whole project as having unsaved changes.
            Application.Context.ProjectInfo.IsDirty = true;
        }

        public void ReadData(long rateItemId, long rateId) {
            // Detached so that the loaded values neither mark the item dirty nor run the season
            // logic that overwrites the dates and the straddle action.
            PropertyChanged -= Record_PropertyChanged;

            _rateItemId = rateItemId;
            _rateId = rateId;

            // Must run first, because it sets _rate and _utility, which the season list, the
            // demand list and the unit lookups below all read.
            GetRateConsumptionItem();
            RefreshSeasonList();
            RefreshDemandTOUperios();
            
            UnitSystem unitSystem = CacheManager.ProjectSettings.UnitSystem;
            // Default units come from the utility's consumption and demand TOU types, chosen by
            // the project's unit system.
            ConsumptionUnit = Utility.UtilityTouTypes[TouType.Consumption].UtilityTouTypeDefaultUnits[unitSystem].DefaultUnit;
            DemandUnit = Utility.UtilityTouTypes[TouType.Demand].UtilityTouTypeDefaultUnits[unitSystem].DefaultUnit;

            // Stored before ItemName is assigned, so ItemNameChanged reads false right after
            // loading.
            _originalName = _rateConsumptionItem.Name;
            ItemName = _rateConsumptionItem.Name;
            IsSeasonal = _rateConsumptionItem.IsSeasonal;
            // The Season_Id setter derives IsSeasonal again from the id, replacing the flag that
            // was assigned just above.
            Season_Id = _rateConsumptionItem.Season_Id;
            EffectiveFrom = _rateConsumptionItem.EffectiveFrom;
            EffectiveTo = _rateConsumptionItem.EffectiveTo;
            StraddleSeasonsAction = _rateConsumptionItem.StraddleSeasonsAction;
            OnPeakActive = _rateConsumptionItem.OnPeakActive;
            OffPeakActive = _rateConsumptionItem.OffPeakActive;
            PartPeakActive = _rateConsumptionItem.PartPeakActive;
            SuperOffPeakActive = _rateConsumptionItem.SuperOffPeakActive;
            SuperOnPeakActive = _rateConsumptionItem.SuperOnPeakActive;

            ReadTOUPeriods();

            // A new item (id 0) starts dirty, so Save writes it even if the user changes nothing.
            _isDirty = _rateItemId == 0;
            PropertyChanged += Record_PropertyChanged;

            if ((_season_Id > 0) != _isSeasonal) {
                IsSeasonal = _season_Id > 0;
            }
            // Raised only after all values and child periods are loaded and the handler is
            // attached again.
            if (AfterReadData != null) {
                AfterReadData(this, EventArgs.Empty);
            }
        }

        public void RefreshSeasonList() {
            // Builds the list from whatever _rate currently holds, so it must run after the rate
            // has been loaded.
            _seasonList = RateExtensions.GetSeasonList(_rate);
        }

        public void RefreshDemandTOUperios() {
            // The list is cleared and refilled from every demand item, adding a Max kW entry when
            // an item has TOU and max demand, then one entry per active peak period, through
            // AddIfNotExists.
            _demandTOUperiods.Clear();
            foreach (RateDemandItem item in Rate.RateDemandItems) {
                if (item.HasTOUandMaxDemand) {
                    _demandTOUperiods.AddIfNotExists(new LookUpEntry<TouPeriod>(TouPeriod.SumMax, "Max kW"));
                }
                if (item.OnPeakActive) {
                    _demandTOUperiods.AddIfNotExists(new LookUpEntry<TouPeriod>(TouPeriod.OnPeak, SmallUtils.GetDisplayAttribute(TouPeriod.OnPeak)));
                }
                if (item.OffPeakActive) {
                    _demandTOUperiods.AddIfNotExists(new LookUpEntry<TouPeriod>(TouPeriod.OffPeak, SmallUtils.GetDisplayAttribute(TouPeriod.OffPeak)));
                }
                if (item.PartPeakActive) {
                    _demandTOUperiods.AddIfNotExists(new LookUpEntry<TouPeriod>(TouPeriod.PartPeak, SmallUtils.GetDisplayAttribute(TouPeriod.PartPeak)));
                }
                if (item.SuperOffPeakActive) {
                    _demandTOUperiods.AddIfNotExists(new LookUpEntry<TouPeriod>(TouPeriod.SuperOffPeak, SmallUtils.GetDisplayAttribute(TouPeriod.SuperOffPeak)));
                }
                if (item.SuperOnPeakActive) {
                    _demandTOUperiods.AddIfNotExists(new LookUpEntry<TouPeriod>(TouPeriod.SuperOnPeak, SmallUtils.GetDisplayAttribute(TouPeriod.SuperOnPeak)));
                }
            }
        }

        private void ReadTOUPeriods() {
            foreach (RateConsumptionTOUPeriodViewModel childViewModel in _touPeriods.Values) {
                childViewModel.ReadData(_rateConsumptionItem);
            }
        }

        private void GetRateConsumptionItem() {
            // When an item id is given, the item's own rate id replaces the rateId passed to
            // ReadData; with id 0, a new item is built for the given rate.
            if (_rateItemId != 0) {
                _rateConsumptionItem = Application.DataReader.GetRateConsumptionItemById(_rateItemId);
                _rateId = _rateConsumptionItem.Rate.Id;
                _rate = Application.DataReader.GetRateById(_rateId);
                _utility = Application.DataReader.GetFullyLoadedUtility(_rate.RateGroup.Utility.Id);
            } else {
                CreateNewRateItem();
            }
        }

        private void CreateNewRateItem() {
            // With neither an item id nor a rate id, the item stays null, and
            // CreateAndSaveNewRateItem returns false.
            if (_rateId != 0) {
                _rate = Application.DataReader.GetRateById(_rateId);
                _utility = Application.DataReader.GetFullyLoadedUtility(_rate.RateGroup.Utility.Id);
                // New items default to non-seasonal, a span from 1 Jan to 31 Dec, straddle action
                // -1, and on-peak as the only active period.
                _rateConsumptionItem = new RateConsumptionItem {
                    Name = "New Item",
                    Rate = _rate,
                    IsSeasonal = false,
                    Season_Id = 0,
                    EffectiveFrom = new DateTime(2000, 1, 1),
                    EffectiveTo = new DateTime(2000, 12, 31),
                    StraddleSeasonsAction = -1,
                    OnPeakActive = true,
                    OffPeakActive = false,
                    PartPeakActive = false,
                    SuperOffPeakActive = false,
                    SuperOnPeakActive = false
                };
            } else {
                _rateConsumptionItem = null;
            }
        }

        public bool CreateAndSaveNewRateItem(long rateId) {
            _rateItemId = 0;
            _rateId = rateId;
            CreateNewRateItem();
            if (_rateConsumptionItem == null) {
                return false;
            }

            // The new item is sent on its own, without any child periods, and its Id is read back
            // once the job has been sent.
            SaveUpdateJob saveConsumptionItem = new SaveUpdateJob(_rateConsumptionItem);
            List<IJob> jobs = new List<IJob> { saveConsumptionItem };
            Application.DataEditor.SendJobsToServer(jobs);
            _rateItemId = _rateConsumptionItem.Id;
            // Only the project is flagged; this view model's _isDirty is left as it was.
            Application.Context.ProjectInfo.IsDirty = true;

            return true;
        }

        public void Refresh() {
            // Only an item with both a stored item id and a rate id is reloaded; an unsaved new
            // item keeps its edits.
            if (_rateItemId == 0 || _rateId == 0) {
                return;
            }

            ReadData(_rateItemId, _rateId);
        }

        public void Save(bool canCreateNode = false) {
            // Nothing is sent when there is no item or no change since the last load or save.
            if (_rateConsumptionItem == null || !_isDirty) {
                return;
            }

            // Read before the jobs are sent, while a new item's Id is still 0.
            bool hasCreatedNewRecord = _rateConsumptionItem.Id == 0;
            bool nameHasChanged = !_itemName.Equals(_originalName);

            // The bindable values are copied into the entity before it is queued for saving.
            CollectRateValues();
            
            List<IJob> jobs = new List<IJob>();
            // A period that has been switched off is deleted only if it already exists in storage
            // (Id > 0); a period that was never stored needs no job.
            if (!OnPeakActive && _touPeriods[TouPeriod.OnPeak].TOUPeriodItem.Id > 0) {
                jobs.Add(new DeleteJob(_touPeriods[TouPeriod.OnPeak].TOUPeriodItem));
            }
            if (!OffPeakActive && _touPeriods[TouPeriod.OffPeak].TOUPeriodItem.Id > 0) {
                jobs.Add(new DeleteJob(_touPeriods[TouPeriod.OffPeak].TOUPeriodItem));
            }
            if (!PartPeakActive && _touPeriods[TouPeriod.PartPeak].TOUPeriodItem.Id > 0) {
                jobs.Add(new DeleteJob(_touPeriods[TouPeriod.PartPeak].TOUPeriodItem));
            }
            if (!SuperOffPeakActive && _touPeriods[TouPeriod.SuperOffPeak].TOUPeriodItem.Id > 0) {
                jobs.Add(new DeleteJob(_touPeriods[TouPeriod.SuperOffPeak].TOUPeriodItem));
            }
            if (!SuperOnPeakActive && _touPeriods[TouPeriod.SuperOnPeak].TOUPeriodItem.Id > 0) {
                jobs.Add(new DeleteJob(_touPeriods[TouPeriod.SuperOnPeak].TOUPeriodItem));
            }
            

            // The item save goes last in the same batch, after the deletes.
            jobs.Add(new SaveUpdateJob(_rateConsumptionItem));
            Application.DataEditor.SendJobsToServer(jobs);

            // Active periods are saved one by one after the batch, so each child sees the item as
            // it has just been saved.
            if (OnPeakActive) { _touPeriods[TouPeriod.OnPeak].Save(); }
            if (OffPeakActive) { _touPeriods[TouPeriod.OffPeak].Save(); }
            if (PartPeakActive) { _touPeriods[TouPeriod.PartPeak].Save(); }
            if (SuperOffPeakActive) { _touPeriods[TouPeriod.SuperOffPeak].Save(); }
            if (SuperOnPeakActive) { _touPeriods[TouPeriod.SuperOnPeak].Save(); }

            _isDirty = false;

            // Only one message is sent. A new item with canCreateNode true gets a node under its
            // rate; otherwise a changed name relabels the node, e.g. "<Consumption display name>:
            // Peak Energy".
            if (hasCreatedNewRecord && canCreateNode) {
                ProjectTreeChangeMessage message = ProjectTreeChangeMessage.MakeCreateNodeMessage(_rateConsumptionItem.Id, typeof(RateConsumptionItem), SmallUtils.GetDisplayAttribute(RateItemType.Consumption) + ": " + _rateConsumptionItem.Name, _rateId, typeof(Rate), this);
                message.MakeSelected = false;
                ProjectTreeChange.Send(message);
            } else if (nameHasChanged) {
                ProjectTreeChangeMessage message = ProjectTreeChangeMessage.MakeNameChangeMessage(_rateConsumptionItem.Id, typeof(RateConsumptionItem), SmallUtils.GetDisplayAttribute(RateItemType.Consumption) + ": " + ItemName, this);
                message.MakeSelected = false;
                ProjectTreeChange.Send(message);
            }
        }

        public void CancelChanges() {
            if (_rateConsumptionItem != null) {
                // Only the entity's name is restored; the bindable properties keep their edited
                // values, and with _isDirty false Save then skips them.
                _rateConsumptionItem.Name = _originalName;
            }
            _isDirty = false;
        }

        private void CollectRateValues() {
            if (_rateConsumptionItem != null) {
                _rateConsumptionItem.Name = ItemName;
                _rateConsumptionItem.IsSeasonal = IsSeasonal;
                _rateConsumptionItem.Season_Id = Season_Id;
                _rateConsumptionItem.EffectiveFrom = EffectiveFrom;
                _rateConsumptionItem.EffectiveTo = EffectiveTo;
                _rateConsumptionItem.StraddleSeasonsAction = StraddleSeasonsAction;
                _rateConsumptionItem.OnPeakActive = OnPeakActive;
                _rateConsumptionItem.OffPeakActive = OffPeakActive;
                _rateConsumptionItem.PartPeakActive = PartPeakActive;
                _rateConsumptionItem.SuperOffPeakActive = SuperOffPeakActive;
                _rateConsumptionItem.SuperOnPeakActive = SuperOnPeakActive;
            }
        }

        private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Every change marks the item dirty, including the cascaded sets of EffectiveFrom,
            // EffectiveTo and StraddleSeasonsAction below, which call this handler again.
            SetDataDirty();
            if (e.PropertyName.Equals("ItemName")) {
                // The name is pushed to the entity at once, so the entity shows the edited name
                // before Save runs.
                _rateConsumptionItem.Name = ItemName;
            }
            if (e.PropertyName.Equals("Season_Id")) {
                // The first season whose id matches supplies both dates; when none matches, for
                // example with id 0, the dates stay unchanged.
                foreach (RateSeason season in _seasonList) {
                    if (season.Season_Id == _season_Id) {
                        EffectiveFrom = season.SeasonFrom;
                        EffectiveTo = season.SeasonTo;
                        break;
                    }
                }
                // For example, choosing season 3 copies the rate's straddle action, and going back
                // to 0 resets it to -1.
                if (_season_Id > 0) {
                    StraddleSeasonsAction = _rate.StraddleSeasonsAction;
                } else {
                    StraddleSeasonsAction = -1;
                }
            }
        }

        public void BeforeNavigationChangeTask(NavigationChangeMessage obj) {
            // Uses the default canCreateNode of false, so a new item saved on navigation is not
            // added as a tree node here.
            Save();
        }

        public void BeforeEditorChangeTask(EditorChangeMessage obj) {
            Save();
        }
    }
}
