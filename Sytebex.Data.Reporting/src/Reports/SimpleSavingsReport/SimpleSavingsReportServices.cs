/*
 * Builds the simple savings report. GetData turns one report year into a twelve-month project-year
 * window and loads the flat meter configuration for the requested level. It groups those rows by
 * level id and utility, then writes usage, demand and cost rows for each scenario, difference rows
 * and chart points into a SimpleSavingsReportDataSet. GetData stores the project, its settings,
 * the data set and the request in static fields that the helpers read, so the helpers work only
 * after GetData has set them. Months are handled as one count, year times twelve plus month, so a
 * window crossing a calendar year compares with plain integer ranges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using Sytebex.Data.Model.Enums;
using Sytebex.Data.Reporting.Queries.FlatConfigQuery;
using Sytebex.Data.Resources;
using Sytebex.UI.Infrastructure.Utils;


namespace Sytebex.Data.Reporting.Reports.SimpleSavingsReport
{
    public static class SimpleSavingsReportServices
    {
        /// <summary>
        /// Assigned at the start of each GetData call; the level helpers read it for the Project
        /// level and for any unlisted level.
        /// </summary>
        static Project project;
        static ProjectSettings projectSettings;
        static SimpleSavingsReportDataSet dataSet;
        /// <summary>
        /// Assigned by GetData so that CreateDetailsRow can put the request's Level into each group
        /// title.
        /// </summary>
        static SimpleSavingsReportDataRequest reportRequest = null;

        #region GetData
        /// <summary>
        /// Overwrites the caller's request: its date range option, start date and end date are
        /// replaced with the computed project-year window. Missing weather data only adds a message
        /// to response.Errors and does not stop the report.
        /// </summary>
        public static SimpleSavingsReportDataResponse GetData(SimpleSavingsReportDataRequest request, IDatabase database, IRepository repository)
        {
            SimpleSavingsReportDataResponse response = new SimpleSavingsReportDataResponse
            {
                DataRequest = request,
                DataSet = new SimpleSavingsReportDataSet(),
            };
            reportRequest = request;
            dataSet = response.DataSet as SimpleSavingsReportDataSet;

            #region Establish the baseline period;
            project = ReportServicesUtils.GetCurrentProject(repository);
            projectSettings = project.ProjectSettings;
            response.ProjectSettings = projectSettings;
            string ProjectName = project == null ? "?" : project.Name;
            ReportScenarioType ReportScenario = request.ReportScenario;    //get this from UI
            string descr = string.Empty;
            ScenarioType[] scenarioArray = ReportServicesUtils.ParseReportScenarioType(ReportScenario, ref descr).ToArray();
            IList<ColorSettings> baselineColors = ReportServicesUtils.GetColorSettings(repository, ColorItemType.Scenario);

            #region set the start and end dates.
            // Only the first report year is used, so ReportYears must hold at least one entry.
            int reportYear = request.ReportYears[0];
            int startingMonth = projectSettings.StartingMonth;
            // The project year ends in the month before the starting month, for example starting
            // month 4 gives end month 3. Starting month 1 wraps to 12.
            int projectYearEndMonth = startingMonth == 1 ? 12 : (startingMonth - 1);
            // Worked example: year 2020 with starting month 4 gives end 24243 and start 24232.
            // These decode to April 2019 through March 2020. With starting month 1 the same year
            // gives January to December 2020.
            int endmonthint = (12 * reportYear) + projectYearEndMonth;          //number of months since year 0
            int startmonthint = endmonthint - 12 + 1;
            //reset the start and end dates from the options.
            request.DateRangeOption = DateRangeParameterOption.StartEndDates;
            // Subtracting one before the modulo keeps December as 12 instead of 0. Start 24232
            // gives month 4 and year (24232 - 4) / 12 = 2019.
            int startyearmonth = ((startmonthint - 1) % 12) + 1;                //1-12 startyearmonth
            int startyear = (startmonthint - startyearmonth) / 12;              //actual Year
            request.StartDate = new DateTime(startyear, startyearmonth, 1);

            int endyearmonth = ((endmonthint - 1) % 12) + 1;                //1-12 endyearmonth
            int endyear = (endmonthint - endyearmonth) / 12;              //actual Year
            // Moves to the first of the following month and steps back one day, so the end date is
            // the last day of the end month, such as 31 March 2020.
            request.EndDate = (new DateTime(endyear, endyearmonth, 1)).AddMonths(1).AddDays(-1);

            #endregion

            #region weather data
            if (!ReportServicesUtils.AllWeatherDataExist(request, database, projectSettings))
            {
                string format = string.Format(LocalizedStrings.MissingWeatherDataWarning, LocalizedStrings.String_Baseline);
                response.Errors.Add(format);
            }
            #endregion
            #endregion

            IList<FlatConfigRow> flatConfig = ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database);
            string idsString = string.Empty;

            // When Ids is null or empty, the level label gets the FormatString_AllSelected suffix.
            // The Project level gets no label at all.
            bool allSelected = request.Ids != null && request.Ids.Count > 0;
            if (request.Level != Level.Project)
            {
                idsString = string.Format(LocalizedStrings.Selected_0_s_, request.Level);
                if (!allSelected)
                {
                    idsString += LocalizedStrings.FormatString_AllSelected;
                }
            }

            // One properties row per report, carrying the project name, the selection label, the
            // aggregation level and the project's starting month.
            dataSet.Properties.AddPropertiesRow(ProjectName, "", "", "", idsString, "",
                    request.AggregationLevel.ToString(), projectSettings.StartingMonth);


            #region Group the flatConfig by level and utility

            // Maps each level id (meter, area, site or project, depending on request.Level) to the
            // distinct utility ids found under it.
            var aggregations = new Dictionary<long, List<long>>();

            foreach (var flatConfigRow in flatConfig)
            {
                long aggregationLevelId = LevelIdFromFlatConfigRow(request.Level, flatConfigRow);
                if (!aggregations.Keys.Contains(aggregationLevelId))
                    aggregations.Add(aggregationLevelId, new List<long>());
            }

            // Each utility id is added only once per level id, in the order it first appears in
            // flatConfig.
            foreach (var aggregationKey in aggregations.Keys)
            {
                foreach (var row in flatConfig)
                {
                    if (LevelIdFromFlatConfigRow(request.Level, row) == aggregationKey)
                        if (!aggregations[aggregationKey].Contains(row.UtilityId))
                            aggregations[aggregationKey].Add(row.UtilityId);
                }
            }

            foreach (var aggregationKey in aggregations.Keys)
            {
                foreach (var downstreamId in aggregations[aggregationKey])
                {
                    // Demand rows are built only for utility id 1, and only when both unit and kW
                    // savings are requested.
                    var includeKW = downstreamId == 1 && request.IncludeUnitSavings
                                    && request.IncludeKWSavings;
                    // Row group ids take the form levelId_utilityId_n_kind, for example level 5
                    // and utility 1 give "5_1_1_usage", "5_1_2_demand" and "5_1_3_cost". These ids
                    // are stored in the Year column and later used to find cost rows for the
                    // no-rate warning.
                    var resetByData = aggregationKey + "_" + downstreamId;
                    var usgRowID = resetByData + "_1_usage";
                    var demRowID = resetByData + "_2_demand";
                    var cstRowID = resetByData + "_3_cost";
                    string levelName = "", utilityName = "", usageUnit = "", demandUnit = "", currency = "";

                    // Names and units come from the first configuration row matching this level
                    // and utility. If no row matches, they stay empty strings.
                    foreach (var row in flatConfig)
                    {
                        if ((LevelIdFromFlatConfigRow(request.Level, row) == aggregationKey) && row.UtilityId == downstreamId)
                        {
                            levelName = LevelNameFromFlatConfigRow(request.Level, row);
                            utilityName = row.UtilityName;
                            usageUnit = row.ConsumptionUnit;
                            demandUnit = row.DemandUnit;
                            currency = projectSettings.CurrencySymbol;
                            break;
                        }
                    }

                    // scenario rows used to calculate the differences
                    SimpleSavingsReportDataSet.DetailsRow grandTotaldsRowNormalizedUsg = null,
                        grandTotaldsRowNormalizedDem = null, grandTotaldsRowNormalizedCst = null,
                        grandTotaldsRowActualUsg = null, grandTotaldsRowActualDem = null,
                        grandTotaldsRowActualCst = null;
                    // Set per level and utility pair and shared across all scenarios. Once one
                    // meter is found without rates, the meter and rate lookups are skipped for the
                    // rest of the group.
                    bool reportHasNoRates = false;

                    #region first times through loop add the grand total lines and set curreny for each usage type
                    // Each scenario gets its own usage, demand and cost rows. Actual or SimActual
                    // rows and Baseline rows are kept to build the difference rows afterwards.
                    foreach (var scen in scenarioArray)
                    {
                        var scenName = scen.ToString();
                        // Every created row is also added to the data set. A kind that was not
                        // requested leaves its variable null, and each later use of it is guarded
                        // by the same flag. scenarioArray[1] is read here, so the parsed scenario
                        // array must hold at least two entries.
                        SimpleSavingsReportDataSet.DetailsRow dsRowUsg = request.IncludeUnitSavings
                            ? CreateDetailsRow(
                                dataSet, usgRowID, scenName, usageUnit,
                                levelName, utilityName, scenarioArray[1].ToString())
                            : null;
                        SimpleSavingsReportDataSet.DetailsRow dsRowDem = includeKW
                            ? CreateDetailsRow(dataSet, demRowID, scenName, demandUnit,
                                levelName, utilityName, scenarioArray[1].ToString())
                            : null;
                        SimpleSavingsReportDataSet.DetailsRow dsRowCst = request.IncludeCostSavings
                            ? CreateDetailsRow(
                                dataSet, cstRowID, scenName, currency,
                                levelName, utilityName, scenarioArray[1].ToString())
                            : null;

                        // Only the row references are kept here; they are filled in place by the
                        // bill loop below, so the difference rows see the final values.
                        if (scen == ScenarioType.Actual || scen == ScenarioType.SimActual)
                        {
                            grandTotaldsRowActualUsg = dsRowUsg;
                            grandTotaldsRowActualDem = dsRowDem;
                            grandTotaldsRowActualCst = dsRowCst;
                        }
                        else if (scen == ScenarioType.Baseline)
                        {
                            grandTotaldsRowNormalizedUsg = dsRowUsg;
                            grandTotaldsRowNormalizedDem = dsRowDem;
                            grandTotaldsRowNormalizedCst = dsRowCst;
                        }


                        // A color saved under the scenario's name wins. Otherwise a default color
                        // is chosen from the scenario's enum value minus one.
                        var nullableColorARGB = baselineColors.FirstOrDefault(x => x.Name == scenName)?.ColorARGB;
                        if (nullableColorARGB == null)
                        {
                            nullableColorARGB = ColorUtils.DefaultColorARGB(((int)scen - 1));
                        }
                        // load the results into memory
                        foreach (var flatConfigRow in flatConfig)
                        {
                            if ((LevelIdFromFlatConfigRow(request.Level, flatConfigRow) == aggregationKey) && flatConfigRow.UtilityId == downstreamId)
                            {
                                if (!reportHasNoRates)
                                {
                                    // A meter priced by utility rate that has no rate group items
                                    // marks the whole group as having no rates.
                                    var meter = ReportServicesUtils.GetMeterById(repository, flatConfigRow.Id);
                                    var rateGroupItems = ReportServicesUtils.GetMeterRateGroupItemsByMeterId(repository, flatConfigRow.Id);
                                    if (meter.PricingMode == PricingModeKind.UtilityRate && rateGroupItems.Count == 0)
                                    {
                                        reportHasNoRates = true;
                                    }
                                }
                                // Reverse meters contribute with a negative sign, so they subtract
                                // from usage, cost and the stored demand sign.
                                double cQnv = flatConfigRow.IsReverse ? -1 : 1;
                                // The query gets all report years, so the bills are filtered to
                                // the computed window below.
                                var normalizedBillList = ReportServicesUtils.QueryNormalizedMeterBills(flatConfigRow.Id,
                                    NormalizationMethod.Proration, scen, request.ReportYears, startingMonth, database);
                                foreach (var bill in normalizedBillList)
                                {
                                    var combinedyearMonth = bill.Year * 12 + bill.Month;
                                    // Uses the same year times twelve plus month scale as
                                    // startmonthint and endmonthint, so bills outside the twelve
                                    // project-year months are dropped.
                                    if (combinedyearMonth >= startmonthint && combinedyearMonth <= endmonthint)
                                    {
                                        double usage = 0;

                                        if (bill.TotalConsumption != null && request.IncludeUnitSavings)
                                        {
                                            usage = UnitConversionHelpers.ConvertToDisplay(bill.TotalConsumption.Value, flatConfigRow.ConsumptionUnitMultiplier);
                                        }

                                        double demand = 0;
                                        if (bill.MaxDemand != null && includeKW)
                                        {
                                            demand = UnitConversionHelpers.ConvertToDisplay(bill.MaxDemand.Value, flatConfigRow.DemandUnitMultiplier);
                                        }

                                        double cost = 0;
                                        if (request.IncludeCostSavings)
                                        {
                                            cost = ReportServicesUtils.CostByCostOption(bill, request.CostOption, TouPeriod.SumMax);
                                        }
                                        // Maps a calendar month to its project-year column 1 to
                                        // 12. With starting month 4, April gives 4 - 4 + 1 = 1 and
                                        // March gives 3 - 4 + 13 = 12.
                                        var rowIdx = bill.Month - startingMonth + (bill.Month >= startingMonth ? 1 : 13);
                                        if (request.IncludeUnitSavings)
                                        {
                                            // Usage and cost accumulate across every meter and
                                            // bill in the group, both per month and in Total.
                                            dsRowUsg[rowIdx] = (double)dsRowUsg[rowIdx] + cQnv * usage;
                                            dsRowUsg.Total += cQnv * usage;
                                        }
                                        if (includeKW)
                                        {
                                            // Demand is not summed. Each month and the Total keep
                                            // the reading with the largest magnitude, stored with
                                            // the meter's sign.
                                            if (Math.Abs(demand) > Math.Abs((double)dsRowDem[rowIdx]))
                                            {
                                                dsRowDem[rowIdx] = cQnv * demand;
                                            }
                                            if (Math.Abs(demand) > Math.Abs(dsRowDem.Total))
                                            {
                                                dsRowDem.Total = cQnv * demand;
                                            }
                                        }
                                        if (request.IncludeCostSavings)
                                        {
                                            dsRowCst[rowIdx] = (double)dsRowCst[rowIdx] + cQnv * cost;
                                            dsRowCst.Total += cQnv * cost;
                                        }
                                    }
                                }

                            }
                        }
                        //create the grand total data for charts
                        for (int i = 1; i < 13; i++)
                        {
                            if (request.IncludeUnitSavings)
                            {
                                // Adds one chart point per month for each requested kind. The x
                                // value is the month count startmonthint + i - 1, the series is
                                // the row group id, and the scenario color is used.
                                dataSet.ChartTable_ALL.AddChartTable_ALLRow(dsRowUsg.ItemId, dsRowUsg.ItemName,
                                    startmonthint + i - 1, (double)dsRowUsg[i], usgRowID, nullableColorARGB.Value);
                            }
                            if (includeKW)
                            {
                                dataSet.ChartTable_ALL.AddChartTable_ALLRow(dsRowDem.ItemId, dsRowDem.ItemName,
                                    startmonthint + i - 1, (double)dsRowDem[i], demRowID, nullableColorARGB.Value);
                            }
                            if (request.IncludeCostSavings)
                            {
                                dataSet.ChartTable_ALL.AddChartTable_ALLRow(dsRowCst.ItemId, dsRowCst.ItemName,
                                    startmonthint + i - 1, (double)dsRowCst[i], cstRowID, nullableColorARGB.Value);
                            }
                        }
                    }
                    #endregion
                    #region add the grand total lines and calculate the difference between the totals for each scenario
                    // Difference rows are labelled "first - second" scenario, but their values are
                    // always Baseline minus Actual or SimActual. A scenario pair missing either
                    // one leaves those rows null.
                    string groupId = scenarioArray[0].ToString() + " - " + scenarioArray[1].ToString();

                    // The group label joins the first two scenario names, for example "Baseline -
                    // Actual", in the order the scenario array holds them.
                    if (request.IncludeUnitSavings)
                    {
                        var dsRow = CreateDetailsRow(dataSet, usgRowID, groupId, usageUnit,
                            levelName, utilityName, scenarioArray[1].ToString());
                        for (int i = 1; i <= 13; i++)
                        {
                            dsRow[i] = (double)grandTotaldsRowNormalizedUsg[i] - (double)grandTotaldsRowActualUsg[i];
                        }
                    }
                    if (includeKW)
                    {
                        var dsRow = CreateDetailsRow(dataSet, demRowID, groupId, demandUnit,
                            levelName, utilityName, scenarioArray[1].ToString());
                        for (int i = 1; i <= 13; i++)
                        {
                            dsRow[i] = (double)grandTotaldsRowNormalizedDem[i] - (double)grandTotaldsRowActualDem[i];
                        }
                    }
                    if (request.IncludeCostSavings)
                    {
                        var dsRow = CreateDetailsRow(dataSet, cstRowID, groupId, currency,
                            levelName, utilityName, scenarioArray[1].ToString());
                        for (int i = 1; i <= 13; i++)
                        {
                            dsRow[i] = (double)grandTotaldsRowNormalizedCst[i] - (double)grandTotaldsRowActualCst[i];
                        }
                    }

                    //	Add a warning that a Meter or MeterGroup used as a data source for Cost report has no rates.
                    if (reportHasNoRates)
                    {
                        // Scans every Details row, so all rows whose group id equals this group's
                        // cost id get the warning: each scenario's cost row and the difference
                        // row. The Meter level gets ReportNoRateWarning3 and any other level gets
                        // ReportNoRateWarning2.
                        for (int i = 0; i < dataSet.Details.Rows.Count; i++)
                        {
                            if (dataSet.Details.Rows[i]["Year"] as string == cstRowID)
                            {
                                dataSet.Details.Rows[i]["Warning"] = request.Level == Level.Meter ?
                                    LocalizedStrings.ReportNoRateWarning3 : LocalizedStrings.ReportNoRateWarning2;
                            }
                        }
                    }
                    #endregion
                }
            }
            #endregion


            // Marks all added rows as unchanged, so the returned tables carry no pending row
            // states.
            dataSet.Details.AcceptChanges();
            dataSet.Properties.AcceptChanges();

            return response;
        }

        #endregion GetData



        #region helper functions
        /// <summary>
        /// Gives the key used to group configuration rows. The Project level and any unlisted level
        /// both return the project id, which puts every row into one group. This reads the static
        /// project field.
        /// </summary>
        private static long LevelIdFromFlatConfigRow(Level lvl, FlatConfigRow flatConfigRow)
        {
            switch (lvl)
            {
                case Level.Meter:
                    return flatConfigRow.Id;
                case Level.Area:
                    return flatConfigRow.AreaId;
                case Level.Site:
                    return flatConfigRow.SiteId;
                case Level.Project:
                    return project.Id;
                default:
                    return project.Id;
            }
        }

        /// <summary>
        /// Mirrors LevelIdFromFlatConfigRow, so each group id has a matching display name. The
        /// Project level and any unlisted level return the project name.
        /// </summary>
        private static string LevelNameFromFlatConfigRow(Level lvl, FlatConfigRow flatConfigRow)
        {
            switch (lvl)
            {
                case Level.Meter:
                    return flatConfigRow.MeterName;
                case Level.Area:
                    return flatConfigRow.AreaName;
                case Level.Site:
                    return flatConfigRow.SiteName;
                case Level.Project:
                    return project.Name;
                default:
                    return project.Name;
            }
        }


        //Note that it only sets the string values (Name, Units, etc.), the numeric values are set in the code.
        static SimpleSavingsReportDataSet.DetailsRow CreateDetailsRow(
            SimpleSavingsReportDataSet dataSet, string groupID, string ItemName, 
            string units, string levelName, string utilityName, string actName)
        {
            SimpleSavingsReportDataSet.DetailsRow dsRow = dataSet.Details.NewDetailsRow();
            dsRow.Year = groupID;
            // The count is read before the row is added, so ids run 1, 2, 3 in creation order
            // across the whole Details table.
            dsRow.ItemId = dataSet.Details.Count + 1;
            dsRow.ItemName = ItemName;
            dsRow.Total = 0;
            // Month columns 1 to 12 start at zero so that the += and largest-magnitude comparisons
            // in GetData can cast them to double.
            for (int i = 1; i < 13; i++) dsRow[i] = 0;
            dsRow.Units = units;
            // The title combines the second scenario name, the utility, the units and the request
            // level followed by the level name. It reads the static reportRequest, so GetData must
            // have set it first.
            dsRow.GroupTitle = string.Format(LocalizedStrings.SimpleSavingsReport_GroupTitle, actName, utilityName, units, reportRequest.Level.ToString() + " " + levelName);
            dataSet.Details.AddDetailsRow(dsRow);
            return dsRow;
        }
        #endregion helper functions
    }
}
