/*
 * Builds the building breakout report data set, which gives one detail row for each aggregation
 * (area or site) and utility name. GetData sets the report title and date-range subtitle, then
 * works out the quantity label and unit from the request's TOU type, TOU period and quantity unit.
 * It reads the flat configuration rows for the requested items, fetches the actual calculated
 * bills for each row and adds each included bill's quantity and cost into nested dictionaries
 * keyed by aggregation id and then utility name. A final pass turns those totals into rows, each
 * with the utility's share of its aggregation's cost and its cost per unit of quantity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.Queries;
using FlatConfigQuery = Sytebex.Data.Reporting.Queries.FlatConfigQuery;
using Sytebex.Data.Reporting.Services;
using LocalizedStrings = Sytebex.Data.Resources.LocalizedStrings;

namespace Sytebex.Data.Reporting.Reports.BuildingBreakoutReport
{
    public static class BuildingBreakoutReportServices
    {
        /// <summary>
        /// Both kBtu units are assigned on every GetData call and are read in the bill loop
        /// whenever the request has no quantity unit.
        /// </summary>
        private static Unit kBtu_Unit;
        private static Unit kBtuh_Unit;

        public static BuildingBreakoutReportDataResponse GetData(BuildingBreakoutReportDataRequest request, 
			IDatabase database, IRepository repository)
        {
            BuildingBreakoutReportDataResponse response = new BuildingBreakoutReportDataResponse
            {
                DataRequest = request,
                DataSet = new BuildingBreakoutReportDataSet()
            };
            BuildingBreakoutReportDataSet dataset = response.DataSet as BuildingBreakoutReportDataSet;

            Model.Project project = ReportServicesUtils.GetCurrentProject(repository);
            ProjectSettings projectSettings = project.ProjectSettings;
            response.ProjectSettings = projectSettings;

            string projectName = project != null ? project.Name : "?";

            #region Misc
            // Properties
            string reportTitle = LocalizedStrings.BuildingBreakoutReportServices_GetData_Building_Report_for_Project + projectName;
            string subTitle = LocalizedStrings.BuildingBreakoutReportServices_GetData_This_report_displays;
            // Runs before the subtitle and bill queries read the request's date fields.
            ServicesHelper.SetYtdRequestDate(request, projectSettings);
            subTitle += ReportServicesUtils.MakeBillsDateRangeString(request.DateRangeOption, request.MonthCount, request.StartDate, request.EndDate);
            dataset.Properties.AddPropertiesRow(projectName, "", "", reportTitle, subTitle);

            // Local variables
            Dictionary<long, string> aggregationIdToName = new Dictionary<long, string>();
            Dictionary<string, string> utilityNameToUnit = new Dictionary<string, string>();
            Dictionary<long, double> aggregationIdToTotalQuantityOrCost = new Dictionary<long, double>();
            Dictionary<long, Dictionary<string, double>> UtilityIdToQuantity = new Dictionary<long, Dictionary<string, double>>();
            Dictionary<long, Dictionary<string, double>> UtilityIdToCost = new Dictionary<long, Dictionary<string, double>>();
            kBtu_Unit = ReportServicesUtils.GetUnit(ReportServicesUtils.KBTU_ID, (INHibernateDatabase)database);
            kBtuh_Unit = ReportServicesUtils.GetUnit(ReportServicesUtils.KBTUH_ID, (INHibernateDatabase)database);

            // Headers
            string Quantity_Header = string.Format(LocalizedStrings.__Cost, request.CostOption.ToString());

            // Units
            string QuantityName = LocalizedStrings.PieChartReportServices_GetData_Consumption;
            // A null quantity unit means values are reported in kBtu. A unit with Id > 0 uses that
            // unit's name. Any other unit leaves "", so each utility later takes its meter's own
            // default unit name.
            string Quantity_Unit = request.QuantityUnit == null ? LocalizedStrings.UnitName_kBtu : request.QuantityUnit.Id > 0 ? request.QuantityUnit.Name : "";
            if (request.QuantityTouType == TouType.Demand)
            {
                QuantityName = request.QuantityTouType.ToString();
                Quantity_Unit = request.QuantityUnit == null ? LocalizedStrings.UnitName_kBtuh : request.QuantityUnit.Id > 0 ? request.QuantityUnit.Name : "";
            }
            // Any period other than SumMax is appended to the label in parentheses.
            if (request.TouPeriod != TouPeriod.SumMax)
            {
                QuantityName = string.Format("{0} ({1})", QuantityName, request.TouPeriod.ToString());
            }

            // Utility Types
            UtilityType? utilityType = null;
            // A positive UtilityId narrows the configuration query to that utility's type.
            // Otherwise null is passed and no type filter is given.
            if (request.UtilityId > 0)
            {
                Utility utility = ServicesHelper.GetUtilityById(repository, request.UtilityId);
                if (utility != null)
                {
                    utilityType = utility.UtilityType;
                }
            }
            #endregion
            // Each flat row's Id is used to query its calculated bills, and the row's area or site
            // is the aggregation key chosen by AggregationLevel.
            foreach (FlatConfigQuery.FlatConfigRow flat in ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database, null, utilityType, null))
            {
                // Rows flagged IsReverse are subtracted from the totals: both quantity and cost
                // are multiplied by -1.
                double factor = flat.IsReverse ? -1.0 : 1.0;
                long AggregationId = request.AggregationLevel == Level.Area ? flat.AreaId : flat.SiteId;
                string AggregationName = request.AggregationLevel == Level.Area ? flat.AreaName : flat.SiteName;
                List<CalculatedBillRow> calculatedBills = ReportServicesUtils.QueryCalculatedMeterBills(flat.Id, ScenarioType.Actual, request, database);

                // Check YTD
                int lastbillyearmonth = calculatedBills.Count > 0 ? 12 * calculatedBills[calculatedBills.Count - 1].Year + calculatedBills[calculatedBills.Count - 1].Month : int.MaxValue;
                string defaultUnit = request.QuantityTouType == TouType.Demand ? flat.DemandUnit : flat.ConsumptionUnit;
                // Loop over list of bills
                for (int i = 0; i < calculatedBills.Count; i++)
                {
                    CalculatedBillRow bill = calculatedBills[i];
                    double rawQuantity;
                    if (request.QuantityTouType == TouType.Demand)
                    {
                        double quantity = bill.Demand(request.TouPeriod) ?? 0;
                        // With no requested unit the demand is converted with the kBtuh
                        // multiplier; otherwise the meter's own demand unit multiplier is used.
                        rawQuantity = request.QuantityUnit == null ? quantity.ConvertToDisplay(kBtuh_Unit.Multiplier) : quantity.ConvertToDisplay(flat.DemandUnitMultiplier);
                    }
                    else
                    {
                        double quantity = bill.Consumption(request.TouPeriod) ?? 0;
                        rawQuantity = request.QuantityUnit == null ? quantity.ConvertToDisplay(kBtu_Unit.Multiplier) : quantity.ConvertToDisplay(flat.ConsumptionUnitMultiplier);
                    }
                    if (ReportServicesUtils.IsBillIncluded(lastbillyearmonth, bill, request))
                    {
                        // Dictionaries
                        string utilityName = flat.UtilityName;
                        // The first unit recorded for a utility name is kept. Later meters of the
                        // same utility with a different default unit don't change it.
                        if (!utilityNameToUnit.ContainsKey(utilityName))
                        {
                            utilityNameToUnit.Add(
                                utilityName, 
                                Quantity_Unit == "" ? defaultUnit : Quantity_Unit);
                        }
                        // The four per-aggregation entries are created together, so later indexing
                        // by AggregationId in any of them can't miss.
                        if (!aggregationIdToName.ContainsKey(AggregationId))
                        {
                            aggregationIdToName.Add(AggregationId, AggregationName);
                            aggregationIdToTotalQuantityOrCost.Add(AggregationId, 0);
                            UtilityIdToQuantity.Add(AggregationId, new Dictionary<string, double>());
                            UtilityIdToCost.Add(AggregationId, new Dictionary<string, double>());
                        }
                        // A utility's quantity and cost entries are also created as a pair,
                        // starting at zero.
                        if (!UtilityIdToQuantity[AggregationId].ContainsKey(utilityName))
                        {
                            UtilityIdToQuantity[AggregationId].Add(utilityName, 0);
                            UtilityIdToCost[AggregationId].Add(utilityName, 0);
                        }
                        double cost = ReportServicesUtils.CostByCostOption(bill, request.CostOption, request.TouPeriod);
                        // Quantity is added only when the bill has a value for the reported
                        // quantity (demand or consumption); cost is added either way, so a bill
                        // without that value adds cost but no quantity.
                        if ((request.QuantityTouType == TouType.Demand ? bill.Demand(request.TouPeriod) : bill.Consumption(request.TouPeriod)).HasValue)
                        {
                            UtilityIdToQuantity[AggregationId][utilityName] += factor * rawQuantity;
                        }
                        UtilityIdToCost[AggregationId][utilityName] += factor * cost;
                        // The aggregation total adds cost only, so the percentage computed below
                        // is a share of cost.
                        aggregationIdToTotalQuantityOrCost[AggregationId] += factor * cost;
                    }
                }
            }
            // UtilityIdToQuantity and UtilityIdToCost hold the same aggregation ids and utility
            // names, so the lookups in this loop find their keys.
            foreach (long aggregationId in UtilityIdToQuantity.Keys)
            {
                Dictionary<string, double> utilityQuantityDictionary = UtilityIdToQuantity[aggregationId];
                Dictionary<string, double> utilityCostDictionary = UtilityIdToCost[aggregationId];
                foreach (string utilityName in utilityQuantityDictionary.Keys)
                {
                    // The utility's cost divided by its aggregation's total cost: 250 out of 1000
                    // gives 0.25. If the absolute total is 0.01 or less, the percentage is set to
                    // zero so it doesn't divide by a near-zero total.
                    decimal costablePercentage = Math.Abs(aggregationIdToTotalQuantityOrCost[aggregationId]) > 0.01 ? (decimal)(utilityCostDictionary[utilityName] / aggregationIdToTotalQuantityOrCost[aggregationId]) : decimal.Zero;
                    // Cost per unit of quantity: 250 over 500 kBtu gives 0.5. A zero quantity
                    // gives 0 instead of dividing by zero.
                    double unitMultiplier = utilityQuantityDictionary[utilityName] != 0 ? utilityCostDictionary[utilityName] / utilityQuantityDictionary[utilityName] : 0d;

                    dataset.Details.AddDetailsRow(aggregationId, aggregationIdToName[aggregationId], utilityName, utilityQuantityDictionary[utilityName], 
                        utilityNameToUnit[utilityName], utilityCostDictionary[utilityName], costablePercentage, Quantity_Header, QuantityName, unitMultiplier);
                }
            }            
            return response;
        }
    }
}
