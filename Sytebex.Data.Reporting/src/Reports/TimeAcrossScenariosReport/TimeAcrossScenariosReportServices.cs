/*
 * Builds a report data set that lays monthly bill values for one or more scenarios side by side
 * over time, per project, site, area or meter and per report unit. GetData sets static fields
 * (request, settings, colors, scenario list). It sums each flat config row's filtered normalized
 * bills per scenario into dictionaries keyed by unit, parent key, item key and year-month, then
 * derives difference, percent and combined reverse-meter items. It then adds parent rows through
 * AddParentRow and passes each item map to AddDetailsData, which splits it into report years and
 * calls AddDetailsRow or AddDetailsPercentRow. The helpers depend on the static fields GetData
 * sets first.
 */
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Resources;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Utils;
using NHibernate;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Database;

namespace Sytebex.Data.Reporting.Reports.TimeAcrossScenariosReport
{
    /// <summary>
    /// All state lives in static fields that each GetData call overwrites. AddParentRow,
    /// AddDetailsData, the color lookup and the percent logic read request, dataSet, separateById,
    /// diffScenarioShift and the name maps, so they are only called from within GetData after those
    /// fields are set.
    /// </summary>
    public static class TimeAcrossScenariosReportServices
    {
        /// <summary>
        /// Display names keyed by encoded ids: a parent key (entity id times ten, negated for
        /// reverse meters) or a detail item key that adds a slot digit to it. Names are also tested
        /// for the Difference and DifferencePercent strings to decide how an item is charted, so
        /// renaming items changes how they are handled.
        /// </summary>
        static Dictionary<long, string> itemNameById = new Dictionary<long, string>();
        /// <summary>
        /// Slot digit of the compared scenario within a parent key: 2 for two-scenario difference
        /// types, 3 for types that compare the first scenario with the third. The difference item
        /// sits at slot shift+1 and the percent item at shift+2; with shift 2 and parent key 70 the
        /// items are 71, 72, 73 and 74.
        /// </summary>
        static int diffScenarioShift = 0;
        /// <summary>
        /// Item colors are looked up by the names "1", "2" and so on (an item's position plus one);
        /// scenario colors are looked up by ScenarioType name.
        /// </summary>
        private static IList<ColorSettings> colorSettingsItem;
        private static IList<ColorSettings> colorSettingsScenario;
        /// <summary>
        /// True when each entity gets its own parent row; forced on at Project level. When false,
        /// all entities share one project row key and item names carry the parent name.
        /// </summary>
        private static bool separateById;
        /// <summary>
        /// Scenarios parsed from the request. Index 0 is the base placed at slot 1, and for
        /// recent-period types the order sets the slot digits of the others.
        /// </summary>
        private static ScenarioType[] scenarioTypes;

        /// <summary>
        /// Units whose multipliers are used when no quantity unit is requested: kBtu for
        /// consumption, kBtuh for demand.
        /// </summary>
        private static Unit kBtu_Unit;
        private static Unit kBtuh_Unit;
        /// <summary>
        /// The data set being filled and the request being served; both are set at the top of
        /// GetData and read by every helper.
        /// </summary>
        private static TimeAcrossScenariosReportDataSet dataSet;
        private static TimeAcrossScenariosReportDataRequest request;
        /// <summary>
        /// Caption, color and scenario of the difference item, set from the report scenario type in
        /// GetData. diffScenarioColor is 0 when the caption maps to no scenario, and it is cast to
        /// int when difference rows are added.
        /// </summary>
        private static string diffScenarioName;
        private static int? diffScenarioColor;
        private static ScenarioType? diffScenario;
        /// <summary>
        /// Settings of the current project: starting month, currency symbol and custom target names
        /// used in titles and name mapping.
        /// </summary>
        private static ProjectSettings projectSettings;

        /// <summary>
        /// Item ids and names charted in the current AddDetailsData call when items are not
        /// separated by id; an item's position here picks its color.
        /// </summary>
        private static Dictionary<long, string> chartItemNames;
        /// <summary>
        /// Running sum of each item's non-percent monthly values over all years in the current
        /// AddDetailsData call; the last decade row of yearly output takes its Total from here.
        /// </summary>
        private static Dictionary<long, double> grandTotals;

