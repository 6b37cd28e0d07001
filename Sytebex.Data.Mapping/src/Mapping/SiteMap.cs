/*
 * Maps Site to its table: a required Project, two optional weather references, optional Country
 * and State, and child collections of areas, variables and event items whose keys are written by
 * the children's own references.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class SiteMap : ClassMap<Site>
    {
        public SiteMap()
        {
            Id(x => x.Id).UniqueKey(MapUtils.Col<Site>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[Site]'").Not.Nullable();
            Map(x => x.Name).Not.Nullable();
            Map(x => x.Description);

            References(x => x.Project).Index(MapUtils.Idx<Site, Project>(x => x.Id)).Not.Nullable();
 
            // Both weather references point at the same type, so each gets its own explicit column
            // name; only Weather_Id is indexed.
            References(x => x.Weather, "Weather_Id").Index(MapUtils.Idx<Site, Weather>(x => x.Id)).Nullable();
            References(x => x.WeatherTMY, "WeatherTMY_Id").Nullable();

            HasMany(x => x.Areas).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();

            // KeyNullable here, unlike Areas, matches VariableMap's nullable Site reference, so a
            // variable need not belong to a site.
            HasMany(x => x.Variables).Inverse().ForeignKeyCascadeOnDelete().KeyNullable();
            HasMany(x => x.EventItems).ForeignKeyCascadeOnDelete().Inverse();

            References(x => x.Country);
            References(x => x.State);
        }
    }
}
