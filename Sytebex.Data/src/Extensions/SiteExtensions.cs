/*
 * Saves a site first and then calls each area's Save, so the site exists in the session before its
 * areas.
 */
using NHibernate;

using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    public static class SiteExtensions
    {
        public static void Save(this Site site, ISession session)
        {
            session.Save(site);

            foreach (var area in site.Areas)
            {
                area.Save(session);
            }
        }
    }
}
