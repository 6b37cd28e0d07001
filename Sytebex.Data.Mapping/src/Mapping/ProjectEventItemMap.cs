/*
 * Maps ProjectEventItem for FluentNHibernate like the meter event map, with a Project in place of
 * the Meter: a generated key, a required indexed owner link, a required indexed Date, and
 * UserName, Note and Description columns.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    internal class ProjectEventItemMap : ClassMap<ProjectEventItem>
    {
        public ProjectEventItemMap()
        {
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col<ProjectEventItem>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[ProjectEventItem]'")
                .Not.Nullable();

            References(x => x.Project)
                .Index(MapUtils.Idx<ProjectEventItem, Project>(x => x.Id))
                .Not.Nullable();

            Map(x => x.Date)
                .CustomType<TruncatedDateTimeAsStringType>()
                .Index(MapUtils.Idx<ProjectEventItem>(x => x.Date))
                .Not.Nullable();

            // These three columns get FluentNHibernate defaults: each is named after its property,
            // with no index and no not-null setting.
            Map(x => x.UserName);
            Map(x => x.Note);
            Map(x => x.Description);
        }
    }
}
