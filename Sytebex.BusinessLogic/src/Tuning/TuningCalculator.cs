// Written from its callers (AutoTuning, FitlineResolver, TMYScenarioResolver, the tuning views, jobs and reports): the regression and degree-day arithmetic of a tuning.
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.Distributions;
using MathNet.Numerics.LinearAlgebra;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Tuning
{
    /// <summary>
    /// Rows of an independent-value matrix are bills, columns are equation members; temperatures,
    /// balance points and degree days are in the stored (database) temperature unit.
    /// </summary>
    public static class TuningCalculator
    {
        /// <summary>
        /// How days enter the regression; read by the tuning views and jobs.
        /// </summary>
        public static TuningCalculationKind CalculationKind { get; set; } = TuningCalculationKind.Regular;

        public static double Fact(int n)
        {
            double result = 1;
            for (int i = 2; i <= n; i++)
                result *= i;
            return result;
        }

        /// <summary>
        /// Days of each bill, both ends included.
        /// </summary>
        public static IList<double> CalculateBillDays(IList<Bill> bills)
        {
            return bills.Select(x => (x.EndDate.Date - x.StartDate.Date).TotalDays + 1).ToList();
        }

        /// <summary>
        /// Heating and cooling degree days of each bill. A bill sums its days; for demand the value
        /// is the daily mean, or the largest daily temperature difference when maxDeltaTDemand is
        /// set. The offsets move the balance points. With useKFractionForFirstBill, a first bill
        /// only partly covered by weather is scaled up to its full length.
        /// </summary>
        public static void CalculateDegreeDays(IList<Bill> bills, IList<WeatherDay> weatherDays, double heatingBalancePoint, double coolingBalancePoint,
            out IList<double> heatingDegreeDays, out IList<double> coolingDegreeDays, DDCalculationMethod ddCalculationMethod, bool maxDeltaTDemand, TouType touType = TouType.Consumption,
            bool useKFractionForFirstBill = false, double heatingOffset = 0, double coolingOffset = 0)
        {
            var weatherByDate = new Dictionary<DateTime, WeatherDay>();
            foreach (var day in weatherDays)
                weatherByDate[day.Date.Date] = day;
            heatingDegreeDays = new List<double>();
            coolingDegreeDays = new List<double>();
            var isDemand = touType == TouType.Demand;
            for (int b = 0; b < bills.Count; b++)
            {
                double hdd = 0, cdd = 0;
                int billDays = 0, coveredDays = 0;
                for (var date = bills[b].StartDate.Date; date <= bills[b].EndDate.Date; date = date.AddDays(1))
                {
                    billDays++;
                    WeatherDay day;
                    if (!weatherByDate.TryGetValue(date, out day))
                        continue;
                    coveredDays++;
                    double dayHdd, dayCdd;
                    if (isDemand && maxDeltaTDemand)
                    {
                        dayHdd = Math.Max(heatingBalancePoint + heatingOffset - day.LowTemperature, 0);
                        dayCdd = Math.Max(day.HighTemperature - coolingBalancePoint - coolingOffset, 0);
                        hdd = Math.Max(hdd, dayHdd);
                        cdd = Math.Max(cdd, dayCdd);
                    }
                    else
                    {
                        hdd += DayDegrees(day, heatingBalancePoint + heatingOffset, true, ddCalculationMethod);
                        cdd += DayDegrees(day, coolingBalancePoint + coolingOffset, false, ddCalculationMethod);
                    }
                }
                if (isDemand && !maxDeltaTDemand && coveredDays > 0)
                {
                    hdd /= coveredDays;
                    cdd /= coveredDays;
                }
                else if (!isDemand && useKFractionForFirstBill && b == 0 && coveredDays > 0 && coveredDays < billDays)
                {
                    var kFraction = (double)billDays / coveredDays;
                    hdd *= kFraction;
                    cdd *= kFraction;
                }
                heatingDegreeDays.Add(hdd);
                coolingDegreeDays.Add(cdd);
            }
        }

        /// <summary>
        /// Degree days of each calendar month (January first) of a typical weather year; for demand
        /// the daily mean or, with maxDeltaTDemand, the largest daily difference.
        /// </summary>
        public static void CalculateAllTMYDegreeDays(IList<WeatherDay> tmyWeatherDays, double heatingBalancePoint, double coolingBalancePoint,
            out IList<double> heatingDegreeDays, out IList<double> coolingDegreeDays, DDCalculationMethod ddCalculationMethod, bool maxDeltaTDemand, TouType touType,
            double heatingOffset = 0, double coolingOffset = 0)
        {
            var hdd = new double[12];
            var cdd = new double[12];
            var days = new int[12];
            var isDemand = touType == TouType.Demand;
            // A site without a typical year (its callers pass null then) has no degree days.
            foreach (var day in tmyWeatherDays ?? new List<WeatherDay>())
            {
                var m = day.Date.Month - 1;
                days[m]++;
                if (isDemand && maxDeltaTDemand)
                {
                    hdd[m] = Math.Max(hdd[m], Math.Max(heatingBalancePoint + heatingOffset - day.LowTemperature, 0));
                    cdd[m] = Math.Max(cdd[m], Math.Max(day.HighTemperature - coolingBalancePoint - coolingOffset, 0));
                }
                else
                {
                    hdd[m] += DayDegrees(day, heatingBalancePoint + heatingOffset, true, ddCalculationMethod);
                    cdd[m] += DayDegrees(day, coolingBalancePoint + coolingOffset, false, ddCalculationMethod);
                }
            }
            if (isDemand && !maxDeltaTDemand)
            {
                for (int m = 0; m < 12; m++)
                {
                    if (days[m] > 0)
                    {
                        hdd[m] /= days[m];
                        cdd[m] /= days[m];
                    }
                }
            }
            heatingDegreeDays = hdd.ToList();
            coolingDegreeDays = cdd.ToList();
        }

        /// <summary>
        /// Degrees of one day below (heating) or above (cooling) the balance point. DegreeHours24
        /// sums 24 hours of a sine curve between the low and the high temperature; the other
        /// methods use the daily mean.
        /// </summary>
        private static double DayDegrees(WeatherDay day, double balancePoint, bool heating, DDCalculationMethod ddCalculationMethod)
        {
            if (ddCalculationMethod == DDCalculationMethod.DegreeHours24)
            {
                var mean = (day.HighTemperature + day.LowTemperature) / 2;
                var amplitude = (day.HighTemperature - day.LowTemperature) / 2;
                double sum = 0;
                for (int hour = 0; hour < 24; hour++)
                {
                    var temperature = mean + amplitude * Math.Sin(Math.PI * (hour - 9) / 12);
                    sum += heating ? Math.Max(balancePoint - temperature, 0) : Math.Max(temperature - balancePoint, 0);
                }
                return sum / 24;
            }
            var average = (day.HighTemperature + day.LowTemperature) / 2;
            return heating ? Math.Max(balancePoint - average, 0) : Math.Max(average - balancePoint, 0);
        }

        /// <summary>
        /// The variable's value over each bill: every register covers the days after the previous
        /// register (the first from firstReadingStartDate) up to its EndDate, and gives each bill
        /// the share of its value that falls in the bill. With divideByDays the value is per day.
        /// </summary>
        public static IList<double> CalculateVariables(IList<Bill> bills, IList<VariableRegister> variableRegisters, DateTime firstReadingStartDate, bool divideByDays = false)
        {
            var registers = variableRegisters.OrderBy(x => x.EndDate).ToList();
            var result = new List<double>();
            foreach (var bill in bills)
            {
                double value = 0;
                var periodStart = firstReadingStartDate.Date;
                foreach (var register in registers)
                {
                    var periodEnd = register.EndDate.Date;
                    var periodDays = (periodEnd - periodStart).TotalDays + 1;
                    var overlapStart = periodStart > bill.StartDate.Date ? periodStart : bill.StartDate.Date;
                    var overlapEnd = periodEnd < bill.EndDate.Date ? periodEnd : bill.EndDate.Date;
                    if (periodDays > 0 && overlapEnd >= overlapStart)
                        value += register.AdjustedValue * ((overlapEnd - overlapStart).TotalDays + 1) / periodDays;
                    periodStart = periodEnd.AddDays(1);
                }
                if (divideByDays)
                    value /= (bill.EndDate.Date - bill.StartDate.Date).TotalDays + 1;
                result.Add(value);
            }
            return result;
        }

        /// <summary>
        /// Same split of the register values over the bills as CalculateVariables.
        /// </summary>
        public static IList<double> CalculateVariablesSplitted(IList<Bill> bills, IList<VariableRegister> variableRegisters, DateTime firstReadingStartDate, bool divideByDays)
        {
            return CalculateVariables(bills, variableRegisters, firstReadingStartDate, divideByDays);
        }

        /// <summary>
        /// The variable's typical value of each calendar month (January first): the mean daily
        /// value of its registers from startDate on, times the days of the month, or per day.
        /// </summary>
        public static IList<double> CalculateTMYVariables(IList<VariableRegister> variableRegisters, DateTime startDate, bool perDay)
        {
            var sums = new double[12];
            var days = new double[12];
            var registers = variableRegisters.OrderBy(x => x.EndDate).ToList();
            DateTime? previousEnd = null;
            foreach (var register in registers)
            {
                var periodStart = previousEnd.HasValue ? previousEnd.Value.AddDays(1) : register.EndDate.Date.AddDays(1 - DateTime.DaysInMonth(register.EndDate.Year, register.EndDate.Month));
                previousEnd = register.EndDate.Date;
                var periodDays = (register.EndDate.Date - periodStart).TotalDays + 1;
                if (periodDays <= 0)
                    continue;
                for (var date = periodStart; date <= register.EndDate.Date; date = date.AddDays(1))
                {
                    if (date < startDate.Date)
                        continue;
                    sums[date.Month - 1] += register.AdjustedValue / periodDays;
                    days[date.Month - 1]++;
                }
            }
            var result = new List<double>();
            for (int m = 0; m < 12; m++)
            {
                var daily = days[m] > 0 ? sums[m] / days[m] : 0;
                result.Add(perDay ? daily : daily * DateTime.DaysInMonth(2001, m + 1));
            }
            return result;
        }

        /// <summary>
        /// Least squares coefficients of y on the columns of x (no column is added for an
        /// intercept); NaN coefficients when the columns are dependent.
        /// </summary>
        public static double[] CalculateCoefficients(double[] y, double[,] x)
        {
            var columns = x.GetLength(1);
            if (y.Length == 0 || columns == 0)
                return new double[columns];
            var matrix = Matrix<double>.Build.DenseOfArray(x);
            var vector = Vector<double>.Build.DenseOfArray(y);
            var normal = matrix.TransposeThisAndMultiply(matrix);
            if (Math.Abs(normal.Determinant()) < 1e-12 * Math.Max(1, normal.L1Norm()))
                return Enumerable.Repeat(double.NaN, columns).ToArray();
            return matrix.QR().Solve(vector).ToArray();
        }

        /// <summary>
        /// The part of the residual left per unit of the first column: the sum of y minus the fit,
        /// over the sum of the first column. Added to the first coefficient it makes the fit total
        /// equal the actual total.
        /// </summary>
        public static double CalculateDailyFactor(double[] coefficients, double[] y, double[,] x)
        {
            var fitline = CalculateFitline(x, coefficients);
            double residual = 0, first = 0;
            for (int i = 0; i < y.Length; i++)
            {
                residual += y[i] - fitline[i];
                first += x[i, 0];
            }
            return first == 0 ? 0 : residual / first;
        }

        public static double[] CalculateFitline(double[,] x, double[] coefficients)
        {
            var rows = x.GetLength(0);
            var columns = Math.Min(x.GetLength(1), coefficients.Length);
            var result = new double[rows];
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < columns; j++)
                    result[i] += x[i, j] * coefficients[j];
            return result;
        }

        /// <summary>
        /// Root of the squared residuals over the degrees of freedom (at least 1).
        /// </summary>
        public static double CalculateRmse(double[] y, double[] fitline, int degreesOfFreedom)
        {
            return Math.Sqrt(SumOfSquaredResiduals(y, fitline) / Math.Max(degreesOfFreedom, 1));
        }

        /// <summary>
        /// CV(RMSE) as a fraction of the mean of y: 0.1 is 10 %.
        /// </summary>
        public static double CalculateCVRMSE(double[] y, double[] fitline, int degreesOfFreedom)
        {
            if (y.Length == 0)
                return double.NaN;
            var mean = y.Average();
            return mean == 0 ? double.NaN : CalculateRmse(y, fitline, degreesOfFreedom) / mean;
        }

        public static double CalculateR2(double[] y, double[] fitline)
        {
            if (y.Length == 0)
                return double.NaN;
            var mean = y.Average();
            var total = y.Sum(v => (v - mean) * (v - mean));
            return total == 0 ? double.NaN : 1 - SumOfSquaredResiduals(y, fitline) / total;
        }

        /// <summary>
        /// Net bias as a fraction: the fit total minus the actual total, over the baseline total.
        /// </summary>
        public static double CalculateBias(double[] y, double[] baseline, double[] fitline)
        {
            var baselineTotal = baseline.Sum();
            return baselineTotal == 0 ? 0 : (fitline.Take(y.Length).Sum() - y.Sum()) / baselineTotal;
        }

        /// <summary>
        /// Square roots of the diagonal of the inverse of xᵀx; with the RMSE they give the
        /// coefficients' standard errors.
        /// </summary>
        public static double[] GetSxVector(double[,] x)
        {
            var matrix = Matrix<double>.Build.DenseOfArray(x);
            var inverse = matrix.TransposeThisAndMultiply(matrix).Inverse();
            return Enumerable.Range(0, inverse.RowCount).Select(i => Math.Sqrt(Math.Abs(inverse[i, i]))).ToArray();
        }

        public static double[] CalculateTStats(double rmse, double[] sxVector, double[] coefficients)
        {
            var result = new double[coefficients.Length];
            for (int i = 0; i < coefficients.Length && i < sxVector.Length; i++)
            {
                var standardError = rmse * sxVector[i];
                result[i] = standardError == 0 ? 0 : coefficients[i] / standardError;
            }
            return result;
        }

        /// <summary>
        /// Higher is better: each scored statistic adds its weight times its relative margin over
        /// the ideal value (R² above it, CV(RMSE) and |bias| below it); with bill exclusion, the
        /// share of excluded bills over the allowed share is taken off. The balance points do not
        /// enter the score; they come as params because Mono 6.8's JIT fails on a call with more
        /// than nine double arguments.
        /// </summary>
        public static double CalculateScore(double r2Weight, double r2, double idealR2, bool isScoreR2,
            double cvrmseWeight, double cvrmse, double idealCvrmse, bool isScoreCvrmse,
            double biasWeight, double bias, double idealBias, bool isScoreBias,
            bool isBillExclude, int billExcludePercentage, int excludedPercentage, params double[] balancePoints)
        {
            double score = 0;
            if (isScoreR2 && idealR2 != 0)
                score += r2Weight * (r2 - idealR2) / idealR2;
            if (isScoreCvrmse && idealCvrmse != 0)
                score += cvrmseWeight * (idealCvrmse - cvrmse) / idealCvrmse;
            if (isScoreBias && idealBias != 0)
                score += biasWeight * (idealBias - Math.Abs(bias)) / idealBias;
            if (isBillExclude && billExcludePercentage > 0)
                score -= (double)excludedPercentage / billExcludePercentage;
            return score;
        }

        /// <summary>
        /// Drops the all-zero columns of x and returns their indexes, so that
        /// RestoreUnusedCoefficients can put zeros back in their places.
        /// </summary>
        public static int[] ReleaseZeroColumns(double[,] x, out double[,] reduced)
        {
            var rows = x.GetLength(0);
            var columns = x.GetLength(1);
            var zeroColumns = Enumerable.Range(0, columns).Where(j => Enumerable.Range(0, rows).All(i => x[i, j] == 0)).ToArray();
            var kept = Enumerable.Range(0, columns).Except(zeroColumns).ToArray();
            reduced = new double[rows, kept.Length];
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < kept.Length; j++)
                    reduced[i, j] = x[i, kept[j]];
            return zeroColumns;
        }

        public static double[] RestoreUnusedCoefficients(double[] coefficients, int[] zeroColumns)
        {
            var result = coefficients.ToList();
            foreach (var column in zeroColumns.OrderBy(c => c))
                result.Insert(Math.Min(column, result.Count), 0);
            return result.ToArray();
        }

        /// <summary>
        /// Two-sided 95 % critical value of Student's t for the degrees of freedom.
        /// </summary>
        internal static double CriticalTValue(int degreesOfFreedom)
        {
            return StudentT.InvCDF(0, 1, degreesOfFreedom, 0.975);
        }

        private static double SumOfSquaredResiduals(double[] y, double[] fitline)
        {
            double sum = 0;
            for (int i = 0; i < y.Length && i < fitline.Length; i++)
                sum += (y[i] - fitline[i]) * (y[i] - fitline[i]);
            return sum;
        }
    }
}
