/*
 * Maps Scenario to its table with a generated id, a required and indexed Meter reference, and
 * three bill collections whose rows the database deletes along with the scenario.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class ScenarioMap : ClassMap<Scenario>
    {
        public ScenarioMap()
        {
            // The last argument is a SQL filter on NHHiLoIdentity that selects the Scenario row.
            Id(x => x.Id).UniqueKey(MapUtils.Col<Scenario>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[Scenario]'").Not.Nullable();

            References(x => x.Meter).Index(MapUtils.Idx<Scenario, Meter>(x => x.Id)).Not.Nullable();

            // CustomType<int> stores the enum as its integer value, unlike the EnumType mappings
            // in the other maps, which store names.
            Map(x => x.ScenarioType).Index(MapUtils.Idx<Scenario>(x => x.ScenarioType)).Not.Nullable().CustomType<int>();

            //this is a one-to-many relationship since every scenario should include multiple CalculatedBills
            HasMany(x => x.CalculatedBills).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
            HasMany(x => x.NormalizedBills).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
            
            HasMany(x => x.TMYBills).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
        }
    }
}
