/*
 * Two DateTime helpers: ToPeriodMonth builds a PeriodMonth through ModelHelpers.NewPeriodMonth,
 * and IsInAcceptableRange checks that a value lies between Constants.MinDateTime and
 * Constants.MaxDateTime, both ends included.
 */
using System;
using Sytebex.BusinessLogic.Globals;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class DateTimeExtensions
    {
        public static PeriodMonth ToPeriodMonth(this DateTime value)
        {
            return ModelHelpers.NewPeriodMonth(value);
        }

        public static bool IsInAcceptableRange(this DateTime value)
        {
            return (value >= Constants.MinDateTime && value <= Constants.MaxDateTime);
        }
    }
}
