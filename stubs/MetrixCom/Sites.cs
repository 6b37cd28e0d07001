// Stand-in for the Metrix application: sites, their areas and the areas' history.
using System;
using Newtonsoft.Json;

namespace MetrixCom
{
    /// <summary>The sites of a project.</summary>
    public class Sites : MetrixCollection<Site>
    {
    }

    /// <summary>A site: its areas and the weather station it takes its temperatures from.</summary>
    public class Site : ISite
    {
        public Site()
        {
            Areas = new Areas();
        }

        public string SiteName { get; set; }

        public string Description { get; set; }

        public Areas Areas { get; set; }

        /// <summary>Null when the site has no weather.</summary>
        public Weather Weather { get; set; }

        internal void Link()
        {
            foreach (var area in Areas.Items)
                area.Link(this);
        }
    }

    /// <summary>The areas of a site.</summary>
    public class Areas : MetrixCollection<Area>
    {
    }

    /// <summary>An area: its meters, its variables and the history of its floor area.</summary>
    public class Area : IArea
    {
        public Area()
        {
            Meters = new Meters();
            Variables = new Variables();
            AreaHistory = new AreaHistory();
        }

        [JsonIgnore]
        public Site Parent { get; private set; }

        public string AreaName { get; set; }

        public string Description { get; set; }

        public Meters Meters { get; set; }

        public Variables Variables { get; set; }

        public AreaHistory AreaHistory { get; set; }

        internal void Link(Site site)
        {
            Parent = site;
            foreach (var meter in Meters.Items)
                meter.Link(this);
        }
    }

    /// <summary>The dated entries of an area's floor area and conditioned share.</summary>
    public class AreaHistory : MetrixCollection<AreaHistoryItem>
    {
    }

    /// <summary>An area's size from a date on: the total area (ft² or m²) and the percent of it conditioned.</summary>
    public class AreaHistoryItem
    {
        public DateTime Date { get; set; }

        public double TotalArea { get; set; }

        public double ConditionedPercent { get; set; }

        public string Comment { get; set; }
    }
}
