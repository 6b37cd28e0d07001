// Stand-in for the Metrix application: a weather station and its daily temperatures.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MetrixCom
{
    /// <summary>A weather station, known by its location id.</summary>
    public class Weather : IWeather
    {
        public Weather()
        {
            WeatherHistory = new WeatherHistory();
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public string LocationId { get; set; }

        public WeatherHistory WeatherHistory { get; set; }
    }

    /// <summary>
    /// The daily high and low temperatures of a station (°F or °C, after the project's units).
    /// Without days its range starts and ends on the COM zero date, 30 Dec 1899.
    /// </summary>
    public class WeatherHistory : IWeatherHistory
    {
        private static readonly DateTime ZeroDate = new DateTime(1899, 12, 30);

        public WeatherHistory()
        {
            Days = new List<WeatherDay>();
        }

        public List<WeatherDay> Days { get; set; }

        public DateTime StartDate => Days.Count == 0 ? ZeroDate : Days.Min(x => x.Date);

        public DateTime EndDate => Days.Count == 0 ? ZeroDate : Days.Max(x => x.Date);

        /// <summary>The day's high; 0 for a day the history doesn't hold.</summary>
        public float GetMaxTemp(DateTime dDate)
        {
            var day = Find(dDate);
            return day == null ? 0 : day.MaxTemp;
        }

        /// <summary>The day's low; 0 for a day the history doesn't hold.</summary>
        public float GetMinTemp(DateTime dDate)
        {
            var day = Find(dDate);
            return day == null ? 0 : day.MinTemp;
        }

        private WeatherDay Find(DateTime date)
        {
            return Days.FirstOrDefault(x => x.Date == date.Date);
        }

        internal void ConvertUnits(bool toSI)
        {
            foreach (var day in Days)
            {
                day.MaxTemp = (float)UnitConversion.Temperature(day.MaxTemp, toSI);
                day.MinTemp = (float)UnitConversion.Temperature(day.MinTemp, toSI);
            }
        }
    }

    /// <summary>One day of a weather history.</summary>
    public class WeatherDay
    {
        public DateTime Date { get; set; }

        public float MaxTemp { get; set; }

        public float MinTemp { get; set; }
    }
}
