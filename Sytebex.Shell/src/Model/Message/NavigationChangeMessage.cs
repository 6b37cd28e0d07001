namespace Sytebex.Shell.Model.Message
{
  /// <summary>
  /// This is a message containing the information about navigation view change irrelevant to editors
  /// </summary>
  public class NavigationChangeMessage : CallbackSeverityMessage
  {
    /// <summary>
    /// Carries the new navigation state for the section view.
    /// </summary>
    public NavigationChangeMessage(SectionNavigationState navigationState)
    {
      NewNavigationState = navigationState;
    }

    public SectionNavigationState NewNavigationState { get; private set; }
  }

}
