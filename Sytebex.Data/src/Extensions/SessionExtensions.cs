/*
 * Session helpers: one flushes and clears once the session tracks enough entities, the other
 * resolves a lazy proxy to its loaded entity.
 */
using NHibernate;
using NHibernate.Engine;
using NHibernate.Impl;
using NHibernate.Util;

namespace Sytebex.Data.Extensions
{
    public static class SessionExtensions
    {
        public static void FlushAndClear(this ISession session, int limit = 100)
        {
            // Under the limit (100 by default) nothing happens. At or above it, pending changes
            // are written and the session cache is emptied, which detaches every loaded entity.
            if (session.Statistics.EntityCount < limit)
            {
                return;
            }

            session.Flush();
            session.Clear();
        }

        public static object Unproxy(this ISession session, object @object)
        {
	        if (!NHibernateUtil.IsInitialized(@object))
	        {
		        NHibernateUtil.Initialize(@object);
	        }

	        return session.GetSessionImplementation().PersistenceContext.Unproxy(@object);
        }
    }
}
