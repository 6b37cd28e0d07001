using System;
using NHibernate.Engine;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor
{
    public partial class AreaProcessor
    {
        /// <summary>
        /// Gives every normalized history item that Write inserts an id from its map's generator.
        /// </summary>
        private static void AssignIds(ISessionImplementor session, Area area)
        {
            foreach (var item in area.NormalizedAreaHistoryItems)
            {
                item.Id = Convert.ToInt64(IdUtils.GenerateId<NormalizedAreaHistoryItem>(session));
            }
        }
    }
}
