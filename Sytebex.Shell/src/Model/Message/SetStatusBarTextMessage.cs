/*
 * Callback message carrying one status text string, which stays null until set.
 */
namespace Sytebex.Shell.Model.Message
{
  public class SetStatusBarTextMessage : CallbackMessage
  {
    public string StatusText { get; set; }
  }
}
