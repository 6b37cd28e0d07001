/*
 * Maps audit entries to the SecurityAudit table with database-generated ids, an indexed UTC
 * timestamp, a required action and optional details.
 */
namespace Sytebex.Data.Mapping {
    using FluentNHibernate.Mapping;
    using Helpers;
    using Sytebex.Data.Model;
    using Sytebex.Data.NHibernate;

    public class SecurityAuditMap : ClassMap<SecurityAudit> {
        public SecurityAuditMap() {
            Table("SecurityAudit");

            Id(x => x.Id)
            .GeneratedBy.Identity();

            // The default is SQLite strftime output with milliseconds and a Z suffix, which
            // UtcDateTimeAsStringType parses.
            Map(x => x.AtUtc)
            .CustomType<UtcDateTimeAsStringType>()
            .Index(MapUtils.Idx<SecurityAudit>(x => x.AtUtc))
            .Not.Nullable()
            .Default("(strftime('%Y-%m-%dT%H:%M:%fZ','now'))");
            
            Map(x => x.Action)
            .Length(255)
            .Not.Nullable();

            Map(x => x.Details).Nullable();
        }
    }
}
