/*
 * Maps RateDemandItem for FluentNHibernate: a generated key, a required indexed link to its Rate,
 * plain setting columns, two optional effective dates and a one-to-many collection of
 * RateDemandTOUPeriod rows.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class RateDemandItemMap : ClassMap<RateDemandItem>
    {
        public RateDemandItemMap()
        {
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col<RateDemandItem>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[RateDemandItem]'")
                .Not.Nullable();
            References(x => x.Rate)
                .Index(MapUtils.Idx<RateDemandItem, Rate>(x => x.Id))
                .Not.Nullable();
            Map(x => x.Name);
            Map(x => x.IsSeasonal);
            // Season_Id is mapped as a plain value and not as a reference, so no foreign key is
            // declared for it.
            Map(x => x.Season_Id);
            Map(x => x.EffectiveFrom).CustomType<TruncatedDateTimeAsStringType>();
            Map(x => x.EffectiveTo).CustomType<TruncatedDateTimeAsStringType>();
            Map(x => x.ContractUsed);
            Map(x => x.HasCredit);
            Map(x => x.HasRatchets);
            Map(x => x.HasTOUandMaxDemand);
            Map(x => x.IsProratedByDays);
            Map(x => x.ProratedByDays);
            Map(x => x.StraddleSeasonsAction);
            Map(x => x.OnPeakActive);
            Map(x => x.OffPeakActive);
            Map(x => x.PartPeakActive);
            Map(x => x.SuperOnPeakActive);
            Map(x => x.SuperOffPeakActive);
            // Inverse leaves the foreign key to the reference in RateDemandTOUPeriodMap,
            // Fetch.Select loads the periods with a separate query, and ForeignKeyCascadeOnDelete
            // has the database delete them along with their item.
            HasMany(x => x.RateDemandTOUPeriods)
                .ForeignKeyCascadeOnDelete()
                .Fetch.Select()
                .Inverse();
        }
    }
}
