/*
 * Adds an optional severity and per-level action choices to a callback message. Each check
 * compares Severity with one level and returns false whenever Severity is null.
 */
namespace Sytebex.Shell.Model.Message
{
  public class CallbackSeverityMessage : CallbackMessage
  {
    public EditorValidationSeverity? Severity { get; set; }
    public bool IsDiaogWasAlreadyShown { get; set; }
    public NotZeroErrorAction CriticalErrorAction { get; set; }
    public NotZeroWarningAction WarningAction { get; set; }

    public bool IsCriticatlMessage()
    {
      if (Severity != null)
        return Severity == EditorValidationSeverity.Critical;
      else
        return false;
    }
    public bool IsWarningMessage()
    {
      if (Severity != null)
        return Severity == EditorValidationSeverity.Warning;
      else
        return false;
    }
  }
}
