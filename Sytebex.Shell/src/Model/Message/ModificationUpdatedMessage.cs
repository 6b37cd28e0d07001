/*
 * Carries a modification id with its meter id; both default to 0.
 */
using Sytebex.Data.BO;
using Sytebex.Shell.Model.Record;

namespace Sytebex.Shell.Model.Message
{
  public class ModificationUpdatedMessage
  {
    public long ModificationId { get; set;}
    public long MeterId { get; set; }
  }
}
