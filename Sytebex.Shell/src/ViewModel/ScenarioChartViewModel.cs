/*
 * Builds the chart data for the scenario editor from the state held by a ScenarioEditorViewModel
 * parent. UpdateChart clears the shared ChartData. One chart routine, chosen by the parent's chart
 * kind, then adds a single chart area, asks GetActiveSeries for one empty series per visible
 * scenario, fills in the points and attaches the series. The title is rebuilt last. Each routine
 * either plots one point per bill over the chosen range or, in cumulative mode, plots rolling sums
 * over windows of ScenarioNumOfBills bills. X values are a bill position or date, degree days,
 * average outdoor temperature or a tracked variable, and Y values are scenario usage or cost in
 * the display unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Model;
using Sytebex.UI.Charts;
using Sytebex.Shell.Utils;
using DevExpress.XtraCharts;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.Shell.ViewModel
{
    /// <summary>
    /// Keeps no bill data of its own: every chart is rebuilt from the parent's current lists and
    /// flags on each UpdateChart call.
    /// </summary>
    public class ScenarioChartViewModel
    {
        /// <summary>
        /// Source of bills, scenario bills, weather, variables, visibility flags, units and chart
        /// options; it is only read here, never changed.
        /// </summary>
        private ScenarioEditorViewModel _parent;
        /// <summary>
        /// Created once in the constructor and then changed in place by UpdateChart, so a holder of
        /// this reference sees every rebuild.
        /// </summary>
        public ChartData Data { get; private set; }

        /// <summary>
        /// Converts the parent's 1-based StartBillNumber to a 0-based index, with zero or negative
        /// values giving 0. For example, StartBillNumber 3 gives index 2.
        /// </summary>
        private int _startBillNumber
        {
            get { return _parent.StartBillNumber <= 0 ? 0 : _parent.StartBillNumber - 1; }
        }

        /// <summary>
        /// Exclusive end index of the plotted range, found by adding ScenarioNumOfBills to the
        /// start index. With start index 2 and 12 bills this is 14, so indexes 2 to 13 are drawn,
        /// further limited by each loop's list-length checks.
        /// </summary>
        private int _chartBillCount
        {
            get { return _parent.ScenarioNumOfBills + _startBillNumber; }
        }

        /// <summary>
        /// The title stays empty until the first UpdateChart, while the font set here is kept
        /// across every rebuild.
        /// </summary>
        public ScenarioChartViewModel(ScenarioEditorViewModel parent)
        {
            _parent = parent;
            Data = new ChartData
            {
                Title = string.Empty,
                TitleFont = new System.Drawing.Font("Tahoma", 12f)
            };
        }

        /// <summary>
        /// Areas and series are cleared first so points from the previous chart kind never mix with
        /// the new ones. A chart kind outside the switch leaves the chart empty but still refreshes
        /// the title.
        /// </summary>
        public void UpdateChart()
        {
            Data.ChartAreasData.Clear();
            Data.DataSeries.Clear();
            switch (_parent.ChartKind.ChartKind)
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

            // Runs after the routine, so the title follows the current cumulative flag and meter
            // even when a routine returns early.
            Data.Title = GetActualTitle();
        }

        /// <summary>
        /// Compares the Target scenario value with the Baseline value for one bill. It uses usage
        /// in the display unit, or total cost when TouType is Cost. A missing usage counts as
        /// 0, so two missing values compare as equal.
        /// </summary>
        private bool IsTargetEquelToBaseline(int billIndex)
        {
            var target = _parent.TouType != TouType.Cost ? _parent.ScenarioBills[ScenarioType.Target][billIndex].GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0 : (_parent.ScenarioBills[ScenarioType.Target][billIndex].TotalCost.ToDouble());
            var baseline = _parent.TouType != TouType.Cost ? _parent.ScenarioBills[ScenarioType.Baseline][billIndex].GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0 : (_parent.ScenarioBills[ScenarioType.Baseline][billIndex].TotalCost.ToDouble());
            // Uses exact double equality, so values that differ only by rounding after unit
            // conversion count as different.
            return target == baseline;
        }

        /// <summary>
        /// Same check for the second target: the Target scenario's GetUsage2 or TotalCost2 is
        /// compared with the Baseline scenario's primary usage or total cost, and missing usage
        /// counts as 0. Only the time chart uses it, to drop Target2 difference points.
        /// </summary>
        private bool IsTarget2EquelToBaseline(int billIndex) {
            var target = _parent.TouType != TouType.Cost ? _parent.ScenarioBills[ScenarioType.Target][billIndex].GetUsage2(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0 : (_parent.ScenarioBills[ScenarioType.Target][billIndex].TotalCost2.ToDouble());
            var baseline = _parent.TouType != TouType.Cost ? _parent.ScenarioBills[ScenarioType.Baseline][billIndex].GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0 : (_parent.ScenarioBills[ScenarioType.Baseline][billIndex].TotalCost.ToDouble());
            return target == baseline;
        }

        /// <summary>
        /// Time-based chart. Non-cumulative mode plots each kept bill at a sequential integer
        /// position tagged with its end date. Cumulative mode plots rolling window sums at each
        /// bill's end date.
        /// </summary>
        private void TimeChart()
        {
            // Returns before any chart area or series is added, so an empty scenario set leaves
            // the chart blank and HasData unchanged.
            if (_parent.ScenarioBills.Count == 0) return;
            var touTypes = Application.DataReader.GetMeterTouTypesByMeterId(_parent.MeterId);
            //set y axis title according to number type
            var yAxisTitle = _parent.DisplayUnit != null
                ? _parent.DisplayUnit.Symbol
                : _parent.TouType == TouType.Cost
                    ? Shell.Utils.CacheManager.ProjectSettings.CurrencySymbol + @" (" + UI.Infrastructure.Resources.Strings.Total_cost + @")"
                    : _parent.TouType == TouType.PF ? "%" : string.Empty;

            SetChartArea(Properties.Resources.Chart_TimeMoYear, yAxisTitle);//month/year

            // Power factor is scaled by 100 to match the "%" axis title set above. For example,
            // 0.25 is plotted as 25. Total cost is never scaled.
            var conversionFactor = _parent.TouType == TouType.PF ? 100 : 1;

            //set serie properties
            var dataSeries = GetActiveSeries();

            if (!_parent.IsCusum)
            {
                //month/year
                int index = 0;
                // Stops at the shortest of the chosen range, the Actual scenario list and
                // the actual bill list. This keeps every index used below in range for those
                // lists.
                for (var i = _startBillNumber; i < _chartBillCount && i < _parent.ScenarioBills[ScenarioType.Actual].Count && i < _parent.Bills.Count; i++)
                {
                    var bill = _parent.Bills[i];
                    // The skip test uses the actual bill, not a scenario bill. Cost comes from the
                    // nullable TotalCost with null read as 0. Usage is converted and scaled like
                    // the plotted values, so a missing reading also counts as 0.
                    var totalUsage = _parent.TouType != TouType.Cost ? (bill.GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0) * conversionFactor : bill.TotalCost.GetValueOrDefault().ToDouble();

                    // When zero actuals are hidden, the bill is dropped for every series, not just
                    // Actual, and it does not use up a position.
                    if (totalUsage == 0d && !_parent.IsZeroActualsVisible)
                        continue;

                    foreach (var serie in dataSeries)
                    {
                        // Target2 has no list of its own here: its value is read from the Target
                        // scenario bill through GetUsage2 or TotalCost2. Every other series reads
                        // its own scenario list at the same index, and cost values are never
                        // multiplied by conversionFactor.
                        var value = serie.Key != ScenarioType.Target2 ? (_parent.TouType != TouType.Cost
                            ? (_parent.ScenarioBills[serie.Key][i].GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0) *
                              conversionFactor
                            : _parent.ScenarioBills[serie.Key][i].TotalCost.ToDouble()) 
                            :  (_parent.TouType != TouType.Cost
                            ? (_parent.ScenarioBills[ScenarioType.Target][i].GetUsage2(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0) *
                              conversionFactor
                            : _parent.ScenarioBills[ScenarioType.Target][i].TotalCost2.ToDouble()) ;


                        // VLC-1506 target line doesn't visible: 
                        // VLC-1832 Target1 and Target2 lines are hidden when match baseline.
                        if ((serie.Key != ScenarioType.TargetMinusActual
                            && serie.Key != ScenarioType.TargetMinusSimActual
                            && serie.Key != ScenarioType.Target2MinusActual
                            && serie.Key != ScenarioType.Target2MinusSimActual)
                            || ((serie.Key == ScenarioType.TargetMinusActual || serie.Key == ScenarioType.TargetMinusSimActual) && !IsTargetEquelToBaseline(i))
                            || ((serie.Key == ScenarioType.Target2MinusActual || serie.Key == ScenarioType.Target2MinusSimActual) && !IsTarget2EquelToBaseline(i)))
                        {
                            // Reached for every non-difference series. A Target or Target2
                            // difference series reaches it only when that bill's target value
                            // differs from the baseline, so the bar is missing for that bill while
                            // the other series keep their point at the same position.
                            var dataPoint = new DataPoint<int, double>(index, value) { Tag = bill.EndDate };
                            serie.Value.DataPoints.Add(dataPoint);
                        }
                    }
                    // Advances only for bills that were not skipped, so hidden zero-actual bills
                    // leave no gap on the x axis. If the fifth of six bills is skipped, the sixth
                    // is plotted at position 4.
                    index++;
                }
            }
            else
            {
                // Cumulative mode starts ScenarioNumOfBills bills after the start index, so a full
                // window lies before the first plotted bill. With 12 bills and start 0, the first
                // point is at bill 12 and sums bills 0 to 11, and the next is at bill 13 and sums
                // bills 1 to 12.
                for (var i = (_parent.ScenarioNumOfBills + _startBillNumber); i < _parent.GridItems.Count() && i < _parent.ScenarioBills[ScenarioType.Actual].Count; i++)
                {
                    var bill = _parent.Bills[i];
                    var cumulativeBillsSums = new Dictionary<ScenarioType, double>();
                    // The window holds the ScenarioNumOfBills bills before i and leaves out bill i
                    // itself.
                    for (var cumulativeIndex = i - _parent.ScenarioNumOfBills; cumulativeIndex < i; cumulativeIndex++)
                    {
                        foreach (var serie in dataSeries)
                        {
                            // Keys are added lazily, so a zero-length window leaves the dictionary
                            // empty.
                            if (!cumulativeBillsSums.ContainsKey(serie.Key))
                            {
                                cumulativeBillsSums.Add(serie.Key, 0);
                            }

                            // Summed with the same unit conversion and power-factor scaling as
                            // non-cumulative points, while costs are summed unscaled.
                            cumulativeBillsSums[serie.Key] += _parent.TouType != TouType.Cost
                            ? (_parent.ScenarioBills[serie.Key][cumulativeIndex].GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0) *
                              conversionFactor
                            : _parent.ScenarioBills[serie.Key][cumulativeIndex].TotalCost.ToDouble();
                        }
                    }
                    foreach (var serie in dataSeries)
                    {
                        // A series has no sum only when the window is empty, and then it gets no
                        // point for this bill.
                        if (!cumulativeBillsSums.ContainsKey(serie.Key)) continue;
                        // Here X is the bill's end date, not the integer position used in
                        // non-cumulative mode.
                        var dataPoint = new DataPoint<DateTime, double>(bill.EndDate, cumulativeBillsSums[serie.Key]) { Tag = bill.EndDate };
                        serie.Value.DataPoints.Add(dataPoint);
                    }
                }
            }

            // Series are attached after all points are filled, and a series that received no
            // points is still added.
            foreach (var serie in dataSeries)
            {
                Data.DataSeries.Add(serie.Value);
            }

            // Set even when no points were added.
            Data.HasData = true;
        }

        /// <summary>
        /// Usage plotted against heating degree days. Non-cumulative mode puts both axes on a
        /// per-day basis, and cumulative mode plots window sums of degree days against window sums
        /// of usage. Unlike the time chart, it does not handle cost separately and does not filter
        /// zero actuals.
        /// </summary>
        private void HddChart()
        {
            IList<double> hdd, cdd;
            var dataSeries = GetActiveSeries();
            // Both lists are indexed like Bills. The meter's delta-T setting takes precedence over
            // the project default.
            TuningCalculator.CalculateDegreeDays(_parent.Bills, _parent.WeatherDays, _parent.HddBalancePoint,
                _parent.CddBalancePoint, out hdd, out cdd,
                _parent.meter.DegreeDaysCalculationMethod,
                _parent.meter.MaxDeltaTDemand ?? Shell.Utils.CacheManager.ProjectSettings.TuningMaxDeltaTDemand, _parent.TouType);

            // In cumulative mode the axis titles name totals, otherwise per-day values. The
            // temperature unit name, with a degree sign, goes into the x title.
            SetChartArea(_parent.IsCusum ? string.Format(Properties.Resources.Chart_HeatingDD, "°" + CacheManager.ProjectSettings.TemperatureUnit.Name) : string.Format(Properties.Resources.Chart_HeatingPerDay, "°" + CacheManager.ProjectSettings.TemperatureUnit.Name),
                _parent.IsCusum ? _parent.DisplayUnit.Symbol : string.Format("{0}{1}", _parent.DisplayUnit.Symbol, Properties.Resources.Chart_PerDay));

            if (!_parent.IsCusum)
            {
                for (var i = _startBillNumber; i < _chartBillCount && i < _parent.ScenarioBills[ScenarioType.Actual].Count; i++)
                {
                    var bill = _parent.Bills[i];
                    // Degree days are converted with only the temperature unit's Multiplier, then
                    // divided by the bill's days. With a multiplier of 1, 300 degree days over a
                    // 30-day bill plot at x = 10.
                    var xValue = UnitConversionHelpers.ConvertToDisplay(hdd[i], CacheManager.ProjectSettings.TemperatureUnit.Multiplier) / bill.GetDays();
                    foreach (var serie in dataSeries)
                    {
                        // Usage per day for the same bill, matching the per-day x value; missing
                        // usage plots as 0.
                        var usageValue = (_parent.ScenarioBills[serie.Key][i].GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0) / bill.GetDays();
                        var dataPoint = new DataPoint<double, double>(xValue, usageValue) { Tag = bill.EndDate };
                        serie.Value.DataPoints.Add(dataPoint);
                    }
                }
            }
            else
            {
                // Same window layout as the time chart's cumulative mode: each point sums the
                // ScenarioNumOfBills bills before bill i.
                for (var i = (_parent.ScenarioNumOfBills + _startBillNumber); i < _parent.GridItems.Count() && i < _parent.ScenarioBills[ScenarioType.Actual].Count; i++)
                {
                    var bill = _parent.Bills[i];
                    var cumulativeBillsSums = new Dictionary<ScenarioType, double>();
                    // Reset for each plotted bill, then filled with the converted degree days of
                    // that bill's window.
                    double degreeDaysSum = 0;
                    for (var cumulativeIndex = i - _parent.ScenarioNumOfBills; cumulativeIndex < i; cumulativeIndex++)
                    {
                        degreeDaysSum += UnitConversionHelpers.ConvertToDisplay(hdd[cumulativeIndex], CacheManager.ProjectSettings.TemperatureUnit.Multiplier);

                        foreach (var serie in dataSeries)
                        {
                            if (!cumulativeBillsSums.ContainsKey(serie.Key))
                            {
                                cumulativeBillsSums.Add(serie.Key, 0);
                            }

                            cumulativeBillsSums[serie.Key] += _parent.ScenarioBills[serie.Key][cumulativeIndex].GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0;
                        }
                    }

                    foreach (var serie in dataSeries)
                    {
                        if (!cumulativeBillsSums.ContainsKey(serie.Key)) continue;
                        // X is the total degree days and Y the total usage over the window, with
                        // no per-day division.
                        var dataPoint = new DataPoint<double, double>(degreeDaysSum, cumulativeBillsSums[serie.Key]) { Tag = bill.EndDate };
                        serie.Value.DataPoints.Add(dataPoint);
                    }
                }
            }

            foreach (var serie in dataSeries)
            {
                Data.DataSeries.Add(serie.Value);
            }

            Data.HasData = true;
        }

        /// <summary>
        /// Mirror of HddChart that reads the cooling list instead of the heating one. Points,
        /// windows, per-day division and title switching follow the same rules, and only the list
        /// read and the axis text differ.
        /// </summary>
        private void CddChart()
        {
            IList<double> hdd, cdd;
            var dataSeries = GetActiveSeries();
            // Called with the same inputs as in HddChart, so both charts use the same bill
            // alignment and balance points.
            TuningCalculator.CalculateDegreeDays(_parent.Bills, _parent.WeatherDays, _parent.HddBalancePoint,
                _parent.CddBalancePoint, out hdd, out cdd,
                _parent.meter.DegreeDaysCalculationMethod,
                _parent.meter.MaxDeltaTDemand ?? Shell.Utils.CacheManager.ProjectSettings.TuningMaxDeltaTDemand, _parent.TouType);

            SetChartArea(_parent.IsCusum ? string.Format(Properties.Resources.Chart_CooolingDD, "°" + CacheManager.ProjectSettings.TemperatureUnit.Name) : string.Format(Properties.Resources.Chart_CoolingPerDay, "°" + CacheManager.ProjectSettings.TemperatureUnit.Name),
                _parent.IsCusum ? _parent.DisplayUnit.Symbol : string.Format("{0}{1}", _parent.DisplayUnit.Symbol, Properties.Resources.Chart_PerDay));

            if (!_parent.IsCusum)
            {
                for (var i = _startBillNumber; i < _chartBillCount && i < _parent.ScenarioBills[ScenarioType.Actual].Count; i++)
                {
                    var bill = _parent.Bills[i];
                    // Cooling degree days per day of the bill, converted with the temperature
                    // Multiplier as in the heating chart.
                    var xValue = UnitConversionHelpers.ConvertToDisplay(cdd[i], CacheManager.ProjectSettings.TemperatureUnit.Multiplier) / bill.GetDays();
                    foreach (var serie in dataSeries)
                    {
                        var usageValue = (_parent.ScenarioBills[serie.Key][i].GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0) / bill.GetDays(); 
                        var dataPoint = new DataPoint<double, double>(xValue, usageValue) { Tag = bill.EndDate };
                        serie.Value.DataPoints.Add(dataPoint);
                    }
                }
            }
            else
            {
                for (var i = (_parent.ScenarioNumOfBills + _startBillNumber); i < _parent.GridItems.Count() && i < _parent.ScenarioBills[ScenarioType.Actual].Count; i++)
                {
                    var bill = _parent.Bills[i];
                    var cumulativeBillsSums = new Dictionary<ScenarioType, double>();
                    double degreeDaysSum = 0;
                    for (var cumulativeIndex = i - _parent.ScenarioNumOfBills; cumulativeIndex < i; cumulativeIndex++)
                    {
                        // Summed in display units across the window, like the heating degree days.
                        degreeDaysSum += UnitConversionHelpers.ConvertToDisplay(cdd[cumulativeIndex], CacheManager.ProjectSettings.TemperatureUnit.Multiplier);

                        foreach (var serie in dataSeries)
                        {
                            if (!cumulativeBillsSums.ContainsKey(serie.Key))
                            {
                                cumulativeBillsSums.Add(serie.Key, 0);
                            }

                            cumulativeBillsSums[serie.Key] += _parent.ScenarioBills[serie.Key][cumulativeIndex].GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0;
                        }
                    }

                    foreach (var serie in dataSeries)
                    {
                        if (!cumulativeBillsSums.ContainsKey(serie.Key)) continue;
                        var dataPoint = new DataPoint<double, double>(degreeDaysSum, cumulativeBillsSums[serie.Key]) { Tag = bill.EndDate };
                        serie.Value.DataPoints.Add(dataPoint);
                    }
                }
            }

            foreach (var serie in dataSeries)
            {
                Data.DataSeries.Add(serie.Value);
            }

            Data.HasData = true;
        }

        /// <summary>
        /// Average outdoor temperature over an inclusive date range, in the project's display
        /// temperature unit. It averages the daily highs and the daily lows separately and then
        /// takes their midpoint: highs averaging 20 and lows averaging 10 give 15 before
        /// conversion. With no weather days in the range it returns 0.
        /// </summary>
        private double GetWeatherAverage(DateTime startDate, DateTime endDate)
        {
            double tempAvg = 0;
            // Both ends are inclusive, so days on the bill's start and end dates are both counted.
            var weatherDays = _parent.WeatherDays.Where(x => x.Date >= startDate && x.Date <= endDate).ToList();
            if (weatherDays != null && weatherDays.Count > 0)
            {
                var weightHighs = weatherDays.Select(x => x.HighTemperature).ToList();
                var weightLows = weatherDays.Select(x => x.LowTemperature).ToList();
                // Unlike the degree-day conversions, this passes the whole temperature unit to the
                // conversion rather than only its Multiplier.
                tempAvg =
                    UnitConversionHelpers.ConvertToDisplay((weightHighs.Average() + weightLows.Average()) / 2, CacheManager.ProjectSettings.TemperatureUnit);
            }
            return tempAvg;
        }

        /// <summary>
        /// Usage plotted against the average outdoor temperature of each bill's period. The x title
        /// is always the temperature label, and only the y title switches between total and
        /// per-day.
        /// </summary>
        private void OutdoorTempChart()
        {
            SetChartArea(string.Format(Properties.Resources.Chart_Temperature, "°" + CacheManager.ProjectSettings.TemperatureUnit.Name),
                _parent.IsCusum ? _parent.DisplayUnit.Symbol : string.Format("{0}{1}", _parent.DisplayUnit.Symbol, Properties.Resources.Chart_PerDay));

            var dataSeries = GetActiveSeries();

            if (!_parent.IsCusum)
            {
                for (var i = _startBillNumber; i < _chartBillCount && i < _parent.ScenarioBills[ScenarioType.Actual].Count; i++)
                {
                    var bill = _parent.Bills[i];
                    // Taken from the weather days within the bill's own dates. It is not divided
                    // by days, because it is already an average.
                    var xValue = GetWeatherAverage(bill.StartDate, bill.EndDate);

                    foreach (var serie in dataSeries)
                    {
                        var usageValue = (_parent.ScenarioBills[serie.Key][i].GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0) / bill.GetDays();
                        var dataPoint = new DataPoint<double, double>(xValue, usageValue) { Tag = bill.EndDate };
                        serie.Value.DataPoints.Add(dataPoint);
                    }
                }
            }
            else
            {
                for (var i = (_parent.ScenarioNumOfBills + _startBillNumber); i < _parent.GridItems.Count() && i < _parent.ScenarioBills[ScenarioType.Actual].Count; i++)
                {
                    var bill = _parent.Bills[i];
                    var cumulativeBillsSums = new Dictionary<ScenarioType, double>();
                    double temperatureSum = 0;
                    for (var cumulativeIndex = i - _parent.ScenarioNumOfBills; cumulativeIndex < i; cumulativeIndex++)
                    {
                        var billSum = _parent.Bills[cumulativeIndex];
                        // Adds each bill's average, so the window result is an average of bill
                        // averages, with every bill weighted equally whatever its length.
                        temperatureSum += GetWeatherAverage(billSum.StartDate, billSum.EndDate);//avg of days in month

                        foreach (var serie in dataSeries)
                        {
                            if (!cumulativeBillsSums.ContainsKey(serie.Key))
                            {
                                cumulativeBillsSums.Add(serie.Key, 0);
                            }

                            cumulativeBillsSums[serie.Key] += _parent.ScenarioBills[serie.Key][cumulativeIndex].GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0;
                        }
                    }

                    foreach (var serie in dataSeries)
                    {
                        if (!cumulativeBillsSums.ContainsKey(serie.Key)) continue;
                        // Dividing by ScenarioNumOfBills turns the window sum back into a mean:
                        // bill averages of 10, 12 and 14 in a 3-bill window plot at x = 12. Y
                        // stays the summed usage.
                        var dataPoint = new DataPoint<double, double>(temperatureSum / _parent.ScenarioNumOfBills, cumulativeBillsSums[serie.Key]) { Tag = bill.EndDate };
                        serie.Value.DataPoints.Add(dataPoint);
                    }
                }
            }

            foreach (var serie in dataSeries)
            {
                Data.DataSeries.Add(serie.Value);
            }

            Data.HasData = true;
        }

        /// <summary>
        /// Usage plotted against one user-defined variable. The chart kind's EntityId is used
        /// directly as an index into the parent's Variables list.
        /// </summary>
        private void VariableChart()
        {
            var variableIndex = _parent.ChartKind.EntityId;
            var variableName = _parent.Variables[variableIndex].Name;
            var variableAbbreviation = _parent.Variables[variableIndex].VariableDefinition.Abbreviation;

            //set serie properties
            var dataSeries = GetActiveSeries();

            SetChartArea(_parent.IsCusum ? string.Format("{0}({1})", variableAbbreviation, variableName) : string.Format(Properties.Resources.Chart_PerDayFormat, variableAbbreviation, variableName),
                _parent.IsCusum ? _parent.DisplayUnit.Symbol : string.Format("{0}{1}", _parent.DisplayUnit.Symbol, Properties.Resources.Chart_PerDay));

            var varRegs = _parent.Variables[variableIndex].VariableRegisterItems;
            // Register items are sorted by end date before they are passed in, and the last
            // argument is true only for the Demand TOU type. The result is read by bill index, in
            // step with Bills.
            var ress = TuningCalculator.CalculateVariables(_parent.Bills,
                varRegs.OrderBy(x => x.EndDate).ToList(),
                _parent.Variables[variableIndex].FirstReadingStartDate, _parent.TouType == TouType.Demand);

            if (!_parent.IsCusum)
            {
                for (var i = _startBillNumber; i < _chartBillCount && i < _parent.ScenarioBills[ScenarioType.Actual].Count; i++)
                {
                    var bill = _parent.Bills[i];
                    // Variable value per day of the bill, matching the per-day usage on the y
                    // axis.
                    var xValue = ress[i] / bill.GetDays();
                    foreach (var serie in dataSeries)
                    {
                        var usageValue = (_parent.ScenarioBills[serie.Key][i].GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0) / bill.GetDays();
                        var dataPoint = new DataPoint<double, double>(xValue, usageValue) { Tag = bill.EndDate };
                        serie.Value.DataPoints.Add(dataPoint);
                    }
                }
            }
            else
            {
                for (var i = (_parent.ScenarioNumOfBills + _startBillNumber); i < _parent.GridItems.Count() && i < _parent.ScenarioBills[ScenarioType.Actual].Count; i++)
                {
                    var bill = _parent.Bills[i];
                    var cumulativeBillsSums = new Dictionary<ScenarioType, double>();
                    double varSum = 0;
                    for (var cumulativeIndex = i - _parent.ScenarioNumOfBills; cumulativeIndex < i; cumulativeIndex++)
                    {
                        // Raw variable values are summed here, and the point divides by the window
                        // size to get their mean.
                        varSum += ress[cumulativeIndex];

                        foreach (var serie in dataSeries)
                        {
                            if (!cumulativeBillsSums.ContainsKey(serie.Key))
                            {
                                cumulativeBillsSums.Add(serie.Key, 0);
                            }

                            cumulativeBillsSums[serie.Key] += _parent.ScenarioBills[serie.Key][cumulativeIndex].GetUsage(_parent.TouType, _parent.TouPeriod)?.ConvertTo(_parent.DisplayUnit) ?? 0;
                        }
                    }

                    foreach (var serie in dataSeries)
                    {
                        if (!cumulativeBillsSums.ContainsKey(serie.Key)) continue;
                        // For example, values 30, 60 and 90 in a 3-bill window plot at x = 60
                        // against the summed usage.
                        var dataPoint = new DataPoint<double, double>(varSum / _parent.ScenarioNumOfBills, cumulativeBillsSums[serie.Key]) { Tag = bill.EndDate };
                        serie.Value.DataPoints.Add(dataPoint);
                    }
                }
            }

            foreach (var serie in dataSeries)
            {
                Data.DataSeries.Add(serie.Value);
            }

            Data.HasData = true;
        }

        /// <summary>
        /// Shortens a target name for use in difference-series titles. Leading whitespace is
        /// trimmed, since an empty char array makes TrimStart remove whitespace. Names of 10
        /// characters or fewer, or with no space, are returned whole, and longer ones are cut to
        /// their first word.
        /// </summary>
        private static string ShortTitle(string title)
        {
            if (string.IsNullOrWhiteSpace(title)) return string.Empty;
            title = title.TrimStart(Array.Empty<char>());
            var spaceIndex = title.IndexOf(' ');
            // The length is measured after trimming. "Stretch Goal A" (14 characters) becomes
            // "Stretch", while "Goal A" is kept whole.
            return title.Length <= 10 || spaceIndex < 0 ? title : title.Substring(0, spaceIndex);
        }

        /// <summary>
        /// Builds a new empty series, keyed by scenario type, for each scenario whose visibility
        /// flag is set on the parent; the chart routines then fill in the points. Each key is added
        /// at most once, so Add never meets a duplicate. Difference series are drawn as bars,
        /// Actual as points and the rest as lines, each with a fixed color and a TuningSeriesKind
        /// tag.
        /// </summary>
        private Dictionary<ScenarioType, SeriesData> GetActiveSeries()
        {
            var dataSeries = new Dictionary<ScenarioType, SeriesData>();

            if (_parent.IsBAdiffVisible)
            {
                dataSeries.Add(ScenarioType.BaselineMinusActual,
                    new SeriesData
                    {
                        Name = "Baseline-Actual",
                        Title = Properties.Resources.Chart_BaselineMinusActual,
                        ValueFormat = "n0",
                        Tag = TuningSeriesKind.Baseline,
                        ViewType = ViewType.Bar,
                        Color = System.Drawing.Color.FromArgb(160, 80, 210)
                    });
            }

            if (_parent.IsBSdiffVisible)
            {
                dataSeries.Add(ScenarioType.BaselineMinusSimActual,
                    new SeriesData
                    {
                        Name = "Baseline-SimActual",
                        Title = Properties.Resources.Chart_BaselineMinusSimActual,
                        ValueFormat = "n0",
                        Tag = TuningSeriesKind.Baseline,
                        ViewType = ViewType.Bar,
                        Color = System.Drawing.Color.FromArgb(220, 50, 160)
                    });
            }

            if (_parent.IsAY1BdiffVisible)
            {
                dataSeries.Add(ScenarioType.ActualMinusYear1Baseline,
                    new SeriesData
                    {
                        Name = "Actual-Y1 Baseline",
                        Title = Properties.Resources.Chart_ActualMinusY1Baseline,
                        ValueFormat = "n0",
                        Tag = TuningSeriesKind.Baseline,
                        ViewType = ViewType.Bar,
                        Color = System.Drawing.Color.FromArgb(237, 140, 60)
                    });
            }

            if (_parent.IsSY1BdiffVisible)
            {
                dataSeries.Add(ScenarioType.SimActualMinusYear1Baseline,
                    new SeriesData
                    {
                        Name = "SimActual-Y1 Baseline",
                        Title = Properties.Resources.Chart_SimActualMinusY1Baseline,
                        ValueFormat = "n0",
                        Tag = TuningSeriesKind.Baseline,
                        ViewType = ViewType.Bar,
                        Color = System.Drawing.Color.FromArgb(202, 90, 87)
                    });
            }

            // Custom target names are used only when the project enables multiple targets and this
            // meter is not excluded from them.
            var isMultipleTargetsEnabled = CacheManager.ProjectSettings.IsMultipleTargetsEnabled
                                           && !_parent.meter.DisabledForMultipleTargets;

            var t1title = isMultipleTargetsEnabled ? CacheManager.ProjectSettings.Target1Name : Properties.Resources.Chart_Target;
            // When custom names are off, the second target is labelled with the standard target
            // text plus "2", and both pairs of target-difference titles use the same standard
            // resource strings.
            var t2title = isMultipleTargetsEnabled ? CacheManager.ProjectSettings.Target2Name : Properties.Resources.Chart_Target + "2";
            // With custom names on, a Target1Name of "Stretch Goal A" gives the title "Stretch-"
            // followed by the Actual label.
            var t1diffActualTitle = isMultipleTargetsEnabled ? ShortTitle(t1title) + "-" + Properties.Resources.Chart_Actual : Properties.Resources.Chart_TargetMinusActual;
            var t1diffSimActualTitle = isMultipleTargetsEnabled ? ShortTitle(t1title) + "-" + Properties.Resources.Chart_SimActual : Properties.Resources.Chart_TargetMinusSimActual;
            var t2diffActualTitle = isMultipleTargetsEnabled ? ShortTitle(t2title) + "-" + Properties.Resources.Chart_Actual : Properties.Resources.Chart_TargetMinusActual;
            var t2diffSimActualTitle = isMultipleTargetsEnabled ? ShortTitle(t2title) + "-" + Properties.Resources.Chart_SimActual : Properties.Resources.Chart_TargetMinusSimActual;
            
            if (_parent.IsTAdiffVisible)
            {
                dataSeries.Add(ScenarioType.TargetMinusActual,
                    new SeriesData
                    {
                        Name = "Target-Actual",
                        Title = t1diffActualTitle,
                        ValueFormat = "n0",
                        Tag = TuningSeriesKind.Target,
                        ViewType = ViewType.Bar,
                        Color = System.Drawing.Color.FromArgb(40, 180, 110)
                    });
            }

            if (_parent.IsTSdiffVisible)
            {
                dataSeries.Add(ScenarioType.TargetMinusSimActual,
                    new SeriesData
                    {
                        Name = "Target-SimActual",
                        Title = t1diffSimActualTitle,
                        ValueFormat = "n0",
                        Tag = TuningSeriesKind.Target,
                        ViewType = ViewType.Bar,
                        Color = System.Drawing.Color.FromArgb(30, 120, 30)
                    });
            }

            if (_parent.IsT2AdiffVisible) {
                dataSeries.Add(ScenarioType.Target2MinusActual,
                    new SeriesData
                    {
                        Name = "Target2-Actual",
                        Title = t2diffActualTitle,
                        ValueFormat = "n0",
                        Tag = TuningSeriesKind.Target,
                        ViewType = ViewType.Bar,
                        Color = System.Drawing.Color.FromArgb(250, 150, 50)
                    });
            }

            if (_parent.IsT2SdiffVisible) {
                dataSeries.Add(ScenarioType.Target2MinusSimActual,
                    new SeriesData
                    {
                        Name = "Target2-SimActual",
                        Title = t2diffSimActualTitle,
                        ValueFormat = "n0",
                        Tag = TuningSeriesKind.Target,
                        ViewType = ViewType.Bar,
                        Color = System.Drawing.Color.FromArgb(150, 65, 0)
                    });
            }

            if (_parent.IsASdiffVisible)
            {
                dataSeries.Add(ScenarioType.ActualMinusSimActual,
                    new SeriesData
                        {
                            Name = "Actual-SimActual",
                            Title = Properties.Resources.Chart_ActualMinusSimActual,
                            ValueFormat = "n0",
                            Tag = TuningSeriesKind.SimActual,
                            ViewType = ViewType.Bar,
                            Color = System.Drawing.Color.FromArgb(85, 182, 208)
                        });
            }

            // The only series drawn with the Point view type.
            if (_parent.IsActualVisible)
            {
                dataSeries.Add(ScenarioType.Actual,
                    new SeriesData
                        {
                            Name = "Actual",
                            Title = Properties.Resources.Chart_Actual,
                            ValueFormat = "n0",
                            Tag = TuningSeriesKind.Actual,
                            ViewType = ViewType.Point,
                            Color = System.Drawing.Color.FromArgb(79, 129, 189)
                        });
            }

            if (_parent.IsSimActualVisible)
            {
                dataSeries.Add(ScenarioType.SimActual,
                    new SeriesData
                        {
                            Name = "SimActual",
                            Title = Properties.Resources.Chart_SimActual,
                            ValueFormat = "n0",
                            Tag = TuningSeriesKind.SimActual,
                            ViewType = ViewType.Line,
                            Color = System.Drawing.Color.FromArgb(51, 90, 136)
                        });
            }

            if (_parent.IsTargetVisible)
            {
                dataSeries.Add(ScenarioType.Target,
                    new SeriesData
                        {
                            Name = "Target",
                            Title = t1title,
                            ValueFormat = "n0",
                            Tag = TuningSeriesKind.Target,
                            ViewType = ViewType.Line,
                            Color = System.Drawing.Color.FromArgb(192, 80, 77)
                        });
            }

            // Has its own Target2 tag, while the Target2 difference bars share the Target tag with
            // the first target.
            if (_parent.IsTarget2Visible)
            {
                dataSeries.Add(ScenarioType.Target2,
                    new SeriesData
                    {
                        Name = "Target2",
                        Title = t2title,
                        ValueFormat = "n0",
                        Tag = TuningSeriesKind.Target2,
                        ViewType = ViewType.Line,
                        Color = System.Drawing.Color.Orange
                    });
            }

            if (_parent.IsBaselineVisible)
            {
                dataSeries.Add(ScenarioType.Baseline,
                     new SeriesData
                         {
                             Name = "Baseline",
                             Title = Properties.Resources.Chart_Baseline,
                             ValueFormat = "n0",
                             Tag = TuningSeriesKind.Baseline,
                             ViewType = ViewType.Line,
                             Color = System.Drawing.Color.FromArgb(155, 187, 89)
                         });
            }

            if (_parent.IsYear1BaselineVisible)
            {
                dataSeries.Add(ScenarioType.Year1Baseline,
                     new SeriesData
                         {
                             Name = "Year 1 Baseline",
                             Title = Properties.Resources.Chart_Year1Baseline,
                             ValueFormat = "n0",
                             Tag = TuningSeriesKind.Year1Base,
                             ViewType = ViewType.Line,
                             Color = System.Drawing.Color.FromArgb(247, 150, 70)
                         });
            }

            if (_parent.IsPrelimBaseVisible)
            {
                dataSeries.Add(ScenarioType.PreliminaryBaseline,
                     new SeriesData
                         {
                             Name = "Preliminary Baseline",
                             Title = Properties.Resources.Chart_PreliminaryBaseline,
                             ValueFormat = "n0",
                             Tag = TuningSeriesKind.PrelimBase,
                             ViewType = ViewType.Line,
                             Color = System.Drawing.Color.FromArgb(0, 168, 168)
                         });
            }
            return dataSeries;
        }

        /// <summary>
        /// Builds a two-line title: the utility type on the first line, then the meter label and
        /// name, prefixed with the cumulative-summary text in cumulative mode. The first format
        /// uses only arguments 1 and 2, so the utility type shows up only on the first line.
        /// </summary>
        private string GetActualTitle()
        {
            if (_parent.MeterUtility == null) return "";// in new project there isn't MeterUtility
            string utilityType = _parent.MeterUtility.UtilityType.GetDisplayAttribute();
            string result = string.Format("{1}: {2}", utilityType, Resources.Strings.Meter, _parent.MeterName);
            if (_parent.IsCusum)
            {
                result = string.Format("{0} {1}", Properties.Resources.Cumulative_Summary_for, result);
            }

            return string.Format("{0}\n{1}", utilityType, result);
        }

        /// <summary>
        /// Adds the one chart area each routine uses. UpdateChart has already cleared the list, so
        /// each rebuild has exactly one area, and its Y labels are numeric with no decimal places.
        /// </summary>
        private void SetChartArea(string xAxisTitle, string yAxisTitle)
        {
            Data.ChartAreasData.Add(new ChartAreaData
            {
                Name = "ChartArea",
                AxisYTitle = yAxisTitle,
                AxisYLabelFormat = "N",
                AxisYLabelPrecision = 0,
                AxisXTitle = xAxisTitle
            });
        }
    }
}
