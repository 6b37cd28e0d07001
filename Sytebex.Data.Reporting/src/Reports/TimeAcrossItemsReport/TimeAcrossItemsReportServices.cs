/*
 * Builds the data set for a report that lays out each selected item's monthly cost, consumption or
 * power factor across years, split by unit. GetData resolves the project, the date range, the
 * headers and any warnings. It then totals every meter's normalized bills into nested dictionaries
 * keyed by unit, year label, item and year-month, keeping reverse meters apart and, for cost, a
 * combined copy. Per unit and year it creates parent rows and hands each year's items to
 * AddDataToTables, which fills detail and monthly chart rows and calls AddDetailsRow for quarterly
 * and decade figures. The helpers read static fields that GetData sets first, so each GetData call
 * overwrites the state of the one before.
 */
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sytebex.Data.Database;
using Sytebex.Data.Model.Enums;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.Queries;
using NHibernate.Type;
using Sytebex.Data.Resources;
using Sytebex.UI.Infrastructure.Utils;
using Sytebex.Data.Reporting;
using Sytebex.Data.Reporting.Services;
using NHibernate.Criterion;

namespace Sytebex.Data.Reporting.Reports.TimeAcrossItemsReport
{
    /// <summary>
    /// Static report builder. All working state lives in static fields, so GetData must run first
    /// and the private helpers only work inside that call.
    /// </summary>
    public static class TimeAcrossItemsReportServices
    {
        /// <summary>
        /// Unit whose Multiplier scales every meter's consumption when the request's UtilityId is
        /// -1, the total-utility view shown in equivalent kBtu.
        /// </summary>
        static Unit kBtu_Unit;

        /// <summary>
        /// Set at the start of GetData and read by AddDataToTables and AddDetailsRow. The request
        /// is also modified in place, because its StartDate and EndDate can be rewritten for the
        /// chosen date range.
        /// </summary>
        private static ProjectSettings projectSettings;
        private static TimeAcrossItemsReportDataRequest request;
        private static TimeAcrossItemsReportDataSet dataSet;

        //Get Color settings
        private static IList<ColorSettings> colorSettings;

        /// <summary>
        /// Maps each item id (site, area, meter or project id, depending on the level) to the name
        /// shown in detail rows and chart series. It is rebuilt on each GetData call, and its key
        /// order gives the color index used in AddDataToTables.
        /// </summary>
        private static Dictionary<long, String> itemNameById;

        /// <summary>
        /// Returns a response whose DataSet holds the Properties, Parent, Details, chart and event
        /// tables. It returns early, with no Properties row, when the configuration query finds no
        /// rows or none match the requested utility. Warnings such as missing weather data go to
        /// Errors and do not stop the report.
        /// </summary>
        public static TimeAcrossItemsReportDataResponse GetData(TimeAcrossItemsReportDataRequest _request, IDatabase database, IRepository repository)
        {
            // Stored statically so the helpers can read grouping, TOU type and scenario options
            // without receiving them as parameters.
            request = _request;
            var project = ReportServicesUtils.GetCurrentProject(repository);
            projectSettings = project.ProjectSettings;
            string currentProject = project != null ? project.Name : "?";
            var dataResponse = new TimeAcrossItemsReportDataResponse()
            {
                DataRequest = request,
                DataSet = new TimeAcrossItemsReportDataSet(),
                ProjectSettings = projectSettings
            };
            dataSet = dataResponse.DataSet as TimeAcrossItemsReportDataSet;
            // Drawing one graph per year only applies when data is not grouped yearly. A yearly
            // grouping already puts all years on one parent row.
            bool isOneGraphPerYear = request.OneGraphPerYear && request.DataGroupByOption != DataGroupBy.Yearly;
            bool isPageBreakForEachNewYear = request.PageBreakForEachNewYear;
            bool noGraphs = request.DontDisplayGraphs;
            bool isMarkHighAndLowValues = request.MarkHighAndLowValues;
            bool isAddTotals = request.AddTotals;
            bool isCost = request.CostOrConsumption == "Cost";
            bool isPF = request.QuantityTouType == TouType.PF;
            string reportScenarioString = string.Empty;
            // The scenario list is read by position later: entry 0 is added and entry 1 is
            // subtracted, unless entry 1 is Data. The call also fills the scenario text used in
            // the titles through the ref argument.
            var requestScenarios = ReportServicesUtils.GetReportScenarios(request.ReportScenario, ref reportScenarioString);
            string billsDateRanges = LocalizedStrings.ReportServices_This_report_is_based_on;
            // The date-range text is taken from the request before SetYtdRequestDate and
            // GetStartEndYearMonths can change its dates.
            billsDateRanges += ReportServicesUtils.MakeBillsDateRangeString(request.DateRangeOption, request.MonthCount, request.StartDate, request.EndDate);
            ServicesHelper.SetYtdRequestDate(request, projectSettings);

            // Item color settings are matched later by the item's index written as a string; an
            // index with no setting falls back to a default color.
            colorSettings = ReportServicesUtils.GetColorSettings(repository, ColorItemType.Item);

            // The cast requires the database passed in to implement INHibernateDatabase.
            kBtu_Unit = ReportServicesUtils.GetUnit(ReportServicesUtils.KBTU_ID, (INHibernateDatabase)database);

            // Use the project's target names when multiple targets are enabled
            string scenarioTargetName = ScenarioType.Target.ToString();
            // With multiple targets enabled, the scenario text and the warning labels use the
            // project's own target name. Target takes precedence over Target2 when both are
            // requested.
            if (projectSettings.IsMultipleTargetsEnabled)
            {
                if (requestScenarios.Contains(ScenarioType.Target) || requestScenarios.Contains(ScenarioType.Target2))
                {
                    scenarioTargetName = requestScenarios.Contains(ScenarioType.Target) ? projectSettings.Target1Name : projectSettings.Target2Name;
                    if (requestScenarios.Contains(ScenarioType.Target))
                    {
                        reportScenarioString = reportScenarioString.Replace("Target", scenarioTargetName);
                    }
                    else
                    {
                        reportScenarioString = reportScenarioString.Replace("Target2", scenarioTargetName);
                    }
                }
            }

            // See if any of our scenarios require weather data, and if so check if weather data exists for the given project and date range.
            // If weather data does not exists and report based on weather normalization where missing weather month cases are to be ignored this
            // should cause a warning message to be displayed to the user.

            if (requestScenarios.Contains(ScenarioType.Baseline) || requestScenarios.Contains(ScenarioType.Target) || requestScenarios.Contains(ScenarioType.Target2))
            {
                // Applies only to weather-normalized scenarios (Baseline, Target, Target2). A gap
                // only adds a warning to Errors; the report is still built.
                if (!ReportServicesUtils.AllWeatherDataExist(request, database, projectSettings))
                {
                    string scenarioName = "";
                    // The combined Baseline/Target labels are tested before the single ones, so a
                    // request holding both scenarios gets the joint label.
                    if (requestScenarios.Contains(ScenarioType.Baseline) && requestScenarios.Contains(ScenarioType.Target))
                    {
                        scenarioName = projectSettings.IsMultipleTargetsEnabled ? LocalizedStrings.String_BaselineSlashTarget.Replace("Target", scenarioTargetName) : LocalizedStrings.String_BaselineSlashTarget;
                    }
                    else if (requestScenarios.Contains(ScenarioType.Baseline) && requestScenarios.Contains(ScenarioType.Target2))
                    {
                        scenarioName = projectSettings.IsMultipleTargetsEnabled ? LocalizedStrings.String_BaselineSlashTarget2.Replace("Target2", scenarioTargetName) : LocalizedStrings.String_BaselineSlashTarget2;
                    }
                    else if (requestScenarios.Contains(ScenarioType.Baseline))
                    {
                        scenarioName = LocalizedStrings.String_Baseline;
                    }
                    else if (requestScenarios.Contains(ScenarioType.Target))
                    {
                        scenarioName = projectSettings.IsMultipleTargetsEnabled ? LocalizedStrings.String_Target.Replace("Target", scenarioTargetName) : LocalizedStrings.String_Target;
                    }
                    else if (requestScenarios.Contains(ScenarioType.Target2))
                    {
                        scenarioName = projectSettings.IsMultipleTargetsEnabled ? LocalizedStrings.String_Target2.Replace("Target2", scenarioTargetName) : LocalizedStrings.String_Target2;
                    }

                    string missingweatherDataWarning = string.Format(LocalizedStrings.MissingWeatherDataWarning, scenarioName);
                    dataResponse.Errors.Add(missingweatherDataWarning);
                }
            }

            // May rewrite request.StartDate and EndDate. The two outputs are month indexes of the
            // form 12 * year + month.
            GetStartEndYearMonths(request, database, out int dataStartYearMonth, out int dataEndYearMonth);
            // A range of 12 months or fewer starts its year at the range's first month; a longer
            // range uses the project's starting month. For March 2015 to February 2016 the indexes
            // are 24183 and 24194, the span is 12, and (24183 - 1) % 12 + 1 gives 3.
            int monthStartingYear = dataEndYearMonth - dataStartYearMonth + 1 <= 12 ? (dataStartYearMonth - 1) % 12 + 1 : projectSettings.StartingMonth;

            // One row per meter of the selected level and ids. Its Id is used as the meter id for
            // the rate checks and the bill queries below.
            var flatConfigQueryResult = ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database);
            if (flatConfigQueryResult.Count == 0)
                return dataResponse;

