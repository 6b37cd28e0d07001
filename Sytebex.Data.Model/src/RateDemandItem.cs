/*
 * Defines the demand part of a rate: name, season id, effective dates, flags for contract, credit,
 * ratchets and combined TOU and max demand, optional proration by days, a straddle-seasons action
 * code, which of five TOU periods are active, and a set of RateDemandTOUPeriod children. The copy
 * constructor copies these fields and deep-copies each child, pointing it back at the new item.
 * Rate is not copied. The child set has a protected setter, so callers edit its contents rather
 * than replace it.
 */
using System;
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class RateDemandItem : EqualableRecord<RateDemandItem>, ITreeItem, IDataObject
    {

        public RateDemandItem()
        {
            RateDemandTOUPeriods = new HashSet<RateDemandTOUPeriod>();
        }

        /// <summary>
        /// Does not chain to the default constructor; the set is created just before the loop. Each
        /// child is built by RateDemandTOUPeriod's copy constructor, which copies only scalar and
        /// date fields.
        /// </summary>
        public RateDemandItem(RateDemandItem orig) 
        {
            Name = orig.Name;
            IsSeasonal = orig.IsSeasonal;
            Season_Id = orig.Season_Id;
            EffectiveFrom = orig.EffectiveFrom;
            EffectiveTo = orig.EffectiveTo;
            ContractUsed = orig.ContractUsed;
            HasCredit = orig.HasCredit;
            HasRatchets = orig.HasRatchets;
            HasTOUandMaxDemand = orig.HasTOUandMaxDemand;
            IsProratedByDays = orig.IsProratedByDays;
            ProratedByDays = orig.ProratedByDays;
            StraddleSeasonsAction = orig.StraddleSeasonsAction;
            OnPeakActive = orig.OnPeakActive;
            OffPeakActive = orig.OffPeakActive;
            PartPeakActive = orig.PartPeakActive;
            SuperOffPeakActive = orig.SuperOffPeakActive;
            SuperOnPeakActive = orig.SuperOnPeakActive;
            RateDemandTOUPeriods = new HashSet<RateDemandTOUPeriod>();
            orig.RateDemandTOUPeriods.ForEachNullable(rateTOUPeriod =>
            {
                var item = new RateDemandTOUPeriod(rateTOUPeriod);
                // The copy holds the source's Id while it is added to the set, then gets Id 0, so
                // every copied period ends with a zero Id.
                item.Id = rateTOUPeriod.Id;
                item.RateDemandItem = this;
                RateDemandTOUPeriods.Add(item);
                item.Id = 0;
            });
        }
        #region ITreeItem Members

        #region IDataObject Members

        public virtual Rate Rate { get; set; }

        public virtual string Name { get; set; }

        public virtual bool IsSeasonal { get; set; }

        public virtual int Season_Id { get; set; }

        public virtual DateTime EffectiveFrom { get; set; }

        public virtual DateTime EffectiveTo { get; set; }

        public virtual bool ContractUsed { get; set; }

        public virtual bool HasCredit { get; set; }

        public virtual bool HasRatchets { get; set; }

        public virtual bool HasTOUandMaxDemand { get; set; }

        public virtual bool IsProratedByDays { get; set; }

        /// <summary>
        /// Nullable, so a day count may be absent. It is copied together with IsProratedByDays, and
        /// nothing here keeps the two consistent.
        /// </summary>
        public virtual int? ProratedByDays { get; set; }

        public virtual int StraddleSeasonsAction { get; set; }

        public virtual bool OnPeakActive { get; set; }

        public virtual bool OffPeakActive { get; set; }

        public virtual bool PartPeakActive { get; set; }

        public virtual bool SuperOffPeakActive { get; set; }

        public virtual bool SuperOnPeakActive { get; set; }

        public virtual ISet<RateDemandTOUPeriod> RateDemandTOUPeriods { get; protected set; }
        
        #endregion

        #endregion

        #region IDataObject Members

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.RateDemandItem; }
        }

        #endregion
    }
}
