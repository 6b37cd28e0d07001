/*
 * Defines the consumption part of a rate: its name, season id, effective dates, a straddle-seasons
 * action code, which of five TOU periods are active, and a list of RateConsumptionTOUPeriod
 * children. The copy constructor copies these fields and deep-copies each child, setting the
 * child's back-reference to the new item. Rate is not copied.
 */
using System;
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class RateConsumptionItem : EqualableRecord<RateConsumptionItem>, ITreeItem, IDataObject
    {
        public RateConsumptionItem()
        {
            RateConsumptionTOUPeriods = new List<RateConsumptionTOUPeriod>();
        }

        /// <summary>
        /// Does not chain to the default constructor, so it creates its own period list before
        /// filling it. Each child goes through RateConsumptionTOUPeriod's copy constructor, which
        /// in turn copies that period's thresholds and charges, so the whole subtree is duplicated.
        /// Child Ids are not touched here.
        /// </summary>
        public RateConsumptionItem(RateConsumptionItem orig) 
        {
            Name = orig.Name;
            IsSeasonal = orig.IsSeasonal;
            Season_Id = orig.Season_Id;
            EffectiveFrom = orig.EffectiveFrom;
            EffectiveTo = orig.EffectiveTo;
            StraddleSeasonsAction = orig.StraddleSeasonsAction;
            OnPeakActive = orig.OnPeakActive;
            OffPeakActive = orig.OffPeakActive;
            PartPeakActive = orig.PartPeakActive;
            SuperOffPeakActive = orig.SuperOffPeakActive;
            SuperOnPeakActive = orig.SuperOnPeakActive;
            RateConsumptionTOUPeriods = new List<RateConsumptionTOUPeriod>();
            orig.RateConsumptionTOUPeriods.ForEachNullable(rateTOUPeriod =>
            {
                var item = new RateConsumptionTOUPeriod(rateTOUPeriod);
                item.RateConsumptionItem = this;
                RateConsumptionTOUPeriods.Add(item);
            });
        }

        public virtual string Name { get; set; }

        #region IDataObject Members

        public virtual Rate Rate { get; set; }

        public virtual bool IsSeasonal { get; set; }

        /// <summary>
        /// A plain integer season id rather than a reference; it is copied as is.
        /// </summary>
        public virtual int Season_Id { get; set; }

        public virtual DateTime EffectiveFrom { get; set; }

        public virtual DateTime EffectiveTo { get; set; }

        public virtual int StraddleSeasonsAction { get; set; }

        public virtual bool OnPeakActive { get; set; }

        public virtual bool OffPeakActive { get; set; }

        public virtual bool PartPeakActive { get; set; }

        public virtual bool SuperOffPeakActive { get; set; }

        public virtual bool SuperOnPeakActive { get; set; }

        /// <summary>
        /// Has a public setter, unlike the child sets of the TOU period and the demand item, so
        /// callers can replace the whole list.
        /// </summary>
        public virtual IList<RateConsumptionTOUPeriod> RateConsumptionTOUPeriods { get; set; }
        #endregion

        #region IDataObject Members

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.RateConsumptionItem; }
        }

        #endregion
    }
}
