/*
 * Defines Utility, a record with a type, base type, code and name, a set of Allow flags, and its
 * time-of-use types keyed by TouType. The constructor only creates the empty dictionary. There is
 * no copy constructor, so copying a meter or a provider link shares the same Utility instance
 * instead of duplicating it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
    public class Utility : EqualableRecord<Utility>
    {
        public Utility()
        {
            UtilityTouTypes = new Dictionary<TouType, UtilityTouType>();
        }

        public virtual UtilityType UtilityType { get; set; }
        public virtual UtilityBaseType UtilityBaseType { get; set; }
        public virtual string Code { get; set; }
        public virtual string Name { get; set; }
        public virtual bool AllowComplicated { get; set; }
        public virtual bool AllowTiers { get; set; }
        public virtual bool AllowThresholds { get; set; }
        public virtual bool AllowHoursUse { get; set; }
        public virtual bool AllowDemand { get; set; }
        public virtual bool AllowBilledDemand { get; set; }
        public virtual bool AllowRatchets { get; set; }
        public virtual bool AllowPowerFactor { get; set; }
        public virtual bool AllowMaxMinMonthly { get; set; }
        public virtual IDictionary<TouType, UtilityTouType> UtilityTouTypes { get; set; }
    }
}
