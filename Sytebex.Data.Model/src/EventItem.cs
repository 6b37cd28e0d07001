/*
 * Defines a dated, user-attributed event entry and its area-bound form, with value comparison and
 * field copying that leave Id aside.
 */
using System;

namespace Sytebex.Data.Model
{
    public class EventItem : EqualableRecord<EventItem>
    {
        public virtual DateTime Date { get; set; }
        public virtual string UserName { get; set; }
        public virtual string Note { get; set; }
        public virtual string Description { get; set; }

        /// <summary>
        /// Compares the four content fields with ordinal string equality and ignores Id, unlike
        /// Equals, which compares only Id; a null argument throws.
        /// </summary>
        public virtual bool SameAs(EventItem otherEventItem)
        {
            return
                this.Date == otherEventItem.Date &&
                this.UserName == otherEventItem.UserName &&
                this.Note == otherEventItem.Note &&
                this.Description == otherEventItem.Description
            ;
        }

        /// <summary>
        /// Copies the content fields onto an existing item without touching its Id or owner link.
        /// </summary>
        public virtual void CopyTo(EventItem otherEventItem)
        {
            otherEventItem.Date = this.Date;
            otherEventItem.UserName = this.UserName;
            otherEventItem.Note = this.Note;
            otherEventItem.Description = this.Description;
        }
    }

    public class AreaEventItem : EventItem, IDataObject
    {
        public virtual Area Area { get; set; }
        /// <summary>
        /// The kind is fixed by the type and cannot be set.
        /// </summary>
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.AreaEventItem; }
        }
    }
}
