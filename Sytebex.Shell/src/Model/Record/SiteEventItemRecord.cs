/*
 * Maps a SiteEventItem to and from a record: the base copies the shared event fields, this class
 * adds the Site, and ProduceDomainFromMe builds a new SiteEventItem from them.
 */
using Sytebex.Data.Model;
using System;

namespace Sytebex.Shell.Model.Record
{
  internal class SiteEventItemRecord : EventsItemRecord
  {
    public Site Site { get; set; }

    protected override void ApplyDomainToMe(object entity)
    {
      base.ApplyDomainToMe(entity);

      var e = (SiteEventItem)entity;

      Site = e.Site;
    }

    public override object ProduceDomainFromMe()
    {
      return new SiteEventItem { Id = Id, Site = Site, Date = Date, UserName = UserName, Note = Note, Description = Description };
    }

    public override Type GetMappedType()
    {
      return typeof(SiteEventItem);
    }
  }
}
