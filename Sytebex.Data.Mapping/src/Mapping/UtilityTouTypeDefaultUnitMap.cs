/*
 * Maps default units for a UtilityTouType by unit system. Each row has one required, indexed
 * UtilityTouType, a UnitSystem enum and an optional default unit.
 */
using Sytebex.Data.Helpers;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    using FluentNHibernate.Mapping;
    using Sytebex.Data.Model;

    public class UtilityTouTypeDefaultUnitMap : ClassMap<UtilityTouTypeDefaultUnit>
    {
        public UtilityTouTypeDefaultUnitMap()
        {
            Id(x => x.Id).UniqueKey(MapUtils.Col<UtilityTouTypeDefaultUnit>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[UtilityTouTypeDefaultUnit]'").Not.Nullable();
            References(x => x.UtilityTouType).Index(MapUtils.Idx<UtilityTouTypeDefaultUnit, UtilityTouType>(x => x.Id)).Not.Nullable();
            Map(x => x.UnitSystem).EnumType<UnitSystem>();
            // The column name comes from MapUtils.Ref over DefaultUnit and Unit.Id instead of the
            // default name. The column is nullable, so a row can have no default unit.
            References(x => x.DefaultUnit).Column(MapUtils.Ref<UtilityTouType, Unit>(x => x.DefaultUnit, u => u.Id)).Nullable();
        }
    }
}
