/*
 * Maps MeasureModifierMember, a modifier value for one TouPeriod and TouType. It is tied to a
 * Measure and, optionally, to a Variable.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.Helpers;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class MeasureModifierMemberMap : ClassMap<MeasureModifierMember>
    {
        public MeasureModifierMemberMap()
        {
            // Members and their Variable are loaded without lazy proxies, so loading a member also
            // loads its Variable when one is set.
            this.Not.LazyLoad();
            this.Id(x => x.Id).UniqueKey(MapUtils.Col<Measure>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[MeasureModifierMember]'").Not.Nullable();
            this.References(x => x.Measure).Not.Nullable();
            this.References(x => x.Variable).Not.LazyLoad().Nullable();
            this.Map(x => x.MeasureModifierKind).EnumType<ModifierKind>();
            this.Map(x => x.TouPeriod).EnumType<TouPeriod>();
            this.Map(x => x.TouType).EnumType<TouType>();
            this.Map(x => x.Value);
        }
    }
}
