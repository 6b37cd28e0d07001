/*
 * Creates PeriodMonth values keyed by year*100+month and combines or prorates usage and cost
 * readings. For usage, Demand values are combined by maximum and are never scaled, while all other
 * time-of-use types are summed and prorated. Cost is always summed and scaled.
 */
using Sytebex.Data.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytebex.BusinessLogic.Helpers {
	public static class ModelHelpers {
		public static double AggregateUsage(TouType touType, params double[] values) {
			// Demand is a peak reading, so several readings combine by taking the maximum rather
			// than adding. For example, 5, 8 and 3 give 8 for Demand and 16 otherwise.
			return touType == Data.Model.TouType.Demand ? values.Max() : values.Sum();
		}

		public static double ProrateUsage(TouType touType, double value, double ratio) {
			return touType == Data.Model.TouType.Demand ? value : value * ratio;
		}

		public static decimal ProrateCost(decimal value, double ratio) {
			return value * (decimal)ratio;
		}

		public static decimal AggregateCost(TouType touType, params decimal[] values) {
			return values.Sum();
		}

		public static PeriodMonth NewPeriodMonth(DateTime date) {
			var startDate = DateHelpers.FirstDayOfMonth(date);
			var endDate = DateHelpers.LastDayOfMonth(date);
			var year = date.Year;
			var month = date.Month;

			// The Id for a March date is year*100+3, so Ids sort chronologically. Length is the
			// inclusive day count, for example 30 for April.
			return new PeriodMonth {
				Id = year * 100 + month,
				EndDate = endDate,
				StartDate = startDate,
				Month = month,
				Year = year,
				Length = (endDate - startDate).Days + 1
			};
		}

		/// <summary>
		/// This reverses the Id encoding. A remainder outside 1..12 makes the DateTime constructor
		/// throw.
		/// </summary>
		public static PeriodMonth NewPeriodMonth(long id) {
			var year = (int)(id / 100);
			var month = (int)(id % 100);
			var date = new DateTime(year, month, 1);
			var endDate = DateHelpers.LastDayOfMonth(date);

			return new PeriodMonth {
				Id = id,
				EndDate = endDate,
				StartDate = date,
				Month = month,
				Year = year,
				Length = (endDate - date).Days + 1
			};
		}

		public static PeriodMonth NewPeriodMonth(int year, int month) {
			var startDate = new DateTime(year, month, 1);
			var endDate = DateHelpers.LastDayOfMonth(startDate);

			return new PeriodMonth {
				Id = year * 100 + month,
				EndDate = endDate,
				StartDate = startDate,
				Month = month,
				Year = year,
				Length = (endDate - startDate).Days + 1
			};
		}

		public static long GetPeriodMonthId(DateTime date) {
			var year = date.Year;
			var month = date.Month;
			return year * 100 + month;
		}

		/// <summary>
		/// Lists a 12-month year that starts at startingMonth and wraps around. For example, 4
		/// gives 4 through 12, then 1 through 3.
		/// </summary>
		public static IEnumerable<int> GetYearMonths(int startingMonth) {
			for (var month = startingMonth; month <= 12; month++)
				yield return month;

			for (var month = 1; month < startingMonth; month++)
				yield return month;
		}

		public static IEnumerable<PeriodMonth> GetYearPeriodMonths(int startingYear, int startingMonth) {
			for (var month = startingMonth; month <= 12; month++)
				yield return NewPeriodMonth(startingYear, month);

			// Months before startingMonth are placed in the following year, so the sequence stays
			// chronological.
			for (var month = 1; month < startingMonth; month++)
				yield return NewPeriodMonth(startingYear + 1, month);
		}
	}
}
