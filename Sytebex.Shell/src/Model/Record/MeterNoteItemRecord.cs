/*
 * Maps a MeterNoteItem to and from a record: the base copies Id, Date, UserName and Note, this
 * class adds the Meter, and ProduceDomainFromMe builds a new MeterNoteItem from them.
 */
using Sytebex.Data.Model;
using System;

namespace Sytebex.Shell.Model.Record
{
  internal class MeterNoteItemRecord : NotesItemRecord
  {
    public Meter Meter { get; set; }

    protected override void ApplyDomainToMe(object entity)
    {
      base.ApplyDomainToMe(entity);

      var e = (MeterNoteItem)entity;

      Meter = e.Meter;
    }

    public override object ProduceDomainFromMe()
    {
      return new MeterNoteItem { Id = Id, Meter = Meter, Date = Date, UserName = UserName, Note = Note };
    }

    public override Type GetMappedType()
    {
      return typeof(MeterNoteItem);
    }
  }
}
