/*
 * Adds no members; it differs from a plain callback message only by its type.
 */
namespace Sytebex.Shell.Model.Message
{
  public class RefreshLicenseMessage : CallbackMessage
  {
  }
}
