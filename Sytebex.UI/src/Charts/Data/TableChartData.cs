/*
 * Builds the data of a cost-per-unit chart. GetTableChartData1 asks the reporting services for 12
 * months of actual consumption bill items for each utility, sets the titles through PrepareTitles,
 * and turns each row into one point of a single series: cost divided by usage.
 */
using System.Collections.Generic;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Database;
using Sytebex.Data.Reporting.QuickCharts;
using Sytebex.UI.Infrastructure.Extensions;
using Resources = Sytebex.UI.Infrastructure.Resources.Strings;


namespace Sytebex.UI.Charts.Data {
    public class TableChartData : ChartDataBase {

        /// <summary>
        /// What a unit of each fuel cost over the most recent 12 months: one series, one point per
        /// utility, its total cost over its total usage in the utility's reporting unit. A utility
        /// with no usage gets no point.
        /// </summary>
        public static ChartData GetTableChartData1( ChartDataRequest chartDataRequest ) {
            var request = new BillItemDataByUtility.Request {
                UtilityBaseType = null,
                Level = chartDataRequest.Level,
                NormalizationMethod = chartDataRequest.NormalizationMethod,
                ScenarioType = Sytebex.Data.Model.ScenarioType.Actual,
                PeriodMonthCount = 12,
                TouType = Sytebex.Data.Model.TouType.Consumption,
                Id = chartDataRequest.Id
            };
            var response = Globals.CurrentDatabase.ReportingServices.GetBillItemDataByUtility( request );
            // Without data the result is an empty ChartData, with no titles or series.
            if ( !( response.HasData ) ) {
                return new ChartData( );
            }
            var projectSettings = response.ProjectSettings;
            // Fills the "{$}" placeholder of the title resource with the project's currency
            // symbol, so the placeholder becomes "$" when CurrencySymbol is "$".
            var replacementDictionary = new Dictionary<string, string>
            {
                {"{$}", projectSettings.CurrencySymbol}
            };
            var chartData = new ChartData { IsCost = true, CurrencySymbol = projectSettings.CurrencySymbol };
            PrepareTitles( Resources.TableChartData_Currency_Per_FuelUnit.Replace( replacementDictionary ),
                            chartData, chartDataRequest, projectSettings, request.PeriodMonthCount, response );
            var series = new SeriesData { Name = "Series1", Title = Resources.FuelType, ValueFormat = "n2" };
            foreach ( var row in response.Rows ) {
                // Usage without a reporting unit stays in its stored unit.
                var usage = row.ReportingUnit != null ? row.SumMaxUsage.ConvertTo( row.ReportingUnit ) : row.SumMaxUsage;
                // Skipping zero usage keeps cost from being divided by zero.
                if ( usage == 0 ) {
                    continue;
                }
                // For example, utility "Electricity" with reporting unit symbol "kWh" and currency
                // "$" gets the argument "Electricity ($/kWh)".
                var argument = row.ReportingUnit != null ? row.UtilityName + " (" + projectSettings.CurrencySymbol + "/" + row.ReportingUnit.Symbol + ")" : row.UtilityName;
                // For example, a cost of 1200 over a usage of 8000 gives 0.15, which the "n2"
                // format shows as 0.15.
                series.DataPoints.Add( new DataPoint<string, double>( argument, row.SumMaxCost.ToDouble() / usage ) );
            }
            chartData.DataSeries.Add( series );
            // HasData is false when every row had zero usage, even though the response had data.
            chartData.HasData = series.DataPoints.Count > 0;
            return chartData;
        }

    }
}
