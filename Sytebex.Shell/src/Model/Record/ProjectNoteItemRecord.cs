/*
 * Maps a ProjectNoteItem to and from a record: the base copies Id, Date, UserName and Note, this
 * class adds the Project, and ProduceDomainFromMe builds a new ProjectNoteItem from them.
 */
using Sytebex.Data.Model;
using System;

namespace Sytebex.Shell.Model.Record
{
  internal class ProjectNoteItemRecord : NotesItemRecord
  {
    public Project Project { get; set; }

    protected override void ApplyDomainToMe(object entity)
    {
      base.ApplyDomainToMe(entity);

      var e = (ProjectNoteItem)entity;

      Project = e.Project;
    }

    public override object ProduceDomainFromMe()
    {
      return new ProjectNoteItem { Id = Id, Project = Project, Date = Date, UserName = UserName, Note = Note };
    }

    public override Type GetMappedType()
    {
      return typeof(ProjectNoteItem);
    }
  }
}
