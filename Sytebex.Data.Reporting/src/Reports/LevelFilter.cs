/*
 * Declares LevelFilter in the reporting namespace as an empty class with no members.
 */
namespace Sytebex.Data.Reporting.Reports
{
    public class LevelFilter
    {
    }
}
