/*
 * Maps TuningBillValue rows. Each row ties one required bill to one required tuning equation
 * member, with an EquationMemberBillValue number and indexes on both references.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
	public class TuningBillValueMap : ClassMap<TuningBillValue>
	{
		public TuningBillValueMap()
		{
			// Lazy loading is off for this class, so references to it load the entity itself
			// rather than a proxy.
			Not.LazyLoad();
			Id(x => x.Id).UniqueKey(MapUtils.Col<TuningBillValue>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[TuningBillValue]'").Not.Nullable();
			References(x => x.Bill).Index(MapUtils.Idx<TuningBillValue, Bill>(x => x.Id)).Not.Nullable();
			References(x => x.TuningEquationMember).Index(MapUtils.Idx<TuningBillValue, TuningEquationMember>(x => x.Id)).Not.Nullable();

			Map(x => x.EquationMemberBillValue);
		}
	}
}
