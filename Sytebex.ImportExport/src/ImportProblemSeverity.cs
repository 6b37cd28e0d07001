/*
 * Severity levels for import problems, with None, Warning and Error as 0, 1 and 2.
 */
namespace Sytebex.ImportExport
{
    public enum ImportProblemSeverity
    {
        None = 0,
        Warning = 1,
        Error = 2
    }
}
