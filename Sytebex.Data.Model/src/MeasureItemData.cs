
/*
 * Holds, for one TOU type of a measure item, an offset and a modifier for each of five usage
 * periods: on-peak, off-peak, part-peak, super off-peak and super on-peak. The copy constructor
 * copies the TOU type and all ten values but not the MeasureItem link, so a copy belongs to no
 * measure item until the caller sets one. DataObjectType always returns the same constant, so code
 * that holds only an IDataObject can tell which record kind it has.
 */
namespace Sytebex.Data.Model
{
    public class MeasureItemData : EqualableRecord<MeasureItemData>, IDataObject
    {
        public MeasureItemData()
        {
        }

        /// <summary>
        /// Copies only value fields, so MeasureItem stays null on the copy.
        /// </summary>
        public MeasureItemData(MeasureItemData orig)
        {
            TouType = orig.TouType;
            OnPeakUsageOffset = orig.OnPeakUsageOffset;
            OnPeakUsageModifer = orig.OnPeakUsageModifer;
            OffPeakUsageOffset = orig.OffPeakUsageOffset;
            OffPeakUsageModifer = orig.OffPeakUsageModifer;
            PartPeakUsageOffset = orig.PartPeakUsageOffset;
            PartPeakUsageModifer = orig.PartPeakUsageModifer;
            SuperOffPeakUsageOffset = orig.SuperOffPeakUsageOffset;
            SuperOffPeakUsageModifer = orig.SuperOffPeakUsageModifer;
            SuperOnPeakUsageOffset = orig.SuperOnPeakUsageOffset;
            SuperOnPeakUsageModifer = orig.SuperOnPeakUsageModifer;
        }

        #region IDataObject Members

        /// <summary>
        /// Reference back to the measure item; the copy constructor leaves it null.
        /// </summary>
        public virtual MeasureItem MeasureItem { get; set; }

        public virtual TouType TouType { get; set; }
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

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.MeasureItemData; }
        }

        #endregion
    }
}
