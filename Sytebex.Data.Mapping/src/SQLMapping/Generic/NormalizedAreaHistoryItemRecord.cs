/*
 * Maps a NormalizedAreaHistoryItem into insert parameters: its Id, SquareArea and
 * NormalizationMethod (as Int32), plus the Ids of its PeriodMonth and Area.
 */
using System.Data;
using Sytebex.Data.Helpers;
using Sytebex.Data.Infrastructure;
using Sytebex.Data.Model;

namespace Sytebex.Data.SQLMapping.Generic
{
    public class NormalizedAreaHistoryItemRecord : Inserter<NormalizedAreaHistoryItem>
    {
        public NormalizedAreaHistoryItemRecord()
        {
            Map(x => x.Id);
            Map(x => x.SquareArea);
            Map(x => x.NormalizationMethod, DbType.Int32);
            Map(x => x.PeriodMonth.Id, MapUtils.Ref<PeriodMonth>(p => p.Id));
            Map(x => x.Area.Id, MapUtils.Ref<Area>(x => x.Id));
        }
    }
}
