/*
 * Maps AreaHistoryItem rows, each tied to a required Area and dated by a required, indexed
 * EffectiveDate. The area figures (square area, conditioned and heated percentages, hours,
 * workers, PCs) are all NOT NULL, while PeriodMonth and Comment may be empty.
 */
using System.Diagnostics.CodeAnalysis;
using FluentNHibernate.Mapping;

using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;


namespace Sytebex.Data.Mapping
{
	public class AreaHistoryItemMap : ClassMap<AreaHistoryItem>
	{
		public AreaHistoryItemMap()
		{
			// Ids come from TsHiLo, given table NHHiLoIdentity, column NextHiValue, 1000, and a
			// where clause that selects this entity's row.
			this.Id(x => x.Id).UniqueKey(MapUtils.Col<AreaHistoryItem>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[AreaHistoryItem]'").Not.Nullable();
			this.References(x => x.Area).Index(MapUtils.Idx<AreaHistoryItem, Area>(x => x.Id)).Not.Nullable();
			// Stored through the custom TruncatedDateTimeAsStringType instead of the default
			// DateTime mapping.
			this.Map(x => x.EffectiveDate).CustomType<TruncatedDateTimeAsStringType>().Index(MapUtils.Idx<AreaHistoryItem>(x => x.EffectiveDate)).Not.Nullable();
			this.References(x => x.PeriodMonth);
			this.Map(x => x.SquareArea).Not.Nullable();
			this.Map(x => x.PercentConditioned).Not.Nullable();
			this.Map(x => x.PercentHeated).Not.Nullable();
			this.Map(x => x.WeeklyOperatingHours).Not.Nullable();
			this.Map(x => x.WorkersOnMainShift).Not.Nullable();
			this.Map(x => x.NumberOfPc).Not.Nullable();
			this.Map(x => x.Comment);
		}
	}
}
