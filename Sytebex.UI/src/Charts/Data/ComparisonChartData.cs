/*
 * Builds two bar-chart datasets that compare the entities under a level by intensity per floor
 * area over 12 months: energy use per area and total cost per area. Each method requests rows from
 * ReportingServices and returns an empty ChartData when there are fewer than two rows. Otherwise
 * it fills unit placeholders in the resource title and axis strings and calls the inherited
 * PrepareTitles. It then sorts rows by intensity, highest first, and emits one single-point bar
 * series per row. HasData ends true only if at least one computed value is non-zero.
 */
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.QuickCharts;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Database;
using static Sytebex.Data.Reporting.QuickCharts.BillItemDataSet;
using Resources = Sytebex.UI.Infrastructure.Resources.Strings;
using Sytebex.UI.Infrastructure.Extensions;
using System.Collections.Generic;


namespace Sytebex.UI.Charts.Data {
    public class ComparisonChartData : ChartDataBase {

        /// <summary>
        /// Energy-consumption version: asks for actual-scenario consumption bill items for the last
        /// 12 months at the requested level and id.
        /// </summary>
        public static ChartData GetComparisonChartData1(ChartDataRequest chartDataRequest) {
            var request = new BillItemDataSet.Request {
                UtilityBaseType = UtilityBaseType.Energy,
                Level = chartDataRequest.Level,
                NormalizationMethod = chartDataRequest.NormalizationMethod,
                ScenarioType = ScenarioType.Actual,
                PeriodMonthCount = 12,
                TouType = TouType.Consumption,
                Id = chartDataRequest.Id
            };
            var response = Globals.CurrentDatabase.ReportingServices.GetBillItemData(request);
            // Fewer than two rows leaves nothing to compare, so a fresh ChartData is returned
            // without titles or series.
            if ( !( response.HasData ) || response.Rows.Count < 2 ) {
                return new ChartData();
            }
            var projectSettings = response.ProjectSettings;
            // Btu is swapped for kBtu and KJ for MJ. This replaces the unit on the response's
            // settings object, which is then used for the title, the symbols and the conversions
            // below.
            if ( projectSettings.EnergyConsumptionUnit.Name.Equals( "Btu" ) ) {
                projectSettings.EnergyConsumptionUnit = Globals.CurrentDatabase.ReportingServices.GetUnitByName( "kBtu" );
            }
            else if ( projectSettings.EnergyConsumptionUnit.Name.Equals( "KJ" ) ) {
                projectSettings.EnergyConsumptionUnit = Globals.CurrentDatabase.ReportingServices.GetUnitByName( "MJ" );
            }
            
            // The "{kBtu}" token is replaced by whatever unit symbol is now set, so with MJ the
            // titles show the MJ symbol.
            var replacementDictionary = new Dictionary<string, string>
            {
                {"{kBtu}", projectSettings.EnergyConsumptionUnit.Symbol},
                {"{sqFt}", projectSettings.AreaUnit.Symbol},
            };
            var chartData = new ChartData { IsCost = false };
            PrepareTitles( Resources.Chart_Comparison_of_ActualUsage.Replace( replacementDictionary ),
                            chartData, chartDataRequest, projectSettings, request.PeriodMonthCount);
            chartData.ChartAreasData.Add( new ChartAreaData {
                Name = "ChartArea",
                AxisYTitle = "{kBtu}/{sqFt}".Replace( replacementDictionary ),
                AxisYLabelFormat = "n0"
            } );
            // Sorts on raw SumMaxUsage / SquareArea before any unit conversion; rows with zero
            // area get key 0, and ties fall back to the larger total usage.
            IOrderedEnumerable<Row> rows = response.Rows.OrderByDescending( x => x.SquareArea == 0 ? 0 : x.SumMaxUsage / x.SquareArea ).ThenByDescending( x => x.SumMaxUsage );
            var hasData = false;
            var seriesIndex = 0;
            // Each row becomes its own series, named Series1, Series2 and so on in sorted order,
            // so every bar is a separate series with its legend hidden.
            foreach ( Row row in rows ) {
                seriesIndex++;
                var series = new SeriesData { Name = "Series" + seriesIndex, Title = "{kBtu}/{sqFt}".Replace( replacementDictionary ) };
                series.ViewType = DevExpress.XtraCharts.ViewType.Bar;
                series.ShowLegend = false;
                // Example: 50,000 usage over 10,000 area gives 5 in the chosen units; zero area
                // gives 0, which does not count as data.
                var value = row.SquareArea == 0 ? 0 : row.SumMaxUsage.ConvertTo( projectSettings.EnergyConsumptionUnit ) / row.SquareArea.ConvertTo( projectSettings.AreaUnit );
                if ( value != 0 ) {
                    hasData = true;
                }
                series.DataPoints.Add( new DataPoint<string, double>( NotANumberName( row.Name ), value ) );
                chartData.DataSeries.Add( series );
            }
            chartData.HasData = hasData;
            return chartData;
        }

