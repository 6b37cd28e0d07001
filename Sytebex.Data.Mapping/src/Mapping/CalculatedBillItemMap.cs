/*
 * Maps CalculatedBillItem rows under a required CalculatedBill. Each row stores usage and cost for
 * every tier in several variants (plain, 2, 3 and not-rated), plus sum-max and total figures,
 * ScenarioType and a required TouType. Meter, MeterTouType and PeriodMonth are plain references
 * whose columns get no foreign-key constraint. CalculatedBill and VariableCharge are indexed.
 */
using System.Diagnostics.CodeAnalysis;
using FluentNHibernate.Mapping;

using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;


namespace Sytebex.Data.Mapping
{
	class CalculatedBillItemMap : ClassMap<CalculatedBillItem>
	{
		public CalculatedBillItemMap()
		{
			// Ids come from TsHiLo, using the same table and column as the other maps but a where
			// clause that selects the CalculatedBillItem row.
			this.Id(x => x.Id).UniqueKey(MapUtils.Col<CalculatedBillItem>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[CalculatedBillItem]'").Not.Nullable();
			this.References(x => x.CalculatedBill).Index(MapUtils.Idx<CalculatedBillItem, CalculatedBill>(x => x.Id)).Not.Nullable();
			// ForeignKey("none") makes NHibernate schema export skip the constraint, so this
			// column may hold ids with no matching MeterTouType row.
			this.References(x => x.MeterTouType).ForeignKey("none");
			this.Map(x => x.OnPeakUsage);
			this.Map(x => x.OnPeakCost);
			this.Map(x => x.OffPeakUsage);
			this.Map(x => x.OffPeakCost);
			this.Map(x => x.PartPeakUsage);
			this.Map(x => x.PartPeakCost);
			this.Map(x => x.SuperOffPeakUsage);
			this.Map(x => x.SuperOffPeakCost);
			this.Map(x => x.SuperOnPeakUsage);
			this.Map(x => x.SuperOnPeakCost);
			this.Map(x => x.SumMaxUsage);
			this.Map(x => x.SumMaxCost);
			this.Map(x => x.TotalCost);
			this.Map(x => x.OnPeakUsage2);
			this.Map(x => x.OnPeakCost2);
			this.Map(x => x.OnPeakUsage3);
			this.Map(x => x.OnPeakNotRatedUsage);
			this.Map(x => x.OffPeakUsage2);
			this.Map(x => x.OffPeakCost2);
			this.Map(x => x.OffPeakUsage3);
			this.Map(x => x.OffPeakNotRatedUsage);
			this.Map(x => x.PartPeakUsage2);
			this.Map(x => x.PartPeakCost2);
			this.Map(x => x.PartPeakUsage3);
			this.Map(x => x.PartPeakNotRatedUsage);
			this.Map(x => x.SuperOffPeakUsage2);
			this.Map(x => x.SuperOffPeakCost2);
			this.Map(x => x.SuperOffPeakUsage3);
			this.Map(x => x.SuperOffPeakNotRatedUsage);
			this.Map(x => x.SuperOnPeakUsage2);
			this.Map(x => x.SuperOnPeakCost2);
			this.Map(x => x.SuperOnPeakUsage3);
			this.Map(x => x.SuperOnPeakNotRatedUsage);
			this.Map(x => x.SumMaxUsage2);
			this.Map(x => x.SumMaxCost2);
			this.Map(x => x.SumMaxUsage3);
			this.Map(x => x.SumMaxNotRatedUsage);
			this.Map(x => x.TotalCost2);
			this.Map(x => x.Notes);
			// ScenarioType may be null, unlike TouType on the next line.
			this.Map(x => x.ScenarioType).EnumType<ScenarioType>();
			this.Map(x => x.TouType).Not.Nullable().EnumType<TouType>();
			this.References(x => x.Meter).ForeignKey("none");
			this.References(x => x.PeriodMonth).ForeignKey("none");
			// An optional reference that, unlike the other three, keeps a normal constraint and
			// gets a MapUtils-named index.
			this.References(x => x.VariableCharge).Index(MapUtils.Idx<CalculatedBillItem, VariableCharge>(x => x.Id));
		}
	}
}
