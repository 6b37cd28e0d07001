/*
 * Updates a utility in the session, then updates each value of its UtilityTouTypes dictionary; the
 * keys are left alone.
 */
using NHibernate;
using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    public static class UtilityExtensions
    {
        public static void Update(this Utility utility, ISession session)
        {
            session.Update(utility);

            foreach (var touType in utility.UtilityTouTypes.Values)
            {
                session.Update(touType);
            }
        }
    }
}
