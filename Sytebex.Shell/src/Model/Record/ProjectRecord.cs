/*
 * Maps a Project entity to an editable record and back, copying each field one to one. The Sites
 * and Notes lists are shared by reference, not copied.
 */
using System;
using System.Collections.Generic;
using Sytebex.Data.BO;
using Sytebex.Data.Model;

namespace Sytebex.Shell.Model.Record
{
  public class ProjectRecord : AbstractRecord
  {
    /// <summary>
    /// Defaults hold only until ApplyDomainToMe overwrites them: an empty name and a fixed start
    /// and end date. Owner and the reference properties stay null.
    /// </summary>
    public ProjectRecord()
    {
      Name = "";
      StartDate = new DateTime(2017, 1, 1);
      EndDate = new DateTime(2026, 12, 31);
    }

    public string Name { get; set; }
    public string Owner { get; set; }
    public IList<Site> Sites { get; set; }
    public IList<ProjectNoteItem> Notes { get; set; }

    public ProjectSettings ProjectSettings { get; set; }
    public Country Country { get; set; }
    public State State { get; set; }
    public string Description { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }

    protected override void ApplyDomainToMe(object entity)
    {
      var project = (Project)entity;
      Id = project.Id;
      Name = project.Name;
      Owner = project.Owner;
      Sites = project.Sites;
      ProjectSettings = project.ProjectSettings;
      Country = project.Country;
      State = project.State;
      Description = project.Description;
      Notes = project.Notes;
      StartDate = project.StartDate;
      EndDate = project.EndDate;

    }

    /// <summary>
    /// Creates a new Project on each call and never updates the one that was loaded.
    /// </summary>
    public override object ProduceDomainFromMe()
    {
      var  project = new Project
      {
        Id = Id,
        Name = Name,
        Owner = Owner,
        Sites = Sites,
        ProjectSettings = ProjectSettings,
        Country = Country,
        State = State,
        Description = Description,
        Notes = Notes,
        StartDate = StartDate,
        EndDate = EndDate,

      };
      return project;
    }

    public override Type GetMappedType()
    {
      return typeof(Project);
    }

    /// <summary>
    /// Returns a bare Project without the constructor's defaults; the parent type, id and parameter
    /// are ignored.
    /// </summary>
    public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
    {
      return new Project();
    }
  }
}
