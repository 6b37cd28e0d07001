using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Repository;
using Sytebex.Data.Resources;

namespace Sytebex.Data.Reporting.Reports.BillRegisterReport
{
    /// <summary>
    /// Builds the bill register data set: one Meter row per configured meter, with one Bill row per
    /// included bill carrying cost, consumption, price, daily use, demand, load factor and degree
    /// days.
    /// </summary>
    public static class BillRegisterReportServices
    {
        public static BillRegisterReportDataResponse GetData(BillRegisterReportDataRequest request, IDatabase database, IRepository repository)
        {
            var resp = new BillRegisterReportDataResponse { DataRequest = request, DataSet = new BillRegisterReportDataSet() };
            var ds = resp.DataSet as BillRegisterReportDataSet;
            var project = ReportServicesUtils.GetCurrentProject(repository);
            var ps = project.ProjectSettings;
            resp.ProjectSettings = ps;
            var aggregate = request.SeparateById;
            var selected = request.Ids != null && request.Ids.Count > 0;
            var projectName = project != null ? project.Name : "?";
            // Project level names the project in the title; other levels say "Selected" or "All"
            // followed by the level name with an "s" appended.
            var scope = request.Level == Level.Project ? string.Format("{0}\"{1}\"", LocalizedStrings.BillRegisterReportServices_GetData_Bill_Data_for, projectName) : string.Format("{0}{1}{2}s", LocalizedStrings.BillRegisterReportServices_GetData_Bill_Data_for, selected ? LocalizedStrings.Selected : LocalizedStrings.All, request.Level);
            var blurb = LocalizedStrings.BillRegisterReportServices_GetData_This_report_displays;
            Services.ServicesHelper.SetYtdRequestDate(request, ps);
            var start = request.StartDate;
            var end = request.EndDate;
            if (request.DateRangeOption == DateRangeParameterOption.ReportingMonth) //using month range (new year,month / year,month), move through the start and end months
            {
                // Month range spans whole months: for example, March 2023 to May 2023 gives
                // 2023-03-01 through 2023-05-31.
                start = new DateTime(request.StartYear, request.StartMonth, 1);
                end = new DateTime(request.EndYear, request.EndMonth, 1);
                end = end.AddMonths(1).AddDays(-1);
                // The computed dates are written back into the request, so the bill query and
                // inclusion check below work on whole months.
                request.StartDate = start;
                request.EndDate = end;
            }
            blurb += ReportServicesUtils.MakeBillsDateRangeString(request.DateRangeOption, request.MonthCount, start, end);
            ds.Properties.AddPropertiesRow(projectName, "", "", scope, blurb, aggregate);
            var totalCostString = LocalizedStrings.Total_Cost;
            var costPerUnitString = string.Format("{0}/", ps.CurrencySymbol);
            // Cost per energy unit applies across utilities by energy unit, so a "Selected Utility" filter is really not appropriate here
            UtilityType? utilityTypeFilter = null;
            if (request.UtilityId > 0)
            {
                var utility = Services.ServicesHelper.GetUtilityById(repository, request.UtilityId);
                if (utility != null)
                {
                    utilityTypeFilter = utility.UtilityType;
                }
            }
            // The utility filter narrows by utility type, not by the single utility, so every
            // meter of the same type is listed.
            var flatConfigRows = ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database, null, utilityTypeFilter);
            foreach (var flatConfigRow in flatConfigRows)
            {
                var site = ds.Site_.Rows.Contains(flatConfigRow.SiteId) ? (BillRegisterReportDataSet.Site_Row)ds.Site_.Rows.Find(flatConfigRow.SiteId) : ds.Site_.AddSite_Row(flatConfigRow.SiteId, flatConfigRow.SiteName);
                var area = ds.Area.Rows.Contains(flatConfigRow.AreaId) ? (BillRegisterReportDataSet.AreaRow)ds.Area.Rows.Find(flatConfigRow.AreaId) : ds.Area.AddAreaRow(flatConfigRow.AreaId, flatConfigRow.AreaName, flatConfigRow.SiteName);
                // Names of 30 characters or more are cut to 28 characters plus "..." for display;
                // the full name is still stored in the row.
                var meterName = flatConfigRow.MeterName.Length < 30 ? flatConfigRow.MeterName : flatConfigRow.MeterName.Substring(0, 28) + "...";
                var hasDemandTou = (flatConfigRow.DemandHasOnPeak || flatConfigRow.DemandHasOffPeak || flatConfigRow.DemandHasOnPeak || flatConfigRow.DemandHasPartPeak || flatConfigRow.DemandHasSuperOnPeak || flatConfigRow.DemandHasSuperOfPeak);
                var meterRow = ds.Meter.AddMeterRow(flatConfigRow.Id, flatConfigRow.MeterName, flatConfigRow.UtilityName, flatConfigRow.SiteName, flatConfigRow.AreaName, flatConfigRow.AccountNumber, meterName, flatConfigRow.ConsumptionUnit, flatConfigRow.DemandUnit, totalCostString, costPerUnitString + flatConfigRow.ConsumptionUnit, flatConfigRow.ConsumptionUnit + "/Day", hasDemandTou, area, site);

                // Note: No filtering by start/end date - bills are included if they fall FULLY within the provided date range (or FULLY within included months, in case of "month range" option)
                var calculatedBills = ReportServicesUtils.QueryCalculatedMeterBills(flatConfigRow.Id, ScenarioType.Actual, request, database);

                // Determine month/year of the last bill. Billing/rate active period authoring assumes that bills have been entered within or before the end of the most recent active period
                // Therefore for tuning to go smoothly, we should not tune the last bill
                // However we want to still include the last one in reports
                // So keep track of a cutoff month and year, do not tune the bills equal or after that month/year, but do include them in the report data
                var cutoffMonth = (calculatedBills.Count > 0) ? calculatedBills[calculatedBills.Count - 1].Year * 12 + calculatedBills[calculatedBills.Count - 1].Month : int.MaxValue;

                // Holds only the bill periods, in the same order as calculatedBills, so the
                // degree-day lists can be indexed with the same i below.
                var monthlyBills = new List<Bill>();
                foreach (var calculatedBill in calculatedBills)
                {
                    monthlyBills.Add(new Bill { StartDate = calculatedBill.StartDate, EndDate = calculatedBill.EndDate });
                }
                var weatherDays = ReportServicesUtils.GetWeatherDays(repository, database, flatConfigRow.SiteId);
                var tuningData = ReportServicesUtils.GetTuningData(repository, database, flatConfigRow.Id, TouType.Consumption);
                // The default balance point is used for heating and cooling when there is no
                // tuning data, or when it lacks that side.
                var heatingBalancePoint = TuningConstants.DefaultBalancePoint;
                var coolingBalancePoint = TuningConstants.DefaultBalancePoint;
                if (tuningData != null)
                {
                    if (tuningData.HasHeating)
                    {
                        heatingBalancePoint = tuningData.HeatingBalancePoint;
                    }
                    if (tuningData.HasCooling)
                    {
                        coolingBalancePoint = tuningData.CoolingBalancePoint;
                    }
                }
                IList<double> heatingDegreeDays;
                IList<double> coolingDegreeDays;
                TuningCalculator.CalculateDegreeDays(monthlyBills, weatherDays, heatingBalancePoint, coolingBalancePoint,
                     out heatingDegreeDays, out coolingDegreeDays, flatConfigRow.DegreeDaysCalculationMethod, flatConfigRow.MaxDeltaTDemand ?? ps.TuningMaxDeltaTDemand);
                // Calculate and add the monthly data
                for (var i = 0; i < calculatedBills.Count; i++)
                {
                    var calculatedBill = calculatedBills[i];
                    // Degree days are still computed for excluded bills, so index i must keep
                    // walking the full calculatedBills list.
                    if (ReportServicesUtils.IsBillIncluded(cutoffMonth, calculatedBill, request))
                    {
                        var billRow = ds.Bill.AddBillRow(calculatedBill.BillId, meterRow, calculatedBill.StartDate, calculatedBill.EndDate,
                            (short)((calculatedBill.EndDate - calculatedBill.StartDate).TotalDays + 1), 0, 0, calculatedBill.TotalCost, 0, 0, 0, 0, (short)calculatedBill.Year, 0);
                        if (calculatedBill.TotalConsumption.HasValue)
                        {
                            // Consumption at or below 0.0001 is treated as none, which avoids
                            // dividing cost by zero in the price calculation.
                            if (calculatedBill.TotalConsumption.Value > 0.0001)
                            {
                                billRow.Consumption = UnitConversionHelpers.ConvertToDisplay(calculatedBill.TotalConsumption.Value, flatConfigRow.ConsumptionUnitMultiplier);
                                // Price uses the display-unit consumption, so it is currency per
                                // display unit; for example, a cost of 500 over 2000 units gives
                                // 0.25.
                                billRow.Price = billRow.Cost / billRow.Consumption;
                                // The Math.Max guard keeps a day count of zero or less from
                                // causing division by zero or a negative daily rate.
                                billRow.ConsumptionPerDay = billRow.Consumption / Math.Max((short)1, billRow.NumberOfDays);
                            }
                            else
                            {
                                // Bail out on potential divide by zero issue
                                billRow.SetConsumptionNull();
                            }
                        }
                        else
                        {
                            billRow.SetConsumptionNull();
                        }
                        if (calculatedBill.MaxDemand.HasValue)
                        {
                            billRow.Demand = UnitConversionHelpers.ConvertToDisplay(calculatedBill.MaxDemand.Value, flatConfigRow.DemandUnitMultiplier);
                        }
                        else
                        {
                            billRow.SetDemandNull();
                        }
                        if ((!billRow.IsConsumptionNull()) && (!billRow.IsDemandNull()) && (billRow.Demand > 0))
                        {
                            // Load factor compares average demand with peak demand: for example,
                            // 7200 units over 30 days at a demand of 20 gives 7200 / (24 × 30 ×
                            // 20) = 0.5.
                            billRow.LF = billRow.Consumption / (24 * billRow.NumberOfDays * billRow.Demand);
                        }
                        else
                        {
                            billRow.SetLFNull();
                        }
                        //units for temperatures are set at the project level, not per meter
                        billRow.HDD = UnitConversionHelpers.ConvertToDisplay(heatingDegreeDays[i], ps.TemperatureUnit.Multiplier);
                        billRow.CDD = UnitConversionHelpers.ConvertToDisplay(coolingDegreeDays[i], ps.TemperatureUnit.Multiplier);
                    }
                    // Accepting changes after each bill commits the added rows as unchanged.
                    ds.Bill.AcceptChanges();
                }
                ds.Meter.AcceptChanges();
            }
            return resp;
        }
    }
}
