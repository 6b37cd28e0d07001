/*
 * Maps utility providers with a name, a description, an office address and an inverse collection
 * of utilities.
 */
using System.Linq;
using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Mapping
{
	public class UtilityProviderMap : ClassMap<UtilityProvider>
	{
		public UtilityProviderMap()
		{
			Id(x => x.Id).UniqueKey(MapUtils.Col<UtilityProvider>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "10", "[EntityName] = '[UtilityProvider]'").Not.Nullable();
			Map(x => x.Name);
			Map(x => x.Description);
			Map(x => x.OfficeAddress);

			// Utilities load through a separate select, and the database deletes them when the
			// provider is deleted.
			HasMany(x => x.Utilities).Inverse().ForeignKeyCascadeOnDelete().Fetch.Select();
		}
	}
}
