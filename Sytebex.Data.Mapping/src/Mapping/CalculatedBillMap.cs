using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.Helpers;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping {

	/// <summary>
	/// Maps calculated bills to their own table; child bill items and variable-charge items are
	/// owned by the bill and removed with it by the database.
	/// </summary>
	internal class CalculatedBillMap : ClassMap<CalculatedBill> {

		public CalculatedBillMap() {
			// Ids come from the shared hi-lo table row whose EntityName matches this filter,
			// reserving blocks of 1000 values per fetched hi value.
			this.Id(x => x.Id).UniqueKey(MapUtils.Col<Bill>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[CalculatedBill]'").Not.Nullable();
			this.References(x => x.Meter).ForeignKey("none");
			this.References(x => x.Scenario).Index(MapUtils.Idx<CalculatedBill, Scenario>(x => x.Id));
			this.References(x => x.PeriodMonth).Not.Nullable();
			this.Map(x => x.StartDate).CustomType<TruncatedDateTimeAsStringType>();
			this.Map(x => x.EndDate).CustomType<TruncatedDateTimeAsStringType>();
			this.Map(x => x.CreditCost);
			this.Map(x => x.MiscCost);
			this.Map(x => x.TaxCost);
			this.Map(x => x.TotalCost);
			this.Map(x => x.TotalCost2);
			this.Map(x => x.Estimated);
			this.Map(x => x.MinConsumptionCost);
			this.Map(x => x.MinDemandCost);
			this.Map(x => x.MaxConsumptionCost);
			this.Map(x => x.MaxDemandCost);
			this.Map(x => x.ConsumptionRate);
			this.Map(x => x.DemandRate);
			this.Map(x => x.ScenarioType).EnumType<ScenarioType>();
			// Items are keyed by TouType, so a bill holds at most one item per time-of-use type
			// (the variable-charge lines go to VariableChargeItems); the child side owns the
			// foreign key because the collection is inverse.
			this.HasMany(x => x.CalculatedBillItems).AsMap(x => x.TouType).Inverse().Where(x => x.TouType != TouType.VariableCharge).Not.KeyNullable().ForeignKeyCascadeOnDelete();
			// Only items whose TouType is VariableCharge are loaded into this collection.
			this.HasMany(x => x.VariableChargeItems).Inverse().Where(x => x.TouType == TouType.VariableCharge).Not.KeyNullable().ForeignKeyCascadeOnDelete();
		}
	}
}
