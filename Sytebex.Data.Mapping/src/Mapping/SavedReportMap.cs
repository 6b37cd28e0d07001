/*
 * Maps a saved report that holds two links to ReportDefinition plus its report data.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
	public class SavedReportMap : ClassMap<SavedReport>
	{
		#region Constructors

		public SavedReportMap()
		{
			this.Id(x => x.Id)
			.UniqueKey(MapUtils.Col<SavedReport>(x => x.Id))
			.GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[SavedReport]'")
			.Not.Nullable();

			// Both references target ReportDefinition, so this one names its column
			// SavingDefinition_Id explicitly. It is required, while the ReportDefinition link
			// below may be null.
			this.References(x => x.SavingDefinition, "SavingDefinition_Id")
				.Index(MapUtils.Idx<SavedReport, ReportDefinition>(x => x.SavingDefinition, y => y.Id)).Not.Nullable();

			this.References(x => x.ReportDefinition)
				.Index(MapUtils.Idx<SavedReport, ReportDefinition>(x => x.ReportDefinition, y => y.Id));
			this.Map(x => x.ReportData);
		}

		#endregion
	}
}
