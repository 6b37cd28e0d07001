/*
 * Carries project settings fixed at construction by the private setter; null is not rejected.
 */
using Sytebex.Data.Model;

namespace Sytebex.Shell.Model.Message
{
  public class CurrencyChangedMessage
  {
    public CurrencyChangedMessage(ProjectSettings projectSettings)
    {
      ProjectSettings = projectSettings;
    }
    public ProjectSettings ProjectSettings {get; private set; }
  }
}
