/*
 * Maps the link between utility providers and utilities as an entity with its own hi/lo id, rather
 * than as a bare join. Its two references are both required and indexed.
 */
using System.Linq;
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
	public class UtilityProviderUtilityMap : ClassMap<UtilityProviderUtility>
	{
		public UtilityProviderUtilityMap()
		{
			// The third id argument is 10, the same as in UtilityProviderMap.
			Id(x => x.Id).UniqueKey(MapUtils.Col<UtilityProviderUtility>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "10", "[EntityName] = '[UtilityProviderUtility]'").Not.Nullable();
			References(x => x.UtilityProvider).Index(MapUtils.Idx<UtilityProviderUtility, UtilityProvider>(x => x.Id)).Not.Nullable();
			References(x => x.Utility).Index(MapUtils.Idx<UtilityProviderUtility, Utility>(x => x.Id)).Not.Nullable();
		}
	}
}
