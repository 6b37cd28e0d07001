/*
 * Builds the data set for a per-meter detail report. For each meter chosen by level, ids and
 * utility, it lays out twelve monthly columns for a reference year, the requested scenario and the
 * baseline: use, demand, cost, billing-period length, degree days, tuning variables and rates. It
 * then adds scenario-versus-baseline ratios and avoided use, demand and cost. GetData drives the
 * flow: BillsToPeriodMonthData groups bills by year and month, PerMonthDataToArray places those
 * groups into twelve slots with running totals, and CalcPercentagePerMonthData compares two slots.
 * GetData rewrites the request's date fields per meter, and BillsToPeriodMonthData reads the
 * static settings GetData loads first.
 */
namespace Sytebex.Data.Reporting.Reports.MeterDetailReport
{
    using Sytebex.BusinessLogic.Helpers;
    using Sytebex.BusinessLogic.Tuning;
    using Sytebex.Data.Database;
    using Sytebex.Data.Extensions;
    using Sytebex.Data.Model;
    using Sytebex.Data.Model.Enums;
    using Sytebex.Data.Reporting.Queries;
    using Sytebex.Data.Reporting.Services;
    using Sytebex.Data.Repository;
    using Sytebex.Data.Resources;
    using Newtonsoft.Json;
    using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FlatConfigQuery = Sytebex.Data.Reporting.Queries.FlatConfigQuery;

    /// <summary>
    /// Contains services for generating Meter Detail report data
    /// </summary>
    public static class MeterDetailReportServices {

        /// <summary>
        /// Built with the parameterless constructor, so it is culture-independent and
        /// GetAbbreviatedMonthName gives fixed English abbreviations such as "Jan", whatever the
        /// thread culture is.
        /// </summary>
        private static System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.DateTimeFormatInfo();
        /// <summary>
        /// Overwritten at the start of every GetData call; GetData reads the project name from it
        /// for the Properties row and the project-level filter text.
        /// </summary>
        private static Project project = null;
        /// <summary>
        /// Set together with project in GetData. Because it is static, BillsToPeriodMonthData reads
        /// the settings of the most recent GetData call, for the temperature unit and the
        /// MaxDeltaTDemand fallback, without them being passed in.
        /// </summary>
        private static ProjectSettings projectSettings = null;

        /// <summary>
        /// Returns a response whose data set holds one Meter row per meter that has bills for the
        /// first requested scenario, each with its month labels and Reference, Scenario, Baseline,
        /// ScenVsBas and avoided-value rows. Warnings go into response.Errors and do not stop the
        /// report. The request object is changed while each meter is processed, so a caller sees
        /// its date fields rewritten during the call.
        /// </summary>
        public static MeterDetailReportDataResponse GetData(MeterDetailReportDataRequest request, IDatabase database, IRepository repository)
        {
            // The project and its settings are stored in the static fields before anything else,
            // because BillsToPeriodMonthData, called later in the meter loop, reads
            // projectSettings directly instead of taking it as a parameter.
            project = ReportServicesUtils.GetCurrentProject(repository);
            projectSettings = project.ProjectSettings;

            // przygotuj response
            var response = new MeterDetailReportDataResponse
            {
                DataRequest = request,
                DataSet = new MeterDetailReportDataSet(),
                ProjectSettings = projectSettings

            };
            // wypelnij dane
            MeterDetailReportDataSet reportDataSet = response.DataSet as MeterDetailReportDataSet;

            // Filled through ref by GetReportScenarios with the scenario names text that the
            // Properties row shows.
            string scenarioNamesForQuery = string.Empty;
            // Only reportScenario[0] is used later, as the scenario compared with the baseline, so
            // the code needs at least one element here.
            ScenarioType[] reportScenario = ReportServicesUtils.GetReportScenarios(request.ReportScenario, ref scenarioNamesForQuery);
            // Runs before the weather check and the bill queries, which all read their date fields
            // from this same request object.
            ServicesHelper.SetYtdRequestDate(request, projectSettings);
            // Missing weather data only adds a localized warning to response.Errors; report
            // building carries on for every meter.
            if (!ReportServicesUtils.AllWeatherDataExist(request, database, projectSettings))
            {
                string weatherDataWarning = string.Format(LocalizedStrings.MissingWeatherDataWarning, LocalizedStrings.String_Baseline);
                response.Errors.Add(weatherDataWarning);
            }

            // Stays null unless a positive UtilityId names a utility the repository finds, so a
            // zero id or an unknown utility passes null as the utility type to QueryFlatConfig.
            UtilityType? utilityType = null;
            if (request.UtilityId > 0)
            {
                Utility utility = ServicesHelper.GetUtilityById(repository, request.UtilityId);
                if (utility != null)
                {
                    utilityType = utility.UtilityType;
                }
            }
            // Each returned row describes one meter with its names, site, units and degree-day
            // settings; the loop below turns each row into a Meter row and its child tables.
            IList<FlatConfigQuery.FlatConfigRow> result = ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database, null, utilityType);

            // parameters row
            bool allIds = request.Ids == null || request.Ids.Count == 0;
            // dataFor is the text describing what the report covers. With Level.Meter and a single
            // id whose row is named Boiler 1, it becomes Meter «Boiler 1». A single id that
            // matches no row leaves it empty.
            string dataFor = string.Empty;
            // At project level the ids are ignored and the project name is used instead.
            if (request.Level != Level.Project)
            {
                if (allIds)
                {
                    // A null or empty id list means every item of the chosen level and gets the
                    // AllSelected wording.
                    dataFor = string.Format(LocalizedStrings.FormatString_AllSelected, request.Level);
                }
                else if (request.Ids.Count > 1)
                {
                    dataFor = string.Format(LocalizedStrings.Selected_0_s_, request.Level);
                }
                else if (result.Count > 0)
                {
                    // Only Site and Area are tested; every other level, Meter included, takes the
                    // meter name of the first returned row.
                    string w = request.Level == Level.Site ? result[0].SiteName :
                        (request.Level == Level.Area ? result[0].AreaName : result[0].MeterName);
                    dataFor = string.Format("{0} «{1}»", request.Level, w);
                }
            }
            else
            {
                dataFor = string.Format("{0} {1}", project.Name, LocalizedStrings.Project);
            }
            string filterSummary = string.Format(LocalizedStrings.MeterDetailReportServices_GetData, dataFor);

            reportDataSet.Properties.AddPropertiesRow(project.Name, string.Empty, string.Empty, filterSummary, scenarioNamesForQuery, scenarioNamesForQuery + " vs. Baseline");

