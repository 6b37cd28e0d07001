/*
 * Base record for event items with Id, Date, UserName, Note and Description; derived records call
 * this ApplyDomainToMe first to copy them from an EventItem, then copy their own owner reference.
 */
using Sytebex.Data.Model;
using System;

namespace Sytebex.Shell.Model.Record
{
  public abstract class EventsItemRecord : AbstractRecord
  {
    public abstract override object ProduceDomainFromMe();
    public abstract override Type GetMappedType();

    public DateTime Date { get; set; }

    public string UserName { get; set; }

    public string Note { get; set; }

    public string Description { get; set; }

    protected override void ApplyDomainToMe(object entity)
    {
      var e = (EventItem)entity;

      Id = e.Id;
      Date = e.Date;
      UserName = e.UserName;
      Note = e.Note;
      Description = e.Description;
    }
  }
}
