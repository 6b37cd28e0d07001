/*
 * Carries a processing state and a queued-job count through Messages.Event.AssyncProcessingInfo.
 */
namespace Sytebex.Data.Message
{
    public class AssyncProcessingInfoMessage
    {
        public ProcessingState ProcessingStatus { get; set; }

        public int JobsInQueue { get; set; }
        
    }
}
