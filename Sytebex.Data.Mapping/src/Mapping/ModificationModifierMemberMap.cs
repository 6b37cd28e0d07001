/*
 * Maps a member of a Modification, loaded eagerly. It has an optional, eagerly fetched Variable, a
 * modifier kind, time-of-use period and type enums, and a value.
 */
namespace Sytebex.Data.Mapping {
    using FluentNHibernate.Mapping;
    using Helpers;
    using Sytebex.Data.Model;
    using Sytebex.Data.NHibernate;

    public class ModificationModifierMemberMap : ClassMap<ModificationModifierMember> {
        public ModificationModifierMemberMap() {

            Not.LazyLoad();

            Id(x => x.Id)
            .UniqueKey(MapUtils.Col<Modification>(x => x.Id))
            .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[ModificationModifierMember]'")
            .Not.Nullable();

            References(x => x.Modification).Not.Nullable();
            // Not.LazyLoad on this reference fetches the Variable together with its owner, so it
            // stays usable after the session closes.
            References(x => x.Variable).Not.LazyLoad().Nullable();
            Map(x => x.ModificationModifierKind).EnumType<ModifierKind>();
            Map(x => x.TouPeriod).EnumType<TouPeriod>();
            Map(x => x.TouType).EnumType<TouType>();
            Map(x => x.Value);
        }
    }
}