            // jeżeli wybrano sortowanie alfabetyczne to posortuj wynik wg nazwy licznika
            if (request.ReportSortOrder == ReportSortOrder.Alphabetical)
            {
                // Without this the meters keep the order QueryFlatConfig returned. OrderBy is
                // stable, so meters with equal names keep their relative order.
                result = result.OrderBy(x => x.MeterName).ToList();
            }
            // dla każdego licznika, wyznacz dane rozliczeniowe w określonym zakresie dat.
            foreach (var meterRow in result)
            {
                // Both lookups run once per meter. meterMetadata supplies the pricing mode for the
                // warning and the tuning bill numbers that pick the reference year below.
                Meter meterMetadata = ReportServicesUtils.GetMeterById(repository, meterRow.Id);
                List<MeterRateGroupItem> meterRats = ReportServicesUtils.GetMeterRateGroupItemsByMeterId(repository, meterRow.Id);
                // The warning is raised only when the meter is priced by UtilityRate and has no rate
                // group items.
                string warning = meterMetadata.PricingMode == PricingModeKind.UtilityRate && meterRats.Count == 0 ?
                    string.Format(LocalizedStrings.ReportNoRateWarning, meterRow.MeterName) : "";

                // Names under 30 characters are kept whole. Longer names are cut to 28 characters
                // plus "...", so a 35-character name becomes 31 characters.
                string meterShortName = meterRow.MeterName.Length < 30 ? meterRow.MeterName :
                    meterRow.MeterName.Substring(0, 28) + "...";

                // The Meter row is added before it is known whether the meter has scenario bills.
                // The else branch at the end of the loop removes it again, and every child row
                // added below points to it.
                MeterDetailReportDataSet.MeterRow newMeterRow = reportDataSet.Meter.AddMeterRow(
                    meterRow.MeterName, meterShortName, meterRow.UtilityName, meterRow.ConsumptionUnit, warning);
                // AcceptChanges commits the table's pending changes, so the new row has the
                // Unchanged row state.
                reportDataSet.Meter.AcceptChanges();
                // Weather days for the meter's site and the consumption tuning data are loaded
                // once here and passed into all three BillsToPeriodMonthData calls for this meter.
                IList<WeatherDay> weatherDays = ReportServicesUtils.GetWeatherDays(repository, database, meterRow.SiteId);
                ReportServicesUtils.TuningDataBlock tunData = ReportServicesUtils.GetTuningData(repository, database,
                    meterRow.Id, TouType.Consumption, null, null);

                // zapisz daty zakresu i kosztorysu, aby potem przywrócić
                DateRangeParameterOption dateRangeOption = request.DateRangeOption;
                // These copies are needed because the steps below overwrite the request's date
                // option and dates several times for one meter. They are written back at the end
                // of the branch that builds the meter's tables.
                DateTime endDate = request.EndDate;
                DateTime startDate = request.StartDate;
                var startYear = request.StartYear;
                var startMonth = request.StartMonth;
                var endYear = request.EndYear;
                var endMonth = request.EndMonth;

                // Used only by the LastMonths option below, to anchor the window at this meter's
                // own last billing period.
                PeriodMonth lastBillingPeriodMonth = ReportServicesUtils.QueryMaxPeriodMonth(meterRow.Id, database);
                // LastMonths turns into a 12-month window ending at this meter's last billing
                // period. For example, a period ending 30 June gives a start of 1 July one year
                // earlier.
                if (request.DateRangeOption == DateRangeParameterOption.LastMonths)
                {
                    request.EndDate = lastBillingPeriodMonth.EndDate;
                    request.StartDate = lastBillingPeriodMonth.EndDate.AddDays(1).AddYears(-1);
                }
                else if (request.DateRangeOption == DateRangeParameterOption.StartEndDates)
                {
                    // StartEndDates keeps the requested end and reaches back one year less a day. An
                    // end of 31 March gives a start of 1 April of the year before.
                    request.StartDate = (request.EndDate).AddDays(1).AddYears(-1);
                }

                // Both lists use the request as just adjusted. The scenario list decides whether
                // the meter is reported at all. The baseline list may be empty, which leaves all
                // baseline month values NaN.
                List<CalculatedBillRow> billsScen = ReportServicesUtils.QueryCalculatedMeterBills(meterRow.Id, reportScenario[0], request, database);
                List<CalculatedBillRow> billsBase = ReportServicesUtils.QueryCalculatedMeterBills(meterRow.Id, ScenarioType.Baseline, request, database);

            // With no scenario bills, no child rows are written and the meter row is removed in
            // the else branch.
            if (billsScen.Count > 0) {
                // wyznacz zakres okresu referencyjnego
                CalculatedBillRow lastBill = billsScen.Last();
                // firstBill and lastBill bound the scenario bills. First12TuningMonths uses them
                // when there are no reference bills, and they later set the date span for the
                // scenario and baseline columns.
                CalculatedBillRow firstBill = billsScen.First();
                // First day of the month of the request start date as adjusted above. It is the
                // month of column 0 for the scenario and baseline tables, and its month number
                // sets which calendar month lands in reference column 0. A start of 1 July gives
                // columns July to June.
                DateTime endDate1 = new DateTime(request.StartDate.Year, request.StartDate.Month, 1);

                // StartEndDates makes the reference query use the dates now in the request, and not
                // rederive them from the meter's data.
                request.DateRangeOption = DateRangeParameterOption.StartEndDates;
                // Reference bills always come from the Actual scenario, whatever scenario the
                // request compares with the baseline.
                List<CalculatedBillRow> refBills = ReportServicesUtils.QueryCalculatedMeterBills(meterRow.Id, ScenarioType.Actual, request, database);
                int startNumber;
                int endNumber;
                CalculatedBillRow sdate;
                CalculatedBillRow edate;
                DateTime refPeriodStart;
                DateTime refPeriodEnd;
                bool hasDemand;

                // Each case picks index bounds into refBills and a twelve-month reference window.
                // Only refPeriodStart and refPeriodEnd are used after the switch.
                switch (request.ReferencePeriodOption)
                {
                    case ReferencePeriodParameterOption.First12TuningMonths:
                        // TuningStartBillNumber counts from 1 and is turned into an index, then
                        // clamped to the list. A value of 3 with 20 reference bills gives
                        // startNumber 2 and endNumber 13. With 5 bills, endNumber stops at 4. With
                        // none, startNumber ends at 0.
                        startNumber = Math.Max(Math.Min((int)meterMetadata.TuningStartBillNumber - 1, refBills.Count - 1), 0);
                        endNumber = Math.Min(startNumber + 11, refBills.Count - 1);
                        // When there are no reference bills, the window starts from the scenario's
                        // first bill instead.
                        sdate = refBills.Count > 0 ? refBills[startNumber] : firstBill;
                        edate = refBills.Count > 0 ? refBills[endNumber] : lastBill;
                        refPeriodStart = new DateTime(sdate.Year, (int)sdate.Month, 1);
                        // The window is always twelve whole calendar months from the first of
                        // sdate's month, however many bills fall inside. For example, a March
                        // start bill gives 1 March up to the last day of February one year on.
                        refPeriodEnd = refPeriodStart.AddMonths(12).AddDays(-1);
                        break;
                    case ReferencePeriodParameterOption.Last12TuningMonths:
                        // Index of the last tuning bill, capped at the last reference bill. A
                        // start bill of 2 with 24 tuning bills gives index 1 + 23 = 24.
                        // startNumber then goes back 11 bills, or stops at 0.
                        endNumber = Math.Min((int)meterMetadata.TuningStartBillNumber - 1 + meterMetadata.TuningNumberOfBills - 1, refBills.Count - 1);
                        startNumber = Math.Max(endNumber - 11, 0);
                        // This case indexes refBills directly, so it relies on at least one
                        // reference bill being present.
                        sdate = refBills[startNumber];
                        edate = refBills[endNumber];
                        // The window ends on the last day of the end bill's month and starts on
                        // the first day of the month eleven months earlier. An end bill in June
                        // gives 1 July of the year before up to 30 June.
                        refPeriodEnd = new DateTime(edate.Year, (int)edate.Month, 1).AddMonths(1).AddDays(-1);
                        refPeriodStart = refPeriodEnd.AddDays(1).AddMonths(-12);
                        break;
                    case ReferencePeriodParameterOption.Last12MonthsTillDate:
                    default:
                        endNumber = -1;
                        // Months are compared as year*12+month, so days do not matter: a bill
                        // ending on the 28th qualifies for a reference end date on the 1st of the
                        // same month. The loop keeps the last qualifying index, which is the
                        // latest such bill when refBills is in date order.
                        for (int billNr = 0; billNr < refBills.Count; billNr++) {
                            var bil = refBills[billNr];
                            if (bil.EndDate.Year * 12 + bil.EndDate.Month <=
                                request.ReferencePeriodEndDate.Year * 12 + request.ReferencePeriodEndDate.Month) {
                                endNumber = billNr;
                            }
                        }
                        if (endNumber >= 0) {
                            // Goes back at most 11 bills from the chosen end bill, so up to twelve
                            // bills are covered.
                            startNumber = Math.Max(endNumber - 11, 0);
                        } else {
                            // If no bill qualifies, the window falls back to the same 12 bills
                            // that First12TuningMonths uses.
                            startNumber = (int) meterMetadata.TuningStartBillNumber - 1;
                            endNumber = Math.Min(startNumber + 11, refBills.Count - 1);
                        }
                        sdate = refBills[startNumber];
                        edate = refBills[endNumber];
                        // As with Last12TuningMonths, the reference year is the 12 calendar months
                        // ending with the month of the end bill.
                        refPeriodEnd = new DateTime(edate.Year, (int)edate.Month, 1).AddMonths(1).AddDays(-1);
                        refPeriodStart = refPeriodEnd.AddDays(1).AddMonths(-12);
                        break;
                }

                // Reference labels are rotated by endDate1's month number, so each calendar month
                // shares a column with the same calendar month in the scenario and baseline
                // tables.
                var refMonthLabels = PrepareRefMonthLabels(refPeriodStart, endDate1.Month);
                reportDataSet.Ref_Months.AddRef_MonthsRow(
                    newMeterRow,
                    refMonthLabels[0], refMonthLabels[1], refMonthLabels[2], refMonthLabels[3], refMonthLabels[4], refMonthLabels[5],
                    refMonthLabels[6], refMonthLabels[7], refMonthLabels[8], refMonthLabels[9], refMonthLabels[10], refMonthLabels[11]);
                reportDataSet.Ref_Months.AcceptChanges();

                // The reference year is now fixed. ReportingMonth with explicit start and end fields
                // makes the bill filter in BillsToPeriodMonthData use exactly these months.
                request.DateRangeOption = DateRangeParameterOption.ReportingMonth;
                request.StartDate = refPeriodStart;
                request.StartYear = refPeriodStart.Year;
                request.StartMonth = refPeriodStart.Month;
                request.EndDate = refPeriodEnd;
                request.EndYear = refPeriodEnd.Year;
                request.EndMonth = refPeriodEnd.Month;
                // The reference array is rotated by endDate1.Month, unlike the scenario and
                // baseline arrays. Its YTD totals therefore run from that calendar month and wrap
                // round, not from refPeriodStart. hasDemand now reflects only the reference bills.
                PerMonthData[] periodMonthRef = PerMonthDataToArray(BillsToPeriodMonthData(request, meterRow, refBills, weatherDays, tunData, out hasDemand, false), tunData, refPeriodStart, endDate1.Month);

                // Rows follow a fixed order: use, then demand, then cost, BP length, HDD, CDD, one
                // row per tuning variable, then rates. Demand rows appear only with demand data or
                // when the request asks for them. Scenario and Baseline repeat this order, and
                // ScenVsBas repeats it without the rate rows. The last argument is true for month
                // use, demand, cost and rate rows, and false for YTD, BP Length, HDD, CDD and
                // variable rows.
                reportDataSet.Reference.AddReferenceRow(newMeterRow, "Month Use", periodMonthRef[0].MonthUse, periodMonthRef[1].MonthUse, periodMonthRef[2].MonthUse,
                periodMonthRef[3].MonthUse, periodMonthRef[4].MonthUse, periodMonthRef[5].MonthUse,
                periodMonthRef[6].MonthUse, periodMonthRef[7].MonthUse, periodMonthRef[8].MonthUse,
                periodMonthRef[9].MonthUse, periodMonthRef[10].MonthUse, periodMonthRef[11].MonthUse, true);
                reportDataSet.Reference.AddReferenceRow(newMeterRow, "YTD Use", periodMonthRef[0].YTDUse, periodMonthRef[1].YTDUse, periodMonthRef[2].YTDUse,
                periodMonthRef[3].YTDUse, periodMonthRef[4].YTDUse, periodMonthRef[5].YTDUse,
                periodMonthRef[6].YTDUse, periodMonthRef[7].YTDUse, periodMonthRef[8].YTDUse,
                periodMonthRef[9].YTDUse, periodMonthRef[10].YTDUse, periodMonthRef[11].YTDUse, false);
                // hasDemand here comes from the reference call, so the reference table shows
                // demand rows when any reference bill has a MaxDemand value.
                if (hasDemand || request.AlwaysDisplayDemandRows)
                {
                    reportDataSet.Reference.AddReferenceRow(newMeterRow, "Meter Demand", periodMonthRef[0].MonthDmd, periodMonthRef[1].MonthDmd, periodMonthRef[2].MonthDmd,
                    periodMonthRef[3].MonthDmd, periodMonthRef[4].MonthDmd, periodMonthRef[5].MonthDmd,
                    periodMonthRef[6].MonthDmd, periodMonthRef[7].MonthDmd, periodMonthRef[8].MonthDmd,
                    periodMonthRef[9].MonthDmd, periodMonthRef[10].MonthDmd, periodMonthRef[11].MonthDmd, true);
                    reportDataSet.Reference.AddReferenceRow(newMeterRow, "YTD Meter Demand", periodMonthRef[0].YTDDmd, periodMonthRef[1].YTDDmd, periodMonthRef[2].YTDDmd,
                    periodMonthRef[3].YTDDmd, periodMonthRef[4].YTDDmd, periodMonthRef[5].YTDDmd,
                    periodMonthRef[6].YTDDmd, periodMonthRef[7].YTDDmd, periodMonthRef[8].YTDDmd,
                    periodMonthRef[9].YTDDmd, periodMonthRef[10].YTDDmd, periodMonthRef[11].YTDDmd, false);
                    reportDataSet.Reference.AddReferenceRow(newMeterRow, "Bill Demand", periodMonthRef[0].MonthBillDmd, periodMonthRef[1].MonthBillDmd, periodMonthRef[2].MonthBillDmd,
                    periodMonthRef[3].MonthBillDmd, periodMonthRef[4].MonthBillDmd, periodMonthRef[5].MonthBillDmd,
                    periodMonthRef[6].MonthBillDmd, periodMonthRef[7].MonthBillDmd, periodMonthRef[8].MonthBillDmd,
                    periodMonthRef[9].MonthBillDmd, periodMonthRef[10].MonthBillDmd, periodMonthRef[11].MonthBillDmd, true);
                    reportDataSet.Reference.AddReferenceRow(newMeterRow, "YTD Bill Demand", periodMonthRef[0].YTDBillDmd, periodMonthRef[1].YTDBillDmd, periodMonthRef[2].YTDBillDmd,
                    periodMonthRef[3].YTDBillDmd, periodMonthRef[4].YTDBillDmd, periodMonthRef[5].YTDBillDmd,
                    periodMonthRef[6].YTDBillDmd, periodMonthRef[7].YTDBillDmd, periodMonthRef[8].YTDBillDmd,
                    periodMonthRef[9].YTDBillDmd, periodMonthRef[10].YTDBillDmd, periodMonthRef[11].YTDBillDmd, false);
                }

                // The project currency symbol is added to the names of the cost and rate rows, for
                // example "Month " followed by the symbol.
                string sfx = projectSettings.CurrencySymbol;
                reportDataSet.Reference.AddReferenceRow(newMeterRow, "Month " + sfx, periodMonthRef[0].MonthCost, periodMonthRef[1].MonthCost, periodMonthRef[2].MonthCost,
                periodMonthRef[3].MonthCost, periodMonthRef[4].MonthCost, periodMonthRef[5].MonthCost,
                periodMonthRef[6].MonthCost, periodMonthRef[7].MonthCost, periodMonthRef[8].MonthCost,
                periodMonthRef[9].MonthCost, periodMonthRef[10].MonthCost, periodMonthRef[11].MonthCost, true);
                reportDataSet.Reference.AddReferenceRow(newMeterRow, "YTD " + sfx, periodMonthRef[0].YTDCost, periodMonthRef[1].YTDCost, periodMonthRef[2].YTDCost,
                periodMonthRef[3].YTDCost, periodMonthRef[4].YTDCost, periodMonthRef[5].YTDCost,
                periodMonthRef[6].YTDCost, periodMonthRef[7].YTDCost, periodMonthRef[8].YTDCost,
                periodMonthRef[9].YTDCost, periodMonthRef[10].YTDCost, periodMonthRef[11].YTDCost, false);
                reportDataSet.Reference.AddReferenceRow(newMeterRow, "BP Length", periodMonthRef[0].BPLength, periodMonthRef[1].BPLength, periodMonthRef[2].BPLength,
                periodMonthRef[3].BPLength, periodMonthRef[4].BPLength, periodMonthRef[5].BPLength,
                periodMonthRef[6].BPLength, periodMonthRef[7].BPLength, periodMonthRef[8].BPLength,
                periodMonthRef[9].BPLength, periodMonthRef[10].BPLength, periodMonthRef[11].BPLength, false);
                reportDataSet.Reference.AddReferenceRow(newMeterRow, "HDD", periodMonthRef[0].HDD, periodMonthRef[1].HDD, periodMonthRef[2].HDD,
                periodMonthRef[3].HDD, periodMonthRef[4].HDD, periodMonthRef[5].HDD,
                periodMonthRef[6].HDD, periodMonthRef[7].HDD, periodMonthRef[8].HDD,
                periodMonthRef[9].HDD, periodMonthRef[10].HDD, periodMonthRef[11].HDD, false);
                reportDataSet.Reference.AddReferenceRow(newMeterRow, "CDD", periodMonthRef[0].CDD, periodMonthRef[1].CDD, periodMonthRef[2].CDD,
                periodMonthRef[3].CDD, periodMonthRef[4].CDD, periodMonthRef[5].CDD,
                periodMonthRef[6].CDD, periodMonthRef[7].CDD, periodMonthRef[8].CDD,
                periodMonthRef[9].CDD, periodMonthRef[10].CDD, periodMonthRef[11].CDD, false);
                // Each variable name is looked up in every column's Variables dictionary.
                // BillsToPeriodMonthData and PerMonthDataToArray give each column an entry for
                // every tuning variable, holding NaN when there is no value, so each lookup finds
                // a key.
                if (tunData.HasVariables) {
                    for (int variValNr = 0; variValNr < tunData.Variables.Count; variValNr++) {
                        string varName = tunData.Variables[variValNr].Name;
                        reportDataSet.Reference.AddReferenceRow(newMeterRow, varName, periodMonthRef[0].Variables[varName], periodMonthRef[1].Variables[varName], periodMonthRef[2].Variables[varName],
                        periodMonthRef[3].Variables[varName], periodMonthRef[4].Variables[varName], periodMonthRef[5].Variables[varName],
                        periodMonthRef[6].Variables[varName], periodMonthRef[7].Variables[varName], periodMonthRef[8].Variables[varName],
                        periodMonthRef[9].Variables[varName], periodMonthRef[10].Variables[varName], periodMonthRef[11].Variables[varName], false);
                    }
                }
                reportDataSet.Reference.AddReferenceRow(newMeterRow, "Month Rate " + sfx, periodMonthRef[0].MonthRate, periodMonthRef[1].MonthRate, periodMonthRef[2].MonthRate,
                periodMonthRef[3].MonthRate, periodMonthRef[4].MonthRate, periodMonthRef[5].MonthRate,
                periodMonthRef[6].MonthRate, periodMonthRef[7].MonthRate, periodMonthRef[8].MonthRate,
                periodMonthRef[9].MonthRate, periodMonthRef[10].MonthRate, periodMonthRef[11].MonthRate, true);
                reportDataSet.Reference.AddReferenceRow(newMeterRow, "YTD Rate " + sfx, periodMonthRef[0].YTDRate, periodMonthRef[1].YTDRate, periodMonthRef[2].YTDRate,
                periodMonthRef[3].YTDRate, periodMonthRef[4].YTDRate, periodMonthRef[5].YTDRate,
                periodMonthRef[6].YTDRate, periodMonthRef[7].YTDRate, periodMonthRef[8].YTDRate,
                periodMonthRef[9].YTDRate, periodMonthRef[10].YTDRate, periodMonthRef[11].YTDRate, false);

                    // Commits all Reference rows for this meter at once.
                    reportDataSet.Reference.AcceptChanges();

                    // The scenario and baseline bills are filtered against the span from the first
                    // to the last scenario bill's end date. This request goes only to
                    // BillsToPeriodMonthData below and is not used for a new query.
                    request.DateRangeOption = DateRangeParameterOption.StartEndDates;
                    request.EndDate = lastBill.EndDate;
                    request.StartDate = firstBill.EndDate;
                    // Scenario and baseline labels run in plain order: the last day of each of the
                    // twelve months starting at endDate1.
                    DateTime[] scenMonthLabels = PrepareMonthLabels(endDate1);
                    reportDataSet.Bas_Months.AddBas_MonthsRow(
                        newMeterRow,
                        scenMonthLabels[0], scenMonthLabels[1], scenMonthLabels[2], scenMonthLabels[3], scenMonthLabels[4], scenMonthLabels[5],
                        scenMonthLabels[6], scenMonthLabels[7], scenMonthLabels[8], scenMonthLabels[9], scenMonthLabels[10], scenMonthLabels[11]);
                    reportDataSet.Bas_Months.AcceptChanges();

                    // returnBalPoints is passed as roundUsages. Only the Actual scenario has its
                    // use and demand rounded to the display decimals; baseline and reference
                    // values stay unrounded.
                    bool returnBalPoints = reportScenario[0] == ScenarioType.Actual;
                    // With startMonthNr -1 the columns stay in order from endDate1, so column 0 is
                    // endDate1's month and the YTD totals start there.
                    PerMonthData[] periodMonthScen = PerMonthDataToArray(BillsToPeriodMonthData(request, meterRow, billsScen, weatherDays, tunData, out hasDemand, returnBalPoints), tunData, endDate1, -1);
                    reportDataSet.Scenario.AddScenarioRow(newMeterRow, "Month Use", periodMonthScen[0].MonthUse, periodMonthScen[1].MonthUse, periodMonthScen[2].MonthUse,
                        periodMonthScen[3].MonthUse, periodMonthScen[4].MonthUse, periodMonthScen[5].MonthUse,
                        periodMonthScen[6].MonthUse, periodMonthScen[7].MonthUse, periodMonthScen[8].MonthUse,
                        periodMonthScen[9].MonthUse, periodMonthScen[10].MonthUse, periodMonthScen[11].MonthUse, true);
                    reportDataSet.Scenario.AddScenarioRow(newMeterRow, "YTD Use", periodMonthScen[0].YTDUse, periodMonthScen[1].YTDUse, periodMonthScen[2].YTDUse,
                        periodMonthScen[3].YTDUse, periodMonthScen[4].YTDUse, periodMonthScen[5].YTDUse,
                        periodMonthScen[6].YTDUse, periodMonthScen[7].YTDUse, periodMonthScen[8].YTDUse,
                        periodMonthScen[9].YTDUse, periodMonthScen[10].YTDUse, periodMonthScen[11].YTDUse, false);
                    // These demand rows follow the scenario call's hasDemand.
                    if (hasDemand || request.AlwaysDisplayDemandRows)
                    {
                        reportDataSet.Scenario.AddScenarioRow(newMeterRow, "Meter Demand", periodMonthScen[0].MonthDmd, periodMonthScen[1].MonthDmd, periodMonthScen[2].MonthDmd,
                            periodMonthScen[3].MonthDmd, periodMonthScen[4].MonthDmd, periodMonthScen[5].MonthDmd,
                            periodMonthScen[6].MonthDmd, periodMonthScen[7].MonthDmd, periodMonthScen[8].MonthDmd,
                            periodMonthScen[9].MonthDmd, periodMonthScen[10].MonthDmd, periodMonthScen[11].MonthDmd, true);
                        reportDataSet.Scenario.AddScenarioRow(newMeterRow, "YTD Meter Demand", periodMonthScen[0].YTDDmd, periodMonthScen[1].YTDDmd, periodMonthScen[2].YTDDmd,
                            periodMonthScen[3].YTDDmd, periodMonthScen[4].YTDDmd, periodMonthScen[5].YTDDmd,
                            periodMonthScen[6].YTDDmd, periodMonthScen[7].YTDDmd, periodMonthScen[8].YTDDmd,
                            periodMonthScen[9].YTDDmd, periodMonthScen[10].YTDDmd, periodMonthScen[11].YTDDmd, false);
                        reportDataSet.Scenario.AddScenarioRow(newMeterRow, "Bill Demand", periodMonthScen[0].MonthBillDmd, periodMonthScen[1].MonthBillDmd, periodMonthScen[2].MonthBillDmd,
                            periodMonthScen[3].MonthBillDmd, periodMonthScen[4].MonthBillDmd, periodMonthScen[5].MonthBillDmd,
                            periodMonthScen[6].MonthBillDmd, periodMonthScen[7].MonthBillDmd, periodMonthScen[8].MonthBillDmd,
                            periodMonthScen[9].MonthBillDmd, periodMonthScen[10].MonthBillDmd, periodMonthScen[11].MonthBillDmd, true);
                        reportDataSet.Scenario.AddScenarioRow(newMeterRow, "YTD Bill Demand", periodMonthScen[0].YTDBillDmd, periodMonthScen[1].YTDBillDmd, periodMonthScen[2].YTDBillDmd,
                            periodMonthScen[3].YTDBillDmd, periodMonthScen[4].YTDBillDmd, periodMonthScen[5].YTDBillDmd,
                            periodMonthScen[6].YTDBillDmd, periodMonthScen[7].YTDBillDmd, periodMonthScen[8].YTDBillDmd,
                            periodMonthScen[9].YTDBillDmd, periodMonthScen[10].YTDBillDmd, periodMonthScen[11].YTDBillDmd, false);
                    }
                    reportDataSet.Scenario.AddScenarioRow(newMeterRow, "Month " + sfx, periodMonthScen[0].MonthCost, periodMonthScen[1].MonthCost, periodMonthScen[2].MonthCost,
                        periodMonthScen[3].MonthCost, periodMonthScen[4].MonthCost, periodMonthScen[5].MonthCost,
                        periodMonthScen[6].MonthCost, periodMonthScen[7].MonthCost, periodMonthScen[8].MonthCost,
                        periodMonthScen[9].MonthCost, periodMonthScen[10].MonthCost, periodMonthScen[11].MonthCost, true);
                    reportDataSet.Scenario.AddScenarioRow(newMeterRow, "YTD " + sfx, periodMonthScen[0].YTDCost, periodMonthScen[1].YTDCost, periodMonthScen[2].YTDCost,
                        periodMonthScen[3].YTDCost, periodMonthScen[4].YTDCost, periodMonthScen[5].YTDCost,
                        periodMonthScen[6].YTDCost, periodMonthScen[7].YTDCost, periodMonthScen[8].YTDCost,
                        periodMonthScen[9].YTDCost, periodMonthScen[10].YTDCost, periodMonthScen[11].YTDCost, false);
                    reportDataSet.Scenario.AddScenarioRow(newMeterRow, "BP Length", periodMonthScen[0].BPLength, periodMonthScen[1].BPLength, periodMonthScen[2].BPLength,
                        periodMonthScen[3].BPLength, periodMonthScen[4].BPLength, periodMonthScen[5].BPLength,
                        periodMonthScen[6].BPLength, periodMonthScen[7].BPLength, periodMonthScen[8].BPLength,
                        periodMonthScen[9].BPLength, periodMonthScen[10].BPLength, periodMonthScen[11].BPLength, false);
                    reportDataSet.Scenario.AddScenarioRow(newMeterRow, "HDD", periodMonthScen[0].HDD, periodMonthScen[1].HDD, periodMonthScen[2].HDD,
                        periodMonthScen[3].HDD, periodMonthScen[4].HDD, periodMonthScen[5].HDD,
                        periodMonthScen[6].HDD, periodMonthScen[7].HDD, periodMonthScen[8].HDD,
                        periodMonthScen[9].HDD, periodMonthScen[10].HDD, periodMonthScen[11].HDD, false);
                    reportDataSet.Scenario.AddScenarioRow(newMeterRow, "CDD", periodMonthScen[0].CDD, periodMonthScen[1].CDD, periodMonthScen[2].CDD,
                        periodMonthScen[3].CDD, periodMonthScen[4].CDD, periodMonthScen[5].CDD,
                        periodMonthScen[6].CDD, periodMonthScen[7].CDD, periodMonthScen[8].CDD,
                        periodMonthScen[9].CDD, periodMonthScen[10].CDD, periodMonthScen[11].CDD, false);
                    if (tunData.HasVariables) {
                        for (int variValNr = 0; variValNr < tunData.Variables.Count; variValNr++) {
                            string varName = tunData.Variables[variValNr].Name;
                            reportDataSet.Scenario.AddScenarioRow(newMeterRow, varName, periodMonthScen[0].Variables[varName], periodMonthScen[1].Variables[varName], periodMonthScen[2].Variables[varName],
                            periodMonthScen[3].Variables[varName], periodMonthScen[4].Variables[varName], periodMonthScen[5].Variables[varName],
                            periodMonthScen[6].Variables[varName], periodMonthScen[7].Variables[varName], periodMonthScen[8].Variables[varName],
                            periodMonthScen[9].Variables[varName], periodMonthScen[10].Variables[varName], periodMonthScen[11].Variables[varName], false);
                        }
                    }
                    reportDataSet.Scenario.AddScenarioRow(newMeterRow, "Month Rate " + sfx, periodMonthScen[0].MonthRate, periodMonthScen[1].MonthRate, periodMonthScen[2].MonthRate,
                        periodMonthScen[3].MonthRate, periodMonthScen[4].MonthRate, periodMonthScen[5].MonthRate,
                        periodMonthScen[6].MonthRate, periodMonthScen[7].MonthRate, periodMonthScen[8].MonthRate,
                        periodMonthScen[9].MonthRate, periodMonthScen[10].MonthRate, periodMonthScen[11].MonthRate, true);
                    reportDataSet.Scenario.AddScenarioRow(newMeterRow, "YTD Rate " + sfx, periodMonthScen[0].YTDRate, periodMonthScen[1].YTDRate, periodMonthScen[2].YTDRate,
                        periodMonthScen[3].YTDRate, periodMonthScen[4].YTDRate, periodMonthScen[5].YTDRate,
                        periodMonthScen[6].YTDRate, periodMonthScen[7].YTDRate, periodMonthScen[8].YTDRate,
                        periodMonthScen[9].YTDRate, periodMonthScen[10].YTDRate, periodMonthScen[11].YTDRate, false);

                    reportDataSet.Scenario.AcceptChanges();

                    // The baseline bills are filtered with the same request as the scenario. This
                    // call overwrites hasDemand, so the Baseline, ScenVsBas and DmdAvoid demand
                    // rows follow the baseline bills.
                    PerMonthData[] periodMonthBase = PerMonthDataToArray(BillsToPeriodMonthData(request, meterRow, billsBase, weatherDays, tunData, out hasDemand, false), tunData, endDate1, -1);
                    reportDataSet.Baseline.AddBaselineRow(newMeterRow, "Month Use", periodMonthBase[0].MonthUse, periodMonthBase[1].MonthUse, periodMonthBase[2].MonthUse,
                        periodMonthBase[3].MonthUse, periodMonthBase[4].MonthUse, periodMonthBase[5].MonthUse,
                        periodMonthBase[6].MonthUse, periodMonthBase[7].MonthUse, periodMonthBase[8].MonthUse,
                        periodMonthBase[9].MonthUse, periodMonthBase[10].MonthUse, periodMonthBase[11].MonthUse, true);
                    reportDataSet.Baseline.AddBaselineRow(newMeterRow, "YTD Use", periodMonthBase[0].YTDUse, periodMonthBase[1].YTDUse, periodMonthBase[2].YTDUse,
                        periodMonthBase[3].YTDUse, periodMonthBase[4].YTDUse, periodMonthBase[5].YTDUse,
                        periodMonthBase[6].YTDUse, periodMonthBase[7].YTDUse, periodMonthBase[8].YTDUse,
                        periodMonthBase[9].YTDUse, periodMonthBase[10].YTDUse, periodMonthBase[11].YTDUse, false);
                    if (hasDemand || request.AlwaysDisplayDemandRows)
                    {
                        reportDataSet.Baseline.AddBaselineRow(newMeterRow, "Meter Demand", periodMonthBase[0].MonthDmd, periodMonthBase[1].MonthDmd, periodMonthBase[2].MonthDmd,
                            periodMonthBase[3].MonthDmd, periodMonthBase[4].MonthDmd, periodMonthBase[5].MonthDmd,
                            periodMonthBase[6].MonthDmd, periodMonthBase[7].MonthDmd, periodMonthBase[8].MonthDmd,
                            periodMonthBase[9].MonthDmd, periodMonthBase[10].MonthDmd, periodMonthBase[11].MonthDmd, true);
                        reportDataSet.Baseline.AddBaselineRow(newMeterRow, "YTD Meter Demand", periodMonthBase[0].YTDDmd, periodMonthBase[1].YTDDmd, periodMonthBase[2].YTDDmd,
                            periodMonthBase[3].YTDDmd, periodMonthBase[4].YTDDmd, periodMonthBase[5].YTDDmd,
                            periodMonthBase[6].YTDDmd, periodMonthBase[7].YTDDmd, periodMonthBase[8].YTDDmd,
                            periodMonthBase[9].YTDDmd, periodMonthBase[10].YTDDmd, periodMonthBase[11].YTDDmd, false);
                        reportDataSet.Baseline.AddBaselineRow(newMeterRow, "Bill Demand", periodMonthBase[0].MonthBillDmd, periodMonthBase[1].MonthBillDmd, periodMonthBase[2].MonthBillDmd,
                            periodMonthBase[3].MonthBillDmd, periodMonthBase[4].MonthBillDmd, periodMonthBase[5].MonthBillDmd,
                            periodMonthBase[6].MonthBillDmd, periodMonthBase[7].MonthBillDmd, periodMonthBase[8].MonthBillDmd,
                            periodMonthBase[9].MonthBillDmd, periodMonthBase[10].MonthBillDmd, periodMonthBase[11].MonthBillDmd, true);
                        reportDataSet.Baseline.AddBaselineRow(newMeterRow, "YTD Bill Demand", periodMonthBase[0].YTDBillDmd, periodMonthBase[1].YTDBillDmd, periodMonthBase[2].YTDBillDmd,
                            periodMonthBase[3].YTDBillDmd, periodMonthBase[4].YTDBillDmd, periodMonthBase[5].YTDBillDmd,
                            periodMonthBase[6].YTDBillDmd, periodMonthBase[7].YTDBillDmd, periodMonthBase[8].YTDBillDmd,
                            periodMonthBase[9].YTDBillDmd, periodMonthBase[10].YTDBillDmd, periodMonthBase[11].YTDBillDmd, false);
                    }
                    reportDataSet.Baseline.AddBaselineRow(newMeterRow, "Month " + sfx, periodMonthBase[0].MonthCost, periodMonthBase[1].MonthCost, periodMonthBase[2].MonthCost,
                        periodMonthBase[3].MonthCost, periodMonthBase[4].MonthCost, periodMonthBase[5].MonthCost,
                        periodMonthBase[6].MonthCost, periodMonthBase[7].MonthCost, periodMonthBase[8].MonthCost,
                        periodMonthBase[9].MonthCost, periodMonthBase[10].MonthCost, periodMonthBase[11].MonthCost, true);
                    reportDataSet.Baseline.AddBaselineRow(newMeterRow, "YTD " + sfx, periodMonthBase[0].YTDCost, periodMonthBase[1].YTDCost, periodMonthBase[2].YTDCost,
                        periodMonthBase[3].YTDCost, periodMonthBase[4].YTDCost, periodMonthBase[5].YTDCost,
                        periodMonthBase[6].YTDCost, periodMonthBase[7].YTDCost, periodMonthBase[8].YTDCost,
                        periodMonthBase[9].YTDCost, periodMonthBase[10].YTDCost, periodMonthBase[11].YTDCost, false);
                    reportDataSet.Baseline.AddBaselineRow(newMeterRow, "BP Length", periodMonthBase[0].BPLength, periodMonthBase[1].BPLength, periodMonthBase[2].BPLength,
                        periodMonthBase[3].BPLength, periodMonthBase[4].BPLength, periodMonthBase[5].BPLength,
                        periodMonthBase[6].BPLength, periodMonthBase[7].BPLength, periodMonthBase[8].BPLength,
                        periodMonthBase[9].BPLength, periodMonthBase[10].BPLength, periodMonthBase[11].BPLength, false);
                    reportDataSet.Baseline.AddBaselineRow(newMeterRow, "HDD", periodMonthBase[0].HDD, periodMonthBase[1].HDD, periodMonthBase[2].HDD,
                        periodMonthBase[3].HDD, periodMonthBase[4].HDD, periodMonthBase[5].HDD,
                        periodMonthBase[6].HDD, periodMonthBase[7].HDD, periodMonthBase[8].HDD,
                        periodMonthBase[9].HDD, periodMonthBase[10].HDD, periodMonthBase[11].HDD, false);
                    reportDataSet.Baseline.AddBaselineRow(newMeterRow, "CDD", periodMonthBase[0].CDD, periodMonthBase[1].CDD, periodMonthBase[2].CDD,
                        periodMonthBase[3].CDD, periodMonthBase[4].CDD, periodMonthBase[5].CDD,
                        periodMonthBase[6].CDD, periodMonthBase[7].CDD, periodMonthBase[8].CDD,
                        periodMonthBase[9].CDD, periodMonthBase[10].CDD, periodMonthBase[11].CDD, false);
                    if (tunData.HasVariables) {
                        for (int variValNr = 0; variValNr < tunData.Variables.Count; variValNr++) {
                            string varName = tunData.Variables[variValNr].Name;
                            reportDataSet.Baseline.AddBaselineRow(newMeterRow, varName, periodMonthBase[0].Variables[varName], periodMonthBase[1].Variables[varName], periodMonthBase[2].Variables[varName],
                            periodMonthBase[3].Variables[varName], periodMonthBase[4].Variables[varName], periodMonthBase[5].Variables[varName],
                            periodMonthBase[6].Variables[varName], periodMonthBase[7].Variables[varName], periodMonthBase[8].Variables[varName],
                            periodMonthBase[9].Variables[varName], periodMonthBase[10].Variables[varName], periodMonthBase[11].Variables[varName], false);
                        }
                    }
                    reportDataSet.Baseline.AddBaselineRow(newMeterRow, "Month Rate " + sfx, periodMonthBase[0].MonthRate, periodMonthBase[1].MonthRate, periodMonthBase[2].MonthRate,
                        periodMonthBase[3].MonthRate, periodMonthBase[4].MonthRate, periodMonthBase[5].MonthRate,
                        periodMonthBase[6].MonthRate, periodMonthBase[7].MonthRate, periodMonthBase[8].MonthRate,
                        periodMonthBase[9].MonthRate, periodMonthBase[10].MonthRate, periodMonthBase[11].MonthRate, true);
                    reportDataSet.Baseline.AddBaselineRow(newMeterRow, "YTD Rate " + sfx, periodMonthBase[0].YTDRate, periodMonthBase[1].YTDRate, periodMonthBase[2].YTDRate,
                        periodMonthBase[3].YTDRate, periodMonthBase[4].YTDRate, periodMonthBase[5].YTDRate,
                        periodMonthBase[6].YTDRate, periodMonthBase[7].YTDRate, periodMonthBase[8].YTDRate,
                        periodMonthBase[9].YTDRate, periodMonthBase[10].YTDRate, periodMonthBase[11].YTDRate, false);

                    reportDataSet.Baseline.AcceptChanges();

                    // Each column compares the scenario and baseline values of the same month.
                    // CalcPercentagePerMonthData handles the ratio and its zero and NaN cases.
                    PerMonthData[] scenVsBas = new PerMonthData[12];
                    for (int dMNr = 0; dMNr < 12; dMNr++) {
                        scenVsBas[dMNr] = CalcPercentagePerMonthData(periodMonthScen[dMNr], periodMonthBase[dMNr]);
                    }

                    reportDataSet.ScenVsBas.AddScenVsBasRow(newMeterRow, "Month Use", scenVsBas[0].MonthUse, scenVsBas[1].MonthUse, scenVsBas[2].MonthUse,
                        scenVsBas[3].MonthUse, scenVsBas[4].MonthUse, scenVsBas[5].MonthUse,
                        scenVsBas[6].MonthUse, scenVsBas[7].MonthUse, scenVsBas[8].MonthUse,
                        scenVsBas[9].MonthUse, scenVsBas[10].MonthUse, scenVsBas[11].MonthUse, true);
                    reportDataSet.ScenVsBas.AddScenVsBasRow(newMeterRow, "YTD Use", scenVsBas[0].YTDUse, scenVsBas[1].YTDUse, scenVsBas[2].YTDUse,
                        scenVsBas[3].YTDUse, scenVsBas[4].YTDUse, scenVsBas[5].YTDUse,
                        scenVsBas[6].YTDUse, scenVsBas[7].YTDUse, scenVsBas[8].YTDUse,
                        scenVsBas[9].YTDUse, scenVsBas[10].YTDUse, scenVsBas[11].YTDUse, false);
                    if (hasDemand || request.AlwaysDisplayDemandRows)
                    {
                        reportDataSet.ScenVsBas.AddScenVsBasRow(newMeterRow, "Meter Demand", scenVsBas[0].MonthDmd, scenVsBas[1].MonthDmd, scenVsBas[2].MonthDmd,
                            scenVsBas[3].MonthDmd, scenVsBas[4].MonthDmd, scenVsBas[5].MonthDmd,
                            scenVsBas[6].MonthDmd, scenVsBas[7].MonthDmd, scenVsBas[8].MonthDmd,
                            scenVsBas[9].MonthDmd, scenVsBas[10].MonthDmd, scenVsBas[11].MonthDmd, true);
                        reportDataSet.ScenVsBas.AddScenVsBasRow(newMeterRow, "YTD Meter Demand", scenVsBas[0].YTDDmd, scenVsBas[1].YTDDmd, scenVsBas[2].YTDDmd,
                            scenVsBas[3].YTDDmd, scenVsBas[4].YTDDmd, scenVsBas[5].YTDDmd,
                            scenVsBas[6].YTDDmd, scenVsBas[7].YTDDmd, scenVsBas[8].YTDDmd,
                            scenVsBas[9].YTDDmd, scenVsBas[10].YTDDmd, scenVsBas[11].YTDDmd, false);
                        reportDataSet.ScenVsBas.AddScenVsBasRow(newMeterRow, "Bill Demand", scenVsBas[0].MonthBillDmd, scenVsBas[1].MonthBillDmd, scenVsBas[2].MonthBillDmd,
                            scenVsBas[3].MonthBillDmd, scenVsBas[4].MonthBillDmd, scenVsBas[5].MonthBillDmd,
                            scenVsBas[6].MonthBillDmd, scenVsBas[7].MonthBillDmd, scenVsBas[8].MonthBillDmd,
                            scenVsBas[9].MonthBillDmd, scenVsBas[10].MonthBillDmd, scenVsBas[11].MonthBillDmd, true);
                        reportDataSet.ScenVsBas.AddScenVsBasRow(newMeterRow, "YTD Bill Demand", scenVsBas[0].YTDBillDmd, scenVsBas[1].YTDBillDmd, scenVsBas[2].YTDBillDmd,
                            scenVsBas[3].YTDBillDmd, scenVsBas[4].YTDBillDmd, scenVsBas[5].YTDBillDmd,
                            scenVsBas[6].YTDBillDmd, scenVsBas[7].YTDBillDmd, scenVsBas[8].YTDBillDmd,
                            scenVsBas[9].YTDBillDmd, scenVsBas[10].YTDBillDmd, scenVsBas[11].YTDBillDmd, false);
                    }
                    reportDataSet.ScenVsBas.AddScenVsBasRow(newMeterRow, "Month " + sfx, scenVsBas[0].MonthCost, scenVsBas[1].MonthCost, scenVsBas[2].MonthCost,
                        scenVsBas[3].MonthCost, scenVsBas[4].MonthCost, scenVsBas[5].MonthCost,
                        scenVsBas[6].MonthCost, scenVsBas[7].MonthCost, scenVsBas[8].MonthCost,
                        scenVsBas[9].MonthCost, scenVsBas[10].MonthCost, scenVsBas[11].MonthCost, true);
                    reportDataSet.ScenVsBas.AddScenVsBasRow(newMeterRow, "YTD " + sfx, scenVsBas[0].YTDCost, scenVsBas[1].YTDCost, scenVsBas[2].YTDCost,
                        scenVsBas[3].YTDCost, scenVsBas[4].YTDCost, scenVsBas[5].YTDCost,
                        scenVsBas[6].YTDCost, scenVsBas[7].YTDCost, scenVsBas[8].YTDCost,
                        scenVsBas[9].YTDCost, scenVsBas[10].YTDCost, scenVsBas[11].YTDCost, false);
                    reportDataSet.ScenVsBas.AddScenVsBasRow(newMeterRow, "BP Length", scenVsBas[0].BPLength, scenVsBas[1].BPLength, scenVsBas[2].BPLength,
                        scenVsBas[3].BPLength, scenVsBas[4].BPLength, scenVsBas[5].BPLength,
                        scenVsBas[6].BPLength, scenVsBas[7].BPLength, scenVsBas[8].BPLength,
                        scenVsBas[9].BPLength, scenVsBas[10].BPLength, scenVsBas[11].BPLength, false);
                    reportDataSet.ScenVsBas.AddScenVsBasRow(newMeterRow, "HDD", scenVsBas[0].HDD, scenVsBas[1].HDD, scenVsBas[2].HDD,
                        scenVsBas[3].HDD, scenVsBas[4].HDD, scenVsBas[5].HDD,
                        scenVsBas[6].HDD, scenVsBas[7].HDD, scenVsBas[8].HDD,
                        scenVsBas[9].HDD, scenVsBas[10].HDD, scenVsBas[11].HDD, false);
                    reportDataSet.ScenVsBas.AddScenVsBasRow(newMeterRow, "CDD", scenVsBas[0].CDD, scenVsBas[1].CDD, scenVsBas[2].CDD,
                        scenVsBas[3].CDD, scenVsBas[4].CDD, scenVsBas[5].CDD,
                        scenVsBas[6].CDD, scenVsBas[7].CDD, scenVsBas[8].CDD,
                        scenVsBas[9].CDD, scenVsBas[10].CDD, scenVsBas[11].CDD, false);
                    if (tunData.HasVariables) {
                        for (int variValNr = 0; variValNr < tunData.Variables.Count; variValNr++) {
                            string varName = tunData.Variables[variValNr].Name;
                            reportDataSet.ScenVsBas.AddScenVsBasRow(newMeterRow, varName, scenVsBas[0].Variables[varName], scenVsBas[1].Variables[varName], scenVsBas[2].Variables[varName],
                            scenVsBas[3].Variables[varName], scenVsBas[4].Variables[varName], scenVsBas[5].Variables[varName],
                            scenVsBas[6].Variables[varName], scenVsBas[7].Variables[varName], scenVsBas[8].Variables[varName],
                            scenVsBas[9].Variables[varName], scenVsBas[10].Variables[varName], scenVsBas[11].Variables[varName], false);
                        }
                    }

                    reportDataSet.ScenVsBas.AcceptChanges();

                    // Avoided use is baseline minus scenario, so a scenario using 80 against a
                    // baseline of 100 gives 20. A month missing on either side has NaN month use
                    // and gives NaN. The YTD values start from 0 and stay numeric.
                    PerMonthData[] useAvoid = new PerMonthData[12];
                    for (int dMNr = 0; dMNr < 12; dMNr++) {
                        useAvoid[dMNr] = new PerMonthData();
                        useAvoid[dMNr].MonthUse = periodMonthBase[dMNr].MonthUse - periodMonthScen[dMNr].MonthUse;
                        useAvoid[dMNr].YTDUse = periodMonthBase[dMNr].YTDUse - periodMonthScen[dMNr].YTDUse;
                    }

                    reportDataSet.UseAvoid.AddUseAvoidRow(newMeterRow, "Month Use", useAvoid[0].MonthUse, useAvoid[1].MonthUse, useAvoid[2].MonthUse,
                        useAvoid[3].MonthUse, useAvoid[4].MonthUse, useAvoid[5].MonthUse,
                        useAvoid[6].MonthUse, useAvoid[7].MonthUse, useAvoid[8].MonthUse,
                        useAvoid[9].MonthUse, useAvoid[10].MonthUse, useAvoid[11].MonthUse, true);
                    reportDataSet.UseAvoid.AddUseAvoidRow(newMeterRow, "YTD Use", useAvoid[0].YTDUse, useAvoid[1].YTDUse, useAvoid[2].YTDUse,
                        useAvoid[3].YTDUse, useAvoid[4].YTDUse, useAvoid[5].YTDUse,
                        useAvoid[6].YTDUse, useAvoid[7].YTDUse, useAvoid[8].YTDUse,
                        useAvoid[9].YTDUse, useAvoid[10].YTDUse, useAvoid[11].YTDUse, false);

                    reportDataSet.UseAvoid.AcceptChanges();

                    // Avoided demand is always computed, but it is written only under the same
                    // demand condition as the other tables. DmdAvoid's AcceptChanges also runs
                    // only in that case.
                    PerMonthData[] dmdAvoid = new PerMonthData[12];
                    for (int dMNr = 0; dMNr < 12; dMNr++) {
                        dmdAvoid[dMNr] = new PerMonthData();
                        dmdAvoid[dMNr].MonthDmd = periodMonthBase[dMNr].MonthDmd - periodMonthScen[dMNr].MonthDmd;
                        dmdAvoid[dMNr].MonthBillDmd = periodMonthBase[dMNr].MonthBillDmd - periodMonthScen[dMNr].MonthBillDmd;
                        dmdAvoid[dMNr].YTDDmd = periodMonthBase[dMNr].YTDDmd - periodMonthScen[dMNr].YTDDmd;
                        dmdAvoid[dMNr].YTDBillDmd = periodMonthBase[dMNr].YTDBillDmd - periodMonthScen[dMNr].YTDBillDmd;
                    }
                    if (hasDemand || request.AlwaysDisplayDemandRows)
                    {
                        reportDataSet.DmdAvoid.AddDmdAvoidRow(newMeterRow, "Meter Demand", dmdAvoid[0].MonthDmd, dmdAvoid[1].MonthDmd, dmdAvoid[2].MonthDmd,
                            dmdAvoid[3].MonthDmd, dmdAvoid[4].MonthDmd, dmdAvoid[5].MonthDmd,
                            dmdAvoid[6].MonthDmd, dmdAvoid[7].MonthDmd, dmdAvoid[8].MonthDmd,
                            dmdAvoid[9].MonthDmd, dmdAvoid[10].MonthDmd, dmdAvoid[11].MonthDmd, true);
                        reportDataSet.DmdAvoid.AddDmdAvoidRow(newMeterRow, "YTD Meter Demand", dmdAvoid[0].YTDDmd, dmdAvoid[1].YTDDmd, dmdAvoid[2].YTDDmd,
                            dmdAvoid[3].YTDDmd, dmdAvoid[4].YTDDmd, dmdAvoid[5].YTDDmd,
                            dmdAvoid[6].YTDDmd, dmdAvoid[7].YTDDmd, dmdAvoid[8].YTDDmd,
                            dmdAvoid[9].YTDDmd, dmdAvoid[10].YTDDmd, dmdAvoid[11].YTDDmd, false);

                        reportDataSet.DmdAvoid.AcceptChanges();
                    }

                    // Avoided cost follows the same baseline-minus-scenario rule and NaN behaviour
                    // as avoided use.
                    PerMonthData[] costAvoid = new PerMonthData[12];
                    for (int dMNr = 0; dMNr < 12; dMNr++) {
                        costAvoid[dMNr] = new PerMonthData();
                        costAvoid[dMNr].MonthCost = periodMonthBase[dMNr].MonthCost - periodMonthScen[dMNr].MonthCost;
                        costAvoid[dMNr].YTDCost = periodMonthBase[dMNr].YTDCost - periodMonthScen[dMNr].YTDCost;
                    }

                    reportDataSet.CostAvoid.AddCostAvoidRow(newMeterRow, "Month Use " + sfx, costAvoid[0].MonthCost, costAvoid[1].MonthCost, costAvoid[2].MonthCost,
                        costAvoid[3].MonthCost, costAvoid[4].MonthCost, costAvoid[5].MonthCost,
                        costAvoid[6].MonthCost, costAvoid[7].MonthCost, costAvoid[8].MonthCost,
                        costAvoid[9].MonthCost, costAvoid[10].MonthCost, costAvoid[11].MonthCost, true);
                    reportDataSet.CostAvoid.AddCostAvoidRow(newMeterRow, "YTD " + sfx, costAvoid[0].YTDCost, costAvoid[1].YTDCost, costAvoid[2].YTDCost,
                        costAvoid[3].YTDCost, costAvoid[4].YTDCost, costAvoid[5].YTDCost,
                        costAvoid[6].YTDCost, costAvoid[7].YTDCost, costAvoid[8].YTDCost,
                        costAvoid[9].YTDCost, costAvoid[10].YTDCost, costAvoid[11].YTDCost, false);

                    reportDataSet.CostAvoid.AcceptChanges();

                    // Writes back the request fields saved before the date adjustments, so the
                    // next meter's date calculations start from the caller's settings.
                    request.DateRangeOption = dateRangeOption;
                    request.EndDate = endDate;
                    request.StartDate = startDate;
                    request.StartYear = startYear;
                    request.StartMonth = startMonth;
                    request.EndYear = endYear;
                    request.EndMonth = endMonth;
            } else {
                    // A meter with no scenario bills is dropped from the Meter table, so the
                    // report lists only meters that have data for the compared scenario.
                    reportDataSet.Meter.Rows.Remove(newMeterRow);
                    reportDataSet.Meter.AcceptChanges();
                }
            } // next meter
            return response;
        }

