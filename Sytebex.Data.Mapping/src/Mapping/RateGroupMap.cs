/*
 * Maps RateGroup with a generated id, three required references, each with an index named like
 * "IDX_RateGroup_Utility_Id", and two inverse one-to-many collections.
 */
using System;
using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Mapping
{
	public class RateGroupMap : ClassMap<RateGroup>
	{
		#region Constructors

		public RateGroupMap()
		{
			Id(x => x.Id).UniqueKey(MapUtils.Col<RateGroup>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[RateGroup]'").Not.Nullable();
			Map(x => x.Name);
			References(x => x.Project).Index(MapUtils.Idx<RateGroup, Project>(x => x.Id)).Not.Nullable();
			References(x => x.Utility).Index(MapUtils.Idx<RateGroup, Utility>(x => x.Id)).Not.Nullable();
			References(x => x.UtilityProvider).Index(MapUtils.Idx<RateGroup, UtilityProvider>(x => x.Id)).Not.Nullable();
			// Inverse leaves the child side to write the foreign key, which may not be null and
			// gets a database cascade delete when its RateGroup row is removed.
			HasMany(x => x.Rates).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
			HasMany(x => x.VariableCharges).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
		}

		#endregion
	}
}
