/*
 * Base record for note items holding Id, Date, UserName and Note; derived records call this
 * ApplyDomainToMe first, then copy their own owner reference from the entity.
 */
using Sytebex.Data.Model;
using System;

namespace Sytebex.Shell.Model.Record
{
  public abstract class NotesItemRecord : AbstractRecord
  {
    public abstract override object ProduceDomainFromMe();
    public abstract override Type GetMappedType();

    public DateTime Date { get; set; }

    public string UserName { get; set; }

    public string Note { get; set; }

    protected override void ApplyDomainToMe(object entity)
    {
      var e = (NoteItem)entity;

      Id = e.Id;
      Date = e.Date;
      UserName = e.UserName;
      Note = e.Note;
    }
  }
}
