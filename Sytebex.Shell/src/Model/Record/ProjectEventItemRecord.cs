/*
 * Maps a ProjectEventItem to and from a record: the base copies Id, Date, UserName, Note and
 * Description, this class adds the Project, and ProduceDomainFromMe builds a new ProjectEventItem.
 */
using Sytebex.Data.Model;
using System;

namespace Sytebex.Shell.Model.Record
{
  internal class ProjectEventItemRecord : EventsItemRecord
  {
    public Project Project { get; set; }

    protected override void ApplyDomainToMe(object entity)
    {
      base.ApplyDomainToMe(entity);

      var e = (ProjectEventItem)entity;

      Project = e.Project;
    }

    public override object ProduceDomainFromMe()
    {
      return new ProjectEventItem { Id = Id, Project = Project, Date = Date, UserName = UserName, Note = Note, Description = Description };
    }

    public override Type GetMappedType()
    {
      return typeof(ProjectEventItem);
    }
  }
}
