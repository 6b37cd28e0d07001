
/*
 * Records the square area of an area for one period month under a given normalization method; the
 * copy constructor copies those three values and leaves Area unset.
 */
namespace Sytebex.Data.Model
{
    public class NormalizedAreaHistoryItem : EqualableRecord<NormalizedAreaHistoryItem>
    {
        public NormalizedAreaHistoryItem()
        {

        }
        public NormalizedAreaHistoryItem(NormalizedAreaHistoryItem orig)
        {
            PeriodMonth = orig.PeriodMonth;
            NormalizationMethod = orig.NormalizationMethod;
            SquareArea = orig.SquareArea;
        }

        public virtual Area Area { get; set; }

        public virtual PeriodMonth PeriodMonth { get; set; }

        public virtual NormalizationMethod NormalizationMethod { get; set; }

        public virtual double SquareArea { get; set; }
    }
}
