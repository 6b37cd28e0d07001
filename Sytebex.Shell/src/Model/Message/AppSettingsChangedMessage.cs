/*
 * Declares an empty class; an instance holds no data beyond its type.
 */
namespace Sytebex.Shell.Model.Message
{
  public class AppSettingsChangedMessage
  {}
}
