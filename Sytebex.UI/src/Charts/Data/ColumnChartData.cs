/*
 * Builds chart descriptions for column charts of energy use and cost, read through the reporting
 * and database services of Globals.CurrentDatabase. Each public method follows the same path: it
 * asks GetLastXYears for the fiscal years of the requested level and Id, fetches bill rows for
 * those years, and adapts units and currency from the returned ProjectSettings. It then walks the
 * fiscal months to fill one series per year, or per scenario in the baseline charts. When a step
 * finds no data, the method returns an empty ChartData or an empty list rather than throwing, so
 * callers test HasData. Stored color settings tint a series only when a matching entry exists,
 * except in the baseline charts, which fall back to ColorUtils defaults.
 */
namespace Sytebex.UI.Charts.Data {
    using System;
    using Sytebex.Data;
    using Sytebex.Data.Database;
    using Sytebex.Data.Model;
    using Sytebex.Data.Model.Enums;
    using Sytebex.Data.Reporting.QuickCharts;
    using DevExpress.XtraCharts;
    using BusinessLogic;
    using BusinessLogic.Extensions;
    using BusinessLogic.Helpers;
    using UI.Infrastructure.Extensions;
    using UI.Infrastructure.Resources;
    using UI.Infrastructure.Utils;
    using System.Collections.Generic;
    using System.Linq;
    using System.Globalization;
    using Resources = Sytebex.UI.Infrastructure.Resources;

    /// <summary>
    /// Holds only static builders and keeps no state between calls; each method reads the current
    /// database through Globals when it is called.
    /// </summary>
    internal class ColumnChartData:ChartDataBase {

