/*
 * Builds the verification summary report dataset. For each meter chosen by level and ids, and
 * optionally narrowed by the utility's type, it loads the actual-scenario calculated bills. It
 * then rebuilds each bill's pre-retrofit tuning model for every TOU period, applies modifications
 * and then measures, and writes one row per bill and period with each term of the result beside
 * the measured value. Energy and demand follow the same steps, but demand does not scale the
 * baseload by days and passes true to the variable split. The current project and its settings are
 * held in static fields, so all calls share them and each call resets them at its start.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Globalization;

using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using Sytebex.Data;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Resources;
using Sytebex.BusinessLogic.Measures;
using Sytebex.BusinessLogic.Modifications;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Extensions;
using FlatConfigQuery = Sytebex.Data.Reporting.Queries.FlatConfigQuery;

namespace Sytebex.Data.Reporting.Reports.VerificationSummaryReport
{
    public static class VerificationSummaryReportServices
    {
        private static DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
        /// <summary>
        /// Set at the start of every GetData call from the repository and read for the rest of that
        /// call; its Name feeds the properties row and the notes text.
        /// </summary>
        private static Project project = null;
        /// <summary>
        /// Settings of the current project. They supply the temperature unit for degree-day display
        /// and resolvers, the default maximum delta T when the meter has none, and the imported
        /// flag given to the modification resolver.
        /// </summary>
        private static ProjectSettings projectSettings = null;

        /// <summary>
        /// Fills a new dataset in one pass over the meters: a properties row, then one Meter row
        /// and its Bill rows for each meter that has bills with consumption or demand. It returns
        /// the response holding that dataset, the request and the project settings. Meters with no
        /// bills, or whose included bills carry neither value, add nothing.
        /// </summary>
        public static VerificationSummaryReportDataResponse GetData(VerificationSummaryReportDataRequest request, IDatabase database, IRepository repository)
        {
            VerificationSummaryReportDataResponse response = new VerificationSummaryReportDataResponse
            {
                DataRequest = request,
                DataSet = new VerificationSummaryReportDataSet()
            };

            // Typed view of the dataset just created, used to reach its Properties, Meter and Bill
            // tables.
            var dataSet = response.DataSet as VerificationSummaryReportDataSet;

            project = ReportServicesUtils.GetCurrentProject(repository);
            projectSettings = project.ProjectSettings;

            // The settings travel with the response so that whatever renders the report reads the
            // same units used for the numbers.
            response.ProjectSettings = projectSettings;

            // Stays null unless a positive UtilityId resolves to a utility; in either case this
            // value is what QueryFlatConfig receives as its utility-type argument.
            UtilityType? utilityType = null;
            string utilityName = "";

            if(request.UtilityId > 0)
            {
                var utility = ServicesHelper.GetUtilityById(repository, request.UtilityId);
                if(utility != null)
                {
                    utilityType = utility.UtilityType;
                    utilityName = utility.Name;
                }
            }

            // The localized notes text is formatted with the project name and stored in the single
            // properties row below.
            string notes = String.Format(Resources.LocalizedStrings.VerificationSummaryReportServices_GetData, project.Name);

            // One properties row per report: project name, two empty fields and the notes.
            dataSet.Properties.AddPropertiesRow(project.Name, "", "", notes);              

            // Called with the request before any bill query or IsBillIncluded reads it, so any
            // date it sets on the request governs which bills are selected below.
            ServicesHelper.SetYtdRequestDate(request, projectSettings);

            // The enumerator is disposed by the using block even if an exception leaves the loop
            // early.
            using (IEnumerator<FlatConfigQuery.FlatConfigRow> en = ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database, null, utilityType).GetEnumerator())
            {
                while (en.MoveNext())
                {
                    var flatConfigRow = en.Current;
                    // Same value as flatConfigRow.Id; it keys the measures lookup and the Meter
                    // row.
                    long dataMeterId = flatConfigRow.Id;
                    // The meter supplies the degree-day method, its own maximum delta T (falling
                    // back to the project's) and the tune-by-sum flag used by the resolvers.
                    Meter meter = ReportServicesUtils.GetMeterById(repository, flatConfigRow.Id);

                    // Actual-scenario bills for this meter under the request; their order sets the
                    // per-bill index used by every list and array built below.
                    List<CalculatedBillRow> meterBills = ReportServicesUtils.QueryCalculatedMeterBills(flatConfigRow.Id, ScenarioType.Actual, request, database);

                    // A meter without bills gets no Meter row at all.
                    if (meterBills.Count > 0)
                    {
                        // Month count of the last bill, Year times 12 plus Month; for a year Y and
                        // month 3 that is 12Y + 3. IsBillIncluded compares each bill against it.
                        var lastBillMonth = meterBills.Count > 0 ? (meterBills[meterBills.Count - 1].Year * 12) + meterBills[meterBills.Count - 1].Month : Int32.MaxValue;

                        // checkTot and checkMax record whether any included bill has total
                        // consumption or max demand; they decide which tunings are evaluated and
                        // which kind of rows is written.
                        bool checkTot = false;
                        bool checkMax = false;

                        // Stops at the first included bill with consumption; the next loop does
                        // the same for demand.
                        foreach (var bill in meterBills)
                        {
                            if (ReportServicesUtils.IsBillIncluded(lastBillMonth, bill, request))
                            {
                                if (bill.TotalConsumption.HasValue)
                                {
                                    checkTot = true;
                                    break;
                                }
                            }
                        }
                        foreach (var bill in meterBills)
                        {
                            if (ReportServicesUtils.IsBillIncluded(lastBillMonth, bill, request))
                            {
                                if (bill.MaxDemand.HasValue)
                                {
                                    checkMax = true;
                                    break;
                                }
                            }
                        }

                        // When neither flag is set, the meter is skipped with no rows.
                        if (checkTot || checkMax)
                        {
                            // These bills carry only the dates. Index i here matches index i in
                            // meterBills, and the degree-day and variable results are indexed per
                            // bill in this order; modification and measure items, which repeat from
                            // the meter's first bills, are calculated from all its bills.
                            List<Sytebex.Data.Model.Bill> billsOfTheMeter = new List<Data.Model.Bill>();

                            foreach (var meterBill in meterBills)
                            {
                                billsOfTheMeter.Add(new Bill()
                                    {
                                        StartDate = meterBill.StartDate,
                                        EndDate = meterBill.EndDate
                                    });
                            }

                            // The MeasureResolver below takes the consumption and demand units
                            // from this list; a missing entry gives no unit.
                            List<MeterTouType> meterTouTypes = new List<MeterTouType>(repository.Find<MeterTouType>(m => m.Meter.Id == flatConfigRow.Id));

                            // The pre-retrofit tunings, which the Baseline rests on under either
                            // baseline method; the post-retrofit ones of the pre- and post-retrofit
                            // method share their TOU periods.
                            List<Tuning> tunings = ReportServicesUtils.GetTunings(flatConfigRow.Id, database as Sytebex.Data.Database.INHibernateDatabase).Where(x => x.TuningType == TuningType.PreRetrofit).ToList();
                            // Weather of the meter's site, shared by the degree-day calculation
                            // and both resolvers.
                            IList<WeatherDay> weatherDays = ReportServicesUtils.GetWeatherDays(repository, database, flatConfigRow.SiteId);

                            // Energy results keyed by TOU period: the tuning data block and its
                            // per-bill heating and cooling degree days in display units.
                            Dictionary<TouPeriod, ReportServicesUtils.TuningDataBlock> tuningsEnergyTuningDataBlocks = new Dictionary<TouPeriod, ReportServicesUtils.TuningDataBlock>();
                            Dictionary<TouPeriod, List<double>> tuningsEnergyHeatingDegreedays = new Dictionary<TouPeriod, List<double>>();
                            Dictionary<TouPeriod, List<double>> tuningsEnergyCoolingDegreedays = new Dictionary<TouPeriod, List<double>>();
    
                            if (checkTot)
                            {
                                // Only consumption tunings are evaluated here; GetTuningData loads
                                // the coefficients, balance points and variables used later for
                                // each period.
                                foreach (Tuning tuning in tunings.Where(x => x.TouType == TouType.Consumption))
                                {
                                    var tDataBlock = ReportServicesUtils.GetTuningData(repository, database, flatConfigRow.Id, TouType.Consumption, tuning.TouPeriod, tuning);

                                    IList<double> computedHeatingDegreeDays;
                                    IList<double> computedCoolingDegreeDays;
                                    // Degree days for every bill of the meter at this tuning's
                                    // balance points, returned as out lists that are converted in
                                    // place below.
                                    TuningCalculator.CalculateDegreeDays(
                                        billsOfTheMeter
                                        , weatherDays
                                        , tDataBlock.HeatingBalancePoint
                                        , tDataBlock.CoolingBalancePoint
                                        , out computedHeatingDegreeDays
                                        , out computedCoolingDegreeDays
                                        , meter.DegreeDaysCalculationMethod
                                        , meter.MaxDeltaTDemand ?? projectSettings.TuningMaxDeltaTDemand
                                        , TouType.Consumption);
                                    // Converts each degree-day value to the project's temperature
                                    // display unit. The heating list's count also bounds the
                                    // cooling list.
                                    for (int i = 0; i < computedHeatingDegreeDays.Count; ++i)
                                    {
                                        computedHeatingDegreeDays[i] = UnitConversionHelpers.ConvertToDisplay(computedHeatingDegreeDays[i], projectSettings.TemperatureUnit.Multiplier);
                                        computedCoolingDegreeDays[i] = UnitConversionHelpers.ConvertToDisplay(computedCoolingDegreeDays[i], projectSettings.TemperatureUnit.Multiplier);
                                    }
                                    // Each TouPeriod has one pre-retrofit tuning per TouType.
                                    tuningsEnergyTuningDataBlocks.Add(tuning.TouPeriod, tDataBlock);
                                    // Dictionary.Add throws if two consumption tunings share a
                                    // TouPeriod; ToList stores the converted values as List for
                                    // indexed reads in the row loop.
                                    tuningsEnergyHeatingDegreedays.Add(tuning.TouPeriod, computedHeatingDegreeDays.ToList());
                                    tuningsEnergyCoolingDegreedays.Add(tuning.TouPeriod, computedCoolingDegreeDays.ToList());
                                }
                            }

                            Dictionary<TouPeriod, ReportServicesUtils.TuningDataBlock> tuningsDemandTuningDataBlocks = new Dictionary<TouPeriod, ReportServicesUtils.TuningDataBlock>();
                            Dictionary<TouPeriod, List<double>> tuningsDemandHeatingDegreedays = new Dictionary<TouPeriod, List<double>>();
                            Dictionary<TouPeriod, List<double>> tuningsDemandCoolingDegreedays = new Dictionary<TouPeriod, List<double>>();

                            // Mirrors the energy block for demand tunings, giving per-period
                            // demand degree days in display units.
                            if (checkMax)
                            {
                                foreach (Tuning tuning in tunings.Where(x => x.TouType == TouType.Demand))
                                {
                                    var tDataBlock = ReportServicesUtils.GetTuningData(repository, database, flatConfigRow.Id, TouType.Demand, tuning.TouPeriod, tuning);

                                    IList<double> computedHeatingDegreeDays;
                                    IList<double> computedCoolingDegreeDays;
                                    TuningCalculator.CalculateDegreeDays(
                                        billsOfTheMeter
                                        , weatherDays
                                        , tDataBlock.HeatingBalancePoint
                                        , tDataBlock.CoolingBalancePoint
                                        , out computedHeatingDegreeDays
                                        , out computedCoolingDegreeDays
                                        , meter.DegreeDaysCalculationMethod
                                        , meter.MaxDeltaTDemand ?? projectSettings.TuningMaxDeltaTDemand
                                        , TouType.Demand);
                                    // Same in-place display conversion as for energy.
                                    for (int i = 0; i < computedHeatingDegreeDays.Count; ++i)
                                    {
                                        computedHeatingDegreeDays[i] = UnitConversionHelpers.ConvertToDisplay(computedHeatingDegreeDays[i], projectSettings.TemperatureUnit.Multiplier);
                                        computedCoolingDegreeDays[i] = UnitConversionHelpers.ConvertToDisplay(computedCoolingDegreeDays[i], projectSettings.TemperatureUnit.Multiplier);
                                    }
                                    // As with energy, a second demand tuning with the same
                                    // TouPeriod would make Add throw.
                                    tuningsDemandTuningDataBlocks.Add(tuning.TouPeriod, tDataBlock);
                                    tuningsDemandHeatingDegreedays.Add(tuning.TouPeriod, computedHeatingDegreeDays.ToList());
                                    tuningsDemandCoolingDegreedays.Add(tuning.TouPeriod, computedCoolingDegreeDays.ToList());
                                }
                            }
                            
                            
                            // Values for up to three tuning variables per energy TOU period, each
                            // an array indexed like meterBills.
                            Dictionary<TouPeriod, double[]> tuningsEnergyVariables1 = new Dictionary<TouPeriod, double[]>();
                            Dictionary<TouPeriod, double[]> tuningsEnergyVariables2 = new Dictionary<TouPeriod, double[]>();
                            Dictionary<TouPeriod, double[]> tuningsEnergyVariables3 = new Dictionary<TouPeriod, double[]>();
                            foreach (var tuning in tuningsEnergyTuningDataBlocks)
                            {
                                // Starts at zero for every bill so that a tuning with fewer than
                                // three variables still yields a value of 0 for each missing slot.
                                double[] computedVariables1 = new double[meterBills.Count];
                                double[] computedVariables2 = new double[meterBills.Count];
                                double[] computedVariables3 = new double[meterBills.Count];
                                for (int i = 0; i < meterBills.Count; i++)
                                {
                                    computedVariables1[i] = 0;
                                    computedVariables2[i] = 0;
                                    computedVariables3[i] = 0;
                                }

                                // Without variables, the zero arrays are stored as they are.
                                if (tuning.Value.HasVariables)
                                {
                                    // checkVar counts the variables in their order: the first
                                    // three fill slots 1 to 3. Any further variable is calculated,
                                    // but its result is not stored.
                                    int checkVar = 1;
                                    foreach (var variable in tuning.Value.Variables)
                                    {
                                        // Register items are sorted by end date before being split
                                        // over the bills; false is the energy form of the split,
                                        // where demand passes true. The returned array replaces
                                        // the zero array, so its length comes from this call.
                                        double[] computedVariableForMeter = TuningCalculator.CalculateVariablesSplitted(
                                            billsOfTheMeter,
                                            variable.VariableRegisterItems.OrderBy(x => x.EndDate).ToList(),
                                            variable.FirstReadingStartDate, false).ToArray();

                                        if (checkVar == 1)
                                        {
                                            computedVariables1 = computedVariableForMeter;
                                        }
                                        if (checkVar == 2)
                                        {
                                            computedVariables2 = computedVariableForMeter;
                                        }
                                        if (checkVar == 3)
                                        {
                                            computedVariables3 = computedVariableForMeter;
                                        }
                                        checkVar++;
                                    }
                                }
                                // Every energy TOU period gets an entry in all three dictionaries,
                                // so the row loop can read any slot without a missing key.
                                tuningsEnergyVariables1.Add(tuning.Key, computedVariables1);
                                tuningsEnergyVariables2.Add(tuning.Key, computedVariables2);
                                tuningsEnergyVariables3.Add(tuning.Key, computedVariables3);
                            }

                            // Demand counterpart of the variable dictionaries, one entry per
                            // demand TOU period.
                            Dictionary<TouPeriod, double[]> tuningsDemandVariables1 = new Dictionary<TouPeriod, double[]>();
                            Dictionary<TouPeriod, double[]> tuningsDemandVariables2 = new Dictionary<TouPeriod, double[]>();
                            Dictionary<TouPeriod, double[]> tuningsDemandVariables3 = new Dictionary<TouPeriod, double[]>();
                            foreach (var tuning in tuningsDemandTuningDataBlocks)
                            {
                                // Zero-filled per bill, as for energy, so missing variable slots
                                // read as 0.
                                double[] computedVariables1 = new double[meterBills.Count];
                                double[] computedVariables2 = new double[meterBills.Count];
                                double[] computedVariables3 = new double[meterBills.Count];
                                for (int i = 0; i < meterBills.Count; i++)
                                {
                                    computedVariables1[i] = 0;
                                    computedVariables2[i] = 0;
                                    computedVariables3[i] = 0;
                                }

                                if (tuning.Value.HasVariables)
                                {
                                    // Same slot assignment as for energy: only the first three
                                    // variables are kept.
                                    int checkVar = 1;
                                    foreach (var variable in tuning.Value.Variables)
                                    {
                                        // Same split as for energy, but with true, the demand
                                        // form.
                                        double[] computedVariableForMeter =
                                                TuningCalculator.CalculateVariablesSplitted(
                                                billsOfTheMeter,
                                                variable.VariableRegisterItems.OrderBy(x => x.EndDate).ToList(),
                                                variable.FirstReadingStartDate, true).ToArray();

                                        if (checkVar == 1)
                                        {
                                            computedVariables1 = computedVariableForMeter;
                                        }
                                        if (checkVar == 2)
                                        {
                                            computedVariables2 = computedVariableForMeter;
                                        }
                                        if (checkVar == 3)
                                        {
                                            computedVariables3 = computedVariableForMeter;
                                        }
                                        checkVar++;
                                    }
                                }

                                // As for energy, all three dictionaries get every demand period.
                                tuningsDemandVariables1.Add(tuning.Key, computedVariables1);
                                tuningsDemandVariables2.Add(tuning.Key, computedVariables2);
                                tuningsDemandVariables3.Add(tuning.Key, computedVariables3);
                            }

                            // All the meter's bills from the database. Modification and measure
                            // items are calculated from these rather than from the request's
                            // bills.
                            List<Bill> allMeterBills = ReportServicesUtils.GetBills(flatConfigRow.Id, database as Sytebex.Data.Database.INHibernateDatabase).ToList();
                            List<Modification> modifications = ReportServicesUtils.GetModifications(flatConfigRow.Id, database as Sytebex.Data.Database.INHibernateDatabase).ToList();
                            // Holds the items for each modification, in the same order as
                            // modifications; ApplyModifications later receives both together.
                            List<ModificationItem>[] modificationItemsPerModification = new List<ModificationItem>[modifications.Count];
                            // One resolver for the meter, set with its TOU types, the site
                            // weather, the temperature unit, the degree-day method, the delta T
                            // fallback, the tune-by-sum flag and the imported flag.
                            ModificationResolver modificationsCalculatorTool =
                                new ModificationResolver(
                                    meterTouTypes
                                    , weatherDays.ToList()
                                    , projectSettings.TemperatureUnit, meter.DegreeDaysCalculationMethod
                                    , meter.MaxDeltaTDemand ?? projectSettings.TuningMaxDeltaTDemand
                                    , meter.IsTuneBySumTou
                                    , projectSettings.IsImportedFromMetrix);
                            for (int i = 0; i < modifications.Count; i++)
                            {
                                // Items for each modification are calculated against all bills and
                                // the pre-retrofit tunings.
                                modificationItemsPerModification[i] = modificationsCalculatorTool.CalculateAllModificationItems(modifications[i], allMeterBills, tunings);
                            }

                            var measures = ReportServicesUtils.GetMeasures(repository, dataMeterId);
                            // Holds the items for each measure, in the same order as measures; the
                            // j-th entry is read with measures[j] in the row loop.
                            List<MeasureItem>[] measureItemsPerMeasure = new List<MeasureItem>[measures.Count];
                            MeasureResolver measureCalculatorTool =
                                new MeasureResolver(
                                    meterTouTypes
                                    , weatherDays.ToList()
                                    , meterTouTypes.Where(x => x.TouType == TouType.Consumption).Select(x => x.DisplayUnit).FirstOrDefault()
                                    , meterTouTypes.Where(x => x.TouType == TouType.Demand).Select(x => x.DisplayUnit).FirstOrDefault()
                                    , projectSettings.TemperatureUnit
                                    , meter.DegreeDaysCalculationMethod
                                    , meter.MaxDeltaTDemand ?? projectSettings.TuningMaxDeltaTDemand);
                            for (int i = 0; i < measures.Count; i++)
                            {
                                // Items for each measure are calculated against all bills and the
                                // pre-retrofit tunings.
                                measureItemsPerMeasure[i] = measureCalculatorTool.CalculateAllMeasureItems(measures[i], allMeterBills, tunings);
                            }

                            //**** dataset insert ****
                            var currentMeter = dataSet.Meter.AddMeterRow(dataMeterId, "Meter: " + flatConfigRow.MeterName, flatConfigRow.UtilityName, "(" + flatConfigRow.ConsumptionUnit + ")", "Area: " + flatConfigRow.AreaName, "Site: " + flatConfigRow.SiteName);
                            // The Meter row is committed before the bills; each Bill row below
                            // takes currentMeter as its parent.
                            dataSet.Meter.AcceptChanges();

                            // Rows are written for every bill in meterBills that has the value in
                            // question; IsBillIncluded only decided the two flags above. Index i
                            // reads the degree-day, variable and date lists built earlier.
                            for (int i = 0; i < meterBills.Count; ++i)
                            {
                                var bill = meterBills[i];
                                // Day count includes both ends: a bill from the 1st to the 30th
                                // gives a difference of 29 days, plus 1 makes 30.
                                int days = (int)(bill.EndDate - bill.StartDate).Days + 1;
                                
                                if (checkTot) // ENERGY
                                {
                                    if (bill.TotalConsumption.HasValue)
                                    {

                                        // One energy row per TOU period that has a consumption
                                        // tuning.
                                        foreach (KeyValuePair<TouPeriod, ReportServicesUtils.TuningDataBlock> tun in tuningsEnergyTuningDataBlocks)
                                        {
                                            // The baseload coefficient is per day. For example,
                                            // 12.5 over 30 days gives 375.
                                            double baseLoadCoef = tun.Value.BaseloadCoefficient;
                                            double baseLoad = baseLoadCoef * days;

                                            // Cooling and heating terms are zero when the tuning
                                            // has no such component; the degree-day dictionary is
                                            // read only when the flag is set.
                                            double coolingDDCoef = tun.Value.HasCooling ? tun.Value.CoolingCoefficient : 0;
                                            double coolingDDValue = tun.Value.HasCooling ? tuningsEnergyCoolingDegreedays[tun.Key][i] : 0;
                                            double coolingTotal = tun.Value.HasCooling ? coolingDDCoef * coolingDDValue : 0;

                                            double heatingDDCoef = tun.Value.HasHeating ? tun.Value.HeatingCoefficient : 0;
                                            double heatingDDValue = tun.Value.HasHeating ? tuningsEnergyHeatingDegreedays[tun.Key][i] : 0;
                                            double heatingTotal = tun.Value.HasHeating ? heatingDDCoef * heatingDDValue : 0;

                                            // Coefficient positions 0 to 2 pair with variable
                                            // slots 1 to 3. A missing coefficient gives 0, so that
                                            // term drops out even when a value exists.
                                            double var1Coef = tun.Value.VariableCoefficients.Count >= 1 ? tun.Value.VariableCoefficients[0] : 0;
                                            double var1Value = tuningsEnergyVariables1[tun.Key][i];
                                            double var1VarTotal = var1Coef * var1Value;

                                            double var2Coef = tun.Value.VariableCoefficients.Count >= 2 ? tun.Value.VariableCoefficients[1] : 0;
                                            double var2Value = tuningsEnergyVariables2[tun.Key][i];
                                            double var2VarTotal = var2Coef * var2Value;

                                            double var3Coef = tun.Value.VariableCoefficients.Count >= 3 ? tun.Value.VariableCoefficients[2] : 0;
                                            double var3Value = tuningsEnergyVariables3[tun.Key][i];
                                            double var3VarTotal = var3Coef * var3Value;

                                            // Tuned total. For example, baseload 375, plus heating
                                            // at 2.0 times 150 (300), with no cooling or
                                            // variables, gives 675.
                                            double tunTotal = baseLoad + heatingTotal + coolingTotal + var1VarTotal + var2VarTotal + var3VarTotal;
                                            double resTotal = tunTotal;

                                            if (modifications.Count > 0)
                                            {
                                                // ApplyModifications starts from tunTotal and
                                                // sets resTotal through out. modTotal therefore
                                                // holds only the change it made.
                                                modificationsCalculatorTool.ApplyModifications(modifications.ToList(), modificationItemsPerModification, billsOfTheMeter[i], tunTotal, out resTotal, TouType.Consumption, tun.Key);
                                            }

                                            // When there are no modifications, resTotal equals
                                            // tunTotal and modTotal is 0.
                                            double modTotal = resTotal - tunTotal;

                                            double total = resTotal;
                                            if (measures.Count > 0)
                                            {
                                                // Measures are applied one after another onto a
                                                // running total, so each measure's daily base
                                                // includes the effect of the ones before it.
                                                for (int j = 0; j < measures.Count; ++j)
                                                {
                                                    // Daily base from the running total. For example,
                                                    // 600 over 30 days gives 20 per day; a multiplier of
                                                    // -10 over 30 intersect days adds 20 × 30 × -0.1 =
                                                    // -60, leaving 540, and the next measure then starts
                                                    // from 18 per day.
                                                    double baseForMeasures = total / days;
                                                    IList<double> intersectRawValues = null;
                                                    IList<double> intersectDayValues = null;
                                                    // Returns the measure's items that overlap this
                                                    // bill, with raw and day values at the same
                                                    // positions as the items.
                                                    var currentMeasureItems = measureCalculatorTool.GetIntersectMeasureItems(measures[j], billsOfTheMeter[i].StartDate, billsOfTheMeter[i].EndDate, measureItemsPerMeasure[j], out intersectRawValues, out intersectDayValues);

                                                    for (int k = 0; k < currentMeasureItems.Count; k++)
                                                    {
                                                        var currentMeasureItem = currentMeasureItems[k];
                                                        if(currentMeasureItem.MeasureItemsData.Any(m => m.TouType == TouType.Consumption))
                                                        { // the intersect happens on all touTypes, but the sum happens only for the totalTou; if not, the behavior is not defined
                                                            // The multiplier is a percentage, so it is divided
                                                            // by 100.
                                                            double coef = currentMeasureItem.GetMultiplier(TouType.Consumption, tun.Key) / 100.0;                                                        
                                                            // The offset is prorated by the share of the item's
                                                            // raw span that falls inside this bill: an offset of
                                                            // 100, raw 50 and day 10 gives 20. With raw 0 or
                                                            // less, no offset is added and no division happens.
                                                            double offset = intersectRawValues[k] > 0 ? currentMeasureItem.GetOffset(TouType.Consumption, tun.Key) / intersectRawValues[k] * intersectDayValues[k] : 0;
                                                            total += (baseForMeasures * intersectDayValues[k] * coef) + offset;
                                                        }
                                                    }
                                                }
                                            }

                                            // Net change made by all measures over the modified
                                            // total.
                                            double measuresTotal = total - resTotal;

                                            // Row label, for example "Qty " plus the period name.
                                            // The row holds the bill's day count and every term
                                            // above, and ends with the measured consumption
                                            // converted by the meter's consumption unit
                                            // multiplier.
                                            string typeAVar = "Qty " + tun.Key.ToString();
                                            //**** dataset insert **** 
                                            dataSet.Bill.AddBillRow(currentMeter, "End date: " + bill.EndDate.ToShortDateString(), typeAVar, flatConfigRow.ConsumptionUnit, days, baseLoadCoef, baseLoad, heatingDDCoef, heatingDDValue, heatingTotal, coolingDDCoef, coolingDDValue, coolingTotal, var1Coef, var1Value, var1VarTotal, var2Coef, var2Value, var2VarTotal, var3Coef, var3Value, var3VarTotal, tunTotal, modTotal, resTotal, measuresTotal, total, UnitConversionHelpers.ConvertToDisplay(bill.TotalConsumption.Value, flatConfigRow.ConsumptionUnitMultiplier));
                                        }
                                    }
                                }

                                // Demand rows use the same steps, reading the demand dictionaries
                                // and the bill's max demand.
                                if (checkMax) // DEMAND
                                {
                                    if (bill.MaxDemand.HasValue)
                                    {
                                        foreach (KeyValuePair<TouPeriod, ReportServicesUtils.TuningDataBlock> tun in tuningsDemandTuningDataBlocks)
                                        {
                                            double baseLoadCoef = tun.Value.BaseloadCoefficient;
                                            // The demand baseload is the coefficient itself, with
                                            // no multiplication by days.
                                            double baseLoad = baseLoadCoef;

                                            double coolingDDCoef = tun.Value.HasCooling ? tun.Value.CoolingCoefficient : 0;
                                            double coolingDDValue = tun.Value.HasCooling ? tuningsDemandCoolingDegreedays[tun.Key][i] : 0;
                                            double coolingTotal = tun.Value.HasCooling ? coolingDDCoef * coolingDDValue : 0;

                                            double heatingDDCoef = tun.Value.HasHeating ? tun.Value.HeatingCoefficient : 0;
                                            double heatingDDValue = tun.Value.HasHeating ? tuningsDemandHeatingDegreedays[tun.Key][i] : 0;
                                            double heatingTotal = tun.Value.HasHeating ? heatingDDCoef * heatingDDValue : 0;

                                            double var1Coef = tun.Value.VariableCoefficients.Count >= 1 ? tun.Value.VariableCoefficients[0] : 0;
                                            double var1Value = tuningsDemandVariables1[tun.Key][i];
                                            double var1VarTotal = var1Coef * var1Value;

                                            double var2Coef = tun.Value.VariableCoefficients.Count >= 2 ? tun.Value.VariableCoefficients[1] : 0;
                                            double var2Value = tuningsDemandVariables2[tun.Key][i];
                                            double var2VarTotal = var2Coef * var2Value;

                                            double var3Coef = tun.Value.VariableCoefficients.Count >= 3 ? tun.Value.VariableCoefficients[2] : 0;
                                            double var3Value = tuningsDemandVariables3[tun.Key][i];
                                            double var3VarTotal = var3Coef * var3Value;

                                            double tunTotal = baseLoad + heatingTotal + coolingTotal + var1VarTotal + var2VarTotal + var3VarTotal;
                                            double resTotal = tunTotal;

                                            if (modifications.Count > 0)
                                            {
                                                // Modifications are applied for demand and this TOU
                                                // period; modTotal again holds only their change.
                                                modificationsCalculatorTool.ApplyModifications(modifications.ToList(), modificationItemsPerModification, billsOfTheMeter[i], tunTotal, out resTotal, TouType.Demand, tun.Key);
                                            }

                                            double modTotal = resTotal - tunTotal;

                                            double total = resTotal;
                                            if (measures.Count > 0)
                                            {
                                                for (int j = 0; j < measures.Count; ++j)
                                                {
                                                    // Demand measures still spread the running total per
                                                    // day using the bill's day count, even though the
                                                    // baseload did not use days.
                                                    double baseForMeasures = total / days;

                                                    IList<double> intersectRawValues = null;
                                                    IList<double> intersectDayValues = null;
                                                    var currentMeasureItems = measureCalculatorTool.GetIntersectMeasureItems(measures[j], billsOfTheMeter[i].StartDate, billsOfTheMeter[i].EndDate, measureItemsPerMeasure[j], out intersectRawValues, out intersectDayValues);

                                                    for (int k = 0; k < currentMeasureItems.Count; k++)
                                                    {
                                                        var currentMeasureItem = currentMeasureItems[k];
                                                        if (currentMeasureItem.MeasureItemsData.Any(m => m.TouType == TouType.Demand))
                                                        {
                                                            double coef = currentMeasureItem.GetMultiplier(TouType.Demand, tun.Key) / 100.0;
                                                            // Same proration as for energy: no offset is added
                                                            // when the raw value is 0 or less.
                                                            double offset =  intersectRawValues[k] > 0 ? currentMeasureItem.GetOffset(TouType.Demand, tun.Key) /intersectRawValues[k] * intersectDayValues[k] : 0 ;
                                                            total += (baseForMeasures * intersectDayValues[k] * coef) + offset;
                                                        }
                                                    }
                                                }
                                            }

                                            double measuresTotal = total - resTotal;

                                            // Demand row labelled "Dmd " plus the period, with 1
                                            // in the day-count column and the measured max demand
                                            // converted by the demand unit multiplier.
                                            string typeAVar = "Dmd " + tun.Key.ToString();
                                            //**** dataset insert ****                    
                                            dataSet.Bill.AddBillRow(currentMeter, "End date: " + bill.EndDate.ToShortDateString(), typeAVar, flatConfigRow.DemandUnit, 1, baseLoadCoef, baseLoad, heatingDDCoef, heatingDDValue, heatingTotal, coolingDDCoef, coolingDDValue, coolingTotal, var1Coef, var1Value, var1VarTotal, var2Coef, var2Value, var2VarTotal, var3Coef, var3Value, var3VarTotal, tunTotal, modTotal, resTotal, measuresTotal, total, UnitConversionHelpers.ConvertToDisplay(bill.MaxDemand.Value, flatConfigRow.DemandUnitMultiplier));
                                        }
                                    }
                                }
                            }
                            // All of this meter's Bill rows are committed once its bills have been
                            // written.
                            dataSet.Bill.AcceptChanges();
                        }
                    }
                }
            }
            // If no meter qualified, the dataset holds only the properties row.
            return response;
        }
    }
}