        /// <summary>
        /// Returns the last day of each of the twelve months starting at startMonth, each placed in
        /// the column of its calendar month relative to startMonthNr. The column is the month minus
        /// startMonthNr, wrapped by adding 12. With startMonthNr 4 and a year from July, July goes
        /// to column 3, April to column 0 and January to column 9. Twelve consecutive months cover
        /// each calendar month once, so each column is filled once.
        /// </summary>
        private static DateTime[] PrepareRefMonthLabels(DateTime startMonth, int startMonthNr) {
            DateTime[] monthLabels = new DateTime[ReportServicesUtils.MonthsPerYear];
            var currMonth = startMonth;
            for (int i = 0; i < ReportServicesUtils.MonthsPerYear; i++) {
                int monthNr = currMonth.Month - 1;
                monthNr = monthNr - startMonthNr + 1;
                if (monthNr < 0) {
                    monthNr = 12 + monthNr;
                }

                // AddMonths(1).AddDays(-1) turns the first of a month into that month's last day.
                // Both reference cases pass a first of month as startMonth.
                monthLabels[monthNr] = currMonth.AddMonths(1).AddDays(-1);
                currMonth = currMonth.AddMonths(1);
            }
            return monthLabels;
        }

        /// <summary>
        /// Plain-order counterpart of PrepareRefMonthLabels: column i holds the last day of the
        /// i-th month after startMonth, with no rotation.
        /// </summary>
        private static DateTime[] PrepareMonthLabels(DateTime startMonth) {
            DateTime[] monthLabels = new DateTime[ReportServicesUtils.MonthsPerYear];
            var currMonth = startMonth;
            for (int i = 0; i < ReportServicesUtils.MonthsPerYear; i++) {
                monthLabels[i] = currMonth.AddMonths(1).AddDays(-1);
                currMonth = currMonth.AddMonths(1);
            }
            return monthLabels;
        }

