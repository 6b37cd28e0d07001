/*
 * Maps ProjectNoteItem for FluentNHibernate as the project counterpart of the meter note map: a
 * generated key, a required indexed Project link, a required indexed Date, and UserName and Note
 * columns.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class ProjectNoteItemMap : ClassMap<ProjectNoteItem>
    {
        public ProjectNoteItemMap()
        {
            // Each map passes TsHiLo a filter with its own entity name.
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col<ProjectNoteItem>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[ProjectNoteItem]'")
                .Not.Nullable();

            References(x => x.Project)
                .Index(MapUtils.Idx<ProjectNoteItem, Project>(x => x.Id))
                .Not.Nullable();

            Map(x => x.Date)
                .CustomType<TruncatedDateTimeAsStringType>()
                .Index(MapUtils.Idx<ProjectNoteItem>(x => x.Date))
                .Not.Nullable();

            Map(x => x.UserName);
            Map(x => x.Note);
        }
    }
}
