/*
 * Maps Utility, loaded eagerly instead of through a proxy, with unique required Name and Code
 * columns, enum columns for its two type fields and a set of capability flags.
 */
using System;
using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Mapping
{
	public class UtilityMap : ClassMap<Utility>
	{
		#region Constructors

		public UtilityMap()
		{
			Not.LazyLoad();
			// Assigned ids are not generated, so each Utility needs its Id set before it is saved.
			Id(x => x.Id).UniqueKey(MapUtils.Col<Utility>(x => x.Id)).GeneratedBy.Assigned();
			Map(x => x.UtilityType).EnumType<UtilityType>();
			Map(x => x.UtilityBaseType).EnumType<UtilityBaseType>();
			Map(x => x.Name).Unique().Not.Nullable();
			Map(x => x.Code).Unique().Not.Nullable();
			Map(x => x.AllowComplicated);
			Map(x => x.AllowTiers);
			Map(x => x.AllowThresholds);
			Map(x => x.AllowHoursUse);
			Map(x => x.AllowDemand);
			Map(x => x.AllowBilledDemand);
			Map(x => x.AllowRatchets);
			Map(x => x.AllowPowerFactor);
			Map(x => x.AllowMaxMinMonthly);
			// The inverse child rows load as a dictionary keyed by TouType, and the database
			// deletes them with their Utility.
			HasMany(x => x.UtilityTouTypes).Inverse().AsMap(x => x.TouType).ForeignKeyCascadeOnDelete().Not.KeyNullable();
		}

		#endregion
	}
}
