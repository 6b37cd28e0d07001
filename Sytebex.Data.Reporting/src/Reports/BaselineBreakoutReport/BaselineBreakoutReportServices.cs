/*
 * Builds a baseline breakout report: for each meter under the requested level and each report
 * year, a usage table and a cost table set reference-period bills against baseline-period bills
 * and split the gap into fitline deviation, day and degree-day terms, tuning variables,
 * modifications and a rate change. GetData stores the project, its settings and two chart colours
 * in static fields, checks weather coverage and calls AddRecordsForMeter once per meter and year.
 * Monthly figures go through GetMonthsDataFromBills and MonthsDataToArray into fiscal order
 * starting at ProjectSettings.StartingMonth. The helpers read the static settings, so GetData must
 * run first, and the request is changed in place.
 */
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Modifications;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Resources;
using Sytebex.UI.Infrastructure.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FlatConfigQuery = Sytebex.Data.Reporting.Queries.FlatConfigQuery;

namespace Sytebex.Data.Reporting.Reports.BaselineBreakoutReport
{
    #region using
    #endregion using

    /// <summary>
    /// Totals for one calendar month of bills, keyed by year and month in GetMonthsDataFromBills
    /// and laid out in fiscal order by MonthsDataToArray; a month with no bills becomes an instance
    /// with every value at zero.
    /// </summary>
    class MonthData
    {
        public string MonthLabel { get; set; }
        /// <summary>
        /// Consumption in display units, summed over every included bill that falls in the month.
        /// </summary>
        public double MonthUse { get; set; }
        public double MonthDmd { get; set; }
        public double YTDUse { get; set; }
        public double YTDDmd { get; set; }
        public double MonthUseCost { get; set; }
        public double MonthDmdCost { get; set; }
        public double MonthCreditCost { get; set; }
        public double MonthMiscCost { get; set; }
        public double MonthTaxCost { get; set; }
        /// <summary>
        /// Total cost summed over the month's bills; CalcDataSum, the rate change and MonthRate
        /// read it.
        /// </summary>
        public double MonthTotCost { get; set; }
        public double YTDCost { get; set; }
        /// <summary>
        /// Sum of the inclusive day counts of all bills in the month, so bills of 15 and 16 days
        /// give 31.
        /// </summary>
        public double BPLength { get; set; }
        /// <summary>
        /// Degree days are assigned, not summed, so when two bills share a month the later match
        /// replaces the earlier value.
        /// </summary>
        public double HDD { get; set; }
        public double CDD { get; set; }
        /// <summary>
        /// Total cost less miscellaneous cost per unit of use, set in MonthsDataToArray only when
        /// MonthUse is positive; every cost adjustment in the report multiplies a usage figure by
        /// the reference month's value.
        /// </summary>
        public double MonthRate { get; set; }
        public double YTDRate { get; set; }
        /// <summary>
        /// Inclusive day count of the last bill added for the month, unlike BPLength which sums all
        /// of them.
        /// </summary>
        public int BillDays { get; set; }
    }

    /// <summary>
    /// Has no instances; the static fields below carry state from GetData into the helpers for the
    /// length of one report build.
    /// </summary>
    public static class BaselineBreakoutReportServices
    {
        #region Variables

        /// <summary>
        /// Created with the parameterless constructor, so month abbreviations come from the
        /// invariant culture rather than the user's culture.
        /// </summary>
        private static DateTimeFormatInfo dateTimeFormatInfo = new DateTimeFormatInfo();
        /// <summary>
        /// Set by GetData from the repository's current project; AddRecordsForMeter,
        /// PrepareMonthLabels, MonthsDataToArray and GetMonthsDataFromBills all read
        /// projectSettings without a null check.
        /// </summary>
        private static Project project = null;
        private static ProjectSettings projectSettings = null;
        /// <summary>
        /// ARGB values for the chart rows, taken from the Scenario colour settings or from the
        /// default for the scenario type.
        /// </summary>
        private static int baselineColor;
        private static int referenceColor;

        #endregion Variables

        #region Functions

        /// <summary>
        /// Gets the Baseline Breakout Report Data
        /// </summary>
        /// <param name="request">Data request parameter to specify the expected report</param>
        /// <param name="database">Database object for any direct queries if needed</param>
        /// <param name="repository">Repository object for any queries if needed</param>
        public static BaselineBreakoutReportDataResponse GetData(BaselineBreakoutReportDataRequest request, IDatabase database, IRepository repository)
        {
            BaselineBreakoutReportDataResponse response = new BaselineBreakoutReportDataResponse();
            response.DataRequest = request;
            //Dataset instantiation
            response.DataSet = new BaselineBreakoutReportDataSet();
            BaselineBreakoutReportDataSet dataSet = response.DataSet as BaselineBreakoutReportDataSet;
            // Must happen before any AddRecordsForMeter call, because the helpers read the static
            // settings set here.
            project = ReportServicesUtils.GetCurrentProject(repository);
            projectSettings = project.ProjectSettings;

            response.ProjectSettings = projectSettings;

            //Returns all color settings
            var colorSettings = ReportServicesUtils.GetColorSettings(repository, ColorItemType.Scenario);
            // Takes the colour setting whose Name equals the enum name; when no setting has that
            // name the default colour for the scenario type is used. The reference series uses the
            // Actual scenario colour.
            baselineColor = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.Baseline.ToString())?.ColorARGB ?? ColorUtils.DefaultColorARGB((int)ScenarioType.Baseline);
            referenceColor = colorSettings.FirstOrDefault(x => x.Name == ScenarioType.Actual.ToString())?.ColorARGB ?? ColorUtils.DefaultColorARGB((int)ScenarioType.Actual);
            var calendarStartYearMonth = projectSettings.StartingMonth;
            // Last month of the fiscal year, the month before StartingMonth with 1 wrapping to 12:
            // StartingMonth 4 gives 3, StartingMonth 1 gives 12.
            var calendarEndYearMonth = calendarStartYearMonth == 1 ? 12 : calendarStartYearMonth - 1;
            int periodStartYearMonth;
            int periodEndYearMonth;

            // Changes the caller's request object so the dates below form a start-end range for
            // the weather check; AddRecordsForMeter changes the option and dates again for every
            // meter and year.
            request.DateRangeOption = DateRangeParameterOption.StartEndDates;
            foreach (var year in request.ReportYears)
            {
                // Months are counted as year*12+month. With StartingMonth 4 and year 2020 the end
                // is 24243 and the start 24232, so the report year runs from April 2019 through
                // March 2020 and ends in the named year.
                periodEndYearMonth = year * 12 + calendarEndYearMonth;
                periodStartYearMonth = (periodEndYearMonth - 12) + 1;

                // The -1 and +1 keep December at 12 instead of 0: 24232 gives month (24231 % 12)+1
                // = 4 and year (24232-4)/12 = 2019.
                var tempStartMonth = (periodStartYearMonth - 1) % 12 + 1;
                var tempStartYear = (periodStartYearMonth - tempStartMonth) / 12;
                request.StartDate = new DateTime(tempStartYear, tempStartMonth, 1);
                var tempEndMonth = (periodEndYearMonth - 1) % 12 + 1;
                var tempEndYear = (periodEndYearMonth - tempEndMonth) / 12;
                // First of the end month plus one month minus one day is that month's last day,
                // e.g. 31 March 2020.
                request.EndDate = new DateTime(tempEndYear, tempEndMonth, 1).AddMonths(1).AddDays(-1);

                // Records one warning at the first year lacking weather data and stops checking
                // further years; every meter and year is still processed below.
                if (!ReportServicesUtils.AllWeatherDataExist(request, database, projectSettings))
                {
                    string warningMessage = string.Format(LocalizedStrings.MissingWeatherDataWarning, LocalizedStrings.String_Baseline);
                    response.Errors.Add(warningMessage);
                    break;
                }
            }

