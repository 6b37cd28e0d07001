/*
 * Base note entry carrying a date, a user name and the note text.
 */
using System;

namespace Sytebex.Data.Model
{
    public class NoteItem : EqualableRecord<NoteItem>
    {
        public virtual DateTime Date { get; set; }
        public virtual string UserName { get; set; }
        public virtual string Note { get; set; }

    }
}