        /// <summary>
        /// Serves one report request and returns a response whose data set holds properties,
        /// parent, detail, chart, difference and event rows; warnings such as missing weather data
        /// go to response.Errors. It returns early, with nothing added to the data set, when no
        /// flat config rows match.
        /// </summary>
        public static TimeAcrossScenariosReportDataResponse GetData(
            TimeAcrossScenariosReportDataRequest _request,
            IDatabase database, 
            IRepository repository)
        {
            // Stored statically before anything else so the helper methods and the lambdas below
            // see the same request.
            request = _request;
            var project = ReportServicesUtils.GetCurrentProject(repository);
            projectSettings = project.ProjectSettings;
            var projectName = project != null ? project.Name : "?";

            var response = new TimeAcrossScenariosReportDataResponse()
            {
                DataRequest = request,
                DataSet = new TimeAcrossScenariosReportDataSet(),
                ProjectSettings = projectSettings
            };

            // Typed handle on the response's data set; every row below is added through this
            // field, which refers to the same object the response holds.
            dataSet = response.DataSet as TimeAcrossScenariosReportDataSet;
            // Project level has a single parent, so items are always separated by id there; other
            // levels follow the request.
            separateById = request.Level == Level.Project
                ? true
                : request.SeparateById;
            // Cost and power factor reports change title text, unit scaling and which bill value
            // is summed.
            var costReport = request.ReportUnitType == ReportUnitType.Cost;
            var pfReport = request.QuantityTouType == TouType.PF;
            // The note starts with a localized lead-in and appends the bill date range text built
            // from the request options.
            var message = LocalizedStrings.ReportServices_This_report_is_based_on;
            message += ReportServicesUtils.MakeBillsDateRangeString(
                request.DateRangeOption,
                request.MonthCount,
                request.StartDate,
                request.EndDate);

            // Runs after the date-range note above has been built from the request, and before the
            // bill loop reads request.StartDate and request.EndDate.
            Services.ServicesHelper.SetYtdRequestDate(request, projectSettings);

            // Colors are loaded once per call and reused for every chart and difference row added
            // later.
            colorSettingsItem = ReportServicesUtils.GetColorSettings(repository, ColorItemType.Item);
            colorSettingsScenario = ReportServicesUtils.GetColorSettings(repository, ColorItemType.Scenario);
            kBtu_Unit = ReportServicesUtils.GetUnit(ReportServicesUtils.KBTU_ID, (INHibernateDatabase)database);
            kBtuh_Unit = ReportServicesUtils.GetUnit(ReportServicesUtils.KBTUH_ID, (INHibernateDatabase)database);
            
            var reportScenarioName = string.Empty;
            var reportScenarioType = request.ReportScenario;
            // Expands the report scenario type into its ordered scenario list and, through the ref
            // argument, its display name.
            scenarioTypes = ReportServicesUtils.ParseReportScenarioType(reportScenarioType, ref reportScenarioName).ToArray();
            var scenarioTarget = ScenarioType.Target.ToString();
            // With multiple targets enabled, the first custom target name is used when Target is
            // in the list, otherwise the second. In every other case scenarioTarget stays the
            // plain text "Target", which ShortTitle returns unchanged, so the later replacements
            // leave names as they are.
            if (projectSettings.IsMultipleTargetsEnabled)
            {
                if(scenarioTypes.Contains(ScenarioType.Target) || scenarioTypes.Contains(ScenarioType.Target2))
                {
                    scenarioTarget = (scenarioTypes.Contains(ScenarioType.Target) ? projectSettings.Target1Name : projectSettings.Target2Name);
                    // The title text for whichever scenario chose scenarioTarget is rewritten to
                    // the custom name.
                    reportScenarioName = scenarioTypes.Contains(ScenarioType.Target) ? reportScenarioName.Replace("Target", scenarioTarget) : reportScenarioName.Replace("Target2", scenarioTarget);
                }
            }
            if (scenarioTypes.Contains(ScenarioType.Baseline) || scenarioTypes.Contains(ScenarioType.PreliminaryBaseline) || scenarioTypes.Contains(ScenarioType.PreliminaryBaseline) || scenarioTypes.Contains(ScenarioType.Target) || scenarioTypes.Contains(ScenarioType.Target2))
            {
                // Missing weather data only adds a warning to response.Errors; the report is still
                // built.
                if (!ReportServicesUtils.AllWeatherDataExist(request, database, projectSettings))
                {
                    var scenarioString = "";
                    // hasBaseline groups both baseline kinds. The branches below pick the wording
                    // for the warning, trying baseline with a target before a lone baseline or a
                    // lone target.
                    var hasBaseline = scenarioTypes.Contains(ScenarioType.Baseline) || scenarioTypes.Contains(ScenarioType.PreliminaryBaseline) || scenarioTypes.Contains(ScenarioType.PreliminaryBaseline);
                    if (hasBaseline && scenarioTypes.Contains(ScenarioType.Target))
                    {
                        scenarioString = projectSettings.IsMultipleTargetsEnabled ? LocalizedStrings.String_BaselineSlashTarget.Replace("Target", scenarioTarget) : LocalizedStrings.String_BaselineSlashTarget;
                    }
                    else if (hasBaseline && scenarioTypes.Contains(ScenarioType.Target2))
                    {
                        scenarioString = projectSettings.IsMultipleTargetsEnabled ? LocalizedStrings.String_BaselineSlashTarget2.Replace("Target2", scenarioTarget) : LocalizedStrings.String_BaselineSlashTarget2;
                    }
                    else if (hasBaseline)
                    {
                        scenarioString = LocalizedStrings.String_Baseline;
                    }
                    else if (scenarioTypes.Contains(ScenarioType.Target))
                    {
                        scenarioString = projectSettings.IsMultipleTargetsEnabled? LocalizedStrings.String_Target.Replace("Target", scenarioTarget) : LocalizedStrings.String_Target;
                    }
                    else if (scenarioTypes.Contains(ScenarioType.Target2))
                    {
                        scenarioString = projectSettings.IsMultipleTargetsEnabled? LocalizedStrings.String_Target2.Replace("Target2", scenarioTarget) : LocalizedStrings.String_Target2;
                    }
                    // The localized format string receives the scenario wording as its single
                    // argument.
                    var missingWeatherDataWarning = string.Format(LocalizedStrings.MissingWeatherDataWarning, scenarioString);
                    response.Errors.Add(missingWeatherDataWarning);
                }
            }

            // Rows carry meter id and name, site, area, utility, unit and reverse data for the
            // chosen level and ids; every later step walks this list.
            var dt = ReportServicesUtils.QueryFlatConfig(
                request.Level,
                request.Ids,
                database);

            // No configuration means nothing to report; the response goes back without a
            // properties row.
            if (dt.Count == 0)
            {
                return response;
            }

            // Before anything else, if utilityId is selected (and a non-Cost report), filter the flatconfig result dataset to only include meters of that utility type
            // because later we'll be using the utility name in the list of items,
            // and because the getting of bills uses utility type since meters may have more than one utility type.
            string unitTitlePrefix = string.Empty;
            if (costReport)
            {
                // display corresponding options in the title
                if (request.UtilityId > 0)
                {
                    dt = dt.Where(x => x.UtilityId == request.UtilityId).ToList();
                    if (dt.Count == 0)
                    {
                        return response;
                    }
                    // dt is non-empty here, so FirstOrDefault gives the chosen utility's name; the
                    // cost option's display text has "$" swapped for the project currency symbol.
                    unitTitlePrefix = String.Format("{0} {1}", dt.FirstOrDefault().UtilityName, ReportServicesUtils.GetDisplayAttribute(request.CostOption).Replace("$", projectSettings.CurrencySymbol));
                }
                else
                {
                    unitTitlePrefix = ReportServicesUtils.GetDisplayAttribute(request.CostOption).Replace("$", projectSettings.CurrencySymbol);
                }
            }
            else
            {
                // UtilityId -1 with no quantity unit is the all-utility total in kBtu or kBtuh.
                // UtilityId -1 with a unit leaves the prefix empty here, and each unit group gets
                // its own prefix in the item loop.
                if (request.UtilityId == -1 && request.QuantityUnit == null)
                {
                    unitTitlePrefix = String.Format(
                        "{0} {1}",
                        LocalizedStrings.TotalUtility,
                        request.QuantityTouType == TouType.Demand ? LocalizedStrings.Demand_kBtuh : LocalizedStrings.EquivKBtu);
                }
                else if (request.UtilityId > 0)
                {
                    // Filtering first means the utility name in the title and the bills read later
                    // both belong to the chosen utility; an empty result ends the report.
                    dt = dt.Where(x => x.UtilityId == request.UtilityId).ToList();
                    if (dt.Count == 0)
                    {
                        return response;
                    }

                    if (pfReport)
                    {
                        unitTitlePrefix = String.Format("{0} {1}", dt.FirstOrDefault().UtilityName, LocalizedStrings.PowerFactorAndSymbol);
                    }
                    else
                    {
                        // This branch reads QuantityUnit.Symbol, so a non-PF request for one
                        // utility needs a quantity unit.
                        unitTitlePrefix = String.Format("{0} {1}", dt.FirstOrDefault().UtilityName, request.QuantityUnit.Symbol);
                    }
                }
            }

            // Prefix the selected TOU period to the unit title.
            if (!string.IsNullOrEmpty(unitTitlePrefix) &&
                request.TouPeriod != TouPeriod.SumMax)
            {
                unitTitlePrefix = String.Format(
                    "{0} {1}", 
                    ReportServicesUtils.GetDisplayAttribute(request.TouPeriod),
                    unitTitlePrefix);
            }

            // Distinct parent names seen when specific ids are selected; only its count is used,
            // to choose the no-rate warning wording.
            var reports = new List<string>();

            // No ids means every item of the level is reported. This changes the items text and
            // skips collecting names into reports.
            var isAllSelected = (request.Ids == null || request.Ids.Count == 0);
            var level = request.Level;
            var itemsText = string.Empty;
            // The items text is used in the title when items are not separated by id.
            if (level != Level.Project)
            {
                if (isAllSelected)
                {
                    itemsText = string.Format(LocalizedStrings.FormatString_AllSelected, request.Level);
                }
                else
                {
                    itemsText = string.Format(LocalizedStrings.Selected_0_s_, request.Level);
                }
            }
            else if (level == Level.Project)
            {
                itemsText = string.Format("{0}: {1}", LocalizedStrings.Project, projectName);
            }

            // Marks the types that add difference and percent items; the flag goes into the
            // properties row.
            var showDifference = reportScenarioType == ReportScenarioType.DifferenceRecentPeriodAndScenario ||
                                 reportScenarioType == ReportScenarioType.DifferenceRecentPeriodAndScenarioReverse ||
                                 reportScenarioType == ReportScenarioType.DifferenceRecentPeriodAndTarget ||
                                 reportScenarioType == ReportScenarioType.DifferenceRecentPeriodAndPrelimBaseline ||
                                 reportScenarioType == ReportScenarioType.DifferenceBlAndRPandRP ||
                                 reportScenarioType == ReportScenarioType.DifferenceBlAndRPandRPReverse ||
                                 reportScenarioType == ReportScenarioType.DifferenceRecentPeriodAndTarget2 ||
                                 reportScenarioType == ReportScenarioType.DifferenceTargetAndRPandRP ||
                                 reportScenarioType == ReportScenarioType.DifferenceTargetAndRPandRPReverse ||
                                 reportScenarioType == ReportScenarioType.DifferenceRecentPeriodAndScenariopf ||
                                 reportScenarioType == ReportScenarioType.DifferenceRecentPeriodAndScenariopfReverse ||
                                 reportScenarioType == ReportScenarioType.DifferenceRecentPeriodAndTargetpf ||
                                 reportScenarioType == ReportScenarioType.DifferenceBlAndRPandRPpf ||
                                 reportScenarioType == ReportScenarioType.DifferenceBlAndRPandRPpfReverse ||
                                 reportScenarioType == ReportScenarioType.DifferenceRecentPeriodAndPrelimBaselinepf ||
                                 reportScenarioType == ReportScenarioType.DifferenceRecentPeriodAndTarget2pf ||
                                 reportScenarioType == ReportScenarioType.DifferenceTargetAndRPandRPpf ||
                                 reportScenarioType == ReportScenarioType.DifferenceTargetAndRPandRPpfReverse ||
                                 reportScenarioType == ReportScenarioType.DifferenceRecentPeriodAndPrelimBaselineReverse ||
                                 reportScenarioType == ReportScenarioType.DifferenceTarget2AndRPandRP ||
                                 reportScenarioType == ReportScenarioType.DifferenceTarget2AndRPandRPReverse;

            // Difference caption for titles and item names; types not listed leave it empty. The
            // target variants swap Target or Target2 for the short custom target name.
            diffScenarioName = string.Empty;
            switch (reportScenarioType)
            {
                case ReportScenarioType.DifferenceRecentPeriodAndScenario:
                case ReportScenarioType.DifferenceBlAndRPandRP:
                case ReportScenarioType.DifferenceTarget2AndRPandRP:
                case ReportScenarioType.DifferenceTargetAndRPandRP:
                    diffScenarioName = ReportServicesUtils.GetDisplayAttribute(ReportScenarioType.Difference);
                    break;
                case ReportScenarioType.DifferenceRecentPeriodAndScenarioReverse:
                case ReportScenarioType.DifferenceBlAndRPandRPReverse:
                case ReportScenarioType.DifferenceTarget2AndRPandRPReverse:
                case ReportScenarioType.DifferenceTargetAndRPandRPReverse:
                    diffScenarioName = ReportServicesUtils.GetDisplayAttribute(ReportScenarioType.DifferenceReverse);
                    break;
                case ReportScenarioType.DifferenceRecentPeriodAndTarget:
                    diffScenarioName = ReportServicesUtils.GetDisplayAttribute(ReportScenarioType.DifferenceTarget).Replace("Target", ShortTitle(scenarioTarget));
                    break;
                case ReportScenarioType.DifferenceRecentPeriodAndTarget2:
                    diffScenarioName = ReportServicesUtils.GetDisplayAttribute(ReportScenarioType.DifferenceTarget2).Replace("Target2", ShortTitle(scenarioTarget));
                    break;
                case ReportScenarioType.DifferenceRecentPeriodAndScenariopf:
                case ReportScenarioType.DifferenceBlAndRPandRPpf:
                case ReportScenarioType.DifferenceTargetAndRPandRPpf:
                    diffScenarioName = ReportServicesUtils.GetDisplayAttribute(ReportScenarioType.Differencepf);
                    break;
                case ReportScenarioType.DifferenceRecentPeriodAndScenariopfReverse:
                case ReportScenarioType.DifferenceBlAndRPandRPpfReverse:
                case ReportScenarioType.DifferenceTargetAndRPandRPpfReverse:
                    diffScenarioName = ReportServicesUtils.GetDisplayAttribute(ReportScenarioType.DifferencepfReverse);
                    break;
                case ReportScenarioType.DifferenceRecentPeriodAndTargetpf:
                    diffScenarioName = ReportServicesUtils.GetDisplayAttribute(ReportScenarioType.DifferenceTargetpf).Replace("Target", ShortTitle(scenarioTarget));
                    break;
                case ReportScenarioType.DifferenceRecentPeriodAndTarget2pf:
                    diffScenarioName = ReportServicesUtils.GetDisplayAttribute(ReportScenarioType.DifferenceTarget2pf).Replace("Target2", ShortTitle(scenarioTarget));
                    break;
                case ReportScenarioType.DifferenceRecentPeriodAndPrelimBaseline:
                    diffScenarioName = ReportServicesUtils.GetDisplayAttribute(ReportScenarioType.DifferenceBaselinePrelimBaseline);
                    break;
                case ReportScenarioType.DifferenceRecentPeriodAndPrelimBaselinepf:
                    diffScenarioName = ReportServicesUtils.GetDisplayAttribute(ReportScenarioType.DifferenceBaselinePrelimBaselinepf);
                    break;
                case ReportScenarioType.DifferenceRecentPeriodAndPrelimBaselineReverse:
                    diffScenarioName = ReportServicesUtils.GetDisplayAttribute(ReportScenarioType.DifferenceBaselinePrelimBaselineReverse);
                    break;
            }

            // The caption is turned back into a scenario name: " - " becomes "Minus" and spaces
            // are dropped, so a caption "X - Y" is tried as "XMinusY". Its color comes from the
            // scenario color settings, or else from the default palette at the enum value minus
            // one.
            diffScenario = getScenarioByName(diffScenarioName.Replace(" - ", "Minus").Replace(" ", ""));
            if (diffScenario.HasValue)
            {
                diffScenarioColor = colorSettingsScenario.FirstOrDefault(x => x.Name == diffScenario.Value.ToString())?.ColorARGB;
                if (!diffScenarioColor.HasValue)
                {
                    diffScenarioColor = ColorUtils.DefaultColorARGB((int)diffScenario.Value - 1);
                }
            }
            else
            {
                // With no matching scenario, the difference color is 0.
                diffScenarioColor = 0;
            }

            // StartingMonth here is the project setting; it is replaced once the data range is
            // known.
            var propertiesRow = dataSet.Properties.AddPropertiesRow(
                projectName,
                "",
                message,
                request.AggregationLevel.ToString(),
                projectSettings.StartingMonth,
                showDifference,
                separateById,
                diffScenarioName,
                costReport,
                pfReport,
                (int)request.DataGroupByOption);

            // itemNameById is static, so names from an earlier call are removed before new ids are
            // added.
            itemNameById.Clear();
            // Both maps are indexed [unit id][parent row key][detail item key][year-month] and
            // hold summed values. The combined one only gets rows for cost reports above meter
            // level that have reverse meters.
            var parentDetailsDataByMeterUnit = new ParentDetailStruct();
            var combinedDetailDataByMeterUnit = new ParentDetailStruct();
            var unitTitlePrefixByMeterUnit = new Dictionary<long, string>();
            var reportWarningsByMeterUnit = new Dictionary<long, string>();
            // Sentinels widened by every included bill; if no bill is included, they stay at
            // MaxValue and MinValue.
            var dataStart = DateTime.MaxValue;
            var dataEnd = DateTime.MinValue;

            // 3 for types whose base is compared with the third scenario, 2 otherwise; see
            // diffScenarioShift for the slot layout.
            diffScenarioShift = reportScenarioType == ReportScenarioType.DifferenceBlAndRPandRP ||
                                        reportScenarioType == ReportScenarioType.DifferenceBlAndRPandRPReverse ||
                                        reportScenarioType == ReportScenarioType.DifferenceBlAndRPandRPpf ||
                                        reportScenarioType == ReportScenarioType.DifferenceBlAndRPandRPpfReverse ||
                                        reportScenarioType == ReportScenarioType.DifferenceTargetAndRPandRP ||
                                        reportScenarioType == ReportScenarioType.DifferenceTargetAndRPandRPReverse ||
                                        reportScenarioType == ReportScenarioType.DifferenceTargetAndRPandRPpf ||
                                        reportScenarioType == ReportScenarioType.DifferenceTargetAndRPandRPpfReverse ||
                                        reportScenarioType == ReportScenarioType.DifferenceTarget2AndRPandRP ||
                                        reportScenarioType == ReportScenarioType.DifferenceTarget2AndRPandRPReverse
                                        ? 3 : 2;

            // Any reverse meter adds the regular/reverse wording to parent names and, for cost
            // reports above meter level, the combined rows.
            var hasReverseMeters = dt.Any(x => x.IsReverse);

            var commonUnitsAcrossUtilityTypes = Services.ServicesHelper.GetCommonUnitsAcrossUtilityTypes(repository);

            // data for each item
            foreach (var flatConfig in dt)
            {
                if (request.UtilityId > 0 && flatConfig.UtilityId != request.UtilityId)
                {
                    continue;
                }

                // Multiplier to the display unit. For consumption and demand it is the requested
                // unit's, kBtu/kBtuh's when no unit is given, or the meter's own unit's when the
                // requested unit id is not positive. Power factor uses 100 to show percent; cost
                // uses 1.
                var itemMultiplier = request.QuantityTouType == TouType.Consumption
                    ? request.QuantityUnit == null
                        ? kBtu_Unit.Multiplier
                        : request.QuantityUnit.Id > 0
                            ? request.QuantityUnit.Multiplier
                            : flatConfig.ConsumptionUnitMultiplier
                    : request.QuantityTouType == TouType.Demand
                        ? request.QuantityUnit == null
                            ? kBtuh_Unit.Multiplier
                            : request.QuantityUnit.Id > 0
                                ? request.QuantityUnit.Multiplier
                                : flatConfig.DemandUnitMultiplier
                        : pfReport
                            ? 100
                            : 1;

                // Decimals each bill value is rounded to before summing: 0 for the kBtu/kBtuh
                // totals, the display format of the chosen or meter unit otherwise, and 1 for
                // other report types.
                var itemPrecision = request.QuantityTouType == TouType.Consumption
                    ? request.QuantityUnit == null
                        ? 0
                        : request.QuantityUnit.Id > 0
                            ? UnitConversionHelpers.DisplayFormatDecimals(request.QuantityUnit.DisplayFormat)
                            : UnitConversionHelpers.DisplayFormatDecimals(flatConfig.ConsumptionUnitDisplayFormat)
                    : request.QuantityTouType == TouType.Demand
                        ? request.QuantityUnit == null
                            ? 0
                            : request.QuantityUnit.Id > 0
                                ? UnitConversionHelpers.DisplayFormatDecimals(request.QuantityUnit.DisplayFormat)
                                : UnitConversionHelpers.DisplayFormatDecimals(flatConfig.DemandUnitDisplayFormat)
                        : 1;

                // Groups the results: -1 for kBtu/kBtuh totals, the chosen unit id, or the meter's
                // own unit id so that meters in different units land in separate report groups; 0
                // for cost and power factor.
                var itemUnitId = request.QuantityTouType == TouType.Consumption
                    ? request.QuantityUnit == null
                        ? -1
                        : request.QuantityUnit.Id > 0
                            ? request.QuantityUnit.Id
                            : flatConfig.ConsumptionUnitId
                    : request.QuantityTouType == TouType.Demand
                        ? request.QuantityUnit == null
                            ? -1
                            : request.QuantityUnit.Id > 0
                                ? request.QuantityUnit.Id
                                : flatConfig.DemandUnitId
                        : 0;

                var combinedUnit = (Unit)null;
                if (request.UtilityId == -1)
                {
                    //there is a bug in the QueryFlatConfig method, it covers all meters but some issue happens with multiple utilities. 
                    //hence this piece of code will check whether the unit (of the current meter) has been included in the common units list
                    //if yes then the sum of consumption of all meters whose consumption were reported in this common unit are then considered.
                    //if no, then all the meters are considered similar to how it hanldes total site and filters about the common units are not used
                    if (request.QuantityUnit == null || request.QuantityUnit?.Id <= 0)
                    {
                        // A meter whose unit is in the common list is moved to the first common
                        // unit with the same symbol, ignoring case. Two unit ids that both show
                        // the same symbol therefore share one group.
                        if (request.CombineCommonUnitsAcrossUtilityTypes && commonUnitsAcrossUtilityTypes.Any(x => x.Id == itemUnitId))
                        {
                            var current_unit = commonUnitsAcrossUtilityTypes.Where(x => x.Id == itemUnitId).FirstOrDefault();
                            combinedUnit = commonUnitsAcrossUtilityTypes.Where(x => x.Symbol.ToUpper() == current_unit.Symbol.ToUpper()).FirstOrDefault();
                            itemUnitId = combinedUnit.Id;
                        }
                    }
                }
                // The first meter of a unit group creates its row map, its title prefix and an
                // empty warning slot; later meters in the group reuse them.
                if (!parentDetailsDataByMeterUnit.ContainsKey(itemUnitId))
                {
                    parentDetailsDataByMeterUnit.Add(itemUnitId, new Dictionary<long, DetailStruct>());

                    // Starts from the report-wide prefix, which already carries the TOU period;
                    // the check below only adds the period to a prefix built here.
                    var itemTitlePrefix = unitTitlePrefix;
                    // With all utilities and a quantity unit given, the title names the unit:
                    // "Combined" plus the symbol for a combined group, or else the meter's unit
                    // name, prefixed by the utility name unless the unit name already contains it.
                    if (!costReport && request.UtilityId < 0 && request.QuantityUnit != null)
                    {
                        if(combinedUnit != null)
                        {
                            itemTitlePrefix = String.Format("Combined {0}", combinedUnit.Symbol);
                        }
                        else if (request.QuantityTouType == TouType.Consumption)
                        {
                            itemTitlePrefix = flatConfig.ConsumptionUnit.Contains(flatConfig.UtilityName) ? flatConfig.ConsumptionUnit : string.Format("{0} {1}", flatConfig.UtilityName, flatConfig.ConsumptionUnit);
                        }
                        else if(request.QuantityTouType == TouType.Demand)
                        {
                            itemTitlePrefix = flatConfig.DemandUnit.Contains(flatConfig.UtilityName) ? flatConfig.DemandUnit : string.Format("{0} {1}", flatConfig.UtilityName, flatConfig.DemandUnit);
                        }
                    }
                    // Prefix the selected TOU period to the item's unit title.
                    if (!string.IsNullOrEmpty(itemTitlePrefix) &&
                        itemTitlePrefix != unitTitlePrefix &&
                        request.TouPeriod != TouPeriod.SumMax)
                    {
                        itemTitlePrefix = string.Format(
                            "{0} {1}",
                            ReportServicesUtils.GetDisplayAttribute(request.TouPeriod),
                            itemTitlePrefix);
                    }

                    unitTitlePrefixByMeterUnit.Add(itemUnitId, itemTitlePrefix);
                    reportWarningsByMeterUnit.Add(itemUnitId, string.Empty);
                }
                
                // a quick fix for not getting blank cost reports for meters that have no rates.
                if (!(request.ReportScenario == ReportScenarioType.Actual) && costReport)
                {
                    // For non-Actual cost reports, a meter priced by utility rate with no rate
                    // group items flags its unit group. A later such meter in the group overwrites
                    // the message, and AddParentRow only checks that it is non-empty.
                    var meter = ReportServicesUtils.GetMeterById(repository, flatConfig.Id);
                    var meterRateGroupItems = ReportServicesUtils.GetMeterRateGroupItemsByMeterId(repository, flatConfig.Id);
                    if(meter.PricingMode == PricingModeKind.UtilityRate && meterRateGroupItems.Count == 0)
                    {
                        reportWarningsByMeterUnit[itemUnitId] = String.Format(LocalizedStrings.ReportNoRateWarning, flatConfig.MeterName);
                    }
                }

                // The parent is the entity of the requested level; Project level, and any other
                // value, uses the project name and id.
                var parentName = request.Level == Level.Site
                        ? flatConfig.SiteName
                        : request.Level == Level.Area
                            ? flatConfig.AreaName
                            : request.Level == Level.Meter
                                ? flatConfig.MeterName
                                : projectName;
                var parentDBKey = request.Level == Level.Site
                    ? flatConfig.SiteId
                    : request.Level == Level.Area
                        ? flatConfig.AreaId
                        : request.Level == Level.Meter
                            ? flatConfig.Id
                            : project.Id;

                // Times ten leaves the last digit for item slots: entity 7 becomes key 70, its
                // scenario items become 71, 72 and so on, and the difference and percent items
                // follow.
                parentDBKey = parentDBKey * 10;
                // Row key: the entity key when separated by id, else one shared project key, so
                // all entities land in one parent row.
                var rowScenarioId = separateById ? parentDBKey : project.Id * 10;

                // Above meter level, reverse meters get negated keys so they form their own rows.
                // At meter level the keys stay positive and only the sign of their values flips.
                if (request.Level != Level.Meter)
                {
                    if (flatConfig.IsReverse)
                    {
                        parentDBKey *= -1;
                        rowScenarioId *= -1;
                    }
                }

                // -1 for reverse rows, so slot offsets move away from zero: key -70 gives items
                // -71, -72 and so on.
                var isReverseMutiplier = parentDBKey < 0 ? -1 : 1;

                if (!isAllSelected && !reports.Contains(parentName))
                {
                    reports.Add(parentName);
                }

                // Registers the parent name under its key; separated parent rows take their names
                // from here.
                if (!itemNameById.ContainsKey(parentDBKey))
                {
                    itemNameById.Add(parentDBKey, parentName);
                }

                if (!parentDetailsDataByMeterUnit[itemUnitId].ContainsKey(rowScenarioId))
                {
                    parentDetailsDataByMeterUnit[itemUnitId].Add(rowScenarioId, new DetailStruct());
                }

                for (var scenarioIndex = 0; scenarioIndex < scenarioTypes.Count(); scenarioIndex++)
                {
                    var price = 1.0;
                    // Slot 1 by default. Difference types keep every scenario in this slot;
                    // recent-period types move later scenarios along.
                    var detailsItemId = parentDBKey + isReverseMutiplier;
                    // Separated rows name items by scenario, with Preliminary shortened; shared
                    // rows name them by parent.
                    var detailsItemScenarioName = !separateById
                        ? parentName
                        : scenarioTypes[scenarioIndex].ToString().Replace("Preliminary", "Prelim ");

                    // Chooses the slot, sign and name by report scenario type; types in neither
                    // list keep slot 1 with a positive sign.
                    switch (reportScenarioType)
                    {
                        // Two scenarios collapse into one item, the first added and the second
                        // subtracted, so values 100 and 80 show 20. Separated rows name the item
                        // after the type, with Minus shown as " - ".
                        case ReportScenarioType.Difference:
                        case ReportScenarioType.DifferenceReverse:
                        case ReportScenarioType.DifferenceTarget:
                        case ReportScenarioType.DifferenceBaselinePrelimBaseline:
                        case ReportScenarioType.Differencepf:
                        case ReportScenarioType.DifferencepfReverse:
                        case ReportScenarioType.DifferenceTargetpf:
                        case ReportScenarioType.DifferenceBaselinePrelimBaselinepf:
                        case ReportScenarioType.DifferenceBaselinePrelimBaselineReverse:
                        case ReportScenarioType.DifferenceTarget2:
                        case ReportScenarioType.DifferenceTarget2pf:
                            {
                                if (separateById)
                                {
                                    detailsItemScenarioName = reportScenarioType.ToString().Replace("Minus", " - ");
                                }
                                price = scenarioIndex == 0 ? 1 : -1;
                                break;
                            }
                        case ReportScenarioType.DifferenceRecentPeriodAndScenario:
                        case ReportScenarioType.RecentPeriod:
                        case ReportScenarioType.RecentPeriodReverse:
                        case ReportScenarioType.DifferenceRecentPeriodAndScenarioReverse:
                        case ReportScenarioType.DifferenceRecentPeriodAndTarget:
                        case ReportScenarioType.DifferenceBlAndRPandRP:
                        case ReportScenarioType.DifferenceBlAndRPandRPReverse:
                        case ReportScenarioType.DifferenceRecentPeriodAndPrelimBaseline:
                        case ReportScenarioType.DifferenceRecentPeriodAndScenariopf:
                        case ReportScenarioType.RecentPeriodpf:
                        case ReportScenarioType.RecentPeriodpfReverse:
                        case ReportScenarioType.DifferenceRecentPeriodAndScenariopfReverse:
                        case ReportScenarioType.DifferenceRecentPeriodAndTargetpf:
                        case ReportScenarioType.DifferenceBlAndRPandRPpf:
                        case ReportScenarioType.DifferenceBlAndRPandRPpfReverse:
                        case ReportScenarioType.DifferenceRecentPeriodAndPrelimBaselinepf:
                        case ReportScenarioType.DifferenceRecentPeriodAndPrelimBaselineReverse:
                        case ReportScenarioType.DifferenceTarget2AndRPandRP:
                        case ReportScenarioType.DifferenceTarget2AndRPandRPReverse:
                        case ReportScenarioType.RecentPeriodTarget2:
                        case ReportScenarioType.DifferenceRecentPeriodAndTarget2:
                        case ReportScenarioType.DifferenceTargetAndRPandRP:
                        case ReportScenarioType.DifferenceTargetAndRPandRPReverse:
                        case ReportScenarioType.RecentPeriodTarget2pf:
                        case ReportScenarioType.DifferenceRecentPeriodAndTarget2pf:
                        case ReportScenarioType.DifferenceTargetAndRPandRPpf:
                        case ReportScenarioType.DifferenceTargetAndRPandRPpfReverse:
                            {
                                // Each scenario gets its own slot: index 0 at slot 1 and index i
                                // at slot 1+i, mirrored for reverse keys. Shared rows name the
                                // item "Parent (Scenario)".
                                detailsItemId = detailsItemId + (scenarioIndex * isReverseMutiplier);
                                if (!separateById)
                                {
                                    detailsItemScenarioName = String.Format("{0} ({1})", parentName, scenarioTypes[scenarioIndex].ToString().Replace("Preliminary", "Prelim "));
                                }
                                break;
                            }
                    }
                    // Target2 is tested before Target because it contains it; replacing Target
                    // first would leave a stray "2".
                    if (projectSettings.IsMultipleTargetsEnabled)
                    {
                        if (detailsItemScenarioName.Contains("Target2"))
                        {
                            detailsItemScenarioName = detailsItemScenarioName.Replace("Target2", ShortTitle(scenarioTarget));
                        }
                        else if (detailsItemScenarioName.Contains("Target"))
                        {
                            detailsItemScenarioName = detailsItemScenarioName.Replace("Target", ShortTitle(scenarioTarget));
                        }
                    }
                    // add items for title pulldown
                    if (!itemNameById.ContainsKey(detailsItemId))
                    {
                        itemNameById.Add(detailsItemId, detailsItemScenarioName);
                    }

                    // Item maps are created even for scenarios with no included bills, so the
                    // difference step and AddDetailsData find every slot.
                    if (!parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId].ContainsKey(detailsItemId))
                    {
                        parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId].Add(detailsItemId, new Dictionary<int, double>());
                    }

                    var normalizedBills = ReportServicesUtils.QueryNormalizedMeterBills(
                        flatConfig.Id,
                        request.NormalizationMethod,
                        scenarioTypes[scenarioIndex],
                        request.ReportYears,
                        1,
                        database);

                    // Last bill month as 12*year+month (year Y month 3 gives 12Y+3). It anchors
                    // the LastMonths option; it is Int32.MaxValue when there are no bills, and
                    // then nothing is filtered.
                    var lastBillYearMonth = normalizedBills.Count > 0
                        ? (12 * normalizedBills[normalizedBills.Count - 1].Year + normalizedBills[normalizedBills.Count - 1].Month)
                        : Int32.MaxValue;

                    // Request start and end in the same month index, for the fixed-range option.
                    var periodStartMonth = 12 * request.StartDate.Year + request.StartDate.Month;
                    var periodEndMonth = 12 * request.EndDate.Year + request.EndDate.Month;
                    var includedBills = normalizedBills
                        .Where(x => IsBillIncluded(lastBillYearMonth, periodStartMonth, periodEndMonth, x, request))
                        .ToList();

                    // Save min and max date range of this report to request event report data with
                    if (includedBills.Count > 0)
                    {
                        // The first and last included bills set the range, so it follows the list
                        // order; billEnd is the last day of the last bill's month.
                        DateTime billStart = new DateTime(includedBills[0].Year, (int)includedBills[0].Month, 1);
                        DateTime billEnd = new DateTime(includedBills[includedBills.Count - 1].Year, (int)includedBills[includedBills.Count - 1].Month, 1)
                            .AddMonths(1).AddDays(-1);
                        // The range widens across all meters and scenarios; events and the
                        // report's starting month use it.
                        if (dataStart > billStart)
                        {
                            dataStart = billStart;
                        }
                        if (dataEnd < billEnd)
                        {
                            dataEnd = billEnd;
                        }
                    }

                    // Reverse meters flip the sign on top of any difference sign, so their
                    // positive bill values are summed as negatives.
                    if (flatConfig.IsReverse)
                    {
                        price = price * -1;
                    }

                    foreach (var billRow in includedBills)
                    {
                        // Month key as 100*year+month (year Y month 3 gives 100Y+3), which
                        // AddDetailsData splits with / 100 and % 100; bill filtering and chart
                        // keys use 12*year+month instead.
                        var yearMonth = (100 * billRow.Year + billRow.Month);

                        // A bill creates its month key even when it holds no value for the chosen
                        // type, so that month shows 0.
                        if (!parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId][detailsItemId].ContainsKey(yearMonth))
                        {
                            parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId][detailsItemId].Add(yearMonth, 0.0);
                        }

