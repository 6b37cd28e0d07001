/*
 * Callback message carrying a file path and new and open-in-place flags.
 */
namespace Sytebex.Shell.Model.Message
{
  public class LoadCreateProjectMessage : CallbackMessage
  {
    public bool IsNew { get; set; }
    public string FilePath { get; set; }
    public bool IsOpenInPlace { get; set; }
  }
}