            IList<FlatConfigQuery.FlatConfigRow> flatConfigRows = ReportServicesUtils.QueryFlatConfig(
                request.Level, request.Ids, database, null, null); //Pulls all child meters/virtualmeters with all info about them
            // Running id across all meter-year pairs, so each pair's usage table gets its own id;
            // the cost table id adds a large constant to it.
            int repMtrId = 0;

            foreach (var flatConfigRow in flatConfigRows)
            {
                // Years are sorted ascending, so one meter's tables come out in year order
                // whatever order ReportYears had; a year listed twice yields two sets of tables.
                foreach (var reportYear in request.ReportYears.OrderBy(x => x))
                {
                    repMtrId++;

                    // AddRecordsForMeter never reassigns dataSet; it only adds rows to its tables,
                    // which response.DataSet refers to.
                    AddRecordsForMeter(request, database, repository, flatConfigRow, reportYear, repMtrId, ref dataSet);
                }
            }

            return response;
        }

        /// <summary>
        /// Adds a usage table and a cost table for one meter and report year: headers, month
        /// labels, reference and baseline rows, the adjustment rows and chart rows. It adds nothing
        /// when the meter has no actual bills or no bill falls in the report year's last month.
        /// </summary>
        private static void AddRecordsForMeter(BaselineBreakoutReportDataRequest request, IDatabase database, IRepository repository, FlatConfigQuery.FlatConfigRow flatConfigRow,
                                                int reportYear, int repMtrId, ref BaselineBreakoutReportDataSet dataSet)
        {
            var calendarStartYearMonth = projectSettings.StartingMonth;
            var calendarEndYearMonth = calendarStartYearMonth == 1 ? 12 : calendarStartYearMonth - 1;
            int periodEndYearMonth = reportYear * 12 + calendarEndYearMonth;
            // Same fiscal year as GetData computes: the start is 11 months before the end month.
            int periodStartYearMonth = periodEndYearMonth - 11;

            var weatherDays = ReportServicesUtils.GetWeatherDays(repository, database, flatConfigRow.SiteId).ToList();

            var tuningData = ReportServicesUtils.GetTuningData(repository, database, flatConfigRow.Id, TouType.Consumption);

            var baselineFormula = ComposeBaseLineFormula(flatConfigRow, tuningData);

            // Actual bills are fetched over their whole history because the tuning window below is
            // found by bill index, not by date.
            request.DateRangeOption = DateRangeParameterOption.AllBills;

            List<CalculatedBillRow> billRows =
                ReportServicesUtils.QueryCalculatedMeterBills(flatConfigRow.Id, ScenarioType.Actual, request, database, 0, 0);

            if (billRows.Count == 0) return;

            var meter = ReportServicesUtils.GetMeterById(repository, flatConfigRow.Id);
            // Index of the last tuning bill, clamped to the list. TuningStartBillNumber is treated
            // as one-based: start 3 with 12 bills gives 2+12-1 = 13, or Count-1 when fewer bills
            // exist.
            var tuningEndBillIndex = Math.Min((meter.TuningStartBillNumber - 1) + meter.TuningNumberOfBills - 1, billRows.Count - 1);
            // The reference window is at most the twelve bills ending at that index; it is shorter
            // when fewer bills come before it.
            var tuningStartBillIndex = Math.Max(tuningEndBillIndex - 11, 0);

            var tuningEndBillRow = billRows[tuningEndBillIndex];
            var tuningStartBillRow = billRows[tuningStartBillIndex];

            // Bill whose month is the report year's first month; when none matches, the first bill
            // in the list is used instead, so the baseline range can begin before the report year.
            var billPeriodEndBillRow = billRows.Where(x => x.Year * 12 + x.Month == periodStartYearMonth).FirstOrDefault();
            if (billPeriodEndBillRow == null) billPeriodEndBillRow = billRows.FirstOrDefault();
            if (billPeriodEndBillRow == null) return;

            // Last bill whose month is the report year's final month; without one there is no
            // baseline range, so the meter-year is skipped.
            var billPeriodStartBillRow = billRows.Where(x => x.Year * 12 + x.Month == periodEndYearMonth).LastOrDefault();
            if (billPeriodStartBillRow == null) return;

            List<MeterRateGroupItem> meterRateGroupItems = ReportServicesUtils.GetMeterRateGroupItemsByMeterId(repository, flatConfigRow.Id);

            // The warning text is set only for utility-rate pricing with no rate group items;
            // otherwise the cost table stores an empty string.
            var noRateWarning = meter.PricingMode == PricingModeKind.UtilityRate && meterRateGroupItems.Count == 0 ?
                string.Format(LocalizedStrings.ReportNoRateWarning, flatConfigRow.MeterName) : "";

            //Column Titles
            var caption = string.Format(LocalizedStrings.UnitSavingsBreakoutfor, flatConfigRow.MeterName, flatConfigRow.ConsumptionUnit, calendarEndYearMonth, reportYear);
            // Names shorter than 18 characters are kept; longer ones become their first 15
            // characters plus "...", so the name part is at most 18 characters.
            var truncatedMeterName = flatConfigRow.MeterName.Length < 18 ? flatConfigRow.MeterName : string.Concat(flatConfigRow.MeterName.Substring(0, 15), "...");
            var shortCaption = string.Format("{0} ({1})-{2}", truncatedMeterName, flatConfigRow.ConsumptionUnit, reportYear);

            var dataSetMeterRow = dataSet.Meter.AddMeterRow(repMtrId,
                                            caption,
                                            shortCaption,
                                            flatConfigRow.UtilityName,
                                            flatConfigRow.ConsumptionUnit,
                                            baselineFormula,
                                            tuningData.HasBaseload,
                                            tuningData.HasCooling,
                                            tuningData.HasHeating,
                                            "", "", "", ""
                                        );
            var costCaption = LocalizedStrings.CostSavingsBreakoutfor + " " + flatConfigRow.MeterName + " - " + reportYear.ToString();
            var costShortCaption = string.Format("{0} ({1})-{2}", truncatedMeterName, projectSettings.CurrencySymbol, reportYear.ToString());
            // The cost table id is repMtrId plus a fixed large offset, so it does not clash with a
            // usage table id while repMtrId stays below that offset. It carries the same formula
            // and flags, plus the no-rate warning in its last column.
            var dataSetCostRow = dataSet.Meter.AddMeterRow(repMtrId + 4611686018427387903L,
                                            costCaption,
                                            costShortCaption,
                                            flatConfigRow.UtilityName,
                                            flatConfigRow.ConsumptionUnit,
                                            baselineFormula,
                                            tuningData.HasBaseload,
                                            tuningData.HasCooling,
                                            tuningData.HasHeating,
                                            "", "", "", noRateWarning
                                        );
            dataSet.Meter.AcceptChanges();

            //Time Periods
            var billPeriodEndDate = new DateTime(tuningEndBillRow.Year, (int)tuningEndBillRow.Month, 1);
            // The reference period is the twelve calendar months ending with the month of the last
            // tuning bill.
            var billPeriodStartDate = billPeriodEndDate.AddMonths(-11);
            // Labels are stored in fiscal order, so column 0 always shows the StartingMonth month
            // even when the reference period begins in another month.
            var billPeriodLabels = PrepareMonthLabels(billPeriodStartDate);
            // Usage and cost tables share the same thirteen headers: twelve month labels and the
            // total.
            dataSet.Ref_Months.AddRef_MonthsRow(dataSetMeterRow, billPeriodLabels[0], billPeriodLabels[1], billPeriodLabels[2], billPeriodLabels[3], billPeriodLabels[4],
                billPeriodLabels[5], billPeriodLabels[6], billPeriodLabels[7], billPeriodLabels[8], billPeriodLabels[9], billPeriodLabels[10], billPeriodLabels[11], LocalizedStrings.Total);
            dataSet.Ref_Months.AddRef_MonthsRow(dataSetCostRow, billPeriodLabels[0], billPeriodLabels[1], billPeriodLabels[2], billPeriodLabels[3], billPeriodLabels[4],
                billPeriodLabels[5], billPeriodLabels[6], billPeriodLabels[7], billPeriodLabels[8], billPeriodLabels[9], billPeriodLabels[10], billPeriodLabels[11], LocalizedStrings.Total);
            dataSet.Ref_Months.AcceptChanges();

            // Returns to a start-end range for the reference figures: from the first tuning bill's
            // end date to the last one's. GetMonthsDataFromBills filters billRows against it
            // through IsBillIncluded.
            request.DateRangeOption = DateRangeParameterOption.StartEndDates;
            request.EndDate = tuningEndBillRow.EndDate;
            request.StartDate = tuningStartBillRow.EndDate;
            var refMonths = GetMonthsDataFromBills(request, flatConfigRow, billRows, weatherDays, tuningData, out bool hasDemand);
            // Reference figures placed by fiscal position; months without bills hold zeros.
            var perReferenceData = MonthsDataToArray(refMonths, billPeriodStartDate);
            // The usage table gets MonthUse per month and their sum; the cost table gets
            // MonthTotCost and its sum.
            dataSet.Reference.AddReferenceRow(dataSetMeterRow, LocalizedStrings.Reference, perReferenceData[0].MonthUse, perReferenceData[1].MonthUse, perReferenceData[2].MonthUse, perReferenceData[3].MonthUse,
                perReferenceData[4].MonthUse, perReferenceData[5].MonthUse, perReferenceData[6].MonthUse, perReferenceData[7].MonthUse, perReferenceData[8].MonthUse, perReferenceData[9].MonthUse,
                perReferenceData[10].MonthUse, perReferenceData[11].MonthUse, CalcDataSum(perReferenceData, true));
            dataSet.Reference.AddReferenceRow(dataSetCostRow, LocalizedStrings.Reference, perReferenceData[0].MonthTotCost, perReferenceData[1].MonthTotCost, perReferenceData[2].MonthTotCost,
                perReferenceData[3].MonthTotCost, perReferenceData[4].MonthTotCost, perReferenceData[5].MonthTotCost, perReferenceData[6].MonthTotCost, perReferenceData[7].MonthTotCost,
                perReferenceData[8].MonthTotCost, perReferenceData[9].MonthTotCost, perReferenceData[10].MonthTotCost, perReferenceData[11].MonthTotCost, CalcDataSum(perReferenceData, false));
            dataSet.Reference.AcceptChanges();

            // Integer division gives the year the period starts in. For periodStart 24232,
            // (24232-1)/12 = 2019, so this is 1 Apr 2019 when StartingMonth is 4.
            var baselinePeriodEndDate = new DateTime((periodStartYearMonth - 1) / 12, calendarStartYearMonth, 1);
            var baselinePeriodLabels = PrepareMonthLabels(baselinePeriodEndDate);
            dataSet.Bas_Months.AddBas_MonthsRow(dataSetMeterRow, baselinePeriodLabels[0], baselinePeriodLabels[1], baselinePeriodLabels[2], baselinePeriodLabels[3],
                baselinePeriodLabels[4], baselinePeriodLabels[5], baselinePeriodLabels[6], baselinePeriodLabels[7], baselinePeriodLabels[8], baselinePeriodLabels[9],
                baselinePeriodLabels[10], baselinePeriodLabels[11], LocalizedStrings.Total);
            dataSet.Bas_Months.AddBas_MonthsRow(dataSetCostRow, baselinePeriodLabels[0], baselinePeriodLabels[1], baselinePeriodLabels[2], baselinePeriodLabels[3],
                baselinePeriodLabels[4], baselinePeriodLabels[5], baselinePeriodLabels[6], baselinePeriodLabels[7], baselinePeriodLabels[8], baselinePeriodLabels[9],
                baselinePeriodLabels[10], baselinePeriodLabels[11], LocalizedStrings.Total);
            dataSet.Bas_Months.AcceptChanges();

            // The baseline range runs from the end date of the bill for the report year's first
            // month to the end date of the bill for its last month.
            request.EndDate = billPeriodStartBillRow.EndDate;
            request.StartDate = billPeriodEndBillRow.EndDate;

            // Baseline-scenario bills for that range; their order drives simpleBills, the fitline,
            // the variable arrays and the modification arrays below.
            List<CalculatedBillRow> billRowsTunningPeriod =
                ReportServicesUtils.QueryCalculatedMeterBills(flatConfigRow.Id, ScenarioType.Baseline, request, database, 0, 0);

            var basMonths = GetMonthsDataFromBills(request, flatConfigRow, billRowsTunningPeriod, weatherDays, tuningData, out hasDemand);
            // Laid out from the fiscal year start, so perbaselineData[i] and perReferenceData[i]
            // both describe fiscal month i, though they can come from different calendar years.
            var perbaselineData = MonthsDataToArray(basMonths, baselinePeriodEndDate);
            dataSet.Baseline.AddBaselineRow(dataSetMeterRow, LocalizedStrings.Baseline, perbaselineData[0].MonthUse, perbaselineData[1].MonthUse, perbaselineData[2].MonthUse, perbaselineData[3].MonthUse,
                perbaselineData[4].MonthUse, perbaselineData[5].MonthUse, perbaselineData[6].MonthUse, perbaselineData[7].MonthUse, perbaselineData[8].MonthUse, perbaselineData[9].MonthUse,
                perbaselineData[10].MonthUse, perbaselineData[11].MonthUse, CalcDataSum(perbaselineData, true));
            dataSet.Baseline.AddBaselineRow(dataSetCostRow, LocalizedStrings.Baseline, perbaselineData[0].MonthTotCost, perbaselineData[1].MonthTotCost, perbaselineData[2].MonthTotCost, perbaselineData[3].MonthTotCost,
                perbaselineData[4].MonthTotCost, perbaselineData[5].MonthTotCost, perbaselineData[6].MonthTotCost, perbaselineData[7].MonthTotCost, perbaselineData[8].MonthTotCost, perbaselineData[9].MonthTotCost,
                perbaselineData[10].MonthTotCost, perbaselineData[11].MonthTotCost, CalcDataSum(perbaselineData, false));
            dataSet.Baseline.AcceptChanges();

            // A heading row for the adjustments block in both tables, with -1 in every month and
            // in the total.
            dataSet.Reference.AddReferenceRow(dataSetMeterRow, LocalizedStrings.AdjustmentsFor, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1);
            dataSet.Reference.AddReferenceRow(dataSetCostRow, LocalizedStrings.AdjustmentsFor, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1);

            //Calculate kWh savings + rate change == cost savings
            var totalAdjustmentsForUsage = new double[12]; //for the savings in kWh
            // Both totals start from the fitline deviation, then gain each variable and
            // modification and, for cost only, the rate change.
            var totalAdjustmentsForCost = new double[12];
            var simpleBills = new List<Bill>();
            // Indexed by position in the fiscal year. Each entry holds the index of that month's
            // bill in the twelve-value fitline array. Months with no baseline bill stay 0.
            var mapOfSimpleBillsIndicesToReference = new int[12];
            // One plain Bill per baseline bill, used by the fitline, variable and modification
            // calculations.
            for (int i = 0; i < billRowsTunningPeriod.Count; i++)
            {
                simpleBills.Add(new Bill() { StartDate = billRowsTunningPeriod[i].StartDate, EndDate = billRowsTunningPeriod[i].EndDate });
                // Fiscal position of the bill's month: with StartingMonth 4, April gives 0 and
                // February gives (12-4)+2 = 10.
                var monthIndex = (billRowsTunningPeriod[i].Month >= calendarStartYearMonth) ?
                       billRowsTunningPeriod[i].Month - calendarStartYearMonth :
                       ((12 - calendarStartYearMonth) + billRowsTunningPeriod[i].Month);
                // Bills are right-aligned into twelve slots the same way ArrayTo12 pads arrays:
                // with 10 bills, bill 0 maps to slot 2. With more than 12 bills the earliest get
                // negative slots and are left out.
                var fitlineIndex = i + 12 - billRowsTunningPeriod.Count;
                // Positions with no baseline bill keep slot 0; when two bills fall in the same
                // month, the later bill's slot is kept.
                if (fitlineIndex >= 0) mapOfSimpleBillsIndicesToReference[monthIndex] = fitlineIndex;
            }

            // Loads every tuning for the meter and keeps the one whose id matches the tuning data
            // block.
            var tuning = ReportServicesUtils.GetTunings(flatConfigRow.Id, database as INHibernateDatabase).ToList().Find(x => x.Id == tuningData.tuning.Id); //very unoptimal code here
            // The fitline is built from the baseline bills' dates and the site's weather, with the
            // meter's MaxDeltaTDemand or, when that is null, the project's value.
            var fitlineResolver = new FitlineResolver(
                weatherDays, simpleBills, projectSettings.TemperatureUnit, meter.DegreeDaysCalculationMethod, meter.MaxDeltaTDemand ?? projectSettings.TuningMaxDeltaTDemand //get fitline for VARIABLE (ADJUSTMEMENTS FOR) TABLE
            );

            double[] fitlineValues = null;
            // The returned fitline usage is read by bill slot through
            // mapOfSimpleBillsIndicesToReference after ArrayTo12 right-aligns it.
            var kWhToFitlineSimpleBillsArray = fitlineResolver.GetFitline(tuning, null, out fitlineValues, true);
            var ReferenceUsageDeviationArray = new double[12];
            var ReferenceCostDeviationArray = new double[12];
            kWhToFitlineSimpleBillsArray = ArrayTo12(kWhToFitlineSimpleBillsArray); // plug any missing months with 0's
            // Deviation is the fitline value minus actual reference use for the same fiscal month:
            // fitline 1,200 and reference 1,000 give 200, and at a rate of 0.15 a cost of 30.
            for (int i = 0; i < 12; i++)
            {
                //Let's find out the usage and cost deviation from the fitline:
                ReferenceUsageDeviationArray[i] =                                                 // Calculate the MetrixND Adjusted kWh per month 
                kWhToFitlineSimpleBillsArray[mapOfSimpleBillsIndicesToReference[i]] - perReferenceData[i].MonthUse;        //use the fitline for that month to reference the correct CalculatedBilLRow for the current month as well
                // The totals take the raw deviation here, before the baseload and degree-day terms
                // below are subtracted from the deviation arrays only.
                totalAdjustmentsForUsage[i] = ReferenceUsageDeviationArray[i];
                ReferenceCostDeviationArray[i] = ReferenceUsageDeviationArray[i] * perReferenceData[i].MonthRate;            //Deviate in kWh * rate
                totalAdjustmentsForCost[i] = ReferenceCostDeviationArray[i];
            }

            //Visualise baseload modification
            var baseloadModification = new double[12];
            var baseloadModificationCost = new double[12];
            if (tuningData.HasBaseload)
            {
                for (int i = 0; i < 12; i++)
                {
                    // Bill-day difference times the baseload coefficient: baseline 31 days,
                    // reference 30 days and a coefficient of 50 give 50 units, which are removed
                    // from the deviation and priced at the reference rate.
                    baseloadModification[i] = (perbaselineData[i].BillDays - (perReferenceData[i].BillDays)) * tuningData.BaseloadCoefficient;
                    ReferenceUsageDeviationArray[i] = ReferenceUsageDeviationArray[i] - (perbaselineData[i].BillDays - (perReferenceData[i].BillDays)) * tuningData.BaseloadCoefficient;
                    baseloadModificationCost[i] = baseloadModification[i] * perReferenceData[i].MonthRate;
                    ReferenceCostDeviationArray[i] = ReferenceCostDeviationArray[i] - baseloadModificationCost[i];
                }
            }

            //Visualise the Cooling modification
            var RegressionCDDModification = new double[12];
            var RegressionCDDModificationCost = new double[12];
            if (tuningData.HasCooling)
            {
                for (int i = 0; i < 12; i++)
                {
                    // Same pattern with cooling degree days: the CDD difference times the cooling
                    // coefficient is kept for its own row and removed from the deviation.
                    RegressionCDDModification[i] = (perbaselineData[i].CDD - perReferenceData[i].CDD) * tuningData.CoolingCoefficient;
                    ReferenceUsageDeviationArray[i] = ReferenceUsageDeviationArray[i] - (perbaselineData[i].CDD - perReferenceData[i].CDD) * tuningData.CoolingCoefficient;
                    RegressionCDDModificationCost[i] = RegressionCDDModification[i] * perReferenceData[i].MonthRate;
                    ReferenceCostDeviationArray[i] = ReferenceCostDeviationArray[i] - RegressionCDDModificationCost[i];
                }
            }

            //Visualise the Heating modification
            var RegressionHDDModification = new double[12];
            var RegressionHDDModificationCost = new double[12];
            if (tuningData.HasHeating)
            {
                for (int i = 0; i < 12; i++)
                {
                    // Same pattern with heating degree days and the heating coefficient.
                    RegressionHDDModification[i] = (perbaselineData[i].HDD - perReferenceData[i].HDD) * tuningData.HeatingCoefficient;
                    ReferenceUsageDeviationArray[i] = ReferenceUsageDeviationArray[i] - (perbaselineData[i].HDD - perReferenceData[i].HDD) * tuningData.HeatingCoefficient;
                    RegressionHDDModificationCost[i] = RegressionHDDModification[i] * perReferenceData[i].MonthRate;
                    ReferenceCostDeviationArray[i] = ReferenceCostDeviationArray[i] - RegressionHDDModificationCost[i];
                }
            }

            // The deviation rows show what is left after removing the day and degree-day terms;
            // the total column sums the twelve adjusted values.
            dataSet.Reference.AddReferenceRow(dataSetMeterRow, LocalizedStrings.DeviationFromFitline, ReferenceUsageDeviationArray[0], ReferenceUsageDeviationArray[1], ReferenceUsageDeviationArray[2], ReferenceUsageDeviationArray[3],
                 ReferenceUsageDeviationArray[4], ReferenceUsageDeviationArray[5], ReferenceUsageDeviationArray[6], ReferenceUsageDeviationArray[7], ReferenceUsageDeviationArray[8], ReferenceUsageDeviationArray[9],
                 ReferenceUsageDeviationArray[10], ReferenceUsageDeviationArray[11], ReferenceUsageDeviationArray.Sum());
            dataSet.Reference.AddReferenceRow(dataSetCostRow, LocalizedStrings.DeviationFromFitline, ReferenceCostDeviationArray[0], ReferenceCostDeviationArray[1], ReferenceCostDeviationArray[2], ReferenceCostDeviationArray[3],
                 ReferenceCostDeviationArray[4], ReferenceCostDeviationArray[5], ReferenceCostDeviationArray[6], ReferenceCostDeviationArray[7], ReferenceCostDeviationArray[8], ReferenceCostDeviationArray[9],
                 ReferenceCostDeviationArray[10], ReferenceCostDeviationArray[11], ReferenceCostDeviationArray.Sum());

            // Day and degree-day rows appear only for terms the tuning has; otherwise their arrays
            // stay zero and still feed the chart as zeros.
            if (tuningData.HasBaseload)
            {
                dataSet.Reference.AddReferenceRow(dataSetMeterRow, LocalizedStrings.NumberOfDays, baseloadModification[0], baseloadModification[1], baseloadModification[2], baseloadModification[3],
                    baseloadModification[4], baseloadModification[5], baseloadModification[6], baseloadModification[7], baseloadModification[8], baseloadModification[9], baseloadModification[10],
                    baseloadModification[11], baseloadModification.Sum());
                dataSet.Reference.AddReferenceRow(dataSetCostRow, LocalizedStrings.NumberOfDays, baseloadModificationCost[0], baseloadModificationCost[1], baseloadModificationCost[2], baseloadModificationCost[3],
                    baseloadModificationCost[4], baseloadModificationCost[5], baseloadModificationCost[6], baseloadModificationCost[7], baseloadModificationCost[8], baseloadModificationCost[9], baseloadModificationCost[10],
                    baseloadModificationCost[11], baseloadModificationCost.Sum());
            }

            if (tuningData.HasCooling)
            {
                // CDD and HDD row titles are fixed text rather than localized strings.
                dataSet.Reference.AddReferenceRow(dataSetMeterRow, "CDD", RegressionCDDModification[0], RegressionCDDModification[1], RegressionCDDModification[2], RegressionCDDModification[3],
                    RegressionCDDModification[4], RegressionCDDModification[5], RegressionCDDModification[6], RegressionCDDModification[7], RegressionCDDModification[8], RegressionCDDModification[9], RegressionCDDModification[10],
                    RegressionCDDModification[11], RegressionCDDModification.Sum());
                dataSet.Reference.AddReferenceRow(dataSetCostRow, "CDD", RegressionCDDModificationCost[0], RegressionCDDModificationCost[1], RegressionCDDModificationCost[2], RegressionCDDModificationCost[3],
                    RegressionCDDModificationCost[4], RegressionCDDModificationCost[5], RegressionCDDModificationCost[6], RegressionCDDModificationCost[7], RegressionCDDModificationCost[8], RegressionCDDModificationCost[9],
                    RegressionCDDModificationCost[10], RegressionCDDModificationCost[11], RegressionCDDModificationCost.Sum());
            }

            if (tuningData.HasHeating)
            {
                dataSet.Reference.AddReferenceRow(dataSetMeterRow, "HDD", RegressionHDDModification[0], RegressionHDDModification[1], RegressionHDDModification[2], RegressionHDDModification[3],
                    RegressionHDDModification[4], RegressionHDDModification[5], RegressionHDDModification[6], RegressionHDDModification[7], RegressionHDDModification[8], RegressionHDDModification[9], RegressionHDDModification[10],
                    RegressionHDDModification[11], RegressionHDDModification.Sum());
                dataSet.Reference.AddReferenceRow(dataSetCostRow, "HDD", RegressionHDDModificationCost[0], RegressionHDDModificationCost[1], RegressionHDDModificationCost[2], RegressionHDDModificationCost[3],
                    RegressionHDDModificationCost[4], RegressionHDDModificationCost[5], RegressionHDDModificationCost[6], RegressionHDDModificationCost[7], RegressionHDDModificationCost[8], RegressionHDDModificationCost[9], RegressionHDDModificationCost[10],
                    RegressionHDDModificationCost[11], RegressionHDDModificationCost.Sum());
            }


            // Chart series for the first three tuning variables; they stay zero when fewer
            // variables exist.
            var tyCoolingModification = new double[12];
            var tyCoolingModificationCost = new double[12];
            var tyHeatingModification = new double[12];
            var tyHeatingModificationCost = new double[12];
            var rateChange = new double[12];
            var rateChangeCost = new double[12];

            if (tuningData.HasVariables)
            {
                foreach (var variable in tuningData.Variables)
                {
                    // Variable amounts are computed per baseline bill, with register items sorted
                    // by end date. Indexes 0 to 11 are read below, so fewer than 12 values are
                    // padded with zeros at the front.
                    var variableRegisterAmounts = TuningCalculator.CalculateVariables(simpleBills, variable.VariableRegisterItems.OrderBy(x => x.EndDate).ToList(), variable.FirstReadingStartDate)
                        .ToArray();
                    // ArrayTo12 returns a 12-value array unchanged; longer arrays skip this call,
                    // so only their first twelve values are read.
                    if (variableRegisterAmounts.Length < 12) variableRegisterAmounts = ArrayTo12(variableRegisterAmounts);
                    var tuningVariableUsage = new double[12];
                    var tuningVariableCost = new double[12];
                    //Visualise Variable
                    for (int i = 0; i < 12; i++)
                    {
                        tuningVariableUsage[i] = variableRegisterAmounts[i];
                        // Variable usage is priced at the reference month's rate, and both amounts
                        // go into the running totals.
                        tuningVariableCost[i] = variableRegisterAmounts[i] * perReferenceData[i].MonthRate;
                        totalAdjustmentsForUsage[i] = totalAdjustmentsForUsage[i] + tuningVariableUsage[i];
                        totalAdjustmentsForCost[i] = totalAdjustmentsForCost[i] + tuningVariableCost[i];
                    }

                    dataSet.Reference.AddReferenceRow(dataSetMeterRow, variable.Name, tuningVariableUsage[0], tuningVariableUsage[1], tuningVariableUsage[2], tuningVariableUsage[3],
                        tuningVariableUsage[4], tuningVariableUsage[5], tuningVariableUsage[6], tuningVariableUsage[7], tuningVariableUsage[8], tuningVariableUsage[9], tuningVariableUsage[10],
                        tuningVariableUsage[11], tuningVariableUsage.Sum());
                    dataSet.Reference.AddReferenceRow(dataSetCostRow, variable.Name, tuningVariableCost[0], tuningVariableCost[1], tuningVariableCost[2], tuningVariableCost[3],
                        tuningVariableCost[4], tuningVariableCost[5], tuningVariableCost[6], tuningVariableCost[7], tuningVariableCost[8], tuningVariableCost[9], tuningVariableCost[10],
                        tuningVariableCost[11], tuningVariableCost.Sum());
                    //Visualise variables
                    if (string.IsNullOrEmpty(dataSetMeterRow.Var1Name))
                    {
                        // Each variable takes the first free Var slot, so the first three fill
                        // Var1Name to Var3Name and feed the chart series; any later variable gets
                        // table rows only.
                        dataSetMeterRow.Var1Name = variable.Name;
                        // The chart series now refers to this variable's usage array itself.
                        tyCoolingModification = tuningVariableUsage;
                    }
                    else if (string.IsNullOrEmpty(dataSetMeterRow.Var2Name))
                    {
                        dataSetMeterRow.Var2Name = variable.Name;
                        tyHeatingModification = tuningVariableUsage;
                    }
                    else if (string.IsNullOrEmpty(dataSetMeterRow.Var3Name))
                    {
                        dataSetMeterRow.Var3Name = variable.Name;
                        rateChange = tuningVariableUsage;
                    }

                    // The cost table fills its slots the same way, independently of the usage
                    // table.
                    if (string.IsNullOrEmpty(dataSetCostRow.Var1Name))
                    {
                        dataSetCostRow.Var1Name = variable.Name;
                        tyCoolingModificationCost = tuningVariableCost;
                    }
                    else if (string.IsNullOrEmpty(dataSetCostRow.Var2Name))
                    {
                        dataSetCostRow.Var2Name = variable.Name;
                        tyHeatingModificationCost = tuningVariableCost;
                    }
                    else if (string.IsNullOrEmpty(dataSetCostRow.Var3Name))
                    {
                        dataSetCostRow.Var3Name = variable.Name;
                        rateChangeCost = tuningVariableCost;
                    }
                }
                // Commits the Var name edits made to the meter rows.
                dataSet.Meter.AcceptChanges();
            }

            // The meter's TOU entries, needed by the ModificationResolver.
            var meterTarifs = new List<MeterTouType>(repository.Find<MeterTouType>(m => m.Meter.Id == flatConfigRow.Id));
            //Visualise Constant
            var modificationResolver = new ModificationResolver(meterTarifs, weatherDays, projectSettings.TemperatureUnit, meter.DegreeDaysCalculationMethod, meter.MaxDeltaTDemand ?? projectSettings.TuningMaxDeltaTDemand, 
                                                                                                            meter.IsTuneBySumTou, projectSettings.IsImportedFromMetrix);

            // allbills holds the meter's raw bills for the resolver, while simpleBills and the
            // fitline come from the baseline period.
            var allmodifications = ReportServicesUtils.GetModifications(flatConfigRow.Id, database as INHibernateDatabase).ToList();
            var allbills = ReportServicesUtils.GetBills(flatConfigRow.Id, database as INHibernateDatabase).ToList();
            var billMatchingArray = new double[12];
            // Only the first bill-matching modification gets its own block here; the loop below
            // skips every bill-matching one, so any further ones are not shown.
            var modification = allmodifications.Find(x => IsBillMatchingMod(x));

            if (modification != null)
            {
                // billMatchingArray stays all zeros when no bill-matching modification exists.
                billMatchingArray = ModificationToArray(modificationResolver, modification, allbills, simpleBills, kWhToFitlineSimpleBillsArray, tuning, flatConfigRow.ConsumptionUnitMultiplier);
                // The cost row, like the other cost rows, shows the amount times the reference rate.
                var billMatchingCost = billMatchingArray.Select((x, i) => x * perReferenceData[i].MonthRate).ToArray();

                dataSet.Reference.AddReferenceRow(dataSetMeterRow, modification.Name, billMatchingArray[0], billMatchingArray[1], billMatchingArray[2], billMatchingArray[3],
                    billMatchingArray[4], billMatchingArray[5], billMatchingArray[6], billMatchingArray[7], billMatchingArray[8], billMatchingArray[9], billMatchingArray[10],
                    billMatchingArray[11], billMatchingArray.Sum());
                dataSet.Reference.AddReferenceRow(dataSetCostRow, modification.Name, billMatchingCost[0], billMatchingCost[1], billMatchingCost[2], billMatchingCost[3],
                    billMatchingCost[4], billMatchingCost[5], billMatchingCost[6], billMatchingCost[7], billMatchingCost[8], billMatchingCost[9], billMatchingCost[10],
                    billMatchingCost[11], billMatchingCost.Sum());

                // Both totals gain the modification's usage and its cost at the reference rate.
                for (int i = 0; i < 12; i++)
                {
                    totalAdjustmentsForUsage[i] = totalAdjustmentsForUsage[i] + billMatchingArray[i];
                }

                for (int i = 0; i < 12; i++)
                {
                    totalAdjustmentsForCost[i] = totalAdjustmentsForCost[i] + billMatchingCost[i];
                }
            }
            // Reassigned for each modification; only that modification's rows and the totals read
            // it.
            var multipleTU = new double[12];
            foreach (var mod in allmodifications)
            {
                // Bill-matching modifications were handled above.
                if (IsBillMatchingMod(mod)) continue;

                multipleTU = ModificationToArray(modificationResolver, mod, allbills, simpleBills, kWhToFitlineSimpleBillsArray, tuning, flatConfigRow.ConsumptionUnitMultiplier);
                var multipleTUCost = multipleTU.Select((x, i) => x * perReferenceData[i].MonthRate).ToArray();

                dataSet.Reference.AddReferenceRow(dataSetMeterRow, mod.Name, multipleTU[0], multipleTU[1], multipleTU[2], multipleTU[3],
                    multipleTU[4], multipleTU[5], multipleTU[6], multipleTU[7], multipleTU[8], multipleTU[9], multipleTU[10],
                    multipleTU[11], multipleTU.Sum());
                dataSet.Reference.AddReferenceRow(dataSetCostRow, mod.Name, multipleTUCost[0], multipleTUCost[1], multipleTUCost[2], multipleTUCost[3],
                    multipleTUCost[4], multipleTUCost[5], multipleTUCost[6], multipleTUCost[7], multipleTUCost[8], multipleTUCost[9], multipleTUCost[10],
                    multipleTUCost[11], multipleTUCost.Sum());

                for (int i = 0; i < 12; i++)
                {
                    totalAdjustmentsForUsage[i] = totalAdjustmentsForUsage[i] + multipleTU[i];
                }

                for (int i = 0; i < 12; i++)
                {
                    totalAdjustmentsForCost[i] = totalAdjustmentsForCost[i] + multipleTUCost[i];
                }
            }

            var rateChangeArray = new double[12];
            // The rate change is whatever cost gap remains: baseline cost 1,000, reference 900 and
            // adjustments of 60 give 40. Adding it makes each month's cost total equal baseline
            // minus reference cost, here 100.
            for (int i = 0; i < 12; i++)
            {
                rateChangeArray[i] = perbaselineData[i].MonthTotCost - perReferenceData[i].MonthTotCost - totalAdjustmentsForCost[i];
                totalAdjustmentsForCost[i] = totalAdjustmentsForCost[i] + rateChangeArray[i];
            }
            // Only the cost table gets a rate change row; the usage total has no such term.
            dataSet.Reference.AddReferenceRow(dataSetCostRow, LocalizedStrings.RateChange, rateChangeArray[0], rateChangeArray[1], rateChangeArray[2], rateChangeArray[3],
                rateChangeArray[4], rateChangeArray[5], rateChangeArray[6], rateChangeArray[7], rateChangeArray[8], rateChangeArray[9], rateChangeArray[10],
                rateChangeArray[11], rateChangeArray.Sum());

            //Total Adjustments
            dataSet.Reference.AddReferenceRow(dataSetMeterRow, LocalizedStrings.TotalAdjustments, totalAdjustmentsForUsage[0], totalAdjustmentsForUsage[1], totalAdjustmentsForUsage[2], totalAdjustmentsForUsage[3],
                totalAdjustmentsForUsage[4], totalAdjustmentsForUsage[5], totalAdjustmentsForUsage[6], totalAdjustmentsForUsage[7], totalAdjustmentsForUsage[8], totalAdjustmentsForUsage[9], totalAdjustmentsForUsage[10],
                totalAdjustmentsForUsage[11], totalAdjustmentsForUsage.Sum());
            dataSet.Reference.AddReferenceRow(dataSetCostRow, LocalizedStrings.TotalAdjustments, totalAdjustmentsForCost[0], totalAdjustmentsForCost[1], totalAdjustmentsForCost[2], totalAdjustmentsForCost[3],
                totalAdjustmentsForCost[4], totalAdjustmentsForCost[5], totalAdjustmentsForCost[6], totalAdjustmentsForCost[7], totalAdjustmentsForCost[8], totalAdjustmentsForCost[9], totalAdjustmentsForCost[10],
                totalAdjustmentsForCost[11], totalAdjustmentsForCost.Sum());

            // pass these values to the charts here //
            DateTime tempBillPeriodStartDate = baselinePeriodEndDate;
            // dateYM counts months as year*12+month from the fiscal year start, and both the
            // reference and baseline chart rows at position i use it, though the reference label
            // comes from billPeriodLabels.
            for (var i = 0; i < 12; i++)
            {
                var dateYM = tempBillPeriodStartDate.Year * 12 + tempBillPeriodStartDate.Month;
                dataSet.Chart_Ref_Table.AddChart_Ref_TableRow(dataSetMeterRow, billPeriodLabels[i], dateYM, perReferenceData[i].MonthUse, referenceColor);
                // Cost charts use MonthUseCost, the consumption cost, not the total cost shown in
                // the tables.
                dataSet.Chart_Ref_Table.AddChart_Ref_TableRow(dataSetCostRow, billPeriodLabels[i], dateYM, perReferenceData[i].MonthUseCost, referenceColor);

                dataSet.Chart_Bas_Table.AddChart_Bas_TableRow(dataSetMeterRow, baselinePeriodLabels[i], dateYM, perbaselineData[i].MonthUse, baselineColor);
                dataSet.Chart_Bas_Table.AddChart_Bas_TableRow(dataSetCostRow, baselinePeriodLabels[i], dateYM, perbaselineData[i].MonthUseCost, baselineColor);

                // Mods chart rows take every adjustment series at position i; the usage and cost
                // rows both end with rateChangeArray, the cost-based rate change.
                dataSet.Chart_Mods_Table.AddChart_Mods_TableRow(dataSetMeterRow, baselinePeriodLabels[i], dateYM, ReferenceUsageDeviationArray[i], baseloadModification[i], RegressionCDDModification[i],
                    RegressionHDDModification[i], tyCoolingModification[i], tyHeatingModification[i], rateChange[i], rateChangeArray[i]);

                dataSet.Chart_Mods_Table.AddChart_Mods_TableRow(dataSetCostRow, baselinePeriodLabels[i], dateYM, ReferenceCostDeviationArray[i], baseloadModificationCost[i], RegressionCDDModificationCost[i],
                    RegressionHDDModificationCost[i], tyCoolingModificationCost[i], tyHeatingModificationCost[i], rateChangeCost[i], rateChangeArray[i]);
                tempBillPeriodStartDate = tempBillPeriodStartDate.AddMonths(1);

            }

            // Commits the chart rows of all three chart tables.
            dataSet.Chart_Bas_Table.AcceptChanges();
            dataSet.Chart_Ref_Table.AcceptChanges();
            dataSet.Chart_Mods_Table.AcceptChanges();
        }
        /// <summary>
        /// Builds the regression text shown on both tables. The baseload term is always present;
        /// cooling and heating terms are added only when the tuning has them and the coefficient is
        /// non-zero, written with + or -. Baseload 120.4 and cooling -3.27 without heating give
        /// "... = 120.4 x #Days - 3.3 x CDD", with the current culture's decimal separator.
        /// </summary>
        private static string ComposeBaseLineFormula(FlatConfigQuery.FlatConfigRow flatConfigRow, ReportServicesUtils.TuningDataBlock tuningData)
        {
            string baselineFormula = $"{LocalizedStrings.RegressionEquation} ({flatConfigRow.ConsumptionUnit}) = {tuningData.BaseloadCoefficient.ToString("0.0")} x #Days";

            if (tuningData.HasCooling)
            {
                if (tuningData.CoolingCoefficient > 0)
                {
                    baselineFormula += " + " + tuningData.CoolingCoefficient.ToString("0.0") + " x CDD";
                }

                // A zero coefficient matches neither branch, so its term is left out.
                if (tuningData.CoolingCoefficient < 0)
                {
                    baselineFormula += " - " + Math.Abs(tuningData.CoolingCoefficient).ToString("0.0") + " x CDD";
                }
            }


            if (tuningData.HasHeating)
            {
                if (tuningData.HeatingCoefficient > 0)
                {
                    baselineFormula += " + " + tuningData.HeatingCoefficient.ToString("0.0") + " x HDD";
                }

                if (tuningData.HeatingCoefficient < 0)
                {
                    baselineFormula += " - " + Math.Abs(tuningData.HeatingCoefficient).ToString("0.0") + " x HDD";
                }
            }

            return baselineFormula;
        }

