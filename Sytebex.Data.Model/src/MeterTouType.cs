
/*
 * Describes, for one meter and TOU type, which of the five usage periods exist, whether cost and
 * rate detail are kept, and the unit used for display. The copy constructor copies all of these
 * but not the Meter link, so a copy is attached to no meter.
 */
namespace Sytebex.Data.Model
{
    public class MeterTouType : EqualableRecord<MeterTouType>, IDataObject
    {
        public MeterTouType()
        {
        }

        /// <summary>
        /// Copies the flags, TOU type and display unit. Meter stays null, so the caller must set it
        /// before the copy is tied to a meter.
        /// </summary>
        public MeterTouType(MeterTouType orig)
        {
            TouType = orig.TouType;
            HasOnPeak = orig.HasOnPeak;
            HasOffPeak = orig.HasOffPeak;
            HasPartPeak = orig.HasPartPeak;
            HasSuperOffPeak = orig.HasSuperOffPeak;
            HasSuperOnPeak = orig.HasSuperOnPeak;
            HasDetailedCost = orig.HasDetailedCost;
            HasDetailedRates = orig.HasDetailedRates;
            DisplayUnit = orig.DisplayUnit;
        }

        #region IDataObject Members

        public virtual Meter Meter { get; set; }

        public virtual TouType TouType { get; set; }

        public virtual bool HasOnPeak { get; set; }

        public virtual bool HasOffPeak { get; set; }

        public virtual bool HasPartPeak { get; set; }

        public virtual bool HasSuperOffPeak { get; set; }

        public virtual bool HasSuperOnPeak { get; set; }

        public virtual bool HasDetailedCost { get; set; }

        public virtual bool HasDetailedRates { get; set; }

        public virtual Unit DisplayUnit { get; set; }
        #endregion

        #region IDataObject Members

        /// <summary>
        /// Every instance returns this same tag, which identifies the record kind to code that sees
        /// only IDataObject.
        /// </summary>
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.MeterTouType; }
        }

        #endregion
    }
}
