/*
 * Builds the normalized savings report data set by comparing typical-year meter bills for the
 * baseline and post-retrofit baseline scenarios. For each entity at the requested level, and for
 * each distinct utility metered under it, the bills are summed into monthly usage, demand and cost
 * rows per scenario. Savings rows (pre minus post) and fractional percentage rows follow, plus
 * per-month chart rows. GetData fills the thread-static fields first, and the three private
 * helpers read them, so they only work inside a GetData call on the same thread. A "no rate"
 * warning is put on a group's cost rows when a meter priced by utility rate has no rate group
 * items.
 */
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.Queries;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.Data.Resources;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic;
using System.Linq;
using Sytebex.UI.Infrastructure.Utils;
using FlatConfigQuery = Sytebex.Data.Reporting.Queries.FlatConfigQuery;

using NormalizedSavingsReportDataSet = Sytebex.Data.Reporting.Reports.NormalizedSavingsReport.NormalizedSavingsReportDataSet;

namespace Sytebex.Data.Reporting.Reports.NormalizedSavingsReport
{
    /// <summary>
    /// Holds per-call state in thread-static fields shared by GetData and its helpers, so each
    /// thread building a report keeps its own project, settings, data set and request.
    /// </summary>
    public static class NormalizedSavingsReportServices
    {
        /// <summary>
        /// Each of these is written at the start of GetData and read by the helpers below. Being
        /// thread-static, they start null on every thread until GetData assigns them there.
        /// </summary>
        [ThreadStatic]
        private static Project project;
        [ThreadStatic]
        private static ProjectSettings projectSettings;
        [ThreadStatic]
        private static NormalizedSavingsReportDataSet dataSet;
        [ThreadStatic]
        private static NormalizedSavingsReportDataRequest reportRequest;

        /// <summary>
        /// Returns a response whose DataSet holds a Properties row, the Details rows and the
        /// ChartTable_ALL rows. A null or empty request.Ids is treated as "all" at the requested
        /// level.
        /// </summary>
        public static NormalizedSavingsReportDataResponse GetData(NormalizedSavingsReportDataRequest request, IDatabase database, IRepository repository)
        {

            NormalizedSavingsReportDataResponse response = new NormalizedSavingsReportDataResponse { DataRequest = request, DataSet = new NormalizedSavingsReportDataSet() };
            // This must be set before any CreateDetailsRow call, because that method reads
            // reportRequest.Level to build group titles.
            reportRequest = request;
            dataSet = (NormalizedSavingsReportDataSet)response.DataSet;

            //Print selected scope on report:
            project = ReportServicesUtils.GetCurrentProject(repository);
            // projectSettings supplies the currency symbol used as the cost unit; CreateDetailsRow
            // compares units against that symbol to title cost groups.
            projectSettings = project.ProjectSettings;

            response.ProjectSettings = projectSettings;
            string projectName = project != null ? project.Name : "?";
            // These are the two scenarios compared. Each produces its own usage, demand and cost
            // rows, and the savings rows subtract the post-retrofit values from the baseline
            // values.
            ScenarioType[] scenarios = { ScenarioType.Baseline, ScenarioType.PostRetrofitBaseline };
            IList<ColorSettings> colorsettings = ReportServicesUtils.GetColorSettings(repository, ColorItemType.Scenario);
            
            // There is one row per meter in scope (row.Id is later passed as a meter id), with its
            // site, area, utility and unit data; all grouping below works from this list.
            IList<FlatConfigQuery.FlatConfigRow> allRows = ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database);

            // Initialize labels in the report
            bool allSelected = request.Ids == null || request.Ids.Count == 0;
            string selectedScope = string.Empty;
           
            // At project level the scope names the project. Otherwise it reads "all selected",
            // "selected" for several ids, or the single entity's name. It stays empty when one id
            // is given but no rows came back.
            if (request.Level != Level.Project)
            {
                if (allSelected)
                    selectedScope = string.Format(LocalizedStrings.FormatString_AllSelected, request.Level);
                else if (request.Ids.Count > 1)
                    selectedScope = string.Format(LocalizedStrings.Selected_0_s_, request.Level);
                else if (allRows.Count > 0)
                {
                    // For a single selected id, the name comes from the first flat row; any level
                    // other than Site or Area takes the meter name.
                    string entityName = request.Level == Level.Site ? allRows[0].SiteName : request.Level == Level.Area ? allRows[0].AreaName : allRows[0].MeterName;
                    selectedScope = string.Format("{0} «{1}»", request.Level, entityName);
                }
            }
            else
                selectedScope = string.Format("{0} «{1}»", LocalizedStrings.Project, project.Name);