            string unitHeader = string.Empty;
            // For a single utility, the cost header is the consumption unit plus the currency
            // symbol. The utility name is prefixed only when the unit text does not already
            // contain it. Without a single utility, the cost option's display text is used, with
            // "$" swapped for the project currency.
            if (isCost)
            {
                if (request.UtilityId > 0)
                {
                    flatConfigQueryResult = flatConfigQueryResult.Where(x => x.UtilityId == request.UtilityId).ToList();
                    if (flatConfigQueryResult.Count == 0)
                        return dataResponse;
                    var utility = flatConfigQueryResult.FirstOrDefault();
                    if (utility.ConsumptionUnit.Contains(utility.UtilityName))
                    {
                        unitHeader = string.Format("{0} {1}", utility.ConsumptionUnit, projectSettings.CurrencySymbol);
                    }
                    else
                    {
                        unitHeader = string.Format("{0} {1} {2}", utility.UtilityName, utility.ConsumptionUnit, projectSettings.CurrencySymbol);
                    }
                }
                else
                {
                    unitHeader = ReportServicesUtils.GetDisplayAttribute(request.CostOption).Replace("$", projectSettings.CurrencySymbol);
                }
            }
            else if (isPF)
            {
                // Power factor is always limited to the requested utility. When no rows remain,
                // the empty response is returned. The header is the utility name plus the
                // power-factor label.
                flatConfigQueryResult = flatConfigQueryResult.Where(x => x.UtilityId == request.UtilityId).ToList();
                if (flatConfigQueryResult.Count == 0)
                    return dataResponse;
                var utility = flatConfigQueryResult.FirstOrDefault();
                unitHeader = string.Format("{0} {1}", utility.UtilityName, LocalizedStrings.PowerFactorAndSymbol);
            }
            else
            {
                // UtilityId -1 means all utilities totaled in equivalent kBtu. With -2 the header
                // stays empty here and each unit builds its own header in the meter loop.
                if (request.UtilityId == -1)
                {
                    unitHeader = LocalizedStrings.TotalUtility + " " + LocalizedStrings.EquivKBtu;
                }
                else if (request.UtilityId > 0)
                {
                    flatConfigQueryResult = flatConfigQueryResult.Where(x => x.UtilityId == request.UtilityId).ToList();
                    if (flatConfigQueryResult.Count == 0)
                        return dataResponse;
                    var utility = flatConfigQueryResult.FirstOrDefault();
                    if (utility.ConsumptionUnit.Contains(utility.UtilityName))
                    {
                        unitHeader = utility.ConsumptionUnit;
                    }
                    else
                    {
                        unitHeader = string.Format("{0} {1}", utility.UtilityName, utility.ConsumptionUnit);
                    }
                }
            }
            // Every TOU period except SumMax is prefixed to the header, for example giving
            // "<period> <utility> <unit>".
            if (!string.IsNullOrEmpty(unitHeader) && request.TouPeriod != TouPeriod.SumMax)
            {
                unitHeader = string.Format("{0} {1}", ReportServicesUtils.GetDisplayAttribute(request.TouPeriod), unitHeader);
            }

            var showLevelIds = new List<string>();
            // A null or empty id list means the whole collection was selected. This changes the
            // level header wording and the rate-warning choice later.
            bool isAllRowsInCollectionSelected = request.Ids == null || request.Ids.Count == 0;

            string lvlHeader = string.Empty;
            if (request.Level != Level.Project)
            {
                if (isAllRowsInCollectionSelected)
                {
                    lvlHeader = string.Format(LocalizedStrings.FormatString_AllSelected, request.Level);
                }
                else
                {
                    lvlHeader = string.Format(LocalizedStrings.Selected_0_s_, request.Level);
                }
            }
            else
            {
                lvlHeader = $"{LocalizedStrings.Project}: {currentProject}";
            }

            // One Properties row carries the report-wide display flags and the starting month that
            // the report layout reads.
            dataSet.Properties.AddPropertiesRow(currentProject, "", billsDateRanges, request.AggregationLevel.ToString(), monthStartingYear, isOneGraphPerYear, isPageBreakForEachNewYear, noGraphs,
                                                    isMarkHighAndLowValues, isAddTotals, isCost, isPF, (int)request.DataGroupByOption);

            // Reset for this call, so names from an earlier report cannot leak into this one.
            itemNameById = new Dictionary<long, string>();


            // data is organized (i.e. totaled) by unit ID, year, item ID, month/year key
            var dataStruct = new Dictionary<long, Dictionary<int, Dictionary<long, Dictionary<int, double>>>>();
            // Reverse meters are kept here when the level is not Meter. The meter loop also
            // creates the matching keys in dataStruct, so dataStruct alone can drive the table
            // building.
            var reverseDataStruct = new Dictionary<long, Dictionary<int, Dictionary<long, Dictionary<int, double>>>>();
            // Filled only for cost: for each year-month that a reverse meter has, it holds the
            // regular value plus the reverse value.
            var combinedDataStruct = new Dictionary<long, Dictionary<int, Dictionary<long, Dictionary<int, double>>>>();
            // Per unit id: the title header and a rate warning. The warning is only tested for
            // being non-empty when the parent row is created.
            var unitHeaders = new Dictionary<long, string>();
            var unitWarnings = new Dictionary<long, string>();

