/*
 * Thin wrappers over UnitConversionHelpers: ConvertTo maps to ConvertToDisplay and ConvertFrom
 * maps to ConvertToDatabase. ToDecimal is an explicit cast, which throws OverflowException for
 * NaN, infinity or values outside decimal's range.
 */
using System;
using System.Text;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Helpers;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class DoubleExtensions
    {
        public static double Convert(this double source, Unit sourceUnit, Unit targetUnit)
        {
            return UnitConversionHelpers.Convert(source, sourceUnit, targetUnit);
        }

        public static double ConvertTo(this double source, Unit unit)
        {
            return UnitConversionHelpers.ConvertToDisplay(source, unit);
        }

        public static double ConvertFrom(this double source, Unit unit)
        {
            return UnitConversionHelpers.ConvertToDatabase(source, unit);
        }

        public static decimal ToDecimal(this double value)
        {
            return (decimal)value;
        }
    }
}
