/*
 * Maps NormalizedVariableRegister rows. Each row has a required, indexed variable reference, a
 * value, an optional period month and a normalization method enum.
 */
using System.Linq;
using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;
using Sytebex.Data.Helpers;
namespace Sytebex.Data.Mapping
{
    class NormalizedVariableRegisterMap : ClassMap<NormalizedVariableRegister>
    {
        public NormalizedVariableRegisterMap()
        {
            // Ids come from the shared NHHiLoIdentity table, filtered to this entity's row. The
            // third argument is 10000 here, against 1000 in most other maps.
            Id(x => x.Id).UniqueKey(MapUtils.Col<NormalizedVariableRegister>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "10000", "[EntityName] = '[NormalizedVariableRegister]'").Not.Nullable();
            References(x => x.Variable).Index(MapUtils.Idx<NormalizedVariableRegister, Variable>(x => x.Id)).Not.Nullable();
            Map(x => x.Value);
            // NHibernate treats the foreign key name "none" as a request to skip creating a
            // constraint for this column in schema export.
            References(x => x.PeriodMonth).ForeignKey("none");
            Map(x => x.NormalizationMethod).EnumType<NormalizationMethod>();
        }
    }
}