        /// <summary>
        /// Sums MonthUse when forUsage is true, otherwise MonthTotCost, over every entry; it fills
        /// the Total column of the reference and baseline rows.
        /// </summary>
        private static double CalcDataSum(MonthData[] data, bool forUsage)
        {
            var sum = 0.0;
            foreach (MonthData i in data)
            {
                sum += forUsage ? i.MonthUse : i.MonthTotCost;
            }
            return sum;
        }

        /// <summary>
        /// Trims the name and lower-cases both sides, so leading or trailing spaces and letter case
        /// don't affect the match with the localized name.
        /// </summary>
        private static bool IsBillMatchingMod(Modification mod)
        {
            return mod.Name.Trim().ToLower() == LocalizedStrings.BillMatching.ToLower();
        }

        /// <summary>
        /// Returns the usage change a modification makes per baseline bill: for each of up to
        /// twelve bills it applies the modification to fitline[i] and stores the modified value
        /// minus fitline[i]. Entry i pairs simpleBills[i] with fitline[i], which ArrayTo12 may have
        /// shifted by front padding; entries beyond the smallest of 12, the item count and the bill
        /// count stay zero.
        /// </summary>
        private static double[] ModificationToArray(ModificationResolver modificationResolver, Modification modification, List<Bill> allBills, List<Bill> simpleBills, double[] fitline, Tuning tuning, double unitmultiplier)
        {
            double[] monthlyModificationArray = new double[12];

            // Items are worked out over all the meter's bills with this single tuning.
            List<ModificationItem> modifications = modificationResolver
                .CalculateAllModificationItems(modification, allBills, new List<Tuning>() { tuning });
            // ApplyModifications takes one item list per modification, so the single list is
            // wrapped in a one-element array.
            List<ModificationItem>[] multipleModificationsArrayToPassIntoModificationResolver = new List<ModificationItem>[] { modifications };
            var numberOfMonths = Math.Min(12, Math.Min(modifications.Count, simpleBills.Count));

            for (int i = 0; i < numberOfMonths; i++)
            {
                // The out argument overwrites fitlineValue with the modified value.
                double fitlineValue = fitline[i];
                modificationResolver
                    .ApplyModifications(new List<Modification>() { modification }, multipleModificationsArrayToPassIntoModificationResolver, simpleBills[i], fitline[i], out fitlineValue, TouType.Consumption, tuning.TouPeriod);
                monthlyModificationArray[i] = fitlineValue - fitline[i];
            }
            return monthlyModificationArray;
        }
        /// <summary>
        /// Right-aligns values into twelve slots: three values become nine zeros followed by them,
        /// and fourteen values keep only the last twelve. A 12-value array is returned as is, not
        /// copied.
        /// </summary>
        private static double[] ArrayTo12(double[] arr)
        {
            if (arr.Length == 12) return arr;
            var ret = new double[12];
            for (int i = 11, j = arr.Length - 1; i >= 0 && j >= 0; i--, j--)
            {
                ret[i] = arr[j];
            }
            return ret;
        }

