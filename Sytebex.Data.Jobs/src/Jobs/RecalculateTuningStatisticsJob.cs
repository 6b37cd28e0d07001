/*
 * Recomputes the fit statistics of one meter's tunings and derives the meter's status from them.
 * ExecuteInner opens a session and loads the meter's tunings, its bills in EndDate order, its TOU
 * types, the project settings and weather days into fields, then calls RefreshStatistcs. For each
 * open tuning of a meter whose tuning is not closed, RefreshStatistcs builds fitline values
 * (CalculateFitlineValues, which refits coefficients through RecalculateRegressionCoefficients and
 * may shift them using GetZeroBiasAdjustValue), turns them into baseline values with the meter's
 * modifications (CalculateBaselineValues), and stores CVRMSE, R2, bias and SSE. The helpers share
 * these fields and the open session, so they only work inside ExecuteInner after the loads.
 * Per-bill lists are indexed by a bill's position in the EndDate-ordered bill list, and when
 * status bits other than Inactive change, the meter is saved and a MeterStatusChanged message is
 * sent.
 */
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Modifications;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Database;
using Sytebex.Data.Message;
using static Sytebex.Data.Messages;
using Sytebex.Data.Model;
using Newtonsoft.Json;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using NHibernate.Transform;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Sytebex.Data.Jobs
{
    public class RecalculateTuningStatisticsJob : RecalculateJob<Meter>
    {
        private readonly long meterId;

        /// <summary>
        /// Opened by ExecuteInner and disposed when it returns; every helper below queries and
        /// saves through it, so none of them can run outside that using block.
        /// </summary>
        private ISession session;

        private ProjectSettings projectSettings;

        private Meter meter;

        private IList<Tuning> tunings;

        /// <summary>
        /// Bills of the meter sorted by EndDate; a bill's index here is the row used by the
        /// degree-day, variable, fitline and baseline lists, so all of those must be built from
        /// this same list.
        /// </summary>
        private IList<Bill> bills;

        private IList<MeterTouType> meterTouTypes;

        /// <summary>
        /// Weather days of the site's weather, sorted by Date, used for degree days and by the
        /// modification resolver.
        /// </summary>
        private IList<WeatherDay> weatherDays;

        /// <summary>
        /// Registers the job with the base as a Meter job for the given id; priority and
        /// skipCalculated are passed through unchanged.
        /// </summary>
        public RecalculateTuningStatisticsJob(long _meterId, PriorityType priority = PriorityType.Normal, bool skipCalculated = false)
            : base(DataObjectType.Meter, _meterId, priority, skipCalculated)
        {
            meterId = _meterId;
        }

        protected override void ExecuteInner(ExecutionContext context)
        {
            // The timing covers loading and recalculation, and it is printed only when a meter is
            // found.
            var stopwatch = Stopwatch.StartNew();
            using (session = context.Database.SessionFactory.OpenSession(context.Connection))
            {
                meter = session.Load<Meter>(meterId);

                if (meter != null)
                {
                    // Inactive is split off so that it survives the recalculation: status keeps
                    // only that bit, oldStatus keeps all other bits, and only oldStatus is
                    // compared with the new status.
                    var status = meter.Status & Status.Inactive;
                    var oldStatus = meter.Status & ~Status.Inactive;

                    tunings = session.QueryOver<Tuning>()
                        .Where(x => x.Meter.Id == meterId)
                        .Fetch(x => x.TuningEquationMembers)
                        .Eager
                        .TransformUsing(Transformers.DistinctRootEntity)
                        .List();

                    // Bills are ordered by EndDate ascending, and DistinctRootEntity returns each
                    // bill once despite the BillItems join; this order fixes the bill windows in
                    // RefreshStatistcs and every per-bill index.
                    bills = session.QueryOver<Bill>()
                        .Where(x => x.Meter.Id == meterId)
                        .OrderBy(x => x.EndDate)
                        .Asc
                        .Left
                        .JoinQueryOver<BillItem>(x => x.BillItems)
                        .TransformUsing(Transformers.DistinctRootEntity)
                        .OrderBy(x => x.TouType)
                        .Asc
                        .List();

                    meterTouTypes = session.QueryOver<MeterTouType>()
                        .Where(m => m.Meter.Id == meterId)
                        .TransformUsing(Transformers.DistinctRootEntity)
                        .List();

                    // SingleOrDefault throws if more than one ProjectSettings row exists.
                    projectSettings = session.Query<ProjectSettings>().SingleOrDefault();

                    // The id is null when the site has no weather.
                    var localWeatherId = meter.Area.Site.Weather?.Id;
                    weatherDays = session.QueryOver<WeatherDay>()
                        .Where(x => x.Weather.Id == localWeatherId)
                        .OrderBy(x => x.Date)
                        .Asc
                        .List();

                    var newStatus = RefreshStatistcs();

                    // Example: an old status of Tuned|BillMatch with Inactive set and a new status
                    // of Tuned differ, so the meter is saved as Tuned|Inactive.
                    if (oldStatus != newStatus)
                    {
                        meter.Status = newStatus | status;
                        session.Save(meter);
                        session.Flush();
                        // The message carries the combined status, Inactive bit included, after
                        // the flush has written it.
                        Event.MeterStatusChanged.Send(new MeterStatusChangedMessage
                        {
                            MeterId = meterId,
                            Status = meter.Status
                        });
                    }

                    stopwatch.Stop();
                    Console.WriteLine("Tunings of meter {0}(MeterId = {1}) processed in {2} ms", meter.Name, meterId, stopwatch.Elapsed.TotalMilliseconds);
                }
            }

            // When the meter is null, the stopwatch is still running here and is stopped without
            // printing.
            if (stopwatch.IsRunning)
            {
                stopwatch.Stop();
            }
        }

        public override String ToString()
        {
            return string.Format("Recalculate tunings of meter Id={0}", meterId);
        }

        /// <summary>
        /// Starts from Unknown and adds Tuned when every open tuning passes the CVRMSE, R2 and bias
        /// checks, and BillMatch when automatic modifications exist; tuning statistics are written
        /// as a side effect.
        /// </summary>
        private Status RefreshStatistcs()
        {
            var status = Status.Unknown;

            if (!bills.Any())
            {
                // A meter without bills reports only New; no tuning statistics are touched.
                status = Status.New;
            }
            else
            {
                status = Status.Unknown;
                bool isValidFitline = true;

                if (!meter.IsTuningClosed)
                {
                    foreach (var tuning in tunings.Where(x => !x.TuningClosed))
                    {
                        // PreRetrofit tunings use the first tuning window of the meter, and all other
                        // tunings use the second. Start numbers are 1-based: a start of 1 and a
                        // count of 12 take the first 12 bills by EndDate.
                        var includedBillIds = tuning.TuningType == TuningType.PreRetrofit ?
                                bills.Skip(meter.TuningStartBillNumber - 1).Take(meter.TuningNumberOfBills)
                                    .Select(x => x.Id) :
                                bills.Skip(meter.Tuning2StartBillNumber - 1).Take(meter.Tuning2NumberOfBills)
                                    .Select(x => x.Id);

                        // unit is null when no MeterTouType matches the tuning's TOU type, and
                        // SingleOrDefault throws if more than one matches.
                        var unit = meterTouTypes?.SingleOrDefault(x => x.TouType == tuning.TouType)?.DisplayUnit;

                        // m is the Heating member's balance point and m0 is the Cooling member's;
                        // a missing member gives 0.
                        double m = tuning.TuningEquationMembers.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating)?.BalancePoint ?? 0d;
                        double m0 = tuning.TuningEquationMembers.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling)?.BalancePoint ?? 0d;

                        IList<double> heating;
                        IList<double> cooling;
                        // Yields one degree-day value per bill in bill order; a null
                        // MaxDeltaTDemand on the meter falls back to the project setting.
                        TuningCalculator.CalculateDegreeDays(bills, weatherDays, m, m0, out cooling, out heating, meter.DegreeDaysCalculationMethod, meter.MaxDeltaTDemand ?? projectSettings.TuningMaxDeltaTDemand, tuning.TouType);

                        // ExcludedBillsJson holds a JSON array of bill ids, and null or empty
                        // means no bill is excluded. Example: window ids 10 to 14 with 12 excluded
                        // leave four ids.
                        var excluded = !string.IsNullOrEmpty(tuning.ExcludedBillsJson) ? JsonConvert.DeserializeObject<List<long>>(tuning.ExcludedBillsJson) : new List<long>();

                        var includedBillIds2 = includedBillIds.Where(x => !excluded.Contains(x)).ToList();

                        // Every result array has one slot per included bill, and all of them stay
                        // zero when CalculateBaselineValues returns false.
                        int k = includedBillIds2.Count;
                        var billUsages = new double[k];
                        var fitlineValues2 = new double[k];
                        var baselineValues2 = new double[k];
                        var billUsagesPerDay = new double[k];
                        var fitlineValuesPerDay = new double[k];
                        // Fitline values cover every bill, not only the included ones, and are
                        // picked out by bill position below.
                        var fitlineValues = CalculateFitlineValues(tuning, includedBillIds2, cooling, heating, unit);

                        IList<double> baselineValues;
                        if (CalculateBaselineValues(out baselineValues, fitlineValues, tuning))
                        {
                            int i = 0;
                            // bills.Where keeps EndDate order, so i follows bill order rather than
                            // the order of includedBillIds2, while j is the bill's position in the
                            // full list.
                            foreach (var bill in bills.Where(x => includedBillIds2.Contains(x.Id)))
                            {
                                var j = bills.IndexOf(bill);
                                double days = GetDays(bill, tuning.TouType);


                                billUsages[i] = bill.GetUsage(tuning.TouType, tuning.TouPeriod).GetValueOrDefault().ConvertTo(unit);
                                fitlineValues2[i] = fitlineValues[j];
                                baselineValues2[i] = baselineValues[j];

                                // Per-day values divide by GetDays: a 31-day consumption bill of
                                // 310 gives 10 per day, while a Demand bill divides by 1.
                                billUsagesPerDay[i] = billUsages[i] / days;
                                fitlineValuesPerDay[i] = fitlineValues[j] / days;

                                i++;
                            }
                        }

                        // An average is NaN only when no bill is included, because zero-filled
                        // arrays still average to 0. Example: usages of 300, 310 and 290 give an
                        // ESav of 300.
                        double ESav = billUsages.Any() ? billUsages.Average() : double.NaN;
                        double ESgp = billUsagesPerDay.Any() ? billUsagesPerDay.Average() : double.NaN;

                        var calculationKind = TuningCalculator.CalculationKind;
                        // Degrees of freedom are the absolute gap between bill count and member
                        // count: 12 bills and 3 members give 9.
                        var dof = Math.Abs(includedBillIds2.Count - tuning.TuningEquationMembers.Count);
                        var rmse = TuningCalculator.CalculateRmse(billUsagesPerDay, fitlineValuesPerDay, dof);

                        var oldCvrmse = tuning.Cvrmse;
                        // CVRMSE compares usage with baseline values using n-1, so 12 included
                        // bills give 11, while R2 below uses the per-day usage and fitline values.
                        tuning.Cvrmse = TuningCalculator.CalculateCVRMSE(billUsages, baselineValues2, includedBillIds2.Count - 1);
                        var oldR2 = tuning.R2;
                        tuning.R2 = TuningCalculator.CalculateR2(billUsagesPerDay, fitlineValuesPerDay);
                        var oldBias = tuning.Bias;
                        tuning.Bias = TuningCalculator.CalculateBias(billUsages, baselineValues2, fitlineValues2);
                        var oldSSE = tuning.SSE;
                        // SSE scales CVRMSE by the mean bill usage: 0.1 and 300 give 30.
                        tuning.SSE = tuning.Cvrmse * ESav;

                        // Thresholds come from project settings, and the R2 check also depends on
                        // whether the tuning is manual.
                        var isCvrmsAcceptable = TuningValidator.IsCvrmseAcceptable(tuning.Cvrmse, projectSettings.TuningPrefCvrmse);
                        var isR2Acceptable = TuningValidator.IsR2Acceptable(tuning.R2, projectSettings.TuningPrefR2, tuning.IsManual);
                        var isBiasAcceptable = TuningValidator.IsBiasAcceptable(tuning.Bias, projectSettings.TuningPrefMeanBias);

                        // A single failing tuning marks the whole meter's fitline invalid. A meter
                        // with closed tunings, or with no open tunings, keeps Tuned.
                        isValidFitline = isValidFitline && isCvrmsAcceptable && isR2Acceptable && isBiasAcceptable;


                        if (oldCvrmse != tuning.Cvrmse || oldR2 != tuning.R2 || oldBias != tuning.Bias || oldSSE != tuning.SSE)
                        {
                            session.Save(tuning);
                            session.Flush();
                        }
                    }
                }

                if (isValidFitline)
                {
                    status |= Status.Tuned;
                }
                // BillMatch is set whenever the meter has any AutomaticAbsolute or AutomaticFractional
                // modification, regardless of tuning type or fit validity.
                if (session.QueryOver<Modification>().Where(x => x.Meter.Id == meterId && (x.ModificationType == ModificationKind.AutomaticAbsolute || x.ModificationType == ModificationKind.AutomaticFractional)).RowCount() > 0)
                {
                    status |= Status.BillMatch;
                }
            }

            return status;
        }

        /// <summary>
        /// Returns one fitline value per bill in bill order. It loads readings for Variable
        /// members, refits coefficients for automatic tunings, builds a bills-by-members matrix and
        /// passes it with the coefficients to TuningCalculator.CalculateFitline. Without bills or
        /// members it returns zeros of length bills.Count, and coefficients and the bias adjustment
        /// are saved as a side effect.
        /// </summary>
        private IList<double> CalculateFitlineValues(Tuning tuning, IList<long> includedBillIds, IList<double> heating, IList<double> cooling, Unit displayUnit)
        {
            IList<TuningEquationMember> equationMembers = tuning.TuningEquationMembers.ToList();
            if (bills.Any() & equationMembers.Any())
            {
                var variableBillValues = new Dictionary<long, IList<double>>();
                double[,] b;

                foreach (var equationMember in equationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable))
                {
                    if (equationMember.Variable != null)
                    {
                        Variable variable = null;
                        VariableDefinition variableDefinition = null;
                        VariableRegister variableRegisterItems = null;
                        VariableAdjustment variableAdjustments = null;

                        // Loads the variable with its adjustments, definition and register items
                        // joined; DistinctRootEntity collapses the joined rows so that
                        // SingleOrDefault sees one variable.
                        Variable variableRegisterData = session
                            .QueryOver<Variable>(() => variable)
                            .Where(x => x.Id == equationMember.Variable.Id)
                            .Left.JoinAlias(() => variable.VariableAdjustments, () => variableAdjustments)
                            .Left.JoinAlias(() => variable.VariableDefinition, () => variableDefinition)
                            .Left.JoinAlias(() => variableDefinition.VariableRegisterItems, () => variableRegisterItems)
                            .TransformUsing(Transformers.DistinctRootEntity)
                            .SingleOrDefault();

                        var variableRegisterItems2 = variableRegisterData.VariableRegisterItems;
                        // Variable readings are sorted by EndDate so that they can be allocated
                        // across bills in order. The last flag selects daily allocation when the
                        // tuning is a Demand tuning.
                        var regNineCoolingValues = TuningCalculator.CalculateVariables(bills, variableRegisterItems2.OrderBy(x => x.EndDate).ToList(), variableRegisterData.FirstReadingStartDate, tuning.TouType == TouType.Demand);

                        // Add rejects a repeated key, so two Variable members of one tuning cannot
                        // point at the same variable.
                        variableBillValues.Add(variableRegisterData.Id, regNineCoolingValues);
                    }
                }

                // Called from RefreshStatistcs, only the IsManual check can fail here, since only
                // open tunings of open meters are passed in.
                if (!meter.IsTuningClosed && !tuning.IsManual && !tuning.TuningClosed)
                {
                    RecalculateRegressionCoefficients(tuning, equationMembers, includedBillIds, heating, cooling, variableBillValues, displayUnit);
                }
                
                // Rows are bills and columns are equation members. The Baseload column holds the
                // day count and the other columns hold per-bill totals, whereas
                // RecalculateRegressionCoefficients fits on per-day values.
                b = new double[bills.Count, equationMembers.Count];

                for (var j = 0; j < bills.Count; j++)
                {
                    for (var j2 = 0; j2 < equationMembers.Count; j2++)
                    {
                        if (equationMembers[j2].TuningEquationMemberKind == TuningEquationMemberKind.Baseload)
                        {
                            b[j, j2] = GetDays(bills[j], tuning.TouType);
                        }
                        else if (equationMembers[j2].TuningEquationMemberKind == TuningEquationMemberKind.Heating)
                        {
                            // The same temperature multiplier is applied as in the refit, so the
                            // stored coefficients match this column.
                            b[j, j2] = heating[j].ConvertToDisplay(projectSettings.TemperatureUnit.Multiplier);
                        }
                        else if (equationMembers[j2].TuningEquationMemberKind == TuningEquationMemberKind.Cooling)
                        {
                            b[j, j2] = cooling[j].ConvertToDisplay(projectSettings.TemperatureUnit.Multiplier);
                        }
                        else if (equationMembers[j2].TuningEquationMemberKind == TuningEquationMemberKind.Variable && equationMembers[j2].Variable != null)
                        {
                            // Variable values are keyed by variable Id and indexed by bill
                            // position. A Variable member whose Variable is null gets no entry
                            // there and takes 0 below.
                            b[j, j2] = variableBillValues[equationMembers[j2].Variable.Id][j];
                        }
                        else
                        {
                            b[j, j2] = 0;
                        }
                    }
                }

                // a holds the stored coefficients in member order, including any just refitted
                // above.
                var a = new double[equationMembers.Count];
                for (var j3 = 0; j3 < equationMembers.Count; j3++)
                {
                    a[j3] = equationMembers[j3].RegressionCoefficient;
                }

                var fitlineValues = TuningCalculator.CalculateFitline(b, a);

                // The zero-bias shift applies only to automatic tunings, and only when the project
                // asks for zero NMBE.
                if (!tuning.IsManual && projectSettings.TuningPrefZeroNMBE)
                {
                    var biasValue = GetZeroBiasAdjustValue(tuning, fitlineValues, includedBillIds, displayUnit);
                    // Shifts that round to 0.0001 or less at 4 places are ignored: 0.00004 rounds
                    // to 0 and is skipped, while 0.5 is applied.
                    if (!double.IsNaN(biasValue) && Math.Abs(Math.Round(biasValue, 4)) > 0.0001)
                    {
                        // The shift goes on the first member only. a[0] is rebuilt from the stored
                        // coefficient, so repeated runs do not stack earlier shifts.
                        equationMembers[0].BiasAdjustValue = biasValue;
                        session.Save(equationMembers[0]);
                        session.Flush();
                        a[0] = equationMembers[0].RegressionCoefficient + biasValue;
                        fitlineValues = TuningCalculator.CalculateFitline(b, a);
                    }
                }

                return fitlineValues;
            }
            return new double[bills.Count];
        }

        /// <summary>
        /// Fits new coefficients by regressing the per-day usage of the included bills on per-day
        /// regressors, then saves them to the members. Row j follows the order of includedBillIds,
        /// while j2 is the bill's position used to read the degree-day and variable lists; an id
        /// with no matching bill leaves a zero row.
        /// </summary>
        private void RecalculateRegressionCoefficients(Tuning tuning,
                                                       IList<TuningEquationMember> equationMembers,
                                                       IList<long> includedBillIds,
                                                       IList<double> heating,
                                                       IList<double> cooling,
                                                       Dictionary<long, IList<double>> variableBillValues,
                                                       Unit displayUnit)
        {
            var c = new double[equationMembers.Count];
            double[] Y = new double[includedBillIds.Count];
            var X = new double[includedBillIds.Count, equationMembers.Count];

            for (var j = 0; j < includedBillIds.Count; j++)
            {
                var bill = bills.FirstOrDefault(x => x.Id == includedBillIds[j]);
                if (bill != null)
                {
                    var j2 = bills.IndexOf(bill);
                    double days = GetDays(bill, tuning.TouType);
                    // Usage is converted to the display unit and divided by days, so 310 over a
                    // 31-day bill gives 10.
                    Y[j] = bill.GetUsage(tuning.TouType, tuning.TouPeriod).GetValueOrDefault().ConvertTo(displayUnit) / days;
                    for (var j3 = 0; j3 < equationMembers.Count; j3++)
                    {
                        if (equationMembers[j3].TuningEquationMemberKind == TuningEquationMemberKind.Baseload)
                        {
                            // A Baseload member is the constant term of the per-day model, so its
                            // regressor is 1 on every row.
                            X[j, j3] = 1;
                        }
                        else if (equationMembers[j3].TuningEquationMemberKind == TuningEquationMemberKind.Heating)
                        {
                            X[j, j3] = heating[j2].ConvertToDisplay(projectSettings.TemperatureUnit.Multiplier) / days;
                        }
                        else if (equationMembers[j3].TuningEquationMemberKind == TuningEquationMemberKind.Cooling)
                        {
                            X[j, j3] = cooling[j2].ConvertToDisplay(projectSettings.TemperatureUnit.Multiplier) / days;
                        }
                        else if (equationMembers[j3].TuningEquationMemberKind == TuningEquationMemberKind.Variable && equationMembers[j3].Variable != null)
                        {
                            // Needs the entry that CalculateFitlineValues adds to
                            // variableBillValues before it calls this method.
                            X[j, j3] = variableBillValues[equationMembers[j3].Variable.Id][j2] / days;
                        }
                        else
                        {
                            X[j, j3] = 0;
                        }
                    }
                }
            }

            // The columns listed in zeroColumns are taken out before fitting.
            // RestoreUnusedCoefficients must bring c back to one entry per member, because the
            // loop below reads c[j] for each member.
            var zeroColumns = TuningCalculator.ReleaseZeroColumns(X, out X);

            c = TuningCalculator.CalculateCoefficients(Y, X);

            if (TuningCalculator.CalculationKind == TuningCalculationKind.DivideByDays)
            {
                var dailyFactor = TuningCalculator.CalculateDailyFactor(c, Y, X);
                // In DivideByDays mode, the daily correction is folded into the first
                // coefficient, which the code treats as the intercept.
                c[0] += dailyFactor;
            }

            c = TuningCalculator.RestoreUnusedCoefficients(c, zeroColumns);

            // Members are saved one by one and flushed once at the end.
            for (var j = 0; j < equationMembers.Count; j++)
            {
                var member = equationMembers[j];
                member.RegressionCoefficient = c[j];
                session.Save(member);
            }
            session.Flush();
        }

        /// <summary>
        /// Returns the per-day gap between total actual usage and total fitline value over the
        /// included bills, with days summed from bill.GetDays(). Example: usage of 3100 and fitline
        /// of 3007 over 93 days give 1.0. An id with no bill adds zero to both sums and no days.
        /// </summary>
        private double GetZeroBiasAdjustValue(Tuning tuning, double[] fitlineValues, IList<long> includedBillIds, Unit displayUnit)
        {
            var billUsages = new double[includedBillIds.Count];
            var fitlineValues2 = new double[includedBillIds.Count];
            var days = 0;

            for (var j = 0; j < includedBillIds.Count; j++)
            {
                var bill = bills.FirstOrDefault(x => x.Id == includedBillIds[j]);
                if (bill == null)
                {
                    billUsages[j] = 0;
                    fitlineValues2[j] = 0;
                }
                else
                {
                    billUsages[j] = bill.GetUsage(tuning.TouType, tuning.TouPeriod).GetValueOrDefault().ConvertTo(displayUnit);
                    fitlineValues2[j] = fitlineValues[bills.IndexOf(bill)];
                    days += bill.GetDays();
                }
            }

            var totalBillUsage = billUsages.Sum();
            var totalFitlineValue = fitlineValues2.Sum();

            // days is an int, but the division is done in double because the numerator is a
            // double.
            return (totalBillUsage - totalFitlineValue) / days;
        }
        
        /// <summary>
        /// Turns fitline values into baseline values by applying, bill by bill, the meter's
        /// modifications of the tuning's type. It returns false and leaves all-zero baselines when
        /// there are no bills or no equation members, and RefreshStatistcs then skips filling its
        /// arrays.
        /// </summary>
        private bool CalculateBaselineValues(out IList<double> baselineValues, IList<double> fitlineValues, Tuning tuning)
        {            
            var equationMembers = tuning.TuningEquationMembers.ToList();
            baselineValues = new double[fitlineValues.Count];

            if (bills.Any() & equationMembers.Any())
            {
                var modifications = session.QueryOver<Modification>()
                    .Where(m => m.Meter.Id == meterId && m.TuningType == tuning.TuningType)
                    .Fetch(x => x.ModificationItems)
                    .Eager
                    .TransformUsing(Transformers.DistinctRootEntity)
                    .List();

                var modificationResolver = new ModificationResolver(meter.MeterTouTypes.Values.ToList(),
                                                                    weatherDays.ToList(),
                                                                    projectSettings.TemperatureUnit,
                                                                    meter.DegreeDaysCalculationMethod,
                                                                    meter.MaxDeltaTDemand ?? projectSettings.TuningMaxDeltaTDemand,
                                                                    meter.IsTuneBySumTou,
                                                                    projectSettings.IsImportedFromMetrix);

                var allItems = new List<ModificationItem>[modifications.Count];

                for (int i = 0; i < modifications.Count; i++)
                {
                    // Each modification's items are computed once over all bills for this tuning
                    // and reused for every bill below; allItems[i] pairs with modifications[i].
                    allItems[i] = modificationResolver.CalculateAllModificationItems(modifications[i], bills.ToList(), new List<Tuning> { tuning });
                }

                // Fitline positions match bill positions, since fitline values hold one entry per
                // bill, so bills[i] is the bill for fitlineValues[i].
                for (int i = 0; i < fitlineValues.Count; i++)
                {
                    double baselineValue;
                    modificationResolver.ApplyModifications(
                        modifications.ToList(), allItems, bills[i],
                        fitlineValues[i], out baselineValue, tuning.TouType,
                        tuning.TouPeriod);
                    baselineValues[i] = baselineValue;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Gives the day weight of a bill. Consumption bills count both the start and end dates, so Jan
        /// 1 to Jan 31 gives 31 days. Demand tuning counts each bill as 1 day, and any other TOU
        /// type gives 0.
        /// </summary>
        private double GetDays(Bill bill, TouType touType)
        {
            if (touType == TouType.Consumption)
            {
                return (bill.EndDate - bill.StartDate).TotalDays + 1;
            }
            else if (touType == TouType.Demand)
            {
                return 1;
            }

            return 0.0;
        }
    }
}
