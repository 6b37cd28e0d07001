/*
 * Maps MeasureItem, a cost entry with an end date under a Measure. Each item owns MeasureItemData
 * rows, which the database deletes when the item is deleted.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.Helpers;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class MeasureItemMap : ClassMap<MeasureItem>
    {

        public MeasureItemMap()
        {
            this.Id(x => x.Id).UniqueKey(MapUtils.Col<MeasureItem>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[MeasureItem]'").Not.Nullable();
            this.Map(x => x.EndDate).CustomType<TruncatedDateTimeAsStringType>().Not.Nullable();
            this.Map(x => x.Cost);
            this.Map(x => x.CostNext);
            this.Map(x => x.ManualAnchor);
            this.References(x => x.Measure).Index(MapUtils.Idx<MeasureItem, Measure>(x => x.Id)).Not.Nullable();
            // The collection is inverse, so adding a child here alone writes no key. Each child's
            // MeasureItem reference supplies it.
            this.HasMany(x => x.MeasureItemsData).Inverse().ForeignKeyCascadeOnDelete().KeyNullable();
        }
    }
}