            string reportTitle = string.Format(LocalizedStrings.MeterDetailReportServices_GetData, selectedScope);

            // Display all labels
            dataSet.Properties.AddPropertiesRow(projectName, reportTitle, request.AggregationLevel.ToString());

            // Maps each entity id to the distinct utility ids metered under it. For example, at
            // Site level, meters in site 5 with utilities 1, 2 and 1 give {5: [1, 2]}.
            Dictionary<long, List<long>> entitiesContainMeters = new Dictionary<long, List<long>>();
            foreach (FlatConfigQuery.FlatConfigRow row in allRows)
            {
                long entityIdKey = EntityIdByLevelFromFlatConfigRow(request.Level, row);
                if (!entitiesContainMeters.Keys.Contains(entityIdKey))
                    entitiesContainMeters.Add(entityIdKey, new List<long>());
            }

            // Fill "entities contain meters" dictionary
            foreach (long entityIdKey in entitiesContainMeters.Keys)
            {
                foreach (FlatConfigQuery.FlatConfigRow row in allRows)
                {
                    // This is a full rescan of allRows for every entity key, so the cost grows
                    // with entities times rows.
                    if(EntityIdByLevelFromFlatConfigRow(request.Level, row) == entityIdKey)
                        if(!entitiesContainMeters[entityIdKey].Contains(row.UtilityId))
                            entitiesContainMeters[entityIdKey].Add(row.UtilityId);
                }
            }

