/*
 * Describes a measure on a meter: its kind, name, date range, cost flags, consumption, demand,
 * supply and power-factor periods, and repeat settings, together with child MeasureItems and
 * MeasureModifierMembers. The copy constructor makes a deep copy whose children point back to the
 * new measure, so the copy and the source can be edited independently. The Meter link is not
 * copied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
    public class Measure : EqualableRecord<Measure>, ITreeItem, IDataObject
    {
        /// <summary>
        /// Creates empty child lists so items and modifiers can be added right away and the copy
        /// constructor has lists to fill.
        /// </summary>
        public Measure() // constructor
        {
            MeasureItems = new List<MeasureItem>();
            MeasureModifierMembers = new List<MeasureModifierMember>();
        }

        /// <summary>
        /// Chaining to this() supplies the lists that the loops below add to; without it the Add
        /// calls would find null lists.
        /// </summary>
        public Measure(Measure orig) : this() // copy constructor
        {
            this.MeasureType = orig.MeasureType;
            this.Name = orig.Name;
            this.StartDate = orig.StartDate;
            this.EndDate = orig.EndDate;
            this.IsUtilityCost = orig.IsUtilityCost;
            this.IsCostOnlyMode = orig.IsCostOnlyMode;
            this.ConsumptionPeriod = orig.ConsumptionPeriod;
            this.DemandPeriod = orig.DemandPeriod;
            this.SupplyPeriod = orig.SupplyPeriod;
            this.PowerFactorPeriod = orig.PowerFactorPeriod;
            this.TimePeriodKind = orig.TimePeriodKind;
            this.RepeatItemCount = orig.RepeatItemCount;
            this.RepeatItemsThrough = orig.RepeatItemsThrough;
            this.IsCopyYearData = orig.IsCopyYearData;
            this.DemandKind = orig.DemandKind;
            this.Notes = orig.Notes;

            orig.MeasureItems.ForEachNullable(item =>
            {
                var dup = new MeasureItem(item);
                // Re-points each duplicated item at this measure, since the MeasureItem copy
                // constructor leaves Measure unset.
                dup.Measure = this;
                this.MeasureItems.Add(dup);
            });

            orig.MeasureModifierMembers.ForEachNullable(modifier =>
            {
                var dup = new MeasureModifierMember(modifier);
                // Same re-pointing for modifiers, whose copy constructor also leaves Measure
                // unset.
                dup.Measure = this;
                this.MeasureModifierMembers.Add(dup);
            });
        }

        /// <summary>
        /// Owning meter; the copy constructor does not carry it over.
        /// </summary>
        public virtual Meter Meter { get; set; }
        public virtual MeasureKind MeasureType { get; set; }
        public virtual string Name { get; set; }
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
        public virtual bool IsUtilityCost { get; set; }
        public virtual bool IsCostOnlyMode { get; set; }
        public virtual int ConsumptionPeriod { get; set; }
        public virtual int DemandPeriod { get; set; }
        public virtual int SupplyPeriod { get; set; }
        public virtual int PowerFactorPeriod { get; set; }
        public virtual MeasurePeriodKind TimePeriodKind { get; set; }
        public virtual int RepeatItemCount { get; set; }
        public virtual DateTime RepeatItemsThrough { get; set; }
        public virtual bool IsCopyYearData { get; set; }
        public virtual MeasureDemandKind DemandKind { get; set; }
        public virtual string Notes { get; set; }

        public virtual IList<MeasureItem> MeasureItems { get; set; }

        public virtual IList<MeasureModifierMember> MeasureModifierMembers { get; set; }

        public virtual DataObjectType DataObjectType { get { return DataObjectType.Measure; } }
    }
}