            // Units that can be shared across utility types; used below to merge units that have
            // the same symbol.
            var commonUnitsAcrossUtilityTypes = ServicesHelper.GetCommonUnitsAcrossUtilityTypes(repository);
            // Per month of an item's months and per sign, the number of power factors averaged
            // and their average.
            var powerFactorAverages = new Dictionary<Tuple<Dictionary<int, double>, int, double>, Tuple<int, double>>();

            // foreach flat config meter
            // ... possible monthly peak for meter # incremental consumption unit
            foreach (var flatConfigRow in flatConfigQueryResult)
            {
                // only queried data will have a value for this key.. if it is not there, it should have passed the above utilityId parameter test
                if (request.UtilityId > 0 && flatConfigRow.UtilityId != request.UtilityId)
                    continue;

                // Power factor is shown as a percentage, so the ratio is multiplied by 100. The
                // kBtu total uses the kBtu multiplier; otherwise the meter's own consumption unit
                // applies.
                double unitMultiplier = isPF ? 100 : request.UtilityId == -1 ? kBtu_Unit.Multiplier : flatConfigRow.ConsumptionUnitMultiplier;
                int unitPrecision = isPF ? 1 : UnitConversionHelpers.DisplayFormatDecimals(flatConfigRow.ConsumptionUnitDisplayFormat);
                //This needs to be above reassignment of the unit when CombineCommonUnitsAcrossUtilityTypes is selected
                long itemUnitId = isPF ? 0 : request.UtilityId == -1 ? -1 : flatConfigRow.ConsumptionUnitId;
                Unit common_unit = null;
                // All common units with the same symbol, compared case-insensitively, collapse
                // onto the first one in the list. For example, two utilities with separate "kWh"
                // units are totaled under one id and one "Combined kWh" header.
                if (request.CombineCommonUnitsAcrossUtilityTypes && commonUnitsAcrossUtilityTypes.Any(x => x.Id == itemUnitId))
                {
                    var current_unit = commonUnitsAcrossUtilityTypes.Where(x => x.Id == itemUnitId).FirstOrDefault();
                    common_unit = commonUnitsAcrossUtilityTypes.Where(x => x.Symbol.ToUpper() == current_unit.Symbol.ToUpper()).FirstOrDefault();
                    itemUnitId = common_unit.Id;
                }
                
                // At Meter level a reverse meter stays in the regular structure, but the sign flip
                // below still makes its values negative.
                Dictionary<long, Dictionary<int, Dictionary<long, Dictionary<int, double>>>> dsToUse = request.Level != Level.Meter && flatConfigRow.IsReverse ? reverseDataStruct : dataStruct;

                // The header and warning are created the first time a unit is seen. Under -2 each
                // unit gets its own header, or "Combined <symbol>" when it was merged above.
                if (!dataStruct.ContainsKey(itemUnitId))
                {
                    dataStruct.Add(itemUnitId, new Dictionary<int, Dictionary<long, Dictionary<int, double>>>());
                    string unitHeaderToUse = unitHeader;
                    if (request.UtilityId == -2)
                    {
                        unitHeaderToUse = common_unit == null ? (flatConfigRow.ConsumptionUnit.Contains(flatConfigRow.UtilityName) ? flatConfigRow.ConsumptionUnit : string.Format("{0} {1}", flatConfigRow.UtilityName, flatConfigRow.ConsumptionUnit))
                            : string.Format("Combined {0}", common_unit.Symbol);
                        if (!string.IsNullOrEmpty(unitHeaderToUse) && request.TouPeriod != TouPeriod.SumMax)
                        {
                            unitHeaderToUse = string.Format("{0} {1}", ReportServicesUtils.GetDisplayAttribute(request.TouPeriod), unitHeaderToUse);
                        }
                    }
                    unitHeaders.Add(itemUnitId, (unitHeaderToUse));
                    unitWarnings.Add(itemUnitId, string.Empty);
                }
                if (!dsToUse.ContainsKey(itemUnitId))
                {
                    dsToUse.Add(itemUnitId, new Dictionary<int, Dictionary<long, Dictionary<int, double>>>());
                }

                // For cost with a non-actual scenario, a meter priced by a utility rate that has
                // no rate group items marks its unit with a warning. A later meter of the same
                // unit overwrites the earlier text.
                if (!(request.ReportScenario == ReportScenarioType.Actual) && isCost)
                {
                    var meter = ReportServicesUtils.GetMeterById(repository, flatConfigRow.Id);
                    bool anyRate = ReportServicesUtils.GetMeterRateGroupItemsByMeterId(repository, flatConfigRow.Id).Count > 0;
                    if (meter.PricingMode == PricingModeKind.UtilityRate && !anyRate)
                    {
                        unitWarnings[itemUnitId] = string.Format(LocalizedStrings.ReportNoRateWarning, flatConfigRow.MeterName);
                    }
                }

                // show line if any one of these is not zero for any of those months/years
                string itemLevelName = request.Level == Level.Site ? flatConfigRow.SiteName
                                : request.Level == Level.Area ? flatConfigRow.AreaName
                                : request.Level == Level.Meter ? flatConfigRow.MeterName
                                : currentProject; // project level
                // The level id becomes the item key in the data structures, so every meter of one
                // site or area is totaled into the same item.
                long itemLevelId = request.Level == Level.Site ? flatConfigRow.SiteId
                    : request.Level == Level.Area ? flatConfigRow.AreaId
                    : request.Level == Level.Meter ? flatConfigRow.Id
                    : project.Id; // project level
                // Despite its name, this list collects level names, and only for a partial
                // selection. Only its count is used, to pick the meter-level rate warning.
                if (request.Level != Level.Project && !isAllRowsInCollectionSelected && !showLevelIds.Contains(itemLevelName))
                    showLevelIds.Add(itemLevelName);
                // The first name seen for an id is kept.
                if (!itemNameById.ContainsKey(itemLevelId))
                    itemNameById.Add(itemLevelId, itemLevelName);

                // Two passes: scenario 0 is added and scenario 1 is subtracted, so each cell holds
                // their difference. The second pass is skipped when it is plain Data.
                for (int scenarioIdx = 0; scenarioIdx <= 1; scenarioIdx++)
                {
                    if (scenarioIdx == 1 && requestScenarios[1] == ScenarioType.Data)
                        continue;
                    double sign = (scenarioIdx == 0) ? 1 : -1; // scenario 0 is the "normal" values, so no sign change

                    // Reverse meters flip both passes, so a reverse meter alone shows as a
                    // negative value.
                    if (flatConfigRow.IsReverse)
                        sign *= -1;

                    var bills = ReportServicesUtils.QueryNormalizedMeterBills(flatConfigRow.Id, request.NormalizationMethod, requestScenarios[scenarioIdx], request.ReportYears, 1, database);
                    // The month index of the last bill returned. It anchors the LastMonths filter
                    // for this meter only; with no bills, int.MaxValue is never used.
                    int lastBillYearMonth = bills.Count > 0 ? 12 * bills[bills.Count - 1].Year + bills[bills.Count - 1].Month : int.MaxValue;
                    // Bounds of the range after GetStartEndYearMonths may have rewritten the
                    // request dates, both in 12 * year + month form.
                    int periodStartMonth = 12 * request.StartDate.Year + request.StartDate.Month;
                    int periodEndMonth = 12 * request.EndDate.Year + request.EndDate.Month;
                    foreach (var bill in bills.Where(x => IsBillIncluded(lastBillYearMonth, periodStartMonth, periodEndMonth, x, request)).ToList())
                    {
                        // Months at or after the starting month belong to the next year label.
                        // With a starting month of 7, July 2015 goes to 2016 and June 2015 stays
                        // in 2015. A starting month of 1 keeps the calendar year.
                        int year = (monthStartingYear > 1 && bill.Month >= monthStartingYear) ? bill.Year + 1 : bill.Year;
                        // Both the structure in use and dataStruct get the year and item entries.
                        // dataStruct therefore lists every year and item even when only reverse
                        // meters had bills, and the combining step can index it safely.
                        if (!dsToUse[itemUnitId].ContainsKey(year))
                        {
                            dsToUse[itemUnitId].Add(year, new Dictionary<long, Dictionary<int, double>>());
                        }
                        if (!dataStruct[itemUnitId].ContainsKey(year))
                        {
                            dataStruct[itemUnitId].Add(year, new Dictionary<long, Dictionary<int, double>>());
                        }

                        if (!dsToUse[itemUnitId][year].ContainsKey(itemLevelId))
                        {
                            dsToUse[itemUnitId][year].Add(itemLevelId, new Dictionary<int, double>());
                        }

                        if (!dataStruct[itemUnitId][year].ContainsKey(itemLevelId))
                        {
                            dataStruct[itemUnitId][year].Add(itemLevelId, new Dictionary<int, double>());
                        }

                        // this is a key like '201501' for January 2015 (months are comparable alphabetically and the data structure will order them chronologically)
                        int key = 100 * bill.Year + bill.Month;
                        if (!dsToUse[itemUnitId][year][itemLevelId].ContainsKey(key))
                        {
                            dsToUse[itemUnitId][year][itemLevelId].Add(key, 0.0);
                        }
                        if (isCost)
                        {
                            // Cost is taken from the bill according to the cost option and TOU
                            // period, then signed for the scenario pass and reverse status.
                            double cost = ReportServicesUtils.CostByCostOption(bill, request.CostOption, request.TouPeriod);
                            dsToUse[itemUnitId][year][itemLevelId][key] += sign * cost;
                        }
                        else // no cost, use consumption
                        {
                            if (isPF && bill.PF(request.TouPeriod) != null)
                            {
                                // The power factors of the item's meters and bills in the month
                                // are averaged, not added: 90 and 80 give 85. Each sign has its
                                // own average, so the cell holds the average of the added ones
                                // less that of the subtracted ones.
                                var months = dsToUse[itemUnitId][year][itemLevelId];
                                // The running count and mean are kept separately per sign, so the
                                // added and the subtracted scenarios each form their own average.
                                var averageKey = Tuple.Create(months, key, sign);
                                var old = powerFactorAverages.TryGetValue(averageKey, out var countAndAverage) ? countAndAverage : Tuple.Create(0, 0.0);
                                // Each power factor is scaled to a percentage and rounded before
                                // it enters the average.
                                var powerFactor = Math.Round((double)bill.PF(request.TouPeriod) * unitMultiplier, unitPrecision);
                                // This is an incremental mean. With a count of 2 and a mean of 85,
                                // a new 70 gives a count of 3 and 85 + (70 - 85) / 3 = 80.
                                powerFactorAverages[averageKey] = Tuple.Create(old.Item1 + 1, old.Item2 + (powerFactor - old.Item2) / (old.Item1 + 1));
                                // Only the change in the mean is added, so the cell ends up
                                // holding the current mean times the sign rather than a sum of
                                // readings.
                                months[key] += sign * (powerFactorAverages[averageKey].Item2 - old.Item2);
                            }
                            else if (bill.Consumption(request.TouPeriod) != null)
                                dsToUse[itemUnitId][year][itemLevelId][key] += sign * Math.Round(UnitConversionHelpers.ConvertToDisplay((double)bill.Consumption(request.TouPeriod), unitMultiplier), unitPrecision);
                        }
                    }
                }
            }

