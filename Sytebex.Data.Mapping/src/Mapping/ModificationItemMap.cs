/*
 * Maps ModificationItem, a cost entry with an end date under a Modification. It has the same
 * layout as MeasureItem plus an IsBase flag, and owns ModificationItemData rows that the database
 * deletes along with it.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.Helpers;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class ModificationItemMap : ClassMap<ModificationItem>
    {
        public ModificationItemMap()
        {
            this.Id(x => x.Id).UniqueKey(MapUtils.Col<ModificationItem>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[ModificationItem]'").Not.Nullable();
            // EndDate is required and is stored through TruncatedDateTimeAsStringType instead of
            // the default date mapping.
            this.Map(x => x.EndDate).CustomType<TruncatedDateTimeAsStringType>().Not.Nullable();
            this.Map(x => x.Cost);
            this.Map(x => x.CostNext);
            this.Map(x => x.IsBase);
            this.Map(x => x.ManualAnchor);
            this.References(x => x.Modification).Index(MapUtils.Idx<ModificationItem, Modification>(x => x.Id)).Not.Nullable();
            // The collection is inverse. To link rows, set each
            // ModificationItemData.ModificationItem before saving.
            this.HasMany(x => x.ModificationItemsData).Inverse().ForeignKeyCascadeOnDelete().KeyNullable();
        }
    }
}
