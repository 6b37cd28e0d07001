/*
 * Defines UtilityTouType, the settings of one time-of-use type for a utility: its unit list, a
 * default unit, and a default unit for each unit system. The copy constructor chains to the
 * parameterless one to get empty collections, copies TouType, IsBrokenByTou and the DefaultUnit
 * reference, and duplicates each unit entry and each per-system default with its UtilityTouType
 * back-reference set to the new object.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
    public class UtilityTouType : EqualableRecord<UtilityTouType>
    {
        public UtilityTouType()
        {
            UnitList = new List<UtilityTouTypeUnits>();
            UtilityTouTypeDefaultUnits = new Dictionary<UnitSystem, UtilityTouTypeDefaultUnit>();
        }

        /// <summary>
        /// Utility is not copied and stays null in the copy.
        /// </summary>
        public UtilityTouType(UtilityTouType orig)
            : this()
        {
            TouType = orig.TouType;
            IsBrokenByTou = orig.IsBrokenByTou;
            DefaultUnit = orig.DefaultUnit;
            orig.UnitList.ForEachNullable(touUnit =>
            {
                var copy = new UtilityTouTypeUnits(touUnit);
                copy.UtilityTouType = this;
                UnitList.Add(copy);
            });
            // Each UnitSystem key is kept, and orig.UtilityTouTypeDefaultUnits[key] is the same
            // value as tou.Value.
            orig.UtilityTouTypeDefaultUnits.ForEachNullable(
                tou =>
                {
                    var key = tou.Key;
                    var copy = new UtilityTouTypeDefaultUnit(orig.UtilityTouTypeDefaultUnits[key]);
                    copy.UtilityTouType = this;
                    UtilityTouTypeDefaultUnits[key] = copy;
                });
        }
        public virtual Utility Utility { get; set; }
        public virtual TouType TouType { get; set; }
        public virtual IList<UtilityTouTypeUnits> UnitList { get; set; }
        public virtual Unit DefaultUnit { get; set; }
        public virtual IDictionary<UnitSystem, UtilityTouTypeDefaultUnit> UtilityTouTypeDefaultUnits { get; set; }
        public virtual bool IsBrokenByTou { get; set; }
    }
}
