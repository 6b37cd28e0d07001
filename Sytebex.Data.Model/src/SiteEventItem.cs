/*
 * An event entry attached to one site, with its kind fixed by type.
 */
namespace Sytebex.Data.Model
{
    public class SiteEventItem : EventItem, IDataObject
    {
        public virtual Site Site { get; set; }
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.SiteEventItem; }
        }
    }
}
