/*
 * Settings for automatic tuning. For each of R², CV(RMSE) and bias there is a weight, an ideal
 * value and a flag saying whether it is scored, alongside an iteration step, a bill-exclusion
 * switch with its percentage, and the calculation kind.
 */
namespace Sytebex.BusinessLogic.Tuning
{
    public class AutoTuneParameters
    {
        public double riW { get; set; }
        public double idealR2 { get; set; }
        public bool IsScoreR2 { get; set; }

        public double cvrmseW { get; set; }
        public double idealCvrmse { get; set; }
        public bool IsScoreCvrmse { get; set; }

        public double biasW { get; set; }
        public double idealBias { get; set; }
        public bool IsScoreBias { get; set; }
        public int RoughIterationStep { get; set; }

        public bool IsBillExclude { get; set; }
        public int BillExcludePercentage { get; set; }

        public TuningCalculationKind CaclulationKind { get; set; }


    }
}
