/*
 * Copies or accumulates floor area from an AreaHistoryItem into a NormalizedAreaHistoryItem.
 */
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class NormalizedAreaHistoryItemExtesions
    {
        public static void AddFrom(this NormalizedAreaHistoryItem thisItem, AreaHistoryItem otherItem)
        {
            // This overwrites instead of adding, so calling it after the ratio overload discards
            // what that overload accumulated.
            thisItem.SquareArea = otherItem.SquareArea;
        }

        /// <summary>
        /// Adds the scaled area. For example, 1000 with ratio 0.5 adds 500.
        /// </summary>
        public static void AddFrom(this NormalizedAreaHistoryItem thisItem, AreaHistoryItem otherItem, double ratio)
        {
            thisItem.SquareArea += otherItem.SquareArea * ratio;
        }
    }
}
