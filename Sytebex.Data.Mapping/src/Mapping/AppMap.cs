/*
 * Maps App to its table, using an Id the application assigns and a Version column.
 */
using System.Diagnostics.CodeAnalysis;
using FluentNHibernate.Mapping;

using Sytebex.Data.Helpers;
using Sytebex.Data.Model;


namespace Sytebex.Data.Mapping
{
	[SuppressMessage("ReSharper",
		"UseObjectOrCollectionInitializer")]
	public class AppMap : ClassMap<App>
	{
		public AppMap()
		{
			// Assigned means NHibernate generates nothing, so callers must set Id before saving.
			this.Id(x => x.Id).UniqueKey(MapUtils.Col<Area>(x => x.Id)).GeneratedBy.Assigned().Not.Nullable();
			this.Map(x => x.Version);
		}
	}
}