        /// <summary>
        /// Plots actual energy use by month for the years GetLastXYears returns for a count of
        /// five, with one bar series per year. Values are converted to the project energy unit,
        /// after Btu and kBtu are raised to MMBtu and KJ to MJ.
        /// </summary>
        public static ChartData GetTotalMMBTUChartData(ChartDataRequest chartDataRequest) {

            #region Get Data

            // The level, Id and normalization method are passed through unchanged, so the years
            // and the bill data describe the same scope; Count limits how many fiscal years are
            // requested.
            var yearsRequest = new LastXFiscalYears.Request {
                Level = chartDataRequest.Level,
                Id = chartDataRequest.Id,
                Count = 5,
                NormalizationMethod = chartDataRequest.NormalizationMethod
            };
            var years = Globals.CurrentDatabase.ReportingServices.GetLastXYears(yearsRequest);
            var colorSettings = Globals.CurrentDatabase.DatabaseServices.GetColorSettings(ColorItemType.Year);

            // With no fiscal years there is nothing to request, so an empty chart is returned
            // before any bill data is fetched.
            if (years.HasData == false) {
                return new ChartData();
            }

            // Ascending order makes the series run from the oldest year to the newest, because one
            // series is built per entry in this list.
            var yearList = years.Rows.OrderBy(x => x.Year).Select(x => x.Year).ToList();
            // UtilityBaseType is left null and only the Actual scenario is requested; the
            // per-month lookup below filters on Actual again.
            var request = new BillData3.Request {
                UtilityBaseType = null,
                Level = chartDataRequest.Level,
                NormalizationMethod = chartDataRequest.NormalizationMethod,
                ScenarioTypes = new List<ScenarioType> { ScenarioType.Actual },
                Years = yearList,
                Id = chartDataRequest.Id
            };
            var rawData = Globals.CurrentDatabase.ReportingServices.GetBillItemData3(request);

            if (rawData.HasData == false) {
                return new ChartData();
            }

            var projectSettings = rawData.ProjectSettings;
            // The unit is replaced on the returned settings object itself, so the title, the axis
            // and every ConvertTo call below use the larger unit. Btu or kBtu becomes MMBtu, KJ
            // becomes MJ, and any other unit is kept. Equals here is case-sensitive and ordinal,
            // so a name written "kj" is not matched.
            if (projectSettings.EnergyConsumptionUnit.Name.Equals("Btu") || projectSettings.EnergyConsumptionUnit.Name.Equals("kBtu")) {
                projectSettings.EnergyConsumptionUnit = Globals.CurrentDatabase.ReportingServices.GetUnitByName("MMBtu");
            }
            else if (projectSettings.EnergyConsumptionUnit.Name.Equals("KJ")) {
                projectSettings.EnergyConsumptionUnit = Globals.CurrentDatabase.ReportingServices.GetUnitByName("MJ");
            }

            // Placeholder values for the resource strings. The month pattern is shortened from
            // full to abbreviated month names, so "MMMM yyyy" becomes "MMM yyyy" and the
            // year-ending captions stay short.
            var parameters = new Dictionary<string, string> {
                {"{MMBTU}",projectSettings.EnergyConsumptionUnit.Symbol},
                {"{MonthDisplayFormat}",projectSettings.MonthDisplayFormat.Replace("MMMM", "MMM")}
            };

            var chartData = new ChartData {
                Title = Resources.Strings.Chart_ActualTotal_MMBTU.Replace(parameters),
                IsCost = false
            };

            var chartArea = new ChartAreaData {
                Name = "ChartArea",
                AxisXTitle = "Month",
                AxisYTitle = "{MMBTU}".Replace(parameters),
                AxisYLabelFormat = "n0",
                AxisYLabelPrecision = 0
            };

            // Hiding, rotation and staggering are disabled and the angle is fixed at 45 degrees,
            // so every month label is drawn at the same slant.
            chartArea.AxisXLabelSettings = new ChartAreaData.AxisLabelSettings {
                AllowHide = false,
                AllowRotate = false,
                AllowStagger = false,
                Angle = 45
            };

            chartData.ChartAreasData.Add(chartArea);

            // hasSomeData becomes true only for a nonzero usage, while hasSeriesData for a year
            // only needs a matching row. A year whose rows are all zero is still plotted, but it
            // does not by itself mark the chart as having data.
            var hasSomeData = false;
            foreach (var fiscalyear in yearList) {
                var fStmonth = projectSettings.StartingMonth;
                // Finds the last day of the fiscal year. With starting month 1 the year runs
                // January to December, so the end is the day before January 1 of the next year.
                // With starting month 7 and fiscal year Y, it is new DateTime(Y, 7, 1) minus one
                // day, the last day of June of Y. A fiscal year therefore carries the number of
                // the calendar year it ends in.
                var yearEndDate = new DateTime(fStmonth == 1 ? fiscalyear + 1 : fiscalyear, fStmonth, 1).AddDays(-1);
                // The name is the invariant-culture year, so it does not vary with locale. The
                // title turns "{0:{MonthDisplayFormat}}" into a composite format such as "{0:MMM
                // yyyy}" before yearEndDate is formatted with it.
                var series = new SeriesData {
                    Name = fiscalyear.ToString(CultureInfo.InvariantCulture),
                    Title = string.Format(Resources.Strings.Year_Ending_nn, string.Format("{0:{MonthDisplayFormat}}".Replace(parameters), yearEndDate)),
                    ViewType = ViewType.Bar,
                };
                // Year colors are matched by the year's text. When no entry matches, series.Color
                // is simply not assigned.
                var setting = colorSettings.FirstOrDefault(x => x.Name == fiscalyear.ToString())?.ColorARGB;
                if (setting != null)
                    series.Color = System.Drawing.Color.FromArgb((int)setting);
                var hasSeriesData = false;
                // The start year is the calendar year in which the fiscal year begins: Y for a
                // January start and Y-1 otherwise, which agrees with the end-date rule above.
                foreach (var period in ModelHelpers.GetYearPeriodMonths(fStmonth == 1 ? fiscalyear : fiscalyear - 1, fStmonth)) {
                    // SingleOrDefault throws when two rows share a period month with the Actual
                    // scenario, so the data must hold at most one such row per month.
                    var item = rawData.Rows.SingleOrDefault(x => x.PeriodMonth == period && x.ScenarioType == ScenarioType.Actual);
                    // The abbreviated month name of the period's end is the X argument, so the
                    // bars of different years group under the same month label.
                    var argument = period.EndDate.ToString("MMM");
                    //add all the data for this year regardless of whether it has data or not!
                    if (item != null) {
                        // ConvertTo puts TotalUsage into the project unit, which may have been
                        // raised above, so the values match the axis title.
                        series.DataPoints.Add(new DataPoint<string, double>(argument, item.TotalUsage.ConvertTo(projectSettings.EnergyConsumptionUnit)));
                        if (item.TotalUsage != 0)
                            hasSomeData = true;
                        hasSeriesData = true;
                    }
                    else {
                        // A month with no row still gets a zero point, so every plotted year has
                        // the same month arguments in the same order.
                        series.DataPoints.Add(new DataPoint<string, double>(argument, 0));
                    }
                }
                // A year with no matching row at all is left out, rather than shown as a run of
                // zero bars.
                if (hasSeriesData)
                    chartData.DataSeries.Add(series);
            }

            chartData.HasData = hasSomeData;
            return chartData;

            #endregion Get Data

        }

