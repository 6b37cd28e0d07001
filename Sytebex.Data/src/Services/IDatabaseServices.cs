/*
 * Data-access facade for a project. It offers typed lookups for utilities, meters, rates, weather,
 * variables, bills, events, reports, modifications and measures, plus move, copy, recalculation,
 * rate-group import and security operations. Most lookups take a long id and return one entity or
 * an IList. Because it extends IDisposable, callers holding an instance should dispose of it.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Sytebex.Data.BO;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Security;

namespace Sytebex.Data.Services {
	public interface IDatabaseServices: IDisposable {
		/// <summary>
		/// Gives callers the job manager so they can start, pause or stop asynchronous work.
		/// </summary>
		IAsynchronousJobManager AsynchronousJobManager { get; }
		#region ProjectTree
		/// <summary>
		/// Both filters default to 0. Interface defaults apply only when the call goes through an
		/// IDatabaseServices reference, because C# binds optional values to the static type of the
		/// call target.
		/// </summary>
		IList<ProjectTreeItem> GetProjectTreeItem(long _utilityId = 0, long _utilityBaseType = 0);
		#endregion

		#region Utility
		Utility GetUtility(long utilityId);

		IList<Utility> GetAllUtilities();
		IList<Utility> GetProjectUtilities();
		
		UtilityProvider GetUtilityProviderById(long utilityProviderId);
		UtilityProvider GetUtilityProviderByName(string providerName);

		/// <summary>
		/// The nullable return lets an implementation report that no bill date exists without
		/// inventing a date.
		/// </summary>
		DateTime? GetMinBillDate();
		DateTime? GetMaxBillDate();

		IList<UtilityProvider> GetAllUtilityProviders();
		IList<UtilityProvider> GetUtilityProvidersByUtilityId(long utilityId);
		/// <summary>
		/// utilityId and utilityBaseType are nullable, so a caller can leave either filter unset.
		/// </summary>
		IList<TouPeriod> GetUsedTouPeriods(TouType touType, long? utilityId, UtilityBaseType? utilityBaseType, Level level, IList<long> projectItemIds);
		IList<UnitType> GetUnitTypesForUtilityId(long utilityId);
		IList<Unit> GetAllUnits();
		/// <summary>
		/// Takes the same four arguments as GetAllUnitsForUtility, so the two queries can be
		/// swapped without reshaping the call.
		/// </summary>
		IList<Unit> GetUnusedUnitsForUtility(long utility_Id, UnitType unitType, UtilityType utilityType, UnitSystem unitSystem);
		IList<Unit> GetAllUnitsForUtility(long utility_Id, UnitType unitType, UtilityType utilityType, UnitSystem unitSystem);
		long GetNewUnitsId();
		#endregion

		#region Meter
		/// <summary>
		/// Four meter-list variants share the Meter return type; the implementation decides which
		/// relations each one loads, so check it before swapping one for another.
		/// </summary>
		IList<Meter> GetAllMeters();
		IList<Meter> GetAllMetersWithBills();
		IList<Meter> GetJustAllMeters();
		IList<Site> GetAllSites();

		IList<Meter> GetMetersByAreaId(long areaId);
		IList<Meter> GetMetersBySiteId(long siteId);

		/// <summary>
		/// Five single-meter lookups keyed by meterId follow. At this level they differ only by
		/// name, so read each implementation before choosing one.
		/// </summary>
		Meter GetMeterById(long meterId);
		Meter GetMeterById_light(long meterId);
		Meter GetJustMeterById(long meterId);

		Meter MeterById_Get(long meterId);
		Meter MeterById_Load(long meterId);

		/// <summary>
		/// Besides the TouType list, two out parameters report whether the meter has consumption
		/// and demand; the implementation must assign both before it returns.
		/// </summary>
		IList<TouType> GetDemandConsumptionFlagsForMeter(long meterId, out bool hasConsumption, out bool hasDemand);
		/// <summary>
		/// Uses the same out pair as above, returned alongside the Meter itself.
		/// </summary>
		Meter GetMeterByIdForTuning(long meterId, out bool hasConsumption, out bool hasDemand);
		#endregion

		#region MeterMonthlyMinimums

		IList<MeterMonthlyMinimum> GetMeterMonthlyMinimumsByMeterId(long meterId);

		IList<MeterMonthlyMaximum> GetMeterMonthlyMaximumsByMeterId(long meterId);
		#endregion

		#region Calculation

		IList<Calculation> GetAllCalculations();

		MeterRateGroupItem GetMeterRateGroupItem(long meterId, long rateGroupId);
		IList<RateGroup> GetRateGroupsByMeterId(long meterId);
		IList<RateDemandItem> GetRateDemandItemsByMeterId(long meterId);
		RateGroup GetRateGroupById(long rateGroupId);
		IList<RateGroup> GetAllRateGroups();
		
		Rate GetRateById(long rateId);
		Rate CloneRateById(long rateId);

		RateConsumptionItem GetRateConsumptionItemById(long rateItemId);
		IList<RateConsumptionTOUPeriod> GetRateConsumptionTOUPeriodsByRateItemId(long rateItemId);
		RateConsumptionTOUPeriod GetRateConsumptionTOUPeriodById(long touPeriodId);

		RateDemandItem GetRateDemandItemById(long rateItemId);
		RatePowerFactorItem GetRatePowerFactorItemById(long rateItemId);

		RateMaxMinMonthlyItem GetRateMaxMinItemByRateId(long rateId, int seasonNum);
		VariableCharge GetVariableChargeById(long varChargeId);
		#endregion

		#region Weather

		IList<Area> GetAllAreas();

		IList<Weather> GetAllWeathers();
		IList<Weather> GetAllNormalWeathers();
		IList<Weather> GetAllTMYWeathers();
		IList<Modification> GetAllModifications();
		IList<Measure> GetAllMeasures();
		bool HasWeatherData(string LocationID="");
		IList<Weather> GetAllWeathersOnly();
		IList<Site> GetAllSitesWithWeather();
		IList<WeatherDay> GetWeatherDays(long weatherId);
		IList<WeatherDay> GetWeatherDaysByMeterId(long meterId);
		IList<WeatherDay> GetTMYWeatherDaysByMeterId(long meterId);
		#endregion

		#region Variable
		IList<Variable> GetAllVariables();
		IList<Variable> GetAllVariables(Expression<Func<Variable, bool>> predicate);

		IList<Variable> GetVariablesByMeterId(long meterId);
		IList<VariableDefinition> GetAllVariableDefinitions();

		#endregion

		#region Bill
		/// <summary>
		/// Takes the Meter entity rather than its id, unlike most lookups here, and GetBillCount
		/// does the same.
		/// </summary>
		IList<Bill> GetBills(Meter meter);
		IList<CalculatedBill> GetCalculatedBills(long meterId, ScenarioType scenarioType);
		IList<CalculatedBill> GetCalculatedBills(long meterId);
		int GetBillCount(Meter meter);
		#endregion

		#region TOUMap
		IList<MeterTouType> GetMeterTouTypesByMeterId(long meterId);

		MeterTouType GetMeterTouTypesById(long meterToYouTypeId);
		#endregion

		#region Area

		IList<AreaHistoryItem> GetAreaHistoryItemsByAreaId(long areaId);
		#endregion

		#region Project

		IList<ProjectNoteItem> GetProjectNoteItemsByProjectId(long projectId);

		IList<MeterNoteItem> GetMeterNoteItemsByProjectId(long meterId);
		#endregion

		#region Variable

		IList<VariableAdjustment> GetVariableAdjustmentsByVariableId(long variableId);

		IList<VariableRegister> GetVariableRegisterItemsByVariableDefinitionId(long variableDefinitionId);

		VariableRegister GetVariableRegisterItemById(long variableRegisterId);

		IList<Variable> GetAreaAndProjectVariables(long areaId);

		void DeleteVariableWithReferences(Variable variable);

		void DeleteVariableDefinitionWithReferences(VariableDefinition variableDefinition);
		#endregion

		double GetSiteCurrentFloorArea(Site site);

		Project GetProjectById(long projectId);
		IList<Project> GetAllProjects();

		IList<ColorSettings> GetColorSettings();
		IList<ColorSettings> GetColorSettings(Model.Enums.ColorItemType colorItemType);

		Site GetSiteById(long siteId);

		Area GetAreaById(long areaId);

		Area GetTempArea(string siteName, string areaName);

		IList<Tuning> GetTunings(long meterId, TuningType tuningType);

		IList<TuningEquationMember> GetTuningEquationMembers(long tuningId);

		IList<TuningBillValue> GetTuningBillValues(long tuningId);

		ProjectSettings GetCurrectProjectSettings();

		bool IsDDCalculationMethodEnabled();

		IList<PortfolioStatistic> CalculatePortfolioStatistics();

		string JustSaveEntity(object entity);

		#region Event

		IList<ProjectEventItem> GetProjectEventItemsByProjectId(long projectId);

		IList<SiteEventItem> GetSiteEventItemsBySiteId(long siteId);

		IList<AreaEventItem> GetAreaEventItemsByAreaId(long areaId);

		IList<MeterEventItem> GetMeterEventItemsByMeterId(long meterId);

		/// <summary>
		/// Three overloads, one per level: a project event asks about sites, areas and meters, a
		/// site event about areas and meters, and an area event about meters only. Each flag is an
		/// out parameter the implementation must assign.
		/// </summary>
		void EventExistsInChilds(ProjectEventItem projectEventItem, out bool ExistsInSites, out bool ExistsInAreas, out bool ExistsInMeters);

		void EventExistsInChilds(SiteEventItem siteEventItem, out bool ExistsInAreas, out bool ExistsInMeters);

		void EventExistsInChilds(AreaEventItem areaEventItem, out bool ExistsInMeters);

		/// <summary>
		/// cloneMode is a free string, so only the implementation defines which values it accepts;
		/// all three clone calls share it.
		/// </summary>
		void CloneProjectEventToChildren(ProjectEventItem parentEventItem, string cloneMode);
		void CloneSiteEventToChildren(SiteEventItem parentEventItem, string cloneMode);
		void CloneAreaEventToChildren(AreaEventItem parentEventItem, string cloneMode);
		#endregion

		#region Reports
		IList<ProjectTreeItem> GetReportTree();
		ReportFolder GetReportFolderById(long id);
		ReportFolder GetReportFolderByName(string name);
		ReportFolder CreateReportFolder(string name, long parentId);

		ReportDefinition GetReportDefinitionById(long id);
		ReportDefinition GetReportDefinitionByName(string name);

		ReportSettings GetReportSettingsById(long id);
		ReportSettings GetReportSettingsByReportDefinitionId(long id);
		/// <summary>
		/// createnew is an out flag that tells the caller whether the returned settings were newly
		/// made; SaveReportSettings persists them.
		/// </summary>
		ReportSettings GetReportSettingsInstance(ReportDefinition reportDefinition, string name, out bool createnew);
		void SaveReportSettings(ReportSettings reportSettings);

		ReportDefinition GetReportSavingDefinition(string name, long reportFolderId);
		ReportDefinition CreateReportSavingDefinition(string name, long reportFolderId);

		SavedReport GetSavedReport(long itemId);
		void SaveReport(SavedReport savedReport);
		/// <summary>
		/// Report ids arrive as one string rather than a list, so the implementation sets their
		/// format.
		/// </summary>
		void DeleteGroupReports(string reportIds);
		#endregion
		
		#region Modification
		Modification GetModificationByName(long meterId, string modificationName, TuningType tuningType);

		IList<Modification> GetModifications(long meterId);

		/// <summary>
		/// Builds a Modification from its meter, name, description, kinds, consumption and demand
		/// switches and period codes in one call.
		/// </summary>
		Modification CreateModificationEntity(long meterId, string modificationName, string description, ModificationKind modificationKind,
				TuningType tuningType, bool applyToConsumption, bool applyToDemand, int consumptionPeriodCode, int demandPeriodCode);
		Modification GetModificationById(long modificationId);
		IList<ModificationItem> GetModificationItems(long modificationId);
		#endregion

		#region Measure
		IList<Measure> GetMeasures(long meterId);

		Measure CreateMeasureEntity(Meter meter, string measureName, MeasureKind measureKind);

		Measure GetMeasureById(long measureId);

		IList<MeasureItem> GetMeasureItems(long measureId);

		IList<MeasureModifierMember> GetMeasureModifiers(long measureId);

		IList<ModificationModifierMember> GetModificationModifiers(long modificationId);
		#endregion

		#region ImportExport

		RateGroup CreateRateGroupEntity(Project pro, string rateGroupName);
		ProjectTreeItem CreateMeter(Area area);
		#endregion

		#region ObjectGraph
		Meter GetMeterObjectGraph(long meterId);
		#endregion

		#region ProcessJobs
		void ProcessJobs(IList<Sytebex.Data.Jobs.IJob> jobs);
		#endregion

		#region Recalculation


		void ProcessRecalculationJobs(IList<Sytebex.Data.Jobs.IJob> jobs);
		#endregion

		#region Move

		/// <summary>
		/// Each move takes the moved item's id and its new parent's id: area to site, meter to
		/// area, and modification and measure to meter.
		/// </summary>
		void MoveArea(long areaId, long siteId);

		void MoveMeter(long meterId, long areaId);

		void MoveModification(long modificationId, long meterId);

		void MoveMeasure(long measureId, long meterId);
		#endregion

		#region Copy

		/// <summary>
		/// Each copy takes the source id and the target parent id and returns the new entity; Site
		/// and Weather copies go under a project and Variable copies under an area.
		/// </summary>
		Site CreateSiteCopy(long siteId, long projectId);

		Area CreateAreaCopy(long areaId, long siteId);

		Meter CreateMeterCopy(long meterId, long areaId);

		Modification CreateModificationCopy(long modificationId, long meterId);

		Measure CreateMeasureCopy(long measureId, long meterId);

		Variable CreateVariableCopy(long variableId, long areaId);

		Weather CreateWeatherCopy(long weatherId, long projectId);
		#endregion

		IList<CustomDataExportSettings> GetAllCustomDataExportSettings();

		CustomDataExportSettings GetCustomDataExportSettingById(long id);

		void SaveCurrentProject();

		/// <summary>
		/// meters defaults to null and skipCalculated to false; the implementation decides what a
		/// null list means. AsyncRecalculateMeters takes the same arguments.
		/// </summary>
		void RecalculateMeters(IList<Meter> meters = null, bool skipCalculated = false);

		void AsyncRecalculateMeters(IList<Meter> meters = null, bool skipCalculated = false);

		/// <summary>
		/// sourceProjectPath names another project to read from, and sourceRateGroups defaults to
		/// null. GetRateGroupsStructure takes the same path.
		/// </summary>
		void ImportRateGroups(string sourceProjectPath, IList<RateGroup> sourceRateGroups = null);
		IList<RateGroup> GetRateGroupsStructure(string sourceProjectPath);

		#region Project
		Project GetProjectInfo();
		#endregion

		#region Security

		SecurityDto GetSecurityDto();

		void AddSecurityAudit(string action, string details = null);

		/// <summary>
		/// The security settings arrive as a raw byte array whose layout this interface does not
		/// define.
		/// </summary>
		void SaveSecuritySettings(byte[] securityEnvelope);

		IList<SecurityAudit> GetSecurityAudit();
		#endregion
	}
}
