/*
 * Saves the variable's definition, then the variable, then any adjustments, so each parent is
 * scheduled before the rows that refer to it; null adjustments are skipped.
 */
using NHibernate;
using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    public static class VariableExtension
    {
        public static void Save(this Variable variable, ISession session)
        {
            session.Save(variable.VariableDefinition);
            session.Save(variable);

            if (variable.VariableAdjustments != null)
                foreach (var item in variable.VariableAdjustments)
                    session.Save(item);
        }
    }
}
