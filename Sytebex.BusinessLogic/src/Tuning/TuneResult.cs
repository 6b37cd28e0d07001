/*
 * Holds the outcome of one tuning run: its fit statistics and score, which degree-day and variable
 * terms were used, the balance points, regression coefficients and t-statistics, counts, the
 * excluded bill ids, the included variable ids and the baseline values. The constructor starts
 * both id lists empty so callers can add to them directly, while the arrays stay null until
 * assigned.
 */
using System.Collections.Generic;

namespace Sytebex.BusinessLogic.Tuning
{
    public class TuneResult
    {
        public double cvrmse=0;
        public double bias=0;
        public double R2=0;
        public double score=0;

        public bool UseCdd = false;
        public bool UseHdd = false;
        public bool UseVariables = false;

        public double HeatingBalancePoint = 0;
        public double CoolingBalancePoint = 0;
        public double[] RegressionCoefficients;
        public double[] Tstats;
        public int TuneBillsCount = 0;
        public int IndependedVariablesCount = 0;
        public List<long> ExcludedBills;
        public List<long> IncludedVariables;

        public double[] Baseline;

        public TuneResult()
        {
            ExcludedBills = new List<long>();
            IncludedVariables = new List<long>();
        }
    }
}
