/*
 * Persists an area through an NHibernate session: the area first, then its history items, then
 * each variable and meter through their own Save extensions.
 */
using NHibernate;
using NHibernate.Criterion;
using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    public static class AreaExtensions
    {
        public static void Save(this Area area, ISession session)
        {
            session.Save(area);
            foreach (var history in area.AreaHistoryItems)
                session.Save(history);
            foreach (var item in area.Variables) item.Save(session);
            foreach (var item in area.Meters) item.Save(session);
        }
    }

}