        /// <summary>
        /// Follows the same flow as the energy chart, but plots actual total cost per month from
        /// BillData2 rows. It uses the project currency symbol and does no unit conversion.
        /// </summary>
        public static ChartData GetActualTotalMoneyChartData(ChartDataRequest chartDataRequest) {

            #region Get Data

            var yearsRequest = new LastXFiscalYears.Request {
                Level = chartDataRequest.Level,
                Id = chartDataRequest.Id,
                Count = 5,
                NormalizationMethod = chartDataRequest.NormalizationMethod
            };
            var years = Globals.CurrentDatabase.ReportingServices.GetLastXYears(yearsRequest);
            var colorSettings = Globals.CurrentDatabase.DatabaseServices.GetColorSettings(ColorItemType.Year);

            if (years.HasData == false) {
                return new ChartData();
            }

            var yearList = years.Rows.OrderBy(x => x.Year).Select(x => x.Year).ToList();
            // Only Actual rows are requested, and the month lookup below again keeps Actual only.
            var request = new BillData2.Request {
                UtilityBaseType = null,
                Level = chartDataRequest.Level,
                NormalizationMethod = chartDataRequest.NormalizationMethod,
                ScenarioTypes = new List<ScenarioType> { ScenarioType.Actual },
                Years = yearList,
                Id = chartDataRequest.Id
            };
            var rawData = Globals.CurrentDatabase.ReportingServices.GetBillItemData2(request);

            if (rawData.HasData == false) {
                return new ChartData();
            }

            var projectSettings = rawData.ProjectSettings;

            // {$} is filled with the project's currency symbol, which also goes on the chart
            // through CurrencySymbol together with IsCost set to true.
            var parameters = new Dictionary<string, string> {
                {"{$}",projectSettings.CurrencySymbol},
                {"{MonthDisplayFormat}",projectSettings.MonthDisplayFormat.Replace("MMMM", "MMM")}
            };

            var chartData = new ChartData {
                Title = Resources.Strings.Chart_ActualTotal_Currency.Replace(parameters),
                IsCost = true,
                CurrencySymbol = projectSettings.CurrencySymbol
            };

            // Axis labels use the standard currency format "C" with no decimals.
            var chartArea = new ChartAreaData {
                Name = "ChartArea",
                AxisXTitle = "Month",
                AxisYTitle = "{$}".Replace(parameters),
                AxisYLabelFormat = "C",
                AxisYLabelPrecision = 0
            };

            chartArea.AxisXLabelSettings = new ChartAreaData.AxisLabelSettings {
                AllowHide = false,
                AllowRotate = false,
                AllowStagger = false,
                Angle = 45
            };

            chartData.ChartAreasData.Add(chartArea);

            var hasSomeData = false;
            foreach (var fiscalyear in yearList) {
                var fStmonth = projectSettings.StartingMonth;
                // The fiscal-year end date uses the same rule as the energy chart: the day before
                // the starting month in the year Y, or the day before January of Y+1 when the year
                // starts in January.
                var yearEndDate = new DateTime(fStmonth == 1 ? fiscalyear + 1 : fiscalyear, fStmonth, 1).AddDays(-1);
                var series = new SeriesData {
                    Name = fiscalyear.ToString(CultureInfo.InvariantCulture),
                    Title = string.Format(Resources.Strings.Year_Ending_nn, string.Format("{0:{MonthDisplayFormat}}".Replace(parameters), yearEndDate)),
                    ViewType = ViewType.Bar,
                };
                // A year with no stored color keeps an unassigned series color.
                var setting = colorSettings.FirstOrDefault(x => x.Name == fiscalyear.ToString())?.ColorARGB;
                if (setting != null)
                    series.Color = System.Drawing.Color.FromArgb((int)setting);
                var hasSeriesData = false;
                foreach (var period in ModelHelpers.GetYearPeriodMonths(fStmonth == 1 ? fiscalyear : fiscalyear - 1, fStmonth)) {
                    // SingleOrDefault throws if more than one Actual row shares a period month.
                    var item = rawData.Rows.SingleOrDefault(x => x.PeriodMonth == period && x.ScenarioType == ScenarioType.Actual);
                    var argument = period.EndDate.ToString("MMM");
                    //add all the data for all the years regardless of whether it has data or not!
                    if (item != null) {
                        series.DataPoints.Add(new DataPoint<string, double>(argument, item.TotalCost.ToDouble()));
                        if (item.TotalCost != 0m)
                            hasSomeData = true;
                        hasSeriesData = true;
                    }
                    else {
                        // Months without a row are filled with zero, so all year series line up
                        // month by month.
                        series.DataPoints.Add(new DataPoint<string, double>(argument, 0));
                    }
                }
                if (hasSeriesData)
                    chartData.DataSeries.Add(series);
            }

            chartData.HasData = hasSomeData;
            return chartData;

            #endregion Get Data

        }

