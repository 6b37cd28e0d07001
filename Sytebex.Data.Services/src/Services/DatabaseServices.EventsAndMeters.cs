/*
 * Reads and writes sites, areas, meters and their event items through NHibernate sessions, plus
 * one Dapper query for area history. Each method opens its own session or connection and disposes
 * it before returning, so only _database is shared between calls, and returned entities are
 * detached; that is why the list readers fetch eagerly the associations callers use. The three
 * clone methods push a copy of a parent event item down the chain project, site, area, meter,
 * driven by a mode string whose uppercase letters create copies and lowercase letters delete
 * matches. GetTempArea finds or creates a site and an area by name, saving new ones through
 * ProcessJobs.
 */
namespace Sytebex.Data.Services
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Sytebex.Data.Database;
    using global::Dapper;
    using Sytebex.Data.Jobs;
    using Sytebex.Data.Model;
    using global::NHibernate;
    using global::NHibernate.Linq;
    using global::NHibernate.Transform;

    public partial class DatabaseServices : IDatabaseServices, IDisposable
    {
        #region Public Methods (15) 

        /// <summary>
        /// Copies a project-level event item to every site, area or meter in the database.
        /// Uppercase S, A, M in cloneMode add a copy to each site, area or meter that has no item
        /// SameAs the parent; lowercase s, a, m delete every such matching item. For example "Sm"
        /// gives each site lacking a match a new SiteEventItem and removes matching items from all
        /// meters, leaving areas untouched.
        /// </summary>
        public void CloneProjectEventToChildren(ProjectEventItem parentEventItem, string cloneMode)
        {
            // The guard compares case-insensitively, so a mode with only lowercase letters still
            // passes it; a null cloneMode throws here. A mode with none of these letters, such as
            // an empty string, returns without opening a session.
            if (!cloneMode.ToUpper().Contains('S') && !cloneMode.ToUpper().Contains('A') && !cloneMode.ToUpper().Contains('M'))
            {
                return;
            }
            using (var session = _database.SessionFactory.OpenSession())
            {
                if (cloneMode.ToUpper().Contains('S'))
                {
                    // Every site is loaded, not only some subset; the outer check ignores case,
                    // while the two inner checks use case to tell create from delete.
                    foreach (var s in session.Query<Site>().ToList())
                    {
                        if (cloneMode.Contains('S')) // create one if none of the same type exists
                        {
                            if (!s.EventItems.Any(x => x.SameAs(parentEventItem)))
                            {
                                var eventItem = new SiteEventItem();
                                eventItem.Site = s;
                                // Site is set before CopyTo fills the new item from the parent;
                                // SameAs decides what counts as an item of the same type.
                                parentEventItem.CopyTo(eventItem);
                                session.Save(eventItem);
                            }
                        }
                        if (cloneMode.Contains('s')) // delete existing if same as parent type
                        {
                            if (s.EventItems.Any(x => x.SameAs(parentEventItem)))
                            {
                                // ToList copies the matches first, so the deletes run over a fixed
                                // snapshot rather than over the live EventItems collection.
                                foreach (var item in s.EventItems.Where(x => x.SameAs(parentEventItem)).ToList())
                                {
                                    session.Delete(item);
                                }
                            }
                        }
                    }
                }
                if (cloneMode.ToUpper().Contains('A'))
                {
                    foreach (var a in session.Query<Area>().ToList())
                    {
                        if (cloneMode.Contains('A')) // create one if none of the same type exists
                        {
                            if (!a.EventItems.Any(x => x.SameAs(parentEventItem)))
                            {
                                var eventItem = new AreaEventItem();
                                eventItem.Area = a;
                                parentEventItem.CopyTo(eventItem);
                                session.Save(eventItem);
                            }
                        }
                        if (cloneMode.Contains('a')) // delete existing if same as parent type
                        {
                            if (a.EventItems.Any(x => x.SameAs(parentEventItem)))
                            {
                                foreach (var item in a.EventItems.Where(x => x.SameAs(parentEventItem)).ToList())
                                {
                                    session.Delete(item);
                                }
                            }
                        }
                    }
                }
                if (cloneMode.ToUpper().Contains('M'))
                {
                    foreach (var m in session.Query<Meter>().ToList())
                    {
                        if (cloneMode.Contains('M')) // create one if none of the same type exists
                        {
                            if (!m.EventItems.Any(x => x.SameAs(parentEventItem)))
                            {
                                var eventItem = new MeterEventItem();
                                eventItem.Meter = m;
                                parentEventItem.CopyTo(eventItem);
                                session.Save(eventItem);
                            }
                        }
                        if (cloneMode.Contains('m')) // delete existing if same as parent type
                        {
                            if (m.EventItems.Any(x => x.SameAs(parentEventItem)))
                            {
                                foreach (var item in m.EventItems.Where(x => x.SameAs(parentEventItem)).ToList())
                                {
                                    session.Delete(item);
                                }
                            }
                        }
                    }
                }
                // Pending saves and deletes are sent to the database here, before the session is
                // disposed.
                session.Flush();
            }
        }

        /// <summary>
        /// Copies a site event item to the areas of that same site and to those areas' meters, with
        /// the same letter rules: A or M create missing copies, a or m delete matches. The guard
        /// ignores S, so this call never touches sites.
        /// </summary>
        public void CloneSiteEventToChildren(SiteEventItem parentEventItem, string cloneMode)
        {
            if (!cloneMode.ToUpper().Contains('A') && !cloneMode.ToUpper().Contains('M'))
            {
                return;
            }
            using (var session = _database.SessionFactory.OpenSession())
            {
                // Comparing Site entities limits the areas to the parent's site; the meter query
                // below then narrows to each area in turn, so meters outside this site are never
                // reached.
                var areas = session.Query<Area>().Where(x => x.Site == parentEventItem.Site).ToList();
                foreach (var a in areas)
                {
                    if (cloneMode.Contains('A')) // create one if none of the same type exists
                    {
                        if (!a.EventItems.Any(x => x.SameAs(parentEventItem)))
                        {
                            var eventItem = new AreaEventItem();
                            eventItem.Area = a;
                            parentEventItem.CopyTo(eventItem);
                            session.Save(eventItem);
                        }
                    }
                    if (cloneMode.Contains('a')) // delete existing if same as parent type
                    {
                        if (a.EventItems.Any(x => x.SameAs(parentEventItem)))
                        {
                            foreach (var item in a.EventItems.Where(x => x.SameAs(parentEventItem)).ToList())
                            {
                                session.Delete(item);
                            }
                        }
                    }
                    // Meters are queried for each area whatever the mode; with no M or m in it,
                    // both branches below skip them.
                    var meters = session.Query<Meter>().Where(x => x.Area == a).ToList();
                    foreach (var m in meters)
                    {
                        if (cloneMode.Contains('M')) // create one if none of the same type exists
                        {
                            if (!m.EventItems.Any(x => x.SameAs(parentEventItem)))
                            {
                                var eventItem = new MeterEventItem();
                                eventItem.Meter = m;
                                parentEventItem.CopyTo(eventItem);
                                session.Save(eventItem);
                            }
                        }
                        if (cloneMode.Contains('m')) // delete existing if same as parent type
                        {
                            if (m.EventItems.Any(x => x.SameAs(parentEventItem)))
                            {
                                foreach (var item in m.EventItems.Where(x => x.SameAs(parentEventItem)).ToList())
                                {
                                    session.Delete(item);
                                }
                            }
                        }
                    }
                }
                session.Flush();
            }
        }

        /// <summary>
        /// Copies an area event item to the meters of the parent's area: M creates a MeterEventItem
        /// where no matching item exists, m deletes matches. Any other letter is ignored.
        /// </summary>
        public void CloneAreaEventToChildren(AreaEventItem parentEventItem, string cloneMode)
        {
            if (!cloneMode.ToUpper().Contains('M'))
            {
                return;
            }
            using (var session = _database.SessionFactory.OpenSession())
            {
                var meters = session.Query<Meter>().Where(x => x.Area == parentEventItem.Area).ToList();
                foreach (var m in meters)
                {
                    if (cloneMode.Contains('M')) // create one if none of the same type exists
                    {
                        if (!m.EventItems.Any(x => x.SameAs(parentEventItem)))
                        {
                            var eventItem = new MeterEventItem();
                            eventItem.Meter = m;
                            parentEventItem.CopyTo(eventItem);
                            session.Save(eventItem);
                        }
                    }
                    if (cloneMode.Contains('m')) // delete existing if same as parent type
                    {
                        if (m.EventItems.Any(x => x.SameAs(parentEventItem)))
                        {
                            foreach (var item in m.EventItems.Where(x => x.SameAs(parentEventItem)).ToList())
                            {
                                session.Delete(item);
                            }
                        }
                    }
                }
                session.Flush();
            }
        }

        /// <summary>
        /// Reads the history rows of one area with Dapper, ordered by EffectiveDate. Each row's
        /// Area is set to one shared stub Area carrying only the Id, so callers get the id but no
        /// other area fields.
        /// </summary>
        public IList<AreaHistoryItem> GetAreaHistoryItemsByAreaId(long areaId)
        {
            using (IDbConnection conn = _database.OpenConnection())
            {
                var area = new Area() { Id = areaId };
                // areaId is a long, so only digits and a sign can be formatted into the SQL here;
                // e.g. 7 gives "SELECT * FROM AreaHistoryItem Where Area_Id=7 order by
                // EffectiveDate".
                List<AreaHistoryItem> items = conn.Query<AreaHistoryItem>(string.Format("SELECT * FROM {0} Where Area_Id={1} order by {2}","AreaHistoryItem", areaId,"EffectiveDate")).ToList();
                foreach (var i in items)
                {
                    i.Area = area;
                }
                return items;
            }
        }

        /// <summary>
        /// Returns the area named areaName under the site named siteName, creating either one when
        /// missing. New objects are saved at high priority through ProcessJobs rather than through
        /// this session.
        /// </summary>
        public Area GetTempArea(string siteName, string areaName)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                //First find the Site
                var nhqSite = session.Query<Site>().Where(x => x.Name == siteName).ToList();
                // When several sites share the name, the first one returned is used.
                Site s = nhqSite.FirstOrDefault();
                if (s == null)
                {
                    // Single throws unless exactly one Project exists, so a new site can only be
                    // created in a one-project database.
                    var project = session.Query<Project>().Single();
                    s = new Site() {Project = project, Name = siteName } ;
                    var job = new SaveUpdateJob(s, PriorityType.High);
                    ProcessJobs(new List<IJob> {job});
                    // The site is read back by name after the job so that s comes from this
                    // session; First throws if the job did not store it.
                    s = session.Query<Site>().Where(x => x.Name == siteName).ToList().First();
                }
                // Areas are matched by exact name among the site's areas, read through the
                // still-open session.
                Area a = s.Areas.FirstOrDefault(x => x.Name == areaName);
                if (a == null)
                {
                    a = new Area() {Site = s, Name = areaName};
                    var job = new SaveUpdateJob(a, PriorityType.High);
                    ProcessJobs(new List<IJob>{job});
                }

                // A newly created area is returned as built above, with Site set to s, not read
                // back from the database.
                return a;
            }
        }

        /// <summary>
        /// Loads every meter with its area, site, project and MeterTouTypes in one query, so all of
        /// these can be read after the session is disposed. Fetching the MeterTouTypes collection
        /// joins one row per type, and DistinctRootEntity collapses them back to one Meter each; a
        /// meter with three types comes back once, not three times.
        /// </summary>
        public IList<Meter> GetAllMeters()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Meter>()
                              .Fetch(x => x.Area).Eager
                              .Fetch(x => x.Area.Site).Eager
                              .Fetch(x => x.Area.Site.Project).Eager
                              .Fetch(x => x.MeterTouTypes).Eager
                .TransformUsing(Transformers.DistinctRootEntity)
                              .List();
            }
            
        }
        /// <summary>
        /// Same pattern with Bills: area and bills are loaded eagerly, and DistinctRootEntity
        /// removes the repeated meters that the bill join produces. Site and project are not
        /// fetched here.
        /// </summary>
        public IList<Meter> GetAllMetersWithBills()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Meter>()
                              .Fetch(x => x.Area).Eager
                              .Fetch(x => x.Bills).Eager
                .TransformUsing(Transformers.DistinctRootEntity)
                              .List();
            }

        }

        /// <summary>
        /// Meter is a single reference per modification, so the join adds no duplicate rows and no
        /// distinct transformer is needed.
        /// </summary>
        public IList<Modification> GetAllModifications()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Modification>()
                              .Fetch(x => x.Meter).Eager
                              .List();
            }

        }

        /// <summary>
        /// As with modifications, the one Meter of each measure is fetched in the same query.
        /// </summary>
        public IList<Measure> GetAllMeasures()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Measure>()
                              .Fetch(x => x.Meter).Eager
                              .List();
            }
        }


        /// <summary>
        /// Lighter than GetAllMeters: only Area is fetched and no collections are joined, so there
        /// are no duplicates to remove.
        /// </summary>
        public IList<Meter> GetJustAllMeters()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Meter>()
                              .Fetch(x => x.Area).Eager
                              .List();
            }

        }

        /// <summary>
        /// Each site comes with its Project fetched in the same query, so it can be read after the
        /// session closes.
        /// </summary>
        public IList<Site> GetAllSites()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<Site>()
                              .Fetch(x => x.Project).Eager
                .List();
            }
        }



        /// <summary>
        /// Nothing is fetched eagerly here; an area id with no meters gives an empty list.
        /// </summary>
        public IList<Meter> GetMetersByAreaId(long areaId)
        {
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                return session.Query<Meter>().Where(m => m.Area.Id == areaId).ToList();
            }
        }

        /// <summary>
        /// The filter walks from meter to area to site, so it reaches a site's meters through their
        /// areas; an unknown id gives an empty list.
        /// </summary>
        public IList<Meter> GetMetersBySiteId(long siteId)
        {
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                return session.Query<Meter>().Where(m => m.Area.Site.Id == siteId).ToList();
            }
        }

        /// <summary>
        /// Get returns null when no meter has this id, whereas MeterById_Load throws.
        /// </summary>
        public Meter MeterById_Get(long meterId)
        {
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                return session.Get<Meter>(meterId);
            }
        }

        public Meter MeterById_Load(long meterId)
        {
            using (ISession session = _database.SessionFactory.OpenSession())
            {
                // Load may return an uninitialised proxy; it is read here, while the session is
                // open, so its fields can be read after return. A missing id throws here.
                var meter = session.Load<Meter>(meterId);
                NHibernateUtil.Initialize(meter);
                return meter;
            }
        }
        #endregion Public Methods 
    }
}
