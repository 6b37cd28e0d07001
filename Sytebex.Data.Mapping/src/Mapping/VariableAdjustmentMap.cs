/*
 * Maps the VariableAdjustment entity with Fluent NHibernate: an Id drawn from the shared
 * NHHiLoIdentity table, required indexed references to Variable and VariableRegister, a required
 * Value and an optional Comment.
 */
namespace Sytebex.Data.Mapping
{
    using FluentNHibernate.Mapping;
    using Helpers;
    using Model;
    using NHibernate;

    public class VariableAdjustmentMap : ClassMap<VariableAdjustment>
    {
        public VariableAdjustmentMap()
        {
            // The where clause picks this entity's own EntityName row, so its hi values stay apart
            // from other entities sharing that table.
            Id(x => x.Id).UniqueKey(MapUtils.Col<VariableAdjustment>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "10000", "[EntityName] = '[VariableAdjustment]'").Not.Nullable();
            References(x => x.Variable).Index(MapUtils.Idx<VariableAdjustment, Variable>(x => x.Id)).Not.Nullable();
            References(x => x.VariableRegister).Index(MapUtils.Idx<VariableAdjustment, VariableRegister>(x => x.Id)).Not.Nullable();
            Map(x => x.Value).Not.Nullable();
            Map(x => x.Comment);
        }
    }
}
