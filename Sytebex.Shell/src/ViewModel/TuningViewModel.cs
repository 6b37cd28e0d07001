/*
 * Runs the tuning editor for one meter tuning. It loads the meter's bills, variables,
 * modifications and weather, and feeds three bound grids: equation members, bill rows and a
 * balance-point sweep. It fits a regression of bill usage against days, degree days and variables,
 * then reports CVRMSE, R2, bias and t-statistics. AssignMeter must run before SetTuning, because
 * SetTuning reads the bills, variables, TOU types and weather that AssignMeter caches. Grid edits
 * flow through the PropertyChanged handlers into member syncing, degree-day recalculation, row
 * refresh and Update, and the isUpdating and isTuningGridUpdating flags stop those cascades from
 * re-entering during batch changes. Save sends the meter window, equation members and tuning out
 * as jobs, and SetAutoResult fills the grids from the last AutoTune result.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using Sytebex.BusinessLogic;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Modifications;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Infrastructure;
using Sytebex.UI.Infrastructure.Binding;
using Sytebex.UI.Infrastructure.Resources;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace Sytebex.Shell.ViewModel
{
    public class TuningViewModel : BaseViewModel
    {
        /// <summary>
        /// Ids of bills left out of the regression. SetTuning loads them from the tuning's
        /// ExcludedBillsJson, and after that they are kept in step with each bill row's IsIncluded
        /// flag by TuningGridItem_PropertyChanged and SetAutoResult.
        /// </summary>
        private List<long> _excludedBillIds;
        private List<MeterTouType> _meterTouTypes;
        /// <summary>
        /// The three bound grid lists are readonly and are only refilled through
        /// ExtendedBindingList.Reset in the Reset helpers, so the instances exposed to bindings
        /// stay the same for the life of the view model.
        /// </summary>
        private readonly ExtendedBindingList<TuningEquationGridItem> _tuningEquationGridItems = new ExtendedBindingList<TuningEquationGridItem>();
        private readonly ExtendedBindingList<TuningGridItem> _tuningGridItems = new ExtendedBindingList<TuningGridItem>();
        private readonly ExtendedBindingList<BalancePointGridItem> _balancePointGridItems = new ExtendedBindingList<BalancePointGridItem>();
        /// <summary>
        /// Persisted members (non-zero Id) whose grid item was unticked. Save sends a DeleteJob for
        /// each one. Re-ticking the item takes it back out of this list, and
        /// CreateTuningEquationGridItems and RefreshTuningEquationMembers empty it.
        /// </summary>
        private IList<TuningEquationMember> deletedEquationMembers;
        private Tuning _tuning;
        private IDictionary<long, Variable> _variables;
        private TuningEditorViewModel _parent;
        private TuneResult _autoTuneResult;
        private IList<WeatherDay> _weatherDays;
        private List<Modification> _modifications;
        private IList<Modification> _allModifications;
        /// <summary>
        /// Sticky: set by member changes, manual coefficient edits and VerifyDataDirty, and cleared
        /// only by Clear and a completed Save, which also refuses to write while it is false.
        /// </summary>
        private bool _isDirty;
        private bool _equationIsChanged;
        /// <summary>
        /// Fitline values after modifications are applied, one per bill row, filled by
        /// RefreshStatistcs through CalculateBaselineValues.
        /// </summary>
        private IList<double> _baselineValues;
        /// <summary>
        /// The last loaded site and meter. AssignMeter compares against them to decide whether to
        /// reload; the OpenProject and WeatherUpdated handlers set previousSite to null so weather
        /// is reloaded on the next meter reload.
        /// </summary>
        private Site previousSite;
        private Meter previousMeter;
        /// <summary>
        /// Re-entrancy guard. While it is true, Update, UpdateTuningGridItems, Refresh and
        /// EquationGridItem_PropertyChanged return at once, so a batch of grid edits does not
        /// trigger a recalculation per edit.
        /// </summary>
        private bool isUpdating;
        /// <summary>
        /// Per-bill degree days indexed like _bills, produced by
        /// TuningCalculator.CalculateDegreeDays from the current heating and cooling balance
        /// points. They are recomputed whenever those points change.
        /// </summary>
        private IList<double> CoolingDD;
        private IList<double> HeatingDD;
        public bool IsDirty => _isDirty;
        public bool EquationIsChanged => _equationIsChanged;
        public bool IsReadingData { get; set; }

        public int TuningMemberEquationPrecision
        {
            // The project setting is a text value parsed as an integer, so a non-numeric setting
            // makes int.Parse throw here and in every caller of TuningMemberEquationFormat.
            get { return int.Parse(CacheManager.ProjectSettings.TuningEquationMemberFormat); }
        }

        public string TuningMemberEquationFormat
        {
            // Standard numeric format built from the precision; a setting of "2" gives "n2", so
            // 1.2345 prints as 1.23 with group separators.
            get { return $"n{TuningMemberEquationPrecision}"; }
        }

        public IDictionary<long, Variable> Variables => _variables;

        public IList<WeatherDay> WeatherDays => _weatherDays;

        public IList<Bill> Bills => _bills;

        public Tuning Tuning => _tuning;
        private List<Bill> _bills;

        private bool _balPointAnalysisMode;
        public bool BalPointAnalysisMode
        {
            get { return _balPointAnalysisMode; }
            // Turning the mode on computes the sweep grid at once; turning it off leaves the last
            // sweep rows in place.
            set
            {
                _balPointAnalysisMode = value;
                if (value)
                {
                    CalcBalancePointGridItems();
                }
            }
        }

        private bool _balPointModeCDD = true;
        /// <summary>
        /// AnalyzeBPModeCDD and AnalyzeBPModeHDD read and write one flag from opposite sides, so
        /// setting either goes through SetBalancePointModeCDD.
        /// </summary>
        public bool AnalyzeBPModeCDD
        {
            get { return _balPointModeCDD; }
            set
            {
                SetBalancePointModeCDD(value);
            }
        }

        public bool AnalyzeBPModeHDD
        {
            get { return !_balPointModeCDD; }
            set
            {
                SetBalancePointModeCDD(!value);
            }
        }

        /// <summary>
        /// A sweep side can only be chosen while analysis mode is on and the matching degree-day
        /// member is ticked in the equation grid.
        /// </summary>
        public bool BalPointCDD_Enabled
        {
            get { return _balPointAnalysisMode && HasCooling; }
        }

        public bool BalPointHDD_Enabled
        {
            get { return _balPointAnalysisMode && HasHeating; }
        }

        public bool HasCooling
        {
            get { return _tuningEquationGridItems.Any(x => x.IsIncluded && x.MemberKind == TuningEquationMemberKind.Cooling); }
        }

        public bool HasHeating
        {
            get { return _tuningEquationGridItems.Any(x => x.IsIncluded && x.MemberKind == TuningEquationMemberKind.Heating); }
        }
        /// <summary>
        /// Copied from TuningCalculator once in the constructor. It selects per-day source data in
        /// FetchSourceData and the daily-factor step in CalculateRegressions.
        /// </summary>
        public TuningCalculationKind CalculationKind { get; private set; }

        private int _startBillNumber;
        public int StartBillNumber
        {
            get { return _startBillNumber; }
            // Ignored while the parent tuning is closed. Values below 1 become 1, with no upper
            // clamp; a start past the last bill makes Update report null StartDate and EndDate. A
            // real change marks rows for tuning, recalculates and checks dirtiness.
            set
            {
                if (_parent.IsTuningClosed)
                {
                    return;
                }
                if (value < 1)
                {
                    value = 1;
                }
                if (Set(() => StartBillNumber, ref _startBillNumber, value))
                {
                    UpdateTuningGridItems();
                    Update();
                    VerifyDataDirty();
                }
            }
        }

        public int RegisterBillCount
        {
            get { return _bills != null ? _bills.Count : 0; }
        }

        private int _numberOfBills = 12;
        public int NumberOfBills
        {
            get { return _numberOfBills; }
            // Example with 30 registered bills: 40 becomes 30, assuming 40 is at least
            // MinimumBillsToTune. A value below that minimum falls back to 12, or to the bill
            // count when fewer than 12 bills exist. The setter is ignored while the tuning is
            // closed.
            set
            {
                if (_parent.IsTuningClosed)
                {
                    return;
                }
                int newValue = value >= TuningConstants.MinimumBillsToTune
                    ? Math.Min(value, RegisterBillCount)
                    : Math.Min(12, RegisterBillCount);
                if (Set(() => NumberOfBills, ref _numberOfBills, newValue))
                {
                    UpdateTuningGridItems();
                    Update();
                    VerifyDataDirty();
                }
            }
        }

        private DateTime? _startDate;
        public DateTime? StartDate
        {
            get { return _startDate; }
            set { Set(() => StartDate, ref _startDate, value); }
        }

        private DateTime? _endDate;
        public DateTime? EndDate
        {
            get { return _endDate; }
            set { Set(() => EndDate, ref _endDate, value); }
        }

        public BindingList<TuningGridItem> TuningGridItems
        {
            get { return _tuningGridItems; }
        }

        public BindingList<BalancePointGridItem> BalancePointGridItems
        {
            get { return _balancePointGridItems; }
        }

        public BindingList<TuningEquationGridItem> EquationGridItems
        {
            get { return _tuningEquationGridItems; }
        }
        
        public Unit DisplayUnit { get; private set; }

        private bool _isBillMatched;
        public bool IsBillMatched
        {
            get { return _isBillMatched; }
            set
            {
                Set(() => IsBillMatched, ref _isBillMatched, value);
            }
        }

        /// <summary>
        /// Fit statistics produced by RefreshStatistcs or copied from an auto-tune result. For a
        /// closed tuning the stored values are shown instead.
        /// </summary>
        public double Cvrmse { get; private set; }
        public double R2 { get; private set; }
        public double Bias { get; private set; }
        public double SSE { get; private set; }
        public Image IconCvrmse { get; private set; }
        public Image IconR2 { get; private set; }
        public Image IconBias { get; private set; }
        public bool IconsVisible { get; private set; }
        /// <summary>
        /// Set in SetTuning from the modifications that match this tuning; Formula uses them to
        /// append offset and bill-match notes.
        /// </summary>
        public bool HasModifications { get; private set; }
        public bool IsMatchExcludedOnly { get; private set; }
        public bool IsMatchIncludedOnly { get; private set; }
        public bool HasOffset { get; private set; }

        /// <summary>
        /// Compares the latest tune data to the unchanged data from the database
        /// and sets IsDirty to true if any differences were detected since last save operation
        /// </summary>
        public void VerifyDataDirty()
        {
            // The OR keeps an earlier dirty state, so a later check that finds no difference never
            // clears it.
            _isDirty = _isDirty || IsTuningDataChanged();
        } 
        
        /// <summary>
        /// Builds the text shown above the equation grid from the ticked members, the display unit
        /// and the modification flags.
        /// </summary>
        public string Formula
        {
            get
            {
                string result = string.Empty;
                // If any included regression coefficient is NaN, display that it cannot be calculated
                if (_tuningEquationGridItems.Any(x => x.IsIncluded && double.IsNaN(x.RegressionCoefficient)))
                {
                    // A NaN coefficient on any ticked member replaces the whole equation with the
                    // "unable to calculate" text.
                    result = $"{Strings.RegressionEquation}: {Sytebex.Shell.Resources.Strings.UnableToCalculate}";
                }
                else
                {
                    var list = _tuningEquationGridItems.Where(x => x.IsIncluded).ToList();

                    // When Bill Matched is only included in equation display as Unit.symbol = Actual Bill ex(kWh = Actual Bill)
                    if (IsBillMatched && list.Count == 1 && list[0].RegressionCoefficient == 0)
                    {
                        // Only taken when bill matching is on and the single ticked member has a
                        // zero coefficient; the result reads as the unit symbol set equal to the
                        // actual bill.
                        result = $"{Strings.RegressionEquation}: {string.Join("=", new[] { DisplayUnit?.Symbol, Strings.ActualBill })}";

                        if (IsMatchExcludedOnly)
                        {
                            result += $" ({Strings.ExcludedOnly})";
                        }
                        else if (IsMatchIncludedOnly)
                        {
                            result += $" ({Strings.IncludedOnly})";
                        }

                        if (HasOffset)
                        {
                            result += $" + {Strings.Offset}";
                        }
                    }
                    else
                    {
                        // Each ticked member is rounded to 3 places and then formatted with the
                        // precision format. For example, 1.2345 and -0.5 with "n2" join as "1.23×A
                        // + -0.50×B", and the replace turns that into "1.23×A - 0.50×B". A null
                        // DisplayUnit leaves the left side empty.
                        result = $"{Strings.RegressionEquation}: {string.Join(" = ", new[] { DisplayUnit != null ? DisplayUnit.Symbol : null, string.Join(" + ", list.Select(x => $"{Math.Round(x.RegressionCoefficient, 3).ToString(TuningMemberEquationFormat)}×{x.FormulaText}")).Replace("+ -", "- ") })}";

                        // For volume and energy units, the baseload term's "×" suffix is stripped,
                        // so the constant appears as a bare number.
                        if ((DisplayUnit != null && DisplayUnit.UnitType == UnitType.Volume)
                            || (DisplayUnit != null && DisplayUnit.UnitType == UnitType.Energy)
                            || (DisplayUnit != null && DisplayUnit.UnitType == UnitType.Energy))
                        {
                            TuningEquationGridItem constantItem = _tuningEquationGridItems.FirstOrDefault(x => x.IsIncluded && x.MemberKind == TuningEquationMemberKind.Baseload);
                            if (constantItem != null)
                            {
                                result = result.Replace($"×{constantItem.FormulaText}", string.Empty);
                            }
                        }
                        if (HasModifications)
                        {
                            result += $" + {Strings.Offset}";
                        }

                        // The "= actual bill" tail is added only when bill matching is on and no
                        // offset modification was found.
                        if (IsBillMatched && !HasOffset)
                        {
                            result += $" = {Strings.ActualBill}";
                            if (IsMatchExcludedOnly)
                            {
                                result += $" ({Strings.ExcludedOnly})";
                            }
                            else if (IsMatchIncludedOnly)
                            {
                                result += $" ({Strings.IncludedOnly})";
                            }
                        }
                    }
                }

                return result;
            }
        }

        private void SetBalancePointModeCDD(bool value)
        {
            // With neither degree-day member ticked there is no side to sweep, and the flag is
            // left alone.
            if (!HasCooling && !HasHeating)
            {
                return;
            }

            var prevValue = _balPointModeCDD;
            // If only one side is ticked, that side is forced whatever value was asked for. For
            // example, with only heating ticked the mode stays HDD. The sweep is recomputed only
            // when the flag actually flips.
            if (!HasCooling)
            {
                _balPointModeCDD = false;
            }
            else if (!HasHeating)
            {
                _balPointModeCDD = true;
            }
            else
            {
                _balPointModeCDD = value;
            }
            if (_balPointModeCDD != prevValue)
            {
                CalcBalancePointGridItems();
            }
        }

        public double GetBalancePoint(TuningEquationMemberKind tuningEquationMemberKind)
        {
            // SingleOrDefault throws if more than one grid item has this kind, so it is only
            // suitable for the single Heating and Cooling items. A missing item yields 0. The grid
            // holds display units, which are converted to database units for the calculator.
            var item = _tuningEquationGridItems.SingleOrDefault(x => x.MemberKind == tuningEquationMemberKind);
            double balPoint = item != null ? item.BalancePoint : 0;
            return balPoint.ConvertToDatabase(CacheManager.ProjectSettings.TemperatureUnit);
        }

        public void AssignMeter()
        {
            // Meter data reloads when the caches are empty or the parent now points at a different
            // Meter instance. The check is by reference, so an equal but separately loaded meter
            // object also triggers a reload.
            if (_meterTouTypes == null || _bills == null 
                || !ReferenceEquals(_parent.Meter, previousMeter))
            {
                previousMeter = _parent.Meter;
                _meterTouTypes = _parent.Meter.MeterTouTypes.Values.ToList();
                _bills = Application.DataReader.GetBillsByMeterId(_parent.Meter.Id).OrderBy(x => x.EndDate).ToList();
                _variables = Application.DataReader.GetVariablesByMeterId(_parent.Meter.Id).ToDictionary(x => x.Id);
                _allModifications = Application.DataReader.GetModifications(_parent.Meter.Id);
                // Modification items and modifier members are loaded per modification, one reader
                // call pair for each.
                foreach (var modification in _allModifications)
                {
                    modification.ModificationItems = Application.DataReader.GetModificationItems(modification.Id);
                    modification.ModificationModifierMembers = Application.DataReader.GetModificationModifiers(modification.Id);
                }

                // Weather reloads only inside a meter reload, and only when no weather is cached,
                // the site cache was cleared, or the meter's site id differs from the cached one.
                // previousSite is updated only when the meter has a site.
                if (_weatherDays == null || previousSite == null 
                    || _parent.Meter?.Area?.Site != null && _parent.Meter.Area.Site.Id != previousSite.Id)
                {
                    if (_parent.Meter.Area != null && _parent.Meter.Area.Site != null)
                    {
                        previousSite = _parent.Meter.Area.Site;
                    }
                    _weatherDays = Application.DataReader.GetWeatherDaysByMeterId(_parent.Meter.Id).ToList();
                }
            }
        }

        public TuningViewModel(TuningEditorViewModel parent)
        {
            // The constructor registers the formula and statistic property names with the base
            // view model, and subscribes to project-open and weather-updated messages that
            // invalidate the cached site.
            _parent = parent;
            RegisterProperty(nameof(Formula));
            RegisterProperty(nameof(Cvrmse));
            RegisterProperty(nameof(SSE));
            RegisterProperty(nameof(IconCvrmse));
            RegisterProperty(nameof(R2));
            RegisterProperty(nameof(Bias));
            RegisterProperty(nameof(IsBillMatched));
            CalculationKind = TuningCalculator.CalculationKind;
            deletedEquationMembers = new List<TuningEquationMember>();
            Messages.Request.OpenProject.Register(this, OpenProjectTask);
            Messages.Event.WeatherUpdated.Register(this, WeatherUpdatedMessageHandler);
        }

        public void SetTuning(Tuning tuning)
        {
            // Saves the wait-cursor state, shows the wait cursor and pumps pending messages so the
            // cursor appears before the work starts. The finally block restores both values even
            // on an early return or an exception.
            bool prevWaitCurseState = System.Windows.Forms.Application.UseWaitCursor;
            Cursor prevCursor = Cursor.Current;
            System.Windows.Forms.Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                if (tuning == null)
                {
                    // A null tuning empties all state and grids. The early return still passes
                    // through the finally that restores the cursor.
                    Clear();
                    return;
                }

                // Every property set inside this block is kept from cascading into recalculation.
                // A single Update runs after the flag is cleared.
                isUpdating = true;
                try
                {
                    _tuning = tuning;

                    // The display unit comes from the meter TOU type matching the tuning's TOU
                    // type, so AssignMeter must already have filled _meterTouTypes; otherwise the
                    // unit stays null.
                    DisplayUnit = _meterTouTypes?.SingleOrDefault(kp => kp.TouType == _tuning.TouType)?.DisplayUnit;

                    // An empty or missing JSON value means no bills are excluded.
                    _excludedBillIds = !string.IsNullOrEmpty(tuning.ExcludedBillsJson)
                        ? JsonConvert.DeserializeObject<List<long>>(_tuning.ExcludedBillsJson)
                        : new List<long>();

                    foreach (var member in _tuning.TuningEquationMembers)
                    {
                        if (member.TuningEquationMemberKind == TuningEquationMemberKind.Variable && member.Variable != null)
                        {
                            // Variable members are rebound to the instances loaded by AssignMeter.
                            // Each referenced variable id must exist in _variables, or the
                            // dictionary indexer throws.
                            member.Variable = _variables[member.Variable.Id];
                        }
                    }

                    // Year-1 baseline tunings take the modifications marked for the year-1 baseline.
                    // Every other tuning takes the modifications of its own tuning type.
                    _modifications = _tuning.TuningType != TuningType.Year1Baseline
                        ? _allModifications.Where(x => x.TuningType == _tuning.TuningType).ToList()
                        : _allModifications.Where(x => x.IsApplyingToYear1Baseline).ToList();

                    // The flags are reset for each tuning. bill matching starts from the stored
                    // value and is forced off below unless a matching modification asks to match
                    // excluded or included bills.
                    HasModifications = false;
                    HasOffset = false;
                    IsMatchExcludedOnly = false;
                    IsMatchIncludedOnly = false;
                    _isBillMatched = tuning.IsBillMatched;
                    bool isMatchExludedBills = false;
                    bool isMatchIncludedBills = false;
                    foreach (var mod in _modifications)
                    {
                        // Only non-automatic-absolute modifications that apply to this tuning's
                        // TOU type (consumption or demand) can turn on the match flags.
                        if ((mod.IsApplyingToConsumption && _tuning.TouType == TouType.Consumption)
                            || (mod.IsApplyingToDemand && _tuning.TouType == TouType.Demand))
                        {
                            if (mod.ModificationType != ModificationKind.AutomaticAbsolute)
                            {
                                if (mod.IsMatchExludedBills)
                                {
                                    isMatchExludedBills = true;
                                }

                                if (mod.IsMatchIncludedBills)
                                {
                                    isMatchIncludedBills = true;
                                }
                            }
                        }

                        // A modification counts when it applies to this TOU type and is not
                        // automatic-absolute, or when any of its items carries data for this TOU
                        // type. It adds an offset when it is non-automatic or any item has a
                        // manual anchor.
                        if ((mod.ModificationType != ModificationKind.AutomaticAbsolute
                             && ((mod.IsApplyingToConsumption && _tuning.TouType == TouType.Consumption)
                                 || (mod.IsApplyingToDemand && _tuning.TouType == TouType.Demand)))
                            || mod.ModificationItems.Any(x => x.ModificationItemsData.Any(y => y.TouType == _tuning.TouType)))
                        {
                            HasModifications = true;
                            if (mod.ModificationType != ModificationKind.AutomaticAbsolute || mod.ModificationItems.Any(x => x.ManualAnchor))
                            {
                                HasOffset = true;
                            }
                        }
                    }

                    // Exactly one of the two match kinds yields an "only" flag; both or neither
                    // leave both flags false.
                    IsMatchExcludedOnly = isMatchExludedBills && !isMatchIncludedBills;
                    IsMatchIncludedOnly = !isMatchExludedBills && isMatchIncludedBills;

                    if (!isMatchExludedBills && !isMatchIncludedBills)
                    {
                        // Set through the property so the change is raised, unlike the direct
                        // field assignment above.
                        IsBillMatched = false;
                    }

                    // Rebuilding the equation grid also empties the deletion queue inside
                    // CreateTuningEquationGridItems.
                    var items = CreateTuningEquationGridItems(_variables.Values);
                    ResetTuningEquationGridItems(items);

                    // Per-bill values for each ticked variable, computed once here from the
                    // variable's register readings ordered by end date. A demand tuning passes
                    // true to the calculator. GetBillEquationMemberValues reads this cache.
                    _variableBillsValues = new Dictionary<TuningEquationGridItem, IList<double>>();

                    foreach (var item in _tuningEquationGridItems.Where(x => x.MemberKind == TuningEquationMemberKind.Variable))
                    {
                        if (item.EquationMember.Variable != null)
                        {
                            var variableRegisters = _variables[item.VariableId].VariableRegisterItems.OrderBy(x => x.EndDate).ToList();
                            _variableBillsValues.Add(item, TuningCalculator.CalculateVariables(_bills, variableRegisters, _variables[item.VariableId].FirstReadingStartDate, _tuning.TouType == TouType.Demand));
                        }
                    }

                    // The closed flag is cleared briefly so the StartBillNumber setter is not
                    // ignored. The bill count is written straight to the field, skipping the
                    // setter's clamping. The original closed state is then put back.
                    bool isTuningClosed = _parent.IsTuningClosed;
                    _parent.SetTuningClosedFlag(false);
                    if (_parent.TuningType == TuningType.PreRetrofit)
                    {
                        StartBillNumber = _parent.Meter.TuningStartBillNumber;
                        _numberOfBills = _parent.Meter.TuningNumberOfBills;
                    }
                    else
                    {
                        StartBillNumber = _parent.Meter.Tuning2StartBillNumber;
                        _numberOfBills = _parent.Meter.Tuning2NumberOfBills;
                    }
                    _parent.SetTuningClosedFlag(isTuningClosed);

                    // Degree days must exist before ResetTuningGridItems, because every row reads
                    // HeatingDD and CoolingDD by bill index.
                    TuningCalculator.CalculateDegreeDays(_bills, _weatherDays, 
                        GetBalancePoint(TuningEquationMemberKind.Heating),
                        GetBalancePoint(TuningEquationMemberKind.Cooling), 
                        out HeatingDD, out CoolingDD, _parent.Meter.DegreeDaysCalculationMethod, 
                        _parent.Meter.MaxDeltaTDemand ?? CacheManager.ProjectSettings.TuningMaxDeltaTDemand, _tuning.TouType);

                    ResetTuningGridItems();
                }
                finally
                {
                    isUpdating = false;
                }

                // Runs after isUpdating is cleared; otherwise Update would return at once.
                Update();

                // One chart entry is rebuilt per TuningChartKind except Variable. Each maps to the
                // equation member kind with the same numeric value. The degree-day labels switch
                // to the DT strings for demand tunings, and other labels are looked up in the
                // string resources by the enum name.
                _parent.TuningCharts.Clear();
                var rm = new ResourceManager("Sytebex.Shell.Resources.Strings", typeof(TuningViewModel).Assembly);
                foreach (var kind in Enum.GetValues(typeof(TuningChartKind)).Cast<TuningChartKind>().Where(x => x != TuningChartKind.Variable))
                {
                    if (kind == TuningChartKind.CoolingDD)
                    {
                        _parent.TuningCharts.Add(new LookUpEntry<TuningChartItem>(
                            new TuningChartItem { EntityId = 0, Name = kind.ToString(), EquationMemberKind = (TuningEquationMemberKind)kind, ChartKind = kind },
                            _parent.TouType != TouType.Demand ? Strings.CoolingDD : Strings.CoolingDT));
                    }
                    else if (kind == TuningChartKind.HeatingDD)
                    {
                        _parent.TuningCharts.Add(new LookUpEntry<TuningChartItem>(
                            new TuningChartItem { EntityId = 0, Name = kind.ToString(), EquationMemberKind = (TuningEquationMemberKind)kind, ChartKind = kind },
                            _parent.TouType != TouType.Demand ? Strings.HeatingDD : Strings.HeatingDT));
                    }
                    else
                    {
                        _parent.TuningCharts.Add(new LookUpEntry<TuningChartItem>(
                            new TuningChartItem { EntityId = 0, Name = kind.ToString(), EquationMemberKind = (TuningEquationMemberKind)kind, ChartKind = kind }, 
                            rm.GetString(kind.ToString())));
                    }
                }

                // Each loaded variable gets its own chart entry, keyed by the variable id.
                foreach (var variable in Variables)
                {
                    _parent.TuningCharts.Add(new LookUpEntry<TuningChartItem>(
                        new TuningChartItem { EntityId = variable.Value.Id, Name = variable.Value.Name
                            , EquationMemberKind = TuningEquationMemberKind.Variable, ChartKind = TuningChartKind.Variable},
                        variable.Value.Name));
                }

                // Selects the first chart entry, which the loop above always adds whenever
                // TuningChartKind has any value besides Variable.
                _parent.TuningChart = _parent.TuningCharts[0].Value;
            }
            finally
            {
                System.Windows.Forms.Application.UseWaitCursor = prevWaitCurseState;
                Cursor.Current = prevCursor;
            }
        }

        private void OpenProjectTask(OpenProjectMessage msg)
        {
            //Clear weather days
            previousSite = null;
        }

        private void WeatherUpdatedMessageHandler(WeatherUpdatedMessage msg)
        {
            //Clear weather days
            if (previousSite == null)
            {
                return;
            }

            // Weather is invalidated when the message names the cached site or that site's weather
            // record.
            if (msg.SiteId == previousSite.Id || msg.WeatherId == previousSite.Weather?.Id)
            {
                previousSite = null;
            }
        }

        
        private void ResetTuningEquationGridItems(IEnumerable<TuningEquationGridItem> items = null)
        {
            if (items == null)
            {
                items = new List<TuningEquationGridItem>();
            }

            // Handlers are taken off the old items before the reset and put on the new ones, so
            // discarded items stop driving recalculation and no item is subscribed twice.
            foreach (var item in _tuningEquationGridItems)
            {
                item.PropertyChanged -= EquationGridItem_PropertyChanged;
            }
            _tuningEquationGridItems.Reset(items);

            foreach (var item in _tuningEquationGridItems)
            {
                item.PropertyChanged += EquationGridItem_PropertyChanged;
            }
        }

        private void ResetTuningBillsGrid(IEnumerable<TuningGridItem> items = null)
        {
            if (items == null)
            {
                items = new List<TuningGridItem>();
            }

            foreach (var item in _tuningGridItems)
            {
                item.PropertyChanged -= TuningGridItem_PropertyChanged;
            }
            _tuningGridItems.Reset(items);

            foreach (var item in _tuningGridItems)
            {
                item.PropertyChanged += TuningGridItem_PropertyChanged;
            }
        }

        private void ResetBalancePointGrid(IEnumerable<BalancePointGridItem> items = null)
        {
            if (items == null)
            {
                items = new List<BalancePointGridItem>();
            }

            // Sweep rows carry no change handlers, so a plain reset is enough.
            _balancePointGridItems.Reset(items);
        }

        private void TuningGridItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsIncluded")
            {
                TuningGridItem updatedItem = (TuningGridItem)sender;
                // The check keeps the id list free of duplicates; it is added on untick and
                // removed on tick.
                if (updatedItem.IsIncluded && _excludedBillIds.Contains(updatedItem.Id))
                {
                    _excludedBillIds.Remove(updatedItem.Id);
                }
                else if (!updatedItem.IsIncluded && !_excludedBillIds.Contains(updatedItem.Id))
                {
                    _excludedBillIds.Add(updatedItem.Id);
                }

                // The JSON is rewritten from the rows themselves rather than from the id list.
                _tuning.ExcludedBillsJson =
                    JsonConvert.SerializeObject(
                        _tuningGridItems.Where(x => !x.IsIncluded).Select(x => x.Id).ToList());
                // UpdateTuningGridItems sets IsIncluded again on each row, which re-enters this
                // handler. The re-entered call finds isTuningGridUpdating set and Update guarded
                // by isUpdating, so it only re-syncs the id list.
                UpdateTuningGridItems();
                Update();
            }
        }

        private void EquationGridItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Batch edits in SetTuning, SetFitToZero and SetAutoResult are ignored here; their
            // callers recalculate once afterwards.
            if (isUpdating)
            {
                return;
            }

            if (e.PropertyName == "IsIncluded" || e.PropertyName == "BalancePoint" || e.PropertyName == "RegressionCoefficient")
            {
                // Members are synced first so the deletion queue and dirty flags follow the tick.
                // Degree days are then recomputed from the grid's balance points, and rows are
                // refreshed so each row's member values match the ticked set.
                UpdateTuningEquationMembers();
                TuningCalculator.CalculateDegreeDays(_bills, _weatherDays,
                    GetBalancePoint(TuningEquationMemberKind.Heating),
                    GetBalancePoint(TuningEquationMemberKind.Cooling),
                    out HeatingDD, out CoolingDD, _parent.Meter.DegreeDaysCalculationMethod,
                    _parent.Meter.MaxDeltaTDemand ?? CacheManager.ProjectSettings.TuningMaxDeltaTDemand, _tuning.TouType);
                UpdateTuningGridItems();
                Update();
            }
        }

        public void Clear(bool clearGrids = true)
        {
            // Resets to an empty state. NumberOfBills goes to 0 and StartBillNumber to 1 without
            // passing through the setters. Passing false keeps the grid rows while dropping the
            // data behind them.
            _bills = new List<Bill>();
            _variables = new Dictionary<long, Variable>();
            _meterTouTypes = new List<MeterTouType>();
            _isDirty = false;
            _equationIsChanged = false;
            _tuning = null;
            _startBillNumber = 1;
            _numberOfBills = 0;
            previousSite = null;
            if (clearGrids)
            {
                ResetTuningEquationGridItems();
                ResetTuningBillsGrid();
                ResetBalancePointGrid();
            }
        }

        public bool Refresh()
        {
            // Returns false without reloading while an update is running; otherwise it re-applies
            // the current tuning, which clears everything when no tuning is set.
            if (isUpdating)
            {
                return false;
            }
            SetTuning(_tuning);
            return true;
        }

        /// <summary>
        /// Builds one row per bill, so row i always matches _bills[i].
        /// </summary>
        private void ResetTuningGridItems()
        {
            if (_tuning == null)
            {
                return;
            }
            int startBillIndex = StartBillNumber - 1;
            var items = new List<TuningGridItem>();
            for (int i = 0; i < _bills.Count; i++)
            {
                Dictionary<TuningEquationGridItem, double?> equationMembers = GetBillEquationMemberValues(i);
                
                // A bill is ticked unless its id is in the excluded list. It is marked for tuning
                // when it falls in the window: StartBillNumber 3 with 12 bills covers indices 2 to
                // 13, that is bills 3 to 14.
                var newItem = new TuningGridItem(_bills[i], _tuning.TouType, _tuning.TouPeriod, DisplayUnit, equationMembers)
                {
                    IsIncluded = _excludedBillIds.All(id => _bills[i].Id != id),
                    IsForTune = i >= startBillIndex && i < startBillIndex + NumberOfBills
                };
                items.Add(newItem);
            }
            ResetTuningBillsGrid(items);
        }

        private bool isTuningGridUpdating;
        private void UpdateTuningGridItems()
        {
            if (_tuning == null)
            {
                return;
            }

            // Skipped during batch edits and when already running, so changes it makes to rows
            // cannot re-enter it.
            if (isUpdating || isTuningGridUpdating)
            {
                return;
            }

            try
            {
                isTuningGridUpdating = true;

                int startBillIndex = StartBillNumber - 1;

                for (int i = 0; i < _tuningGridItems.Count; i++)
                {
                    var item = _tuningGridItems[i];
                    // A row is refreshed only when its bill still sits at the same index in
                    // _bills, so a misaligned row keeps its old values.
                    if (item.Bill.Id == _bills[i].Id)
                    {
                        var equationMembers = GetBillEquationMemberValues(i);
                        item.IsForTune = i >= startBillIndex && i < startBillIndex + NumberOfBills;
                        item.IsIncluded = _excludedBillIds.All(id => _bills[i].Id != id);
                        item.EquationMemberValues = equationMembers;
                    }
                }
            }
            finally
            {
                isTuningGridUpdating = false;
            }
        }

        /// <summary>
        /// Returns a value for each ticked equation item only. Heating and cooling come from the
        /// degree-day lists scaled by the temperature unit multiplier, variables come from
        /// _variableBillsValues, and baseload stays null. Requires HeatingDD and CoolingDD to cover
        /// billindex.
        /// </summary>
        private Dictionary<TuningEquationGridItem, double?> GetBillEquationMemberValues(int billindex)
        {
            var result = new Dictionary<TuningEquationGridItem, double?>();
            foreach (var item in _tuningEquationGridItems.Where(x => x.IsIncluded))
            {
                double? value = null;
                if (item.MemberKind == TuningEquationMemberKind.Heating)
                {
                    value = HeatingDD[billindex].ConvertToDisplay(CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
                }
                if (item.MemberKind == TuningEquationMemberKind.Cooling)
                {
                    value = CoolingDD[billindex].ConvertToDisplay(CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
                }

                if (item.MemberKind == TuningEquationMemberKind.Variable 
                    && _variableBillsValues.ContainsKey(item))
                {
                    value = _variableBillsValues[item][billindex];
                }

                result.Add(item, value);
            }

            return result;
        }

        public void UpdateTuning()
        {
            // Copies the grid state and statistics into the tuning object without sending
            // anything; it does nothing while the tuning is closed.
            if (_parent.IsTuningClosed)
            {
                return;
            }

            UpdateTuningEquationMembers();
            _tuning.IsManual = _parent.IsManualTune;
            _tuning.R2 = R2;
            _tuning.Cvrmse = Cvrmse;
            _tuning.Bias = Bias;
            _tuning.SSE = SSE;
            _tuning.IsBillMatched = IsBillMatched;
            _tuning.ExcludedBillsJson = JsonConvert.SerializeObject(_tuningGridItems.Where(x => !x.IsIncluded).Select(x => x.Id).ToList());
        }

        public void UpdateProperties()
        {
            Update();
        }

        protected override void Update()
        {
            // Returns at once during a batch edit or before any bills are loaded.
            if (isUpdating || _bills == null)
            {
                return;
            }
            isUpdating = true;

            bool prevWaitCurseState = System.Windows.Forms.Application.UseWaitCursor;
            Cursor prevCursor = Cursor.Current;
            System.Windows.Forms.Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                int startBillIndex = StartBillNumber - 1;
                // StartDate is null when the start index is outside the bill list.
                StartDate = startBillIndex >= _bills.Count || startBillIndex < 0 || _bills.Count <= 0 ? (DateTime?)null : _bills[startBillIndex].StartDate;
                // With 24 bills, start 3 and 12 bills: index 2 gives StartDate from bill 3, and
                // 2+12-1=13 < 24 gives bill 14's EndDate. With start 20, 19+11=30 runs past the
                // end, so the last bill's EndDate is used. A zero sum (first bill, zero bills)
                // uses bill 1's EndDate.
                EndDate = StartDate != null ? ((startBillIndex + NumberOfBills - 1 < _bills.Count) ? ((startBillIndex + NumberOfBills) > 0 
                        ? _bills[startBillIndex + NumberOfBills - 1].EndDate 
                        : _bills[startBillIndex + NumberOfBills].EndDate)
                        : _bills.Last().EndDate) : (DateTime?)null;
                // Coefficients are recomputed from the regression only for automatic, open
                // tunings. Manual and closed tunings keep the grid's coefficients and only refresh
                // the statistics.
                using (Utils.NoRefresh(_tuningEquationGridItems, true))
                {
                    if (!_parent.IsManualTune && !_parent.IsTuningClosed)
                    {
                        GetRegressionCoefficients();
                    }

                    RefreshStatistcs();
                }
                SetChartData();
                // Analyze BP Mode CDD/HDD which Equation Selected only
                if (!HasHeating && !AnalyzeBPModeCDD)
                {
                    // If the chosen sweep side has no ticked member, the mode is switched to the
                    // side that does have one.
                    AnalyzeBPModeCDD = true;
                }
                else if (!HasCooling && !AnalyzeBPModeHDD)
                {
                    AnalyzeBPModeHDD = true;
                }
                base.Update();
                // The sweep runs after the statistics so it reads the latest row inclusion.
                if (_balPointAnalysisMode)
                {
                    CalcBalancePointGridItems();
                }
            }
            finally
            {
                isUpdating = false;
                System.Windows.Forms.Application.UseWaitCursor = prevWaitCurseState;
                Cursor.Current = prevCursor;
            }
        }

        private void CalcBalancePointGridItems()
        {
            // The sweep uses only rows that are both ticked and inside the window; with none, the
            // grid is emptied.
            var items = _tuningGridItems.Where(x => x.IsIncludedAndForTune).ToList();
            if (items.Count == 0)
            {
                ResetBalancePointGrid();
                return;
            }

            var balancePointGridItems = new List<BalancePointGridItem>();
            // Candidate balance points are whole display degrees: -5 to 30 for SI units (36 rows)
            // and 20 to 80 otherwise (61 rows).
            var minTemp = CacheManager.ProjectSettings.UnitSystem == UnitSystem.Si ? -5 : 
                20;
            var maxTemp = CacheManager.ProjectSettings.UnitSystem == UnitSystem.Si ? 30 : 
                80;
            for (int i = minTemp; i <= maxTemp; i++)
            {
                double balPointTemp = ((double)i).ConvertToDatabase(CacheManager.ProjectSettings.TemperatureUnit);
                // In CDD mode the candidate is passed in the cooling position of
                // CalculateDegreeDays while heating keeps the grid's heating balance point; in HDD
                // mode it is the other way round.
                var tuningHeatingBalPoint = AnalyzeBPModeCDD ? balPointTemp : GetBalancePoint(TuningEquationMemberKind.Cooling);
                var tuningCoolingBalPoint = AnalyzeBPModeHDD ? balPointTemp : GetBalancePoint(TuningEquationMemberKind.Heating);

                TuningCalculator.CalculateDegreeDays(_bills, _weatherDays, tuningCoolingBalPoint, tuningHeatingBalPoint, 
                    out var tuningHeatingDD, out var tuningCoolingDD, _parent.Meter.DegreeDaysCalculationMethod, 
                    _parent.Meter.MaxDeltaTDemand ?? CacheManager.ProjectSettings.TuningMaxDeltaTDemand, _tuning.TouType);

                var yValues = new double[items.Count];
                var xValues = new double[items.Count];
                var yValuesDailyNormalized = new double[items.Count];
                var xValuesDailyNormalized = new double[items.Count];

                double[] fitlineValues = null;
                // Each candidate gets a fresh regression fit; fitline values are indexed by row,
                // and only ticked in-window rows are copied. If the fit is refused, the arrays
                // stay zero.
                if (CalculateFitlineValues(out fitlineValues, tuningHeatingDD, tuningCoolingDD,
                    CacheManager.ProjectSettings.TemperatureUnit))
                {
                    var index = 0;
                    for (int j = 0; j < _tuningGridItems.Count; j++)
                    {
                        var item = _tuningGridItems[j];
                        if (item.IsIncludedAndForTune)
                        {
                            yValues[index] = item.Usage.GetValueOrDefault();
                            xValues[index] = fitlineValues[j];

                            yValuesDailyNormalized[index] = item.Usage.GetValueOrDefault() / item.BillDays;
                            xValuesDailyNormalized[index] = fitlineValues[j] / item.BillDays;
                            index += 1;
                        }
                    }
                }

                // An empty set gives a NaN average and therefore a NaN SSE.
                double actualYAvg = yValues.Any() ? yValues.Average() : double.NaN;
                double actualYAvgDailyNormalized = yValuesDailyNormalized.Any() ? yValuesDailyNormalized.Average() : double.NaN;

                var equationGridItems = _tuningEquationGridItems.Where(x=>x.IsIncluded).ToList();

                // Calc Stats
                int numberOfParameters = Math.Abs(items.Count - equationGridItems.Count);
                TuningCalculator.CalculateRmse(yValuesDailyNormalized, xValuesDailyNormalized, numberOfParameters);
                // Only CVRMSE and R2 feed the row; R2 is computed on per-day values, and SSE is
                // CVRMSE times the mean bill usage. CVRMSE is stored as a percentage.
                var cvrmse = TuningCalculator.CalculateCVRMSE(yValues, xValues, items.Count - 1);
                var r2 = TuningCalculator.CalculateR2(yValuesDailyNormalized, xValuesDailyNormalized);
                var sse = cvrmse * actualYAvg;

                // The candidate is converted back to display units and rounded half away from
                // zero, so the row shows the same whole degree the loop started from.
                int temp =
                    (int)
                        Math.Round(
                            balPointTemp.ConvertToDisplay(CacheManager.ProjectSettings.TemperatureUnit),
                            0, MidpointRounding.AwayFromZero);

                balancePointGridItems.Add(new BalancePointGridItem(temp, r2, cvrmse * 100, sse));
            }

            // Sets highlight on Heighest R2, Lowest CVRMSE and Lowest Standard Error of Regression if 2 or more have same value
            if (balancePointGridItems.Count > 0)
            {
                // Find the highest rounded R value
                double maxR2 = Math.Round(balancePointGridItems.Max(x => x.R2), 3, MidpointRounding.AwayFromZero);

                // Find the lowest rounded CVRMSE value
                double minCVRMSE = Math.Round(balancePointGridItems.Min(x => x.CVRMSE), 2, MidpointRounding.AwayFromZero);

                // Find the lowest rounded SEE value
                double minSEE = Math.Round(balancePointGridItems.Min(x => x.SEE), 0, MidpointRounding.AwayFromZero);

                // Get rows with the highest R2 value
                foreach (var item in balancePointGridItems)
                {
                    // Ties are judged on rounded values, R2 to 3 places, CVRMSE to 2 and SEE to 0,
                    // so every row that ties is flagged. For example, R2 values 0.8124 and 0.8121
                    // both round to 0.812 and are both highlighted.
                    if (Math.Round(item.R2, 3, MidpointRounding.AwayFromZero) == maxR2)
                    {
                        item.IsHighestR2 = true;
                    }

                    if (Math.Round(item.CVRMSE, 2, MidpointRounding.AwayFromZero) == minCVRMSE)
                    {
                        item.IsLowestCVRMSE = true;
                    }

                    if (Math.Round(item.SEE, 0, MidpointRounding.AwayFromZero) == minSEE)
                    {
                        item.IsLowestSEE = true;
                    }
                }
            }

            ResetBalancePointGrid(balancePointGridItems);
        }

        private void SetChartData()
        {
            _parent.TuningChartViewModel.UpdateChart();
        }

        public void GetRegressionCoefficients()
        {
            // Coefficients are matched to the ticked items by position, so the regression must
            // return them in the grid order of the ticked items.
            var equationGridItems = _tuningEquationGridItems.Where(x => x.IsIncluded).ToList();
            // The coefficients are rounded to 3 places before and after, so changes smaller than
            // that neither mark the equation changed nor dirty a manual tune.
            var prevCoefficients = equationGridItems.Select(x => Math.Round(x.RegressionCoefficient, 3)).ToArray();
            var coefficients = CalculateRegressions();
            
            for (int i = 0; i < coefficients.Length && i < equationGridItems.Count; i++)
            {
                if (equationGridItems[i].RegressionCoefficient != coefficients[i])
                {
                    equationGridItems[i].RegressionCoefficient = coefficients[i];
                }
            }
            UpdateTuningEquationMembers();

            // With the zero-NMBE preference, the first ticked item receives the per-day bias
            // adjustment computed from the fitline of the new coefficients; a NaN result leaves it
            // unchanged.
            if (CacheManager.ProjectSettings.TuningPrefZeroNMBE)
            {
                double biasAdjustValue = GetZeroBiasAdjustValue(CalculateFitlineValues().ToArray());
                if (!double.IsNaN(biasAdjustValue))
                {
                    equationGridItems[0].BiasAdjustValue = biasAdjustValue;
                    UpdateTuningEquationMembers();
                }
            }

            var newCoefficients = equationGridItems.Select(x => Math.Round(x.RegressionCoefficient, 3)).ToArray();
            for (int i = 0; i < newCoefficients.Length; i++)
            {
                if (newCoefficients[i] != prevCoefficients[i])
                {
                    if (_tuning.IsManual)
                    {
                        _isDirty = true;
                    }
                    _equationIsChanged = true;
                    break;
                }
            }
        }

        private double[] CalculateRegressions()
        {
            var items = _tuningEquationGridItems.Where(x => x.IsIncluded).ToList();
            var result = new double[items.Count()];

            double[] Ys;
            double[,] Xs;
            // FetchSourceData drops all-zero columns and reports their positions, so the
            // regression runs only on informative columns.
            int[] freeColumns = FetchSourceData(out Ys, out Xs, false);
            if (Ys.Length == 0)
            {
                return new double[Xs.Length];
            }
            if (_tuningGridItems.Any() && items.Any())
            {
                // A regression is attempted only when there are at least as many observations as
                // columns; otherwise all coefficients stay zero. A NaN first coefficient also
                // shows an error box to the user.
                if (Ys.Length >= Xs.GetLength(1))
                {
                    result = TuningCalculator.CalculateCoefficients(Ys, Xs);
                    if (result.Count() > 0 && Double.IsNaN(result[0]))
                    {
                        XtraMessageBox.Show(Sytebex.Shell.Resources.Strings.UnableToCalculateErrorMessage,
                            Sytebex.Shell.Resources.Strings.CalculationError, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }

                    // For calendar-date based calculation with a ticked baseload, a daily factor
                    // from the calculator is added to the first coefficient.
                    if (_tuningEquationGridItems.Any(x => x.IsIncluded && x.MemberKind == TuningEquationMemberKind.Baseload)
                        && CalculationKind == TuningCalculationKind.CalenderDateBased)
                    {
                        result[0] += TuningCalculator.CalculateDailyFactor(result, Ys, Xs);
                    }
                }
            }

            // Expands the result back to one entry per ticked item, using freeColumns as the
            // positions that were dropped.
            result = TuningCalculator.RestoreUnusedCoefficients(result, freeColumns);
            return result;
        }

        private double GetZeroBiasAdjustValue(double[] fitlineValues)
        {
            // Sums actual usage and fitline over the ticked in-window rows and divides the gap by
            // their total bill days. For example, 36,500 actual against 36,135 fitted over 365
            // days gives 1.0 per day. With no rows, 0/0 yields NaN, which callers skip.
            var items = _tuningGridItems.Where(x => x.IsIncludedAndForTune).ToList();
            var actuals = new double[items.Count];
            var fitline = new double[items.Count];
            var numberOfParameters = 0;
            for (int i = 0; i < items.Count; i++)
            {
                actuals[i] = items[i].Usage.GetValueOrDefault();
                fitline[i] = fitlineValues[_tuningGridItems.IndexOf(items[i])];
                numberOfParameters += items[i].BillDays;
            }

            double totalBillsUsage = actuals.Sum();
            double totalBillsFitline = fitline.Sum();

            return (totalBillsUsage - totalBillsFitline) / numberOfParameters;
        }

        public void RefreshStatistcs()
        {
            // Statistics use only ticked in-window rows. Actual values come from row usage,
            // predicted values from the fitline of the current grid coefficients, and per-day
            // values divide both by the row's bill days.
            var equationItems = _tuningEquationGridItems.Where(x => x.IsIncluded).ToList();
            var items = _tuningGridItems.Where(x => x.IsIncludedAndForTune).ToList();

            var yValues = new double[items.Count];
            var xValues = new double[items.Count];

            var yValuesDailyNormalized = new double[items.Count];
            var xValuesDailyNormalized = new double[items.Count];
            var billUsages = new double[items.Count];
            var billUsagesDailyNormalized = new double[items.Count];
            var baselineValues = new double[items.Count];

            IList<double> fitlineValues = CalculateFitlineValues();
            // When there are no rows or no ticked items, the arrays stay zero and every statistic
            // is computed from zeros.
            if (CalculateBaselineValues(fitlineValues, out _baselineValues))
            {
                for (int i = 0; i < items.Count; i++)
                {
                    int index = _tuningGridItems.IndexOf(items[i]);
                    if (items[i].IsIncludedAndForTune)
                    {
                        yValues[i] = items[i].Usage.GetValueOrDefault();
                        yValuesDailyNormalized[i] = yValues[i] / items[i].BillDays;

                        xValues[i] = fitlineValues[index];
                        xValuesDailyNormalized[i] = xValues[i] / items[i].BillDays;
                        baselineValues[i] = _baselineValues[index];
                    }
                }
            }

            double actualYAvg = yValues.Any() ? yValues.Average() : double.NaN;
            double actualYAvgDailyNormalized = yValuesDailyNormalized.Any() ? yValuesDailyNormalized.Average() : double.NaN;

            // Calc Stats
            Cvrmse = double.NaN;
            // The absolute difference between the row count and the member count is passed as the
            // parameter count for RMSE; that RMSE also feeds the t-statistics below.
            int numberOfParameters = Math.Abs(items.Count - equationItems.Count);
            double rmse = TuningCalculator.CalculateRmse(yValuesDailyNormalized, xValuesDailyNormalized, numberOfParameters);
            // A closed tuning shows its stored statistics instead of recomputed ones.
            Cvrmse = _parent.IsTuningClosed ? _tuning.Cvrmse : TuningCalculator.CalculateCVRMSE(yValues, xValues, items.Count - 1);
            R2 = _parent.IsTuningClosed ? _tuning.R2 : TuningCalculator.CalculateR2(yValuesDailyNormalized, xValuesDailyNormalized);
            Bias = _parent.IsTuningClosed ? _tuning.Bias : TuningCalculator.CalculateBias(yValues, baselineValues, xValues);
            // SSE is derived from CVRMSE and mean usage even for closed tunings.
            SSE = Cvrmse * actualYAvg;

            // Icons compare each statistic with its project threshold. R2 acceptance also depends
            // on whether the tune is manual.
            IconCvrmse = TuningValidator.IsCvrmseAcceptable(Cvrmse, CacheManager.ProjectSettings.TuningPrefCvrmse)
                ? Sytebex.Shell.Properties.Resources.OK
                : Sytebex.Shell.Properties.Resources.Cancel;
            IconR2 = TuningValidator.IsR2Acceptable(R2, CacheManager.ProjectSettings.TuningPrefR2, _parent.IsManualTune)
                ? Sytebex.Shell.Properties.Resources.OK
                : Sytebex.Shell.Properties.Resources.Cancel;
            IconBias = TuningValidator.IsBiasAcceptable(Bias, CacheManager.ProjectSettings.TuningPrefMeanBias)
                ? Sytebex.Shell.Properties.Resources.OK
                : Sytebex.Shell.Properties.Resources.Cancel;

            IconsVisible = CacheManager.ProjectSettings.TuningViewDisplayGraphicMarks;

            if (equationItems.Count > 0)
            {
                if (!_parent.IsTuningClosed)
                {
                    double[] Ys;
                    double[,] Xs;
                    int[] freeColumns = FetchSourceData(out Ys, out Xs, false);
                    // With no usable rows, every ticked item gets a zero t-statistic and a failing
                    // icon when marks are shown. The return skips the rest of the method.
                    if (Ys.Length == 0)
                    {
                        for (int i = 0; i < equationItems.Count; i++)
                        {
                            equationItems[i].TStats = 0;
                            if (CacheManager.ProjectSettings.TuningViewDisplayGraphicMarks)
                            {
                                equationItems[i].Icon = Sytebex.Shell.Properties.Resources.Cancel;
                            }
                            else
                            {
                                equationItems[i].Icon = null;
                            }
                        }
                        return;
                    }

                    // Coefficients of the dropped columns are skipped so the vector lines up with
                    // the reduced Xs; the t-statistics are then expanded back to one per ticked
                    // item.
                    var coefficients = new double[equationItems.Count - freeColumns.Length];
                    int j = 0;
                    for (int i = 0; i < equationItems.Count; i++)
                    {
                        if (!freeColumns.Contains(i))
                        {
                            coefficients[j++] = equationItems[i].RegressionCoefficient;
                        }
                    }
                    var SXs = TuningCalculator.GetSxVector(Xs);
                    double[] tStat = TuningCalculator.CalculateTStats(rmse, SXs, coefficients);
                    tStat = TuningCalculator.RestoreUnusedCoefficients(tStat, freeColumns);
                    for (int i = 0; i < equationItems.Count; i++)
                    {
                        equationItems[i].TStats = tStat[i];
                        if (CacheManager.ProjectSettings.TuningViewDisplayGraphicMarks)
                        {
                            // The first ticked item passes when its coefficient is not negative.
                            // Every other item passes when its t-statistic is acceptable for the
                            // rows-minus-members degrees of freedom.
                            equationItems[i].Icon = (i > 0 && TuningValidator.IsTstatsAcceptable(equationItems[i].TStats, items.Count - equationItems.Count)) || (i == 0 && equationItems[0].RegressionCoefficient >= 0)
                                ? Sytebex.Shell.Properties.Resources.OK
                                : Sytebex.Shell.Properties.Resources.Cancel;
                        }
                        else
                        {
                            equationItems[i].Icon = null;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < equationItems.Count; i++)
                    {
                        // Closed tunings show the stored t-statistics from each equation member,
                        // or 0 when none is attached.
                        equationItems[i].TStats = equationItems[i].EquationMember?.TStats ?? 0;
                        if (CacheManager.ProjectSettings.TuningViewDisplayGraphicMarks)
                        {
                            equationItems[i].Icon = (i > 0 && TuningValidator.IsTstatsAcceptable(equationItems[i].TStats, items.Count - equationItems.Count)) || (i == 0 && equationItems[0].RegressionCoefficient >= 0)
                                ? Sytebex.Shell.Properties.Resources.OK
                                : Sytebex.Shell.Properties.Resources.Cancel;
                        }
                        else
                        {
                            equationItems[i].Icon = null;
                        }
                    }
                }
            }
        }

        public bool IsTuningStatisticAcceptable()
        {
            // True only when CVRMSE, R2 and bias all meet their project thresholds, using the same
            // checks as the icons.
            return TuningValidator.IsCvrmseAcceptable(Cvrmse, CacheManager.ProjectSettings.TuningPrefCvrmse)
            && TuningValidator.IsR2Acceptable(R2, CacheManager.ProjectSettings.TuningPrefR2, _parent.IsManualTune)
            && TuningValidator.IsBiasAcceptable(Bias, CacheManager.ProjectSettings.TuningPrefMeanBias);
        }

        IList<TuningEquationGridItem> CreateTuningEquationGridItems(IEnumerable<Variable> variables)
        {
            var result = new List<TuningEquationGridItem>();

            // Starting a new grid drops any pending deletions from the previous one.
            deletedEquationMembers.Clear();

            // Items follow the declaration order of TuningEquationMemberKind, with Variable
            // expanded into one item per loaded variable. SetAutoResult relies on this layout when
            // it indexes items 0 to 2 and 3 onward.
            foreach (TuningEquationMemberKind kind in Enum.GetValues(typeof(TuningEquationMemberKind)))
            {
                if (kind == TuningEquationMemberKind.Variable)
                {
                    foreach (var variable in variables)
                    {
                        // An existing member yields a ticked item; SingleOrDefault throws if the
                        // tuning holds two members for the same kind or variable.
                        var eqMember = _tuning.TuningEquationMembers.SingleOrDefault(x => x.TuningEquationMemberKind == kind && x.Variable.Id == variable.Id);
                        var gridItem = eqMember == null
                            ? new TuningEquationGridItem(
                                new TuningEquationMember { Tuning = _tuning, Variable = variable, TuningEquationMemberKind = TuningEquationMemberKind.Variable }, _tuning.TouType, _tuning.TouPeriod)
                            : new TuningEquationGridItem(eqMember, _tuning.TouType, _tuning.TouPeriod) { IsIncluded = true };
                        result.Add(gridItem);
                    }
                }
                else
                {
                    var eqMember = _tuning.TuningEquationMembers.SingleOrDefault(x => x.TuningEquationMemberKind == kind);
                    var gridItem = eqMember == null
                        ? new TuningEquationGridItem(new TuningEquationMember { Tuning = _tuning, TuningEquationMemberKind = kind }, _tuning.TouType, _tuning.TouPeriod)
                        : new TuningEquationGridItem(eqMember, _tuning.TouType, _tuning.TouPeriod) { IsIncluded = true };

                    // New heating or cooling items start at the default balance point in display
                    // units, rounded to a whole degree.
                    if (eqMember == null && kind != TuningEquationMemberKind.Baseload)
                    {
                        gridItem.BalancePoint =
                            Math.Round(TuningConstants.DefaultBalancePoint.ConvertToDisplay(CacheManager.ProjectSettings.TemperatureUnit));
                    }
                    result.Add(gridItem);
                }
            }
            

            return result;
        }

        public void RefreshTuningEquationMembers(bool forceRefreshGridItems = false)
        {
            // Remove Deleted Equation members and reset grid items

            deletedEquationMembers.Clear();

            // Members are re-read from the database. The in-memory list is replaced unless both
            // the stored tuning and the editor are closed, and forceRefreshGridItems overrides
            // that.
            var allItems = Application.DataReader.GetTuningEquationMembers(_tuning.Id);

            //If Tune is not closed then Refresh the members list
            if (!_tuning.TuningClosed || !_parent.IsTuningClosed || forceRefreshGridItems)
            {
                _tuning.TuningEquationMembers.Clear();
                foreach (var item in allItems)
                {
                    _tuning.TuningEquationMembers.Add(item);
                }

                foreach (var equationGridItem in this._tuningEquationGridItems)
                {
                    TuningEquationMember item = null;
                    if (equationGridItem.MemberKind == TuningEquationMemberKind.Variable)
                    {
                        item = allItems.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable
                                            && x.Variable.Id == equationGridItem.VariableId);
                    }
                    else
                    {
                        item = allItems.FirstOrDefault(x => x.TuningEquationMemberKind == equationGridItem.MemberKind);
                    }

                    // A stored member with a positive id is bound to its grid item, and forced
                    // refreshes also copy its numbers back into the grid. Items with no stored
                    // match get Id 0, so a later untick does not queue them for deletion.
                    if (item != null && item.Id > 0)
                    {
                        equationGridItem.SetEquationMember(item);

                        if (forceRefreshGridItems)
                        {
                            equationGridItem.TStats = item.TStats;
                            equationGridItem.RegressionCoefficient = item.RegressionCoefficient;
                            equationGridItem.BiasAdjustValue = item.BiasAdjustValue;
                            equationGridItem.BalancePoint =
                                item.BalancePoint.ConvertToDisplay(CacheManager.ProjectSettings.TemperatureUnit);
                        }
                    }
                    else
                    {
                        equationGridItem.EquationMember.Id = 0;
                    }
                }
            }
        }

        public bool IsTuningDataChanged()
        {
            // Compares the meter's saved window, sum-TOU setting, manual flag, bill-match flag and
            // excluded-bill JSON with the editor's current values. Any difference counts as
            // changed; equation edits are tracked separately in UpdateTuningEquationMembers.
            if (_tuning != null)
            {
                if (_parent.Meter.IsTuneBySumTou != _parent.IsTuneBySumTou
                    || (_parent.TuningType == TuningType.PreRetrofit
                        ? _parent.Meter.TuningStartBillNumber != StartBillNumber
                        : _parent.Meter.Tuning2StartBillNumber != StartBillNumber)
                    || (_parent.TuningType == TuningType.PreRetrofit
                        ? _parent.Meter.TuningNumberOfBills != NumberOfBills
                        : _parent.Meter.Tuning2NumberOfBills != NumberOfBills)
                    || _tuning.IsManual != _parent.IsManualTune
                    || _tuning.IsBillMatched != IsBillMatched
                    || _tuning.ExcludedBillsJson != JsonConvert.SerializeObject(_tuningGridItems.Where(x => !x.IsIncluded).Select(x => x.Id).ToList()))
                {
                    return true;
                }
            }

            return false;
        }
        public void Save(bool force = false)
        {
            // force makes Save write even when nothing was flagged dirty.
            if (force)
            {
                _isDirty = true;
            }

            // Nothing is written without a tuning, when nothing is dirty, or when the parent's
            // MeterId no longer matches its loaded meter.
            if (_tuning == null || !IsDirty || _parent.MeterId != _parent.Meter.Id)
            {
                return;
            }

            bool prevWaitCurseState = System.Windows.Forms.Application.UseWaitCursor;
            Cursor prevCursor = Cursor.Current;
            System.Windows.Forms.Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                // Window settings and statistics are written unless both the stored tuning and the
                // editor are closed. A bill count below the minimum becomes 12, or all registered
                // bills when fewer than 12 exist, before it is stored on the meter.
                if (!_tuning.TuningClosed || !_parent.IsTuningClosed)
                {
                    _parent.Meter.IsTuneBySumTou = _parent.IsTuneBySumTou;
                    if (_parent.TuningType == TuningType.PreRetrofit)
                    {
                        _parent.Meter.TuningStartBillNumber = StartBillNumber;
                        if (_numberOfBills < TuningConstants.MinimumBillsToTune)
                        {
                            NumberOfBills = RegisterBillCount >= 12
                                ? 12
                                : RegisterBillCount;
                        }
                        _parent.Meter.TuningNumberOfBills = NumberOfBills;
                    }
                    else
                    {
                        _parent.Meter.Tuning2StartBillNumber = StartBillNumber;
                        if (_numberOfBills < TuningConstants.MinimumBillsToTune)
                        {
                            NumberOfBills = RegisterBillCount >= 12
                                ? 12
                                : RegisterBillCount;
                        }
                        _parent.Meter.Tuning2NumberOfBills = NumberOfBills;
                    }
                    _tuning.IsManual = _parent.IsManualTune;
                    _tuning.R2 = R2;
                    _tuning.Cvrmse = Cvrmse;
                    _tuning.Bias = Bias;
                    _tuning.SSE = SSE;
                }
                // The closed flag, bill matching and excluded bills are written in every case.
                _tuning.TuningClosed = _parent.IsTuningClosed;
                _tuning.IsBillMatched = IsBillMatched;
                _tuning.ExcludedBillsJson = JsonConvert.SerializeObject(_tuningGridItems.Where(x => !x.IsIncluded).Select(x => x.Id).ToList());
                UpdateTuningEquationMembers();

                _parent.Meter.Status = Status.Tuned;

                var updateTuningJob = new SaveUpdateJob(_parent.Meter);
                

                // Jobs go out in three separate batches in this order: member deletions, then
                // member saves plus the tuning, then the meter update with a meter recalculation.
                // One list is reused, so it is cleared between sends.
                var deleteTuningEquationMembersJobs = new List<IJob>(deletedEquationMembers.Select(x => new DeleteJob(x)));
                var saveUpdateTuningEquationMembersJobs = new List<IJob>(_tuning.TuningEquationMembers.Select(x => new SaveUpdateJob(x)));
                var saveUpdateTuningJob = new SaveUpdateJob(_tuning);

                var jobs = deleteTuningEquationMembersJobs;
                Application.DataEditor.SendJobsToServer(jobs);
                jobs.Clear();
                jobs.AddRange(saveUpdateTuningEquationMembersJobs);
                jobs.Add(saveUpdateTuningJob);
                Application.DataEditor.SendJobsToServer(jobs);
                jobs.Clear();
                jobs.Add(updateTuningJob);
                jobs.Add(new RecalculateMeterJob(_parent.Meter.Id));
                Application.DataEditor.SendJobsToServer(jobs);

                // After the sends, the editor is clean and the project is marked dirty.
                _isDirty = false;
                _equationIsChanged = false;
                Application.Context.ProjectInfo.IsDirty = true;

                // Re-reading the members binds the grid items to their stored ids before other
                // views are told that the tuning changed.
                RefreshTuningEquationMembers();
                Messages.Event.TuningUpdated.Send(new TuningUpdatedMessage { MeterId = _parent.Meter.Id });
            }
            finally
            {
                System.Windows.Forms.Application.UseWaitCursor = prevWaitCurseState;
                Cursor.Current = prevCursor;
            }
        }

        private void UpdateTuningEquationMembers()
        {
            // Nothing is synced while both the stored tuning and the editor are closed.
            if (_tuning.TuningClosed && _parent.IsTuningClosed)
            {
                return;
            }

            foreach (var equationGridItem in _tuningEquationGridItems)
            {
                if (equationGridItem.IsIncluded)
                {
                    // Re-ticking a member that was queued for deletion takes it off the queue and
                    // puts it back in the tuning's list.
                    if (equationGridItem.EquationMember.Id != 0 && deletedEquationMembers.Any(x => x.Id == equationGridItem.EquationMember.Id))
                    {
                        deletedEquationMembers.Remove(equationGridItem.EquationMember);
                        if (!_tuning.TuningEquationMembers.Contains(equationGridItem.EquationMember))
                        {
                            _tuning.TuningEquationMembers.Add(equationGridItem.EquationMember);
                        }
                    }

                    // Baseload and variable members store a zero balance point; the others convert
                    // the grid's display value to database units. Any difference marks the
                    // equation changed.
                    var balPoint = equationGridItem.MemberKind == TuningEquationMemberKind.Baseload || equationGridItem.MemberKind == TuningEquationMemberKind.Variable
                        ? 0 : equationGridItem.BalancePoint.ConvertToDatabase(CacheManager.ProjectSettings.TemperatureUnit);
                    if (equationGridItem.EquationMember.BalancePoint != balPoint)
                    {
                        _isDirty = true;
                        _equationIsChanged = true;
                    }
                    equationGridItem.EquationMember.BalancePoint = balPoint;

                    // For manual tunes, a change in coefficient or bias adjustment from the stored
                    // member also marks it dirty. The member then receives
                    // OriginalRegressionCoefficient, not RegressionCoefficient.
                    if(_tuning.IsManual)
                    {
                        if (equationGridItem.EquationMember.RegressionCoefficient != equationGridItem.OriginalRegressionCoefficient
                            || equationGridItem.EquationMember.BiasAdjustValue != equationGridItem.BiasAdjustValue)
                        {
                            _isDirty = true;
                            _equationIsChanged = true;
                        }
                    }
                    equationGridItem.EquationMember.RegressionCoefficient = equationGridItem.OriginalRegressionCoefficient;
                    equationGridItem.EquationMember.BiasAdjustValue = equationGridItem.BiasAdjustValue;
                    equationGridItem.EquationMember.TStats = equationGridItem.TStats;

                    // Adding a member that was not yet in the tuning's list counts as a change.
                    if (!_tuning.TuningEquationMembers.Contains(equationGridItem.EquationMember))
                    {
                        _tuning.TuningEquationMembers.Add(equationGridItem.EquationMember);
                        _isDirty = true;
                        _equationIsChanged = true;
                    }
                }
                else
                {
                    // An unticked persisted member is queued for deletion once; unticked members
                    // are also taken out of the tuning's list.
                    if (equationGridItem.EquationMember.Id != 0 && !deletedEquationMembers.Any(x => x.Id == equationGridItem.EquationMember.Id))
                    {
                        deletedEquationMembers.Add(equationGridItem.EquationMember);
                        _isDirty = true;
                        _equationIsChanged = true;
                    }

                    if (_tuning.TuningEquationMembers.Contains(equationGridItem.EquationMember))
                    {
                        _tuning.TuningEquationMembers.Remove(equationGridItem.EquationMember);
                        _isDirty = true;
                        _equationIsChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Fits fresh coefficients without touching the grid and returns the fitted value for every
        /// bill row. It is used by the sweep with candidate degree days. It returns false, with all
        /// zeros, when there are no bills or no ticked items.
        /// </summary>
        private bool CalculateFitlineValues(out double[] fitlineValues, IList<double> heating, IList<double> cooling, Unit tempUnit)
        {
            var items = _tuningEquationGridItems.Where(x => x.IsIncluded).ToList();
            if (!_bills.Any() || !items.Any())
            {
                fitlineValues = new double[_bills.Count];
                return false;
            }

            var coefficients = new double[items.Count];
            var numberOfItems = _tuningGridItems.Count(x => x.IsIncludedAndForTune);
            var Ys = new double[numberOfItems];
            var XsPerBill = new double[numberOfItems, items.Count];
            var independentValues = new double[_bills.Count, items.Count];
            var index = 0;
            // Column values are kept as totals for the fitline. Ticked in-window rows are also
            // added, divided by bill days, to the regression inputs, so baseload becomes 1 per
            // day. Degree days are scaled by the temperature unit multiplier.
            for (int i = 0; i < _tuningGridItems.Count; i++)
            {
                var billIndex = _bills.IndexOf(_tuningGridItems[i].Bill);
                var billDays = _tuningGridItems[i].BillDays;
                var include = _tuningGridItems[i].IsIncludedAndForTune;
                for (int j = 0; j < items.Count; j++)
                {
                    switch (items[j].MemberKind)
                    {
                        case TuningEquationMemberKind.Baseload:
                            independentValues[i, j] = _tuningGridItems[i].BillDays;
                            break;
                        case TuningEquationMemberKind.Heating:
                            independentValues[i, j] = heating[billIndex].ConvertToDisplay(tempUnit.Multiplier);
                            break;
                        case TuningEquationMemberKind.Cooling:
                            independentValues[i, j] = cooling[billIndex].ConvertToDisplay(tempUnit.Multiplier);
                            break;
                        case TuningEquationMemberKind.Variable:
                            independentValues[i, j] = _tuningGridItems[i].EquationMemberValues.ContainsKey(items[j])
                                ? _tuningGridItems[i].EquationMemberValues[items[j]].GetValueOrDefault()
                                : 0;
                            break;
                        default:
                            independentValues[i, j] = 0;
                            break;
                    }
                    if (include)
                    {
                        XsPerBill[index, j] = independentValues[i, j] / billDays;
                    }
                }
                if (include)
                {
                    Ys[index] = _tuningGridItems[i].Usage.GetValueOrDefault() / billDays;
                    index = index + 1;
                }
            }


            //Calculate Fitline
            var freeColumns = TuningCalculator.ReleaseZeroColumns(XsPerBill, out XsPerBill);
            // Zero columns are dropped before the regression and restored as zero-filled entries,
            // so the fitline uses one coefficient per ticked item.
            coefficients = TuningCalculator.CalculateCoefficients(Ys, XsPerBill);
            
            coefficients = TuningCalculator.RestoreUnusedCoefficients(coefficients, freeColumns);
            fitlineValues = TuningCalculator.CalculateFitline(independentValues, coefficients);

            // With a ticked baseload and the zero-NMBE preference, the per-day gap is added to the
            // first coefficient and the fitline is recomputed. Gaps that round to 0.0001 or less
            // are ignored.
            if (_tuningEquationGridItems.Any(x => x.IsIncluded && x.MemberKind == TuningEquationMemberKind.Baseload) && CacheManager.ProjectSettings.TuningPrefZeroNMBE)
            {
                double adjustBias = GetZeroBiasAdjustValue(fitlineValues);
                if (!double.IsNaN(adjustBias) && Math.Abs(Math.Round(adjustBias, 4)) > 0.0001)
                {
                    coefficients[0] = coefficients[0] + adjustBias;
                    fitlineValues = TuningCalculator.CalculateFitline(independentValues, coefficients);
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the grid's current coefficients (not a new fit) to the row totals: bill days for
        /// baseload, row member values for the rest. Each row must hold a value for every ticked
        /// item.
        /// </summary>
        private IList<double> CalculateFitlineValues()
        {
            IList<double> fitlineValues;
            var items = _tuningEquationGridItems.Where(x=>x.IsIncluded).ToList();
            if (_tuningGridItems.Any() && items.Any())
            {
                var independentValues = new double[_tuningGridItems.Count, items.Count()];
                for (int i = 0; i < _tuningGridItems.Count; i++)
                {
                    for (int j = 0; j < items.Count; j++)
                    {
                        independentValues[i, j] = items[j].EquationMember.TuningEquationMemberKind == TuningEquationMemberKind.Baseload 
                            ? _tuningGridItems[i].BillDays 
                            : _tuningGridItems[i].EquationMemberValues[items[j]].GetValueOrDefault();
                    }
                }

                var coefficients = new double[items.Count];
                for (int i = 0; i < items.Count; i++)
                {
                    coefficients[i] = items[i].RegressionCoefficient;
                }

                fitlineValues = TuningCalculator.CalculateFitline(independentValues, coefficients);
            }
            else
            {
                fitlineValues = new double[_tuningGridItems.Count];
            }

            return fitlineValues;
        }

        /// <summary>
        /// Per-bill values of each ticked variable, keyed by its grid item and filled in SetTuning.
        /// </summary>
        private Dictionary<TuningEquationGridItem, IList<double>> _variableBillsValues;
        /// <summary>
        /// Passes each row's fitline through the tuning's modifications to get baseline values. It
        /// returns false, with zeros, when there are no rows or no ticked items.
        /// </summary>
        private bool CalculateBaselineValues(IList<double> fitlineValues, out IList<double> baselineValues)
        {
            var items = _tuningEquationGridItems.Where(x => x.IsIncluded).ToList();

            baselineValues = new double[fitlineValues.Count];

            if (_tuningGridItems.Any() && items.Any())
            {
                var modificationResolver = new ModificationResolver(_meterTouTypes, _weatherDays.ToList(), CacheManager.ProjectSettings.TemperatureUnit, 
                        _parent.Meter.DegreeDaysCalculationMethod,
                        _parent.Meter.MaxDeltaTDemand ?? CacheManager.ProjectSettings.TuningMaxDeltaTDemand,
                        _parent.IsTuneBySumTou, CacheManager.ProjectSettings.IsImportedFromMetrix);

                // Cache all modification items for specific Bills
                var allModificationItems = new List<ModificationItem>[_modifications.Count];
                // Modification items are computed once per modification over all bills and reused
                // for every row.
                for (int i = 0; i < _modifications.Count; i++)
                {
                    allModificationItems[i] = modificationResolver.CalculateAllModificationItems(_modifications[i], _bills, new List<Tuning>() { _tuning });
                }

                for (int i = 0; i < fitlineValues.Count; i++)
                {
                    // Generate Modifications for each bill
                    modificationResolver.ApplyModifications(_modifications, allModificationItems, _tuningGridItems[i].Bill, fitlineValues[i], 
                        out double finalBaselineRes, _tuning.TouType, _tuning.TouPeriod);
                    baselineValues[i] = finalBaselineRes;
                }
                return true;
            }
            return false;
        }

        private int[] FetchSourceData(out double[] sourceValues, out double[,] independentValues, bool isAutoTuning = false)
        {
            // The && binds tighter than ||: auto-tuning takes every in-window bill, ticked or not,
            // while normal use takes only ticked in-window bills. Auto-tuning also takes all
            // equation items but leaves their columns zero.
            var items = _tuningGridItems.Where(x => x.IsForTune && isAutoTuning || x.IsIncludedAndForTune).ToList();
            var equationItems = _tuningEquationGridItems.Where(x => isAutoTuning || x.IsIncluded).ToList();
            independentValues = new double[items.Count, equationItems.Count];
            sourceValues = new double[items.Count];
            // For consumption with divide-by-days calculation, usage and member values are per day
            // and baseload is 1. A zero-day bill would give infinity, which is replaced by 0.
            // Otherwise totals are used and baseload is the bill day count.
            if (CalculationKind == TuningCalculationKind.DivideByDays
                && _parent.TouType != TouType.Demand)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i];
                    sourceValues[i] = item.UsageDay.GetValueOrDefault();
                    for (int j = 0; j < equationItems.Count; j++)
                    {
                        if (!isAutoTuning && equationItems[j].IsIncluded)
                        {
                            if (equationItems[j].EquationMember.TuningEquationMemberKind == TuningEquationMemberKind.Baseload)
                            {
                                independentValues[i, j] = 1;
                            }
                            else
                            {
                                var value = item.EquationMemberValues[equationItems[j]].GetValueOrDefault() / item.BillDays;
                                if(double.IsInfinity(value))
                                {
                                    value = 0;
                                }
                                independentValues[i, j] = value;
                            }
                        }
                        else
                        {
                            independentValues[i, j] = 0;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i];
                    sourceValues[i] = item.Usage.GetValueOrDefault();
                    for (int j = 0; j < equationItems.Count; j++)
                    {
                        if (!isAutoTuning && equationItems[j].IsIncluded)
                        {
                            independentValues[i, j] = equationItems[j].EquationMember.TuningEquationMemberKind == TuningEquationMemberKind.Baseload
                            ? item.BillDays
                            : item.EquationMemberValues[equationItems[j]].GetValueOrDefault();
                        }
                        else
                        {
                            independentValues[i, j] = 0;
                        }
                    }
                }
            }

            // For demand tunings, the first column is 1 for every row in both modes.
            if (_tuning.TouType == TouType.Demand && equationItems.Count > 0)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    independentValues[i, 0] = 1;
                }
            }

            // Only the normal mode drops all-zero columns and reports their positions; auto-tuning
            // gets an empty list.
            if (!isAutoTuning)
            {
                return TuningCalculator.ReleaseZeroColumns(independentValues, out independentValues);
            }
            return new int[] { };
        }

        public void AutoTune(IProgress progress, CancellationToken token, Dictionary<String, object> parameters)
        {
            // Returns without weather data, leaving the previous auto-tune result in place.
            if (_weatherDays == null)
            {
                return;
            }
            double[] sourceValues;
            double[,] independentValues;
            FetchSourceData(out sourceValues, out independentValues, true);

            // Scoring weights and ideal values come from TuningConstants; the ideal CVRMSE differs
            // between consumption and demand tunings.
            AutoTuneParameters autoTuneParams = new AutoTuneParameters
            {
                riW = TuningConstants.RiMultiplier,
                idealR2 = TuningConstants.RiThreeshold,
                IsScoreR2 = true,
                cvrmseW = TuningConstants.CvrmseMultiplier,
                idealCvrmse = _tuning.TouType != TouType.Demand
                    ? TuningConstants.ConsumptionCvrmseThreeshold
                    : TuningConstants.DemandCvrmseThreeshold,
                IsScoreCvrmse = true,
                biasW = TuningConstants.BiasMultiplier,
                idealBias = TuningConstants.BiasThreeshold,
                IsScoreBias = true,
                RoughIterationStep = 1,
                IsBillExclude = true,
                BillExcludePercentage = TuningConstants.DeselectBillPercentage,
                CaclulationKind = this.CalculationKind
            };
            var autoTuning = new AutoTuning(autoTuneParams, CacheManager.ProjectSettings.TemperatureUnit, _parent.Meter.MaxDeltaTDemand ?? CacheManager.ProjectSettings.TuningMaxDeltaTDemand, _parent.Meter.DegreeDaysCalculationMethod);
            try
            {
                // When the override entry is absent, it is taken as false. Without the override,
                // the ids of in-window bills that are currently unticked are passed to the tuner
                // in the includedBills list.
                bool overrideBillIncludes = parameters.ContainsKey("OverrideBillInclude") ? (bool)parameters["OverrideBillInclude"] : false;
                // make sure all the bills that were selected are included then run autotune.
                List<long> includedBills = new List<long>();

                if (!overrideBillIncludes)
                {
                    includedBills.AddRange(_tuningGridItems.Where(x => x.IsForTune && !x.IsIncludedAndForTune)
                        .Select(x => x.Id).ToList());
                }

                // The tuner gets in-window usage totals and the window's bills from
                // StartBillNumber onward; the independent values built above are not passed on.
                autoTuning.ResolveTuning(progress, token, sourceValues,
                    _bills.Skip(StartBillNumber - 1).Take(NumberOfBills).ToList(), _variables, _weatherDays, includedBills, overrideBillIncludes, _parent.TouType);

                _autoTuneResult = autoTuning.BestTuning;
            }
            catch (Exception)
            {
                // Any failure is reported in a message box, and _autoTuneResult keeps its previous
                // value.
                XtraMessageBox.Show(Sytebex.Shell.Resources.Strings.UnableToAutoTune,
                    Sytebex.Shell.Resources.Strings.Error, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        public void SetFitToZero()
        {
            isUpdating = true;

            try
            {
                // Switches to a manual tune with only the first grid item ticked and every
                // coefficient zero. The grid items and the tuning's members are both cleared.
                _parent.IsManualTune = true;

                using (Utils.NoRefresh(_tuningEquationGridItems, true))
                {
                    for (int i = 0; i < _tuningEquationGridItems.Count; i++)
                    {
                        _tuningEquationGridItems[i].IsIncluded = i == 0;
                        _tuningEquationGridItems[i].RegressionCoefficient = 0;
                    }
                }

                foreach (var item in _tuning.TuningEquationMembers)
                {
                    item.RegressionCoefficient = 0;
                }
            }
            finally
            {
                // Recalculation, syncing and saving run in the finally block, so they still happen
                // if the edits throw. Save writes only when something became dirty.
                isUpdating = false;
                UpdateTuning();
                Update();
                Save();
            }
        }

        public void SetAutoResult()
        {
            // Without a completed auto-tune, there is nothing to apply.
            if (_autoTuneResult == null)
            {
                return;
            }
            isUpdating = true;

            try
            {
                using (Utils.NoRefresh(_tuningEquationGridItems, true))
                {
                    RefreshTuningEquationMembers();
                    
                    //Constant
                    int j = 0;
                    // Relies on the grid order built by CreateTuningEquationGridItems: item 0
                    // constant, 1 heating, 2 cooling, then variables from 3. Coefficients are read
                    // in order only for used members. For example, with heating unused and cooling
                    // used, [c0, c1] gives constant c0 and cooling c1.
                    _tuningEquationGridItems[0].IsIncluded = true;
                    _tuningEquationGridItems[0].RegressionCoefficient = _autoTuneResult.RegressionCoefficients != null ? _autoTuneResult.RegressionCoefficients[j] : 0;
                    j++;

                    //Heating
                    _tuningEquationGridItems[1].IsIncluded = _autoTuneResult.UseHdd;
                    _tuningEquationGridItems[1].BalancePoint = _autoTuneResult.HeatingBalancePoint;
                    if (_autoTuneResult.UseHdd)
                    {
                        _tuningEquationGridItems[1].RegressionCoefficient = _autoTuneResult.RegressionCoefficients != null ? _autoTuneResult.RegressionCoefficients[j] : 0;
                        j++;
                    }
                    else
                    {
                        _tuningEquationGridItems[1].RegressionCoefficient = 0;
                    }

                    //Cooling
                    _tuningEquationGridItems[2].IsIncluded = _autoTuneResult.UseCdd;
                    _tuningEquationGridItems[2].BalancePoint = _autoTuneResult.CoolingBalancePoint;
                    if (_autoTuneResult.UseCdd)
                    {
                        _tuningEquationGridItems[2].RegressionCoefficient = _autoTuneResult.RegressionCoefficients != null ? _autoTuneResult.RegressionCoefficients[j] : 0;
                        j++;
                    }
                    else
                    {
                        _tuningEquationGridItems[2].RegressionCoefficient = 0;
                    }

                    //Variables
                    for (int k = 0; k < _variables.Count; k++)
                    {
                        // Each variable item is ticked when the result lists its variable id, and
                        // then takes the next coefficient.
                        var variableUsed = _autoTuneResult.IncludedVariables.Contains(_tuningEquationGridItems[k + 3].EquationMember.Variable.Id);
                        _tuningEquationGridItems[k + 3].IsIncluded = variableUsed;
                        if (variableUsed)
                        {
                            _tuningEquationGridItems[k + 3].RegressionCoefficient = _autoTuneResult.RegressionCoefficients != null ? _autoTuneResult.RegressionCoefficients[j] : 0;
                            j++;
                        }
                    }
                }

                // Degree days follow the new balance points, and the statistics are taken from the
                // auto-tune result rather than recomputed.
                TuningCalculator.CalculateDegreeDays(_bills, _weatherDays, 
                    GetBalancePoint(TuningEquationMemberKind.Heating),
                    GetBalancePoint(TuningEquationMemberKind.Cooling), 
                    out HeatingDD, out CoolingDD, _parent.Meter.DegreeDaysCalculationMethod, 
                    _parent.Meter.MaxDeltaTDemand ?? CacheManager.ProjectSettings.TuningMaxDeltaTDemand, _tuning.TouType);
                Cvrmse = _autoTuneResult.cvrmse;
                R2 = _autoTuneResult.R2;
                Bias = _autoTuneResult.bias;

                // Bill exclusions are replaced by the tuner's choice, and rows are re-ticked to
                // match.
                _excludedBillIds.Clear();
                _excludedBillIds.AddRange(_autoTuneResult.ExcludedBills);

                using (Utils.NoRefresh(_tuningGridItems, true))
                {
                    for (int i = 0; i < _tuningGridItems.Count(); i++)
                    {
                        var item = _tuningGridItems[i];
                        if (item.Bill.Id == _bills[i].Id)
                        {
                            var equationMembers = GetBillEquationMemberValues(i);

                            item.IsIncluded = !_excludedBillIds.Contains(item.Id);
                            item.EquationMemberValues = equationMembers;
                        }
                    }
                }

                // Resetting the list with its own items raises a list reset, so bound views redraw
                // after the change notifications suppressed above.
                var tuningGridSnapShot = new List<TuningGridItem>(_tuningGridItems);
                _tuningGridItems.Reset(tuningGridSnapShot);
            }
            finally
            {
                // Afterwards the grid state is copied into the tuning and recalculated; Update
                // runs regression only for automatic tunes. Dirtiness is then checked, and Save
                // writes only when something changed.
                isUpdating = false;
                UpdateTuning();
                Update();
                VerifyDataDirty();
                Save();
            }
        }
    }
}
