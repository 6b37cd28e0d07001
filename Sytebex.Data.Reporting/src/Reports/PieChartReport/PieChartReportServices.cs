/*
 * Builds the data set for a pie-chart report that breaks cost or energy use down by utility type,
 * per project or per selected site or area. GetData reads the flat configuration rows for the
 * request, adds up each row's included bills into a dictionary keyed by utility and parent, and
 * then writes one Parent row per group and one Utility row per utility. The static kBtu_Unit field
 * is reset on every GetData call before any bill is converted. SetUtilityPercetage runs last and
 * fills each utility's share of its parent's total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Repository;
using Sytebex.UI.Infrastructure.Utils;
using Sytebex.Data.Model.Enums;
using Sytebex.Data.Resources;


namespace Sytebex.Data.Reporting.Reports.PieChartReport
{
    public static class PieChartReportServices
    {
        /// <summary>
        /// Static and shared across calls, so a GetData call always reloads it before its bill loop
        /// reads the multiplier.
        /// </summary>
        static Unit kBtu_Unit;

        /// <summary>
        /// Composite dictionary key with value equality on both ids, so rows with the same utility
        /// under the same parent add into one entry.
        /// </summary>
        private class UtilityKey
        {
            public long Utility_Id { get; set; }
            public long Parent_Id { get; set; }

            public override int GetHashCode()
            {
                return Utility_Id.GetHashCode() ^ Parent_Id.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                if (obj is PieChartReportServices.UtilityKey)
                {
                    var q = (PieChartReportServices.UtilityKey)obj;
                    return Utility_Id == q.Utility_Id && Parent_Id == q.Parent_Id;
                }
                return false;
            }

        }

        /// <summary>
        /// Running sums for one utility, parent and consumption unit. In consumption mode, Cost
        /// holds the kBtu-equivalent total rather than money.
        /// </summary>
        private class UsageAndCost
        {
            public double Cost { get; set; }
            public double Demand { get; set; }
            public double Usage { get; set; }
        }

        public static PieChartReportDataResponse GetData(PieChartReportDataRequest request, IDatabase database, IRepository repository)
        {
            var currentProject = ReportServicesUtils.GetCurrentProject(repository);
            var projectSettings = currentProject.ProjectSettings;
            string projectNameText = currentProject != null ? currentProject.Name : "?";

            var response = new PieChartReportDataResponse
            {
                DataRequest = request,
                DataSet = new PieChartReportDataSet(),
                ProjectSettings = projectSettings
            };


            var typedDataSet = response.DataSet as PieChartReportDataSet;

            // Maps each utility and parent pair to totals kept separately per consumption unit
            // string.
            var dict = new Dictionary<UtilityKey, Dictionary<string, UsageAndCost>> { };

            bool isCostNotUsage = request.CostOrConsumption == "Cost";
            bool isShowProjectLevelSummary = request.Level == Level.Project;
            // A null or empty Ids list means no particular children were picked, and the title
            // then says " ALL".
            bool isShowAllChildren = request.Ids == null || request.Ids.Count == 0;
            bool isShowChildLevelSummary = request.SeparateById;

            string groupByString = ReportServicesUtils.GetDisplayAttribute(isShowChildLevelSummary ? request.Level : Level.Project);

            var colorSettingsList = ReportServicesUtils.GetColorSettings(repository, ColorItemType.Utility);

            kBtu_Unit = ReportServicesUtils.GetUnit(ReportServicesUtils.KBTU_ID, (INHibernateDatabase)database);

            string title = isCostNotUsage ? LocalizedStrings.Cost : LocalizedStrings.PieChartReportServices_GetData_Consumption;
            title += string.Format(" {0}{1}{2}", LocalizedStrings.PieChartReportServices_GetData__Summary_by_Utility_Type_for_Project__, System.Environment.NewLine, projectNameText);
            string axeText = isCostNotUsage ? LocalizedStrings.Cost : LocalizedStrings.PieChartReportServices_GetData_Combined_Usage;
            string chartLegendText = isCostNotUsage ? "" : "Equiv-kBtu";
            string descriptionText = LocalizedStrings.PieChartReportServices_GetData_This_report_displays_;
            Sytebex.Data.Reporting.Services.ServicesHelper.SetYtdRequestDate(request, projectSettings);
            descriptionText += ReportServicesUtils.MakeBillsDateRangeString(request.DateRangeOption, request.MonthCount, request.StartDate, request.EndDate);

            try
            {
                if (!isShowProjectLevelSummary && !isShowChildLevelSummary)
                {
                    title += string.Format("{0}{1}:{2}", System.Environment.NewLine, request.Level, isShowAllChildren ? " ALL" : "");
                }

                // Here list is used to avoid duplicate sites or areas. 
                // For example request.Level is Area and selected one building with 2 areas.
                // Exception: region case
                List<string> names = new List<string>();

                // At project level an empty id list is passed, so the query isn't narrowed to
                // selected ids.
                var flatConfigRows = ReportServicesUtils.QueryFlatConfig(request.Level,
                                                                         isShowProjectLevelSummary ? new List<long>() : request.Ids,
                                                                         database,
                                                                         null);

                foreach (var flatConfigRow in flatConfigRows)
                {
                    // Only the case with specific ids and no split adds the distinct area or site
                    // names to the title. The names list stops a name from being added twice when
                    // several rows share it.
                    if (!isShowProjectLevelSummary && !isShowChildLevelSummary && !isShowAllChildren)
                    {
                        string part = request.Level == Level.Area ? flatConfigRow.AreaName :
                                    request.Level == Level.Site ? flatConfigRow.SiteName : "";
                        if (part != "" && !names.Contains(part))
                        {
                            title += (names.Count == 0 ? " " : ", ") + part;
                            names.Add(part);
                        }
                    }

                    // With SeparateById, rows group under their site or area id, and for other
                    // levels under the project. Without it, every row falls under the single
                    // project parent.
                    long id = isShowChildLevelSummary ? request.Level == Level.Site ? flatConfigRow.SiteId : request.Level == Level.Area ? flatConfigRow.AreaId : currentProject.Id : currentProject.Id;
                    string name = isShowChildLevelSummary ? request.Level == Level.Site ? flatConfigRow.SiteName : request.Level == Level.Area ? flatConfigRow.AreaName : projectNameText : projectNameText;
                    // Names of 30 or more characters are cut to 28 characters plus "...". For
                    // example, a 40-character name becomes 31 characters.
                    string shortName = name.Length < 30 ? name : name.Substring(0, 28) + "...";

                    // Several config rows can map to the same parent, so the row is added only the
                    // first time its id appears.
                    if (!typedDataSet.Parent.Rows.Contains(id))
                    {
                        typedDataSet.Parent.AddParentRow(id, name, shortName);
                    }

                    var utilityKey = new UtilityKey { Utility_Id = flatConfigRow.UtilityId, Parent_Id = id };

                    if (!dict.ContainsKey(utilityKey))
                    {
                        dict.Add(utilityKey, new Dictionary<string, UsageAndCost> { });
                    }

                    if (!dict[utilityKey].ContainsKey(flatConfigRow.ConsumptionUnit))
                    {
                        dict[utilityKey].Add(flatConfigRow.ConsumptionUnit, new UsageAndCost { Cost = 0, Demand = 0, Usage = 0 });
                    }

                    // Reverse rows subtract their bills from the totals instead of adding them.
                    double multiplier = flatConfigRow.IsReverse ? -1 : 1;
                    var bills = ReportServicesUtils.QueryCalculatedMeterBills(flatConfigRow.Id, ScenarioType.Actual, request, database);
                    // Encodes the last bill's month as 12*Year+Month. For March 2023 that is
                    // 12*2023+3 = 24279. With no bills the value is Int32.MaxValue, and
                    // IsBillIncluded uses it to filter.
                    int lastBillYearMonth = bills.Count > 0 ? 12 * bills[bills.Count - 1].Year + bills[bills.Count - 1].Month : Int32.MaxValue;
                    foreach (var b in bills.Where(x => ReportServicesUtils.IsBillIncluded(lastBillYearMonth, x, request)))
                    {
                        double cosmun = b.TotalConsumption.HasValue ? UnitConversionHelpers.ConvertToDisplay(b.TotalConsumption.Value, flatConfigRow.ConsumptionUnitMultiplier) : 0;
                        double denmun = b.MaxDemand.HasValue ? UnitConversionHelpers.ConvertToDisplay(b.MaxDemand.Value, flatConfigRow.DemandUnitMultiplier) : 0;
                        // In cost mode the bill cost is added. Otherwise the display consumption
                        // is scaled back by the row's unit multiplier and then converted with the
                        // kBtu unit's multiplier, so different utilities can be compared on the
                        // same pie.
                        dict[utilityKey][flatConfigRow.ConsumptionUnit].Cost += multiplier * (isCostNotUsage
                            ? b.TotalCost
                            : UnitConversionHelpers.ConvertToDisplay(cosmun * flatConfigRow.ConsumptionUnitMultiplier, kBtu_Unit.Multiplier));
                        dict[utilityKey][flatConfigRow.ConsumptionUnit].Demand += multiplier * denmun;
                        dict[utilityKey][flatConfigRow.ConsumptionUnit].Usage += multiplier * cosmun;
                    }
                }
            }
            finally
            {
                // Placed in finally so the properties row with title and texts is written even
                // when the query or bill loop throws. The exception still propagates.
                typedDataSet.Properties.AddPropertiesRow(projectNameText, "", "", title, descriptionText, axeText, chartLegendText, groupByString, isCostNotUsage);
            }

            if (dict.Count > 0)
            {
                int utilityId = 0;
                foreach (KeyValuePair<UtilityKey, Dictionary<string, UsageAndCost>> pair in dict)
                {
                    // The parent row always exists here, because it was added in the same loop
                    // iteration that created this dictionary key.
                    PieChartReportDataSet.ParentRow parentRow = (PieChartReportDataSet.ParentRow)typedDataSet.Parent.Rows.Find(pair.Key.Parent_Id);
                    // The utility id is cast directly to UtilityType to get its display name,
                    // which is also the key used to look up colour settings.
                    string utilityName = ReportServicesUtils.GetDisplayAttribute((UtilityType)pair.Key.Utility_Id);
                    double cost = 0;
                    double usage = 0;
                    string consumptionUnit = null;
                    // Cost and usage are added up across all unit entries for this utility. The
                    // unit shown is the first non-empty key met in enumeration order.
                    foreach (KeyValuePair<string, UsageAndCost> pair2 in pair.Value)
                    {
                        cost += pair2.Value.Cost;
                        usage += pair2.Value.Usage;
                        if (string.IsNullOrEmpty(consumptionUnit))
                        {
                            consumptionUnit = pair2.Key;
                        }
                    }

                    var cSettings = colorSettingsList.FirstOrDefault(x => x.Name == utilityName);

                    var colorARGB = cSettings != null ? cSettings.ColorARGB : (int?)null;
                    // With no configured colour, a default is chosen from the running row index,
                    // so each utility row that falls back gets the index-based colour.
                    if (!colorARGB.HasValue)
                        colorARGB = ColorUtils.DefaultColorARGB(utilityId);
                    // utilityId is incremented after use, so row ids run 0, 1, 2… in dictionary
                    // enumeration order.
                    typedDataSet.Utility.AddUtilityRow(
                        utilityId++,
                        utilityName,
                        usage,
                        consumptionUnit,
                        cost,
                        0,
                        parentRow,
                        colorARGB.Value);

                    typedDataSet.Utility.AcceptChanges();
                }

            }

            SetUtilityPercetage(typedDataSet);

            return response;
        }

        /// <summary>
        /// Sets each utility row's Percent to its share of the Cost total of the rows under the
        /// same parent. In consumption mode Cost holds kBtu, so the shares are energy shares.
        /// </summary>
        private static void SetUtilityPercetage(PieChartReportDataSet dataSet)
        {
            // Leaves an empty data set untouched when no parents or no utility rows were produced.
            if (dataSet.Parent.Rows.Count == 0) return; // for lot of blank pages

            if ((dataSet.Utility.Rows.Count) == 0) return; //empty dataSet for too much blank pages

            foreach (PieChartReportDataSet.ParentRow pRow in dataSet.Parent.Rows)
            {
                // First pass over all utility rows to total the cost for this parent. Example:
                // costs 30 and 70 give a total of 100.
                double parentCostSum = 0;
                foreach (PieChartReportDataSet.UtilityRow uRow in dataSet.Utility.Rows)
                {
                    if (uRow.Parent_Id == pRow.Id)
                        parentCostSum += uRow.Cost;
                }

                foreach (PieChartReportDataSet.UtilityRow uRow in dataSet.Utility.Rows)
                {
                    if (uRow.Parent_Id == pRow.Id)
                    {
                        // With the total of 100, the rows get 30 and 70. A parent whose total is
                        // zero gives NaN or infinity from double division.
                        uRow.Percent = 100 * (uRow.Cost / parentCostSum);
                        uRow.AcceptChanges();
                    }
                }
            }
        }
    }
}
