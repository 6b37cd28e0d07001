/*
 * Builds a report data set that compares pre-retrofit and post-retrofit tuning models for each
 * meter selected by the request's level and ids. It adds per-bill rows, degree-day chart points,
 * fitline endpoints and twelve months of typical-year normalized savings. GetData resets the
 * shared static state, writes the properties row and hands each flat-config meter row to
 * processMeter, which loads that meter's bills, weather, modifications and tunings into static
 * fields. Each pre-retrofit tuning that has a post-retrofit tuning of the same TOU type and period
 * goes through processtuning twice, once for the pre tuning and once for the post tuning, and each
 * pass calls processBill once per actual bill. processTMYBills then adds the monthly savings rows,
 * and because each step reads fields the previous one set, the calls depend on this order and on
 * handling one meter at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Modifications;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Repository;
using Sytebex.UI.Infrastructure.Utils;
using Sytebex.Data.Helpers;
using FlatConfigQuery = Sytebex.Data.Reporting.Queries.FlatConfigQuery;

namespace Sytebex.Data.Reporting.Reports.NormalizedSavingsTuningDetails
{
    /// <summary>
    /// All working data lives in static fields: each GetData call overwrites the request-level
    /// ones, and each meter overwrites the per-meter ones before its tunings are processed.
    /// </summary>
    public static class NormalizedSavingsTuningDetailsServices
    {
        /// <summary>
        /// Set once per GetData call and passed to every query and lookup made for that request.
        /// </summary>
        private static IRepository repository;
        private static INHibernateDatabase database;
        private static NormalizedSavingsTuningDetailsDataRequest request;
        private static ProjectSettings projectSettings;
        private static List<Tuning> preRetrofitTunings, postRetrofitTunings;
        private static ModificationResolver modificationResolver;
        private static IList<Modification> modifications;
        private static IList<WeatherDay> weatherDays;
        private static IList<WeatherDay> tmyWeatherDays;
        private static NormalizedSavingsTuningDetailsDataSet dataSet;
        /// <summary>
        /// Key for parent rows; GetData sets it to 0 and each pre-retrofit tuning increments it, so
        /// keys run 1, 2, 3 across all meters of one request.
        /// </summary>
        private static long id;
        private static string shortMeterName;
        private static string weatherLocation;
        private static string tmyWeatherLocation;
        /// <summary>
        /// Actual and baseline calculated bill rows of the current meter; processBill reads an
        /// actual row and its baseline row at the same index, so each baseline list has to line up
        /// position by position with its actual list.
        /// </summary>
        private static List<CalculatedBillRow> preRetrofitActualBillRows, preRetrofitBillRows;
        private static List<CalculatedBillRow> postRetrofitActualBillRows, postRetrofitBillRows;
        /// <summary>
        /// Typical-year bill rows for the four baseline and fitline scenarios of the current meter,
        /// looked up by TMYMonth in processTMYBills.
        /// </summary>
        private static List<TMYBillRow> preRetrofitTMYBillsBaseline, preRetrofitTMYBillsFitline;
        private static List<TMYBillRow> postRetrofitTMYBillsBaseline, postRetrofitTMYBillsFitline;
        /// <summary>
        /// All bills of the current meter, passed to the modification resolver; stays empty when
        /// the meter has no pre-retrofit actual bills.
        /// </summary>
        private static List<Bill> allMeterBills;
        private static bool maxDeltaTDemand;
        private static DDCalculationMethod degreeCalcuMethod;
        /// <summary>
        /// Display-unit degree-day totals over the included bills of the tuning being processed;
        /// processtuning resets them and processBill adds to them.
        /// </summary>
        private static double hddSum, cddSum;
        private static System.Collections.Generic.IList<Sytebex.Data.Model.ColorSettings> colorSettings;

        /// <summary>
        /// Set by processtuning for the current tuning and read by processBill to decide whether
        /// modifications adjust the baseline.
        /// </summary>
        private static bool hasModifications;
        /// <summary>
        /// One array of variable values per processed bill, in bill order, so the chart loop in
        /// processtuning reads it with the same index as its bill rows.
        /// </summary>
        private static IList<double[]> billrowVariableValueas;
        /// <summary>
        /// Per variable, the list of per-bill values from TuningCalculator.CalculateVariables; the
        /// sum and average arrays have one slot per variable.
        /// </summary>
        private static System.Collections.Generic.IList<double>[] variableBillValues;
        private static double[] variableBillValuesSum, variableAverages;
        /// <summary>
        /// Units of the first three variables only, written to the tuning row; any further variable
        /// gets no name slot.
        /// </summary>
        private static string var1Name, var2Name, var3Name;
        /// <summary>
        /// Per-bill heating and cooling degree days from TuningCalculator.CalculateDegreeDays,
        /// indexed by bill position in processBill.
        /// </summary>
        private static IList<double> HDDs;
        private static IList<double> CDDs;


        /// <summary>
        /// Returns a response whose data set holds one properties row and, per meter and tuning
        /// pair, the parent, tuning, bill, fitline and TMY rows.
        /// </summary>
        public static NormalizedSavingsTuningDetailsDataResponse GetData(NormalizedSavingsTuningDetailsDataRequest _request, IDatabase _database, IRepository _repository)
        {
            repository = _repository;
            // The as cast gives null for a database that is not an INHibernateDatabase; the field
            // is then passed on unchanged.
            database = _database as INHibernateDatabase;
            request = _request;

            var response = new NormalizedSavingsTuningDetailsDataResponse { DataRequest = request, DataSet = new NormalizedSavingsTuningDetailsDataSet() };

            dataSet = response.DataSet as NormalizedSavingsTuningDetailsDataSet;

            var project = ReportServicesUtils.GetCurrentProject(repository);
            projectSettings = project.ProjectSettings;
            response.ProjectSettings = projectSettings;
            var projectName = project != null ? project.Name : "?";

            var title = Sytebex.Data.Resources.LocalizedStrings.NormalizedSavingsTuningDetails_Title;
            var subTitle = Sytebex.Data.Resources.LocalizedStrings.ReportServices_This_report_displays + Sytebex.Data.Resources.LocalizedStrings.TuningPeriodBillsOnly;

            colorSettings = ReportServicesUtils.GetColorSettings(repository, ColorItemType.Scenario);
            ServicesHelper.SetYtdRequestDate(request, projectSettings);
            // A positive UtilityId limits the meter query to that utility's type; a zero, negative
            // or unknown id leaves the filter null.
            UtilityType? sourceUtilityType = null;
            if (request.UtilityId > 0)
            {
                Utility utility = ServicesHelper.GetUtilityById(repository, request.UtilityId);
                if (utility != null)
                {
                    sourceUtilityType = utility.UtilityType;
                }
            }
            // The properties row holds the project name, two empty columns, the title and the
            // subtitle; AcceptChanges commits it so it is no longer in the Added state.
            dataSet.Properties.AddPropertiesRow(projectName, "", "", title, subTitle);
            dataSet.Properties.AcceptChanges();

            // Restarting the counter per call keeps parent keys unique within one response.
            id = 0;
            // use FlatConfigQuery instead of Load Sites Load Wearher stations, last code updated version uses FlatConfig table           
            foreach (FlatConfigQuery.FlatConfigRow meter in ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database, null, sourceUtilityType))
            {
                // processMeter writes its rows straight into dataSet and returns nothing.
                processMeter(meter);

            }
            return response;
        }

        // meter bill data struct.
        private static List<Bill> preSimpleBills = new List<Bill>();
        /// <summary>
        /// Date-only copies of the actual bills for each period, cleared and refilled per meter;
        /// they feed the variable and degree-day calculations and the modification resolver.
        /// </summary>
        private static List<Bill> postSimpleBills = new List<Bill>();


        /// <summary>
        /// Loads one meter's settings, weather, modifications, bill rows and tunings into the
        /// static fields, then adds a parent row per pre-retrofit tuning and processes each pair
        /// that has a post-retrofit match.
        /// </summary>
        private static void processMeter(FlatConfigQuery.FlatConfigRow flatConfigRow)
        {
            long meterId = flatConfigRow.Id;

            Meter meter = ReportServicesUtils.GetMeterById(repository, flatConfigRow.Id);
            // Names of up to 30 characters stay whole; a longer one keeps its first 28 characters
            // plus "...", so a 40-character name shows as 31 characters.
            shortMeterName = (flatConfigRow.MeterName.Length <= 30) ? flatConfigRow.MeterName : flatConfigRow.MeterName.Substring(0, 28) + "...";
            // A meter-level setting wins; null falls back to the project's tuning default.
            maxDeltaTDemand = meter.MaxDeltaTDemand ?? projectSettings.TuningMaxDeltaTDemand;
            degreeCalcuMethod = meter.DegreeDaysCalculationMethod;

            weatherDays = ReportServicesUtils.GetWeatherDays(repository, database, flatConfigRow.SiteId);
            weatherLocation = ReportServicesUtils.GetWeather(repository, database, flatConfigRow.SiteId)?.Name ?? "";
            // A missing weather station and an empty name both display as "???".
            if (string.IsNullOrEmpty(weatherLocation)) weatherLocation = "???";
            tmyWeatherDays = ReportServicesUtils.GetTMYWeatherDays(repository, database, flatConfigRow.SiteId);
            tmyWeatherLocation = ReportServicesUtils.GetTMYWeather(repository, database, flatConfigRow.SiteId)?.Name ?? "";
            if (string.IsNullOrEmpty(tmyWeatherLocation)) tmyWeatherLocation = "???";
            modifications = ReportServicesUtils.GetModifications(meterId, database);

            // The resolver gets this meter's TOU types, its weather days and the project's
            // temperature and degree-day settings, and is reused by processtuning and processBill
            // for every tuning of the meter.
            modificationResolver = new ModificationResolver(
                repository.Find<MeterTouType>(m => m.Meter.Id == meterId).ToList(),
                weatherDays.ToList(),
                projectSettings.TemperatureUnit,
                degreeCalcuMethod,
                maxDeltaTDemand,
                meter.IsTuneBySumTou,
                projectSettings.IsImportedFromMetrix);

            // Actual rows are limited to the tuning window. Start bill number and count are raised
            // to at least 1, so a zero or negative setting still asks for one bill starting at
            // bill 1. Pre-retrofit uses the Tuning fields, and post-retrofit uses the Tuning2
            // fields.
            preRetrofitActualBillRows = ReportServicesUtils.QueryCalculatedMeterBills(flatConfigRow.Id,
                    ScenarioType.Actual, request, database, Math.Max(meter.TuningStartBillNumber, 1), Math.Max(meter.TuningNumberOfBills, 1));
            // Baseline rows are queried without a window, and processBill reads them at the index
            // of the actual row.
            preRetrofitBillRows = ReportServicesUtils.QueryCalculatedMeterBills(flatConfigRow.Id,
                    ScenarioType.Baseline, request, database);
            postRetrofitActualBillRows = ReportServicesUtils.QueryCalculatedMeterBills(flatConfigRow.Id,
                    ScenarioType.Actual, request, database, Math.Max(meter.Tuning2StartBillNumber, 1), Math.Max(meter.Tuning2NumberOfBills, 1));
            postRetrofitBillRows = ReportServicesUtils.QueryCalculatedMeterBills(flatConfigRow.Id,
                    ScenarioType.PostRetrofitBaseline, request, database);

            preRetrofitTMYBillsBaseline = ReportServicesUtils.QueryTMYMeterBills(flatConfigRow.Id, ScenarioType.Baseline, database);
            preRetrofitTMYBillsFitline = ReportServicesUtils.QueryTMYMeterBills(flatConfigRow.Id, ScenarioType.Fitline, database);
            postRetrofitTMYBillsBaseline = ReportServicesUtils.QueryTMYMeterBills(flatConfigRow.Id, ScenarioType.PostRetrofitBaseline, database);
            postRetrofitTMYBillsFitline = ReportServicesUtils.QueryTMYMeterBills(flatConfigRow.Id, ScenarioType.PostRetrofitFitline, database);

            // These lists are shared fields, so they are cleared before refilling; otherwise the
            // previous meter's bills would remain.
            preSimpleBills.Clear();
            foreach (var row in preRetrofitActualBillRows)
            {
                preSimpleBills.Add(new Bill { StartDate = row.StartDate, EndDate = row.EndDate });
            }
            postSimpleBills.Clear();
            foreach (var row in postRetrofitActualBillRows)
            {
                postSimpleBills.Add(new Bill { StartDate = row.StartDate, EndDate = row.EndDate });
            }
            // Full bills are loaded only when the meter has pre-retrofit actual bills; otherwise
            // the resolver works with an empty list.
            allMeterBills = preRetrofitActualBillRows.Count > 0 ? ReportServicesUtils.GetBills(meterId, database).ToList() : new List<Bill>();

            var tunings = ReportServicesUtils.GetTunings(meterId, database);
            // Only pre-retrofit and post-retrofit tunings are kept; any other tuning type is
            // dropped.
            preRetrofitTunings = tunings.Where(x => x.TuningType == TuningType.PreRetrofit).ToList();
            postRetrofitTunings = tunings.Where(x => x.TuningType == TuningType.PostRetrofit).ToList();

            // Each pre-retrofit tuning gets its own parent row even when no post-retrofit partner
            // exists; only the child rows depend on finding one.
            foreach (var preRetrofitTuning in preRetrofitTunings)
            {
                var isDemand = preRetrofitTuning.TouType == TouType.Demand;
                var unitStr = isDemand ? flatConfigRow.DemandUnit : flatConfigRow.ConsumptionUnit;
                var dateUnitStr = unitStr + Sytebex.Data.Resources.LocalizedStrings.ReportServices_GetData__Day;
                var touPeriodStr = Utils.GetDisplayAttribute(preRetrofitTuning.TouPeriod);
                id++;
                NormalizedSavingsTuningDetailsDataSet.ParentRow parentRow = dataSet.Parent.AddParentRow(id,
                    flatConfigRow.MeterName, shortMeterName, flatConfigRow.UtilityName, flatConfigRow.SiteName, flatConfigRow.AreaName,
                    weatherLocation, tmyWeatherLocation, isDemand, touPeriodStr, flatConfigRow.AccountNumber,
                    unitStr, dateUnitStr, flatConfigRow.Id, false, false);
                dataSet.Parent.AcceptChanges();

                // Tunings pair up by both TOU type and TOU period, and the first match wins.
                Tuning postRetrofitTuning = postRetrofitTunings.FirstOrDefault(x => x.TouType == preRetrofitTuning.TouType && x.TouPeriod == preRetrofitTuning.TouPeriod);
                if (postRetrofitTuning != null)
                {
                    // Each call resets and refills the shared tuning fields, so the pre and post
                    // passes run one after the other and write into the same parent row.
                    processtuning(flatConfigRow, preRetrofitTuning, unitStr, parentRow);
                    processtuning(flatConfigRow, postRetrofitTuning, unitStr, parentRow);
                    processTMYBills(flatConfigRow, preRetrofitTuning.TouPeriod, parentRow);
                }
            }
        }

        /// <summary>
        /// Builds the equation label, for example "PreRetrofit kWh = 12.346 x #Days + 0.500 x CDD -
        /// 1.200 x HDD", with coefficients rounded to three decimals by the n3 format.
        /// </summary>
        private static string tuningFormula(FlatConfigQuery.FlatConfigRow flatConfigRow, ReportServicesUtils.TuningDataBlock tuningData,
            Tuning tuning, string unit, bool hasModifications)
        {
            var retVal = "";
            var displayableName = tuning.TuningType == TuningType.PreRetrofit ? Sytebex.UI.Infrastructure.Resources.Strings.PreRetrofit :
                Sytebex.UI.Infrastructure.Resources.Strings.PostRetrofit;
            retVal = $"{displayableName} {unit} = ";
            // When modifications apply and the baseload is zero, the baseload term becomes "Base
            // Year" in the consumption unit; processtuning appends "+ Offset" in the opposite
            // case.
            if ((hasModifications) && (tuningData.BaseloadCoefficient == 0.0))
            {
                retVal += $"Base Year {flatConfigRow.ConsumptionUnit}";
            }
            else
            {
                retVal += tuningData.BaseloadCoefficient.ToString("n3") + " x #Days";
            }
            // A zero coefficient adds no term; a negative one is written with a minus and its
            // absolute value, so -1.2 gives " - 1.200 x CDD".
            if (tuningData.HasCooling)
            {
                if (tuningData.CoolingCoefficient > 0)
                    retVal += " + " + tuningData.CoolingCoefficient.ToString("n3") + " x CDD";
                if (tuningData.CoolingCoefficient < 0)
                    retVal += " - " + Math.Abs(tuningData.CoolingCoefficient).ToString("n3") + " x CDD";
            }
            if (tuningData.HasHeating)
            {
                if (tuningData.HeatingCoefficient > 0)
                    retVal += " + " + tuningData.HeatingCoefficient.ToString("n3") + " x HDD";
                if (tuningData.HeatingCoefficient < 0)
                    retVal += " - " + Math.Abs(tuningData.HeatingCoefficient).ToString("n3") + " x HDD";
            }
            return retVal;
        }

        /// <summary>
        /// Writes one tuning row for a pre or post tuning, builds its bill rows through
        /// processBill, derives chart points and fitline endpoints from bill averages, and sets the
        /// graph display flags.
        /// </summary>
        private static void processtuning(FlatConfigQuery.FlatConfigRow flatConfigRow, Tuning tuning, String unitStr, NormalizedSavingsTuningDetailsDataSet.ParentRow parentRow)
        {
            bool isPreRetrofit = (tuning.TuningType == TuningType.PreRetrofit);
            var tuningData = ReportServicesUtils.GetTuningData(repository, database, flatConfigRow.Id, tuning.TouType, tuning.TouPeriod, tuning);
            // Only modifications of the same tuning type count; each one gets its items calculated
            // over all meter bills against this tuning alone, giving one item list per
            // modification in matching order.
            var tuningModifications = modifications.Where(x => x.TuningType == tuning.TuningType).ToList();
            var modificationItems = new List<ModificationItem>[tuningModifications.Count];
            for (int i = 0; i < tuningModifications.Count; i++)
            {
                modificationItems[i] = modificationResolver.CalculateAllModificationItems(tuningModifications[i], allMeterBills, new List<Tuning> { tuning });
            }


            // A modification counts only if it applies to this tuning's TOU type, consumption or
            // demand.
            hasModifications = tuningModifications.Any(x => ((x.IsApplyingToConsumption && tuning.TouType == TouType.Consumption) ||
                (x.IsApplyingToDemand && tuning.TouType == TouType.Demand)));
            List<Bill> bills = isPreRetrofit ? preSimpleBills : postSimpleBills;
            bool isDemand = parentRow.IsDemand;
            string formulaText = tuningFormula(flatConfigRow, tuningData, tuning, unitStr, hasModifications);
            // Fresh arrays sized to the variable count; the sums start at zero and are filled by
            // processBill.
            variableBillValues = new IList<double>[tuningData.Variables.Count];
            variableBillValuesSum = new double[tuningData.Variables.Count];
            variableAverages = new double[tuningData.Variables.Count];
            var1Name = "";
            var2Name = "";
            var3Name = "";
            billrowVariableValueas = new List<double[]>();

            if (tuningData.HasVariables)
            {
                for (int j = 0; j < tuningData.Variables.Count; j++)
                {
                    if (tuningData.VariableCoefficients[j] > 0)
                        formulaText += " + " + tuningData.VariableCoefficients[j].ToString("n3") + " x " + tuningData.Variables[j].VariableDefinition.Abbreviation;
                    if (tuningData.VariableCoefficients[j] < 0)
                        formulaText += " - " + Math.Abs(tuningData.VariableCoefficients[j]).ToString("n3") + " x " + tuningData.Variables[j].VariableDefinition.Abbreviation;

                    var variable = tuningData.Variables[j];

                    // Register items are sorted by end date before per-bill values are computed
                    // over this period's bill dates.
                    var variableBillValue = TuningCalculator.CalculateVariables(bills, 
                        variable.VariableRegisterItems.OrderBy(x => x.EndDate).ToList(), variable.FirstReadingStartDate);
                    variableBillValues[j] = variableBillValue;

                    if (j == 0) var1Name = variable.VariableDefinition.Unit;
                    if (j == 1) var2Name = variable.VariableDefinition.Unit;
                    if (j == 2) var3Name = variable.VariableDefinition.Unit;
                }
            }

            // hdd cdd for billrows.
            TuningCalculator.CalculateDegreeDays(bills, weatherDays, tuningData.HeatingBalancePoint, tuningData.CoolingBalancePoint,
                    out HDDs, out CDDs, degreeCalcuMethod, maxDeltaTDemand, tuning.TouType);

            // A model without a heating or cooling term gets all-zero degree days, so that term
            // adds nothing to bill sums, fitlines or chart offsets.
            if (!tuningData.HasHeating) for (int i = 0; i < HDDs.Count; i++) HDDs[i] = 0;
            if (!tuningData.HasCooling) for (int i = 0; i < CDDs.Count; i++) CDDs[i] = 0;            

            double coolingBalancePointDisplay = UnitConversionHelpers.ConvertToDisplay(tuningData.CoolingBalancePoint, projectSettings.TemperatureUnit);
            double heatingBalancePointDisplay = UnitConversionHelpers.ConvertToDisplay(tuningData.HeatingBalancePoint, projectSettings.TemperatureUnit);
            // " + Offset" is added when modifications apply and the baseload is non-zero, the case
            // where the formula kept its baseload term.
            if ((hasModifications) && (tuningData.BaseloadCoefficient != 0.0))
            {
                formulaText += " + Offset";
            }
            var scenarioActual = isPreRetrofit ? ScenarioType.Actual : ScenarioType.PostRetrofitActual;
            var scenarioFitline = isPreRetrofit ? ScenarioType.Fitline : ScenarioType.PostRetrofitFitline;
            var scenarioBaseline = isPreRetrofit ? ScenarioType.Baseline : ScenarioType.PostRetrofitBaseline;
            // Colors come from the scenario color settings matched by enum name; a missing setting
            // falls back to ColorUtils.DefaultColorARGB with the scenario's numeric value minus
            // one.
            var colorActual = (colorSettings.FirstOrDefault(x => x.Name == scenarioActual.ToString()))?.ColorARGB;
            if (colorActual == null) colorActual = ColorUtils.DefaultColorARGB((int)scenarioActual - 1);
            var colorFitline = (colorSettings.FirstOrDefault(x => x.Name == scenarioFitline.ToString()))?.ColorARGB;
            if (colorFitline == null) colorFitline = ColorUtils.DefaultColorARGB((int)scenarioFitline - 1);
            var colorBaseline = (colorSettings.FirstOrDefault(x => x.Name == scenarioBaseline.ToString()))?.ColorARGB;
            if (colorBaseline == null) colorBaseline = ColorUtils.DefaultColorARGB((int)scenarioBaseline - 1);
            // With no bills, both dates are DateTime.MinValue.
            DateTime fromDate = bills.Count > 0 ? bills.Min(x => x.StartDate) : DateTime.MinValue,
                toDate = bills.Count > 0 ? bills.Max(x => x.EndDate) : DateTime.MinValue;
            // The default label applies unless the tuning is bill-matched. A baseload member with
            // coefficient 0 gives "Billmatching". Any other coefficient, or no baseload member at
            // all, gives "Regression with Matching", because the null comparison is false.
            var type = "Linear Regression";
            if (tuning.IsBillMatched)
            {
                Sytebex.Data.Model.TuningEquationMember eqMember = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Baseload).FirstOrDefault();
                if (eqMember?.RegressionCoefficient == 0)
                {
                    type = "Billmatching";
                }
                else
                {
                    type = "Regression with Matching";
                }
            }
            // Counts this period's actual bills whose original bill id is in the tuning's excluded
            // list.
            var calibrationNotAppliedCount = (isPreRetrofit ? preRetrofitActualBillRows : postRetrofitActualBillRows).Where(x =>
                tuningData.ExcludedBills.Contains(x.OrgBillId)).Count();
            NormalizedSavingsTuningDetailsDataSet.PreRetrofitTuningRow preTuningRow = null;
            NormalizedSavingsTuningDetailsDataSet.PostRetrofitTuningRow postTuningRow = null;
            // Both row kinds take the same columns; only the one for this period is created, and
            // it is updated again at the end.
            if (isPreRetrofit)
            {
                preTuningRow = dataSet.PreRetrofitTuning.AddPreRetrofitTuningRow(parentRow,
                        formulaText, hasModifications, heatingBalancePointDisplay, coolingBalancePointDisplay,
                        tuningData.HasCooling, tuningData.HasHeating, tuningData.HasVariables, bills.Count,
                        fromDate, toDate,
                        type, calibrationNotAppliedCount,
                        tuningData.R2, tuningData.Bias, tuningData.Cvrmse, tuningData.SSE, var1Name, var2Name, var3Name,
                        false, colorActual.Value, colorBaseline.Value, colorFitline.Value);
            }
            else
            {
                postTuningRow = dataSet.PostRetrofitTuning.AddPostRetrofitTuningRow(parentRow,
                    formulaText, hasModifications, heatingBalancePointDisplay, coolingBalancePointDisplay,
                    tuningData.HasCooling, tuningData.HasHeating, tuningData.HasVariables, bills.Count,
                    fromDate, toDate,
                    type, calibrationNotAppliedCount,
                    tuningData.R2, tuningData.Bias, tuningData.Cvrmse, tuningData.SSE, var1Name, var2Name, var3Name,
                    false, colorActual.Value, colorBaseline.Value, colorFitline.Value);
            }
            // Rows come from the PreRetrofitBill table for both periods; for the post period they
            // are copied into PostRetrofitBill further down.
            var billrows = new List<NormalizedSavingsTuningDetailsDataSet.PreRetrofitBillRow>();
            hddSum = 0;
            cddSum = 0;
            int count = isPreRetrofit ? preRetrofitActualBillRows.Count : postRetrofitActualBillRows.Count;
            // processBill returns a row on every path, so billrows index equals bill index, which
            // the chart loop relies on when reading billrowVariableValueas.
            for (int billIndex = 0; billIndex < count; billIndex++)
            {
                // process individual bills.
                NormalizedSavingsTuningDetailsDataSet.PreRetrofitBillRow billrow = processBill(flatConfigRow, tuning, tuningData, 
                    tuningModifications, modificationItems, parentRow, billIndex);
                if (billrow != null) billrows.Add(billrow);
            }

            if (billrows.Count > 0)
            {
                if (tuningData.HasVariables)
                {
                    for (int variableIndex = 0; variableIndex < variableBillValuesSum.Length; variableIndex++)
                    {
                        // Variable sums cover every bill, included or not, divided by the number
                        // of rows.
                        variableAverages[variableIndex] = variableBillValuesSum[variableIndex] / billrows.Count;
                    }
                }
                // hddSum and cddSum hold included bills only and are divided by the count of all
                // rows, giving a per-bill average rather than a per-day one.
                var cddAvg = cddSum / billrows.Count;
                var hddAvg = hddSum / billrows.Count;
                
                // Min and max start at opposite extremes, so the first bill sets both.
                double cddMax = double.MinValue;
                double cddMin = double.MaxValue;
                var totalNumDays = 0.0;
                double hddMax = double.MinValue;
                double hddMin = double.MaxValue;

                // calculate chart values per bill and add the bill rows
                for (int billIndex = 0; billIndex < billrows.Count; billIndex++)
                {
                    NormalizedSavingsTuningDetailsDataSet.PreRetrofitBillRow billrow = billrows[billIndex];
                    // The HDD chart point swaps the bill's own cooling per day for the average per
                    // day, and the CDD point does the same for heating. Example: cooling
                    // coefficient 2, cddAvg 300, 30 days and 8 CDD per day give 2 x (10 - 8) = 4
                    // added to the HDD chart Y.
                    var billOffsetCdd = tuningData.CoolingCoefficient * ((cddAvg / billrow.NumberOfDays) - billrow.CddPerDay);
                    var billOffsetHdd = tuningData.HeatingCoefficient * ((hddAvg / billrow.NumberOfDays) - billrow.HddPerDay);
                    if (tuningData.HasVariables)
                    {
                        for (int variableIndex = 0; variableIndex < variableAverages.Length; variableIndex++)
                        {
                            // Each variable is likewise moved to its average per day, and the same
                            // offset goes into both charts.
                            var variableOffset = tuningData.VariableCoefficients[variableIndex] *
                                ((variableAverages[variableIndex] / billrow.NumberOfDays) -
                                    (billrowVariableValueas[billIndex][variableIndex] / billrow.NumberOfDays));
                            billOffsetCdd += variableOffset;
                            billOffsetHdd += variableOffset;
                        }
                    }

                    var hddValue = billrow.HddPerDay;
                    var cddValue = billrow.CddPerDay;
                    // Demand points use the reading itself; consumption points use the reading per
                    // day.
                    billrow.HDDChartY = (isDemand ? billrow.Reading : billrow.ReadPerDay) + billOffsetCdd;
                    billrow.HDDChartX = hddValue;
                    billrow.CDDChartY = (isDemand ? billrow.Reading : billrow.ReadPerDay) + billOffsetHdd;
                    billrow.CDDChartX = cddValue;

                    if (hddValue < hddMin)
                        hddMin = hddValue;
                    if (hddValue > hddMax)
                        hddMax = hddValue;
                    if (cddValue < cddMin)
                        cddMin = cddValue;
                    if (cddValue > cddMax)
                        cddMax = cddValue;
                    totalNumDays += billrow.NumberOfDays;

                    if (isPreRetrofit)
                    {
                        dataSet.PreRetrofitBill.AddPreRetrofitBillRow(billrow);
                    }
                    else
                    {
                        // The row belongs to the PreRetrofitBill table, so post-period values are
                        // copied column by column into a new PostRetrofitBill row.
                        dataSet.PostRetrofitBill.AddPostRetrofitBillRow(billrow.Id, billrow.ParentRow, billrow.StartDate, billrow.EndDate,
                            billrow.ChartMonth, billrow.NumberOfDays, billrow.Reading, billrow.Incl, billrow.HDD, billrow.CDD,
                            billrow.Variable1, billrow.Variable2, billrow.Variable3, billrow.OffsetType, billrow.OffsetQty,
                            billrow.Baseline, billrow.Fitline, billrow.Deviation, billrow.ReadPerDay, billrow.CddPerDay, billrow.HddPerDay,
                            billrow.HDDChartX, billrow.HDDChartY, billrow.CDDChartX, billrow.CDDChartY);
                    }
                }
                // Turns the day total into the average bill length; billrows is non-empty here, so
                // the fallback of 1 is not reached.
                totalNumDays = billrows.Count > 0 ? (totalNumDays / billrows.Count) : 1;

                // Fitline offsets hold the other degree-day kind and the variables at their
                // average per day, matching how the chart points were shifted.
                var offsetCdd = tuningData.CoolingCoefficient * (cddAvg / totalNumDays);
                var offsetHdd = tuningData.HeatingCoefficient * (hddAvg / totalNumDays);
                if (tuningData.HasVariables)
                {
                    for (int variableIndex = 0; variableIndex < variableAverages.Length; variableIndex++)
                    {
                        var offset = tuningData.VariableCoefficients[variableIndex] *
                            (variableAverages[variableIndex] / totalNumDays);
                        offsetCdd += offset;
                        offsetHdd += offset;
                    }
                }
                // Each fitline spans the lowest to highest per-day degree days seen. Example:
                // baseload 10, offsetCdd 20, heating coefficient 1.5, hddMin 2 and hddMax 20 give
                // HDD fitline Y values 33 and 60.
                var bottomFitline = (tuningData.BaseloadCoefficient + offsetCdd);
                var ddFitlineLowX1 = bottomFitline + hddMin * tuningData.HeatingCoefficient;
                var ddFitlineLowX2 = bottomFitline + hddMax * tuningData.HeatingCoefficient;
                var topFitline = (tuningData.BaseloadCoefficient + offsetHdd);
                var ddFitlineHighX1 = topFitline + cddMin * tuningData.CoolingCoefficient;
                var ddFitlineHighX2 = topFitline + cddMax * tuningData.CoolingCoefficient;
                if (isPreRetrofit)
                {
                    // Two rows per period: the first holds the low end of both lines, the second
                    // the high end.
                    dataSet.PreRetrofitDDFitline.AddPreRetrofitDDFitlineRow(parentRow,
                        hddMin, ddFitlineLowX1, cddMin, ddFitlineHighX1);
                    dataSet.PreRetrofitDDFitline.AddPreRetrofitDDFitlineRow(parentRow,
                        hddMax, ddFitlineLowX2, cddMax, ddFitlineHighX2);
                }
                else
                {
                    dataSet.PostRetrofitDDFitline.AddPostRetrofitDDFitlineRow(parentRow,
                        hddMin, ddFitlineLowX1, cddMin, ddFitlineHighX1);
                    dataSet.PostRetrofitDDFitline.AddPostRetrofitDDFitlineRow(parentRow,
                        hddMax, ddFitlineLowX2, cddMax, ddFitlineHighX2);
                }
                parentRow.DisplayHDDGraph = tuningData.HasHeating;
                parentRow.DisplayCDDGraph = tuningData.HasCooling;
                dataSet.Parent.AcceptChanges();
            }
            // The HDD chart is chosen when heating totals exceed cooling totals or there is no
            // cooling term; when no bill is included both sums are 0, so only a missing cooling
            // term selects it.
            bool displayHDD = hddSum > cddSum || (!tuningData.HasCooling);
            if (isPreRetrofit)
            {
                // preTuningRow is set here because this branch matches the one that created it
                // above.
                preTuningRow.DisplayHDDonGraph = displayHDD;
                dataSet.PreRetrofitTuning.AcceptChanges();
                dataSet.PreRetrofitBill.AcceptChanges();
            }
            else
            {
                postTuningRow.DisplayHDDonGraph = displayHDD;
                dataSet.PostRetrofitTuning.AcceptChanges();
                dataSet.PostRetrofitBill.AcceptChanges();
            }
            return;
        }

        /// <summary>
        ///  calculates the fields of the billrow for the given bill
        /// </summary>
        /// <param name="tuning"></param>
        /// <param name="tuningData"></param>
        /// <param name="modifications"></param>
        /// <param name="modificationItems"></param>
        /// <param name="parentRow"></param>
        /// <param name="billIndex"></param>
        /// <returns></returns>
        private static NormalizedSavingsTuningDetailsDataSet.PreRetrofitBillRow processBill(FlatConfigQuery.FlatConfigRow flatConfigRow, 
            Tuning tuning, ReportServicesUtils.TuningDataBlock tuningData, List<Modification> modifications, List<ModificationItem>[] modificationItems, 
            NormalizedSavingsTuningDetailsDataSet.ParentRow parentRow, int billIndex)
        {
            NormalizedSavingsTuningDetailsDataSet.PreRetrofitBillRow billRow = null;

            bool isPreRetrofit = tuning.TuningType == TuningType.PreRetrofit;
            // The actual row, baseline row and date-only bill are all read at billIndex, so the
            // baseline list needs at least as many rows as the actual list.
            var bill = isPreRetrofit ? preRetrofitActualBillRows[billIndex] : postRetrofitActualBillRows[billIndex];
            var billBaseline = isPreRetrofit ? preRetrofitBillRows[billIndex] : postRetrofitBillRows[billIndex];
            var simpleBill = isPreRetrofit ? preSimpleBills[billIndex] : postSimpleBills[billIndex];

            // The ChartMonth base is the year of this period's first actual bill, lowered by one
            // when the other period's first month is more than six months later. Index 0 of both
            // actual lists is read, so both periods need at least one actual bill.
            var year = isPreRetrofit ? preRetrofitActualBillRows[0].Year : postRetrofitActualBillRows[0].Year;
            short month = isPreRetrofit ? preRetrofitActualBillRows[0].Month : postRetrofitActualBillRows[0].Month;
            if (((isPreRetrofit ? postRetrofitActualBillRows[0].Month : preRetrofitActualBillRows[0].Month) - month) > 6)
                year -= 1;
            
            var inclCheck = !tuningData.ExcludedBills.Contains(bill.OrgBillId);
            var isDemand = parentRow.IsDemand;
            // Days are counted inclusively, so 1 to 31 January gives 30 + 1 = 31.
            var numDays = (short)((bill.EndDate - bill.StartDate).TotalDays + 1);
            billRow = dataSet.PreRetrofitBill.NewPreRetrofitBillRow();

            billRow.Id = bill.BillId;
            billRow.ParentRow = parentRow;
            billRow.StartDate = bill.StartDate;
            billRow.EndDate = bill.EndDate;
            // Bills map to year 1900 plus their offset from the base year, so both periods plot on
            // the same month axis; base year 2019 and a March 2020 bill give 1 March 1901.
            billRow.ChartMonth = new DateTime(1900 + bill.Year - year, bill.Month, 1);
            billRow.NumberOfDays = numDays;
            billRow.Incl = inclCheck;
            // "-" and NaN mark a bill with no applied modification offset; the modification step
            // below overwrites both.
            billRow.OffsetType = "-";
            billRow.OffsetQty = double.NaN;

            // A missing reading or baseline for the TOU period counts as 0.
            var reading = (isDemand ? bill.Demand(tuning.TouPeriod) : bill.Consumption(tuning.TouPeriod)).GetValueOrDefault();
            var baseline = (isDemand ? billBaseline.Demand(tuning.TouPeriod) : billBaseline.Consumption(tuning.TouPeriod)).GetValueOrDefault();
            var unitMult = isDemand ? flatConfigRow.DemandUnitMultiplier : flatConfigRow.ConsumptionUnitMultiplier;
            billRow.Reading = UnitConversionHelpers.ConvertToDisplay(reading, unitMult);
            billRow.Baseline = UnitConversionHelpers.ConvertToDisplay(baseline, unitMult);
            // Relative deviation of baseline from reading: reading 100 and baseline 110 give 0.1,
            // and a zero reading gives 0 instead of dividing by zero.
            billRow.Deviation = billRow.Reading == 0 ? 0 : (billRow.Baseline - billRow.Reading) / billRow.Reading;
            billRow.HDD = UnitConversionHelpers.ConvertToDisplay(HDDs[billIndex], projectSettings.TemperatureUnit.Multiplier);
            billRow.CDD = UnitConversionHelpers.ConvertToDisplay(CDDs[billIndex], projectSettings.TemperatureUnit.Multiplier);
            // Excluded bills still get rows but add nothing to the degree-day totals.
            if (inclCheck)
            {
                hddSum += billRow.HDD;
                cddSum += billRow.CDD;
            }
            // Demand and its degree days are kept as they are, while consumption values are
            // divided by the bill's days.
            billRow.ReadPerDay = isDemand ? billRow.Reading : billRow.Reading / billRow.NumberOfDays;
            billRow.CddPerDay = isDemand ? billRow.CDD : billRow.CDD / billRow.NumberOfDays; 
            billRow.HddPerDay = isDemand ? billRow.HDD : billRow.HDD / billRow.NumberOfDays; 

            // The fitline is the model value for the bill: baseload per day times the days for
            // consumption, or taken once for demand. To that come the degree-day terms on
            // display-unit HDD and CDD, plus the variable terms added below.
            billRow.Fitline = 
                tuningData.BaseloadCoefficient * (isDemand ? 1 : numDays) + 
                tuningData.CoolingCoefficient * billRow.CDD + 
                tuningData.HeatingCoefficient * billRow.HDD;

            if (tuningData.HasVariables)
            {
                var vals = new double[tuningData.Variables.Count];
                
                for (int j = 0; j < variableBillValues.Length; j++)
                {
                    billRow.Fitline += tuningData.VariableCoefficients[j] * variableBillValues[j][billIndex];
                    
                    vals[j] = variableBillValues[j][billIndex];
                    variableBillValuesSum[j] += vals[j];

                    if (j == 0) billRow.Variable1 = vals[j];
                    if (j == 1) billRow.Variable2 = vals[j];
                    if (j == 2) billRow.Variable3 = vals[j];
                }
                // One array is added per bill whenever there are variables, keeping
                // billrowVariableValueas aligned with the bill rows.
                billrowVariableValueas.Add(vals);
            }

            if ((tuning != null) && hasModifications)
            {
                // The resolver starts from the fitline; when it reports an offset, the returned
                // value replaces the baseline, and OffsetQty records its difference from the
                // fitline.
                var offsetType = modificationResolver.ApplyModifications(modifications.ToList(), modificationItems, simpleBill,
                    billRow.Fitline, out baseline, tuning.TouType, tuning.TouPeriod);
                if (offsetType != Sytebex.BusinessLogic.Modifications.OffsetType.None)
                {
                    billRow.Baseline = baseline;
                    billRow.OffsetQty = baseline - billRow.Fitline;
                }
                // OffsetQty is only set when an offset applied, so only those bills get a label.
                // Without a consumption modification other than bill matching the label is
                // Billmatch; otherwise it follows the resolver's offset type.
                if (!double.IsNaN(billRow.OffsetQty))
                {
                    if (!modifications.Any(x => x.IsApplyingToConsumption && x.Name != Sytebex.Data.Resources.LocalizedStrings.BillMatching))
                    {
                        billRow.OffsetType = Sytebex.Data.Resources.LocalizedStrings.Billmatch;
                    }
                    else
                    {
                        switch (offsetType)
                        {
                            case OffsetType.Fractional:
                                {
                                    billRow.OffsetType = Sytebex.Data.Resources.LocalizedStrings.Fractional;
                                    break;
                                }
                            case OffsetType.Asoulte:
                                {
                                    billRow.OffsetType = Sytebex.Data.Resources.LocalizedStrings.Absolute;
                                    break;
                                }
                            case OffsetType.Many:
                                {
                                    billRow.OffsetType = Sytebex.Data.Resources.LocalizedStrings.Many;
                                    break;
                                }
                            default:
                                {
                                    billRow.OffsetType = "-";
                                    break;
                                }
                        }
                    }
                }
            }
            return billRow;
        }

        /// <summary>
        /// Adds one TMY row per calendar month that has a pre or post baseline, with degree days,
        /// baselines, fitlines and normalized savings for the given TOU period.
        /// </summary>
        private static void processTMYBills(FlatConfigQuery.FlatConfigRow flatConfigRow, TouPeriod touPeriod, NormalizedSavingsTuningDetailsDataSet.ParentRow parentRow)
        {
            for (int month = 1; month <= 12; month++)
            {
                var isDemand = parentRow.IsDemand;
                // Only the first row for each month is used from each typical-year list.
                TMYBillRow preTMYBill = preRetrofitTMYBillsBaseline.FirstOrDefault(x => x.TMYMonth == month);
                TMYBillRow preTMYFitlineBill = preRetrofitTMYBillsFitline.FirstOrDefault(x => x.TMYMonth == month);
                TMYBillRow postTMYBill = postRetrofitTMYBillsBaseline.FirstOrDefault(x => x.TMYMonth == month);
                TMYBillRow postTMYFitlineBill = postRetrofitTMYBillsFitline.FirstOrDefault(x => x.TMYMonth == month);
                // A month gets a row when either baseline has data for it; missing pre or post
                // values become 0.
                if ((preTMYBill != null) || (postTMYBill != null))
                {
                    NormalizedSavingsTuningDetailsDataSet.TMYBillRow TMYBillRow = dataSet.TMYBill.NewTMYBillRow();
                    TMYBillRow.ParentRow = parentRow;
                    TMYBillRow.Month = month;
                    // The day count comes from the pre baseline, then the post baseline, else 0.
                    TMYBillRow.NumberOfDays = preTMYBill?.Days ?? postTMYBill?.Days ?? 0;
                    var unitMult = isDemand ? flatConfigRow.DemandUnitMultiplier : flatConfigRow.ConsumptionUnitMultiplier;                    
                    // Demand uses the HDT and CDT fields in place of HDD and CDD; ?? binds tighter
                    // than ?:, so each branch has its own zero fallback.
                    TMYBillRow.PreRtrofitHDD = UnitConversionHelpers.ConvertToDisplay(isDemand ? preTMYBill?.HDT ?? 0 : preTMYBill?.HDD ?? 0, 
                        projectSettings.TemperatureUnit.Multiplier);
                    TMYBillRow.PreRtrofitCDD = UnitConversionHelpers.ConvertToDisplay(isDemand ? preTMYBill?.CDT ?? 0 : preTMYBill?.CDD ?? 0, 
                        projectSettings.TemperatureUnit.Multiplier);
                    TMYBillRow.PreRetrofitBaseline = UnitConversionHelpers.ConvertToDisplay(isDemand ? preTMYBill?.Demand(touPeriod) ?? 0 : preTMYBill?.Consumption(touPeriod) ?? 0, unitMult);
                    TMYBillRow.PreRtrofitFitline = UnitConversionHelpers.ConvertToDisplay(isDemand ? preTMYFitlineBill?.Demand(touPeriod) ?? 0 : preTMYFitlineBill?.Consumption(touPeriod) ?? 0, unitMult); 
                    TMYBillRow.PostRtrofitHDD = UnitConversionHelpers.ConvertToDisplay(isDemand ? postTMYBill?.HDT ?? 0 : postTMYBill?.HDD ?? 0, 
                        projectSettings.TemperatureUnit.Multiplier);
                    TMYBillRow.PostRtrofitCDD = UnitConversionHelpers.ConvertToDisplay(isDemand ? postTMYBill?.CDT ?? 0 : postTMYBill?.CDD ?? 0, 
                        projectSettings.TemperatureUnit.Multiplier);
                    TMYBillRow.PostRetrofitBaseline = UnitConversionHelpers.ConvertToDisplay(isDemand ? postTMYBill?.Demand(touPeriod) ?? 0 : postTMYBill?.Consumption(touPeriod) ?? 0, unitMult);
                    TMYBillRow.PostRtrofitFitline = UnitConversionHelpers.ConvertToDisplay(isDemand ? postTMYFitlineBill?.Demand(touPeriod) ?? 0 : postTMYFitlineBill?.Consumption(touPeriod) ?? 0, unitMult);    
                    // Savings are the pre baseline minus the post baseline; 1200 and 1000 give 200
                    // and 0.1667, and a zero pre baseline gives 0 percent.
                    TMYBillRow.NormalizedSavings = TMYBillRow.PreRetrofitBaseline - TMYBillRow.PostRetrofitBaseline;                    
                    TMYBillRow.NormalizedSavingsPercent = (TMYBillRow.PreRetrofitBaseline == 0) ? 0 : TMYBillRow.NormalizedSavings / TMYBillRow.PreRetrofitBaseline;

                    dataSet.TMYBill.AddTMYBillRow(TMYBillRow);
                }
            }
            dataSet.TMYBill.AcceptChanges();
        }
    }
}
