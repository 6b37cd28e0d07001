/*
 * Maps AreaType as a lookup table with a caller-assigned Id and a Name.
 */
using FluentNHibernate.Mapping;

using Sytebex.Data.Helpers;
using Sytebex.Data.Model;


namespace Sytebex.Data.Mapping
{
	class AreaTypeMap : ClassMap<AreaType>
	{
		public AreaTypeMap()
		{
			this.Id(x => x.Id).UniqueKey(MapUtils.Col<AreaType>(x => x.Id)).GeneratedBy.Assigned().Not.Nullable();
			this.Map(x => x.Name);
		}
	}
}
