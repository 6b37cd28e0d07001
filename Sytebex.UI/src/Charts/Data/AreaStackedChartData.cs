/*
 * Builds the data for a chart of the last twelve months of actual waste consumption, with one
 * stacked-area series per utility. It sends a request to the current database's reporting services
 * and walks the returned rows in order. Each change of utility id starts a new series, and each
 * row adds a point dated to the last day of its month. Each month not yet seen adds one x-axis
 * label.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.XtraCharts;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using static Sytebex.Data.Reporting.QuickCharts.BillItemDataByUtilityMonth;
using Sytebex.UI.Infrastructure.Extensions;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.UI.Charts.Data
{
	class AreaStackedChartData : ChartDataBase
	{
		public static ChartData GetAreaChartData1(ChartDataRequest chartDataRequest)
		{
			Sytebex.Data.Reporting.QuickCharts.BillItemDataByUtilityMonth.Request req = new Sytebex.Data.Reporting.QuickCharts.BillItemDataByUtilityMonth.Request
			{
				UtilityBaseType = Sytebex.Data.Model.UtilityBaseType.Waste,
				Level = chartDataRequest.Level,
				NormalizationMethod = chartDataRequest.NormalizationMethod,
				ScenarioType = ScenarioType.Actual,
				PeriodMonthCount = 12,
				TouType = TouType.Consumption,
				Id = chartDataRequest.Id
			};

			Sytebex.Data.Reporting.QuickCharts.BillItemDataByUtilityMonth.BillItemDataByUtilityMonthResponse reportingServicesResponse = Globals.CurrentDatabase.ReportingServices.GetBillItemDataByUtilityMonth(req);

			if (!reportingServicesResponse.HasData)
			{
				return new ChartData();
			}

			ProjectSettings projectSettings = reportingServicesResponse.ProjectSettings;

			var culture = Strings.Culture ?? CultureInfo.CurrentCulture;

			var paramDic = new Dictionary<string, string> { { "{waste}", projectSettings.WasteConsumptionUnit.Symbol } };
			ChartData chartData = new ChartData
			{
				Title = Sytebex.UI.Infrastructure.Resources.Strings.AreaStackedChartData_GetAreaChartData1_Last_12_Months_Garbage.Replace(paramDic),
				IsCost = false
			};
			// Takes the y-axis title from the first row's reporting unit, so a response flagged
			// HasData must carry at least one row.
			chartData.ChartAreasData.Add(new ChartAreaData { AxisYTitle = reportingServicesResponse.Rows[0].ReportingUnit.Symbol });

			long currentUtilityId = -1;
			SeriesData currentSeries = null;
			var i = 0;

			List<DateTime> x = new List<DateTime>();

			bool hasData = false;

			for (var row = 1; row <= reportingServicesResponse.Rows.Count; row++)
			{
				Sytebex.Data.Reporting.QuickCharts.BillItemDataByUtilityMonth.Row dataRow = reportingServicesResponse.Rows[row - 1];
				// A new series starts whenever UtilityId differs from the previous row's, so rows
				// must arrive grouped by utility; a utility that reappears later would start a
				// second series.
				if (currentUtilityId != dataRow.UtilityId)
				{
					currentUtilityId = dataRow.UtilityId;
					// The prefix increment yields Series1, Series2 and so on, and these names stay
					// unique because BindData looks series up by Name.
					currentSeries = new SeriesData { Name = "Series" + ++i, Title = dataRow.UtilityName, ViewType = ViewType.StackedArea};
					chartData.DataSeries.Add(currentSeries);
				}
				// Points sit on the last day of their month; for example, February of a leap year
				// maps to day 29.
				var axisXValue = new DateTime(dataRow.Year, dataRow.Month, DateTime.DaysInMonth(dataRow.Year, dataRow.Month));
				currentSeries.DataPoints.Add(new DataPoint<DateTime, double>(axisXValue, dataRow.SumMaxUsage.ConvertTo(dataRow.ReportingUnit)));

				// HasData ends true only if some row has nonzero usage, although all-zero months
				// still get points.
				if (dataRow.SumMaxUsage != 0)
				{
					hasData = true;
				}

				// One label per month is kept, even when several utilities report that month.
				if(!x.Contains(axisXValue))
				{
					var monthName = culture.DateTimeFormat.GetAbbreviatedMonthName(axisXValue.Month);
					chartData.ChartAreasData[0].AxisXCustomLabels.Add(new CustomLabel(string.Format("{0}-{1}", monthName, axisXValue.Year), axisXValue));
					x.Add(axisXValue);
				}
			}

			chartData.HasData = hasData;
			return chartData;
		}
	}
}
