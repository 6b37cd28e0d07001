// Written from its callers (AutoTuning, the tuning views, jobs and reports): the fixed values of tuning.
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Tuning
{
    /// <summary>
    /// Temperatures are stored in degrees Celsius; the thresholds are fractions (0.15 is 15 %),
    /// after ASHRAE Guideline 14 for monthly data.
    /// </summary>
    public static class TuningConstants
    {
        /// <summary>
        /// The balance-point sweep of automatic tuning, in degrees Fahrenheit.
        /// </summary>
        public const int AutoTuneFrom = 40;
        public const int AutoTuneTo = 80;

        /// <summary>
        /// Degrees Fahrenheit against the stored Celsius: stored = value × 5/9 − 160/9.
        /// </summary>
        public static readonly Unit Fahrenheit = new Unit { Name = "F", Symbol = "F", UnitType = UnitType.Temperature, UnitSystem = UnitSystem.Ip, Multiplier = 5.0 / 9.0, Offset = -160.0 / 9.0 };

        /// <summary>
        /// 65 °F in the stored unit.
        /// </summary>
        public const double DefaultBalancePoint = (65.0 - 32.0) * 5.0 / 9.0;

        public const int MinimumBillsToTune = 12;
        public const int DeselectBillPercentage = 10;

        public const double RiMultiplier = 1;
        public const double RiThreeshold = 0.75;
        public const double CvrmseMultiplier = 1;
        public const double ConsumptionCvrmseThreeshold = 0.15;
        public const double DemandCvrmseThreeshold = 0.2;
        public const double BiasMultiplier = 1;
        public const double BiasThreeshold = 0.05;
    }
}
