/*
 * Looks up the single Project in the session and reads its settings. Query Single throws unless
 * exactly one Project row exists.
 */
using System.Linq;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using NHibernate;
using NHibernate.Linq;

namespace Sytebex.Data.Helpers
{
    public static class DbModelHelpers
    {
        public static Project GetCurrentProject(ISession session)
        {
            return session.Query<Project>().Single();
        }

        public static ProjectSettings GetCurrentProjectSettings(this ISession session)
        {
            return GetCurrentProject(session).ProjectSettings;
        }
    }
}
