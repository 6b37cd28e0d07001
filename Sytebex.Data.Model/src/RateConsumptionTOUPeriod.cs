/*
 * Holds one TOU period of a consumption rate item, with tier and threshold settings and two sets
 * of children: thresholds and charges. The copy constructor copies the scalar settings and
 * deep-copies both sets, attaching every child to the new period. Both child sets have protected
 * setters, so outside code can change their contents but cannot swap the sets themselves.
 */
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class RateConsumptionTOUPeriod : EqualableRecord<RateConsumptionTOUPeriod>, IDataObject
    {

        public RateConsumptionTOUPeriod()
        {
            RateConsumptionThresholds = new HashSet<RateConsumptionThreshold>();
            RateConsumptionCharges = new HashSet<RateConsumptionCharge>();
        }

        /// <summary>
        /// Does not chain to the default constructor; each set is created right before it is
        /// filled. RateConsumptionItem is not copied, so the caller must set the parent, as
        /// RateConsumptionItem's copy constructor does.
        /// </summary>
        public RateConsumptionTOUPeriod(RateConsumptionTOUPeriod orig) 
        {
            TOUPeriod = orig.TOUPeriod;
            HasTiers = orig.HasTiers;
            HasThresholds = orig.HasThresholds;
            TierSizesUnit = orig.TierSizesUnit;
            Denominator = orig.Denominator;
            DemandTOUperiod = orig.DemandTOUperiod;
            ThresholdsCount = orig.ThresholdsCount;
            RateConsumptionThresholds = new HashSet<RateConsumptionThreshold>();
            orig.RateConsumptionThresholds.ForEachNullable(threshold =>
            {
                var item = new RateConsumptionThreshold(threshold);
                // The copy holds the source's Id while it is added to the set and is reset to zero
                // right after, so every copied threshold ends with Id 0.
                item.Id = threshold.Id;
                item.RateConsumptionTOUPeriod = this;
                RateConsumptionThresholds.Add(item);
                item.Id = 0;
            });
            RateConsumptionCharges = new HashSet<RateConsumptionCharge>();
            orig.RateConsumptionCharges.ForEachNullable(charge =>
            {
                var item = new RateConsumptionCharge(charge);
                // Charges get the same Id handling as thresholds: the source Id during Add, then
                // zero.
                item.Id = charge.Id;
                item.RateConsumptionTOUPeriod = this;
                RateConsumptionCharges.Add(item);
                item.Id = 0;
            });
        }
        
        public virtual RateConsumptionItem RateConsumptionItem { get; set; }

        public virtual int TOUPeriod { get; set; }

        public virtual bool HasTiers { get; set; }

        public virtual bool HasThresholds { get; set; }

        public virtual int TierSizesUnit { get; set; }

        public virtual int Denominator { get; set; }

        public virtual TouPeriod DemandTOUperiod { get; set; }

        /// <summary>
        /// Stored apart from RateConsumptionThresholds and copied as is; nothing here keeps it
        /// equal to the set's count.
        /// </summary>
        public virtual int ThresholdsCount { get; set; }

        public virtual ISet<RateConsumptionThreshold> RateConsumptionThresholds { get; protected set; }

        public virtual ISet<RateConsumptionCharge> RateConsumptionCharges { get; protected set; }

        #region IDataObject Members

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.RateConsumptionTOUPeriod; }
        }

        #endregion
    }
}