            // Loops through all entities in entitiesContainMeters dictionary and create row data for every entity
            foreach (long entityIdKey in entitiesContainMeters.Keys)
            {
                // Each entity may contain multiple utilities
                foreach (long utilityID in entitiesContainMeters[entityIdKey])
                {
                    // Group checkbox interaction rowId = entityId + "_" + utilityId + "_" + usageOrDemandOrCost
                    string groupRawId = entityIdKey.ToString() + "_" + utilityID.ToString();
                    // Usage and demand share group number 1 and cost uses 2. For entity 5 and
                    // utility 2, the cost id is "5_2_2_cost", which the warning pass later matches
                    // against RowId.
                    string groupRawId_1_usage = groupRawId + "_1_usage";
                    string groupRawId_1_demand = groupRawId + "_1_demand";
                    string groupRawId_2_cost = groupRawId + "_2_cost";
                    // These rows are used only for the first row's names and units and for
                    // hasDemandUnit; the bill loop below scans allRows again with the same filter.
                    var reportRows = allRows.Where(x => (entityIdKey == EntityIdByLevelFromFlatConfigRow(request.Level, x)) && (x.UtilityId == utilityID)).ToList();
                    FlatConfigQuery.FlatConfigRow firstFlatConfigRow = reportRows.FirstOrDefault();
                    if (firstFlatConfigRow != null)
                    {
                        string entityName = EntityNameByLevelFromFlatConfigRow(request.Level, firstFlatConfigRow);
                        string utilityName = firstFlatConfigRow.UtilityName;
                        string consumptionUnit = firstFlatConfigRow.ConsumptionUnit;
                        string demandUnit =  firstFlatConfigRow.DemandUnit;
                        string costUnit = projectSettings.CurrencySymbol;
                        // Demand rows exist only if some meter in the group has any demand
                        // time-of-use flag. When none does, the demand rows stay null and every
                        // demand step is guarded by this flag.
                        bool hasDemandUnit = reportRows.Any(x => x.DemandHasOnPeak || x.DemandHasOffPeak || x.DemandHasPartPeak || x.DemandHasSuperOfPeak || x.DemandHasSuperOnPeak);

                        // These keep each scenario's rows after the loop so the savings rows can
                        // compare the baseline with the post-retrofit values.
                        NormalizedSavingsReportDataSet.DetailsRow preUsageRow = null;
                        NormalizedSavingsReportDataSet.DetailsRow preDemandRow = null;
                        NormalizedSavingsReportDataSet.DetailsRow preCostRow = null;
                        NormalizedSavingsReportDataSet.DetailsRow postUsageRow = null;
                        NormalizedSavingsReportDataSet.DetailsRow postDemandRow = null;
                        NormalizedSavingsReportDataSet.DetailsRow postCostRow = null;

                        bool warningFlagSet = false;

                        // Enumerate through both pre and post retrofit scenario
                        foreach (var scenario in scenarios)
                        {
                            // Get new data row and set yearly total
                            
                            string itemName = scenario == ScenarioType.Baseline ? Strings.PreRetrofit : Strings.PostRetrofit;

                            // Each call appends to Details at once, so ItemIds follow creation
                            // order: usage, demand (if any) and cost for the baseline, then the
                            // same for post-retrofit.
                            NormalizedSavingsReportDataSet.DetailsRow usageRow = CreateDetailsRow(dataSet, groupRawId_1_usage, itemName, consumptionUnit, entityName, utilityName, false);
                            NormalizedSavingsReportDataSet.DetailsRow demandRow = hasDemandUnit ? CreateDetailsRow(dataSet, groupRawId_1_demand, itemName, demandUnit, entityName, utilityName, false) : null;
                            NormalizedSavingsReportDataSet.DetailsRow costRow = CreateDetailsRow(dataSet, groupRawId_2_cost, itemName, costUnit, entityName, utilityName, false);

                            switch (scenario)
                            {
                                case ScenarioType.Baseline:
                                    preUsageRow = usageRow;
                                    preDemandRow = demandRow;
                                    preCostRow = costRow;
                                    break;
                                case ScenarioType.PostRetrofitBaseline:
                                    postUsageRow = usageRow;
                                    postDemandRow = demandRow;
                                    postCostRow = costRow;
                                    break;
                            }

                            // Color Part
                            int? colorARGB = colorsettings.FirstOrDefault(x => x.Name == itemName)?.ColorARGB;
                            if (!colorARGB.HasValue)
                                colorARGB = ColorUtils.DefaultColorARGB((int)scenario - 1);

                            // Start filling data row with data
                            foreach (FlatConfigQuery.FlatConfigRow row in allRows)
                            {
                                if (EntityIdByLevelFromFlatConfigRow(request.Level, row) == entityIdKey && row.UtilityId == utilityID)
                                {
                                    // Meters are checked one by one only until one is found priced
                                    // by utility rate with no rate group items; after that, no
                                    // more lookups are made.
                                    if (!warningFlagSet)
                                    {
                                        Meter meter = ReportServicesUtils.GetMeterById(repository, row.Id);
                                        var meterRateGroupItems = ReportServicesUtils.GetMeterRateGroupItemsByMeterId(repository, row.Id);
                                        if (meter.PricingMode == PricingModeKind.UtilityRate && meterRateGroupItems.Count == 0)
                                            warningFlagSet = true;
                                    }

                                    // tmyBill.TMYMonth indexes the row's month columns. Usage and
                                    // cost are summed across all meters and bills of the group,
                                    // but demand keeps the maximum, so peaks of 40 and 55 in the
                                    // same month give 55, not 95.
                                    foreach (TMYBillRow tmyBill in ReportServicesUtils.QueryTMYMeterBills(row.Id, scenario, database))
                                    {
                                        // A missing consumption counts as 0; present values are
                                        // converted to display units with the meter's consumption
                                        // multiplier.
                                        double consumption = tmyBill.TotalConsumption.HasValue ? UnitConversionHelpers.ConvertToDisplay(tmyBill.TotalConsumption.Value, row.ConsumptionUnitMultiplier) : 0;
                                        usageRow[tmyBill.TMYMonth] = (double)usageRow[tmyBill.TMYMonth] + consumption;
                                        usageRow.Total = usageRow.Total + consumption;

                                        if (hasDemandUnit)
                                        {
                                            double demand = tmyBill.MaxDemand.HasValue ? UnitConversionHelpers.ConvertToDisplay(tmyBill.MaxDemand.Value, row.DemandUnitMultiplier) : 0;
                                            demandRow[tmyBill.TMYMonth] = Math.Max((double)demandRow[tmyBill.TMYMonth], demand);
                                            demandRow.Total = Math.Max(demandRow.Total, demand);
                                        }

                                        // Cost is added as is, without any unit conversion.
                                        double cost = tmyBill.TotalCost;
                                        costRow[tmyBill.TMYMonth] = (double)costRow[tmyBill.TMYMonth] + cost;
                                        costRow.Total = costRow.Total + cost;
                                    }
                                }
                            }

                            // For every month
                            for (int m = 1; m <= 12; m++)
                            {
                                dataSet.ChartTable_ALL.AddChartTable_ALLRow(usageRow.ItemId, usageRow.ItemName, m, (double)usageRow[m], groupRawId_1_usage, colorARGB.Value);
                                if(hasDemandUnit)
                                    dataSet.ChartTable_ALL.AddChartTable_ALLRow(demandRow.ItemId, demandRow.ItemName, m, (double)demandRow[m], groupRawId_1_demand, colorARGB.Value);
                                dataSet.ChartTable_ALL.AddChartTable_ALLRow(costRow.ItemId, costRow.ItemName, m, (double)costRow[m], groupRawId_2_cost, colorARGB.Value);
                            }

                        }


                        // Create difference data rows
                        string diffString = LocalizedStrings.NormalizedSavings;
                        NormalizedSavingsReportDataSet.DetailsRow diffUsageRow = CreateDetailsRow(dataSet, groupRawId_1_usage, diffString, consumptionUnit, entityName, utilityName, true );
                        NormalizedSavingsReportDataSet.DetailsRow diffUsageRowPercent = CreateDetailsRow(dataSet, groupRawId_1_usage, diffString + " %", "%", entityName, utilityName, true );

                        for (int m = 1; m <= 13; m++)
                        {
                            // Savings are baseline minus post-retrofit. The percentage is stored
                            // as a fraction and is 0 when the baseline is 0; for example, pre 200
                            // and post 150 give 50 and 0.25.
                            diffUsageRow[m] = (double)preUsageRow[m] - (double)postUsageRow[m];
                            diffUsageRowPercent[m] = (double)preUsageRow[m] == 0 ? 0 : (double)diffUsageRow[m] / (double)preUsageRow[m];
                        }

                        //Demand
                        NormalizedSavingsReportDataSet.DetailsRow diffDemandRow = null;
                        if (hasDemandUnit)
                        {
                            diffDemandRow = CreateDetailsRow(dataSet, groupRawId_1_demand, diffString, demandUnit, entityName, utilityName, true);
                            NormalizedSavingsReportDataSet.DetailsRow diffDemandRowPercent = CreateDetailsRow(dataSet, groupRawId_1_demand, diffString + " %", "%", entityName, utilityName, true);

                            for (int m = 1; m <= 13; m++)
                            {
                                // Demand savings compare peak values, not sums; with pre 55 and
                                // post 50 the saving is 5 and the fraction is 5/55.
                                diffDemandRow[m] = (double)preDemandRow[m] - (double)postDemandRow[m];
                                diffDemandRowPercent[m] = (double)preDemandRow[m] == 0 ? 0 : (double)diffDemandRow[m] / (double)preDemandRow[m];
                            }
                        }

                        //Cost
                        NormalizedSavingsReportDataSet.DetailsRow diffCostRow = CreateDetailsRow(dataSet, groupRawId_2_cost, diffString, costUnit, entityName, utilityName, true);
                        NormalizedSavingsReportDataSet.DetailsRow diffCostRowPercent = CreateDetailsRow(dataSet, groupRawId_2_cost, diffString + " %", "%", entityName, utilityName, true);
                        for (int m = 1; m <= 13; m++)
                        {
                            diffCostRow[m] = (double)preCostRow[m] - (double)postCostRow[m];
                            diffCostRowPercent[m] = (double)preCostRow[m] == 0 ? 0 : (double)diffCostRow[m] / (double)preCostRow[m];
                        }
                    
                        // Savings chart rows are added with color 0, not a scenario color.
                        for (int m = 1; m <= 12; m++)
                        {
                            dataSet.ChartTable_ALL.AddChartTable_ALLRow(diffUsageRow.ItemId, diffUsageRow.ItemName, m, (double)diffUsageRow[m], groupRawId_1_usage, 0);
                            if (hasDemandUnit)
                                dataSet.ChartTable_ALL.AddChartTable_ALLRow(diffDemandRow.ItemId, diffDemandRow.ItemName, m, (double)diffDemandRow[m], groupRawId_1_demand, 0);
                            dataSet.ChartTable_ALL.AddChartTable_ALLRow(diffCostRow.ItemId, diffCostRow.ItemName, m, (double)diffCostRow[m], groupRawId_2_cost, 0);
                        }

                        //Check `No rate` warning flag
                        if (warningFlagSet)
                        {
                            for (int i = 0; i < dataSet.Details.Rows.Count; i++)
                            {
                                if ((dataSet.Details.Rows[i]["RowId"] as string) == groupRawId_2_cost)
                                    dataSet.Details.Rows[i]["Warning"] = request.Level == Level.Meter ? LocalizedStrings.ReportNoRateWarning3 : LocalizedStrings.ReportNoRateWarning2;
                            }
                        }
                    }
                }
            }
            
