/*
 * Holds the request and response types for the tuning contract report and the code that fills its
 * data set. GetData writes one Properties row carrying the optional signature block. It then reads
 * each meter's bills, weather and modifications once, and for each of the meter's tunings adds a
 * Meter row and Bill rows under it. ComposeBaselineFormula and FormulaTerm turn a tuning's
 * coefficients into the equation text stored on the Meter row. AcceptChanges runs last, over every
 * row added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Database;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Resources;

namespace Sytebex.Data.Reporting.Reports.TuningContractReport
{
    /// <summary>
    /// Adds a utility filter and four optional signature names to the date range and item selection
    /// of the base request.
    /// </summary>
    public class TuningContractReportDataRequest : DataRequestDateRangeProjItems
    {
        public long UtilityId { get; set; }
        public string ContractorName { get; set; }
        public string ContractorCompany { get; set; }
        public string CustomerName { get; set; }
        public string CustomerCompany { get; set; }

        /// <summary>
        /// True as soon as any one of the four names is non-empty; only when all four are null or
        /// empty is the signature block left off.
        /// </summary>
        public bool AddSignature =>
            !(string.IsNullOrEmpty(ContractorName) &&
              string.IsNullOrEmpty(ContractorCompany) &&
              string.IsNullOrEmpty(CustomerName) &&
              string.IsNullOrEmpty(CustomerCompany));
    }

    public class TuningContractReportDataResponse : DataResponse
    {
    }

    /// <summary>
    /// Builds the tuning contract report: one Meter row per tuning of each meter of the selected
    /// items (of the chosen utility, or all when UtilityId is not positive), with its baseline
    /// equation, balance points, variables and fit statistics, and under it the bills of the
    /// meter's tuning period, each marked included unless the tuning excludes it.
    /// </summary>
    public static class TuningContractReportServices
    {
        /// <summary>
        /// Properties first, then rows meter by meter. Bill rows are linked to the Meter row
        /// returned by AddMeterRow, so each bill belongs to one tuning of one meter.
        /// </summary>
        public static TuningContractReportDataResponse GetData(TuningContractReportDataRequest request, IDatabase database, IRepository repository)
        {
            var response = new TuningContractReportDataResponse
            {
                DataRequest = request,
                DataSet = new TuningContractReportDataSet()
            };
            var dataSet = (TuningContractReportDataSet)response.DataSet;

            var project = ReportServicesUtils.GetCurrentProject(repository);
            var projectSettings = project.ProjectSettings;
            response.ProjectSettings = projectSettings;

            dataSet.Properties.AddPropertiesRow(project.Name,
                string.Format(LocalizedStrings.TuningContractReportServices_GetData_Tuning_Contract_Report_for_Project, project.Name),
                request.AddSignature, request.ContractorName, request.ContractorCompany, request.CustomerName, request.CustomerCompany);

            // The same cast database serves the bill, modification and tuning lookups below.
            var nhDatabase = database as INHibernateDatabase;
            foreach (var configRow in ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database))
            {
                if (request.UtilityId > 0 && configRow.UtilityId != request.UtilityId)
                {
                    continue;
                }

                var meter = ReportServicesUtils.GetMeterById(repository, configRow.Id);
                // A meter whose pre-retrofit tuning period (TuningNumberOfBills bills from the
                // 1-based TuningStartBillNumber) holds no bill is left out.
                var allBills = ReportServicesUtils.GetBills(configRow.Id, nhDatabase);
                // The second test also skips a meter whose name and account already have a Meter
                // row, so a repeated meter adds no second set of rows.
                if (!allBills.Skip(meter.TuningStartBillNumber - 1).Take(meter.TuningNumberOfBills).Any() || dataSet.Meter.Any(x => x.Name == configRow.MeterName && x.Account == configRow.AccountNumber))
                {
                    continue;
                }

                // Weather, weather days and the modification flag are fetched once per meter and
                // shared by all its tunings.
                var weather = ReportServicesUtils.GetWeather(repository, database, configRow.SiteId);
                var weatherDays = ReportServicesUtils.GetWeatherDays(repository, database, configRow.SiteId);
                var hasModifications = ReportServicesUtils.GetModifications(configRow.Id, nhDatabase).Any();
                // Tunings are ordered by TOU type then TOU period, which sets the order of the
                // Meter rows.
                foreach (var tuning in ReportServicesUtils.GetTunings(configRow.Id, nhDatabase).OrderBy(x => x.TouType).ThenBy(x => x.TouPeriod))
                {
                    // Demand tunings use the demand unit and multiplier and the CDT/HDT labels;
                    // all others use consumption ones.
                    var isDemand = tuning.TouType == TouType.Demand;
                    var tuningData = ReportServicesUtils.GetTuningData(repository, database, configRow.Id, tuning.TouType, tuning.TouPeriod, tuning);
                    // Each tuning's rows are the bills it takes: a post-retrofit tuning's are
                    // Tuning2NumberOfBills from Tuning2StartBillNumber (GetTuningData's window).
                    var bills = allBills.Skip(tuningData.StartBillNumber - 1).Take(tuningData.TuneBillsCount).ToList();
                    // Only the first three variable names fit on the Meter row; missing ones
                    // become empty strings.
                    var variableNames = tuningData.Variables.Select(x => x.VariableDefinition.Abbreviation).ToList();

                    var meterRow = dataSet.Meter.AddMeterRow(tuning.Id, configRow.MeterName, configRow.AccountNumber, configRow.UtilityName,
                        configRow.SiteName, configRow.AreaName, weather?.Name ?? string.Empty,
                        isDemand ? configRow.DemandUnit : configRow.ConsumptionUnit, isDemand, tuning.TouPeriod.ToString(),
                        ComposeBaselineFormula(tuningData, isDemand ? configRow.DemandUnit : configRow.ConsumptionUnit, isDemand, projectSettings.TuningPrefZeroNMBE),
                        hasModifications, tuningData.HasCooling, tuningData.HasHeating, tuningData.HasVariables,
                        UnitConversionHelpers.ConvertToDisplay(tuningData.CoolingBalancePoint, projectSettings.TemperatureUnit),
                        UnitConversionHelpers.ConvertToDisplay(tuningData.HeatingBalancePoint, projectSettings.TemperatureUnit),
                        variableNames.ElementAtOrDefault(0) ?? string.Empty, variableNames.ElementAtOrDefault(1) ?? string.Empty,
                        variableNames.ElementAtOrDefault(2) ?? string.Empty,
                        tuning.R2, tuning.Cvrmse, tuning.Bias,
                        tuningData.HasHeating && !tuningData.HasCooling, !tuningData.HasHeating && !tuningData.HasCooling);

                    // No JSON means no bill is excluded, so every bill is marked included.
                    var excludedBillIds = string.IsNullOrEmpty(tuning.ExcludedBillsJson)
                        ? new List<long>()
                        : JsonConvert.DeserializeObject<List<long>>(tuning.ExcludedBillsJson);
                    // Each bill's reading, its degree days at the tuning's balance points and its
                    // bill of the tuning's baseline scenario, in the tuning's unit; the deviation
                    // is the baseline's from the reading, as a fraction of the reading.
                    IList<double> hdds, cdds;
                    // hdds and cdds are filled per bill and indexed in the same order as bills.
                    // The meter's own demand delta-T limit is used when set, otherwise the
                    // project's.
                    TuningCalculator.CalculateDegreeDays(bills, weatherDays, tuningData.HeatingBalancePoint, tuningData.CoolingBalancePoint, out hdds, out cdds,
                        meter.DegreeDaysCalculationMethod, meter.MaxDeltaTDemand ?? projectSettings.TuningMaxDeltaTDemand, tuning.TouType);
                    // Pre-retrofit tunings compare against the Baseline scenario, all others
                    // against PostRetrofitBaseline.
                    var baselineBills = ReportServicesUtils.QueryCalculatedMeterBills(configRow.Id,
                        tuning.TuningType == TuningType.PreRetrofit ? ScenarioType.Baseline : ScenarioType.PostRetrofitBaseline, request, database);
                    var unitMultiplier = isDemand ? configRow.DemandUnitMultiplier : configRow.ConsumptionUnitMultiplier;
                    for (var i = 0; i < bills.Count; i++)
                    {
                        var bill = bills[i];
                        // A bill with no matching baseline bill (by OrgBillId), or no usage,
                        // counts as 0.
                        var baselineBill = baselineBills.FirstOrDefault(x => x.OrgBillId == bill.Id);
                        var reading = UnitConversionHelpers.ConvertToDisplay(bill.GetUsage(tuning.TouType, tuning.TouPeriod) ?? 0, unitMultiplier);
                        var baseline = UnitConversionHelpers.ConvertToDisplay(
                            (isDemand ? baselineBill?.Demand(tuning.TouPeriod) : baselineBill?.Consumption(tuning.TouPeriod)) ?? 0, unitMultiplier);
                        // Days are inclusive. Deviation example: reading 200 and baseline 180 give
                        // (180-200)/200 = -0.1. A zero reading gives 0 rather than dividing by
                        // zero.
                        dataSet.Bill.AddBillRow(bill.Id, meterRow, bill.StartDate, bill.EndDate,
                            (bill.EndDate - bill.StartDate).Days + 1, !excludedBillIds.Contains(bill.Id), reading,
                            UnitConversionHelpers.ConvertToDisplay(hdds[i], projectSettings.TemperatureUnit.Multiplier),
                            UnitConversionHelpers.ConvertToDisplay(cdds[i], projectSettings.TemperatureUnit.Multiplier),
                            baseline, reading == 0 ? 0 : (baseline - reading) / reading);
                    }
                }
            }

            // Marks every added row as unchanged.
            dataSet.AcceptChanges();
            return response;
        }

        /// <summary>
        /// The regression equation in the unit of the tuning: baseload per day, then the
        /// cooling, heating and variable terms that the tuning has, a negative coefficient
        /// written as a subtraction and a zero one left out. Degree days are CDD/HDD for usage
        /// and CDT/HDT for demand.
        /// </summary>
        public static string ComposeBaselineFormula(ReportServicesUtils.TuningDataBlock tuningData, string unit, bool isDemand, bool addBiasToBaseload)
        {
            // The bias adjustment is folded into the baseload only when the project prefers zero
            // NMBE.
            var baseload = tuningData.BaseloadCoefficient + (addBiasToBaseload ? tuningData.BiasAdjustValue : 0);
            var degreeDayKind = isDemand ? "T" : "D";
            // Example: unit "kWh", baseload 2.5, cooling 0.8, heating -0.25 gives "kWh = 2.500 x
            // #Days + 0.800 x CDD - 0.250 x HDD".
            var formula = string.Format("{0} = {1} x #Days", unit, baseload.ToString("0.000"));
            if (tuningData.HasCooling)
            {
                formula += FormulaTerm(tuningData.CoolingCoefficient, "CD" + degreeDayKind);
            }

            if (tuningData.HasHeating)
            {
                formula += FormulaTerm(tuningData.HeatingCoefficient, "HD" + degreeDayKind);
            }

            if (tuningData.HasVariables)
            {
                // Variables and coefficients are paired by index, up to the shorter list, so an
                // extra entry in either is left out of the formula.
                for (var i = 0; i < tuningData.Variables.Count && i < tuningData.VariableCoefficients.Count; i++)
                {
                    formula += FormulaTerm(tuningData.VariableCoefficients[i], tuningData.Variables[i].VariableDefinition.Abbreviation);
                }
            }

            return formula;
        }

        /// <summary>
        /// Formats one term with three decimals and its sign as the operator: 0.8 gives " + 0.800 x
        /// name", -0.25 gives " - 0.250 x name", and exactly 0 gives an empty string.
        /// </summary>
        private static string FormulaTerm(double coefficient, string name)
        {
            if (coefficient > 0)
            {
                return " + " + coefficient.ToString("0.000") + " x " + name;
            }

            if (coefficient < 0)
            {
                return " - " + Math.Abs(coefficient).ToString("0.000") + " x " + name;
            }

            return string.Empty;
        }
    }
}
