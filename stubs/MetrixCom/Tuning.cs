// Stand-in for the Metrix application: a meter's tuning (its regression results by TOU period and type).
using System.Collections.Generic;
using System.Linq;

namespace MetrixCom
{
    /// <summary>A meter's tuning: the bills it spans and a result for each TOU period, type and occupancy.</summary>
    public class MeterTuning
    {
        public MeterTuning()
        {
            Results = new List<MeterTuningResult>();
        }

        /// <summary>The number of the first bill of the tuning period.</summary>
        public int TuningPeriodStart { get; set; }

        /// <summary>How many bills the tuning period has.</summary>
        public int TuningPeriodLength { get; set; }

        public List<MeterTuningResult> Results { get; set; }

        /// <summary>The result for the period, type and occupancy; an empty one (all zero) when there is none.</summary>
        public MeterTuningResult ItemByType(TOU_Period TOUPeriod, TOU_Type TOUType, Occupancy Occupancy)
        {
            return Results.FirstOrDefault(x => x.TOU_Period == TOUPeriod && x.TOU_Type == TOUType && x.Occupancy == Occupancy)
                ?? new MeterTuningResult { TOU_Period = TOUPeriod, TOU_Type = TOUType, Occupancy = Occupancy };
        }

        internal void ConvertUnits(bool toSI)
        {
            foreach (var result in Results)
            {
                result.ClgBalPt = UnitConversion.Temperature(result.ClgBalPt, toSI);
                result.HtgBalPt = UnitConversion.Temperature(result.HtgBalPt, toSI);
                result.CDD_coeff = UnitConversion.PerDegreeDay(result.CDD_coeff, toSI);
                result.HDD_coeff = UnitConversion.PerDegreeDay(result.HDD_coeff, toSI);
            }
        }
    }

    /// <summary>
    /// One regression result: usage = Const + CDD_coeff × CDD + HDD_coeff × HDD + Var1..3, with the
    /// cooling and heating balance points, t-statistics, net bias and CV(RMSE) in percent, and R².
    /// </summary>
    public class MeterTuningResult
    {
        public TOU_Period TOU_Period { get; set; }

        public TOU_Type TOU_Type { get; set; }

        public Occupancy Occupancy { get; set; }

        public bool Manual { get; set; }

        public double NetBias { get; set; }

        public double CVRMSE { get; set; }

        public double R2 { get; set; }

        public double Const_coeff { get; set; }

        public double ClgBalPt { get; set; }

        public double CDD_coeff { get; set; }

        public double CDD_tstat { get; set; }

        public double HtgBalPt { get; set; }

        public double HDD_coeff { get; set; }

        public double HDD_tstat { get; set; }

        public double Var1_coeff { get; set; }

        public double Var1_tstat { get; set; }

        public double Var2_coeff { get; set; }

        public double Var2_tstat { get; set; }

        public double Var3_coeff { get; set; }

        public double Var3_tstat { get; set; }
    }
}