        /// <summary>
        /// Labels twelve consecutive months from startMonth, each stored at its fiscal position.
        /// With StartingMonth 4 and a June 2018 start, "Jun 2018" goes to 2, "Mar 2019" to 11, and
        /// "Apr 2019" and "May 2019" to 0 and 1.
        /// </summary>
        private static string[] PrepareMonthLabels(DateTime startMonth)
        {
            DateTime ticker = startMonth;
            int calendarStartMonth = projectSettings.StartingMonth;
            string[] labels = new string[12];

            for (int i = 0; i < 12; i++)
            {
                int monthIndex = (ticker.Month >= calendarStartMonth) ?
                        ticker.Month - calendarStartMonth :
                        (12 - calendarStartMonth) + ticker.Month;

                // Twelve consecutive months reach each fiscal position exactly once, so no label
                // is left null.
                labels[monthIndex] = dateTimeFormatInfo.GetAbbreviatedMonthName(ticker.Month) + " " + ticker.Year.ToString();
                ticker = ticker.AddMonths(1);
            }
            return labels;
        }

        /// <summary>
        /// Groups the included bills that have consumption by month, summing usage, demand and
        /// costs, and when the tuning uses degree days sets each month's HDD and CDD from those
        /// bills. hasDemand becomes true when any included bill has a maximum demand. Null or empty
        /// input gives an empty dictionary.
        /// </summary>
        private static SortedDictionary<string, MonthData> GetMonthsDataFromBills(BaselineBreakoutReportDataRequest request, FlatConfigQuery.FlatConfigRow flatConfigRow,
                                                List<CalculatedBillRow> billRows, List<WeatherDay> weatherDays, ReportServicesUtils.TuningDataBlock tuningData, out bool hasDemand)
        {
            hasDemand = false;
            var monthData = new SortedDictionary<string, MonthData>();
            if (billRows == null || billRows.Count < 1) return monthData;
            var simpleBills = new List<Bill>();
            // Year-month of the last row, passed to IsBillIncluded for every bill.
            var lastCalculatedBillRowYearMonth = billRows.Count > 0
                ? billRows[billRows.Count - 1].Year * 12 + billRows[billRows.Count - 1].Month
                : int.MaxValue;
            for (int i = 0; i < billRows.Count; i++)
            {
                var cbr = billRows[i];
                if (!ReportServicesUtils.IsBillIncluded(lastCalculatedBillRowYearMonth, cbr, request)) continue;

                if (!cbr.TotalConsumption.HasValue) continue; // if there is no measured data for this bill period
                if (cbr.MaxDemand.HasValue) hasDemand = true;

                // Only bills that pass both filters enter simpleBills, so the degree-day results
                // below line up with these bills and not with billRows.
                simpleBills.Add(new Bill()
                {
                    StartDate = cbr.StartDate,
                    EndDate = cbr.EndDate,
                });

                // Key format yyyy.MM: with four-digit years the SortedDictionary's string order is
                // also date order.
                var monthId = GetMonthID(cbr);

                // Consumption and demand are converted to display units with the meter's
                // multipliers; a missing demand counts as 0.
                var mUse = UnitConversionHelpers.ConvertToDisplay(cbr.TotalConsumption.Value, flatConfigRow.ConsumptionUnitMultiplier);
                var mDmd = cbr.MaxDemand.HasValue ? UnitConversionHelpers.ConvertToDisplay(cbr.MaxDemand.Value, flatConfigRow.DemandUnitMultiplier) : 0;
                var mUseCost = ReportServicesUtils.CostByCostOption(cbr, ReportCostOption.Consumption, TouPeriod.SumMax);
                var mDmdCost = ReportServicesUtils.CostByCostOption(cbr, ReportCostOption.Demand, TouPeriod.SumMax);
                var mCredCost = ReportServicesUtils.CostByCostOption(cbr, ReportCostOption.Credit, TouPeriod.SumMax);
                var mMiscCost = ReportServicesUtils.CostByCostOption(cbr, ReportCostOption.Miscellaneous, TouPeriod.SumMax);
                var mTaxCost = ReportServicesUtils.CostByCostOption(cbr, ReportCostOption.Tax, TouPeriod.SumMax);
                var mTotCost = ReportServicesUtils.CostByCostOption(cbr, ReportCostOption.Total, TouPeriod.SumMax);

                MonthData md;
                if (monthData.ContainsKey(monthId))
                {
                    md = monthData[monthId];
                }
                else
                {
                    md = new MonthData();
                    // The label is set from the first bill seen for the month.
                    md.MonthLabel = dateTimeFormatInfo.GetAbbreviatedMonthName(((int)cbr.Month)) + " " + cbr.Year.ToString();
                    monthData.Add(monthId, md);
                }

                md.MonthUse += mUse;
                md.MonthDmd += mDmd;
                md.MonthUseCost += mUseCost;
                md.MonthDmdCost += mDmdCost;
                md.MonthCreditCost += mCredCost;
                md.MonthMiscCost += mMiscCost;
                md.MonthTaxCost += mTaxCost;
                md.MonthTotCost += mTotCost;
                // Inclusive day count: a bill from 1 to 31 January counts 31 days.
                md.BPLength += (cbr.EndDate - cbr.StartDate).Days + 1;
                md.BillDays = (cbr.EndDate - cbr.StartDate).Days + 1;
            }

            if (tuningData.HasHeating || tuningData.HasCooling)
            {

                // Degree days per simple bill with the tuning's balance points; HDD[i] and CDD[i]
                // belong to simpleBills[i].
                TuningCalculator.CalculateDegreeDays(simpleBills, weatherDays, tuningData.HeatingBalancePoint, tuningData.CoolingBalancePoint,
                                                out IList<double> HDD, out IList<double> CDD, flatConfigRow.DegreeDaysCalculationMethod, flatConfigRow.MaxDeltaTDemand ?? projectSettings.TuningMaxDeltaTDemand,
                                                TouType.Consumption, false, 0, 0);
                // Each simple bill is matched back to its bill row by exact start and end dates to
                // find its month key.
                for (int i = 0; i < simpleBills.Count; i++)
                {
                    foreach (var cbr in billRows)
                    {
                        if (cbr.StartDate == simpleBills[i].StartDate && cbr.EndDate == simpleBills[i].EndDate)
                        {
                            var monthId = GetMonthID(cbr);
                            if (monthData.ContainsKey(monthId))
                            {
                                var md = monthData[monthId];
                                // Values are converted to the project's temperature display unit
                                // and replace any earlier value for the month.
                                if (tuningData.HasHeating)
                                    md.HDD = UnitConversionHelpers.ConvertToDisplay(HDD[i], projectSettings.TemperatureUnit.Multiplier);
                                if (tuningData.HasCooling)
                                    md.CDD = UnitConversionHelpers.ConvertToDisplay(CDD[i], projectSettings.TemperatureUnit.Multiplier);
                            }
                        }
                    }
                }
            }
            return monthData;
        }
        /// <summary>
        /// Same key format as the DateTime overload, so keys built from bills match the lookups in
        /// MonthsDataToArray; April 2019 gives "2019.04".
        /// </summary>
        private static string GetMonthID(CalculatedBillRow bill)
        {
            return bill.Year.ToString() + "." + bill.Month.ToString("00");
        }

