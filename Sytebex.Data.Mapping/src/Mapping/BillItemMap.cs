/*
 * Maps BillItem, a child row of Bill. It holds usage and cost pairs for each time-of-use tier,
 * plus sum-max and total figures, for one required TouType.
 */
using System.Diagnostics.CodeAnalysis;
using FluentNHibernate.Mapping;

using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;


namespace Sytebex.Data.Mapping
{
	class BillItemMap : ClassMap<BillItem>
	{
		public BillItemMap()
		{
			this.Id(x => x.Id).UniqueKey(MapUtils.Col<BillItem>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[BillItem]'").Not.Nullable();
			// Required because BillMap's inverse BillItems collection gets its key column from
			// this reference.
			this.References(x => x.Bill).Index(MapUtils.Idx<BillItem, Bill>(x => x.Id)).Not.Nullable();
			// EnumType stores TouType by member name, so renaming a member no longer matches
			// existing rows.
			this.Map(x => x.TouType).Not.Nullable().EnumType<TouType>();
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
			this.Map(x => x.RecalculationRequired);
			this.Map(x => x.SumMaxUsage);
			this.Map(x => x.SumMaxCost);
			this.Map(x => x.TotalCost);
			this.Map(x => x.Notes);
			// Optional reference, with an index whose name is built by MapUtils.
			this.References(x => x.VariableCharge).Index(MapUtils.Idx<BillItem, VariableCharge>(x => x.Id));
		}
	}
}
