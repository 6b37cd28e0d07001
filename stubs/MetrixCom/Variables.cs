// Stand-in for the Metrix application: an area's variables (independent values such as occupancy or production) and their readings.
using System;

namespace MetrixCom
{
    /// <summary>The variables of an area.</summary>
    public class Variables : MetrixCollection<Variable>
    {
    }

    /// <summary>A variable and its readings.</summary>
    public class Variable
    {
        public Variable()
        {
            VariableHistory = new VariableHistory();
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Abbreviation { get; set; }

        /// <summary>The name of the unit its values are in.</summary>
        public string Units { get; set; }

        public VariableHistory VariableHistory { get; set; }
    }

    /// <summary>The readings of a variable, each for the period ending on its date.</summary>
    public class VariableHistory : MetrixCollection<VariableHistoryItem>
    {
        /// <summary>The date the first reading's period starts on.</summary>
        public DateTime FirstDate { get; set; }
    }

    /// <summary>One reading of a variable.</summary>
    public class VariableHistoryItem
    {
        public DateTime Date { get; set; }

        public double Value { get; set; }
    }
}
