/*
 * Loads one meter's bills, variables, tunings and stored calculated bills, and turns them into
 * grid rows and chart data for a scenario editor. Assigning MeterId is the entry point: it calls
 * ReadData with updates suppressed and then runs Update once. ReadData fills the lookups, the bill
 * ranges and the ScenarioBills dictionary, which holds one list per scenario type plus difference
 * lists. Update turns that dictionary into ScenarioGridItem rows and refreshes the chart, and
 * nearly every property setter calls it on change. Tuning, modification and measure messages for
 * the current meter only mark the data stale, so the re-read happens the next time MeterId is
 * assigned.
 */
namespace Sytebex.Shell.ViewModel
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using Sytebex.BusinessLogic;
  using Sytebex.BusinessLogic.Extensions;
  using Sytebex.Data.Model;
  using Sytebex.Shell.Model;
  using Sytebex.Shell.Model.Message;
  using Sytebex.Shell.Utils;
  using Sytebex.Shell.View;
  using Sytebex.UI.Infrastructure.Binding;
  using Sytebex.UI.Infrastructure.Utils;

  /// <summary>
  /// Keeps two bill ranges: the scenario range, which is loaded from and saved to the meter, and a
  /// CUSUM range that lives only in memory; IsCusum picks which one StartBillNumber and
  /// ScenarioNumOfBills expose.
  /// </summary>
  public class ScenarioEditorViewModel : EditorBase.BaseViewModel
  {
    #region Fields

    /// <summary>
    /// Created in the constructor with this instance; Update refreshes it after the grid rows are
    /// rebuilt.
    /// </summary>
    public ScenarioChartViewModel ChartViewModel;
    /// <summary>
    /// Must be set before MeterId is assigned or Update runs, because both call SetCover on it
    /// without a null check.
    /// </summary>
    public ScenarioView ParentView;

    private IDictionary<long, Variable> _variables;
    private List<Bill> _bills = new List<Bill>();
    /// <summary>
    /// CUSUM range defaults to bills 1 to 12; ReadData resets it when it does not fit the loaded
    /// bills, and changes to it are never saved.
    /// </summary>
    private int _cusum_startBillNumber = 1;
    private int _cusumNumOfBills = 12;
    /// <summary>
    /// One-based bill number as stored on the meter; ReadData turns a stored value of zero or less
    /// into 1.
    /// </summary>
    private int _startBillNumber;
    private int _scenarioNumOfBills;
    private DateTime? _startDate;
    private DateTime? _endDate;
    private readonly ExtendedBindingList<ScenarioGridItem> scenarioBillGridItems = new ExtendedBindingList<ScenarioGridItem>();

    private TouType _touType;
    private TouPeriod _touPeriod;

    private bool _isActualVisible = true;
    private bool _isBaselineVisible = true;
    private bool _isTargetVisible;
    private bool _isTarget2Visible;
    private bool _isSimActualVisible = true;
    private bool _isPrelimBaseVisible;
    private bool _isBAdiffVisible;
    private bool _isBSdiffVisible = true;
    private bool _isTAdiffVisible;
    private bool _isTSdiffVisible;
    private bool _isT2AdiffVisible;
    private bool _isT2SdiffVisible;
    private bool _isASdiffVisible;

    private bool _isYear1BaselineVisible;
    private bool _isAY1BdiffVisible;
    private bool _isSY1BdiffVisible;

    private bool _isCostVisible;
    private bool _isZeroActualsVisible;
    private ScenarioChartItem _chartKind;
    private bool _isCusum;
    private long _meterId;

    /// <summary>
    /// While true, Update returns immediately; MeterId and Update set it to batch several property
    /// changes into one rebuild.
    /// </summary>
    public bool suppressUpdateOnViewModel;
    /// <summary>
    /// Cache behind the meter property; ReadData clears it to force a reload.
    /// </summary>
    private Meter m_meter;

    private Site previousSite;
    #endregion

    #region Constructors

    /// <summary>
    /// The message registrations tie this instance to the message bus, so tuning, modification and
    /// measure updates for the shown meter can mark it stale.
    /// </summary>
    public ScenarioEditorViewModel()
    {
      _isCostVisible = false;
      ChartViewModel = new ScenarioChartViewModel(this);
      TouTypes = new BindingList<LookUpEntry<TouType>>();
      TouPeriods = new BindingList<LookUpEntry<TouPeriod>>();
      ChartKinds = new BindingList<LookUpEntry<ScenarioChartItem>>();
      ScenarioBills = new Dictionary<ScenarioType, List<CalculatedBill>>();
      ScenarioBills1 = new Dictionary<ScenarioType, List<CalculatedBill>>();
      RereadDataBeforeNextDisplay = false;

      Messages.Event.TuningUpdated.Register(this, TuningUpdatedMessageHandler);
      Messages.Event.ModificationUpdated.Register(this, ModificationUpdatedMessageHandler);
      Messages.Event.MeasureUpdated.Register(this, MeasureUpdatedMessageHandler);
    }

    #endregion

    #region Properties

    #region View-related properties

    public Unit DisplayUnit { get; private set; }

    public BindingList<LookUpEntry<TouType>> TouTypes { get; }

    public BindingList<LookUpEntry<TouPeriod>> TouPeriods { get; }

    public BindingList<LookUpEntry<ScenarioChartItem>> ChartKinds { get; }

		public Utility MeterUtility { get; private set; }

    public string MeterName { get; private set; }

    public IDictionary<TouType, MeterTouType> MeterTouTypes { get; private set; }

    public Dictionary<ScenarioType, List<CalculatedBill>> ScenarioBills { get; private set; }

    public Dictionary<ScenarioType, List<CalculatedBill>> ScenarioBills1 { get; private set; }

    public IList<WeatherDay> WeatherDays { get; private set; }
    public List<Bill> Bills => _bills;

    public IDictionary<long, Variable> Variables => _variables;

    public BindingList<ScenarioGridItem> GridItems => scenarioBillGridItems;

    /// <summary>
    /// Values below 1 are raised to 1. In normal mode a change is saved to the meter before Update
    /// runs; in CUSUM mode only Update runs.
    /// </summary>
    public int StartBillNumber
    {
      get { return _isCusum ? _cusum_startBillNumber : _startBillNumber; }
      set
      {
        if (value < 1)
        {
          value = 1;
        }
        if (!_isCusum && Set(() => StartBillNumber, ref _startBillNumber, value))
        {
          SaveScenarioSettings();
          Update();
        }
        else if (_isCusum && Set(() => StartBillNumber, ref _cusum_startBillNumber, value))
        {
          Update();
        }
      }
    }

    /// <summary>
    /// No lower bound is applied here. Only the normal-mode count is saved through
    /// SaveScenarioSettings.
    /// </summary>
    public int ScenarioNumOfBills
    {
      get { return _isCusum ? _cusumNumOfBills : _scenarioNumOfBills; }
      set
      {
        if (_isCusum)
        {
          if (Set(() => ScenarioNumOfBills, ref _cusumNumOfBills, value))
            Update();
        }
        else
        {
          if (Set(() => ScenarioNumOfBills, ref _scenarioNumOfBills, value))
          {
            SaveScenarioSettings();
            Update();
          }
        }
      }
    }

    public int RegisterBillCount
    {
      get
      {
        if (_bills != null)
          return _bills.Count;
        else
          return 0;
      }
    }

    /// <summary>
    /// StartDate and EndDate are computed by Update; their setters only raise change notification
    /// and do not trigger a rebuild.
    /// </summary>
    public DateTime? StartDate
    {
      get { return _startDate; }
      set { Set(() => StartDate, ref _startDate, value); }
    }

    public DateTime? EndDate
    {
      get { return _endDate; }
      set { Set(() => EndDate, ref _endDate, value); }
    }

    /// <summary>
    /// Changing the type does not rebuild the TouPeriods lookup, which is filled only in
    /// SetTouTypesAndPeriods during ReadData.
    /// </summary>
    public TouType TouType
    {
      get { return _touType; }
      set
      {
        if (Set(() => TouType, ref _touType, value))
        {
          Update();
        }
      }
    }

    public TouPeriod TouPeriod
    {
      get { return _touPeriod; }
      set
      {
        if (Set(() => TouPeriod, ref _touPeriod, value))
        {
          Update();
        }
      }
    }

    /// <summary>
    /// This flag and the visibility flags after it share one pattern: only a changed value calls
    /// Update, which rebuilds the grid rows and the chart.
    /// </summary>
    public bool IsActualVisible
    {
      get { return _isActualVisible; }
      set
      {
        if (Set(() => IsActualVisible, ref _isActualVisible, value))
        {
          Update();
        }
      }
    }

    public bool IsBaselineVisible
    {
      get { return _isBaselineVisible; }
      set
      {
        if (Set(() => IsBaselineVisible, ref _isBaselineVisible, value))
        {
          Update();
        }
      }
    }

    public bool IsTargetVisible
    {
      get { return _isTargetVisible; }
      set
      {
        if (Set(() => IsTargetVisible, ref _isTargetVisible, value))
        {
          Update();
        }
      }
    }

    public bool IsTarget2Visible
    {
      get { return _isTarget2Visible; }
      set
      {
        if (Set(() => IsTarget2Visible, ref _isTarget2Visible, value))
        {
          Update();
        }
      }
    }

    public bool IsSimActualVisible
    {
      get { return _isSimActualVisible; }
      set
      {
        if (Set(() => IsSimActualVisible, ref _isSimActualVisible, value))
        {
          Update();
        }
      }
    }

    public bool IsPrelimBaseVisible
    {
      get { return _isPrelimBaseVisible; }
      set
      {
        if (Set(() => IsPrelimBaseVisible, ref _isPrelimBaseVisible, value))
        {
          Update();
        }
      }
    }

    public bool IsBAdiffVisible
    {
      get { return _isBAdiffVisible; }
      set
      {
        if (Set(() => IsBAdiffVisible, ref _isBAdiffVisible, value))
        {
          Update();
        }
      }
    }

    public bool IsBSdiffVisible
    {
      get { return _isBSdiffVisible; }
      set
      {
        if (Set(() => IsBSdiffVisible, ref _isBSdiffVisible, value))
        {
          Update();
        }
      }
    }

    public bool IsTAdiffVisible
    {
      get { return _isTAdiffVisible; }
      set
      {
        if (Set(() => IsTAdiffVisible, ref _isTAdiffVisible, value))
        {
          Update();
        }
      }
    }

    public bool IsTSdiffVisible
    {
      get { return _isTSdiffVisible; }
      set
      {
        if (Set(() => IsTSdiffVisible, ref _isTSdiffVisible, value))
        {
          Update();
        }
      }
    }

    public bool IsT2AdiffVisible
    {
      get { return _isT2AdiffVisible; }
      set
      {
        if (Set(() => IsT2AdiffVisible, ref _isT2AdiffVisible, value))
        {
          Update();
        }
      }
    }
    public bool IsT2SdiffVisible
    {
      get { return _isT2SdiffVisible; }
      set
      {
        if (Set(() => IsT2SdiffVisible, ref _isT2SdiffVisible, value))
        {
          Update();
        }
      }
    }

    public bool IsASdiffVisible
    {
      get { return _isASdiffVisible; }
      set
      {
        if (Set(() => IsASdiffVisible, ref _isASdiffVisible, value))
        {
          Update();
        }
      }
    }
    /// <summary>
    /// Reads false when no meter is loaded or the meter does not use year-1 tuning, whatever the
    /// stored flag holds; reading it may load the meter through the meter property.
    /// </summary>
    public bool IsYear1BaselineVisible
    {
      get { return (meter?.IsUsingYear1Tuning ?? false) && _isYear1BaselineVisible; }
      set
      {
        if (Set(() => IsYear1BaselineVisible, ref _isYear1BaselineVisible, value))
        {
          Update();
        }
      }
    }

    public bool IsAY1BdiffVisible
    {
      get { return (meter?.IsUsingYear1Tuning ?? false) && _isAY1BdiffVisible; }
      set
      {
        if (Set(() => IsAY1BdiffVisible, ref _isAY1BdiffVisible, value))
        {
          Update();
        }
      }
    }

    public bool IsSY1BdiffVisible
    {
      get { return (meter?.IsUsingYear1Tuning ?? false) && _isSY1BdiffVisible; }
      set
      {
        if (Set(() => IsSY1BdiffVisible, ref _isSY1BdiffVisible, value))
        {
          Update();
        }
      }
    }

    /// <summary>
    /// Calls base.Update directly, so the grid and chart are not rebuilt and no cover is shown.
    /// </summary>
    public bool IsCostVisible
    {
      get { return _isCostVisible; }
      set
      {
        if (Set(() => IsCostVisible, ref _isCostVisible, value))
        {
          base.Update();
        }
      }
    }

    public bool IsZeroActualsVisible
    {
      get { return _isZeroActualsVisible; }
      set
      {
        if (Set(() => IsZeroActualsVisible, ref _isZeroActualsVisible, value))
        {
          Update();
        }
      }
    }

    /// <summary>
    /// The chart is refreshed at once and then again by Update after the grid rows are rebuilt;
    /// during ReadData the Update call returns early because updates are suppressed.
    /// </summary>
    public ScenarioChartItem ChartKind
    {
      get { return _chartKind; }
      set
      {
        if (Set(() => ChartKind, ref _chartKind, value))
        {
          ChartViewModel.UpdateChart();
          Update();
        }
      }
    }

    /// <summary>
    /// Switching mode changes which range StartBillNumber and ScenarioNumOfBills return, so Update
    /// recomputes the dates and each row's IsOnChart from the other range.
    /// </summary>
    public bool IsCusum
    {
      get { return _isCusum; }
      set
      {
        if (Set(() => IsCusum, ref _isCusum, value))
        {
          Update();
        }
      }
    }

    /// <summary>
    /// Set in ReadData from the first heating member of the tuning that matches the selected TOU
    /// type and period, or 0 when that tuning has no heating member.
    /// </summary>
    public double HddBalancePoint { get; private set; }

    public double CddBalancePoint { get; private set; }

    /// <summary>
    /// Set by the message handlers for the current meter and cleared by the MeterId setter.
    /// </summary>
    public bool RereadDataBeforeNextDisplay { get; set; }
    
    
    /// <summary>
    /// Assigning the same id again re-reads only when RereadDataBeforeNextDisplay is set. ReadData
    /// assigns ChartKind, whose setter would otherwise call Update on half-loaded data, so updates
    /// are suppressed; the finally block clears the suppression and runs Update once, even if
    /// ReadData throws.
    /// </summary>
    public long MeterId
    {
      get
      {
        return _meterId;
      }
      set
      {
        if (_meterId != value || RereadDataBeforeNextDisplay)
        {
          _meterId = value;

          RereadDataBeforeNextDisplay = false;

          this.ParentView.SetCover();

          suppressUpdateOnViewModel = true;
          try
          {
            this.ReadData();
          }
          finally
          {
            suppressUpdateOnViewModel = false;
            this.Update();
          }

        }
      }
    }

    /// <summary>
    /// Loaded lazily and reloaded whenever the cached meter's id no longer matches MeterId, so each
    /// read can reach the data reader when the cache is empty.
    /// </summary>
    public Meter meter
    {
      get
      {
        if (m_meter == null || m_meter.Id != MeterId)
          m_meter = Application.DataReader.GetMeterById_light(MeterId);

        return m_meter;
      }
    }


    #endregion

    #endregion

    #region Methods

    /// <summary>
    /// Order matters: the meter fields must be set before SetTouTypesAndPeriods, which reads
    /// MeterTouTypes; the TOU selection must be made before the tunings are scanned for balance
    /// points; and the bills must be loaded before the ranges are clamped against their count.
    /// </summary>
    public void ReadData()
    {
      m_meter = null; // If the Y1 flag has changed, want to be sure that the
                      // new settings are re-read from the database for this method call.

      if (meter != null)
      {
        MeterUtility = meter.Utility;
        MeterName = meter.Name;
        MeterTouTypes = meter.MeterTouTypes;
      }
      if (WeatherDays == null || previousSite == null || (meter.Area != null && meter.Area.Site != null && meter.Area.Site.Id != previousSite.Id))
      {
        WeatherDays = Application.DataReader.GetWeatherDaysByMeterId(MeterId);
      }
      
      SetTouTypesAndPeriods();
      // Sorting by end date makes index i the bill with one-based number i + 1. Update indexes
      // every ScenarioBills list with the same i, so each list needs at least as many entries as
      // there are bills.
      _bills = Application.DataReader.GetBillsByMeterId(MeterId).OrderBy(x => x.EndDate).ToList();
      // ToDictionary throws if two variables share an Id.
      _variables = Application.DataReader.GetVariablesByMeterId(MeterId).ToDictionary(x => x.Id);
      _startBillNumber = meter.ScenarioStartBillNumber <= 0 ? 1 : meter.ScenarioStartBillNumber;
      // A stored count of zero or less means "to the last bill", shown here as int.MaxValue.
      _scenarioNumOfBills = meter.ScenarioNumberOfBills <= 0 ? int.MaxValue : meter.ScenarioNumberOfBills;

      // Testing for int.MaxValue first keeps the sum below from overflowing. Example with 10 bills
      // and start 3: a stored count of 0 or 20 becomes 10 - 3 + 1 = 8. If the start lies past the
      // last bill, the count becomes zero or negative.
      if (_scenarioNumOfBills == int.MaxValue || _startBillNumber + _scenarioNumOfBills - 1 > _bills.Count)
      {
        _scenarioNumOfBills = _bills.Count - _startBillNumber + 1;
      }

      // Example: with 10 bills the default 1 + 12 = 13 exceeds 10, so the range becomes start 1
      // with Math.Min(9, 12) = 9 bills; with 20 bills, 13 fits and the range is kept.
      if (_cusumNumOfBills <= 0 || _cusum_startBillNumber + _cusumNumOfBills > _bills.Count)
      {
        _cusum_startBillNumber = 1;
        _cusumNumOfBills = Math.Min(_bills.Count -1, 12);
      }

      // One entry is added per TuningChartKind value except Variable, with labels taken from the
      // shared string resources, and then one entry per meter variable carrying that variable's
      // Id.
      ChartKinds.Clear();

      var resourceManager = new System.Resources.ResourceManager("Sytebex.Shell.Resources.Strings", typeof(TuningViewModel).Assembly);
      foreach (TuningChartKind chartKind in Enum.GetValues(typeof(TuningChartKind)))
      {
        if (chartKind != TuningChartKind.Variable)
        {
          ChartKinds.Add(new LookUpEntry<ScenarioChartItem>
            (
              new ScenarioChartItem
              {
                EntityId = 0,
                Name = chartKind.ToString(),
                EquationMemberKind = (TuningEquationMemberKind)chartKind,
                ChartKind = chartKind,
              },
              resourceManager.GetString(chartKind.ToString()))
            );
        }
      }
      foreach (var variable in _variables)
      {
        ChartKinds.Add(new LookUpEntry<ScenarioChartItem>
          (new ScenarioChartItem
          {
            EntityId = variable.Value.Id,
            Name = variable.Value.Name,
            EquationMemberKind = TuningEquationMemberKind.Variable,
            ChartKind = TuningChartKind.Variable,
          },
          variable.Value.Name));
      }
      // The list always has the enum entries at this point, so index 0 exists.
      ChartKind = ChartKinds[0].Value;

      // Year-1 baseline tunings are included only for meters that use year-1 tuning.
      var tunings = Application.DataReader.GetTunings(MeterId, TuningType.PreRetrofit).ToList();
      if (meter.IsUsingYear1Tuning)
      {
        tunings.AddRange(Application.DataReader.GetTunings(MeterId, TuningType.Year1Baseline));
      }

      foreach (var tuning in tunings)
      {
        // Each variable member is pointed at the instance in _variables so tunings and chart items
        // share the same objects; the indexer throws if a member refers to a variable that is not
        // loaded for this meter.
        foreach (var member in tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable))
        {
          if (member.Variable != null)
          {
            member.Variable = _variables[member.Variable.Id];
          }
        }
        
        // Only tunings for the TOU type and period chosen in SetTouTypesAndPeriods set the balance
        // points. If several match, the last one wins; if none match, the previous values stay.
        if (tuning.TouType == TouType && tuning.TouPeriod == TouPeriod)
        {
          // Any has already guaranteed a match, so FirstOrDefault cannot return null here.
          HddBalancePoint = tuning.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating)
            ? tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating).FirstOrDefault().BalancePoint
            : 0;
          CddBalancePoint = tuning.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling)
            ? tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling).FirstOrDefault().BalancePoint
            : 0;
        }
      }

      // Cleared before it is refilled, because Add throws on a key that already exists.
      ScenarioBills.Clear();

      IList<CalculatedBill> calculatedBills;

      calculatedBills = Application.DataReader.GetCalculatedBills(meter.Id);

      // The stored calculated bills are split into one list per scenario type. Each list keeps the
      // order the data reader returned.
      var _actualCalculatedBills = calculatedBills.Where(x => x.ScenarioType == ScenarioType.Actual).ToList();
      ScenarioBills.Add(ScenarioType.Actual, _actualCalculatedBills);

      var _preliminaryBaselineCalculatedBills = calculatedBills.Where(x => x.ScenarioType == ScenarioType.PreliminaryBaseline).ToList();
      ScenarioBills.Add(ScenarioType.PreliminaryBaseline, _preliminaryBaselineCalculatedBills);

      var _simulatedActualCalculatedBills = calculatedBills.Where(x => x.ScenarioType == ScenarioType.SimActual).ToList();
      ScenarioBills.Add(ScenarioType.SimActual, _simulatedActualCalculatedBills);

      var _baselineCalculatedBills = calculatedBills.Where(x => x.ScenarioType == ScenarioType.Baseline).ToList();
      ScenarioBills.Add(ScenarioType.Baseline, _baselineCalculatedBills);

      var _targetCalculatedBills = calculatedBills.Where(x => x.ScenarioType == ScenarioType.Target).ToList();
      ScenarioBills.Add(ScenarioType.Target, _targetCalculatedBills);

      // Each difference list is computed from two of the lists above and stored under its own
      // scenario type, so Update and the chart can look it up like a stored scenario.
      var scenarioCalculator = new ScenarioCalculator();

      var _simulatedActualAdiff = scenarioCalculator.ResolveScenarioDiff(ScenarioType.ActualMinusSimActual, _simulatedActualCalculatedBills, _actualCalculatedBills, false, false);
      ScenarioBills.Add(ScenarioType.ActualMinusSimActual, _simulatedActualAdiff.ToList());

      var _simulatedBaselineDiff = scenarioCalculator.ResolveScenarioDiff(ScenarioType.BaselineMinusSimActual, _simulatedActualCalculatedBills, _baselineCalculatedBills, false, false);
      ScenarioBills.Add(ScenarioType.BaselineMinusSimActual, _simulatedBaselineDiff.ToList());

      var _baseAdiff = scenarioCalculator.ResolveScenarioDiff(ScenarioType.TargetMinusActual, _targetCalculatedBills, _actualCalculatedBills, false, false);
      ScenarioBills.Add(ScenarioType.TargetMinusActual, _baseAdiff.ToList());

      var _targetAdiff = scenarioCalculator.ResolveScenarioDiff(ScenarioType.TargetMinusSimActual, _targetCalculatedBills, _baselineCalculatedBills, false, false);
      ScenarioBills.Add(ScenarioType.TargetMinusSimActual, _targetAdiff.ToList());

      var _baselineActualDiff = scenarioCalculator.ResolveScenarioDiff(ScenarioType.BaselineMinusActual, _actualCalculatedBills, _baselineCalculatedBills, false, false);
      ScenarioBills.Add(ScenarioType.BaselineMinusActual, _baselineActualDiff.ToList());

      // Without year-1 tuning these keys are absent, and Update's ContainsKey checks leave the
      // year-1 columns null.
      if (meter.IsUsingYear1Tuning)
      {
        var _baselineY1 = calculatedBills.Where(x => x.ScenarioType == ScenarioType.Year1Baseline).ToList();
        ScenarioBills.Add(ScenarioType.Year1Baseline, _baselineY1.ToList());

        var _actualY1Diff = scenarioCalculator.ResolveScenarioDiff(ScenarioType.ActualMinusYear1Baseline, _actualCalculatedBills, _baselineY1, false, false);
        ScenarioBills.Add(ScenarioType.ActualMinusYear1Baseline, _actualY1Diff.ToList());

        var _y1ActualDiff = scenarioCalculator.ResolveScenarioDiff(ScenarioType.SimActualMinusYear1Baseline, _baselineCalculatedBills, _baselineY1, false, false);
        ScenarioBills.Add(ScenarioType.SimActualMinusYear1Baseline, _y1ActualDiff.ToList());
      }

      // The second-target differences rebuild the Target list and pass true as the fourth
      // argument, unlike the calls above.
      if (CacheManager.ProjectSettings.IsMultipleTargetsEnabled)
      {
        var _targetCalculatedBills2 = calculatedBills.Where(x => x.ScenarioType == ScenarioType.Target).ToList();
        var _baseAdiff2 = scenarioCalculator.ResolveScenarioDiff(ScenarioType.Target2MinusActual, _targetCalculatedBills2, _actualCalculatedBills, true, false);
        ScenarioBills.Add(ScenarioType.Target2MinusActual, _baseAdiff2.ToList());

        var _targetAdiff2 = scenarioCalculator.ResolveScenarioDiff(ScenarioType.Target2MinusSimActual, _targetCalculatedBills2, _baselineCalculatedBills, true, false);
        ScenarioBills.Add(ScenarioType.Target2MinusSimActual, _targetAdiff2.ToList());
      }
    }

    /// <summary>
    /// Requires MeterTouTypes to be assigned, as ReadData does first. The first type and the first
    /// period are selected by writing the backing fields, so the setters do not fire Update during
    /// loading.
    /// </summary>
    private void SetTouTypesAndPeriods()
    {
      // List change events are turned off while both lookups are rebuilt so bound controls do not
      // react to each Clear and Add. They are turned on again at the end and a reset event is
      // raised for each list.
      TouTypes.RaiseListChangedEvents = false;
      TouPeriods.RaiseListChangedEvents = false;

      TouTypes.Clear();
      TouPeriods.Clear();

      bool hasDemand, hasConsumptions;
      foreach (var touType in Application.DataReader.GetDemandConsumptionFlagsForMeter(MeterId, out hasDemand, out hasConsumptions))
      {
        // A TOU type is listed when the meter has no MeterTouType entry for it or when that entry
        // has at least one period.
        if (!MeterTouTypes.ContainsKey(touType) || MeterTouTypes[touType].GetTouPeriods().Any())
        {
          TouTypes.Add(new LookUpEntry<TouType>(touType, touType.GetDisplayAttribute()));
        }
      }

      // Cost is always appended last, so the list is never empty after this line.
      TouTypes.Add(new LookUpEntry<TouType>(Data.Model.TouType.Cost, Data.Model.TouType.Cost.GetDisplayAttribute()));
      if (TouTypes.Count > 0)
      {
        _touType = TouTypes[0].Value;
      }
      // DisplayUnit is null when the selected type has no MeterTouType entry, as with Cost.
      DisplayUnit = MeterTouTypes.ContainsKey(TouType) ? MeterTouTypes[TouType].DisplayUnit : null;

      if (MeterTouTypes.ContainsKey(TouType))
      {
        // Periods come only from the selected type. If it has none, _touPeriod keeps its earlier
        // value.
        foreach (var touPeriod in MeterTouTypes[TouType].GetTouPeriods())
        {
          TouPeriods.Add(new LookUpEntry<TouPeriod>(touPeriod, touPeriod.GetDisplayAttribute()));
        }
      }

      if (TouPeriods.Count > 0)
      {
        _touPeriod = TouPeriods[0].Value;
      }

      TouTypes.RaiseListChangedEvents = true;
      TouPeriods.RaiseListChangedEvents = true;
      TouTypes.ResetBindings();
      TouPeriods.ResetBindings();

    }

    /// <summary>
    /// The three handlers only set the stale flag; nothing is reloaded until MeterId is next
    /// assigned.
    /// </summary>
    private void TuningUpdatedMessageHandler(TuningUpdatedMessage msg)
    {
      if (msg.MeterId == _meterId)
      {
        RereadDataBeforeNextDisplay = true;
      }
    }

    private void ModificationUpdatedMessageHandler(ModificationUpdatedMessage msg)
    {
      if (msg.MeterId == _meterId)
      {
        RereadDataBeforeNextDisplay = true;
      }
    }

    private void MeasureUpdatedMessageHandler(MeasureUpdatedMessage msg)
    {
      if (msg.MeterId == _meterId)
      {
        RereadDataBeforeNextDisplay = true;
      }
    }

    /// <summary>
    /// Saves only the normal-mode range, and does nothing when it already matches the meter. After
    /// ReadData has clamped a stored count of 0 to, say, 8, the first save writes 8.
    /// </summary>
    public void SaveScenarioSettings()
    {
      if (meter == null || (meter.ScenarioStartBillNumber == _startBillNumber && meter.ScenarioNumberOfBills == _scenarioNumOfBills))
      {
        return;
      }

      meter.ScenarioStartBillNumber = _startBillNumber;
      meter.ScenarioNumberOfBills = _scenarioNumOfBills;
      Application.DataServices.JustSaveEntity(meter);
    }

    /// <summary>
    /// Rebuilds everything derived from the current selection: the chart kind for Cost, the display
    /// unit, the date range, the grid rows and the chart.
    /// </summary>
    protected override void Update()
    {
      if (suppressUpdateOnViewModel) return;

      ParentView.SetCover();
      
      // DoEvents handles pending window messages so the cover can paint before the rebuild blocks
      // the UI thread.
      System.Windows.Forms.Application.DoEvents();

      // With Cost selected, any chart kind other than Time is replaced by the first ChartKinds
      // entry; suppression makes the setter's own Update call return at once, so this rebuild
      // continues.
      if (TouType == TouType.Cost && ChartKind.ChartKind != TuningChartKind.Time)
      {
        
          suppressUpdateOnViewModel = true;
          try
          {
            // This is to avoid recursion while viewing windows.
            ChartKind = ChartKinds[0].Value;
          }
          finally
          {
            suppressUpdateOnViewModel = false;
          }
        
      }
      
      // No unit is used for Cost or for a type the meter does not define, so values are not
      // converted.
      DisplayUnit = TouType == TouType.Cost || MeterTouTypes == null || !MeterTouTypes.ContainsKey(TouType) ? null : MeterTouTypes[TouType].DisplayUnit;

      // Local copy that shadows the field: the one-based start number is turned into a zero-based
      // index, so StartBillNumber 3 gives index 2.
      var _startBillNumber = StartBillNumber > 0 ? StartBillNumber - 1 : 0;

      // StartDate is null when the start index lies past the last bill.
      StartDate = _startBillNumber >= _bills.Count ? default(DateTime?) : _bills[_startBillNumber].StartDate;

      // Example with 10 bills, index 2 and count 8: 2 + 8 - 1 = 9 < 10, so EndDate is bill 9's end
      // date. With count 20 it is the last bill's end date. With index 0 and count 0 the inner
      // test fails and bill 0's end date is used.
      EndDate = StartDate.HasValue
              ? _startBillNumber + ScenarioNumOfBills - 1 < _bills.Count
                ? _startBillNumber + ScenarioNumOfBills > 0
                  ? _bills[_startBillNumber + ScenarioNumOfBills - 1].EndDate
                  : _bills[_startBillNumber + ScenarioNumOfBills].EndDate
                : _bills.Last().EndDate
              : default(DateTime?);

      var billGridItems = new List<ScenarioGridItem>();
      if (ScenarioBills != null)
      {
        // Supply always shows 2 decimals. Other types use the display unit's
        // precision, or 0 when there is no unit, such as for Cost.
        var decimals = TouType != TouType.Supply ? DisplayUnit?.DisplayFormatDecimals() ?? 0 : 2;
        // One row per loaded bill. i indexes the bills and every scenario list together, so rows
        // that are hidden still keep their position.
        for (var i = 0; i < _bills.Count; i++)
        {
          // The measure only decides whether a zero-usage bill gets a row; for Cost it is the
          // bill's total cost.
          var measure = TouType != TouType.Cost ? _bills[i].GetUsage(TouType, TouPeriod) ?? 0 : _bills[i].TotalCost.GetValueOrDefault().ToDouble();
          if (IsZeroActualsVisible || measure != 0)
          {
            double? billedValue = null, simulatedActualValue = null, baselineYear1Value = null, preliminaryBaselineValue = null, baselineValue = null, targetValue = null, targetValue2 = null;

            decimal? billedCost = null, simulatedActualCost = null, baselineYear1Cost = null, preliminaryBaselineCost = null, baselineCost = null, targetCost = null, targetCost2 = null;

            // Each present scenario gives a value converted to the display unit and rounded, with
            // missing usage shown as 0, and its cost unrounded. Absent scenarios leave both null.
            if (ScenarioBills.ContainsKey(ScenarioType.Actual))
            {
              var actualMeasure = ScenarioBills[ScenarioType.Actual][i];
              billedValue = Math.Round(actualMeasure.GetUsage(TouType, TouPeriod)?.ConvertTo(DisplayUnit) ?? 0, decimals);
              billedCost = actualMeasure.TotalCost;
            }

            if (ScenarioBills.ContainsKey(ScenarioType.SimActual))
            {
              var simulatedActualMeasure = ScenarioBills[ScenarioType.SimActual][i];
              simulatedActualValue = Math.Round(simulatedActualMeasure.GetUsage(TouType, TouPeriod)?.ConvertTo(DisplayUnit) ?? 0, decimals);
              simulatedActualCost = simulatedActualMeasure.TotalCost;
            }

            if (ScenarioBills.ContainsKey(ScenarioType.Year1Baseline))
            {
              var baselineYear1Measure = ScenarioBills[ScenarioType.Year1Baseline][i];
              baselineYear1Value = Math.Round(baselineYear1Measure.GetUsage(TouType, TouPeriod)?.ConvertTo(DisplayUnit) ?? 0, decimals);
              baselineYear1Cost = baselineYear1Measure.TotalCost;
            }

            if (ScenarioBills.ContainsKey(ScenarioType.PreliminaryBaseline))
            {
              var preliminaryBaselineMeasure = ScenarioBills[ScenarioType.PreliminaryBaseline][i];
              preliminaryBaselineValue = Math.Round(preliminaryBaselineMeasure.GetUsage(TouType, TouPeriod)?.ConvertTo(DisplayUnit) ?? 0, decimals);
              preliminaryBaselineCost = preliminaryBaselineMeasure.TotalCost;
            }

            if (ScenarioBills.ContainsKey(ScenarioType.Baseline))
            {
              var baselineMeasure = ScenarioBills[ScenarioType.Baseline][i];
              baselineValue = Math.Round(baselineMeasure.GetUsage(TouType, TouPeriod)?.ConvertTo(DisplayUnit) ?? 0, decimals);
              baselineCost = baselineMeasure.TotalCost;
            }

            if (ScenarioBills.ContainsKey(ScenarioType.Target))
            {
              var targetMeasure = ScenarioBills[ScenarioType.Target][i];
              targetValue = Math.Round(targetMeasure.GetUsage(TouType, TouPeriod)?.ConvertTo(DisplayUnit) ?? 0, decimals);
              targetCost = targetMeasure.TotalCost;
              // Second-target values come from the same Target bill, read through GetUsage2 and
              // TotalCost2.
              if (CacheManager.ProjectSettings.IsMultipleTargetsEnabled)
              {
                targetValue2 = Math.Round(targetMeasure.GetUsage2(TouType, TouPeriod)?.ConvertTo(DisplayUnit) ?? 0, decimals);
                targetCost2 = targetMeasure.TotalCost2;
              }
            }

            billGridItems.Add(new ScenarioGridItem(_bills[i].Id, _bills[i].EndDate, billedValue, billedCost, simulatedActualValue, simulatedActualCost, baselineYear1Value, baselineYear1Cost, preliminaryBaselineValue, preliminaryBaselineCost, baselineValue, baselineCost, targetValue, targetCost, targetValue2, targetCost2)
            {
              IsOnChart = i >= _startBillNumber && i < _startBillNumber + ScenarioNumOfBills
            });
          }
        }
      }
      // The bound grid list is replaced with the new rows rather than updated row by row.
      scenarioBillGridItems.Reset(billGridItems);

      // The chart is refreshed after the grid rows, and base.Update runs last.
      ChartViewModel.UpdateChart();

      base.Update();
    }
    #endregion
  }

}