        /// <summary>
        /// Plots actual consumption by month for up to five fiscal years. It reads per-utility
        /// monthly rows and scales each value by the multiplier of the reporting unit.
        /// </summary>
        public static ChartData GetActualUsageChartData(ChartDataRequest chartDataRequest) {

            #region Get Data

            var yearsRequest = new LastXFiscalYears.Request {
                Level = chartDataRequest.Level,
                Id = chartDataRequest.Id,
                Count = 5,
                NormalizationMethod = chartDataRequest.NormalizationMethod
            };
            var years = Globals.CurrentDatabase.ReportingServices.GetLastXYears(yearsRequest);
            var colorSettings = Globals.CurrentDatabase.DatabaseServices.GetColorSettings(ColorItemType.Year);
            if (years.HasData == false) {
                return new ChartData();
            }

            var yearList = years.Rows.OrderBy(x => x.Year).Select(x => x.Year).ToList();
            // This request asks for a count of period months rather than a list of years; 60 is
            // five times twelve, matching the five years requested above. The fiscal months below
            // are matched to rows by calendar Month and Year.
            var request = new BillItemDataByUtilityMonth.Request {
                UtilityBaseType = null,
                Level = chartDataRequest.Level,
                NormalizationMethod = chartDataRequest.NormalizationMethod,
                ScenarioType = ScenarioType.Actual,
                PeriodMonthCount = 60,
                Id = chartDataRequest.Id,
                TouType = TouType.Consumption,
            };
            var rawData = Globals.CurrentDatabase.ReportingServices.GetBillItemDataByUtilityMonth(request);

            // The row count is checked as well, because the first row is read next and must exist.
            if (rawData.HasData == false || rawData.Rows.Count == 0) {
                return new ChartData();
            }

            // Grab the first row to get the Utility Name
            var firstRow = rawData.Rows.FirstOrDefault();

            var projectSettings = rawData.ProjectSettings;
            // The unit and, below, the utility name come from the first row only, so all rows are
            // charted with that one unit and name. A null ReportingUnit falls back to the project
            // energy unit.
            var unit = firstRow.ReportingUnit != null ? firstRow.ReportingUnit : projectSettings.EnergyConsumptionUnit;

            var parameters = new Dictionary<string, string> {
                {"{Utility}",firstRow.UtilityName},
                {"{Units}",unit.Symbol},
                {"{MonthDisplayFormat}",projectSettings.MonthDisplayFormat.Replace("MMMM", "MMM")}
            };

            // Replace applies only to the literal " {Utility} {Units}", because the method call
            // binds tighter than +. The Chart_Actual text is prepended unchanged, and the literal
            // becomes, for example, " Electric kWh".
            var chartData = new ChartData {
                Title = Resources.Strings.Chart_Actual + " {Utility} {Units}".Replace(parameters),
                IsCost = false
            };

            // "N" is the standard number format; with precision 0 the values show as whole numbers
            // with group separators.
            var chartArea = new ChartAreaData {
                Name = "ChartArea",
                AxisXTitle = "Month",
                AxisYTitle = "{Units}".Replace(parameters),
                AxisYLabelFormat = "N",
                AxisYLabelPrecision = 0
            };

            chartArea.AxisXLabelSettings = new ChartAreaData.AxisLabelSettings {
                AllowHide = false,
                AllowRotate = false,
                AllowStagger = false,
                Angle = 45
            };

            chartData.ChartAreasData.Add(chartArea);

            var hasSomeData = false;
            foreach (var fiscalyear in yearList) {
                var fStmonth = projectSettings.StartingMonth;
                var yearEndDate = new DateTime(fStmonth == 1 ? fiscalyear + 1 : fiscalyear, fStmonth, 1).AddDays(-1);
                var series = new SeriesData {
                    Name = fiscalyear.ToString(CultureInfo.InvariantCulture),
                    Title = string.Format(Resources.Strings.Year_Ending_nn, string.Format("{0:{MonthDisplayFormat}}".Replace(parameters), yearEndDate)),
                    ViewType = ViewType.Bar,
                };
                // The color lookup by year text leaves the series color unassigned when no entry
                // matches.
                var setting = colorSettings.FirstOrDefault(x => x.Name == fiscalyear.ToString())?.ColorARGB;
                if (setting != null)
                    series.Color = System.Drawing.Color.FromArgb((int)setting);
                var hasSeriesData = false;
                foreach (var period in ModelHelpers.GetYearPeriodMonths(fStmonth == 1 ? fiscalyear : fiscalyear - 1, fStmonth)) {
                    // Rows are matched by calendar Month and Year rather than by period. No
                    // scenario test is needed because the request asked for Actual only.
                    // SingleOrDefault throws if more than one row matches a month, so the result
                    // must hold one row per month.
                    var item = rawData.Rows.SingleOrDefault(x => x.Month == period.Month && x.Year == period.Year);
                    var argument = period.EndDate.ToString("MMM");
                    //add all the data for all the years regardless of whether it has data or not!
                    if (item != null) {
                        // SumMaxUsage is divided by the unit multiplier; for example, 25,000 with
                        // a multiplier of 1,000 plots 25.
                        series.DataPoints.Add(new DataPoint<string, double>(argument, item.SumMaxUsage / unit.Multiplier));
                        if (item.SumMaxUsage != 0)
                            hasSomeData = true;
                        hasSeriesData = true;
                    }
                    else {
                        // Missing months are padded with zero, as in the other per-year charts.
                        series.DataPoints.Add(new DataPoint<string, double>(argument, 0));
                    }
                }
                if (hasSeriesData)
                    chartData.DataSeries.Add(series);
            }
            chartData.HasData = hasSomeData;
            return chartData;

            #endregion Get Data

        } 