        /// <summary>
        /// Builds the lookup key for a calendar month in MonthsDataToArray.
        /// </summary>
        private static string GetMonthID(DateTime dt)
        {
            return dt.Year.ToString() + "." + dt.Month.ToString("00");
        }
        /// <summary>
        /// Takes twelve consecutive months from startMonth out of the dictionary and stores each at
        /// its fiscal position; a month with no entry gets a new zero-valued MonthData, so every
        /// slot is non-null. Entries found are the dictionary's own objects, so the rates set below
        /// are written into them.
        /// </summary>
        private static MonthData[] MonthsDataToArray(SortedDictionary<string, MonthData> perMonthData, DateTime startMonth)
        {
            DateTime ticker = startMonth;
            int calendarStartMonth = projectSettings.StartingMonth;
            MonthData[] data = new MonthData[12];
            for (int i = 0; i < 12; i++)
            {
                int monthIndex = (ticker.Month >= calendarStartMonth) ?
                        ticker.Month - calendarStartMonth :
                        (12 - calendarStartMonth) + ticker.Month;
                var id = GetMonthID(ticker);
                data[monthIndex] = perMonthData.ContainsKey(id) ? perMonthData[id] : new MonthData();
                ticker = ticker.AddMonths(1);
            }

            for (int i = 0; i < 12; i++)
            {
                if (data[i].MonthUse > 0)
                {
                    // The rate leaves out miscellaneous cost: total 500, misc 20 and use 4,000
                    // give 0.12. With no use the rate stays 0, so every cost adjustment for that
                    // month is 0.
                    data[i].MonthRate = (data[i].MonthTotCost - data[i].MonthMiscCost) / data[i].MonthUse;
                }
                // YTDRate follows the same rule and is set only when YTDUse is positive.
                if (data[i].YTDUse > 0)
                {
                    data[i].YTDRate = data[i].YTDCost / data[i].YTDUse;
                }
            }

            return data;
        }

        #endregion
    }
}
