/*
 * Reports a new calculation state for one entity, identified by its data object type and id.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Message
{
    public class CalculationStateChangedMessage
    {
        public DataObjectType DataObjectType { get; set; }

        public long EntityId { get; set; }

        public CalculationState State { get; set; }
    }
}
