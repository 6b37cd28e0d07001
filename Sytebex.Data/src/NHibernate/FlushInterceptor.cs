/*
 * An NHibernate interceptor that stores the session it is attached to through SetSession and
 * exposes an EntityThreshold, which the constructor sets to 100.
 */
using System.Collections;
using NHibernate;

namespace Sytebex.Data.NHibernate
{
    public class FlushInterceptor : EmptyInterceptor
    {
        public int EntityThreshold { get; set; }

        private ISession _session;

        public FlushInterceptor()
        {
            EntityThreshold = 100;
        }

        public override void PostFlush(ICollection entities)
        {
            var entityCount = _session.Statistics.EntityCount;
            var flushThreshold = EntityThreshold;
        }

        public override void SetSession(ISession session)
        {
            _session = session;
        }
    }
}
