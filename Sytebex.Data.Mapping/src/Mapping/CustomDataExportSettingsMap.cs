/*
 * Maps a saved export preset identified by a unique, required name. It also holds option indexes,
 * enums, day-only start and end dates, and selection lists kept as JSON text columns.
 */
namespace Sytebex.Data.Mapping {
    using FluentNHibernate.Mapping;
    using Helpers;
    using Sytebex.Data.Model;
    using Sytebex.Data.NHibernate;

    public class CustomDataExportSettingsMap : ClassMap<CustomDataExportSettings> {
        public CustomDataExportSettingsMap() {

            Id(x => x.Id)
            .UniqueKey(MapUtils.Col<CustomDataExportSettings>(x => x.Id))
            .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "100", "[EntityName] = '[CustomDataExportSettings]'")
            .Not.Nullable();

            // Unique makes schema export add a unique constraint, so saving a second preset with
            // an existing name fails at the database.
            Map(x => x.Name)
                .Unique()
                .Not.Nullable();

            Map(x => x.DataFormatId);
            Map(x => x.UtilityOptionId);
            Map(x => x.Level).EnumType<Level>();
            Map(x => x.SelectAllProjectItems);
            Map(x => x.SelectedProjectItemIdsJson);
            Map(x => x.ScenarioType).EnumType<ReportScenarioType>();
            Map(x => x.ShowScenarioDifference);
            Map(x => x.ShowScenarioPercentDifference);

            Map(x => x.SelectedReportYearsJson);
            Map(x => x.BillAssignment);
            Map(x => x.DateOptionIndex);
            // Start and end dates keep only yyyy-MM-dd, so time of day is lost on save.
            Map(x => x.StartDate).CustomType<TruncatedDateTimeAsStringType>();
            Map(x => x.EndDate).CustomType<TruncatedDateTimeAsStringType>();
            Map(x => x.MonthCount);
            Map(x => x.SelectedPhysicalUnitsJson);
            Map(x => x.SelectedCostOptionsJson);
            Map(x => x.SelectedVariablesJson);

            Map(x => x.ExportDataOptionIndex);

        }
    }
}
