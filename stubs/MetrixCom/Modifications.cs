// Stand-in for the Metrix application: a meter's measures and modifications, and their history rows.
using System;
using System.Linq;

namespace MetrixCom
{
    /// <summary>The measures of a meter.</summary>
    public class Measures : MetrixCollection<Measure>
    {
    }

    /// <summary>A measure: its dates, how it is specified, and its history.</summary>
    public class Measure
    {
        public Measure()
        {
            MeasureHistory = new MeasureHistory();
        }

        public string Name { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public MeasureSpecOptions SpecificationOptions { get; set; }

        public MeasureHistory MeasureHistory { get; set; }
    }

    /// <summary>The rows of a measure and how they are laid out.</summary>
    public class MeasureHistory : MetrixCollection<ModificationHistoryRow>
    {
        public bool UtilityCost { get; set; }

        public int NumTOU_Commodity { get; set; }

        public int NumTOU_Demand { get; set; }

        public int NumTOU_PF { get; set; }

        public int NumTemplateRows { get; set; }

        public TimePeriods TimePeriods { get; set; }
    }

    /// <summary>The modifications of a meter.</summary>
    public class Modifications : MetrixCollection<Modification>
    {
    }

    /// <summary>A modification: its dates, how it is specified, what it applies to, and its history.</summary>
    public class Modification
    {
        public Modification()
        {
            ModificationHistory = new ModificationHistory();
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public ModificationSpecOptions SpecificationOptions { get; set; }

        public bool ApplyToQuantity { get; set; }

        public bool ApplyToDemand { get; set; }

        public bool MatchExcludedBills { get; set; }

        public bool MatchIncludedBills { get; set; }

        public ModificationHistory ModificationHistory { get; set; }
    }

    /// <summary>The rows of a modification and how they are laid out.</summary>
    public class ModificationHistory : MetrixCollection<ModificationHistoryRow>
    {
        public bool UtilityCost { get; set; }

        public int NumTOU_Energy { get; set; }

        public int NumTOU_Demand { get; set; }

        public int NumTOU_PF { get; set; }

        public int NumTemplateRows { get; set; }

        public TimePeriods TimePeriods { get; set; }
    }

    /// <summary>A row of a measure or modification: the period ending on its date and its changes by TOU period and type.</summary>
    public class ModificationHistoryRow : MetrixCollection<ModificationHistoryItem>
    {
        public DateTime Date { get; set; }

        public bool AllowChange { get; set; }

        /// <summary>The row's change for the period and type; an empty one (no change) when the row has none.</summary>
        public ModificationHistoryItem ItemByTOU(TOU_Period TOUPeriod, TOU_Type TOUType)
        {
            return Items.FirstOrDefault(x => x.TOU_Period == TOUPeriod && x.TOU_Type == TOUType)
                ?? new ModificationHistoryItem { TOU_Period = TOUPeriod, TOU_Type = TOUType };
        }
    }

    /// <summary>A change of one TOU period and type: in percent and as a quantity.</summary>
    public class ModificationHistoryItem
    {
        public TOU_Period TOU_Period { get; set; }

        public TOU_Type TOU_Type { get; set; }

        public double ChangePercent { get; set; }

        public double ChangeQuantity { get; set; }
    }
}
