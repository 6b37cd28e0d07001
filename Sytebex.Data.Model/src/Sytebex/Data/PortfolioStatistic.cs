/*
 * Holds R2 and CVRMSE values for a utility; nothing here computes them.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data
{
    public class PortfolioStatistic
    {
        public Utility Utility { get; set; }
        public double R2 { get; set; }
        public double CVRMSE { get; set; }
    }
}
