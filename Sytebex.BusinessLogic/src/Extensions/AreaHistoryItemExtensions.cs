using Sytebex.Data;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class AreaHistoryItemExtensions
    {
        /// <summary>
        /// Clones this instance into a new AreaHistoryItem instance.
        /// Changes in the new instance should not alter the old instance.
        /// </summary>
        /// <returns>The cloned AreaHistoryItem.</returns>
        public static AreaHistoryItem Clone(this AreaHistoryItem source)
        {
            // Shallow copy: Area and PeriodMonth still refer to the source's objects, and callers
            // such as Area.Clone reassign Area afterwards.
            return new AreaHistoryItem
            {
                Id = source.Id,
                Area = source.Area,
                Comment = source.Comment,
                EffectiveDate = source.EffectiveDate,
                NumberOfPc = source.NumberOfPc,
                PercentConditioned = source.PercentConditioned,
                PercentHeated = source.PercentHeated,
                PeriodMonth = source.PeriodMonth,
                SquareArea = source.SquareArea,
                WeeklyOperatingHours = source.WeeklyOperatingHours,
                WorkersOnMainShift = source.WorkersOnMainShift,
            };
        }
    }
}
