/*
 * Maps Area to its table: the id comes from the shared NHHiLoIdentity hi/lo table, a name and a
 * Site are required, and AreaType, Country and State are optional references. Area owns six child
 * collections, and each one's foreign key carries a database-level cascade delete.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class AreaMap : ClassMap<Area>
    {
        public AreaMap()
        {
            // The last argument names this entity's row in NHHiLoIdentity, and each class in these
            // maps passes its own name there.
            Id(x => x.Id).UniqueKey(MapUtils.Col<Area>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[Area]'").Not.Nullable();
            Map(x => x.Name).Not.Nullable();
            Map(x => x.Description);

            References(x => x.Site).Index(MapUtils.Idx<Area, Site>(x => x.Id)).
                Not.Nullable();
            References(x => x.AreaType).Index(MapUtils.Idx<Area, AreaType>(x => x.Id));

            References(x => x.Country);
            References(x => x.State);

            // With Inverse, the child row writes the key. Meters and both history sets require a
            // non-null key, while Variables allows a null one.
            HasMany(x => x.Meters).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
            HasMany(x => x.AreaHistoryItems).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
            HasMany(x => x.NormalizedAreaHistoryItems).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
            HasMany(x => x.Variables).Inverse().ForeignKeyCascadeOnDelete().KeyNullable();
            HasMany(x => x.Calculations).Inverse().ForeignKeyCascadeOnDelete();
            HasMany(x => x.EventItems).Inverse().ForeignKeyCascadeOnDelete();
        }
    }
}
