/*
 * Treats two jobs as equal only when their runtime types match and the first job's Equals accepts
 * the second. Hashing uses the job's own GetHashCode, and Default is created once on first use.
 */
using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs
{
    public class JobEqualityComparer : IEqualityComparer<IJob>
    {
        private static JobEqualityComparer _default;

        public static JobEqualityComparer Default => _default ?? (_default = new JobEqualityComparer());

        public bool Equals(IJob x, IJob y)
        {
            return x.GetType() == y.GetType() && x.Equals(y);
        }

        public int GetHashCode(IJob obj)
        {
            return obj.GetHashCode();
        }
    }
}