            // Convert results to dataset.
            // for each year (to be displayed) there will be a data table, each displaying only units for that year.
            // for each unit within that year, 

            if (isCost && reverseDataStruct.Count > 0)
            {
                // The combined values cover only the year-months that the reverse data has. A
                // month with regular data only gets no combined entry.
                foreach (var unitId in reverseDataStruct.Keys)
                {
                    if (!combinedDataStruct.ContainsKey(unitId))
                        combinedDataStruct.Add(unitId, new Dictionary<int, Dictionary<long, Dictionary<int, double>>>());
                    foreach (var year in reverseDataStruct[unitId].Keys)
                    {
                        if (!combinedDataStruct[unitId].ContainsKey(year))
                            combinedDataStruct[unitId].Add(year, new Dictionary<long, Dictionary<int, double>>());
                        foreach (var itemId in reverseDataStruct[unitId][year].Keys)
                        {
                            var dataDictionary = reverseDataStruct[unitId][year][itemId];
                            // This entry always exists, because the meter loop created the same
                            // unit, year and item in dataStruct whenever it filled the reverse
                            // structure.
                            var combinedDictionary = dataStruct[unitId][year][itemId];
                            if (!combinedDataStruct[unitId][year].ContainsKey(itemId))
                                combinedDataStruct[unitId][year].Add(itemId, new Dictionary<int, double>());
                            foreach (var key in dataDictionary.Keys)
                            {
                                if (!combinedDataStruct[unitId][year][itemId].ContainsKey(key))
                                    combinedDataStruct[unitId][year][itemId].Add(key, 0);

                                if (combinedDictionary.ContainsKey(key))
                                    combinedDataStruct[unitId][year][itemId][key] = combinedDictionary[key];
                                combinedDataStruct[unitId][year][itemId][key] += reverseDataStruct[unitId][year][itemId][key];
                            }
                        }
                    }
                }
            }

            // Start inverted so the first month added narrows them. With no data at all, they
            // reach the event query unchanged.
            DateTime veryFirstEventDate = DateTime.MaxValue;
            DateTime veryLastEventDate = DateTime.MinValue;

