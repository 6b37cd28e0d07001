/*
 * Maps Bill, one billing period for a required Meter, with its costs and its consumption and
 * demand rates for each tier. BillItems and TuningBillValues are inverse collections, so the
 * children's own references write the key. The database deletes them when their bill is deleted.
 */
using System.Diagnostics.CodeAnalysis;
using FluentNHibernate.Mapping;

using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;


namespace Sytebex.Data.Mapping
{
	[SuppressMessage("ReSharper",
		"UseObjectOrCollectionInitializer")]
	class BillMap : ClassMap<Bill>
	{
		public BillMap()
		{
			this.Id(x => x.Id).UniqueKey(MapUtils.Col<Bill>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[Bill]'").Not.Nullable();
			this.References(x => x.Meter).Index(MapUtils.Idx<Bill, Meter>(x => x.Id)).Not.Nullable();
			// Both period dates go through TruncatedDateTimeAsStringType and are required.
			this.Map(x => x.StartDate).CustomType<TruncatedDateTimeAsStringType>().Not.Nullable();
			this.Map(x => x.EndDate).CustomType<TruncatedDateTimeAsStringType>().Not.Nullable();
			this.References(x => x.PeriodMonth);
			this.Map(x => x.CreditCost);
			this.Map(x => x.MiscCost);
			this.Map(x => x.TaxCost);
			this.Map(x => x.TotalCost);
			this.Map(x => x.Estimated).Not.Nullable();
			this.Map(x => x.RecalculationRequired);
			this.Map(x => x.ConsumptionRate);
			this.Map(x => x.ConsumptionRateOnPeak);
			this.Map(x => x.ConsumptionRateOffPeak);
			this.Map(x => x.ConsumptionRatePartPeak);
			this.Map(x => x.ConsumptionRateSuperOnPeak);
			this.Map(x => x.ConsumptionRateSuperOffPeak);
			this.Map(x => x.DemandRate);
			this.Map(x => x.DemandRateOnPeak);
			this.Map(x => x.DemandRateOffPeak);
			this.Map(x => x.DemandRatePartPeak);
			this.Map(x => x.DemandRateSuperOnPeak);
			this.Map(x => x.DemandRateSuperOffPeak);
			// Because the collection is inverse, the link is saved from BillItem.Bill, so set that
			// property; adding to this list alone stores no key.
			this.HasMany(x => x.BillItems).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
			this.HasMany(x => x.TuningBillValues).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
		}
	}
}
