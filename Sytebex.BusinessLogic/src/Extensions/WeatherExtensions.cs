/*
 * Copies a weather set as new rows with Id 0, marking the copy's LocationId and Name and
 * re-creating each day under it.
 */
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Extensions
{
    /// <summary>
    /// Provides extension methods for Weather class.
    /// </summary>
    public static class WeatherExtensions
    {
        public static Weather Clone(this Weather source)
        {
            // A suffix is appended, so LocationId "ABC" becomes "ABC_COPY", and copying that copy
            // gives "ABC_COPY_COPY".
            var weather = new Weather { Id = 0, LocationId = source.LocationId + "_COPY", Name = source.Name + "_COPY", Description = source.Description };
            foreach (var date in source.WeatherDays.Keys)
            {
                var newDay = new WeatherDay { Id = 0, Date = date, HighTemperature = source.WeatherDays[date].HighTemperature, LowTemperature = source.WeatherDays[date].LowTemperature, Weather = weather };
                weather.WeatherDays.Add(date, newDay);
            }
            return weather;
        }
    }
}
