/*
 * Maps one consumption item of a rate: a required indexed Rate reference, season and
 * effective-date fields, and an active flag for each peak kind. Its time-of-use periods are
 * deleted with it by the database and load through a separate select.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class RateConsumptionItemMap : ClassMap<RateConsumptionItem>
    {
        public RateConsumptionItemMap()
        {
			Id(x => x.Id).UniqueKey(MapUtils.Col<RateConsumptionItem>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[RateConsumptionItem]'").Not.Nullable();
			References(x => x.Rate).Index(MapUtils.Idx<RateConsumptionItem, Rate>(x => x.Id)).Not.Nullable();
			Map(x => x.Name);
			Map(x => x.IsSeasonal);
			Map(x => x.Season_Id);
			// Both effective dates use the custom TruncatedDateTimeAsStringType instead of the
			// default date mapping, matching the date columns on Rate.
			Map(x => x.EffectiveFrom).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.EffectiveTo).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.StraddleSeasonsAction);
			Map(x => x.OnPeakActive);
			Map(x => x.OffPeakActive);
			Map(x => x.PartPeakActive);
			Map(x => x.SuperOffPeakActive);
			Map(x => x.SuperOnPeakActive);
			HasMany(x => x.RateConsumptionTOUPeriods).Inverse().ForeignKeyCascadeOnDelete()
                .Fetch.Select();
        }
    }
}
