/*
 * Builds the target-scenario bills for a meter. It takes the baseline bills produced by a
 * BaselineResolver and adjusts each TOU period's usage by the measure items whose dates overlap
 * that bill. The adjustment is a scaled share of daily usage plus a prorated offset. When multiple
 * targets are enabled, a second usage figure scaled by Target2Multiplier is also recorded. Costs
 * are then computed by CostCalculator. Modification and measure costs are applied to each bill
 * before rates are assigned. ResolveScenario fills measureItems and baselineBills, which the
 * private helpers read by bill position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Measures;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic
{
  internal class TargetResolver : IScenarioResolver
  {
    private readonly Meter meter;
    private CostCalculator            costService;
    private List<WeatherDay>          weather;
    private List<Sytebex.Data.Model.Tuning> tunings;
    private List<Measure>             measures;
    private FitlineResolver           fitlineResolver;
    private List<Modification>        modifications;
    private MeasureResolver           measureResolver;
    private List<RateGroup>           rateGroups;
    private Unit                      temperatureUnit;
    private DDCalculationMethod ddCalculationMethod;

    private bool maxDeltaTDemand;
    protected Dictionary<TouType, Dictionary<TouPeriod, double[]>> actual;
    private List<MeterTouType>        meterTouTypes;
    protected List<MeasureItem>[] measureItems;
    private Dictionary<TouType, List<TouPeriod>> touTypesAndPeriods;
    private Dictionary<TouType, Unit> conversionUnit;
    private BaselineResolver          baselineResolver;
    private IList<CalculatedBill>  baselineBills;
    private RateSettings rateSettings;

    private bool IsMultipleTargetsEnabled;
    private double? Target2Multiplier;

    public TargetResolver(RateSettings _rateSettings,      List<RateGroup> _rates, List<WeatherDay> _weather,         List<Sytebex.Data.Model.Tuning> _tunings, List<Modification> _modifications,
      List<Measure> _measures, List<MeterTouType> _meterTouTypes, Unit _temperatureUnit, bool _maxDeltaTDemand, 
      IList<MeterMonthlyMinimum> _manualMonthlyMinimums, IList<MeterMonthlyMaximum> _manualMonthlyMaximums, Meter _meter)
    {
      meter = _meter;
      costService  = new CostCalculator(_rateSettings, _rates, _meterTouTypes, _temperatureUnit, _manualMonthlyMinimums, _manualMonthlyMaximums);
      tunings      = _tunings;
      rateGroups   = _rates;
      weather      = _weather;
      measures     = _measures;
      modifications= _modifications;

      var projectSettings = _meter.Area.Site.Project.ProjectSettings;
      IsMultipleTargetsEnabled = projectSettings.IsMultipleTargetsEnabled && !_meter.DisabledForMultipleTargets;
      // Null when multiple targets are off; otherwise the meter's own multiplier, falling back to
      // the project default.
      Target2Multiplier = !IsMultipleTargetsEnabled ? (double?)null : (_meter.Target2Multiplier ?? projectSettings.Target2DefaultMultiplier);

      meterTouTypes            = _meterTouTypes;
      touTypesAndPeriods       = new Dictionary<TouType, List<TouPeriod>>();
      actual                   = new Dictionary<TouType, Dictionary<TouPeriod, double[]>>();
      conversionUnit           = new Dictionary<TouType, Unit>();
      temperatureUnit          = _temperatureUnit;
      maxDeltaTDemand          = _maxDeltaTDemand;
      ddCalculationMethod      = _meter.DegreeDaysCalculationMethod;
      rateSettings             = _rateSettings;

      measureResolver          = new MeasureResolver(meterTouTypes,
        weather,
        temperatureUnit,
        temperatureUnit,
        temperatureUnit,
        ddCalculationMethod,
        maxDeltaTDemand);
      // Built with the same inputs as this resolver but for ScenarioType.Baseline; its output is
      // the starting usage that measures adjust.
      baselineResolver         = new BaselineResolver(rateSettings, rateGroups, weather, tunings, modifications, meterTouTypes, temperatureUnit, maxDeltaTDemand, _manualMonthlyMinimums, _manualMonthlyMaximums, meter, ScenarioType.Baseline);
      
      // Only meter TOU types with at least one period flag get entries, so other TOU types produce
      // no bill items at all.
      foreach (MeterTouType mtt in meterTouTypes.Where(x => x.HasOnPeak || x.HasOffPeak || x.HasPartPeak || x.HasSuperOffPeak || x.HasSuperOnPeak))
      {
        // Dictionary.Add throws if two qualifying meter TOU types share a TouType, even though the
        // period list below tolerates repeats.
        conversionUnit.Add(mtt.TouType, mtt.DisplayUnit);
        if (!touTypesAndPeriods.ContainsKey(mtt.TouType))
          touTypesAndPeriods.Add(mtt.TouType, new List<TouPeriod>());
        if (mtt.HasOnPeak && !touTypesAndPeriods[mtt.TouType].Contains(TouPeriod.OnPeak))
          touTypesAndPeriods[mtt.TouType].Add(TouPeriod.OnPeak);
        if (mtt.HasOffPeak && !touTypesAndPeriods[mtt.TouType].Contains(TouPeriod.OffPeak))
          touTypesAndPeriods[mtt.TouType].Add(TouPeriod.OffPeak);
        if (mtt.HasPartPeak && !touTypesAndPeriods[mtt.TouType].Contains(TouPeriod.PartPeak))
          touTypesAndPeriods[mtt.TouType].Add(TouPeriod.PartPeak);

        if (mtt.HasSuperOffPeak && !touTypesAndPeriods[mtt.TouType].Contains(TouPeriod.SuperOffPeak))
          touTypesAndPeriods[mtt.TouType].Add(TouPeriod.SuperOffPeak);
        if (mtt.HasSuperOnPeak && !touTypesAndPeriods[mtt.TouType].Contains(TouPeriod.SuperOnPeak))
          touTypesAndPeriods[mtt.TouType].Add(TouPeriod.SuperOnPeak);
      }
    }

    #region IScenarioResolver Members

    public IList<CalculatedBill> ResolveScenario(IList<Bill> sourceBills)
    {
      fitlineResolver = new FitlineResolver(weather, sourceBills.ToList(), temperatureUnit, ddCalculationMethod, maxDeltaTDemand);

      // Indexed in parallel with measures: measureItems[i] belongs to measures[i].
      measureItems = new List<MeasureItem>[measures.Count];
      for (var i = 0; i < measures.Count; i++)
      {
        measureItems[i] = measureResolver.CalculateAllMeasureItems(measures[i], sourceBills.ToList(), tunings);
      }
      // Baseline bills are later read by the same index as sourceBills, so they must match in
      // count and order.
      baselineBills = baselineResolver.ResolveScenario(sourceBills);

      var bills = new List<CalculatedBill>();
      for (var i = 0; i < sourceBills.Count; i++)
      {
        var bill = new CalculatedBill
        {
          EndDate = sourceBills[i].EndDate,
          Meter = sourceBills[i].Meter,
          PeriodMonth = sourceBills[i].PeriodMonth,
          StartDate = sourceBills[i].StartDate,
          ScenarioType = ScenarioType.Target
        };
        bill.CalculatedBillItems = GetBillItems(i, sourceBills[i], bill);
        bills.Add(bill);
      }
      // Runs only after every bill has its items, because costs are calculated across the whole
      // list.
      CalculateCost(sourceBills, bills);
      return bills;
    }

    #endregion

    private IDictionary<TouType, CalculatedBillItem> GetBillItems(int position, Bill sourceBill, CalculatedBill ownerBill)
    {
      var result = new Dictionary<TouType, CalculatedBillItem>();
        // Usage/MinMax by TouType
        foreach (var touType in touTypesAndPeriods)
        {
          var calculatedBillItem = new CalculatedBillItem
          {
            TouType = touType.Key,
            CalculatedBill = ownerBill,
            Meter = ownerBill.Meter,
            ScenarioType = ScenarioType.Target,
            MeterTouType = meterTouTypes.Where(x => x.TouType == touType.Key).FirstOrDefault()
          };

          foreach (var touPeriod in touType.Value)
          {
            // Calculate value for this PeriodType
            GetCalculatedValues(calculatedBillItem, touType.Key, touPeriod, position);
          }


          // Totals are derived only after every period's usage has been set.
          calculatedBillItem.SetCalculatedSumMaxTotalUsage();
          result.Add(touType.Key, calculatedBillItem);
        }

      return result;
    }

    // Calculates the bill at this position for current Target TouType, TouPeriod
    private CalculatedBillItem GetCalculatedValues(CalculatedBillItem calculatedBillItem, TouType touType, TouPeriod touPeriod, int position)
    {
      // Works in the display unit during adjustment; a missing baseline usage stays null, and null
      // propagates through all the arithmetic below.
      double? usage = baselineBills[position].GetUsage(touType, touPeriod)?.ConvertTo(conversionUnit[touType]);
      double? usage2 = usage;

      // Date range is inclusive: StartDate Jan 1 and EndDate Jan 30 give 29 + 1 = 30 days; with
      // zero or fewer days no measure is applied.
      var days = baselineBills[position].EndDate.Subtract(baselineBills[position].StartDate).TotalDays + 1;
      double notRatedUsage = 0;
      if (days > 0)
      {
        // Iterate through all measures.
        for (var idx = 0; idx < measures.Count; idx++)
        {
          // Recomputed per measure from the already adjusted usage, so each later measure scales
          // the result of the earlier ones, while items of one measure share the same daily
          // figure.
          double? usageByDay = usage / days;
          IList<double> theOldWays, daysOfUsage;

          //Find any measureItem overlapping with this bill.
          var itms = measureResolver.GetIntersectMeasureItems(measures[idx],
            baselineBills[position].StartDate,
            baselineBills[position].EndDate,
            measureItems[idx],
            out theOldWays,
            out daysOfUsage);

          // If more than one overlapping, foreach
          for (var itr = 0; itr < itms.Count; itr++)
          {
            var measureItem = itms[itr];
            if (measureItem.MeasureItemsData.Any(m => m.TouType == touType))
            {
              // Multiplier for this TouType, TouPeriod
              double multiplier = measureItem.GetMultiplier(touType, touPeriod) / 100;

              // Offset is recorded per year; this is portion of offset in this calc period.
              double offsetInPeriod = theOldWays[itr] > 0 ? measureItem.GetOffset(touType, touPeriod) / theOldWays[itr] * daysOfUsage[itr] : 0;

              // There should be consumption.
              double? usageChange = (usageByDay * daysOfUsage[itr] * multiplier) + offsetInPeriod;
              // Example: usage 3000 over 30 days gives 100 per day; with daysOfUsage 30,
              // multiplier -0.1, offset 120 and theOldWays 360, the change is 100 × 30 × -0.1 +
              // 120 / 360 × 30 = -300 + 10 = -290, leaving 2710.
              usage = usage + usageChange;

              if (IsMultipleTargetsEnabled)
              {
                // Set only when an item applies, so if no item touches this TouType usage2 keeps
                // the unadjusted baseline value rather than a multiplied one.
                usage2 = usage * Target2Multiplier;
              }

              if (measures[idx].IsUtilityCost && measures[idx].IsCostOnlyMode)
              {
                // Changes from utility-cost measures in cost-only mode are also tracked
                // separately, so they can be kept apart from rated usage.
                notRatedUsage += usageChange.GetValueOrDefault();
              }
            }
          }
        }
      }

      // Converts back from the display unit before storing.
      usage = usage?.ConvertFrom(conversionUnit[touType]);
      usage2 = usage2?.ConvertFrom(conversionUnit[touType]);

      // A null usage is stored as zero.
      calculatedBillItem.SetUsage(touPeriod, usage.GetValueOrDefault());
      calculatedBillItem.SetNotRatedUsage(touPeriod, notRatedUsage);

      if (IsMultipleTargetsEnabled)
      {
        calculatedBillItem.SetUsage2(touPeriod, usage2.GetValueOrDefault());
      }

      return calculatedBillItem;
    }

    //Calculates cost by Date range. Takes into account all overlapping minMaxes.
    private void CalculateCost(IList<Bill> sourceBills, List<CalculatedBill> targetBills)
    {
      // Base costs come first; modification and measure costs are added on top per bill, and rates
      // are assigned last.
      costService.CalculateAllBillsCost(sourceBills, targetBills, ScenarioType.Target);

      foreach (var calculatedBill in targetBills)
      {
        // Uses the ModificationItems held by the same baselineResolver that produced
        // baselineBills.
        baselineResolver.ModificationResolver.ApplyModificationCosts(modifications, baselineResolver.ModificationItems, calculatedBill);
        // Target2Multiplier is passed so measure costs can also cover the second target; it is
        // null when multiple targets are off.
        measureResolver.ApplyMeasureCosts(measures, measureItems, calculatedBill, Target2Multiplier);
      }

      costService.AssignBillRates(sourceBills, targetBills);
    }
  }
}