            // Marks all added rows as unchanged before the data set is returned.
            dataSet.Details.AcceptChanges();
            dataSet.Properties.AcceptChanges();

            return response;
        }

        /// <summary>
        /// At Project level, and for any unlisted level, every row maps to project.Id, so all
        /// meters fall into one entity; this reads the thread-static project set by GetData.
        /// </summary>
        private static long EntityIdByLevelFromFlatConfigRow(Level level, FlatConfigQuery.FlatConfigRow flatConfigRow)
        {
            switch (level)
            {
                case Level.Project:
                    return project.Id;
                case Level.Area:
                    return flatConfigRow.AreaId;
                case Level.Site:
                    return flatConfigRow.SiteId;
                case Level.Meter:
                    return flatConfigRow.Id;
                default:
                    return project.Id;
            }
        }

        /// <summary>
        /// Mirrors the id mapping above, so an entity's name comes from the same level as its id.
        /// </summary>
        private static string EntityNameByLevelFromFlatConfigRow(Level lvl, FlatConfigQuery.FlatConfigRow flatConfigRow)
        {
            switch (lvl)
            {
                case Level.Project:
                    return project.Name;
                case Level.Area:
                    return flatConfigRow.AreaName;
                case Level.Site:
                    return flatConfigRow.SiteName;
                case Level.Meter:
                    return flatConfigRow.MeterName;
                default:
                    return project.Name;
            }
        }

