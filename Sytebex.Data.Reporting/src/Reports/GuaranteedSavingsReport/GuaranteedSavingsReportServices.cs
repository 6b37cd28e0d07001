/*
 * Builds the data set behind a guaranteed-savings report, comparing Baseline, a target scenario
 * and an actual scenario, with the savings derived from them. GetData reads the current project
 * and the configuration rows for the requested level and ids, then sets up the unit label, titles
 * and footers in a single properties row. It adds one parent row per reported block, then fills
 * detail and chart rows for each parent and each fiscal year, using CalculateScenario for the bill
 * sums. The static fields are set at the start of GetData and read later by MonthNum,
 * getFiscalYear, GetStartEndYearMonths and CalculateScenario, so those helpers only give
 * meaningful results once GetData has filled them. Because the fields are class-wide, every call
 * overwrites the values left by the previous one.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Model.Enums;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Resources;
using Sytebex.Data.Repository;
using Sytebex.UI.Infrastructure.Utils;
using FlatConfigQuery = Sytebex.Data.Reporting.Queries.FlatConfigQuery;

#endregion

namespace Sytebex.Data.Reporting.Reports.GuaranteedSavingsReport
{
    public static class GuaranteedSavingsReportServices
    {
        /// <summary>
        /// Holds the current project's settings. GetStartEndYearMonths reads them for year-to-date
        /// ranges, and CalculateScenario reads them for the normalization method passed to the bill
        /// query.
        /// </summary>
        private static Model.ProjectSettings projectSettings;
        /// <summary>
        /// Holds the unit looked up by ReportServicesUtils.KBTU_ID. CalculateScenario uses its
        /// multiplier only when both the utility and the quantity unit are -1 and the report is
        /// about consumption.
        /// </summary>
        private static Model.Unit kBtu_Unit;
        /// <summary>
        /// Holds the unit looked up by ReportServicesUtils.KBTUH_ID. It is the demand counterpart
        /// of kBtu_Unit and is used under the same utility -1 and unit -1 condition.
        /// </summary>
        private static Model.Unit kBtuh_Unit;
        /// <summary>
        /// Holds the first month of the fiscal year, from 1 to 12. It starts as the project
        /// setting, and GetData replaces it with the first month of the data when the whole range
        /// spans 12 months or less. MonthNum and getFiscalYear both depend on it, so it must be
        /// final before any detail rows are filled.
        /// </summary>
        private static int startingMonth;

        /// <summary>
        /// Returns a response whose DataSet is always a GuaranteedSavingsReportDataSet. When no
        /// configuration rows match, or none match the selected utility, the data set comes back
        /// with no properties, parent or detail rows. Parts of the request can change along the
        /// way: GetStartEndYearMonths may overwrite StartDate and EndDate for each parent it
        /// processes.
        /// </summary>
        public static GuaranteedSavingsReportDataResponse GetData(GuaranteedSavingsReportDataRequest request,
            IDatabase database, IRepository repository)
        {
            var currentProject = ReportServicesUtils.GetCurrentProject(repository);
            var projectName = currentProject != null ? currentProject.Name : "?";
            projectSettings = currentProject.ProjectSettings;
            
            var reportResponse = new GuaranteedSavingsReportDataResponse
                                     {
                                         DataRequest = request,
                                         DataSet = new GuaranteedSavingsReportDataSet(),
                                         ProjectSettings = projectSettings
                                     };

            // The cast recovers the typed data set just created above, so ds and
            // reportResponse.DataSet are the same object.
            var ds = reportResponse.DataSet as GuaranteedSavingsReportDataSet;

            // With SeparateById set, each site, area or meter (depending on Level) gets its own
            // parent block. Otherwise everything is summed into a single block keyed by the
            // project id.
            var multiMeter = request.SeparateById;
            var levelDisplayAttribute =
                ReportServicesUtils.GetDisplayAttribute(multiMeter ? request.Level : Model.Level.Project);
            // Scenario colors are matched by name against ScenarioType.ToString() values further
            // down. A scenario with no entry falls back to ColorUtils.DefaultColorARGB.
            var colorSettings = ReportServicesUtils.GetColorSettings(repository, ColorItemType.Scenario);
            // showAll only affects the subtitle text, where it makes the report say all items at
            // the level are selected instead of listing their names.
            var showAll = request.Ids == null || request.Ids.Count == 0;
            var bCost = request.ReportUnitType == Model.ReportUnitType.Cost;
            var bTarget = request.IncludeTarget;
            // Because && binds tighter than ||, this reads as (quantity report with Demand TOU
            // type) or (cost report with the Demand cost option).
            var bDemand = !bCost && (request.QuantityTouType == Model.TouType.Demand) ||
                          bCost && (request.CostOption == Model.ReportCostOption.Demand);
            var missingMeterRateGroup = false;
            // A missing quantity unit is treated as Id -1. The code below gives these ids meaning:
            // -1 means one combined label, -2 means one block per consumption unit, -3 means one
            // block per demand unit, and a positive id is a specific unit whose Name and
            // Multiplier are used.
            var quantityUnit = request.QuantityUnit ?? new Model.Unit { Id = -1 };
            // The direct cast throws InvalidCastException if the database passed in does not
            // implement INHibernateDatabase.
            kBtu_Unit = ReportServicesUtils.GetUnit(ReportServicesUtils.KBTU_ID, (INHibernateDatabase)database);
            kBtuh_Unit = ReportServicesUtils.GetUnit(ReportServicesUtils.KBTUH_ID, (INHibernateDatabase)database);
            startingMonth = projectSettings.StartingMonth;
            // Common units are units shared across utility types. They are only used when the
            // request asks to combine them, and are then matched case-insensitively by Symbol.
            var commonUnits = ServicesHelper.GetCommonUnitsAcrossUtilityTypes(repository);


            // Weather Data Warnings.
            if (ReportServicesUtils.AllWeatherDataExist(request, database, projectSettings) == false)
            {
                // A missing-weather warning is added to Errors, but the report is still built.
                var warning = String.Format(LocalizedStrings.MissingWeatherDataWarning,
                    LocalizedStrings.String_BaselineSlashTarget);
                reportResponse.Errors.Add(warning);
            }

            // Only the two ...SlashActual report scenarios use measured Actual data. Every other
            // ReportScenario value uses SimActual.
            var actualScenarioType = (request.ReportScenario == Model.ReportScenarioType.BaselineSlashTargetSlashActual ||
                                      request.ReportScenario == Model.ReportScenarioType
                                          .BaselineSlashTarget2SlashActual)
                                         ? Model.ScenarioType.Actual
                                         : Model.ScenarioType.SimActual;

            // The "to date" scenarios compare against the Target. The forecasted ones compare
            // against Target2.
            var targetScenarioType = (request.ReportScenario == Model.ReportScenarioType.BaselineSlashTargetSlashActual ||
                                      request.ReportScenario == Model.ReportScenarioType.BaselineSlashTargetSlashSimActual)
                                         ? Model.ScenarioType.Target
                                         : Model.ScenarioType.Target2;
            
			// Build the header string telling what range of dates the report data is based on.
            var strHeader = LocalizedStrings.ReportServices_This_report_is_based_on;
            // The header describes the bill date range chosen in the request. It is fixed here,
            // before GetStartEndYearMonths may replace the request dates.
            strHeader += ReportServicesUtils.MakeBillsDateRangeString(request.DateRangeOption, request.MonthCount,
                request.StartDate, request.EndDate);

            // Each configuration row describes one meter (its Id is passed to the meter and bill
            // queries) along with its site, area, utility and units. Every later step walks this
            // list.
            var flatConfig = ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database);
            // With no configuration rows there is nothing to report, so the empty data set is
            // returned without a properties row.
            if (flatConfig.Count == 0)
            {
                return reportResponse;
            }

            // The first row supplies the utility name and units for the single-utility labels
            // below.
            var flatConfigRow = flatConfig.FirstOrDefault();
            List<long> reportUnitIds = null;
            var reportUnitName = string.Empty;
            // For cost reports, a selected utility narrows the rows and labels them as utility,
            // unit and currency symbol. For example, utility Electric, unit kWh and symbol $ give
            // "Electric kWh $". If the unit text already contains the utility name, the first slot
            // is left empty instead.
            if (bCost)
            {
                if (request.UtilityId > 0)
                {
                    // Filtering by utility can leave no rows, which is checked right after.
                    flatConfig = flatConfig.Where(x => x.UtilityId == request.UtilityId).ToList();
                    flatConfigRow = flatConfig.FirstOrDefault();

                    if (flatConfig.Count == 0)
                    {
                        return reportResponse;
                    }

                    var costUnit = bDemand ? flatConfigRow.DemandUnit : flatConfigRow.ConsumptionUnit;
                    reportUnitName = string.Format("{0} {1} {2}", costUnit.Contains(flatConfigRow.UtilityName) ? "" : flatConfigRow.UtilityName, costUnit, projectSettings.CurrencySymbol);
                }
                else
                {
                    // With no single utility selected, the label comes from the cost option's
                    // display attribute, with each "$" replaced by the project's currency symbol.
                    var attr = ReportServicesUtils.GetDisplayAttribute(request.CostOption);
                    reportUnitName = attr.Replace("$", projectSettings.CurrencySymbol);
                }
            }
            else
            {
                // A UtilityId of -1 stands for all utilities. Only quantity unit -1 gets a text
                // label here. Ids -2 and -3 collect distinct unit ids and leave reportUnitName
                // empty, because their labels are built per unit when the parent rows are added.
                if (request.UtilityId == -1)
                {
                    if (quantityUnit.Id == -1)
                    {
                        reportUnitName = bDemand
                            ? LocalizedStrings.Demand_kBtuh
                            : string.Format("{0} {1}", LocalizedStrings.TotalUtility, LocalizedStrings.EquivKBtu);
                    }
                    else if (quantityUnit.Id == -2)
                    {
                        // The distinct consumption unit ids become one parent block each, possibly
                        // merged below when common units are combined.
                        reportUnitIds = flatConfig.Select(x => x.ConsumptionUnitId).Distinct().ToList();
                    }
                    else if (quantityUnit.Id == -3)
                    {
                        reportUnitIds = flatConfig.Select(x => x.DemandUnitId).Distinct().ToList();
                    }
                }
                else if (request.UtilityId > 0)
                {
                    flatConfig = flatConfig.Where(x => x.UtilityId == request.UtilityId).ToList();
                    flatConfigRow = flatConfig.FirstOrDefault();

                    if (flatConfig.Count == 0)
                    {
                        return reportResponse;
                    }

                    // This mirrors the all-utilities case, but only over rows of the selected
                    // utility.
                    if (quantityUnit.Id == -2)
                    {
                        reportUnitIds = flatConfig.Select(x => x.ConsumptionUnitId).Distinct().ToList();
                    }
                    else if (quantityUnit.Id == -3)
                    {
                        reportUnitIds = flatConfig.Select(x => x.DemandUnitId).Distinct().ToList();
                    }
                    else
                    {
                        // A positive unit id uses that unit's name. Otherwise the first row's
                        // demand or consumption unit is used, and the utility name is prefixed
                        // unless already present. For example, Gas with therm gives "Gas therm".
                        var costOrDemandUnit = quantityUnit.Id > 0
                            ? quantityUnit.Name
                            : (bDemand ? flatConfigRow.DemandUnit : flatConfigRow.ConsumptionUnit);
                        reportUnitName = costOrDemandUnit.Contains(flatConfigRow.UtilityName)
                            ? costOrDemandUnit
                            : string.Format("{0} {1}", flatConfigRow.UtilityName, costOrDemandUnit);
                    }
                }
            }

            // Merges unit ids that share a symbol regardless of case into one id: the first common
            // unit whose upper-cased symbol matches. Ids that are not common units pass through.
            // The result has no duplicates. For example, if ids 5 (Mlb) and 9 (mlb) are both
            // common and 5 is listed first, [5, 9] becomes [5].
            if (request.CombineCommonUnitsAcrossUtilityTypes && reportUnitIds != null)
            {
                var combinedUnitIds = new List<long>();
                foreach (var reportUnitId in reportUnitIds)
                {
                    if(commonUnits.Any(x => x.Id == reportUnitId))
                    { 
                        var current_unit = commonUnits.Where(x => x.Id == reportUnitId).FirstOrDefault();//Will be either mlb/Mlb or kW/kw
                        var common_unit_as_caps = commonUnits.Where(x => x.Symbol.ToUpper() == current_unit.Symbol.ToUpper()).FirstOrDefault();
                        if(common_unit_as_caps != null)
                        { 
                            if(!combinedUnitIds.Contains(common_unit_as_caps.Id))
                                combinedUnitIds.Add(common_unit_as_caps.Id);
                        }
                    }
                    else
                    { 
                        if(!combinedUnitIds.Contains(reportUnitId))
                            combinedUnitIds.Add(reportUnitId);
                    }
                }

                reportUnitIds = combinedUnitIds;
            }

            // Every period except SumMax prefixes the label with the period's display name.
            if (request.TouPeriod != Model.TouPeriod.SumMax)
            {
                var touPeriodTitle =
                    ReportServicesUtils.GetDisplayAttribute(request.TouPeriod);
                reportUnitName = string.Format("{0} {1}", touPeriodTitle, reportUnitName);
            }

            var itemNames = string.Empty;
            // Item names feed only the title and subtitle, and stay empty at Project level. Listed
            // names keep configuration-row order, skip duplicates, are joined with ", ", and end
            // up prefixed with " " plus the localized For word.
            if (request.Level != Model.Level.Project)
            {
                if (showAll)
                {
                    itemNames = string.Format(LocalizedStrings.FormatString_AllSelected, request.Level);
                }
                else
                {
                    var itemNamesList = new List<string>();
                    foreach (var row in flatConfig)
                    {
                        var itemName = GetReportItemName(row, request.Level);
                        if (!itemNamesList.Contains(itemName))
                        {
                            itemNamesList.Add(itemName);
                            itemNames += string.IsNullOrEmpty(itemNames) ? itemName : string.Format(", {0}", itemName);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(itemNames))
                {
                    itemNames = string.Format(" {0} {1}", LocalizedStrings.For, itemNames);
                }
            }

            // A ReportTitle equal to the literal "<default>" keeps that text and has the localized
            // Savings word appended. Item names are appended too, but only for the single-block
            // layout, since separated blocks carry their own names. Any other title is used
            // unchanged.
            var strTitle = request.ReportTitle == "<default>"
                ? (multiMeter
                    ? string.Format("{0} {1}", request.ReportTitle, LocalizedStrings.String_Savings)
                    : string.Format("{0} {1}{2}", request.ReportTitle, LocalizedStrings.String_Savings,
                        itemNames))
                : request.ReportTitle;

            var strSubTitle = multiMeter ? string.Empty : itemNames;

            var finance_part = bCost ? LocalizedStrings.cost_ : LocalizedStrings.usage;
            var actual_scenario_description = actualScenarioType.ToString();
            var strFooter_1 = string.Format(LocalizedStrings.GuaranteedSavingsReport_Footer1, finance_part);
            var strFooter_2 = string.Format(LocalizedStrings.GuaranteedSavingsReport_Footer2, finance_part);
            // Cost reports on SimActual get a dedicated third footer. All other cases format the
            // third footer with the actual scenario's name and the cost or usage wording.
            var strFooter_3 = bCost && actualScenarioType == Model.ScenarioType.SimActual
                ? LocalizedStrings.GuaranteedSavingsReport_Footer3_SimActualCost
                : string.Format(LocalizedStrings.GuaranteedSavingsReport_Footer3, actual_scenario_description, finance_part);

            var strFooter_4 = LocalizedStrings.GuaranteedSavingsReport_Footer4;

            // This is the only properties row, so Rows[0] below refers to it. Its StartingMonth
            // may be rewritten once the real data range is known.
            var propertiesRow = ds.Properties.AddPropertiesRow(projectName, string.Empty, string.Empty, strTitle,
                strSubTitle, strHeader, request.AggregationLevel.ToString(), startingMonth,
                strFooter_1, strFooter_2, strFooter_3, strFooter_4, string.Empty, bCost, multiMeter, (int)request.DataGroupByOption);
                
            // When the target is excluded, the third footer's text moves into the second footer
            // slot, and the third and fourth footers are blanked.
            if (bTarget == false)
            {
                ds.Properties.Rows[0][ds.Properties.Footer2Column] = ds.Properties.Rows[0][ds.Properties.Footer3Column];
                ds.Properties.Rows[0][ds.Properties.Footer3Column] = "";
                ds.Properties.Rows[0][ds.Properties.Footer4Column] = "";
            }

            // The row is committed here. Later edits to it (StartingMonth and Warning) are
            // committed separately.
            ds.Properties.AcceptChanges();

            // *** Query and Populate Property Detail Rows ***
            if (!bCost && quantityUnit.Id == -2)
            {
                // Primary Utility Only
                foreach (var reportUnitId in reportUnitIds)
                {
                    // commonUnit is set only when combining common units and this id is one of
                    // them. It switches the label to "Combined" plus the unit symbol.
                    Model.Unit commonUnit = null;

                    if (request.CombineCommonUnitsAcrossUtilityTypes && commonUnits.Any(x => x.Id == reportUnitId))
                    {
                        commonUnit = commonUnits.Where(x => x.Id == reportUnitId).FirstOrDefault();
                    }

                    if (multiMeter)
                    {
                        List<long> reportUnitIdsToProcess;

                        // When combining, every meter whose consumption unit shares this symbol
                        // regardless of case is gathered. The parent row is keyed by the merged
                        // id, so the data loop's matching of unit ids has to merge the same way.
                        if (request.CombineCommonUnitsAcrossUtilityTypes && commonUnit != null)
                        {
                            var matchingCommonUnits = commonUnits.Where(x => x.Symbol.ToUpper() == commonUnit.Symbol.ToUpper()).ToList();
                            reportUnitIdsToProcess = matchingCommonUnits.Select(x => x.Id).ToList();                            
                        }
                        else
                        {
                            reportUnitIdsToProcess = new List<long> { reportUnitId };
                        }

                        foreach (var row in flatConfig.Where(x => reportUnitIdsToProcess.Contains(x.ConsumptionUnitId)))
                        {
                            // The parent key depends on the level: SiteId for Site, AreaId for
                            // Area, and the row's own Id otherwise. That includes separated
                            // Project level, which GetStartEndYearMonths queries by meter to
                            // match.
                            var parentEntityId = request.Level == Model.Level.Site
                                ? row.SiteId
                                : request.Level == Model.Level.Area
                                    ? row.AreaId
                                    : row.Id;

                            var parentName = string.Format("{0} - {1}", projectName,
                                GetReportItemName(row, request.Level));
                            var shortParentName = GetShortItemName(row, request.Level);
                            var consumptionName = commonUnit == null
                                ? row.ConsumptionUnit.Contains(row.UtilityName)
                                    ? row.ConsumptionUnit
                                    : string.Format("{0} {1}", row.UtilityName, row.ConsumptionUnit)
                                : string.Format("Combined {0}", commonUnit.Symbol);
                            if (!string.IsNullOrEmpty(consumptionName) && request.TouPeriod != Model.TouPeriod.SumMax)
                            {
                                var touPeriodTitle =
                                    ReportServicesUtils.GetDisplayAttribute(request.TouPeriod);
                                consumptionName = string.Format("{0} {1}", touPeriodTitle, consumptionName);
                            }

                            var performanceTitle = string.Format("{0} - {1}",
                                LocalizedStrings.GuaranteedSavingsReport_PerformanceSummary, consumptionName);
                            // Several meters can share a site or area. Checking the (entity, unit)
                            // pair adds each block only once.
                            if (ds.Parent.Any(x => x.EntityId == parentEntityId && x.ReportUnitId == reportUnitId) == false)
                            {
                                ds.Parent.AddParentRow(parentEntityId, parentName, shortParentName, reportUnitId,
                                    consumptionName, performanceTitle);
                            }
                        }
                    }
                    else
                    {
                        // In the single-block layout, one project parent is added per unit. Its
                        // label is taken from the first configuration row that carries that
                        // consumption unit.
                        var row = flatConfig.FirstOrDefault(x => x.ConsumptionUnitId == reportUnitId);
                        var consumptionName = commonUnit == null
                            ? row.ConsumptionUnit.Contains(row.UtilityName)
                                ? row.ConsumptionUnit
                                : string.Format("{0} {1}", row.UtilityName, row.ConsumptionUnit)
                            : string.Format("Combined {0}", commonUnit.Symbol);
                        if (!string.IsNullOrEmpty(consumptionName) && request.TouPeriod != Model.TouPeriod.SumMax)
                        {
                            var touPeriodTitle =
                                ReportServicesUtils.GetDisplayAttribute(request.TouPeriod);
                            consumptionName = string.Format("{0} {1}", touPeriodTitle, consumptionName);
                        }

                        var performanceTitle = string.Format("{0} - {1}",
                            LocalizedStrings.GuaranteedSavingsReport_PerformanceSummary, consumptionName);
                        // A name of 30 characters or more is cut to 28 characters plus "...". For
                        // example, a 35-character name becomes 31 characters. GetShortItemName
                        // instead cuts only names longer than 30.
                        var parentName = projectName.Length < 30 ? projectName : projectName.Substring(0, 28) + "...";
                        ds.Parent.AddParentRow(currentProject.Id, projectName, parentName, reportUnitId,
                            consumptionName, performanceTitle);
                    }
                }
            }
            else if (!bCost && quantityUnit.Id == -3)
            {
                // Rate Group Common Unit
                foreach (var reportUnitId in reportUnitIds)
                {
                    // Demand blocks follow the consumption layout, but never merge common units
                    // and always use the row's demand unit label.
                    if (multiMeter)
                    {
                        foreach (var row in flatConfig.Where(x => x.DemandUnitId == reportUnitId))
                        {
                            var parentEntityId = request.Level == Model.Level.Site
                                ? row.SiteId
                                : request.Level == Model.Level.Area
                                    ? row.AreaId
                                    : row.Id;

                            var parentName = string.Format("{0} - {1}", projectName,
                                GetReportItemName(row, request.Level));
                            var shortParentName = GetShortItemName(row, request.Level);
                            var demandName = row.DemandUnit.Contains(row.UtilityName)
                                ? row.DemandUnit
                                : string.Format("{0} {1}", row.UtilityName, row.DemandUnit);
                            if (request.TouPeriod != Model.TouPeriod.SumMax)
                            {
                                var touPeriodTitle =
                                    ReportServicesUtils.GetDisplayAttribute(request.TouPeriod);
                                demandName = string.Format("{0} {1}", touPeriodTitle, demandName);
                            }

                            var performanceTitle = string.Format("{0} - {1}",
                                LocalizedStrings.GuaranteedSavingsReport_PerformanceSummary, demandName);
                            if (ds.Parent.Any(x => x.EntityId == parentEntityId && x.ReportUnitId == reportUnitId) == false)
                            {
                                ds.Parent.AddParentRow(parentEntityId, parentName, shortParentName, reportUnitId,
                                    demandName, performanceTitle);
                            }
                        }
                    }
                    else
                    {
                        var row = flatConfig.FirstOrDefault(x => x.DemandUnitId == reportUnitId);
                        var demandName = row.DemandUnit.Contains(row.UtilityName)
                            ? row.DemandUnit
                            : string.Format("{0} {1}", row.UtilityName, row.DemandUnit);
                        if (request.TouPeriod != Model.TouPeriod.SumMax)
                        {
                            var touPeriodTitle =
                                ReportServicesUtils.GetDisplayAttribute(request.TouPeriod);
                            demandName = string.Format("{0} {1}", touPeriodTitle, demandName);
                        }

                        var performanceTitle = string.Format("{0} - {1}",
                            LocalizedStrings.GuaranteedSavingsReport_PerformanceSummary, demandName);
                        var parentName = projectName.Length < 30 ? projectName : projectName.Substring(0, 28) + "...";
                        ds.Parent.AddParentRow(currentProject.Id, projectName, parentName, reportUnitId,
                            demandName, performanceTitle);
                    }
                }
            }
            else
            {
                // Every block here shares the one label from above. ReportUnitId is 0, which the
                // data loop treats as accepting every unit.
                var performanceTitle = string.Format("{0} - {1}",
                    LocalizedStrings.GuaranteedSavingsReport_PerformanceSummary, reportUnitName);
                if (multiMeter)
                {
                    foreach (var row in flatConfig)
                    {
                        var parentEntityId = request.Level == Model.Level.Site
                            ? row.SiteId
                            : request.Level == Model.Level.Area
                                ? row.AreaId
                                : row.Id;

                        var parentName = string.Format("{0} - {1}", projectName,
                            GetReportItemName(row, request.Level));
                        var shortParentName = GetShortItemName(row, request.Level);
                        // Blocks are keyed by entity alone here, so all of a site's or area's
                        // meters sum into one parent row.
                        if (ds.Parent.Any(x => x.EntityId == parentEntityId) == false)
                        {
                            ds.Parent.AddParentRow(parentEntityId, parentName, shortParentName, 0, reportUnitName,
                                performanceTitle);
                        }
                    }
                }
                else
                {
                    var parentName = projectName.Length < 30 ? projectName : projectName.Substring(0, 28) + "...";
                    ds.Parent.AddParentRow(currentProject.Id, projectName, parentName, 0, reportUnitName,
                        performanceTitle);
                }
            }

            // Populate Detail Data Table
            var periodStartYearMonth = int.MaxValue;
            // This first pass over the parents finds the earliest start and latest end across all
            // blocks. Only that overall span decides how many months the report covers and whether
            // the starting month is moved.
            var periodEndYearMonth = int.MinValue;
            foreach (GuaranteedSavingsReportDataSet.ParentRow parentRow in ds.Parent.Rows)
            {
                var entityIds = new List<long>();
                if (multiMeter)
                {
                    entityIds.Add(parentRow.EntityId);
                }
                else
                {
                    // The single-block layout covers all requested ids at once, at the request's
                    // level.
                    entityIds.AddRange(request.Ids);
                }

                int startYearMonth;
                int endYearMonth;
                GetStartEndYearMonths(request, database, entityIds, out startYearMonth, out endYearMonth);
                if (startYearMonth < periodStartYearMonth)
                {
                    periodStartYearMonth = startYearMonth;
                }

                if (endYearMonth > periodEndYearMonth)
                {
                    periodEndYearMonth = endYearMonth;
                }
            }

            // Both bounds are Year*12+Month values, so the difference counts months inclusively.
            // For example, March 2023 to February 2024 gives 12.
            var totalMonths = periodEndYearMonth - periodStartYearMonth + 1;
            if (totalMonths <= 12)
            {
                // Update the properties row, to reflect the correct month we actually start in
                startingMonth = ((periodStartYearMonth - 1) % 12) + 1;
                // For ranges of 12 months or less, the fiscal year is re-anchored to the first
                // data month, so month column 1 is that month. For example, a start of 24291
                // (March 2024) gives ((24290 % 12) + 1) = 3.
                propertiesRow.StartingMonth = startingMonth;
                propertiesRow.AcceptChanges();
            }

            // ItemId numbers keep rising across every parent and year, so each added detail row
            // gets a distinct id. An excluded target row gets 0 instead.
            var itemsDisplayed = 1;
            foreach (GuaranteedSavingsReportDataSet.ParentRow parentRow in ds.Parent.Rows)
            {
                var entityIds = new List<long>();
                if (multiMeter)
                {
                    entityIds.Add(parentRow.EntityId);
                }
                else
                {
                    entityIds.AddRange(request.Ids);
                }

                int startYearMonth;
                int endYearMonth;
                // Bounds are recomputed for each parent, which also resets the request dates to
                // that parent's range. CalculateScenario clamps to those dates.
                GetStartEndYearMonths(request, database, entityIds, out startYearMonth, out endYearMonth);
                // index of the last fiscal year,so we know how many fiscal years we need
                var lastFiscalYear = getFiscalYear(endYearMonth);

                // index of the fiscal year of the selected period
                var selectedYearIndex = totalMonths <= 12 ? lastFiscalYear : getFiscalYear(startYearMonth);

                // These running totals start at zero for each parent and accumulate across its
                // fiscal years. The yearly decade rows use them.
                double detailsTotalScenario = 0;
                double detailsTotalTarget = 0;
                double detailsTotalActual = 0;
                double guaranteedSavings = 0;
                double actualSavings = 0;
                double overUnder = 0;

                // Each fiscal year from the selected one through the last gets its own set of
                // detail rows. A range of 12 months or less starts at lastFiscalYear, so only one
                // year is produced.
                for (int index = selectedYearIndex; index <= lastFiscalYear; index++)
                {
                    // find month to start with for this year
                    // start month of year -start month of fiscal year
                    int monthIndexAdjustment = startingMonth - 1;
                    // The fiscal year labelled N ends in month startingMonth-1 of year N. A
                    // January start instead ends in December, so 12 is used.
                    if (monthIndexAdjustment == 0)
                        monthIndexAdjustment = 12;

                    // calc year/month of last day of the fiscal  year
                    var fiscalYearLastMonth = (index * 12) + monthIndexAdjustment;

                    // calculate year/month of last day of fiscal  year
                    int yearMonthFrom = fiscalYearLastMonth - 11;
                    // For example, with startingMonth 7 and index 2025, the last month is
                    // 2025*12+6 (June 2025) and the first is 2024*12+7 (July 2024). getFiscalYear
                    // maps July 2024 back to 2025.
                    int yearMonthTo = fiscalYearLastMonth;

                    // These three rows are filled before being added. The target and actual rows
                    // are always computed, because the savings rows below subtract them.
                    var scenDetailsRow = ds.Details.NewDetailsRow();
                    scenDetailsRow.Year = index;
                    scenDetailsRow.ItemId = itemsDisplayed++;
                    scenDetailsRow.ItemName = Model.ScenarioType.Baseline.ToString();
                    scenDetailsRow.ParentRow = parentRow;
                    var targetDetailsRow = ds.Details.NewDetailsRow();
                    var targetScenario = targetScenarioType.ToString();
                    targetDetailsRow.Year = index;
                    targetDetailsRow.ItemId = bTarget ? itemsDisplayed++ : 0;
                    targetDetailsRow.ItemName = targetScenario;
                    targetDetailsRow.ParentRow = parentRow;
                    var actualDetailsRow = ds.Details.NewDetailsRow();
                    actualDetailsRow.Year = index;
                    actualDetailsRow.ItemId = itemsDisplayed++;
                    actualDetailsRow.ItemName = actual_scenario_description;
                    actualDetailsRow.ParentRow = parentRow;
                    // Numeric columns 1 to 17 are zeroed by index so that the bill sums and the
                    // savings subtraction loops start from defined values.
                    for (var index2 = 1; index2 <= 17; index2++)
                    {
                        scenDetailsRow[index2] = 0;
                        targetDetailsRow[index2] = 0;
                        actualDetailsRow[index2] = 0;
                    }

                    foreach (var configRow in flatConfig)
                    {
                        // This matching key has to be computed the same way as the parent rows'
                        // EntityId. In the single-block layout every row maps to the project id.
                        var rowMetaParentEntityId = multiMeter
                            ? request.Level == Model.Level.Site
                                ? configRow.SiteId
                                : request.Level == Model.Level.Area
                                    ? configRow.AreaId
                                    : configRow.Id // Meter
                            : currentProject.Id;

                        if (rowMetaParentEntityId == parentRow.EntityId)
                        {
                            // The unit id is merged to its common unit exactly as the report unit
                            // ids were, so a meter in "kW" matches a block keyed by "KW".
                            var entityUnitId = bDemand ? configRow.DemandUnitId : configRow.ConsumptionUnitId;
                            if (request.CombineCommonUnitsAcrossUtilityTypes && commonUnits.Any(x => x.Id == entityUnitId))
                            {
                                var flatConfigRowUnit = commonUnits.Where(x => x.Id == entityUnitId).First();
                                entityUnitId = commonUnits.Where(x => x.Symbol.ToUpper() == flatConfigRowUnit.Symbol.ToUpper()).First().Id;
                            }
                            // Parents with ReportUnitId 0 (the shared-label layout) accept every
                            // row. Otherwise only meters whose merged unit matches the block are
                            // summed.
                            if (parentRow.ReportUnitId <= 0 || entityUnitId == parentRow.ReportUnitId)
                            {
                                // Once one meter priced by utility rate is found to have no rate
                                // group items, the flag stays set and the remaining meters are no
                                // longer checked.
                                if (!missingMeterRateGroup && bCost)
                                {
                                    var meter = ReportServicesUtils.GetMeterById(repository, configRow.Id);
                                    var meterRateGroupItems =
                                        ReportServicesUtils.GetMeterRateGroupItemsByMeterId(repository,
                                            configRow.Id);

                                    if (meter.PricingMode == Model.PricingModeKind.UtilityRate && meterRateGroupItems.Count == 0)
                                    {
                                        missingMeterRateGroup = true;
                                    }
                                }

                                // A positive selected unit converts every meter with that unit's
                                // multiplier. Otherwise each meter uses its own demand or
                                // consumption unit multiplier.
                                var unitMulitiplier = quantityUnit.Id > 0 ? quantityUnit.Multiplier : bDemand ? configRow.DemandUnitMultiplier : configRow.ConsumptionUnitMultiplier;
                                
                                // All three scenarios share the same fiscal-year window. Each call
                                // adds into its row, so matching meters sum into the block.
                                CalculateScenario(scenDetailsRow, configRow, Model.ScenarioType.Baseline, request,
                                    database, yearMonthFrom, yearMonthTo, bCost, bDemand, unitMulitiplier);
                                CalculateScenario(targetDetailsRow, configRow, targetScenarioType, request, database,
                                    yearMonthFrom, yearMonthTo, bCost, bDemand, unitMulitiplier);
                                CalculateScenario(actualDetailsRow, configRow, actualScenarioType, request,
                                    database, yearMonthFrom, yearMonthTo, bCost, bDemand, unitMulitiplier);
                            }
                        }
                    }

                    // Quarters are sums of relative month columns. Quarter1 is the first three
                    // months of the fiscal year, not calendar January to March.
                    if (request.DataGroupByOption == Model.DataGroupBy.Quarterly)
                    {
                        scenDetailsRow.Quarter1 = scenDetailsRow.Month1 + scenDetailsRow.Month2 +
                                                  scenDetailsRow.Month3;
                        scenDetailsRow.Quarter2 = scenDetailsRow.Month4 + scenDetailsRow.Month5 +
                                                  scenDetailsRow.Month6;
                        scenDetailsRow.Quarter3 = scenDetailsRow.Month7 + scenDetailsRow.Month8 +
                                                  scenDetailsRow.Month9;
                        scenDetailsRow.Quarter4 = scenDetailsRow.Month10 + scenDetailsRow.Month11 +
                                                  scenDetailsRow.Month12;

                        targetDetailsRow.Quarter1 = targetDetailsRow.Month1 + targetDetailsRow.Month2 +
                                                    targetDetailsRow.Month3;
                        targetDetailsRow.Quarter2 = targetDetailsRow.Month4 + targetDetailsRow.Month5 +
                                                    targetDetailsRow.Month6;
                        targetDetailsRow.Quarter3 = targetDetailsRow.Month7 + targetDetailsRow.Month8 +
                                                    targetDetailsRow.Month9;
                        targetDetailsRow.Quarter4 = targetDetailsRow.Month10 + targetDetailsRow.Month11 +
                                                    targetDetailsRow.Month12;

                        actualDetailsRow.Quarter1 = actualDetailsRow.Month1 + actualDetailsRow.Month2 +
                                                    actualDetailsRow.Month3;
                        actualDetailsRow.Quarter2 = actualDetailsRow.Month4 + actualDetailsRow.Month5 +
                                                    actualDetailsRow.Month6;
                        actualDetailsRow.Quarter3 = actualDetailsRow.Month7 + actualDetailsRow.Month8 +
                                                    actualDetailsRow.Month9;
                        actualDetailsRow.Quarter4 = actualDetailsRow.Month10 + actualDetailsRow.Month11 +
                                                    actualDetailsRow.Month12;
                    }

                    var yearMonthIndexFrom = yearMonthFrom;
                    var yearMonthIndexTo = yearMonthTo;
                    // With no color setting named Baseline, default color index 2 is used.
                    var colorARGB =
                        colorSettings.FirstOrDefault(x => x.Name == Model.ScenarioType.Baseline.ToString())
                            ?.ColorARGB ?? ColorUtils.DefaultColorARGB(2);

                    ds.Details.AddDetailsRow(scenDetailsRow);
                    // One monthly chart point is added per year-month in the window. MonthNum
                    // picks the column, so the point for September 2024, with a July start, reads
                    // column 3.
                    for (var i = yearMonthIndexFrom; i <= yearMonthIndexTo; i++)
                    {
                        ds.ChartTable_Monthly.AddChartTable_MonthlyRow(
                            scenDetailsRow.ItemId, scenDetailsRow.ItemName,
                            i, (double)scenDetailsRow[MonthNum(i)], colorARGB, parentRow);
                    }

                    if (request.DataGroupByOption == Model.DataGroupBy.Quarterly)
                    {
                        // Quarter keys are index*4 + 1 to 4, which keeps them distinct across
                        // fiscal years. For example, fiscal year 2025 uses 8101 to 8104.
                        ds.ChartTable_Quarterly.AddChartTable_QuarterlyRow(scenDetailsRow.ItemId,
                            scenDetailsRow.ItemName, index * 4 + 1,
                            scenDetailsRow.Quarter1, colorARGB, parentRow);
                        ds.ChartTable_Quarterly.AddChartTable_QuarterlyRow(scenDetailsRow.ItemId,
                            scenDetailsRow.ItemName, index * 4 + 2,
                            scenDetailsRow.Quarter2, colorARGB, parentRow);
                        ds.ChartTable_Quarterly.AddChartTable_QuarterlyRow(scenDetailsRow.ItemId,
                            scenDetailsRow.ItemName, index * 4 + 3,
                            scenDetailsRow.Quarter3, colorARGB, parentRow);
                        ds.ChartTable_Quarterly.AddChartTable_QuarterlyRow(scenDetailsRow.ItemId,
                            scenDetailsRow.ItemName, index * 4 + 4,
                            scenDetailsRow.Quarter4, colorARGB, parentRow);
                    }

                    int? colorelr = null;
                    if (bTarget)
                    {
                        // The fallback color index is the scenario enum value minus 1.
                        colorelr =
                            colorSettings.FirstOrDefault(x => x.Name == targetScenarioType.ToString())
                                ?.ColorARGB ??
                            ColorUtils.DefaultColorARGB((int)targetScenarioType - 1);

                        ds.Details.AddDetailsRow(targetDetailsRow);
                        for (var i = yearMonthIndexFrom; i <= yearMonthIndexTo; i++)
                        {
                            ds.ChartTable_Monthly.AddChartTable_MonthlyRow(
                                targetDetailsRow.ItemId, targetDetailsRow.ItemName,
                                i, (double)targetDetailsRow[MonthNum(i)], colorelr.Value, parentRow);
                        }

                        if (request.DataGroupByOption == Model.DataGroupBy.Quarterly)
                        {
                            ds.ChartTable_Quarterly.AddChartTable_QuarterlyRow(targetDetailsRow.ItemId,
                                targetDetailsRow.ItemName, index * 4 + 1,
                                targetDetailsRow.Quarter1, colorelr.Value, parentRow);
                            ds.ChartTable_Quarterly.AddChartTable_QuarterlyRow(targetDetailsRow.ItemId,
                                targetDetailsRow.ItemName, index * 4 + 2,
                                targetDetailsRow.Quarter2, colorelr.Value, parentRow);
                            ds.ChartTable_Quarterly.AddChartTable_QuarterlyRow(targetDetailsRow.ItemId,
                                targetDetailsRow.ItemName, index * 4 + 3,
                                targetDetailsRow.Quarter3, colorelr.Value, parentRow);
                            ds.ChartTable_Quarterly.AddChartTable_QuarterlyRow(targetDetailsRow.ItemId,
                                targetDetailsRow.ItemName, index * 4 + 4,
                                targetDetailsRow.Quarter4, colorelr.Value, parentRow);
                        }
                    }

                    colorelr =
                        colorSettings.FirstOrDefault(x => x.Name == actualScenarioType.ToString())
                            ?.ColorARGB ??
                        ColorUtils.DefaultColorARGB((int)actualScenarioType - 1);

                    ds.Details.AddDetailsRow(actualDetailsRow);
                    for (var i = yearMonthIndexFrom; i <= yearMonthIndexTo; i++)
                    {
                        ds.ChartTable_Monthly.AddChartTable_MonthlyRow(
                            actualDetailsRow.ItemId, actualDetailsRow.ItemName,
                            i, (double)actualDetailsRow[MonthNum(i)], colorelr.Value, parentRow);
                    }

                    if (request.DataGroupByOption == Model.DataGroupBy.Quarterly)
                    {
                        ds.ChartTable_Quarterly.AddChartTable_QuarterlyRow(actualDetailsRow.ItemId,
                            actualDetailsRow.ItemName, index * 4 + 1,
                            actualDetailsRow.Quarter1, colorelr.Value, parentRow);
                        ds.ChartTable_Quarterly.AddChartTable_QuarterlyRow(actualDetailsRow.ItemId,
                            actualDetailsRow.ItemName, index * 4 + 2,
                            actualDetailsRow.Quarter2, colorelr.Value, parentRow);
                        ds.ChartTable_Quarterly.AddChartTable_QuarterlyRow(actualDetailsRow.ItemId,
                            actualDetailsRow.ItemName, index * 4 + 3,
                            actualDetailsRow.Quarter3, colorelr.Value, parentRow);
                        ds.ChartTable_Quarterly.AddChartTable_QuarterlyRow(actualDetailsRow.ItemId,
                            actualDetailsRow.ItemName, index * 4 + 4,
                            actualDetailsRow.Quarter4, colorelr.Value, parentRow);
                    }

                    // The rate warning is written to the properties row once any meter lacked rate
                    // group items, and is committed right away.
                    if (missingMeterRateGroup && bCost)
                    {
                        propertiesRow.Warning = LocalizedStrings.ReportNoRateWarning2;
                        ds.Properties.AcceptChanges();
                    }

                    // Guaranteed savings are baseline minus target for each numeric column. They
                    // are computed even when not shown, because Over / Under needs them.
                    var detailsGuaranteedSavings = ds.Details.NewDetailsRow();
                    detailsGuaranteedSavings.Year = index;
                    detailsGuaranteedSavings.ItemId = itemsDisplayed++;
                    detailsGuaranteedSavings.ItemName = "Guaranteed Savings";
                    detailsGuaranteedSavings.ParentRow = parentRow;
                    for (var i = 1; i <= 17; i++)
                    {
                        detailsGuaranteedSavings[i] = (double)scenDetailsRow[i] -
                                                      (double)targetDetailsRow[i];
                    }

                    if (request.IncludeGuaranteedSavings)
                    {
                        ds.Details.AddDetailsRow(detailsGuaranteedSavings);
                    }

                    // Actual savings are baseline minus the actual or simulated-actual row for
                    // each column.
                    var detailsActualSavings = ds.Details.NewDetailsRow();
                    detailsActualSavings.Year = index;
                    detailsActualSavings.ItemId = itemsDisplayed++;
                    detailsActualSavings.ItemName = string.Format("{0} {1}", actual_scenario_description,
                        LocalizedStrings.String_Savings);
                    detailsActualSavings.ParentRow = parentRow;
                    for (var i = 1; i <= 17; i++)
                    {
                        detailsActualSavings[i] = (double)scenDetailsRow[i] -
                                                  (double)actualDetailsRow[i];
                    }

                    if (request.IncludeActualSavings)
                    {
                        ds.Details.AddDetailsRow(detailsActualSavings);
                    }

                    // Over / Under is actual savings minus guaranteed savings. For example,
                    // baseline 100, target 80 and actual 70 give 20 guaranteed, 30 actual savings
                    // and 10 over.
                    var detailsOverUnder = ds.Details.NewDetailsRow();
                    detailsOverUnder.Year = index;
                    detailsOverUnder.ItemId = itemsDisplayed++;
                    detailsOverUnder.ItemName = "Over / Under";
                    detailsOverUnder.ParentRow = parentRow;
                    for (var i = 1; i <= 17; i++)
                    {
                        detailsOverUnder[i] = (double)detailsActualSavings[i] -
                                              (double)detailsGuaranteedSavings[i];
                    }

                    if (request.IncludeOverUnder)
                    {
                        ds.Details.AddDetailsRow(detailsOverUnder);
                    }

                    // Yearly output groups fiscal years into blocks of ten starting at
                    // selectedYearIndex, with one year per column from 2 to 11. For example,
                    // starting at 2015, year 2027 falls in the block 2025 to 2034 (capped at the
                    // last year) at column 4.
                    if (request.DataGroupByOption == Model.DataGroupBy.Yearly)
                    {
                        var yearBlock = (index - selectedYearIndex) / 10;
                        var decadeStartYear = selectedYearIndex + yearBlock * 10;
                        var decadeEndYear = Math.Min(decadeStartYear + 9, lastFiscalYear);

                        var yearOffset = (index - decadeStartYear) + 2;

                        // Details_Yearly (Baseline Data).
                        var sdDetailsTableRow = ds.Details_Yearly
                            .FirstOrDefault(x => x.Parent_Id == parentRow.Id && x.StartYear == decadeStartYear && x.RowType == 1);
                        // Each parent, block start and RowType has one yearly row, created with
                        // zeroed year columns on first use. RowType runs 1 to 6: baseline, target,
                        // actual, guaranteed savings, actual savings, over/under.
                        if (sdDetailsTableRow == null)
                        {
                            sdDetailsTableRow = ds.Details_Yearly.NewDetails_YearlyRow();
                            sdDetailsTableRow.StartYear = decadeStartYear;
                            sdDetailsTableRow.EndYear = decadeEndYear;
                            sdDetailsTableRow.ItemName = Model.ScenarioType.Baseline.ToString();
                            sdDetailsTableRow.RowType = 1;
                            sdDetailsTableRow.ParentRow = parentRow;

                            for (var i = 2; i <= 11; i++)
                            {
                                sdDetailsTableRow[i] = 0;
                            }

                            ds.Details_Yearly.AddDetails_YearlyRow(sdDetailsTableRow);
                        }

                        sdDetailsTableRow[yearOffset] = scenDetailsRow.Total;
                        detailsTotalScenario += scenDetailsRow.Total;
                        // The running total covers every year since selectedYearIndex, and is
                        // written only to the block that contains the last fiscal year. That
                        // block's Total therefore spans the whole range, not only its own ten
                        // years.
                        if (decadeEndYear == lastFiscalYear)
                        {
                            sdDetailsTableRow.Total = detailsTotalScenario;
                        }

                        var scenColorARGB =
                            colorSettings.FirstOrDefault(x => x.Name == Model.ScenarioType.Baseline.ToString())
                                ?.ColorARGB ??
                            ColorUtils.DefaultColorARGB(2);

                        // The yearly chart gets one point per fiscal year. It uses the yearly
                        // row's ItemId rather than a detail row's.
                        ds.ChartTable_Yearly.AddChartTable_YearlyRow(sdDetailsTableRow.ItemId,
                            sdDetailsTableRow.ItemName,
                            index, scenDetailsRow.Total, scenColorARGB, parentRow);

                        if (bTarget)
                        {
                            // Details_Yearly (Target Data).
                            var detailsTableRow = ds.Details_Yearly
                                .FirstOrDefault(x => x.Parent_Id == parentRow.Id && x.StartYear == decadeStartYear &&
                                                     x.RowType == 2);
                            if (detailsTableRow == null)
                            {
                                detailsTableRow = ds.Details_Yearly.NewDetails_YearlyRow();
                                detailsTableRow.StartYear = decadeStartYear;
                                detailsTableRow.EndYear = decadeEndYear;
                                detailsTableRow.ItemName = targetScenario;
                                detailsTableRow.RowType = 2;
                                detailsTableRow.ParentRow = parentRow;

                                for (var i = 2; i <= 11; i++)
                                {
                                    detailsTableRow[i] = 0;
                                }

                                ds.Details_Yearly.AddDetails_YearlyRow(detailsTableRow);
                            }

                            // The target yearly row follows the baseline pattern, using RowType 2
                            // and the target running total.
                            detailsTableRow[yearOffset] = targetDetailsRow.Total;
                            detailsTotalTarget += targetDetailsRow.Total;
                            if (decadeEndYear == lastFiscalYear)
                            {
                                detailsTableRow.Total = detailsTotalTarget;
                            }

                            var targetColorARGB =
                                colorSettings.FirstOrDefault(x => x.Name == targetScenarioType.ToString())
                                    ?.ColorARGB ??
                                ColorUtils.DefaultColorARGB((int)targetScenarioType - 1);

                            ds.ChartTable_Yearly.AddChartTable_YearlyRow(detailsTableRow.ItemId,
                                detailsTableRow.ItemName, index,
                                targetDetailsRow.Total, targetColorARGB, parentRow);
                        }

                        // Details_Yearly (Actual Data).
                        var actualDetailsTableRow = ds.Details_Yearly
                            .FirstOrDefault(x => x.Parent_Id == parentRow.Id && x.StartYear == decadeStartYear &&
                                                 x.RowType == 3);
                        if (actualDetailsTableRow == null)
                        {
                            actualDetailsTableRow = ds.Details_Yearly.NewDetails_YearlyRow();
                            actualDetailsTableRow.StartYear = decadeStartYear;
                            actualDetailsTableRow.EndYear = decadeEndYear;
                            actualDetailsTableRow.ItemName = Model.ScenarioType.Actual.ToString();
                            actualDetailsTableRow.RowType = 3;
                            actualDetailsTableRow.ParentRow = parentRow;

                            for (var i = 2; i <= 11; i++)
                            {
                                actualDetailsTableRow[i] = 0;
                            }

                            ds.Details_Yearly.AddDetails_YearlyRow(actualDetailsTableRow);
                        }

                        // The actual yearly row follows the same pattern, with RowType 3 and its
                        // own running total.
                        actualDetailsTableRow[yearOffset] = actualDetailsRow.Total;
                        detailsTotalActual += actualDetailsRow.Total;
                        if (decadeEndYear == lastFiscalYear)
                        {
                            actualDetailsTableRow.Total = detailsTotalActual;
                        }

                        var actualColorARGB =
                            colorSettings.FirstOrDefault(x => x.Name == actualScenarioType.ToString())
                                ?.ColorARGB ??
                            ColorUtils.DefaultColorARGB((int)actualScenarioType - 1);

                        ds.ChartTable_Yearly.AddChartTable_YearlyRow(actualDetailsTableRow.ItemId,
                            actualDetailsTableRow.ItemName,
                            index, actualDetailsRow.Total, actualColorARGB, parentRow);

                        // Details_Yearly (Guaranteed Savings Data).
                        if (request.IncludeGuaranteedSavings)
                        {
                            var guaranteedSavingsDetailsTableRow = ds.Details_Yearly
                                .FirstOrDefault(x => x.Parent_Id == parentRow.Id && x.StartYear == decadeStartYear &&
                                                     x.RowType == 4);
                            if (guaranteedSavingsDetailsTableRow == null)
                            {
                                guaranteedSavingsDetailsTableRow = ds.Details_Yearly.NewDetails_YearlyRow();
                                guaranteedSavingsDetailsTableRow.StartYear = decadeStartYear;
                                guaranteedSavingsDetailsTableRow.EndYear = decadeEndYear;
                                guaranteedSavingsDetailsTableRow.ItemName = "Guaranteed Savings";
                                guaranteedSavingsDetailsTableRow.RowType = 4;
                                guaranteedSavingsDetailsTableRow.ParentRow = parentRow;

                                for (var i = 2; i <= 11; i++)
                                {
                                    guaranteedSavingsDetailsTableRow[i] = 0;
                                }

                                ds.Details_Yearly.AddDetails_YearlyRow(guaranteedSavingsDetailsTableRow);
                            }

                            // The savings yearly rows are kept only for the parts the request
                            // includes, each with its own RowType and running total.
                            guaranteedSavingsDetailsTableRow[yearOffset] = detailsGuaranteedSavings.Total;
                            guaranteedSavings += detailsGuaranteedSavings.Total;
                            if (decadeEndYear == lastFiscalYear)
                            {
                                guaranteedSavingsDetailsTableRow.Total = guaranteedSavings;
                            }
                        }

                        // Details_Yearly (Actual Savings Data).
                        if (request.IncludeActualSavings)
                        {
                            var actualSavingsDetailsTableRow = ds.Details_Yearly
                                .FirstOrDefault(x => x.Parent_Id == parentRow.Id && x.StartYear == decadeStartYear &&
                                                     x.RowType == 5);
                            if (actualSavingsDetailsTableRow == null)
                            {
                                actualSavingsDetailsTableRow = ds.Details_Yearly.NewDetails_YearlyRow();
                                actualSavingsDetailsTableRow.StartYear = decadeStartYear;
                                actualSavingsDetailsTableRow.EndYear = decadeEndYear;
                                actualSavingsDetailsTableRow.ItemName = string.Format("{0} {1}",
                                    actual_scenario_description,
                                    LocalizedStrings.String_Savings);
                                actualSavingsDetailsTableRow.RowType = 5;
                                actualSavingsDetailsTableRow.ParentRow = parentRow;

                                for (var i = 2; i <= 11; i++)
                                {
                                    actualSavingsDetailsTableRow[i] = 0;
                                }

                                ds.Details_Yearly.AddDetails_YearlyRow(actualSavingsDetailsTableRow);
                            }

                            actualSavingsDetailsTableRow[yearOffset] = detailsActualSavings.Total;
                            actualSavings += detailsActualSavings.Total;
                            if (decadeEndYear == lastFiscalYear)
                            {
                                actualSavingsDetailsTableRow.Total = actualSavings;
                            }
                        }

                        // Details_Yearly (Over / Under Data).
                        if (request.IncludeOverUnder)
                        {
                            var overUnderDetailsTableRow = ds.Details_Yearly
                                .FirstOrDefault(x => x.Parent_Id == parentRow.Id && x.StartYear == decadeStartYear &&
                                                     x.RowType == 6);
                            if (overUnderDetailsTableRow == null)
                            {
                                overUnderDetailsTableRow = ds.Details_Yearly.NewDetails_YearlyRow();
                                overUnderDetailsTableRow.StartYear = decadeStartYear;
                                overUnderDetailsTableRow.EndYear = decadeEndYear;
                                overUnderDetailsTableRow.ItemName = "Over / Under";
                                overUnderDetailsTableRow.RowType = 6;
                                overUnderDetailsTableRow.ParentRow = parentRow;

                                for (var i = 2; i <= 11; i++)
                                {
                                    overUnderDetailsTableRow[i] = 0;
                                }

                                ds.Details_Yearly.AddDetails_YearlyRow(overUnderDetailsTableRow);
                            }

                            overUnderDetailsTableRow[yearOffset] = detailsOverUnder.Total;
                            overUnder += detailsOverUnder.Total;
                            if (decadeEndYear == lastFiscalYear)
                            {
                                overUnderDetailsTableRow.Total = overUnder;
                            }
                        }

                        // Commits the yearly rows after each year so the lookups for the next year
                        // see them.
                        ds.Details_Yearly.AcceptChanges();
                    }

                    // Detail and chart tables are committed once per fiscal year.
                    ds.Details.AcceptChanges();
                    ds.ChartTable_Monthly.AcceptChanges();
                    ds.ChartTable_Quarterly.AcceptChanges();
                    ds.ChartTable_Yearly.AcceptChanges();
                } // for-loop (index for year)
            } // foreach (ds.Parent.Rows)
            
            // Display The Baseline Start Date.
            var sYearMonth = (periodStartYearMonth - 1) % 12 + 1;
            // This decodes the Year*12+Month encoding. For example, 24291 gives month ((24290 %
            // 12) + 1) = 3 and year (24291 - 3) / 12 = 2024.
            var sYear = (periodStartYearMonth - sYearMonth) / 12;
            var sDate = new DateTime(sYear, sYearMonth, 1);

            // Display The Baseline End Date.
            var eYearMonth = (periodEndYearMonth - 1) % 12 + 1;
            var eYear = (periodEndYearMonth - eYearMonth) / 12;
            // The end date is moved to the last day of the end month by adding a month and
            // stepping back one day.
            var eDate = new DateTime(eYear, eYearMonth, 1);
            eDate = eDate.AddMonths(1);
            eDate = eDate.AddDays(-1);

            // Query and populate event data.
            var events = ReportServicesUtils.GetEventsByReportRequest(request, sDate, eDate, request.ShowEvents,
                request.ShowModifications, database as INHibernateDatabase);
            // The event query may return null, in which case no event rows are added but the table
            // is still committed.
            if (events != null)
            {
                foreach (var item in events)
                {
                    ds.EventItems.AddEventItemsRow(item.Date, item.Note);
                }
            }

            ds.EventItems.AcceptChanges();

            return reportResponse;
        }

        /// <summary>
        /// Converts year-month numbers to 1-12 month numbers, relative to the starting month.
        /// </summary>
        /// <param name="yearmonth"></param>
        /// <returns></returns>
        private static int MonthNum(int yearmonth)
        {
            // Calendar month from 1 to 12. For example, 24291 gives 3.
            int mm = (yearmonth - 1) % 12 + 1;

            if (mm < startingMonth) // start month might be sept
            {
                mm += 12;
            }
            // make returned values based on our starting month
            mm = mm - startingMonth + 1;
            // For example, with startingMonth 7, February (2) becomes 14 and then 8, and July
            // becomes 1. The result always lies in 1 to 12 and picks the month column.
            return mm;
        }

        /// <summary>
        /// Converts year-month numbers to fiscal years.
        /// </summary>
        /// <param name="yearmonth"></param>
        /// <returns></returns>
        private static int getFiscalYear(int yearmonth)
        {
            // Fiscal years are labelled by the calendar year they end in. With a January start,
            // this is simply the calendar year.
            int month = (yearmonth - 1) % 12 + 1;

            // find current "index" of year
            int fisYear = (yearmonth - month) / 12;

            // if first month of this date is the start of the calendar year
            // the first of our "month" does not mean we have started our calendar
            // year ...
            if (startingMonth > 1 && month >= startingMonth)
            {
                // For example, with startingMonth 10, November 2024 is in fiscal year 2025 and
                // September 2024 stays in 2024.
                fisYear++;
            }

            return fisYear;
        }

        /// <summary>
        /// This works out the report period for the given ids as Year*12+Month bounds. For the
        /// AllBills, LastMonths and Ytd options it also overwrites request.StartDate and
        /// EndDate. Any other option keeps the dates already on the request.
        /// </summary>
        private static void GetStartEndYearMonths(GuaranteedSavingsReportDataRequest request, IDatabase database,
            List<long> levelIDs, out int periodStartYearMonth, out int periodEndYearMonth)
        {
            // Blocks separated at project level are keyed by meter ids (see the parent rows), so
            // their months are looked up by meter.
            var level = request.SeparateById && request.Level == Model.Level.Project ? Model.Level.Meter : request.Level;
            if (request.DateRangeOption == Model.DateRangeParameterOption.AllBills)
            {
                // find all min/max
                Model.PeriodMonth min;
                Model.PeriodMonth max;
                // AllBills spans from the start of the earliest billing month to the end of the
                // latest for these ids.
                ReportServicesUtils.QueryMaxPeriodMonth(level, levelIDs, database, out min, out max);
                request.StartDate = min.StartDate;
                request.EndDate = max.EndDate;
            }
            else if (request.DateRangeOption == Model.DateRangeParameterOption.LastMonths)
            {
                // find the latest period month
                Model.PeriodMonth min;
                Model.PeriodMonth max;
                ReportServicesUtils.QueryMaxPeriodMonth(level, levelIDs, database, out min, out max);
                // LastMonths ends at the latest billing month and starts MonthCount-1 months
                // before its first day. For example, 12 months ending 2024-06-30 start on
                // 2023-07-01.
                request.EndDate = max.EndDate;

                // First month in N-month period.
                request.StartDate = new DateTime(request.EndDate.Year, request.EndDate.Month, 1)
                    .AddMonths(-(request.MonthCount - 1));
            }
            else if (request.DateRangeOption == Model.DateRangeParameterOption.Ytd)
            {
                // Year-to-date dates are set on the request by the helper, using the project
                // settings stored in the static field.
                ServicesHelper.SetYtdRequestDate(request, projectSettings);
            }

            var sdate = request.StartDate;
            var edate = request.EndDate;
            // Months are encoded as Year*12+Month, so December 2024 is 24300. The (x-1)%12+1 form
            // used elsewhere decodes month 12 correctly.
            periodStartYearMonth = sdate.Year * 12 + sdate.Month;
            periodEndYearMonth = edate.Year * 12 + edate.Month;
        }

        /// <summary>
        /// Builds the long label from site, area and meter names for the level. Any other level,
        /// including Project, gives an empty string.
        /// </summary>
        private static string GetReportItemName(FlatConfigQuery.FlatConfigRow flatConfigRow, Model.Level level)
        {
            var name = string.Empty;
            switch (level)
            {
                case Model.Level.Site:
                    name = flatConfigRow.SiteName;
                    break;
                case Model.Level.Area:
                    name = string.Format("{0} - {1}", flatConfigRow.SiteName, flatConfigRow.AreaName);
                    break;
                case Model.Level.Meter:
                    name = string.Format("{0} - {1} - {2}", flatConfigRow.SiteName,
                        flatConfigRow.AreaName, flatConfigRow.MeterName);
                    break;
            }

            return name;
        }

        /// <summary>
        /// Builds the short label from just the level's own name. A name longer than 30 characters
        /// becomes 28 characters plus "...".
        /// </summary>
        private static string GetShortItemName(FlatConfigQuery.FlatConfigRow flatConfigRow, Model.Level level)
        {
            var name = string.Empty;
            switch (level)
            {
                case Model.Level.Site:
                    name = flatConfigRow.SiteName;
                    break;
                case Model.Level.Area:
                    name = flatConfigRow.AreaName;
                    break;
                case Model.Level.Meter:
                    name = flatConfigRow.MeterName;
                    break;
            }

            if (name.Length > 30)
            {
                name = name.Substring(0, 28) + "...";
            }

            return name;
        }

        /// <summary>
        /// Adds one meter's bills for one scenario into a detail row. It writes by relative month
        /// column and also adds to Total. The period bounds must span at most 12 months, because
        /// column numbers come from their offset from the start.
        /// </summary>
        private static void CalculateScenario(GuaranteedSavingsReportDataSet.DetailsRow scenDetailsRow,
            FlatConfigQuery.FlatConfigRow flatConfigRow,
            Model.ScenarioType scenType, GuaranteedSavingsReportDataRequest request, IDatabase database,
            int periodStartYearMonth, int periodEndYearMonth, bool isCostReport, bool isDemandReport, double UnitMultiplier)
        {
            // Repeats GetData's default so that an absent quantity unit counts as Id -1 here too.
            var quantityUnit = request.QuantityUnit ?? new Model.Unit { Id = -1 };

            // For Convert Database Values To Display Values.
            var dateRange = new DataRequestDateRange
            {
                DateRangeOption = Model.DateRangeParameterOption.StartEndDates,
            };

            // The Year*12+Month bounds become the first day of the start month and the last day of
            // the end month.
            var sYearMonth = (periodStartYearMonth - 1) % 12 + 1;
            var sYear = (periodStartYearMonth - sYearMonth) / 12;
            dateRange.StartDate = new DateTime(sYear, sYearMonth, 1);

            var eYearMonth = (periodEndYearMonth - 1) % 12 + 1;
            var eYear = (periodEndYearMonth - eYearMonth) / 12;
            dateRange.EndDate = new DateTime(eYear, eYearMonth, 1);
            dateRange.EndDate = dateRange.EndDate.AddMonths(1);
            dateRange.EndDate = dateRange.EndDate.AddDays(-1);

            // Make sure all date ranges are within request date range.
            if (dateRange.StartDate < request.StartDate)
            {
                // The query window is clamped to the request dates, which GetStartEndYearMonths
                // set for the current parent.
                dateRange.StartDate = request.StartDate;
            }

            if (dateRange.EndDate > request.EndDate)
            {
                dateRange.EndDate = request.EndDate;
            }

            // Bills come back normalized by the project's method for the given scenario, keyed by
            // this meter's Id.
            var rawBills = ReportServicesUtils.QueryNormalizedMeterBills(flatConfigRow.Id, projectSettings.NormalizationMethod, scenType,
                dateRange, database);

            // reverseConsumption
            var rev = (flatConfigRow.IsReverse ? -1 : 1);

            // Meters flagged IsReverse subtract their values through the sign in rev.
            foreach (var bill in rawBills)
            {
                // Remove any bill that has a date outside of the selected period,
                // otherwise it will be lumped into the very last month in the selected period range.
                if (IsBillDateInRange(periodStartYearMonth, periodEndYearMonth, bill))
                {
                    // Quantity stays 0 for cost reports or bills without TotalConsumption. A
                    // missing value for the TOU period also counts as 0.
                    double quantityDataValue = 0;
                    if (bill.TotalConsumption.HasValue && !isCostReport)
                    {
                        // All utilities with the default unit convert to kBtuh for demand or kBtu
                        // for consumption. Every other case uses the multiplier passed in.
                        if (request.UtilityId == -1 && quantityUnit.Id == -1)
                        {
                            if (isDemandReport)
                            {
                                quantityDataValue = UnitConversionHelpers.ConvertToDisplay(bill.Demand(request.TouPeriod) ?? 0,
                                kBtuh_Unit.Multiplier);
                            }
                            else
                            {
                                quantityDataValue = UnitConversionHelpers.ConvertToDisplay(bill.Consumption(request.TouPeriod) ?? 0,
                                    kBtu_Unit.Multiplier);
                            }
                        }
                        else
                        {
                            if (isDemandReport)
                            {
                                quantityDataValue = UnitConversionHelpers.ConvertToDisplay(bill.Demand(request.TouPeriod) ?? 0,
                                    UnitMultiplier);
                            }
                            else
                            {
                                quantityDataValue = UnitConversionHelpers.ConvertToDisplay(bill.Consumption(request.TouPeriod) ?? 0,
                                    UnitMultiplier);
                            }
                        }
                    }

                    // Cost is computed for every bill, but it is added only when isCostReport is
                    // set.
                    var costDataValue = ReportServicesUtils.CostByCostOption(bill, request.CostOption, request.TouPeriod);

                    // The column is the bill's offset from the window start, plus 1. For example,
                    // with a start of July 2024, a September 2024 bill lands in column 3, which
                    // matches MonthNum for that window.
                    var month = (bill.Year * 12 + bill.Month) - (periodStartYearMonth - 1);
                    scenDetailsRow[month] = (double)scenDetailsRow[month] + 
                        (rev * (isCostReport ? costDataValue : quantityDataValue));
                    scenDetailsRow.Total += (rev * (isCostReport ? costDataValue : quantityDataValue));
                }
            }
        }

        /// <summary>
        /// Both bounds are inclusive and use the Year*12+Month encoding, so bills from the first
        /// and last months are kept.
        /// </summary>
        private static bool IsBillDateInRange(int periodStartMonth, int periodEndMonth,
            Queries.CalculatedBillRow bill)
        {
            var billMonth = (bill.Year * 12 + bill.Month);
            var isRemoved = periodStartMonth > billMonth || billMonth > periodEndMonth;
            return !isRemoved;
        }

        private static DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
    }
}
