/*
 * Edits the monthly charge and min/max limits of one rate across four season slots, and writes
 * them back as save or delete jobs. ReadData on the parent loads the rate, utility units and
 * rate-level settings, then has each season child load or create its stored item and switch on the
 * parent's shared flags for every kind of value above zero. Property changes on the parent or on
 * any child mark the parent dirty and the project dirty. Save sends a rate update if needed, then
 * saves each child, whose +1/-1/0 results decide whether a project tree node is requested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Extensions;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.ViewModel.Rates
{
    /// <summary>
    /// Parent view model: owns the rate-level settings, the eight Active flags shared by all
    /// seasons, the display units and the dirty flag.
    /// </summary>
    public class RateMaxMinMonthlyViewModel: BaseViewModel
    {
        long _rateId;
        Rate _rate;
        Utility _utility;

        /// <summary>
        /// Always holds four children, built in the constructor with season ids 1 to 4.
        /// </summary>
        ExtendedBindingList<RateMaxMinMonthlySeasonViewModel> _maxMinSeasons;
        RateSeason _allYearRateSeason;
        bool _monthlyChargeActive;
        bool _dailyChargeActive;
        bool _minConsumptionActive;
        bool _maxConsumptionActive;
        bool _minDemandActive;
        bool _maxDemandActive;
        bool _minTotalBillActive;
        bool _maxTotalBillActive;
        /// <summary>
        /// Copied from the rate in ReadData and compared with it again in Save, so the rate is only
        /// re-sent when one of these two differs.
        /// </summary>
        bool _prorateMonthlyCharge;
        int _billPeriodDeviation;
        /// <summary>
        /// Set through SetDataDirty; cleared at the end of ReadData, Save and CancelChanges. Save
        /// does nothing while it is false.
        /// </summary>
        bool _isDirty;

        public RateMaxMinMonthlyViewModel()
        {
            _maxMinSeasons = new ExtendedBindingList<RateMaxMinMonthlySeasonViewModel>();

            for (int ni = 1; ni <= 4; ni++)
            {
                // Each child keeps this parent to read the units and Active flags and to forward
                // dirty marks.
                RateMaxMinMonthlySeasonViewModel item = new RateMaxMinMonthlySeasonViewModel(ni, this);
                _maxMinSeasons.Add(item);
            }

            // Any property change raised on this object marks the data dirty, including changes
            // made by children while they read.
            this.PropertyChanged += Record_PropertyChanged;
        }

        public Utility Utility
        {
            get { return _utility; }
        }

        public ExtendedBindingList<RateMaxMinMonthlySeasonViewModel> MaxMinSeasons
        {
            get { return _maxMinSeasons; }
        }

        public RateSeason AllYearRateSeason
        {
            get { return _allYearRateSeason; }
        }

        /// <summary>
        /// The eight Active flags are not read from the rate: ReadData derives them, and
        /// CollectRateValues zeroes a season value whose flag is off.
        /// </summary>
        public bool MonthlyChargeActive
        {
            get { return _monthlyChargeActive; }
            set { Set<bool>("MonthlyChargeActive", ref _monthlyChargeActive, value); }
        }
        public bool DailyChargeActive
        {
            get { return _dailyChargeActive; }
            set { Set<bool>("DailyChargeActive", ref _dailyChargeActive, value); }
        }
        public bool MinConsumptionActive
        {
            get { return _minConsumptionActive; }
            set { Set<bool>("MinConsumptionActive", ref _minConsumptionActive, value); }
        }
        public bool MaxConsumptionActive
        {
            get { return _maxConsumptionActive; }
            set { Set<bool>("MaxConsumptionActive", ref _maxConsumptionActive, value); }
        }
        public bool MinDemandActive
        {
            get { return _minDemandActive; }
            set { Set<bool>("MinDemandActive", ref _minDemandActive, value); }
        }
        public bool MaxDemandActive
        {
            get { return _maxDemandActive; }
            set { Set<bool>("MaxDemandActive", ref _maxDemandActive, value); }
        }
        public bool MinTotalBillActive
        {
            get { return _minTotalBillActive; }
            set { Set<bool>("MinTotalBillActive", ref _minTotalBillActive, value); }
        }
        public bool MaxTotalBillActive
        {
            get { return _maxTotalBillActive; }
            set { Set<bool>("MaxTotalBillActive", ref _maxTotalBillActive, value); }
        }

        public bool ProrateMonthlyCharge
        {
            get { return _prorateMonthlyCharge; }
            set { Set<bool>("ProrateMonthlyCharge", ref _prorateMonthlyCharge, value); }
        }
        public int BillPeriodDeviation
        {
            get { return _billPeriodDeviation; }
            set { Set<int>("BillPeriodDeviation", ref _billPeriodDeviation, value); }
        }

        /// <summary>
        /// Filled in ReadData from the utility's default unit for the project's unit system;
        /// children show stored consumption values converted into this unit.
        /// </summary>
        public Unit ConsumptionUnit
        {
            get;
            private set;
        }
        public Unit DemandUnit
        {
            get;
            private set;
        }

        /// <summary>
        /// Loads one rate and refreshes every child; must run before Save, which uses _rate.
        /// </summary>
        public void ReadData(long rateId)
        {
            _rateId = rateId;
            _rate = Application.DataReader.GetRateById(_rateId);

            // The fully loaded utility is used because its TOU types and their default units are
            // read on the next lines.
            _utility = Application.DataReader.GetFullyLoadedUtility(_rate.RateGroup.Utility.Id);

            UnitSystem us = CacheManager.ProjectSettings.UnitSystem;
            ConsumptionUnit = Utility.UtilityTouTypes[TouType.Consumption].UtilityTouTypeDefaultUnits[us].DefaultUnit;
            DemandUnit = Utility.UtilityTouTypes[TouType.Demand].UtilityTouTypeDefaultUnits[us].DefaultUnit;

            // The first entry of the rate's season list is exposed as the all-year season.
            _allYearRateSeason = _rate.GetSeasonList()[0];

            _prorateMonthlyCharge = _rate.ProrateMonthlyCharge;
            _billPeriodDeviation = _rate.BillPeriodDeviation;

            // Flags are reset by field, so no change event fires. Children can only turn them on,
            // so without this reset a flag from an earlier rate would stay on.
            _monthlyChargeActive = false;
            _dailyChargeActive = false;
            _minConsumptionActive = false;
            _maxConsumptionActive = false;
            _minDemandActive = false;
            _maxDemandActive = false;
            _minTotalBillActive = false;
            _maxTotalBillActive = false;

            // Units are set above before this loop because each child converts its stored values
            // with them.
            foreach(RateMaxMinMonthlySeasonViewModel item in _maxMinSeasons)
            {
                item.ReadData(_rate);
            }

            // Cleared after the children because their flag assignments go through properties and
            // fire Record_PropertyChanged, which marks the data dirty during the read.
            _isDirty = false;
        }

        /// <summary>
        /// Also marks the whole project as changed; children call this through their own
        /// SetDataDirty.
        /// </summary>
        public void SetDataDirty()
        {
            _isDirty = true;
            Application.Context.ProjectInfo.IsDirty = true;
        }

        /// <summary>
        /// Writes changes only when dirty. canCreateNode lets a caller request a tree node for the
        /// max/min item the first time seasons are saved.
        /// </summary>
        public void Save(bool canCreateNode = false)
        {
            if (!_isDirty)
                return;

            int nonNullQueries = 0;
            int nonNullShouldBeGet = 0;

            if (_prorateMonthlyCharge != _rate.ProrateMonthlyCharge || _billPeriodDeviation != _rate.BillPeriodDeviation)
            {
                _rate.ProrateMonthlyCharge = _prorateMonthlyCharge;
                _rate.BillPeriodDeviation = _billPeriodDeviation;

                List<IJob> jobs = new List<IJob>();
                jobs.Add(new SaveUpdateJob(_rate, PriorityType.Normal));
                Application.DataEditor.SendJobsToServer(jobs);
            }

            foreach(RateMaxMinMonthlySeasonViewModel item in _maxMinSeasons)
            {
                // Counts items that had a database id before this save; the check runs before
                // item.Save for the same item.
                if (item.RateMaxMinMonthlyItem.Id > 0)
                    nonNullQueries++;

                nonNullShouldBeGet += item.Save();
            }

            // True only when no item existed before and the summed results are positive. Example:
            // no stored items, seasons 1 and 2 active: 0 existing and a sum of 2 give true. One
            // stored item gives 1 existing and false.
            bool needToAddNode = nonNullQueries == 0 && nonNullShouldBeGet > 0;

            _isDirty = false;

            if(needToAddNode && canCreateNode)
            {
                // Asks the tree to add a node of type RateMaxMinMonthlyItem under the rate, named
                // with the display attribute of Max_Min_Monthly.
                ProjectTreeChangeMessage msg = ProjectTreeChangeMessage.MakeCreateNodeMessage(_rateId,
                    typeof(RateMaxMinMonthlyItem), SmallUtils.GetDisplayAttribute<RateItemType>(RateItemType.Max_Min_Monthly), _rateId, typeof(Rate), this);
                // The node is added without moving the selection to it.
                msg.MakeSelected = false;
                Messages.Event.ProjectTreeChange.Send(msg);
            }

            // Set even when Save returned early from no item, because it is reached after any save
            // pass.
            Application.Context.ProjectInfo.IsDirty = true;
        }

        /// <summary>
        /// Only clears the dirty flag: edited values stay in the view model until the next
        /// ReadData, and the next Save skips them unless something is edited again.
        /// </summary>
        public void CancelChanges()
        {
            _isDirty = false;
        }

        /// <summary>
        /// Both navigation hooks save with canCreateNode false, so they never send the create-node
        /// message.
        /// </summary>
        public void BeforeNavigationChangeTask(NavigationChangeMessage obj)
        {
            Save();
        }

        public void BeforeEditorChangeTask(EditorChangeMessage obj)
        {
            Save();
        }

        private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetDataDirty();
        }

    }

    /// <summary>
    /// One season slot: holds the editable values for one season number and the stored item they
    /// map to.
    /// </summary>
    public class RateMaxMinMonthlySeasonViewModel : BaseViewModel
    {
        long _rateId;
        Rate _rate;
        RateMaxMinMonthlyViewModel _parentViewModel;

        /// <summary>
        /// Season number 1 to 4, given by the parent; used to look up the season, the active state
        /// and the stored item.
        /// </summary>
        int _season_Id;
        RateSeason _rateSeason;
        RateMaxMinMonthlyItem _rateMaxMinMonthlyItem;
        bool _seasonActive;
        string _seasonName;
        DateTime _effectiveFrom;
        DateTime _effectiveTo;
        double _monthlyCharge;
        double _dailyCharge;
        double _minConsumption;
        double _maxConsumption;
        double _minDemand;
        double _maxDemand;
        double _minTotalBill;
        double _maxTotalBill;

        public RateMaxMinMonthlySeasonViewModel(int seaosn_Id, RateMaxMinMonthlyViewModel parentViewModel)
        {
            _season_Id = seaosn_Id;
            _parentViewModel = parentViewModel;

            this.PropertyChanged += Record_PropertyChanged;
        }

        public int Season_Id
        {
            get { return _season_Id; }
        }
        /// <summary>
        /// Read from the rate for this season number. It is separate from SeasonActive, which
        /// decides whether the item is saved or deleted.
        /// </summary>
        public bool RateSeasonActive
        {
            get;
            private set;
        }
        public RateSeason RateSeason
        {
            get { return _rateSeason; }
        }
        public RateMaxMinMonthlyItem RateMaxMinMonthlyItem
        {
            get { return _rateMaxMinMonthlyItem; }
        }


        public bool SeasonActive
        {
            get { return _seasonActive; }
            set { Set<bool>("SeasonActive", ref _seasonActive, value); }
        }
        public string SeasonName
        {
            get { return _seasonName; }
            set { Set<string>("SeasonName", ref _seasonName, value); }
        }
        public DateTime EffectiveFrom
        {
            get { return _effectiveFrom; }
            set { Set<DateTime>("EffectiveFrom", ref _effectiveFrom, value); }
        }
        public DateTime EffectiveTo
        {
            get { return _effectiveTo; }
            set { Set<DateTime>("EffectiveTo", ref _effectiveTo, value); }
        }
        public double MonthlyCharge
        {
            get { return _monthlyCharge; }
            set { Set<double>("MonthlyCharge", ref _monthlyCharge, value); }
        }
        public double DailyCharge
        {
            get { return _dailyCharge; }
            set { Set<double>("DailyCharge", ref _dailyCharge, value); }
        }
        public double MinConsumption
        {
            get { return _minConsumption; }
            set { Set<double>("MinConsumption", ref _minConsumption, value); }
        }
        public double MaxConsumption
        {
            get { return _maxConsumption; }
            set { Set<double>("MaxConsumption", ref _maxConsumption, value); }
        }
        public double MinDemand
        {
            get { return _minDemand; }
            set { Set<double>("MinDemand", ref _minDemand, value); }
        }
        public double MaxDemand
        {
            get { return _maxDemand; }
            set { Set<double>("MaxDemand", ref _maxDemand, value); }
        }
        public double MinTotalBill
        {
            get { return _minTotalBill; }
            set { Set<double>("MinTotalBill", ref _minTotalBill, value); }
        }
        public double MaxTotalBill
        {
            get { return _maxTotalBill; }
            set { Set<double>("MaxTotalBill", ref _maxTotalBill, value); }
        }

        /// <summary>
        /// Both units come from the parent, so they are only set after the parent's ReadData has
        /// run.
        /// </summary>
        public Unit ConsumptionUnit
        {
            get { return _parentViewModel.ConsumptionUnit; }
        }
        public Unit DemandUnit
        {
            get { return _parentViewModel.DemandUnit; }
        }

        public void SetDataDirty()
        {
            _parentViewModel.SetDataDirty();
        } 
        
        /// <summary>
        /// Loads this season's item into the properties. The handler is detached so the assignments
        /// do not mark data dirty, but flag assignments on the parent still fire the parent's
        /// handler.
        /// </summary>
        public void ReadData(Rate rate)
        {
            this.PropertyChanged -= Record_PropertyChanged;

            _rateId = rate.Id;
            _rate = rate;


            // The season is looked up before GetRateMaxMinItem because a new item copies its name
            // and dates from it.
            _rateSeason = _rate.GetSeasonById(_season_Id);
            RateSeasonActive = _rate.GetSeasonActive(_season_Id);

            GetRateMaxMinItem();

            SeasonName = _rateMaxMinMonthlyItem.SeasonName;

            EffectiveFrom = _rateMaxMinMonthlyItem.EffectiveFrom;
            EffectiveTo = _rateMaxMinMonthlyItem.EffectiveTo;

            MonthlyCharge = _rateMaxMinMonthlyItem.MonthlyCharge;

            // Flags are only ever turned on here: if any one season has a monthly charge above
            // zero, the charge is active for all four.
            if (MonthlyCharge > 0)
                _parentViewModel.MonthlyChargeActive = true;

            DailyCharge = _rateMaxMinMonthlyItem.DailyCharge;

            if (DailyCharge > 0)
                _parentViewModel.DailyChargeActive = true;


            // Stored limits are converted to the display unit here; CollectRateValues converts
            // them back with ConvertFrom.
            MinConsumption = _rateMaxMinMonthlyItem.MinConsumption.ConvertTo(ConsumptionUnit);

            if (MinConsumption > 0)
                _parentViewModel.MinConsumptionActive = true;

            MaxConsumption = _rateMaxMinMonthlyItem.MaxConsumption.ConvertTo(ConsumptionUnit);

            if (MaxConsumption > 0)
                _parentViewModel.MaxConsumptionActive = true;

            MinDemand = _rateMaxMinMonthlyItem.MinDemand.ConvertTo(DemandUnit);

            if (MinDemand > 0)
                _parentViewModel.MinDemandActive = true;

            MaxDemand = _rateMaxMinMonthlyItem.MaxDemand.ConvertTo(DemandUnit);

            if (MaxDemand > 0)
                _parentViewModel.MaxDemandActive = true;

            MinTotalBill = _rateMaxMinMonthlyItem.MinTotalBill;

            if (MinTotalBill > 0)
                _parentViewModel.MinTotalBillActive = true;

            MaxTotalBill = _rateMaxMinMonthlyItem.MaxTotalBill;

            if (MaxTotalBill > 0)
                _parentViewModel.MaxTotalBillActive = true;

            this.PropertyChanged += Record_PropertyChanged;
        }

        /// <summary>
        /// Loads the stored item for this rate and season. When none exists it builds an unsaved
        /// one (Id 0) from the season, and only season 1 starts active. A stored item always starts
        /// active.
        /// </summary>
        private void GetRateMaxMinItem()
        {
            _rateMaxMinMonthlyItem = Application.DataReader.GetRateMaxMinItemByRateId(_rateId, _season_Id);

            if(_rateMaxMinMonthlyItem == null)
            {
                SeasonActive = _season_Id == 1;

                _rateMaxMinMonthlyItem = new RateMaxMinMonthlyItem()
                {
                    Rate = _rate,
                    SeasonNum = _season_Id,
                    SeasonName = _rateSeason.Name,
                    EffectiveFrom = _rateSeason.SeasonFrom,
                    EffectiveTo = _rateSeason.SeasonTo
                };
            }
            else
            {
                SeasonActive = true;
            }
        }

        /// <summary>
        /// Returns source when its flag is active and 0 otherwise, and marks data dirty when that
        /// result differs from target. Example: source 12.5, flag off, target 12.5 gives 0, which
        /// differs, so the data is marked dirty and 0 is returned.
        /// </summary>
        private double getCorrectValue(double source, double target, bool active)
        {
            double ret = active ? source : 0;

            if (!ret.Equals(target))
                SetDataDirty();

            return ret;
        }

        /// <summary>
        /// Copies the edited values into the item. Each value passes through getCorrectValue first,
        /// so values whose kind is switched off are written as 0 both to the property and to the
        /// item.
        /// </summary>
        private void CollectRateValues()
        {

            if (_rateMaxMinMonthlyItem != null)
            {
                _rateMaxMinMonthlyItem.SeasonNum = Season_Id;
                _rateMaxMinMonthlyItem.SeasonName = SeasonName;

                _rateMaxMinMonthlyItem.EffectiveFrom = EffectiveFrom;
                _rateMaxMinMonthlyItem.EffectiveTo = EffectiveTo;

                MonthlyCharge = getCorrectValue(MonthlyCharge, _rateMaxMinMonthlyItem.MonthlyCharge, _parentViewModel.MonthlyChargeActive);
                _rateMaxMinMonthlyItem.MonthlyCharge = MonthlyCharge;

                DailyCharge = getCorrectValue(DailyCharge, _rateMaxMinMonthlyItem.DailyCharge, _parentViewModel.DailyChargeActive);
                _rateMaxMinMonthlyItem.DailyCharge = DailyCharge;

                MinConsumption = getCorrectValue(MinConsumption, _rateMaxMinMonthlyItem.MinConsumption, _parentViewModel.MinConsumptionActive);
                // Consumption and demand are converted back from the display unit before they are
                // stored.
                _rateMaxMinMonthlyItem.MinConsumption = MinConsumption.ConvertFrom(ConsumptionUnit);

                MaxConsumption = getCorrectValue(MaxConsumption, _rateMaxMinMonthlyItem.MaxConsumption, _parentViewModel.MaxConsumptionActive);
                _rateMaxMinMonthlyItem.MaxConsumption = MaxConsumption.ConvertFrom(ConsumptionUnit);

                MinDemand = getCorrectValue(MinDemand, _rateMaxMinMonthlyItem.MinDemand, _parentViewModel.MinDemandActive);
                _rateMaxMinMonthlyItem.MinDemand = MinDemand.ConvertFrom(DemandUnit);

                MaxDemand = getCorrectValue(MaxDemand, _rateMaxMinMonthlyItem.MaxDemand, _parentViewModel.MaxDemandActive);
                _rateMaxMinMonthlyItem.MaxDemand = MaxDemand.ConvertFrom(DemandUnit);

                MinTotalBill = getCorrectValue(MinTotalBill, _rateMaxMinMonthlyItem.MinTotalBill, _parentViewModel.MinTotalBillActive);
                _rateMaxMinMonthlyItem.MinTotalBill = MinTotalBill;

                MaxTotalBill = getCorrectValue(MaxTotalBill, _rateMaxMinMonthlyItem.MaxTotalBill, _parentViewModel.MaxTotalBillActive);
                _rateMaxMinMonthlyItem.MaxTotalBill = MaxTotalBill;
            }


        }

        private bool SeasonIsNotEmpty()
        {
            return (MonthlyCharge > 0 ||
                DailyCharge > 0 ||
                MinConsumption > 0 ||
                MaxConsumption > 0 ||
                MinDemand > 0 ||
                MaxDemand > 0 ||
                MinTotalBill > 0 ||
                MaxTotalBill > 0);
        }

        /// <summary>
        /// Collects the values and queues one job. Returns +1 when the item is saved, -1 when an
        /// inactive item with a nonzero id is deleted, and 0 when there is no item or when an
        /// inactive item has never been stored.
        /// </summary>
        public int Save()
        {
            if (_rateMaxMinMonthlyItem == null)
                return 0;

            CollectRateValues();

            bool itemActive = SeasonActive;
            int ret = 0;

            List<IJob> jobs = new List<IJob>();

            if (itemActive)
            {
                jobs.Add(new SaveUpdateJob(_rateMaxMinMonthlyItem, PriorityType.Normal));
                ret++;
            }
            else if (_rateMaxMinMonthlyItem.Id != 0)
            {
                jobs.Add(new DeleteJob(_rateMaxMinMonthlyItem, PriorityType.Normal));
                ret--;
            }

            // Called even when the list is empty, that is when an inactive item has never been
            // stored.
            Application.DataEditor.SendJobsToServer(jobs);

            return ret;
        }


        /// <summary>
        /// Forwards every property change to the parent's dirty flag, except while ReadData has the
        /// handler detached.
        /// </summary>
        private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {


            SetDataDirty();
        }
    }
}
