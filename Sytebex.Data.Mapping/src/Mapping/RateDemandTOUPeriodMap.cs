/*
 * Maps RateDemandTOUPeriod for FluentNHibernate: a generated key, a required indexed link to its
 * RateDemandItem, and one column for each demand setting, including two ratchet groups and five
 * charge and size pairs, all left at default mapping settings.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class RateDemandTOUPeriodMap : ClassMap<RateDemandTOUPeriod>
    {
        public RateDemandTOUPeriodMap()
        {
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col<RateDemandTOUPeriod>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[RateDemandTOUPeriod]'")
                .Not.Nullable();
            // This reference writes the foreign key behind the inverse RateDemandTOUPeriods
            // collection in RateDemandItemMap, so a period must have its RateDemandItem set before
            // it is saved.
            References(x => x.RateDemandItem)
                .Index(MapUtils.Idx<RateDemandTOUPeriod, RateDemandItem>(x => x.Id))
                .Not.Nullable();
            Map(x => x.TOUPeriod);
            Map(x => x.CheckIfDemandIsBilled);
            Map(x => x.BilledIfGreaterThen);
            Map(x => x.MeteredDemandIsCalculated);
            Map(x => x.ConsiderThresholdDemand);
            Map(x => x.ThresholdDemandAmount);
            Map(x => x.ConsiderMinDemand);
            Map(x => x.MinDemandAmount);
            Map(x => x.ConsiderMinOfContract);
            Map(x => x.MinOfContractAmount);
            Map(x => x.ConsiderCurrMonthRatchet);
            Map(x => x.CurrMonthRatchetAmount);
            // Each of the two ratchet groups has the same six columns: active, amount, period
            // type, number of months, from and to.
            Map(x => x.Ratchet1Active);
            Map(x => x.Ratchet1Amount);
            Map(x => x.Ratchet1PeriodType);
            Map(x => x.Ratchet1NumOfMonths);
            Map(x => x.Ratchet1From);
            Map(x => x.Ratchet1To);
            Map(x => x.Ratchet2Active);
            Map(x => x.Ratchet2Amount);
            Map(x => x.Ratchet2PeriodType);
            Map(x => x.Ratchet2NumOfMonths);
            Map(x => x.Ratchet2From);
            Map(x => x.Ratchet2To);
            Map(x => x.ApplyDemandCredit);
            // Charge1 through Charge5 are each paired with the Size column of the same number.
            Map(x => x.Charge1);
            Map(x => x.Size1);
            Map(x => x.Charge2);
            Map(x => x.Size2);
            Map(x => x.Charge3);
            Map(x => x.Size3);
            Map(x => x.Charge4);
            Map(x => x.Size4);
            Map(x => x.Charge5);
            Map(x => x.Size5);
        }
    }
}
