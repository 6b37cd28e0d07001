/*
 * An immutable calendar difference between two dates, split into years, months, days and
 * time-of-day parts. CompareDates builds it by stepping forward from the earlier date in a fixed
 * phase order: whole years first, then whole months, then whole days, with the remaining time
 * split last.
 */
using System;

namespace Sytebex.BusinessLogic.Helpers {
	public struct DateTimeSpan {
		private readonly int years;
		private readonly int months;
		private readonly int days;
		private readonly int hours;
		private readonly int minutes;
		private readonly int seconds;
		private readonly int milliseconds;

		public DateTimeSpan(int years, int months, int days, int hours, int minutes, int seconds, int milliseconds) {
			this.years = years;
			this.months = months;
			this.days = days;
			this.hours = hours;
			this.minutes = minutes;
			this.seconds = seconds;
			this.milliseconds = milliseconds;
		}

		public int Years {
			get { return years; }
		}

		public int Months {
			get { return months; }
		}

		public int Days {
			get { return days; }
		}

		public int Hours {
			get { return hours; }
		}

		public int Minutes {
			get { return minutes; }
		}

		public int Seconds {
			get { return seconds; }
		}

		public int Milliseconds {
			get { return milliseconds; }
		}

		enum Phase { Years, Months, Days, Done }

		/// <summary>
		/// Argument order does not matter because the dates are swapped. Each unit is counted by
		/// re-adding n+1 units to the phase's base date until that would pass date2. For example,
		/// Jan 31 to Mar 1 in a non-leap year: Jan 31 + 1 month is Feb 28, which fits, and + 2
		/// months is Mar 31, which does not. Then Feb 28 + 1 day is Mar 1, which fits. The result
		/// is 1 month and 1 day.
		/// </summary>
		public static DateTimeSpan CompareDates(DateTime date1, DateTime date2) {
			if (date2 < date1) {
				var sub = date1;
				date1 = date2;
				date2 = sub;
			}

			var current = date1;
			var years = 0;
			var months = 0;
			var days = 0;

			var phase = Phase.Years;
			var span = new DateTimeSpan();

			while (phase != Phase.Done) {
				switch (phase) {
					case Phase.Years:
						if (current.AddYears(years + 1) > date2) {
							phase = Phase.Months;
							current = current.AddYears(years);
						} else {
							years++;
						}
						break;
					case Phase.Months:
						if (current.AddMonths(months + 1) > date2) {
							phase = Phase.Days;
							current = current.AddMonths(months);
						} else {
							months++;
						}
						break;
					case Phase.Days:
						if (current.AddDays(days + 1) > date2) {
							current = current.AddDays(days);
							// The leftover is under one day, so only its Hours, Minutes, Seconds
							// and Milliseconds are kept.
							var timespan = date2 - current;
							span = new DateTimeSpan(years, months, days, timespan.Hours, timespan.Minutes, timespan.Seconds, timespan.Milliseconds);
							phase = Phase.Done;
						} else {
							days++;
						}
						break;
				}
			}

			return span;
		}
	}
}
