/*
 * Maps a MeterEventItem to and from a record: the base copies the shared event fields, this class
 * adds the Meter, and ProduceDomainFromMe rebuilds a new MeterEventItem.
 */
using Sytebex.Data.Model;
using System;

namespace Sytebex.Shell.Model.Record
{
  internal class MeterEventItemRecord : EventsItemRecord
  {
    public Meter Meter { get; set; }

    /// <summary>
    /// Public wrapper so callers can fill this record from a MeterEventItem through the protected
    /// ApplyDomainToMe.
    /// </summary>
    public void ApplyDomainObjectToMe(object entity)
    {
      ApplyDomainToMe(entity);
    }

    protected override void ApplyDomainToMe(object entity)
    {
      base.ApplyDomainToMe(entity);

      var e = (MeterEventItem)entity;

      Meter = e.Meter;
    }

    public override object ProduceDomainFromMe()
    {
      return new MeterEventItem { Id = Id, Meter = Meter, Date = Date, UserName = UserName, Note = Note, Description = Description };
    }

    public override Type GetMappedType()
    {
      return typeof(MeterEventItem);
    }
  }
}
