/*
 * Carries two version strings and a flag comparing the file's version with the application's.
 */
namespace Sytebex.Shell.Model.Message
{
  public class ProjectVersionMissmatchMessage
  {
    public string DBFileVersion { get; set; }
    public string AppDBversion { get; set; }
    public bool IsFileNewer { get; set; }
  }
}
