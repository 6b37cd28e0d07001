/*
 * Maps the Project entity: optional country and state references, scalar fields with custom date
 * types, a one-to-one link to its settings, and child collections that use inverse ownership with
 * database cascade on delete.
 */
using System;
using FluentNHibernate;
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class ProjectMap : ClassMap<Project>
    {
        public ProjectMap()
        {
            Id(x => x.Id).UniqueKey(MapUtils.Col<Project>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[Project]'").Not.Nullable();
            References(x => x.Country).Nullable();
            References(x => x.State).Nullable();
            Map(x => x.IsRecalculationRequired);
            Map(x => x.Name).Not.Nullable();
            Map(x => x.Owner);
            Map(x => x.Description);
            // Start and end dates use TruncatedDateTimeAsStringType while LastModified uses
            // FullDateTimeAsStringType; the stored form comes from those types.
            Map(x => x.StartDate).CustomType<TruncatedDateTimeAsStringType>();
            Map(x => x.EndDate).CustomType<TruncatedDateTimeAsStringType>();
            Map(x => x.LastModified).CustomType<FullDateTimeAsStringType>();
            Map(x => x.LastModifiedBy);
            // PropertyRef joins through ProjectSettings.Project instead of a shared primary key,
            // so the settings row is found by its own reference back to this project.
            HasOne(x => x.ProjectSettings).PropertyRef(t => t.Project);
            HasMany(x => x.RateGroups)
                .Inverse()
                .ForeignKeyCascadeOnDelete()
                .Not.KeyNullable();
            HasMany(x => x.Sites)
                .Inverse()
                .ForeignKeyCascadeOnDelete()
                .Not.KeyNullable();
            HasMany(x => x.Variables)
                .Inverse()
                .ForeignKeyCascadeOnDelete()
                .KeyNullable();
            HasMany(x => x.EventItems)
                .ForeignKeyCascadeOnDelete()
                .Inverse();
        }
    }
}
