/*
 * Maps NormalizedAreaHistoryItem with FluentNHibernate: a HiLo-generated id, a required, indexed
 * Area reference, the square area, an optional PeriodMonth reference and the normalization method.
 */
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;
using FluentNHibernate.Mapping;

namespace Sytebex.Data.Mapping
{
    internal class NormalizedAreaHistoryItemMap : ClassMap<NormalizedAreaHistoryItem>
    {
        public NormalizedAreaHistoryItemMap()
        {
			Id(x => x.Id).UniqueKey(MapUtils.Col<NormalizedAreaHistoryItem>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "10000", "[EntityName] = '[NormalizedAreaHistoryItem]'").Not.Nullable();
			References(x => x.Area).Index(MapUtils.Idx<NormalizedAreaHistoryItem, Area>(x => x.Id)).Not.Nullable();
			Map(x => x.SquareArea);
			// ForeignKey("none") makes NHibernate schema generation emit no foreign-key constraint
			// here, so the database does not check this column against the referenced table.
			References(x => x.PeriodMonth).ForeignKey("none");
			Map(x => x.NormalizationMethod).EnumType<NormalizationMethod>();
        }
    }
}
