/*
 * Turns the tuning session held by a parent editor view model into chart data. UpdateChart clears
 * Data, picks a chart kind from the fixed kind or the parent's TuningChart.ChartKind, and runs one
 * builder that fills Data with a chart area and series whose actual points are tagged with bill
 * end dates. In normal mode the degree-day and variable builders plot usage per day, adjusted by
 * the regression equation so the other included members sit at their averages, and draw a
 * two-point fit line sloped by the charted member's coefficient. In moving mode the builders plot
 * sums over a sliding window of NumberOfBills grid items. The builders rewrite MaxX and MinX, and
 * the title is recomputed after every rebuild.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Modifications;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Model;
using Sytebex.Shell.Properties;
using Sytebex.Shell.Utils;
using Sytebex.UI.Charts;
using SeriesData = Sytebex.UI.Charts.SeriesData;
using TuningCalculator = Sytebex.BusinessLogic.Tuning.TuningCalculator;
using ViewType = DevExpress.XtraCharts.ViewType;

namespace Sytebex.Shell.ViewModel
{
  /// <summary>
  /// Holds the data for one chart of the tuning editor. A single instance is refilled in place by
  /// UpdateChart, so anything bound to Data sees its collections cleared and rebuilt rather than
  /// receiving a new ChartData object.
  /// </summary>
  public class TuningChartViewModel
  {
    #region Properties

    /// <summary>
    /// Source of every input: tuning grid items, bills, weather days, equation coefficients, meter
    /// settings and display flags such as IsMovingSa and ShowSEE. Builders read it afresh through
    /// the parent on each rebuild instead of keeping copies in fields.
    /// </summary>
    private TuningEditorViewModel _parent;

    /// <summary>
    /// When set, it overrides the parent's TuningChart.ChartKind in UpdateChart. For OutdoorTemp it
    /// also selects a resource-based title in GetActualTitle.
    /// </summary>
    private TuningChartKind? fixedChartKind;

    /// <summary>
    /// Created once in the constructor with an empty title and a Tahoma 10 point title font.
    /// UpdateChart clears its chart areas and series, and the chosen builder adds one chart area
    /// and its series, unless VariableChart exits early.
    /// </summary>
    public ChartData Data { get; private set; }

    /// <summary>
    /// Set to true by the constructor only when a fixed chart kind is passed; GetActualTitle then
    /// drops the meter name from the title. Because it has a public setter, it can later disagree
    /// with fixedChartKind.
    /// </summary>
    public bool BalancePointMode { get; set; }

    /// <summary>
    /// Largest x value plotted by the last builder. Builders reset it to 0.0 before their loops and
    /// only widen it, so the range includes zero: points with x between 5 and 20 leave MinX at 0
    /// and MaxX at 20. TimeChart resets it and never widens it.
    /// </summary>
    public double MaxX { get; private set; }

    /// <summary>
    /// Smallest plotted x value, kept under the same reset rule as MaxX. Because it starts at 0.0,
    /// it only goes below zero when a point does, for example with average temperatures under zero.
    /// </summary>
    public double MinX { get; private set; }

    #endregion

    #region Constructor

    /// <summary>
    /// TuningChartViewModel constructor
    /// </summary>
    /// <param name="fixedChartKind">
    /// Indicates that the balance point chart has to use a fixed chart kind (the TuningChartKind would be changed by user)
    /// If this value is null, the chart kind will come from TuningChart.ChartKind (which could be changed by user)
    /// </param>
    public TuningChartViewModel(TuningEditorViewModel parent, TuningChartKind? fixedChartKind = null)
    {
      _parent = parent;
      this.fixedChartKind = fixedChartKind;
      // Balance point mode follows directly from whether a fixed kind was passed.
      this.BalancePointMode = fixedChartKind != null;
      // Data exists before the first UpdateChart call, so bindings can attach to it straight away.
      // The title is filled in later by UpdtaeChartTitle.
      Data = new ChartData() { Title = string.Empty, TitleFont = new Font("Tahoma", 10.0f) };
      MaxX = 0.0;
      MinX = 0.0;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Recomputes Data.Title only when the parent has a meter utility, because the non-fixed
    /// branches of GetActualTitle read MeterUtility.UtilityType. Without a utility, the previous
    /// title stays.
    /// </summary>
    public void UpdtaeChartTitle()
    {
      if (_parent.MeterUtility != null)
      {
        Data.Title = GetActualTitle();
      }
    }

    /// <summary>
    /// Rebuilds Data from scratch for the current chart kind while a wait cursor is shown.
    /// </summary>
    public void UpdateChart()
    {
      // The application-wide wait flag and the current cursor are both saved, so the finally block
      // can restore them even when a builder throws.
      var originalWaitCursor = System.Windows.Forms.Application.UseWaitCursor;
      var original = System.Windows.Forms.Cursor.Current;
      System.Windows.Forms.Application.UseWaitCursor = true;
      System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
      // DoEvents lets the wait cursor appear before the builders run their calculations on the
      // calling thread.
      System.Windows.Forms.Application.DoEvents();
      try
      {
        // Clearing first means each builder appends to empty collections. A kind not handled
        // below, or VariableChart's early return, leaves the chart with no area and no series.
        Data.ChartAreasData.Clear();
        Data.DataSeries.Clear();

        // The fixed kind takes precedence over the editor's selected kind, so a balance point
        // chart keeps its kind whatever the user picks.
        switch (this.fixedChartKind ?? _parent.TuningChart.ChartKind)
        {
          case TuningChartKind.Time:
            TimeChart();
            break;
          case TuningChartKind.CoolingDD:
            CddChart();
            break;
          case TuningChartKind.HeatingDD:
            HddChart();
            break;
          case TuningChartKind.OutdoorTemp:
            OutdoorTempChart();
            break;
          case TuningChartKind.Variable:
            VariableChart();
            break;
        }
        // The title is refreshed inside the try block, so the cursor is restored even if building
        // the title throws.
        UpdtaeChartTitle();
      }
      finally
      {
        System.Windows.Forms.Application.UseWaitCursor = originalWaitCursor;
        System.Windows.Forms.Cursor.Current = original;
      }
    }

    /// <summary>
    /// Plots usage per day against the charted variable's value per day, with the other equation
    /// members normalized to their averages, and adds a fit line. In moving mode it instead plots
    /// window sums of usage against window sums of the variable, with no fit line.
    /// </summary>
    private void VariableChart()
    {
      // The charted variable comes from TuningChart.EntityId. If the tuning view model does not
      // know it, the method returns with Data empty and HasData untouched.
      long variableId = _parent.TuningChart.EntityId;
      if (!_parent.TuningViewModel.Variables.ContainsKey(variableId))
      {
        return;
      }

      Variable variable = _parent.TuningViewModel.Variables[variableId];
      string variableName = variable.Name;
      string variableAbbrev = variable.VariableDefinition.Abbreviation;
      // Moving mode plots totals, so the axis shows the bare unit symbol; otherwise values are per
      // day and the per-day suffix is appended.
      string unitSympol = _parent.IsMovingSa
                            ? _parent.TuningViewModel.DisplayUnit.Symbol
                            : string.Format("{0}{1}", _parent.TuningViewModel.DisplayUnit.Symbol, Properties.Resources.Chart_PerDay);
      Data.ChartAreasData.Add(new ChartAreaData()
      {
        Name = "ChartArea",
        AxisYTitle = unitSympol,
        AxisYLabelFormat = "N",
        AxisYLabelPrecision = 0,
        AxisXTitle = _parent.IsMovingSa ? string.Format("{0}({1})", variableAbbrev, variableName) : string.Format(Properties.Resources.Chart_PerDayFormat, variableAbbrev, variableName)
      });

      SeriesData seriesActual = new SeriesData
      {
        Name = "Actual",
        Title = Properties.Resources.Chart_Actual,
        ValueFormat = "n2",
        Tag = TuningSeriesKind.Actual,
        ViewType = ViewType.Point
      };

      IList<VariableRegister> registers = variable.VariableRegisterItems;
      // The reset happens after the early return, so an unknown variable leaves the previous range
      // in place.
      MaxX = 0.0;
      MinX = 0.0;

      IList<double> heatingDegrees = null, coolingDegrees = null;

      if (!_parent.IsMovingSa)// Rather not show either Modifier or Noise in movingSa mode.
      {
        // Only IsForTune items take part. tuneBills and tunedBillIncludes are parallel to this
        // list, and every per-bill list computed from tuneBills below is indexed by the same
        // position i.
        var tunningGridItems = _parent.TuningViewModel.TuningGridItems.Where(x => x.IsForTune).ToList();
        var tuneBills = tunningGridItems.Select(x => x.Bill).ToList();
        var tunedBillIncludes = tunningGridItems.Select(x => x.IsIncluded).ToList();

        // Produces the charted variable's total per tuned bill. Registers are sorted by end date
        // before they are passed in.
        IList<double> billVariables = TuningCalculator.CalculateVariables(tuneBills,
                                                                         registers.OrderBy(x => x.EndDate).ToList(),
                                                                         variable.FirstReadingStartDate, _parent.TouType == TouType.Demand);
        // Degree days for both balance points are computed in one call, and the heating and
        // cooling lists come back parallel to tuneBills.
        TuningCalculator.CalculateDegreeDays(tuneBills, _parent.TuningViewModel.WeatherDays,
                                            _parent.TuningViewModel.GetBalancePoint(TuningEquationMemberKind.Heating),
                                            _parent.TuningViewModel.GetBalancePoint(TuningEquationMemberKind.Cooling),
                                            out heatingDegrees, out coolingDegrees,
                                            _parent.Meter.DegreeDaysCalculationMethod,
                                            _parent.Meter.MaxDeltaTDemand ?? Shell.Utils.CacheManager.ProjectSettings.TuningMaxDeltaTDemand, _parent.TouType);

        double hddAverage, hddRegression, cddAverage, cddRegression;
        // The hdd-named outputs receive the cooling list's average and the cooling coefficient,
        // and the cdd-named outputs receive the heating ones. The loop below matches them, since
        // ddHeating is drawn from coolingDegrees and ddCooling from heatingDegrees, so each
        // coefficient is paired with its own degree days.
        GetDDAverageAndRegression(out hddAverage, out hddRegression, tunningGridItems, coolingDegrees, TuningEquationMemberKind.Cooling);
        GetDDAverageAndRegression(out cddAverage, out cddRegression, tunningGridItems, heatingDegrees, TuningEquationMemberKind.Heating);


        // The charted variable is excluded so it is not normalized to its average; its own
        // coefficient becomes the fit line's slope further down.
        List<long> excludeList = new List<long> { variableId };
        IList<double> variableAverages, variableRegressions;
        IList<IList<double>> variablesBillValues;
        GetVariableAveragesAndRegressions(
        out variableAverages, out variableRegressions, out variablesBillValues, tuneBills, tunedBillIncludes, excludeList);

        SeriesData seriesFitline = new SeriesData
        {
          Name = "Fitline",
          Title = Properties.Resources.Chart_Fitline,
          Tag = TuningSeriesKind.Fitline,
          ViewType = ViewType.Line
        };

        // These local bounds start at the extreme doubles, so the fit line spans exactly the
        // plotted x range, unlike MaxX and MinX, which start at zero.
        double maxX = double.MinValue;
        double minX = double.MaxValue;
        for (int i = 0; i < tunningGridItems.Count(); i++)
        {
          TuningGridItem billGridItem = tunningGridItems[i];

          double ddHeating = UnitConversionHelpers.ConvertToDisplay(coolingDegrees[i], Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
          double ddCooling = UnitConversionHelpers.ConvertToDisplay(heatingDegrees[i], Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Multiplier);

          // Each term coef * (average / BillDays - value / BillDays) shifts the bill to what it
          // would use if that member sat at its average. Example: coef 0.5, average 300, value 360
          // and BillDays 30 give 0.5 * (10 - 12) = -1, so a usage of 900 over 30 days, 30 per day,
          // is plotted as 29.
          double usagePrediction = cddRegression * (cddAverage / billGridItem.BillDays - ddCooling / billGridItem.BillDays);
          usagePrediction += hddRegression * (hddAverage / billGridItem.BillDays - ddHeating / billGridItem.BillDays);
          for (int j = 0; j < variableAverages.Count; j++)
          {
            // variablesBillValues[j] holds one value per tuned bill, indexed by the same position
            // i as tunningGridItems.
            usagePrediction += variableRegressions[j] * (variableAverages[j] / billGridItem.BillDays - variablesBillValues[j][i] / billGridItem.BillDays);
          }

          // A missing usage counts as 0 before the adjustment is added.
          double usage = billGridItem.Usage.GetValueOrDefault() / billGridItem.BillDays + usagePrediction;
          double billVariable = billVariables[i] / billGridItem.BillDays;
          // Actual points in every builder are tagged with the grid item's end date.
          DataPoint<double, double> dataPoint = new DataPoint<double, double>(billVariable, usage) { Tag = billGridItem.EndDate };
          seriesActual.DataPoints.Add(dataPoint);
          if (billVariable > maxX)
          {
            maxX = billVariable;
          }
          if (billVariable < minX)
          {
            minX = billVariable;
          }
          if (billVariable > MaxX)
          {
            MaxX = billVariable;
          }
          if (billVariable < MinX)
          {
            MinX = billVariable;
          }
        }

        // Average bill length over included bills. With no included bill, 1 is used so the
        // divisions below stay finite.
        var ddItems = tunningGridItems.Where(x => x.IsIncluded).Select(x => x.BillDays).ToList();
        var avgBillDay = (ddItems.Count > 0 ? ddItems.Average() : 1);

        // Adds each other member's contribution at its average, expressed per average bill day;
        // together with the constant term this gives the fit line's value at x = 0.
        var priceTotal = hddRegression * (hddAverage / avgBillDay) + cddRegression * (cddAverage / avgBillDay);
        for (int i = 0; i < variableAverages.Count; i++)
        {
          priceTotal += variableRegressions[i] * (variableAverages[i] / avgBillDay);
        }

        // The coefficient of the first equation row is used as the constant term.
        double mainRegressionCoefficient = _parent.TuningViewModel.EquationGridItems[0].RegressionCoefficient;
        // The charted variable's coefficient is 0 when its row is absent or not included, which
        // makes the fit line flat.
        double lastVariableCoefficient = _parent.TuningViewModel.EquationGridItems.Where(x => x.IsIncluded && x.MemberKind == TuningEquationMemberKind.Variable && x.VariableId == _parent.TuningChart.EntityId).FirstOrDefault()?.RegressionCoefficient ?? 0.0;
        // The fit line is y = start + x * coefficient, evaluated at both ends of the plotted
        // range. Example: constant 10, other members 3, coefficient 2 and x from 1 to 5 give the
        // points (1, 15) and (5, 23).
        var start = mainRegressionCoefficient + priceTotal;
        seriesFitline.DataPoints.Add(new DataPoint<double, double>(minX, start + minX * lastVariableCoefficient));
        seriesFitline.DataPoints.Add(new DataPoint<double, double>(maxX, start + maxX * lastVariableCoefficient));
        Data.DataSeries.Add(seriesFitline);
      }
      else
      {
        // Moving mode uses all bills, not only tuned ones. billVariables is indexed by grid item
        // position j below, so Bills and TuningGridItems are used as parallel lists.
        IList<double> billVariables = TuningCalculator.CalculateVariables(_parent.TuningViewModel.Bills,
                                                                        registers.OrderBy(x => x.EndDate).ToList(),
                                                                        variable.FirstReadingStartDate, _parent.TouType == TouType.Demand);
        // Window example: with NumberOfBills 12 and 24 grid items, points are built for items 12
        // to 23. Each point sums items i - 12 to i - 1, so the window ends just before the item
        // whose end date tags the point. With fewer grid items than NumberOfBills, no point is
        // produced.
        for (int i = _parent.TuningViewModel.NumberOfBills; i < _parent.TuningViewModel.TuningGridItems.Count(); i++)
        {
          TuningGridItem billGridItem = _parent.TuningViewModel.TuningGridItems[i];
          double usage = 0.0;
          double billVariable = 0.0;

          for (int j = i - _parent.TuningViewModel.NumberOfBills; j < i; j++)
          {
            TuningGridItem billItem = _parent.TuningViewModel.TuningGridItems[j];
            usage += billItem.Usage.GetValueOrDefault();
            billVariable += billVariables[j];
          }
          DataPoint<double, double> dataPoint = new DataPoint<double, double>(billVariable, usage) { Tag = billGridItem.EndDate };
          seriesActual.DataPoints.Add(dataPoint);
          if (billVariable > MaxX)
          {
            MaxX = billVariable;
          }
          if (billVariable < MinX)
          {
            MinX = billVariable;
          }
        }
      }

      // In normal mode the fit line was added first, so the actual points come after it in
      // DataSeries.
      Data.DataSeries.Add(seriesActual);

      Data.HasData = true;
    }

    /// <summary>
    /// Returns the mean of the average daily high and the average daily low over weather days in
    /// the inclusive date range, converted to the display temperature unit. Example: highs
    /// averaging 80 and lows averaging 60 give 70 before conversion. With no weather day in range
    /// it returns 0.0, which then plots as a temperature of 0.
    /// </summary>
    private double GetWeatherAverage(DateTime startDate, DateTime endDate)
    {
      double result = 0.0;
      var range = _parent.TuningViewModel.WeatherDays.Where(x => x.Date >= startDate && x.Date <= endDate).ToList();
      if (range != null && range.Count > 0)
      {
        var highs = range.Select(x => x.HighTemperature).ToList();
        var lows = range.Select(x => x.LowTemperature).ToList();
        result = UnitConversionHelpers.ConvertToDisplay((highs.Average() + lows.Average()) / 2.0, Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit);
      }

      return result;
    }

    /// <summary>
    /// Plots each tuned bill's unadjusted usage per day against its average outdoor temperature,
    /// with no regression adjustment and no fit line. Moving mode plots window usage totals against
    /// the window's mean temperature.
    /// </summary>
    private void OutdoorTempChart()
    {

      Data.ChartAreasData.Add(new ChartAreaData()
      {
        Name = "ChartArea",
        AxisYTitle = _parent.IsMovingSa
                      ? _parent.TuningViewModel.DisplayUnit.Symbol
                      : string.Format("{0}{1}", _parent.TuningViewModel.DisplayUnit.Symbol, Properties.Resources.Chart_PerDay),
        AxisYLabelFormat = "N",
        AxisYLabelPrecision = 0,
        AxisXTitle = string.Format(Properties.Resources.Chart_Temperature, "°" + Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Name)
      });

      SeriesData seriesActual = new SeriesData
      {
        Name = "Actual",
        Title = Properties.Resources.Chart_Actual,
        ValueFormat = "n2",
        Tag = TuningSeriesKind.Actual,
        ShowLegend = false,
        ViewType = ViewType.Point
      };
      MaxX = 0.0;
      MinX = 0.0;

      if (!_parent.IsMovingSa)
      {
        for (int i = 0; i < _parent.TuningViewModel.TuningGridItems.Count(); i++)
        {
          TuningGridItem billGridItem = _parent.TuningViewModel.TuningGridItems[i];
          // Skipped items leave no point, so the points follow grid order among the tuned items.
          if (billGridItem.IsForTune == false)
          {
            continue;
          }

          // The temperature window runs from the bill's own start date to the grid item's end
          // date.
          double temperature = GetWeatherAverage(billGridItem.Bill.StartDate, billGridItem.EndDate);

          double usage = billGridItem.Usage.GetValueOrDefault() / billGridItem.BillDays;

          DataPoint<double, double> dataPoint = new DataPoint<double, double>(temperature, usage) { Tag = billGridItem.EndDate };
          seriesActual.DataPoints.Add(dataPoint);
          if (temperature > MaxX)
          {
            MaxX = temperature;
          }
          if (temperature < MinX)
          {
            MinX = temperature;
          }
        }
      }
      else
      {

        for (int i = _parent.TuningViewModel.NumberOfBills; i < _parent.TuningViewModel.TuningGridItems.Count(); i++)
        {
          TuningGridItem billGridItem = _parent.TuningViewModel.TuningGridItems[i];
          double usage = 0.0;
          double temperature = 0.0;
          for (int j = i - _parent.TuningViewModel.NumberOfBills; j < i; j++)
          {
            var bill = _parent.TuningViewModel.TuningGridItems[j];
            temperature += GetWeatherAverage(bill.Bill.StartDate, bill.EndDate);
            usage += bill.Usage.GetValueOrDefault();
          }
          // Temperature is averaged over the window while usage stays a sum. For example, two
          // bills at 60 and 70 degrees give 65.
          temperature /= _parent.TuningViewModel.NumberOfBills;
          DataPoint<double, double> dataPoint = new DataPoint<double, double>(temperature, usage) { Tag = billGridItem.EndDate };
          seriesActual.DataPoints.Add(dataPoint);
          if (temperature > MaxX)
          {
            MaxX = temperature;
          }
          if (temperature < MinX)
          {
            MinX = temperature;
          }
        }
      }


      Data.DataSeries.Add(seriesActual);



      Data.HasData = true;
    }

    /// <summary>
    /// Builds upper and lower confidence-interval lines around a one-variable regression of usage
    /// per day on degree days per day, fitted here from the included tuned bills.
    /// heatingCoolingDegree must be parallel to the IsForTune grid items, as the callers' lists
    /// are. Both series are returned through the ref parameters, replacing whatever the caller
    /// passed.
    /// </summary>
    private void PrepareSeeSeries(double yBase, TuningEquationMemberKind kind, IList<double> heatingCoolingDegree, ref SeriesData seriesSeeHigh, ref SeriesData seriesSeeLow)
    {
      seriesSeeHigh = new SeriesData
      {
        Name = "SeeHigh",
        Title = string.Format("{0}% Conf. Int. High", _parent.ConfidenceLevel.ToString()),
        Tag = TuningSeriesKind.SeeHigh,
        ViewType = ViewType.Line,
        ShowLegend = true,
        Color = Color.LightGreen,
        DashStyle = DevExpress.XtraCharts.DashStyle.Dash
      };

      seriesSeeLow = new SeriesData
      {
        Name = "SeeLow",
        Title = string.Format("{0}% Conf. Int. Low", _parent.ConfidenceLevel.ToString()),
        Tag = TuningSeriesKind.SeeLow,
        ViewType = ViewType.Line,
        ShowLegend = true,
        DashStyle = DevExpress.XtraCharts.DashStyle.Dash,
        Color = Color.LightGreen
      };

      // The number of included equation members is subtracted from the tuned bill count to give
      // the degrees of freedom for the t distribution.
      var includedCount = _parent.TuningViewModel.EquationGridItems.Count(x => x.IsIncluded);
      var itemsForTune = _parent.TuningViewModel.TuningGridItems.Where(x => x.IsForTune).ToList();
      // UsageDay is read with .Value, so every tuned item needs a usage-per-day value, and Average
      // needs at least one tuned item.
      var avgUsageDay = itemsForTune.Average(x => x.UsageDay.Value);
      var ddListFull = new List<double>();
      var listddDays = new List<double>();
      var listddIncluded = new List<double>();

      for (int i = 0; i < itemsForTune.Count(); i++)
      {
        var b = itemsForTune[i];
        // ddListFull keeps totals per bill, listddDays keeps per-day values for every tuned bill,
        // and listddIncluded keeps per-day values for included bills only. The regression uses the
        // included subset, while the band's centering average uses all of them.
        var dd = UnitConversionHelpers.ConvertToDisplay(heatingCoolingDegree[i], Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
        var ddDays = dd / b.BillDays;
        ddListFull.Add(dd);
        listddDays.Add(ddDays);
        if (b.IsIncluded)
          listddIncluded.Add(ddDays);
      }

      var ddAvg = listddDays.Average();
      var usageDays = itemsForTune.Where(x => x.IsIncluded).Select(x => x.UsageDay.Value).ToList();
      // Arguments go y first and x second: usage per day against degree days per day.
      CalcSlopeInterceptR2(usageDays, listddIncluded, out var slope, out var intercept, out var rSquared);
      // A chart control is created here only to reach its statistics formulas.
      Chart c = new Chart();
      // Example: a 95 percent level gives alpha 0.05. A level of 100 or more would give 0 or less,
      // so a tiny positive alpha is used instead.
      var alpha = 1 - (_parent.ConfidenceLevel / 100.0);
      if (alpha <= 0)
        alpha = 0.000001;
      double tDis = c.DataManipulator.Statistics.InverseTDistribution(alpha, itemsForTune.Count - includedCount);
      /// The square root of the mean squared error = (SumYY – slope * SumXY) / (n – 2)
      double steyx = STEYX(usageDays, listddIncluded);
      double devSq = DEVSQ(listddIncluded);

      for (int i = 0; i < itemsForTune.Count(); i++)
      {
        TuningGridItem billGridItem = itemsForTune[i];
        // This value is the degree days per day of the bill and serves as the x coordinate of both
        // band points.
        var usage = ddListFull[i] / billGridItem.BillDays;
        // The prediction is constant + slope * (dd / BillDays), written over bill days. For
        // example, constant 20, slope 3 and 120 degree days over 30 days give 20 + 3 * 4 = 32.
        var predUsage = (intercept * billGridItem.BillDays + slope * ddListFull[i]) / billGridItem.BillDays;
        var resid = billGridItem.UsageDay.Value - predUsage;
        var sum_sq_resid = (resid * resid) / (itemsForTune.Count() - includedCount);
        // Half-width of the band: t * standard error * sqrt(1/n + (x - mean x)^2 / DEVSQ), where n
        // counts all tuned bills. A NaN half-width, such as 0/0 when every included x equals the
        // mean, becomes 0, so the band collapses onto the prediction.
        var see = tDis * steyx * Math.Sqrt(1.0 / itemsForTune.Count() + (Math.Pow(listddDays[i] - ddAvg, 2) / devSq));
        if (double.IsNaN(see))
          see = 0;
        seriesSeeHigh.DataPoints.Add(new DataPoint<double, double>(usage, predUsage + see));
        seriesSeeLow.DataPoints.Add(new DataPoint<double, double>(usage, predUsage - see));
      }
    }

    /// <summary>
    /// Fits an ordinary least-squares line through the pairs, up to the shorter list's length,
    /// using running sums. Example: x = 1, 2, 3 and y = 2, 4, 6 give sums 6, 12, 28 and 14, so
    /// slope = (3*28 - 6*12) / (3*14 - 36) = 2 and intercept = (14*12 - 6*28) / 6 = 0.
    /// </summary>
    private void CalcSlopeInterceptR2(List<double> y_data, List<double> x_data, out double slope, out double intercept, out double rSquared)
    {
      slope = 0;
      intercept = 0;
      rSquared = 0;

      double SumX = 0;
      double SumY = 0;
      double SumXY = 0;
      double SumX_sq = 0;
      double SumY_sq = 0;

      int limit = Math.Min(y_data.Count, x_data.Count);

      for (int inx = 0; inx < limit; inx++)
      {
        double X = x_data[inx];
        double Y = y_data[inx];
        SumX += X;
        SumY += Y;
        SumXY += X * Y;
        SumX_sq += X * X;
        SumY_sq += Y * Y;
      }


      // Dividing doubles by zero does not throw, so a single point or all-equal x values come out
      // as 0/0 = NaN. The checks below reset any NaN to 0.
      try
      {
        slope = ((limit * SumXY) - (SumX * SumY)) / ((limit * SumX_sq) - (SumX * SumX));
        intercept = ((SumX_sq * SumY) - (SumX * SumXY)) / ((limit * SumX_sq) - (SumX * SumX));

        double covariation = (limit * SumXY) - (SumX * SumY);
        // rSquared is the squared correlation: covariation squared, divided by the product of both
        // scaled variances.
        double var = (((limit * SumX_sq) - (SumX * SumX)) * ((limit * SumY_sq) - (SumY * SumY)));
        rSquared = covariation * covariation / var;
      }
      catch { }

      if (double.IsNaN(slope))
        slope = 0;
      if (double.IsNaN(intercept))
        intercept = 0;
      if (double.IsNaN(rSquared))
        rSquared = 0;
    }

    /// <summary>
    /// Standard error of the predicted y over the pairs up to the shorter length: sqrt((Syy - Sxy^2
    /// / Sxx) / (n - 2)), using deviations from each list's mean. Example: x = 1, 2, 3 and y = 2,
    /// 4, 7 give Syy ≈ 12.67, Sxy = 5 and Sxx = 2, so the result is sqrt(12.67 - 12.5) ≈ 0.41.
    /// </summary>
    private double STEYX(List<double> y_data, List<double> x_data)
    {
      // An empty list on either side gives 0.
      if (y_data.Count == 0 || x_data.Count == 0)
        return 0;
      int limit = Math.Min(y_data.Count, x_data.Count);

      double yavg = y_data.Average();
      double xavg = x_data.Average();

      double SumHelp2 = 0;
      double SumHelp3 = 0;
      double SumHelp4 = 0;

      for (int inx = 0; inx < limit; inx++)
      {
        double X = x_data[inx];
        double Y = y_data[inx];

        SumHelp2 += (Y - yavg) * (Y - yavg);
        SumHelp3 += (X - xavg) * (Y - yavg);
        SumHelp4 += (X - xavg) * (X - xavg);
      }
      try
      {
        // A NaN result, for example from a single point or from all-equal x values, is returned as
        // 0.
        var result = Math.Sqrt((1.0 / (limit - 2)) * (SumHelp2 - ((SumHelp3 * SumHelp3) / SumHelp4)));
        if (double.IsNaN(result))
          result = 0;
        return result;
      }
      catch { }
      return 0;
    }

    /// <summary>
    /// Sum of squared deviations from the mean, 0 for an empty list. Example: 1, 2, 3 gives 1 + 0 +
    /// 1 = 2.
    /// </summary>
    private double DEVSQ(List<double> x_data)
    {
      int count = x_data.Count;
      if (count == 0)
        return 0;
      double xavg = x_data.Average();
      double summe = 0.0;
      for (int i = 0; i < count; i++)
      {
        double X = x_data[i];
        summe += (X - xavg) * (X - xavg);
      }
      return summe;
    }
    /// <summary>
    /// For each included variable equation member not in excludeList, computes that variable's
    /// per-bill totals over tuneBills, their average over the bills flagged in isIncludes, and the
    /// member's coefficient. The three out lists are parallel, one entry per such member, in
    /// EquationGridItems order.
    /// </summary>
    private void GetVariableAveragesAndRegressions(
      out IList<double> averages,
      out IList<double> regressions,
      out IList<IList<double>> variablesBillValues,
      IList<Bill> tuneBills,
      IList<bool> isIncludes,
      IList<long> excludeList = null)
    {
      averages = new List<double>();
      regressions = new List<double>();
      variablesBillValues = new List<IList<double>>();
      // A null excludeList means no variable is excluded.
      if (excludeList == null)
      {
        excludeList = new List<long>();
      }
      foreach (TuningEquationGridItem item in _parent.TuningViewModel.EquationGridItems
        .Where(x => x.MemberKind == TuningEquationMemberKind.Variable && x.IsIncluded && !excludeList.Contains(x.VariableId)))
      {
        Variable variable = item.EquationMember.Variable;
        IList<VariableRegister> registers = variable.VariableRegisterItems;
        IList<double> billVariables = TuningCalculator.CalculateVariables(tuneBills,
          registers.OrderBy(x => x.EndDate).ToList(), variable.FirstReadingStartDate, _parent.TouType == TouType.Demand);

        List<double> includedBillVariables = new List<double>();
        // isIncludes must be parallel to tuneBills, because its position selects the matching bill
        // value.
        for (int i = 0; i < isIncludes.Count; i++)
        {
          if (isIncludes[i])
          {
            includedBillVariables.Add(billVariables[i]);
          }
        }
        // With no included bill the average is 0, so in the callers that variable's term becomes
        // -coef * value / BillDays.
        double average = includedBillVariables.Count > 0 ? includedBillVariables.Average() : 0.0;
        variablesBillValues.Add(billVariables);
        averages.Add(average);
        regressions.Add(item.RegressionCoefficient);

      }

    }

    /// <summary>
    /// Finds the first included equation member of memberKind and returns two values: the average
    /// of its degree days over included tuned bills, converted to display units, and its
    /// coefficient. degreeDays must be parallel to tuneBillGridItems. Both outputs stay 0 when the
    /// member is missing or not included, or when no bill is included, which removes the term from
    /// the callers' sums.
    /// </summary>
    private void GetDDAverageAndRegression(out double ddAverage, out double ddRegression, IList<TuningGridItem> tuneBillGridItems, IList<double> degreeDays, TuningEquationMemberKind memberKind)
    {
      ddAverage = 0.0;
      ddRegression = 0.0;
      TuningEquationGridItem memberItem = _parent.TuningViewModel.EquationGridItems
        .FirstOrDefault(x => x.MemberKind == memberKind && x.IsIncluded);
      if (memberItem != null)
      {
        List<double> includedDD = new List<double>();
        for (int i = 0; i < tuneBillGridItems.Count; i++)
        {
          if (tuneBillGridItems[i].IsIncluded)
          {
            includedDD.Add(degreeDays[i]);
          }
        }

        if (includedDD.Count > 0)
        {
          ddAverage = UnitConversionHelpers.ConvertToDisplay(includedDD.Average(), Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
          ddRegression = memberItem.RegressionCoefficient;
        }
      }
    }

    /// <summary>
    /// Plots heating degree days per day against usage per day, adjusted so that cooling and every
    /// included variable sit at their averages. The fit line's slope is the heating coefficient,
    /// and confidence bands are added when ShowSEE is true. Moving mode plots window sums instead.
    /// </summary>
    private void HddChart()
    {
      // Demand meters chart a temperature difference, so a different axis label is used; either
      // label is formatted with the temperature unit name.
      string axisXTitle = _parent.TouType == TouType.Demand ? Properties.Resources.Chart_HeatingDeltaT : Properties.Resources.Chart_HeatingPerDay;
      Data.ChartAreasData.Add(new ChartAreaData()
      {
        Name = "ChartArea",
        AxisYTitle = _parent.IsMovingSa
                       ? _parent.TuningViewModel.DisplayUnit.Symbol
                       : string.Format("{0}{1}", _parent.TuningViewModel.DisplayUnit.Symbol, Properties.Resources.Chart_PerDay),
        AxisYLabelFormat = "N",
        AxisYLabelPrecision = 0,
        AxisXTitle = string.Format(axisXTitle, "°" + Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Name)
      });
      SeriesData seriesActual = new SeriesData
      {
        Name = "Actual",
        Title = Properties.Resources.Chart_Actual,
        ValueFormat = "n2",
        Tag = TuningSeriesKind.Actual,
        ViewType = ViewType.Point
      };

      // The fit line and bands stay null in moving mode, and the checks at the end rely on that.
      SeriesData seriesFitline = null,
                  seriesSeeHigh = null,
                  seriesSeeLow = null;

      MaxX = 0.0;
      MinX = 0.0;
      IList<double> heatingDegrees = null;
      IList<double> coolingDegrees = null;

      // Rather not show either Modifier or Noise in movingSa mode.
      if (!_parent.IsMovingSa)
      {
        var tunningGridItems = _parent.TuningViewModel.TuningGridItems.Where(x => x.IsForTune).ToList();
        var tuneBills = tunningGridItems.Select(x => x.Bill).ToList();
        var tunedBillIncludes = tunningGridItems.Select(x => x.IsIncluded).ToList();
        TuningCalculator.CalculateDegreeDays(tuneBills, _parent.TuningViewModel.WeatherDays,
                                            _parent.TuningViewModel.GetBalancePoint(TuningEquationMemberKind.Heating),
                                            _parent.TuningViewModel.GetBalancePoint(TuningEquationMemberKind.Cooling),
                                            out heatingDegrees, out coolingDegrees, _parent.Meter.DegreeDaysCalculationMethod,
                                            _parent.Meter.MaxDeltaTDemand ?? Shell.Utils.CacheManager.ProjectSettings.TuningMaxDeltaTDemand, _parent.TouType);

        double coolingAverage, coolingRegression;
        GetDDAverageAndRegression(out coolingAverage, out coolingRegression, tunningGridItems, coolingDegrees, TuningEquationMemberKind.Cooling);

        IList<double> variableAverages, variableRegressions;
        IList<IList<double>> variablesBillValues;
        // No exclude list is passed, so every included variable member is normalized here.
        GetVariableAveragesAndRegressions(
        out variableAverages, out variableRegressions, out variablesBillValues, tuneBills, tunedBillIncludes);

        seriesFitline = new SeriesData
        {
          Name = "Fitline",
          Title = Properties.Resources.Chart_Fitline,
          Tag = TuningSeriesKind.Fitline,
          ViewType = ViewType.Line
        };

        double maxX = double.MinValue;
        double minX = double.MaxValue;
        for (int i = 0; i < tunningGridItems.Count(); i++)
        {

          TuningGridItem billGridItem = tunningGridItems[i];

          double ddHeating = UnitConversionHelpers.ConvertToDisplay(heatingDegrees[i], Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
          double ddCooling = UnitConversionHelpers.ConvertToDisplay(coolingDegrees[i], Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Multiplier);

          // Only cooling and the variables are adjusted. Heating is the x axis, so its effect
          // stays in the plotted usage.
          double usagePrediction = coolingRegression * (coolingAverage / billGridItem.BillDays - ddCooling / billGridItem.BillDays);
          for (int j = 0; j < variableAverages.Count; j++)
          {
            usagePrediction += variableRegressions[j] * (variableAverages[j] / billGridItem.BillDays - variablesBillValues[j][i] / billGridItem.BillDays);
          }

          double usage = billGridItem.Usage.GetValueOrDefault() / billGridItem.BillDays + usagePrediction;
          double ddHeating1 = ddHeating / billGridItem.BillDays;
          DataPoint<double, double> dataPoint = new DataPoint<double, double>(ddHeating1, usage) { Tag = billGridItem.EndDate };
          seriesActual.DataPoints.Add(dataPoint);

          if (ddHeating1 > maxX)
          {
            maxX = ddHeating1;
          }
          if (ddHeating1 < minX)
          {
            minX = ddHeating1;
          }

          if (ddHeating1 > MaxX)
          {
            MaxX = ddHeating1;
          }
          if (ddHeating1 < MinX)
          {
            MinX = ddHeating1;
          }
        }

        var ddItems = tunningGridItems.Where(x => x.IsIncluded).Select(x => x.BillDays).ToList();
        var avgBillDay = (ddItems.Count > 0 ? ddItems.Average() : 1);

        // Holds the other members' contributions at their averages per average bill day; adding
        // the constant term gives the fit line's value at x = 0.
        var ddTot = coolingRegression * (coolingAverage / avgBillDay);
        for (int i = 0; i < variableAverages.Count; i++)
        {
          ddTot += variableRegressions[i] * (variableAverages[i] / avgBillDay);
        }

        double mainRegressionCoefficient = _parent.TuningViewModel.EquationGridItems[0].RegressionCoefficient;
        // The heating coefficient is 0 when the heating row is absent or not included, which makes
        // the line flat.
        double hdd = _parent.TuningViewModel.EquationGridItems.Where(x => x.IsIncluded && x.MemberKind == TuningEquationMemberKind.Heating).FirstOrDefault()?.RegressionCoefficient ?? 0.0;
        var start = mainRegressionCoefficient + ddTot;
        seriesFitline.DataPoints.Add(new DataPoint<double, double>(minX, start + minX * hdd));
        seriesFitline.DataPoints.Add(new DataPoint<double, double>(maxX, start + maxX * hdd));


        if (_parent.ShowSEE == true)
        {
          // Bands are built only when ShowSEE is true, using the heating degree days that are
          // aligned with the tuned items.
          PrepareSeeSeries(start, TuningEquationMemberKind.Heating, heatingDegrees, ref seriesSeeHigh, ref seriesSeeLow);
        }
      }
      else
      {
        IList<Bill> bills = _parent.TuningViewModel.Bills;

        // Moving mode uses all bills, and heatingDegrees is then indexed by grid item position j.
        TuningCalculator.CalculateDegreeDays(bills, _parent.TuningViewModel.WeatherDays,
                                            _parent.TuningViewModel.GetBalancePoint(TuningEquationMemberKind.Heating),
                                            _parent.TuningViewModel.GetBalancePoint(TuningEquationMemberKind.Cooling),
                                            out heatingDegrees, out coolingDegrees, _parent.Meter.DegreeDaysCalculationMethod,
                                            _parent.Meter.MaxDeltaTDemand ?? Shell.Utils.CacheManager.ProjectSettings.TuningMaxDeltaTDemand, _parent.TouType);

        for (int i = _parent.TuningViewModel.NumberOfBills; i < _parent.TuningViewModel.TuningGridItems.Count(); i++)
        {
          TuningGridItem billGridItem = _parent.TuningViewModel.TuningGridItems[i];
          double usage = 0.0;
          double ddHeating = 0.0;
          // Degree days and usage are both summed over the window, whereas OutdoorTempChart
          // averages the temperature.
          for (int j = i - _parent.TuningViewModel.NumberOfBills; j < i; j++)
          {
            var bill = _parent.TuningViewModel.TuningGridItems[j];
            usage += bill.Usage.GetValueOrDefault();
            ddHeating += UnitConversionHelpers.ConvertToDisplay(heatingDegrees[j], Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
          }
          DataPoint<double, double> dataPoint = new DataPoint<double, double>(ddHeating, usage) { Tag = billGridItem.EndDate };
          seriesActual.DataPoints.Add(dataPoint);

          if (ddHeating > MaxX)
          {
            MaxX = ddHeating;
          }
          if (ddHeating < MinX)
          {
            MinX = ddHeating;
          }
        }
      }

      // Series order: actual points, then the fit line in normal mode, then the high and low bands
      // when they were built.
      Data.DataSeries.Add(seriesActual);

      if (!_parent.IsMovingSa)
      {
        Data.DataSeries.Add(seriesFitline);
      }

      if (seriesSeeHigh != null)
      {
        Data.DataSeries.Add(seriesSeeHigh);
      }

      if (seriesSeeLow != null)
      {
        Data.DataSeries.Add(seriesSeeLow);
      }

      Data.HasData = true;
    }

    /// <summary>
    /// Mirrors HddChart with the roles swapped: cooling degree days per day on the x axis, heating
    /// and the variables normalized to their averages, the slope taken from the cooling
    /// coefficient, and the bands built from cooling degree days.
    /// </summary>
    private void CddChart()
    {
      string axisXTitle = _parent.TouType == TouType.Demand ? Properties.Resources.Chart_CoolingDeltaT : Properties.Resources.Chart_CoolingPerDay;
      Data.ChartAreasData.Add(new ChartAreaData()
      {
        Name = "ChartArea",
        AxisYTitle = _parent.IsMovingSa
                      ? _parent.TuningViewModel.DisplayUnit.Symbol
                      : string.Format("{0}{1}", _parent.TuningViewModel.DisplayUnit.Symbol, Properties.Resources.Chart_PerDay),
        AxisYLabelFormat = "N",
        AxisYLabelPrecision = 0,
        AxisXTitle = string.Format(axisXTitle, "°" + Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Name)
      });

      SeriesData seriesActual = new SeriesData
      {
        Name = "Actual",
        Title = Properties.Resources.Chart_Actual,
        ValueFormat = "n2",
        Tag = TuningSeriesKind.Actual,
        ViewType = ViewType.Point
      };

      SeriesData seriesFitline = null,
                  seriesSeeHigh = null,
                  seriesSeeLow = null;

      MaxX = 0.0;
      MinX = 0.0;
      IList<double> heatingDegrees = null;
      IList<double> coolingDegrees = null;

      if (!_parent.IsMovingSa)// Rather not show either Modifier or Noise in movingSa mode.
      {
        var tunningGridItems = _parent.TuningViewModel.TuningGridItems.Where(x => x.IsForTune).ToList();
        var tuneBills = tunningGridItems.Select(x => x.Bill).ToList();
        var tunedBillIncludes = tunningGridItems.Select(x => x.IsIncluded).ToList();
        TuningCalculator.CalculateDegreeDays(tuneBills, _parent.TuningViewModel.WeatherDays,
                                            _parent.TuningViewModel.GetBalancePoint(TuningEquationMemberKind.Heating),
                                            _parent.TuningViewModel.GetBalancePoint(TuningEquationMemberKind.Cooling),
                                            out heatingDegrees, out coolingDegrees,
                                            _parent.Meter.DegreeDaysCalculationMethod,
                                            _parent.Meter.MaxDeltaTDemand ?? Shell.Utils.CacheManager.ProjectSettings.TuningMaxDeltaTDemand, _parent.TouType);

        double heatingAverage, heatingRegression;
        GetDDAverageAndRegression(out heatingAverage, out heatingRegression, tunningGridItems, heatingDegrees, TuningEquationMemberKind.Heating);

        IList<double> variableAverages, variableRegressions;
        IList<IList<double>> variablesBillValues;
        GetVariableAveragesAndRegressions(
        out variableAverages, out variableRegressions, out variablesBillValues, tuneBills, tunedBillIncludes);

        seriesFitline = new SeriesData
        {
          Name = "Fitline",
          Title = Properties.Resources.Chart_Fitline,
          Tag = TuningSeriesKind.Fitline,
          ViewType = ViewType.Line
        };

        double maxX = double.MinValue;
        double minX = double.MaxValue;
        for (int i = 0; i < tunningGridItems.Count(); i++)
        {

          TuningGridItem billGridItem = tunningGridItems[i];

          double ddHeating = UnitConversionHelpers.ConvertToDisplay(heatingDegrees[i], Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
          double ddCooling = UnitConversionHelpers.ConvertToDisplay(coolingDegrees[i], Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Multiplier);

          // Only heating and the variables are adjusted. Cooling is the x axis, so its effect
          // stays in the plotted usage.
          double usagePrediction = heatingRegression * (heatingAverage / billGridItem.BillDays - ddHeating / billGridItem.BillDays);
          for (int j = 0; j < variableAverages.Count; j++)
          {
            usagePrediction += variableRegressions[j] * (variableAverages[j] / billGridItem.BillDays - variablesBillValues[j][i] / billGridItem.BillDays);
          }

          double usage = billGridItem.Usage.GetValueOrDefault() / billGridItem.BillDays + usagePrediction;
          double ddCooling1 = ddCooling / billGridItem.BillDays;
          DataPoint<double, double> dataPoint = new DataPoint<double, double>(ddCooling1, usage) { Tag = billGridItem.EndDate };
          seriesActual.DataPoints.Add(dataPoint);

          if (ddCooling1 > maxX)
          {
            maxX = ddCooling1;
          }
          if (ddCooling1 < minX)
          {
            minX = ddCooling1;
          }

          if (ddCooling1 > MaxX)
          {
            MaxX = ddCooling1;
          }
          if (ddCooling1 < MinX)
          {
            MinX = ddCooling1;
          }
        }

        var ddItems = tunningGridItems.Where(x => x.IsIncluded).Select(x => x.BillDays).ToList();
        var avgBillDay = (ddItems.Count > 0 ? ddItems.Average() : 1);

        var ddTot = heatingRegression * (heatingAverage / avgBillDay);
        for (int i = 0; i < variableAverages.Count; i++)
        {
          ddTot += variableRegressions[i] * (variableAverages[i] / avgBillDay);
        }

        double mainRegressionCoefficient = _parent.TuningViewModel.EquationGridItems[0].RegressionCoefficient;
        // The cooling coefficient is 0 when the cooling row is absent or not included, which makes
        // the line flat.
        double cdd = _parent.TuningViewModel.EquationGridItems.Where(x => x.IsIncluded && x.MemberKind == TuningEquationMemberKind.Cooling).FirstOrDefault()?.RegressionCoefficient ?? 0.0;
        var start = mainRegressionCoefficient + ddTot;
        seriesFitline.DataPoints.Add(new DataPoint<double, double>(minX, start + minX * cdd));
        seriesFitline.DataPoints.Add(new DataPoint<double, double>(maxX, start + maxX * cdd));

        if (_parent.ShowSEE == true)
        {
          PrepareSeeSeries(start, TuningEquationMemberKind.Cooling, coolingDegrees, ref seriesSeeHigh, ref seriesSeeLow);
        }
      }
      else
      {
        IList<Bill> bills = _parent.TuningViewModel.Bills;

        // Moving mode uses all bills, and coolingDegrees is then indexed by grid item position j.
        TuningCalculator.CalculateDegreeDays(bills, _parent.TuningViewModel.WeatherDays,
                                            _parent.TuningViewModel.GetBalancePoint(TuningEquationMemberKind.Heating),
                                            _parent.TuningViewModel.GetBalancePoint(TuningEquationMemberKind.Cooling),
                                            out heatingDegrees, out coolingDegrees,
                                            _parent.Meter.DegreeDaysCalculationMethod,
                                            _parent.Meter.MaxDeltaTDemand ?? Shell.Utils.CacheManager.ProjectSettings.TuningMaxDeltaTDemand, _parent.TouType);

        for (int i = _parent.TuningViewModel.NumberOfBills; i < _parent.TuningViewModel.TuningGridItems.Count(); i++)
        {
          TuningGridItem billGridItem = _parent.TuningViewModel.TuningGridItems[i];
          double usage = 0.0;
          double ddCooling = 0.0;
          // Usage and cooling degree days are both summed over the window that ends just before
          // item i.
          for (int j = i - _parent.TuningViewModel.NumberOfBills; j < i; j++)
          {
            var bill = _parent.TuningViewModel.TuningGridItems[j];
            usage += bill.Usage.GetValueOrDefault();
            ddCooling += UnitConversionHelpers.ConvertToDisplay(coolingDegrees[j], Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
          }
          DataPoint<double, double> dataPoint = new DataPoint<double, double>(ddCooling, usage) { Tag = billGridItem.EndDate };
          seriesActual.DataPoints.Add(dataPoint);

          if (ddCooling > MaxX)
          {
            MaxX = ddCooling;
          }
          if (ddCooling < MinX)
          {
            MinX = ddCooling;
          }
        }
      }

      Data.DataSeries.Add(seriesActual);

      if (!_parent.IsMovingSa)
      {
        Data.DataSeries.Add(seriesFitline);
      }

      if (seriesSeeHigh != null)
      {
        Data.DataSeries.Add(seriesSeeHigh);
      }

      if (seriesSeeLow != null)
      {
        Data.DataSeries.Add(seriesSeeLow);
      }

      Data.HasData = true;
    }

    /// <summary>
    /// Plots each tuned bill's usage against its end date, together with two per-bill model lines.
    /// The series named Fitline shows FitlineResolver's values, and the series named Baseline shows
    /// those values after ModificationResolver applies this meter's modifications for the current
    /// tuning type. Moving mode plots only window usage totals, drawn as bars.
    /// </summary>
    private void TimeChart()
    {
      var weatherDayItems = _parent.TuningViewModel.WeatherDays.ToList();
      var billsLocal = _parent.TuningViewModel.Bills.ToList();
      var temperatureUnit = Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit;
      var ddCalc = _parent.Meter.DegreeDaysCalculationMethod;
      FitlineResolver fr = new FitlineResolver(weatherDayItems, billsLocal, temperatureUnit, ddCalc, _parent.Meter.MaxDeltaTDemand ?? Shell.Utils.CacheManager.ProjectSettings.TuningMaxDeltaTDemand);

      ModificationResolver modificationResolver;
      double[] fitlineBaseline, fitlineModified;
      SeriesData seriesBaseline;
      double[] data;
      List<Modification> modifications;
      List<ModificationItem>[] modificationItems;

      // Modification resolution takes the meter's TOU types from the data reader, the same weather
      // days, temperature unit and degree-day method, and the tune-by-sum-TOU and import settings.
      List<MeterTouType> meterTouTypes = Application.DataReader.GetMeterTouTypesByMeterId(_parent.MeterId).ToList();
      var weatherDays = _parent.TuningViewModel.WeatherDays.ToList();
      var fahrenheit = Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit;
      DDCalculationMethod calcMethod = _parent.Meter.DegreeDaysCalculationMethod;
      modificationResolver = new ModificationResolver(meterTouTypes, weatherDays, fahrenheit, calcMethod,
                                                      _parent.Meter.MaxDeltaTDemand ?? Shell.Utils.CacheManager.ProjectSettings.TuningMaxDeltaTDemand,
                                                      _parent.Meter.IsTuneBySumTou, Shell.Utils.CacheManager.ProjectSettings.IsImportedFromMetrix);

      // Unlike the other builders, this one accepts a null DisplayUnit for the axis title.
      Data.ChartAreasData.Add(new ChartAreaData
      {
        Name = "ChartArea",
        AxisYTitle = _parent.TuningViewModel.DisplayUnit != null ? _parent.TuningViewModel.DisplayUnit.Symbol : string.Empty,
        AxisYLabelFormat = "N",
        AxisYLabelPrecision = 0,
        AxisXTitle = Properties.Resources.Chart_TimeMoYear
      });

      MaxX = 0.0;
      MinX = 0.0;
      // fitlineBaseline holds one model value per bill position.
      fitlineBaseline = fr.GetFitline(_parent.TuningViewModel.Tuning, _parent.TuningViewModel.DisplayUnit, out data, true);
      SeriesData seriesActual = new SeriesData
      {
        Name = "Actual",
        Title = Properties.Resources.Chart_Actual,
        ValueFormat = "n2",
        Tag = TuningSeriesKind.Actual,
        ViewType = ViewType.Point
      };

      SeriesData seriesFitline = new SeriesData
      {
        Name = "Fitline",
        Title = Properties.Resources.Chart_Fitline,
        Tag = TuningSeriesKind.Fitline,
        ViewType = ViewType.Line
      };

      // The modified line starts as a copy, so positions the loop below does not reach keep the
      // unmodified value.
      fitlineModified = new double[fitlineBaseline.Length];
      int i;
      for (i = 0; i < fitlineBaseline.Length; i++)
      {
        fitlineModified[i] = fitlineBaseline[i];
      }
      // Only modifications matching the parent's TuningType are used. Each one is loaded with its
      // modifier members and items, and its per-bill items are then calculated against all bills
      // and the current tuning.
      modifications = Application.DataReader.GetModifications(_parent.MeterId).Where(x => x.TuningType == _parent.TuningType).ToList();
      modificationItems = new List<ModificationItem>[modifications.Count];
      int j;
      for (j = 0; j < modifications.Count; j++)
      {
        modifications[j].ModificationModifierMembers = Application.DataReader.GetModificationModifiers(modifications[j].Id);
        modifications[j].ModificationItems = Application.DataReader.GetModificationItems(modifications[j].Id).ToList();
        // modificationItems[j] stays parallel to modifications[j], which ApplyModifications relies
        // on.
        modificationItems[j] = modificationResolver.CalculateAllModificationItems(modifications[j], _parent.TuningViewModel.Bills.ToList(), new List<Tuning> { _parent.TuningViewModel.Tuning });
     }
      double modifiedValue = 0.0;
      // The loop stops at the shorter of the fit line and the grid, so neither is read past its
      // end.
      for (i = 0; (i < fitlineBaseline.Length && i < _parent.TuningViewModel.TuningGridItems.Count()); i++)
      {
        modificationResolver.ApplyModifications(modifications.ToList(), modificationItems,
          _parent.TuningViewModel.TuningGridItems[i].Bill, fitlineBaseline[i], out modifiedValue,
          _parent.TuningViewModel.Tuning.TouType, _parent.TuningViewModel.Tuning.TouPeriod);
        // modifiedValue is an out parameter, written anew for each bill, and it is copied out
        // immediately.
        fitlineModified[i] = modifiedValue;
      }

      seriesBaseline = new SeriesData
      {
        Name = "Baseline",
        Title = Properties.Resources.Chart_Baseline,
        Tag = TuningSeriesKind.Baseline
      };

      if (!_parent.IsMovingSa)// Rather not show either Modifier or Noise in movingSa mode.
      {
        // fitlineBaseline and fitlineModified are indexed directly by grid position, so they are
        // used as parallel to TuningGridItems.
        for (int index = 0; index < _parent.TuningViewModel.TuningGridItems.Count(); index++)
        {
          TuningGridItem billGridItem = _parent.TuningViewModel.TuningGridItems[index];
          if (billGridItem.IsForTune == false)
          {
            continue;
          }

          DataPoint<DateTime, double> dataPoint1 = new DataPoint<DateTime, double>(billGridItem.EndDate, billGridItem.Usage.GetValueOrDefault()) { Tag = billGridItem.EndDate };
          seriesActual.DataPoints.Add(dataPoint1);

          seriesFitline.DataPoints.Add(new DataPoint<DateTime, double>(billGridItem.EndDate, fitlineBaseline[index]));

          seriesBaseline.DataPoints.Add(new DataPoint<DateTime, double>(billGridItem.EndDate, fitlineModified[index]));
        }
      }
      else
      {
        for (int indexMoSa = _parent.TuningViewModel.NumberOfBills; indexMoSa < _parent.TuningViewModel.TuningGridItems.Count(); indexMoSa++)
        {
          TuningGridItem billGridItem = _parent.TuningViewModel.TuningGridItems[indexMoSa];
          double usage = 0.0;
          for (int index1 = indexMoSa - _parent.TuningViewModel.NumberOfBills; index1 < indexMoSa; index1++)
          {
            usage += _parent.TuningViewModel.TuningGridItems[index1].Usage.GetValueOrDefault();
          }

          DataPoint<DateTime, double> dataPoint1 = new DataPoint<DateTime, double>(billGridItem.EndDate, usage) { Tag = billGridItem.EndDate };
          seriesActual.DataPoints.Add(dataPoint1);
        }

        // Window totals are drawn as bars; the fit line and baseline series are not added in this
        // mode.
        seriesActual.ViewType = ViewType.Bar;
      }

      Data.DataSeries.Add(seriesActual);

      if (!_parent.IsMovingSa)
      {
        Data.DataSeries.Add(seriesFitline);
        Data.DataSeries.Add(seriesBaseline);
      }

      Data.HasData = true;
    }

    #endregion

    #region GetTitle

    /// <summary>
    /// Picks one of three titles. For a fixed OutdoorTemp kind it uses the string resource whose
    /// key is the enum name; in balance point mode it uses the display name of the meter's utility
    /// type; otherwise it uses that name, a line break, then the localized meter label followed by
    /// the meter name.
    /// </summary>
    private string GetActualTitle()
    {
      if (fixedChartKind != null && fixedChartKind == TuningChartKind.OutdoorTemp)
      {
        // The resource table is looked up by name in the assembly that defines TuningViewModel,
        // and this happens each time the title is built.
        ResourceManager resourceManager = new ResourceManager("Sytebex.Shell.Resources.Strings", typeof(TuningViewModel).Assembly);
        string chartTitle = resourceManager.GetString(fixedChartKind.ToString());
        return chartTitle;
      }

      if (BalancePointMode)
      {
        return SmallUtils.GetDisplayAttribute(_parent.MeterUtility.UtilityType);
      }

      return string.Format("{0}\n{1}: {2}", SmallUtils.GetDisplayAttribute(_parent.MeterUtility.UtilityType), Resources.Strings.Meter, _parent.MeterName);
    }

    #endregion
  }
}
