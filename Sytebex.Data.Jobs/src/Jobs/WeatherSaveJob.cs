/*
 * Persists a Weather record for one location, matched by LocationId, in one transaction. When a
 * record exists and rewrite is false, incoming days are merged by date: days already stored get
 * new high and low temperatures, and new days are re-parented onto the stored record. With rewrite
 * the stored record is deleted first, and the incoming record is saved with all its days.
 */
using System.Linq;
using NHibernate;
using NHibernate.Linq;
using Sytebex.Data.Database;
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs
{
	public class WeatherSaveJob : IEntityJob
	{
		private readonly Weather _weather;
		private readonly bool _rewrite;
		public PriorityType Priority { get; set; }

		public WeatherSaveJob(Weather weather, bool rewrite, PriorityType priority = PriorityType.Normal)
		{
			_weather = weather;
			_rewrite = rewrite;
			Priority = priority;
		}

		public void Execute(ExecutionContext context)
		{
			using (var session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
			{
				using (var transaction = session.BeginTransaction())
				{
					// SingleOrDefault throws if more than one Weather row shares this LocationId.
					var oldWeather = session
						.QueryOver<Weather>()
						.Where(x => x.LocationId == _weather.LocationId)
						.SingleOrDefault();
					if (oldWeather != null && !_rewrite)
					{
						foreach (var weatherDay in _weather.WeatherDays.Values)
						{
							if (oldWeather.WeatherDays.ContainsKey(weatherDay.Date))
							{
								oldWeather.WeatherDays[weatherDay.Date].HighTemperature = weatherDay.HighTemperature;
								oldWeather.WeatherDays[weatherDay.Date].LowTemperature = weatherDay.LowTemperature;
							}
							else
							{
								weatherDay.Weather = oldWeather;
								oldWeather.WeatherDays[weatherDay.Date] = weatherDay;
							}						
						}
						session.SaveOrUpdate(oldWeather);
						// Every day of the merged record is saved, not only changed ones; stored
						// days 1 to 3 plus incoming days 3 and 4 give four SaveOrUpdate calls.
						foreach (var weatherDay in oldWeather.WeatherDays.Values)
						{
							session.SaveOrUpdate(weatherDay);
						}
					}
					else
					{
						if (oldWeather != null && _rewrite)
						{
							session.Delete(oldWeather);
						}
						session.SaveOrUpdate(_weather);
						foreach (var weatherDay in _weather.WeatherDays.Values)
						{
							session.Save(weatherDay);
						}
					}
					transaction.Commit();
				}
			}
		}

		public object Entity { get { return _weather; } }

		public JobType JobType { get { return JobType.Save; } }
	}
}
