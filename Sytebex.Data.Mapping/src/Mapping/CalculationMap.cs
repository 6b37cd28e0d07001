/*
 * Maps Calculation rows that can point at a Meter, an Area or a Variable. All three links are
 * nullable and indexed, so a row may carry any mix of them.
 */
namespace Sytebex.Data.Mapping {
    using FluentNHibernate.Mapping;
    using Helpers;
    using Sytebex.Data.Model;
    using Sytebex.Data.NHibernate;

    public class CalculationMap : ClassMap<Calculation> {
        public CalculationMap() {

            Id(x => x.Id)
            .UniqueKey(MapUtils.Col<Calculation>(x => x.Id))
            .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "10000", "[EntityName] = '[Calculation]'")
            .Not.Nullable();

            // EnumType stores the enum through NHibernate's PersistentEnumType, which writes its
            // underlying number.
            Map(x => x.DataObjectType)
            .EnumType<DataObjectType>()
            .Not.Nullable();

            References(x => x.Meter)
            .Index(MapUtils.Idx<Calculation, Meter>(x => x.Id))
            .Nullable();

            References(x => x.Area)
            .Index(MapUtils.Idx<Calculation, Area>(x => x.Id))
            .Nullable();

            References(x => x.Variable)
            .Index(MapUtils.Idx<Calculation, Variable>(x => x.Id))
            .Nullable();

            Map(x => x.IsCompleted);

            // State is required, while IsCompleted and Info keep the default nullability.
            Map(x => x.State)
            .EnumType<CalculationState>()
            .Not.Nullable();

            Map(x => x.Info);

        }
    }
}
