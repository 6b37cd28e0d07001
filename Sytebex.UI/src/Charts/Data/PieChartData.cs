/*
 * Builds three per-utility datasets for the last 12 months: energy use by utility, cost by
 * utility, and waste use shown as percentage shares. The first two request per-utility rows and
 * title the chart through PrepareTitles, passing the response so its period dates form the suffix.
 * They emit one bar series per utility, coloured from the utility colour settings. The third
 * builds a single percent-valued series with one point per utility and sets only Title, without
 * PrepareTitles. In every method HasData becomes true only when some row has a non-zero raw value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Database;
using Sytebex.Data.Reporting.QuickCharts;
using System.Drawing;
using Sytebex.UI.Infrastructure.Extensions;
using Resources = Sytebex.UI.Infrastructure.Resources.Strings;


namespace Sytebex.UI.Charts.Data {
    public class PieChartData : ChartDataBase {

        /// <summary>
        /// Energy version: consumption of energy-type utilities for the actual scenario.
        /// </summary>
        public static ChartData GetPieChartData1( ChartDataRequest chartDataRequest ) {           
            var request = new BillItemDataByUtility.Request {
                UtilityBaseType = Sytebex.Data.Model.UtilityBaseType.Energy,
                Level = chartDataRequest.Level,
                NormalizationMethod = chartDataRequest.NormalizationMethod,
                ScenarioType = Sytebex.Data.Model.ScenarioType.Actual,
                PeriodMonthCount = 12,
                TouType = Sytebex.Data.Model.TouType.Consumption,
                Id = chartDataRequest.Id
            };

            var response = Globals.CurrentDatabase.ReportingServices.GetBillItemDataByUtility(request);
            // Only this method also guards against null or empty Rows; the other two check HasData
            // alone.
            if ( !( response.HasData ) || response.Rows == null || response.Rows.Count == 0) {
                return new ChartData { HasData = false };
            }
            var projectSettings = response.ProjectSettings;
            // Both Btu and kBtu move up to MMBtu and KJ to MJ, replacing the unit on the
            // response's settings object before titles and conversions use it.
            if ( projectSettings.EnergyConsumptionUnit.Name.Equals( "Btu" ) || projectSettings.EnergyConsumptionUnit.Name.Equals( "kBtu" ) ) {
                projectSettings.EnergyConsumptionUnit = Globals.CurrentDatabase.ReportingServices.GetUnitByName("MMBtu");
            }
            else if ( projectSettings.EnergyConsumptionUnit.Name.Equals( "KJ" ) ) {
                projectSettings.EnergyConsumptionUnit = Globals.CurrentDatabase.ReportingServices.GetUnitByName("MJ");
            }
            var replacementDictionary = new Dictionary<string, string>
            {
                {"{kBtu}", projectSettings.EnergyConsumptionUnit.Symbol}
            };
            var chartData = new ChartData { IsCost = false };
            PrepareTitles( Resources.PieChartData_GetPieChartData1_Total__kBtu__by_Utility_Type.Replace( replacementDictionary ),
                            chartData, chartDataRequest, projectSettings, request.PeriodMonthCount, response);
            // Colours are looked up per row by exact utility name; a utility with no matching
            // entry keeps default colours.
            var colorList = Globals.CurrentDatabase.DatabaseServices.GetColorSettings(Sytebex.Data.Model.Enums.ColorItemType.Utility);
            var hasData = false;
            foreach ( var row in response.Rows ) {
                var series = new SeriesData { Name = row.UtilityName, Title = row.UtilityName };
                var dataPoint = new DataPoint<string, double>( row.UtilityName, row.SumMaxUsage.ConvertTo(projectSettings.EnergyConsumptionUnit) );
                var colorARGB = colorList.FirstOrDefault(x => x.Name == row.UtilityName)?.ColorARGB;
                if (colorARGB != null) {
                    // The same ARGB value is cast to int and applied to both the data point and
                    // its series.
                    dataPoint.Color = Color.FromArgb( (int)colorARGB );
                }
                series.DataPoints.Add(dataPoint);
                // The non-zero test uses the raw SumMaxUsage, not the converted value.
                if ( row.SumMaxUsage != 0 ) {
                    hasData = true;
                }
                // Each utility row is its own single-point series with Bar view.
                series.ViewType = DevExpress.XtraCharts.ViewType.Bar;
                if ( colorARGB != null ) {
                    series.Color = Color.FromArgb( (int)colorARGB );
                }
                chartData.DataSeries.Add( series );
            }
            chartData.HasData = hasData;
            return chartData;
        }


        /// <summary>
        /// Cost version: bill totals per utility with no utility base type set.
        /// </summary>
        public static ChartData GetPieChartData2( ChartDataRequest chartDataRequest ) {
            var request = new BillDataByUtility.Request {
                UtilityBaseType = null,
                Level = chartDataRequest.Level,
                NormalizationMethod = chartDataRequest.NormalizationMethod,
                ScenarioType = Sytebex.Data.Model.ScenarioType.Actual,
                PeriodMonthCount = 12,
                Id = chartDataRequest.Id
            };
            var response = Globals.CurrentDatabase.ReportingServices.GetBillDataByUtility( request );
            // Only HasData is checked here, so Rows is iterated as returned.
            if ( !( response.HasData ) ) {
                return new ChartData( );
            }
            var projectSettings = response.ProjectSettings;
            var replacementDictionary = new Dictionary<string, string>
            {
                {"{$}", projectSettings.CurrencySymbol}
            };
            var chartData = new ChartData { IsCost = true, CurrencySymbol = projectSettings.CurrencySymbol };
            PrepareTitles( Resources.PieChartData_GetPieChartData2_Total_Utility_By_Currency.Replace( replacementDictionary ),
                            chartData, chartDataRequest, projectSettings, request.PeriodMonthCount, response);
            var colorList = Globals.CurrentDatabase.DatabaseServices.GetColorSettings(Sytebex.Data.Model.Enums.ColorItemType.Utility);
            var hasData = false;
            foreach ( var row in response.Rows ) {
                var series = new SeriesData { Name = row.UtilityName, Title = row.UtilityName};
                // Cost is plugged in as a double with no unit conversion; the currency symbol only
                // goes into the titles and ChartData.
                var dataPoint = new DataPoint<string, double>(row.UtilityName, row.TotalCost.ToDouble());
                var colorARGB = colorList.FirstOrDefault(x => x.Name == row.UtilityName)?.ColorARGB;
                if (colorARGB != null) {
                    dataPoint.Color = Color.FromArgb( (int)colorARGB );
                }
                series.DataPoints.Add(dataPoint);
                // A row with zero total cost still gets a series but does not count as data.
                if ( row.TotalCost != 0 ) {
                    hasData = true;
                }
                series.ViewType = DevExpress.XtraCharts.ViewType.Bar;
                if ( colorARGB != null ) {
                    series.Color = Color.FromArgb( (int)colorARGB );
                }
                chartData.DataSeries.Add( series );
            }
            chartData.HasData = hasData;
            return chartData;
        }


        /// <summary>
        /// Waste version: consumption of waste-type utilities, shown as shares in one series.
        /// </summary>
        public static ChartData GetPieChartData3( ChartDataRequest chartDataRequest ) {
            var request = new BillItemDataByUtility.Request {
                UtilityBaseType = Sytebex.Data.Model.UtilityBaseType.Waste,
                Level = chartDataRequest.Level,
                NormalizationMethod = chartDataRequest.NormalizationMethod,
                ScenarioType = Sytebex.Data.Model.ScenarioType.Actual,
                PeriodMonthCount = 12,
                TouType = Sytebex.Data.Model.TouType.Consumption,
                Id = chartDataRequest.Id
            };
            var response = Globals.CurrentDatabase.ReportingServices.GetBillItemDataByUtility( request );
            if ( !( response.HasData ) ) {
                return new ChartData( );
            }
            var projectSettings = response.ProjectSettings;
            // Colours come from the same utility colour settings as the energy and cost charts.
            var colorList = Globals.CurrentDatabase.DatabaseServices.GetColorSettings(Sytebex.Data.Model.Enums.ColorItemType.Utility);
            var replacementDictionary = new Dictionary<string, string>
            {
                {"{waste}", projectSettings.WasteConsumptionUnit.Symbol}
            };
            // Title is set directly from the resource string with the waste unit symbol, so
            // ShortTitle is not set here and no entity or period text is added.
            var chartData = new ChartData {Title = Resources.PieChartData_GetPieChartData3_Most_Recent_12_months_Garbage_Reduction.Replace(replacementDictionary), IsCost = false };
            // A single series holds every utility; with ValueAsPercent, values of 30 and 70
            // display as 30% and 70%.
            var series = new SeriesData { Name = "Series1", Title = "{waste}".Replace(replacementDictionary), ValueAsPercent = true};
            var hasData = false;
            foreach ( var row in response.Rows ) {
                // The value is converted with WasteConsumptionUnit, matching the series label's
                // symbol. With ValueAsPercent, only the relative shares
                // appear on the chart.
                var dataPoint = new DataPoint<string, double>( row.UtilityName, row.SumMaxUsage.ConvertTo(projectSettings.WasteConsumptionUnit) );
                var colorARGB = colorList.FirstOrDefault(x => x.Name == row.UtilityName)?.ColorARGB;
                if (colorARGB != null) {
                    dataPoint.Color = Color.FromArgb( (int)colorARGB );
                }
                series.DataPoints.Add(dataPoint);
                if ( row.SumMaxUsage != 0 ) {
                    hasData = true;
                }
            }
            // The series is added even when Rows is empty, leaving a series with no points and
            // HasData false.
            chartData.DataSeries.Add(series);
            chartData.HasData = hasData;
            return chartData;
        }

    }
}
