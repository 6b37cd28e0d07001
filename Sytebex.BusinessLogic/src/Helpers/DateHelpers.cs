/*
 * Calendar-month boundary helpers, plus a fixed constant end date returned by GetEndDate.
 */
using System;

namespace Sytebex.BusinessLogic.Helpers {
	public static class DateHelpers {
		public static DateTime FirstDayOfMonth(DateTime dateTime) {
			return new DateTime(dateTime.Year, dateTime.Month, 1);
		}

		public static DateTime LastDayOfMonth(DateTime dateTime) {
			var firstDayOfTheMonth = new DateTime(dateTime.Year, dateTime.Month, 1);
			// Going back a day from the next month's first day handles 28-, 29-, 30- and 31-day
			// months alike.
			return firstDayOfTheMonth.AddMonths(1).AddDays(-1);
		}

		public static DateTime GetEndDate() {
			return new DateTime(2049, 12, 31);
		}
	}
}
