/*
 * Maps countries and their states as parent and child: State holds a required Country reference,
 * and Country's States collection is the inverse side of that same link.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class CountryMap : ClassMap<Country>
    {
        public CountryMap()
        {
            Id(x => x.Id).UniqueKey(MapUtils.Col<Country>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[Country]'").Not.Nullable();
            Map(x => x.Name).Not.Nullable();
            Map(x => x.Code);
            
            // Deleting a country removes its states through a database cascade on the non-nullable
            // key.
            HasMany(x => x.States).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
        }
    }

    public class StateMap : ClassMap<State>
    {
        public StateMap()
        {
            Id(x => x.Id).UniqueKey(MapUtils.Col<State>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[State]'").Not.Nullable();
            
            Map(x => x.Name).Not.Nullable();
            Map(x => x.Code);
            
            // A state can't be saved without a country, since this column is not nullable.
            References(x => x.Country).Index(MapUtils.Idx<State, Country>(x => x.Id)).Not.Nullable();
        }
    }
}
