/*
 * Maps Unit to its table with eager loading and an application-assigned id, so a Unit must have
 * its Id set before it is saved.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class UnitMap : ClassMap<Unit>
    {
        public UnitMap()
        {
            Not.LazyLoad();
            Id(x => x.Id).UniqueKey(Helpers.MapUtils.Col<Unit>(x => x.Id))
                .GeneratedBy.Assigned().Not.Nullable();

            // EnumType stores each enum by name, so renaming an enum member breaks existing rows.
            Map(x => x.UnitType).EnumType<UnitType>();
            Map(x => x.UnitSystem).EnumType<UnitSystem>();
            Map(x => x.UtilityType).EnumType<UtilityType>();


            Map(x => x.Name);
            Map(x => x.Symbol);
            Map(x => x.Description);
            Map(x => x.Multiplier);
            Map(x => x.Offset);
            Map(x => x.DisplayFormat);
            Map(x => x.IsCustomUnit);
        }
    }
}
