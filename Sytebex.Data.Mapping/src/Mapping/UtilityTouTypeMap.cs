/*
 * Maps UtilityTouType to its table: a required Utility, an optional default Unit, and two eagerly
 * loaded collections that cascade every operation from this entity.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class UtilityTouTypeMap : ClassMap<UtilityTouType>
    {
        public UtilityTouTypeMap()
        {
            Id(x => x.Id).UniqueKey(MapUtils.Col<UtilityTouType>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[UtilityTouType]'").Not.Nullable();
            Map(x => x.TouType).EnumType<TouType>();

            Map(x => x.IsBrokenByTou);

            References(x => x.Utility).Index(MapUtils.Idx<UtilityTouType, Utility>(x => x.Id)).Not.Nullable();

            // AsMap keys the default units by UnitSystem, so each unit system holds at most one
            // default unit, and because the collection is not Inverse, this side writes the key.
            HasMany<UnitSystem, UtilityTouTypeDefaultUnit>(x => x.UtilityTouTypeDefaultUnits).AsMap(x => x.UnitSystem).Cascade.All().Not.LazyLoad();

            HasMany(x => x.UnitList).Not.LazyLoad().Cascade.All();


            References(x => x.DefaultUnit).Column(MapUtils.Ref<UtilityTouType, Unit>(x => x.DefaultUnit, u => u.Id)).Nullable();
        }
    }
}
