/*
 * Holds, for one TouType within a ModificationItem, an offset and a modifier for usage in each
 * band: on-peak, off-peak, part-peak, super-off-peak, super-on-peak and SumMax. All twelve values
 * are plain doubles, so an unset value reads as 0 rather than null. The copy constructor copies
 * TouType and the twelve values but leaves ModificationItem unset for the owning item to assign.
 */
namespace Sytebex.Data.Model
{
    public class ModificationItemData : EqualableRecord<ModificationItemData>, IDataObject
    {
        public ModificationItemData()
        {
        }

        public ModificationItemData(ModificationItemData orig) // copy-constructor
        {
            this.TouType = orig.TouType;
            this.OnPeakUsageOffset = orig.OnPeakUsageOffset;
            this.OnPeakUsageModifer = orig.OnPeakUsageModifer;
            this.OffPeakUsageOffset = orig.OffPeakUsageOffset;
            this.OffPeakUsageModifer = orig.OffPeakUsageModifer;
            this.PartPeakUsageOffset = orig.PartPeakUsageOffset;
            this.PartPeakUsageModifer = orig.PartPeakUsageModifer;
            this.SuperOffPeakUsageOffset = orig.SuperOffPeakUsageOffset;
            this.SuperOffPeakUsageModifer = orig.SuperOffPeakUsageModifer;
            this.SuperOnPeakUsageOffset = orig.SuperOnPeakUsageOffset;
            this.SuperOnPeakUsageModifer = orig.SuperOnPeakUsageModifer;
            this.SumMaxUsageOffset = orig.SumMaxUsageOffset;
            this.SumMaxUsageModifer = orig.SumMaxUsageModifer;
        }

        /// <summary>
        /// Back-reference to the owning item; the copy constructor does not set it.
        /// </summary>
        public virtual ModificationItem ModificationItem { get; set; }

        public virtual TouType TouType { get; set; }

        /// <summary>
        /// Each band has one Offset and one Modifer value, twelve in all, and the copy constructor
        /// copies them one to one.
        /// </summary>
        public virtual double OnPeakUsageOffset { get; set; }

        public virtual double OnPeakUsageModifer { get; set; }

        public virtual double OffPeakUsageOffset { get; set; }

        public virtual double OffPeakUsageModifer { get; set; }

        public virtual double PartPeakUsageOffset { get; set; }

        public virtual double PartPeakUsageModifer { get; set; }

        public virtual double SuperOffPeakUsageOffset { get; set; }

        public virtual double SuperOffPeakUsageModifer { get; set; }

        public virtual double SuperOnPeakUsageOffset { get; set; }

        public virtual double SuperOnPeakUsageModifer { get; set; }

        public virtual double SumMaxUsageOffset { get; set; }

        public virtual double SumMaxUsageModifer { get; set; }


        public virtual DataObjectType DataObjectType { get { return DataObjectType.ModificationItemData; } }
    }
}
