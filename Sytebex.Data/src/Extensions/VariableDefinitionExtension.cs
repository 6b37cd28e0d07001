/*
 * Deletes the definition from the session and then saves it again. After that it saves each of its
 * register items and variables. Either collection may be null and is then skipped.
 */
using NHibernate;
using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    public static class VariableDefinitionExtension
    {
        public static void Save(this VariableDefinition variableDefinition, ISession session)
        {
            session.Delete(variableDefinition);
            session.Save(variableDefinition);

            if (variableDefinition.VariableRegisterItems != null)
                foreach (var item in variableDefinition.VariableRegisterItems)
                    session.Save(item);

            if (variableDefinition.Variables != null)
                foreach (var variable in variableDefinition.Variables)
                    session.Save(variable);
        }
    }
}
