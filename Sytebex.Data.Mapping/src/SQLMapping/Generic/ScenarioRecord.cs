/*
 * Maps a Scenario for the generic Inserter as its Id and ScenarioType with an explicit Int32 type.
 * Its Meter is mapped by that Meter's Id.
 */
using System.Data;
using Sytebex.Data.Helpers;
namespace Sytebex.Data.SQLMapping.Generic
{
    public class ScenarioRecord: Inserter<Sytebex.Data.Model.Scenario>
    {
        public ScenarioRecord()
        {
            Map(s => s.Id);
            Map(s => s.ScenarioType, type: DbType.Int32);
            Map(s => s.Meter.Id, MapUtils.Ref<Sytebex.Data.Model.Meter>(m => m.Id));
        }
    }
}
