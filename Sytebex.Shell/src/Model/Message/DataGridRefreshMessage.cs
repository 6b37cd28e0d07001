/*
 * Holds a single settable Target value and nothing else.
 */
namespace Sytebex.Shell.Model.Message
{
  public class DataGridRefreshMessage
  {
    public DataGridRefreshMessageTarget Target { get; set; }
  }

}
