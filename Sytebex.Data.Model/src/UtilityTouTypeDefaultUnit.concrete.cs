/*
 * Defines UtilityTouTypeDefaultUnit, the default Unit for one UnitSystem under a UtilityTouType.
 * The copy constructor copies UnitSystem and the shared DefaultUnit reference, leaving
 * UtilityTouType for the caller to set, which UtilityTouType's copy constructor does.
 */
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
    public class UtilityTouTypeDefaultUnit : EqualableRecord<UtilityTouTypeDefaultUnit>
    {
        public UtilityTouTypeDefaultUnit()
        {

        }

        public UtilityTouTypeDefaultUnit(UtilityTouTypeDefaultUnit orig)
        {
            UnitSystem = orig.UnitSystem;
            DefaultUnit = orig.DefaultUnit;
        }

        public virtual UtilityTouType UtilityTouType { get; set; }
        public virtual UnitSystem UnitSystem { get; set; }
        public virtual Unit DefaultUnit { get; set; }
    }
}
