using System;
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
	public class VariableRegisterMap : ClassMap<VariableRegister>
	{
		#region Constructors

		public VariableRegisterMap()
		{
			// This table uses a block size of 10000, larger than the other maps.
			Id(x => x.Id).UniqueKey(MapUtils.Col<VariableRegister>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "10000", "[EntityName] = '[VariableRegister]'").Not.Nullable();

			// use unqiue key with variable definition and end date so if the backdated daily updater tries to update a register that is already found
			// it wont throw another index error
			// MET-1527 Sql Error (2627)
			References(x => x.VariableDefinition).Index(MapUtils.Idx<VariableRegister, VariableDefinition>(x => x.Id)).Not.Nullable().UniqueKey("IDX_Unique_VariableDefinition_EndDate");
			// The date is stored as a truncated string, so two end dates on the same day collide
			// and the shared unique key rejects the second register for that definition.
			Map(x => x.EndDate).CustomType<TruncatedDateTimeAsStringType>().Index(MapUtils.Idx<VariableRegister>(x => x.EndDate)).Not.Nullable().UniqueKey("IDX_Unique_VariableDefinition_EndDate");
			// Period month is loaded eagerly with each register.
			References(x => x.PeriodMonth).Not.LazyLoad();
			Map(x => x.Value).Not.Nullable();
			Map(x => x.Comment);
		}

		#endregion
	}
}
