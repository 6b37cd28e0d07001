/*
 * Builds the diagnostics report data set. For each meter under the requested level and ids, it
 * loads calculated actual bills, adds a row for each included bill, and tags each row with
 * comma-separated problem codes. Bills are loaded from twelve months before the start so that each
 * bill can be compared with the same month a year earlier. Each meter gets two passes: first,
 * per-bill checks while the rows are added; then checks against the average of the meter's other
 * bills and against the prior-year bill. AddNote appends the codes and records them in the
 * per-thread ProblemsFound list, which GetData finally turns into localized problem descriptions.
 */
using System;
using System.Collections.Generic;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Repository;
using Sytebex.Data.Resources;
using NHibernate;
namespace Sytebex.Data.Reporting.Reports.DiagnosticsReport
{
    /// <summary>
    /// GetData is the entry point. AddNote writes to ProblemsFound, so it relies on GetData having
    /// set that list for the current call.
    /// </summary>
    public static class DiagnosticsReportServices     
    {   
        /// <summary>
        /// Per-thread static state: it collects problem codes across one GetData call and is replaced
        /// at its start, so concurrent calls on other threads keep their own codes.
        /// </summary>
        [ThreadStatic]
        private static List<string> ProblemsFound = new List<string>();

        /// <summary>
        /// Returns a response that carries the request and a new DiagnosticsReportDataSet holding
        /// one Properties row, a Meter row for each meter, Bill rows and Problems rows.
        /// </summary>
        public static DiagnosticsReportDataResponse GetData(DiagnosticsReportDataRequest request, IDatabase database, IRepository repository)
        {
            var response = new DiagnosticsReportDataResponse(){DataRequest = request, DataSet = new DiagnosticsReportDataSet()};

            ProblemsFound = new List<string>();

            var ds = (DiagnosticsReportDataSet)response.DataSet;

            var project = ReportServicesUtils.GetCurrentProject(repository);
            var projectSettings = project.ProjectSettings;
            response.ProjectSettings = projectSettings;

            var meterString = LocalizedStrings.DiagnosticsReportServices_GetData_Diagnostic_Report_for__Project + Environment.NewLine + project.Name;
            var dateRangeString = LocalizedStrings.DiagnosticsReportServices_GetData_This_report_displays;

            // Runs before the date text and the widened range below, so both read the request
            // dates as this call leaves them.
            ServicesHelper.SetYtdRequestDate(request, projectSettings);
            dateRangeString += ReportServicesUtils.MakeBillsDateRangeString(request.DateRangeOption, request.MonthCount, request.StartDate, request.EndDate);

            // The Properties row gets the project name, the heading with the project name on its
            // own line, and the date range text; the two middle fields are left empty.
            ds.Properties.AddPropertiesRow(project.Name, "", "", meterString, dateRangeString);

            string cost = LocalizedStrings.Total_Cost;
            // Prefix for the price unit column; each meter's consumption unit is appended to it
            // below.
            string rateUnit = String.Format("{0}/", projectSettings.CurrencySymbol);

            UtilityType? utilityType = null;
            // A UtilityId of zero or less, or one that finds no utility, leaves utilityType null,
            // and QueryFlatConfig receives null.
            if (request.UtilityId > 0)
            {
                var utility = ServicesHelper.GetUtilityById(repository, request.UtilityId);
                if (utility != null)
                    utilityType = utility.UtilityType;
            }
            var meterConfiguration = ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database, null, utilityType);

            // Declared outside the loop, so after the loop it holds the last meter's row, and the
            // problem rows are attached to that row.
            DiagnosticsReportDataSet.MeterRow newMeter = null;

            // Widened by twelve months back so that prior-year bills are loaded for the
            // year-over-year checks. For example, a start in March 2023 with 12 months becomes
            // March 2022 with 24 months.
            var dateRange = new DataRequestDateRange
            {
                DateRangeOption = request.DateRangeOption,
                StartDate = request.StartDate.AddMonths(-12),
                EndDate = request.EndDate,
                MonthCount = request.MonthCount + 12
            };

