/*
 * Maps UtilityTouTypeUnits rows, each linking a UtilityTouType, a Unit and a unit system. All
 * three are required, and both references are indexed.
 */
using Sytebex.Data.Helpers;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    using FluentNHibernate.Mapping;
    using Sytebex.Data.Model;

    public class UtilityTouTypeUnitsMap : ClassMap<UtilityTouTypeUnits>
    {
        public UtilityTouTypeUnitsMap()
        {
            // The third id argument is 100 here, and the filter selects this entity's row in
            // NHHiLoIdentity.
            Id(x => x.Id).UniqueKey(MapUtils.Col<UtilityTouTypeUnits>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "100", "[EntityName] = '[UtilityTouTypeUnits]'").Not.Nullable();
            Map(x => x.UnitSystem).EnumType<UnitSystem>().Not.Nullable();
            References(x => x.UtilityTouType).Index(MapUtils.Idx<UtilityTouTypeUnits, UtilityTouType>(x => x.Id)).Not.Nullable();
            References(x => x.Unit).Index(MapUtils.Idx<UtilityTouTypeUnits, Unit>(x => x.Id)).Not.Nullable();
        }
    }
}
