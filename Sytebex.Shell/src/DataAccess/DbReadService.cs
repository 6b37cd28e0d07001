/*
 * Read-only query facade for the shell: each method hands its call to the injected IDataServices,
 * either to its generic Repository (FindAll, Find by id or by predicate) or to one of its
 * DatabaseServices query methods, and returns that result with at most a cast, a list conversion
 * or a task wrapper. The class keeps no state besides that reference, so calls need no particular
 * order and nothing is cached; every call reaches the data layer again. Methods marked virtual can
 * be replaced one by one in a subclass; the internal ones are reachable only from within the
 * assembly or assemblies it grants access to.
 */
using Sytebex.BusinessLogic.Security;
using Sytebex.Data;
using Sytebex.Data.BO;
using Sytebex.Data.Database;
using Sytebex.Data.Infrastructure;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Sytebex.Shell.DataAccess
{
    public class DbReadService
    {
        /// <summary>
        /// Sole dependency, set once in the constructor and never reassigned, so one instance
        /// always queries the same data services.
        /// </summary>
        private readonly IDataServices _database;

        /// <summary>
        /// No null check: a null argument lets construction succeed, and every later call then
        /// throws a NullReferenceException when it dereferences the field.
        /// </summary>
        public DbReadService(IDataServices database)
        {
            _database = database;
        }

        public virtual List<ReportDefinition> GetReportDefinitionList()
        {
            // The 'as' cast yields null, not an exception, when FindAll returns a collection that
            // is not a List<ReportDefinition>; callers must handle a null list. The other FindAll
            // getters (folders, countries, states, area types, utilities) use the same cast.
            return _database.Repository.FindAll<ReportDefinition>() as List<ReportDefinition>;
        }

        public virtual List<ReportFolder> GetReportFolderList()
        {
            return _database.Repository.FindAll<ReportFolder>() as List<ReportFolder>;
        }

        public virtual ReportFolder GetReportFolderById(long folderId)
        {
            // Single folders come from DatabaseServices rather than from the Repository used for
            // the folder list, so the two go through different query code.
            return _database.DatabaseServices.GetReportFolderById(folderId);
        }

        public virtual object FindById(Type entityType, object id)
        {
            // Both the entity type and the id are chosen at run time and forwarded unchanged; the
            // caller must cast the untyped result to entityType.
            return _database.Repository.Find(entityType, id);
        }

        public virtual List<Site> FindSitesByProjectId(long id)
        {
            // The predicate follows each Site's Project reference and compares its Id; ToList then
            // enumerates at once, so any deferred query runs here and the caller gets its own
            // list.
            var query = _database.Repository.Find<Site>(x => x.Project.Id == id);
            return query.ToList();
        }

        public virtual List<Area> FindAreasBySiteId(long id)
        {
            // Same shape as FindSitesByProjectId, one level down: areas are matched through their
            // Site reference's Id.
            var query = _database.Repository.Find<Area>(x => x.Site.Id == id);
            return query.ToList();
        }

        /// <summary>
        /// Retrieves the entire project tree formatted to provide all the data required to populate the view.
        /// </summary>
        public virtual IList<ProjectTreeItem> GetFullProjectTree()
        {
            // Both arguments are fixed at 0L, the values this method uses to request the whole
            // tree from GetProjectTreeItem.
            return _database.DatabaseServices.GetProjectTreeItem(0L, 0L);
        }

        public virtual List<Country> GetAllCountries()
        {
            return _database.Repository.FindAll<Country>() as List<Country>;
        }

        public virtual List<State> GetAllStates()
        {
            return _database.Repository.FindAll<State>() as List<State>;
        }

        public virtual List<AreaType> GetAllAreaTypes()
        {
            return _database.Repository.FindAll<AreaType>() as List<AreaType>;
        }

        /// <summary>
        /// The note and event getters are internal virtual, so they can be called or overridden
        /// only inside this assembly or assemblies it grants access to.
        /// </summary>
        internal virtual IList<ProjectNoteItem> GetProjectNoteItemsByProjectId(long id)
        {
            return _database.DatabaseServices.GetProjectNoteItemsByProjectId(id);
        }

        internal virtual IList<MeterNoteItem> GetMeterNoteItemsByProjectId(long id)
        {
            return _database.DatabaseServices.GetMeterNoteItemsByProjectId(id);
        }

        internal virtual IList<ProjectEventItem> GetProjectEventItemsByProjectId(long id)
        {
            return _database.DatabaseServices.GetProjectEventItemsByProjectId(id);
        }

        internal virtual IList<SiteEventItem> GetSiteEventItemsBySiteId(long id)
        {
            return _database.DatabaseServices.GetSiteEventItemsBySiteId(id);
        }

        internal virtual IList<AreaEventItem> GetAreaEventItemsByAreaId(long id)
        {
            return _database.DatabaseServices.GetAreaEventItemsByAreaId(id);
        }

        internal virtual IList<MeterEventItem> GetMeterEventItemsByMeterId(long id)
        {
            return _database.DatabaseServices.GetMeterEventItemsByMeterId(id);
        }

        internal virtual void EventExistsInChilds(ProjectEventItem projectEventItem, out bool ExistsInSites, out bool ExistsInAreas, out bool ExistsInMeters)
        {
            // The out flags are passed straight through; the overloads narrow with the level,
            // giving three flags for a project event, two for a site event and one for an area
            // event. C# requires the callee to assign each out flag before a normal return.
            _database.DatabaseServices.EventExistsInChilds(projectEventItem, out ExistsInSites, out ExistsInAreas, out ExistsInMeters);
        }

        internal virtual void EventExistsInChilds(SiteEventItem siteEventItem, out bool ExistsInAreas, out bool ExistsInMeters)
        {
            _database.DatabaseServices.EventExistsInChilds(siteEventItem, out ExistsInAreas, out ExistsInMeters);
        }

        internal virtual void EventExistsInChilds(AreaEventItem areaEventItem, out bool ExistsInMeters)
        {
            _database.DatabaseServices.EventExistsInChilds(areaEventItem, out ExistsInMeters);
        }

        public virtual List<Utility> GetAllUtilities()
        {
            return _database.Repository.FindAll<Utility>() as List<Utility>;
        }

        /// <summary>
        /// Returns a list of all utilities used in this project
        /// </summary>
        public virtual List<Utility> GetProjectUtilities()
        {
            // Unlike the FindAll getters, this casts a DatabaseServices result; the 'as' cast
            // returns null whenever that result is not a List<Utility>.
            return _database.DatabaseServices.GetProjectUtilities() as List<Utility>;
        }

        #region AreaHistoryItemEditorViewModel
        public virtual IList<AreaHistoryItem> GetAreaHistoryItemsByAreaId(long areaId)
        {
            return _database.DatabaseServices.GetAreaHistoryItemsByAreaId(areaId);
        }
        #endregion

        #region VariableAdjustmentEditorViewModel
        public virtual IList<VariableAdjustment> GetVariableAdjustmentsByVariableId(long variableId)
        {
            return _database.DatabaseServices.GetVariableAdjustmentsByVariableId(variableId);
        }

        /// <summary>
        /// Not virtual, unlike the other methods in this region, so a subclass cannot replace it.
        /// </summary>
        public IList<VariableRegister> GetVariableRegisterItemsByVariableDefinitionId(long variableDefinitionId)
        {
            return _database.DatabaseServices.GetVariableRegisterItemsByVariableDefinitionId(variableDefinitionId);
        }

        public virtual IList<Variable> GetAreaAndProjectVariables(long areaId)
        {
            // Only the area id is passed; which project-level variables are included is decided by
            // DatabaseServices.
            return _database.DatabaseServices.GetAreaAndProjectVariables(areaId);
        }

        public virtual IList<MeterTouType> GetMeterTouTypesByMeterId(long meterId)
        {
            return _database.DatabaseServices.GetMeterTouTypesByMeterId(meterId);
        }

        #endregion

        public virtual IList<Bill> GetBillsByMeterId(long meterId)
        {
            // GetBills takes a Meter, so a transient one is built with only Id set; every other
            // property keeps its default value, so the id is the only information the query
            // receives from it.
            var meter = new Meter { Id = meterId };

            return _database.DatabaseServices.GetBills(meter);
        }

        public virtual IList<CalculatedBill> GetCalculatedBills(long meterId, ScenarioType scenarioType)
        {
            // The scenario type is forwarded as given; the overload below passes the meter id
            // alone.
            return _database.DatabaseServices.GetCalculatedBills(meterId, scenarioType);
        }

        public virtual IList<CalculatedBill> GetCalculatedBills(long meterId)
        {
            return _database.DatabaseServices.GetCalculatedBills(meterId);
        }

        public virtual ProjectSettings GetCurrentProjectSettings()
        {
            // Project settings are read afresh on each call; this class keeps no copy.
            return _database.DatabaseServices.GetCurrectProjectSettings();
        }

        public virtual Utility GetFullyLoadedUtility(long utilityId)
        {
            return _database.DatabaseServices.GetUtility(utilityId);
        }

        public DateTime? GetMinBillDate()
        {
            // The nullable return lets DatabaseServices report no date; callers must check
            // HasValue before using either this value or the maximum below as a bound.
            return _database.DatabaseServices.GetMinBillDate();
        }

        public DateTime? GetMaxBillDate()
        {
            return _database.DatabaseServices.GetMaxBillDate();
        }

        public UtilityProvider GetUtilityProviderById(long utilityProviderId)
        {
            return _database.DatabaseServices.GetUtilityProviderById(utilityProviderId);
        }

        public UtilityProvider GetUtilityProviderByName(string providerName)
        {
            // Name matching rules, including case and duplicate names, are those of
            // DatabaseServices; nothing is normalised here.
            return _database.DatabaseServices.GetUtilityProviderByName(providerName);
        }

        public IList<UtilityProvider> GetAllUtilityProviders()
        {
            return _database.DatabaseServices.GetAllUtilityProviders();
        }

        public IList<UtilityProvider> GetUtilityProvidersByUtilityId(long utilityId)
        {
            return _database.DatabaseServices.GetUtilityProvidersByUtilityId(utilityId);
        }


        public IList<TouPeriod> GetUsedTouPeriods(TouType touType, long? utilityId, UtilityBaseType? utilityBaseType, Level level, IList<long> projectItemIds)
        {
            // The nullable utilityId and utilityBaseType pass through unchanged, null included,
            // along with the id list, which is neither copied nor checked here.
            return _database.DatabaseServices.GetUsedTouPeriods(touType, utilityId, utilityBaseType, level, projectItemIds);
        }

        public IList<UnitType> GetUnitTypesForUtilityId(long utilityId)
        {
            return _database.DatabaseServices.GetUnitTypesForUtilityId(utilityId);
        }

        public IList<Meter> GetAllMeters()
        {
            // Three meter list getters forward to three different DatabaseServices methods; what
            // each one returns is decided there, not here.
            return _database.DatabaseServices.GetAllMeters();
        }

        public IList<Meter> GetAllMetersWithBills()
        {
            return _database.DatabaseServices.GetAllMetersWithBills();
        }

        public IList<Meter> GetJustAllMeters()
        {
            return _database.DatabaseServices.GetJustAllMeters();
        }

        public IList<Modification> GetAllModifications()
        {
            return _database.DatabaseServices.GetAllModifications();
        }

        public IList<Measure> GetAllMeasures()
        {
            return _database.DatabaseServices.GetAllMeasures();
        }

        public IList<Site> GetAllSites()
        {
            return _database.DatabaseServices.GetAllSites();
        }

        public IList<Area> GetAllAreas()
        {
            return _database.DatabaseServices.GetAllAreas();
        }

        public IList<Calculation> GetAllCacualtions()
        {
            return _database.DatabaseServices.GetAllCalculations();
        }


        public IList<Meter> GetMetersByAreaId(long areaId)
        {
            return _database.DatabaseServices.GetMetersByAreaId(areaId);
        }

        public Meter MeterById_Get(long meterId)
        {
            // Four single-meter lookups (this, MeterById_Load, GetMeterById, GetMeterById_light)
            // forward to four different DatabaseServices methods; none is derived from another
            // here, so changing one leaves the rest as they are.
            return _database.DatabaseServices.MeterById_Get(meterId);
        }
        public Meter MeterById_Load(long meterId)
        {
            return _database.DatabaseServices.MeterById_Load(meterId);
        }
        public Meter GetMeterById(long meterId)
        {
            return _database.DatabaseServices.GetMeterById(meterId);
        }

        public Meter GetMeterById_light(long meterId)
        {
            return _database.DatabaseServices.GetMeterById_light(meterId);
        }


        public IList<TouType> GetDemandConsumptionFlagsForMeter(long meterId, out bool hasConsumption, out bool hasDemand)
        {
            // Returns the list and sets both flags through out parameters, which the callee must
            // assign before a normal return, so they are valid whenever no exception is thrown.
            return _database.DatabaseServices.GetDemandConsumptionFlagsForMeter(meterId, out hasConsumption, out hasDemand);
        }

        public Meter GetMeterByIdForTuning(long meterId, out bool hasConsumption, out bool hasDemand)
        {
            // Same out-flag contract as GetDemandConsumptionFlagsForMeter, but the return value is
            // the meter itself.
            return _database.DatabaseServices.GetMeterByIdForTuning(meterId, out hasConsumption, out hasDemand);
        }

        public IList<MeterMonthlyMinimum> GetMeterMonthlyMinimumsByMeterId(long meterId)
        {
            return _database.DatabaseServices.GetMeterMonthlyMinimumsByMeterId(meterId);
        }

        public IList<MeterMonthlyMaximum> GetMeterMonthlyMaximumsByMeterId(long meterId)
        {
            return _database.DatabaseServices.GetMeterMonthlyMaximumsByMeterId(meterId);
        }

        public Modification GetModificationById(long modificationId)
        {
            return _database.DatabaseServices.GetModificationById(modificationId);
        }

        public IList<ModificationItem> GetModificationItems(long modificationId)
        {
            return _database.DatabaseServices.GetModificationItems(modificationId);
        }

        public Modification GetModificationByName(long meterId, string modifcationName, TuningType tuningType)
        {
            // Matches by meter, name and tuning type together; all three are forwarded unchanged.
            return _database.DatabaseServices.GetModificationByName(meterId, modifcationName, tuningType);
        }

        public IList<Modification> GetModifications(long meterId)
        {
            return _database.DatabaseServices.GetModifications(meterId);
        }


        public Measure GetMeasureById(long measureId)
        {
            return _database.DatabaseServices.GetMeasureById(measureId);
        }

        public IList<MeasureItem> GetMeasureItems(long measureId)
        {
            return _database.DatabaseServices.GetMeasureItems(measureId);
        }

        public IList<Measure> GetMeasures(long meterId)
        {
            return _database.DatabaseServices.GetMeasures(meterId);
        }

        public IList<MeasureModifierMember> GetMeasureModifiers(long measureId)
        {
            return _database.DatabaseServices.GetMeasureModifiers(measureId);
        }

        public IList<ModificationModifierMember> GetModificationModifiers(long modificationId)
        {
            return _database.DatabaseServices.GetModificationModifiers(modificationId);
        }


        public MeterRateGroupItem GetMeterRateGroupItem(long meterId, long rateGroupId)
        {
            return _database.DatabaseServices.GetMeterRateGroupItem(meterId, rateGroupId);
        }

        public IList<RateGroup> GetRateGroupsByMeterId(long meterId)
        {
            return _database.DatabaseServices.GetRateGroupsByMeterId(meterId);
        }

        public IList<RateDemandItem> GetRateDemandItemsByMeterId(long meterId)
        {
            return _database.DatabaseServices.GetRateDemandItemsByMeterId(meterId);
        }

        public RateGroup GetRateGroupById(long rateGroupId)
        {
            return _database.DatabaseServices.GetRateGroupById(rateGroupId);
        }

        public IList<RateGroup> GetAllRateGroups()
        {
            return _database.DatabaseServices.GetAllRateGroups();
        }

        public Rate GetRateById(long rateId)
        {
            return _database.DatabaseServices.GetRateById(rateId);
        }

        public RateConsumptionItem GetRateConsumptionItemById(long rateId)
        {
            return _database.DatabaseServices.GetRateConsumptionItemById(rateId);
        }

        public IList<RateConsumptionTOUPeriod> GetRateConsumptionTOUPeriodsByRateItemId(long rateItemId)
        {
            return _database.DatabaseServices.GetRateConsumptionTOUPeriodsByRateItemId(rateItemId);
        }

        public RateConsumptionTOUPeriod GetRateConsumptionTOUPeriodById(long touPeriodId)
        {
            return _database.DatabaseServices.GetRateConsumptionTOUPeriodById(touPeriodId);
        }

        public RateDemandItem GetRateDemandItemById(long rateId)
        {
            return _database.DatabaseServices.GetRateDemandItemById(rateId);
        }

        public RatePowerFactorItem GetRatePowerFactorItemById(long rateItemId)
        {
            return _database.DatabaseServices.GetRatePowerFactorItemById(rateItemId);
        }

        public RateMaxMinMonthlyItem GetRateMaxMinItemByRateId(long rateId, int seasonNum)
        {
            // seasonNum travels with the rate id unchanged; its accepted range is set by
            // DatabaseServices.
            return _database.DatabaseServices.GetRateMaxMinItemByRateId(rateId, seasonNum);
        }


        public VariableCharge GetVariableChargeById(long varChargeId)
        {
            return _database.DatabaseServices.GetVariableChargeById(varChargeId);
        }

        public IList<Variable> GetAllVariables()
        {
            return _database.DatabaseServices.GetAllVariables();
        }

        public IList<Variable> GetAllVariables(Expression<Func<Variable, bool>> predicate)
        {
            // The predicate is an expression tree and is passed on uncompiled, so DatabaseServices
            // can translate or compile it; it is not evaluated here.
            return _database.DatabaseServices.GetAllVariables(predicate);
        }

        public IList<Variable> GetVariablesByMeterId(long meterId)
        {
            return _database.DatabaseServices.GetVariablesByMeterId(meterId);
        }

        public IList<VariableDefinition> GetAllVariableDefinitions()
        {
            return _database.DatabaseServices.GetAllVariableDefinitions();
        }

        public VariableRegister GetVariableRegisterItemById(long variableRegisterId)
        {
            return _database.DatabaseServices.GetVariableRegisterItemById(variableRegisterId);
        }

        public IList<Unit> GetAllUnits()
        {
            return _database.DatabaseServices.GetAllUnits();
        }

        public IList<Unit> GetUnusedUnitsForUtility(long utility_Id, UnitType unitType, UtilityType utilityType, UnitSystem unitSystem)
        {
            // This method and GetAllUnitsForUtility take the same four arguments and differ only
            // in the DatabaseServices method they call.
            return _database.DatabaseServices.GetUnusedUnitsForUtility(utility_Id, unitType, utilityType, unitSystem);
        }

        public IList<Unit> GetAllUnitsForUtility(long utility_Id, UnitType unitType, UtilityType utilityType, UnitSystem unitSystem)
        {
            return _database.DatabaseServices.GetAllUnitsForUtility(utility_Id, unitType, utilityType, unitSystem);
        }

        public long GetNewUnitsId()
        {
            // Fetches an id for a new unit; this class neither reserves nor remembers the value.
            return _database.DatabaseServices.GetNewUnitsId();
        }

        public IList<Weather> GetAllWeathers()
        {
            return _database.DatabaseServices.GetAllWeathers();
        }

        public IList<Weather> GetAllWeathersOnly()
        {
            // GetAllWeathers, GetAllWeathersOnly, GetAllNormalWeathers and GetAllTMYWeathers each
            // call their own DatabaseServices method; the differences in what they return lie
            // there.
            return _database.DatabaseServices.GetAllWeathersOnly();
        }
        public IList<Site> GetAllSitesWithWeather()
        {
            return _database.DatabaseServices.GetAllSitesWithWeather();
        }

        public IList<Weather> GetAllNormalWeathers()
        {
            return _database.DatabaseServices.GetAllNormalWeathers();
        }

        public IList<Weather> GetAllTMYWeathers()
        {
            return _database.DatabaseServices.GetAllTMYWeathers();
        }

        public IList<WeatherDay> GetWeatherDays(long weatherId)
        {
            return _database.DatabaseServices.GetWeatherDays(weatherId);
        }

        public IList<WeatherDay> GetWeatherDaysByMeterId(long meterId)
        {
            return _database.DatabaseServices.GetWeatherDaysByMeterId(meterId);
        }

        public IList<WeatherDay> GetTMYWeatherDaysByMeterId(long meterId)
        {
            return _database.DatabaseServices.GetTMYWeatherDaysByMeterId(meterId);
        }

        public double GetSiteCurrentFloorArea(Site site)
        {
            // Synchronous floor area query; GetSiteCurrentFloorAreaAsync runs this same method on
            // a task.
            return _database.DatabaseServices.GetSiteCurrentFloorArea(site);
        }

        public Site GetSiteById(long siteId)
        {
            return _database.DatabaseServices.GetSiteById(siteId);
        }

        public Area GetAreaById(long siteId)
        {
            return _database.DatabaseServices.GetAreaById(siteId);
        }

        public Project GetProjectById(long projectId)
        {
            return _database.DatabaseServices.GetProjectById(projectId);
        }

        public IList<Project> GetAllProjects()
        {
            return _database.DatabaseServices.GetAllProjects();
        }

        public IList<ColorSettings> GetColorSettings()
        {
            return _database.DatabaseServices.GetColorSettings();
        }

        public IList<ColorSettings> GetColorSettings(ColorItemType colorItemType)
        {
            return _database.DatabaseServices.GetColorSettings(colorItemType);
        }


        public IList<CustomDataExportSettings> GetAllCustomDataExportSettings()
        {
            return _database.DatabaseServices.GetAllCustomDataExportSettings();
        }

        public CustomDataExportSettings GetCustomDataExportSettingById(long id)
        {
            // Fetches one export setting by id; what an unknown id yields is decided by
            // DatabaseServices.
            return _database.DatabaseServices.GetCustomDataExportSettingById(id);
        }
        /// <summary>
        /// Used for importing only structure for rate groups
        /// </summary>
        public IList<RateGroup> GetRateGroupsStructure(string sourceProjectPath)
        {
            return _database.DatabaseServices.GetRateGroupsStructure(sourceProjectPath);
        }

        public Project GetProjectInfo()
        {
            return _database.DatabaseServices.GetProjectInfo();
        }

        public SecurityDto GetSecurityDto()
        {
            return _database.DatabaseServices.GetSecurityDto();
        }

        public IList<SecurityAudit> GetSecurityAudit()
        {
            return _database.DatabaseServices.GetSecurityAudit();
        }

        public Task<double> GetSiteCurrentFloorAreaAsync(Site site)
        {
            // Task.Factory.StartNew schedules on TaskScheduler.Current, which is the thread pool
            // unless the call comes from a task running on another scheduler. The lambda captures
            // the site reference, so the query sees any changes made to that object before the
            // task runs; exceptions surface when the task is awaited or its Result is read.
            return Task.Factory.StartNew(() => GetSiteCurrentFloorArea(site));
        }

        public virtual IList<ProjectTreeItem> GetReportTree()
        {
            // Returns ProjectTreeItem like GetFullProjectTree, but from a separate
            // DatabaseServices query.
            return _database.DatabaseServices.GetReportTree();
        }

        public IList<Tuning> GetTunings(long meterId, TuningType tuningType)
        {
            return _database.DatabaseServices.GetTunings(meterId, tuningType);
        }

        public bool IsDDCalculationMethodEnabled()
        {
            return _database.DatabaseServices.IsDDCalculationMethodEnabled();
        }

        public IList<PortfolioStatistic> CalculatePortfolioStatistics()
        {
            // The statistics are computed by DatabaseServices; nothing is stored here, so each
            // call computes them again.
            return _database.DatabaseServices.CalculatePortfolioStatistics();
        }

        public IList<TuningEquationMember> GetTuningEquationMembers(long tuningId)
        {
            return _database.DatabaseServices.GetTuningEquationMembers(tuningId);
        }

        public IList<TuningBillValue> GetTuningBillValues(long tuningId)
        {
            return _database.DatabaseServices.GetTuningBillValues(tuningId);
        }

        public Meter GetMeterObjectGraph(long meterId)
        {
            // Another single-meter read, alongside the four lookups above; it forwards to its own
            // DatabaseServices method.
            return _database.DatabaseServices.GetMeterObjectGraph(meterId);
        }
    }
}