        /// <summary>
        /// Podział danych na podstawie badania miesięcznego. Bilingi są dzielone na
        /// każdy miesiąc uwzględniając wskazany w tablicy zakres dat.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <param name="flatConfigRow">Licznik dla którego karmiony jest wiersz danych.</param>
        /// <param name="bills">Zbiór danych BILLING_PERIOD.</param>
        /// <param name="weatherDays">Zakonkretyzowany zbiór danych odnoście warunków pogodowych</param>
        /// <returns>Słownik par KEY:DATE; VALUE:PerMonthData. Gdzie DATE jest przekształcanym na YYYY.MM 
        /// miesiącem w dacie rozpoczęcia okresu rozliczeniowego. Dla każdego PerMonthData agregowane są
        /// dane tylko z tych BILINGÓW, które rozpoczynają sie w badanym miesiącu.</returns>
        private static SortedDictionary<string, PerMonthData> BillsToPeriodMonthData(MeterDetailReportDataRequest request, FlatConfigQuery.FlatConfigRow flatConfigRow, List<CalculatedBillRow> bills, IList<WeatherDay> weatherDays, ReportServicesUtils.TuningDataBlock tunData, out bool hasDemand, bool roundUsages) {
            // hasDemand is reset first so that an empty or fully filtered bill list reports no
            // demand.
            hasDemand = false;
            var result = new SortedDictionary<string, PerMonthData>();
            // Null or empty input gives an empty dictionary. PerMonthDataToArray then fills all
            // twelve columns with empty NaN entries.
            if (bills == null || bills.Count < 1) {
                return result;
            }

            // Przygotowanie listy/słownika BILISÓW, które posłużą do wyliczania DD.
            List<Bill> billsForCDD = new List<Bill>();
            // Month count of the last bill, year*12+month, which IsBillIncluded receives together
            // with each bill and the request.
            int billMonths = bills.Count > 0 ? (12 * bills[bills.Count - 1].Year + bills[bills.Count - 1].Month) : int.MaxValue;

            // BILL - PerMonthData
            for (int bNr = 0; bNr < bills.Count; bNr++) {
                var billRow = bills[bNr];

                // Bills rejected by IsBillIncluded, and bills with no TotalConsumption, add
                // nothing: no month entry, no degree days and no variable values.
                if (ReportServicesUtils.IsBillIncluded(billMonths, billRow, request)) {
                    if (billRow.TotalConsumption != null) {
                        if (billRow.MaxDemand != null) {
                            // One included bill with a MaxDemand value is enough to set hasDemand
                            // for the whole list.
                            hasDemand = true;
                        }
                        // billsForCDD keeps only the dates of the included bills, in bill order.
                        // The degree-day and variable results below are indexed in this order and
                        // matched back to bills by identical start and end dates.
                        billsForCDD.Add(new Bill {
                            StartDate = billRow.StartDate,
                            EndDate = billRow.EndDate
                        });

                        // 2. klucz mies. i roku
                        string monthId = CalcMonthID(billRow);

                        // 3. policz wielkosci/wartosci wyniki dzien po dniu
                        double consumption = UnitConversionHelpers.ConvertToDisplay((double)billRow.TotalConsumption, flatConfigRow.ConsumptionUnitMultiplier);
                        // Rounding happens per bill, before summing, to the number of decimals of
                        // the consumption unit's display format.
                        if (roundUsages) {
                            consumption = Math.Round(consumption, UnitConversionHelpers.DisplayFormatDecimals(flatConfigRow.ConsumptionUnitDisplayFormat));
                        }
                        // A missing MaxDemand counts as 0. MonthDmd and MonthBillDmd both receive
                        // this same value, and demands of bills in the same month are added, not
                        // maximised.
                        double demand = UnitConversionHelpers.ConvertToDisplay(billRow.MaxDemand == null ? 0.0 : (double)billRow.MaxDemand, flatConfigRow.DemandUnitMultiplier);
                        if (roundUsages) {
                            demand = Math.Round(demand, UnitConversionHelpers.DisplayFormatDecimals(flatConfigRow.DemandUnitDisplayFormat));
                        }
                        double cost = ReportServicesUtils.CostByCostOption(billRow, ReportCostOption.Total);

                        PerMonthData mSum;
                        // Bills whose Year and Month give the same key share one entry. Two bills
                        // in one month add their use, demand, cost and days together.
                        if (result.ContainsKey(monthId)) {
                            mSum = result[monthId];
                        } else {
                            mSum = new PerMonthData();
                            // The label pairs the culture-independent month abbreviation from dtfi
                            // with the bill's year, separated by a space.
                            mSum.MonthLabel = dtfi.GetAbbreviatedMonthName(billRow.Month) + " " + billRow.Year;
                            result.Add(monthId, mSum);
                        }
                        // NaN marks a field no bill has touched yet. The first bill replaces it
                        // and later bills add to it, so a month with bills never shows NaN use.
                        mSum.MonthUse = double.IsNaN(mSum.MonthUse) ? consumption : mSum.MonthUse + consumption;
                        mSum.MonthDmd = double.IsNaN(mSum.MonthDmd) ? demand : mSum.MonthDmd + demand;
                        mSum.MonthBillDmd = double.IsNaN(mSum.MonthBillDmd) ? demand : mSum.MonthBillDmd + demand;
                        mSum.MonthCost = double.IsNaN(mSum.MonthCost) ? cost : mSum.MonthCost + cost;
                        // Billing-period length counts both ends: a bill from the 1st to the 30th
                        // has a 29-day difference, plus 1 gives 30.
                        mSum.BPLength = double.IsNaN(mSum.BPLength) ? (billRow.EndDate - billRow.StartDate).Days + 1 :
                            mSum.BPLength + (billRow.EndDate - billRow.StartDate).Days + 1;
                    }
                }
            }

            // Degree days are computed only when the tuning has heating or cooling; otherwise HDD
            // and CDD stay NaN in every month.
            if (tunData.HasHeating || tunData.HasCooling) {
                var bills0deg = billsForCDD;
                var weatherDaysData = weatherDays;
                var heatingBalancePoint = tunData.HeatingBalancePoint;
                var coolingBalancePoint = tunData.CoolingBalancePoint;
                var ddCalcMethod = flatConfigRow.DegreeDaysCalculationMethod;
                // Balance points come from the tuning data and the calculation method from the
                // meter row. The meter's own MaxDeltaTDemand is used when set; otherwise the
                // project's TuningMaxDeltaTDemand from the static settings applies.
                TuningCalculator.CalculateDegreeDays(
                    bills0deg, weatherDaysData,
                    heatingBalancePoint, coolingBalancePoint,
                    out IList<double> degreeDaysHeating, out IList<double> degreeDaysCooling,
                    ddCalcMethod, flatConfigRow.MaxDeltaTDemand == null ? projectSettings.TuningMaxDeltaTDemand
                            : (bool)flatConfigRow.MaxDeltaTDemand,
                    TouType.Consumption);

                // For each included bill, the count-th heating and cooling values are added to the
                // month of every bill with the same start and end dates. A month holding several
                // bills therefore sums their degree days.
                for (int count = 0; count < billsForCDD.Count; count++) {
                    foreach (var bl in bills.Where(x => x.StartDate == billsForCDD[count].StartDate &&
                        x.EndDate == billsForCDD[count].EndDate)) {
                        var monthId = CalcMonthID(bl);
                        if (result.ContainsKey(monthId)) {
                            PerMonthData perMonthData = result[monthId];
                            // Degree days are converted with the project temperature unit
                            // multiplier and rounded to one decimal before they are added. CC is
                            // computed even without cooling but is only stored when cooling is on.
                            var HH = Math.Round(UnitConversionHelpers.ConvertToDisplay(degreeDaysHeating[count], projectSettings.TemperatureUnit.Multiplier), 1);
                            if (tunData.HasHeating) {
                                perMonthData.HDD = double.IsNaN(perMonthData.HDD) ? HH : perMonthData.HDD + HH;
                            }
                            var CC = Math.Round(UnitConversionHelpers.ConvertToDisplay(degreeDaysCooling[count], projectSettings.TemperatureUnit.Multiplier), 1);
                            if (tunData.HasCooling) {
                                perMonthData.CDD = double.IsNaN(perMonthData.CDD) ? CC : perMonthData.CDD + CC;
                            }
                        }
                    }
                }
            }

            // Variable values follow the same pattern as degree days: one CalculateVariables call
            // per variable, one result per included bill, summed into the bill's month.
            if (tunData.HasVariables) {
                var vNumber = tunData.Variables.Count;
                foreach (var pmd in result) {
                    if (pmd.Value.Variables == null) {
                        pmd.Value.Variables = new Dictionary<string, double>(); // value computing depends on this init
                        for (var vNr = 0; vNr < vNumber; vNr++) {
                            pmd.Value.Variables.Add(tunData.Variables[vNr].Name, double.NaN);
                        }
                    }
                }
                for (var vNr = 0; vNr < vNumber; vNr++) {
                    var varRegs = tunData.Variables[vNr].VariableRegisterItems;
                    // Register items are sorted by end date before the call, and the demand flag
                    // is true only when the tuning's TouType is Demand.
                    IList<double> variables = TuningCalculator.CalculateVariables(billsForCDD,
                        varRegs.OrderBy(x => x.EndDate).ToList(),
                        tunData.Variables[vNr].FirstReadingStartDate, tunData.tuning.TouType == TouType.Demand);
                    for (var count = 0; count < billsForCDD.Count; count++) {
                        foreach (var bl in bills.Where(x => x.StartDate == billsForCDD[count].StartDate &&
                            x.EndDate == billsForCDD[count].EndDate)) {
                            var monthId = CalcMonthID(bl);
                            if (result.ContainsKey(monthId)) {
                                var pmd = result[monthId];
                                var varVal = variables[count];
                                // As with the other fields, NaN means no value yet: the first
                                // matching bill sets the value and later bills in the same month
                                // add to it.
                                pmd.Variables[tunData.Variables[vNr].Name] = double.IsNaN(pmd.Variables[tunData.Variables[vNr].Name]) ? varVal : pmd.Variables[tunData.Variables[vNr].Name] + varVal;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The key is the year, a dot and the month padded to two digits, so month 3 gives "03".
        /// The padding keeps the SortedDictionary in month order within a year.
        /// </summary>
        private static string CalcMonthID(CalculatedBillRow bill) {
            return bill.Year.ToString() + "." + bill.Month.ToString("00");
        }

        /// <summary>
        /// Builds the same key from a DateTime, so lookups by calendar month in PerMonthDataToArray
        /// match the keys made from bills.
        /// </summary>
        private static string CalcMonthID(DateTime dt) {
            return dt.Year.ToString() + "." + dt.Month.ToString("00");
        }

        /// <summary>
        /// Konwersja zbioru PerMonthData agregowanych dla ROKU KALENDARZOWEGO
        /// na tablicę 12 wielkości miesięcznych.
        /// </summary>
        /// <param name="perMonthData">KEY: Year.Month</param>
        /// <param name="startMonth">Pierwszy miesiąc okresu.</param>
        private static PerMonthData[] PerMonthDataToArray(SortedDictionary<string, PerMonthData> perMonthData, ReportServicesUtils.TuningDataBlock tunData, 
            DateTime startMonth, int startMonthNr = -1) {
            // Walks twelve consecutive months from startMonth. A positive startMonthNr puts each
            // month in the column of its calendar month, as PrepareRefMonthLabels does. The
            // default -1 keeps plain order i.
            var currMonth = startMonth;
            PerMonthData[] periodData = new PerMonthData[ReportServicesUtils.MonthsPerYear];
            for (int i = 0; i < ReportServicesUtils.MonthsPerYear; i++) {
                int monthNr = currMonth.Month - 1;      // potrzebne, aby robić dostęp do miesięcy stycznia do grudnia
                if (startMonthNr > 0) {
                    monthNr = monthNr - startMonthNr + 1;
                    if (monthNr < 0) {
                        monthNr = 12 + monthNr;
                    }
                }
                var key = CalcMonthID(currMonth);
                // Months with data use the same PerMonthData objects as the dictionary, so the YTD
                // and rate fields set below are written into those objects too.
                if (perMonthData.ContainsKey(key)) {
                    periodData[startMonthNr > 0 ? monthNr : i] = perMonthData[key];
                } else {
                    // A month without bills gets an empty entry with NaN month fields and NaN for
                    // each tuning variable, so the row builders in GetData can index every column
                    // and variable.
                    var perMD = new PerMonthData();
                    perMD.Variables = new Dictionary<string, double>();
                    for (var vNr = 0; vNr < tunData.Variables.Count; vNr++) {
                        perMD.Variables.Add(tunData.Variables[vNr].Name, double.NaN);
                    }
                    periodData[startMonthNr > 0 ? monthNr : i] = perMD;
                }
                currMonth = currMonth.AddMonths(1); // inkrementuj miesiac
            }

            // calc YTD
            for (int mNr = 0; mNr < ReportServicesUtils.MonthsPerYear; mNr++) {
                if (mNr == 0) {
                    periodData[mNr].YTDUse = double.IsNaN(periodData[mNr].MonthUse) ? 0 : periodData[mNr].MonthUse; // zero also for NaN 
                    periodData[mNr].YTDDmd = double.IsNaN(periodData[mNr].MonthDmd) ? 0 : periodData[mNr].MonthDmd;
                    periodData[mNr].YTDBillDmd = double.IsNaN(periodData[mNr].MonthBillDmd) ? 0 : periodData[mNr].MonthBillDmd;
                    periodData[mNr].YTDCost = double.IsNaN(periodData[mNr].MonthCost) ? 0 : periodData[mNr].MonthCost;
                } else {
                    periodData[mNr].YTDUse = periodData[mNr - 1].YTDUse + (double.IsNaN(periodData[mNr].MonthUse) ? 0 : periodData[mNr].MonthUse); // zero also for NaN
                    periodData[mNr].YTDDmd = periodData[mNr - 1].YTDDmd + (double.IsNaN(periodData[mNr].MonthDmd) ? 0 : periodData[mNr].MonthDmd);
                    periodData[mNr].YTDBillDmd = periodData[mNr - 1].YTDBillDmd + (double.IsNaN(periodData[mNr].MonthBillDmd) ? 0 : periodData[mNr].MonthBillDmd);
                    periodData[mNr].YTDCost = periodData[mNr - 1].YTDCost + (double.IsNaN(periodData[mNr].MonthCost) ? 0 : periodData[mNr].MonthCost);
                }
                // Rates are cost per unit of use, so cost 50 over use 200 gives 0.25. MonthRate
                // stays NaN when use is 0 or NaN. YTDRate keeps its default 0 until YTD use
                // becomes positive.
                if (periodData[mNr].MonthUse > 0) {
                    periodData[mNr].MonthRate = periodData[mNr].MonthCost / periodData[mNr].MonthUse;
                }
                if (periodData[mNr].YTDUse > 0) {
                    periodData[mNr].YTDRate = periodData[mNr].YTDCost / periodData[mNr].YTDUse;
                }
            }
            return periodData;
        }

        /// <summary>
        /// Gives the relative change (scenario - baseline) / baseline, rounded to three decimals,
        /// for each field. A scenario of 150 against a baseline of 200 gives -0.25. A baseline of 0
        /// or less gives 0.
        /// </summary>
        private static PerMonthData CalcPercentagePerMonthData(PerMonthData scenData, PerMonthData basData) {
            // oblicz różnicę i % proporcje
            PerMonthData percentage = new PerMonthData();

            // Month fields stay NaN when the baseline month is NaN. A NaN scenario with a numeric
            // positive baseline also gives NaN, through the arithmetic.
            if (!double.IsNaN(basData.MonthUse)) {
                percentage.MonthUse = basData.MonthUse > 0 ? Math.Round((scenData.MonthUse - basData.MonthUse) / basData.MonthUse, 3) : 0;
            }
            if (!double.IsNaN(basData.MonthDmd)) {
                percentage.MonthDmd = basData.MonthDmd > 0 ? Math.Round((scenData.MonthDmd - basData.MonthDmd) / basData.MonthDmd, 3) : 0;
            }
            if (!double.IsNaN(basData.MonthBillDmd)) {
                percentage.MonthBillDmd = basData.MonthBillDmd > 0 ? Math.Round((scenData.MonthBillDmd - basData.MonthBillDmd) / basData.MonthBillDmd, 3) : 0;
            }

            // YTD fields are never NaN after PerMonthDataToArray, so they only need the
            // positive-baseline test.
            percentage.YTDUse = basData.YTDUse > 0 ? Math.Round((scenData.YTDUse - basData.YTDUse) / basData.YTDUse, 3) : 0;
            percentage.YTDDmd = basData.YTDDmd > 0 ? Math.Round((scenData.YTDDmd - basData.YTDDmd) / basData.YTDDmd, 3) : 0;
            percentage.YTDBillDmd = basData.YTDBillDmd > 0 ? Math.Round((scenData.YTDBillDmd - basData.YTDBillDmd) / basData.YTDBillDmd, 3) : 0;

            if (!double.IsNaN(basData.MonthCost)) {
                percentage.MonthCost = basData.MonthCost > 0 ? Math.Round((scenData.MonthCost - basData.MonthCost) / basData.MonthCost, 3) : 0;
            }
            percentage.YTDCost = basData.YTDCost > 0 ? Math.Round((scenData.YTDCost - basData.YTDCost) / basData.YTDCost, 3) : 0;
            // BPLength, HDD and CDD have no NaN test. A NaN baseline fails the > 0 comparison and
            // gives 0.
            percentage.BPLength = basData.BPLength > 0 ? Math.Round((scenData.BPLength - basData.BPLength) / basData.BPLength, 3) : 0;
            percentage.HDD = basData.HDD > 0 ? Math.Round((scenData.HDD - basData.HDD) / basData.HDD, 3) : 0;
            percentage.CDD = basData.CDD > 0 ? Math.Round((scenData.CDD - basData.CDD) / basData.CDD, 3) : 0;
            // Keys come from the scenario side and are looked up in the baseline, so both must
            // hold the same variable names. A NaN or non-positive baseline value gives 0.
            if (scenData.Variables != null) {
                percentage.Variables = new Dictionary<string, double>();
                for (int vNr = 0; vNr < scenData.Variables.Count; vNr++) {
                    string vName = scenData.Variables.Keys.ToArray()[vNr];
                    double valVar = basData.Variables[vName] > 0 ? Math.Round((scenData.Variables[vName] - basData.Variables[vName]) / basData.Variables[vName], 3) : 0;
                    percentage.Variables.Add(vName, valVar);
                }
            }

            // MonthRate stays NaN and YTDRate stays 0 in the result; GetData writes no rate rows
            // for this comparison.
            return percentage;
        }

        /// <summary>
        /// Pojedyńczy wiersz miesięczny w raporcie.
        /// </summary>
        private class PerMonthData {
            public string MonthLabel { get; set; }

            /// <summary>
            /// Month fields default to NaN, meaning no bill fell into the month.
            /// BillsToPeriodMonthData and PerMonthDataToArray test for NaN before adding or
            /// summing.
            /// </summary>
            public double MonthUse { get; set; } = Double.NaN;

            /// <summary>
            /// YTD fields default to 0 and are always assigned by PerMonthDataToArray as running
            /// totals.
            /// </summary>
            public double YTDUse { get; set; }

            public double MonthDmd { get; set; } = double.NaN;

            public double YTDDmd { get; set; }

            public double MonthBillDmd { get; set; } = double.NaN;

            public double YTDBillDmd { get; set; }

            public double MonthCost { get; set; } = double.NaN;

            public double YTDCost { get; set; }

            /// <summary>
            /// NaN like the month totals, so a month without bills shows no billing-period length.
            /// </summary>
            public double BPLength { get; set; } = double.NaN;

            /// <summary>
            /// HDD and CDD stay NaN unless the tuning data has heating or cooling and an included
            /// bill matches the month.
            /// </summary>
            public double HDD { get; set; } = double.NaN;

            public double CDD { get; set; } = double.NaN;

            /// <summary>
            /// Keyed by tuning variable name; null until filled by BillsToPeriodMonthData or
            /// PerMonthDataToArray. Entries without a value hold NaN.
            /// </summary>
            public IDictionary<string, double> Variables { get; set; }

            /// <summary>
            /// MonthRate defaults to NaN while YTDRate defaults to 0, so a month with no use shows
            /// no rate, while the running rate reads 0 until use appears.
            /// </summary>
            public double MonthRate { get; set; } = double.NaN;

            public double YTDRate { get; set; }
        }
    }
}
