/*
 * Declares DataRequest as an empty class with no members or behaviour.
 */
namespace Sytebex.Data.Reporting.Reports
{
    public class DataRequest
    {
    }
}
