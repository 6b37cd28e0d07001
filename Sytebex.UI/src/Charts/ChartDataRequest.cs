/*
 * Groups a Level, a numeric Id and a NormalizationMethod into one object with no logic.
 */
using Sytebex.BusinessLogic;
using Sytebex.Data.Model;
namespace Sytebex.UI.Charts
{
    public class ChartDataRequest
    {
        public Level Level { get; set; }
        public long Id { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
    }
}
