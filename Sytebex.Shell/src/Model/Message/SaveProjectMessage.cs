/*
 * Callback message with a target file path and a backup-before-save flag.
 */
namespace Sytebex.Shell.Model.Message
{
  public class SaveProjectMessage : CallbackMessage
  {
    public string PathToFile { get; set; }
    public bool BackupBeforeSave { get; set; }
  }
}
