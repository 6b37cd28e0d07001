/*
 * Works out which areas, meters and variables need recalculating after a batch of jobs, and keeps
 * their Calculation rows in step. GetRootEntity maps each entity job to a record that owns it. The
 * IDataObject dispatcher reloads that record and hands it to the typed overloads, which walk down
 * the project, site, area and meter tree, or across weather and rate-group links, adding into one
 * shared set. ResetCalculations then reuses or creates a Calculation for each surviving object and
 * marks it incomplete, and CreateRecalculateJob turns each one into a job. ParseJobs separately
 * enriches a job list before it runs, adding follow-up meter jobs and moving utility checks to the
 * front.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;
using NHibernate;
using NHibernate.Linq;

namespace Sytebex.Data.Helpers {
    public static class JobHelpers {
        /// <summary>
        /// Reports whether the object's row is still in the database, by a Get on a fresh session
        /// chosen by its DataObjectType. Only areas, variables and meters are handled, and any
        /// other type throws. ResetCalculations calls it once per object, so each call opens and
        /// closes its own session.
        /// </summary>
        public static bool Exists(this ICalculatableObject calculatableObject, ExecutionContext context) {
            using(var session = ((INHibernate) context.Database).SessionFactory.OpenSession(context.Connection)) {
                switch(calculatableObject.DataObjectType) {
                case DataObjectType.Area:
                    return session.Get<Area>(((IRecord) calculatableObject).Id) != null;
                case DataObjectType.Variable:
                    return session.Get<Variable>(((IRecord) calculatableObject).Id) != null;
                case DataObjectType.Meter:
                    return session.Get<Meter>(((IRecord) calculatableObject).Id) != null;
                default:
                    throw new ArgumentException(@"Unexpected DataObjectType", nameof(calculatableObject));
                }
            }
        }

        /// <summary>
        /// Resolves any supported entity to the record that owns it, reloaded through the given
        /// session, and starts the tree walk from that record with itself as source. Because the
        /// record is reloaded by Id, a child that no longer exists adds nothing. Types with no case
        /// are ignored silently. Passing the owner as its own source matters for variables: a walk
        /// climbs to a variable's owner only when it starts at a Variable, so a VariableAdjustment
        /// change also reaches the area or meter that variable belongs to.
        /// </summary>
        [SuppressMessage(@"ReSharper", @"CyclomaticComplexity")]
        public static void GetCalculatableObjects(IDataObject item, ISession session, ISet<ICalculatableObject> calculatableObjects) {
            switch(item.DataObjectType) {
            case DataObjectType.Project: {
                var project = session.Get<Project>(((IRecord) item).Id);
                if(project != null) {
                    GetCalculatableObjects(project, project, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.ProjectSettings: {
                // A settings change is treated as a change to the whole project.
                var project = session.Get<ProjectSettings>(((IRecord) item).Id)?.Project;
                if(project != null) {
                    GetCalculatableObjects(project, project, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.Site: {
                var site = session.Get<Site>(((IRecord) item).Id);
                if(site != null) {
                    GetCalculatableObjects(site, site, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.Area: {
                var area = session.Get<Area>(((IRecord) item).Id);
                if(area != null) {
                    GetCalculatableObjects(area, area, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.AreaHistoryItem: {
                var area = session.Get<AreaHistoryItem>(((IRecord) item).Id)?.Area;
                if(area != null) {
                    GetCalculatableObjects(area, area, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.Meter: {
                var meter = session.Get<Meter>(((IRecord) item).Id);
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.MeterTouType: {
                var meter = session.Get<MeterTouType>(((IRecord) item).Id)?.Meter;
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.Bill: {
                var meter = session.Get<Bill>(((IRecord) item).Id)?.Meter;
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.BillItem: {
                // Deeper children follow their parent links up to the meter, and each ?. step ends
                // the case quietly if a link is null.
                var meter = session.Get<BillItem>(((IRecord) item).Id)?.Bill?.Meter;
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.Tuning: {
                var meter = session.Get<Tuning>(((IRecord) item).Id)?.Meter;
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.TuningEquationMember: {
                var meter = session.Get<TuningEquationMember>(((IRecord) item).Id)?.Tuning?.Meter;
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.Measure: {
                var meter = session.Get<Measure>(((IRecord) item).Id)?.Meter;
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.MeasureItem: {
                var meter = session.Get<MeasureItem>(((IRecord) item).Id)?.Measure?.Meter;
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.MeasureItemData: {
                var meter = session.Get<MeasureItemData>(((IRecord) item).Id)?.MeasureItem?.Measure?.Meter;
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.MeasureModifierMember: {
                var meter = session.Get<MeasureModifierMember>(((IRecord) item).Id)?.Measure?.Meter;
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.Modification: {
                var meter = session.Get<Modification>(((IRecord) item).Id)?.Meter;
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.ModificationItem: {
                var meter = session.Get<ModificationItem>(((IRecord) item).Id)?.Modification?.Meter;
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.ModificationItemData: {
                var meter = session.Get<ModificationItemData>(((IRecord) item).Id)?.ModificationItem?.Modification?.Meter;
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.RateGroup: {
                var rateGroup = session.Get<RateGroup>(((IRecord) item).Id);
                if(rateGroup != null) {
                    GetCalculatableObjects(rateGroup, rateGroup, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.Rate: {
                // A rate change reaches every meter assigned to its rate group; the rate group
                // itself is never added to the set.
                var rateGroup = session.Get<Rate>(((IRecord) item).Id)?.RateGroup;
                if(rateGroup != null) {
                    GetCalculatableObjects(rateGroup, rateGroup, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.RateConsumptionItem: {
                var rateGroup = session.Get<RateConsumptionItem>(((IRecord) item).Id)?.Rate.RateGroup;
                if(rateGroup != null) {
                    GetCalculatableObjects(rateGroup, rateGroup, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.RateDemandItem: {
                var rateGroup = session.Get<RateDemandItem>(((IRecord) item).Id)?.Rate.RateGroup;
                if(rateGroup != null) {
                    GetCalculatableObjects(rateGroup, rateGroup, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.RateMaxMinMonthlyItem: {
                var rateGroup = session.Get<RateMaxMinMonthlyItem>(((IRecord) item).Id)?.Rate.RateGroup;
                if(rateGroup != null) {
                    GetCalculatableObjects(rateGroup, rateGroup, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.RatePowerFactorItem: {
                var rateGroup = session.Get<RatePowerFactorItem>(((IRecord) item).Id)?.Rate.RateGroup;
                if(rateGroup != null) {
                    GetCalculatableObjects(rateGroup, rateGroup, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.MeterRateGroupItem: {
                // The assignment row is loaded first, and its meter is then queried by Id.
                var meterRateGroup = session.Get<MeterRateGroupItem>(((IRecord) item).Id);
                var meter = session.QueryOver<Meter>()
                    .Where(x => x.Id == meterRateGroup.Meter.Id)
                    .SingleOrDefault();
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.VariableDefinition: {
                var variableDefinition = session.Get<VariableDefinition>(((IRecord) item).Id);
                if(variableDefinition != null) {
                    GetCalculatableObjects(variableDefinition, variableDefinition, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.VariableRegister: {
                // A register change fans out to every variable built from its definition.
                var variableDefinition = session.Get<VariableRegister>(((IRecord) item).Id)?.VariableDefinition;
                if(variableDefinition != null) {
                    GetCalculatableObjects(variableDefinition, variableDefinition, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.Variable: {
                var variable = session.Get<Variable>(((IRecord) item).Id);
                if(variable != null) {
                    GetCalculatableObjects(variable, variable, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.VariableAdjustment: {
                var variable = session.Get<VariableAdjustment>(((IRecord) item).Id)?.Variable;
                if(variable != null) {
                    GetCalculatableObjects(variable, variable, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.Weather: {
                // A weather change, or a change to one of its days, reaches the meters of every
                // site that uses this weather.
                var weather = session.Get<Weather>(((IRecord) item).Id);
                if(weather != null) {
                    GetCalculatableObjects(weather, weather, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.WeatherDay: {
                var weather = session.Get<WeatherDay>(((IRecord) item).Id)?.Weather;
                if(weather != null) {
                    GetCalculatableObjects(weather, weather, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.ProjectNoteItem: {
                // Notes are mapped to their project or meter like any other child, so editing a
                // note also triggers that walk.
                var project = session.Get<ProjectNoteItem>(((IRecord) item).Id)?.Project;
                if(project != null) {
                    GetCalculatableObjects(project, project, session, calculatableObjects);
                }
            }
                break;
            case DataObjectType.MeterNoteItem: {
                var meter = session.Get<MeterNoteItem>(((IRecord) item).Id)?.Meter;
                if(meter != null) {
                    GetCalculatableObjects(meter, meter, session, calculatableObjects);
                }
            }
                break;
            }
        }

        /// <summary>
        /// Projects are not added themselves. Only their variables end up in the set, plus the
        /// areas, meters and variables reached through each site.
        /// </summary>
        public static void GetCalculatableObjects(this Project project, IDataObject source, ISession session,
            ISet<ICalculatableObject> calculatableObjects) {
            foreach(var variable in project.Variables) {
                GetCalculatableObjects(variable, source, session, calculatableObjects);
            }
            foreach(var site in project.Sites) {
                GetCalculatableObjects(site, source, session, calculatableObjects);
            }
        }

        /// <summary>
        /// Like the project overload, a site contributes only what lies below it, never itself.
        /// </summary>
        public static void GetCalculatableObjects(this Site site, IDataObject source, ISession session,
            ISet<ICalculatableObject> calculatableObjects) {
            foreach(var variable in site.Variables) {
                GetCalculatableObjects(variable, source, session, calculatableObjects);
            }
            foreach(var area in site.Areas) {
                GetCalculatableObjects(area, source, session, calculatableObjects);
            }
        }

        /// <summary>
        /// The area is added before its variables are walked, so a variable that climbs back here
        /// adds no second copy. Its siblings are then stopped by the Variable overload's early
        /// return. Meters are walked last and add their own variables and then themselves.
        /// </summary>
        public static void GetCalculatableObjects(this Area area, IDataObject source, ISession session,
            ISet<ICalculatableObject> calculatableObjects) {
            calculatableObjects.Add(area);
            foreach(var variable in area.Variables) {
                GetCalculatableObjects(variable, source, session, calculatableObjects);
            }
            foreach(var meter in area.Meters) {
                GetCalculatableObjects(meter, source, session, calculatableObjects);
            }
        }

        /// <summary>
        /// Adds the meter's own variables, then the meter; no deeper records are visited.
        /// </summary>
        public static void GetCalculatableObjects(this Meter meter, IDataObject source, ISession session,
            ISet<ICalculatableObject> calculatableObjects) {
            foreach(var variable in meter.Variables) {
                GetCalculatableObjects(variable, source, session, calculatableObjects);
            }
            calculatableObjects.Add(meter);
        }

        /// <summary>
        /// Only the meters are added, not their variables, unlike a walk that reaches a meter
        /// through its area.
        /// </summary>
        public static void GetCalculatableObjects(this Weather weather, IDataObject source, ISession session,
            ISet<ICalculatableObject> calculatableObjects) {
            foreach(var meter in GetMetersByWeatherId(weather.Id, session)) {
                calculatableObjects.Add(meter);
            }
        }

        /// <summary>
        /// Set.Add returning false is the recursion guard: a variable already seen returns at once.
        /// This stops the cycle variable, owner, owner's variables, same variable when the walk
        /// started at a Variable. With any other source the variable is added and nothing more
        /// happens, so a project change does not re-walk each variable's owner. Example: starting
        /// at area-level variable v, v is added, the walk goes to v.Area and adds it, revisits v
        /// (stopped by the guard), then handles the area's other variables and its meters. A level
        /// with no case does nothing further.
        /// </summary>
        public static void GetCalculatableObjects(this Variable variable, IDataObject source, ISession session,
            ISet<ICalculatableObject> calculatableObjects) {
            if(!calculatableObjects.Add(variable)) {
                return;
            }
            if(source.DataObjectType == DataObjectType.Variable) {
                switch(variable.VariableDefinition.Level) {
                case Level.Project:
                    GetCalculatableObjects(variable.Project, source, session, calculatableObjects);
                    break;
                case Level.Site:
                    GetCalculatableObjects(variable.Site, source, session, calculatableObjects);
                    break;
                case Level.Area:
                    GetCalculatableObjects(variable.Area, source, session, calculatableObjects);
                    break;
                case Level.Meter:
                    GetCalculatableObjects(variable.Meter, source, session, calculatableObjects);
                    break;
                }
            }
        }

        /// <summary>
        /// Walks every variable built from the definition, passing the definition on as source.
        /// </summary>
        public static void GetCalculatableObjects(this VariableDefinition variableDefinition, IDataObject source,
            ISession session,
            ISet<ICalculatableObject> calculatableObjects) {
            foreach(var item in variableDefinition.Variables) {
                GetCalculatableObjects(item, source, session, calculatableObjects);
            }
        }

        /// <summary>
        /// Adds each meter linked to the group; as with weather, the meters' variables are not
        /// added.
        /// </summary>
        public static void GetCalculatableObjects(this RateGroup rateGroup, IDataObject source, ISession session,
            ISet<ICalculatableObject> calculatableObjects) {
            foreach(var meter in GetMetersByRateGroupId(rateGroup.Id, session)) {
                calculatableObjects.Add(meter);
            }
        }

        /// <summary>
        /// Finds the sites pointing at this weather, then runs one Meter query for each area of
        /// those sites, so a site with three areas costs three queries. Areas are read through each
        /// site's loaded Areas collection.
        /// </summary>
        private static IList<Meter> GetMetersByWeatherId(long weatherId, ISession session) {
            var meters = new List<Meter>();
            var sites = session.QueryOver<Site>()
                .Where(x => x.Weather != null && x.Weather.Id == weatherId)
                .List();
            foreach(var area in sites.SelectMany(x => x.Areas)) {
                meters.AddRange(session.QueryOver<Meter>().Where(x => x.Area.Id == area.Id).List());
            }
            return meters;
        }

        /// <summary>
        /// Collects meters through the rate group's assignment rows, loading each meter by Id. A
        /// row whose meter no longer exists is skipped, and a meter assigned twice appears twice in
        /// the list.
        /// </summary>
        private static IList<Meter> GetMetersByRateGroupId(long rateGroupId, ISession session) {
            var meters = new List<Meter>();
            var meterRateGroups = session.QueryOver<MeterRateGroupItem>()
                .Where(x => x.RateGroup != null && x.RateGroup.Id == rateGroupId)
                .List();
            foreach(var meterRategroup in meterRateGroups) {
                var meter = session.QueryOver<Meter>()
                    .Where(x => x.Id == meterRategroup.Meter.Id)
                    .SingleOrDefault();
                if(meter != null) {
                    meters.Add(meter);
                }
            }
            return meters;
        }

        /// <summary>
        /// Builds an unsaved Calculation for one record. It points at the record through a new
        /// object that carries only the Id, so the record itself is never loaded here. Only areas,
        /// meters and variables can have calculations; any other type throws.
        /// </summary>
        public static Calculation CreateCalculation(DataObjectType dataObjectType, long id) {
            switch(dataObjectType) {
            case DataObjectType.Area:
                return new Calculation {Area = new Area {Id = id}, DataObjectType = dataObjectType};
            case DataObjectType.Meter:
                return new Calculation {Meter = new Meter {Id = id}, DataObjectType = dataObjectType};
            case DataObjectType.Variable:
                return new Calculation {Variable = new Variable {Id = id}, DataObjectType = dataObjectType};
            default:
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Shortcut that reads the type and Id from the object itself; the object must also
        /// implement IRecord or the cast throws.
        /// </summary>
        public static Calculation CreateCalculation(this ICalculatableObject dataObject) {
            return CreateCalculation(dataObject.DataObjectType, ((IRecord) dataObject).Id);
        }

        /// <summary>
        /// Returns an unexecuted LINQ query filtered on the reference that matches the given type.
        /// Types other than area, meter and variable throw before any query is built.
        /// </summary>
        public static IQueryable<Calculation> QueryCalculation(ISession session, DataObjectType dataObjectType,
            long id) {
            switch(dataObjectType) {
            case DataObjectType.Area:
                return session.Query<Calculation>().Where(x => x.Area.Id == id);
            case DataObjectType.Meter:
                return session.Query<Calculation>().Where(x => x.Meter.Id == id);
            case DataObjectType.Variable:
                return session.Query<Calculation>().Where(x => x.Variable.Id == id);
            default:
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Rewrites a job list in place before it runs. Each AreaHistoryItem entity gets its
        /// PeriodMonth from its EffectiveDate. Each meter with a Save or Update job gets a
        /// low-priority utility check and a tuning refresh, and a MeterTouType save or update
        /// refreshes the tunings of its meter. The JobType test uses bit flags, so a job flagged
        /// with either Save or Update matches. Prioritize then moves all utility checks to the
        /// front.
        /// </summary>
        public static void ParseJobs(this IList<IJob> jobs, ExecutionContext context) {
            ParseEntityJobs<AreaHistoryItem>(jobs, x => {
                x.PeriodMonth = ModelHelpers.NewPeriodMonth(x.EffectiveDate);
            });
            // Two passes over the same meters keep the check jobs and the refresh jobs apart.
            // AddRecordJob dedups per job type, so a meter saved twice still gets one of each,
            // provided both jobs carry the same meter instance.
            jobs.ParseEntityJobs<Meter>(x => (x.JobType & (JobType.Save | JobType.Update)) != 0, x => {
                jobs.AddRecordJob(x, m => new CheckMeterUtilityJob(m, false, PriorityType.Low));
            });
            jobs.ParseEntityJobs<Meter>(x => (x.JobType & (JobType.Save | JobType.Update)) != 0, x => {
                jobs.AddRecordJob(x, m => new RefreshTuningsJob(m, PriorityType.Low));
            });
            jobs.ParseEntityJobs<MeterTouType>(x => (x.JobType & (JobType.Save | JobType.Update)) != 0, x => {
                // AddRecordJob compares records by reference, so this refresh merges with an
                // existing refresh job only when Unproxy yields the same instance that job holds.
                jobs.AddRecordJob(NHUtils.Unproxy<Meter>(x.Meter), m => new RefreshTuningsJob(m, PriorityType.Low));
            });
            jobs.Prioritize(context);
        }

        /// <summary>
        /// Adds the factory's job unless the list already holds a job of type TJ whose Record is
        /// this very instance. The check is ReferenceEquals, so equal Ids on different instances
        /// are not detected.
        /// </summary>
        private static void AddRecordJob<TR, TJ>(this ICollection<IJob> jobs, TR item, Func<TR, TJ> factory)
            where TR : IRecord
            where TJ : IRecordJob {
            if(jobs.OfType<TJ>().Any(x => ReferenceEquals(x.Record, item))) {
                return;
            }
            jobs.Add(factory(item));
        }

        /// <summary>
        /// Stable partition: copies the jobs out, clears the list, then moves the utility checks
        /// back first and everything else after, each group in its old order. Example: [A, C1, B,
        /// C2], where C1 and C2 are checks, becomes [C1, C2, A, B].
        /// </summary>
        private static void Prioritize(this IList<IJob> jobs, ExecutionContext context) {
            var temp = jobs.ToList();
            jobs.Clear();
            Move(temp, jobs, x => x is CheckMeterUtilityJob);
            Move(temp, jobs, x => true);
        }

        /// <summary>
        /// Moves every item matching the selector from source to target, in order. The index
        /// advances only when nothing was removed, because RemoveAt shifts the next item into slot
        /// i; advancing after a removal would skip that item.
        /// </summary>
        private static void Move(IList<IJob> source, IList<IJob> target, Func<IJob, bool> selector) {
            var i = 0;
            while(source.Count > i) {
                if(selector(source[i])) {
                    target.Add(source[i]);
                    source.RemoveAt(i);
                } else {
                    ++i;
                }
            }
        }

        /// <summary>
        /// Selects entities of exactly type T from entity jobs that also pass the filter; because
        /// GetType is compared for equality, subclass instances do not match. The ToList snapshot
        /// lets the action add jobs to the same list without breaking the enumeration.
        /// </summary>
        private static void ParseEntityJobs<T>(this IEnumerable<IJob> jobs, Func<IEntityJob, bool> where,
            Action<T> action) {
            foreach(var entity in jobs.OfType<IEntityJob>().Where(x => x.Entity.GetType() == typeof(T) && where(x))
                .Select(job => (T) job.Entity).ToList()) {
                action(entity);
            }
        }

        /// <summary>
        /// Same as the filtered overload but with no job condition. It is not an extension method,
        /// so ParseJobs calls it as a plain static method.
        /// </summary>
        private static void ParseEntityJobs<T>(IEnumerable<IJob> jobs, Action<T> action) {
            foreach(var entity in
                jobs.OfType<IEntityJob>().Where(x => x.Entity.GetType() == typeof(T)).Select(job => (T) job.Entity).ToList()) {
                action(entity);
            }
        }

        /// <summary>
        /// Starting point after a finished job batch. Each entity is mapped to its owning root, and
        /// failures and unknown types drop out as null. Roots that DataObjectEqualityComparer
        /// treats as equal are walked once, each through the IDataObject dispatcher into the shared
        /// set. The query is lazy, so the roots are resolved inside the loop while the session is
        /// still open.
        /// </summary>
        public static void GetCalculatableObjects(this IList<IJob> jobs, ExecutionContext context,
            ISet<ICalculatableObject> calculatableObjects) {
            using(var session = ((INHibernate) context.Database).SessionFactory.OpenSession(context.Connection)) {
                var values = jobs.OfType<IEntityJob>().Select(x => x.Entity)
                    .OfType<IDataObject>()
                    .Select(x => GetRootEntity(x, session))
                    .Where(x => x != null)
                    .Distinct(DataObjectEqualityComparer.Default);
                foreach(var value in values) {
                    GetCalculatableObjects(value, session, calculatableObjects);
                }
            }
        }

        /// <summary>
        /// Maps an entity from a job to a record the dispatcher can start from. Types that stand
        /// for themselves are reloaded by Id. Children are resolved through the in-memory entity's
        /// own parent link, so a child deleted by the job still yields its surviving owner. Any
        /// exception, such as from a null parent link or a failed cast, yields null and the entity
        /// is skipped.
        /// </summary>
        private static IDataObject GetRootEntity(IDataObject item, ISession session) {
            try {
                switch(item.DataObjectType) {
                case DataObjectType.Project: {
                    return session.Get<Project>(((IRecord) item).Id);
                }
                case DataObjectType.Site: {
                    return session.Get<Site>(((IRecord) item).Id);
                }
                case DataObjectType.Area: {
                    return session.Get<Area>(((IRecord) item).Id);
                }
                case DataObjectType.Meter: {
                    return session.Get<Meter>(((IRecord) item).Id);
                }
                // Rates and MeterRateGroupItems are returned as they are; the dispatcher then
                // carries them on to their rate group or meter.
                case DataObjectType.Rate: {
                    return session.Get<Rate>(((IRecord) item).Id);
                }
                case DataObjectType.RateGroup: {
                    return session.Get<RateGroup>(((IRecord) item).Id);
                }
                case DataObjectType.MeterRateGroupItem: {
                    return session.Get<MeterRateGroupItem>(((IRecord) item).Id);
                }
                case DataObjectType.VariableDefinition: {
                    return session.Get<VariableDefinition>(((IRecord) item).Id);
                }
                case DataObjectType.Variable: {
                    return session.Get<Variable>(((IRecord) item).Id);
                }
                case DataObjectType.Weather: {
                    return session.Get<Weather>(((IRecord) item).Id);
                }
                case DataObjectType.ProjectSettings: {
                    return session.Get<Project>(((ProjectSettings) item).Project.Id);
                }
                case DataObjectType.AreaHistoryItem: {
                    // Prefers the area of the stored history item, and falls back to the area
                    // named by the in-memory item when the stored item is gone.
                    return session.Get<AreaHistoryItem>(((IRecord) item).Id)?.Area
                        ?? session.Get<Area>(((AreaHistoryItem) item).Area.Id);
                }
                case DataObjectType.MeterTouType: {
                    return session.Get<Meter>(((MeterTouType) item).Meter.Id);
                }
                case DataObjectType.Bill: {
                    return session.Get<Meter>(((Bill) item).Meter.Id);
                }
                case DataObjectType.BillItem: {
                    return session.Get<Meter>(((BillItem) item).Bill.Meter.Id);
                }
                case DataObjectType.Tuning: {
                    return session.Get<Meter>(((Tuning) item).Meter.Id);
                }
                case DataObjectType.TuningEquationMember: {
                    // Loads the tuning first and takes its meter, so a member whose tuning no
                    // longer exists yields null.
                    return session.Get<Tuning>(((TuningEquationMember) item).Tuning.Id)?.Meter;
                }
                case DataObjectType.Measure: {
                    return session.Get<Meter>(((Measure) item).Meter.Id);
                }
                case DataObjectType.MeasureItem: {
                    return session.Get<Meter>(((MeasureItem) item).Measure.Meter.Id);
                }
                case DataObjectType.MeasureItemData: {
                    return session.Get<Meter>(((MeasureItemData) item).MeasureItem.Measure.Meter.Id);
                }
                case DataObjectType.MeasureModifierMember: {
                    return session.Get<Meter>(((MeasureModifierMember) item).Measure.Meter.Id);
                }
                case DataObjectType.Modification: {
                    return session.Get<Meter>(((Modification) item).Meter.Id);
                }
                case DataObjectType.ModificationItem: {
                    return session.Get<Meter>(((ModificationItem) item).Modification.Meter.Id);
                }
                case DataObjectType.ModificationItemData: {
                    return session.Get<Meter>(((ModificationItemData) item).ModificationItem.Modification.Meter.Id);
                }
                case DataObjectType.VariableAdjustment: {
                    return session.Get<Variable>(((VariableAdjustment) item).Variable.Id);
                }
                case DataObjectType.VariableRegister: {
                    return session.Get<VariableDefinition>(((VariableRegister) item).VariableDefinition.Id);
                }
                case DataObjectType.WeatherDay: {
                    return session.Get<Weather>(((WeatherDay) item).Weather.Id);
                }
                default:
                    return null;
                }
            } catch(Exception) {
                return null;
            }
        }

        public static IList<Calculation> ResetCalculations(
            this IEnumerable<ICalculatableObject> calculatableObjects,
            ExecutionContext context) {
            using(var session = ((INHibernate) context.Database).SessionFactory.OpenSession(context.Connection))
            using(var transaction = session.BeginTransaction()) {
                var targetCalculations = new List<Calculation>();
                // All calculations are loaded once and matched in memory. The match compares
                // DataObjectType first, so GetCalculatableObjectId runs only on calculations of
                // the same type. Since Exists has already rejected anything other than an area,
                // meter or variable, its throwing default is not reached here.
                var sourceCalculations = session.Query<Calculation>().ToList();
                foreach(var calculatableObject in calculatableObjects) {
                    // An object the jobs deleted, or deleted with its owner, gets no calculation:
                    // with foreign keys on, a row pointing at it could not be written.
                    if(!calculatableObject.Exists(context)) {
                        continue;
                    }
                    // Reuses an existing row, otherwise creates one. Example: with a calculation
                    // only for meter 5, and objects meter 5 and area 2, the meter 5 row is reused
                    // and a new area 2 row is created; both are then marked incomplete and saved.
                    targetCalculations.Add(
                        sourceCalculations.FirstOrDefault(x => x.DataObjectType == calculatableObject.DataObjectType && x.GetCalculatableObjectId() == ((IRecord) calculatableObject).Id)
                            ?? CreateCalculation(calculatableObject)
                    );
                }
                // Both reused and new rows are flagged incomplete and saved together, all inside
                // the one transaction committed below.
                foreach(var targetCalculation in targetCalculations) {
                    targetCalculation.IsCompleted = false;
                    session.SaveOrUpdate(targetCalculation);
                }
                transaction.Commit();
                return targetCalculations;
            }
        }

        /// <summary>
        /// Reads the Id of the record the calculation points to, chosen by its DataObjectType; any
        /// other type throws.
        /// </summary>
        private static long GetCalculatableObjectId(this Calculation calculation) {
            switch(calculation.DataObjectType) {
            case DataObjectType.Area:
                return calculation.Area.Id;
            case DataObjectType.Meter:
                return calculation.Meter.Id;
            case DataObjectType.Variable:
                return calculation.Variable.Id;
            default:
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Turns a calculation into the matching recalculate job for its record's Id, passing
        /// priority and skipCalculated through unchanged.
        /// </summary>
        public static IRecalculateJob CreateRecalculateJob(this Calculation calculation,
            PriorityType priority = PriorityType.Low, bool skipCalculated = false) {
            switch(calculation.DataObjectType) {
            case DataObjectType.Area:
                return new RecalculateAreaJob(calculation.Area.Id, priority, skipCalculated);
            case DataObjectType.Meter:
                return new RecalculateMeterJob(calculation.Meter.Id, priority, skipCalculated);
            case DataObjectType.Variable:
                return new RecalculateVariableJob(calculation.Variable.Id, priority, skipCalculated);
            default:
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Makes sure every meter, area and variable has a Calculation row, creating and saving the
        /// missing ones in one transaction. The result holds the existing rows that are not
        /// completed (or all existing rows when force is true), followed by every newly created row
        /// whatever force is. Example: for three meters, one with a completed row, one with an
        /// incomplete row and one with none, it returns the incomplete row plus a new row for the
        /// third meter.
        /// </summary>
        public static IList<Calculation> ValidateCalculations(ExecutionContext context, bool force = false) {
            using(var session = ((INHibernate) context.Database).SessionFactory.OpenSession(context.Connection))
            using(var transaction = session.BeginTransaction()) {
                var calculatableObjects = new List<ICalculatableObject>();
                var meters = session.Query<Meter>().ToList();
                var areas = session.Query<Area>().ToList();
                var variables = session.Query<Variable>().ToList();
                calculatableObjects.AddRange(meters);
                calculatableObjects.AddRange(areas);
                calculatableObjects.AddRange(variables);
                var sourceCalculations = session.Query<Calculation>().ToList();
                var targetCalculations = new List<Calculation>();
                foreach(var calculatableObject in calculatableObjects) {
                    // Matching by type before Id keeps GetCalculatableObjectId from running on
                    // calculations of other types. This is a linear search for each object, so the
                    // cost grows with objects times calculations.
                    var calculation = sourceCalculations.FirstOrDefault(x => x.DataObjectType == calculatableObject.DataObjectType && x.GetCalculatableObjectId() == ((IRecord) calculatableObject).Id);
                    if(calculation == null) {
                        targetCalculations.Add(calculatableObject.CreateCalculation());
                    }
                }
                foreach(var calculation in targetCalculations) {
                    session.SaveOrUpdate(calculation);
                }
                transaction.Commit();
                return sourceCalculations.Where(x => force || !x.IsCompleted).Concat(targetCalculations).ToList();
            }
        }
    }
}
