using System;
using NHibernate.Engine;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor
{
    public partial class VariableProcessor
    {
        /// <summary>
        /// Gives every normalized register that Write inserts an id from its map's generator.
        /// </summary>
        private static void AssignIds(ISessionImplementor session, Variable variable)
        {
            foreach (var item in variable.NormalizedVariableRegisterItems)
            {
                item.Id = Convert.ToInt64(IdUtils.GenerateId<NormalizedVariableRegister>(session));
            }
        }
    }
}
