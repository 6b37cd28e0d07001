// Written from its callers (AutoTuning, the tuning views, RecalculateTuningStatisticsJob): the acceptance checks of a tuning.
using System;
using System.Linq;

namespace Sytebex.BusinessLogic.Tuning
{
    public static class TuningValidator
    {
        /// <summary>
        /// Every coefficient is a number and none is negative.
        /// </summary>
        public static bool IsCoefficientsAcceptable(double[] coefficients)
        {
            return coefficients != null && coefficients.All(x => !double.IsNaN(x) && !double.IsInfinity(x) && x >= 0);
        }

        /// <summary>
        /// CV(RMSE), a fraction, at most the preferred value.
        /// </summary>
        public static bool IsCvrmseAcceptable(double cvrmse, double preferredCvrmse)
        {
            return !double.IsNaN(cvrmse) && cvrmse <= preferredCvrmse;
        }

        /// <summary>
        /// R² at least the preferred value; a manual tuning is not held to it.
        /// </summary>
        public static bool IsR2Acceptable(double r2, double preferredR2, bool isManual)
        {
            return isManual || (!double.IsNaN(r2) && r2 >= preferredR2);
        }

        /// <summary>
        /// The size of the bias, a fraction, at most the preferred value.
        /// </summary>
        public static bool IsBiasAcceptable(double bias, double preferredBias)
        {
            return !double.IsNaN(bias) && Math.Abs(bias) <= preferredBias;
        }

        /// <summary>
        /// The t-statistic is significant at 95 % (two-sided) for the degrees of freedom.
        /// </summary>
        public static bool IsTstatsAcceptable(double tStat, int degreesOfFreedom)
        {
            return degreesOfFreedom > 0 && !double.IsNaN(tStat) && Math.Abs(tStat) >= TuningCalculator.CriticalTValue(degreesOfFreedom);
        }

        /// <summary>
        /// Every member after the first (the constant) is significant.
        /// </summary>
        public static bool IsTstatsAcceptable(double[] tStats, int degreesOfFreedom)
        {
            return tStats != null && tStats.Skip(1).All(x => IsTstatsAcceptable(x, degreesOfFreedom));
        }
    }
}
