/*
 * Maps report definitions. A definition belongs to one required, indexed folder, owns its settings
 * and saved reports, and may point at one saved report.
 */
using System.Linq;
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
	public class ReportDefinitionMap : ClassMap<ReportDefinition>
	{
		public ReportDefinitionMap()
		{
			Id(x => x.Id).UniqueKey(MapUtils.Col<ReportDefinition>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[ReportDefinition]'").Not.Nullable();
			Map(x => x.Name).Not.Nullable();
			References(x => x.ReportFolder).Index(MapUtils.Idx<ReportDefinition, ReportFolder>(x => x.Id)).Not.Nullable();
			// The collection is inverse, so ReportSetting rows own the non-null foreign key. The
			// database deletes those rows when their definition is deleted.
			HasMany(x => x.ReportSettings).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
			Map(x => x.ReportType).EnumType<ReportType>().Not.Nullable();
			Map(x => x.ShowForClassicBaselineMode);
			Map(x => x.ShowForTMYWeatherMode);
			References(x => x.SavedReport).Index(MapUtils.Idx<ReportDefinition, SavedReport>(x => x.Id));
			Map(x => x.LibraryReport_Id);
			Map(x => x.SequenceNumber);
			// The key column is SavingDefinition_Id rather than the default name. The database
			// deletes these saved reports along with the definition that owns them.
			HasMany(x => x.SavedReports).Inverse().KeyColumn("SavingDefinition_Id").ForeignKeyCascadeOnDelete().Not.KeyNullable();
		}
	}
}
