/*
 * Maps named report settings that may point at a ReportDefinition, with the settings data in a
 * default-mapped column.
 */
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
	public class ReportSettingsMap : FluentNHibernate.Mapping.ClassMap<ReportSettings>
	{
		#region Constructors

		public ReportSettingsMap()
		{
			this.Id(x => x.Id)
			.UniqueKey(MapUtils.Col<ReportSettings>(x => x.Id))
			.GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[ReportSettings]'")
			.Not.Nullable();

			// There is no Not.Nullable here, so settings can exist without a definition; the link
			// column is indexed.
			this.References(x => x.ReportDefinition)
				.Index(MapUtils.Idx<ReportSettings, ReportDefinition>(x => x.ReportDefinition, y => y.Id));
			this.Map(x => x.Name).Not.Nullable();
			this.Map(x => x.SettingsData);
		}

		#endregion
	}
}