        /// <summary>
        /// Builds one chart per utility name, showing average cost per unit of use. Each chart has
        /// one bar series per year and one point per row of that utility, labelled with the utility
        /// and its unit. Up to 99 years are requested. An empty list means no years or no bill
        /// data.
        /// </summary>
        public static List<ChartData> GetAveAnualMoneyPerFuelType(ChartDataRequest chartDataRequest) {
            var chartDataList = new List<ChartData>();

            #region Get Data

            var yearsRequest = new LastXFiscalYears.Request {
                Level = chartDataRequest.Level,
                Id = chartDataRequest.Id,
                Count = 99,
                NormalizationMethod = chartDataRequest.NormalizationMethod
            };
            var years = Globals.CurrentDatabase.ReportingServices.GetLastXYears(yearsRequest);
            var colorSettings = Globals.CurrentDatabase.DatabaseServices.GetColorSettings(ColorItemType.Year);

            if (years.HasData == false) {
                return chartDataList;
            }

            var yearList = years.Rows.OrderBy(x => x.Year).Select(x => x.Year).ToList();
            // TouType Consumption is requested together with Actual only, and the rows' TotalCost
            // and SumMaxUsage feed the per-unit price below.
            var request = new BillData4.Request {
                UtilityBaseType = null,
                Level = chartDataRequest.Level,
                NormalizationMethod = chartDataRequest.NormalizationMethod,
                ScenarioTypes = new List<ScenarioType> { ScenarioType.Actual },
                Years = yearList,
                TouType = TouType.Consumption,
                Id = chartDataRequest.Id
            };
            var rawData = Globals.CurrentDatabase.ReportingServices.GetBillItemData4(request);

            if (rawData.HasData == false) {
                return chartDataList;
            }

            var projectSettings = rawData.ProjectSettings;

            var parameters = new Dictionary<string, string> {
                {"{$}",projectSettings.CurrencySymbol},
                {"{MonthDisplayFormat}",projectSettings.MonthDisplayFormat.Replace("MMMM", "MMM")}
            };

            // Collects the distinct utility names in the order they first appear; each one
            // produces its own chart below.
            var utilityNames = new List<string>();
            foreach (var row in rawData.Rows) {
                if (!utilityNames.Contains(row.UtilityName))
                    utilityNames.Add(row.UtilityName);
            }

            var hasSomeData = false;
            foreach (var utilityName in utilityNames) {
                var chartData = new ChartData {
                    IsCost = true,
                    CurrencySymbol = projectSettings.CurrencySymbol
                };

                // Axis labels keep two decimals here, where the other charts in this class use
                // zero.
                chartData.ChartAreasData.Add(new ChartAreaData {
                    Name = "ChartArea",
                    AxisYTitle = "{$}".Replace(parameters),
                    AxisYLabelFormat = "C",
                    AxisYLabelPrecision = 2
                });

                // curYear starts at -1, which matches no year, so the first row of each utility
                // always opens a new series. series stays null until then.
                var curYear = -1;
                SeriesData series = null;
                var lastUnitName = "";
                foreach (var row in rawData.Rows) {
                    if (row.UtilityName != utilityName)
                        continue;

                    // A null ReportingUnit on the row falls back to the project energy unit, as in
                    // the usage chart.
                    var unit = row.ReportingUnit != null ? row.ReportingUnit : projectSettings.EnergyConsumptionUnit;
                    // Divides cost by usage expressed in the reporting unit. For example, cost
                    // 1,200 with SumMaxUsage 6,000 and a multiplier of 1,000 gives 1,200 / 6 = 200
                    // per unit.
                    var argument = row.TotalCost.ToDouble() / (row.SumMaxUsage.ToDouble() / unit.Multiplier);
                    if (argument != 0.0)
                        hasSomeData = true;

                    // Decimal places grow as the value shrinks: 200 keeps "#0.##", 5 gets
                    // "#0.###", and 0.5 passes both tests to get "#0.####", so small unit prices
                    // keep their significant digits.
                    var format = "#0.##";
                    if (argument < 10)
                        format = format + "#";
                    if (argument < 1)
                        format = format + "#";
                    // A new series starts whenever the year differs from the previous row of this
                    // utility, and the finished series is pushed first. Consecutive rows of one
                    // year therefore form one series, and the ValueFormat chosen from the first
                    // row of that run applies to the whole series.
                    if (curYear != row.Year || series == null) {
                        curYear = row.Year;
                        var fStmonth = projectSettings.StartingMonth;

                        // The year end is worked out as in the other charts: the day before the
                        // starting month in year Y, or the day before January of Y+1 when the
                        // fiscal year starts in January.
                        var yearEndDate = new DateTime(fStmonth == 1 ? curYear + 1 : curYear, fStmonth, 1).AddDays(-1);

                        if (series != null) {
                            chartData.DataSeries.Add(series);
                        }
                        series = new SeriesData {
                            Name = row.Year.ToString(CultureInfo.InvariantCulture),
                            Title = string.Format(Resources.Strings.Year_Ending_nn, string.Format("{0:{MonthDisplayFormat}}".Replace(parameters), yearEndDate)),
                            ViewType = ViewType.Bar,
                            ValueFormat = format
                        };
                        // The stored color is matched by year text; without a match the color
                        // stays unassigned.
                        var setting = colorSettings.FirstOrDefault(x => x.Name == curYear.ToString())?.ColorARGB;
                        if (setting != null)
                            series.Color = System.Drawing.Color.FromArgb((int)setting);
                    }
                    // The point label is built from "{0} - {$}/{1}"; for example, utility
                    // Electric, currency $ and unit kWh give "Electric - $/kWh".
                    series.DataPoints.Add(new DataPoint<string, double>(string.Format("{0} - {$}/{1}".Replace(parameters), row.UtilityName, row.UnitName), argument));
                    // The unit name of the last row seen for this utility is kept for the chart
                    // title.
                    lastUnitName = row.UnitName;
                }
                // The last open series is never pushed inside the loop, so it is added here after
                // the loop ends.
                if (series != null) chartData.DataSeries.Add(series);
                // {$} in the title resource is replaced first. string.Format then receives
                // utilityName and lastUnitName as arguments 0 and 1, and PrepareTitles gets the
                // result along with the request and project settings.
                PrepareTitles(string.Format(Resources.Strings.Chart_AveAnualMoneyPerFuelType.Replace(parameters), utilityName, lastUnitName), chartData, chartDataRequest, projectSettings);

                chartData.HasData = hasSomeData;
                chartDataList.Add(chartData);
            }

            #endregion Get Data

            return chartDataList;
        }

