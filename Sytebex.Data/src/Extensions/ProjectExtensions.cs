/*
 * Saves or updates a project, saves each site through site.Save, then flushes so pending writes
 * reach the database.
 */
using NHibernate;
using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    public static class ProjectExtensions
    {
        public static void Save(this Project project, ISession session)
        {
            session.SaveOrUpdate(project);
            foreach (var site in project.Sites)
            {
                site.Save(session);
            }
            session.Flush();
        }
    }
}
