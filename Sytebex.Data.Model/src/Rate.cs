/*
 * Describes a utility rate within a RateGroup: effective dates, usage and demand rates with units,
 * a monthly charge, escalation and sales-tax settings, and up to four named seasons. It also holds
 * sets of consumption, demand and max/min monthly items, plus a single power-factor item. The copy
 * constructor builds a deep copy whose set items point to the new rate and carry Id 0, so they
 * become new records rather than the source's. RateGroup is not copied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
    public class Rate : EqualableRecord<Rate>, ITreeItem, IDataObject
    {
        /// <summary>
        /// Creates empty consumption, demand and max/min monthly sets so items can be added to a
        /// new rate.
        /// </summary>
        public Rate()
        {
            RateConsumptionItems = new HashSet<RateConsumptionItem>();
            RateDemandItems = new HashSet<RateDemandItem>();
            RateMaxMinMonthlyItems = new HashSet<RateMaxMinMonthlyItem>();
        }

        /// <summary>
        /// Does not chain to this(), so each set is created again below before it is filled.
        /// </summary>
        public Rate(Rate orig) // copy
        {
            // primitive fields
            this.Name = orig.Name;
            this.IsComplicated = orig.IsComplicated;
            this.IsComparedToMin = orig.IsComparedToMin;
            this.IsTaxed = orig.IsTaxed;
            this.EffectiveDate = orig.EffectiveDate;
            this.EffectiveTo = orig.EffectiveTo;
            this.UsageRate = orig.UsageRate;
            this.UsageUnit = orig.UsageUnit;
            this.DemandRate = orig.DemandRate;
            this.DemandUnit = orig.DemandUnit;
            this.MonthlyCharge = orig.MonthlyCharge;
            this.ProrateMonthlyCharge = orig.ProrateMonthlyCharge;
            this.BillPeriodDeviation = orig.BillPeriodDeviation;
            this.IsEscalation = orig.IsEscalation;
            this.Escalation = orig.Escalation;
            this.EscalationPeriod = orig.EscalationPeriod;
            this.EscalationStart = orig.EscalationStart;
            this.EscalationEnd = orig.EscalationEnd;
            this.SalesTax = orig.SalesTax;

            // collections
            RateConsumptionItems = new HashSet<RateConsumptionItem>();
            orig.RateConsumptionItems.ForEachNullable(rateConsumptionItem =>
            {
                // The initializer gives the duplicate the source Id and this rate before Add, so
                // the set receives the item in that state. The Id is cleared only after the item
                // is in the set; reordering these steps would change which Id the item carries
                // when the set first sees it.
                var dup = new RateConsumptionItem(rateConsumptionItem) {Id = rateConsumptionItem.Id, Rate = this};
                RateConsumptionItems.Add(dup);
                dup.Id = 0; // so that it's added, not modified, when saved
            });

            RateDemandItems = new HashSet<RateDemandItem>();
            orig.RateDemandItems.ForEachNullable(rateDemandItem =>
            {
                // Same pattern as the consumption items: link to this rate, add with the source
                // Id, then clear the Id.
                var dup = new RateDemandItem(rateDemandItem) {Id = rateDemandItem.Id, Rate = this};
                RateDemandItems.Add(dup);
                dup.Id = 0; // so that it's added, not modified, when saved
            });

            RateMaxMinMonthlyItems = new HashSet<RateMaxMinMonthlyItem>();
            orig.RateMaxMinMonthlyItems.ForEachNullable(rateMaxMinMonthlyItem =>
            {
                // Same pattern again for the max/min monthly items.
                var dup = new RateMaxMinMonthlyItem(rateMaxMinMonthlyItem) {Id = rateMaxMinMonthlyItem.Id, Rate = this};
                RateMaxMinMonthlyItems.Add(dup);
                dup.Id = 0; // so that it's added, not modified, when saved
            });

            // entity
            if (orig.RatePowerFactorItem != null)
            {
                // The single power-factor item is duplicated only when the source has one;
                // otherwise RatePowerFactorItem stays null on the copy. Unlike the set items, its
                // Id is not reset here.
                RatePowerFactorItem = new RatePowerFactorItem(orig.RatePowerFactorItem);
                // Links the duplicate to the new rate instead of the source.
                RatePowerFactorItem.Rate = this;
            }

            // Seasons
            Season1Active = orig.Season1Active;
            // Each of the four seasons is copied as a group of Active flag, Name, From date and To
            // date.
            Season1Name = orig.Season1Name;
            Season1From = orig.Season1From;
            Season1To = orig.Season1To;
            Season2Active = orig.Season2Active;
            Season2Name = orig.Season2Name;
            Season2From = orig.Season2From;
            Season2To = orig.Season2To;
            Season3Active = orig.Season3Active;
            Season3Name = orig.Season3Name;
            Season3From = orig.Season3From;
            Season3To = orig.Season3To;
            Season4Active = orig.Season4Active;
            Season4Name = orig.Season4Name;
            Season4From = orig.Season4From;
            Season4To = orig.Season4To;
            // StraddleSeasonsAction is a plain int and is copied as is.
            StraddleSeasonsAction = orig.StraddleSeasonsAction;
        }

        /// <summary>
        /// Owning group; it is not copied, so a duplicated rate has no group until one is assigned.
        /// </summary>
        public virtual RateGroup RateGroup { get; set; }

        public virtual string Name { get; set; }
        public virtual bool IsComplicated { get; set; }
        public virtual bool IsComparedToMin { get; set; }
        public virtual bool IsTaxed { get; set; }
        public virtual DateTime EffectiveDate { get; set; }
        public virtual DateTime EffectiveTo { get; set; }
        public virtual double UsageRate { get; set; }
        public virtual Unit UsageUnit { get; set; }
        public virtual double DemandRate { get; set; }
        public virtual Unit DemandUnit { get; set; }
        public virtual double MonthlyCharge { get; set; }
        public virtual bool ProrateMonthlyCharge { get; set; }
        public virtual int BillPeriodDeviation { get; set; }
        public virtual bool IsEscalation { get; set; }
        public virtual EscalationPeriodKind EscalationPeriod { get; set; }
        public virtual DateTime EscalationStart { get; set; }
        public virtual DateTime EscalationEnd { get; set; }
        public virtual double Escalation { get; set; }
        public virtual double SalesTax { get; set; }

        /// <summary>
        /// The setters are protected, so outside code can add to and remove from these sets but
        /// cannot replace them.
        /// </summary>
        public virtual ISet<RateConsumptionItem> RateConsumptionItems { get; protected set; }
        public virtual ISet<RateDemandItem> RateDemandItems { get; protected set; }
        public virtual ISet<RatePowerFactorItem> RatePowerFactorItems { get; protected set; }
        public virtual ISet<RateMaxMinMonthlyItem> RateMaxMinMonthlyItems { get; protected set; }


        /// <summary>
        /// Separate from the RatePowerFactorItems set; the copy constructor copies only this single
        /// item.
        /// </summary>
        public virtual RatePowerFactorItem RatePowerFactorItem { get; set; }

        public virtual bool Season1Active { get; set; }
        public virtual string Season1Name { get; set; }
        public virtual DateTime Season1From { get; set; }
        public virtual DateTime Season1To { get; set; }
        public virtual bool Season2Active { get; set; }
        public virtual string Season2Name { get; set; }
        public virtual DateTime Season2From { get; set; }
        public virtual DateTime Season2To { get; set; }
        public virtual bool Season3Active { get; set; }
        public virtual string Season3Name { get; set; }
        public virtual DateTime Season3From { get; set; }
        public virtual DateTime Season3To { get; set; }
        public virtual bool Season4Active { get; set; }
        public virtual string Season4Name { get; set; }
        public virtual DateTime Season4From { get; set; }
        public virtual DateTime Season4To { get; set; }
        public virtual int StraddleSeasonsAction { get; set; }

        public virtual DataObjectType DataObjectType { get { return DataObjectType.Rate; } }
    }
}
