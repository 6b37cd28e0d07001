/*
 * Reports a meter's new status, identifying the meter only by its id.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Message
{
    public class MeterStatusChangedMessage
    {
        public long MeterId { get; set; }

        public Status Status { get; set; }
    }
}
