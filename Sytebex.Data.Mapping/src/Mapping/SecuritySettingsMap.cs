/*
 * Maps SecuritySettings to its own table with a required BLOB column. Ids are assigned, so callers
 * set Id before saving.
 */
namespace Sytebex.Data.Mapping {
    using FluentNHibernate.Mapping;
    using Helpers;
    using Sytebex.Data.Model;

    public class SecuritySettingsMap : ClassMap<SecuritySettings> {
        public SecuritySettingsMap() {
            Table("SecuritySettings");

            Id(x => x.Id)
            .GeneratedBy.Assigned();

            Map(x => x.ObjectData)
            .CustomSqlType("BLOB")
            .Not.Nullable();
        }
    }
}
