/*
 * A note entry attached to one meter, with its kind fixed by type.
 */
namespace Sytebex.Data.Model
{
    public class MeterNoteItem : NoteItem, IDataObject
    {
        /// <summary>
        /// Copies Date, UserName and Note onto any NoteItem; Id and the meter link are left as they
        /// are.
        /// </summary>
        public virtual void CopyTo(NoteItem otherNoteItem)
        {
            otherNoteItem.Date = this.Date;
            otherNoteItem.UserName = this.UserName;
            otherNoteItem.Note = this.Note;
        }

        public virtual Meter Meter { get; set; }
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.MeterNoteItem; }
        }
    }
}
