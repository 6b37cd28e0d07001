/*
 * Holds a weather station record and its daily readings, keyed by date.
 */
using System;
using System.Collections.Generic;


namespace Sytebex.Data.Model
{
	public class Weather : EqualableRecord<Weather>, ITreeItem, IDataObject
	{
		public Weather()
		{
			// Keyed by DateTime, so a date with a time part is a different key from the same date
			// at midnight.
			WeatherDays = new Dictionary<DateTime, WeatherDay>();
			IsTMY = false;
		}

		public virtual bool? IsTMY { get; set; }

		public virtual string Wban { get; set; }
		public virtual string LocationId { get; set; }
		public virtual string Description { get; set; }
		public virtual IDictionary<DateTime, WeatherDay> WeatherDays { get; protected set; }



		/// <summary>
		/// ITreeItem
		/// And name for automapper
		/// </summary>
		public virtual string Name { get; set; }




		public virtual DataObjectType DataObjectType
		{
			get
			{
				return Model.DataObjectType.Weather;
			}
		}
	}
}
