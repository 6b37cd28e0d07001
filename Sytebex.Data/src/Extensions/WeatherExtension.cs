/*
 * Deletes the weather first when its Id is non-zero, then saves it and each of its days, and
 * flushes so the writes run before returning.
 */
using NHibernate;
using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    public static class WeatherExtension
    {
        public static void Save(this Weather weather, ISession session)
        {
            if (weather.Id != 0)
                session.Delete(weather);

            session.Save(weather);

            foreach (var weatherDay in weather.WeatherDays.Values)
                session.Save(weatherDay);

            session.Flush();
        }
    }
}
