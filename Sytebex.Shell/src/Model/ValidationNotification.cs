/*
 * Carries one validation result: the constructor sets the short message and validation type, while
 * the nullable Severity and the DialogErrorMessage are assigned separately and may stay unset.
 */
namespace Sytebex.Shell.Model
{
  public class ValidationNotification
  {
    public ValidationNotification(string message, EditorValidationType type)
    {
      ShortErrorMessage = message;
      Type = type;
    }

    public string ShortErrorMessage { get; set; }

    public EditorValidationType Type { get; set; }

    public EditorValidationSeverity? Severity { get; set; }

    public string DialogErrorMessage { get; set; }
  }
}
