/*
 * Builds a report that sets a selection's monthly cost, consumption, demand or power factor values
 * side by side for each report year. GetData reads the request, loads the flat configuration rows,
 * works out the unit passes and title text, and groups the rows by aggregation level. For each
 * unit pass it fills a map keyed by calendar year*100+month through
 * CollectReportValuesFromMeterBills, then hands the map to FillDataSet. FillDataSet writes Details
 * rows and monthly chart rows, fills quarters through CalcQuarters and can add difference rows.
 * GetData sets the static fields that the other methods read, so those methods depend on GetData
 * running first, and every call shares the same fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Repository;
using Sytebex.Data.Resources;
using Sytebex.UI.Infrastructure.Utils;
using FlatConfigQuery = Sytebex.Data.Reporting.Queries.FlatConfigQuery;

namespace Sytebex.Data.Reporting.Reports.TimeAcrossYearsReport
{
    public static class TimeAcrossYearsReportServices
    {
        /// <summary>
        /// Set at the start of GetData. CalcQuarters reads it to decide whether a quarter is a sum
        /// or an average.
        /// </summary>
        private static TimeAcrossYearsReportDataRequest request;
        /// <summary>
        /// Refers to the same object as response.DataSet, so rows that FillDataSet and CalcQuarters
        /// add end up in the returned response.
        /// </summary>
        private static TimeAcrossYearsReportDataSet dataSet;
        /// <summary>
        /// Color entries matched by their Name against the year text. A year with no entry falls
        /// back to a default color.
        /// </summary>
        private static IList<ColorSettings> colorSettings;
        /// <summary>
        /// Starts at the project's StartDate year and is lowered whenever a bill is older. It is
        /// only used as a color offset: with 2019 here, year 2021 gets default color index 2.
        /// </summary>
        private static int projectStartYear; //earliest year of data exists in the Project.
        /// <summary>
        /// Its multiplier converts consumption when a pass has no positive unit id, as in the
        /// all-utility kBtu total.
        /// </summary>
        private static Unit kBtu_Unit;
        /// <summary>
        /// Its multiplier converts demand when a pass has no positive unit id, as in the
        /// all-utility kBtuh total.
        /// </summary>
        private static Unit kBtuh_Unit;
        /// <summary>
        /// Per year-month key of the report values and per sign multiplier, the number of power
        /// factors averaged and their average; a key's entries start again when the key is added
        /// to them.
        /// </summary>
        private static readonly Dictionary<int, Dictionary<double, Tuple<int, double>>> powerFactorAverageByYearMonthKey = new Dictionary<int, Dictionary<double, Tuple<int, double>>>();

        /// <summary>
        /// Returns the response filled through the static dataSet. It comes back empty when no rows
        /// are selected or when the chosen utility matches none of them.
        /// </summary>
        public static TimeAcrossYearsReportDataResponse GetData(TimeAcrossYearsReportDataRequest _request, IDatabase database, IRepository repository)
        {
            request = _request;
            var currentProject = ReportServicesUtils.GetCurrentProject(repository);

            var projectSettings = currentProject.ProjectSettings;

            var levelItemName = currentProject != null ? currentProject.Name : "?";

            var response = new TimeAcrossYearsReportDataResponse
            {
                DataRequest = request,
                DataSet = new TimeAcrossYearsReportDataSet(),
                ProjectSettings = projectSettings
            };

            // From here on, the static dataSet and the response hold the same data set object.
            dataSet = response.DataSet as TimeAcrossYearsReportDataSet;

            var separateReportById = request.SeparateById;
            var isCostReport = request.ReportUnitType == ReportUnitType.Cost;
            var isPowerFactorReport = request.QuantityTouType == TouType.PF;

            //fill Options properties...
            var sScenarios = "";
            // Fills sScenarios through ref with the scenario text used in titles. Index 0 and 1 of
            // the returned list are read later, and an entry 1 of Actual means nothing is
            // subtracted.
            var scenarios = ReportServicesUtils.GetReportScenarios(request.ReportScenario, ref sScenarios);

            //get query result...
            var query = ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database);

            // This return comes before the Properties row is added. FillDataSet later writes to
            // Properties.Rows[0], so it relies on that row existing.
            if (query.Count == 0) //if nothing selected return empty response...
            {
                return response;
            }

            //GetInfo Properties
            //report title & descrption
            dataSet.Properties.AddPropertiesRow(levelItemName, "", false,
                request.AggregationLevel.ToString(),
                projectSettings.StartingMonth,
                separateReportById,
                isCostReport,
                isPowerFactorReport,
                (int) request.DataGroupByOption
            );

            // These year colors are read by FillDataSet and CalcQuarters.
            colorSettings = ReportServicesUtils.GetColorSettings(repository, ColorItemType.Year);

            // Both units are loaded before any bills are collected, because
            // CollectReportValuesFromMeterBills reads their multipliers.
            kBtu_Unit = ReportServicesUtils.GetUnit(ReportServicesUtils.KBTU_ID, (INHibernateDatabase) database);
            kBtuh_Unit = ReportServicesUtils.GetUnit(ReportServicesUtils.KBTUH_ID, (INHibernateDatabase) database);

            //First year may not be complete because Project.StartDate doesn't normally occur on Project.StartingMonth
            projectStartYear = currentProject.StartDate.Year;
            var startMonth = projectSettings.StartingMonth;
            // The month before the starting month ends the report year. Starting month 7 gives 6,
            // and starting month 1 wraps to 12.
            var startMonthMinusOne = startMonth == 1 ? 12 : startMonth - 1;

            //Target variable is used because report field names are Baseline/Target when Multiple-Targets is off, but BaseLine/TargetX when on.
            var Target = ScenarioType.Target.ToString(); //this variable stores the target's name
            // With Multiple Targets on, the configured target name replaces the word Target in the
            // scenario text and the warning labels.
            if (projectSettings.IsMultipleTargetsEnabled)
            {
                if (scenarios.Contains(ScenarioType.Target) || scenarios.Contains(ScenarioType.Target2))
                {
                    // When both targets are selected, Target1's name is used.
                    Target = scenarios.Contains(ScenarioType.Target) ?
                       projectSettings.Target1Name : projectSettings.Target2Name;

                    if (scenarios.Contains(ScenarioType.Target))
                    {
                        sScenarios = sScenarios.Replace("Target", Target);
                    }
                    else
                    {
                        sScenarios = sScenarios.Replace("Target2", Target);
                    }
                } 
            }

            //prepare details table
            if (scenarios.Contains(ScenarioType.Baseline) ||
                scenarios.Contains(ScenarioType.PreliminaryBaseline) ||
                scenarios.Contains(ScenarioType.Year1Baseline) ||
                scenarios.Contains(ScenarioType.Target) ||
                scenarios.Contains(ScenarioType.Target2)) //prepare data for  history scenarios.
            {
                // Switches the request to explicit dates. StartDate and EndDate are then
                // overwritten for each report year before the weather check.
                request.DateRangeOption = DateRangeParameterOption.StartEndDates;

                //Check if we have weather data for this range
                foreach (var yr in request.ReportYears)
                {
                    // Months are counted as year*12+month. For year 2021 with starting month 7:
                    // startKeyMonth 24258 and mStart 24247 give mSM 7 and mSY 2020, so the start
                    // is July 2020.
                    var startKeyMonth = yr * 12 + startMonthMinusOne;
                    var mStart = startKeyMonth - 11;
                    int mSM = (mStart - 1) % 12 + 1;
                    int mSY = (mStart - mSM) / 12;
                    request.StartDate = new DateTime(mSY, mSM, 1);

                    // The same example gives endmonth 6 and endyear 2021, so the end is June 30,
                    // 2021. A report year is named after the calendar year it ends in.
                    var endKeyMonth = startKeyMonth;
                    var endmonth = (endKeyMonth - 1) % 12 + 1;
                    var endyear = (endKeyMonth - endmonth) / 12;

                    // Going to the first of the next month and back one day gives the month's last
                    // day.
                    request.EndDate = new DateTime(endyear, endmonth, 1).AddMonths(1).AddDays(-1);

                    // Only the first year that lacks weather data adds a warning, because the
                    // break below ends the loop.
                    if (!ReportServicesUtils.AllWeatherDataExist(request, database, projectSettings))
                    {
                        // The label names the history scenarios involved: baseline with or without
                        // a target, or a target alone.
                        var name = "";

                        if (scenarios.Contains(ScenarioType.Baseline) ||
                            scenarios.Contains(ScenarioType.PreliminaryBaseline) ||
                            scenarios.Contains(ScenarioType.Year1Baseline)
                        )
                        {
                            if (scenarios.Contains(ScenarioType.Target))
                            {
                                name = projectSettings.IsMultipleTargetsEnabled ? LocalizedStrings.String_BaselineSlashTarget.Replace("Target", Target) : LocalizedStrings.String_BaselineSlashTarget;
                            }
                            else if (scenarios.Contains(ScenarioType.Target2))
                            {
                                name = projectSettings.IsMultipleTargetsEnabled ? LocalizedStrings.String_BaselineSlashTarget2.Replace("Target2", Target) : LocalizedStrings.String_BaselineSlashTarget2;
                            }
                            else
                            {
                                name = LocalizedStrings.String_Baseline;
                            }
                        }
                        else if (scenarios.Contains(ScenarioType.Target))
                        {
                            name = projectSettings.IsMultipleTargetsEnabled ? LocalizedStrings.String_Target.Replace("Target", Target) : LocalizedStrings.String_Target;
                        }
                        else if (scenarios.Contains(ScenarioType.Target2))
                        {
                            name = projectSettings.IsMultipleTargetsEnabled ? LocalizedStrings.String_Target2.Replace("Target2", Target) : LocalizedStrings.String_Target2;
                        }

                        var missingWeatherScenarioWarning = string.Format(LocalizedStrings.MissingWeatherDataWarning, name);

                        response.Errors.Add(missingWeatherScenarioWarning);
                        // One warning is enough for all the years.
                        break;
                    }
                }
            }




            //Unit/UMO combinations...
            var unitIds = new List<long>();
            // Every unit id in unitIds produces its own report section. An id of -1 marks a pass
            // with no single unit, such as a cost total or a kBtu total.
            var unitIdsString = string.Empty;
            if (isCostReport) //if cost report...
            {
                if (request.UtilityId > 0) //if specific UMO...
                {
                    // Narrowing query here also narrows detailGroups below, so only this utility's
                    // meters are collected.
                    query = query.Where(x => x.UtilityId == request.UtilityId).ToList();
                    if (query.Count == 0)
                    {
                        return response; //no data
                    }

                    // Makes a label such as the utility name followed by the cost option, with "$"
                    // swapped for the project's currency symbol.
                    unitIdsString = string.Format("{0} {1}",
                        query.FirstOrDefault().UtilityName,
                        ReportServicesUtils.GetDisplayAttribute(request.CostOption).Replace("$", projectSettings.CurrencySymbol)
                        );
                }
                else //All UMOs
                {
                    unitIdsString = ReportServicesUtils.GetDisplayAttribute(request.CostOption).Replace("$", projectSettings.CurrencySymbol);
                }

                // A cost report always makes exactly one pass, because costs are added regardless
                // of unit.
                unitIds.Add(-1);
            }
            else //If consumption or Power factor
            {
                // For all utilities, a null QuantityUnit gives one converted total. Otherwise one
                // pass is made for each distinct unit found in the rows.
                if (request.UtilityId == -1) //if "All" selected...
                {
                    //Unit is null => for consumption temporarily I'm using "kBtu", and for demand "kBtuh"
                    //Return an error if the it's not pwr fact and there's no array of units in "query".
                    if (request.QuantityUnit == null)
                    {
                        unitIdsString = String.Format("{0} {1}",
                            LocalizedStrings.TotalUtility,
                            (request.QuantityTouType == TouType.Demand) ? LocalizedStrings.Demand_kBtuh : LocalizedStrings.EquivKBtu);
                        unitIds.Add(-1);
                    }
                    else
                    {
                        if (request.QuantityTouType == TouType.Demand)
                        {
                            // Demand passes split by each meter's demand unit. unitIdsString stays
                            // empty, so the per-pass label is built from a row later.
                            unitIds = query.Select(x => x.DemandUnitId).Distinct().ToList();
                        }
                        else
                        {
                            unitIds = query.Select(x => x.ConsumptionUnitId).Distinct().ToList();
                        }
                    }
                }
                else if (request.UtilityId > 0) //if specific UMO is selected...
                {
                    // An empty result after filtering ends the report with no data.
                    query = query.Where(x => x.UtilityId == request.UtilityId).ToList();
                    if (query.Count == 0)
                    {
                        return response; //no data
                    }

                    if (isPowerFactorReport) //Power Factor report...
                    {
                        unitIdsString = String.Format("{0} {1}", query.FirstOrDefault().UtilityName, LocalizedStrings.PowerFactorAndSymbol);
                        // Power factor makes a single pass. Its unit id does not filter rows,
                        // because power factor rows always match.
                        unitIds.Add(request.QuantityUnit != null ? request.QuantityUnit.Id : -1);
                    }
                    else //consumption or demand...if "currency"(no demand, no consumption) return null!
                    {
                        //UOM == null => for consumption temporarily I'm using "kBtu", and for demand "kBtuh"
                        //Return an error if it's not pwr fact and there's no array of units in "query".
                        if (request.QuantityUnit != null && request.QuantityUnit.Id > 0)
                        {
                            // With a specific positive unit chosen, the label and the single pass
                            // both use that unit.
                            unitIdsString = String.Format("{0} {1}", query.FirstOrDefault().UtilityName, request.QuantityUnit.Symbol);
                            unitIds.Add(request.QuantityUnit != null ? request.QuantityUnit.Id : -1);
                        }
                        else
                        {
                            // With no positive unit chosen, one pass is made per distinct unit
                            // among this utility's meters.
                            if (request.QuantityTouType == TouType.Demand)
                            {
                                unitIds = query.Select(x => x.DemandUnitId).Distinct().ToList();
                            }
                            else
                            {
                                unitIds = query.Select(x => x.ConsumptionUnitId).Distinct().ToList();
                            }
                        }
                    }

                }
            }

            if (!string.IsNullOrEmpty(unitIdsString))
            {
                // Every period except SumMax prefixes its display name to the label.
                if (request.TouPeriod != TouPeriod.SumMax)
                {
                    unitIdsString = string.Format("{0} {1}", ReportServicesUtils.GetDisplayAttribute(request.TouPeriod), unitIdsString);
                }
            }
            //Clustering...



            //even if there's no "Clustered" parameter, we need description because of the report naming conventions for charts.
            var clusterDescriptions = new List<string>();

            // No ids means everything at the chosen level is selected, which changes the section
            // wording.
            var isNoId = request.Ids == null || request.Ids.Count == 0;
            string unitIdsBrackString = string.Empty;



            if (request.Level != Level.Project)
            {
                if (isNoId)
                {
                    unitIdsBrackString = string.Format(LocalizedStrings.FormatString_AllSelected, request.Level);
                }
                else
                {
                    unitIdsBrackString = string.Format(LocalizedStrings.Selected_0_s_, request.Level);
                }
            }
            else //(request.Level == Level.Project)
            {
                // At project level, the section names the project itself.
                unitIdsBrackString = string.Format("{0}: {1}", LocalizedStrings.Project, levelItemName);
            }


            // Rows are grouped by the id at the aggregation level: site, area or meter. Any other
            // level puts every row under the project id.
            var detailGroups = new Dictionary<long, IList<FlatConfigQuery.FlatConfigRow>>();

            foreach (var row in query) //Each ChartQueryRow is an UMO, and "query" is full of UMOs
            {
                // For example, at Site level two meters at site 5 share key 5, and their values
                // add into one group.
                var key = (request.AggregationLevel == Level.Site) ? row.SiteId :
                (request.AggregationLevel == Level.Area) ? row.AreaId :
                (request.AggregationLevel == Level.Meter) ? row.Id :
                currentProject.Id;  //Not Clustered Projects
                if (!detailGroups.ContainsKey(key))
                {
                    detailGroups.Add(key, new List<FlatConfigQuery.FlatConfigRow>());
                }

                detailGroups[key].Add(row);
            }

            // The map is cleared for each unit pass, and also for each group when groups are shown
            // separately. Otherwise every group adds into one combined series.
            var reportValueByYearMonthKey = new Dictionary<int, double>();


            //Prepare table data of report.
            foreach (var unitId in unitIds)
            {
                var utilityUnits = new List<string>();
                StringBuilder details = new StringBuilder();
                var itemName = unitIdsString;

                var warn = ""; //warning message.

                reportValueByYearMonthKey.Clear();

                foreach (var key in detailGroups.Keys) //Each key is an UMO
                {
                    if (separateReportById)
                    {
                        reportValueByYearMonthKey.Clear();
                    }

                    //Getting group name...
                    var groupName = request.AggregationLevel == Level.Site
                        ? detailGroups[key][0].SiteName
                        : request.AggregationLevel == Level.Area
                            ? detailGroups[key][0].AreaName
                            : request.AggregationLevel == Level.Meter ? detailGroups[key][0].MeterName : "";

                    if (!utilityUnits.Contains(groupName))
                    {
                        utilityUnits.Add(groupName);
                    }

                    // Project level has no group name, so the project's name is used for titles.
                    if (groupName == string.Empty)
                    {
                        groupName = levelItemName;
                    }

                    foreach (var row in detailGroups[key])
                    {
                        // A null QuantityUnit gives -1, which matches the -1 pass of the
                        // all-utility total. Non-consumption types read the demand unit.
                        var rowUnitId = (request.QuantityTouType == TouType.Consumption)
                            ? (request.QuantityUnit == null ? -1 : row.ConsumptionUnitId)
                            : (request.QuantityUnit == null ? -1 : row.DemandUnitId);

                        // Cost and power factor rows are always included. Consumption and demand
                        // rows are included only in the pass for their own unit.
                        if (isCostReport || isPowerFactorReport || unitId == rowUnitId) //the unitId belongs to the row...
                        {
                            // itemName is empty only when no label was built earlier. It is then
                            // taken once from the first matching row, using the consumption unit
                            // for Id -2 and the demand unit for Id -3.
                            if (itemName == string.Empty)
                            {
                                itemName = request.QuantityUnit != null && request.QuantityUnit.Id == -2 ? string.Format("{0} {1}",
                                row.UtilityName, row.ConsumptionUnit) :
                               request.QuantityUnit != null && request.QuantityUnit.Id == -3 ? string.Format("{0} {1}",
                               row.UtilityName, row.DemandUnit) : unitIdsString;
                                if (itemName != unitIdsString && !string.IsNullOrEmpty(itemName) && request.TouPeriod != TouPeriod.SumMax)
                                {
                                    itemName = string.Format("{0} {1}", ReportServicesUtils.GetDisplayAttribute(request.TouPeriod), itemName);
                                }
                            }

                            #region Check for missing Rate

                            // For non-Actual cost reports, a utility-rate meter with no rate group
                            // items sets a warning. A later meter overwrites an earlier one, so
                            // only one meter is named.
                            if (request.ReportScenario != ReportScenarioType.Actual && isCostReport)
                            {
                                var meter = ReportServicesUtils.GetMeterById(repository, row.Id);
                                var meterRateGroupItems = ReportServicesUtils.GetMeterRateGroupItemsByMeterId(repository, row.Id);
                                if (meter.PricingMode == PricingModeKind.UtilityRate && meterRateGroupItems.Count == 0)
                                {
                                    warn = string.Format(LocalizedStrings.ReportNoRateWarning, row.MeterName);
                                }
                            }

                            #endregion



                            //fill details...
                            CollectReportValuesFromMeterBills(ref reportValueByYearMonthKey,
                                request, row, unitId, isCostReport,
                                scenarios[0], projectSettings.StartingMonth,
                                database, 1);

                            // The second scenario is collected with sign -1 into the same keys, so
                            // each month holds the first scenario minus the second.
                            if (scenarios[1] != ScenarioType.Actual) //improved
                            {
                                CollectReportValuesFromMeterBills(ref reportValueByYearMonthKey,
                                    request, row, unitId, isCostReport,
                                    scenarios[1], projectSettings.StartingMonth,
                                    database, -1);
                            }
                        }
                    }

                    if (separateReportById)
                    {
                        var reportTitle = string.Format(LocalizedStrings.FormatString_0_1_for_2, sScenarios, itemName, string.Format("{0}: {1}", request.Level, groupName));
                        // A separate section per group, using the group key as its item id.
                        FillDataSet(ref dataSet, request, reportValueByYearMonthKey, key, unitId, reportTitle, groupName, itemName,
                            projectSettings.StartingMonth, warn);
                    }
                }

                //add a generated series if this report is not separated by Id...
                var utilityNames = details.ToString();
                if (utilityNames.Length > 2)
                {
                    utilityNames = utilityNames.Remove(utilityNames.Length - 2);
                }

                if (!separateReportById)
                {
                    var sectionName = isNoId
                        ? unitIdsBrackString
                        : string.Format("{0}{1}", unitIdsBrackString, utilityNames);

                    var xy = string.Format(LocalizedStrings.FormatString_0_1_for_2, sScenarios, itemName, sectionName);

                    // The combined series always uses item id 1. A later unit pass with the same
                    // year reuses the existing Details row, because rows are matched on year, item
                    // and unit.
                    FillDataSet(ref dataSet, request, reportValueByYearMonthKey,
                        1, unitId, xy, levelItemName, itemName, projectSettings.StartingMonth, warn);
                }
            }

            return response;
        }

        /// <summary>
        /// Adds one meter's normalized bills into the map, keyed by calendar year*100+month; power
        /// factors are averaged into it, apart per sign. Values are multiplied by signMultiplier,
        /// which is flipped again for reverse meters.
        /// </summary>
        private static void CollectReportValuesFromMeterBills(
            ref Dictionary<int, double> reportValueByYearMonthKey,
            TimeAcrossYearsReportDataRequest request, FlatConfigQuery.FlatConfigRow row,
            long unitId, bool isCostReport, ScenarioType scenarioType, int startingMonth, IDatabase database, double signMultiplier)
        {
            // A reverse meter counts the other way. A subtracted scenario on a reverse meter, -1,
            // becomes +1.
            if (row.IsReverse)
            {
                signMultiplier *= -1;
            }

            // Loads this meter's normalized bills for the requested report years and scenario.
            var rows = ReportServicesUtils.QueryNormalizedMeterBills(
                row.Id,
                request.NormalizationMethod,
                scenarioType,
                request.ReportYears,
                startingMonth,
                database);

            foreach (var bill in rows)
            {
                // An older bill lowers the color base year shared by FillDataSet and CalcQuarters.
                if (bill.Year < projectStartYear)
                {
                    projectStartYear = bill.Year;
                }

                // Calendar year and month: March 2021 gives 202103. FillDataSet later moves it
                // into the report year.
                var key = bill.Year * 100 + bill.Month;
                if (!reportValueByYearMonthKey.ContainsKey(key))
                {
                    reportValueByYearMonthKey.Add(key, 0);
                    // A key new to the map also resets its power factor averages, so they start
                    // again whenever the map has been cleared.
                    powerFactorAverageByYearMonthKey[key] = new Dictionary<double, Tuple<int, double>>();
                }

                if (isCostReport) // if cost report...
                {
                    // The cost amount is picked by the cost option and the time-of-use period.
                    var res = ReportServicesUtils.CostByCostOption(bill, request.CostOption, request.TouPeriod);
                    reportValueByYearMonthKey[key] += signMultiplier * res;
                }
                else //if consumption report...
                {
                    double res = 0.0;
                    if (request.QuantityTouType == TouType.Consumption && bill.Consumption(request.TouPeriod) != null)
                    {
                        // Only meter-level reports with a chosen unit keep that unit's display
                        // decimals. Everything else is rounded to whole numbers.
                        var rounding = request.AggregationLevel == Level.Meter && request.QuantityUnit != null
                            ? UnitConversionHelpers.DisplayFormatDecimals(row.ConsumptionUnitDisplayFormat)
                            : 0;

                        // A positive unit id uses the meter's own unit multiplier. The -1 total
                        // pass uses kBtu.
                        var multiplier = unitId > 0
                            ? row.ConsumptionUnitMultiplier : kBtu_Unit.Multiplier;
                        res = Math.Round(UnitConversionHelpers.ConvertToDisplay((double)bill.Consumption(request.TouPeriod), multiplier), rounding);
                        reportValueByYearMonthKey[key] += signMultiplier * res;
                    }
                    else if (request.QuantityTouType == TouType.Demand && bill.Demand(request.TouPeriod) != null)
                    {
                        var rounding = request.AggregationLevel == Level.Meter && request.QuantityUnit != null
                            ? UnitConversionHelpers.DisplayFormatDecimals(row.DemandUnitDisplayFormat)
                            : 0;

                        // The same multiplier rule as consumption, with kBtuh for the total pass.
                        var multiplier = unitId > 0 ? row.DemandUnitMultiplier : kBtuh_Unit.Multiplier;
                        res = Math.Round(UnitConversionHelpers.ConvertToDisplay((double)bill.Demand(request.TouPeriod), multiplier), rounding);
                        reportValueByYearMonthKey[key] += signMultiplier * res;
                    }
                    else if (request.QuantityTouType == TouType.PF && bill.PF(request.TouPeriod) != null)
                    {
                        // Stored as a percentage with one decimal: 0.8567 becomes 85.7.
                        res = Math.Round((double)bill.PF(request.TouPeriod) * 100, 1); // pf should be from 0-100
                        // The power factors of the month's bills and meters are averaged, not
                        // added: 90 and 80 give 85. Each sign has its own average, so the map
                        // holds the average of the added ones less that of the subtracted ones.
                        var averages = powerFactorAverageByYearMonthKey[key];
                        var old = averages.TryGetValue(signMultiplier, out var countAndAverage) ? countAndAverage : Tuple.Create(0, 0.0);
                        // Running average: count 1 at 90 plus a new 80 gives count 2 and 90 + (80
                        // - 90) / 2 = 85.
                        averages[signMultiplier] = Tuple.Create(old.Item1 + 1, old.Item2 + (res - old.Item2) / (old.Item1 + 1));
                        // Adding the change in the average (85 - 90 = -5 in the example) keeps the
                        // map at the current average rather than a sum.
                        reportValueByYearMonthKey[key] += signMultiplier * (averages[signMultiplier].Item2 - old.Item2);
                    }
                }
            }
        }


        /// <summary>
        /// Writes one series into Details rows, one per report year, item and unit, and into
        /// monthly chart rows. It then adds quarters and, when asked, difference rows.
        /// </summary>
        private static void FillDataSet(ref TimeAcrossYearsReportDataSet dataSet, TimeAcrossYearsReportDataRequest request,
            Dictionary<int, double> reportValueByYearMonthKey,
            long itemId, long unitId, string itemReportTitle, string sectionName, string utilityUnits,
            int startingMonth, string warn)
        {
            var keys = reportValueByYearMonthKey.Keys.ToList();
            // Ascending keys keep a year's months together, so a change in year is enough to
            // switch rows.
            keys.Sort(); //"year" keys : month

            var lastKeyYear = -1;
            var rowNumber = 0;
            TimeAcrossYearsReportDataSet.DetailsRow detailRow = null;

            //Is last month of year
            int endOfYearMonth = startingMonth > 1 ? startingMonth - 1 : 12;

            //concacting/shotening section name
            sectionName = sectionName.Length <= 30 ? sectionName : sectionName.Substring(0, 28) + "...";

            //Fill "dbData" dataset...
            foreach (var yearMonth in keys)
            {
                var year = (yearMonth / 100);
                var month = (yearMonth % 100);
                // Months after the year's last month belong to the next report year. With starting
                // month 7, key 202008 goes to report year 2021.
                if (month > endOfYearMonth) //if is last month of year ST != Jan
                {
                    year++;
                }

                if (year != lastKeyYear)
                {
                    //new row...
                    if (dataSet.Details.Rows.Contains(new object[] { year.ToString(), itemId, unitId }))
                    {
                        detailRow = dataSet.Details.FindByYearItemIdUnitId(year.ToString(), itemId, unitId);
                    }
                    else
                    {
                        detailRow = dataSet.Details.NewDetailsRow();
                        detailRow.Year = year.ToString();
                        detailRow.ItemId = itemId;
                        detailRow.UnitId = unitId;
                        detailRow.ReportTitle = itemReportTitle;
                        detailRow.SectionName = sectionName;
                        detailRow.UtilityUnits = utilityUnits;
                        detailRow.Warning = warn;

                        dataSet.Details.AddDetailsRow(detailRow);

                        // Counts only the rows created in this call. Difference rows require at
                        // least two.
                        rowNumber++;
                    }

                    lastKeyYear = year;
                }

                // Maps a calendar month to a report-year column. With starting month 7, July gives
                // column 1 and June gives 12; with starting month 1, January gives 1.
                var mi = 1 + (12 - startingMonth + month) % 12;
                var unadded_val = reportValueByYearMonthKey[yearMonth];
                // An empty cell counts as 0 before this series' value is added.
                var val = (detailRow.IsNull(mi) ? 0.0 : (double)detailRow[mi]) + unadded_val;
                detailRow[mi] = val;

                // A power factor total is the average of the months that hold a value, not
                // their sum: twelve months at 85 % give 85.
                detailRow.Total = request.QuantityTouType == TouType.PF
                    ? Enumerable.Range(1, 12).Where(i => !detailRow.IsNull(i)).Average(i => (double)detailRow[i])
                    : (detailRow.IsTotalNull() ? 0.0 : detailRow.Total) + unadded_val;

                //add records to charttable...
                var color =
                    colorSettings.FirstOrDefault(x => x.Name == year.ToString())?.ColorARGB ??
                    ColorUtils.DefaultColorARGB(year - projectStartYear);


                // Holds one chart row per item, unit, report year and month column.
                if (!dataSet.ChartTable_Monthly.Rows.Contains(new object[] { itemId, unitId, year, (Int16)mi }))
                {
                    var details = detailRow;
                    dataSet.ChartTable_Monthly.AddChartTable_MonthlyRow(itemId, unitId, year, (Int16)mi, (double)details[mi], color);
                }
                else
                {
                    var chartRow = dataSet.ChartTable_Monthly.FindByItemIdUnitIdYearMonth(itemId, unitId, year, (Int16)mi);
                    var dataValue = (double)chartRow["DataValue"] + (double)detailRow[mi];
                    chartRow["DataValue"] = dataValue;
                }
            }

            // Committing here lets the Rows.Contains and find lookups in later calls see these
            // rows.
            dataSet.ChartTable_Monthly.AcceptChanges();
            dataSet.Details.AcceptChanges();

            // Quarters are computed for every Details row of this item and unit, including rows
            // from earlier calls.
            if (request.DataGroupByOption == DataGroupBy.Quarterly) //calculate quarters
            {
                var rows = dataSet.Details.Where(x => x.UnitId == unitId && x.ItemId == itemId);
                foreach (var row in rows)
                {
                    CalcQuarters(row);
                }
                dataSet.Details.AcceptChanges();
            }
            //calcualte the difference between the two scenarios.
            if (rowNumber > 1 && (request.IsDifferenceSelected || request.IsPercentageDifferenceSelected))
            {
                //there are more than one scenario...
                var firstRow = dataSet.Details.Rows[dataSet.Details.Rows.Count - 2] as TimeAcrossYearsReportDataSet.DetailsRow;
                // The two most recently added Details rows are compared, earlier minus later.
                var secondRow = dataSet.Details.Rows[dataSet.Details.Rows.Count - 1] as TimeAcrossYearsReportDataSet.DetailsRow;

                var diffRow = dataSet.Details.NewDetailsRow();
                diffRow.Year = LocalizedStrings.TimeAcrossScenariosReportServices_GetData_Difference;
                diffRow.ItemId = itemId;
                diffRow.UnitId = unitId;
                diffRow.ReportTitle = itemReportTitle;
                diffRow.SectionName = sectionName;
                diffRow.UtilityUnits = utilityUnits;
                diffRow.Warning = warn;

                var diffPercentRow = dataSet.Details.NewDetailsRow();
                diffPercentRow.Year = LocalizedStrings.TimeAcrossScenariosReportServices_GetData_DifferencePercent;
                diffPercentRow.ItemId = itemId;
                diffPercentRow.UnitId = unitId;
                diffPercentRow.ReportTitle = itemReportTitle;
                diffPercentRow.SectionName = sectionName;
                diffPercentRow.UtilityUnits = utilityUnits;
                diffPercentRow.Warning = warn;

                // Only months that both rows hold get a difference. For 200 and 150, the
                // difference is 50 and the percentage is 50/200 = 0.25, stored as a fraction.
                for (var i = 1; i <= 12; i++)
                {
                    if (!(firstRow[i] is DBNull) && !(secondRow[i] is DBNull))
                    {
                        double first = (double)firstRow[i];
                        double diff = first - (double)secondRow[i];

                        diffRow[i] = diff;
                        if (request.IsPercentageDifferenceSelected && first != 0)
                        {
                            diffPercentRow[i] = diff / first;
                        }
                        if (request.IsDifferenceSelected)
                        {
                            // Difference chart rows use year 0 and the first default color.
                            dataSet.ChartTable_Monthly.AddChartTable_MonthlyRow(itemId, unitId, 0, (Int16)i, diff,
                                ColorUtils.DefaultColorARGB(0));
                        }
                    }
                }

                if (request.DataGroupByOption == DataGroupBy.Quarterly)
                {
                    // Columns 14 to 17 are the four quarters, so chart quarter i - 13 runs from 1
                    // to 4.
                    for (var i = 14; i <= 17; i++)
                    {
                        if (!(firstRow[i] is DBNull) && !(secondRow[i] is DBNull))
                        {
                            double first = (double)firstRow[i];
                            double diff = first - (double)secondRow[i];

                            diffRow[i] = diff;
                            if (request.IsPercentageDifferenceSelected && first != 0)
                            {
                                diffPercentRow[i] = diff / first;
                            }
                            if (request.IsDifferenceSelected)
                            {
                                dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(itemId, unitId, 0, (Int16)(i - 13), diff,
                                    ColorUtils.DefaultColorARGB(0));
                            }
                        }
                    }
                }

                if (request.IsDifferenceSelected)
                {
                    diffRow.Total = firstRow.Total - secondRow.Total;
                    dataSet.Details.AddDetailsRow(diffRow);
                }

                if (request.IsPercentageDifferenceSelected)
                {
                    // A zero first total leaves the percentage total unset instead of dividing by
                    // zero.
                    if (firstRow.Total != 0)
                    {
                        diffPercentRow.Total = (firstRow.Total - secondRow.Total) / firstRow.Total;
                    }
                    dataSet.Details.AddDetailsRow(diffPercentRow);
                }

                dataSet.Details.AcceptChanges();
                dataSet.ChartTable_Monthly.AcceptChanges();
                dataSet.ChartTable_Quarterly.AcceptChanges();

                // Marks the first Properties row, added by GetData, so that difference rows are
                // known to exist.
                dataSet.Properties.Rows[0][dataSet.Properties.HasDiffRowColumn.Ordinal] = true;
            }

            dataSet.Properties.AcceptChanges();
        }

        /// <summary>
        /// Sums each quarter of the report year from its three month columns. Missing months count
        /// as 0, and a quarter is empty only when all three are empty. A power factor quarter is
        /// the average of its months that hold a value instead.
        /// </summary>
        private static void CalcQuarters(TimeAcrossYearsReportDataSet.DetailsRow detailsRow)
        {
            // The divisor is 1 for sums. For power factor it is the count of filled months in the
            // quarter, at least 1, so 80, empty and 90 give 170 / 2 = 85.
            Func<int, int> months = first => request.QuantityTouType != TouType.PF ? 1 : Math.Max(1, Enumerable.Range(first, 3).Count(i => !detailsRow.IsNull(i)));
            var q1 = ((detailsRow.IsMonth1Null() ? 0 : detailsRow.Month1) +
                (detailsRow.IsMonth2Null() ? 0 : detailsRow.Month2) +
                (detailsRow.IsMonth3Null() ? 0 : detailsRow.Month3)) / months(1);

            // A quarter with no filled months stays empty instead of showing 0.
            if (detailsRow.IsMonth1Null() && detailsRow.IsMonth2Null() && detailsRow.IsMonth3Null())
            {
                detailsRow.SetQuarter1Null();
            }
            else
            {
                detailsRow.Quarter1 = q1;
            }

            var q2 = ((detailsRow.IsMonth4Null() ? 0 : detailsRow.Month4) +
                (detailsRow.IsMonth5Null() ? 0 : detailsRow.Month5) +
                (detailsRow.IsMonth6Null() ? 0 : detailsRow.Month6)) / months(4);

            if (detailsRow.IsMonth4Null() && detailsRow.IsMonth5Null() && detailsRow.IsMonth6Null())
            {
                detailsRow.SetQuarter2Null();
            }
            else
            {
                detailsRow.Quarter2 = q2;
            }

            var q3 = ((detailsRow.IsMonth7Null() ? 0 : detailsRow.Month7) +
                (detailsRow.IsMonth8Null() ? 0 : detailsRow.Month8) +
                (detailsRow.IsMonth9Null() ? 0 : detailsRow.Month9)) / months(7);

            if (detailsRow.IsMonth7Null() && detailsRow.IsMonth8Null() && detailsRow.IsMonth9Null())
            {
                detailsRow.SetQuarter3Null();
            }
            else
            {
                detailsRow.Quarter3 = q3;
            }

            var q4 = ((detailsRow.IsMonth10Null() ? 0 : detailsRow.Month10) +
                (detailsRow.IsMonth11Null() ? 0 : detailsRow.Month11) +
                (detailsRow.IsMonth12Null() ? 0 : detailsRow.Month12)) / months(10);

            if (detailsRow.IsMonth10Null() && detailsRow.IsMonth11Null() && detailsRow.IsMonth12Null())
            {
                detailsRow.SetQuarter4Null();
            }
            else
            {
                detailsRow.Quarter4 = q4;
            }

            //add records to charttable...
            var year = int.Parse(detailsRow.Year);
            // Same color rule as FillDataSet: the configured year color, or the default offset
            // from projectStartYear.
            var color =
                colorSettings.FirstOrDefault(x => x.Name == year.ToString())?.ColorARGB ??
                ColorUtils.DefaultColorARGB(year - projectStartYear);

            // Only quarters that hold a value get a chart row.
            if (!detailsRow.IsQuarter1Null())
            {
                dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(detailsRow.ItemId, detailsRow.UnitId, year, 1, q1, color);
            }
            if (!detailsRow.IsQuarter2Null())
            {
                dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(detailsRow.ItemId, detailsRow.UnitId, year, 2, q2, color);
            }
            if (!detailsRow.IsQuarter3Null())
            {
                dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(detailsRow.ItemId, detailsRow.UnitId, year, 3, q3, color);
            }
            if (!detailsRow.IsQuarter4Null())
            {
                dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(detailsRow.ItemId, detailsRow.UnitId, year, 4, q4, color);
            }

            dataSet.ChartTable_Quarterly.AcceptChanges();
        }

        /*Shorten report titles of two-parts names*/
        private static string ShortTitle(string title)
        {
            // Blank or null input gives an empty string.
            if (string.IsNullOrWhiteSpace(title))
            {
                return string.Empty;
            }

            // Trimming first stops a leading space from making the first word empty.
            title = title.TrimStart();

            var indx = title.IndexOf(' ');

            // Titles of 10 characters or fewer, or with no space, are returned whole. "Electricity
            // kWh" becomes "Electricity", while "Gas kWh" stays as it is.
            if (title.Length <= 10 || indx < 0)
            {
                return title;
            }

            return title.Substring(0, indx);
        }

        private static bool IsBillIncluded(int billYear, TimeAcrossYearsReportDataRequest request)
        {
            // True when the bill's year is one of the requested report years.
            return request.ReportYears.Contains(billYear);
        }
    }

}
