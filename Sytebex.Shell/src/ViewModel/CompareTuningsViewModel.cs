/*
 * Builds a side-by-side comparison of one meter's pre-retrofit and post-retrofit tunings for a
 * selected TOU type and period: formulas, parameter and statistic rows, chart choices and a
 * twelve-month TMY prediction grid. Assigning MeterId, or calling ReadData, sets Meter, whose
 * setter loads weather, bills, variables and modifications, builds a ModificationResolver and
 * picks valid TOU types and periods. Those selections then run AssignTunings, which loads both
 * tunings and fills excluded bills, formulas, grid rows, TMY variable values, balance points, TMY
 * degree days and the TMY grid before the view is refreshed. The isTuningUpdating flag keeps that
 * chain from running again while TOU selections are being reset. Update messages only raise
 * RereadDataBeforeNextDisplay, so fresh data is read the next time MeterId is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using GalaSoft.MvvmLight.Messaging;
using Sytebex.Shell.View;
using Sytebex.Shell.Utils;
using Sytebex.UI.Charts;
using Newtonsoft.Json;
using Sytebex.UI.Reporting;
using Sytebex.Data.Infrastructure;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Shell.Model;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.Data.Jobs;
using Sytebex.Data.Database;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Modifications;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.Shell.ViewModel
{  
    /// <summary>
    /// Keeps both tunings together with the bills, weather, variables and modifications they are
    /// computed from as shared state. Most private methods read these fields instead of taking
    /// parameters, so the meter data has to be loaded before tunings are assigned.
    /// </summary>
    public class CompareTuningsViewModel : BaseViewModel
    {

        /// <summary>
        /// The owning view; used to show and remove the loading cover and to refresh its axis-type
        /// control after chart names change.
        /// </summary>
        public CompareTuningsView Parent { get; private set; }

        private long meterId;
        private Meter meter;
        private IList<Modification> modifications;
        private TouType touType;
        private TouPeriod touPeriod;

        /// <summary>
        /// TMY degree-day lists written by AssignBalancePoint through out parameters and read per
        /// month with index month - 1 in ApplyTuningTMYitems.
        /// </summary>
        public IList<double> TmyPreRetrofitClgDD;
        public IList<double> TmyPreRetrofitHtgDD;
        public IList<double> TmyPostRetrofitClgDD;
        public IList<double> TmyPostRetrofitHtgDD;
        /// <summary>
        /// Per-month TMY values for each variable equation member of both tunings, keyed by the
        /// member object itself; CalculateEquation reads entry month - 1 and skips members that
        /// have no key here.
        /// </summary>
        public IDictionary<TuningEquationMember, IList<double>> TMYVariableValues;

		private TuningChartItem _tuningsChart;
        /// <summary>
        /// Created in AssignMeter from the meter's TMY weather and settings; ApplyTuningTMYitems
        /// uses it to resolve and apply modifications, so it must exist before any tunings are
        /// assigned.
        /// </summary>
        private ModificationResolver modificationResolver;
        
        public CompareTuningsChartViewModel TuningsChartViewModel { get; }

        public long MeterId
        {
            get
            {
                return meterId;
            }
            set
            {
                // A changed id reloads everything; assigning the same id reloads only when an
                // update message has set RereadDataBeforeNextDisplay, otherwise the assignment is
                // ignored.
                if (meterId != value || RereadDataBeforeNextDisplay)
                {
                    meterId = value;
                    ReadData();
                }
            }
        }
        
        public Meter Meter
        {
            get
            {
                return meter;
            }
            set
            {
                // Clearing the field first makes Set see a change for any non-null value, even the
                // same instance, so the change notification is raised on every reload. AssignMeter
                // then runs unconditionally and reads meter.Id, so a loaded meter is expected
                // here.
                meter = null;
                Set(() => Meter, ref meter, value);
                AssignMeter();
            }
        }


        public IList<Modification> MeterModifications
        {
            get
            {
                return modifications;
            }
        }

        public IList<WeatherDay> WeatherDays { get; private set; }
        public IList<WeatherDay> TMYWeatherDays { get; private set; }
        public List<Bill> Bills{ get; private set; }
        public List<Bill> PreRetrofitExcludedBills { get; private set; }
        public List<Bill> PostRetrofitExcludedBills { get; private set; }
        public IList<long> PreRetrofitExcludedBillIDs { get; private set; }
        public IList<long> PostRetrofitExcludedBillIDs { get; private set; }
        public IDictionary<long, Variable> Variables { get; private set; }

        public BindingList<LookUpEntry<TouType>> TouTypes { get; }
        public BindingList<LookUpEntry<TouPeriod>> TouPeriods { get; }
        public BindingList<LookUpEntry<TuningChartItem>> ChartKinds { get; }

        public TouType TouType
        {
            get
            {
                return touType;
            }
            set
            {
                // Renames the degree-day chart entries for the new type and reloads the tunings;
                // AssignTunings returns at once while isTuningUpdating is set, as it is inside
                // SetTouTypesAndPeriods.
                Set(() => TouType, ref touType, value);
                ResetChartKindNames();
                AssignTunings();
            }
        }

        public TouPeriod TouPeriod
        {
            get
            {
                return touPeriod;
            }
            set
            {
                // Reloads both tunings for the new period, under the same isTuningUpdating guard
                // as TouType.
                Set(() => TouPeriod, ref touPeriod, value);
                AssignTunings();
            }
        }



        public IDictionary<TuningType, Tuning> CompareTunings { get; private set; }
        public Tuning PreRetrofitTuning { get; private set; }
        public Tuning PostRetrofitTuning { get; private set; }
        public string PreRetrofitFormula { get; private set; }
        public string PostRetrofitFormula { get; private set; }        
        public double? PreRetrofitHtgBalPnt { get; private set; }
        public double? PreRetrofitClgBalPnt { get; private set; }
        public double? PostRetrofitHtgBalPnt { get; private set; }
        public double? PostRetrofitClgBalPnt { get; private set; }
        public Unit DisplayUnit { get; private set; }
        public BindingList<CompareTuningItem> CompareTuningParameters { get; private set; }
        public BindingList<CompareTuningItem> CompareTuningStatistics { get; private set; }
        public BindingList<TuningsTMYitem> TMYTuningGridItems { get; private set; }
        public TuningChartItem TuningsChart
        {
            get
            {
                return _tuningsChart;
            }
            set
            {
                // The chart is redrawn only when Set reports that the selection actually changed.
                if (Set(() => TuningsChart, ref _tuningsChart, value))
                    UpdateView();
            }
        }

        /// <summary>
        /// Set by the message handlers and cleared at the start of ReadData; it forces the MeterId
        /// setter to reload even when the id is unchanged.
        /// </summary>
        public bool RereadDataBeforeNextDisplay { get; set; }

        public CompareTuningsViewModel(CompareTuningsView _parent)
        {
            // Every bound collection is created once here; later loads clear and refill these same
            // instances and never replace them.
            Parent = _parent;            
            PreRetrofitExcludedBills = new List<Bill>();
            PostRetrofitExcludedBills = new List<Bill>();
            TouTypes = new BindingList<LookUpEntry<TouType>>();
            TouPeriods = new BindingList<LookUpEntry<TouPeriod>>();
            CompareTunings = new Dictionary<TuningType, Tuning>();            
            ChartKinds = new BindingList<LookUpEntry<TuningChartItem>>();
            CompareTuningParameters = new BindingList<CompareTuningItem>();
            CompareTuningStatistics = new BindingList<CompareTuningItem>();
            TMYVariableValues = new Dictionary<TuningEquationMember, IList<double>>();
            TMYTuningGridItems = new BindingList<TuningsTMYitem>();

            RegisterProperty("PreRetrofitFormula");
            RegisterProperty("PostRetrofitFormula");

            // The chart view model receives this instance; UpdateView calls its UpdateChart on
            // every refresh.
            TuningsChartViewModel = new CompareTuningsChartViewModel(this);

            // Registers for tuning, modification and weather update messages with this instance as
            // recipient; the handlers below only mark the data stale.
            Messages.Event.TuningUpdated.Register(this, new Action<TuningUpdatedMessage>(TuningUpdatedMessageHandler));
            Messages.Event.ModificationUpdated.Register(this, new Action<ModificationUpdatedMessage>(ModificationUpdatedMessageHandler));
            Messages.Event.WeatherUpdated.Register(this, new Action<WeatherUpdatedMessage>(WeatherUpdatedMessageHandler));
        }

        /// <summary>
        /// Use this method instead of assigning MeterId if you wish to force a reload even if MeterId is unchanged
        /// </summary>
        public void ReadData()
        {
            // Saves the global wait-cursor flag and the current cursor so the finally block can
            // restore them whatever happens; DoEvents lets the cover and wait cursor paint before
            // the blocking load begins.
            bool res = System.Windows.Forms.Application.UseWaitCursor;
            Cursor cur = Cursor.Current;
            Parent.SetCover();
            System.Windows.Forms.Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();
            try
            {
                // Cleared before loading, so a later MeterId assignment with the same id does
                // nothing until another update message arrives.
                RereadDataBeforeNextDisplay = false;

                // ChartKinds is emptied before Meter is assigned. The Meter setter already runs
                // the whole tuning chain and an UpdateView, so ResetChartKindNames finds no
                // entries at that point and the names are set by the loop below.
                ChartKinds.Clear();
                Meter = Application.DataReader.GetMeterById(MeterId);

                ResourceManager rm = new ResourceManager("Sytebex.Shell.Resources.Strings", typeof(TuningViewModel).Assembly);
                // One entry per TuningChartKind value. The cast to TuningEquationMemberKind maps
                // by underlying numeric value, so each chart kind becomes the member kind with the
                // same number.
                foreach (TuningChartKind kind in Enum.GetValues(typeof(TuningChartKind)).Cast<TuningChartKind>())
                {
					// Variable is skipped here because each meter variable gets its own entry
					// after this loop.
					if (kind == TuningChartKind.Variable)
						continue;

                    // Degree-day kinds take their label from the selected TOU type: Demand shows
                    // the degree-temperature strings, any other type the degree-day strings.
                    // ResetChartKindNames applies the same rule when the type changes.
                    if (kind == TuningChartKind.CoolingDD)
                    {
                        ChartKinds.Add(new LookUpEntry<TuningChartItem>(new TuningChartItem
                        {
                            Name = kind.ToString(),
                            EquationMemberKind = (TuningEquationMemberKind)kind,
                            ChartKind = kind
                        }, (touType == TouType.Demand ? Strings.CoolingDT : Strings.CoolingDD) ));
                    }
                    else if (kind == TuningChartKind.HeatingDD)
                    {
                        ChartKinds.Add(new LookUpEntry<TuningChartItem>(new TuningChartItem
                        {
                            Name = kind.ToString(),
                            EquationMemberKind = (TuningEquationMemberKind)kind,
                            ChartKind = kind
                        }, (touType == TouType.Demand ? Strings.HeatingDT : Strings.HeatingDD) ));
                    }
                    else
                    {
                        // Remaining kinds are labelled by looking up the enum name in the resource
                        // strings loaded above.
                        ChartKinds.Add(new LookUpEntry<TuningChartItem>(new TuningChartItem
                        {
                            Name = kind.ToString(),
                            EquationMemberKind = (TuningEquationMemberKind)kind,
                            ChartKind = kind
                        }, rm.GetString(kind.ToString())));
                    }
                }
                // Every variable entry shares ChartKind Variable and carries the variable's Id as
                // EntityId, which is what distinguishes one variable entry from another.
                foreach (KeyValuePair<long, Variable> kvp in Variables)
                {
                    ChartKinds.Add(new LookUpEntry<TuningChartItem>(new TuningChartItem
                    {
                        EntityId = kvp.Value.Id,
                        Name = kvp.Value.Name,
                        EquationMemberKind = TuningEquationMemberKind.Variable,
                        ChartKind = TuningChartKind.Variable,
                    }, kvp.Value.Name));
                }
                // Selects the first non-Variable kind. The TuningsChart setter redraws only if
                // this differs from the previous selection, and the finally block redraws anyway.
                TuningsChart = ChartKinds[0].Value;
            }
            finally
            {
                // Runs even when loading throws, so the view is refreshed and the cover and
                // cursors are restored in every case.
                UpdateView();

                Parent.RemoveCover();
                System.Windows.Forms.Application.UseWaitCursor = res;
                Cursor.Current = cur;
            }
        }

        /// <summary>
        /// Only the cooling and heating entries are renamed; others keep their labels. The
        /// axis-type control is refreshed once per entry in the list.
        /// </summary>
        private void ResetChartKindNames()
        {
            foreach (var kind in ChartKinds)
            {
                if (kind.Value.ChartKind == TuningChartKind.CoolingDD)
                {
                    kind.Name = touType == TouType.Demand ? Strings.CoolingDT : Strings.CoolingDD;
                }
                else if (kind.Value.ChartKind == TuningChartKind.HeatingDD)
                {
                    kind.Name = touType == TouType.Demand ? Strings.HeatingDT : Strings.HeatingDD;
                }
                Parent._axisType.Refresh();
            }
        }

        private void AssignMeter()
        {
            // All per-meter data is read fresh on each call and replaces the previous sets.
            WeatherDays = Application.DataReader.GetWeatherDaysByMeterId(meter.Id);
            TMYWeatherDays = Application.DataReader.GetTMYWeatherDaysByMeterId(meter.Id);
            Bills = Application.DataReader.GetBillsByMeterId(meter.Id).ToList();
            // Keyed by variable Id for lookup in PopulateTMYVariableValues; ToDictionary throws if
            // two variables share an Id.
            Variables = Application.DataReader.GetVariablesByMeterId(meter.Id).ToDictionary(x => x.Id, x => x);
            modifications = Application.DataReader.GetModifications(meter.Id).ToList();

            // Items and modifiers of each modification are loaded here because GetFormula and the
            // ModificationResolver read them later.
            foreach (var modification in modifications)
            {
                // Pull all modification sub-data
                modification.ModificationItems = Application.DataReader.GetModificationItems(modification.Id);
                modification.ModificationModifierMembers = Application.DataReader.GetModificationModifiers(modification.Id);
            }

            List<MeterTouType> meterTouTypes = meter.MeterTouTypes.Values.ToList();

            // The resolver is bound to the meter's TOU types and TMY weather. The meter's own
            // MaxDeltaTDemand overrides the project-wide default when it has a value, the same
            // choice AssignBalancePoint makes.
            modificationResolver = new ModificationResolver(meterTouTypes,
                TMYWeatherDays.ToList(),
                CacheManager.ProjectSettings.TemperatureUnit,
                meter.DegreeDaysCalculationMethod,
                meter.MaxDeltaTDemand.HasValue ? meter.MaxDeltaTDemand.Value : CacheManager.ProjectSettings.TuningMaxDeltaTDemand,
				meter.IsTuneBySumTou,
                CacheManager.ProjectSettings.IsImportedFromMetrix);


            // Choosing the TOU type and period comes last because it ends in AssignTunings, which
            // needs all the data loaded above.
            SetTouTypesAndPeriods();
        }

        private void AssignDisplayUnit()
        {
            // A selected TOU type with no entry in MeterTouTypes has no display unit.
            DisplayUnit = meter.MeterTouTypes.ContainsKey(touType) ? meter.MeterTouTypes[touType].DisplayUnit : null;
        }

        /// <summary>
        /// Re-entrancy guard shared with SetTouTypesAndPeriods: while true, AssignTunings returns
        /// without work, so property setters fired during a reset do not reload the tunings
        /// repeatedly.
        /// </summary>
        bool isTuningUpdating = false;
        private void AssignTunings()
        {
            if (isTuningUpdating)
                return;
            isTuningUpdating = true;
            try
            {
                AssignDisplayUnit();

                // CompareTunings always ends with exactly two entries, PreRetrofit and
                // PostRetrofit.
                CompareTunings.Clear();
                // Takes the first stored tuning matching the selected TOU type and period. When
                // none exists, a new unsaved tuning with Id 0 is used instead so later steps still
                // have an object; GetFormula returns an empty string for it.
                PreRetrofitTuning = Application.DataReader.GetTunings(MeterId, TuningType.PreRetrofit).Where(x => x.TouType == touType && x.TouPeriod == touPeriod).FirstOrDefault();
                if (PreRetrofitTuning == null)
                    PreRetrofitTuning = new Tuning { TouType = touType, TouPeriod = touPeriod, TuningType = TuningType.PreRetrofit };
                CompareTunings.Add(TuningType.PreRetrofit, PreRetrofitTuning);
                // Excluded bills are resolved before FillTuningParameters, which shows their
                // count.
                PreRetrofitExcludedBillIDs = AssignExcludedBills(PreRetrofitTuning, PreRetrofitExcludedBills);
                PreRetrofitFormula = GetFormula(PreRetrofitTuning);
                PostRetrofitTuning = Application.DataReader.GetTunings(MeterId, TuningType.PostRetrofit).Where(x => x.TouType == touType && x.TouPeriod == touPeriod).FirstOrDefault();
                if (PostRetrofitTuning == null)
                    PostRetrofitTuning = new Tuning { TouType = touType, TouPeriod = touPeriod, TuningType = TuningType.PostRetrofit };
                CompareTunings.Add(TuningType.PostRetrofit, PostRetrofitTuning);
                PostRetrofitExcludedBillIDs = AssignExcludedBills(PostRetrofitTuning, PostRetrofitExcludedBills);
                PostRetrofitFormula = GetFormula(PostRetrofitTuning);

                // Order matters: PopulateTMYVariableValues must fill TMYVariableValues before
                // AssignBalancePoint, which ends in ApplyTuningTMYitems and CalculateEquation
                // reading those values.
                FillTuningParameters();
                PopulateTMYVariableValues();

                AssignBalancePoint();
            }
            finally
            {
                // Reset even when a step throws, or every later call would return early.
                isTuningUpdating = false;
            }
        }


        /// <summary>
        /// Finds the heating and cooling balance points of both tunings, stores them rounded in
        /// display units, and computes each tuning's TMY degree days from the unrounded stored
        /// values.
        /// </summary>
        private void AssignBalancePoint()
        {
            double? Temperature1 = null;
            double? Temperature2 = null;

            // Cleared first so a tuning without a heating or cooling member shows no balance point
            // instead of a stale one.
            PreRetrofitHtgBalPnt = null;
            PreRetrofitClgBalPnt = null;
            PostRetrofitHtgBalPnt = null;
            PostRetrofitClgBalPnt = null;

            Temperature1 = PreRetrofitTuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating).FirstOrDefault()?.BalancePoint;
            if (Temperature1.HasValue)
                PreRetrofitHtgBalPnt = Math.Round(UnitConversionHelpers.ConvertToDisplay(Temperature1.Value, CacheManager.ProjectSettings.TemperatureUnit));

            Temperature2 = PreRetrofitTuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling).FirstOrDefault()?.BalancePoint;
            if (Temperature2.HasValue)
                PreRetrofitClgBalPnt = Math.Round(UnitConversionHelpers.ConvertToDisplay(Temperature2.Value, CacheManager.ProjectSettings.TemperatureUnit));

            // A missing balance point is passed as 0. The resulting list is still computed, but
            // ApplyTuningTMYitems ignores it because the matching balance-point property stays
            // null.
            TuningCalculator.CalculateAllTMYDegreeDays(TMYWeatherDays, Temperature1.GetValueOrDefault(), Temperature2.GetValueOrDefault(),
                out TmyPreRetrofitHtgDD, out TmyPreRetrofitClgDD, meter.DegreeDaysCalculationMethod, meter.MaxDeltaTDemand.HasValue ? meter.MaxDeltaTDemand.Value : CacheManager.ProjectSettings.TuningMaxDeltaTDemand, touType);

            // The same two locals are reused for the post-retrofit tuning.
            Temperature1 = PostRetrofitTuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating).FirstOrDefault()?.BalancePoint;
            if (Temperature1.HasValue)
                PostRetrofitHtgBalPnt = Math.Round(UnitConversionHelpers.ConvertToDisplay(Temperature1.Value, CacheManager.ProjectSettings.TemperatureUnit));

            Temperature2 = PostRetrofitTuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling).FirstOrDefault()?.BalancePoint;
            if (Temperature2.HasValue)
                PostRetrofitClgBalPnt = Math.Round(UnitConversionHelpers.ConvertToDisplay(Temperature2.Value, CacheManager.ProjectSettings.TemperatureUnit));

            TuningCalculator.CalculateAllTMYDegreeDays(TMYWeatherDays, Temperature1.GetValueOrDefault(), Temperature2.GetValueOrDefault(),
                    out TmyPostRetrofitHtgDD, out TmyPostRetrofitClgDD, meter.DegreeDaysCalculationMethod, meter.MaxDeltaTDemand.HasValue ? meter.MaxDeltaTDemand.Value : CacheManager.ProjectSettings.TuningMaxDeltaTDemand, touType);

            // The grid depends on the degree days just computed, so it is rebuilt last, then the
            // view is refreshed.
            ApplyTuningTMYitems();
            UpdateView();
        }

        /// <summary>
        /// Fills excludedbills with the bills of the tuning's window whose Ids are listed in
        /// ExcludedBillsJson and returns their Ids in window order. Stored Ids outside the window
        /// are dropped. The list argument must be a List&lt;Bill&gt;, as both callers pass.
        /// </summary>
        private IList<long> AssignExcludedBills(Tuning tuning, IList<Bill> excludedbills)
        {
            excludedbills.Clear();
            // PreRetrofit picks the baseline bill window (TuningStart/TuningNumberOfBills). Any other
            // tuning type uses the Tuning2 window.
            var i = tuning.TuningType == TuningType.PreRetrofit;
            var startIndex = i ? meter.TuningStartBillNumber : meter.Tuning2StartBillNumber;
            var numberOfBills = i ? meter.TuningNumberOfBills : meter.Tuning2NumberOfBills;
            // Bill numbers are 1-based: start 3 with 12 bills takes indexes 2 through 13; Take
            // stops early if fewer bills remain.
            var bills = Bills.Skip(startIndex - 1).Take(numberOfBills);
            // An empty or missing JSON value means no exclusions.
            var exludedBillIds = string.IsNullOrEmpty(tuning?.ExcludedBillsJson) ?
                new List<long>() : JsonConvert.DeserializeObject<List<long>>(tuning.ExcludedBillsJson);

            ((List<Bill>)excludedbills).AddRange(bills.Where(x => exludedBillIds.Contains(x.Id)));

            // Re-derived from the bills actually found, so the returned list holds only Ids
            // present in the window.
            exludedBillIds = excludedbills.Select(x => x.Id).ToList();
            return exludedBillIds;
        }

        /// <summary>
        /// Rebuilds the parameter and statistic rows, each pairing a pre-retrofit value with a
        /// post-retrofit value. Pre-retrofit uses the TuningStart window, post-retrofit the Tuning2
        /// window.
        /// </summary>
        private void FillTuningParameters()
        {
            CompareTuningParameters.Clear();
            CompareTuningStatistics.Clear();

            CompareTuningParameters.Add(new CompareTuningItem("# of Bills", meter.TuningNumberOfBills, meter.Tuning2NumberOfBills));

            int retrofitStartIndex = meter.TuningStartBillNumber - 1;
            int retrofitStopIndex = meter.Tuning2StartBillNumber - 1;

            // A start index past the last bill leaves the start date null, and the matching end
            // date below is then null too.
            var preRetrofitFrom = retrofitStartIndex < Bills.Count ? Bills[retrofitStartIndex].StartDate.ToShortDateString() : null;
            var postRetrofitFrom = retrofitStopIndex < Bills.Count ? Bills[retrofitStopIndex].StartDate.ToShortDateString() : null;
            CompareTuningParameters.Add(new CompareTuningItem("Starting On", preRetrofitFrom, postRetrofitFrom));

            // The end date is that of the window's last bill, clamped to the last bill overall:
            // with 20 bills, start index 2 and 12 bills gives Bills[13]; with 10 bills it falls
            // back to Bills[9].
            var preRetrofitTo = string.IsNullOrEmpty(preRetrofitFrom) ? null :
                retrofitStartIndex + meter.TuningNumberOfBills - 1 < Bills.Count ? (retrofitStartIndex + meter.TuningNumberOfBills > 0 ? Bills[retrofitStartIndex + meter.TuningNumberOfBills - 1].EndDate.ToShortDateString() : Bills[retrofitStartIndex + meter.TuningNumberOfBills].EndDate.ToShortDateString()) :
                Bills.Last().EndDate.ToShortDateString();

            var postRetrofitTo = string.IsNullOrEmpty(postRetrofitFrom) ? null :
                retrofitStopIndex + meter.Tuning2NumberOfBills - 1 < Bills.Count ? (retrofitStopIndex + meter.Tuning2NumberOfBills > 0 ? Bills[retrofitStopIndex + meter.Tuning2NumberOfBills - 1].EndDate.ToShortDateString() : Bills[retrofitStopIndex + meter.Tuning2NumberOfBills].EndDate.ToShortDateString())
                : Bills.Last().EndDate.ToShortDateString();

            CompareTuningParameters.Add(new CompareTuningItem("Ending On", preRetrofitTo, postRetrofitTo));

            //Method Line
            string preRetrofitMethod = "Linear Regression";
            string postRetrofitMethod = "Linear Regression";
            // A bill-matched tuning is labelled Billmatching when its baseload coefficient is 0,
            // otherwise Regression with Matching, which includes having no baseload member at all,
            // since null never equals 0.
            if (PreRetrofitTuning.IsBillMatched)
                preRetrofitMethod = PreRetrofitTuning.TuningEquationMembers
                    .Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Baseload)
                    .FirstOrDefault()?.RegressionCoefficient == 0 ? "Billmatching" : "Regression with Matching";


            if (PostRetrofitTuning.IsBillMatched)
                postRetrofitMethod = PostRetrofitTuning.TuningEquationMembers
                    .Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Baseload)
                    .FirstOrDefault()?.RegressionCoefficient == 0 ? "Billmatching" : "Regression with Matching";

            CompareTuningParameters.Add(new CompareTuningItem("Method", preRetrofitMethod, postRetrofitMethod));

            CompareTuningParameters.Add(new CompareTuningItem("# Deselected Bills", PreRetrofitExcludedBills.Count, PostRetrofitExcludedBills.Count));

            //Htg balance Point Line
            double? Temperature1 = PreRetrofitTuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating).FirstOrDefault()?.BalancePoint;
            // Balance points are converted to display units and rounded to whole degrees; an
            // absent point shows as a dash.
            if(Temperature1.HasValue)
            Temperature1 = Math.Round(UnitConversionHelpers.ConvertToDisplay(Temperature1.Value, CacheManager.ProjectSettings.TemperatureUnit));
            double? Temperature2 = PostRetrofitTuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating).FirstOrDefault()?.BalancePoint;
            if (Temperature2.HasValue)
                Temperature2 = Math.Round(UnitConversionHelpers.ConvertToDisplay(Temperature2.Value, CacheManager.ProjectSettings.TemperatureUnit));
            CompareTuningParameters.Add(new CompareTuningItem("Htg Balance Point", Temperature1.HasValue ? $"{Temperature1}{CacheManager.ProjectSettings.TemperatureUnit.Symbol}" : "-", Temperature2.HasValue ? $"{Temperature2}{CacheManager.ProjectSettings.TemperatureUnit.Symbol}" : "-"));

            //Clg balance Point Line
            Temperature1 = PreRetrofitTuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling).FirstOrDefault()?.BalancePoint;
            if (Temperature1.HasValue)
                Temperature1 = Math.Round(UnitConversionHelpers.ConvertToDisplay(Temperature1.Value, CacheManager.ProjectSettings.TemperatureUnit));
            Temperature2 = PostRetrofitTuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling).FirstOrDefault()?.BalancePoint;
            if (Temperature2.HasValue)
                Temperature2 = Math.Round(UnitConversionHelpers.ConvertToDisplay(Temperature2.Value, CacheManager.ProjectSettings.TemperatureUnit));
            CompareTuningParameters.Add(new CompareTuningItem("Clg Balance Point", Temperature1.HasValue ? $"{Temperature1}{CacheManager.ProjectSettings.TemperatureUnit.Symbol}" : "-", Temperature2.HasValue ? $"{Temperature2}{CacheManager.ProjectSettings.TemperatureUnit.Symbol}" : "-"));

            var x1 = PreRetrofitTuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable).ToList();
            var x2 = PostRetrofitTuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable).ToList();
            
            // Variables are paired by position; the shorter side shows null in the extra rows. Row
            // labels count from 0.
            var count = Math.Max(x1.Count, x2.Count);
            for (int i = 0; i < count; i++)
            {
                var name1 = x1.Count > i ? x1[i].Variable.Name : null;
                var name2 = x2.Count > i ? x2[i].Variable.Name : null;
                CompareTuningParameters.Add(new CompareTuningItem($"User Variable {i}", name1, name2));
            }
            // Statistics use standard numeric formats: p2 shows a ratio such as 0.1234 as a
            // percentage with two decimals, n3 gives three decimals, n0 none.
            CompareTuningStatistics.Add(new CompareTuningItem("CVRMSE", PreRetrofitTuning.Cvrmse.ToString("p2"), PostRetrofitTuning.Cvrmse.ToString("p2")));
            CompareTuningStatistics.Add(new CompareTuningItem("R2", PreRetrofitTuning.R2.ToString("n3"), PostRetrofitTuning.R2.ToString("n3")));
            CompareTuningStatistics.Add(new CompareTuningItem("Mean Bias Error", PreRetrofitTuning.Bias.ToString("p3"), PostRetrofitTuning.Bias.ToString("p3")));
            CompareTuningStatistics.Add(new CompareTuningItem("SE", PreRetrofitTuning.SSE.ToString("n0"), PostRetrofitTuning.SSE.ToString("n0")));
        }

        /// <summary>
        /// Computes twelve-month TMY values for every variable member of both tunings, starting
        /// from the earlier of the two windows' first bills.
        /// </summary>
        private void PopulateTMYVariableValues()
        {
            TMYVariableValues.Clear();
            List<TuningEquationMember> equationMembers = PreRetrofitTuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable).ToList();
            equationMembers.AddRange(PostRetrofitTuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable));
                        
            // With start bills 3 and 15 the index is 2, so the start date is that bill's
            // period-month start. If the index is past the last bill, each variable's own first
            // reading date is used instead.
            var firstBillIndex = Math.Min(meter.TuningStartBillNumber, meter.Tuning2StartBillNumber) - 1;
            DateTime? firstDate = firstBillIndex >= Bills.Count ? null : (DateTime?)(Bills[firstBillIndex].PeriodMonth.StartDate);
            
            foreach (TuningEquationMember member in equationMembers)
            {
                // The member's variable must be among the meter's Variables; Add throws if the
                // same member object appears twice.
                var vregisters = Variables[member.Variable.Id].VariableRegisterItems;
                // The last argument is true only for the Demand TOU type.
                TMYVariableValues.Add(member, TuningCalculator.CalculateTMYVariables(vregisters, firstDate.HasValue ? firstDate.Value : member.Variable.FirstReadingStartDate, touType == TouType.Demand));
            }
        }

        /// <summary>
        /// Builds the displayed equation for a tuning, or an empty string for a null or unsaved
        /// one. Modifications of the tuning's type decide whether Offset and the included/excluded
        /// labels are appended.
        /// </summary>
        private string GetFormula(Tuning tuning)
        {
            string buildLabel = string.Empty;

            if (tuning == null || tuning.Id == 0)
                return buildLabel;

            IList<TuningEquationMember> members = tuning.TuningEquationMembers;
            var mods = modifications.Where(x => x.TuningType == tuning.TuningType);

            bool applyExcludedOnly = false;
            bool applyIncludedOnly = false;
            bool hasAppliedMod = false;
            bool hasAppliedBillMatch = false;
            bool excludedOnly = false;
            bool includedOnly = false;

            // Net effect of this loop: hasAppliedBillMatch becomes true for any modification
            // having an item with a modifier for this TOU type and period; hasAppliedMod becomes
            // true for those plus every non-AutomaticAbsolute modification whose
            // consumption/demand flag matches the tuning.
            foreach (var item in mods)
            {
                // A modification counts for this formula only when its consumption/demand flag
                // matches the TOU type: Consumption for consumption, Demand for demand.
                // Excluded/included-bill matching flags are collected only from such
                // modifications, and never from bill matches.
                if ((item.IsApplyingToConsumption && tuning.TouType == TouType.Consumption) || (item.IsApplyingToDemand && tuning.TouType == TouType.Demand))
                {
                    if (item.ModificationType != ModificationKind.AutomaticAbsolute)
                    {
                        if (item.IsMatchExludedBills)
                            applyExcludedOnly = true;
                        if (item.IsMatchIncludedBills)
                            applyIncludedOnly = true;
                    }
                }
                if (item.ModificationType == ModificationKind.AutomaticAbsolute || !((item.IsApplyingToConsumption && tuning.TouType == TouType.Consumption) || (item.IsApplyingToDemand && tuning.TouType == TouType.Demand)))
                {
                    if (!item.ModificationItems.Any(x => x.HasModifier(tuning.TouType, tuning.TouPeriod)))
                        continue;
                }
                hasAppliedMod = true;
                if (item.ModificationType != ModificationKind.AutomaticAbsolute)
                {
                    if (!item.ModificationItems.Any(x => x.HasModifier(tuning.TouType, tuning.TouPeriod)))
                        continue;
                }
                hasAppliedBillMatch = true;
            }
            // An excluded-only or included-only label is used only when exactly one of the two
            // flags was collected; both or neither adds no label.
            if (applyExcludedOnly && !applyIncludedOnly)
            {
                excludedOnly = true;
            }

            if (!applyExcludedOnly && applyIncludedOnly)
            {
                includedOnly = true;
            }

            // A setting of 2 gives the standard format n2, two decimals with group separators.
            string TuningMemberEquationFormat = "n" + CacheManager.ProjectSettings.TuningEquationMemberFormat;

            // Requires the meter to have an entry for the tuning's TOU type; a null display unit
            // leaves the left side of the equation empty.
            var unit = meter.MeterTouTypes[tuning.TouType].DisplayUnit;

            // A pure bill match is a bill-matched tuning whose only member has a zero coefficient;
            // it is shown as the unit symbol joined to the actual-bill text by an equals sign with
            // no spaces.
            if (tuning.IsBillMatched && members.Count == 1 && members[0].RegressionCoefficient == 0)
            {
                buildLabel = string.Join("=", unit?.Symbol, Strings.ActualBill);
                if (tuning.IsBillMatched && excludedOnly)
                {
                    buildLabel += $" ({Strings.ExcludedOnly})";
                }
                else if (includedOnly)
                {
                    buildLabel += $" ({Strings.IncludedOnly})";
                }
                if (hasAppliedBillMatch)
                {
                    buildLabel += " + " + Strings.Offset;
                }
            }
            else
            {
                // Each term is the coefficient plus its bias adjustment, rounded to three places
                // and formatted, times the member's name. Replacing "+ -" turns negative terms
                // into subtraction: 12.50×#Days + -0.40×CDD becomes 12.50×#Days - 0.40×CDD.
                buildLabel = string.Join(" = ",
                    unit?.Symbol,
                    string.Join(" + ", members.Select(x => $"{Math.Round(x.RegressionCoefficient + x.BiasAdjustValue, 3).ToString(TuningMemberEquationFormat) }×{EquationName(x, tuning.TouType)}"))
                    .Replace("+ -", "- "));

                // For energy, power and volume units the ×#Days text is removed, so the example
                // above reads 12.50 - 0.40×CDD. Replace removes every occurrence of that text.
                if (unit != null && (unit.UnitType == UnitType.Energy || unit.UnitType == UnitType.Power || unit.UnitType == UnitType.Volume))
                {
                    // NDAY is the only one that keeps its constant multiplication. It's Const x #Days, everything else just needs the Base
                    var n = members.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Baseload);
                    if (n != null)
                    {
                        buildLabel = buildLabel.Replace($"×{EquationName(n, tuning.TouType)}", string.Empty);
                    }
                }

                // Offset is appended whenever hasAppliedMod is set.
                if (hasAppliedMod)
                {
                    buildLabel += " + " + Strings.Offset;
                }

                // A bill-matched tuning with no bill-match modification gets the actual-bill text
                // appended after the regression, with the same excluded/included label rule.
                if (tuning.IsBillMatched && !hasAppliedBillMatch)
                {
                    buildLabel += " = " + Strings.ActualBill;
                    if (excludedOnly)
                    {
                        buildLabel += $" ({Strings.ExcludedOnly})";
                    }
                    else if (includedOnly)
                    {
                        buildLabel += $" ({Strings.IncludedOnly})";
                    }
                }
            }

            return buildLabel;
        }

        /// <summary>
        /// Return the string value for a particular equation member.
        /// </summary>
        /// <param name="EquationMember">Equation member to process.</param>
        /// <param name="touType">TOU type of the tuning.</param>
        private string EquationName(TuningEquationMember EquationMember, TouType touType)
        {
            // Every kind outside these four reaches the throw below.
            switch (EquationMember.TuningEquationMemberKind)
            {
                case TuningEquationMemberKind.Variable:
                    return EquationMember.Variable != null ? EquationMember.Variable.Name : "";
                case TuningEquationMemberKind.Baseload:
                    return "#Days";
                case TuningEquationMemberKind.Cooling:
                    // Consumption uses degree days (CDD/HDD). Every other TOU type uses
                    // degree-temperature labels (CDT/HDT).
                    return (touType == TouType.Consumption ? "CDD" : "CDT");
                case TuningEquationMemberKind.Heating:
                    return (touType == TouType.Consumption ? "HDD" : "HDT");
            }
            throw new Exception("Unsupported");
        }

        /// <summary>
        /// Rebuilds the twelve TMY grid rows, each holding both tunings' degree days, predictions
        /// and modified results for one calendar month.
        /// </summary>
        private void ApplyTuningTMYitems()
        {
            var tempUnit = CacheManager.ProjectSettings.TemperatureUnit;
            List<Modification> preRetrofitModifications = modifications.Where(x => x.TuningType == TuningType.PreRetrofit).ToList();
            List<Modification> postRetrofitModifications = modifications.Where(x => x.TuningType == TuningType.PostRetrofit).ToList();

            // preItems[i] holds the resolved items of preRetrofitModifications[i];
            // ApplyModifications receives both together, so their order must stay aligned.
            List<ModificationItem>[] preItems = new List<ModificationItem>[preRetrofitModifications.Count];
            List<ModificationItem>[] postItems = new List<ModificationItem>[postRetrofitModifications.Count];
            for (int i = 0; i < preRetrofitModifications.Count; i++)
            {
                preItems[i] = modificationResolver.CalculateAllModificationItems(preRetrofitModifications[i], Bills, new List<Tuning>() { PreRetrofitTuning });
            }
            for (int i = 0; i < postRetrofitModifications.Count; i++)
            {
                postItems[i] = modificationResolver.CalculateAllModificationItems(postRetrofitModifications[i], Bills, new List<Tuning>() { PostRetrofitTuning });
            }

            // Same 1-based bill windows as AssignExcludedBills.
            var preBills = Bills.Skip(meter.TuningStartBillNumber - 1).Take(meter.TuningNumberOfBills).ToList();
            var postBills = Bills.Skip(meter.Tuning2StartBillNumber - 1).Take(meter.Tuning2NumberOfBills).ToList();

            TMYTuningGridItems.Clear();
            for (int i = 1; i <= 12; i++)
            {
                // The day count for month i is the number of TMY weather days dated in that month;
                // CalculateEquation scales the baseload term by it for consumption.
                int dayCount = TMYWeatherDays.Where(x => x.Date.Month == i).Count();

                // Degree days are converted with the temperature unit's multiplier only when that
                // balance point exists; otherwise the value is null and CalculateEquation leaves
                // the term out. The lists are indexed i - 1, so they need twelve entries.
                double? cddReading = PreRetrofitClgBalPnt == null ? (double?)null : UnitConversionHelpers.ConvertToDisplay(TmyPreRetrofitClgDD[i - 1], tempUnit.Multiplier);
                double? hddReading = PreRetrofitHtgBalPnt == null ? (double?)null : UnitConversionHelpers.ConvertToDisplay(TmyPreRetrofitHtgDD[i - 1], tempUnit.Multiplier);
                double? cddPostReading = PostRetrofitClgBalPnt == null ? (double?)null : UnitConversionHelpers.ConvertToDisplay(TmyPostRetrofitClgDD[i - 1], tempUnit.Multiplier);
                double? hddPostReading = PostRetrofitHtgBalPnt == null ? (double?)null : UnitConversionHelpers.ConvertToDisplay(TmyPostRetrofitHtgDD[i - 1], tempUnit.Multiplier);

                double predict = CalculateEquation(PreRetrofitTuning, i, dayCount, cddReading, hddReading);

                double result = predict;

                if (preRetrofitModifications.Count > 0)
                {
                    // Modifications are applied against the last window bill whose period falls in
                    // month i, passed as a new bill carrying only that period's start and end
                    // dates. Without modifications or without such a bill, the result equals the
                    // prediction.
                    var bill = preBills.Where(x => x.PeriodMonth.Month == i).LastOrDefault();
                    if (bill != null)
                    {
                        Bill currentBill = new Bill { StartDate = bill.PeriodMonth.StartDate, EndDate = bill.PeriodMonth.EndDate };
                        // Uses the view model's selected TouType and TouPeriod.
                        modificationResolver.ApplyModifications(preRetrofitModifications, preItems, currentBill, predict, out result, TouType, TouPeriod);
                    }
                }

                double postPredict = CalculateEquation(PostRetrofitTuning, i, dayCount, cddPostReading, hddPostReading);

                double totalPostDemand = postPredict;

                if (postRetrofitModifications.Count > 0)
                {
                    var bill = postBills.Where(x => x.PeriodMonth.Month == i).LastOrDefault();
                    if (bill != null)
                    {
                        Bill currentBill = new Bill { StartDate = bill.PeriodMonth.StartDate, EndDate = bill.PeriodMonth.EndDate };
                        modificationResolver.ApplyModifications(postRetrofitModifications, postItems, currentBill, postPredict, out totalPostDemand, TouType, TouPeriod);
                    }
                }

                TuningsTMYitem item = new TuningsTMYitem(i, dayCount, cddReading, hddReading, cddPostReading, hddPostReading, predict, postPredict, result, totalPostDemand);
                TMYTuningGridItems.Add(item);
            }
        }

        /// <summary>
        /// Evaluates a tuning's equation for one month; with no baseload member it returns 0 and
        /// ignores every other term. Example for Consumption: coefficient 10, bias 0.5 and 31 days
        /// give 325.5; a cooling coefficient of 2 with 50 CDD adds 100, for 425.5.
        /// </summary>
        private double CalculateEquation(Tuning tuning, int month, double days, double? cdd, double? hdd)
        {
            var nday = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Baseload).FirstOrDefault();
            if (nday == null)
                return 0.0;
            double d = nday.RegressionCoefficient;

            // NDAY always gets its BiasAdjustValue BEFORE applying a multiplication
            if (d != 0.0)
                d = d + nday.BiasAdjustValue;
            // Only Consumption scales the NDAY term by the days in the month. Other TOU
            // types use the constant as is. This tests the view model's TouType, not the tuning's
            // own type.
            if (TouType == TouType.Consumption)
                d *= days;

            // Only the first cooling member counts, and only when a degree-day value was supplied;
            // heating below follows the same rule.
            if (cdd.HasValue)
            {
                double? val = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling).FirstOrDefault()?.RegressionCoefficient;
                if (val.HasValue)
                    d += val.Value * cdd.Value;
            }

            if (hdd.HasValue)
            {
                double? val = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating).FirstOrDefault()?.RegressionCoefficient;
                if (val.HasValue)
                    d += val.Value * hdd.Value;
            }

            // Variable members without values in TMYVariableValues contribute nothing.
            foreach (var vars in tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable))
            {
                if (TMYVariableValues.ContainsKey(vars))
                {
                    double variableValue = TMYVariableValues[vars][month - 1];
                    d += vars.RegressionCoefficient * variableValue;
                }
            }
            return d;
        }

        /// <summary>
        /// Rebuilds the TOU type and period choices, keeping the current selection when it is still
        /// offered and otherwise moving to the first entry. The guard and suppressed list events
        /// make the setters fired here skip AssignTunings, which then runs once in the finally
        /// block.
        /// </summary>
        private void SetTouTypesAndPeriods()
        {
            isTuningUpdating = true;
            TouTypes.RaiseListChangedEvents = false;
            TouPeriods.RaiseListChangedEvents = false;
            try
            {

                TouTypes.Clear();
                TouPeriods.Clear();
                bool isAnyMeasuredDemands;
                bool isAnyMeasuredConsumptions;
                foreach (TouType type in Application.DataReader.GetDemandConsumptionFlagsForMeter(meter.Id, out isAnyMeasuredDemands, out isAnyMeasuredConsumptions))
                {
                    // A TOU type is offered if the meter has no entry for it or its entry has at
                    // least one period; a configured type without periods is left out.
                    if (!meter.MeterTouTypes.ContainsKey(type) || meter.MeterTouTypes[type].GetTouPeriods().Any())
                    {
                        TouTypes.Add(new LookUpEntry<TouType>(type, type.GetDisplayAttribute()));
                    }
                }
                if (TouTypes.Count > 0 && TouTypes.Where(x => x.Value == touType).FirstOrDefault() == null)
                {
                    // Setting TouType here still renames chart entries, but AssignTunings is
                    // skipped by the guard.
                    TouType = TouTypes[0].Value;
                }
                // Periods come from the possibly new TOU type; a type without a meter entry leaves
                // the period list empty and the period unchanged.
                if (meter.MeterTouTypes.ContainsKey(touType))
                {
                    foreach (TouPeriod period in meter.MeterTouTypes[touType].GetTouPeriods())
                    {
                        TouPeriods.Add(new LookUpEntry<TouPeriod>(period, period.GetDisplayAttribute()));
                    }
                }
                if (TouPeriods.Count > 0 && TouPeriods.Where(x => x.Value == touPeriod).FirstOrDefault() == null)
                {
                    TouPeriod = TouPeriods[0].Value;
                }
            }
            finally
            {
                // Events and the guard are restored before the single AssignTunings call, even if
                // the rebuild throws.
                TouTypes.RaiseListChangedEvents = true;
                TouPeriods.RaiseListChangedEvents = true;
                isTuningUpdating = false;
                AssignTunings();
            }
        }

        /// <summary>
        /// Redraws the chart and the view under a wait cursor. Saved values are restored in
        /// finally, so when nested inside ReadData it hands back the wait state ReadData set, and
        /// ReadData restores the original.
        /// </summary>
        private void UpdateView()
        {
            bool res = System.Windows.Forms.Application.UseWaitCursor;
            Cursor cur = Cursor.Current;
            System.Windows.Forms.Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();
            try
            {
                TuningsChartViewModel.UpdateChart();
                Update();
            }
            finally
            {
                System.Windows.Forms.Application.UseWaitCursor = res;
                Cursor.Current = cur;
            }
        }

        /// <summary>
        /// Only marks the data stale; nothing is reloaded until MeterId is assigned again or
        /// ReadData is called.
        /// </summary>
        private void TuningUpdatedMessageHandler(TuningUpdatedMessage msg)
        {
            if(msg.MeterId==MeterId)
                RereadDataBeforeNextDisplay = true;
        }

        private void ModificationUpdatedMessageHandler(ModificationUpdatedMessage msg)
        {
            if (msg.MeterId == MeterId)
                RereadDataBeforeNextDisplay = true;
        }

        /// <summary>
        /// Weather messages have no meter filter here, so any weather update marks this meter's
        /// data stale.
        /// </summary>
        private void WeatherUpdatedMessageHandler(WeatherUpdatedMessage msg)
        {
            RereadDataBeforeNextDisplay = true;
        }

        
    }
}
