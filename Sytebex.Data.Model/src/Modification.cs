/*
 * Describes a modification on a meter. It records its kind, tuning type, name, description and
 * date range; which levels (meter, area, site, project) get an event; period settings; flags
 * selecting which bills and quantities it applies to; and repeat settings. It also owns child
 * ModificationItems and ModificationModifierMembers. The copy constructor makes a deep copy in
 * which each child is duplicated and re-linked to the new modification. Meter and
 * CalcultionCompleted are not copied, so a copy has no meter and starts with that flag false.
 */
using System;
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class Modification : EqualableRecord<Modification>, ITreeItem, IDataObject
    {
        /// <summary>
        /// Creates empty child lists so children can be added at once and the copy constructor has
        /// lists to fill.
        /// </summary>
        public Modification() // constructor
        {
            ModificationItems = new List<ModificationItem>();
            ModificationModifierMembers = new List<ModificationModifierMember>();
        }

        /// <summary>
        /// Chaining to this() must come first, because the loops below add to the lists it creates.
        /// </summary>
        public Modification(Modification orig) : this() // copy constructor
        {
            this.ModificationType = orig.ModificationType;
            this.Name = orig.Name;
            this.Description = orig.Description;
            this.StartDate = orig.StartDate;
            this.EndDate = orig.EndDate;
            // The four AddEventOn flags are independent booleans, so any combination, including
            // none, is copied as is.
            this.AddEventOnMeter = orig.AddEventOnMeter;
            this.AddEventOnArea = orig.AddEventOnArea;
            this.AddEventOnSite = orig.AddEventOnSite;
            this.AddEventOnProject = orig.AddEventOnProject;
            this.IsUtilityCost = orig.IsUtilityCost;
            this.ConsumptionPeriod = orig.ConsumptionPeriod;
            this.DemandPeriod = orig.DemandPeriod;
            this.SupplyPeriod = orig.SupplyPeriod;
            this.PowerFactorPeriod = orig.PowerFactorPeriod;
            // IsMatchExludedBills and IsMatchIncludedBills are separate flags, not a single
            // choice, so both or neither may be true on the copy, exactly as on the source.
            this.IsMatchExludedBills = orig.IsMatchExludedBills;
            this.IsMatchIncludedBills = orig.IsMatchIncludedBills;
            this.IsApplyingToConsumption = orig.IsApplyingToConsumption;
            this.IsApplyingToDemand = orig.IsApplyingToDemand;
            this.IsAccountForLeapYears = orig.IsAccountForLeapYears;
            this.IsShowingInTuningContract = orig.IsShowingInTuningContract;
            this.IsApplyingToSumTOUonly = orig.IsApplyingToSumTOUonly;
            this.IsApplyingToYear1Baseline = orig.IsApplyingToYear1Baseline;
            this.TimePeriodKind = orig.TimePeriodKind;
            this.RepeatItemCount = orig.RepeatItemCount;
            this.RepeatItemsThrough = orig.RepeatItemsThrough;
            this.IsCopyYearData = orig.IsCopyYearData;
            this.DemandKind = orig.DemandKind;
            this.Notes = orig.Notes;

            orig.ModificationItems.ForEachNullable(item =>
            {
                var dup = new ModificationItem(item);
                // Re-points each duplicated item at this modification so it no longer refers to
                // the source.
                dup.Modification = this;
                this.ModificationItems.Add(dup);
            });
            orig.ModificationModifierMembers.ForEachNullable(modifier =>
            {
                var dup = new ModificationModifierMember(modifier);
                // Same re-pointing for the modifier members.
                dup.Modification = this;
                this.ModificationModifierMembers.Add(dup);
            });

            // TuningType is set after the children. No step above depends on it, so moving this
            // line would not change the result.
            this.TuningType = orig.TuningType;
        }

        /// <summary>
        /// Owning meter; it is not copied, so a duplicate has none until one is assigned.
        /// </summary>
        public virtual Meter Meter { get; set; }
        public virtual ModificationKind ModificationType { get; set; }
        public virtual TuningType TuningType { get; set; }
        public virtual string Name { get; set; }
        public virtual string Description { get; set; }
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
        public virtual bool AddEventOnMeter { get; set; }
        public virtual bool AddEventOnArea { get; set; }
        public virtual bool AddEventOnSite { get; set; }
        public virtual bool AddEventOnProject { get; set; }
        public virtual bool IsUtilityCost { get; set; }
        public virtual int ConsumptionPeriod { get; set; }
        public virtual int DemandPeriod { get; set; }
        public virtual int SupplyPeriod { get; set; }
        public virtual int PowerFactorPeriod { get; set; }
        public virtual bool IsMatchExludedBills { get; set; }
        public virtual bool IsMatchIncludedBills { get; set; }
        public virtual bool IsApplyingToConsumption { get; set; }
        public virtual bool IsApplyingToDemand { get; set; }
        public virtual bool IsAccountForLeapYears { get; set; }
        public virtual bool IsShowingInTuningContract { get; set; }
        public virtual bool IsApplyingToSumTOUonly { get; set; }
        public virtual bool IsApplyingToYear1Baseline { get; set; }
        public virtual ModificationPeriodKind TimePeriodKind { get; set; }
        public virtual int RepeatItemCount { get; set; }
        public virtual DateTime RepeatItemsThrough { get; set; }
        public virtual bool IsCopyYearData { get; set; }
        public virtual ModificationDemandKind DemandKind { get; set; }
        /// <summary>
        /// Not copied by the copy constructor, so a duplicated modification reports false here
        /// until it is set again.
        /// </summary>
        public virtual bool CalcultionCompleted { get; set; }
        public virtual string Notes { get; set; }

        public virtual IList<ModificationItem> ModificationItems { get; set; }

        public virtual IList<ModificationModifierMember> ModificationModifierMembers { get; set; }

        public virtual DataObjectType DataObjectType { get { return DataObjectType.Modification; } }
    }
}
