/*
 * Builds the data set for the benchmark report, with a single value per site or area. It first
 * writes one Properties row of titles, then walks the meters of the selected items, skipping those
 * of other utilities. For each meter it reads the calculated bills of the requested scenario and
 * adds each included bill into a running "total" for the meter's site or area. Each bill's value
 * is signed by meter direction and divided by area or by bill days. It then turns those totals
 * into Details rows under Parent rows, one per site or area when separated, or one project row
 * when combined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Reporting.Reports.BenchmarkReport;
using Sytebex.Data.Resources;

namespace Sytebex.Data.Reporting.Reports.BenchmarkReport
{
    public static class BenchmarkReportServices
    {
        /// <summary>
        /// Gives a compact label for a target name. The name is trimmed at the start; if it is over
        /// 10 characters and has a space, only its first word is kept. Example: "Target Two Plan"
        /// (15 chars) gives "Target", "Tgt B" (5 chars) stays "Tgt B", and null or blank gives an
        /// empty string.
        /// </summary>
        private static string ShortTitle(string title)
        {
            if (string.IsNullOrWhiteSpace(title)) return string.Empty;
            title = title.TrimStart();
            var firstSpaceIndex = title.IndexOf(' ');
            if (title.Length <= 10 || firstSpaceIndex < 0) return title;
            return title.Substring(0, firstSpaceIndex);
        }

        /// <summary>
        /// Fills the response's data set in three passes: titles into Properties, per-meter bill
        /// sums into the id-keyed maps, then maps into Parent and Details rows. Warnings go to
        /// response.Errors (missing weather) or the Properties row (missing rate).
        /// </summary>
        public static BenchmarkReportDataResponse GetData(BenchmarkReportDataRequest request, IDatabase database, IRepository repository)
        {
            // setup project info
            var project = ReportServicesUtils.GetCurrentProject(repository);
            var projectSettings = project.ProjectSettings;

            var projectName = project != null ? project.Name : "?";


            var response = new BenchmarkReportDataResponse
            {
                DataRequest = request,
                DataSet = new BenchmarkReportDataSet(),
                ProjectSettings = projectSettings
            };

            var dataSet = response.DataSet as BenchmarkReportDataSet;

            // The weather check and its warning apply only to these five scenarios; other
            // scenarios get no weather warning.
            if ((request.ReportScenario == ReportScenarioType.Year1Baseline) ||
                (request.ReportScenario == ReportScenarioType.Baseline) ||
                (request.ReportScenario == ReportScenarioType.PrelimBaseline) ||
                (request.ReportScenario == ReportScenarioType.Target) || (request.ReportScenario == ReportScenarioType.Target2))
            {
                // first, make sure there was weather data for all of the bills within the date range
                if (!ReportServicesUtils.AllWeatherDataExist(request, database, projectSettings))
                {
                    // Both target scenarios (Target, Target2) name the target in the warning; every other
                    // scenario here reports as baseline.
                    var reportPart = request.ReportScenario == ReportScenarioType.Target
                        || request.ReportScenario == ReportScenarioType.Target2
                        ? LocalizedStrings.String_Target : LocalizedStrings.String_Baseline;
                    var warning = string.Format(LocalizedStrings.MissingWeatherDataWarning, reportPart);
                    response.Errors.Add(warning);
                }
            }


            // Exact, case-sensitive match: any other value, including null, builds a consumption
            // report.
            var cost = request.CostOrConsumption == "Cost";

            var unit = cost ? projectSettings.CurrencySymbol : projectSettings.EnergyConsumptionUnit.Symbol;
            var multiplier = projectSettings.EnergyConsumptionUnit.Multiplier;
            // A Btu unit, in any letter case, is shown as kBtu, and the multiplier passed to
            // ConvertToDisplay is scaled by 1000 to go with it.
            if ("Btu".Equals(unit, StringComparison.InvariantCultureIgnoreCase))
            {
                unit = "kBtu";
                multiplier *= 1000.0;
            }

            // Suffix for the per-area or per-day variants; no variable gives an empty suffix, so
            // the axis title ends with a trailing space.
            var areaOrDay = request.ReportVariableOption == ReportVariableOption.SquareUnits ? "/ " + projectSettings.AreaUnit.Symbol
                : (request.ReportVariableOption == ReportVariableOption.NumberOfDays ? LocalizedStrings.BenchmarkReportServices_GetData_Days : "");

            var scenarioText = Utils.GetDisplayAttribute<ReportScenarioType>(request.ReportScenario);

            // With multiple targets enabled, the scenario's display name is replaced by the short
            // form of that target's own name.
            if (projectSettings.IsMultipleTargetsEnabled && request.ReportScenario == ReportScenarioType.Target)
            {
                scenarioText = ShortTitle(projectSettings.Target1Name);
            }
            else if (projectSettings.IsMultipleTargetsEnabled && request.ReportScenario == ReportScenarioType.Target2)
            {
                scenarioText = ShortTitle(projectSettings.Target2Name);
            }
            // Axis title is scenario label, unit, then suffix, e.g. "Baseline kBtu / " followed by
            // the area symbol.
            var yAxisTitle = string.Format("{0} {1} {2}", scenarioText, unit, areaOrDay);

            var separate = request.SeparateById; // separate or combine into totals

            // Combined reports always subtotal at site level, whatever aggregation level was
            // asked for.
            var subtotalTitle = ReportServicesUtils.GetDisplayAttribute<Level>(separate ? request.AggregationLevel : Level.Site);

            // Runs before the date-range text below reads request.DateRangeOption, MonthCount,
            // StartDate and EndDate.
            ServicesHelper.SetYtdRequestDate(request, projectSettings);


            var dateRangeText = LocalizedStrings.BenchmarkReportServices_GetData_This_report_displays_;
            dateRangeText += ReportServicesUtils.MakeBillsDateRangeString(request.DateRangeOption, request.MonthCount, request.StartDate, request.EndDate);

            var areaOrSiteText = request.AggregationLevel == Level.Area
                ? LocalizedStrings.Area
                : LocalizedStrings.BenchmarkReportServices_GetData_Site;

            var comparisonFor = string.Format(separate
                ? LocalizedStrings.BenchmarkReportServices_GetData_Comparison_for_
                : LocalizedStrings.BenchmarkReportServices_GetData_Comparison_for_Selected_, yAxisTitle, areaOrSiteText);


            var reportTitle = LocalizedStrings.BenchmarkReportServices_GetData_Benchmark_Report_for_Project__ + projectName
                            + System.Environment.NewLine
                            + comparisonFor;


            // Row 0 of Properties is the only row written here; the missing-rate warning is set on
            // it after the meter loop.
            dataSet.Properties.AddPropertiesRow(projectName, "",
                                                "", reportTitle, dateRangeText,
                                                areaOrSiteText, yAxisTitle, subtotalTitle,
                                                cost);


            // Holds every site or area id that had at least one included bill, with its name; the
            // output loop walks only these ids.
            var levelIdNameMap = new Dictionary<long, string>();

            // select only the data we need
            var customCols = new Dictionary<string, string>();
            var areaIdAreaDict = new Dictionary<long, double>();
            // Per site or area id, a map from column key to summed value; the key is always
            // "total". Usage and cost are kept side by side so either can be output.
            var areaIdUsageMap = new Dictionary<long, Dictionary<string, double>>();
            var areaIdCostMap = new Dictionary<long, Dictionary<string, double>>();

            var unitConversionAreaMultiplier = 1.0;
            // The ratio of display area unit to stored area unit, e.g. 2 over 4 gives 0.5. It
            // stays 1 when either unit is missing or the stored multiplier is .001 or less, which
            // keeps the division away from zero.
            if (projectSettings.DbAreaUnit != null && projectSettings.AreaUnit != null
                && projectSettings.DbAreaUnit.Multiplier > .001)
            {
                unitConversionAreaMultiplier = projectSettings.AreaUnit.Multiplier / projectSettings.DbAreaUnit.Multiplier;
            }


            // Set once any meter priced by utility rate has no rate group items; after that the
            // check in the loop is skipped, so no more meters are fetched for it.
            var missingRate = false;

            var flatConfigRows = ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database);
            foreach (var meter in flatConfigRows)
            {
                if (request.UtilityId > 0 && meter.UtilityId != request.UtilityId)
                {
                    continue;
                }

                // Rates are only checked for cost reports outside the Baseline scenario.
                if (cost && request.ReportScenario != ReportScenarioType.Baseline && !missingRate)
                {
                    var meterObj = ReportServicesUtils.GetMeterById(repository, meter.Id);
                    var rateGroupItems = ReportServicesUtils.GetMeterRateGroupItemsByMeterId(repository, meter.Id);
                    if (meterObj.PricingMode == PricingModeKind.UtilityRate && rateGroupItems.Count == 0)
                    {
                        missingRate = true;
                    }
                }

                // Reverse meters subtract from their site or area total.
                var positiveNegative = meter.IsReverse ? -1.0 : 1.0;
                // Any aggregation level other than Area groups by site.
                var id = request.AggregationLevel == Level.Area ? meter.AreaId : meter.SiteId;
                var name = request.AggregationLevel == Level.Area ? meter.AreaName : meter.SiteName;

                // Baseline and Target2 bills are read from their own scenarios; all other report
                // scenarios map by value onto ScenarioType.
                var scenario = request.ReportScenario == ReportScenarioType.Baseline ? ScenarioType.Baseline
                                : (request.ReportScenario == ReportScenarioType.Target2 ? ScenarioType.Target2
                                : (ScenarioType) request.ReportScenario);

                var bills = ReportServicesUtils.QueryCalculatedMeterBills(
                    meter.Id, scenario, request, database, 0, 0);

                // cache this so we don't have to do this calc inside the loop (can be slow)
                var lastBillYearMonth = bills.Count > 0
                                            ? 12*(bills[bills.Count - 1].Year) + bills[bills.Count - 1].Month
                                            : Int32.MaxValue;

                // The area that is effective on the end date, brought up to date for all future bills.
                var areaNow = ReportServicesUtils.GetEffectiveSquareAreaAsOf(
                    id, request.AggregationLevel, request.EndDate, database, unitConversionAreaMultiplier);

                foreach (var bill in bills.Where(x => ReportServicesUtils.IsBillIncluded(lastBillYearMonth, x, request)))
                {
                    // Divisor for the bill's values: the area effective at the request end date
                    // (the same for every bill), the inclusive day count, or 1 with no variable.
                    var areaAdjusted = 1.0;
                    switch (request.ReportVariableOption)
                    {
                        case ReportVariableOption.SquareUnits:
                        {
                            areaAdjusted = areaNow;
                            break;
                        }
                        case ReportVariableOption.NumberOfDays:
                        {
                            var duration = bill.EndDate - bill.StartDate;
                            // Inclusive days: a bill whose end is 29 days after its start counts
                            // as 30.
                            areaAdjusted = duration.TotalDays + 1.0;
                            break;
                        }
                        case ReportVariableOption.NoVariable:
                            break; // defaults are already OK
                    }


                    // make sure always have this column
                    const string dateRangeString = "total";

                    // customCols maps the single "total" key to the column label "unit" used in
                    // every Details row.
                    if (!customCols.ContainsKey(dateRangeString))
                    {
                        customCols.Add(dateRangeString, "unit");
                    }

                    // check if we need to add new rows
                    if (!levelIdNameMap.ContainsKey(id))
                    {
                        // The first included bill for an id creates its name entry and empty sums,
                        // so ids whose bills are all excluded never get rows.
                        levelIdNameMap.Add(id, name);

                        // make it a zero entry in total
                        areaIdAreaDict.Add(id, 0.0);
                        areaIdUsageMap.Add(id, new Dictionary<string, double>());
                        areaIdCostMap.Add(id, new Dictionary<string, double>());
                    }

                    // make sure have this column, and make sure it's 0
                    if (!areaIdUsageMap[id].ContainsKey(dateRangeString))
                    {
                        areaIdUsageMap[id].Add(dateRangeString, 0.0);
                        areaIdCostMap[id].Add(dateRangeString, 0.0);
                    }

                    // A divisor of magnitude .01 or less, such as a zero area, drops the bill from
                    // the totals entirely instead of dividing by it.
                    if (Math.Abs(areaAdjusted) > .01)
                    {
                        // A bill with no consumption still adds its cost.
                        if (bill.TotalConsumption != null)
                        {
                            areaIdUsageMap[id][dateRangeString] +=
                                positiveNegative
                                * UnitConversionHelpers.ConvertToDisplay(bill.TotalConsumption.Value, multiplier)
                                / areaAdjusted;
                        }

                        // Cost is picked by the request's cost option, then signed and divided
                        // like consumption.
                        var myTotalCost
                            = positiveNegative * ReportServicesUtils.CostByCostOption(bill, request.CostOption)
                                / areaAdjusted;
                        areaIdCostMap[id][dateRangeString] += myTotalCost;
                        areaIdAreaDict[id] += myTotalCost;
                    }
                }
            }

            // Only one warning is written, however many meters lack rates.
            if (cost && request.ReportScenario != ReportScenarioType.Baseline && missingRate)
            {
                dataSet.Properties.Rows[0]["Warnings"] = LocalizedStrings.ReportNoRateWarning2;
            }


            // Details row ids are sequential from 0 across all parents.
            var id2 = (long) 0; // start at 0

            foreach (var myId in levelIdNameMap.Keys)
            {
                var myName = levelIdNameMap[myId];
                // Separated reports give each site or area its own parent; combined reports put
                // every row under one parent keyed by the project id.
                var myParentId = separate ? myId : project.Id; // separate or all in one level/combined
                var myParentName = separate ? myName : projectName;

                BenchmarkReportDataSet.ParentRow p;
                // The combined case hits the same parent key each time, so the row is looked up by
                // key rather than added again.
                if (dataSet.Parent.Rows.Contains(myParentId))
                {
                    p = (BenchmarkReportDataSet.ParentRow) dataSet.Parent.Rows.Find(myParentId);
                }
                else
                {
                    p = dataSet.Parent.AddParentRow(myParentId, myParentName);
                }

                var monthMap = areaIdUsageMap[myId];
                var monthCostMap = areaIdCostMap[myId];

                // Only "total" is ever a key here, so each site or area gets one Details row.
                foreach (var d in monthMap.Keys)
                {
                    // Cost reports output the cost sums; consumption reports output the usage
                    // sums.
                    var val = cost ? monthCostMap[d] : monthMap[d];

                    dataSet.Details.AddDetailsRow(id2++, myName, val, customCols[d], p);
                }
            }

            // Sorts the default view ascending by value, so benchmarks list lowest first; the
            // table rows themselves keep insertion order.
            dataSet.Details.DefaultView.Sort = "DataValue";


            return response;
        }
    }
}
