/*
 * Searches for the regression that best fits bill consumption against bill days, heating and
 * cooling degree days and optional extra variables. ResolveTuning stores the inputs in fields,
 * starts a progress timer and calls TuneAllVariables, which walks every subset of the variables.
 * For each subset, TuneAllTemperatures fits heating-only, cooling-only and combined models over a
 * grid of balance points. Each fit passes through CalculateCompleteTunig and EvaluateTuning, which
 * keep the best candidate in BestTuning and set IsResolved once one passes every validator. When
 * bill override is on and nothing is resolved yet, TuneBillsVariations repeatedly drops the
 * worst-fitting bill and tunes again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Tuning
{
    public class AutoTuning
    {
        private AutoTuneParameters _tuneParameters;
        private Unit _temperatureUnit;
        private bool _MaxDeltaTDemand;
        private DDCalculationMethod _DDCalculationMethod;
        /// <summary>
        /// Bounds of the balance-point grid; the loops treat these values as Fahrenheit before
        /// converting them for storage and display.
        /// </summary>
        private int _tuneTemperatureFrom;
        private int _tuneTemperatureTo;
        private IList<Bill> _allBills;
        /// <summary>
        /// Must line up by index with _allBills, because getUsedBills removes a bill and the value
        /// at that bill's position together.
        /// </summary>
        private double[] _allSourceValues;
        private IDictionary<long, Variable> _allVariables;
        /// <summary>
        /// The variable subset currently being tuned; it is rebuilt for each combination and read
        /// by TuneAllTemperatures and GetTuningResults.
        /// </summary>
        private IDictionary<long, Variable> _usedVariables;
        private IList<WeatherDay> _allWeatherDays;

        /// <summary>
        /// When true, the caller's exclusion list is ignored and the bill-dropping search in
        /// TuneBillsVariations is enabled.
        /// </summary>
        private bool _overrideBillSelection;
        private List<long> _initiallyExcludedBills;

        /// <summary>
        /// Upper limit on how many bills TuneBillsVariations may exclude.
        /// </summary>
        private int _maxBillToExclude;

        /// <summary>
        /// Progress counters: the total is estimated up front and the calculated count rises by one
        /// for each model evaluated or skipped; the timer callback reads both from another thread.
        /// </summary>
        private int TotalCombinationsCount;
        private int CalculatedCombinationsCount;
        private IProgress _progress;
        private CancellationToken _token;
        private Timer _timer;
        /// <summary>
        /// Passed to the timer as its state object; SetProgress does not read its argument.
        /// </summary>
        public static volatile int dldnow;
        #region Properties

        /// <summary>
        /// Starts as a sentinel with the worst possible cvrmse and score, so the first candidate
        /// always passes the comparison in EvaluateTuning.
        /// </summary>
        public TuneResult BestTuning { get; private set; }

        /// <summary>
        /// Once true, EvaluateTuning replaces BestTuning only when a candidate has both a higher
        /// score and a lower cvrmse.
        /// </summary>
        public bool IsResolved { get; private set; }
        #endregion

        #region Constructor
        public AutoTuning(AutoTuneParameters tuneParameters, Unit temperatureUnit, bool MaxDeltaTDemand, DDCalculationMethod ddCalcMethod)
        {
            _temperatureUnit = temperatureUnit;
            _MaxDeltaTDemand = MaxDeltaTDemand;
            _DDCalculationMethod = ddCalcMethod;
            _tuneParameters = tuneParameters;

            _tuneTemperatureFrom = TuningConstants.AutoTuneFrom;
            _tuneTemperatureTo = TuningConstants.AutoTuneTo;

            _overrideBillSelection = false;
            _initiallyExcludedBills = new List<long>();
        }
        #endregion

        #region Methods
        public bool ResolveTuning(IProgress progress, CancellationToken token, double[] sourceValues, List<Bill> bills, IDictionary<long, Variable> variables, IList<WeatherDay> weatherDays, List<long> billsToExclude, bool isIncludeOverride, TouType touType = TouType.Consumption)
        {
            // The sentinel is reset on every call, so results from a previous call cannot win.
            this.BestTuning = new TuneResult() { cvrmse = double.MaxValue, score = double.MinValue };
            _progress = progress;
            _token = token;

            _allBills = bills;
            _allSourceValues = sourceValues;
            _allVariables = variables;
            _allWeatherDays = weatherDays;

            _overrideBillSelection = isIncludeOverride;
            // With override on, the initial exclusions keep their current contents, which is the
            // empty list from the constructor unless an earlier call replaced it.
            if (!_overrideBillSelection)
            {
                _initiallyExcludedBills = billsToExclude.ToList();
            }

            // Example: 25 bills at 10% gives 2.5, and Math.Round rounds halves to even by default,
            // so at most 2 bills can be excluded.
            _maxBillToExclude = (int)Math.Round((_allBills.Count * _tuneParameters.BillExcludePercentage) / 100.0);

            // Returns false before the timer exists, so there is nothing to dispose.
            if (this._allBills.Count == 0)
            {
                return false;
            }

            _usedVariables = new Dictionary<long, Variable>();
            this.IsResolved = false;

            int NLoop = (_tuneTemperatureTo - _tuneTemperatureFrom) / _tuneParameters.RoughIterationStep;
            // The grid term 2N+N² is used for each variable combination and again for each allowed
            // bill exclusion; with NLoop 8 the term is 16+64 = 80, multiplied by the rounded Fact
            // of the variable count plus 80 times the exclusion limit.
            this.TotalCombinationsCount = ((int)Math.Round(TuningCalculator.Fact(_allVariables.Count()))) * ((2 * NLoop) + (int)Math.Pow(NLoop, 2)) + ((2 * NLoop) + (int)Math.Pow(NLoop, 2)) * (_maxBillToExclude);

            // The callback first runs after 100 ms and then every 300 ms on a thread-pool thread
            // while the tuning runs on the calling thread.
            this._timer = new Timer(SetProgress, dldnow, 100, 300);
            TuneAllVariables(touType);

            // The pause gives the timer a chance to report the final count before it is disposed.
            Thread.Sleep(300);

            this._timer.Dispose();
            return IsResolved;
        }

        public void SetProgress(object obj)
        {
            // Example: 150 of 300 combinations gives 50; the result is capped at 100 because the
            // running count can pass the estimate.
            int progress = (int)Math.Round(CalculatedCombinationsCount / (double)TotalCombinationsCount * 100);
            _progress.SetProgress(progress > 100 ? 100 : progress);
        }

        private void TuneAllVariables(TouType touType)  // Beschäftigt sich mit Variable Tunings
        {
            int maxNumberOfUsedVariables = _allVariables.Count();

            _usedVariables.Clear();
            // Subset sizes run from 0, the model with no extra variables, up to all variables.
            for (int numberOfUsedVariables = 0; numberOfUsedVariables <= maxNumberOfUsedVariables; numberOfUsedVariables++)
            {
                TCombinator comb = new TCombinator(maxNumberOfUsedVariables, numberOfUsedVariables);
                // A do-while body runs at least once, so size 0 tunes exactly once; larger sizes
                // loop until the combinator reports it is finished.
                do
                {
                    _usedVariables.Clear();
                    if (numberOfUsedVariables > 0)
                    {
                        // CombSet is read from index 1, and its entries are used as 1-based
                        // positions into the variable dictionary's enumeration order.
                        for (int i = 1; i < comb.CombSet.Length; i++)
                        {
                            _usedVariables.Add(_allVariables.ToArray()[comb.CombSet[i] - 1]);
                        }
                    }

                    TuneAllTemperatures(touType, _initiallyExcludedBills);
                    comb.NextCombin();
                }
                while (!comb.Finished && (numberOfUsedVariables > 0));

                // Bill dropping runs after each subset size, but only while no candidate has
                // passed every validator.
                if (!IsResolved)
                {
                    TuneBillsVariations(touType);
                }
            }

        }

        private void TuneAllTemperatures(TouType touType, List<long> excludedBills)
        {

            List<Bill> usedBills;
            double[] usedSourceValues;
            // Works on copies with the excluded bills and their source values removed, so the
            // shared arrays stay unchanged.
            getUsedBills(excludedBills, out usedBills, out usedSourceValues);

            double[] billDays = TuningCalculator.CalculateBillDays(usedBills).Select(x => (double)x).ToArray();

            List<double[]> usedValues = new List<double[]>();
            bool variablesReadingAreNull = false;
            int NLoop = (_tuneTemperatureTo - _tuneTemperatureFrom) / _tuneParameters.RoughIterationStep;
            foreach (var variable in _usedVariables)
            {
                // Values are computed per bill and divided by days when the calculation kind is
                // DivideByDays or the TOU type is Demand.
                var variableValues = TuningCalculator.CalculateVariables(usedBills, variable.Value.VariableRegisterItems, variable.Value.FirstReadingStartDate, _tuneParameters.CaclulationKind == TuningCalculationKind.DivideByDays || touType == TouType.Demand);

                if (variableValues.Any(x => x != 0))
                {
                    usedValues.Add(variableValues.ToArray());
                }
                else
                {
                    // One all-zero variable disqualifies the whole subset.
                    variablesReadingAreNull = true;
                }
            }

            if (variablesReadingAreNull)
            {

                // The skipped subset still counts as a full grid, so progress stays in step with
                // the estimate.
                this.CalculatedCombinationsCount += (2 * NLoop) + (int)Math.Pow(NLoop, 2);
                return;
            }

            int billsCount = usedBills.Count;

            // Degree days are cached per grid temperature, so the later paired loop can combine
            // any heating point with any cooling point without recalculating them.
            Dictionary<double, IList<double>> cddData = new Dictionary<double, IList<double>>();
            Dictionary<double, IList<double>> htdData = new Dictionary<double, IList<double>>();

            for (double heatingBalancePoint = _tuneTemperatureFrom; heatingBalancePoint <= _tuneTemperatureTo; heatingBalancePoint += this._tuneParameters.RoughIterationStep)
            {
                double heatingBalancePointDatabase = heatingBalancePoint.ConvertToDatabase(TuningConstants.Fahrenheit);
                double heatingBalancePointDisplay = heatingBalancePointDatabase.ConvertToDisplay(_temperatureUnit);

                IList<double> htd;
                IList<double> cdd;

                // Calculate the degree days for the given point.
                TuningCalculator.CalculateDegreeDays(usedBills, _allWeatherDays, heatingBalancePointDatabase, heatingBalancePointDatabase, out htd, out cdd, _DDCalculationMethod, _MaxDeltaTDemand, touType);

                // Cached values go through dw/dx, which scale by the display unit's multiplier.
                htdData.Add(heatingBalancePoint, htd.Select(dw).ToList());
                cddData.Add(heatingBalancePoint, cdd.Select(dx).ToList());

                // A model is fitted only when some bill has positive degree days; otherwise the
                // column is all zero and the step is just counted.
                if (htd.Any(x => x > 0))
                {
                    // Column layout is bill days, one degree-day column, then the variable
                    // columns, which matches the independent variable count of the used variables
                    // plus 2.
                    List<double[]> independentValues = new List<double[]>() { billDays, htdData[heatingBalancePoint].ToArray() };
                    independentValues.AddRange(usedValues);

                    double[,] independentVariables = GenerateArray(independentValues, billsCount, billDays);

                    GetTuningResults(usedBills, excludedBills, usedSourceValues, independentVariables, _usedVariables.Count + 2, billsCount, heatingBalancePointDisplay, heatingBalancePointDisplay, true, false, _usedVariables.Count > 0, touType);
                }
                else
                {
                    this.CalculatedCombinationsCount++;
                }

                if (_token.IsCancellationRequested)
                {
                    break;
                }

                if (cdd.Any(x => x > 0))
                {
                    List<double[]> independentValues = new List<double[]>() { billDays, cddData[heatingBalancePoint].ToArray() };
                    independentValues.AddRange(usedValues);

                    double[,] independentVariables = GenerateArray(independentValues, billsCount, billDays);

                    GetTuningResults(usedBills, excludedBills, usedSourceValues, independentVariables, _usedVariables.Count + 2, billsCount, heatingBalancePointDisplay, heatingBalancePointDisplay, false, true, _usedVariables.Count > 0, touType);
                }
                else
                {
                    this.CalculatedCombinationsCount++;
                }

                if (_token.IsCancellationRequested)
                {
                    break;
                }
            }
            // Returning here matters: after an early break the caches are incomplete, and the
            // paired loop would look up grid keys that were never added.
            if (_token.IsCancellationRequested)
            {
                return;
            }
            // Tries every pairing of heating and cooling points, so the number of combined fits is
            // the square of the grid size.
            for (double heatingBalancePoint = _tuneTemperatureFrom; heatingBalancePoint <= _tuneTemperatureTo; heatingBalancePoint += this._tuneParameters.RoughIterationStep)
            {
                double heatingBalancePoint_d = heatingBalancePoint.ConvertToDatabase(TuningConstants.Fahrenheit).ConvertToDisplay(_temperatureUnit);

                for (double coolingBalancedPoint = _tuneTemperatureFrom; coolingBalancedPoint <= _tuneTemperatureTo; coolingBalancedPoint += this._tuneParameters.RoughIterationStep)
                {
                    double coolingBalancedPoint_d = coolingBalancedPoint.ConvertToDatabase(TuningConstants.Fahrenheit).ConvertToDisplay(_temperatureUnit);

                    IList<double> htd = htdData[heatingBalancePoint];
                    IList<double> cdd = cddData[coolingBalancedPoint];

                    if (htd.Any(x => x > 0))
                    {
                        if (cdd.Any(x => x > 0))
                        {
                            // The combined model adds a third fixed column, hence the count of the
                            // used variables plus 3.
                            List<double[]> independentValues = new List<double[]>() { billDays, htd.ToArray(), cdd.ToArray() };
                            independentValues.AddRange(usedValues);

                            double[,] independentVariables = GenerateArray(independentValues, billsCount, billDays);

                            GetTuningResults(usedBills, excludedBills, usedSourceValues, independentVariables, _usedVariables.Count + 3, billsCount, heatingBalancePoint_d, coolingBalancedPoint_d, true, true, _usedVariables.Count > 0, touType);

                            if (_token.IsCancellationRequested)
                            {
                                break;
                            }
                        }
                        else
                        {
                            this.CalculatedCombinationsCount++;
                        }
                    }
                    else
                    {
                        this.CalculatedCombinationsCount++;
                    }
                }

                if (_token.IsCancellationRequested)
                {
                    break;
                }
            }
        }

        private void getUsedBills(List<long> excludedBills, out List<Bill> usedBills, out double[] usedSourceValues)
        {
            // Example: bills [A,B,C] with values [10,20,30], excluding B, give [A,C] and [10,30];
            // IDs that are not found, or that repeat, are skipped.
            usedBills = new List<Bill>();
            usedBills.AddRange(_allBills);
            usedSourceValues = (double[])_allSourceValues.Clone();
            foreach (long billId in excludedBills)
            {
                Bill billToRemove = usedBills.Where(x => x.Id == billId).FirstOrDefault();
                if (billToRemove != null)
                {
                    int indexToRemove = usedBills.IndexOf(billToRemove);
                    usedSourceValues = ExcludeArrayElement(usedSourceValues, indexToRemove);
                    usedBills.Remove(billToRemove);
                }
            }

        }

        private void GetTuningResults(List<Bill> usedBills, List<long> excludedBills, double[] usedSourceValues, double[,] independentVariables, int independentVariablesCount, int billsCount, double heatingBalancePoint, double coolingBalancePiont, bool useHdd, bool useCdd, bool useVariables, TouType touType)
        {
            // Nothing is evaluated or counted when every bill has been excluded.
            if (usedBills.Any() && usedSourceValues.Length != 0)
            {
                TuneResult tuneResult = CalculateCompleteTunig(touType, usedBills, usedSourceValues, independentVariables, independentVariablesCount, billsCount, heatingBalancePoint, coolingBalancePiont, useHdd, useCdd, useVariables);
                // Copies are stored so that later changes to the caller's lists or to
                // _usedVariables do not alter a kept result.
                tuneResult.ExcludedBills = excludedBills.ToList();
                tuneResult.IncludedVariables = _usedVariables.Keys.ToList();
                EvaluateTuning(tuneResult);
            }
        }

        /// <summary>
        /// Builds a bills × columns matrix from column arrays; in DivideByDays mode each cell is
        /// divided by that bill's days.
        /// </summary>
        private double[,] GenerateArray(List<double[]> inputArrays, int billCount, double[] billDaysCount)
        {
            double[,] resultMatrix = new double[billCount, inputArrays.Count];
            double[][] inputArray = inputArrays.ToArray();

            // Example: a 30-day bill with 300 degree days becomes 10 per day, and its bill-days
            // column becomes 30/30 = 1, which acts as a constant term.
            if (_tuneParameters.CaclulationKind == TuningCalculationKind.DivideByDays)
            {
                for (int j = 0; j < inputArrays.Count; j++)
                {
                    for (int i = 0; i < billCount; i++)
                    {
                        resultMatrix[i, j] = inputArray[j][i] / billDaysCount[i];
                    }
                }
            }
            else
            {
                for (int j = 0; j < inputArrays.Count; j++)
                {
                    for (int i = 0; i < billCount; i++)
                    {
                        resultMatrix[i, j] = inputArray[j][i];
                    }
                }
            }

            return resultMatrix;
        }

        private void TuneBillsVariations(TouType touType)
        {
            if (!_overrideBillSelection)
            {
                return;
            }
            double bestScore;
            double bestCvrmse;

            // Each round starts from the current best tuning's exclusions and adds the bill with
            // the largest error. It repeats while not cancelled, while the last round raised the
            // score and lowered cvrmse, and while the limit on excluded bills is not reached.
            do
            {
                bestScore = BestTuning.score;
                bestCvrmse = BestTuning.cvrmse;

                List<long> excludedBills = BestTuning.ExcludedBills.ToList();

                List<Bill> usedBills;
                double[] usedSourceValues;
                // Rebuilding the used bills from the best tuning's exclusions lines them up with
                // that tuning's baseline index by index.
                getUsedBills(excludedBills, out usedBills, out usedSourceValues);

                long excludedBillId = ExcludeBill(BestTuning.Baseline, usedBills, usedSourceValues);

                // An ID that is already excluded (including the 0 returned by ExcludeBill)
                // triggers no new tuning; the best result then cannot improve, so the loop ends.
                if (!excludedBills.Contains(excludedBillId))
                {
                    excludedBills.Add(excludedBillId);
                    TuneAllTemperatures(touType, excludedBills);
                }
            } while (!this._token.IsCancellationRequested && BestTuning.score > bestScore && BestTuning.cvrmse < bestCvrmse && BestTuning.ExcludedBills.Count < _maxBillToExclude);

        }

        /// <summary>
        /// Returns the ID of the bill whose fitted value differs most from its source value.
        /// Example: baseline [10,20] against [12,26] gives differences 2 and 6, so the second bill
        /// is returned.
        /// </summary>
        private long ExcludeBill(double[] baseline, List<Bill> usedBills, double[] usedSourceValues)
        {
            if (baseline == null || usedBills == null || usedSourceValues == null)
            {
                return 0;
            }

            double maxDif = 0;
            double difVal;
            long excludedBillId = 0;

            for (int i = 0; i < usedSourceValues.Length; i++)
            {
                difVal = Math.Abs(baseline[i] - usedSourceValues[i]);
                // The strict comparison keeps the first bill on ties, and 0 stays the result when
                // every difference is zero.
                if (maxDif < difVal)
                {
                    maxDif = difVal;
                    excludedBillId = usedBills[i].Id;
                }
            }

            return excludedBillId;
        }

        /// <summary>
        /// Returns true only when each of the first valueCount columns holds at least one nonzero
        /// entry across the bills.
        /// </summary>
        private bool CheckZeroColumns(double[,] validatedMatrix, int valueCount, int billsCount)
        {
            bool areZeroColumns = true;
            Dictionary<int, bool> zeroColumns = new Dictionary<int, bool>();
            for (int j = 0; j < valueCount; j++)
            {
                zeroColumns.Add(j, false);
            }
            for (int j = 0; j < valueCount; j++)
            {
                for (int i = 0; i < billsCount; i++)
                {
                    zeroColumns[j] = zeroColumns[j] || !(validatedMatrix[i, j] == 0);
                }
            }

            for (int j = 0; j < valueCount; j++)
            {
                areZeroColumns &= zeroColumns[j];
            }
            return areZeroColumns;
        }

        /// <summary>
        /// Copies the matrix without one row; later rows move up by one.
        /// </summary>
        private double[,] ExcludeMatrixRow(double[,] usedValuesMatrix, int indexToRemove, int valueCount, int billsCount)
        {
            double[,] matrix = new double[billsCount - 1, valueCount];

            for (int i = 0; i < billsCount; i++)
            {
                for (int j = 0; j < valueCount; j++)
                {
                    if (i != indexToRemove)
                    {
                        matrix[i < indexToRemove ? i : (i == 0 ? i : i - 1), j] = usedValuesMatrix[i, j];
                    }
                }
            }

            return matrix;
        }

        /// <summary>
        /// Example: [5,6,7] with index 1 removed becomes [5,7].
        /// </summary>
        private double[] ExcludeArrayElement(double[] usedValues, int indexToRemove)
        {
            double[] matrix = new double[usedValues.Length - 1];
            for (int i = 0; i < usedValues.Length; i++)
            {
                if (i != indexToRemove)
                {
                    matrix[i < indexToRemove ? i : (i == 0 ? i : i - 1)] = usedValues[i];
                }
            }

            return matrix;
        }

        private TuneResult CalculateCompleteTunig(TouType touType, List<Bill> usedBills, double[] usedSourceValues, double[,] independentVariables, int independentVariablesCount, int billsCount, double heatingBalancePoint, double coolingBalancePiont, bool useHdd, bool useCdd, bool useVariables)
        {
            var result = new TuneResult();
            result.UseHdd = useHdd;
            result.UseCdd = useCdd;
            result.UseVariables = useVariables;

            result.HeatingBalancePoint = heatingBalancePoint;
            result.CoolingBalancePoint = coolingBalancePiont;
            result.TuneBillsCount = usedBills.Count;
            result.IndependedVariablesCount = independentVariablesCount;

            // In DivideByDays mode, coefficient 0 belongs to the bill-days column, which holds 1
            // for each bill, so the daily factor is added to it as the intercept.
            result.RegressionCoefficients = TuningCalculator.CalculateCoefficients(usedSourceValues, independentVariables);

            if (this._tuneParameters.CaclulationKind == TuningCalculationKind.DivideByDays)
            {
                result.RegressionCoefficients[0] += TuningCalculator.CalculateDailyFactor(result.RegressionCoefficients, usedSourceValues, independentVariables);
            }

            result.Baseline = TuningCalculator.CalculateFitline(independentVariables, result.RegressionCoefficients);

            double rmse = double.NaN;
            if (usedSourceValues.Any())
            {
                var averageCons = usedSourceValues.Average();
            }
            // The absolute value keeps the degrees of freedom non-negative when there are fewer
            // bills than variables.
            int freeDegree = Math.Abs(billsCount - independentVariablesCount);
            rmse = TuningCalculator.CalculateRmse(usedSourceValues, result.Baseline, freeDegree);
            result.cvrmse = TuningCalculator.CalculateCVRMSE(usedSourceValues, result.Baseline, billsCount - 1);


            double[] sxVector = TuningCalculator.GetSxVector(independentVariables);
            // The RMSE from the degrees of freedom above feeds the t-statistics, while cvrmse uses
            // bills minus one.
            result.Tstats = TuningCalculator.CalculateTStats(rmse, sxVector, result.RegressionCoefficients);

            result.R2 = TuningCalculator.CalculateR2(usedSourceValues, result.Baseline);

            result.bias = TuningCalculator.CalculateBias(usedSourceValues, result.Baseline, result.Baseline);

            // Example: 12 bills with 10 used gives 16.67%, passed to the score rounded as 17.
            double percentForExcluding = (double)(_allBills.Count - usedBills.Count) / (double)_allBills.Count * 100;

            result.score = TuningCalculator.CalculateScore(_tuneParameters.riW, result.R2, _tuneParameters.idealR2, _tuneParameters.IsScoreR2, _tuneParameters.cvrmseW, result.cvrmse,
                _tuneParameters.idealCvrmse, _tuneParameters.IsScoreCvrmse, _tuneParameters.biasW, result.bias, _tuneParameters.idealBias, _tuneParameters.IsScoreBias, _tuneParameters.IsBillExclude,
                _tuneParameters.BillExcludePercentage, (int)Math.Round(percentForExcluding), heatingBalancePoint, coolingBalancePiont);

            return result;
        }

        private bool EvaluateTuning(TuneResult tuneResult)
        {
            bool isTuneEvaluated = false;
            this.CalculatedCombinationsCount++;

            // Before resolution a candidate is considered if it improves score or cvrmse; after
            // resolution it must improve both.
            if (!this.IsResolved && (tuneResult.score > BestTuning.score || tuneResult.cvrmse < BestTuning.cvrmse)
                 || this.IsResolved && tuneResult.score > BestTuning.score && tuneResult.cvrmse < BestTuning.cvrmse)
            {
                // The single & evaluates both validators even when the first fails.
                var coefAcceptable = TuningValidator.IsCoefficientsAcceptable(tuneResult.RegressionCoefficients) & TuningValidator.IsCvrmseAcceptable(tuneResult.cvrmse, (float)this._tuneParameters.idealCvrmse);
                // Before resolution, a fit with acceptable coefficients and cvrmse is kept as a
                // provisional best, so TuneBillsVariations has a baseline to work from.
                if (coefAcceptable && !this.IsResolved)
                {
                    KeepBestTuning(tuneResult);
                }
                // Passing R², bias and t-statistics (with bills minus variables as the degrees of
                // freedom) too makes the candidate final and switches to the stricter comparison.
                if (coefAcceptable &
                    TuningValidator.IsR2Acceptable(tuneResult.R2, (float)_tuneParameters.idealR2, false) &
                    TuningValidator.IsBiasAcceptable(tuneResult.bias, (float)_tuneParameters.idealBias) &
                    TuningValidator.IsTstatsAcceptable(tuneResult.Tstats, (tuneResult.TuneBillsCount - tuneResult.IndependedVariablesCount)))
                {
                    KeepBestTuning(tuneResult);
                    this.IsResolved = true;
                }
                // True means the candidate passed the comparison, whether or not it was kept.
                isTuneEvaluated = true;
            }

            return isTuneEvaluated;
        }

        private void KeepBestTuning(TuneResult tuneResuts)
        {
            this.BestTuning = tuneResuts;
        }

        #region Unit Conversions
        /// <summary>
        /// dw and dx have the same body: both scale a degree-day value by the temperature unit's
        /// multiplier.
        /// </summary>
        private double dw(double x)
        {
            return x.ConvertToDisplay(_temperatureUnit.Multiplier);
        }

        private double dx(double x)
        {
            return x.ConvertToDisplay(_temperatureUnit.Multiplier);
        }
        #endregion

        #endregion
    }
}
