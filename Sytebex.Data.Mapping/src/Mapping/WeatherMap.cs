/*
 * Maps a weather source with a required LocationId indexed as "IDX_Weather_LocationId" and its
 * collection of days.
 */
using System;
using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Mapping
{
	public class WeatherMap : ClassMap<Weather>
	{
		#region Constructors

		public WeatherMap()
		{
			Id(x => x.Id).UniqueKey(MapUtils.Col<Weather>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[Weather]'").Not.Nullable();
			Map(x => x.LocationId).Index(MapUtils.Idx<Weather>(x => x.LocationId)).Not.Nullable();
			Map(x => x.Wban);
			Map(x => x.IsTMY);
			Map(x => x.Name);
			Map(x => x.Description);
			// Days load as a dictionary keyed by Date, so a date appears once per Weather there,
			// and the database deletes the days with their Weather.
			HasMany(x => x.WeatherDays).Inverse().AsMap(x => x.Date).ForeignKeyCascadeOnDelete().Not.KeyNullable();
		}

		#endregion
	}
}
