/*
 * Carries out the data layer's project, reporting, move and copy operations. Each method opens its
 * own NHibernate session from the injected database, does its query or write, and disposes the
 * session before returning, so returned entities are detached and hold only what the query
 * fetched. The copy methods that change a meter's results flush first, so the new rows have ids,
 * then queue recalculation jobs on the shared job manager. Methods that read a whole meter graph
 * or run jobs directly pause that manager and resume it in a finally block. Disposing the services
 * disposes the job manager as well.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Extensions;
using Sytebex.Data.Model;
using Sytebex.Data.Database;
using Sytebex.Data.Jobs;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Services
{
    public partial class DatabaseServices : IDatabaseServices, IDisposable
    {
        /// <summary>
        /// Every method opens a fresh session or connection from this; no session is kept between
        /// calls.
        /// </summary>
        private readonly INHibernateDatabase _database;
        /// <summary>
        /// Shared by the Pause/Resume pairs and the Enqueue calls below, and disposed by this
        /// object's Dispose.
        /// </summary>
        private readonly AsynchronousJobManager _jobManager;
        private readonly DatabaseTransactionalWorker _transactionalWorker;

        /// <summary>
        /// Only stores the dependencies; nothing is opened and no argument is checked, so a null
        /// surfaces at first use.
        /// </summary>
        public DatabaseServices(INHibernateDatabase database, DatabaseTransactionalWorker transactionalWorker, AsynchronousJobManager jobManager)
        {
            _database = database;
            _transactionalWorker = transactionalWorker;
            _jobManager = jobManager;

        }

        /// <summary>
        /// Set by the first Dispose call, so a second call returns early instead of disposing the
        /// job manager twice.
        /// </summary>
        public bool IsDisposed { get; private set; }

        #region Methods for CurrentEnergyWork
        /// <summary>
        /// Stamps the project row with a user name and time. SingleOrDefault throws when more than
        /// one Project row exists; with none, the transaction is disposed uncommitted and nothing
        /// is written.
        /// </summary>
        public void SaveCurrentProject()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                using (var tx = session.BeginTransaction())
                {
                    var project = session.Query<Project>().SingleOrDefault();
                    if (project != null)
                    {
                        // string.Join treats null parts as empty, so two missing names give " ",
                        // which the whitespace check below catches; a first name alone is kept
                        // with a trailing space.
                        var userName = string.Join(" ", GetRegistryValue("UserInfo_FirstName")?.ToString(),
                            GetRegistryValue("UserInfo_LastName")?.ToString());
                        if (string.IsNullOrWhiteSpace(userName))
                        {
                            // This fallback can still be null, and then LastModifiedBy is stored
                            // as null.
                            userName = GetRegistryValue("LicRequestUserName")?.ToString();
                        }
                        project.LastModifiedBy = userName;
                        // Local time, not UTC.
                        project.LastModified = DateTime.Now;
                        session.Save(project);
                        // Commit flushes the Save; without it the transaction's dispose would roll
                        // the change back.
                        tx.Commit();
                    }
                }
            }
        }
        /// <summary>
        /// The session closes on return, so any lazy member of the settings that the extension did
        /// not load can no longer be loaded from them.
        /// </summary>
        public ProjectSettings GetCurrectProjectSettings()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.GetCurrentProjectSettings();
            }
        }
        #endregion

        #region Methods for Reporting
        /// <summary>
        /// Meter and PeriodMonth come eagerly. The left join fills BillItems in the same query and
        /// keeps bills that have no items. It also returns one row per item, so DistinctRootEntity
        /// folds them back: a bill with 3 items yields 3 rows but one Bill.
        /// </summary>
        public IList<Bill> GetBills(Meter meter)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Bill>()
                    .Where(x => x.Meter.Id == meter.Id)
                    .Fetch(x => x.Meter).Eager
                    .Fetch(x => x.PeriodMonth).Eager
                    .Left.JoinQueryOver<BillItem>(x => x.BillItems)
                    .TransformUsing(global::NHibernate.Transform.Transformers.DistinctRootEntity)
                    .List();
            }
        }
        public IList<CalculatedBill> GetCalculatedBills(long meterId, ScenarioType scenarioType)
        {
            using (var session = _database.SessionFactory.OpenSession())
            using (session.BeginTransaction(System.Data.IsolationLevel.ReadCommitted))
            {
                // A read alone: no flush writes the loaded bills back inside the transaction.
                session.FlushMode = FlushMode.Manual;
                // This join returns one row per calculated bill item; DistinctRootEntity reduces
                // the rows to one CalculatedBill each.
                var bills = session.QueryOver<CalculatedBill>()
                    .Where(x => x.Meter.Id == meterId && x.ScenarioType == scenarioType)
                    .Fetch(x => x.PeriodMonth).Eager
                    .Fetch(x => x.CalculatedBillItems).Eager
                    .TransformUsing(global::NHibernate.Transform.Transformers.DistinctRootEntity)
                    .List();
                // The variable charge items, which the scenario grids read by charge, are a second
                // bag: a query of their own fills them on the same bills before the session closes.
                // Both read in one transaction, so they see the same bills while a recalculation
                // rewrites them (ReadCommitted: SQLite's deferred BEGIN, a snapshot that leaves
                // the writer unblocked).
                session.QueryOver<CalculatedBill>()
                    .Where(x => x.Meter.Id == meterId && x.ScenarioType == scenarioType)
                    .Fetch(x => x.VariableChargeItems).Eager
                    .List();
                // The second query's list is discarded: the session's identity map hands back the
                // same instances, so its fetch fills VariableChargeItems on the objects already in
                // bills. The transaction ends uncommitted on dispose, which loses nothing because
                // nothing was written.
                return bills;
            }
        }

        /// <summary>
        /// Covers every scenario type with a single query and no transaction. Only
        /// CalculatedBillItems are fetched, so VariableChargeItems are not filled here, unlike in
        /// the overload above.
        /// </summary>
        public IList<CalculatedBill> GetCalculatedBills(long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<CalculatedBill>()
                    .Where(x => x.Meter.Id == meterId)
                    .Fetch(x => x.PeriodMonth).Eager
                    .Fetch(x => x.CalculatedBillItems).Eager
                    .TransformUsing(global::NHibernate.Transform.Transformers.DistinctRootEntity)
                    .List();
            }
        }

        /// <summary>
        /// RowCount sends a COUNT query, so no Bill entities are loaded.
        /// </summary>
        public int GetBillCount(Meter meter)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Bill>()
                    .Where(x => x.Meter.Id == meter.Id)
                    .RowCount();
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Idempotent; the job manager is disposed on the first call only.
        /// </summary>
        public void Dispose()
        {
            if (IsDisposed) return;

            IsDisposed = true;

            _jobManager.Dispose();
        }
        #endregion

        /// <summary>
        /// Queued jobs are held back while the graph is read. The finally block resumes them even
        /// when a query throws.
        /// </summary>
        public Meter GetMeterObjectGraph(long meterId)
        {
            _jobManager.Pause();
            try
            {
                using (var session = _database.SessionFactory.OpenSession())
                {
                    var queriedMeter = session.Query<Meter>().Where(x => x.Id == meterId);
                    queriedMeter.IncludeUtility(session);
                    queriedMeter.IncludeMeasures(session);
                    queriedMeter.IncludeModifications(session);
                    queriedMeter.IncludeBills(session);
                    queriedMeter.IncludeMeterTouTypes(session);
                    queriedMeter.IncludeMeterTunings(session);
                    queriedMeter.IncludeVariables(session);
                    queriedMeter.IncludeRateGroups(session);
                    // queriedMeter is never reassigned, so the Include calls act through the
                    // session they receive, not by reshaping this query. ToFuture runs the meter
                    // query as a future, batched with the futures pending on the session.
                    // FirstOrDefault gives null when no meter has the id.
                    return queriedMeter.ToFuture().FirstOrDefault();
                }
            }
            finally
            {
                _jobManager.Resume();
            }
        }

        /// <summary>
        /// The move methods below share one pattern: load the child, point its parent reference at
        /// a new object that carries only the target id, save, then flush without an explicit
        /// transaction. Only the foreign key comes from that object, and the target id is not
        /// checked to exist. An unknown areaId gives null, and the next line then throws
        /// NullReferenceException.
        /// </summary>
        public void MoveArea(long areaId, long siteId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var area = session.Query<Area>().Where(x => x.Id == areaId).SingleOrDefault();
                area.Site = new Site { Id = siteId };
                area.Save(session);
                session.Flush();
            }
        }
        /// <summary>
        /// Same pattern, with the Area reference replaced; no recalculation job is queued for
        /// either meter.
        /// </summary>
        public void MoveMeter(long meterId, long areaId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var meter = session.Query<Meter>().Where(x => x.Id == meterId).SingleOrDefault();
                meter.Area = new Area { Id = areaId };
                meter.Save(session);
                session.Flush();
            }
        }
        /// <summary>
        /// Same pattern; the modification's Meter reference now carries only meterId.
        /// </summary>
        public void MoveModification(long modificationId, long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var modification = session.Query<Modification>().Where(x => x.Id == modificationId).SingleOrDefault();
                modification.Meter = new Meter { Id = meterId };
                modification.Save(session);
                session.Flush();
            }
        }
        /// <summary>
        /// Same pattern for a measure; no recalculation job is queued.
        /// </summary>
        public void MoveMeasure(long measureId, long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var measure = session.Query<Measure>().Where(x => x.Id == measureId).SingleOrDefault();
                measure.Meter = new Meter { Id = meterId };
                measure.Save(session);
                session.Flush();
            }
        }

        #region Create Copies

        /// <summary>
        /// Returns null when the site is missing. The Site copy constructor duplicates the tree;
        /// the walk below then re-points every variable reference it reaches at siteCopy, so copied
        /// tuning members and area variables belong to the copy, not the source.
        /// </summary>
        public Site CreateSiteCopy(long siteId, long projectId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var site = session.Query<Site>().Where(x => (x.Id == siteId)).SingleOrDefault();
                if (site == null) return null;
                var siteCopy = new Site(site);
                siteCopy.Areas.ForEachNullable(
                    area => {
                        area.Meters.ForEachNullable(
                            meter => {
                                meter.Tunings.ForEachNullable(
                                    tune => {
                                        tune.TuningEquationMembers.ForEachNullable(member =>
                                        {
                                            // Tuning members without a variable are left as they
                                            // are.
                                            if (member.Variable != null)
                                            {
                                                member.Variable.Site = siteCopy;
                                            }
                                        });
                                    });
                            });
                        area.Variables.ForEachNullable(
                            varItem => varItem.Site = siteCopy);
                    });

                // The flush writes the copy and assigns its ids before it is returned; no
                // recalculation is queued for a site copy.
                siteCopy.Save(session);
                session.Flush();
                return siteCopy;
            }
        }
        /// <summary>
        /// Either id being unknown returns null before anything is written. Variables used by
        /// copied tunings are pointed at the target site, matching the area's new parent.
        /// </summary>
        public Area CreateAreaCopy(long areaId, long siteId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var area = session.Query<Area>().Where(x => (x.Id == areaId)).SingleOrDefault();
                if (area == null) return null;
                var site = session.Query<Site>().Where(x => (x.Id == siteId)).SingleOrDefault();
                if (site == null) return null;
                var areaCopy = new Area(area);
                areaCopy.Meters.ForEachNullable(
                    meter => meter.Tunings.ForEachNullable(
                        tune => tune.TuningEquationMembers.ForEachNullable(member =>
                        {
                            if (member.Variable != null)
                            {
                                member.Variable.Site = site;
                            }
                        })));
                areaCopy.Site = site;
                areaCopy.Save(session);
                session.Flush();

                // The flush above gave the copied meters their ids. Each meter gets its own
                // high-priority job with the flag true, queued before the single area job, which
                // has the flag false.
                areaCopy.Meters.ForEachNullable(meter =>
                {
                    _jobManager.Enqueue(new[] { new RecalculateMeterJob(meter.Id, PriorityType.High, true) });
                });
                _jobManager.Enqueue(new[] { new RecalculateAreaJob(areaCopy.Id, PriorityType.High, false) });
                return areaCopy;
            }
        }
        /// <summary>
        /// Only the source meter is checked; areaId is used as loaded.
        /// </summary>
        public Meter CreateMeterCopy(long meterId, long areaId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var meter = session.Query<Meter>().Where(x => (x.Id == meterId)).SingleOrDefault();
                if (meter == null) return null;
                var area = session.Query<Area>().Where(x => (x.Id == areaId)).SingleOrDefault();
                var meterCopy = new Meter(meter);
                var siteId = meter.Area.Site.Id;
                meterCopy.Area = area;
                meterCopy.Save(session);
                session.Flush();
                // Only the copy is recalculated, since the source meter is unchanged.
                _jobManager.Enqueue(new[] { new RecalculateMeterJob(meterCopy.Id, PriorityType.High, true) });
                return meterCopy;
            }
        }
        /// <summary>
        /// Returns null when either id is unknown. The target meter is recalculated because it
        /// gains the copied modification.
        /// </summary>
        public Modification CreateModificationCopy(long modificationId, long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var modification = session.Query<Modification>().Where(x => (x.Id == modificationId)).SingleOrDefault();
                if (modification == null) return null;
                var meter = session.Query<Meter>().Where(x => (x.Id == meterId)).SingleOrDefault();
                if (meter == null) return null;
                var modificationCopy = new Modification(modification) { Meter = meter };
                modificationCopy.Save(session);
                session.Flush();
                _jobManager.Enqueue(new[] { new RecalculateMeterJob(meter.Id, PriorityType.High, true) });
                return modificationCopy;
            }
        }
        /// <summary>
        /// Returns null when either id is unknown; the copy is attached to the target meter, which
        /// is then recalculated.
        /// </summary>
        public Measure CreateMeasureCopy(long measureId, long meterId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var measure = session.Query<Measure>().Where(x => (x.Id == measureId)).SingleOrDefault();
                if (measure == null) return null;
                var meter = session.Query<Meter>().Where(x => (x.Id == meterId)).SingleOrDefault();
                if (meter == null) return null;
                var measureCopy = new Measure(measure);
                var siteId = meter.Area.Site.Id;
                var areaId = meter.Area.Id;
                measureCopy.Meter = meter;
                measureCopy.Save(session);
                session.Flush();
                _jobManager.Enqueue(new[] { new RecalculateMeterJob(meter.Id, PriorityType.High, true) });
                return measureCopy;
            }
        }
        /// <summary>
        /// The copy is scoped to the target area alone: its project, site and meter owners are
        /// cleared. No recalculation is queued.
        /// </summary>
        public Variable CreateVariableCopy(long variableId, long areaId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var variable = session.Query<Variable>().Where(x => (x.Id == variableId)).SingleOrDefault();
                if (variable == null) return null;
                var area = session.Query<Area>().Where(x => (x.Id == areaId)).SingleOrDefault();
                if (area == null) return null;
                var variableCopy = new Variable(variable) { Project = null, Site = null, Area = area, Meter = null };
                variableCopy.Save(session);
                session.Flush();
                return variableCopy;
            }
        }

        public Weather CreateWeatherCopy(long weatherId, long projectId)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {

                var weather = session.Query<Weather>().Where(x => (x.Id == weatherId)).SingleOrDefault();
                if (weather == null) return null;
                var project = session.Query<Project>().Where(x => (x.Id == projectId)).SingleOrDefault();
                if (project == null) return null;
                // A weather record belongs to the project (the weather tree pastes it there); the
                // copy (Weather.Clone: its days, and a LocationId of its own, since jobs and imports
                // find a station by it) keeps the source's name, WBAN and kind.
                var weatherCopy = weather.Clone();
                weatherCopy.Name = weather.Name;
                weatherCopy.Wban = weather.Wban;
                weatherCopy.IsTMY = weather.IsTMY;
                // Saved and flushed here so the copy has its id on return.
                weatherCopy.Save(session);
                session.Flush();
                return weatherCopy;
            }
        }
        #endregion

        /// <summary>
        /// Runs the jobs synchronously in list order on one connection shared through
        /// ExecutionContext, while the background manager is paused. A throwing job stops the
        /// remaining ones; the connection is disposed, the manager resumed, and the exception
        /// propagates. An empty list just opens and closes the connection.
        /// </summary>
        public void ProcessRecalculationJobs(IList<IJob> jobs)
        {
            _jobManager.Pause();
            try
            {
                using (var connection = _database.OpenConnection())
                {
                    var context = new ExecutionContext(connection, _database);
                    foreach (var job in jobs)
                    {
                        job.Execute(context);
                    }
                }
            }
            finally
            {
                _jobManager.Resume();
            }
        }
    }
}