                        if (costReport)
                        {
                            // Cost comes from the bill for the chosen cost option and TOU period,
                            // scaled by the sign held in price.
                            var cost = ReportServicesUtils.CostByCostOption(billRow, request.CostOption, request.TouPeriod);

                            // run the subtraction based on the selected item
                            parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId][detailsItemId][yearMonth] += (price * cost);
                        }
                        else
                        {
                            // Each bill value is converted and rounded before it is added, so a
                            // sum can differ from rounding the total. A bill lacking the chosen
                            // value adds nothing.
                            if (request.QuantityTouType == TouType.Consumption && billRow.Consumption(request.TouPeriod).HasValue)
                            {
                                parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId][detailsItemId][yearMonth] += price *
                                    Math.Round(UnitConversionHelpers.ConvertToDisplay(billRow.Consumption(request.TouPeriod).Value, itemMultiplier), itemPrecision);
                            }
                            else if (request.QuantityTouType == TouType.Demand && billRow.Demand(request.TouPeriod).HasValue)
                            {
                                parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId][detailsItemId][yearMonth] += price *
                                    Math.Round(UnitConversionHelpers.ConvertToDisplay(billRow.Demand(request.TouPeriod).Value, itemMultiplier), itemPrecision);
                            }
                            else if (pfReport && billRow.PF(request.TouPeriod).HasValue)
                            {
                                // Power factor is scaled by 100 and rounded to one decimal: 0.923
                                // adds 92.3.
                                parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId][detailsItemId][yearMonth] += price *
                                    Math.Round(billRow.PF(request.TouPeriod).Value * itemMultiplier, itemPrecision);
                            }
                        }
                    } // end loop through bills

                }

                // Difference and percentage difference
                switch (reportScenarioType)
                {
                    case ReportScenarioType.DifferenceRecentPeriodAndScenario:
                    case ReportScenarioType.DifferenceRecentPeriodAndScenarioReverse:
                    case ReportScenarioType.DifferenceRecentPeriodAndTarget:
                    case ReportScenarioType.DifferenceBlAndRPandRP:
                    case ReportScenarioType.DifferenceRecentPeriodAndPrelimBaseline:
                    case ReportScenarioType.DifferenceBlAndRPandRPReverse:
                    case ReportScenarioType.DifferenceRecentPeriodAndScenariopf:
                    case ReportScenarioType.DifferenceRecentPeriodAndScenariopfReverse:
                    case ReportScenarioType.DifferenceRecentPeriodAndTargetpf:
                    case ReportScenarioType.DifferenceBlAndRPandRPpf:
                    case ReportScenarioType.DifferenceBlAndRPandRPpfReverse:
                    case ReportScenarioType.DifferenceRecentPeriodAndPrelimBaselinepf:
                    case ReportScenarioType.DifferenceRecentPeriodAndPrelimBaselineReverse:
                    case ReportScenarioType.DifferenceTarget2AndRPandRP:
                    case ReportScenarioType.DifferenceTarget2AndRPandRPReverse:
                    case ReportScenarioType.DifferenceRecentPeriodAndTarget2:
                    case ReportScenarioType.DifferenceTargetAndRPandRP:
                    case ReportScenarioType.DifferenceTargetAndRPandRPReverse:
                    case ReportScenarioType.DifferenceRecentPeriodAndTarget2pf:
                    case ReportScenarioType.DifferenceTargetAndRPandRPpf:
                    case ReportScenarioType.DifferenceTargetAndRPandRPpfReverse:
                        {
                            // The difference item follows the last scenario slot and the percent
                            // item follows it: two scenarios at key 70 give 73 and 74, three give
                            // 74 and 75.
                            var diffItemId = parentDBKey + (scenarioTypes.Count() + 1) * isReverseMutiplier;
                            var percentItemId = diffItemId + isReverseMutiplier;

                            // Separated names are the caption plus a suffix; shared names put them
                            // in brackets after the parent.
                            var diffItemName = separateById
                                ? String.Format(
                                    "{0}{1}",
                                    diffScenarioName,
                                    LocalizedStrings.TimeAcrossScenariosReportServices_GetData_Difference)
                                : String.Format(
                                    "{0} ({1}{2})",
                                    parentName,
                                    diffScenarioName,
                                    LocalizedStrings.TimeAcrossScenariosReportServices_GetData_Difference);

                            var percentItemName = separateById
                                ? String.Format(
                                    "{0}{1}",
                                    diffScenarioName,
                                    LocalizedStrings.TimeAcrossScenariosReportServices_GetData_DifferencePercent)
                                : String.Format(
                                    "{0} ({1}{2})",
                                    parentName,
                                    diffScenarioName,
                                    LocalizedStrings.TimeAcrossScenariosReportServices_GetData_DifferencePercent);

                            if (!itemNameById.ContainsKey(diffItemId))
                            {
                                itemNameById.Add(diffItemId, diffItemName);
                            }

                            if (!parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId].ContainsKey(diffItemId))
                            {
                                parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId].Add(diffItemId, new Dictionary<int, double>());
                            }

                            if (!itemNameById.ContainsKey(percentItemId))
                            {
                                itemNameById.Add(percentItemId, percentItemName);
                            }

                            if (!parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId].ContainsKey(percentItemId))
                            {
                                parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId].Add(percentItemId, new Dictionary<int, double>());
                            }

                            // The base is slot 1 and the compared side is slot diffScenarioShift,
                            // both created in the scenario loop above.
                            var baseData = parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId][parentDBKey + isReverseMutiplier];
                            var compareData = parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId][parentDBKey + (diffScenarioShift * isReverseMutiplier)];
                            var diffData = parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId][diffItemId];
                            var percentData = parentDetailsDataByMeterUnit[itemUnitId][rowScenarioId][percentItemId];

                            // Base and compare values are paired by month key. A month missing on
                            // one side counts as 0.
                            foreach (var dateKey in baseData.Keys.Union(compareData.Keys).ToList())
                            {
                                var baseValue = baseData.ContainsKey(dateKey) ? baseData[dateKey] : 0.0;
                                var compareValue = compareData.ContainsKey(dateKey) ? compareData[dateKey] : 0.0;

                                // Assigned, not added. This runs after every flat config row, so
                                // when several rows share a parent key the last pass leaves the
                                // difference of the full sums. Base 200 and compare 150 give 50
                                // and 0.25; a base within 0.001 of zero gives percent 0.
                                diffData[dateKey] = baseValue - compareValue;
                                percentData[dateKey] = (Math.Abs(baseValue) > 0.001)
                                    ? (baseValue - compareValue) / baseValue
                                    : 0;
                            }
                        }
                        break;
                }
            } // end through all flatconfig item

            // Combined rows only apply to cost reports above meter level with reverse meters,
            // since only there can row keys be negative.
            if (costReport &&
                request.Level != Level.Meter &&
                hasReverseMeters)
            {
                foreach (var unitId in parentDetailsDataByMeterUnit.Keys)
                {
                    // Need to add new rows of "Combined" which is base + reverse
                    if (!combinedDetailDataByMeterUnit.ContainsKey(unitId))
                    {
                        combinedDetailDataByMeterUnit.Add(unitId, new Dictionary<long, DetailStruct>());
                    }

                    // Each negative row key is paired with its positive twin; a reverse row with
                    // no regular row yields no combined row.
                    foreach (long negativeItemId in parentDetailsDataByMeterUnit[unitId].Keys.Where(x => x < 0).ToList())
                    {
                        var positiveItemId = Math.Abs(negativeItemId);

                        if (parentDetailsDataByMeterUnit[unitId].Keys.Contains(positiveItemId))
                        {
                            if (!combinedDetailDataByMeterUnit[unitId].Keys.Contains(positiveItemId))
                            {
                                combinedDetailDataByMeterUnit[unitId].Add(positiveItemId, new DetailStruct());
                            }

                            // The loop variable holds detail item keys; their absolute value finds
                            // the same slot in the regular row, so -71 pairs with 71.
                            foreach (var scenarioId in parentDetailsDataByMeterUnit[unitId][negativeItemId].Keys.ToList())
                            {
                                var id = Math.Abs(scenarioId);

                                if (parentDetailsDataByMeterUnit[unitId][positiveItemId].Keys.Contains(id))
                                {
                                    if (!combinedDetailDataByMeterUnit[unitId][positiveItemId].Keys.Contains(id))
                                    {
                                        combinedDetailDataByMeterUnit[unitId][positiveItemId].Add(id, new Dictionary<int, double>());
                                    }

                                    var reverseMap = parentDetailsDataByMeterUnit[unitId][negativeItemId][scenarioId];
                                    var reverseKeys = reverseMap.Keys.ToList();
                                    var baseMap = parentDetailsDataByMeterUnit[unitId][positiveItemId][id];
                                    var baseKeys = baseMap.Keys.ToList();

                                    // Union of both month sets; a month present on one side counts
                                    // the other side as 0.
                                    var sharedKeys = reverseKeys.Union(baseKeys.Except(reverseKeys));
                                    foreach (var yearMonth in sharedKeys)
                                    {
                                        var reverseValue = reverseKeys.Contains(yearMonth) ? reverseMap[yearMonth] : 0;
                                        // Reverse values are already negative, so the sum is
                                        // regular minus the reverse magnitude: 500 and -120 give
                                        // 380.
                                        var baseValue = (baseKeys.Contains(yearMonth) ? baseMap[yearMonth] : 0) + reverseValue;

                                        if (!combinedDetailDataByMeterUnit[unitId][positiveItemId][id].Keys.Contains(yearMonth))
                                        {
                                            // Keys in the union are distinct, so each month is
                                            // written once per item.
                                            combinedDetailDataByMeterUnit[unitId][positiveItemId][id].Add(yearMonth, baseValue);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Get all events for meters in time range, and assign them to "All Meters" and meters
            var events = ReportServicesUtils.GetEventsByReportRequest(
                request,
                dataStart,
                dataEnd,
                request.ShowEvents,
                request.ShowModifications,
                database as INHibernateDatabase);
            // Events are tagged with their level entity id times ten, which equals the regular
            // parent key of that entity; reverse and combined rows use other keys.
            if (events != null)
            {
                foreach (var eventItem in events)
                {
                    var levelId = 0L;
                    switch (request.Level)
                    {
                        case Level.Project:
                            levelId = (eventItem as ProjectEventItem).Project.Id;
                            break;
                        case Level.Site:
                            levelId = (eventItem as SiteEventItem).Site.Id;
                            break;
                        case Level.Area:
                            levelId = (eventItem as AreaEventItem).Area.Id;
                            break;
                        case Level.Meter:
                            levelId = (eventItem as MeterEventItem).Meter.Id;
                            break;
                    }
                    levelId = levelId * 10;
                    dataSet.EventItems.AddEventItemsRow(eventItem.Date, eventItem.Note, levelId);
                }
            }

            dataSet.EventItems.AcceptChanges();

            // Start at the first data month if the data range is 12 months or less
            var totalDataMonths = dataEnd.Year * 12 + dataEnd.Month - (dataStart.Year * 12 + dataStart.Month) + 1;
            // Data spanning 8 months starts the year at the first data month; more than 12 months
            // uses the project's starting month. With no data the span is negative and the month
            // of DateTime.MaxValue, 12, is used.
            var yearStartMonth = totalDataMonths <= 12 ? dataStart.Month : projectSettings.StartingMonth;

            // Writes the chosen month back to the properties row; AddDetailsData lays out its
            // columns with the same value.
            propertiesRow.StartingMonth = yearStartMonth;
            dataSet.Properties.AcceptChanges();

            foreach (var unitId in parentDetailsDataByMeterUnit.Keys)
            {
                List<long> sortedItemIds = parentDetailsDataByMeterUnit[unitId].Keys.ToList();
                // Orders row keys by magnitude with the positive key first, so 80, -70, 70 becomes
                // 70, -70, 80. Each entity's regular row then comes before its reverse and
                // combined rows.
                sortedItemIds.Sort(
                    delegate (long x, long y)
                    {
                        if (Math.Abs(x) != Math.Abs(y))
                        {
                            return Math.Abs(x).CompareTo(Math.Abs(y));
                        }
                        else if (x < 0 && y > 0)
                        {
                            return 1;
                        }
                        else if (x > 0 && y < 0)
                        {
                            return -1;
                        }
                        else
                        {
                            return Math.Abs(x).CompareTo(Math.Abs(y));
                        }
                    });

                foreach (var itemId in sortedItemIds)
                {
                    // Parent entity id: 70 for regular row 70 and 71 for reverse row -70; combined
                    // rows below use 72. Parent rows are found by this id and unit, so one is
                    // created per id and unit.
                    long parentDBKey = Math.Abs(itemId);
                    if (itemId < 0) parentDBKey++;

                    var parentRow = dataSet.Parent
                        .FirstOrDefault(x => x.EntityId == parentDBKey && x.ReportUnitId == unitId);
                    if (parentRow == null)
                    {
                        // The regular/reverse wording only appears when some meter is reverse.
                        var reversingString = hasReverseMeters
                                ? (itemId < 0 ? LocalizedStrings.ReverseMeters : LocalizedStrings.RegularMeters)
                                : "";
                        // Shared rows are titled with the project name; separated rows use the
                        // name stored under the row key.
                        var parentName = separateById ? itemNameById[itemId] : projectName;

                        parentRow = AddParentRow(
                            unitId,
                            parentDBKey,
                            costReport,
                            isAllSelected,
                            reports.Count,
                            parentName,
                            itemsText,
                            reportScenarioName,
                            reversingString,
                            unitTitlePrefixByMeterUnit[unitId],
                            reportWarningsByMeterUnit[unitId]);
                    }

                    // Fills the detail, chart and difference rows for every item under this row
                    // key.
                    AddDetailsData(parentDetailsDataByMeterUnit[unitId][itemId], yearStartMonth, parentRow);

                    // Add combined rows
                    if (itemId < 0 && costReport && request.Level != Level.Meter && combinedDetailDataByMeterUnit[unitId].ContainsKey(Math.Abs(itemId)))
                    {
                        var positiveItemId = Math.Abs(itemId);
                        // The combined row takes the next id, so 71 becomes 72.
                        parentDBKey++;

                        parentRow = dataSet.Parent
                            .FirstOrDefault(x => x.EntityId == parentDBKey && x.ReportUnitId == unitId);
                        if (parentRow == null)
                        {
                            var reversingString = LocalizedStrings.CombinedValues;
                            var parentName = separateById ? itemNameById[positiveItemId] : projectName;

                            parentRow = AddParentRow(
                                unitId,
                                parentDBKey,
                                costReport,
                                isAllSelected,
                                reports.Count,
                                parentName,
                                itemsText,
                                reportScenarioName,
                                reversingString,
                                unitTitlePrefixByMeterUnit[unitId],
                                reportWarningsByMeterUnit[unitId]);
                        }

                        // Combined maps hold only items present on both the reverse and the
                        // regular side.
                        AddDetailsData(combinedDetailDataByMeterUnit[unitId][positiveItemId], yearStartMonth, parentRow);
                    }
                }
            }

            // Commits the detail rows added through AddDetailsRow and AddDetailsPercentRow.
            dataSet.Details.AcceptChanges();

            return response;
        }

        /// <summary>
        /// Adds one parent row for an id and unit group. A regular/reverse/combined word is
        /// appended in brackets to both the name and the items text. The title uses "Level: name"
        /// when separated by id, else the items text. The short name cuts names of 30 or more
        /// characters to 28 plus "...", so a 40-character name becomes 31 characters.
        /// </summary>
        private static TimeAcrossScenariosReportDataSet.ParentRow AddParentRow(
            long unitId,
            long parentDBKey,
            bool isCostReport,
            bool isAllSelected,
            int selectedItemsCount,
            string parentName,
            string reportItems,
            string reportScenarioTitle,
            string reversingString,
            string utilityName,
            string warnings)
        {
            if (!string.IsNullOrEmpty(reversingString))
            {
                parentName = string.Format("{0} ({1})", parentName, reversingString);
                reportItems = string.Format("{0} ({1})", reportItems, reversingString);
            }

            var reportTitle = string.Format(LocalizedStrings.FormatString_0_1_for_2, reportScenarioTitle, utilityName, (separateById ? String.Format("{0}: {1}", request.Level, parentName) : reportItems));

            // Add warning to the report
            var reportWarning = "";
            // Only non-Actual cost reports with a no-rate flag get a warning. Specific meters
            // chosen at meter level get one wording and anything else the other; the stored
            // per-meter message itself is not shown.
            if (isCostReport &&
                request.ReportScenario != ReportScenarioType.Actual &&
                warnings != "")
            {
                reportWarning = isAllSelected == false &&
                    selectedItemsCount > 0 &&
                    request.Level == Level.Meter
                        ? LocalizedStrings.ReportNoRateWarning3
                        : LocalizedStrings.ReportNoRateWarning2;
            }

            var shortName = parentName.Length < 30 ? parentName : parentName.Substring(0, 28) + "...";
            return dataSet.Parent.AddParentRow(
                parentDBKey,
                parentName,
                shortName,
                unitId,
                utilityName,
                reportTitle,
                reportWarning);
        }

        /// <summary>
        /// Turns one parent row's item map into report-year detail rows. Items run by increasing
        /// key magnitude and months in order. A new detail row starts whenever the report year
        /// changes, and the finished row goes to AddDetailsPercentRow for percent items or
        /// AddDetailsRow otherwise. Monthly chart and difference rows are added as values are
        /// placed.
        /// </summary>
        private static void AddDetailsData(DetailStruct detailsStruct, int startingMonth, TimeAcrossScenariosReportDataSet.ParentRow parentRow)
        {
            int oldDrawingYear = -1;
            // Month that ends the report year: starting month 7 gives 6, starting month 1 gives
            // 12. Later months count toward the next year, so with start 7 a July value of year Y
            // lands in report year Y+1.
            int lastDataMonth = (startingMonth > 1) ? startingMonth - 1 : 12;

            //used to keep the base and target data used to calculate difference percentage
            Dictionary<int, TimeAcrossScenariosReportDataSet.DetailsRow> calcRow = new Dictionary<int, TimeAcrossScenariosReportDataSet.DetailsRow>();
            // Per report year, these hold the detail rows of slot 1 (base) and slot
            // diffScenarioShift (compared); the percent item reads them for its totals.
            Dictionary<int, TimeAcrossScenariosReportDataSet.DetailsRow> diffRow = new Dictionary<int, TimeAcrossScenariosReportDataSet.DetailsRow>();

            long current_case = 0;
            TimeAcrossScenariosReportDataSet.DetailsRow detailsRow = null;

            // Sort the keys of this Dictionary so that the first scenario will always be at top.
            var itemIds = detailsStruct.Keys.ToList<long>();
            itemIds.Sort(delegate (long x, long y)
            {
                return Math.Abs(x).CompareTo(Math.Abs(y));
            });

            // Rebuilt for each parent row and only filled when items are not separated by id; it
            // drives the item colors.
            chartItemNames = new Dictionary<long, string>();
            if (!separateById)
            {
                foreach (KeyValuePair<long, string> itemNames in itemNameById)
                {
                    if (itemIds.Contains(itemNames.Key) && !itemNames.Value.Contains(LocalizedStrings.TimeAcrossScenariosReportServices_GetData_Difference))
                    {
                        chartItemNames.Add(itemNames.Key, itemNames.Value);
                    }
                }
            }
            
            // Reset for each parent row, so totals cover this row's items only.
            grandTotals = new Dictionary<long, double>();
            foreach (long itemId in itemIds)
            {
                if (!grandTotals.ContainsKey(itemId))
                {
                    grandTotals.Add(itemId, 0);
                }

                var detailData = detailsStruct[itemId];

                // Items with no months, such as scenarios with no bills, add no rows.
                if (detailData.Count == 0)
                {
                    continue;
                }

                var rows = detailData.Keys.ToList<int>();

                // Sort unordered rows
                rows.Sort();

                // Clear calcRows and diffRows when a case is gone. This is not perfect but to make sure the result won't
                // be messed up by addition more data to add at the last of this Dictionary by another report scenario.
                long next_case = itemId - (itemId % 10);
                // The group key drops the slot digit and keeps the sign: 73 gives 70, and -73
                // gives -70 because % keeps the sign in C#.
                if (next_case != current_case)
                {
                    calcRow.Clear();
                    diffRow.Clear();
                    current_case = next_case;
                }

                // Years span from the first to the last data month after the same next-year shift;
                // with start month 7, a first key of 100Y+8 gives starting year Y+1. These bounds
                // set the ten-year blocks of yearly output.
                int minRow = rows.Min();
                int startingYear = minRow / 100;
                if (minRow % 100 > lastDataMonth)
                {
                    startingYear++;
                }

                int maxRow = rows.Max();
                int endingYear = maxRow / 100;
                if (maxRow % 100 > lastDataMonth)
                {
                    endingYear++;
                }

                foreach (int row in rows)
                {
                    // org_year keeps the calendar year for chart time keys; base_year is the
                    // report-year label.
                    int base_year = row / 100;
                    int org_year = base_year;
                    int month = row % 100;
                    if (month > lastDataMonth)
                    {
                        base_year++;
                    }

                    // On a year change, the previous row is finished first and a row for the new
                    // year is opened.
                    if (oldDrawingYear != base_year)
                    {
                        if (detailsRow != null)
                        {
                            //percentage difference
                            if (Math.Abs(itemId) % 10 == diffScenarioShift + 2 && itemNameById[itemId].Contains(LocalizedStrings.TimeAcrossScenariosReportServices_GetData_DifferencePercent))
                            {
                                // The yearly percent total is (base - compared)/base over that
                                // year's finished rows, so 1200 and 900 give 0.25; a near-zero
                                // base leaves 0. Both rows for that year must already exist, which
                                // the magnitude sort arranges.
                                if (Math.Abs(calcRow[oldDrawingYear].Total) > 0.001)
                                {
                                    detailsRow.Total = (calcRow[oldDrawingYear].Total - diffRow[oldDrawingYear].Total) / calcRow[oldDrawingYear].Total;
                                }
                                AddDetailsPercentRow(detailsRow, calcRow[oldDrawingYear], diffRow[oldDrawingYear], startingYear, endingYear);
                            }
                            //base and target
                            else
                            {
                                AddDetailsRow(detailsRow, startingYear, endingYear);
                            }
                        }

                        oldDrawingYear = base_year;
                        detailsRow = dataSet.Details.NewDetailsRow();
                        detailsRow.ItemId = itemId;
                        detailsRow.ItemName = itemNameById[itemId];
                        detailsRow.Year = base_year.ToString();
                        detailsRow.Total = 0;
                        detailsRow.ParentRow = parentRow;

                        //base
                        if (Math.Abs(itemId) % 10 == 1)
                        {
                            // The latest row for a year replaces any earlier one in the same
                            // group.
                            if (!calcRow.ContainsKey(base_year))
                            {
                                calcRow.Add(base_year, detailsRow);
                            }
                            else
                            {
                                calcRow[base_year] = detailsRow;
                            }
                        }

                        //target
                        if (Math.Abs(itemId) % 10 == diffScenarioShift)
                        {
                            if (!diffRow.ContainsKey(base_year))
                            {
                                diffRow.Add(base_year, detailsRow);
                            }
                            else
                            {
                                diffRow[base_year] = detailsRow;
                            }
                        }
                    }

                    // Column in report order: with start month 7, July maps to 1 and June to 12;
                    // with start 1, month m maps to m.
                    int monthIndex = 1 + (12 - startingMonth + month) % 12;
                    detailsRow[monthIndex] = detailData[row];
                    // Percent values are not summed into the year Total or the grand total.
                    if (!itemNameById[itemId].Contains(LocalizedStrings.TimeAcrossScenariosReportServices_GetData_DifferencePercent))
                    {
                        detailsRow.Total += (double)detailsRow[monthIndex];
                        grandTotals[itemId] += (double)detailsRow[monthIndex];
                    }

                    // difference rows
                    if (Math.Abs(itemId) % 10 == diffScenarioShift + 1 && itemNameById[itemId].Contains(LocalizedStrings.TimeAcrossScenariosReportServices_GetData_Difference))
                    {
                        // Monthly chart keys use 12*calendar year + month; difference rows use the
                        // shared difference color.
                        dataSet.DiffTable_Monthly.AddDiffTable_MonthlyRow(itemId, itemNameById[itemId], (12 * org_year + month), (double)detailsRow[monthIndex], parentRow, (int)diffScenarioColor);
                        dataSet.DiffTable_Monthly.AcceptChanges();
                    }
                    else if (!itemNameById[itemId].Contains(LocalizedStrings.TimeAcrossScenariosReportServices_GetData_Difference))
                    {
                        //  adding only target to the data
                        var color = getScenarioColorByScenarioName(itemNameById[itemId], itemId);
                        // Other non-difference items take their scenario or item color.
                        dataSet.ChartTable_Monthly.AddChartTable_MonthlyRow(itemId, itemNameById[itemId], (12 * org_year + month), (double)detailsRow[monthIndex], parentRow, (int)color.Value);
                        dataSet.ChartTable_Monthly.AcceptChanges();
                    }
                }

                // Add the row for the last base
                if (detailsRow != null)
                {
                    //difference percentage
                    if (Math.Abs(itemId) % 10 == diffScenarioShift + 2 && itemNameById[itemId].Contains(LocalizedStrings.TimeAcrossScenariosReportServices_GetData_DifferencePercent))
                    {
                        if (Math.Abs(calcRow[oldDrawingYear].Total) > 0.001)
                        {
                            detailsRow.Total = (calcRow[oldDrawingYear].Total - diffRow[oldDrawingYear].Total) / calcRow[oldDrawingYear].Total;
                        }
                        AddDetailsPercentRow(detailsRow, calcRow[oldDrawingYear], diffRow[oldDrawingYear], startingYear, endingYear);
                    }
                    //base and target
                    else
                    {
                        AddDetailsRow(detailsRow, startingYear, endingYear);
                    }
                    // Reset so the next item starts a fresh row instead of finishing this one.
                    detailsRow = null;
                    oldDrawingYear = -1;
                }
            }
        }

        /// <summary>
        /// When separated by id, the color follows the scenario named by the item: the Difference
        /// suffix is stripped and " - " mapped to Minus, a set color wins, else the default palette
        /// at the enum value minus one. Otherwise the item's position in chartItemNames picks the
        /// color setting named position+1, else the default at that position, so the third item
        /// reads setting "3".
        /// </summary>
        private static int? getScenarioColorByScenarioName(string scenarioName, long detailItemId)
        {
            int? color;
            if (separateById)
            {
                string sName = scenarioName.Replace(LocalizedStrings.TimeAcrossScenariosReportServices_GetData_Difference, "").Replace(" - ", "Minus");
                ScenarioType? scenario = getScenarioByName(sName);
                if (scenario != null)
                {
                    color = colorSettingsScenario.FirstOrDefault(x => x.Name == ((ScenarioType)scenario).ToString())?.ColorARGB;
                    if (color == null)
                    {
                        color = ColorUtils.DefaultColorARGB(((int)scenario) - 1);
                    }
                }
                else
                {
                    // A name that maps to no scenario falls back to the entry of scenarioTypes at
                    // index itemId % 10.
                    long scenarioIndex = detailItemId % 10;
                    scenario = scenarioTypes[scenarioIndex];
                    color = colorSettingsScenario.FirstOrDefault(x => x.Name == scenario.ToString())?.ColorARGB;
                    if (color == null)
                    {
                        color = ColorUtils.DefaultColorARGB(((int)scenario) - 1);
                    }
                }
                
            }
            else
            {
                int itemIndex = chartItemNames.Keys.ToList().IndexOf(detailItemId);
                color = colorSettingsItem.FirstOrDefault(x => x.Name == (itemIndex + 1).ToString())?.ColorARGB;
                if (color == null)
                {
                    color = ColorUtils.DefaultColorARGB(itemIndex);
                }
            }
            return color;
        }

        /// <summary>
        /// Completes a non-percent detail row. For the Monthly option it fills the four quarter
        /// sums and adds quarterly chart or difference rows. It then adds the row to Details, and
        /// for the Yearly option it places the year Total in a ten-year row and adds yearly chart
        /// or difference rows.
        /// </summary>
        private static void AddDetailsRow(TimeAcrossScenariosReportDataSet.DetailsRow detailsRow, int dataStartYear, int dataEndYear)
        {
            if (request.DataGroupByOption == DataGroupBy.Monthly)
            {
                // Null months count as 0 in the sum, but a quarter whose three months are all null
                // stays null and is skipped below.
                double quater1 =
                    (detailsRow.IsJanNull() ? 0.0 : detailsRow.Jan) +
                    (detailsRow.IsFebNull() ? 0.0 : detailsRow.Feb) +
                    (detailsRow.IsMarNull() ? 0.0 : detailsRow.Mar);

                if (detailsRow.IsJanNull() && detailsRow.IsFebNull() && detailsRow.IsMarNull())
                {
                    detailsRow.SetQuarter1Null();
                }
                else
                {
                    detailsRow.Quarter1 = quater1;
                }

                double quater2 =
                    (detailsRow.IsAprNull() ? 0.0 : detailsRow.Apr) +
                    (detailsRow.IsMayNull() ? 0.0 : detailsRow.May) +
                    (detailsRow.IsJunNull() ? 0.0 : detailsRow.Jun);
                if (detailsRow.IsAprNull() && detailsRow.IsMayNull() && detailsRow.IsJunNull())
                {
                    detailsRow.SetQuarter2Null();
                }
                else
                {
                    detailsRow.Quarter2 = quater2;
                }

                double quater3 =
                    (detailsRow.IsJulNull() ? 0.0 : detailsRow.Jul) +
                    (detailsRow.IsAugNull() ? 0.0 : detailsRow.Aug) +
                    (detailsRow.IsSepNull() ? 0.0 : detailsRow.Sep);
                if (detailsRow.IsJulNull() && detailsRow.IsAugNull() && detailsRow.IsSepNull())
                {
                    detailsRow.SetQuarter3Null();
                }
                else
                {
                    detailsRow.Quarter3 = quater3;
                }

                double quater4 =
                    (detailsRow.IsOctNull() ? 0.0 : detailsRow.Oct) +
                    (detailsRow.IsNovNull() ? 0.0 : detailsRow.Nov) +
                    (detailsRow.IsDecNull() ? 0.0 : detailsRow.Dec);
                if (detailsRow.IsOctNull() && detailsRow.IsNovNull() && detailsRow.IsDecNull())
                {
                    detailsRow.SetQuarter4Null();
                }
                else
                {
                    detailsRow.Quarter4 = quater4;
                }

                // Quarter time key is 4*year+quarter, so year Y quarter 2 gives 4Y+2; year is the
                // report-year label.
                int year = int.Parse(detailsRow.Year);

                // difference rows
                if (Math.Abs(detailsRow.ItemId) % 10 == diffScenarioShift + 1 && detailsRow.ItemName.Contains(LocalizedStrings.TimeAcrossScenariosReportServices_GetData_Difference))
                {
                    if (!detailsRow.IsQuarter1Null())
                    {
                        dataSet.DiffTable_Quarterly.AddDiffTable_QuarterlyRow(detailsRow.ItemId, detailsRow.ItemName, 4 * year + 1, quater1, detailsRow.ParentRow, (int)diffScenarioColor);
                    }
                    if (!detailsRow.IsQuarter2Null())
                    {
                        dataSet.DiffTable_Quarterly.AddDiffTable_QuarterlyRow(detailsRow.ItemId, detailsRow.ItemName, 4 * year + 2, quater2, detailsRow.ParentRow, (int)diffScenarioColor);
                    }
                    if (!detailsRow.IsQuarter3Null())
                    {
                        dataSet.DiffTable_Quarterly.AddDiffTable_QuarterlyRow(detailsRow.ItemId, detailsRow.ItemName, 4 * year + 3, quater3, detailsRow.ParentRow, (int)diffScenarioColor);
                    }
                    if (!detailsRow.IsQuarter4Null())
                    {
                        dataSet.DiffTable_Quarterly.AddDiffTable_QuarterlyRow(detailsRow.ItemId, detailsRow.ItemName, 4 * year + 4, quater4, detailsRow.ParentRow, (int)diffScenarioColor);
                    }
                    dataSet.DiffTable_Quarterly.AcceptChanges();
                }
                // don't add difference tuple for chart
                else if (!detailsRow.ItemName.Contains(LocalizedStrings.TimeAcrossScenariosReportServices_GetData_Difference))
                {
                    //  adding only target to the data
                    var color = getScenarioColorByScenarioName(detailsRow.ItemName, detailsRow.ItemId);
                    if (!detailsRow.IsQuarter1Null())
                    {
                        dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(detailsRow.ItemId, detailsRow.ItemName, 4 * year + 1, quater1, detailsRow.ParentRow, (int)color);
                    }
                    if (!detailsRow.IsQuarter2Null())
                    {
                        dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(detailsRow.ItemId, detailsRow.ItemName, 4 * year + 2, quater2, detailsRow.ParentRow, (int)color);
                    }
                    if (!detailsRow.IsQuarter3Null())
                    {
                        dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(detailsRow.ItemId, detailsRow.ItemName, 4 * year + 3, quater3, detailsRow.ParentRow, (int)color);
                    }
                    if (!detailsRow.IsQuarter4Null())
                    {
                        dataSet.ChartTable_Quarterly.AddChartTable_QuarterlyRow(detailsRow.ItemId, detailsRow.ItemName, 4 * year + 4, quater4, detailsRow.ParentRow, (int)color);
                    }
                    dataSet.ChartTable_Quarterly.AcceptChanges();
                }
            }
            dataSet.Details.AddDetailsRow(detailsRow);

            if (request.DataGroupByOption == DataGroupBy.Yearly)
            {
                int year = int.Parse(detailsRow.Year);
                // Years are grouped in blocks of ten from the first data year: with start Y0, year
                // Y0+12 gives block start Y0+10 and column 4. The block end is cut at the last
                // data year.
                int decadeIndex = (year - dataStartYear) / 10;
                int decadeStartYear = dataStartYear + decadeIndex * 10;
                int decadeEndYear = Math.Min(decadeStartYear + 9, dataEndYear);
                int decadeYearIndex = year - decadeStartYear + 2;
                // A ten-year row is reused per parent, block start and item, so the years of one
                // block share one row.
                var row = dataSet.Details_Yearly
                        .FirstOrDefault(x => x.Parent_Id == detailsRow.ParentRow.Id &&
                                              x.StartYear == decadeStartYear &&
                                              x.ItemId == detailsRow.ItemId);
                if (row == null)
                {
                    row = dataSet.Details_Yearly.NewDetails_YearlyRow();
                    row.StartYear = decadeStartYear;
                    row.EndYear = decadeEndYear;
                    row.ItemId = detailsRow.ItemId;
                    row.ItemName = detailsRow.ItemName;
                    row.ParentRow = detailsRow.ParentRow;
                    dataSet.Details_Yearly.AddDetails_YearlyRow(row);
                }
                // Only the last block, whose end is the last data year, gets the item's grand
                // total.
                row[decadeYearIndex] = detailsRow.Total;
                if (decadeEndYear == dataEndYear)
                {
                    row.Total = grandTotals[detailsRow.ItemId];
                }
                

                // difference rows
                if (Math.Abs(detailsRow.ItemId) % 10 == diffScenarioShift + 1 && detailsRow.ItemName.Contains(LocalizedStrings.TimeAcrossScenariosReportServices_GetData_Difference))
                {
                    if (!detailsRow.IsTotalNull())
                    {
                        // Yearly chart and difference keys are the report year itself.
                        dataSet.DiffTable_Yearly.AddDiffTable_YearlyRow(detailsRow.ItemId, detailsRow.ItemName, year, detailsRow.Total, detailsRow.ParentRow, (int)diffScenarioColor);
                    }
                    dataSet.DiffTable_Yearly.AcceptChanges();
                }
                // don't add difference tuple for chart
                else if (!detailsRow.ItemName.Contains(LocalizedStrings.TimeAcrossScenariosReportServices_GetData_Difference))
                {
                    //  adding only target to the data
                    var color = getScenarioColorByScenarioName(detailsRow.ItemName, detailsRow.ItemId);
                    if (!detailsRow.IsTotalNull())
                    {
                        dataSet.ChartTable_Yearly.AddChartTable_YearlyRow(detailsRow.ItemId, detailsRow.ItemName, year, detailsRow.Total, detailsRow.ParentRow, (int)color);
                    }
                    dataSet.ChartTable_Quarterly.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Completes a percent detail row from base row A and compared row B of the same year. Each
        /// quarter is |(A-B)/A|, null if either quarter is null, and 0 when A's quarter is within
        /// 0.001 of zero, so 400 and 300 give 0.25. The row is added to Details, and for the Yearly
        /// option its Total goes into the ten-year row.
        /// </summary>
        private static void AddDetailsPercentRow(TimeAcrossScenariosReportDataSet.DetailsRow detailsRow, TimeAcrossScenariosReportDataSet.DetailsRow detailsRowA, TimeAcrossScenariosReportDataSet.DetailsRow detailsRowB, int dataStartYear, int dataEndYear)
        {
            if (request.DataGroupByOption == DataGroupBy.Monthly)
            {
                if (detailsRowA.IsQuarter1Null() || detailsRowB.IsQuarter1Null())
                {
                    detailsRow.SetQuarter1Null();
                }
                else if (Math.Abs(detailsRowA.Quarter1) > 0.001)
                {
                    detailsRow.Quarter1 = Math.Abs((detailsRowA.Quarter1 - detailsRowB.Quarter1) / detailsRowA.Quarter1);
                }
                else
                {
                    detailsRow.Quarter1 = 0;
                }

                if (detailsRowA.IsQuarter2Null() || detailsRowB.IsQuarter2Null())
                {
                    detailsRow.SetQuarter2Null();
                }
                else if (Math.Abs(detailsRowA.Quarter2) > 0.001)
                {
                    detailsRow.Quarter2 = Math.Abs((detailsRowA.Quarter2 - detailsRowB.Quarter2) / detailsRowA.Quarter2);
                }
                else
                {
                    detailsRow.Quarter2 = 0;
                }

                if (detailsRowA.IsQuarter3Null() || detailsRowB.IsQuarter3Null())
                {
                    detailsRow.SetQuarter3Null();
                }
                else if (Math.Abs(detailsRowA.Quarter3) > 0.001)
                {
                    detailsRow.Quarter3 = Math.Abs((detailsRowA.Quarter3 - detailsRowB.Quarter3) / detailsRowA.Quarter3);
                }
                else
                {
                    detailsRow.Quarter3 = 0;
                }

                if (detailsRowA.IsQuarter4Null() || detailsRowB.IsQuarter4Null())
                {
                    detailsRow.SetQuarter4Null();
                }
                else if (Math.Abs(detailsRowA.Quarter4) > 0.001)
                {
                    detailsRow.Quarter4 = Math.Abs((detailsRowA.Quarter4 - detailsRowB.Quarter4) / detailsRowA.Quarter4);
                }
                else
                {
                    detailsRow.Quarter4 = 0;
                }
            }
            // The row is added before the yearly step, which links the ten-year row to the same
            // parent row.
            dataSet.Details.AddDetailsRow(detailsRow);

            if (request.DataGroupByOption == DataGroupBy.Yearly)
            {
                int year = int.Parse(detailsRow.Year);
                int decadeIndex = (year - dataStartYear) / 10;
                int decadeStartYear = dataStartYear + decadeIndex * 10;
                int decadeEndYear = Math.Min(decadeStartYear + 9, dataEndYear);
                int decadeYearIndex = year - decadeStartYear + 2;
                var row = dataSet.Details_Yearly
                        .FirstOrDefault(x => x.Parent_Id == detailsRow.ParentRow.Id &&
                                              x.StartYear == decadeStartYear &&
                                              x.ItemId == detailsRow.ItemId);
                if (row == null)
                {
                    row = dataSet.Details_Yearly.NewDetails_YearlyRow();
                    row.StartYear = decadeStartYear;
                    row.EndYear = decadeEndYear;
                    row.ItemId = detailsRow.ItemId;
                    row.ItemName = detailsRow.ItemName;
                    row.ParentRow = detailsRow.ParentRow;
                    dataSet.Details_Yearly.AddDetails_YearlyRow(row);
                }
                row[decadeYearIndex] = detailsRow.Total;
                if (decadeEndYear == dataEndYear)
                {
                    // The keys of the base and compared items are rebuilt from the percent key:
                    // -74 with shift 2 gives -71 and -72, and 74 gives 71 and 72.
                    long baseKey = (detailsRow.ItemId  - (detailsRow.ItemId  % 10)) + Math.Sign(detailsRow.ItemId);
                    long diffKey = baseKey + (diffScenarioShift - 1) * Math.Sign(detailsRow.ItemId);
                    // The grand percent is taken from the base slot (x1) and the compared slot.
                    // There is no guard against a zero base total here.
                    row.Total = (grandTotals[baseKey] - grandTotals[diffKey]) / grandTotals[baseKey];
                }
            }
        }

        /// <summary>
        /// Turns a caption back into a ScenarioType. Custom target names, then their short titles,
        /// are replaced by Target or Target2, first match only. The text is then compared with each
        /// enum name and display attribute; the localized preliminary baseline text is also
        /// accepted, and anything else gives null.
        /// </summary>
        private static ScenarioType? getScenarioByName(string name)
        {
            // Map custom target names back to the scenario names
            if (projectSettings.IsMultipleTargetsEnabled)
            {
                string shortTitle1 = ShortTitle(projectSettings.Target1Name);
                string shortTitle2 = ShortTitle(projectSettings.Target2Name);
                if (name.Contains(projectSettings.Target1Name))
                {
                    name = name.Replace(projectSettings.Target1Name, "Target");
                }
                else if (name.Contains(projectSettings.Target2Name))
                {
                    name = name.Replace(projectSettings.Target2Name, "Target2");
                }
                else if (name.Contains(shortTitle1))
                {
                    name = name.Replace(shortTitle1, "Target");
                }
                else if (name.Contains(shortTitle2))
                {
                    name = name.Replace(shortTitle2, "Target2");
                }
            }
            foreach (ScenarioType scenario in Enum.GetValues(typeof(ScenarioType)))
            {
                if (scenario.ToString() == name || scenario.GetDisplayAttribute() == name)
                    return scenario;
            }

            if(name == LocalizedStrings.String_PrelimBaseline)
                return ScenarioType.PreliminaryBaseline;

            return null;
        }

        /// <summary>
        /// Filters a bill by the request's date option. AllBills passes every bill. LastMonths
        /// keeps bills after the last bill month minus MonthCount, so MonthCount 12 with last month
        /// L keeps L-11 to L. Any other option keeps bills between the request start and end months
        /// inclusive.
        /// </summary>
        private static bool IsBillIncluded(int lastBillYearMonth, int periodStartMonth, int periodEndMonth, CalculatedBillRow bill, TimeAcrossScenariosReportDataRequest request)
        {
            int billYearMonth = 12 * bill.Year + (int)bill.Month;

            if (request.DateRangeOption == DateRangeParameterOption.AllBills)
            {
                return true;
            }
            else if (request.DateRangeOption == DateRangeParameterOption.LastMonths)
            {
                return billYearMonth > (lastBillYearMonth - request.MonthCount);
            }
            else
            {
                return periodStartMonth <= billYearMonth && billYearMonth <= periodEndMonth;
            }
        }

        /// <summary>
        /// Shortens a target name for labels: names over 10 characters that contain a space are cut
        /// at the first space, so "Energy Savings Goal" becomes "Energy". Shorter names stay whole,
        /// and blank input gives an empty string.
        /// </summary>
        private static string ShortTitle(string title)
        {
            if (string.IsNullOrWhiteSpace(title))
            {
                return string.Empty;
            }

            // Leading spaces are trimmed first so the cut cannot land at index 0.
            title = title.TrimStart();
            int indx = title.IndexOf(' ');
            return title.Length > 10 && indx >= 0 ? title.Substring(0, indx) : title;
        }

    }
}
