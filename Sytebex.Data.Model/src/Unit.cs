/*
 * Describes a measurement unit: its type, unit system, utility type, name, symbol, description,
 * display format, a Multiplier and an Offset, and whether it is a custom unit.
 */
namespace Sytebex.Data.Model
{
    /// <summary>
    /// Marked serializable so that instances can pass through runtime serialization.
    /// </summary>
    [System.Serializable]
    public class Unit : EqualableRecord<Unit>
    {
        public virtual UnitType UnitType { get; set; }
        public virtual UnitSystem UnitSystem { get; set; }
        public virtual UtilityType UtilityType { get; set; }
        public virtual string Name { get; set; }
        public virtual string Symbol { get; set; }
        public virtual string Description { get; set; }
        public virtual double Multiplier { get; set; }
        public virtual double Offset { get; set; }
        public virtual string DisplayFormat { get; set; }

        public virtual bool IsCustomUnit { get; set; }
    }
}
