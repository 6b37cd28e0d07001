/*
 * Maps an AreaEventItem to and from a record: the base class copies the shared event fields, this
 * class adds the Area, and ProduceDomainFromMe builds a new AreaEventItem from them.
 */
using Sytebex.Data.Model;
using System;

namespace Sytebex.Shell.Model.Record
{
  internal class AreaEventItemRecord : EventsItemRecord
  {
    public Area Area { get; set; }

    protected override void ApplyDomainToMe(object entity)
    {
      base.ApplyDomainToMe(entity);

      var e = (AreaEventItem)entity;

      Area = e.Area;
    }

    public override object ProduceDomainFromMe()
    {
      return new AreaEventItem { Id = Id, Area = Area, Date = Date, UserName = UserName, Note = Note, Description = Description };
    }

    public override Type GetMappedType()
    {
      return typeof(AreaEventItem);
    }
  }
}