            // build a table per year.. it is confusing when combined
            foreach (var unitId in dataStruct.Keys.Where(x => dataStruct[x].Count > 0))
            {
                // Parent rows created for this unit. After all its years are added, they receive
                // the unit-wide highest and lowest values.
                var parentRows = new List<TimeAcrossItemsReportDataSet.ParentRow>();
                var parentDataStruct = dataStruct[unitId];
                // Sorted year labels of this unit. The minimum and maximum set the decade ranges
                // for yearly grouping.
                var years = parentDataStruct.Keys.ToList();
                years.Sort();
                int minDataYear = years.Min();
                int maxDataYear = years.Max();
                // Highest and lowest values, tracked separately for regular, reverse and combined
                // data. They are shared across all years of this unit, so each parent row shows
                // the same scale.
                double highestValue = 0.0;
                double lowestValue = 0.0;
                double highestRevValue = 0.0;
                double lowestRevValue = 0.0;
                double highestCombValue = 0.0;
                double lowestCombValue = 0.0;

                // Per item, the total over all years of this unit. Yearly grouping writes it on
                // the decade row that ends at the last data year.
                var grandTotals = new Dictionary<long, double>();
                var revGrandTotals = new Dictionary<long, double>();
                var combGrandTotals = new Dictionary<long, double>();
                foreach (int year in years)
                {
                    // yearly grouping shares one parent row for all years
                    int parentYear = request.DataGroupByOption == DataGroupBy.Yearly ? 0 : year;
                    // With yearly grouping the lookup finds the row created for the first year, so
                    // all later years land on it.
                    var parentRow = dataSet.Parent.FirstOrDefault(x => x.Year == parentYear && x.ReportUnitId == unitId);
                    // Reverse data counts for a year when that year has reverse items. Under
                    // yearly grouping, any reverse year for the unit counts.
                    bool hasRev = reverseDataStruct.ContainsKey(unitId) && ((request.DataGroupByOption != DataGroupBy.Yearly && reverseDataStruct[unitId].ContainsKey(year) && reverseDataStruct[unitId][year].Count > 0)
                    || (request.DataGroupByOption == DataGroupBy.Yearly && reverseDataStruct[unitId].Count > 0));
                    if (parentRow == null)
                    {
                        string titletouse = string.Format(LocalizedStrings.FormatString_0_1_for_2, reportScenarioString, unitHeaders[unitId], lvlHeader);
                        // The rate warning appears only for non-actual cost when the unit was
                        // flagged. The meter-level partial-selection variant is chosen over the
                        // general one.
                        string warnToUse = (isCost && request.ReportScenario != ReportScenarioType.Actual && unitWarnings[unitId] != "") ? ((!isAllRowsInCollectionSelected && showLevelIds.Count > 0) && request.Level == Level.Meter ? LocalizedStrings.ReportNoRateWarning3 : LocalizedStrings.ReportNoRateWarning2) : "";
                        // The six highest and lowest value arguments start at 0. They are filled
                        // once every year of the unit has been processed.
                        parentRow = dataSet.Parent.AddParentRow((ushort)parentYear, parentYear.ToString(), unitId, unitHeaders[unitId],
                                                                titletouse, warnToUse, 0, 0, 0, 0, 0, 0, hasRev); //warning string is used have warning about rates

                        parentRows.Add(parentRow);
                    }
                    // Regular items carry the "regular meters" prefix only when reverse data sits
                    // beside them; otherwise the plain item name is used.
                    AddDataToTables(parentDataStruct[year], hasRev ? LocalizedStrings.RegularMeters : "", minDataYear, maxDataYear, monthStartingYear, ref highestValue, ref lowestValue, ref grandTotals, ref veryFirstEventDate, ref veryLastEventDate, parentRow);
                    if (hasRev && reverseDataStruct[unitId].ContainsKey(year))
                    {
                        AddDataToTables(reverseDataStruct[unitId][year], LocalizedStrings.ReverseMeters, minDataYear, maxDataYear, monthStartingYear, ref highestRevValue, ref lowestRevValue, ref revGrandTotals, ref veryFirstEventDate, ref veryLastEventDate, parentRow);
                        // Combined data exists only for cost. Its year entry was created for every
                        // year the reverse structure has.
                        if (isCost)
                            AddDataToTables(combinedDataStruct[unitId][year], LocalizedStrings.CombinedValues, minDataYear, maxDataYear, monthStartingYear, ref highestCombValue, ref lowestCombValue, ref combGrandTotals, ref veryFirstEventDate, ref veryLastEventDate, parentRow);
                    }
                }
                // Every parent row of this unit gets the unit-wide values, so charts drawn per
                // year share one value scale.
                foreach (var pr in parentRows)
                {
                    pr.HighestValue = highestValue;
                    pr.LowestValue = lowestValue;
                    pr.HighestRevValue = highestRevValue;
                    pr.LowestRevValue = lowestRevValue;
                    pr.HighestCombValue = highestCombValue;
                    pr.LowestCombValue = lowestCombValue;
                }
                dataSet.Parent.AcceptChanges();
            }
            dataSet.Details.AcceptChanges();

            // Events are fetched for the span between the first and last data months seen,
            // filtered by the request's event and modification switches.
            var eventItems = ReportServicesUtils.GetEventsByReportRequest(request, veryFirstEventDate, veryLastEventDate, request.ShowEvents, request.ShowModifications, database as Data.Database.INHibernateDatabase);
            // A null result simply adds no event rows.
            if (eventItems != null)
            {
                foreach (var eventitem in eventItems)
                {
                    //get Event date and Event note
                    dataSet.EventItems.AddEventItemsRow(eventitem.Date, eventitem.Note);
                }
            }
            // The event table is committed even when it is empty.
            dataSet.EventItems.AcceptChanges();
            return dataResponse;
        }

