/*
 * Shifts a PeriodMonth by periods months, backwards when the value is negative, by building a new
 * one from the moved StartDate.
 */
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class PeriodMonthExtensions
    {
        public static PeriodMonth Add(this PeriodMonth period, int periods)
        {
            return ModelHelpers.NewPeriodMonth(period.StartDate.AddMonths(periods));
        }
    }
}
