/*
 * Maps ColorSettings, loaded eagerly, with an enum kind, a name and a stored ARGB color value.
 */
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
	public class ColorSettingsMap : FluentNHibernate.Mapping.ClassMap<ColorSettings>
	{
		#region Constructors

		public ColorSettingsMap()
		{
			// With lazy loading off, sessions return real ColorSettings objects, never proxies.
			this.Not.LazyLoad();

			Id(x => x.Id)
				.UniqueKey(MapUtils.Col<ColorSettings>(x => x.Id))
				.GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[ColorSettings]'")
				.Not.Nullable();
			Map(x => x.ColorItemType).EnumType<Model.Enums.ColorItemType>();
			Map(x => x.Name);
			Map(x => x.ColorARGB);
		}

		#endregion
	}
}
