/*
 * Carries a measure id with its meter id; both default to 0.
 */
using Sytebex.Data.BO;
using Sytebex.Shell.Model.Record;

namespace Sytebex.Shell.Model.Message
{
  public class MeasureUpdatedMessage
  {
    public long MeasureId { get; set; }
    public long MeterId { get; set; }
  }
}
