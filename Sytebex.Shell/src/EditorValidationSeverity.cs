/*
 * Severity levels and failure kinds for editor validation results.
 */
namespace Sytebex.Shell
{
    public enum EditorValidationSeverity
    {
        Warning,
        Critical,
    }

    public enum EditorValidationType
    {
        UniqueViolated,
        DatabaseTransactionException
    }
}
