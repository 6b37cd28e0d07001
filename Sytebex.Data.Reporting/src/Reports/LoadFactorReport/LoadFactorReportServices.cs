/*
 * Builds the data set for a load factor report on electricity meters. It fills a properties row
 * with the titles and date range, then walks the flat configuration rows for the requested level
 * and ids, keeping only meters with demand periods. For each kept meter it adds a Meter row under
 * a Parent row, then a Bill row per included calculated bill, holding display-unit consumption,
 * demand and load factor. The parent is the site, area or meter when the request separates by id,
 * and otherwise the project, so every meter shares one parent. If no meter has usable demand data,
 * an error message is written to the properties row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Resources;
using FlatConfigQuery = Sytebex.Data.Reporting.Queries.FlatConfigQuery;

namespace Sytebex.Data.Reporting.Reports.LoadFactorReport
{
    public static class LoadFactorReportServices
    {
        public static LoadFactorReportDataResponse GetData(LoadFactorReportDataRequest request, IDatabase database, IRepository repository)
        {
            var project = ReportServicesUtils.GetCurrentProject(repository);
            var projectSettings = project.ProjectSettings;
            var projectName = project != null ? project.Name : "?";

            var response = new LoadFactorReportDataResponse
            {
                DataRequest = request,
                DataSet = new LoadFactorReportDataSet (),
                ProjectSettings = projectSettings
            };

            var dataSet = response.DataSet as LoadFactorReportDataSet;

            bool separateById = request.SeparateById;

            // When the request is not separated by id, the heading level is Project whatever level
            // was asked for.
            var aggregationLevelDisplayAttribute = ReportServicesUtils.GetDisplayAttribute<Level>(separateById ? request.Level : Level.Project);

            // The project name is shown only at Project level; any other level gives the level
            // text followed by an empty name.
            var label = string.Format("{0}: {1}", aggregationLevelDisplayAttribute, request.Level == Level.Project ? projectName : "");
            // A combined report over chosen ids gets a "selected" label; any level other than Site
            // or Area falls through to the meters text.
            if (!separateById && request.Ids.Count > 0)
            {
                label = request.Level == Level.Site ? LocalizedStrings.LoadFactorReportServices_GetData_Selected_Sites
                    : request.Level == Level.Area ? LocalizedStrings.LoadFactorReportServices_GetData_Selected_Areas
                        : LocalizedStrings.LoadFactorReportServices_GetData_Selected_Meters;
            }
            var properties1 = string.Format(LocalizedStrings.LoadFactorReportServices_GetData_Load_Factor_Report_for_, label);
            var properties2 = LocalizedStrings.ReportServices_This_report_displays;

            // Runs before the date range text is built and the bills are queried, so both see the
            // request as this call leaves it.
            Sytebex.Data.Reporting.Services.ServicesHelper.SetYtdRequestDate(request, projectSettings);
            properties2 += ReportServicesUtils.MakeBillsDateRangeString(request.DateRangeOption, request.MonthCount,
                request.StartDate, request.EndDate);

            // This is the only properties row, which is why the error at the end can read Rows[0].
            dataSet.Properties.AddPropertiesRow(projectName, "", "", properties1, properties2, aggregationLevelDisplayAttribute);

            bool missingKw = true;

            foreach (FlatConfigQuery.FlatConfigRow flatConfig in ReportServicesUtils.QueryFlatConfig(
                request.Level, request.Ids, database,
                null, new UtilityType?(UtilityType.Electricity)))
            {
                // Meters whose configuration has none of the five demand period flags cannot give
                // a load factor and are skipped.
                if (!(flatConfig.DemandHasOnPeak || flatConfig.DemandHasOffPeak || flatConfig.DemandHasPartPeak
                      || flatConfig.DemandHasSuperOfPeak || flatConfig.DemandHasSuperOnPeak))
                    continue;

                // Retrieve calculated bills
                List<CalculatedBillRow> calculatedBills = ReportServicesUtils.QueryCalculatedMeterBills(flatConfig.Id,
                    ScenarioType.Actual, request, database);

                // We need this value for when we query the bills more than once
                int lastBillYearMonth = calculatedBills.Count > 0
                    ? (12*calculatedBills[calculatedBills.Count - 1].Year + calculatedBills[calculatedBills.Count - 1].Month)
                    : int.MaxValue;
                // The filter is lazy, so it is evaluated again each time cBills is enumerated.
                IEnumerable<CalculatedBillRow> cBills = calculatedBills.Where(x => ReportServicesUtils.IsBillIncluded(lastBillYearMonth, x, request));

                // A meter needs at least one included bill with consumption and a positive demand
                // to get a Meter row.
                if (!cBills.Any(x => x.TotalConsumption.HasValue && x.MaxDemand.HasValue && x.MaxDemand.Value > 0))
                    continue;

                // Clearing the flag here means one usable meter is enough to suppress the missing
                // demand error.
                missingKw = false;

                long parentId = separateById
                    ? (request.Level == Level.Site ? flatConfig.SiteId : (request.Level == Level.Area ? flatConfig.AreaId : flatConfig.Id))
                    : project.Id;
                
                string parentName = separateById
                    ? (request.Level == Level.Site ? flatConfig.SiteName : request.Level == Level.Area ? flatConfig.AreaName : flatConfig.MeterName)
                    : projectName;

                // Names of 30 characters or more are cut to 28 characters plus "...", giving a 31
                // character description.
                var parentDesc = parentName.Length < 30 ? parentName : parentName.Substring(0, 28) + @"...";

                // The parent id is the Parent table key, so meters that share a site, area or the
                // project reuse one row instead of adding a duplicate.
                LoadFactorReportDataSet.ParentRow parentRow = dataSet.Parent.Rows.Contains(parentId)
                    ? (LoadFactorReportDataSet.ParentRow)dataSet.Parent.Rows.Find(parentId)
                    : dataSet.Parent.AddParentRow(parentId, parentName, parentDesc);

                // Add Meter
                LoadFactorReportDataSet.MeterRow meterRow = dataSet.Meter.AddMeterRow(flatConfig.Id,
                    flatConfig.MeterName, flatConfig.UtilityName, flatConfig.SiteName, flatConfig.AreaName,
                    flatConfig.AccountNumber,
                    flatConfig.ConsumptionUnit, flatConfig.DemandUnit,
                    flatConfig.ConsumptionUnit + LocalizedStrings.LoadFactorReportServices_GetData__Day, 0, 0,
                    parentRow);

                // Load factors are fractions, so 100 and 0 act as open bounds; if no bill gets a
                // load factor the meter keeps MinLF 100 and MaxLF 0.
                double minLF = 100;
                double maxLF = 0;

                foreach (var cBill in cBills)
                {
                    if (!ReportServicesUtils.IsBillIncluded(lastBillYearMonth, cBill, request))
                        continue;
                    // The day count includes both ends: a bill ending 29 days after it starts
                    // counts 30 days.
                    var bill = dataSet.Bill.AddBillRow(cBill.BillId,
                        meterRow,
                        cBill.StartDate,
                        cBill.EndDate, (short)((cBill.EndDate - cBill.StartDate).TotalDays + 1),
                        0, 0, 0, 0, 0);

                    if (cBill.TotalConsumption.HasValue)
                    {
                        bill.Consumption = cBill.TotalConsumption.Value.ConvertToDisplay(
                            flatConfig.ConsumptionUnitMultiplier);
                    }
                    else
                    {
                        bill.SetConsumptionNull();
                    }

                    if (cBill.MaxDemand.HasValue)
                    {
                        bill.Demand = cBill.MaxDemand.Value.ConvertToDisplay(
                            flatConfig.DemandUnitMultiplier);
                    }
                    else
                    {
                        bill.SetDemandNull();
                    }

                    // Demand at or below 0.001 in magnitude is treated as missing, which keeps the
                    // division below from blowing up.
                    if (cBill.TotalConsumption.HasValue && cBill.MaxDemand.HasValue && Math.Abs(cBill.MaxDemand.Value) > .001)
                    {
                        // Example: 7200 consumption over 30 days with demand 20 gives 7200 / (24 *
                        // 30 * 20) = 0.5, and LFChart then holds 50.
                        bill.LF = bill.Consumption/(24.0*bill.NumberOfDays*bill.Demand); // Convert to bill.Consumption kWh to kW
                        bill.LFChart = bill.LF*100;
                        minLF = Math.Min(minLF, bill.LF);
                        maxLF = Math.Max(maxLF, bill.LF);
                    }
                    else
                    {
                        bill.SetLFNull();
                        bill.SetLFChartNull();
                    }

                    dataSet.Bill.AcceptChanges();
                }
                // Each meter stores the range of its own bills' load factors.
                meterRow.MinLF = minLF;
                meterRow.MaxLF = maxLF;
                dataSet.Meter.AcceptChanges();
            }
            // No meter passed the demand checks, so the report carries an error message instead of
            // data.
            if (missingKw)
            {
                ((LoadFactorReportDataSet.PropertiesRow)dataSet.Properties.Rows[0]).Errors =
                    string.Format(LocalizedStrings.LoadFactorReportServices_GetData_kwMissingErrorMessage,
                        Environment.NewLine);
                dataSet.Properties.AcceptChanges();
            }
            return response;
        }

    }
}
