/*
 * Holds one row of balance-point fit results: a temperature with its R2, CVRMSE and SEE, plus
 * three public flags that this class never sets.
 */
using GalaSoft.MvvmLight;

namespace Sytebex.Shell.ViewModel
{
    public class BalancePointGridItem : ObservableObject
    {
        public bool IsHighestR2;

        public bool IsLowestCVRMSE;

        public bool IsLowestSEE;

        public int Temperature { get; }

        public double R2 { get; }

        public double CVRMSE { get; }

        public double SEE { get; }

        /// <summary>
        /// A row counts as good only when CVRMSE is below 25, so exactly 25 fails.
        /// </summary>
        public bool IsGood => this.CVRMSE < 25;

        public BalancePointGridItem(int Temperature, double R2, double CVRMSE, double SEE)
        {
            this.Temperature = Temperature;
            this.R2 = R2;
            this.CVRMSE = CVRMSE;
            this.SEE = SEE;
        }
    }
}
