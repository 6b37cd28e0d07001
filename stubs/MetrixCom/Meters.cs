// Stand-in for the Metrix application: meters, their tuning options and monthly minimums.
using System;
using Newtonsoft.Json;

namespace MetrixCom
{
    /// <summary>The meters of an area.</summary>
    public class Meters : MetrixCollection<Meter>
    {
    }

    /// <summary>A meter: its utility, bills, tuning, measures, modifications and pricing settings.</summary>
    public class Meter : IMeter
    {
        public Meter()
        {
            Bills = new Bills();
            TuningOptions = new TuningOptions();
            MeterTuning = new MeterTuning();
            Measures = new Measures();
            Modifications = new Modifications();
            MonthlyMinimums = new MonthlyMinimums();
            BillCutOffType = BillCutOffType.Ending;
        }

        [JsonIgnore]
        public Area Parent { get; private set; }

        /// <summary>The meter's id in its project; one loaded without an id gets the next free one.</summary>
        public int MeterId { get; set; }

        public string MeterName { get; set; }

        public string Description { get; set; }

        public Utility Utility { get; set; }

        public Bills Bills { get; set; }

        public TuningOptions TuningOptions { get; set; }

        public MeterTuning MeterTuning { get; set; }

        public Measures Measures { get; set; }

        public Modifications Modifications { get; set; }

        public BillCutOffType BillCutOffType { get; set; }

        public int BillCutOffDay { get; set; }

        public bool MaxDeltaTDemand { get; set; }

        public float MinEnergyPrice { get; set; }

        public float MinDemandPrice { get; set; }

        public enumCalculationMethod CostCalculationMethod { get; set; }

        public string ImportMeterName { get; set; }

        public string ImportAccountNumber { get; set; }

        public bool ManualTotal { get; set; }

        /// <summary>Whether the minimum prices are kept month by month (MonthlyMinimums) instead of as one fixed pair.</summary>
        public bool MonthlyMinPrice { get; set; }

        public MonthlyMinimums MonthlyMinimums { get; set; }

        internal void Link(Area area)
        {
            Parent = area;
        }

        internal void ConvertUnits(bool toSI)
        {
            foreach (Bill bill in Bills)
                foreach (BillItem item in bill)
                {
                    item.HtgDD = UnitConversion.DegreeDays(item.HtgDD, toSI);
                    item.ClgDD = UnitConversion.DegreeDays(item.ClgDD, toSI);
                }
            MeterTuning.ConvertUnits(toSI);
        }
    }

    /// <summary>How the meter is tuned.</summary>
    public class TuningOptions
    {
        /// <summary>Whether the meter is tuned on the sum of its TOU periods.</summary>
        public bool TuneSumTOU { get; set; }
    }

    /// <summary>The minimum prices of a meter month by month. Unlike the other collections it counts from 0.</summary>
    public class MonthlyMinimums : MetrixCollection<MonthlyMinimum>
    {
        public MonthlyMinimums()
            : base(0)
        {
        }
    }

    /// <summary>The minimum usage and demand prices of the month ending on its date.</summary>
    public class MonthlyMinimum
    {
        public DateTime Date { get; set; }

        public double MinUsage { get; set; }

        public double MinDemand { get; set; }
    }
}
