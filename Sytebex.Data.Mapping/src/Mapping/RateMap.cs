/*
 * Maps Rate, the root of the rate tables: header flags and charges, effective dates, an escalation
 * schedule, four fixed season slots and four child collections. RateGroup, UsageUnit and
 * DemandUnit are required references, and each one is indexed. Child rows point back to Rate, and
 * the database removes them when the rate row is deleted.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class RateMap : ClassMap<Rate>
    {
        public RateMap()
        {
			Id(x => x.Id).UniqueKey(MapUtils.Col<Rate>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[Rate]'").Not.Nullable();
			Map(x => x.Name);
			Map(x => x.IsComplicated);
			Map(x => x.IsComparedToMin);
			Map(x => x.IsTaxed);
			// Every date column on Rate, including the escalation and season bounds, goes through
			// TruncatedDateTimeAsStringType.
			Map(x => x.EffectiveDate).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.EffectiveTo).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.UsageRate);
			Map(x => x.DemandRate);
			Map(x => x.MonthlyCharge);
			Map(x => x.ProrateMonthlyCharge);
			Map(x => x.BillPeriodDeviation);
			References(x => x.RateGroup).Index(MapUtils.Idx<Rate, RateGroup>(x => x.Id)).Not.Nullable();
            // The explicit column names put the two references to Unit in separate columns,
            // UsageUnit and DemandUnit.
            References(x => x.UsageUnit, "UsageUnit").Index(MapUtils.Idx<Rate, Unit>(x => x.Id)).Not.Nullable();
            References(x => x.DemandUnit, "DemandUnit").Index(MapUtils.Idx<Rate, Unit>(x => x.Id)).Not.Nullable();
            Map(x => x.IsEscalation);
			Map(x => x.Escalation);
			Map(x => x.EscalationPeriod).EnumType<EscalationPeriodKind>();
			Map(x => x.EscalationStart).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.EscalationEnd).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.SalesTax);
			// Seasons are flattened into four numbered groups, each with an active flag, a name
			// and a from/to range, instead of being stored in a child table.
			Map(x => x.Season1Active);
			Map(x => x.Season1Name);
			Map(x => x.Season1From).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.Season1To).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.Season2Active);
			Map(x => x.Season2Name);
			Map(x => x.Season2From).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.Season2To).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.Season3Active);
			Map(x => x.Season3Name);
			Map(x => x.Season3From).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.Season3To).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.Season4Active);
			Map(x => x.Season4Name);
			Map(x => x.Season4From).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.Season4To).CustomType<Data.NHibernate.TruncatedDateTimeAsStringType>();
			Map(x => x.StraddleSeasonsAction);
			HasMany(x => x.RateConsumptionItems).Inverse().ForeignKeyCascadeOnDelete();
			HasMany(x => x.RateDemandItems).Inverse().ForeignKeyCascadeOnDelete();
			HasMany(x => x.RatePowerFactorItems).Inverse().ForeignKeyCascadeOnDelete();
			HasMany(x => x.RateMaxMinMonthlyItems).Inverse().ForeignKeyCascadeOnDelete();
            // PropertyRef joins this one-to-one on the child's Rate foreign key rather than on
            // primary keys. Cascade.Delete makes NHibernate delete that item when it deletes the
            // rate.
            HasOne(x => x.RatePowerFactorItem).PropertyRef(r => r.Rate).Cascade.Delete();
        }
    }
}
