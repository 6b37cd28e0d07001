/*
 * Maps a utility TOU type to its unit within a unit system.
 */
namespace Sytebex.Data.Model
{
    public class UtilityTouTypeUnits : EqualableRecord<UtilityTouTypeUnits>
    {
        #region Constructors
        public UtilityTouTypeUnits()
        {
        }

        /// <summary>
        /// UnitSystem and Unit are shared by reference; the UtilityTouType link is not copied.
        /// </summary>
        public UtilityTouTypeUnits(UtilityTouTypeUnits orig)
        {
            this.UnitSystem = orig.UnitSystem;
            this.Unit = orig.Unit;
        }
        #endregion

        public virtual UnitSystem UnitSystem { get; set; }
        public virtual UtilityTouType UtilityTouType { get; set; }
        public virtual Unit Unit { get; set; }
    }
}
