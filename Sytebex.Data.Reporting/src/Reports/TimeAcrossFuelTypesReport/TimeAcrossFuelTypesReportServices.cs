/*
 * Builds a time series of usage or cost per utility for each project, site, area or meter item.
 * GetData keeps the request, data set, colours and settings in static fields, then walks the flat
 * meter configuration. For each meter it queries normalized bills for one or two scenarios and
 * adds signed monthly values into the per-utility dictionaries. Whenever the aggregation item id
 * changes, FillDataSet turns those dictionaries into Details and monthly chart rows, and
 * AddDetailsRow adds the quarterly or decade rollups. FillDataSet and AddDetailsRow read the
 * static fields, so they only work inside a GetData call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Resources;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.Data.Reporting.Reports.TimeAcrossFuelTypesReport
{
	public static class TimeAcrossFuelTypesReportServices
	{
		#region Private class-level variables

		/// <summary>
		/// Colours keyed by utility name. Both FillDataSet and AddDetailsRow fall back to a default
		/// colour chosen by the utility's sorted index when a name has no entry.
		/// </summary>
		private static IList<ColorSettings> colorSettings;
		/// <summary>
		/// Its Multiplier converts bill consumption into the display value before it is summed.
		/// </summary>
		private static Unit kBtu_Unit;
		private static ProjectSettings projectSettings;

		/// <summary>
		/// These are set at the start of GetData and read by the private helpers in place of
		/// parameters.
		/// </summary>
		private static TimeAcrossFuelTypesReportDataSet dataSet;
		private static TimeAcrossFuelTypesReportDataRequest request;

		// 2D dictionary, for each utility gives a dictionary of usages in each month
		// "month" is a key of the format yyyymm, e.g. 201804 = April 2018
		// The key is NOT the value "Month" returned from the SQL query dbo.GetMeterBillsTableFunction
		// nor the value Month in the DataSet.Details table
		private static Dictionary<string, Dictionary<int, double>> usageByUtilYearMonth;
		/// <summary>
		/// Same shape as usageByUtilYearMonth, holding cost. Keys are always added to both
		/// dictionaries together, so a month present in one is present in the other.
		/// </summary>
		private static Dictionary<string, Dictionary<int, double>> costByUtilYearMonth;
		/// <summary>
		/// Running total per utility of every value written for the current item. FillDataSet
		/// clears it, and decade rows read it.
		/// </summary>
		private static Dictionary<string, double> grandTotals;
		#endregion

		/// <summary>
		/// Builds the whole response in one pass. It sets titles and properties, accumulates bills
		/// meter by meter, flushes each finished item through FillDataSet, and then appends the
		/// selection list and the rate warning to the single properties row.
		/// </summary>
		public static TimeAcrossFuelTypesReportDataResponse GetData(TimeAcrossFuelTypesReportDataRequest _request, IDatabase database, IRepository repository)
		{
			request = _request;
			var currentProject = ReportServicesUtils.GetCurrentProject(repository);
			projectSettings = currentProject.ProjectSettings;

			var currentProjectName = currentProject != null ? currentProject.Name : "?";

			var response = new TimeAcrossFuelTypesReportDataResponse
			{
				DataRequest = request,
				DataSet = new TimeAcrossFuelTypesReportDataSet(),
				ProjectSettings = projectSettings
			};

			dataSet = response.DataSet as TimeAcrossFuelTypesReportDataSet;

			var isSeparateById = request.SeparateById;
			// Any value other than the exact string "Cost" produces a consumption report.
			var isCostReport = request.CostOrConsumption == "Cost";

			// The scenarios we are reporting on
			string scenarioNamesString = string.Empty;
			// The bill loop below reads positions 0 and 1 of this array.
			var scenariosArray = ReportServicesUtils.GetReportScenarios(request.ReportScenario, ref scenarioNamesString);

			colorSettings = ReportServicesUtils.GetColorSettings(repository, ColorItemType.Utility);
			kBtu_Unit = ReportServicesUtils.GetUnit(ReportServicesUtils.KBTU_ID, database as INHibernateDatabase);

			// We need to check for missing weather data.
			// Required for certain weather normalization methods: 
			// - Baseline vs Target
			// - Baseline Model vs Actual
			// - Target Model vs Actual
			var target1Name = ScenarioType.Target.ToString();
			// With multiple targets enabled, the generic target label in the title is replaced by
			// the project's own target name. When more than one scenario is reported, ShortTitle
			// cuts that name to its first word.
			if (projectSettings.IsMultipleTargetsEnabled && (scenariosArray.Contains(ScenarioType.Target) || scenariosArray.Contains(ScenarioType.Target2)))
			{
				target1Name = scenariosArray.Contains(ScenarioType.Target) ? projectSettings.Target1Name : projectSettings.Target2Name;
				if (scenariosArray.Count() > 1)
				{
					target1Name = ShortTitle(target1Name);
				}
				if (scenariosArray.Contains(ScenarioType.Target))
				{
					scenarioNamesString = scenarioNamesString.Replace("Target", target1Name);
				}
				else
				{
					scenarioNamesString = scenarioNamesString.Replace("Target2", target1Name);
				}
			}
			// Missing weather data only adds a warning to the response errors. The report is still
			// built.
			if ((scenariosArray.Contains(ScenarioType.Baseline) || scenariosArray.Contains(ScenarioType.Target) || scenariosArray.Contains(ScenarioType.Target2)) && !ReportServicesUtils.AllWeatherDataExist(request, database, projectSettings))
			{
				var problematicScenarioStatement = "";
				// The combined Baseline plus target cases are tested before the single cases, so a
				// report that has both scenarios gets the combined label.
				if (scenariosArray.Contains(ScenarioType.Baseline) && scenariosArray.Contains(ScenarioType.Target))
				{
					problematicScenarioStatement = projectSettings.IsMultipleTargetsEnabled
						? LocalizedStrings.String_BaselineSlashTarget.Replace("Target", target1Name)
						: LocalizedStrings.String_BaselineSlashTarget;
				}
				else if (scenariosArray.Contains(ScenarioType.Baseline) && scenariosArray.Contains(ScenarioType.Target2))
				{
					problematicScenarioStatement = projectSettings.IsMultipleTargetsEnabled
						? LocalizedStrings.String_BaselineSlashTarget2.Replace("Target2", target1Name)
						: LocalizedStrings.String_BaselineSlashTarget2;
				}
				else if (scenariosArray.Contains(ScenarioType.Baseline))
				{
					problematicScenarioStatement = LocalizedStrings.String_Baseline;
				}
				else if (scenariosArray.Contains(ScenarioType.Target))
				{
					problematicScenarioStatement = projectSettings.IsMultipleTargetsEnabled
						? LocalizedStrings.String_Target.Replace("Target", target1Name)
						: LocalizedStrings.String_Target;
				}
				else if (scenariosArray.Contains(ScenarioType.Target2))
				{
					problematicScenarioStatement = projectSettings.IsMultipleTargetsEnabled
						? LocalizedStrings.String_Target2.Replace("Target2", target1Name)
						: LocalizedStrings.String_Target2;
				}
				var missingWeatherDataWarning = String.Format(LocalizedStrings.MissingWeatherDataWarning, problematicScenarioStatement);
				response.Errors.Add(missingWeatherDataWarning);
			}

			// The cost option name followed by the currency symbol. Cost reports use it as their
			// unit.
			var displayUnit = $"{request.CostOption} {projectSettings.CurrencySymbol}";

			var dataUnit = isCostReport ? displayUnit : "Equiv-kBtu";
			// Every TOU period except SumMax puts its display name in front of the unit.
			if (!String.IsNullOrEmpty(dataUnit) && request.TouPeriod != TouPeriod.SumMax)
			{
				dataUnit = $"{ReportServicesUtils.GetDisplayAttribute(request.TouPeriod)} {dataUnit}";
			}
			string title = String.Format(LocalizedStrings.TimeAcrossFuelTypesReportServices_GetData_0_1_for_, scenarioNamesString, dataUnit);

			string dataSelectionsString = "";
			var isAnyIdSelected = request.Ids != null && request.Ids.Count > 0;
			// Below project level the title gets a "Selected <level>" prefix. The "All" text is
			// added when no ids were chosen, and the chosen names are appended near the end of
			// GetData.
			if (request.Level != Level.Project)
			{
				dataSelectionsString = string.Format(LocalizedStrings.Selected_0_s_, request.Level);

				if (!isAnyIdSelected)
				{
					dataSelectionsString += LocalizedStrings.TimeAcrossFuelTypesReportServices_GetData_All;
				}
			}

			usageByUtilYearMonth = new Dictionary<string, Dictionary<int, double>>();
			costByUtilYearMonth = new Dictionary<string, Dictionary<int, double>>();
			grandTotals = new Dictionary<string, double>();

			ServicesHelper.SetYtdRequestDate(request, projectSettings);

			// This description is built before GetStartEndYearMonths changes request.StartDate and
			// EndDate for the AllBills and LastMonths options.
			var reportDateRangeDescription = LocalizedStrings.ReportServices_This_report_is_based_on;
			reportDateRangeDescription += ReportServicesUtils.MakeBillsDateRangeString(request.DateRangeOption, request.MonthCount, request.StartDate, request.EndDate);

			GetStartEndYearMonths(request, database, out var periodStartYearMonth, out var periodEndYearMonth);

			// Starting month for fiscal year, e.g. 7 for 2019-07, 4 for 2018-04, 1 for 2018-01
			// If calendar year, set it to January if report spans less than 12 months, or to project's starting month
			var startingMonth = periodEndYearMonth - periodStartYearMonth + 1 <= 12 ? (periodStartYearMonth - 1) % 12 + 1 : projectSettings.StartingMonth;

			// Only one properties row is added. Later steps change Rows[0] directly.
			dataSet.Properties.AddPropertiesRow(currentProjectName, "", "", title, reportDateRangeDescription, dataUnit,
				false, request.AggregationLevel.ToString(), startingMonth, isSeparateById, isCostReport, (int)request.DataGroupByOption);

			// With -1 as the starting id, the first meter opens a new group. No flush happens at
			// that point because the dictionaries are still empty.
			long currentItemId = -1;
			string currentItemName = "";

			var currentAssociatedNames = new List<string>();
			var idsString = new StringBuilder(); 

			string unitForUsageCalc;

			// Holds the last formatted warning. Only whether it is non-empty is checked later.
			var rateHasIssue = "";

			// Get meterbills for each meter
			var meterConfigs = ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database);
			foreach (var meterConfig in meterConfigs)
			{
				// Check for missing rates
				if (request.ReportScenario != ReportScenarioType.Actual && isCostReport)
				{
					var meter = ReportServicesUtils.GetMeterById(repository, meterConfig.Id);
					var rateGroupItems = ReportServicesUtils.GetMeterRateGroupItemsByMeterId(repository, meterConfig.Id); ;

					if (meter.PricingMode == PricingModeKind.UtilityRate && rateGroupItems.Count == 0)
					{
						rateHasIssue = String.Format(LocalizedStrings.ReportNoRateWarning, meterConfig.MeterName);
					}
				}

				var associatedName = "";
				// Distinct names are kept in first-seen order and later joined into the title as
				// "a, b, ".
				if (isAnyIdSelected)
				{
					switch (request.Level)
					{
						case Level.Site:
							associatedName = meterConfig.SiteName;
							break;
						case Level.Area:
							associatedName = meterConfig.AreaName;
							break;
						case Level.Meter:
							associatedName = meterConfig.MeterName;
							break;
					}
					if (!currentAssociatedNames.Contains(associatedName))
					{
						currentAssociatedNames.Add(associatedName);
						idsString.Append(associatedName + ", ");
					}
				}

				long itemId = 0;
				string itemName = "";
				unitForUsageCalc = isCostReport ? displayUnit : "Equiv kBtu";
				// The aggregation level decides which id groups meters into one Details item. The
				// project level uses the fixed id 1.
				switch (request.AggregationLevel)
				{
					case Level.Project:
						itemId = 1;
						itemName = currentProjectName;
						break;
					case Level.Site:
						itemId = meterConfig.SiteId;
						itemName = meterConfig.SiteName;
						break;
					case Level.Area:
						itemId = meterConfig.AreaId;
						itemName = meterConfig.AreaName;
						break;
					case Level.Meter:
						itemId = meterConfig.Id;
						itemName = meterConfig.MeterName;
						if (!isCostReport)
						{
							unitForUsageCalc = $"{meterConfig.UtilityName} {meterConfig.ConsumptionUnit}";
						}
						break;
				}

				if (!String.IsNullOrEmpty(unitForUsageCalc) && request.TouPeriod != TouPeriod.SumMax)
				{
					unitForUsageCalc = $"{ReportServicesUtils.GetDisplayAttribute(request.TouPeriod)} {unitForUsageCalc}";
				}

				// A flush happens whenever this meter's item differs from the previous meter's
				// item. Meters of one item therefore merge only while they come one after another.
				if (currentItemId != itemId)
				{
					// We have enough meters for a new DataSet row
					if (usageByUtilYearMonth.Keys.Count > 0)
					{
						FillDataSet(currentItemId, currentItemName, isCostReport, startingMonth);
					}
					currentItemId = itemId;
					currentItemName = itemName;

					// Reset dictionaries for new meter group
					usageByUtilYearMonth.Clear();
					costByUtilYearMonth.Clear();
				}

				// Get bills for this meter (or other meter-like item, e.g. site or project)
				// For rate comparison, there are 2 lists - normalized bills for 2 scenarios, e.g. RateA, RateB.
				// We must calculate the utility cost for both scenarios.
				// If the user, wants the difference between the utility costs compute (rateBCost - rateACost)
				// If the difference is < $0, then we add a negative dollar amount to the Details.
				for (var scenarioNum = 0; scenarioNum <= 1; scenarioNum++)
				{
					if (scenarioNum == 1 && scenariosArray[1] == ScenarioType.Data)
					{
						break;
					}

					var iSign = (scenarioNum == 0) ? 1d : -1d;
					if (meterConfig.IsReverse)
					{
						iSign *= -1d;
					}
					var normBills = ReportServicesUtils.QueryNormalizedMeterBills(meterConfig.Id, request.NormalizationMethod, scenariosArray[scenarioNum], request.ReportYears, 1, database); // 1 is the default block index

					// Here, we perform actions spanning different utilities
					int lastBillYearMonth = normBills.Count > 0 ? normBills[normBills.Count - 1].Year * 12 + normBills[normBills.Count - 1].Month : int.MaxValue;
					// These read the request dates after GetStartEndYearMonths may have
					// overwritten them.
					int periodStartMonth = request.StartDate.Year * 12 + request.StartDate.Month;
					int periodEndMonth = request.EndDate.Year * 12 + request.EndDate.Month;
					for (var iBill = 0; iBill < normBills.Count; iBill++)
					{
						CalculatedBillRow bill = normBills[iBill];

						if (! IsBillIncluded(lastBillYearMonth, periodStartMonth, periodEndMonth, bill, request))
						{
							continue;
						}

						// Get year-month in the format yyyymm, e.g. 201804 = April 2018
						int yearMonth = bill.Year * 100 + bill.Month;

						// Month keys here use year*100+month. Period comparisons use 12*year+month
						// instead.
						if (! usageByUtilYearMonth.ContainsKey(meterConfig.UtilityName))
						{
							usageByUtilYearMonth.Add(meterConfig.UtilityName, new Dictionary<int, double>());
							costByUtilYearMonth.Add(meterConfig.UtilityName, new Dictionary<int, double>());
						}

						if (!usageByUtilYearMonth[meterConfig.UtilityName].ContainsKey(yearMonth))
						{
							usageByUtilYearMonth[meterConfig.UtilityName].Add(yearMonth, 0);
							costByUtilYearMonth[meterConfig.UtilityName].Add(yearMonth, 0);
						}

						// Convert usage into units, e.g. Converting CCF => kBTU
						var usage = bill.Consumption(request.TouPeriod);
						// A bill with no consumption value still creates a zero month entry. Its
						// cost is still added.
						if (usage.HasValue)
						{
							// Each bill is rounded to a whole display unit before its sign is
							// applied and before it is summed.
							usageByUtilYearMonth[meterConfig.UtilityName][yearMonth] += iSign * Math.Round(UnitConversionHelpers.ConvertToDisplay(usage.Value, kBtu_Unit.Multiplier), 0);
						}

						var cost = ReportServicesUtils.CostByCostOption(bill, request.CostOption, request.TouPeriod);

						costByUtilYearMonth[meterConfig.UtilityName][yearMonth] += iSign * cost;
					}
				}
			}

			// We have enough meters for a new DataSet row
			if (usageByUtilYearMonth.Keys.Count > 0)
			{
				FillDataSet(currentItemId, currentItemName, isCostReport, startingMonth);
			}

			// If we are on 'Project' tab, do not calculate/print the list of meters, sites or areas
			if ((request.Level != Level.Project ) && !isSeparateById && isAnyIdSelected && currentAssociatedNames.Count > 0)
			{
				var idsStr = idsString.ToString();
				idsStr = idsStr.Remove(idsStr.Length - 2);  // remove the last 2 characters
				dataSelectionsString = $"\r\n{dataSelectionsString}{idsStr}";
				dataSet.Properties.Rows[0][dataSet.Properties.ReportTitleColumn.Ordinal] += dataSelectionsString;
			}

			if (isCostReport && request.ReportScenario != ReportScenarioType.Actual && rateHasIssue != "")
			{
				dataSet.Properties.Rows[0]["Warnings"] = isAnyIdSelected && currentAssociatedNames.Count > 0 && request.Level == Level.Meter
					? LocalizedStrings.ReportNoRateWarning3
					: LocalizedStrings.ReportNoRateWarning2;
			}

			dataSet.Properties.AcceptChanges();

			return response;
		}

		#region Private Services Methods

		/// <summary>
		/// Writes the current item's dictionaries into the data set. It produces one Details row
		/// per utility per fiscal year, with fiscal months in columns 1 to 12, plus one monthly
		/// chart row per month.
		/// </summary>
		private static void FillDataSet(long currentItemId, string currentItemName, bool isCostReport, int startingMonth)
		{
			var dataStartYear = 0;
			var dataEndYear = 0;

			grandTotals.Clear();
			var utilityNames = usageByUtilYearMonth.Keys.ToList();
			utilityNames.Sort();
			var lastRowYear = -1;
			TimeAcrossFuelTypesReportDataSet.DetailsRow detailsRow = null;
			// This is the last calendar month of the fiscal year. A month after it belongs to the
			// next year number. Example: a starting month of 7 gives 6, so 201908 falls in fiscal
			// year 2020. A starting month of 1 gives 12, which is the plain calendar year.
			var endOfYearMonth = startingMonth > 1 ? startingMonth - 1 : 12;

			// First, calculate the range of years
			foreach (var utilityName in utilityNames)
			{
				var utilityYearMonths = usageByUtilYearMonth[utilityName].Keys.ToList();
				var minYearMonth = utilityYearMonths.Min();
				var minYear = minYearMonth / 100;
				if (minYearMonth % 100 > endOfYearMonth)
				{
					minYear++;
				}
				dataStartYear = dataStartYear == 0 ? minYear : Math.Min(dataStartYear, minYear);

				var maxYearMonth = utilityYearMonths.Max();
				var maxYear = maxYearMonth / 100;
				if (maxYearMonth % 100 > endOfYearMonth)
				{
					maxYear++;
				}
				dataEndYear = Math.Max(dataEndYear, maxYear);
			}

			// For this report, utilities are the stacks, one for each year, and the stack component is the year
			var utilityIndex = 0;
			// Utilities are handled in alphabetical order, and utilityIndex follows that order, so
			// default colours depend on the sorted position.
			foreach (var utilityName in utilityNames)
			{
				if (!grandTotals.ContainsKey(utilityName))
				{
					grandTotals.Add(utilityName, 0);
				}

				var dict = usageByUtilYearMonth[utilityName];
				var costDict = costByUtilYearMonth[utilityName];
				var yearMonths = dict.Keys.ToList();
				yearMonths.Sort();
				// Months are sorted, so each fiscal year's months are contiguous. A change of year
				// finishes the previous row through AddDetailsRow.
				foreach (var yearMonth in yearMonths)
				{
					var calFiscalYear = yearMonth / 100;
					var year = calFiscalYear;

					var month = yearMonth % 100;
					if (month > endOfYearMonth)
					{
						calFiscalYear++;
					}

					if (lastRowYear != calFiscalYear)
					{
						if (detailsRow != null)
						{
							AddDetailsRow(detailsRow, dataStartYear, dataEndYear, utilityIndex);
						}
						lastRowYear = calFiscalYear;
						detailsRow = dataSet.Details.NewDetailsRow();
						detailsRow.ItemId = currentItemId;
						// Names of 30 characters or more become their first 28 characters plus
						// "...".
						var shortName = currentItemName.Length < 30 ? currentItemName : currentItemName.Substring(0, 28) + "...";
						detailsRow.ItemName = currentItemName;
						detailsRow.ShortName = shortName;
						detailsRow.Utility = utilityName;
						detailsRow.Year = calFiscalYear.ToString();
						detailsRow.Total = 0;
					}

					// Mmmm different to standard reports. Day month does not matter - don't add 1 for consumption reports
					var monthColIndex = 1 + (12 - startingMonth + month) % 12;
					// The cell value written here is read back to add to the row total and to the
					// utility's grand total.
					detailsRow[monthColIndex] = isCostReport ? costDict[yearMonth] : dict[yearMonth];
					detailsRow.Total += (double)detailsRow[monthColIndex];
					grandTotals[utilityName] += (double)detailsRow[monthColIndex];

					var color = colorSettings.FirstOrDefault(x => x.Name == utilityName)?.ColorARGB;
					if (color == null)
					{
						color = ColorUtils.DefaultColorARGB(utilityIndex);
					}

					// The monthly chart's x value is the calendar year*12+month, not the fiscal
					// year.
					dataSet.ChartTable_Monthly.AddChartTable_MonthlyRow(currentItemId, utilityName, year * 12 + month,
						(double)detailsRow[monthColIndex], color.Value);
					dataSet.ChartTable_Monthly.AcceptChanges();
				}

				if (detailsRow != null)
				{
					AddDetailsRow(detailsRow, dataStartYear, dataEndYear, utilityIndex);
					// Clearing the row stops the next utility's first year change from adding this
					// row a second time. Resetting lastRowYear makes that utility start its own
					// row even when its first fiscal year is the same.
					detailsRow = null; // Very important
					lastRowYear = -1;
				}

				utilityIndex++;
			}

			dataSet.Details.AcceptChanges();
		}

		/// <summary>
		/// Finishes one utility-year row. In Quarterly mode it sums the named month columns into
		/// quarters and adds quarterly chart points. It always adds the row to Details. In Decade
		/// mode it also writes the year total into a ten-year Details_Yearly row and a yearly chart
		/// point.
		/// </summary>
		private static void AddDetailsRow(TimeAcrossFuelTypesReportDataSet.DetailsRow detailsRow, int dataStartYear, int dataEndYear, int utilityIndex)
		{
			if (request.DataGroupByOption == DataGroupBy.Quarterly)
			{
				var quarter1 = (detailsRow.IsJanNull() ? 0 : detailsRow.Jan) +
				               (detailsRow.IsFebNull() ? 0 : detailsRow.Feb) +
				               (detailsRow.IsMarNull() ? 0 : detailsRow.Mar);
				// A quarter is left null only when all three of its months are null. One present
				// month is enough to give the quarter a value.
				if (detailsRow.IsJanNull() && detailsRow.IsFebNull() && detailsRow.IsMarNull())
				{
					detailsRow.SetQuarter1Null();
				}
				else
				{
					detailsRow.Quarter1 = quarter1;
				}

				var quarter2 = (detailsRow.IsAprNull() ? 0 : detailsRow.Apr) +
				               (detailsRow.IsMayNull() ? 0 : detailsRow.May) +
				               (detailsRow.IsJunNull() ? 0 : detailsRow.Jun);
				if (detailsRow.IsAprNull() && detailsRow.IsMayNull() && detailsRow.IsJunNull())
				{
					detailsRow.SetQuarter2Null();
				}
				else
				{
					detailsRow.Quarter2 = quarter2;
				}

				var quarter3 = (detailsRow.IsJulNull() ? 0 : detailsRow.Jul) +
				               (detailsRow.IsAugNull() ? 0 : detailsRow.Aug) +
				               (detailsRow.IsSepNull() ? 0 : detailsRow.Sep);
				if (detailsRow.IsJulNull() && detailsRow.IsAugNull() && detailsRow.IsSepNull())
				{
					detailsRow.SetQuarter3Null();
				}
				else
				{
					detailsRow.Quarter3 = quarter3;
				}

				var quarter4 = (detailsRow.IsOctNull() ? 0 : detailsRow.Oct) +
				               (detailsRow.IsNovNull() ? 0 : detailsRow.Nov) +
				               (detailsRow.IsDecNull() ? 0 : detailsRow.Dec);
				if (detailsRow.IsOctNull() && detailsRow.IsNovNull() && detailsRow.IsDecNull())
				{
					detailsRow.SetQuarter4Null();
				}
				else
				{
					detailsRow.Quarter4 = quarter4;
				}


				// Year is the fiscal year string that FillDataSet stored.
				var yearInt = Int32.Parse(detailsRow.Year);

				var color = colorSettings.FirstOrDefault(x => x.Name == detailsRow.Utility)?.ColorARGB;
				if (color == null)
				{
					color = ColorUtils.DefaultColorARGB(utilityIndex);
				}

				if (! detailsRow.IsQuarter1Null())
				{
					// The quarterly chart x value is 4*year+quarter, so quarters of consecutive
					// years sort in order.
					dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(detailsRow.ItemId, detailsRow.Utility, 4 * yearInt + 1, quarter1, color.Value);
				}
				if (! detailsRow.IsQuarter2Null())
				{
					dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(detailsRow.ItemId, detailsRow.Utility, 4 * yearInt + 2, quarter2, color.Value);
				}
				if (! detailsRow.IsQuarter3Null())
				{
					dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(detailsRow.ItemId, detailsRow.Utility, 4 * yearInt + 3, quarter3, color.Value);
				}
				if (! detailsRow.IsQuarter4Null())
				{
					dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(detailsRow.ItemId, detailsRow.Utility, 4 * yearInt + 4, quarter4, color.Value);
				}

				dataSet.ChartTable_Quarterly.AcceptChanges();
			}

			dataSet.Details.AddDetailsRow(detailsRow);

			if (request.DataGroupByOption == DataGroupBy.Decade)
			{
				var yearInt = Int32.Parse(detailsRow.Year);

				// Example: with dataStartYear 2011 and a row year of 2023, the block index is 1.
				// The block runs from 2021 to min(2030, dataEndYear), and the year goes in column
				// 2023 - 2021 + 2 = 4.
				var dataIndex = (yearInt - dataStartYear) / 10;
				int decadeStartYear = dataStartYear + dataIndex * 10;
				int decadeEndYear = Math.Min(decadeStartYear + 9, dataEndYear);
				int yearColIndex = yearInt - decadeStartYear + 2;
				// One decade row exists per utility, item and block start year. The first year
				// that reaches a block creates that row.
				var detailsRowDecade = dataSet.Details_Yearly.FirstOrDefault(x => x.Utility == detailsRow.Utility && x.ItemId == detailsRow.ItemId && x.StartYear == decadeStartYear);
				if (detailsRowDecade == null)
				{
					detailsRowDecade = dataSet.Details_Yearly.NewDetails_YearlyRow();
					detailsRowDecade.StartYear = decadeStartYear;
					detailsRowDecade.EndYear = decadeEndYear;
					detailsRowDecade.Utility = detailsRow.Utility;
					detailsRowDecade.ItemId = detailsRow.ItemId;
					detailsRowDecade.ItemName = detailsRow.ItemName;
					detailsRowDecade.ShortName = detailsRow.ShortName;

					dataSet.Details_Yearly.AddDetails_YearlyRow(detailsRowDecade);
				}
				detailsRowDecade[yearColIndex] = detailsRow.Total;
				// grandTotals only holds the months written so far. Each later year in the final
				// block therefore overwrites this Total with a larger running sum, and the last
				// year leaves the full total.
				if (decadeEndYear == dataEndYear)
				{
					detailsRowDecade.Total = grandTotals[detailsRow.Utility];
				}

				var color = colorSettings.FirstOrDefault(x => x.Name == detailsRow.Utility)?.ColorARGB;
				if (color == null)
				{
					color = ColorUtils.DefaultColorARGB(utilityIndex);
				}

				if (!detailsRow.IsTotalNull())
				{
					dataSet.ChartTable_Yearly.AddChartTable_YearlyRow(detailsRow.ItemId, detailsRow.Utility, yearInt, detailsRow.Total, color.Value);
				}

				dataSet.ChartTable_Quarterly.AcceptChanges();
			}
		}

		/// <summary>
		/// Can rewrite request.StartDate and EndDate. AllBills takes the first and last bill
		/// periods found for the selection. LastMonths ends at the last period and begins
		/// MonthCount - 1 months earlier, on day 1. Example: an end of 2020-06-30 with MonthCount
		/// 12 starts on 2019-07-01.
		/// </summary>
		private static void GetStartEndYearMonths(TimeAcrossFuelTypesReportDataRequest request, IDatabase database, out int periodStartYearMonth, out int periodEndYearMonth)
		{
			// Determine date range and ensure that date range is valid for a bill report
			if (request.DateRangeOption == DateRangeParameterOption.AllBills)
			{
				ReportServicesUtils.QueryMaxPeriodMonth(request.Level, request.Ids, database, out PeriodMonth firstPeriodMonth, out PeriodMonth lastPeriodMonth);
				request.StartDate = firstPeriodMonth.StartDate;
				request.EndDate = lastPeriodMonth.EndDate;
			}
			else if (request.DateRangeOption == DateRangeParameterOption.LastMonths)
			{
				ReportServicesUtils.QueryMaxPeriodMonth(request.Level, request.Ids, database, out PeriodMonth firstPeriodMonth, out PeriodMonth lastPeriodMonth);
				request.EndDate = lastPeriodMonth.EndDate;
				request.StartDate = new DateTime(request.EndDate.Year, request.EndDate.Month, 1).AddMonths(-(request.MonthCount - 1));
			}
			else if (request.DateRangeOption == DateRangeParameterOption.Ytd)
			{
				ServicesHelper.SetYtdRequestDate(request, projectSettings);
			}


			var periodStart = request.StartDate;
			var periodEnd = request.EndDate;
			periodStartYearMonth = 12 * periodStart.Year + periodStart.Month;
			// The outputs use the 12*year+month index, which makes end minus start plus one the
			// number of months covered.
			periodEndYearMonth = 12 * periodEnd.Year + periodEnd.Month;
		}

		/// <summary>
		/// Checks if this bill is included according to date range option
		/// </summary>
		private static bool IsBillIncluded(int lastBillYearMonth, int periodStartMonth, int periodEndMonth, CalculatedBillRow bill, TimeAcrossFuelTypesReportDataRequest request)
		{
			// For LastMonths, the last bill index 24246 (June 2020) with MonthCount 12 keeps bills
			// above 24234, which is July 2019 onward. Other options, apart from AllBills, compare
			// the bill against the request's start and end months, both ends included.
			int billYearMonth = 12 * bill.Year + bill.Month;
			switch (request.DateRangeOption)
			{
				case DateRangeParameterOption.AllBills:
					return true;

				case DateRangeParameterOption.LastMonths:
					return billYearMonth > lastBillYearMonth - request.MonthCount;

				default:
					return periodStartMonth <= billYearMonth && billYearMonth <= periodEndMonth;
			}
		}

		// Creates a "nice" when we have a long list of utilities and long list site names, with possblye 'Actual' in the utility names
		private static string ShortTitle(string title)
		{
			if (string.IsNullOrWhiteSpace(title))
			{
				return string.Empty;
			}

			title = title.TrimStart();

			int index = title.IndexOf(' ');
			if (title.Length <= 10 || index < 0)
			{
				return title;
			}

			return title.Substring(0, index);
		}

		#endregion
	}
}
