/*
 * Maps MeterEventItem for FluentNHibernate: a generated key, a required indexed link to its Meter,
 * a required indexed Date stored through TruncatedDateTimeAsStringType, and three columns left at
 * default settings.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    internal class MeterEventItemMap : ClassMap<MeterEventItem>
    {
        public MeterEventItemMap()
        {
            // TsHiLo gets the NHHiLoIdentity table, its NextHiValue column, 1000 and a filter
            // naming this entity.
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col<MeterEventItem>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[MeterEventItem]'")
                .Not.Nullable();

            References(x => x.Meter)
                .Index(MapUtils.Idx<MeterEventItem, Meter>(x => x.Id))
                .Not.Nullable();

            Map(x => x.Date)
                .CustomType<TruncatedDateTimeAsStringType>()
                .Index(MapUtils.Idx<MeterEventItem>(x => x.Date))
                .Not.Nullable();

            Map(x => x.UserName);
            Map(x => x.Note);
            Map(x => x.Description);
        }
    }
}
