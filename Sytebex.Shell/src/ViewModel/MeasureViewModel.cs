/*
 * Backs the editor for one measure on a meter: it loads the measure, its meter, tunings, bills and
 * variables, copies the stored values into bindable properties, and computes the measure items
 * through MeasureResolver for the child items and modifier view models. ReadData has to run first,
 * because meter, Measure, billList, tunings and the TOU map are all set there and used by later
 * calls. Edits flow back into Measure through ReadUIValues or Save, and each recalculation clamps
 * the repeat count. Save runs before navigation or editor changes when the view model is dirty: it
 * queues deletes of stored items and modifiers, then a save job, then announces the update.
 * Displayed dates and remembered manual dates are kept apart, so Billing mode can show the bill
 * span and still restore the user's own dates.
 */
using Sytebex.BusinessLogic.Measures;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.EditorBase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Sytebex.Shell.ViewModel
{
    /// <summary>
    /// Passes itself to MeasureItemsViewModel and MeasureModifierViewModel, so both child view
    /// models work against this instance's Measure and item lists.
    /// </summary>
    public class MeasureViewModel : BaseViewModel
    {
        /// <summary>
        /// Day limit for RefreshMinRepeatItemCount, measured from Measure.StartDate with both ends
        /// counted.
        /// </summary>
        private const int TOTAL_DAYS_MAX = 365;
        /// <summary>
        /// Set by SetDataDirty and cleared at the end of ReadData and Save; Save does nothing while
        /// it is false.
        /// </summary>
        private bool isDirty;
        private Meter meter;
        /// <summary>
        /// Holds post-retrofit tunings when the baseline method is PreAndPostRetrofit, and
        /// pre-retrofit tunings otherwise; their variable members point at the entries in
        /// variables.
        /// </summary>
        private List<Tuning> tunings;
        private List<MeterTouType> meterTouTypes;
        /// <summary>
        /// Read once in ReadData; the first entry's StartDate and the last entry's EndDate are
        /// taken as the bill span, so the span depends on the order the data reader returns.
        /// </summary>
        private List<Bill> billList;
        /// <summary>
        /// Keyed by variable Id; the indexer lookup in ReadData throws KeyNotFoundException when a
        /// tuning names a variable the meter does not have.
        /// </summary>
        private IDictionary<long, Variable> variables;
        /// <summary>
        /// Only TOU types with at least one period flag get an entry, each listing its periods in a
        /// fixed order; RefreshHistoryColumnList builds columns from it.
        /// </summary>
        private Dictionary<TouType, List<TouPeriod>> touTypesAndPeriods;

        /// <summary>
        /// Replaced as a whole by each GetMeasureData call, so a reference held elsewhere can go
        /// stale after recalculation.
        /// </summary>
        public List<MeasureItem> AllMeasureItems;
        public MeasureItemsViewModel MeasureItemsViewModel { get; private set; }
        /// <summary>
        /// Throws NullReferenceException until ReadData has set meter.
        /// </summary>
        public long MeterId
        {
            get
            {
                return meter.Id;
            }
        }
        public Measure Measure { get; private set; }
        private List<MeasureItemColumn> measureItemsColumnList { get; set; }
        /// <summary>
        /// The same list instance lives as long as the view model; RefreshHistoryColumnList empties
        /// and refills it instead of replacing it.
        /// </summary>
        public List<MeasureItemColumn> MeasureItemsColumnList { get { return this.measureItemsColumnList; } }
        public MeasureModifierViewModel ModifierViewModel { get; private set; }

        /// <summary>
        /// Filled in the constructor with one entry per MeasurePeriodKind value, captioned with the
        /// raw enum name.
        /// </summary>
        public BindingList<LookUpEntry<MeasurePeriodKind>> Periods { get; private set; }

        #region property
        private string _name;
        public string Name { get { return _name; } set { Set(() => Name, ref _name, value); } }

        private DateTime _displayedStartDate;
        public DateTime DisplayedStartDate
        {
            get
            {
                return _displayedStartDate;
            }
            set
            {
                // Outside Billing mode every displayed date is also copied into manualStartDate, so
                // switching back from Billing can restore the last non-Billing date.
                if (_timePeriodKind != MeasurePeriodKind.Billing)
                {
                    manualStartDate = value;
                }

                Set(() => DisplayedStartDate, ref _displayedStartDate, value);
            }
        }

        private DateTime _displayedEndDate;
        public DateTime DisplayedEndDate
        {
            get
            {
                return _displayedEndDate;
            }
            set
            {
                if (_timePeriodKind != MeasurePeriodKind.Billing)
                {
                    manualEndDate = value;
                }

                Set(() => DisplayedEndDate, ref _displayedEndDate, value);
            }
        }

        /// <summary>
        /// The last dates chosen outside Billing mode; ReadData loads them from the stored measure,
        /// and TimePeriodKind switches between them and the displayed dates.
        /// </summary>
        private DateTime manualStartDate;
        private DateTime manualEndDate;

        private bool _isUtilityCost;
        public bool IsUtilityCost { get { return _isUtilityCost; } set { Set(() => IsUtilityCost, ref _isUtilityCost, value); } }

        private bool _isCostOnlyMode;
        public bool IsCostOnlyMode { get { return _isCostOnlyMode; } set { Set(() => IsCostOnlyMode, ref _isCostOnlyMode, value); } }
        public int ConsumptionPeriod { get; set; }

        public int DemandPeriod { get; set; }
        public int SupplyPeriod { get; set; }
        public int PowerFactorPeriod { get; set; }
        public bool IsLoaded { get; set; }

        public MeasureDemandKind DemandKind { get; set; }
        private MeasurePeriodKind _timePeriodKind;
        public MeasurePeriodKind TimePeriodKind
        {
            get
            {
                return _timePeriodKind;
            }
            set
            {
                // Becomes true only when the kind moves from Billing to any other kind, so both
                // date notifications fire just in that case.
                bool restored = false;
                if (value != _timePeriodKind)
                {
                    // Entering Manual keeps the current dates, and leaving Manual restores them.
                    // Both assignments go to the backing fields, so the DisplayedStartDate and
                    // DisplayedEndDate setters are skipped here and the change is announced once
                    // the new kind is set.
                    if (value == MeasurePeriodKind.Billing)
                    {
                        manualStartDate = _displayedStartDate;
                        manualEndDate = _displayedEndDate;
                    }
                    else if (_timePeriodKind == MeasurePeriodKind.Billing)
                    {
                        _displayedStartDate = manualStartDate;
                        _displayedEndDate = manualEndDate;
                        restored = true;
                    }
                }

                // Set returns true only when the kind really changed. For example, if Billing
                // shows the bill span and the manual dates hold an earlier custom range, moving to
                // another kind puts that range back in the display and notifies both date
                // properties.
                if (Set(() => TimePeriodKind, ref _timePeriodKind, value) && restored)
                {
                    RaisePropertyChanged("DisplayedStartDate");
                    RaisePropertyChanged("DisplayedEndDate");
                }
            }
        }
        private int _repeatItemCount;
        public int RepeatItemCount
        {
            get { return _repeatItemCount; }
            set
            {
                // RaisePropertyChanged runs on every assignment, whether or not Set saw a change.
                Set("RepeatItemCount", ref _repeatItemCount, value);
                RaisePropertyChanged("RepeatItemCount");
            }
        }
        private int _minRepeatItemCount;
        public int MinRepeatItemCount
        {
            get { return _minRepeatItemCount; }
            set
            {
                Set("MinRepeatItemCount", ref _minRepeatItemCount, value);
                RaisePropertyChanged("MinRepeatItemCount");
            }
        }
        private DateTime _repeatItemsThrough;
        public DateTime RepeatItemsThrough { get { return _repeatItemsThrough; } set { Set(() => RepeatItemsThrough, ref _repeatItemsThrough, value); } }
        
        private MeasureKind _measureType;
        public MeasureKind MeasureType { get { return _measureType; } set { Set(() => MeasureType, ref _measureType, value); } }
        
        private bool _isManualDirectMode;
        public bool IsManualDirectMode
        {
            get { return _isManualDirectMode; }
            set
            {
                // ReadModeFromUI runs only when the flag really changes, so a repeated assignment
                // of the same value leaves MeasureType alone.
                if (Set(() => IsManualDirectMode, ref _isManualDirectMode, value))
                {
                    ReadModeFromUI();
                }
            }
        }

        private bool _isManualRegressionMode;
        public bool IsManualRegressionMode
        {
            get { return _isManualRegressionMode; }
            set
            {
                if (Set(() => IsManualRegressionMode, ref _isManualRegressionMode, value))
                {
                    ReadModeFromUI();
                }
            }
        }

        private bool _isDemandLikeConsumption;
        public bool IsDemandLikeConsumption
        {
            get { return _isDemandLikeConsumption; }
            set
            {
                // On a real change the two demand flags are mapped back into DemandKind.
                if (Set(() => IsDemandLikeConsumption, ref _isDemandLikeConsumption, value))
                {
                    ReadDemandModeFromUI();
                }
            }
        }

        private bool _isDemandYearly;
        public bool IsDemandYearly
        {
            get { return _isDemandYearly; }
            set
            {
                if (Set(() => IsDemandYearly, ref _isDemandYearly, value))
                {
                    ReadDemandModeFromUI();
                }
            }
        }

        public string Utility { get; private set; }

        private string _notes;
        public string Notes
        {
            get { return _notes; }
            set { Set(() => Notes, ref _notes, value); }
        }
        #endregion

        /// <summary>
        /// IsLoaded starts false, so GetMeasureData does not collect modifiers from
        /// ModifierViewModel before ReadData has filled it.
        /// </summary>
        public MeasureViewModel()
        {
            IsLoaded = false;
            MeasureItemsViewModel = new MeasureItemsViewModel(this);
            ModifierViewModel = new MeasureModifierViewModel(this);
            AllMeasureItems = new List<MeasureItem>();

            RegisterProperty("Name");
            RegisterProperty("MinRepeatItemCount");
            Periods = new BindingList<LookUpEntry<MeasurePeriodKind>>();
            // Casting to int relies on MeasurePeriodKind having an int underlying type, and lists
            // the kinds in declaration order.
            foreach (int arg in Enum.GetValues(typeof(MeasurePeriodKind)).Cast<int>())
            {
                Periods.Add(new LookUpEntry<MeasurePeriodKind>((MeasurePeriodKind)arg, Enum.GetName(typeof(MeasurePeriodKind), arg)));
            }
            measureItemsColumnList = new List<MeasureItemColumn>();
            touTypesAndPeriods = new Dictionary<TouType, List<TouPeriod>>();
        }
        /// <summary>
        /// Flags both this editor and the whole project; Save checks only the local flag.
        /// </summary>
        public void SetDataDirty()
        {
            isDirty = true;
            Application.Context.ProjectInfo.IsDirty = true;
        }

        /// <summary>
        /// When both flags are set, ManualDirect wins; when neither is set, MeasureType keeps its
        /// last value.
        /// </summary>
        public void ReadModeFromUI()
        {
            if (IsManualDirectMode)
            {
                MeasureType = MeasureKind.ManualDirect;
            }
            else if (IsManualRegressionMode)
            {
                MeasureType = MeasureKind.ManualRegression;
            }
        }

        /// <summary>
        /// Each flag setter calls back into ReadDemandModeFromUI, which writes the same kind back,
        /// so DemandKind survives the round trip; a kind that is neither of the two clears both
        /// flags and stays as it was.
        /// </summary>
        public void SetDemandModeToUI()
        {
            IsDemandLikeConsumption = DemandKind == MeasureDemandKind.DemandLikeConsumption;
            IsDemandYearly = DemandKind == MeasureDemandKind.DemandYearly;
        }

        /// <summary>
        /// As with the demand flags, the setters call ReadModeFromUI, which writes the same
        /// MeasureType back for ManualDirect or ManualRegression.
        /// </summary>
        public void SetModeToUI()
        {
            IsManualDirectMode = MeasureType == MeasureKind.ManualDirect;
            IsManualRegressionMode = MeasureType == MeasureKind.ManualRegression;
        }

        public void ReadDemandModeFromUI()
        {
            if (IsDemandLikeConsumption)
            {
                DemandKind = MeasureDemandKind.DemandLikeConsumption;
            }
            else if (IsDemandYearly)
            {
                DemandKind = MeasureDemandKind.DemandYearly;
            }
        }

        /// <summary>
        /// A MeasureId of 0 creates and saves a new ManualDirect measure called "New Measure" on
        /// the given meter; any other id loads the stored measure with its modifiers, and meterId
        /// is then ignored.
        /// </summary>
        public void ReadData(long MeasureId, long meterId)
        {
            IsLoaded = false;
            if (MeasureId != 0)
            {
                Measure = Application.DataReader.GetMeasureById(MeasureId);
                Measure.MeasureModifierMembers = Application.DataReader.GetMeasureModifiers(MeasureId);
            }
            else
            {
                Measure = Application.DataEditor.CreateAndSaveMeasureEntity(meterId, "New Measure", MeasureKind.ManualDirect);
            }
            // The meter is read again by the measure's own meter id, so its TOU types and units
            // come straight from the data reader.
            meter = Application.DataReader.GetMeterById(Measure.Meter.Id);
            TuningType tuningType = CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit ? TuningType.PostRetrofit : TuningType.PreRetrofit;
            tunings = Application.DataReader.GetTunings(Measure.Meter.Id, tuningType).ToList();

            billList = Application.DataReader.GetBillsByMeterId(Measure.Meter.Id).ToList();
            // ToDictionary throws ArgumentException if two variables share an Id.
            variables = Application.DataReader.GetVariablesByMeterId(Measure.Meter.Id).ToDictionary(x => x.Id);
            foreach (Tuning tuning in tunings)
            {
                foreach (TuningEquationMember member in tuning.TuningEquationMembers)
                {
                    if (member.TuningEquationMemberKind == TuningEquationMemberKind.Variable)
                    {
                        member.Variable = variables[member.Variable.Id];
                    }
                }
            }
            meterTouTypes = meter.MeterTouTypes.Values.ToList();
            // Clearing is needed because ReadData can run more than once, and Dictionary.Add
            // throws on a key that is already present.
            touTypesAndPeriods.Clear();

            // The order of the flag checks below fixes the period order, and with it the column
            // order in RefreshHistoryColumnList.
            foreach (MeterTouType meterTouType in meterTouTypes.Where(x => x.HasOnPeak || x.HasOffPeak || x.HasPartPeak || x.HasSuperOffPeak || x.HasSuperOnPeak))
            {
                touTypesAndPeriods.Add(meterTouType.TouType, new List<TouPeriod>());
                if (meterTouType.HasOnPeak)
                {
                    touTypesAndPeriods[meterTouType.TouType].Add(TouPeriod.OnPeak);
                }
                if (meterTouType.HasOffPeak)
                {
                    touTypesAndPeriods[meterTouType.TouType].Add(TouPeriod.OffPeak);
                }
                if (meterTouType.HasPartPeak)
                {
                    touTypesAndPeriods[meterTouType.TouType].Add(TouPeriod.PartPeak);
                }
                if (meterTouType.HasSuperOffPeak)
                {
                    touTypesAndPeriods[meterTouType.TouType].Add(TouPeriod.SuperOffPeak);
                }
                if (meterTouType.HasSuperOnPeak)
                {
                    touTypesAndPeriods[meterTouType.TouType].Add(TouPeriod.SuperOnPeak);
                }
            }

            Name = Measure.Name;
            Utility = meter.Utility.Name;
            // Writing the backing field skips the MeasureType notification; SetModeToUI later
            // brings the radio flags in line.
            _measureType = Measure.MeasureType;
            manualStartDate = Measure.StartDate;
            manualEndDate = Measure.EndDate;
            // In Billing mode the editor shows the full bill span (first bill start to last bill
            // end), or the current time when the meter has no bills; otherwise it shows the stored
            // measure dates.
            DisplayedStartDate = Measure.TimePeriodKind == MeasurePeriodKind.Billing ? (billList.Count > 0 ? billList[0].StartDate : DateTime.Now) : manualStartDate;
            DisplayedEndDate = Measure.TimePeriodKind == MeasurePeriodKind.Billing ? (billList.Count > 0 ? billList[billList.Count - 1].EndDate : DateTime.Now) : manualEndDate;
            IsUtilityCost = Measure.IsUtilityCost;
            IsCostOnlyMode = Measure.IsCostOnlyMode;
            ConsumptionPeriod = Measure.ConsumptionPeriod;
            DemandPeriod = Measure.DemandPeriod;
            SupplyPeriod = Measure.SupplyPeriod;
            PowerFactorPeriod = Measure.PowerFactorPeriod;
            DemandKind = Measure.DemandKind;
            // The kind is assigned after the displayed dates, so its setter compares against the
            // kind left from before this load.
            TimePeriodKind = Measure.TimePeriodKind;
            RepeatItemCount = Measure.RepeatItemCount;
            RepeatItemsThrough = Measure.RepeatItemsThrough;
            Notes = Measure.Notes;

            SetDemandModeToUI();
            SetModeToUI();

            // Stored items are loaded before CollectManualItems reads them below.
            Measure.MeasureItems = Application.DataReader.GetMeasureItems(Measure.Id).ToList();

            // Columns are built before the items are computed, and both exist before
            // MeasureItemsViewModel.ReadData receives them.
            RefreshHistoryColumnList();
            GetMeasureData();
            var manualItems = MeasureItemsViewModel.CollectManualItems(Measure);
            MeasureItemsViewModel.ReadData(MeasureType, Measure.RepeatItemCount, AllMeasureItems, manualItems, MeasureItemsColumnList);
            ModifierViewModel.ReadData();
            // Clears any dirty mark that GetMeasureData set while clamping the repeat count during
            // the load; the project flag stays as it is.
            isDirty = false;
            IsLoaded = true;
        }

        /// <summary>
        /// Builds two columns for each TOU type and period: a percent modifier, then an offset in
        /// the display unit. For Consumption with OnPeak and OffPeak that gives four columns, the
        /// first with FieldName "ConsumptionOnPeakModifierValue" and the second with
        /// "ConsumptionOnPeakOffsetValue".
        /// </summary>
        public void RefreshHistoryColumnList()
        {
            MeasureItemsColumnList.Clear();
            foreach (var entry in touTypesAndPeriods)
            {
                foreach (TouPeriod period in entry.Value)
                {
                    // A missing display unit gives an empty symbol, so a caption reads like
                    // "OnPeak()\n+(%)", and a blank Unit stands in for DisplayUnit.
                    string unitStr = meter.MeterTouTypes[entry.Key].DisplayUnit != null ? meter.MeterTouTypes[entry.Key].DisplayUnit.Symbol : string.Empty;
                    Unit displayUnit = meter.MeterTouTypes[entry.Key].DisplayUnit ?? new Unit() { Symbol = string.Empty };
                    MeasureItemColumn percent = new MeasureItemColumn()
                    {
                        SuperHeader = SmallUtils.FromTouTypeToString(entry.Key),
                        Caption = period.ToString() + "(" + unitStr + ")\n+(%)",
                        FieldName = entry.Key + period.ToString() + "ModifierValue",
                        UsageUtility = meter.Utility,
                        DisplayUnit = displayUnit,
                        MeasureUnit = "%",
                        TouPeriod = period,
                        TouType = entry.Key,
                        IsOffset = false
                    };
                    MeasureItemColumn value = new MeasureItemColumn()
                    {
                        SuperHeader = SmallUtils.FromTouTypeToString(entry.Key),
                        Caption = period.ToString() + "(" + unitStr + ")\n+(" + unitStr + ")",
                        FieldName = entry.Key + period.ToString() + "OffsetValue",
                        UsageUtility = meter.Utility,
                        DisplayUnit = displayUnit,
                        MeasureUnit = unitStr,
                        TouPeriod = period,
                        TouType = entry.Key,
                        IsOffset = true
                    };
                    MeasureItemsColumnList.Add(percent);
                    MeasureItemsColumnList.Add(value);
                }
            }
        }

        public void BeforeNavigationChangeTask(NavigationChangeMessage obj)
        {
            Save();
        }

        public void BeforeEditorChangeTask(EditorChangeMessage obj)
        {
            Save();
        }

        /// <summary>
        /// Returns early before any load or when nothing is marked dirty. Otherwise stored items
        /// and modifiers are queued for deletion before the values are copied into Measure and the
        /// save job is sent.
        /// </summary>
        private void Save()
        {
            if (Measure == null || !isDirty)
            {
                return;
            }

            ClearMeasureItemsInDatabase();
            ClearMeasureModifiersInDatabase();

            Measure.ConsumptionPeriod = ConsumptionPeriod;
            Measure.DemandKind = DemandKind;
            Measure.DemandPeriod = DemandPeriod;
            Measure.IsUtilityCost = IsUtilityCost;
            Measure.IsCostOnlyMode = IsCostOnlyMode;
            Measure.MeasureType = MeasureType;
            Measure.Name = Name;
            Measure.PowerFactorPeriod = PowerFactorPeriod;
            Measure.RepeatItemCount = RepeatItemCount;
            Measure.RepeatItemsThrough = RepeatItemsThrough;
            Measure.Notes = Notes;
            // In Billing mode the shown bill-span dates are saved. Otherwise the dates tracked
            // through manualStartDate and manualEndDate are saved.
            Measure.StartDate = Measure.TimePeriodKind == MeasurePeriodKind.Billing ? DisplayedStartDate : manualStartDate;
            Measure.EndDate = Measure.TimePeriodKind == MeasurePeriodKind.Billing ? DisplayedEndDate : manualEndDate;
            Measure.SupplyPeriod = SupplyPeriod;
            Measure.TimePeriodKind = TimePeriodKind;
            // Only the items kept in MeasureItemsViewModel are saved; computed items are not
            // saved.
            Measure.MeasureItems = MeasureItemsViewModel.CollectManualItems(Measure);
            Measure.MeasureModifierMembers = ModifierViewModel.CollectItems(Measure);

            SendMeasureToDatabase();
            isDirty = false;
        }

        /// <summary>
        /// Reads the stored items again and sends one high-priority DeleteJob per item in a single
        /// batch.
        /// </summary>
        private void ClearMeasureItemsInDatabase()
        {
            List<IJob> clearMeasureItems = Application.DataReader.GetMeasureItems(Measure.Id).Select<MeasureItem, IJob>(x => new DeleteJob(x, PriorityType.High)).ToList();
            List<IJob> jobList = new List<IJob>();
            jobList.AddRange(clearMeasureItems);
            Application.DataEditor.SendJobsToServer(jobList);
        }

        private void ClearMeasureModifiersInDatabase()
        {
            List<IJob> clearModifiers = Application.DataReader.GetMeasureModifiers(Measure.Id).Select<MeasureModifierMember, IJob>(x => new DeleteJob(x, PriorityType.High)).ToList();
            List<IJob> jobList = new List<IJob>();
            jobList.AddRange(clearModifiers);
            Application.DataEditor.SendJobsToServer(jobList);
        }

        /// <summary>
        /// Queues deletes of stored items and modifiers before the save-or-update job, marks the
        /// project dirty, and sends MeasureUpdated with the measure and meter ids so other views
        /// can refresh.
        /// </summary>
        private void SendMeasureToDatabase()
        {
            ClearMeasureItemsInDatabase();
            ClearMeasureModifiersInDatabase();
            MeasureSaveOrUpdateJob job = new MeasureSaveOrUpdateJob(Measure, PriorityType.High);
            List<IJob> jobList = new List<IJob>() { job };
            Application.DataEditor.SendJobsToServer(jobList);
            Application.Context.ProjectInfo.IsDirty = true;

            isDirty = false;
            Messages.Event.MeasureUpdated.Send(new MeasureUpdatedMessage() { MeasureId = Measure.Id, MeterId = MeterId });
        }

        /// <summary>
        /// Recomputes every measure item from fresh weather days and bills, the tunings and the
        /// current Measure values. If clamping changes the repeat count, the items are computed
        /// again with the clamped count and the editor is marked dirty. For example, with a stored
        /// count of 10, 6 computed items and a minimum of 3, the count becomes 6 and a second pass
        /// runs.
        /// </summary>
        public void GetMeasureData()
        {
            List<WeatherDay> weatherDays = Application.DataReader.GetWeatherDaysByMeterId(meter.Id).ToList();
            List<Bill> billsByMeterId = Application.DataReader.GetBillsByMeterId(Measure.Meter.Id).ToList();
            // Runs before the resolver so that Measure carries the dates shown in the editor.
            SetMeasureDisplayedDates();
            // Each unit is null when the meter has no TOU type of that kind, because
            // FirstOrDefault returns the default.
            Unit coolingUnit = meterTouTypes.Where(x => x.TouType == TouType.Consumption).Select(x => x.DisplayUnit).FirstOrDefault();
            Unit heatingUnit = meterTouTypes.Where(x => x.TouType == TouType.Demand).Select(x => x.DisplayUnit).FirstOrDefault();

            // A meter without its own MaxDeltaTDemand uses the project's tuning setting.
            MeasureResolver measureResolver = new MeasureResolver(meterTouTypes, weatherDays, coolingUnit, heatingUnit, CacheManager.ProjectSettings.TemperatureUnit,
                                                                        meter.DegreeDaysCalculationMethod,
                                                                        meter.MaxDeltaTDemand ?? CacheManager.ProjectSettings.TuningMaxDeltaTDemand);

            // Before the load finishes, the modifiers already on Measure are used as they are.
            if (IsLoaded)
            {
                Measure.MeasureModifierMembers = ModifierViewModel.CollectItems(Measure);
            }

            AllMeasureItems = measureResolver.CalculateAllMeasureItems(Measure, billsByMeterId, tunings);

            RefreshMinRepeatItemCount();

            if (RepeatItemCount != Measure.RepeatItemCount)
            {
                Measure.RepeatItemCount = RepeatItemCount;
                Measure.RepeatItemsThrough = RepeatItemsThrough;
                AllMeasureItems = measureResolver.CalculateAllMeasureItems(Measure, billsByMeterId, tunings);
                SetDataDirty();
            }
        }

        /// <summary>
        /// For ManualDirect the minimum is the number of leading items needed to reach the day
        /// limit. With 30-day items, item k ends 30k days into the measure with both ends counted,
        /// so 30k &lt; 365 holds for k = 1 to 12, minCount is 12 and the minimum is 13, capped at
        /// the number of items. Other measure types have a minimum of 0.
        /// </summary>
        private void RefreshMinRepeatItemCount()
        {
            if (AllMeasureItems.Count > 0)
            {
                if (MeasureType == MeasureKind.ManualDirect)
                {
                    int minCount = 0;
                    while (minCount < AllMeasureItems.Count && (AllMeasureItems[minCount].EndDate.Subtract(Measure.StartDate).TotalDays + 1) < TOTAL_DAYS_MAX)
                    {
                        minCount++;
                    }
                    MinRepeatItemCount = Math.Min(AllMeasureItems.Count, minCount + 1);
                }
                else
                {
                    MinRepeatItemCount = 0;
                }

                // Clamps the stored count between the minimum and the number of items, writing the
                // field without a notification; RepeatItemsThrough takes the end of the last
                // repeated item, or of the first item when the count is 0.
                _repeatItemCount = Math.Max(MinRepeatItemCount, Math.Min(AllMeasureItems.Count, Measure.RepeatItemCount));
                RepeatItemsThrough = AllMeasureItems[RepeatItemCount > 0 ? RepeatItemCount - 1 : 0].EndDate;
            }
            else
            {
                // With no computed items, the counts go to 0 and the through date is set to the
                // current time.
                MinRepeatItemCount = 0;
                RepeatItemCount = 0;
                RepeatItemsThrough = DateTime.Now;
            }
        }

        /// <summary>
        /// Pushes the editor values into Measure, recalculates, and reloads the item grid; with
        /// resetManuals set, both Measure.MeasureItems and the manual items given to the grid start
        /// empty.
        /// </summary>
        public void ResolveMeasure(bool resetManuals = false)
        {
            ReadUIValues(resetManuals);
            GetMeasureData();
            List<MeasureItem> manualItems = resetManuals ? new List<MeasureItem>() : MeasureItemsViewModel.CollectManualItems(Measure);
            MeasureItemsViewModel.ReadData(MeasureType, Measure.RepeatItemCount, AllMeasureItems, manualItems, MeasureItemsColumnList);
        }

        /// <summary>
        /// Unlike Save, this copies the displayed dates into Measure in every mode;
        /// SetMeasureDisplayedDates later replaces them with the bill span in Billing mode.
        /// </summary>
        private void ReadUIValues(bool resetManuals = false)
        {
            Measure.ConsumptionPeriod = ConsumptionPeriod;
            Measure.DemandKind = DemandKind;
            Measure.DemandPeriod = DemandPeriod;
            Measure.StartDate = DisplayedStartDate;
            Measure.EndDate = DisplayedEndDate;
            Measure.IsUtilityCost = IsUtilityCost;
            Measure.IsCostOnlyMode = IsCostOnlyMode;
            // Reads the radio flags first so that MeasureType reflects them before it is copied.
            ReadModeFromUI();
            Measure.MeasureType = MeasureType;
            Measure.Name = Name;
            Measure.RepeatItemCount = RepeatItemCount;
            Measure.RepeatItemsThrough = RepeatItemsThrough;
            Measure.TimePeriodKind = TimePeriodKind;

            if (resetManuals)
            {
                Measure.MeasureItems.Clear();
            }
            else
            {
                Measure.MeasureItems = MeasureItemsViewModel.CollectManualItems(Measure);
            }
        }

        /// <summary>
        /// Empties the computed list, queues deletes for the stored items, and leaves
        /// Measure.MeasureItems empty.
        /// </summary>
        private void ClearMeasureItems()
        {
            AllMeasureItems.Clear();
            Measure.MeasureItems = Application.DataReader.GetMeasureItems(Measure.Id);
            List<IJob> clearMeasureItems = Measure.MeasureItems.Select<MeasureItem, IJob>(x => new DeleteJob(x, PriorityType.High)).ToList();
            List<IJob> jobList = new List<IJob>();
            jobList.AddRange(clearMeasureItems);
            Application.DataEditor.SendJobsToServer(jobList);
            Measure.MeasureItems.Clear();
        }

        /// <summary>
        /// Switches to a manual period: the stored items are deleted, the items are recomputed, the
        /// repeat count is reset to its minimum, and the first that many computed items become the
        /// measure's kept items. Nothing happens before ReadData has set meter, and when no items
        /// are computed the grid is not reloaded.
        /// </summary>
        public void ResolveManualTimePeriod()
        {
            if (meter != null && AllMeasureItems != null)
            {
                Measure.TimePeriodKind = TimePeriodKind;
                ClearMeasureItems();
                GetMeasureData();

                if (AllMeasureItems.Count > 0)
                {
                    _repeatItemCount = MinRepeatItemCount;
                    // With a count of 0 the through date falls back to the measure start.
                    RepeatItemsThrough = RepeatItemCount > 0 ? AllMeasureItems[RepeatItemCount - 1].EndDate : Measure.StartDate;
                    Measure.RepeatItemCount = RepeatItemCount;
                    Measure.RepeatItemsThrough = RepeatItemsThrough;
                    Measure.MeasureItems = AllMeasureItems.Take(MinRepeatItemCount).ToList();
                    MeasureItemsViewModel.ReadData(MeasureType, Measure.RepeatItemCount, AllMeasureItems, Measure.MeasureItems.ToList(), MeasureItemsColumnList);
                }
            }
        }

        /// <summary>
        /// Switches to a regression period: after recalculation no items repeat and none are kept,
        /// because ClearMeasureItems left Measure.MeasureItems empty.
        /// </summary>
        public void ResolveRegressionTimePeriod()
        {
            if (meter != null && AllMeasureItems != null)
            {
                Measure.TimePeriodKind = TimePeriodKind;
                ClearMeasureItems();
                GetMeasureData();

                if (AllMeasureItems.Count > 0)
                {
                    MinRepeatItemCount = 0;
                    _repeatItemCount = 0;
                    RepeatItemsThrough = Measure.StartDate;
                    Measure.RepeatItemCount = RepeatItemCount;
                    Measure.RepeatItemsThrough = RepeatItemsThrough;
                    MeasureItemsViewModel.ReadData(MeasureType, Measure.RepeatItemCount, AllMeasureItems, Measure.MeasureItems.ToList(), MeasureItemsColumnList);
                }
            }
        }

        /// <summary>
        /// The fallback here is the manual dates, while ReadData falls back to the current time
        /// when there are no bills; in every mode the chosen dates are copied into Measure for the
        /// resolver.
        /// </summary>
        private void SetMeasureDisplayedDates()
        {
            // Billing mode always follows the bill span when bills exist, and falls back to the
            // last manual dates when there are none.
            if (Measure.TimePeriodKind == MeasurePeriodKind.Billing)
            {
                DisplayedStartDate = billList.Count > 0 ? billList[0].StartDate : manualStartDate;
                DisplayedEndDate = billList.Count > 0 ? billList[billList.Count - 1].EndDate : manualEndDate;
            }

            Measure.StartDate = DisplayedStartDate;
            Measure.EndDate = DisplayedEndDate;
        }
    }
}
