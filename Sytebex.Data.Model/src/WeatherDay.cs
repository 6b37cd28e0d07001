using System;

namespace Sytebex.Data.Model
{
	/// <summary>
	/// One day's high and low temperature, linked back to its Weather.
	/// </summary>
	public class WeatherDay : EqualableRecord<WeatherDay>, IDataObject
	{
		public virtual Weather Weather { get; set; }
		public virtual DateTime Date { get; set; }
		public virtual double HighTemperature { get; set; }
		public virtual double LowTemperature { get; set; }
		public virtual DataObjectType DataObjectType
		{
			get
			{
				return Model.DataObjectType.WeatherDay;
			}
		}
	}
}
