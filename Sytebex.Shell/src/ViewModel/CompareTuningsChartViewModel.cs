/*
 * Builds the data behind two side-by-side comparison charts for one meter: one from actual bills
 * and weather, and one from typical-meteorological-year (TMY) grid rows. Each chart plots
 * pre-retrofit and post-retrofit series. UpdateChart clears both ChartData objects and dispatches
 * on the parent's chart kind to a pair of builders. Each builder adds an axis area, creates its
 * series and calls a per-tuning calculator for each tuning that has the needed terms. The
 * calculators read bills, weather, degree days, variable values and regression members from the
 * parent view model, and divide usage by days so periods of different length compare. The four
 * X-extent properties are shared state: both tunings in a pass widen them in turn, and the minimap
 * reads them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Modifications;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Model;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Utils;
using Sytebex.UI.Charts;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.Shell.ViewModel
{
	/// <summary>
	/// View model for every TuningsChart control
	/// </summary>
	public class CompareTuningsChartViewModel
	{
		/// <summary>
		/// The owning comparison view model. Every input (bills, weather, tunings, TMY grid rows,
		/// excluded bill IDs, display unit) is read through it at build time, so the charts reflect
		/// its state when UpdateChart runs.
		/// </summary>
		private CompareTuningsViewModel parentViewModel;

		/// <summary>
		/// Information for building the tunings chart
		/// </summary>
		public ChartData TuningsChartData { get; private set; }

		/// <summary>
		/// Information for building the TMY chart
		/// </summary>
		public ChartData TMYChartData { get; private set; }

		/// <summary>
		/// Maximum X value in the tunings chart (for determining zoom level for minimap)
		/// </summary>
		public double TuningsMaxX { get; private set; }

		/// <summary>
		/// Minimum X value in the tunings chart (for determining zoom level for minimap)
		/// </summary>
		public double TuningsMinX { get; private set; }

		/// <summary>
		/// Maximum X value in the TMY chart (for determining zoom level for minimap)
		/// </summary>
		public double TMYMaxX { get; private set; }

		/// <summary>
		/// Minimum X value in the TMY chart (for determining zoom level for minimap)
		/// </summary>
		public double TMYMinX { get; private set; }


		/// <summary>
		/// Create a new tunings chart view model
		/// </summary>
		/// <param name="parent">The tunings view model that owns this chart</param>
		public CompareTuningsChartViewModel(CompareTuningsViewModel parent)
		{
			parentViewModel = parent;

			// Both charts start untitled. UpdtaeChartTitle fills the titles once a meter with a
			// utility is set, and the same font settings on both keep the two titles alike.
			TuningsChartData = new ChartData
			{
				Title = string.Empty,
				TitleFont = new Font("Tahoma", 9)
			};

			TMYChartData = new ChartData
			{
				Title = string.Empty,
				TitleFont = new Font("Tahoma", 9)
			};

			// Each chart builder resets these extents before its pass, so the zero values only
			// matter before the first UpdateChart call.
			TuningsMaxX = 0.0;
			TuningsMinX = 0.0;
			TMYMaxX = 0.0;
			TMYMinX = 0.0;
		}

		/// <summary>
		/// Updates the chart title, which includes the Meter name and whether TMY is used.
		/// </summary>
		public void UpdtaeChartTitle()
		{
			// Titles are only rewritten when the meter and its utility are both present, because
			// both title builders read the utility type. Otherwise the previous titles, empty at
			// construction, are kept.
			if (parentViewModel.Meter?.Utility != null)
			{
				TuningsChartData.Title = GetActualTitle();
				TMYChartData.Title = GetTMYTitle();
			}
		}

		/// <summary>
		/// Updates the chart.  Creates a chart area for both pre-retrofit and post-retrofit, and puts all data series into the correct area.
		/// </summary>
		public void UpdateChart()
		{
			// The previous cursor state is saved so the finally block can put it back even if a
			// builder throws.
			bool oldusewaitcursor = System.Windows.Forms.Application.UseWaitCursor;
			Cursor oldcurrentcursor = Cursor.Current;
			System.Windows.Forms.Application.UseWaitCursor = true;
			Cursor.Current = Cursors.WaitCursor;
			// Pumps pending messages so the wait cursor is shown before the long chart build
			// blocks the UI thread.
			System.Windows.Forms.Application.DoEvents();

			try
			{
				// Both charts are emptied first because every builder only appends areas and
				// series. The time builders also reach the chart area by index 0, which after
				// clearing is the area they add themselves.
				TuningsChartData.ChartAreasData.Clear();
				TuningsChartData.DataSeries.Clear();

				TMYChartData.ChartAreasData.Clear();
				TMYChartData.DataSeries.Clear();

				// Each kind fills the actual-weather chart first and then its TMY counterpart.
				// Since both charts were cleared above, a kind with no case here leaves them
				// empty.
				switch (parentViewModel.TuningsChart.ChartKind)
				{
					case TuningChartKind.Time:
						TimeChart();
						TMYTimeChart();
						break;
					case TuningChartKind.CoolingDD:
						CddChart();
						TMYCddChart();
						break;
					case TuningChartKind.HeatingDD:
						HddChart();
						TMYHddChart();
						break;
					case TuningChartKind.OutdoorTemp:
						OutdoorTempChart();
						TMYOutdoorTempChart();
						break;
					case TuningChartKind.Variable:
						VariableChart();
						break;
				}

				// Titles are refreshed after the data so they follow the current meter on every
				// rebuild.
				UpdtaeChartTitle();
			}
			finally
			{
				// Restores both the application-wide flag and the current cursor saved above,
				// whether or not a builder threw.
				System.Windows.Forms.Application.UseWaitCursor = oldusewaitcursor;
				Cursor.Current = oldcurrentcursor;
			}
		}


		private void VariableChart()
		{
		}

		/// <summary>
		/// Calculates the weather average (high and low) for the given time range.
		/// </summary>
		/// <param name="startDate">Start date for range</param>
		/// <param name="endDate">End date for range</param>
		/// <returns>Average of the high and low values</returns>
		private double GetWeatherAverage(DateTime startDate, DateTime endDate)
		{
			// Stays 0 when no weather day falls in the range, so such a bill plots at 0 degrees.
			double avTemp = 0;

			// Both bounds are inclusive, matching the bill day counts used elsewhere, which add
			// one to the date difference.
			List<WeatherDay> list = parentViewModel.WeatherDays.Where(x => x.Date >= startDate && x.Date <= endDate).ToList();
			if(list != null && list.Count > 0)
			{
				List<double> highTemps = list.Select(x => x.HighTemperature).ToList();
				List<double> lowTemps = list.Select(x => x.LowTemperature).ToList();
				// Averages the highs and the lows separately, takes their midpoint, then converts
				// to the project's display temperature unit. Example: highs 80 and 70 average 75,
				// lows 60 and 50 average 55, giving 65 before conversion.
				avTemp = UnitConversionHelpers.ConvertToDisplay(((highTemps.Average() + lowTemps.Average()) / 2.0), CacheManager.ProjectSettings.TemperatureUnit);
			}

			return avTemp;
		}

		/// <summary>
		/// Calculates average for the given month.
		/// </summary>
		/// <param name="month">Month for which weather data is gathered</param>
		/// <returns>Average of the high and low values</returns>
		private double GetTMYWeatherAverage(int month)
		{
			double avTemp = 0;

			// Matches on month number only, so days of that month from every year in the TMY data
			// are pooled into one average.
			List<WeatherDay> list = parentViewModel.TMYWeatherDays.Where(x => x.Date.Month == month).ToList();
			if(list != null && list.Count > 0)
			{
				List<double> highTemps = list.Select(x => x.HighTemperature).ToList();
				List<double> lowTemps = list.Select(x => x.LowTemperature).ToList();
				// Same midpoint of mean high and mean low as GetWeatherAverage, converted to the
				// display temperature unit. Returns 0 when the month has no TMY days.
				avTemp = UnitConversionHelpers.ConvertToDisplay(((highTemps.Average() + lowTemps.Average()) / 2.0), CacheManager.ProjectSettings.TemperatureUnit);
			}

			return avTemp;
		}

		/// <summary>
		/// Calculates data to populate the oudoor temperature chart.
		/// </summary>
		/// <param name="series1">Chart data for current retrofit</param>
		/// <param name="tuning">Current tuning</param>
		private void OutdoorTempChartCalcTMYData(SeriesData series1, Tuning tuning)
		{

			//current retrofit
			for(int i = 1; i <= 12; i++)
			{
				// Assumes the TMY grid holds at least twelve rows, with row i - 1 belonging to
				// month i, since the weather average is taken for month i.
				TuningsTMYitem item = parentViewModel.TMYTuningGridItems[i - 1];

				double temp = GetTMYWeatherAverage(i);
				// With a demand tuning, usage is plotted per bill. Otherwise it is plotted per day
				// of the TMY period.
				int numDays = tuning.TouType == TouType.Demand ? 1 : item.Days;
				// Uses the modified value of whichever side the tuning belongs to. Example: a
				// 30-day row with a modified value of 900 plots at 30. The value is taken as
				// stored, with no unit conversion here.
				double usage = (tuning.TuningType == TuningType.PreRetrofit ? item.PreRetrofitMod : item.PostRetrofitMod) / numDays;

				// The point is labeled with the first three characters of the period text, so
				// TMYPeriod must be at least three characters long.
				DataPoint<double, double> dataPoint = new DataPoint<double, double>(temp, usage)
				{
					Tag = item.TMYPeriod.Substring(0, 3)
				};
				series1.DataPoints.Add(dataPoint);

				// Widens the shared TMY extents. The caller resets them to 0 first, so the minimum
				// only moves below 0 for a negative temperature.
				if(temp > TMYMaxX)
				{
					TMYMaxX = temp;
				}

				if(temp < TMYMinX)
				{
					TMYMinX = temp;
				}
			}

			TMYChartData.DataSeries.Add(series1);
		}


		/// <summary>
		/// Creates chart for outdoor temperatures.
		/// </summary>
		private void TMYOutdoorTempChart()
		{
			// Y axis shows display units per day; X axis shows average temperature in the
			// project's temperature unit.
			TMYChartData.ChartAreasData.Add(new ChartAreaData
			{
				Name = "ChartArea",
				AxisYTitle = $"{parentViewModel.DisplayUnit.Symbol}{Properties.Resources.Chart_PerDay}",
				AxisYLabelFormat = "N",
				AxisYLabelPrecision = 0,
				AxisXTitle = string.Format(Properties.Resources.Chart_Temperature, "°" + CacheManager.ProjectSettings.TemperatureUnit.Name)
			});

			// Both TMY outdoor-temperature series are scatter points; no fit line is drawn for
			// this kind.
			SeriesData series1 = new SeriesData
			{
				Name = "Pre-Retrofit Actual",
				Title = Properties.Resources.Chart_PreRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PreRetrofit),
				ViewType = ViewType.Point
			};

			SeriesData series2 = new SeriesData
			{
				Name = "Post-Retrofit Actual",
				Title = Properties.Resources.Chart_PostRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PostRetrofit),
				ViewType = ViewType.Point
			};
			// Reset to 0 rather than to extreme values, so the resulting range always includes 0.
			TMYMinX = 0;
			TMYMaxX = 0;

			// Pre-retrofit runs first. Both calls widen the same TMY extents, so the final range
			// covers both tunings.
			OutdoorTempChartCalcTMYData(series1, parentViewModel.PreRetrofitTuning);
			OutdoorTempChartCalcTMYData(series2, parentViewModel.PostRetrofitTuning);

			TMYChartData.HasData = true;
		}

		/// <summary>
		/// Calculates data to populate the oudoor temperature chart.
		/// </summary>
		/// <param name="series1">Chart data for current retrofit</param>
		/// <param name="tuning">Current tuning</param>
		private void OutdoorTempChartCalcTuningData(SeriesData series1, List<Bill> bills, IList<long> excludedBillIDs, Tuning tuning)
		{

			//current retrofit
			for(int i = 0; i < bills.Count(); i++)
			{
				Bill bill = bills[i];

				// X is the average temperature over the bill's dates, both ends included.
				double temp = GetWeatherAverage(bill.StartDate, bill.EndDate);
				// Inclusive day count: a bill from the 1st to the 31st has a difference of 30 days
				// plus one, so 31. Demand tunings use 1, so the value is plotted per bill.
				double numDays = tuning.TouType == TouType.Demand ? 1 : (bill.EndDate.Subtract(bill.StartDate).TotalDays + 1);
				// A bill with no usage for the selected TOU type and period counts as 0. Example:
				// 3100 in display units over 31 days plots at 100 per day.
				double usage = UnitConversionHelpers.ConvertToDisplay(BillExtensions.GetUsage(bill, parentViewModel.TouType, parentViewModel.TouPeriod).GetValueOrDefault(), parentViewModel.DisplayUnit) / numDays;

				// Tagging with the end date lets each point be traced back to its bill.
				DataPoint<double, double> dataPoint = new DataPoint<double, double>(temp, usage)
				{
					Tag = bill.EndDate
				};
				series1.DataPoints.Add(dataPoint);

				// Updates the shared extents that OutdoorTempChart reset to 0, so the pre and post
				// bills together set the minimap range.
				if(temp > TuningsMaxX)
				{
					TuningsMaxX = temp;
				}

				if(temp < TuningsMinX)
				{
					TuningsMinX = temp;
				}
			}

			TuningsChartData.DataSeries.Add(series1);
		}

		/// <summary>
		/// Creates chart for outdoor temperatures.
		/// </summary>
		private void OutdoorTempChart()
		{
			// Same axis setup as the TMY outdoor chart, so the two panels read alike.
			TuningsChartData.ChartAreasData.Add(new ChartAreaData
			{
				Name = "ChartArea",
				AxisYTitle = $"{parentViewModel.DisplayUnit.Symbol}{Properties.Resources.Chart_PerDay}",
				AxisYLabelFormat = "N",
				AxisYLabelPrecision = 0,
				AxisXTitle = string.Format(Properties.Resources.Chart_Temperature, "°" + CacheManager.ProjectSettings.TemperatureUnit.Name)
			});

			SeriesData series1 = new SeriesData
			{
				Name = "Pre-Retrofit Actual",
				Title = Properties.Resources.Chart_PreRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PreRetrofit),
				ViewType = ViewType.Point
			};

			SeriesData series2 = new SeriesData
			{
				Name = "Post-Retrofit Actual",
				Title = Properties.Resources.Chart_PostRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PostRetrofit),
				ViewType = ViewType.Point
			};
			// Reset to 0, not to extremes, so the actual-weather range always includes 0.
			TuningsMinX = 0;
			TuningsMaxX = 0;

			// Each call uses its own bill slice and tuning, while the shared extents accumulate
			// across both.
			OutdoorTempChartCalcTuningData(series1, PreRetrofitBills(), parentViewModel.PreRetrofitExcludedBillIDs, parentViewModel.PreRetrofitTuning);
			OutdoorTempChartCalcTuningData(series2, PostRetrofitBills(), parentViewModel.PostRetrofitExcludedBillIDs, parentViewModel.PostRetrofitTuning);

			TuningsChartData.HasData = true;
		}

		/// <summary>
		/// Gathers the averages, regression coefficients and per-bill values of all independent variable equation members.
		/// </summary>
		/// <param name="tuneBills">Bills to use when calculating</param>
		private void GetVariableAveragesAndRegressions(out IList<double> averages, out IList<double> regressions, out IList<IList<double>> variableBillValues, IList<Bill> tuneBills, Tuning tuning, IList<bool> isIncludes, IList<long> excludeList = null)
		{
			// Three parallel lists, with one entry per variable member kept by the filter below,
			// in member order. Callers index all three by the same position.
			averages = new List<double>();
			regressions = new List<double>();
			variableBillValues = new List<IList<double>>();

			// A null exclude list means no variable is filtered out.
			if(excludeList == null)
			{
				excludeList = new List<long>();
			}

			// Only Variable members whose variable Id is not excluded are used, so averages,
			// coefficients and per-bill lists stay aligned.
			foreach(TuningEquationMember mbr in tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable && !excludeList.Contains(x.Variable.Id)))
			{
				Variable v = mbr.Variable;

				IList<VariableRegister> registers = v.VariableRegisterItems;
				// Per-bill values for this variable, computed from its registers sorted by end
				// date; the last argument selects demand handling. The loop below reads them by
				// bill position.
				IList<double> billValues = TuningCalculator.CalculateVariables(tuneBills, registers.OrderBy(x => x.EndDate).ToList(), v.FirstReadingStartDate, parentViewModel.TouType == TouType.Demand);

				List<double> billValues2 = new List<double>();
				// Keeps only values of included bills for the average. Example: values 10, 20 and
				// 60 with the middle bill excluded average (10 + 60) / 2 = 35.
				for(int i = 0; i < isIncludes.Count; i++)
				{
					if(isIncludes[i])
					{
						billValues2.Add(billValues[i]);
					}
				}

				// Falls back to 0 when every bill is excluded, which keeps Average from throwing
				// on an empty list.
				double average = billValues2.Count > 0 ? billValues2.Average() : 0;
				// The full per-bill list, excluded bills included, is returned, since callers
				// compute an adjusted value for every plotted bill.
				variableBillValues.Add(billValues);
				averages.Add(average);
				regressions.Add(mbr.RegressionCoefficient);
			}
		}

		/// <summary>
		/// Averages a dictionary containing variable equation members and the bill usage.
		/// </summary>
		/// <param name="averages">Average usage for each TEM in the dictionary</param>
		/// <param name="regressions">Regression coefficients for each TEM in the dictionary</param>
		/// <param name="variableBillValues">Dictionary containing TEMs and the bills that belong to different tunings (pre, post, TMY)</param>
		private void GetVariableAveragesAndRegressions(out IList<double> averages, out IList<double> regressions, IDictionary<TuningEquationMember, IList<double>> variableBillValues, Tuning tuning, IList<long> excludeList = null)
		{
			averages = new List<double>();
			regressions = new List<double>();

			if(excludeList == null)
			{
				excludeList = new List<long>();
			}

			// Same filter as the bill-based overload, so the order matches members taken from the
			// tuning in the same order.
			foreach(TuningEquationMember mbr in tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable && !excludeList.Contains(x.Variable.Id)))
			{
				// Averages every stored value for the member, with no include flags. The member
				// must be a key in the dictionary, or the indexer throws.
				double average = variableBillValues[mbr].Count > 0 ? variableBillValues[mbr].Average() : 0;

				averages.Add(average);
				regressions.Add(mbr.RegressionCoefficient);
			}
		}

		/// <summary>
		/// Finds the first member of the given degree-day kind and returns two things: the average
		/// of its included degree days in display units, and its coefficient. Both stay 0 when the
		/// tuning has no such member or no value is included, which drops the degree-day term from
		/// callers' sums. A null include list keeps every value.
		/// </summary>
		private void GetDDAverageAndRegression(out double ddAverage, out double ddRegression, IList<double> degreeDays, Tuning tuning, TuningEquationMemberKind memberKind, IList<bool> isIncludes = null)
		{
			ddAverage = 0;
			ddRegression = 0;

			TuningEquationMember mbr = tuning.TuningEquationMembers.FirstOrDefault(x => x.TuningEquationMemberKind == memberKind);
			if(mbr != null)
			{
				List<double> dds = new List<double>();

				for(int i = 0; i < degreeDays.Count; i++)
				{
					// Include flags are read at the same index as the degree days, so there must
					// be at least as many flags as values.
					if(isIncludes == null || isIncludes[i])
					{
						dds.Add(degreeDays[i]);
					}
				}

				if(dds.Count > 0)
				{
					// Example: included values 100 and 200 average 150, which is then scaled by
					// the temperature unit's multiplier for display.
					ddAverage = UnitConversionHelpers.ConvertToDisplay(dds.Average(), CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
					ddRegression = mbr.RegressionCoefficient;
				}
			}
		}

		/// <summary>
		/// Calculates the TMY points and fit line of a tuning for the CDD chart.
		/// </summary>
		private void CddChartCalcTMYData(SeriesData series1, SeriesData series2, Tuning tuning)
		{
			double ddAverage, ddRegression;
			TuningType tuningType = tuning.TuningType;
			// The heating series and heating member feed the correction term below, while cooling
			// degree days from the grid rows go on the X axis.
			IList<double> tmyDDs = tuningType == TuningType.PreRetrofit ? parentViewModel.TmyPreRetrofitHtgDD : parentViewModel.TmyPostRetrofitHtgDD;
			GetDDAverageAndRegression(out ddAverage, out ddRegression, tmyDDs, tuning, TuningEquationMemberKind.Heating);

			IList<double> independentAverages, independentRegressions;
			GetVariableAveragesAndRegressions(out independentAverages, out independentRegressions, parentViewModel.TMYVariableValues, tuning);
			// Per-row variable values for every Variable member, in tuning order. With no exclude
			// list this matches the order of independentAverages, and entry j of each list belongs
			// to grid row j.
			List<IList<double>> billValues = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable).Select(x => parentViewModel.TMYVariableValues[x]).ToList();


			// Local extents for this tuning only, used for the two fit-line end points. They start
			// at opposite extremes so the first row sets both.
			double ddMaxXActual = double.MinValue;
			double ddMinXActual = double.MaxValue;

			double totalNumOfDays = 0;
			double totalCountWithoutExcludes = 0;

			for(int j = 0; j < parentViewModel.TMYTuningGridItems.Count; j++)
			{
				TuningsTMYitem item = parentViewModel.TMYTuningGridItems[j];

				double degreeDayVal = tuningType == TuningType.PreRetrofit ? item.PreRetrofitCDD.GetValueOrDefault() : item.PostRetrofitCDD.GetValueOrDefault();
				double otherDegreeDayVal = tuningType == TuningType.PreRetrofit ? item.PreRetrofitHDD.GetValueOrDefault() : item.PostRetrofitHDD.GetValueOrDefault();
				int numOfDays = tuning.TouType == TouType.Demand ? 1 : item.Days;

				// Adds heating coefficient × (average − row value) / days. Example: coefficient 2,
				// average 300, row HDD 240 and 30 days give 2 × (10 − 8) = 4.
				double independentCalc = ddRegression * (ddAverage / numOfDays - otherDegreeDayVal / numOfDays);

				for(int i = 0; i < independentAverages.Count; i++)
				{
					// Each independent variable is normalized the same way: coefficient × (average
					// − period value) / days. billValues[i] is looked up per member, in the order
					// of the members filtered in GetVariableAveragesAndRegressions.
					independentCalc += independentRegressions[i] * ((independentAverages[i] / numOfDays) - (billValues[i][j] / numOfDays));
				}

				// Y is the row's modified value per day plus the corrections. Continuing the
				// example: 900 / 30 = 30, plus 4, plots 34 at X = row CDD / 30.
				double estimate = (tuningType == TuningType.PreRetrofit ? item.PreRetrofitMod : item.PostRetrofitMod) / numOfDays + independentCalc;

				DataPoint<double, double> dataPoint = new DataPoint<double, double>(degreeDayVal / numOfDays, estimate)
				{
					Tag = item.TMYPeriod.Substring(0, 3)
				};
				series1.DataPoints.Add(dataPoint);

				if(degreeDayVal / numOfDays > ddMaxXActual)
				{
					ddMaxXActual = degreeDayVal / numOfDays;
				}

				if(degreeDayVal / numOfDays < ddMinXActual)
				{
					ddMinXActual = degreeDayVal / numOfDays;
				}

				// The shared TMY extents cover both tunings, since TMYCddChart resets them once
				// before the two calls.
				if(degreeDayVal / numOfDays > TMYMaxX)
				{
					TMYMaxX = degreeDayVal / numOfDays;
				}

				if(degreeDayVal / numOfDays < TMYMinX)
				{
					TMYMinX = degreeDayVal / numOfDays;
				}

				// Every grid row counts here, so avDays is the mean row length; under demand it is
				// 1.
				totalNumOfDays += numOfDays;
				totalCountWithoutExcludes++;
			}

			double avDays = totalCountWithoutExcludes > 0 ? totalNumOfDays / totalCountWithoutExcludes : 1;
			// The fit line's value at X = 0 is the baseload coefficient plus each non-X term at
			// its average per average day. Its slope is the cooling coefficient.
			double fitlineVal = ddRegression * (ddAverage / avDays);
			for(int i = 0; i < independentAverages.Count; i++)
			{
				fitlineVal += independentRegressions[i] * (independentAverages[i] / avDays);
			}

			double intercept = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Baseload).FirstOrDefault()?.RegressionCoefficient ?? 0;
			double coolingSlope = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling).FirstOrDefault()?.RegressionCoefficient ?? 0;
			double yIntercept = intercept + fitlineVal;

			// Two points at this tuning's smallest and largest X are enough to draw the straight
			// fit line.
			series2.DataPoints.Add(new DataPoint<double, double>(ddMinXActual, yIntercept + ddMinXActual * coolingSlope));
			series2.DataPoints.Add(new DataPoint<double, double>(ddMaxXActual, yIntercept + ddMaxXActual * coolingSlope));

			// Points and line for this tuning are added as a pair, pre-retrofit first when both
			// exist.
			TMYChartData.DataSeries.Add(series1);
			TMYChartData.DataSeries.Add(series2);
		}

		/// <summary>
		/// Calculates the TMY points and fit line of a tuning for the HDD chart.
		/// </summary>
		private void HddChartCalcTMYData(SeriesData series1, SeriesData series2, Tuning tuning)
		{
			double ddAverage, ddRegression;
			TuningType tuningType = tuning.TuningType;
			// Mirrors the CDD TMY calculation with the kinds swapped. Cooling degree days and the
			// cooling member give the correction term, heating degree days go on the X axis, and
			// the heating coefficient is the slope.
			IList<double> tmyDDs = tuningType == TuningType.PreRetrofit ? parentViewModel.TmyPreRetrofitClgDD : parentViewModel.TmyPostRetrofitClgDD;
			GetDDAverageAndRegression(out ddAverage, out ddRegression, tmyDDs, tuning, TuningEquationMemberKind.Cooling);

			IList<double> independentAverages, independentRegressions;
			GetVariableAveragesAndRegressions(out independentAverages, out independentRegressions, parentViewModel.TMYVariableValues, tuning);
			List<IList<double>> billValues = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable).Select(x => parentViewModel.TMYVariableValues[x]).ToList();


			double ddMaxXActual = double.MinValue;
			double ddMinXActual = double.MaxValue;

			double totalNumOfDays = 0;
			double totalCountWithoutExcludes = 0;

			for(int j = 0; j < parentViewModel.TMYTuningGridItems.Count; j++)
			{
				TuningsTMYitem item = parentViewModel.TMYTuningGridItems[j];

				double degreeDayVal = tuningType == TuningType.PreRetrofit ? item.PreRetrofitHDD.GetValueOrDefault() : item.PostRetrofitHDD.GetValueOrDefault();
				double otherDegreeDayVal = tuningType == TuningType.PreRetrofit ? item.PreRetrofitCDD.GetValueOrDefault() : item.PostRetrofitCDD.GetValueOrDefault();
				int numOfDays = tuning.TouType == TouType.Demand ? 1 : item.Days;

				// Example: cooling coefficient 1.5, average 90, row CDD 60 and 30 days add 1.5 ×
				// (3 − 2) = 1.5 to the per-day value.
				double independentCalc = ddRegression * (ddAverage / numOfDays - otherDegreeDayVal / numOfDays);

				for(int i = 0; i < independentAverages.Count; i++)
				{
					independentCalc += independentRegressions[i] * ((independentAverages[i] / numOfDays) - (billValues[i][j] / numOfDays));
				}

				double estimate = (tuningType == TuningType.PreRetrofit ? item.PreRetrofitMod : item.PostRetrofitMod) / numOfDays + independentCalc;

				DataPoint<double, double> dataPoint = new DataPoint<double, double>(degreeDayVal / numOfDays, estimate)
				{
					Tag = item.TMYPeriod.Substring(0, 3)
				};
				series1.DataPoints.Add(dataPoint);

				if(degreeDayVal / numOfDays > ddMaxXActual)
				{
					ddMaxXActual = degreeDayVal / numOfDays;
				}

				if(degreeDayVal / numOfDays < ddMinXActual)
				{
					ddMinXActual = degreeDayVal / numOfDays;
				}

				if(degreeDayVal / numOfDays > TMYMaxX)
				{
					TMYMaxX = degreeDayVal / numOfDays;
				}

				if(degreeDayVal / numOfDays < TMYMinX)
				{
					TMYMinX = degreeDayVal / numOfDays;
				}

				totalNumOfDays += numOfDays;
				totalCountWithoutExcludes++;
			}

			// Mean row length in days, or 1 when there are no rows. Under demand every row counts
			// as 1.
			double avDays = totalCountWithoutExcludes > 0 ? totalNumOfDays / totalCountWithoutExcludes : 1;
			double fitlineVal = ddRegression * (ddAverage / avDays);
			for(int i = 0; i < independentAverages.Count; i++)
			{
				fitlineVal += independentRegressions[i] * (independentAverages[i] / avDays);
			}

			double intercept = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Baseload).FirstOrDefault()?.RegressionCoefficient ?? 0;
			double heatingSlope = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating).FirstOrDefault()?.RegressionCoefficient ?? 0;
			double yIntercept = intercept + fitlineVal;

			// The line spans only this tuning's own X range, not the combined range held in
			// TMYMinX and TMYMaxX.
			series2.DataPoints.Add(new DataPoint<double, double>(ddMinXActual, yIntercept + ddMinXActual * heatingSlope));
			series2.DataPoints.Add(new DataPoint<double, double>(ddMaxXActual, yIntercept + ddMaxXActual * heatingSlope));

			TMYChartData.DataSeries.Add(series1);
			TMYChartData.DataSeries.Add(series2);
		}

		/// <summary>
		/// Calculates the actual points and fit line of a tuning for the HDD chart.
		/// </summary>
		private void HddChartCalcTuningData(SeriesData series1, SeriesData series2, List<Bill> bills, IList<long> excludedBillIDs, Tuning tuning)
		{
			// One flag per bill, false for bills on the excluded list. It drives the averages but
			// not which bills are plotted.
			bool[] isIncludes = new bool[bills.Count];
			for (int i = 0; i < bills.Count; i++)
			{
				isIncludes[i] = !excludedBillIDs.Contains(bills[i].Id);
			}

			// Balance points come from the tuning's heating and cooling members, or 0 when a
			// member is absent. Both degree-day lists are computed in one call.
			double heatingBalancePoint = tuning.TuningEquationMembers.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating)?.BalancePoint ?? 0;
			double coolingBalancePoint = tuning.TuningEquationMembers.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling)?.BalancePoint ?? 0;

			IList<double> heatingDegreeDays, coolingDegreeDays;
			// Yields one heating and one cooling value per bill, read by bill index below. The
			// meter's own demand delta-T limit is used when set, otherwise the project default.
			TuningCalculator.CalculateDegreeDays(bills, parentViewModel.WeatherDays, heatingBalancePoint, coolingBalancePoint, out heatingDegreeDays, out coolingDegreeDays, parentViewModel.Meter.DegreeDaysCalculationMethod, parentViewModel.Meter.MaxDeltaTDemand ?? CacheManager.ProjectSettings.TuningMaxDeltaTDemand, parentViewModel.TouType);

			double ddAverage, ddRegression;
			// The cooling series gives the correction term for this heating chart, averaged over
			// included bills only.
			GetDDAverageAndRegression(out ddAverage, out ddRegression, coolingDegreeDays, tuning, TuningEquationMemberKind.Cooling, isIncludes);

			IList<double> independentAverages, independentRegressions;
			IList<IList<double>> independentValues;
			// Variables are averaged over included bills, but per-bill values come back for all
			// bills.
			GetVariableAveragesAndRegressions(out independentAverages, out independentRegressions, out independentValues, bills, tuning, isIncludes);

			double ddMaxXActual = double.MinValue;
			double ddMinXactual = double.MaxValue;

			double totalNumOfDaysExcludingPartialPeriods = 0;
			double totalNumOfBillsWithoutExcludeOrPartialPeriods = 0;

			for (int i = 0; i < bills.Count(); i++)
			{
				Bill bill = bills[i];

				// Both degree-day values are scaled by the temperature unit's multiplier before
				// the per-day division.
				double degreeDayVal = UnitConversionHelpers.ConvertToDisplay(heatingDegreeDays[i], CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
				double otherDegreeDayVal = UnitConversionHelpers.ConvertToDisplay(coolingDegreeDays[i], CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
				double numOfDays = tuning.TouType == TouType.Demand ? 1 : (bill.EndDate.Subtract(bill.StartDate).TotalDays + 1);

				// Shifts each bill by the cooling effect relative to the average. Example:
				// coefficient 1.2, average 62, bill CDD 31 and 31 days give 1.2 × (2 − 1) = 1.2
				// added.
				double independentCalc = ddRegression * (ddAverage / numOfDays - otherDegreeDayVal / numOfDays);
				for(int j = 0; j < independentAverages.Count; j++)
				{
					independentCalc += independentRegressions[j] * ((independentAverages[j] / numOfDays) - (independentValues[j][i] / numOfDays));
				}

				// Y is actual usage per day in display units plus the corrections; missing usage
				// counts as 0.
				double estimate = UnitConversionHelpers.ConvertToDisplay(BillExtensions.GetUsage(bill, parentViewModel.TouType, parentViewModel.TouPeriod).GetValueOrDefault(), parentViewModel.DisplayUnit) / numOfDays + independentCalc;

				DataPoint<double, double> dataPoint = new DataPoint<double, double>(degreeDayVal / numOfDays, estimate)
				{
					Tag = bills[i].EndDate
				};
				series1.DataPoints.Add(dataPoint);

				if(degreeDayVal / numOfDays > ddMaxXActual)
				{
					ddMaxXActual = degreeDayVal / numOfDays;
				}

				if(degreeDayVal / numOfDays < ddMinXactual)
				{
					ddMinXactual = degreeDayVal / numOfDays;
				}

				// HddChart set the shared extents to int.MaxValue and 0, so the first bill lowers
				// the minimum.
				if(degreeDayVal / numOfDays > TuningsMaxX)
				{
					TuningsMaxX = degreeDayVal / numOfDays;
				}

				if(degreeDayVal / numOfDays < TuningsMinX)
				{
					TuningsMinX = degreeDayVal / numOfDays;
				}

				// Excluded bills are still plotted, but only included ones count toward the
				// average bill length.
				if(!excludedBillIDs.Contains(bill.Id))
				{
					totalNumOfDaysExcludingPartialPeriods += numOfDays;
					totalNumOfBillsWithoutExcludeOrPartialPeriods++;
				}
			}

			// Example: two included bills of 30 and 31 days give avDays 30.5. With a demand tuning
			// every bill counts as 1 day, so avDays is 1.
			double avDays = totalNumOfBillsWithoutExcludeOrPartialPeriods > 0 ? totalNumOfDaysExcludingPartialPeriods / totalNumOfBillsWithoutExcludeOrPartialPeriods : 1;
			double fitlineVal = ddRegression * (ddAverage / avDays);
			for(int i = 0; i < independentAverages.Count; i++)
			{
				fitlineVal += independentRegressions[i] * (independentAverages[i] / avDays);
			}

			// The baseload coefficient, or 0 without one, plus the averaged non-X terms gives the
			// line's value at X = 0.
			double intercept = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Baseload).FirstOrDefault()?.RegressionCoefficient ?? 0;
			double heatingSlope = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating).FirstOrDefault()?.RegressionCoefficient ?? 0;
			double yIntercept = intercept + fitlineVal;

			// The line is drawn between this tuning's smallest and largest plotted X.
			series2.DataPoints.Add(new DataPoint<double, double>(ddMinXactual, yIntercept + ddMinXactual * heatingSlope));
			series2.DataPoints.Add(new DataPoint<double, double>(ddMaxXActual, yIntercept + ddMaxXActual * heatingSlope));

			TuningsChartData.DataSeries.Add(series1);
			TuningsChartData.DataSeries.Add(series2);
		}

		/// <summary>
		/// Creates chart for Heating Degree Days (HDDs).
		/// </summary>
		private void HddChart()
		{
			// Demand usage selects the delta-T resource, otherwise the per-day one. The selected
			// text formats the X axis title with the temperature unit name.
			string yTitle = parentViewModel.TouType == TouType.Demand ? Properties.Resources.Chart_HeatingDeltaT : Properties.Resources.Chart_HeatingPerDay;

			TuningsChartData.ChartAreasData.Add(new ChartAreaData
			{
				Name = "ChartArea",
				AxisYTitle = $"{parentViewModel.DisplayUnit.Symbol}{Properties.Resources.Chart_PerDay}", 
				AxisYLabelFormat = "N",
				AxisYLabelPrecision = 0,
				AxisXTitle = string.Format(yTitle, "°" + CacheManager.ProjectSettings.TemperatureUnit.Name)
			});

			// Four series: points and fit line for pre-retrofit, then the same for post-retrofit.
			// The fit lines carry no value format.
			SeriesData series1 = new SeriesData
			{
				Name = "Pre-Retrofit Actual",
				Title = Properties.Resources.Chart_PreRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PreRetrofit),
				ViewType = ViewType.Point
			};
			SeriesData series2 = new SeriesData
			{
				Name = "Pre-Retrofit Fitline",
				Title = Properties.Resources.Chart_PreRetrofit_Model,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Fitline, TuningType.PreRetrofit),
				ViewType = ViewType.Line
			};

			SeriesData series3 = new SeriesData
			{
				Name = "Post-Retrofit Actual",
				Title = Properties.Resources.Chart_PostRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PostRetrofit),
				ViewType = ViewType.Point
			};

			SeriesData series4 = new SeriesData
			{
				Name = "Post-Retrofit Fitline",
				Title = Properties.Resources.Chart_PostRetrofit_Model,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Fitline, TuningType.PostRetrofit),
				ViewType = ViewType.Line
			};

			TuningsMinX = int.MaxValue; //set to max so zoom-slider is a reasonable color
			TuningsMaxX = 0;

			// A tuning without a heating member gets no HDD calculation, and its series are never
			// added to the chart.
			if(parentViewModel.PreRetrofitTuning.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating))
			{
				HddChartCalcTuningData(series1, series2, PreRetrofitBills(), parentViewModel.PreRetrofitExcludedBillIDs, parentViewModel.PreRetrofitTuning);
			}

			if(parentViewModel.PostRetrofitTuning.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating))
			{
				HddChartCalcTuningData(series3, series4, PostRetrofitBills(), parentViewModel.PostRetrofitExcludedBillIDs, parentViewModel.PostRetrofitTuning);
			}

			// Marked as having data even when neither tuning has a heating member.
			TuningsChartData.HasData = true;
		}

		/// <summary>
		/// TMY Chart for HDDs
		/// </summary>
		private void TMYHddChart()
		{
			// Same axis and series layout as HddChart, applied to the TMY chart.
			string yTitle = parentViewModel.TouType == TouType.Demand ? Properties.Resources.Chart_HeatingDeltaT : Properties.Resources.Chart_HeatingPerDay;

			TMYChartData.ChartAreasData.Add(new ChartAreaData
			{
				Name = "ChartArea",
				AxisYTitle = $"{parentViewModel.DisplayUnit.Symbol}{Properties.Resources.Chart_PerDay}",
				AxisYLabelFormat = "N",
				AxisYLabelPrecision = 0,
				AxisXTitle = string.Format(yTitle, "°" + CacheManager.ProjectSettings.TemperatureUnit.Name)
			});

			SeriesData series1 = new SeriesData
			{
				Name = "Pre-Retrofit Actual",
				Title = Properties.Resources.Chart_PreRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PreRetrofit),
				ViewType = ViewType.Point
			};
			SeriesData series2 = new SeriesData
			{
				Name = "Pre-Retrofit Fitline",
				Title = Properties.Resources.Chart_PreRetrofit_Model,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Fitline, TuningType.PreRetrofit),
				ViewType = ViewType.Line
			};

			SeriesData series3 = new SeriesData
			{
				Name = "Post-Retrofit Actual",
				Title = Properties.Resources.Chart_PostRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PostRetrofit),
				ViewType = ViewType.Point
			};

			SeriesData series4 = new SeriesData
			{
				Name = "Post-Retrofit Fitline",
				Title = Properties.Resources.Chart_PostRetrofit_Model,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Fitline, TuningType.PostRetrofit),
				ViewType = ViewType.Line
			};

			TMYMinX = int.MaxValue; //set to max so zoom-slider is a reasonable color
			TMYMaxX = 0;

			// Same heating-member check as the actual chart, so both panels show the same tunings.
			if(parentViewModel.PreRetrofitTuning.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating))
			{
				HddChartCalcTMYData(series1, series2, parentViewModel.PreRetrofitTuning);
			}

			if(parentViewModel.PostRetrofitTuning.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating))
			{
				HddChartCalcTMYData(series3, series4, parentViewModel.PostRetrofitTuning);
			}

			TMYChartData.HasData = true;
		}

		/// <summary>
		/// Calculates the actual points and fit line of a tuning for the CDD chart.
		/// </summary>
		private void CddChartCalcTuningData(SeriesData series1, SeriesData series2, List<Bill> bills, IList<long> excludedBillIDs, Tuning tuning)
		{
			// Mirrors HddChartCalcTuningData with the kinds swapped. Heating degree days feed the
			// correction term, cooling degree days go on the X axis, and the cooling coefficient
			// is the slope.
			bool[] isIncludes = new bool[bills.Count];
			for (int i = 0; i < bills.Count; i++)
			{
				isIncludes[i] = !excludedBillIDs.Contains(bills[i].Id);
			}

			double heatingBalancePoint = tuning.TuningEquationMembers.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating)?.BalancePoint ?? 0;
			double coolingBalancePoint = tuning.TuningEquationMembers.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling)?.BalancePoint ?? 0;

			IList<double> heatingDegreeDays, coolingDegreeDays;
			TuningCalculator.CalculateDegreeDays(bills, parentViewModel.WeatherDays, heatingBalancePoint, coolingBalancePoint, out heatingDegreeDays, out coolingDegreeDays, parentViewModel.Meter.DegreeDaysCalculationMethod, parentViewModel.Meter.MaxDeltaTDemand ?? CacheManager.ProjectSettings.TuningMaxDeltaTDemand, parentViewModel.TouType);

			double ddAverage, ddRegression;
			// Heating degree days are averaged over included bills only.
			GetDDAverageAndRegression(out ddAverage, out ddRegression, heatingDegreeDays, tuning, TuningEquationMemberKind.Heating, isIncludes);

			IList<double> independentAverages, independentRegressions;
			IList<IList<double>> independentValues;
			GetVariableAveragesAndRegressions(out independentAverages, out independentRegressions, out independentValues, bills, tuning, isIncludes);

			double ddMaxXActual = double.MinValue;
			double ddMinXactual = double.MaxValue;

			double totalNumOfDaysExcludingPartialPeriods = 0;
			double totalNumOfBillsWithoutExcludeOrPartialPeriods = 0;

			for (int i = 0; i < bills.Count(); i++)
			{
				Bill bill = bills[i];

				double degreeDayVal = UnitConversionHelpers.ConvertToDisplay(coolingDegreeDays[i], CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
				double otherDegreeDayVal = UnitConversionHelpers.ConvertToDisplay(heatingDegreeDays[i], CacheManager.ProjectSettings.TemperatureUnit.Multiplier);
				double numOfDays = tuning.TouType == TouType.Demand ? 1 : (bill.EndDate.Subtract(bill.StartDate).TotalDays + 1);

				// Example: heating coefficient 0.5, average 600, bill HDD 300 and 30 days give 0.5
				// × (20 − 10) = 5 added per day.
				double independentCalc = ddRegression * (ddAverage / numOfDays - otherDegreeDayVal / numOfDays);

				for(int j = 0; j < independentAverages.Count; j++)
				{
					independentCalc += independentRegressions[j] * ((independentAverages[j] / numOfDays) - (independentValues[j][i] / numOfDays));
				}

				double estimate = UnitConversionHelpers.ConvertToDisplay(BillExtensions.GetUsage(bill, parentViewModel.TouType, parentViewModel.TouPeriod).GetValueOrDefault(), parentViewModel.DisplayUnit) / numOfDays + independentCalc;

				DataPoint<double, double> dataPoint = new DataPoint<double, double>(degreeDayVal / numOfDays, estimate)
				{
					Tag = bills[i].EndDate
				};
				series1.DataPoints.Add(dataPoint);

				if(degreeDayVal / numOfDays > ddMaxXActual)
				{
					ddMaxXActual = degreeDayVal / numOfDays;
				}

				if(degreeDayVal / numOfDays < ddMinXactual)
				{
					ddMinXactual = degreeDayVal / numOfDays;
				}

				if(degreeDayVal / numOfDays > TuningsMaxX)
				{
					TuningsMaxX = degreeDayVal / numOfDays;
				}

				if(degreeDayVal / numOfDays < TuningsMinX)
				{
					TuningsMinX = degreeDayVal / numOfDays;
				}

				// Excluded bills stay on the chart but do not count toward avDays.
				if(!excludedBillIDs.Contains(bill.Id))
				{
					totalNumOfDaysExcludingPartialPeriods += numOfDays;
					totalNumOfBillsWithoutExcludeOrPartialPeriods++;
				}
			}

			// Example: included bills of 28 and 31 days give avDays 29.5. With none included it
			// falls back to 1.
			double avDays = totalNumOfBillsWithoutExcludeOrPartialPeriods > 0 ? totalNumOfDaysExcludingPartialPeriods / totalNumOfBillsWithoutExcludeOrPartialPeriods : 1;
			double fitlineVal = ddRegression * (ddAverage / avDays);
			for(int i = 0; i < independentAverages.Count; i++)
			{
				fitlineVal += independentRegressions[i] * (independentAverages[i] / avDays);
			}

			double intercept = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Baseload).FirstOrDefault()?.RegressionCoefficient ?? 0;
			double coolingSlope = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling).FirstOrDefault()?.RegressionCoefficient ?? 0;
			double yIntercept = intercept + fitlineVal;

			// End points at this tuning's own X range.
			series2.DataPoints.Add(new DataPoint<double, double>(ddMinXactual, yIntercept + ddMinXactual * coolingSlope));
			series2.DataPoints.Add(new DataPoint<double, double>(ddMaxXActual, yIntercept + ddMaxXActual * coolingSlope));

			TuningsChartData.DataSeries.Add(series1);
			TuningsChartData.DataSeries.Add(series2);
		}


		/// <summary>
		/// Creates chart for Cooling Degree Days (CDDs).
		/// </summary>
		private void CddChart()
		{
			// Demand selects the cooling delta-T text for the X axis title.
			string yTitle = parentViewModel.TouType == TouType.Demand ? Properties.Resources.Chart_CoolingDeltaT : Properties.Resources.Chart_CoolingPerDay;

			TuningsChartData.ChartAreasData.Add(new ChartAreaData
			{
				Name = "ChartArea",
				AxisYTitle = $"{parentViewModel.DisplayUnit.Symbol}{Properties.Resources.Chart_PerDay}", 
				AxisYLabelFormat = "N",
				AxisYLabelPrecision = 0,
				AxisXTitle = string.Format(yTitle, "°" + CacheManager.ProjectSettings.TemperatureUnit.Name)
			});

			SeriesData series1 = new SeriesData
			{
				Name = "Pre-Retrofit Actual",
				Title = Properties.Resources.Chart_PreRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PreRetrofit),
				ViewType = ViewType.Point
			};

			SeriesData series2 = new SeriesData
			{
				Name = "Pre-Retrofit Fitline",
				Title = Properties.Resources.Chart_PreRetrofit_Model,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Fitline, TuningType.PreRetrofit),
				ViewType = ViewType.Line
			};

			SeriesData series3 = new SeriesData
			{
				Name = "Post-Retrofit Actual",
				Title = Properties.Resources.Chart_PostRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PostRetrofit),
				ViewType = ViewType.Point
			};

			SeriesData series4 = new SeriesData
			{
				Name = "Post-Retrofit Fitline",
				Title = Properties.Resources.Chart_PostRetrofit_Model,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Fitline, TuningType.PostRetrofit),
				ViewType = ViewType.Line
			};

			TuningsMinX = int.MaxValue; //set to max so zoom-slider is a reasonable color
			TuningsMaxX = 0;

			// Only tunings with a cooling member get CDD series.
			if(parentViewModel.PreRetrofitTuning.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling))
			{
				CddChartCalcTuningData(series1, series2, PreRetrofitBills(), parentViewModel.PreRetrofitExcludedBillIDs, parentViewModel.PreRetrofitTuning);
			}

			if(parentViewModel.PostRetrofitTuning.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling))
			{
				CddChartCalcTuningData(series3, series4, PostRetrofitBills(), parentViewModel.PostRetrofitExcludedBillIDs, parentViewModel.PostRetrofitTuning);
			}

			TuningsChartData.HasData = true;
		}

		/// <summary>
		/// Creates chart for CDDs in TMY
		/// </summary>
		private void TMYCddChart()
		{
			// The TMY CDD chart uses the same axis and series layout as CddChart.
			string yTitle = parentViewModel.TouType == TouType.Demand ? Properties.Resources.Chart_CoolingDeltaT : Properties.Resources.Chart_CoolingPerDay;
			TMYChartData.ChartAreasData.Add(new ChartAreaData
			{
				Name = "ChartArea",
				AxisYTitle = $"{parentViewModel.DisplayUnit.Symbol}{Properties.Resources.Chart_PerDay}",
				AxisYLabelFormat = "N",
				AxisYLabelPrecision = 0,
				AxisXTitle = string.Format(yTitle, "°" + CacheManager.ProjectSettings.TemperatureUnit.Name)
			});

			SeriesData series1 = new SeriesData
			{
				Name = "Pre-Retrofit Actual",
				Title = Properties.Resources.Chart_PreRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PreRetrofit),
				ViewType = ViewType.Point
			};
			SeriesData series2 = new SeriesData
			{
				Name = "Pre-Retrofit Fitline",
				Title = Properties.Resources.Chart_PreRetrofit_Model,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Fitline, TuningType.PreRetrofit),
				ViewType = ViewType.Line
			};

			SeriesData series3 = new SeriesData
			{
				Name = "Post-Retrofit Actual",
				Title = Properties.Resources.Chart_PostRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PostRetrofit),
				ViewType = ViewType.Point
			};

			SeriesData series4 = new SeriesData
			{
				Name = "Post-Retrofit Fitline",
				Title = Properties.Resources.Chart_PostRetrofit_Model,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Fitline, TuningType.PostRetrofit),
				ViewType = ViewType.Line
			};

			TMYMinX = int.MaxValue; //set to max so zoom-slider is a reasonable color
			TMYMaxX = 0;

			// Same cooling-member check as the actual chart, so both panels show the same tunings.
			if(parentViewModel.PreRetrofitTuning.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling))
			{
				CddChartCalcTMYData(series1, series2, parentViewModel.PreRetrofitTuning);
			}

			if(parentViewModel.PostRetrofitTuning.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling))
			{
				CddChartCalcTMYData(series3, series4, parentViewModel.PostRetrofitTuning);
			}

			TMYChartData.HasData = true;
		}

		#region Time Chart

		/// <summary>
		/// Returns the bills used by the Pre-Retrofit tuning
		/// </summary>
		private List<Bill> PreRetrofitBills()
		{
			// Bill numbers are 1-based, hence the minus one. Example: start 3 and count 12 select
			// positions 3 to 14; Take returns fewer if the list is shorter.
			return parentViewModel.Bills.Skip(parentViewModel.Meter.TuningStartBillNumber - 1).Take(parentViewModel.Meter.TuningNumberOfBills).ToList();
		}

		/// <summary>
		/// Returns the bills used by the Post-Retrofit tuning
		/// </summary>
		private List<Bill> PostRetrofitBills()
		{
			// Same slicing with the second tuning's start and count. Nothing here keeps the two
			// ranges from overlapping.
			return parentViewModel.Bills.Skip(parentViewModel.Meter.Tuning2StartBillNumber - 1).Take(parentViewModel.Meter.Tuning2NumberOfBills).ToList();
		}

		/// <summary>
		/// Calculates data to populate the time chart.
		/// </summary>
		/// <param name="series1">Chart data for actual usage</param>
		/// <param name="series2">Chart data for modified usage</param>
		/// <param name="series3">Chart data for model usage</param>
		/// <param name="tuning">Current tuning</param>
		private void TimeChartCalcTuningData(SeriesData series1, SeriesData series2, SeriesData series3, List<Bill> bills, IList<long> excludedBillIDs, Tuning tuning)
		{
            // Month labels use the resource culture when one is set, otherwise the thread's
            // current culture.
            var culture = Strings.Culture ?? System.Globalization.CultureInfo.CurrentCulture;
			// ToList makes one list of weather days that both resolvers share.
			List<WeatherDay> weatherList = parentViewModel.WeatherDays.ToList();

			// The fit-line resolver works over this tuning's bills only. Its results are read by
			// bill position below.
			FitlineResolver fitlineResolver = new FitlineResolver(weatherList, bills, CacheManager.ProjectSettings.TemperatureUnit, parentViewModel.Meter.DegreeDaysCalculationMethod, parentViewModel.Meter.MaxDeltaTDemand ?? CacheManager.ProjectSettings.TuningMaxDeltaTDemand);
			// The modification resolver gets all of the meter's TOU types and the same weather and
			// degree-day settings as the fit line.
			ModificationResolver modificationResolver = new ModificationResolver(parentViewModel.Meter.MeterTouTypes.Values.ToList(), weatherList, CacheManager.ProjectSettings.TemperatureUnit, parentViewModel.Meter.DegreeDaysCalculationMethod, parentViewModel.Meter.MaxDeltaTDemand ?? CacheManager.ProjectSettings.TuningMaxDeltaTDemand, parentViewModel.Meter.IsTuneBySumTou, CacheManager.ProjectSettings.IsImportedFromMetrix);

			// Model usage per bill from the tuning's regression, in the display unit.
			double[] modelUsage = fitlineResolver.GetFitline(tuning, parentViewModel.DisplayUnit, out double[] wholeBillRegCoefs);

			double[] modifiedUsage = new double[modelUsage.Length];
			for(int i = 0; i < modelUsage.Length; i++)
			{
				modifiedUsage[i] = modelUsage[i];
			}

			// Only modifications for this tuning's side apply, and their items are computed once
			// per modification.
			List<Modification> eligibleModifications = parentViewModel.MeterModifications.Where(x => x.TuningType == tuning.TuningType).ToList();
			List<ModificationItem>[] eligibleModificationItems = new List<ModificationItem>[eligibleModifications.Count];

			for(int i = 0; i < eligibleModifications.Count; i++)
			{
				// Items are resolved against the meter's full bill list and a one-tuning list, so
				// each modification is computed for this tuning alone.
				eligibleModificationItems[i] = modificationResolver.CalculateAllModificationItems(eligibleModifications[i], parentViewModel.Bills, new List<Tuning> { tuning });
			}

			for(int i = 0; i < modelUsage.Length; i++)
			{
				// Starting from each bill's model value, applies every eligible modification and
				// stores the adjusted usage. Bills are read by the model array's index, so the two
				// must line up.
				modificationResolver.ApplyModifications(eligibleModifications, eligibleModificationItems, bills[i], modelUsage[i], out double usageAfterModifications, parentViewModel.TouType, parentViewModel.TouPeriod);
				modifiedUsage[i] = usageAfterModifications;
			}

			// With no bills nothing is plotted and the extents are left untouched, so the other
			// tuning alone sets the range.
			if(bills.Count == 0)
			{
				return;
			}

			// minMonth holds the earliest period year, and X values count months from January of
			// that year. Example: base 2020 gives a bill for March 2021 the value (2021 − 2020) ×
			// 12 + 3 = 15.
			int minMonth = bills.Min(x => x.PeriodMonth.Year);

			//See MET-3199.  When minX is in the first bill and first bill done in January, some months are excluded from the chart because reference to the
			//most recent year which might not contain january
			if(TuningsMinX > 0 && TuningsMinX <= 12)
			{
				// This block only matters after an earlier call left a minimum X between 1 and 12.
				// In TimeChart that happens when the pre-retrofit pass plotted bills; the first
				// pass sees int.MaxValue and skips it. It compares that minimum with the month of
				// this slice's earliest period end date, and shifts the base year by one when
				// going round the year is closer.
				int month = bills.Min(x => x.PeriodMonth.EndDate).Month;
				if(month > TuningsMinX)
				{
					// Example: earlier minimum 2 and earliest month 11 give 9 ≥ |11 − 2 − 12| = 3,
					// so the base year rises by one and every X value of this slice drops by 12.
					if(month - TuningsMinX >= Math.Abs(month - TuningsMinX - 12))
					{
						minMonth++;
					}
				}
				else if(TuningsMinX > month)
				{
					// Example: earlier minimum 11 and earliest month 2 give 9 ≥ 3, so the base
					// year drops by one and every X value rises by 12.
					if(TuningsMinX - month >= Math.Abs(TuningsMinX - month - 12))
					{
						minMonth--;
					}
				}
			}

			for(int i = 0; i < bills.Count; i++)
			{
				Bill bill = bills[i];
				// Bills a year apart land 12 apart on X.
				int xValue = (bill.PeriodMonth.Year - minMonth) * 12 + bill.PeriodMonth.Month;
				DataPoint<int, double> dataPoint = new DataPoint<int, double>(xValue, UnitConversionHelpers.ConvertToDisplay(BillExtensions.GetUsage(bill, parentViewModel.TouType, parentViewModel.TouPeriod).GetValueOrDefault(), parentViewModel.DisplayUnit))
				{
					Tag = bill.EndDate
				};

				// Actual usage goes on the points series. Model values go on the fit-line series
				// and modified values on the baseline series passed in.
				series1.DataPoints.Add(dataPoint);
				series2.DataPoints.Add(new DataPoint<int, double>(xValue, modelUsage[i]));
				series3.DataPoints.Add(new DataPoint<int, double>(xValue, modifiedUsage[i]));

				// Month labels go on the first chart area, which must be the one TimeChart added.
				// A label is added only once per X value, so the two tunings share labels where
				// their X values meet.
				if(!TuningsChartData.ChartAreasData[0].AxisXCustomLabels.Any(x => (int)x.AxisValue == xValue))
				{
					TuningsChartData.ChartAreasData[0].AxisXCustomLabels.Add(new CustomLabel(culture.DateTimeFormat.GetAbbreviatedMonthName(bill.PeriodMonth.Month), xValue));
				}

				// The extents track month-based X values, and the minimum left here is what the
				// next call checks.
				if(xValue > TuningsMaxX)
				{
					TuningsMaxX = xValue;
				}

				if(xValue < TuningsMinX)
				{
					TuningsMinX = xValue;
				}
			}

			TuningsChartData.DataSeries.Add(series1);

			//only include if there are modifications
			if(eligibleModifications.Count > 0)
			{
				// The fit-line series is added only when this tuning has eligible modifications;
				// the actual and modified series are always added.
				TuningsChartData.DataSeries.Add(series2);
			}

			TuningsChartData.DataSeries.Add(series3);
		}

		/// <summary>
		/// Creates chart comparing actual usage, model usage, and modified usage.
		/// </summary>
		private void TimeChart()
		{
			//config x-axis and y-axis
			ChartAreaData area = new ChartAreaData
			{
				Name = "ChartArea",
				AxisYTitle = parentViewModel.DisplayUnit != null ? parentViewModel.DisplayUnit.Symbol : string.Empty,
				AxisYLabelFormat = "N",
				AxisYLabelPrecision = 0,
				AxisXTitle = Properties.Resources.Chart_TimeMoYear,
			};

			// Added before the series calculators run, since they write month labels into the
			// first chart area.
			TuningsChartData.ChartAreasData.Add(area);

			//configure series
			SeriesData series1 = new SeriesData
			{
				Name = "Pre-Retrofit Actual",
				Title = Properties.Resources.Chart_PreRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PreRetrofit),
				ViewType = ViewType.Point
			};

			SeriesData series2 = new SeriesData
			{
				Name = "Post-Retrofit Actual",
				Title = Properties.Resources.Chart_PostRetrofit_Actual,
				ValueFormat = "n2",
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Actual, TuningType.PostRetrofit),
				ViewType = ViewType.Point
			};

			SeriesData series3 = new SeriesData
			{
				Name = "Pre-Retrofit Fitline",
				Title = Properties.Resources.Chart_PreRetrofit_Fitline,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Fitline, TuningType.PreRetrofit),
				ViewType = ViewType.Line
			};

			SeriesData series4 = new SeriesData
			{
				Name = "Post-Retrofit Fitline",
				Title = Properties.Resources.Chart_PostRetrofit_Fitline,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Fitline, TuningType.PostRetrofit),
				ViewType = ViewType.Line
			};

			SeriesData series5 = new SeriesData
			{
				Name = "Pre-Retrofit Baseline",
				Title = Properties.Resources.Chart_PreRetrofit_Model,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Baseline, TuningType.PreRetrofit),
				ViewType = ViewType.Line
			};

			SeriesData series6 = new SeriesData
			{
				Name = "Post-Retrofit Baseline",
				Title = Properties.Resources.Chart_PostRetrofit_Model,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Baseline, TuningType.PostRetrofit),
				ViewType = ViewType.Line
			};

			TuningsMinX = int.MaxValue; //set to max so zoom-slider is a reasonable color
			TuningsMaxX = 0;

			// Pre-retrofit must run first, because its smallest X is what the post-retrofit call
			// uses to align its base year. Series 1, 3 and 5 hold the pre-retrofit actual, fit
			// line and baseline; series 2, 4 and 6 hold the post-retrofit ones.
			TimeChartCalcTuningData(series1, series3, series5, PreRetrofitBills(), parentViewModel.PreRetrofitExcludedBillIDs, parentViewModel.PreRetrofitTuning);
			TimeChartCalcTuningData(series2, series4, series6, PostRetrofitBills(), parentViewModel.PostRetrofitExcludedBillIDs, parentViewModel.PostRetrofitTuning);

			TuningsChartData.HasData = true;
		}

		/// <summary>
		/// Creates chart comparing actual usage, model usage, and modified usage for TMY.
		/// </summary>
		private void TMYTimeChart()
		{
			var culture = Strings.Culture ?? System.Globalization.CultureInfo.CurrentCulture;

			//configure x-axis and y-axis
			ChartAreaData area = new ChartAreaData
			{
				Name = "ChartArea",
				AxisYTitle = parentViewModel.DisplayUnit != null ? parentViewModel.DisplayUnit.Symbol : string.Empty,
				AxisYLabelFormat = "N",
				AxisYLabelPrecision = 0,
				AxisXTitle = Properties.Resources.Chart_TimeMoYear,
			};

			// Added first so the loop below can write month labels into this area.
			TMYChartData.ChartAreasData.Add(area);

			TMYMaxX = 0;
			TMYMinX = 0;

			//configure series
			SeriesData series1 = new SeriesData
			{
				Name = "Pre-Retrofit Fitline",
				Title = Properties.Resources.Chart_PreRetrofit_Fitline,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Fitline, TuningType.PreRetrofit),
				ViewType = ViewType.Line
			};

			SeriesData series2 = new SeriesData
			{
				Name = "Pre-Retrofit Baseline",
				Title = Properties.Resources.Chart_PreRetrofit_Model,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Baseline, TuningType.PreRetrofit),
				ViewType = ViewType.Line
			};

			SeriesData series3 = new SeriesData
			{
				Name = "Post-Retrofit Fitline",
				Title = Properties.Resources.Chart_PostRetrofit_Fitline,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Fitline, TuningType.PostRetrofit),
				ViewType = ViewType.Line
			};

			SeriesData series4 = new SeriesData
			{
				Name = "Post-Retrofit Baseline",
				Title = Properties.Resources.Chart_PostRetrofit_Model,
				Tag = new Tuple<TuningSeriesKind, TuningType>(TuningSeriesKind.Baseline, TuningType.PostRetrofit),
				ViewType = ViewType.Line
			};

			// These flags record whether any row's unmodified value differs from its modified one.
			// The fit-line series are shown only then, while the baseline series always appear.
			bool includePreModBars = false;
			bool includePostModBars = false;

			// X runs from 1 to the number of grid rows. Each row gets the abbreviated month name
			// for its index, which DateTimeFormatInfo accepts only from 1 to 13.
			for(int i = 1; i <= parentViewModel.TMYTuningGridItems.Count; i++)
			{
				TuningsTMYitem item = parentViewModel.TMYTuningGridItems[i - 1];

				// Fit-line series take the row's unmodified value and baseline series its modified
				// value, for both sides.
				series1.DataPoints.Add(new DataPoint<int, double>(i, item.PreRetrofit));
				series2.DataPoints.Add(new DataPoint<int, double>(i, item.PreRetrofitMod));

				if(item.PreRetrofit != item.PreRetrofitMod)
				{
					includePreModBars = true;
				}

				series3.DataPoints.Add(new DataPoint<int, double>(i, item.PostRetrofit));
				series4.DataPoints.Add(new DataPoint<int, double>(i, item.PostRetrofitMod));

				if(item.PostRetrofit != item.PostRetrofitMod)
				{
					includePostModBars = true;
				}

				area.AxisXCustomLabels.Add(new CustomLabel(culture.DateTimeFormat.GetAbbreviatedMonthName(i), i));
			}

			// Pre-retrofit series are added before post-retrofit ones, with each side's fit line
			// ahead of its baseline.
			if(includePreModBars)
			{
				TMYChartData.DataSeries.Add(series1);
			}

			TMYChartData.DataSeries.Add(series2);

			if(includePostModBars)
			{
				TMYChartData.DataSeries.Add(series3);
			}

			TMYChartData.DataSeries.Add(series4);
			TMYChartData.HasData = true;
		}
		#endregion

		/// <summary>
		/// Two-line title: the utility type's display name and the meter name, then a note that
		/// actual weather is used. It reads Meter.Utility, which UpdtaeChartTitle checks before
		/// calling.
		/// </summary>
		private string GetActualTitle()
		{
			return string.Format("{0} - {1}\n({2})", parentViewModel.Meter.Utility.UtilityType.GetDisplayAttribute(), parentViewModel.Meter.Name, Sytebex.Shell.Resources.Strings.UsesActualWeatherData);
		}

		private string GetTMYTitle()
		{
			// Same layout as the actual-weather title with the TMY note, and it relies on the same
			// utility check in the caller.
			return string.Format("{0} - {1}\n({2})", parentViewModel.Meter.Utility.UtilityType.GetDisplayAttribute(), parentViewModel.Meter.Name, Sytebex.Shell.Resources.Strings.UsesTMYWeatherData);
		}
	}
}