        /// <summary>
        /// Compares baseline and actual energy use month by month for one complete fiscal year, as
        /// two bar series plus a line of their difference. It returns an empty chart when
        /// DataExistsAfterTuning is false for the level and Id, or when GetLastXYears does not
        /// return exactly one year.
        /// </summary>
        public static ChartData GetBaselineActualKBTUChartData(ChartDataRequest chartDataRequest) {
            if (!DataExistsAfterTuning(chartDataRequest.Level, chartDataRequest.Id)) {
                return new ChartData();
            }

            // Requests one year with AllowIncomplete false, so only a complete fiscal year is
            // charted; any other number of returned years gives an empty chart below.
            var yearsRequest = new LastXFiscalYears.Request {
                Level = chartDataRequest.Level,
                Id = chartDataRequest.Id,
                Count = 1,
                AllowIncomplete = false,
                NormalizationMethod = chartDataRequest.NormalizationMethod
            };
            var years = Globals.CurrentDatabase.ReportingServices.GetLastXYears(yearsRequest);

            if (years.HasData == false) {
                return new ChartData();
            }

            var yearList = years.Rows.Select(x => x.Year).ToList();
            if (yearList.Count != 1) {
                return new ChartData();
            }
            var year = yearList[0];

            // Actual and Baseline rows are requested for the same year and told apart by
            // ScenarioType in the month loop.
            var request = new BillData3.Request {
                UtilityBaseType = null,
                Level = chartDataRequest.Level,
                NormalizationMethod = chartDataRequest.NormalizationMethod,
                ScenarioTypes = new List<ScenarioType>() { ScenarioType.Actual, ScenarioType.Baseline },
                Years = yearList,
                Id = chartDataRequest.Id
            };
            var rawData = Globals.CurrentDatabase.ReportingServices.GetBillItemData3(request);

            if (rawData.HasData == false) {
                return new ChartData();
            }

            var projectSettings = rawData.ProjectSettings;
            // Only Btu is raised, to kBtu, unlike the total chart, which raises both Btu and kBtu
            // to MMBtu. The month format below is used unshortened.
            if (projectSettings.EnergyConsumptionUnit.Name.Equals("Btu")) {
                projectSettings.EnergyConsumptionUnit = Globals.CurrentDatabase.ReportingServices.GetUnitByName("kBtu");
            }

            var parameters = new Dictionary<string, string> {
                {"{KBTU}",projectSettings.EnergyConsumptionUnit.Symbol},
                {"{MonthDisplayFormat}",projectSettings.MonthDisplayFormat}
            };

            var chartData = new ChartData {
                IsCost = false
            };

            PrepareTitles(Resources.Strings.Chart_BaselineActualKBTU.Replace(parameters), chartData, chartDataRequest, projectSettings);

            var fStmonth = projectSettings.StartingMonth;
            // newbeginMonth holds the calendar year in which the fiscal year starts: Y for a
            // January start and Y-1 otherwise. It is passed as the first argument to
            // GetYearPeriodMonths below.
            var newbeginMonth = fStmonth == 1 ? year : year - 1;
            var yearEndDate = new DateTime(fStmonth == 1 ? year + 1 : year, fStmonth, 1).AddDays(-1);
            // The year-ending caption goes on the X axis title, because the whole chart covers
            // this one year.
            var yearEnd = string.Format(Resources.Strings.Year_Ending_nn, string.Format("{0:{MonthDisplayFormat}}".Replace(parameters), yearEndDate));

            var chartArea = new ChartAreaData {
                Name = "ChartArea",
                AxisXTitle = yearEnd,
                AxisYTitle = "{KBTU}".Replace(parameters),
                AxisYLabelFormat = "n0",
                AxisYLabelPrecision = 0
            };

            chartArea.AxisXLabelSettings = new ChartAreaData.AxisLabelSettings {
                AllowHide = false,
                AllowRotate = false,
                AllowStagger = false,
                Angle = 45
            };

            chartData.ChartAreasData.Add(chartArea);

            // Scenario colors are looked up by enum name. When a scenario has no entry,
            // DefaultColorARGB receives the enum value minus one.
            var colorSettings = Globals.CurrentDatabase.DatabaseServices.GetColorSettings(ColorItemType.Scenario);
            var setting = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.Actual.ToString())?.ColorARGB;
            if (setting == null)
                setting = ColorUtils.DefaultColorARGB((int)ScenarioType.Actual - 1);

            var actualSeries = new SeriesData {
                Name = "Actual",
                Title = Resources.Strings.Actual,
                ViewType = ViewType.Bar,
                Color = System.Drawing.Color.FromArgb((int)setting)
            };

            setting = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.Baseline.ToString())?.ColorARGB;
            if (setting == null)
                setting = ColorUtils.DefaultColorARGB((int)ScenarioType.Baseline - 1);

            var baselineSeries = new SeriesData {
                Name = "Baseline",
                Title = Resources.Strings.Baseline,
                ViewType = ViewType.Bar,
                Color = System.Drawing.Color.FromArgb((int)setting)
            };

