/*
 * Fills a database with a generated tree of projects, sites, areas and meters inside one
 * transaction. The count properties set how many children each level gets, and the total
 * properties multiply them to give how many entities each level produces. Load builds the tree
 * depth-first, adding each entity to its parent's collection and saving it.
 */
using System.Linq;
using System.Linq.Expressions;
using Sytebex.Data.Model;
using Sytebex.Data.Database;
using NHibernate;

namespace Sytebex.Data.Services
{
    /// <summary>
    /// Loader
    /// </summary>
    public class SampleDataLoader : IDataLoader
    {
        /// <summary>
        /// With these defaults, Load creates 1 project, 100 sites, 10,000 areas and 100,000 meters.
        /// </summary>
        public SampleDataLoader()
        {
            ProjectCount = 1;
            SiteCount = 100;
            AreaCount = 100;
            MeterCount = 10;
        }

        public int ProjectCount { get; set; }
        public int SiteCount { get; set; }
        public int AreaCount { get; set; }
        public int MeterCount { get; set; }

        public int TotalSiteCount { get { return ProjectCount * SiteCount; } }
        public int TotalAreaCount { get { return ProjectCount * SiteCount * AreaCount; } }
        public int TotalMeterCount { get { return ProjectCount * SiteCount * AreaCount * MeterCount; } }

        public void Load(INHibernateDatabase database)
        {
            using (var connection = database.OpenConnection())
            using (var transaction = connection.BeginTransaction())
            using (var session = database.SessionFactory.OpenSession(connection))
            {
                // Every meter is linked to the utility with Id 1; if no such row exists,
                // SingleOrDefault yields null and each meter gets a null Utility.
                var utility = session.QueryOver<Utility>().Where(u => u.Id == 1).List().SingleOrDefault();

                for (int p = 0; p < ProjectCount; p++)
                {
                    // Each name extends its parent's name, so the first meter is named "P 0 S 0 A
                    // 0 M 0".
                    var project = new Project { Name = string.Format("P {0}", p) };
                    session.Save(project);

                    for (int s = 0; s < SiteCount; s++)
                    {
                        var site = new Site { Name = project.Name + " S " + s.ToString(), Project = project };
                        project.Sites.Add(site);
                        session.Save(site);

                        for (int a = 0; a < AreaCount; a++)
                        {
                            var area = new Area { Name = site.Name + " A " + a.ToString(), Site = site };
                            site.Areas.Add(area);
                            session.Save(area);

                            for (int m = 0; m < MeterCount; m++)
                            {
                                var meter = new Meter { Name = area.Name + " M " + m.ToString(), Area = area, Utility = utility };
                                area.Meters.Add(meter);
                                session.Save(meter);
                            }
                        }
                    }
                }

                // The commit comes only after the whole tree is saved, so a failure part-way
                // leaves the transaction uncommitted.
                transaction.Commit();
            }
        }
    }
}
