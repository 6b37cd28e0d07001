/*
 * Maps a Site entity to an editable record and back. It also builds new sites that take their
 * country and state from the parent project.
 */
using System;
using System.Collections.Generic;
using Sytebex.Data;
using Sytebex.Data.Model;

namespace Sytebex.Shell.Model.Record
{
  public class SiteRecord : AbstractRecord
  {
    public Project Project { get; set; }
    public string Name { get; set; }
    public Weather Weather { get; set; }
    public Weather WeatherTMY { get; set; }
    /// <summary>
    /// Set only from the entity; ProduceDomainFromMe does not write Areas into the produced Site.
    /// </summary>
    public IList<Area> Areas { get; protected set; }
    public Country Country { get; set; }
    public State State { get; set; }
    public string Description { get; set; }

    protected override void ApplyDomainToMe(object entity)
    {
      // The cast is unchecked, so a non-Site entity throws InvalidCastException.
      var site = (Site)entity;

      Id = site.Id;
      Project = site.Project;
      Name = site.Name;
      Weather = site.Weather;
      WeatherTMY = site.WeatherTMY;
      Areas = site.Areas;
      Country = site.Country;
      State = site.State;
      Description = site.Description;
    }

    public override object ProduceDomainFromMe()
    {
      var site = new Site
      {
        Id = Id,
        Project = Project,
        Name = Name,
        Weather = Weather,
        WeatherTMY = WeatherTMY,
        Country = Country,
        State = State,
        Description = Description,
      };
      return site;
    }

    public override Type GetMappedType()
    {
      return typeof (Site);
    }

    public override string GetDefaultName()
    {
      return "New Site";
    }

    /// <summary>
    /// The parent id must identify a project, since its Country and State are read straight from
    /// the returned object; the new site also gets the default name.
    /// </summary>
    public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
    {
      var project = Application.DataReader.GetProjectById(parentEntityId);
      return new Site
      {
        Name = GetDefaultName(),
        Project = project,
        Country = project.Country,
        State = project.State
      };
    }
  }
}
