/*
 * Loads and creates rate and variable entities through NHibernate, each method opening its own
 * session from _database.SessionFactory and disposing it before returning. Queries fetch the
 * related collections eagerly with joins, so the returned objects carry their children after the
 * session closes. DistinctRootEntity then collapses the repeated rows that those joins produce.
 * The one write path builds a RateGroup, fills its lookups in a short-lived session, and hands it
 * to ProcessJobs as a SaveJob.
 */
namespace Sytebex.Data.Services
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;

    using global::NHibernate;
    using global::NHibernate.Criterion;
    using global::NHibernate.Linq;
    using global::NHibernate.Transform;

    using Sytebex.Data.Database;
    using Sytebex.Data.Jobs;
    using Sytebex.Data.Model;

    #endregion

    public partial class DatabaseServices : IDatabaseServices, IDisposable
    {
        /// <summary>
        /// Joining both child collections multiplies rows: a period with 3 thresholds and 2 charges
        /// comes back as 6 rows. DistinctRootEntity folds them into one root, so SingleOrDefault
        /// sees a single entity and returns null when the id is unknown.
        /// </summary>
        public RateConsumptionTOUPeriod GetRateConsumptionTOUPeriodById(long touPeriodId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<RateConsumptionTOUPeriod>()
                              .Where(x => x.Id == touPeriodId)
                              .Fetch(x => x.RateConsumptionThresholds)
                              .Eager
                              .Fetch(x => x.RateConsumptionCharges)
                              .Eager
                              .TransformUsing(Transformers.DistinctRootEntity)
                              .SingleOrDefault();
            }
        }

        /// <summary>
        /// Loads the parent Rate and the demand TOU periods in the same query, so both can be read
        /// after the session is disposed.
        /// </summary>
        public RateDemandItem GetRateDemandItemById(long rateItemId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<RateDemandItem>()
                              .Where(x => x.Id == rateItemId)
                              .Fetch(x => x.Rate)
                              .Eager
                              .Fetch(x => x.RateDemandTOUPeriods)
                              .Eager
                              .TransformUsing(Transformers.DistinctRootEntity)
                              .SingleOrDefault();
            }
        }

        /// <summary>
        /// Same pattern as the demand item, with the parent Rate and the power factor charges as
        /// the eager children.
        /// </summary>
        public RatePowerFactorItem GetRatePowerFactorItemById(long rateItemId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<RatePowerFactorItem>()
                              .Where(x => x.Id == rateItemId)
                              .Fetch(x => x.Rate)
                              .Eager
                              .Fetch(x => x.RatePowerFactorCharges)
                              .Eager
                              .TransformUsing(Transformers.DistinctRootEntity)
                              .SingleOrDefault();
            }
        }

        /// <summary>
        /// Matches on both the rate id and the season number with no eager fetch. SingleOrDefault
        /// throws if more than one row matches, so there must be at most one item per rate and
        /// season.
        /// </summary>
        public RateMaxMinMonthlyItem GetRateMaxMinItemByRateId(long rateId,int seasonNum)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<RateMaxMinMonthlyItem>()
                              .Where(x => x.Rate.Id == rateId).And(X=>X.SeasonNum==seasonNum)
                              .TransformUsing(Transformers.DistinctRootEntity)
                              .SingleOrDefault();
            }
        }

        /// <summary>
        /// Fetches the rate group, the group's rates and the charge values eagerly in one query.
        /// The rows from the two collections multiply, and the distinct transform folds them back
        /// to one charge.
        /// </summary>
        public VariableCharge GetVariableChargeById(long varChargeId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<VariableCharge>()
                              .Where(x => x.Id == varChargeId)
                              .Fetch(x => x.RateGroup)
                              .Eager
                              .Fetch(x => x.RateGroup.Rates)
                              .Eager
                              .Fetch(x => x.VariableChargeValues)
                              .Eager
                              .TransformUsing(Transformers.DistinctRootEntity)
                              .SingleOrDefault();
            }
        }

        /// <summary>
        /// The null locals are aliases only; QueryOver reads them as names for each joined path and
        /// never assigns them. Left joins keep the group even when a level has no children, for
        /// example a rate with no demand items. All branches multiply rows, and DistinctRootEntity
        /// reduces them to the single group.
        /// </summary>
        public RateGroup GetRateGroupById(long rateGroupId)
        {
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                RateGroup rateGroup = null;
                Rate rate = null;
                RateConsumptionItem consumptionItem = null;
                RateConsumptionTOUPeriod consumptionTOUperiod = null;
                RateConsumptionThreshold consumptionThresholds = null;
                RateConsumptionCharge consumptionCharges = null;
                RateDemandItem demandItem = null;
                RateDemandTOUPeriod demandTOUperiod = null;
                RateMaxMinMonthlyItem  maxMinMonthlyItem = null;
                VariableCharge variableCharge = null;
                VariableChargeValue variableChargeValue = null;
                UtilityProvider utilityProvider = null;
                return session.QueryOver(() => rateGroup)
                                .Where(x => x.Id == rateGroupId)
                                .Left.JoinAlias(() => rateGroup.Rates, () => rate)
                                 .Left.JoinAlias(() => rate.RateConsumptionItems,
                                () => consumptionItem)
                                .Left.JoinAlias(() => consumptionItem
                                .RateConsumptionTOUPeriods,
                                () => consumptionTOUperiod)
                                .Left.JoinAlias(() => consumptionTOUperiod
                                .RateConsumptionThresholds,
                                () => consumptionThresholds)
                                .Left.JoinAlias(() => consumptionTOUperiod
                                .RateConsumptionCharges,
                                () => consumptionCharges)

                                .Left.JoinAlias(() => rate.RateDemandItems,
                                () => demandItem)
                                .Left.JoinAlias(() => demandItem
                                .RateDemandTOUPeriods,
                                () => demandTOUperiod)

                                .Left.JoinAlias(() => rate.RateMaxMinMonthlyItems,
                                () => maxMinMonthlyItem)
                                .Left.JoinAlias(() => rateGroup.UtilityProvider,
                                () => utilityProvider)

                                .Left.JoinAlias(() => rateGroup.VariableCharges,
                                () => variableCharge)
                                .Left.JoinAlias(() => variableCharge.VariableChargeValues,
                                () => variableChargeValue)

                                .TransformUsing(Transformers.DistinctRootEntity)
                                .SingleOrDefault();
            }
        }

        /// <summary>
        /// Returns every group with its provider, rates and variable charges loaded. The distinct
        /// transform removes the copies of each group that come from joining two collections.
        /// </summary>
        public IList<RateGroup> GetAllRateGroups()
        {
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<RateGroup>()
                              .Fetch(x => x.UtilityProvider).Eager
                              .Fetch(x => x.Rates).Eager
                              .Fetch(x => x.VariableCharges).Eager
                              .TransformUsing(Transformers.DistinctRootEntity)
                              .List();
            }
        }

        /// <summary>
        /// The entity is built outside any session. Its Utility and UtilityProvider are looked up
        /// in a session that is closed before the save job is queued. Each Single call throws
        /// unless exactly one row matches, so there must be exactly one electricity utility and a
        /// provider row with Id -1.
        /// </summary>
        public RateGroup CreateRateGroupEntity(Project project, string rateGroupName)
        {
            var rateGroupEntity = new RateGroup { Name = rateGroupName, Project = project };
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                rateGroupEntity.Utility = session.Query<Utility>().Single(u => u.UtilityType == UtilityType.Electricity);
                rateGroupEntity.UtilityProvider = session.Query<UtilityProvider>().Single(p => p.Id == -1);

            }
            // The save goes through ProcessJobs as a high-priority SaveJob, not through this
            // session, and the same instance is returned to the caller.
            var saveJob = new SaveJob(rateGroupEntity, PriorityType.High);

            ProcessJobs(new List<IJob> { saveJob });
            return rateGroupEntity;
        }


        /// <summary>
        /// Puts the project's variables first and appends the area's variables after them. The list
        /// is materialised with ToList before the session closes.
        /// </summary>
        public IList<Variable> GetAreaAndProjectVariables(long areaId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                // Single throws unless exactly one Project exists.
                var vars = session.Query<Project>().Single().Variables.ToList();
                var area =
                 session.QueryOver<Area>().Where(x => x.Id == areaId).SingleOrDefault();

                vars.AddRange(area.Variables);
                return vars;
            }
        }
        /// <summary>
        /// Loads every variable with seven eager fetches, including the definition's register
        /// items. The distinct transform removes duplicate rows created by joining the collections.
        /// </summary>
        public IList<Variable> GetAllVariables()
        {
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Variable>()
                              .Fetch(x => x.VariableDefinition).Eager
                              .Fetch(x => x.VariableDefinition.VariableRegisterItems).Eager
                              .Fetch(x => x.VariableAdjustments).Eager
                              .Fetch(x => x.Project).Eager
                              .Fetch(x => x.Site).Eager
                              .Fetch(x => x.Area).Eager
                              .Fetch(x => x.Meter).Eager
                              .TransformUsing(Transformers.DistinctRootEntity)
                              .List();
            }
        }

        /// <summary>
        /// The predicate is passed to the NHibernate LINQ provider, so it must be translatable to
        /// SQL. Nothing is fetched eagerly here.
        /// </summary>
        public IList<Variable> GetAllVariables(Expression<Func<Variable, bool>> predicate)
        {
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                return session.Query<Variable>()
                              .Where(predicate)
                              .ToList();
            }
        }

        /// <summary>
        /// Collects the variables that apply to a meter at each level: the meter itself, its area,
        /// its site and its project.
        /// </summary>
        public IList<Variable> GetVariablesByMeterId(long meterId)
        {
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                Variable variable = null;
                VariableDefinition variableDefinition = null;
                VariableAdjustment variableAdjustments = null;

                // The ids read from the loaded meter, such as meter.Area.Site.Id, are evaluated as
                // values inside the lambda rather than joined in SQL.
                var meter = session.Get<Meter>(meterId);
                var vars = session.QueryOver(() => variable)
                            .Where(x => (x.Meter != null && x.Meter.Id == meter.Id)
                            || (x.Area != null && x.Area.Id == meter.Area.Id)
                            || (x.Site != null && x.Site.Id == meter.Area.Site.Id)
                            || (x.Project != null && x.Project.Id == meter.Area.Site.Project.Id))

                            .Left.JoinAlias(() => variable.VariableAdjustments, () => variableAdjustments)
                            .TransformUsing(Transformers.DistinctRootEntity)
                             .List();
                
                // The main query joins only the adjustments. Each variable's definition is
                // therefore reloaded with its register items eagerly fetched, one query per
                // variable, and assigned back. Three variables mean three more round trips in the
                // same session.
                foreach (var var in vars)
                {
                    var.VariableDefinition =
                        session.QueryOver(() => variableDefinition)
                        .Where(x => x.Id == var.VariableDefinition.Id)
                        .Fetch(x => x.VariableRegisterItems).Eager
                        .TransformUsing(Transformers.DistinctRootEntity)
                        .SingleOrDefault();
                }
                return vars;
            }
        }

        /// <summary>
        /// Fetches each adjustment's register and sorts ascending by the register association. The
        /// distinct transform collapses duplicate rows from the join.
        /// </summary>
        public IList<VariableAdjustment> GetVariableAdjustmentsByVariableId(long variableId)
        {
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                return
                    session.QueryOver<VariableAdjustment>()
                           .Where(x => x.Variable.Id == variableId)
                           .Fetch(x => x.VariableRegister).Eager
                           .OrderBy(x => x.VariableRegister)
                           .Asc
                           .TransformUsing(Transformers.DistinctRootEntity)
                           .List();
            }
        }

        /// <summary>
        /// Returns the registers of one definition with the earliest EndDate first. There is no
        /// join, so no row de-duplication is needed.
        /// </summary>
        public IList<VariableRegister> GetVariableRegisterItemsByVariableDefinitionId(long variableDefinitionId)
        {
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                return
                    session.QueryOver<VariableRegister>()
                           .Where(x => x.VariableDefinition.Id == variableDefinitionId)
                           .OrderBy(x => x.EndDate)
                           .Asc
                           .List();
            }
        }

        /// <summary>
        /// FirstOrDefault returns null when no register has the id, and does not throw on a second
        /// match.
        /// </summary>
        public VariableRegister GetVariableRegisterItemById(long variableRegisterId)
        {
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                return session.Query<VariableRegister>().Where(x => x.Id == variableRegisterId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns definitions with no related data fetched.
        /// </summary>
        public IList<VariableDefinition> GetAllVariableDefinitions()
        {
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                return
                    session.QueryOver<VariableDefinition>()
                           .TransformUsing(Transformers.DistinctRootEntity)
                           .List();
            }
        }
    }
}
