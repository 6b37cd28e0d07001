/*
 * An event entry attached to one meter, with its kind fixed by type.
 */
namespace Sytebex.Data.Model
{
    public class MeterEventItem : EventItem, IDataObject
    {
        public virtual Meter Meter { get; set; }
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.MeterEventItem; }
        }
    }
}
