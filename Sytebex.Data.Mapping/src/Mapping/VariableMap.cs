/*
 * Maps Variable: its definition is required and loaded eagerly, Project, Area, Site and Meter are
 * optional indexed references, and three child collections are deleted by the database along with
 * the variable.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class VariableMap : ClassMap<Variable>
    {
        public VariableMap()
        {
            Id(x => x.Id).UniqueKey(MapUtils.Col<Variable>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "10000", "[EntityName] = '[Variable]'").Not.Nullable();

            // Not.LazyLoad fetches the definition together with the variable, so its fields are
            // usable without an open session.
            References(x => x.VariableDefinition).Index(MapUtils.Idx<Variable, VariableDefinition>(x => x.Id)).Not.Nullable().Not.LazyLoad();
            References(x => x.Project).Index(MapUtils.Idx<Variable, Project>(x => x.Id)).Nullable();
            References(x => x.Area).Index(MapUtils.Idx<Variable, Area>(x => x.Id)).Nullable();
            References(x => x.Site).Index(MapUtils.Idx<Variable, Site>(x => x.Id)).Nullable();
            References(x => x.Meter).Index(MapUtils.Idx<Variable, Meter>(x => x.Id)).Nullable();

            HasMany(x => x.VariableAdjustments).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable().Not.LazyLoad();
            HasMany(x => x.NormalizedVariableRegisterItems).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
            // Calculations leaves the nullability of its key unset, unlike the two collections
            // above.
            HasMany(x => x.Calculations).ForeignKeyCascadeOnDelete().Inverse();

        }
    }
}
