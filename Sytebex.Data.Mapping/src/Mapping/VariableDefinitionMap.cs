/*
 * Maps VariableDefinition with a required name and level, an optional Project, and collections of
 * its variables and register items, which the database deletes along with the definition.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    class VariableDefinitionMap : ClassMap<VariableDefinition>
    {
        public VariableDefinitionMap()
        {
            Id(x => x.Id).UniqueKey(MapUtils.Col<Variable>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "10000", "[EntityName] = '[VariableDefinition]'").Not.Nullable();

            Map(x => x.Name).Not.Nullable();
            Map(x => x.Description);
            Map(x => x.Abbreviation);
            Map(x => x.Unit);
            // Level is required and is stored by name through EnumType.
            Map(x => x.Level).Not.Nullable().EnumType<Level>(); 
            References(x => x.Project).Index(MapUtils.Idx<VariableDefinition, Project>(x => x.Id)).Nullable();
            Map(x => x.FirstReadingStartDate);

            HasMany(x => x.Variables).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
            // Register items load together with the definition rather than on first access, unlike
            // the Variables collection.
            HasMany(x => x.VariableRegisterItems).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable().Not.LazyLoad();

        }
    }
}