        // add data
        private static void AddDataToTables(Dictionary<long, Dictionary<int, double>> parentDetailsStruct, string itemChartNamePrefix, int dataStartYear, int dataEndYear, int yearStartingMonth, ref double highestValue, ref double lowestValue, ref Dictionary<long, double> grandTotals, ref DateTime veryFirstEventDate, ref DateTime veryLastEventDate, TimeAcrossItemsReportDataSet.ParentRow parentRow)
        {
            // Fills one detail row per item and year label in the regular, reverse or combined
            // table, chosen by the prefix, plus one monthly chart point per value. Columns 1 to 12
            // hold months in year order, 13 the total and 14 to 17 the quarters set by
            // AddDetailsRow. It folds values into the caller's highest, lowest and grand totals,
            // and widens the event date span.
            const int __cIDX_year = 0;
            const int __cIDX_total = 13;
            const int __cIDX_chart_name = 18;
            const int __cIDX_unique_id = 19;
            const int __cIDX_report_unit_id = 20;

            DataRow detailsRow = null;
            object[] details = null;
            // -1 never equals a real year, so the first month always starts a new row.
            int current_year = -1; // to detect new rows
            // The last month of a year label. A month above it belongs to the next label: with a
            // starting month of 7 this is 6, and with a starting month of 1 it is 12, so no month
            // moves.
            int month_zero_index = yearStartingMonth > 1 ? yearStartingMonth - 1 : 12;

            // Items are sorted by id, so rows and chart series come out in a fixed order.
            var yearItems = parentDetailsStruct.Keys.ToList();
            yearItems.Sort();
            foreach (var itemId in yearItems)
            {
                Dictionary<int, double> itemDataDictionary = parentDetailsStruct[itemId];
                var itemMonthYearIds = itemDataDictionary.Keys.ToList();
                itemMonthYearIds.Sort();
                // The item id times 10 plus a suffix: 0 for regular, 1 for reverse and 2 for
                // combined. Item 42 reverse gives 421. AddDetailsRow decodes the suffix with % 10
                // and the item with / 10.
                long chartItemId = itemChartNamePrefix == LocalizedStrings.ReverseMeters ? itemId * 10 + 1 : itemChartNamePrefix == LocalizedStrings.CombinedValues ? itemId * 10 + 2 : itemId * 10;
                if (!grandTotals.ContainsKey(itemId))
                    grandTotals.Add(itemId, 0);
                foreach (var monthYearId in itemMonthYearIds)
                {
                    // The key 201507 splits into 2015 and 7. With a starting month of 7 the row
                    // label becomes 2016, while the chart keeps the calendar year 2015.
                    int adjustedYear = monthYearId / 100; // get rid of the two digits representing month
                    int yearForChart = adjustedYear;
                    int monthNumber = monthYearId % 100; // get just the two digits repesenting month
                    if (monthNumber > month_zero_index)
                        adjustedYear++;

                    // starting a new row
                    if (current_year != adjustedYear)
                    {
                        // save some data... chart name, average, etc
                        if (detailsRow != null)
                        {
                            // The finished row's values are written back from the working copy
                            // before AddDetailsRow computes quarters and adds the row to its
                            // table.
                            detailsRow.ItemArray = details;
                            AddDetailsRow(detailsRow, parentRow, chartItemId, dataStartYear, dataEndYear, ref highestValue, ref lowestValue, ref grandTotals);
                        }

                        // reset data
                        current_year = adjustedYear;
                        // The prefix text chooses the table, matching the suffix in chartItemId.
                        if (itemChartNamePrefix == LocalizedStrings.ReverseMeters)
                            detailsRow = dataSet.DetailsReverse.NewDetailsReverseRow();
                        else if (itemChartNamePrefix == LocalizedStrings.CombinedValues)
                            detailsRow = dataSet.DetailsCombined.NewDetailsCombinedRow();
                        else
                            detailsRow = dataSet.Details.NewDetailsRow();
                        // ItemArray returns a copy, so edits go into details and are written back
                        // to the row when it is finished.
                        details = detailsRow.ItemArray;
                        details[__cIDX_unique_id] = itemId; // needs to be id of data source, not report selection
                        details[__cIDX_chart_name] = itemNameById[itemId];
                        details[__cIDX_year] = adjustedYear.ToString();
                        details[__cIDX_total] = 0.0;
                        // Links the detail row to its parent row by the parent's Id.
                        details[__cIDX_report_unit_id] = parentRow.Id;
                    }

                    // get column to set based on month, shifted by the year's starting month
                    int col = 1 + (12 - yearStartingMonth + monthNumber) % 12;

                    // add row for that month
                    double d = itemDataDictionary[monthYearId];
                    // The column is 1 + (12 - start + month) % 12. With a starting month of 7,
                    // July goes to column 1 and June to column 12; with a starting month of 1,
                    // January goes to column 1.
                    details[col] = d;

                    // A power factor total is the average of the months that hold a value, not
                    // their sum: twelve months at 85 % give 85.
                    details[__cIDX_total] = request.QuantityTouType == TouType.PF
                        ? Enumerable.Range(1, 12).Where(i => details[i] is double).Average(i => (double)details[i])
                        : (double)details[__cIDX_total] + d; // increment total

                    // Grand totals add up every value, including power factor averages. For power
                    // factor the yearly grand total is later taken from the monthly chart rows
                    // instead.
                    grandTotals[itemId] += d;

                    // With monthly grouping, highest and lowest use absolute values. The lowest
                    // ignores zeros and takes the first non-zero value as its seed.
                    if (request.DataGroupByOption == DataGroupBy.Monthly)
                    {
                        double hv = Math.Abs(d);
                        if (hv > highestValue)
                            highestValue = hv;
                        if (hv != 0 && lowestValue == 0)
                            lowestValue = hv;
                        if (hv != 0 && hv < lowestValue)
                            lowestValue = hv;
                    }

                    // add one data point for each month
                    string chartNameToUse = string.IsNullOrEmpty(itemChartNamePrefix) ? itemNameById[itemId] : string.Format("{0} ({1})", itemNameById[itemId], itemChartNamePrefix);
                    // The item's position in itemNameById's key order chooses its color, so an
                    // item keeps one color across years and data kinds.
                    var itemIndex = (itemNameById.Keys.ToList()).IndexOf(itemId);
                    int? seriesColorARGB = colorSettings.FirstOrDefault(x => x.Name == (itemIndex).ToString())?.ColorARGB;
                    if (seriesColorARGB == null)
                    {
                        seriesColorARGB = ColorUtils.DefaultColorARGB(itemIndex);
                    }
                    // The x value 12 * year + month uses the calendar year, so points of different
                    // year labels still sort in time order.
                    dataSet.ChartTable_Monthly.AddChartTable_MonthlyRow(chartItemId, chartNameToUse, 12 * yearForChart + monthNumber, d, parentRow, parentRow, (int)seriesColorARGB);
                    dataSet.ChartTable_Monthly.AcceptChanges();

                    // Track the overall report's min and max event dates we need
                    DateTime minDateForChartItem = new DateTime(yearForChart, monthNumber, 1);
                    // The first and the last day of the point's month widen the report's event
                    // window.
                    DateTime maxDateForChartItem = new DateTime(yearForChart, monthNumber, 1).AddMonths(1).AddDays(-1);

                    if (veryFirstEventDate > minDateForChartItem) veryFirstEventDate = minDateForChartItem;
                    if (veryLastEventDate < maxDateForChartItem) veryLastEventDate = maxDateForChartItem;
                }

                // only set it not null if any data was put in it .. this is done when the meter/year/whatever is done
                if (detailsRow != null)
                {
                    // Flushes the item's last row and resets the state, so the next item starts
                    // its own row even when its first year label matches.
                    detailsRow.ItemArray = details;
                    AddDetailsRow(detailsRow, parentRow, chartItemId, dataStartYear, dataEndYear, ref highestValue, ref lowestValue, ref grandTotals);
                    detailsRow = null;
                    details = null;
                    current_year = -1;
                }
            }
        }

