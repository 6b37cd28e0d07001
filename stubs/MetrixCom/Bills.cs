// Stand-in for the Metrix application: a meter's bills and their items by TOU period and type.
using System;
using System.Linq;

namespace MetrixCom
{
    /// <summary>
    /// The bills of a meter, and what holds for all of them: the date the first bill's period
    /// starts, how many TOU periods energy, demand and power factor have, whether energy and
    /// demand carry their own costs, and the units their usage is in with each unit's factor.
    /// </summary>
    public class Bills : MetrixCollection<Bill>
    {
        public Bills()
        {
            UnitsEnergy = string.Empty;
            UnitsDemand = string.Empty;
        }

        public DateTime FirstDate { get; set; }

        public int NumTOU_Energy { get; set; }

        public int NumTOU_Demand { get; set; }

        public int NumTOU_PF { get; set; }

        public bool CostEnergy { get; set; }

        public bool CostDemand { get; set; }

        public string UnitsEnergy { get; set; }

        public string UnitsDemand { get; set; }

        public double EnergyConversionFactor { get; set; }

        public double DemandConversionFactor { get; set; }
    }

    /// <summary>A bill: its closing date, costs, and its items (enumerating the bill gives them).</summary>
    public class Bill : MetrixCollection<BillItem>, IBill
    {
        public DateTime Date { get; set; }

        public bool Estimated { get; set; }

        public decimal TotalCost { get; set; }

        public decimal MiscCost { get; set; }

        public decimal CreditCost { get; set; }

        public decimal TaxCost { get; set; }

        /// <summary>The bill's item for the period and type; an empty one (all zero) when the bill has none.</summary>
        public BillItem ItemByTOU(TOU_Period TOUPeriod, TOU_Type TOUType)
        {
            return Items.FirstOrDefault(x => x.TOU_Period == TOUPeriod && x.TOU_Type == TOUType)
                ?? new BillItem { TOU_Period = TOUPeriod, TOU_Type = TOUType };
        }
    }

    /// <summary>
    /// One figure of a bill: usage and cost of a TOU period and type, whether the tuning leaves
    /// it out, and the bill period's heating and cooling degree-days.
    /// </summary>
    public class BillItem
    {
        public TOU_Period TOU_Period { get; set; }

        public TOU_Type TOU_Type { get; set; }

        public double Usage { get; set; }

        public decimal Cost { get; set; }

        public bool Excluded { get; set; }

        public double HtgDD { get; set; }

        public double ClgDD { get; set; }
    }
}
