/*
 * Explicit decimal-to-double cast, which can lose precision beyond double's.
 */
namespace Sytebex.BusinessLogic.Extensions
{
    public static class DecimalExtensions
    {
        public static double ToDouble(this decimal value)
        {
            return (double)value;
        }
    }
}