        private static string NotANumberName(string name) {
            double number;
            if ( double.TryParse( name.Trim(), out number ) ) {
                return "\u00A0" + name;
            }
            return name;
        }

        /// <summary>
        /// Cost version: requests bill totals with no utility base type set, so the comparison is
        /// on total cost per area.
        /// </summary>
        public static ChartData GetComparisonChartData2(ChartDataRequest chartDataRequest) {
            var request = new BillData.Request {
                UtilityBaseType = null,
                Level = chartDataRequest.Level,
                NormalizationMethod = chartDataRequest.NormalizationMethod,
                ScenarioType = ScenarioType.Actual,
                PeriodMonthCount = 12,
                Id = chartDataRequest.Id
            };
            var response = Globals.CurrentDatabase.ReportingServices.GetBillData( request );
            // Same two-row minimum as the energy version.
            if ( !( response.HasData ) || response.Rows.Count < 2 ) {
                return new ChartData();
            }
            var projectSettings = response.ProjectSettings;
            var replacementDictionary = new Dictionary<string, string>
            {
                {"{$}", projectSettings.CurrencySymbol},
                {"{sqFt}", projectSettings.AreaUnit.Symbol},
            };
            var chartData = new ChartData { IsCost = true, CurrencySymbol = projectSettings.CurrencySymbol };
            PrepareTitles( Resources.Chart_Comparison_of_ActualMoney.Replace( replacementDictionary ),
                            chartData, chartDataRequest, projectSettings, request.PeriodMonthCount);
            chartData.ChartAreasData.Add( new ChartAreaData {
                Name = "ChartArea",
                AxisYTitle = "{$}/{sqFt}".Replace( replacementDictionary ),
                AxisYLabelFormat = "C",
                AxisYLabelPrecision = 2
            } );
            // TotalCost is converted to double for the ratio; zero-area rows sort as 0, and ties
            // fall back to the higher total cost.
            IOrderedEnumerable<BillData.Row> rows = response.Rows.OrderByDescending( x => x.SquareArea == 0 ? 0 : x.TotalCost.ToDouble() / x.SquareArea ).ThenByDescending( x => x.TotalCost );
            var hasData = false;
            var seriesIndex = 0;
            foreach ( BillData.Row row in rows ) {
                seriesIndex++;
                // ValueFormat "n2" shows each bar value with two decimals, matching the currency
                // axis precision set above.
                var series = new SeriesData { Name = "Series" + seriesIndex, Title = "{$}/{sqFt}".Replace( replacementDictionary ), ValueFormat = "n2" };
                series.ViewType = DevExpress.XtraCharts.ViewType.Bar;
                series.ShowLegend = false;
                // Only the area is converted to the project unit; cost is used as is. Example:
                // 20,000 over 8,000 area gives 2.5.
                var value = row.SquareArea == 0 ? 0 : row.TotalCost.ToDouble() / row.SquareArea.ConvertTo( projectSettings.AreaUnit );
                if ( value != 0 ) {
                    hasData = true;
                }
                series.DataPoints.Add( new DataPoint<string, double>( NotANumberName( row.Name ), value ) );
                chartData.DataSeries.Add( series );
            }
            chartData.HasData = hasData;
            return chartData;
        }

    }
}
