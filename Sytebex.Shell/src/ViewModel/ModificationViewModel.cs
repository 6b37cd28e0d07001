/*
 * Provides the editor state for one modification attached to a meter, mirroring the stored
 * Modification entity as bindable properties. ReadData loads the meter, its TOU types, the
 * modification and the matching tunings. It then derives period codes and grid columns, asks a
 * ModificationResolver for the computed items, and hands them to the items and modifier child view
 * models. Edits flow back through ReadUIValues or Save into the entity, and
 * SendModificationToDatabase queues delete and save jobs. Mode radio flags and ModificationType
 * are kept in step by SetModeToUI and ReadModeFromUI, and _isDirty decides whether Save does
 * anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Sytebex.BusinessLogic.Modifications;
using Sytebex.Data;
using Sytebex.Data.Extensions;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View;
using Sytebex.Shell.ViewModel.EditorBase;

namespace Sytebex.Shell.ViewModel
{
    /// <summary>
    /// The view model owns two child view models that receive this instance, and it shares the
    /// Modification entity, the tuning list and the computed items with them through ReadData
    /// calls.
    /// </summary>
    public class ModificationViewModel : BaseViewModel
    {
        #region Variables
        /// <summary>
        /// Local unsaved-changes flag. Save returns at once while it is false, and
        /// SendModificationToDatabase clears it after queuing the save job.
        /// </summary>
        private bool _isDirty = false;
        /// <summary>
        /// Snapshot of the meter's TOU type entries taken in ReadData. It is used to count demand
        /// and consumption periods, to build ManualDirect columns and period codes, and it is
        /// passed to the resolver.
        /// </summary>
        private List<MeterTouType> _meterTouTypes;

        /// <summary>
        /// Items computed by the resolver in GetModificationData, before any repeat count is
        /// applied. RefreshMinRepeatItemCount and ResolveManualTimePeriod index into this list to
        /// find repeat end dates.
        /// </summary>
        public List<ModificationItem> AllModificationItems;
        #endregion


        #region Properties
        public ModificationView ParentView { get; set; }
        private Meter _meter;
        public Meter Meter { get { return _meter; } }
        /// <summary>
        /// Tunings for the current tuning type, filtered by RefreshTuningList on the SumMax rule
        /// and the bill-matching rule. In non-ManualDirect modes this list drives both the period
        /// codes and the column pairs.
        /// </summary>
        private List<Tuning> _tunings;

        public IList<Tuning> Tunings
        {
            get { return _tunings; }
        }


        /// <summary>
        /// Entity being edited. It is set once per ReadData, either read from the data reader with
        /// its modifiers and items or created and saved as a new record.
        /// </summary>
        public Modification Modification { get; private set; }

        /// <summary>
        /// Column definitions for the items grid, rebuilt by RefreshModItemsColumnList as
        /// percentage and offset pairs per TOU type and period.
        /// </summary>
        private List<ModificationItemColumn> _modificationItemColumnList;
        public List<ModificationItemColumn> ModificationItemColumnList { get { return _modificationItemColumnList; } }

        private string _name;
        /// <summary>
        /// One lookup entry per ModificationPeriodKind enum value, filled in the constructor with
        /// the enum member name as its text.
        /// </summary>
        public BindingList<LookUpEntry<ModificationPeriodKind>> ModificationPeriods { get; }

        public string Name
        {
            get
            {
                return _name;
            }
            // Only when a Modification is loaded and the new name differs from the stored entity
            // name is the bill-matching flag recomputed and the page marked dirty. For example,
            // with a stored name "Foo", setting "Bar" marks dirty. Setting "Foo" back marks
            // nothing, but leaves any earlier dirty flag in place.
            set
            {
                if (Modification != null)
                {
                    if (value != Modification.Name)
                    {
                        // The comparison is case-insensitive against the resource string, so any
                        // casing of the bill-matching name turns the flag on, and a null name
                        // turns it off.
                        _isBillMatching = value != null && value.ToLower() == Strings.BillMatching.ToLower();

                        SetDataDirty();
                    }
                }
                Set(() => Name, ref _name, value);
            }
        }

        private string _description;
        public string Description
        {
            get
            {
                return _description;
            }
            // Unlike Name, the backing field is assigned first and the new value is then compared
            // with the stored entity description to decide on dirty marking.
            set
            {
                Set(() => Description, ref _description, value);
                if (Modification != null)
                {
                    if (_description != Modification.Description)
                    {
                        SetDataDirty();
                    }
                }
            }
        }

        private DateTime _startDate;
        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                Set(() => StartDate, ref _startDate, value);
            }
        }

        private DateTime _endDate;
        public DateTime EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                Set(() => EndDate, ref _endDate, value);
            }
        }

        private bool _AddEventOnMeter;
        public bool AddEventOnMeter
        {
            get
            {
                return _AddEventOnMeter;
            }
            set
            {
                Set(() => AddEventOnMeter, ref _AddEventOnMeter, value);
            }
        }

        private bool _AddEventOnArea;
        public bool AddEventOnArea
        {
            get
            {
                return _AddEventOnArea;
            }
            set
            {
                Set(() => AddEventOnArea, ref _AddEventOnArea, value);
            }
        }

        private bool _AddEventOnSite;
        public bool AddEventOnSite
        {
            get
            {
                return _AddEventOnSite;
            }
            set
            {
                Set(() => AddEventOnSite, ref _AddEventOnSite, value);
            }
        }

        private bool _AddEventOnProject;
        public bool AddEventOnProject
        {
            get
            {
                return _AddEventOnProject;
            }
            set
            {
                Set(() => AddEventOnProject, ref _AddEventOnProject, value);
            }
        }

        private bool _isUtilityCost;
        public bool IsUtilityCost
        {
            get
            {
                return _isUtilityCost;
            }
            set
            {
                Set(() => IsUtilityCost, ref _isUtilityCost, value);
            }
        }

        private bool _hasDemand;
        public bool HasDemand
        {
            get
            {
                return _hasDemand;
            }
            set
            {
                Set(() => HasDemand, ref _hasDemand, value);
            }
        }

        private bool _isMultiTOU;
        public bool IsMultiTOU
        {
            get
            {
                return _isMultiTOU;
            }
            set
            {
                Set(() => IsMultiTOU, ref _isMultiTOU, value);
            }
        }

        private int _consumptionPeriodCode;
        public int ConsumptionPeriodCode
        {
            get
            {
                return _consumptionPeriodCode;
            }
            set
            {
                Set(() => ConsumptionPeriodCode, ref _consumptionPeriodCode, value);
            }
        }

        private int _demandPeriodCode;
        public int DemandPeriodCode
        {
            get
            {
                return _demandPeriodCode;
            }
            set
            {
                Set(() => DemandPeriodCode, ref _demandPeriodCode, value);
            }
        }

        public int SupplyPeriodCode { get; set; }

        public int PowerFactorPeriodCode { get; set; }

        private bool _isMatchExludedBills;
        public bool IsMatchExludedBills
        {
            get
            {
                return _isMatchExludedBills;
            }
            set
            {
                Set(() => IsMatchExludedBills, ref _isMatchExludedBills, value);
            }
        }

        private bool _isMatchIncludedBills;
        public bool IsMatchIncludedBills
        {
            get
            {
                return _isMatchIncludedBills;
            }
            set
            {
                Set(() => IsMatchIncludedBills, ref _isMatchIncludedBills, value);
            }
        }

        public bool IsLoaded { get; set; }

        private bool _isApplyingToConsumption;
        public bool IsApplyingToConsumption
        {
            get
            {
                return _isApplyingToConsumption;
            }
            set
            {
                Set(() => IsApplyingToConsumption, ref _isApplyingToConsumption, value);
            }
        }

        private bool _isApplyingToDemand;
        public bool IsApplyingToDemand
        {
            get
            {
                return _isApplyingToDemand;
            }
            set
            {
                Set(() => IsApplyingToDemand, ref _isApplyingToDemand, value);
            }
        }

        private bool _isApplyingToYear1Baseline;
        public bool IsApplyingToYear1Baseline
        {
            get
            {
                return _isApplyingToYear1Baseline;
            }
            set
            {
                Set(() => IsApplyingToYear1Baseline, ref _isApplyingToYear1Baseline, value);
            }
        }

        public ModificationDemandKind DemandKind { get; set; }

        private ModificationPeriodKind _timePeriodKind;

        public ModificationPeriodKind TimePeriodKind
        {
            get
            {
                return _timePeriodKind;
            }
            set
            {
                Set(() => TimePeriodKind, ref _timePeriodKind, value);
            }
        }

        private int _repeatItemCount;

        public int RepeatItemCount
        {
            get
            {
                return _repeatItemCount;
            }
            set
            {
                Set("RepeatItemCount", ref _repeatItemCount, value);
            }
        }

        private int _minRepeatItemCount;
        public int MinRepeatItemCount
        {
            get
            {
                return _minRepeatItemCount;
            }
            set
            {
                Set("MinRepeatItemCount", ref _minRepeatItemCount, value);
                RaisePropertyChanged("MinRepeatItemCount");
            }
        }

        private DateTime _repeatItemsThrough;
        public DateTime RepeatItemsThrough
        {
            get
            {
                return _repeatItemsThrough;
            }
            set
            {
                Set(() => RepeatItemsThrough, ref _repeatItemsThrough, value);
            }
        }

        private string _notes;
        public string Notes
        {
            get
            {
                return _notes;
            }
            set
            {
                Set(() => Notes, ref _notes, value);
            }
        }

        public ModificationModifierViewModel ModifierViewModel { get; private set; }

        public ModificationItemsViewModel ModificationItemsViewModel { get; private set; }

        private ModificationKind _modificationType;
        public ModificationKind ModificationType
        {
            get
            {
                return _modificationType;
            }
            // The side effects run only on a real change. Every mode except ManualDirect turns on
            // IsShowingInTuningContract and, when a meter is loaded, copies the meter's
            // tune-by-sum-TOU flag into IsApplyingToSumTOUonly.
            set
            {
                ModificationKind oldValue = _modificationType;
                if (oldValue != value)
                {
                    Set(() => ModificationType, ref _modificationType, value);
                    if (oldValue != _modificationType)
                    {
                        IsShowingInTuningContract = (_modificationType != ModificationKind.ManualDirect);
                        if (_modificationType != ModificationKind.ManualDirect)
                        {
                            if (Meter != null)
                            {
                                IsApplyingToSumTOUonly = Meter.IsTuneBySumTou;
                            }
                        }
                    }
                }
            }
        }

        private TuningType _tuningType;
        public TuningType TuningType
        {
            get
            {
                return _tuningType;
            }
            // The tuning list is refreshed before the backing field changes, so RefreshTuningList
            // must be given the new value rather than read _tuningType. ReadData sets
            // skipTuningRefresh to suppress this and refreshes explicitly instead.
            set
            {
                if (_tuningType != value)
                {
                    if (!skipTuningRefresh) RefreshTuningList(value);
                }
                Set(() => TuningType, ref _tuningType, value);
            }
        }
        //this is if the modification is called 'Bill Matching'
        private bool _isBillMatching;

        //this is necessary to cover special case when model is being updated due to 
        //Change in one of the radio buttons.
        bool isModeUpdating;
        /// <summary>
        /// Read-only; the value changes only through the Name setter or ReadData, both comparing
        /// the name with the bill-matching resource string.
        /// </summary>
        public bool IsBillMatching
        {
            get
            {
                return _isBillMatching;
            }
        }

        private bool _isManualRegressionMode;
        public bool IsManualRegressionMode
        {
            get
            {
                return _isManualRegressionMode;
            }
            set
            {
                // Each of the four mode radio flags feeds back into ModificationType only when Set
                // reports an actual change, and ReadModeFromUI ignores the call while SetModeToUI
                // is rewriting the flags.
                if (Set(() => IsManualRegressionMode, ref _isManualRegressionMode, value))
                {
                    ReadModeFromUI();
                }
            }
        }

        private bool _isManualDirectMode;
        public bool IsManualDirectMode
        {
            get
            {
                return _isManualDirectMode;
            }
            set
            {
                if (Set(() => IsManualDirectMode, ref _isManualDirectMode, value))
                {
                    ReadModeFromUI();
                }
            }
        }

        private bool _isAutomaticAbsolute;
        public bool IsAutomaticAbsoluteMode
        {
            get
            {
                return _isAutomaticAbsolute;
            }
            set
            {
                if (Set(() => IsAutomaticAbsoluteMode, ref _isAutomaticAbsolute, value))
                {
                    ReadModeFromUI();
                }
            }
        }

        private bool _isAutomaticFractionalMode;

        public bool IsAutomaticFractionalMode
        {
            get
            {
                return _isAutomaticFractionalMode;
            }
            set
            {
                if (Set(() => IsAutomaticFractionalMode, ref _isAutomaticFractionalMode, value))
                {
                    ReadModeFromUI();
                }
            }
        }

        private bool _isDemandLikeConsumption;
        public bool IsDemandLikeConsumption
        {
            get
            {
                return _isDemandLikeConsumption;
            }
            set
            {
                // The two demand radio flags work the same way through ReadDemandModeFromUI, which
                // has no reentrancy guard.
                if (Set(() => IsDemandLikeConsumption, ref _isDemandLikeConsumption, value))
                {
                    ReadDemandModeFromUI();
                }
            }
        }

        private bool _isDemandYearly;
        public bool IsDemandYearly
        {
            get
            {
                return _isDemandYearly;
            }
            set
            {
                if (Set(() => IsDemandYearly, ref _isDemandYearly, value))
                {
                    ReadDemandModeFromUI();
                }
            }
        }

        private bool _isAccountForLeapYears;
        public bool IsAccountForLeapYears
        {
            get
            {
                return _isAccountForLeapYears;
            }
            set
            {
                Set(() => IsAccountForLeapYears, ref _isAccountForLeapYears, value);
            }
        }

        private bool _isShowingInTuningContract;
        public bool IsShowingInTuningContract
        {
            get
            {
                return _isShowingInTuningContract;
            }
            set
            {
                Set(() => IsShowingInTuningContract, ref _isShowingInTuningContract, value);
            }
        }

        private bool _isApplyingToSumTOUonly;
        public bool IsApplyingToSumTOUonly
        {
            get
            {
                return _isApplyingToSumTOUonly;
            }
            set
            {
                Set(() => IsApplyingToSumTOUonly, ref _isApplyingToSumTOUonly, value);
            }
        }

        public string Utility { get; private set; }
        #endregion
        /// <summary>
        /// When true, the TuningType setter does not rebuild the tuning list; ReadData sets it
        /// around its own assignment and resets it in a finally block.
        /// </summary>
        bool skipTuningRefresh = false;




        #region Constructors
        /// <summary>
        /// Sets up the child view models, the empty item list, the registered property names and
        /// the period lookup. No meter or modification is loaded until ReadData runs, so most other
        /// members must not be used before that.
        /// </summary>
        public ModificationViewModel()
        {
            IsLoaded = false;
            this.ModificationItemsViewModel = new ModificationItemsViewModel(this);
            this.ModifierViewModel = new ModificationModifierViewModel(this);
            AllModificationItems = new List<ModificationItem>();
            RegisterProperty("Name");
            RegisterProperty("Description");
            RegisterProperty("MinRepeatItemCount");
            RegisterProperty("TuningType");
            // Enum.GetValues returns the enum values in order, so the lookup lists the period
            // kinds in their declared numeric order.
            this.ModificationPeriods = new BindingList<LookUpEntry<ModificationPeriodKind>>();
            foreach (int curEnumValue in Enum.GetValues(typeof(ModificationPeriodKind)).Cast<int>())
            {
                //ModificationPeriodKind is an Enum.
                ModificationPeriods.Add(new LookUpEntry<ModificationPeriodKind>((ModificationPeriodKind)curEnumValue, Enum.GetName(typeof(ModificationPeriodKind), curEnumValue)));
            }
            _modificationItemColumnList = new List<ModificationItemColumn>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Marks both this page and the whole project as changed. Only the local flag is cleared
        /// again later, on save or at the end of ReadData.
        /// </summary>
        public void SetDataDirty()
        {
            _isDirty = true;
            Application.Context.ProjectInfo.IsDirty = true;
        }

        /// <summary>
        /// Picks the first set flag in the order ManualDirect, AutomaticAbsolute,
        /// AutomaticFractional, ManualRegression. If none is set, ModificationType keeps its value,
        /// which covers the moment a radio flag is cleared before its sibling is set.
        /// </summary>
        public void ReadModeFromUI()
        {
            if (isModeUpdating)
            {
                //values are being updated in this routine through the SetModeToUI command, so there is no need to process this
                return;
            }
            if (IsManualDirectMode)
            {
                this.ModificationType = ModificationKind.ManualDirect;
            }
            else if (IsAutomaticAbsoluteMode)
            {
                this.ModificationType = ModificationKind.AutomaticAbsolute;
            }
            else if (IsAutomaticFractionalMode)
            {
                this.ModificationType = ModificationKind.AutomaticFractional;
            }
            else if (IsManualRegressionMode)
            {
                this.ModificationType = ModificationKind.ManualRegression;
            }
        }

        /// <summary>
        /// The flag makes ReadModeFromUI return early. Otherwise each of the four assignments below
        /// would trigger it one at a time, so intermediate flag combinations could be written back
        /// into ModificationType.
        /// </summary>
        public void SetModeToUI()
        {
            isModeUpdating = true;

            try
            {
                IsManualDirectMode = (this.ModificationType == ModificationKind.ManualDirect);
                IsAutomaticAbsoluteMode = (this.ModificationType == ModificationKind.AutomaticAbsolute);
                IsAutomaticFractionalMode = (this.ModificationType == ModificationKind.AutomaticFractional);
                IsManualRegressionMode = (this.ModificationType == ModificationKind.ManualRegression);
            }
            finally
            {
                isModeUpdating = false;
            }
        }

        /// <summary>
        /// The flags are written in the order LikeConsumption then Yearly. Whatever intermediate
        /// combination occurs, ReadDemandModeFromUI ends up reading back the same DemandKind that
        /// is being shown.
        /// </summary>
        public void SetDemandModeToUI()
        {
            IsDemandLikeConsumption = (this.DemandKind == ModificationDemandKind.DemandLikeConsumption);
            IsDemandYearly = (this.DemandKind == ModificationDemandKind.DemandYearly);
        }

        /// <summary>
        /// LikeConsumption takes priority if both flags are set; if neither is set, DemandKind is
        /// left unchanged.
        /// </summary>
        public void ReadDemandModeFromUI()
        {
            if (IsDemandLikeConsumption)
            {
                this.DemandKind = ModificationDemandKind.DemandLikeConsumption;
            }
            else if (IsDemandYearly)
            {
                this.DemandKind = ModificationDemandKind.DemandYearly;
            }
        }
        /// <summary>
        /// Order matters throughout this method. The meter and TOU types must be known before the
        /// demand checks. The applying-to flags must be set before the tuning list is filtered. The
        /// tunings must exist before the period codes and columns are built, and the columns must
        /// exist before the items grid is loaded.
        /// </summary>
        public void ReadData(long modificationId, long meterId)
        {
            IsLoaded = false;
            // The meter is required; its MeterTouTypes values are read immediately, and _meter is
            // used by the column, tuning and resolver code later.
            _meter = Application.DataReader.GetMeterById(meterId);
            this._meterTouTypes = _meter.MeterTouTypes.Values.ToList();

            // A zero id means a new modification. A record is created and saved at once with
            // default values (ManualDirect, PreRetrofit, both applying flags on, zero period
            // codes), so the later steps always have an Id to work with.
            if (modificationId != 0)
            {
                this.Modification = Application.DataReader.GetModificationById(modificationId);
                this.Modification.ModificationModifierMembers = Application.DataReader.GetModificationModifiers(modificationId);
                this.Modification.ModificationItems = Application.DataReader.GetModificationItems(modificationId);
            }
            else
            {
                this.Modification = Application.DataEditor.CreateAndSaveModificationEntity(meterId, "New Modification", "", ModificationKind.ManualDirect, TuningType.PreRetrofit, true, true, 0, 0);
            }

            // Name is assigned while Modification already holds the same name, so the Name setter
            // does not mark the page dirty here.
            Name = Modification.Name;
            Description = Modification.Description;
            // The backing fields are written directly, so the ModificationType setter side effects
            // (tuning-contract and sum-TOU flags) do not fire during load; SetModeToUI later syncs
            // the remaining radio flags.
            _modificationType = Modification.ModificationType;
            _isManualDirectMode = (_modificationType == ModificationKind.ManualDirect);
            _isBillMatching = Name.ToLower() == Strings.BillMatching.ToLower();

            Utility = _meter.Utility.Name;

            _hasDemand = false;
            _isMultiTOU = false;
            // The enabled demand periods are counted. For example, a demand TOU type with on-peak
            // and off-peak gives 2, so the meter has demand and is multi-TOU; with only on-peak it
            // gives 1, which means demand but not multi-TOU.
            int numberOfTOUTypes = 0;
            MeterTouType demandTOU = _meterTouTypes.Where(x => x.TouType == TouType.Demand).FirstOrDefault();
            if (demandTOU != null)
            {
                numberOfTOUTypes = (demandTOU.HasOnPeak ? 1 : 0) +
                             (demandTOU.HasOffPeak ? 1 : 0) +
                             (demandTOU.HasPartPeak ? 1 : 0) +
                             (demandTOU.HasSuperOffPeak ? 1 : 0) +
                             (demandTOU.HasSuperOnPeak ? 1 : 0);
            }

            _hasDemand = (numberOfTOUTypes > 0);
            _isMultiTOU = (numberOfTOUTypes > 1);

            // The same count is taken for consumption and can only add the multi-TOU flag. If
            // there is no consumption entry, the demand count stays in the variable and the check
            // below simply repeats the demand result.
            demandTOU = _meterTouTypes.Where(x => x.TouType == TouType.Consumption).FirstOrDefault();
            if (demandTOU != null)
            {
                numberOfTOUTypes = (demandTOU.HasOnPeak ? 1 : 0) +
                             (demandTOU.HasOffPeak ? 1 : 0) +
                             (demandTOU.HasPartPeak ? 1 : 0) +
                             (demandTOU.HasSuperOffPeak ? 1 : 0) +
                             (demandTOU.HasSuperOnPeak ? 1 : 0);
            }
            if (numberOfTOUTypes > 1)
            {
                _isMultiTOU = true;
            }

            // These flags must be set before RefreshTuningList, which reads their backing fields
            // to decide which TOU types bill matching may use. Demand is forced off when the meter
            // has no demand periods.
            IsApplyingToConsumption = Modification.IsApplyingToConsumption;
            IsApplyingToDemand = Modification.IsApplyingToDemand && _hasDemand;

            // The setter refresh is suppressed and RefreshTuningList is called directly. This way
            // the list is built even when the loaded tuning type equals the current default value
            // and the setter would see no change.
            skipTuningRefresh = true;
            try
            {
                TuningType = Modification.TuningType;
                RefreshTuningList(_tuningType);
            }
            finally
            {
                skipTuningRefresh = false;
            }

            StartDate = Modification.StartDate;
            EndDate = Modification.EndDate;

            AddEventOnMeter = Modification.AddEventOnMeter;
            AddEventOnArea = Modification.AddEventOnArea;
            AddEventOnSite = Modification.AddEventOnSite;
            AddEventOnProject = Modification.AddEventOnProject;

            IsUtilityCost = Modification.IsUtilityCost;

            IsApplyingToSumTOUonly = Modification.IsApplyingToSumTOUonly;
            // The stored period codes go straight into the backing fields. When both are zero or
            // the mode is ManualDirect, they are recomputed from the tunings or meter TOU types
            // instead of being taken as stored.
            this._consumptionPeriodCode = Modification.ConsumptionPeriod;
            this._demandPeriodCode = Modification.DemandPeriod;
            if (this._consumptionPeriodCode + this._demandPeriodCode == 0 || _modificationType == ModificationKind.ManualDirect)
            {
                //this was forgotten on the db record, reassign from _meterTouTypes
                GetTouPeriodCodesFromMeterData();
            }
            this.SupplyPeriodCode = Modification.SupplyPeriod;
            this.PowerFactorPeriodCode = Modification.PowerFactorPeriod;

            this.DemandKind = Modification.DemandKind;

            IsMatchExludedBills = Modification.IsMatchExludedBills;
            IsMatchIncludedBills = Modification.IsMatchIncludedBills;

            IsApplyingToConsumption = Modification.IsApplyingToConsumption;
            IsApplyingToDemand = Modification.IsApplyingToDemand && _hasDemand;
            IsAccountForLeapYears = Modification.IsAccountForLeapYears;
            IsShowingInTuningContract = Modification.IsShowingInTuningContract;
            IsApplyingToSumTOUonly = Modification.IsApplyingToSumTOUonly;

            //special override case since older database had a bug that did not set this field true when it was TOP
            IsApplyingToYear1Baseline = Modification.IsApplyingToYear1Baseline || this.TuningType == TuningType.Year1Baseline;

            //this overrides this field in the special case of Absolute and Fractional.
            bool forceDirty = false;
            // Absolute and fractional automatic modifications are forced to a yearly time period.
            // Because that differs from the stored record, the load ends dirty so the next Save
            // writes the correction.
            if ((ModificationType != ModificationKind.ManualDirect) &&
                (ModificationType != ModificationKind.ManualRegression) &&
                (Modification.TimePeriodKind != ModificationPeriodKind.Yearly))
            {
                this.TimePeriodKind = ModificationPeriodKind.Yearly;
                forceDirty = true;
            }
            else
            {
                this.TimePeriodKind = Modification.TimePeriodKind;
            }

            // These three values go through their setters, which do not mark the page dirty.
            RepeatItemCount = Modification.RepeatItemCount;
            RepeatItemsThrough = Modification.RepeatItemsThrough;
            Notes = Modification.Notes;

            // The radio flags are synced only after DemandKind and ModificationType are final.
            // SetModeToUI's guard keeps the mode flags from changing the type again.
            SetDemandModeToUI();
            SetModeToUI();

            // Columns are built from the tunings and period codes set above and are passed to the
            // items view model below.
            RefreshModItemsColumnList();

            // IsLoaded is still false here, so the resolver uses the modifiers read from the
            // database rather than the grid contents.
            GetModificationData();

            var manualItems = ModificationItemsViewModel.CollectManualItemsFromGrid(Modification);
            this.ModificationItemsViewModel.ReadData(this.ModificationType, Modification.RepeatItemCount, AllModificationItems, manualItems, ModificationItemColumnList);

            ModifierViewModel.ReadData();
            // This discards any dirty marking made during load, including one from
            // GetModificationData adjusting the repeat count, although the project-level flag
            // stays set. Only the yearly correction keeps the page dirty.
            _isDirty = forceDirty;

            IsLoaded = true;

            //this is here to cause the gr set up to run 
            HasDemand = _hasDemand;
        }



        /// <summary>
        /// Builds each period code as the sum of TouPeriodBitCode values for the periods involved.
        /// TouPeriodBitCode.Contains is later used to test membership in that sum. Nothing is done
        /// until the tuning list exists.
        /// </summary>
        public void GetTouPeriodCodesFromMeterData()
        {
            if (_tunings == null) return;

            // In automatic and regression modes, the periods come from the filtered tunings. A
            // tuning only counts when it is bill-matched or this modification is not the
            // bill-matching one.
            if (ModificationType != ModificationKind.ManualDirect)
            {
                _consumptionPeriodCode = 0;
                foreach (Tuning curTuning in _tunings.Where(x => x.TouType == TouType.Consumption && (x.IsBillMatched || !_isBillMatching)))
                {
                    _consumptionPeriodCode += TouPeriodBitCode.GetBitCode(curTuning.TouPeriod);
                }
                _demandPeriodCode = 0;
                foreach (Tuning curTuning in _tunings.Where(x => x.TouType == TouType.Demand && (x.IsBillMatched || !_isBillMatching)))
                {
                    _demandPeriodCode += TouPeriodBitCode.GetBitCode(curTuning.TouPeriod);
                }
            }
            else
            {
                // In ManualDirect mode, the periods come from the meter's TOU flags instead. With
                // the sum-TOU option set, only the SumMax code is used, for example a consumption
                // code equal to the SumMax bit code alone.
                _consumptionPeriodCode = 0;
                MeterTouType curMTOU = _meterTouTypes.Where(x => x.TouType == TouType.Consumption).FirstOrDefault();
                if (curMTOU != null)
                {
                    if (this.IsApplyingToSumTOUonly)
                    {
                        _consumptionPeriodCode += TouPeriodBitCode.GetBitCode(TouPeriod.SumMax);
                    }
                    else
                    {
                        if (curMTOU.HasOnPeak)
                        {
                            _consumptionPeriodCode += TouPeriodBitCode.GetBitCode(TouPeriod.OnPeak);
                        }
                        if (curMTOU.HasOffPeak)
                        {
                            _consumptionPeriodCode += TouPeriodBitCode.GetBitCode(TouPeriod.OffPeak);
                        }
                        if (curMTOU.HasPartPeak)
                        {
                            _consumptionPeriodCode += TouPeriodBitCode.GetBitCode(TouPeriod.PartPeak);
                        }
                        if (curMTOU.HasSuperOffPeak)
                        {
                            _consumptionPeriodCode += TouPeriodBitCode.GetBitCode(TouPeriod.SuperOffPeak);
                        }
                        if (curMTOU.HasSuperOnPeak)
                        {
                            _consumptionPeriodCode += TouPeriodBitCode.GetBitCode(TouPeriod.SuperOnPeak);
                        }
                    }
                }

                _demandPeriodCode = 0;
                // The demand code stays zero when the meter has no demand periods.
                if (_hasDemand)
                {
                    curMTOU = _meterTouTypes.Where(x => x.TouType == TouType.Demand).FirstOrDefault();
                    if (curMTOU != null)
                    {
                        if (this.IsApplyingToSumTOUonly)
                        {
                            _demandPeriodCode += TouPeriodBitCode.GetBitCode(TouPeriod.SumMax);
                        }
                        else
                        {
                            if (curMTOU.HasOnPeak)
                            {
                                _demandPeriodCode += TouPeriodBitCode.GetBitCode(TouPeriod.OnPeak);
                            }
                            if (curMTOU.HasOffPeak)
                            {
                                _demandPeriodCode += TouPeriodBitCode.GetBitCode(TouPeriod.OffPeak);
                            }
                            if (curMTOU.HasPartPeak)
                            {
                                _demandPeriodCode += TouPeriodBitCode.GetBitCode(TouPeriod.PartPeak);
                            }
                            if (curMTOU.HasSuperOffPeak)
                            {
                                _demandPeriodCode += TouPeriodBitCode.GetBitCode(TouPeriod.SuperOffPeak);
                            }
                            if (curMTOU.HasSuperOnPeak)
                            {
                                _demandPeriodCode += TouPeriodBitCode.GetBitCode(TouPeriod.SuperOnPeak);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The filter keeps only SumMax tunings when the meter tunes by sum TOU, and only
        /// non-SumMax ones otherwise. The IsBillMatched comparison is always true for a normal
        /// modification; for the bill-matching one it keeps only tunings already marked
        /// bill-matched whose TOU type this modification applies to.
        /// </summary>
        private void RefreshTuningList(TuningType tuningType)
        {
            // The allowed TOU types come from the backing fields, so IsApplyingToConsumption and
            // IsApplyingToDemand must be current before this runs. With neither set, a
            // bill-matching modification gets an empty list.
            List<TouType> toutypes = new List<TouType>();
            if (this._isApplyingToConsumption) { toutypes.Add(TouType.Consumption); }
            if (this._isApplyingToDemand) { toutypes.Add(TouType.Demand); }

            // Modification must be loaded because its meter id is used for the query.
            if (_meter.IsTuneBySumTou)
            {
                _tunings = Application.DataReader.GetTunings(Modification.Meter.Id, tuningType).Where(x => x.TouPeriod == TouPeriod.SumMax && x.IsBillMatched == (IsBillMatching || x.IsBillMatched) && (!(this.IsBillMatching) || toutypes.Contains(x.TouType))).ToList();
            }
            else
            {
                _tunings = Application.DataReader.GetTunings(Modification.Meter.Id, tuningType).Where(x => x.TouPeriod != TouPeriod.SumMax && x.IsBillMatched == (IsBillMatching || x.IsBillMatched) && (!(this.IsBillMatching) || toutypes.Contains(x.TouType))).ToList();
            }
        }


        /// <summary>
        /// Appends two grid columns for one TOU type and period: a percentage modifier column and
        /// an offset column in the display unit. Outside ManualDirect, periods missing from the
        /// matching period code are skipped.
        /// </summary>
        private void AddColumnPair(TouType toutype, TouPeriod touperiod)
        {
            if (ModificationType != ModificationKind.ManualDirect)
            {
                if (toutype == TouType.Consumption)
                {
                    if (!TouPeriodBitCode.Contains(this.ConsumptionPeriodCode, touperiod))
                    {
                        return;
                    }
                }

                if (toutype == TouType.Demand)
                {
                    if (!TouPeriodBitCode.Contains(this.DemandPeriodCode, touperiod))
                    {
                        return;
                    }
                }
            }
            // The meter is expected to have an entry for this TOU type. A missing display unit
            // gives an empty unit symbol and a blank Unit object.
            MeterTouType curMtou = _meter.MeterTouTypes[toutype];
            string curUnit = (curMtou.DisplayUnit == null) ? string.Empty : curMtou.DisplayUnit.Symbol;
            Unit curDUnit = (curMtou.DisplayUnit == null) ? (curDUnit = new Unit() { Symbol = string.Empty }) : curMtou.DisplayUnit;
            // Only demand SumMax gets the maximum-demand header. For example, a consumption
            // on-peak column with unit symbol kWh gets the caption "OnPeak(kWh)" with "+(%)" on a
            // second line, and the field name ConsumptionOnPeakModifierValue.
            if (touperiod == TouPeriod.SumMax && toutype == TouType.Demand)
            {
                string CapText = Strings.ColumnHeader_MaxDemand;
                var firstPart = new ModificationItemColumn()
                {
                    SuperHeader = SmallUtils.FromTouTypeToString(toutype),
                    Caption = CapText + "(" + curUnit + ")" + "\n+(%)",
                    UsageUtility = this._meter.Utility,
                    DisplayUnit = curDUnit,
                    ModificationUnit = "%",
                    FieldName = toutype.ToString() + touperiod.ToString() + "ModifierValue",
                    TouPeriod = touperiod,
                    TouType = toutype,
                    IsOffset = false
                };

                var secondPart = new ModificationItemColumn()
                {
                    SuperHeader = SmallUtils.FromTouTypeToString(toutype),
                    Caption = CapText + "(" + curUnit + ")" + "\n+(" + curUnit + ")",
                    UsageUtility = this._meter.Utility,
                    DisplayUnit = curDUnit,
                    ModificationUnit = curUnit,
                    FieldName = toutype.ToString() + touperiod.ToString() + "OffsetValue",
                    TouPeriod = touperiod,
                    TouType = toutype,
                    IsOffset = true
                };
                _modificationItemColumnList.Add(firstPart);
                _modificationItemColumnList.Add(secondPart);
            }
            else
            {
                // Consumption SumMax uses the sum-energy header; every other period uses the enum
                // member name as caption text.
                string CapText = touperiod == TouPeriod.SumMax && toutype == TouType.Consumption ? Strings.ColumnHeader_SumEnergy : touperiod.ToString();

                var firstPart = new ModificationItemColumn()
                {
                    SuperHeader = SmallUtils.FromTouTypeToString(toutype),
                    Caption = CapText + "(" + curUnit + ")" + "\n+(%)",
                    UsageUtility = this._meter.Utility,
                    DisplayUnit = curDUnit,
                    ModificationUnit = "%",
                    FieldName = toutype.ToString() + touperiod.ToString() + "ModifierValue",
                    TouPeriod = touperiod,
                    TouType = toutype,
                    IsOffset = false
                };

                var secondPart = new ModificationItemColumn()
                {
                    SuperHeader = SmallUtils.FromTouTypeToString(toutype),
                    Caption = CapText + "(" + curUnit + ")" + "\n+(" + curUnit + ")",
                    UsageUtility = this._meter.Utility,
                    DisplayUnit = curDUnit,
                    ModificationUnit = curUnit,
                    FieldName = toutype.ToString() + touperiod.ToString() + "OffsetValue",
                    TouPeriod = touperiod,
                    TouType = toutype,
                    IsOffset = true
                };
                _modificationItemColumnList.Add(firstPart);
                _modificationItemColumnList.Add(secondPart);
            }
        }
        /// <summary>
        /// Rebuilds the grid columns from scratch. Outside ManualDirect there is one pair per
        /// filtered tuning. In ManualDirect the pairs come from the meter TOU flags, consumption
        /// first and then demand, in the order on, off, part, super-off and super-on peak.
        /// </summary>
        public void RefreshModItemsColumnList()
        {
            // Bill-match flags on the tunings may have changed, and the tuning filter depends on
            // them, so the list is re-read before columns are built from it.
            if (AdjustBillMatchingTunings())
            {
                this.RefreshTuningList(_tuningType);
            }
            _modificationItemColumnList.Clear();
            if (ModificationType != ModificationKind.ManualDirect)
            {
                foreach (var curTuning in _tunings)
                {
                    AddColumnPair(curTuning.TouType, curTuning.TouPeriod);
                }
            }
            else
            {
                MeterTouType curMeterTouType = _meterTouTypes.Where(x => x.TouType == TouType.Consumption).FirstOrDefault();
                if (curMeterTouType != null)
                {
                    if (this.IsApplyingToSumTOUonly)
                    {
                        AddColumnPair(TouType.Consumption, TouPeriod.SumMax);
                    }
                    else
                    {
                        if (curMeterTouType.HasOnPeak)
                        {
                            AddColumnPair(TouType.Consumption, TouPeriod.OnPeak);
                        }
                        if (curMeterTouType.HasOffPeak)
                        {
                            AddColumnPair(TouType.Consumption, TouPeriod.OffPeak);
                        }
                        if (curMeterTouType.HasPartPeak)
                        {
                            AddColumnPair(TouType.Consumption, TouPeriod.PartPeak);
                        }
                        if (curMeterTouType.HasSuperOffPeak)
                        {
                            AddColumnPair(TouType.Consumption, TouPeriod.SuperOffPeak);
                        }
                        if (curMeterTouType.HasSuperOnPeak)
                        {
                            AddColumnPair(TouType.Consumption, TouPeriod.SuperOnPeak);
                        }
                    }
                }

                // Demand columns are added only when the meter has demand periods, matching how
                // GetTouPeriodCodesFromMeterData leaves the demand code at zero.
                if (_hasDemand)
                {
                    curMeterTouType = _meterTouTypes.Where(x => x.TouType == TouType.Demand).FirstOrDefault();
                    if (curMeterTouType != null)
                    {
                        if (this.IsApplyingToSumTOUonly)
                        {
                            AddColumnPair(TouType.Demand, TouPeriod.SumMax);
                        }
                        else
                        {
                            if (curMeterTouType.HasOnPeak)
                            {
                                AddColumnPair(TouType.Demand, TouPeriod.OnPeak);
                            }
                            if (curMeterTouType.HasOffPeak)
                            {
                                AddColumnPair(TouType.Demand, TouPeriod.OffPeak);
                            }
                            if (curMeterTouType.HasPartPeak)
                            {
                                AddColumnPair(TouType.Demand, TouPeriod.PartPeak);
                            }
                            if (curMeterTouType.HasSuperOffPeak)
                            {
                                AddColumnPair(TouType.Demand, TouPeriod.SuperOffPeak);
                            }
                            if (curMeterTouType.HasSuperOnPeak)
                            {
                                AddColumnPair(TouType.Demand, TouPeriod.SuperOnPeak);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both navigation and editor changes persist pending edits before the page is left; Save
        /// does nothing when there are none.
        /// </summary>
        public void BeforeNavigationChangeTask(NavigationChangeMessage obj)
        {
            Save();
        }

        public void BeforeEditorChangeTask(EditorChangeMessage obj)
        {
            Save();
        }
        /// <summary>
        /// Copies every editable value into the entity, collects the grids, and queues the database
        /// jobs. Nothing happens without a loaded modification or a dirty flag.
        /// </summary>
        private void Save()
        {
            if (Modification == null || !_isDirty) return;
            Modification.ConsumptionPeriod = this.ConsumptionPeriodCode;
            Modification.DemandKind = this.DemandKind;
            Modification.DemandPeriod = this.DemandPeriodCode;
            Modification.EndDate = this.EndDate;
            Modification.IsApplyingToDemand = this.IsApplyingToDemand && _hasDemand;           
            Modification.IsApplyingToConsumption = this.IsApplyingToConsumption;
            Modification.IsAccountForLeapYears = this.IsAccountForLeapYears;
            Modification.IsShowingInTuningContract = this.IsShowingInTuningContract;
            Modification.IsApplyingToSumTOUonly = this.IsApplyingToSumTOUonly;
            Modification.IsApplyingToYear1Baseline = this.IsApplyingToYear1Baseline;
            Modification.IsMatchExludedBills = this.IsMatchExludedBills;
            Modification.IsMatchIncludedBills = this.IsMatchIncludedBills;
            Modification.IsUtilityCost = this.IsUtilityCost;
            Modification.AddEventOnMeter = this.AddEventOnMeter;
            Modification.AddEventOnArea = this.AddEventOnArea;
            Modification.AddEventOnSite = this.AddEventOnSite;
            Modification.AddEventOnProject = this.AddEventOnProject;

            // The yearly rule for automatic modes is enforced again before the time period kind is
            // copied; writing the backing field raises no property change.
            if (ModificationType == ModificationKind.AutomaticFractional || ModificationType == ModificationKind.AutomaticAbsolute)
            {
                _timePeriodKind = ModificationPeriodKind.Yearly;
            }

            Modification.ModificationType = this.ModificationType;
            Modification.TuningType = this.TuningType;
            Modification.Name = this.Name;
            Modification.Description = this.Description;
            Modification.Notes = this.Notes;
            Modification.PowerFactorPeriod = this.PowerFactorPeriodCode;
            Modification.RepeatItemCount = this.RepeatItemCount;
            Modification.RepeatItemsThrough = this.RepeatItemsThrough;
            Modification.StartDate = this.StartDate;
            Modification.SupplyPeriod = this.SupplyPeriodCode;
            Modification.TimePeriodKind = this.TimePeriodKind;

            // The entity's item and modifier lists are replaced with the grid contents.
            // SendModificationToDatabase compares their ids with the stored rows to decide what to
            // delete.
            Modification.ModificationItems = ModificationItemsViewModel.CollectManualItemsFromGrid(Modification);
            Modification.ModificationModifierMembers = ModifierViewModel.CollectItemsFromGrid(Modification);

            SendModificationToDatabase();
        }

        /// <summary>
        /// Queues a delete job for every stored item whose id is no longer in the entity's list.
        /// For example, stored ids 1, 2 and 3 with current ids 1 and 3 produce one delete job, for
        /// id 2.
        /// </summary>
        private void ClearModificationItemsInDatabase()
        {
            List<long> curModItemIds = Modification.ModificationItems.Select(x => x.Id).ToList();
            var jobList = Application.DataReader.GetModificationItems(Modification.Id).ToList().Where(x => !curModItemIds.Contains(x.Id)).Select(x => new DeleteJob(x, PriorityType.Normal) as IJob).ToList();
            var collectedJobs = new List<IJob>();
            collectedJobs.AddRange(jobList);
            Application.DataEditor.SendJobsToServer(collectedJobs);
        }
        /// <summary>
        /// Same id comparison as for items, applied to the stored modifier members.
        /// </summary>
        private void ClearModificationModifiersInDatabase()
        {
            List<long> curModModifierIds = Modification.ModificationModifierMembers.Select(x => x.Id).ToList();
            var jobList = Application.DataReader.GetModificationModifiers(Modification.Id).Where(x => !curModModifierIds.Contains(x.Id)).Select(x => new DeleteJob(x, PriorityType.Normal) as IJob).ToList();
            var collectedJobs = new List<IJob>();
            collectedJobs.AddRange(jobList);
            Application.DataEditor.SendJobsToServer(collectedJobs);
        }

        /// <summary>
        /// Deletes are queued before the save job so rows dropped from the grids are removed
        /// alongside the update.
        /// </summary>
        private void SendModificationToDatabase()
        {
            ClearModificationItemsInDatabase();
            ClearModificationModifiersInDatabase();

            var curItemJob = new ModificationSaveOrUpdateJob(Modification, PriorityType.Normal);
            var jobList = new List<IJob>();

            jobList.Add(curItemJob);

            Application.DataEditor.SendJobsToServer(jobList);
            // The bill-match flags of the tunings are re-evaluated with the newly saved period
            // codes; this only does work for the bill-matching modification.
            AdjustBillMatchingTunings();
            Application.Context.ProjectInfo.IsDirty = true;
            // The page is clean again but the project stays dirty, and listeners are told which
            // modification and meter changed.
            _isDirty = false;
            Messages.Event.ModificationUpdated.Send(new ModificationUpdatedMessage() { ModificationId = this.Modification.Id, MeterId = _meter.Id });
        }

        /// <summary>
        /// Applies only to the bill-matching modification. An open tuning counts as bill-matched
        /// when this modification's period code, or that of any other modification on the meter,
        /// contains its TOU period. Only tunings whose flag changes are saved, and the return value
        /// reports whether any were.
        /// </summary>
        private bool AdjustBillMatchingTunings()
        {
            if (!_isBillMatching) return false;
            bool isChanged = false;
            // Closed tunings are left as they are.
            var tunings = Application.DataReader.GetTunings(_meter.Id, _tuningType).Where(x => !x.TuningClosed).ToList();
            // This modification is excluded from the stored list and tested through its current
            // in-memory codes instead, so unsaved code changes count.
            var modifications = Application.DataReader.GetModifications(this._meter.Id).Where(x => x.Id != this.Modification.Id);
            foreach (Tuning tuning in tunings)
            {
                bool isBillMatched = false;
                if (tuning.TouType == TouType.Consumption)
                {
                    isBillMatched = modifications.Any(x =>
                    TouPeriodBitCode.Contains(x.ConsumptionPeriod, tuning.TouPeriod));
                    isBillMatched = isBillMatched || TouPeriodBitCode.Contains(this.ConsumptionPeriodCode, tuning.TouPeriod);

                }
                else if (tuning.TouType == TouType.Demand)
                {
                    isBillMatched = modifications.Any(x =>
                    TouPeriodBitCode.Contains(x.DemandPeriod, tuning.TouPeriod));
                    isBillMatched = isBillMatched || TouPeriodBitCode.Contains(this.DemandPeriodCode, tuning.TouPeriod);
                }
                else continue;

                // For example, if a demand on-peak tuning is flagged but no modification's demand
                // code contains on-peak any more, it is cleared and saved, and the method returns
                // true.
                if (isBillMatched != tuning.IsBillMatched)
                {
                    tuning.IsBillMatched = isBillMatched;
                    Application.DataEditor.SaveEntity(tuning);
                    isChanged = true;
                }
            }
            return isChanged;
        }

        /// <summary>
        /// Recomputes AllModificationItems through the resolver and brings the repeat count into
        /// line with it. For automatic types, the date range is first reset to span the meter's
        /// bills.
        /// </summary>
        public void GetModificationData()
        {
            List<WeatherDay> weatherDays = Application.DataReader.GetWeatherDaysByMeterId(_meter.Id).ToList();
            List<Bill> bills = Application.DataReader.GetBillsByMeterId(Modification.Meter.Id).ToList();

            // The range runs from the start of the first bill to the end of the last one, in the
            // order the reader returns them. With no bills, both dates become the current time.
            // The backing fields are written directly, so no change notification is raised for
            // them here.
            if (this.ModificationType == ModificationKind.AutomaticFractional || this.ModificationType == ModificationKind.AutomaticAbsolute)
            {
                if (bills.Count > 0)
                {
                    _startDate = bills[0].StartDate;
                    _endDate = bills[bills.Count - 1].EndDate;
                }
                else
                {
                    _startDate = DateTime.Now;
                    _endDate = DateTime.Now;
                }
                Modification.StartDate = this.StartDate;
                Modification.EndDate = this.EndDate;
            }

            // The resolver takes the meter's TOU types, its weather days and the project
            // temperature unit. The meter's own maximum demand delta-T is used, falling back to
            // the project setting when it is null.
            var resolver = new ModificationResolver(
                this._meterTouTypes,
                weatherDays,
                CacheManager.ProjectSettings.TemperatureUnit,
                _meter.DegreeDaysCalculationMethod,
                _meter.MaxDeltaTDemand ?? Sytebex.Shell.Utils.CacheManager.ProjectSettings.TuningMaxDeltaTDemand,
                _meter.IsTuneBySumTou,
                Sytebex.Shell.Utils.CacheManager.ProjectSettings.IsImportedFromMetrix);

            // Once loaded, the resolver must see the modifiers currently in the grid rather than
            // those last read from the database.
            if (IsLoaded)
            {
                Modification.ModificationModifierMembers = ModifierViewModel.CollectItemsFromGrid(Modification);
            }
            //Cal all modification items, PreRepeated
            this.AllModificationItems = resolver.CalculateAllModificationItems(Modification, bills, _tunings);



            // This may change RepeatItemCount, for example raising a stored count that is below
            // the new minimum.
            RefreshMinRepeatItemCount();

            if (RepeatItemCount != Modification.RepeatItemCount)
            {
                //Just make it match.  This avoids GetModificationData to be called twice when opening a modification.
                Modification.RepeatItemCount = RepeatItemCount;
                // The items are computed again with the synced repeat values, and the page is
                // marked dirty so the new count is saved.
                Modification.RepeatItemsThrough = RepeatItemsThrough;
                this.AllModificationItems = resolver.CalculateAllModificationItems(Modification, bills, _tunings);
                SetDataDirty();
            }
        }

        /// <summary>
        /// Works out the smallest repeat count that covers a full year from the modification start,
        /// then clamps the stored count between that minimum and the number of items.
        /// </summary>
        private void RefreshMinRepeatItemCount()
        {

            //When it's change point regression, there's already a formula to determin a good number of repeated items, so it doesn't need one.
            if (this.ModificationType == ModificationKind.ManualRegression || AllModificationItems.Count == 0)
            {
                // ManualRegression modifications and empty results have no repeat items.
                _repeatItemCount = 0;
                RepeatItemsThrough = DateTime.Now;
                MinRepeatItemCount = 0;
                return;
            }

            //bill Number starts at 0, and numberOfBills is 1 based, need to have one more repeated item than number of bills.
            int startItemIdx = ModificationType == ModificationKind.ManualDirect ? 0 : Math.Min(Math.Max(_meter.TuningStartBillNumber + _meter.TuningNumberOfBills - 1, 0), AllModificationItems.Count) - 1;

            //Normally we'd be start looking starting with the last period (start != 0), however for editing the 
            //project settings the calulations are run with startItemIdx == 0 so we end up with the cases where
            //startItemIdx < 0 and startItemIdx > AllModificationItems.Count - 1.
            if (AllModificationItems.Count > 0 && startItemIdx >= 0)
            {
                // For example, with tuning start bill 0, 12 tuning bills and 20 items, the start
                // index is min(max(11, 0), 20) - 1 = 10. It then advances while an item ends less
                // than a year after the modification start. An item ending 364 days after a
                // January start gives 364 + 1 = 365 and stops the loop.
                while (startItemIdx < AllModificationItems.Count && AllModificationItems[startItemIdx].EndDate.Subtract(Modification.StartDate).TotalDays + 1 < 365)
                {
                    startItemIdx++;
                }
            }

            // If the loop runs past the last item, the minimum becomes the item count; a negative
            // start index gives a minimum of 0.
            MinRepeatItemCount = Math.Min(AllModificationItems.Count, startItemIdx + 1);


            // If RepeatItemCount has a meaning then just keep it
            // In a modification you may re-read an old repeated model
            _repeatItemCount = Math.Max(MinRepeatItemCount, Math.Min(AllModificationItems.Count, Modification.RepeatItemCount));
            // For example, with a minimum of 11 and 20 items, a stored count of 15 stays 15, 25
            // becomes 20 and 5 becomes 11. The through date is the end of the last repeated item,
            // or the modification start when the count is zero.
            RepeatItemsThrough = RepeatItemCount > 0 ? this.AllModificationItems[RepeatItemCount - 1].EndDate : Modification.StartDate;
        }

        /// <summary>
        /// Pushes the page state into the entity, recomputes the items, and reloads the items grid.
        /// With resetManuals, manual edits are dropped and an empty manual list is passed in.
        /// </summary>
        public void ResolveModification(bool resetManuals = false)
        {

            //this can get screwed up if someone leaves the reg mode on and then switches to other mode
            if (this.ModificationType == ModificationKind.AutomaticFractional || this.ModificationType == ModificationKind.AutomaticAbsolute)
            {
                this._timePeriodKind = ModificationPeriodKind.Yearly;
            }

            // This must run before GetModificationData, because the resolver reads its inputs from
            // the entity, not from the view model properties.
            ReadUIValues(resetManuals);
            GetModificationData();
            var manualItems = resetManuals ? new List<ModificationItem>() : ModificationItemsViewModel.CollectManualItemsFromGrid(Modification);
            this.ModificationItemsViewModel.ReadData(this.ModificationType, Modification.RepeatItemCount, AllModificationItems, manualItems, ModificationItemColumnList);

        }

        /// <summary>
        /// Reads the state of the MOD page from the UI, puts in Modification object
        /// </summary>
        private void ReadUIValues(bool resetManuals = false)
        {
            // Unlike Save, this only updates the entity in memory; no jobs are sent and the dirty
            // flag is not touched.
            Modification.ConsumptionPeriod = this.ConsumptionPeriodCode;
            Modification.DemandKind = this.DemandKind;
            Modification.DemandPeriod = this.DemandPeriodCode;

            Modification.IsApplyingToDemand = this.IsApplyingToDemand && _hasDemand;
            Modification.IsApplyingToConsumption = this.IsApplyingToConsumption;
            Modification.IsAccountForLeapYears = this.IsAccountForLeapYears;
            Modification.IsShowingInTuningContract = this.IsShowingInTuningContract;
            Modification.IsApplyingToSumTOUonly = this.IsApplyingToSumTOUonly;
            Modification.IsApplyingToYear1Baseline = this.IsApplyingToYear1Baseline;
            Modification.IsMatchExludedBills = this.IsMatchExludedBills;
            Modification.IsMatchIncludedBills = this.IsMatchIncludedBills;
            Modification.IsUtilityCost = this.IsUtilityCost;
            Modification.AddEventOnMeter = this.AddEventOnMeter;
            Modification.AddEventOnArea = this.AddEventOnArea;
            Modification.AddEventOnSite = this.AddEventOnSite;
            Modification.AddEventOnProject = this.AddEventOnProject;

            // The radio flags are re-read first so the entity gets the mode the user currently has
            // selected.
            this.ReadModeFromUI();
            Modification.ModificationType = this.ModificationType;
            Modification.TuningType = this.TuningType;
            Modification.Name = this.Name;
            Modification.Description = this.Description;
            Modification.Notes = this.Notes;
            Modification.RepeatItemCount = this.RepeatItemCount;
            Modification.RepeatItemsThrough = this.RepeatItemsThrough;
            Modification.TimePeriodKind = this.TimePeriodKind;
            Modification.StartDate = StartDate;
            Modification.EndDate = EndDate;
            // With resetManuals, the existing item list is emptied in place rather than replaced
            // with the grid contents.
            if (resetManuals)
            {
                //clear all the manual items from the record
                Modification.ModificationItems.Clear();
            }
            else
            {
                Modification.ModificationItems = (IList<ModificationItem>)ModificationItemsViewModel.CollectManualItemsFromGrid(Modification);
            }
        }

        /// <summary>
        /// Rebuilds the items after the time period changes. It sends delete jobs for every stored
        /// item, recomputes from scratch, and stores the first minimum-count computed items as the
        /// modification's items. The null check stops it from running before ReadData has loaded a
        /// meter.
        /// </summary>
        public void ResolveManualTimePeriod()
        {
            if (_meter != null && AllModificationItems != null)
            {

                // Manual items are cleared from the entity before the stored rows are re-read.
                ReadUIValues(true);

                AllModificationItems.Clear();

                // Fresh copies from the database supply the ids for the delete jobs below and the
                // modifiers for the resolver.
                Modification.ModificationModifierMembers = Application.DataReader.GetModificationModifiers(Modification.Id);
                Modification.ModificationItems = Application.DataReader.GetModificationItems(Modification.Id);

                // Every stored item is deleted, not only those missing from the grid as in Save.
                List<IJob> jobList = Modification.ModificationItems.Select(x => new DeleteJob(x, PriorityType.Normal) as IJob).ToList();
                List<IJob> collectedJobs = new List<IJob>();
                collectedJobs.AddRange(jobList);
                Application.DataEditor.SendJobsToServer(collectedJobs);

                // The list is emptied so the resolver starts without any manual items.
                Modification.ModificationItems.Clear();

                GetModificationData();
                if (this.AllModificationItems.Count > 0)
                {
                    // The repeat count is reset to the minimum, discarding any larger stored count
                    // that GetModificationData kept.
                    this._repeatItemCount = MinRepeatItemCount;
                    RepeatItemsThrough = RepeatItemCount > 0 ? this.AllModificationItems[RepeatItemCount - 1].EndDate : Modification.StartDate;
                    Modification.RepeatItemCount = RepeatItemCount;
                    Modification.RepeatItemsThrough = RepeatItemsThrough;
                    // The first RepeatItemCount computed items become the modification's items.
                    // For example, a minimum of 11 keeps items 0 to 10, and these are passed to
                    // the grid as its manual items.
                    Modification.ModificationItems = (IList<ModificationItem>)AllModificationItems.Take(RepeatItemCount).ToList();

                    ModificationItemsViewModel.ReadData(this.ModificationType, Modification.RepeatItemCount, AllModificationItems, Modification.ModificationItems.ToList(), ModificationItemColumnList);
                }
            }

        }
        #endregion

    }
}
