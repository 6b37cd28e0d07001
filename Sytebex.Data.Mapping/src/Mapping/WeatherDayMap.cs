/*
 * Maps one day of weather for a Weather record, with a required indexed reference to it and a
 * required date stored through TruncatedDateTimeAsStringType and indexed as "IDX_WeatherDay_Date".
 */
using System;
using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Mapping
{
	public class WeatherDayMap : ClassMap<WeatherDay>
	{
		#region Constructors

		public WeatherDayMap()
		{
			Id(x => x.Id).UniqueKey(MapUtils.Col<WeatherDay>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[WeatherDay]'").Not.Nullable();
			// The index name resolves to "IDX_WeatherDay_Weather_Id".
			References(x => x.Weather).Index(MapUtils.Idx<WeatherDay, Weather>(x => x.Id)).Not.Nullable();
			Map(x => x.Date).CustomType<TruncatedDateTimeAsStringType>().Index(MapUtils.Idx<WeatherDay>(x => x.Date)).Not.Nullable();
			Map(x => x.HighTemperature);
			Map(x => x.LowTemperature);
		}

		#endregion
	}
}
