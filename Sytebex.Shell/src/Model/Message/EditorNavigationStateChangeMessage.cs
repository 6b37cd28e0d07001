/*
 * Carries a navigation state, set by the constructor and stored under the property EntityType.
 */
namespace Sytebex.Shell.Model.Message
{
  public class EditorNavigationStateChangeMessage : CallbackSeverityMessage
  {
    public EditorNavigationStateChangeMessage(EditorNavigationState entityType)
    {
      EntityType = entityType;
    }
    public EditorNavigationState EntityType { get; set; }
  }
}