        //Add Details Rows
        private static void AddDetailsRow(DataRow dataRow, TimeAcrossItemsReportDataSet.ParentRow parentRow, long chartItemId, int dataStartYear, int dataEndYear, ref double highest, ref double lowest,
                                            ref Dictionary<long, double> grandTotals)
        {
            // Finishes one detail row: adds quarter values and quarterly chart points when
            // grouping is quarterly, adds the row to its table by chartItemId's suffix and, for
            // yearly grouping, puts the year's total into a decade row. It needs the monthly chart
            // rows that AddDataToTables has already added for this item and parent.
            const int __cIDX_year = 0;
            const int __cIDX_jan = 1;
            const int __cIDX_apr = 4;
            const int __cIDX_jul = 7;
            const int __cIDX_oct = 10;
            const int __cIDX_total = 13;
            const int __cIDX_q1 = 14;
            const int __cIDX_q2 = 15;
            const int __cIDX_q3 = 16;
            const int __cIDX_q4 = 17;
            const int __cIDX_chart_name = 18;
            // ItemArray returns a copy; the quarter values written into it are applied at once
            // with dataRow.ItemArray = items.
            object[] items = dataRow.ItemArray;
            // Column 0 holds the year label as text.
            int year = int.Parse(items[__cIDX_year].ToString());
            // The item's first monthly chart row under this parent supplies the series name and
            // color reused by the quarterly and yearly points.
            var lineItem = dataSet.ChartTable_Monthly.FirstOrDefault(x => x.Parent_Id == parentRow.Id && x.ItemId == chartItemId);

            // Quarters group the columns in year order, so Q1 is the first three months of the
            // year label, not January to March.
            if (request.DataGroupByOption == DataGroupBy.Quarterly)
            {
                // we are calculating quarterly data here (aggregate groups of three consecutive months)
                // A power factor quarter is the average of its months that hold a value instead.
                Func<int, int> months = first => request.QuantityTouType != TouType.PF ? 1 : Math.Max(1, Enumerable.Range(first, 3).Count(i => !dataRow.IsNull(i)));
                // Empty months count as 0. Power factor divides by the months that hold a value:
                // 90, empty and 80 give (90 + 0 + 80) / 2 = 85. Other data divides by 1, giving
                // the sum.
                double q1 = ((dataRow.IsNull(__cIDX_jan) ? 0 : (double)items[__cIDX_jan])
                            + (dataRow.IsNull(__cIDX_jan + 1) ? 0 : (double)items[__cIDX_jan + 1])
                            + (dataRow.IsNull(__cIDX_jan + 2) ? 0 : (double)items[__cIDX_jan + 2])) / months(__cIDX_jan);
                // A quarter with no month values stays empty, so it gets no chart point and is not
                // shown as 0.
                if (dataRow.IsNull(__cIDX_jan) && dataRow.IsNull(__cIDX_jan + 1) && dataRow.IsNull(__cIDX_jan + 2))
                    items[__cIDX_q1] = DBNull.Value;
                else
                    items[__cIDX_q1] = q1;

                double q2 = ((dataRow.IsNull(__cIDX_apr) ? 0 : (double)items[__cIDX_apr])
                            + (dataRow.IsNull(__cIDX_apr + 1) ? 0 : (double)items[__cIDX_apr + 1])
                            + (dataRow.IsNull(__cIDX_apr + 2) ? 0 : (double)items[__cIDX_apr + 2])) / months(__cIDX_apr);
                if (dataRow.IsNull(__cIDX_apr) && dataRow.IsNull(__cIDX_apr + 1) && dataRow.IsNull(__cIDX_apr + 2))
                    items[__cIDX_q2] = DBNull.Value;
                else
                    items[__cIDX_q2] = q2;

                double q3 = ((dataRow.IsNull(__cIDX_jul) ? 0 : (double)items[__cIDX_jul])
                            + (dataRow.IsNull(__cIDX_jul + 1) ? 0 : (double)items[__cIDX_jul + 1])
                            + (dataRow.IsNull(__cIDX_jul + 2) ? 0 : (double)items[__cIDX_jul + 2])) / months(__cIDX_jul);
                if (dataRow.IsNull(__cIDX_jul) && dataRow.IsNull(__cIDX_jul + 1) && dataRow.IsNull(__cIDX_jul + 2))
                    items[__cIDX_q3] = DBNull.Value;
                else
                    items[__cIDX_q3] = q3;

                double q4 = ((dataRow.IsNull(__cIDX_oct) ? 0 : (double)items[__cIDX_oct])
                            + (dataRow.IsNull(__cIDX_oct + 1) ? 0 : (double)items[__cIDX_oct + 1])
                            + (dataRow.IsNull(__cIDX_oct + 2) ? 0 : (double)items[__cIDX_oct + 2])) / months(__cIDX_oct);
                if (dataRow.IsNull(__cIDX_oct) && dataRow.IsNull(__cIDX_oct + 1) && dataRow.IsNull(__cIDX_oct + 2))
                    items[__cIDX_q4] = DBNull.Value;
                else
                    items[__cIDX_q4] = q4;
                dataRow.ItemArray = items;

                // The quarter check uses signed values, and an empty quarter counts as 0, unlike
                // the absolute values used for monthly grouping.
                double hv = Math.Max(Math.Max(q1, q2), Math.Max(q3, q4));
                if (hv > highest) highest = hv;
                if (hv != 0 && lowest == 0) lowest = hv;
                if (hv != 0 && hv < lowest) lowest = hv;


                // The x value 4 * year + quarter orders quarterly points across years.
                if (!dataRow.IsNull(__cIDX_q1))
                    dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(chartItemId, lineItem.ItemName, 4 * year + 1, q1, parentRow, parentRow, lineItem.Color);
                if (!dataRow.IsNull(__cIDX_q2))
                    dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(chartItemId, lineItem.ItemName, 4 * year + 2, q2, parentRow, parentRow, lineItem.Color);
                if (!dataRow.IsNull(__cIDX_q3))
                    dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(chartItemId, lineItem.ItemName, 4 * year + 3, q3, parentRow, parentRow, lineItem.Color);
                if (!dataRow.IsNull(__cIDX_q4))
                    dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(chartItemId, lineItem.ItemName, 4 * year + 4, q4, parentRow, parentRow, lineItem.Color);

                dataSet.ChartTable_Quarterly.AcceptChanges();
            }
            // The suffix decides the table, keeping regular, reverse and combined rows apart.
            if (chartItemId % 10 == 0)
            {
                dataSet.Details.AddDetailsRow((TimeAcrossItemsReportDataSet.DetailsRow)dataRow);
            }
            else if (chartItemId % 10 == 1)
            {
                dataSet.DetailsReverse.AddDetailsReverseRow((TimeAcrossItemsReportDataSet.DetailsReverseRow)dataRow);
            }
            else if (chartItemId % 10 == 2)
            {
                dataSet.DetailsCombined.AddDetailsCombinedRow((TimeAcrossItemsReportDataSet.DetailsCombinedRow)dataRow);
            }

            // Yearly data is laid out ten years to a row, counted from the first data year. With a
            // first year of 2005 and a year of 2017, the decade starts in 2015, ends in 2024 or
            // the last data year if earlier, and the year goes to column 2017 - 2015 + 2 = 4.
            if (request.DataGroupByOption == DataGroupBy.Yearly)
            {
                int decadeNumber = (year - dataStartYear) / 10;
                int decadeStartYear = dataStartYear + (decadeNumber * 10);
                int decadeEndYear = Math.Min(decadeStartYear + 9, dataEndYear);
                int decadeYearIndex = year - decadeStartYear + 2;
                // Removes the regular, reverse or combined suffix to get back the item id.
                long itemId = chartItemId / 10;

                // The decade row is found by parent, decade start year and item, or created, in
                // the table that matches the suffix.
                DataRow decadeRow = null;
                bool needToInitialize = false;
                if (chartItemId % 10 == 0)
                {
                    decadeRow = dataSet.Details_Yearly.FirstOrDefault(x => x.Parent_Id == parentRow.Id && x.StartYear == decadeStartYear && x.ItemId == itemId);
                    if (decadeRow == null)
                    {
                        decadeRow = dataSet.Details_Yearly.NewDetails_YearlyRow();
                        needToInitialize = true;
                    }
                }
                else if (chartItemId % 10 == 1)
                {
                    decadeRow = dataSet.Details_YearlyReverse.FirstOrDefault(x => x.Parent_Id == parentRow.Id && x.StartYear == decadeStartYear && x.ItemId == itemId);
                    if (decadeRow == null)
                    {
                        decadeRow = dataSet.Details_YearlyReverse.NewDetails_YearlyReverseRow();
                        needToInitialize = true;
                    }
                }
                else if (chartItemId % 10 == 2)
                {
                    decadeRow = dataSet.Details_YearlyCombined.FirstOrDefault(x => x.Parent_Id == parentRow.Id && x.StartYear == decadeStartYear && x.ItemId == itemId);
                    if (decadeRow == null)
                    {
                        decadeRow = dataSet.Details_YearlyCombined.NewDetails_YearlyCombinedRow();
                        needToInitialize = true;
                    }
                }

                // Working copy of the decade row's values, written back at the end.
                object[] decadeItems = decadeRow.ItemArray;

                //This is for start year
                int __cIDX_year_start = 0;
                //This is for end year
                int __cIDX_year_end = 1;
                //This is for total
                int __cIDX_decade_total = 12;
                //This is for the item name
                int __cIDX_item_name = 13;
                //This is for the item id
                int __cIDX_item_id = 14;
                // Columns 2 to 11 hold the ten years of the decade.
                int __cIDX_report_unit_id = 16;

                // A new decade row gets its range, item and parent link, then joins its table
                // before its values are set below.
                if (needToInitialize)
                {
                    decadeItems[__cIDX_year_start] = decadeStartYear;
                    decadeItems[__cIDX_year_end] = decadeEndYear;
                    decadeItems[__cIDX_item_id] = itemId;
                    decadeItems[__cIDX_item_name] = items[__cIDX_chart_name];
                    decadeItems[__cIDX_report_unit_id] = parentRow.Id;
                    decadeRow.ItemArray = decadeItems;
                    if (chartItemId % 10 == 0)
                    {
                        dataSet.Details_Yearly.AddDetails_YearlyRow((TimeAcrossItemsReportDataSet.Details_YearlyRow)decadeRow);
                    }
                    else if (chartItemId % 10 == 1)
                    {
                        dataSet.Details_YearlyReverse.AddDetails_YearlyReverseRow((TimeAcrossItemsReportDataSet.Details_YearlyReverseRow)decadeRow);
                    }
                    else if (chartItemId % 10 == 2)
                    {
                        dataSet.Details_YearlyCombined.AddDetails_YearlyCombinedRow((TimeAcrossItemsReportDataSet.Details_YearlyCombinedRow)decadeRow);
                    }

                }

                // The year's total goes into its column of the decade row.
                decadeItems[decadeYearIndex] = items[__cIDX_total];

                // Yearly grouping folds the signed yearly totals into highest and lowest; the
                // lowest again ignores zeros.
                if ((double)items[__cIDX_total] > highest) highest = (double)items[__cIDX_total];
                if ((double)items[__cIDX_total] != 0 && lowest == 0) lowest = (double)items[__cIDX_total];
                if ((double)items[__cIDX_total] != 0 && (double)items[__cIDX_total] < lowest) lowest = (double)items[__cIDX_total];

                // The item's grand total is written only on the decade row that ends at the last
                // data year. By then all years have been added to grandTotals. A power factor
                // total is the average of all the item's months that hold a value instead.
                if (decadeEndYear == dataEndYear)
                {
                    // The power factor average covers all monthly chart rows of this item under
                    // this parent, so it spans every year shown on the parent row.
                    decadeItems[__cIDX_decade_total] = request.QuantityTouType == TouType.PF
                        ? dataSet.ChartTable_Monthly.Where(x => x.Parent_Id == parentRow.Id && x.ItemId == chartItemId).Average(x => x.DataValue)
                        : grandTotals[itemId];
                }

                decadeRow.ItemArray = decadeItems;

                // Adds one yearly chart point per detail row when the total column holds a value.
                if (!dataRow.IsNull(__cIDX_total))
                    dataSet.ChartTable_Yearly.AddChartTable_YearlyRow(chartItemId, lineItem.ItemName, year, (double)items[__cIDX_total], parentRow, lineItem.Color);
                dataSet.ChartTable_Quarterly.AcceptChanges();
            }

        }