            foreach (var meter in meterConfiguration)
            {
                // Names of 30 or more characters are cut to 28 characters plus an ellipsis, so a
                // 35-character name becomes 31 characters.
                string shortName = meter.MeterName.Length < 30 ? meter.MeterName : (meter.MeterName.Substring(0, 28) + @"...");
                newMeter = ds.Meter.AddMeterRow(meter.Id, meter.MeterName, meter.UtilityName, meter.SiteName, meter.AreaName,
                    meter.AccountNumber, shortName, meter.ConsumptionUnit, meter.DemandUnit, cost, rateUnit + meter.ConsumptionUnit,
                    meter.ConsumptionUnit + @"/Day");
                // AcceptChanges marks the added rows as Unchanged in the data set's change
                // tracking.
                ds.Meter.AcceptChanges();

                // Only Actual scenario bills are loaded here, whatever ScenarioType the request
                // holds.
                var bills = ReportServicesUtils.QueryCalculatedMeterBills(meter.Id, ScenarioType.Actual, dateRange, database);

                // Month index of the last loaded bill, 12*Year+Month; March 2023 gives 24279. It
                // is passed to IsBillIncluded with the request. With no bills the loop below does
                // not run, so int.MaxValue is never used.
                int lastBill = bills.Count > 0 ? (12 * bills[bills.Count - 1].Year + bills[bills.Count - 1].Month) : int.MaxValue;

                // The sums and the count cover only included bills and feed the averages in the
                // second pass.
                double sumCost = 0, sumConsumption = 0, sumDemand = 0;
                int nBills = 0;

                // Keyed by 100*Year+Month (e.g. 202303) over all loaded bills, including the extra
                // prior year. When several bills share a month, the first one wins.
                var billGrid = new Dictionary<long, CalculatedBillRow>();

                // Rows from this index on belong to the current meter; the second pass walks only
                // those rows.
                int firstRow = ds.Bill.Rows.Count;
                for (int i = 0; i < bills.Count; i++)
                {
                    var b = bills[i];
                    var ym = 100 * b.Year + b.Month;
                    if (!billGrid.ContainsKey(ym))
                    {
                        billGrid.Add(ym, b);
                    }
                    // Bills that IsBillIncluded rejects stay in billGrid only as comparison data
                    // and get no row.
                    if (ReportServicesUtils.IsBillIncluded(lastBill, b, request))
                    {
                        sumCost += b.TotalCost;
                        ++nBills;
                        // NumberOfDays counts both ends, so 1 to 31 January gives 31. Consumption,
                        // demand, price and the other values start at zero and are filled in
                        // below.
                        var newBill = ds.Bill.AddBillRow(b.BillId, newMeter, b.StartDate, b.EndDate, (short)((b.EndDate - b.StartDate).TotalDays + 1), 0, 0, b.TotalCost, 0, 0, 0, 0, (short)b.Year, b.Month, 0, "");
                        // Consumption of 0.0001 or less is treated as missing. No price, per-day
                        // value or load factor is computed from it, and it adds nothing to
                        // sumConsumption.
                        if (b.TotalConsumption.HasValue && b.TotalConsumption.Value > 0.0001)
                        {
                            newBill.Consumption = UnitConversionHelpers.ConvertToDisplay(b.TotalConsumption.Value, meter.ConsumptionUnitMultiplier);
                            newBill.Price = newBill.Cost / newBill.Consumption;
                            // Math.Max keeps the divisor at 1 or more when the day count is zero
                            // or negative.
                            newBill.ConsumptionPerDay = newBill.Consumption / Math.Max(1, newBill.NumberOfDays);
                            sumConsumption += newBill.Consumption;
                        }
                        else
                            newBill.SetConsumptionNull();
                        if (b.MaxDemand.HasValue)
                        {
                            // Demand is kept even when it is zero, unlike consumption; a zero
                            // demand then skips the load factor.
                            newBill.Demand = UnitConversionHelpers.ConvertToDisplay(b.MaxDemand.Value, meter.DemandUnitMultiplier);
                            sumDemand += newBill.Demand;
                        }
                        else
                            newBill.SetDemandNull();
                        if (!newBill.IsConsumptionNull() && !newBill.IsDemandNull() && newBill.Demand > 0)
                        {
                            // Load factor is consumption divided by the hours in the period times
                            // demand, so 7200 over 24*30*20 gives 0.5. Code 16 is added when the
                            // load factor is above LoadFactor_Min_Perc/100; otherwise code 17 is
                            // added when it is below LoadFactor_Max_Perc/100. At most one of the
                            // two is set.
                            newBill.LF = newBill.Consumption / (24 * newBill.NumberOfDays * newBill.Demand);
                            if (request.LoadFactor_Min_Perc > 0 && newBill.LF > (request.LoadFactor_Min_Perc / 100d))
                                newBill.Problems = AddNote(newBill.Problems, "16");
                            else if (request.LoadFactor_Max_Perc > 0 && newBill.LF < (request.LoadFactor_Max_Perc / 100d))
                                newBill.Problems = AddNote(newBill.Problems, "17");
                        }
                        else
                            newBill.SetLFNull();
                        // Code 1 marks bills shorter than the short-bill limit and code 2 marks
                        // bills longer than the gap limit; a zero limit skips its check.
                        if (request.BillPeriod_ShortBills_Days > 0 && newBill.NumberOfDays < request.BillPeriod_ShortBills_Days)
                            newBill.Problems = AddNote(newBill.Problems, "1");
                        if (request.BillPeriod_Gaps_Days > 0 && newBill.NumberOfDays > request.BillPeriod_Gaps_Days)
                            newBill.Problems = AddNote(newBill.Problems, "2");
                    }

                    ds.Bill.AcceptChanges();
                }
                // The average checks need at least three included bills, so each bill is compared
                // with the mean of at least two others.
                if (nBills > 2)
                {
                    for (int i = firstRow; i < ds.Bill.Rows.Count; i++)
                    {
                        var br = (DiagnosticsReportDataSet.BillRow)ds.Bill.Rows[i];
                        if (!br.IsConsumptionNull())
                        {
                            // Each bill is compared with the mean of the other bills, (sum - own)
                            // / (nBills - 1). With consumptions 100, 100 and 200 and High set to
                            // 20, the bill of 200 is measured against (400-200)/2 = 100, whose
                            // limit is 120, so it gets code 3. The divisor counts all included
                            // bills, even those whose value is null.
                            if (request.UsageVsAverage_High_Perc > 0 && br.Consumption > (1 + request.UsageVsAverage_High_Perc/100d) * (sumConsumption - br.Consumption) / (nBills - 1))
                                br.Problems = AddNote(br.Problems, "3");
                            // The low checks skip zero values and flag a value below (1 - Low/100)
                            // times that mean; codes 4, 6 and 8 mirror codes 3, 5 and 7.
                            if (request.UsageVsAverage_Low_Perc > 0 && br.Consumption > 0 && br.Consumption < (1 - request.UsageVsAverage_Low_Perc / 100d) * (sumConsumption - br.Consumption) / (nBills - 1))
                                br.Problems = AddNote(br.Problems, "4");
                        }
                        if (!br.IsDemandNull())
                        {
                            if (request.DemandVsAverage_High_Perc > 0 && br.Demand > (1+request.DemandVsAverage_High_Perc/100d) * (sumDemand - br.Demand) / (nBills - 1))
                                br.Problems = AddNote(br.Problems, "5");
                            if (request.DemandVsAverage_Low_Perc > 0 && br.Demand > 0 && br.Demand < (1 - request.DemandVsAverage_Low_Perc / 100d) * (sumDemand - br.Demand) / (nBills - 1))
                                br.Problems = AddNote(br.Problems, "6");
                        }
                        if (request.CostVsAverage_High_Perc > 0 && br.Cost > (1 + request.CostVsAverage_High_Perc/100d) * (sumCost - br.Cost) / (nBills - 1))
                            br.Problems = AddNote(br.Problems, "7");
                        if (request.CostVsAverage_Low_Perc > 0 && br.Cost > 0 && br.Cost < (1 - request.CostVsAverage_Low_Perc / 100d) * (sumCost - br.Cost) / (nBills - 1))
                            br.Problems = AddNote(br.Problems, "8");
                        // Looks up the same month one year earlier in billGrid, so 202303 maps to
                        // 202203. That bill may come from the extra year loaded only for this
                        // purpose.
                        var previousYearMonth = 100 * (br.Year - 1) + br.Month;
                        var uhp1 = billGrid.ContainsKey(previousYearMonth) ? billGrid[previousYearMonth] : null;
                        if (uhp1 != null)
                        {
                            if (!br.IsConsumptionNull() && uhp1.TotalConsumption.HasValue)
                            {
                                // billGrid holds stored values, so the displayed consumption is
                                // converted back with ConvertToDatabase before comparing. With
                                // High set to 10 and a prior value of 1000, anything above 1100
                                // gets code 10.
                                if (request.UsageVsPrevYear_High_Perc > 0 &&
                                    UnitConversionHelpers.ConvertToDatabase(br.Consumption, meter.ConsumptionUnitMultiplier) >
                                    (1 + request.UsageVsPrevYear_High_Perc / 100d) * uhp1.TotalConsumption)
                                    br.Problems = AddNote(br.Problems, "10");
                                if (request.UsageVsPrevYear_Low_Perc > 0 &&
                                    UnitConversionHelpers.ConvertToDatabase(br.Consumption, meter.ConsumptionUnitMultiplier) <
                                    (1 - request.UsageVsPrevYear_Low_Perc / 100d) * uhp1.TotalConsumption)
                                    br.Problems = AddNote(br.Problems, "11");
                            }
                            // The demand checks mirror the usage checks, using the demand
                            // multiplier, and set codes 12 and 13.
                            if (!br.IsDemandNull() && uhp1.MaxDemand.HasValue)
                            {
                                if (request.DemandVsPrevYear_High_Perc > 0 &&
                                    UnitConversionHelpers.ConvertToDatabase(br.Demand, meter.DemandUnitMultiplier) >
                                    (1 + request.DemandVsPrevYear_High_Perc / 100d) * uhp1.MaxDemand)
                                    br.Problems = AddNote(br.Problems, "12");
                                if (request.DemandVsPrevYear_Low_Perc > 0 &&
                                    UnitConversionHelpers.ConvertToDatabase(br.Demand, meter.DemandUnitMultiplier) <
                                    (1 - request.DemandVsPrevYear_Low_Perc / 100d) * uhp1.MaxDemand)
                                    br.Problems = AddNote(br.Problems, "13");
                            }
                            // Cost needs no unit conversion; a prior-year cost of zero or less
                            // skips both cost checks.
                            if (!br.IsCostNull() && uhp1.TotalCost > 0)
                            {
                                if (request.CostVsPrevYear_High_Perc > 0 &&
                                    br.Cost > (1 + request.CostVsPrevYear_High_Perc / 100d) * uhp1.TotalCost)
                                    br.Problems = AddNote(br.Problems, "14");
                                if (request.CostVsPrevYear_Low_Perc > 0 &&
                                    br.Cost < (1 - request.CostVsPrevYear_Low_Perc / 100d) * uhp1.TotalCost)
                                    br.Problems = AddNote(br.Problems, "15");
                            }
                        }
                        ds.Bill.AcceptChanges();
                    }
                }
            }
            // Runs only if at least one meter was found. Each code found anywhere in this call,
            // across all meters, gets one Problems row linked to the last meter's row, in code
            // order from 1 to 17.
            if (newMeter != null)
            {
                for (short i = 1; i <= 17; i++ )
                {
                    if (ProblemsFound.Contains(i.ToString()))
                    {
                        string problem;
                        // Each message is formatted with the limit for its code, so the text shows
                        // the user's setting.
                        switch (i)
                        {
                            case 1:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Bill_Period_5_days, request.BillPeriod_ShortBills_Days);
                                break;
                            case 2:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Either_missing_bills_or_bill_period_40_days, request.BillPeriod_Gaps_Days);
                                break;
                            case 3:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Usage_is_more_than_20__Higher_than_the_average_bill_for_this_meter, request.UsageVsAverage_High_Perc);
                                break;
                            case 4:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Usage_is_less_than_20__Lower_than_the_average_bill_for_this_meter, request.UsageVsAverage_Low_Perc);
                                break;
                            case 5:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Demand_is_more_than_20__Higher_than_the_average_bill_for_this_meter, request.DemandVsAverage_High_Perc);
                                break;
                            case 6:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Demand_is_less_than_20_Lower_than_the_average_bill_for_this_meter, request.DemandVsAverage_Low_Perc);
                                break;
                            case 7:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Cost_is_more_than_20_Higher_than_the_average_bill_for_this_meter, request.CostVsAverage_High_Perc);
                                break;
                            case 8:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Cost_is_less_than_20__Lower_than_the_average_bill_for_this_meter, request.CostVsAverage_Low_Perc);
                                break;
                            case 9:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Cost_Usage_is_less_than_20__Lower_than_the_average_bill_for_this_meter, "20");
                                break;
                            case 10:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Usage_is_more_than_20__Higher_than_the_previous_year_s_bill_for_this_meter, request.UsageVsPrevYear_High_Perc);
                                break;
                            case 11:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Usage_is_less_than_20__Lower_than_the_previous_year_s_bill_for_this_meter, request.UsageVsPrevYear_Low_Perc);
                                break;
                            case 12:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Demand_is_more_than_20__Higher_than_the_previous_year_s_bill_for_this_meter, request.DemandVsPrevYear_High_Perc);
                                break;
                            case 13:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Demand_is_less_than_20__Lower_than_the_previous_year_s_bill_for_this_meter, request.DemandVsPrevYear_Low_Perc);
                                break;
                            case 14:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Cost_is_more_than_20__Higher_than_the_previous_year_s_bill_for_this_meter, request.CostVsPrevYear_High_Perc);
                                break;
                            case 15:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Cost_is_less_than_20__Lower_than_the_previous_year_s_bill_for_this_meter, request.CostVsPrevYear_Low_Perc);
                                break;
                            case 16:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Load_Factor___100_, request.LoadFactor_Min_Perc);
                                break;
                            case 17:
                                problem = string.Format(LocalizedStrings.DiagnosticsReportServices_GetData_Load_Factor___5_, request.LoadFactor_Max_Perc);
                                break;
                            default:
                                continue;
                        }
                        ds.Problems.AddProblemsRow(i, problem, newMeter);
                    }
                }
            }
            ds.Problems.AcceptChanges();

            return response;
        }
        /// <summary>
        /// Records the code in ProblemsFound once, however many bills hit it. It returns the bill's
        /// list with the code appended, so null and "3" give "3", then "3" and "7" give "3, 7".
        /// </summary>
        private static string AddNote(string problemList, string newNote)
        {
            if (!ProblemsFound.Contains(newNote))
                ProblemsFound.Add(newNote);
            return string.IsNullOrEmpty(problemList) ? newNote : String.Format("{0}, {1}", problemList, newNote);
        }
    }
}
