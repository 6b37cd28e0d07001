/*
 * Builds the tuning summary report. For each meter picked by the request's level and ids, it takes
 * that meter's window of tuning bills. For each tuning of an enabled consumption or demand type,
 * it adds one row with a readable regression equation, the balance points, the number of excluded
 * bills and the fit statistics. GetData loads the project and its settings into static fields
 * first, and the loop reads them on every row.
 */
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using FlatConfigQuery = Sytebex.Data.Reporting.Queries.FlatConfigQuery;

namespace Sytebex.Data.Reporting.Reports.TuningSummaryReport
{
    public static class TuningSummaryReportServices
    {
        /// <summary>
        /// Fills a new dataset and returns it inside the response along with the request and the
        /// project settings. A meter with no bills in its tuning window adds no rows.
        /// </summary>
        public static TuningSummaryReportDataResponse GetData(TuningSummaryReportDataRequest request, IDatabase database, IRepository repository)
        {
            TuningSummaryReportDataResponse response = new TuningSummaryReportDataResponse
            {
                DataRequest = request,
                DataSet = new TuningSummaryReportDataSet()
            };

            TuningSummaryReportDataSet dataSet = response.DataSet as TuningSummaryReportDataSet;
            // These are static fields, so every call overwrites them; they must be set before the
            // loop reads projectSettings.
            project = ReportServicesUtils.GetCurrentProject(repository);
            projectSettings = project.ProjectSettings;
            response.ProjectSettings = projectSettings;
            UtilityType? utilityType = null;

            string parameters = string.Format(@LocalizedStrings.TuningSummaryReportServices_GetData, project.Name);
            dataSet.Properties.AddPropertiesRow(project.Name, parameters);
            ServicesHelper.SetYtdRequestDate(request, projectSettings);

            // The end date is moved to the last day of its month, and the start date becomes day 1
            // of that month twelve months earlier. For example, day 15 of month M becomes the last
            // day of M, and the start becomes day 1 of M minus 12.
            if (request.DateRangeOption == DateRangeParameterOption.StartEndDates || request.DateRangeOption == DateRangeParameterOption.Ytd)
            {
                request.EndDate = new DateTime(request.EndDate.Year, request.EndDate.Month, 1).AddMonths(1).AddDays(-1);
                request.StartDate = new DateTime(request.EndDate.Year, request.EndDate.Month, 1).AddMonths(-12);
            }

           List<FlatConfigQuery.FlatConfigRow> configRows = ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database,
                null, utilityType, null).ToList();
            foreach (FlatConfigQuery.FlatConfigRow configRow in configRows)
            {
                long meterId = configRow.Id;
                Meter meter = ReportServicesUtils.GetMeterById(repository, configRow.Id);
                // TuningStartBillNumber is 1-based. With a start of 3 and a count of 12, two bills
                // are skipped and bills 3 to 14 are taken; if fewer exist, Take returns fewer.
                List<Bill> bills = ReportServicesUtils.GetBills(meterId, database as INHibernateDatabase).Skip(meter.TuningStartBillNumber - 1).Take(meter.TuningNumberOfBills).ToList();
                if (bills.Count == 0) continue;
                List<long> billIds = bills.Select(x => x.Id).ToList();
                // Sorting by type and then period keeps each meter's consumption and demand rows
                // grouped in period order.
                List<Tuning> tunings = ReportServicesUtils.GetTunings(configRow.Id, database as INHibernateDatabase).OrderBy(x => x.TouType).ThenBy(x => x.TouPeriod).ToList();
                DateTime startDate = bills[0].StartDate;
                DateTime endDate = bills[bills.Count - 1].EndDate;
                List<Modification> modifications = ReportServicesUtils.GetModifications(meterId, database as INHibernateDatabase).ToList();

                foreach (var tuning in tunings)
                {
                    if (!request.UseConsumption && tuning.TouType == TouType.Consumption) continue;
                    if (!request.UseDemand && tuning.TouType == TouType.Demand) continue;
                    // The period name is included except for SumMax. For example, a consumption
                    // tuning gives "<period> <consumption unit> = ".
                    string equation = string.Format("{0}{1} = ", tuning.TouPeriod != TouPeriod.SumMax ? tuning.TouPeriod + " " : "",
                        tuning.TouType == TouType.Consumption ? configRow.ConsumptionUnit : configRow.DemandUnit);

                    var db = ReportServicesUtils.GetTuningData(repository, database, configRow.Id, tuning.TouType, tuning.TouPeriod);

                    // "Bill Match" replaces the whole prefix and the baseload term; the weather
                    // and variable terms below are still appended.
                    if (modifications.Count > 0 && db.BaseloadCoefficient == 0)
                    {
                        equation = "Bill Match";
                    }
                    else
                    {
                        double baseload = db.BaseloadCoefficient;
                        // When the zero-NMBE preference is on, the bias adjustment is folded into
                        // the displayed baseload.
                        if (projectSettings.TuningPrefZeroNMBE)
                            baseload += db.BiasAdjustValue;

                        equation += baseload.ToString("0.000") + " x #Days";
                    }

                    // The suffix makes CDD/HDD for consumption and CDT/HDT for demand. A cooling
                    // coefficient of -1.5 gives " - 1.500 x CDD", and a coefficient of zero adds
                    // no term.
                    string ctype = tuning.TouType == TouType.Consumption ? "D" : "T";
                    if (db.HasCooling)
                    {
                        if (db.CoolingCoefficient > 0)
                            equation += " + " + db.CoolingCoefficient.ToString("0.000") + " x CD" + ctype;
                        if (db.CoolingCoefficient < 0)
                            equation += " - " + Math.Abs(db.CoolingCoefficient).ToString("0.000") + " x CD" + ctype;
                    }

                    if (db.HasHeating)
                    {
                        if (db.HeatingCoefficient > 0)
                            equation += " + " + db.HeatingCoefficient.ToString("0.000") + " x HD" + ctype;
                        if (db.HeatingCoefficient < 0)
                            equation += " - " + Math.Abs(db.HeatingCoefficient).ToString("0.000") + " x HD" + ctype;
                    }

                    if (db.HasVariables)
                    {
                        // Variables and VariableCoefficients are read by the same index, so both
                        // lists are expected to line up in order and length.
                        for (int i = 0; i < db.Variables.Count; i++)
                        {
                            if (db.VariableCoefficients[i] > 0)
                                equation += " + " + db.VariableCoefficients[i].ToString("0.000") + " x " + db.Variables[i].VariableDefinition.Abbreviation;
                            if (db.VariableCoefficients[i] < 0)
                                equation += " - " + Math.Abs(db.VariableCoefficients[i]).ToString("0.000") + " x " + db.Variables[i].VariableDefinition.Abbreviation;
                        }
                    }

                    // Because && binds tighter than ||, this matches either a consumption tuning
                    // with a consumption-applying modification or a demand tuning with a
                    // demand-applying one, each tested against the tuning's period bits.
                    if (modifications != null && modifications.Any(x => tuning.TouType == TouType.Consumption &&
                        x.IsApplyingToConsumption && TouPeriodBitCode.Contains(x.ConsumptionPeriod, tuning.TouPeriod) ||
                        tuning.TouType == TouType.Demand && x.IsApplyingToDemand && TouPeriodBitCode.Contains(x.ConsumptionPeriod, tuning.TouPeriod)))
                    {
                        // Offset is only added when a baseload is shown, so it never follows "Bill
                        // Match".
                        if (db.BaseloadCoefficient != 0)
                            equation += " + Offset";
                    }

                    // The balance point is converted to the project's display temperature unit,
                    // rounded to one decimal and followed by the unit symbol; "-" marks no cooling
                    // term.
                    string coolingBalancePoint = db.HasCooling ? string.Format("{0} {1}",
                        Math.Round(UnitConversionHelpers.ConvertToDisplay(db.CoolingBalancePoint, projectSettings.TemperatureUnit), 1), projectSettings.TemperatureUnit.Symbol) : "-";
                    string heatingBalancePoint = db.HasHeating ? string.Format("{0} {1}",
                        Math.Round(UnitConversionHelpers.ConvertToDisplay(db.HeatingBalancePoint, projectSettings.TemperatureUnit), 1), projectSettings.TemperatureUnit.Symbol) : "-";
                    List<long> excludedBillIds = !string.IsNullOrEmpty(tuning.ExcludedBillsJson) ? JsonConvert.DeserializeObject<List<long>>(tuning.ExcludedBillsJson) : new List<long>();
                    // Only exclusions that fall inside this meter's tuning window are counted, so
                    // ids of bills outside the window don't inflate the count.
                    excludedBillIds = excludedBillIds.Where(x => billIds.Contains(x)).ToList();

                    dataSet.Tuning.AddTuningRow(configRow.SiteName, configRow.AreaName,
                        configRow.MeterName, configRow.UtilityName, startDate, endDate, meter.TuningNumberOfBills, tuning.TouType.ToString(),
                        tuning.TouPeriod.ToString(), excludedBillIds.Count, equation, heatingBalancePoint, coolingBalancePoint, tuning.R2, tuning.Cvrmse, tuning.Bias);
                    // Each added row is marked unchanged straight away.
                    dataSet.Tuning.AcceptChanges();
                }
            }

            return response;
        }
        static DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
        static Project project = null;
        static ProjectSettings projectSettings = null;
    }
}
