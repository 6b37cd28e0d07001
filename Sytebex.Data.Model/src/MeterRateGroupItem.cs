/*
 * Links a meter to a rate group; copying gives each copy its own rate group.
 */
namespace Sytebex.Data.Model
{
    public class MeterRateGroupItem : EqualableRecord<MeterRateGroupItem>, IDataObject
    {
        #region Constructors
        public MeterRateGroupItem()
        {
        }

        public MeterRateGroupItem(MeterRateGroupItem orig)
        {
            // A null rate group stays null; otherwise a new copy is built so the two items do not
            // share it.
            RateGroup = orig.RateGroup == null ? null : new RateGroup(orig.RateGroup);
        }
        #endregion

        public virtual RateGroup RateGroup { get; set; }
        public virtual Meter Meter { get; set; }

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.MeterRateGroupItem; }
        }
    }
}
