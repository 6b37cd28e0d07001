/*
 * Converts values between units using a linear multiplier-and-offset model, in which the database
 * value equals the display value times Multiplier plus Offset. It also reads the decimal count
 * from a display format string.
 */
using Sytebex.Data.Model;
using System.Globalization;

namespace Sytebex.BusinessLogic.Helpers {
	public static class UnitConversionHelpers {
		public static double Convert(double value, Unit sourceUnit, Unit targetUnit) {
			// The value goes through the shared base: first value*multiplier+offset in the source
			// unit, then the inverse in the target unit. For example, 5 with source (2, 1) and
			// target (1, 0) gives 11.
			return ((value * sourceUnit.Multiplier) + sourceUnit.Offset - targetUnit.Offset) / targetUnit.Multiplier;
		}

		public static double ConvertToDisplay(this double value, Unit displayUnit) {
			// A null unit, or one with Id 0 and an empty Symbol, leaves the value unchanged. A
			// zero Multiplier yields 0 instead of dividing.
			if (displayUnit == null || displayUnit.Id == 0 && displayUnit.Symbol == string.Empty) return value;
			return displayUnit.Multiplier == 0 ? 0 : (value - displayUnit.Offset) / displayUnit.Multiplier;
		}

		public static double ConvertToDisplay(this double value, double multiplier) {
			return multiplier == 0 ? value : value / multiplier;
		}

		public static double ConvertToDatabase(this double value, Unit displayUnit) {
			// This is the inverse of the Unit overload of ConvertToDisplay; a null unit passes the
			// value through.
			return displayUnit == null ? value : (value * displayUnit.Multiplier) + displayUnit.Offset;
		}

		public static double ConvertToDatabase(this double value, double multiplier) {
			return value * multiplier;
		}

		public static int DisplayFormatDecimals(string displayFormat) {
			var decimals = 2;
			var nds = CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;
			// Counts the run of # and 0 after the format's decimal point placeholder. For example,
			// "#,##0.00" gives 2.
			if (displayFormat.Contains(nds)) {
				{
					decimals = 0;
					var i = displayFormat.IndexOf(nds) + 1;
					while (i < displayFormat.Length) {
						if (displayFormat[i] != '#' && displayFormat[i] != '0')
							break;
						i++;
						decimals++;
					}
				}
			} else if (displayFormat.ToUpper().StartsWith("N") && displayFormat.Length > 1) {
				decimals = int.Parse(displayFormat[1].ToString());
			}

			return decimals;
		}
	}
}
