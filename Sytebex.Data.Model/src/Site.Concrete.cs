/*
 * Defines Site, which refers to a Project, weather, country and state, and owns areas, variables
 * and event items. Copying shares the referenced Project, Weather, WeatherTMY, Country and State
 * objects but duplicates every area, variable and event item, setting each one's Site
 * back-reference to the new site. Areas are copied before variables so that tuning equation
 * members reached through the copied areas' meters can be repointed to the copied variables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
    public class Site : EqualableRecord<Site>, ITreeItem, IDataObject
    {
        public Site()
        {
            Areas = new List<Area>();
            Variables = new List<Variable>();
            EventItems = new List<SiteEventItem>();
        }
        public Site(Site orig)
            : this()
        {
            Project = orig.Project;
            Weather = orig.Weather;
            WeatherTMY = orig.WeatherTMY;
            Country = orig.Country;
            State = orig.State;
            Description = orig.Description;
            Name = orig.Name;

            orig.Areas.ForEachNullable(
                area =>
                {
                    var copy = new Area(area);
                    copy.Site = this;
                    Areas.Add(copy);
                });

            // For each source variable, this walks every copied area, its meters, their tunings
            // and those tunings' equation members. Any member Variable whose Id equals the source
            // variable's Id is replaced with the new copy, and null Variables are skipped.
            orig.Variables.ForEachNullable(
                variable =>
                {
                    var copy = new Variable(variable);
                    copy.Site = this;
                    Variables.Add(copy);
                    Areas.ForEachNullable(
                        area => area.Meters.ForEachNullable(
                            meter => meter.Tunings.ForEachNullable(
                                tuning => tuning.TuningEquationMembers.ForEachNullable(
                                    member =>
                                    {
                                        if (member.Variable != null && member.Variable.Id == variable.Id)
                                            member.Variable = copy;
                                    }))));
                });

            orig.EventItems.ForEachNullable(
                eventItem =>
                {
                    var copy = new SiteEventItem();
                    copy.Site = this;
                    eventItem.CopyTo(copy);
                    EventItems.Add(copy);
                });
        }
        public virtual Project Project { get; set; }
        public virtual Weather Weather { get; set; }
        public virtual Weather WeatherTMY { get; set; }
        /// <summary>
        /// Protected setter: outside code can change the list's contents but cannot replace the
        /// list.
        /// </summary>
        public virtual IList<Area> Areas { get; protected set; }
        public virtual IList<SiteEventItem> EventItems { get; set; }
        public virtual Country Country { get; set; }
        public virtual State State { get; set; }
        public virtual string Description { get; set; }
        public virtual string Name { get; set; }
        public virtual IList<Variable> Variables { get; set; }
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.Site; }
        }
    }
}
