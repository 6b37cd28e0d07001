/*
 * Maps a calendar period month whose Id is assigned by the application, with indexed year, month
 * and date bounds.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    class PeriodMonthMap : ClassMap<PeriodMonth>
    {
        public PeriodMonthMap()
        {
            // NHibernate never generates this Id, so callers must set it before saving.
            Id(x => x.Id).UniqueKey(MapUtils.Col<PeriodMonth>(x => x.Id)).GeneratedBy.Assigned().Not.Nullable();
            Map(x => x.Year).Index(MapUtils.Idx<PeriodMonth>(x => x.Year));
            Map(x => x.Month).Index(MapUtils.Idx<PeriodMonth>(x => x.Month));
            // Both dates go through a custom user type instead of the default DateTime mapping.
            Map(x => x.StartDate).CustomType<TruncatedDateTimeAsStringType>().Index(MapUtils.Idx<PeriodMonth>(x => x.StartDate));
            Map(x => x.EndDate).CustomType<TruncatedDateTimeAsStringType>().Index(MapUtils.Idx<PeriodMonth>(x => x.EndDate));
            Map(x => x.Length);
        }
    }
}
