/*
 * Maps tunings of a meter. A tuning stores its type, TouType and TouPeriod, JSON text for excluded
 * bills and included variables, flags, fit statistics (Cvrmse, R2, Bias, SSE) and an inverse
 * collection of equation members.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
	public class TuningMap : ClassMap<Tuning>
	{
		public TuningMap()
		{
			Id(x => x.Id).UniqueKey(MapUtils.Col<Tuning>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[Tuning]'").Not.Nullable();

			References(x => x.Meter);

			Map(x => x.TuningType).EnumType<TuningType>();
			Map(x => x.TouType).EnumType<TouType>();
			Map(x => x.TouPeriod).EnumType<TouPeriod>();
			Map(x => x.ExcludedBillsJson);
			Map(x => x.IncludedVariablesJson);
			Map(x => x.IsManual);
			Map(x => x.IsBillMatched);
			Map(x => x.TuningClosed);
			Map(x => x.Cvrmse);
			// R2 is stored in a column named Ri, so raw SQL must use that name.
			Map(x => x.R2).Column("Ri");
			Map(x => x.Bias);
			Map(x => x.SSE);

			// Members own the non-null foreign key, and the database deletes them when their
			// tuning is deleted.
			HasMany(x => x.TuningEquationMembers).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
		}
	}
}
