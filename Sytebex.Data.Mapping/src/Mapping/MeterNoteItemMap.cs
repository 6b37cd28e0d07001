/*
 * Maps MeterNoteItem for FluentNHibernate the same way as MeterEventItem, except that it maps no
 * Description column.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    internal class MeterNoteItemMap : ClassMap<MeterNoteItem>
    {
        public MeterNoteItemMap()
        {
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col<MeterNoteItem>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[MeterNoteItem]'")
                .Not.Nullable();

            // Not.Nullable makes the foreign key column required, so a note can't be saved without
            // its Meter.
            References(x => x.Meter)
                .Index(MapUtils.Idx<MeterNoteItem, Meter>(x => x.Id))
                .Not.Nullable();

            // The index name comes from MapUtils.Idx, which is given this entity and its Date
            // property.
            Map(x => x.Date)
                .CustomType<TruncatedDateTimeAsStringType>()
                .Index(MapUtils.Idx<MeterNoteItem>(x => x.Date))
                .Not.Nullable();

            Map(x => x.UserName);
            Map(x => x.Note);
        }
    }
}
