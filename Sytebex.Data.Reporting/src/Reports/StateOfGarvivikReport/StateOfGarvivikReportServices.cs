/*
 * Builds the data set for a yearly report that compares each meter's actual bills with its
 * baseline. GetData first stores the request, database, repository, data set, project settings and
 * culture in static fields, which every private helper then reads, so the helpers only work after
 * GetData has set them, and overlapping calls share that state. For each row of the flat
 * configuration query, GetData adds its utility once and fetches the meter's bills for three
 * scenarios. It then adds a meters row only if the meter has base-range actual bills. For each
 * such meter it writes 12 monthly cost-avoidance rows per usage type (consumption and demand) and
 * two 11-row details blocks. Months are walked from the meters row's StartingMonth, wrapping past
 * 12, and degree days for a month come from GetCddHdd.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.Data.Database;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.Queries;
using Sytebex.BusinessLogic;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Resources;
using NHibernate;
using Sytebex.UI.Infrastructure.Resources;
using NHibernate.Type;
using NHibernate.Util;
using FlatConfigQuery = Sytebex.Data.Reporting.Queries.FlatConfigQuery;


namespace Sytebex.Data.Reporting.Reports.StateOfGarvivikReport
{
    public static class StateOfGarvivikReportServices
    {
        /// <summary>
        /// Set on each GetData call and read by the helpers below; being static, they hold the
        /// values of the latest call.
        /// </summary>
        private static Project project;
        private static ProjectSettings projectSettings;
        private static CultureInfo cultureInfo;
        private static StateOfGarvivikReportDataRequest reportRequest { get; set; }
        private static INHibernateDatabase database { get; set; }
        private static IRepository repository { get; set; }
        private static StateOfGarvivikReportDataSet dataSet { get; set; }

        public static StateOfGarvivikReportDataResponse GetData(StateOfGarvivikReportDataRequest _request, IDatabase _database, IRepository _repository)
        {
            StateOfGarvivikReportDataResponse response = new StateOfGarvivikReportDataResponse() { DataRequest = _request, DataSet = new StateOfGarvivikReportDataSet() };

            // The as-cast gives null when the passed database is not an INHibernateDatabase, and
            // that value is what the query helpers receive.
            database = _database as INHibernateDatabase;
            repository = _repository;
            reportRequest = _request;
            dataSet = response.DataSet as StateOfGarvivikReportDataSet;

            project = ReportServicesUtils.GetCurrentProject(repository);
            projectSettings = project.ProjectSettings;
            cultureInfo = Strings.Culture ?? CultureInfo.CurrentCulture;

            response.ProjectSettings = projectSettings;
            var projectName = project == null ? "" : project.Name;

            DateTime yearEndDate = _request.EndDate;
            // Derives a one-year window ending on EndDate. For example, EndDate 2023-06-30 becomes
            // 2023-07-01 and then 2022-07-01. StartDate is overwritten on the request so every
            // later query that takes _request covers this window.
            DateTime yearBeginDate = yearEndDate.AddDays(1).AddYears(-1);
            _request.StartDate = yearBeginDate;

            // Missing weather data only adds a warning to Errors; the report is still built.
            if (!ReportServicesUtils.AllWeatherDataExist(_request, database, projectSettings))
            {
                string warningMsg = string.Format(Sytebex.Data.Resources.LocalizedStrings.MissingWeatherDataWarning,
                                Sytebex.Data.Resources.LocalizedStrings.String_Baseline);
                response.Errors.Add(warningMsg);
            }



            //Data
            long currentSiteId = 0;
            // Weather days are cached for one site at a time and reloaded when SiteId changes, so
            // consecutive configuration rows for the same site share one load.
            IList<WeatherDay> weatherDays = new List<WeatherDay>();

            var flatConfigRows = ReportServicesUtils.QueryFlatConfig(reportRequest.Level, reportRequest.Ids, database);
            // Tracks utilities already added, so each utility gets exactly one utility row; later
            // meters of that utility look the row up instead.
            var utilityIds = new List<long>();

            foreach (var flatConfigRow in flatConfigRows)
            {
                StateOfGarvivikReportDataSet.UtilityRow utilityRow;
                string siteName = flatConfigRow.SiteName;
                string areaName = flatConfigRow.AreaName;
                string meterName = flatConfigRow.MeterName;
                string utilityName = flatConfigRow.UtilityName;
                if (!utilityIds.Contains(flatConfigRow.UtilityId))
                {
                    utilityRow = dataSet.Utility.AddUtilityRow(flatConfigRow.UtilityId, flatConfigRow.UtilityName);
                    utilityIds.Add(flatConfigRow.UtilityId);
                }
                else
                {
                    utilityRow = dataSet.Utility.FindById(flatConfigRow.UtilityId);
                }
                Meter nextMeter = ReportServicesUtils.GetMeterById(repository, flatConfigRow.Id);
                // Tuning data is fetched per usage type; the consumption block also supplies the
                // balance points for both details blocks.
                ReportServicesUtils.TuningDataBlock meterConsumptionTuningData = ReportServicesUtils.GetTuningData(repository, database, flatConfigRow.Id, TouType.Consumption, null);
                ReportServicesUtils.TuningDataBlock meterDemandTuningData = ReportServicesUtils.GetTuningData(repository, database, flatConfigRow.Id, TouType.Demand, null);

                // A value set on the configuration row takes precedence; null falls back to the
                // project-wide setting.
                bool maxDeltaTDemand = flatConfigRow.MaxDeltaTDemand ?? projectSettings.TuningMaxDeltaTDemand;
                
                // Three scenarios over the report window; the preliminary and adjusted baselines
                // are later compared per month in GenerateCostAvoidance.
                var actualBills = ReportServicesUtils.QueryCalculatedMeterBills(flatConfigRow.Id, ScenarioType.Actual, _request, database);
                var prelimBills = ReportServicesUtils.QueryCalculatedMeterBills(flatConfigRow.Id, ScenarioType.PreliminaryBaseline, _request, database);
                var baseBills = ReportServicesUtils.QueryCalculatedMeterBills(flatConfigRow.Id, ScenarioType.Baseline, _request, database);

                // The year number is the latest actual bill year, or the end date's year when the
                // meter has no actual bills in the window.
                int yearNo = actualBills.Count > 0 ? actualBills.Max(x => x.Year) : yearEndDate.Year;
                // When the window starts in the project's starting month the label is "-" plus the
                // year, such as "-2023". Otherwise it is a space plus a two-digit range such as "
                // 7/22-6/23", or just a space when there are no actual bills.
                var yearName = yearBeginDate.Month == projectSettings.StartingMonth ? string.Format("-{0}", yearNo) : " " + getPeriodRange(actualBills, 2);
                // The first actual bill's month drives the month order of every block. Without
                // bills it is the month before the end date's month, with January wrapping to 12.
                var startingMonth = actualBills.Count > 0 ? actualBills[0].Month : yearEndDate.Month == 1 ? 12 : yearEndDate.Month - 1;

                //All Base bills
                var baseRange = new DataRequestDateRange() { DateRangeOption = DateRangeParameterOption.AllBills };

                // Fetches every actual bill regardless of the report window, passing the meter's
                // tuning start bill number and bill count.
                var baseRangeActualBills = ReportServicesUtils.QueryCalculatedMeterBills(flatConfigRow.Id, ScenarioType.Actual, baseRange, database, nextMeter.TuningStartBillNumber, nextMeter.TuningNumberOfBills);

                if (baseRangeActualBills.Count > 0)
                {
                    // Caps the base range at 12 months from its first bill, as a year*12+month
                    // index. A first bill of 3/2019 gives 24231, so the limit 24242 is 2/2020, and
                    // a trailing 3/2020 bill (24243) is removed. Removal is from the end only.
                    int maxMonthRead = baseRangeActualBills[0].Year * 12 + baseRangeActualBills[0].Month + 11;
                    while (baseRangeActualBills.Last().Year * 12 + baseRangeActualBills.Last().Month > maxMonthRead) baseRangeActualBills.RemoveAt(baseRangeActualBills.Count - 1);

                    // Same range in two forms: two-digit years for the meters row, such as
                    // "3/19-2/20", and four-digit years for the details heading, such as
                    // "3/2019-2/2020".
                    var baseReadRange = getPeriodRange(baseRangeActualBills, 2);
                    var baseRangeFy = getPeriodRange(baseRangeActualBills, 4);
                    var yearNoActual = getYearNo(actualBills);
                    // Weather is loaded one month either side of the report year so bills
                    // straddling the window edges still find their days.
                    if (currentSiteId != flatConfigRow.SiteId)
                    {
                        currentSiteId = flatConfigRow.SiteId;
                        weatherDays = ReportServicesUtils.GetWeatherDays(repository, database, currentSiteId, yearBeginDate.AddMonths(-1), yearEndDate.AddMonths(1));
                    }
                    //get weather days for base range
                    var baseRangeWeatherdays = baseRangeActualBills.Count <= 0 ? new List<WeatherDay>() : ReportServicesUtils.GetWeatherDays(repository, database, currentSiteId, nextMeter.FirstBillDate, yearEndDate);
                    // Meters without base-range actual bills never reach this point, so they get
                    // no meters, cost-avoidance or details rows.
                    StateOfGarvivikReportDataSet.MetersRow metersRow = dataSet.Meters.AddMetersRow(utilityRow, meterName, siteName,
                                areaName, projectName, utilityName, baseReadRange, yearName, startingMonth, yearNoActual);

                    // Both usage types use the report-year weather days and share the same meters
                    // row, giving 24 cost-avoidance rows per meter.
                    GenerateCostAvoidance(flatConfigRow, metersRow, baseRangeActualBills, actualBills, baseBills, prelimBills, meterConsumptionTuningData, maxDeltaTDemand, 
                                         TouType.Consumption, weatherDays, nextMeter);
                    GenerateCostAvoidance(flatConfigRow, metersRow, baseRangeActualBills, actualBills, baseBills, prelimBills, meterDemandTuningData, maxDeltaTDemand, 
                                         TouType.Demand, weatherDays, nextMeter);

                    // The base block uses the base-range bills and weather, and the actual block
                    // uses the report-year bills and weather. Both use the consumption tuning
                    // data.
                    GetDetailsRowBlock(flatConfigRow, metersRow, string.Format("Base Year {0} Bill Data", utilityName), baseRangeFy, baseRangeActualBills, meterConsumptionTuningData, maxDeltaTDemand, baseRangeWeatherdays);
                    GetDetailsRowBlock(flatConfigRow, metersRow, string.Format("FY{0} Actual {1} Bill Data", yearName, utilityName), string.Format("Year ending {0}", yearEndDate.ToShortDateString()), actualBills, meterConsumptionTuningData, maxDeltaTDemand, weatherDays);
                }
            }
            // Marks the rows added to these three tables as unchanged.
            dataSet.Meters.AcceptChanges();
            dataSet.CostAvoidnce.AcceptChanges();
            dataSet.Details.AcceptChanges();
            return response;
        }

        /// <summary>
        /// Writes an 11-row block for one meter: cost, consumption cost, demand cost, quantity,
        /// demand, days, heating and cooling degree days, an empty separator row, and two unit
        /// costs. Month i goes to column 5 + i in the order set by StartingMonth; months with no
        /// bills stay null.
        /// </summary>
        private static void GetDetailsRowBlock(FlatConfigQuery.FlatConfigRow flatConfigRow, StateOfGarvivikReportDataSet.MetersRow meterRow, string groupName, string yearName, IList<CalculatedBillRow> bills, ReportServicesUtils.TuningDataBlock tuningData, bool maxDeltaTDemand, IList<WeatherDay> weatherDays)
        {

            List<StateOfGarvivikReportDataSet.DetailsRow> rowblock =  new List<StateOfGarvivikReportDataSet.DetailsRow>();

            // Placeholders in braces are replaced per row with the meter's consumption and demand
            // units and the project temperature symbol; the format list below matches these labels
            // position for position.
            var itemlist = new string[] {"$", "$ Qty", "$ Dmd", "{cUnit} Qty", "{dUnit} (Mtr) Dmd", "Time Days", "HtgDDays {tUnit}-da", "ClgDDays {tUnit}-da", "", "Cost / {cUnit}", "Cost / {dUnit}"};
            
            // With a "$" symbol this becomes "{0:$#,#0}", a custom numeric format that prints the
            // symbol literally before a grouped whole number.
            string currencyFormat = "{0:" + projectSettings.CurrencySymbol + "#,#0}";
            var formatlist = new string[] { currencyFormat, currencyFormat, currencyFormat, "{0:n0}", "{0:n0}", "{0:n0}", "{0:n0}", "{0:n0}", "", "{0:n5}", "{0:n5}" };

            for (var c = 0; c < itemlist.Length; c++)
            {
                var row = dataSet.Details.NewDetailsRow();
                row.MetersRow = meterRow;
                row.GroupName = groupName;
                row.YearName = yearName;
                row.ItemName = itemlist[c].Replace("{cUnit}", flatConfigRow.ConsumptionUnit)
                                             .Replace("{dUnit}", flatConfigRow.DemandUnit)
                                             .Replace("{tUnit}", projectSettings.TemperatureUnit.Symbol);
                row.FormatString = formatlist[c];
                rowblock.Add(row);
            }

            // Reverse meters flip only the consumption quantity; costs and demand keep their sign.
            double multiplier = flatConfigRow.IsReverse ? -1 : 1;
            var startMonth = meterRow.StartingMonth;
            for (int i = 0; i < 12; i++)
            {
                // Wraps into 1–12: with StartingMonth 7, i = 6 gives 13, which becomes January.
                var month = i + startMonth;
                if (month > 12) month -= 12;
                // Collects bills of this calendar month from every year in the list.
                var monthlyBills = bills.Where(x => x.Month == month).OrderBy(x=>x.EndDate).ToList();
                if (monthlyBills != null && monthlyBills.Count != 0)
                {
                    var years = monthlyBills.Select(x => x.Year).Distinct();
                    // When the month appears in more than one year, only the earliest year's bills
                    // are kept, so a month is never counted twice.
                    if(years.Count() > 1)
                    {
                        monthlyBills = monthlyBills.Where(x => x.Year == years.Min()).ToList();
                    }
                    rowblock[0][5 + i] = monthlyBills.Sum(x => x.TotalCost);
                    rowblock[1][5 + i] = (double)monthlyBills.Sum(x => x.TotalConsumptionCost ?? 0);
                    rowblock[2][5 + i] = (double)monthlyBills.Sum(x => x.TotalDemandCost ?? 0);
                    rowblock[3][5 + i] = multiplier * UnitConversionHelpers.ConvertToDisplay(monthlyBills.Sum(x => x.TotalConsumption ?? 0), flatConfigRow.ConsumptionUnitMultiplier);
                    rowblock[4][5 + i] = UnitConversionHelpers.ConvertToDisplay(monthlyBills.Sum(x => x.MaxDemand ?? 0), flatConfigRow.DemandUnitMultiplier);
                    // Inclusive span from the earliest start to the latest end: January 1 to
                    // January 31 gives 30 + 1 = 31 days.
                    rowblock[5][5 + i] = monthlyBills.Max(x => x.EndDate).Subtract(monthlyBills.Min(x => x.StartDate)).Days + 1;

                    double cdd = 0;
                    double hdd = 0;

                    // A balance point of zero means the tuning data has none, so the default
                    // constant is used.
                    double coolBalPoint = tuningData.CoolingBalancePoint == 0 ? TuningConstants.DefaultBalancePoint : tuningData.CoolingBalancePoint;
                    double heatBalPoint = tuningData.HeatingBalancePoint == 0 ? TuningConstants.DefaultBalancePoint : tuningData.HeatingBalancePoint;
                    // Degree days are computed for the earliest year among the kept bills, which
                    // after the filter above is the only year.
                    GetCddHdd(flatConfigRow.Id, monthlyBills.Min(x => x.Year), month, weatherDays, coolBalPoint, heatBalPoint, flatConfigRow.DegreeDaysCalculationMethod, maxDeltaTDemand, out cdd, out hdd);
                    cdd = UnitConversionHelpers.ConvertToDisplay(cdd, projectSettings.TemperatureUnit.Multiplier);
                    hdd = UnitConversionHelpers.ConvertToDisplay(hdd, projectSettings.TemperatureUnit.Multiplier);

                    rowblock[6][5 + i] = hdd;
                    rowblock[7][5 + i] = cdd;
                    rowblock[8][5 + i] = 0;
                    // Cost per unit is consumption cost divided by quantity, forced to 0 when the
                    // quantity is 0 to avoid dividing by zero. Quantities of reverse meters are
                    // negative, so their unit cost is too.
                    rowblock[9][5 + i] = (double)rowblock[3][5 + i] == 0 ? 0 : (double)rowblock[1][5 + i] / (double)rowblock[3][5 + i];
                    rowblock[10][5 + i] = (double)rowblock[4][5 + i] == 0 ? 0 : (double)rowblock[2][5 + i] / (double)rowblock[4][5 + i];
                }
            }

            // Only the first eight rows are plain sums of their non-null months; these are added
            // to the table before the ratio rows.
            for (int i = 0; i < 8; i++)
            {
                var row = rowblock[i];
                row.Total = 0;
                if (!row.IsMonth1Null()) row.Total = row.Total + row.Month1;
                if (!row.IsMonth2Null()) row.Total = row.Total + row.Month2;
                if (!row.IsMonth3Null()) row.Total = row.Total + row.Month3;
                if (!row.IsMonth4Null()) row.Total = row.Total + row.Month4;
                if (!row.IsMonth5Null()) row.Total = row.Total + row.Month5;
                if (!row.IsMonth6Null()) row.Total = row.Total + row.Month6;
                if (!row.IsMonth7Null()) row.Total = row.Total + row.Month7;
                if (!row.IsMonth8Null()) row.Total = row.Total + row.Month8;
                if (!row.IsMonth9Null()) row.Total = row.Total + row.Month9;
                if (!row.IsMonth10Null()) row.Total = row.Total + row.Month10;
                if (!row.IsMonth11Null()) row.Total = row.Total + row.Month11;
                if (!row.IsMonth12Null()) row.Total = row.Total + row.Month12;
                dataSet.Details.AddDetailsRow(row);
            }

            // Totals of the unit-cost rows are ratios of totals, not sums of monthly ratios. For
            // example, 1,000 cost over 20,000 units gives 0.05.
            rowblock[9].Total = rowblock[3].Total == 0 ? 0 : rowblock[1].Total / rowblock[3].Total;
            rowblock[10].Total = rowblock[4].Total == 0 ? 0 : rowblock[2].Total / rowblock[4].Total;
            for (var i = 8; i <= 10; i++)
            {
                dataSet.Details.AddDetailsRow(rowblock[i]);
            }
        }

        /// <summary>
        /// Adds one cost-avoidance row per month for one usage type. Base usage comes from
        /// base-range actual bills. Baselines, degree days and the tuning multiplier are filled
        /// only when preliminary baseline bills exist. Actual usage, cost rate and savings are
        /// filled only when actual bills exist, so a row can be partly null.
        /// </summary>
        private static void GenerateCostAvoidance(FlatConfigQuery.FlatConfigRow flatConfigRow, StateOfGarvivikReportDataSet.MetersRow meterRow, IList<CalculatedBillRow> baseRangeActualbills, IList<CalculatedBillRow> actualBills, IList<CalculatedBillRow> baselineBills, IList<CalculatedBillRow> prelimBaselineBills, ReportServicesUtils.TuningDataBlock tuningData, bool maxDeltaTDemand, TouType touType, IList<WeatherDay> weatherDays, Meter meter)
        {

            double multiplier = flatConfigRow.IsReverse ? -1 : 1;
            var startMonth = meterRow.StartingMonth;
            // The meter's minimum price for this usage type; it becomes a floor for CostRate.
            double minCostRate = touType == TouType.Consumption ? (double)meter.PricingMinimumUsage : (double)meter.PricingMinimumDemand;
            for (int i = 0; i < 12; i++)
            {
                var month = i + startMonth;
                if (month > 12) month -= 12;
                var monthlyBaseRangeActualbills = baseRangeActualbills.Where(x => x.Month == month).OrderBy(x => x.EndDate).ToList();
                var monthlyActualBills = actualBills.Where(x => x.Month == month).OrderBy(x => x.EndDate).ToList();
                var monthlyBaselineBills = baselineBills.Where(x => x.Month == month).OrderBy(x => x.EndDate).ToList();
                var monthlyPrelimBaselineBills = prelimBaselineBills.Where(x => x.Month == month).OrderBy(x => x.EndDate).ToList();

                var row = dataSet.CostAvoidnce.NewCostAvoidnceRow();
                row.MetersRow = meterRow;
                row.TouType = touType.ToString();
                row.Unit = touType == TouType.Consumption ? flatConfigRow.ConsumptionUnit : flatConfigRow.DemandUnit;
                row.PerfMonth = cultureInfo.DateTimeFormat.GetAbbreviatedMonthName(month);
                row.MinCostRate = minCostRate;

                if (monthlyBaseRangeActualbills.Count > 0)
                {
                    row.BaseReadDate = monthlyBaseRangeActualbills.Max(x => x.EndDate);
                    row.BaseBillDays = row.BaseReadDate.Subtract(monthlyBaseRangeActualbills.Min(x => x.StartDate)).Days + 1;
                    // Consumption sums total consumption and applies the reverse sign, while
                    // demand sums peak demand unsigned; the preliminary, adjusted and actual
                    // values below follow the same rule.
                    row.BaseUsage = touType == TouType.Consumption ? multiplier * UnitConversionHelpers.ConvertToDisplay(monthlyBaseRangeActualbills.Sum(x => x.TotalConsumption ?? 0), flatConfigRow.ConsumptionUnitMultiplier) : UnitConversionHelpers.ConvertToDisplay(monthlyBaseRangeActualbills.Sum(x => x.MaxDemand ?? 0), flatConfigRow.DemandUnitMultiplier);
                }
                if (monthlyPrelimBaselineBills.Count > 0)
                {
                    row.FYReadDate = monthlyPrelimBaselineBills.Max(x => x.EndDate);
                    row.FYBillDays = row.FYReadDate.Subtract(monthlyPrelimBaselineBills.Min(x => x.StartDate)).Days + 1;
 
                    row.PrelimBaseLine = touType == TouType.Consumption ? multiplier * UnitConversionHelpers.ConvertToDisplay(monthlyPrelimBaselineBills.Sum(x => x.TotalConsumption ?? 0), flatConfigRow.ConsumptionUnitMultiplier) : UnitConversionHelpers.ConvertToDisplay(monthlyPrelimBaselineBills.Sum(x => x.MaxDemand ?? 0), flatConfigRow.DemandUnitMultiplier);
                    
                    double hdd = 0;
                    double cdd = 0;
                    double coolBalPoint = tuningData.CoolingBalancePoint == 0 ? TuningConstants.DefaultBalancePoint : tuningData.CoolingBalancePoint;
                    double heatBalPoint = tuningData.HeatingBalancePoint == 0 ? TuningConstants.DefaultBalancePoint : tuningData.HeatingBalancePoint;
                    GetCddHdd(flatConfigRow.Id, monthlyActualBills.Min(x => x.Year), month, weatherDays, coolBalPoint, heatBalPoint, flatConfigRow.DegreeDaysCalculationMethod, maxDeltaTDemand, out cdd, out hdd);
                    cdd = UnitConversionHelpers.ConvertToDisplay(cdd, projectSettings.TemperatureUnit.Multiplier);
                    hdd = UnitConversionHelpers.ConvertToDisplay(hdd, projectSettings.TemperatureUnit.Multiplier);
                    double days = row.FYBillDays;
                    // For demand, degree days become a per-day average over the preliminary bill
                    // days, such as 300 over 30 days giving 10. Consumption keeps monthly totals,
                    // and zero days yields 0.
                    row.HDD = touType == TouType.Demand ? days == 0 ? 0 : hdd / days : hdd;
                    row.CDD = touType == TouType.Demand ? days == 0 ? 0 : cdd / days : cdd;

                    row.AdjustedBaseLine = touType == TouType.Consumption ? multiplier * UnitConversionHelpers.ConvertToDisplay(monthlyBaselineBills.Sum(x => x.TotalConsumption ?? 0), flatConfigRow.ConsumptionUnitMultiplier) : UnitConversionHelpers.ConvertToDisplay(monthlyBaselineBills.Sum(x => x.MaxDemand ?? 0), flatConfigRow.DemandUnitMultiplier);
                    // Ratio of adjusted to preliminary baseline, such as 1,100 over 1,000 giving
                    // 1.1; it is 0 when the preliminary baseline is 0.
                    row.TuningMult = row.PrelimBaseLine != 0 ? row.AdjustedBaseLine / row.PrelimBaseLine : 0;

                }
                if (monthlyActualBills.Count > 0)
                {
                    row.ActualUsage = touType == TouType.Consumption ? multiplier * UnitConversionHelpers.ConvertToDisplay(monthlyActualBills.Sum(x => x.TotalConsumption ?? 0), flatConfigRow.ConsumptionUnitMultiplier) : UnitConversionHelpers.ConvertToDisplay(monthlyActualBills.Sum(x => x.MaxDemand ?? 0), flatConfigRow.DemandUnitMultiplier);
                    // Dividing by the absolute usage keeps the rate positive for reverse meters.
                    // For example, 500 cost over usage of −10,000 gives 0.05, which is then raised
                    // to minCostRate if lower.
                    double rate = row.IsActualUsageNull() || row.ActualUsage == 0 ? 0 : touType == TouType.Consumption ? (double)monthlyActualBills.Sum(x => x.TotalConsumptionCost ?? 0) / Math.Abs(row.ActualUsage) : (double)monthlyActualBills.Sum(x => x.TotalDemandCost ?? 0) / Math.Abs(row.ActualUsage);
                    row.CostRate = Math.Max(rate, minCostRate);
                    // Savings, and their cost, are set only when an adjusted baseline exists for
                    // the month.
                    if (!row.IsAdjustedBaseLineNull())
                    {
                        // Adjusted baseline minus actual usage, such as 1,100 − 1,000 = 100 units,
                        // which at 0.05 gives 5 in cost savings.
                        row.SavingsUsage = row.AdjustedBaseLine - row.ActualUsage;
                        row.CostSavings = row.SavingsUsage * row.CostRate;
                    }
                }
                dataSet.CostAvoidnce.AddCostAvoidnceRow(row);
            }
        }

        /// <summary>
        /// Formats the first and last bills in list order as "month/year-month/year", keeping the
        /// last yeardigits digits of each year. An empty list gives "".
        /// </summary>
        private static string getPeriodRange(IList<CalculatedBillRow> baseRangeBills, int yeardigits)
        {
            string result = "";
            var firstMonthlyBill = baseRangeBills.FirstOrDefault();
            var lastMonthlyBill = baseRangeBills.LastOrDefault();
            if (firstMonthlyBill == null || lastMonthlyBill == null) return result;
            // The year is taken modulo a power of ten, so 2005 with two digits prints as "5", not
            // "05".
            result = string.Format("{0}/{1}-{2}/{3}",
                                         firstMonthlyBill.Month,
                                         firstMonthlyBill.Year % Math.Pow(10, yeardigits),
                                         lastMonthlyBill.Month,
                                         lastMonthlyBill.Year % Math.Pow(10, yeardigits));
            return result;
        }

        /// <summary>
        /// Converts the first and last bills into project year numbers counted from the project
        /// start month, returning a single number, a "first-last" range, or "- " when no number
        /// applies.
        /// </summary>
        private static string getYearNo(IList<CalculatedBillRow> actualRangeBills)
        {
            var defaultDate = new DateTime(1900, 1, 1);
            var startDate = project.StartDate;
            // A start date on or before 1900-01-01 is treated as unset.
            if (startDate <= defaultDate) return "- ";
            var firstMonthlyBill = actualRangeBills.FirstOrDefault();
            var lastMonthlyBill = actualRangeBills.LastOrDefault();
            if (firstMonthlyBill == null || lastMonthlyBill == null) return "- ";
            int firstBillYearMonthValue = 0;
            int lastBillYearMonthValue = 0;

            if (firstMonthlyBill != null)
            {
                // Bill and start months are turned into year*12+month indexes; the difference
                // divided by 12, plus one, is the year number. With a 3/2020 start, a 3/2021 bill
                // is 12 months later and gives year 2, and a 2/2022 bill is 23 months later and
                // also gives year 2.
                firstBillYearMonthValue = (firstMonthlyBill.Year - 1) * 12 + firstMonthlyBill.Month;
            }

            if (lastMonthlyBill != null)
            {
                lastBillYearMonthValue = (lastMonthlyBill.Year - 1) * 12 + lastMonthlyBill.Month;
            }

            int startYearMonthValue = (startDate.Year - 1) * 12 + startDate.Month;

            int firstBillYearNo = 0;
            int lastBillYearNo = 0;
            // A bill in or before the start month gets 0, meaning no year number.
            if (firstBillYearMonthValue > startYearMonthValue) firstBillYearNo = ((firstBillYearMonthValue - startYearMonthValue) / 12 + 1);
            if (lastBillYearMonthValue > startYearMonthValue) lastBillYearNo = ((lastBillYearMonthValue - startYearMonthValue) / 12 + 1);

            // When only the first bill falls at or before the start, just the last bill's year is
            // returned.
            if (firstBillYearNo != lastBillYearNo)
            {
                if (firstBillYearNo != 0)
                    return string.Format("{0}-{1}", firstBillYearNo, lastBillYearNo);
                return lastBillYearNo.ToString();
            }

            if (lastBillYearNo != 0)
                return lastBillYearNo.ToString();
            return "- ";
        }

        /// <summary>
        /// Reads the meter's bills for one year and month from the database and computes degree
        /// days per bill with the consumption usage type, whatever the caller's type. It then sums
        /// them into cdd and hdd in stored units, which callers convert for display.
        /// </summary>
        private static void GetCddHdd(long meterId, int year, int month, IList<WeatherDay> weatherDays, double coolBalPoint, double heatBalPoint, DDCalculationMethod ddCalculationMethod, bool maxDeltaTDemand, out double cdd, out double hdd)
        {
            var bills = ReportServicesUtils.GetSimpleBills(meterId, year, month, database);
            IList<double> hdds;
            IList<double> cdds;
            TuningCalculator.CalculateDegreeDays(bills, weatherDays, heatBalPoint, coolBalPoint, out hdds, out cdds, ddCalculationMethod, maxDeltaTDemand, TouType.Consumption);
            cdd = 0;
            hdd = 0;
            // Entries of the two degree-day lists are indexed by bill position, one per bill.
            for (int j = 0; j < bills.Count; j++)
            {
                cdd = cdd + cdds[j];
                hdd = hdd + hdds[j];
            }
        }
    }
}
