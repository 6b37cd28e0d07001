/*
 * Carries only a meter id, which defaults to 0 when unset.
 */
namespace Sytebex.Shell.Model.Message
{
  public class TuningUpdatedMessage
  {
    public long MeterId { get; set; }
  }
}