            setting = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.BaselineMinusActual.ToString())?.ColorARGB;
            if (setting == null)
                setting = ColorUtils.DefaultColorARGB((int)ScenarioType.BaselineMinusActual - 1);

            // The difference is drawn as a line over the two bar series.
            var diffSeries = new SeriesData {
                Name = "Diff",
                Title = Resources.Strings.ActualBaselineDifference,
                ViewType = ViewType.Line,
                Color = System.Drawing.Color.FromArgb((int)setting)
            };

            var actualHasSomeData = false;
            var baselineHasSomeData = false;
            var diffHasSomeData = false;
            // Actual and baseline points are added only for months that have a record, unlike the
            // total charts, which pad missing months with zero. A difference point needs both
            // records.
            foreach (var period in ModelHelpers.GetYearPeriodMonths(newbeginMonth, projectSettings.StartingMonth)) {
                var actualValue = 0d;
                var baselineValue = 0d;

                // SingleOrDefault throws if a period month holds more than one row of the same
                // scenario.
                var actualRecord = rawData.Rows.SingleOrDefault(x => x.PeriodMonth == period && x.ScenarioType == ScenarioType.Actual);
                if (actualRecord != null) {
                    actualValue = actualRecord.TotalUsage.ConvertTo(projectSettings.EnergyConsumptionUnit);
                    actualSeries.DataPoints.Add(new DataPoint<string, double> {Argument = period.EndDate.ToString("MMM"), Value = actualValue});
                    // Any Actual record marks that series as having data, even a zero value; the
                    // cost version requires a nonzero value.
                    actualHasSomeData = true;
                }

                var baselineRecord = rawData.Rows.SingleOrDefault(x => x.PeriodMonth == period && x.ScenarioType == ScenarioType.Baseline);
                if (baselineRecord != null) {
                    baselineValue = baselineRecord.TotalUsage.ConvertTo(projectSettings.EnergyConsumptionUnit);
                    baselineSeries.DataPoints.Add(new DataPoint<string, double> {Argument = period.EndDate.ToString("MMM"), Value = baselineValue});
                    baselineHasSomeData = true;
                }

                if (actualRecord != null && baselineRecord != null) {
                    // The difference is baseline minus actual, so a positive value means use below
                    // baseline: baseline 1,200 and actual 1,000 give 200.
                    diffSeries.DataPoints.Add(new DataPoint<string, double> {Argument = period.EndDate.ToString("MMM"), Value = baselineValue - actualValue});
                    if (baselineValue - actualValue != 0)
                        diffHasSomeData = true;
                }
            }
            // Series are added baseline first, then actual, then difference, which fixes their
            // order in DataSeries. A series with no data is not added.
            if (baselineHasSomeData)
                chartData.DataSeries.Add(baselineSeries);
            if (actualHasSomeData)
                chartData.DataSeries.Add(actualSeries);
            if (diffHasSomeData)
                chartData.DataSeries.Add(diffSeries);


            // The difference series does not count toward HasData; the chart needs actual or
            // baseline data.
            chartData.HasData = actualHasSomeData || baselineHasSomeData;
            return chartData;      

        }

        /// <summary>
        /// Cost version of the baseline comparison. It keeps the same single complete year, early
        /// exits and series layout as the energy chart, but plots TotalCost and uses the currency
        /// format.
        /// </summary>
        public static ChartData GetBaselineActualMoneyChartData(ChartDataRequest chartDataRequest) {

            #region Get Data

            if (!DataExistsAfterTuning(chartDataRequest.Level, chartDataRequest.Id)) {
                return new ChartData();
            }

            // As in the energy comparison, exactly one complete fiscal year is required; otherwise
            // an empty chart is returned.
            var yearsRequest = new LastXFiscalYears.Request {
                Level = chartDataRequest.Level,
                Id = chartDataRequest.Id,
                Count = 1,
                AllowIncomplete = false,
                NormalizationMethod = chartDataRequest.NormalizationMethod
            };
            var years = Globals.CurrentDatabase.ReportingServices.GetLastXYears(yearsRequest);

            if (years.HasData == false) {
                return new ChartData();
            }

            var yearList = years.Rows.Select(x => x.Year).ToList();
            if (yearList.Count != 1) {
                return new ChartData();
            }
            var year = yearList[0];

            // Both scenarios come from BillData2 rows for the one year, matched per period month
            // in the loop below.
            var request = new BillData2.Request {
                UtilityBaseType = null,
                Level = chartDataRequest.Level,
                NormalizationMethod = chartDataRequest.NormalizationMethod,
                ScenarioTypes = new List<ScenarioType> { ScenarioType.Actual, ScenarioType.Baseline },
                Years = yearList,
                Id = chartDataRequest.Id
            };
            var rawData = Globals.CurrentDatabase.ReportingServices.GetBillItemData2(request);

            if (rawData.HasData == false) {
                return new ChartData();
            }

            var projectSettings = rawData.ProjectSettings;

            // The month format is kept at full length here, without the abbreviation used in the
            // per-year charts.
            var parameters = new Dictionary<string, string> {
                {"{$}",projectSettings.CurrencySymbol},
                {"{MonthDisplayFormat}",projectSettings.MonthDisplayFormat}
            };

            var chartData = new ChartData {
                IsCost = true,
                CurrencySymbol = projectSettings.CurrencySymbol
            };

            PrepareTitles(Resources.Strings.Chart_BaselineActualMoney.Replace(parameters), chartData, chartDataRequest, projectSettings);

            var fStmonth = projectSettings.StartingMonth;
            // This is the start calendar year of the fiscal year, worked out as in the energy
            // comparison.
            var newbeginMonth = fStmonth == 1 ? year : year - 1;
            var yearEndDate = new DateTime(fStmonth == 1 ? year + 1 : year, fStmonth, 1).AddDays(-1);
            var yearEnd = string.Format(Resources.Strings.Year_Ending_nn, string.Format("{0:{MonthDisplayFormat}}".Replace(parameters), yearEndDate));

            var chartArea = new ChartAreaData {
                Name = "ChartArea",
                AxisXTitle = yearEnd,
                AxisYTitle = "{$}".Replace(parameters),
                AxisYLabelFormat = "C",
                AxisYLabelPrecision = 0
            };

            chartArea.AxisXLabelSettings = new ChartAreaData.AxisLabelSettings {
                AllowHide = false,
                AllowRotate = false,
                AllowStagger = false,
                Angle = 45
            };

            chartData.ChartAreasData.Add(chartArea);

            #region Get Colors

            // Scenario colors are read once, and each series falls back to a default indexed by
            // its enum value minus one.
            var settings = Globals.CurrentDatabase.DatabaseServices.GetColorSettings(ColorItemType.Scenario);
            var setting = settings.FirstOrDefault(x => x.Name == ScenarioType.Actual.ToString())?.ColorARGB;
            if (setting == null)
                setting = ColorUtils.DefaultColorARGB((int)ScenarioType.Actual - 1);
            #endregion Get Colors

            var actualSeries = new SeriesData {
                Name = "Actual",
                Title = Resources.Strings.Actual,
                ViewType = ViewType.Bar,
                Color = System.Drawing.Color.FromArgb((int)setting),
            };

            setting = settings.FirstOrDefault(x => x.Name == ScenarioType.Baseline.ToString())?.ColorARGB;
            if (setting == null)
                setting = ColorUtils.DefaultColorARGB((int)ScenarioType.Baseline - 1);

            var baselineSeries = new SeriesData {
                Name = "Baseline",
                Title = Resources.Strings.Baseline,
                ViewType = ViewType.Bar,
                Color = System.Drawing.Color.FromArgb((int)setting)
            };

            setting = settings.FirstOrDefault(x => x.Name == ScenarioType.BaselineMinusActual.ToString())?.ColorARGB;
            if (setting == null)
                setting = ColorUtils.DefaultColorARGB((int)ScenarioType.BaselineMinusActual - 1);

            var diffSeries = new SeriesData {
                Name = "Diff",
                Title = Resources.Strings.ActualBaselineDifference,
                ViewType = ViewType.Line,
                Color = System.Drawing.Color.FromArgb((int)setting)
            };

            var actualHasSomeData = false;
            var baselineHasSomeData = false;
            var diffHasSomeData = false;
            foreach (var period in ModelHelpers.GetYearPeriodMonths(newbeginMonth, projectSettings.StartingMonth)) {
                var actualValue = 0d;
                var baselineValue = 0d;

                var actualRecord = rawData.Rows.SingleOrDefault(x => x.PeriodMonth == period && x.ScenarioType == ScenarioType.Actual);
                if (actualRecord != null) {
                    actualValue = actualRecord.TotalCost.ToDouble();
                    actualSeries.DataPoints.Add(new DataPoint<string, double> {Argument = period.EndDate.ToString("MMM"), Value = actualValue});
                    // Here a series counts as having data only when a value is nonzero, so a year
                    // of all-zero actual costs leaves the actual series out.
                    if (actualValue != 0)
                        actualHasSomeData = true;
                }

                var baselineRecord = rawData.Rows.SingleOrDefault(x => x.PeriodMonth == period && x.ScenarioType == ScenarioType.Baseline);
                if (baselineRecord != null) {
                    baselineValue = baselineRecord.TotalCost.ToDouble();
                    baselineSeries.DataPoints.Add(new DataPoint<string, double> {Argument = period.EndDate.ToString("MMM"), Value = baselineValue});
                    // The same nonzero rule applies to the baseline values.
                    if (baselineValue != 0)
                        baselineHasSomeData = true;
                }

                if (actualRecord != null && baselineRecord != null) {
                    // Baseline cost minus actual cost; for example, 5,000 minus 4,200 plots a
                    // saving of 800.
                    diffSeries.DataPoints.Add(new DataPoint<string, double> {Argument = period.EndDate.ToString("MMM"), Value = baselineValue - actualValue});
                    if (baselineValue - actualValue != 0)
                        diffHasSomeData = true;
                }
            }
            if (baselineHasSomeData)
                chartData.DataSeries.Add(baselineSeries);
            if (actualHasSomeData)
                chartData.DataSeries.Add(actualSeries);
            if (diffHasSomeData)
                chartData.DataSeries.Add(diffSeries);


            // The difference series is ignored for HasData, matching the energy comparison.
            chartData.HasData = actualHasSomeData || baselineHasSomeData;
            return chartData;
            #endregion Get Data

        }
    }
}
