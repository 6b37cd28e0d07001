/*
 * Maps the per-project ProjectSettings entity with FluentNHibernate, fixing which columns are
 * required and how each reference and enum is stored. A unique, required Project reference allows
 * at most one settings row per project. The unit references come in pairs, a Db-prefixed one
 * beside its unprefixed counterpart, and all of them are required. The other columns cover
 * currency and display formats, tuning preferences, register and sort options, report header and
 * footer slots, and target options. Most of these carry no Not.Nullable and so stay optional.
 */
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;
using FluentNHibernate.Mapping;

namespace Sytebex.Data.Mapping
{
	public class ProjectSettingsMap : ClassMap<ProjectSettings>
    {
        public ProjectSettingsMap()
        {
			// Same TsHiLo table, column and where-clause pattern as the other maps, keyed by this
			// entity's name. Unlike NormalizedAreaHistoryItemMap, the id itself is not marked
			// Not.Nullable here.
			Id(x => x.Id).UniqueKey(MapUtils.Col<ProjectSettings>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[ProjectSettings]'");
			// Unique() on the foreign-key column means a second ProjectSettings for the same
			// Project fails at the database. Not.Nullable means settings cannot be saved without
			// their Project.
			References(x => x.Project).Column(MapUtils.Ref<ProjectSettings, Project>(x => x.Project, p => p.Id)).Unique().Not.Nullable();
			Map(x => x.DbFingerprint).Not.Nullable();
			Map(x => x.DbUnitSystem).EnumType<UnitSystem>().Not.Nullable();
			Map(x => x.UnitSystem).EnumType<UnitSystem>().Not.Nullable();

			// Each quantity has a Db* unit and a plain unit, both required references to Unit.
			// Column names come from MapUtils.Ref for each property, so the sixteen references get
			// separate columns.
			References(x => x.DbTemperatureUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.DbTemperatureUnit, u => u.Id)).Not.Nullable();
			References(x => x.TemperatureUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.TemperatureUnit, u => u.Id)).Not.Nullable();
			References(x => x.DbAreaUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.DbAreaUnit, u => u.Id)).Not.Nullable();
			References(x => x.AreaUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.AreaUnit, u => u.Id)).Not.Nullable();
			References(x => x.DbEnergyConsumptionUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.DbEnergyConsumptionUnit, u => u.Id)).Not.Nullable();
			References(x => x.EnergyConsumptionUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.EnergyConsumptionUnit, u => u.Id)).Not.Nullable();
			References(x => x.DbEnergyDemandUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.DbEnergyDemandUnit, u => u.Id)).Not.Nullable();
			References(x => x.EnergyDemandUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.EnergyDemandUnit, u => u.Id)).Not.Nullable();
			References(x => x.DbWaterConsumptionUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.DbWaterConsumptionUnit, u => u.Id)).Not.Nullable();
			References(x => x.WaterConsumptionUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.WaterConsumptionUnit, u => u.Id)).Not.Nullable();
			References(x => x.DbWaterDemandUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.DbWaterDemandUnit, u => u.Id)).Not.Nullable();
			References(x => x.WaterDemandUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.WaterDemandUnit, u => u.Id)).Not.Nullable();
			References(x => x.DbWasteConsumptionUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.DbWasteConsumptionUnit, u => u.Id)).Not.Nullable();
			References(x => x.WasteConsumptionUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.WasteConsumptionUnit, u => u.Id)).Not.Nullable();
			References(x => x.DbWasteDemandUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.DbWasteDemandUnit, u => u.Id)).Not.Nullable();
			References(x => x.WasteDemandUnit).Column(MapUtils.Ref<ProjectSettings, Unit>(p => p.WasteDemandUnit, u => u.Id)).Not.Nullable();

			// None of the currency and display-format columns are marked Not.Nullable, so rows may
			// hold null for them.
			Map(x => x.CurrencyCode);
			Map(x => x.CurrencyName);
			Map(x => x.CurrencySymbol);
			Map(x => x.CurrencyDisplayFormat);
			Map(x => x.PercentDisplayFormat);
			Map(x => x.DefaultDisplayFormat);
			Map(x => x.DateDisplayFormat);
			Map(x => x.MonthDisplayFormat);
			Map(x => x.StartingMonth);
			// NormalizationMethod and CalculationMode are the required enum settings in this
			// group. In NormalizedAreaHistoryItemMap the same enum type is mapped without
			// Not.Nullable.
			Map(x => x.NormalizationMethod).EnumType<NormalizationMethod>().Not.Nullable();
			Map(x => x.CalculationMode).EnumType<CalculationMode>().Not.Nullable();
			// The tuning preference values and their *Selected companions are all optional columns
			// with no constraints set in this map.
			Map(x => x.TuningPrefR2);
			Map(x => x.TuningPrefR2Selected);
			Map(x => x.TuningPrefCvrmse);
			Map(x => x.TuningPrefCvrmseDemand);
			Map(x => x.TuningPrefCvrmseSelected);
			Map(x => x.TuningPrefMeanBias);
			Map(x => x.TuningPrefMeanBiasSelected);
			Map(x => x.TuningPrefBaseLoadDiff);
			Map(x => x.TuningPrefBaseLoadDiffSelected);
			Map(x => x.TuningPrefPercenDeselected);
			Map(x => x.TuningPrefMultA);
			Map(x => x.TuningPrefMultB);
			Map(x => x.TuningPrefMultC);
			Map(x => x.TuningPrefMultD);
			Map(x => x.TuningPrefMultE);
			Map(x => x.TuningEquationMemberFormat);
			Map(x => x.TuningPrefZeroNMBE);
			Map(x => x.TuningMaxDeltaTDemand);
			Map(x => x.TuningViewDisplayGraphicMarks);
			Map(x => x.TreeViewDisplayGraphicMarks);
			// BaselineMethod, the two OpeningPosition fields and ModificationMeasuresSortType are
			// required enum columns mixed in with optional flags.
			Map(x => x.BaselineMethod).EnumType<BaselineMethod>().Not.Nullable();
			Map(x => x.ShowPeriodStartDates);
			Map(x => x.ReportingMonthReadOnly);
			Map(x => x.BillRegisterOpeningPosition).EnumType<OpeningPosition>().Not.Nullable();
			Map(x => x.WeatherRegisterOpeningPosition).EnumType<OpeningPosition>().Not.Nullable();
			Map(x => x.ModificationMeasuresSortType).EnumType<SortType>().Not.Nullable();
			// Six report slots follow: header and footer, each with left, middle and right. Each
			// slot has the same seven properties, and only its Type is required. A change to one
			// slot should be made to all six.
			Map(x => x.ReportPageHeaderLeftActive);
			// Not.Nullable is chained before EnumType here. The order of these calls on the
			// property part doesn't change which constraints are set.
			Map(x => x.ReportPageHeaderLeftType).Not.Nullable().EnumType<ReportPageHeaderFooterType>();
			Map(x => x.ReportPageHeaderLeftPNumberFormat);
			Map(x => x.ReportPageHeaderLeftDateFormat);
			Map(x => x.ReportPageHeaderLeftText);
			Map(x => x.ReportPageHeaderLeftFont);
			Map(x => x.ReportPageHeaderLeftImage);
			Map(x => x.ReportPageHeaderMiddleActive);
			Map(x => x.ReportPageHeaderMiddleType).Not.Nullable().EnumType<ReportPageHeaderFooterType>();
			Map(x => x.ReportPageHeaderMiddlePNumberFormat);
			Map(x => x.ReportPageHeaderMiddleDateFormat);
			Map(x => x.ReportPageHeaderMiddleText);
			Map(x => x.ReportPageHeaderMiddleFont);
			Map(x => x.ReportPageHeaderMiddleImage);
			Map(x => x.ReportPageHeaderRightActive);
			Map(x => x.ReportPageHeaderRightType).Not.Nullable().EnumType<ReportPageHeaderFooterType>();
			Map(x => x.ReportPageHeaderRightPNumberFormat);
			Map(x => x.ReportPageHeaderRightDateFormat);
			Map(x => x.ReportPageHeaderRightText);
			Map(x => x.ReportPageHeaderRightFont);
			Map(x => x.ReportPageHeaderRightImage);
			Map(x => x.ReportPageFooterLeftActive);
			Map(x => x.ReportPageFooterLeftType).Not.Nullable().EnumType<ReportPageHeaderFooterType>();
			Map(x => x.ReportPageFooterLeftPNumberFormat);
			Map(x => x.ReportPageFooterLeftDateFormat);
			Map(x => x.ReportPageFooterLeftText);
			Map(x => x.ReportPageFooterLeftFont);
			Map(x => x.ReportPageFooterLeftImage);
			Map(x => x.ReportPageFooterMiddleActive);
			Map(x => x.ReportPageFooterMiddleType).Not.Nullable().EnumType<ReportPageHeaderFooterType>();
			Map(x => x.ReportPageFooterMiddlePNumberFormat);
			Map(x => x.ReportPageFooterMiddleDateFormat);
			Map(x => x.ReportPageFooterMiddleText);
			Map(x => x.ReportPageFooterMiddleFont);
			Map(x => x.ReportPageFooterMiddleImage);
			Map(x => x.ReportPageFooterRightActive);
			Map(x => x.ReportPageFooterRightType).Not.Nullable().EnumType<ReportPageHeaderFooterType>();
			Map(x => x.ReportPageFooterRightPNumberFormat);
			Map(x => x.ReportPageFooterRightDateFormat);
			Map(x => x.ReportPageFooterRightText);
			Map(x => x.ReportPageFooterRightFont);
			Map(x => x.ReportPageFooterRightImage);
			// The watermark storage, import flag and last-modify flag are plain optional columns.
			Map(x => x.ReportWatermarkStorage);
			Map(x => x.IsImportedFromMetrix);
			Map(x => x.IsLastModifyActive);
			// The multiple-targets flag and the two target fields are optional. This map itself
			// sets no rule that ties Target2Name or Target2DefaultMultiplier to
			// IsMultipleTargetsEnabled.
			Map(x => x.IsMultipleTargetsEnabled);
			Map(x => x.Target1Name);
			Map(x => x.Target2Name);
			Map(x => x.Target2DefaultMultiplier);
		}
    }
}
