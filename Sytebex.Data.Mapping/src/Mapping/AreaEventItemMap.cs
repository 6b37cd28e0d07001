/*
 * Maps AreaEventItem rows: an id from the TsHiLo generator, a required, indexed link to an Area, a
 * required, indexed day-only date, and three free-text columns named by default.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
	internal class AreaEventItemMap : ClassMap<AreaEventItem>
	{
		#region Constructors

		public AreaEventItemMap()
		{
			this.Id(x => x.Id)
			.UniqueKey(MapUtils.Col<AreaEventItem>(x => x.Id))
			.GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[AreaEventItem]'")
			.Not.Nullable();

			this.References(x => x.Area).Index(MapUtils.Idx<AreaEventItem, Area>(x => x.Id)).Not.Nullable();

			// The date is written as yyyy-MM-dd text, so any time of day is dropped on save.
			this.Map(x => x.Date).CustomType<TruncatedDateTimeAsStringType>()
				.Index(MapUtils.Idx<AreaEventItem>(x => x.Date)).Not.Nullable();
			this.Map(x => x.UserName);
			this.Map(x => x.Note);
			this.Map(x => x.Description);
		}

		#endregion
	}
}