        /// <summary>
        /// Creates a Details row, fills it, appends it, and returns it so callers can keep
        /// accumulating into it. ItemIds are sequential and 1-based in creation order, and months 1
        /// to 12 plus Total start at 0. For cost rows the title shows the localized "Cost" word
        /// instead of the currency symbol.
        /// </summary>
        private static NormalizedSavingsReportDataSet.DetailsRow CreateDetailsRow(NormalizedSavingsReportDataSet dataSet, string groupID, string ItemName, string unit, string entityName, string utilityName, bool isDifferenceRow)
        {
            NormalizedSavingsReportDataSet.DetailsRow detailsRow = dataSet.Details.NewDetailsRow();
            detailsRow.RowId = groupID;
            // Computed before AddDetailsRow, so the first row in an empty table gets ItemId 1.
            detailsRow.ItemId = dataSet.Details.Count + 1;
            detailsRow.ItemName = ItemName;
            detailsRow.Total = 0;
            for (int i = 1; i < 13; i++)
            {
                detailsRow[i] = 0;
            }
            detailsRow.Unit = unit;
            // At meter level only the quoted name is shown; other levels prefix the level, e.g.
            // "Site «North»".
            string renderedEntityName = reportRequest.Level == Level.Meter ? string.Format("«{0}»", entityName) : string.Format("{0} «{1}»", reportRequest.Level, entityName);
            
            // Only the local copy used for the title changes; detailsRow.Unit keeps the currency
            // symbol.
            if (unit == projectSettings.CurrencySymbol) { unit = Strings.Cost; }

            detailsRow.GroupTitle = reportRequest.Level == Level.Meter ? string.Format(LocalizedStrings.NormalizedSavingsGroupTitle_Meter, unit, utilityName, renderedEntityName) : string.Format(LocalizedStrings.NormalizedSavingsGroupTitle, unit, utilityName, renderedEntityName);
            detailsRow.IsDifferenceRow = isDifferenceRow;
            dataSet.Details.AddDetailsRow(detailsRow);

            return detailsRow;
        }
    }
}