        /// <summary> Get the start and end year months that respect date range paraneters and StartM/EndM if requested. </summary>
        private static void GetStartEndYearMonths(TimeAcrossItemsReportDataRequest request, IDatabase database, out int periodStartYearMonth, out int periodEndYearMonth)
        {
            // Get the chart start and end year months, from the request, or from queries.
            DateTime computedStartDate, computedEndDate;

            // Handle requesting latest or past bills.

            if (request.DateRangeOption == DateRangeParameterOption.AllBills)
            {
                // All bills: the range runs from the start of the earliest bill month to the end
                // of the latest, for the selected level and ids.
                ReportServicesUtils.QueryMaxPeriodMonth(request.Level, request.Ids, database, out PeriodMonth minPeriodMonth, out PeriodMonth maxPeriodMonth);
                request.StartDate = minPeriodMonth.StartDate;
                request.EndDate = maxPeriodMonth.EndDate;
            }
            else if (request.DateRangeOption == DateRangeParameterOption.LastMonths)
            {
                // Only the latest bill month is needed; the earliest is discarded.
                ReportServicesUtils.QueryMaxPeriodMonth(request.Level, request.Ids, database, out PeriodMonth _, out PeriodMonth maxPeriodMonth);
                request.EndDate = maxPeriodMonth.EndDate;
                // LastMonths ends at the latest bill month and reaches back MonthCount months in total.
                // For example, a count of 12 ending in June 2016 starts in July 2015.
                request.StartDate = new DateTime(request.EndDate.Year, request.EndDate.Month, 1).AddMonths(-(request.MonthCount - 1));
            }
            else if (request.DateRangeOption == DateRangeParameterOption.Ytd)
            {
                // Year-to-date dates are set from the project settings.
                ServicesHelper.SetYtdRequestDate(request, projectSettings);
            }

            computedStartDate = request.StartDate;
            computedEndDate = request.EndDate;
            // The outputs use the form 12 * year + month, so subtracting two of them gives a count
            // of months.
            periodStartYearMonth = 12 * computedStartDate.Year + computedStartDate.Month;
            periodEndYearMonth = 12 * computedEndDate.Year + computedEndDate.Month;
        }

        //Filter bills based on date ranage options
        private static bool IsBillIncluded(int lastBillYearMonth, int periodStartMonth, int periodEndMonth, CalculatedBillRow bill, TimeAcrossItemsReportDataRequest request)
        {
            // The same 12 * year + month form as the range bounds.
            int yearMonth = 12 * bill.Year + bill.Month;
            //filter by dateRanges
            switch (request.DateRangeOption)
            {
                //this should be never hit because this report must have a date range option
                case DateRangeParameterOption.AllBills:
                    // Every returned bill is kept; the query already covered the whole range.
                    return true;
                //this means we need to filter by requested MonthCount in 
                case DateRangeParameterOption.LastMonths:
                    // The window counts back from this meter's own last bill. With the last bill
                    // in June 2016 (24198) and a count of 12, bills above 24186 are kept, which is
                    // July 2015 to June 2016.
                    return yearMonth > lastBillYearMonth - request.MonthCount;
                default:
                    // Both ends of the range are inclusive.
                    return periodStartMonth <= yearMonth && yearMonth <= periodEndMonth;
            }
        }

        //Shorten the item names on x_Axis so they are visible
        private static string ShortTitle(string title)
        {
            // A null, empty or blank title gives an empty string.
            if (string.IsNullOrWhiteSpace(title)) return string.Empty;

            // remove leading space
            title = title.TrimStart();
            // The position of the first space.
            int indexOfSecondRightSlash = title.IndexOf(' ');

            // Titles of 10 characters or fewer, and titles with no space, are returned whole after
            // the leading spaces are trimmed.
            if (title.Length <= 10 || indexOfSecondRightSlash < 0) return title;

            // Only the first word remains: "Main Building North" becomes "Main".
            return title.Substring(0, indexOfSecondRightSlash);
        }
    }
}
