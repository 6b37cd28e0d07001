// Stand-in for the Metrix application (a COM server): an in-memory object model read from a JSON file.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace MetrixCom
{
    /// <summary>
    /// The Metrix application. Its unit system is the one its projects show their values in:
    /// loading a project takes the project's own, and after Units is changed UpdateAllUnits
    /// converts every loaded project to it.
    /// </summary>
    public class Metrix
    {
        public Metrix()
        {
            Projects = new Projects(this);
            Units = MetrixUnits.IP;
        }

        public Projects Projects { get; }

        public MetrixUnits Units { get; set; }
    }

    /// <summary>The projects open in the application.</summary>
    public class Projects : MetrixCollection<Project>
    {
        private readonly Metrix application;

        internal Projects(Metrix application)
        {
            this.application = application;
        }

        /// <summary>
        /// Opens a project from its JSON file (a <see cref="Project"/> as Newtonsoft.Json writes
        /// it). The application takes the project's unit system, and meters without an id get the
        /// next free one.
        /// </summary>
        public void LoadFromFile(string FileName)
        {
            var project = JsonConvert.DeserializeObject<Project>(File.ReadAllText(FileName));
            if (project == null)
                throw new InvalidDataException(string.Format("'{0}' holds no Metrix project.", FileName));

            project.Link();
            Items.Add(project);
            application.Units = project.Units;
        }

        /// <summary>Converts the values of every project that is in another unit system than the application's.</summary>
        public void UpdateAllUnits()
        {
            foreach (var project in Items.Where(x => x.Units != application.Units))
                project.ConvertUnits(application.Units);
        }
    }

    /// <summary>A Metrix project: its settings and its sites.</summary>
    public class Project
    {
        public Project()
        {
            Sites = new Sites();
            Units = MetrixUnits.IP;
        }

        public string ProjectName { get; set; }

        public string Description { get; set; }

        /// <summary>The unit system the project's values are in.</summary>
        public MetrixUnits Units { get; set; }

        public bool GuaranteeZeroNetBias { get; set; }

        public bool MaxDeltaTDemand { get; set; }

        public bool TuneSumTOU { get; set; }

        public DateTime PerformancePeriodStart { get; set; }

        public DateTime PerformancePeriodEnd { get; set; }

        public Sites Sites { get; set; }

        /// <summary>The meter with this id, in whichever site and area it is; null when none has it.</summary>
        public Meter GetMeter(int MeterId)
        {
            return AllMeters().FirstOrDefault(x => x.MeterId == MeterId);
        }

        private System.Collections.Generic.IEnumerable<Meter> AllMeters()
        {
            return Sites.Items.SelectMany(s => s.Areas.Items).SelectMany(a => a.Meters.Items);
        }

        internal void Link()
        {
            foreach (var site in Sites.Items)
                site.Link();

            var nextId = AllMeters().Select(x => x.MeterId).DefaultIfEmpty(0).Max() + 1;
            foreach (var meter in AllMeters().Where(x => x.MeterId == 0))
                meter.MeterId = nextId++;
        }

        /// <summary>
        /// Converts the values that depend on the unit system: temperatures and balance points
        /// (°F and °C), degree-days and the regression coefficients per degree-day, and floor
        /// areas (ft² and m²). Usage, demand and costs keep the units their meters name.
        /// </summary>
        internal void ConvertUnits(MetrixUnits target)
        {
            if (target == Units)
                return;

            var toSI = target == MetrixUnits.SI;
            foreach (var site in Sites.Items)
            {
                site.Weather?.WeatherHistory?.ConvertUnits(toSI);
                foreach (var area in site.Areas.Items)
                {
                    foreach (var item in area.AreaHistory.Items)
                        item.TotalArea = UnitConversion.Area(item.TotalArea, toSI);
                    foreach (var meter in area.Meters.Items)
                        meter.ConvertUnits(toSI);
                }
            }
            Units = target;
        }
    }

    /// <summary>The conversions between the English (inch-pound) and SI unit systems.</summary>
    internal static class UnitConversion
    {
        private const double FahrenheitPerCelsius = 1.8;
        private const double SquareMetersPerSquareFoot = 0.09290304;

        public static double Temperature(double value, bool toSI)
        {
            return toSI ? (value - 32) / FahrenheitPerCelsius : value * FahrenheitPerCelsius + 32;
        }

        public static double DegreeDays(double value, bool toSI)
        {
            return toSI ? value / FahrenheitPerCelsius : value * FahrenheitPerCelsius;
        }

        public static double PerDegreeDay(double value, bool toSI)
        {
            return toSI ? value * FahrenheitPerCelsius : value / FahrenheitPerCelsius;
        }

        public static double Area(double value, bool toSI)
        {
            return toSI ? value * SquareMetersPerSquareFoot : value / SquareMetersPerSquareFoot;
        }
    }
}
