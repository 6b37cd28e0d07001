/*
 * Callback message carrying a file path and an open-in-place flag.
 */
namespace Sytebex.Shell.Model.Message
{
  public class OpenProjectMessage : CallbackMessage
  {
    public string PathToFile { get; set; }
    public bool IsOpenInPlace { get; set; }
  }
}
