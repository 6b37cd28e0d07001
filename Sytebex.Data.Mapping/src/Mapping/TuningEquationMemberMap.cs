/*
 * Maps tuning equation members. Each member belongs to one required tuning, may reference a
 * variable, and stores a kind enum and its regression figures.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;


namespace Sytebex.Data.Mapping
{
	public class TuningEquationMemberMap : ClassMap<TuningEquationMember>
	{
		public TuningEquationMemberMap()
		{
			// Lazy loading is off, so members load as real objects, not proxies.
			Not.LazyLoad();

			Id(x => x.Id).UniqueKey(MapUtils.Col<TuningEquationMember>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[TuningEquationMember]'").Not.Nullable();
			References(x => x.Tuning).Not.Nullable();
			// The variable is fetched together with the member, and the column allows null.
			References(x => x.Variable).Not.LazyLoad().Nullable();
			Map(x => x.TuningEquationMemberKind).EnumType<TuningEquationMemberKind>();
			Map(x => x.BalancePoint);
			Map(x => x.RegressionCoefficient);
			Map(x => x.BiasAdjustValue);
			Map(x => x.TStats);
			// The column gets a database default of true in generated schema.
			Map(x => x.IsOptimal).Default("true");
		}
	}
}
