/*
 * Assigns bills to calendar period months and derives the start date of the first bill in a
 * register. Every function orders bills by EndDate. The period-month path either applies a
 * caller-supplied cutoff day (manual) or infers one from the end days of all bills (automatic). In
 * the automatic path, a lone recalculated bill can then be pulled into line with its neighbours.
 * The start-date path first computes a proposed date, then validates it against the earliest bill,
 * and finally chains it through every bill. Bills are changed in place, and each mutating method
 * returns only the bills it actually changed.
 */
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Globals;
using Sytebex.Data.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytebex.BusinessLogic.Helpers {
	public static class BillRegisterHelpers {

		#region Calculations

		/// <summary>
		/// newCutOffDay is returned unchanged in manual mode; in automatic mode it is the cutoff
		/// inferred from allBills.
		/// </summary>
		public static IList<IBill> CalculatePeriodMonth(IEnumerable<IBill> allBills, IEnumerable<IBill> bills, bool ManualMode, bool startDay, int cutoffDay, out int newCutOffDay) {
			newCutOffDay = cutoffDay;
			return ManualMode
				? CalculatePeriodMonth_Manual(bills, startDay, cutoffDay)
				: CalculatePeriodMonth_Automatic(allBills, bills, out newCutOffDay);
		}

		/// <summary>
		/// Only the bills whose PeriodMonth changes are returned. For example, with cutoffDay 10
		/// and startDay true, a bill ending on the 5th gets Add(-1) from its end-date month, while
		/// one ending on the 12th keeps that month.
		/// </summary>
		private static IList<IBill> CalculatePeriodMonth_Manual(IEnumerable<IBill> bills, bool startDay, int cutoffDay) {
			var result = new List<IBill>();
			foreach (var bill in bills as IBill[] ?? bills.ToArray()) {
				var periodMonth = ModelHelpers.NewPeriodMonth(bill.EndDate);
				if (startDay)
					if (bill.EndDate.Day < cutoffDay)
						periodMonth = periodMonth.Add(-1);
				// With startDay false, the rule is mirrored: for example, with cutoffDay 25, a
				// bill ending on the 28th gets Add(1).
				if (!startDay)
					if (bill.EndDate.Day > cutoffDay)
						periodMonth = periodMonth.Add(1);
				if (bill.PeriodMonth != periodMonth) {
					bill.PeriodMonth = periodMonth;
					result.Add(bill);
				}
			}
			return result;
		}

		private static IList<IBill> CalculatePeriodMonth_Automatic(IEnumerable<IBill> allBills, IEnumerable<IBill> bills, out int newCutOffDay) {
			var billArray = allBills as IBill[] ?? allBills.ToArray();
			// Despite the name, this list is in ascending EndDate order; AdjustPeriodMonth relies
			// on that order to find the previous and next bills.
			var allBillsDesc = billArray.OrderBy(b => b.EndDate).ToList();

			var result = new List<IBill>();
			var days = billArray.Select(b => (double)b.EndDate.Day).ToArray();
			// With two or fewer bills the cutoff is 1. No end day is below 1, so no bill takes the
			// Add(-1) branch.
			newCutOffDay = billArray.Count() > 2 ? GetBillCutOff(days) : 1;

			var billArray2 = bills as IBill[] ?? bills.ToArray();
			foreach (var bill in billArray2) {
				var periodMonth = ModelHelpers.NewPeriodMonth(bill.EndDate);
				if (bill.EndDate.Day < newCutOffDay)
					periodMonth = periodMonth.Add(-1);

				// eliminate bills adrift!
				if (billArray2.Count() == 1 && billArray.Count() >= 6)
					AdjustPeriodMonth(bill, allBillsDesc, ref periodMonth);

				if (bill.PeriodMonth != periodMonth) {
					bill.PeriodMonth = periodMonth;
					result.Add(bill);
				}
			}
			return result;
		}

		/// <summary>
		/// A mean end day strictly between 10 and 20 moves the cutoff away from it. For example,
		/// end days 12, 14, 16 average 14, giving 25; days 16, 17, 18 average 17, giving 5. Any
		/// other mean gives 15.
		/// </summary>
		private static int GetBillCutOff(double[] days) {
			var cutoffDay = 15;
			var averageDays = days.Average();
			if (averageDays > 10 && averageDays < 20)
				cutoffDay = averageDays < 15 ? 25 : 5;
			return cutoffDay;
		}

		private static void AdjustPeriodMonth(IBill bill, IList<IBill> allBills, ref PeriodMonth periodMonth) {
			// IndexOf looks the bill up in allBills. If it is not found (-1) or is the earliest
			// bill (0), nothing is adjusted.
			var l = allBills.IndexOf(bill);
			if (l <= 0)
				return;

			if (l < allBills.Count() - 1) {
				var lNext = allBills[l + 1];
				if (lNext.PeriodMonth != null) {
					// The candidate is replaced by the month before the next bill's period when
					// either (a) that period is not later than the candidate and the next bill
					// ends over 15 days after this one, or (b) that period ends over 31 days past
					// the candidate and the bills end under 45 days apart. Ids compare
					// chronologically because they are year*100+month.
					if (lNext.PeriodMonth.Id <= periodMonth.Id && (lNext.EndDate - bill.EndDate).TotalDays > 15 ||
					(lNext.PeriodMonth.EndDate - periodMonth.EndDate).TotalDays > 31 && (lNext.EndDate - bill.EndDate).TotalDays < 45)
						periodMonth = ModelHelpers.NewPeriodMonth(lNext.PeriodMonth.EndDate.AddMonths(-1));
				}
			}

			// The previous-bill check runs after the next-bill check, so when both match, the
			// month after the previous bill's period wins.
			var lPrevious = allBills[l - 1];
			if (lPrevious.PeriodMonth != null)
				if (periodMonth.Id <= lPrevious.PeriodMonth.Id && (bill.EndDate - lPrevious.EndDate).TotalDays > 15 ||
					(periodMonth.EndDate - lPrevious.PeriodMonth.EndDate).TotalDays > 31 && (bill.EndDate - lPrevious.EndDate).TotalDays < 45)
					periodMonth = ModelHelpers.NewPeriodMonth(lPrevious.PeriodMonth.EndDate.AddMonths(1));
		}

		#endregion CalculatePeriodMonth

		#region FirstBillStartDate

		/// <summary>
		/// With no bills, any value, including null, is valid. Otherwise a value is required, and
		/// it must not fall after the earliest bill's EndDate.
		/// </summary>
		public static bool ValidateFirstBillStartDate(DateTime? firstBillStartDate, IEnumerable<IBill> allBills) {
			var valid = true;
			if (allBills.Count() > 0) {
				var earliestBillEndDate = allBills.OrderBy(x => x.EndDate).ToList()[0].EndDate;
				if (!firstBillStartDate.HasValue || firstBillStartDate.Value > earliestBillEndDate) {
					valid = false;
				}
			}

			return valid;
		}

		public static DateTime? CalculateFirstBillStartDate(IEnumerable<IBill> allBills) {
			DateTime? result;
			if (allBills.Count() > 0) {
				var billsAsc = allBills.OrderBy(x => x.EndDate).ToList();
				var earliestBill = billsAsc[0].StartDate;
				var earliestBill2 = billsAsc[0].EndDate;

				// Out-of-range dates on the earliest bill are clamped to Constants.MinDateTime or
				// MaxDateTime and written back to that bill.
				if (!earliestBill.IsInAcceptableRange()) {
					earliestBill = earliestBill < Constants.MinDateTime ? Constants.MinDateTime : Constants.MaxDateTime;
					billsAsc[0].StartDate = earliestBill;
				}
				if (!earliestBill2.IsInAcceptableRange()) {
					earliestBill2 = earliestBill2 < Constants.MinDateTime ? Constants.MinDateTime : Constants.MaxDateTime;
					billsAsc[0].EndDate = earliestBill2;
				}

				if (billsAsc.Count > 1) {
					// This is the rounded mean inclusive length, in days, of all bills other than
					// the earliest. It decides how far back from the earliest EndDate the start
					// should lie. For example, a mean of 30 with EndDate on the 31st of March
					// gives April 1 minus one month, i.e. March 1. A mean of 60 gives the day
					// after EndDate minus 60 days. A mean above 369 falls through to the earlier
					// of the earliest bill's own dates.
					var averageOfAllOtherBills = Math.Round(billsAsc.Skip(1).Average(x => (x.EndDate.Subtract(x.StartDate).TotalDays + 1)), 0);
					if (averageOfAllOtherBills >= 28 && averageOfAllOtherBills <= 31) result = earliestBill2.AddDays(1).AddMonths(-1);
					else if (averageOfAllOtherBills > 89 && averageOfAllOtherBills <= 91) result = earliestBill2.AddDays(1).AddMonths(-3);
					else if (averageOfAllOtherBills > 360 && averageOfAllOtherBills <= 369) result = earliestBill2.AddDays(1).AddYears(-1);
					else if (averageOfAllOtherBills <= 366) result = earliestBill2.AddDays(1 - averageOfAllOtherBills);
					else result = earliestBill > earliestBill2 ? earliestBill2 : earliestBill;
				} else {
					// A lone bill whose StartDate is after its EndDate, or whose span exceeds 366
					// days, gets a start one month before EndDate plus one day; otherwise its own
					// StartDate is kept.
					if (earliestBill > earliestBill2 || earliestBill2.Subtract(earliestBill).TotalDays > 366)
						result = billsAsc[0].EndDate.AddMonths(-1).AddDays(1);
					else
						result = earliestBill > earliestBill2 ? earliestBill2 : earliestBill;
				}

				if (result != null && !result.Value.IsInAcceptableRange())
					result = result.Value < Constants.MinDateTime ? Constants.MinDateTime : Constants.MaxDateTime;
			} else {
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Each bill after the first is chained to start the day after the previous bill's EndDate.
		/// For example, bills ending Jan 31 and Feb 28 get starts of firstBillStartDate and Feb 1.
		/// </summary>
		public static IList<IBill> ApplyFirstBillStartDate(DateTime? firstBillStartDate, IEnumerable<IBill> allBills) {
			var result = new List<IBill>();
			if (allBills.Count() > 0 && firstBillStartDate.HasValue) {
				var billsAsc = allBills.OrderBy(x => x.EndDate).ToList();
				var startDate = firstBillStartDate.Value;
				foreach (var bill in billsAsc) {
					if (bill.StartDate != startDate) {
						bill.StartDate = startDate;
						result.Add(bill);
					}
					startDate = bill.EndDate.AddDays(1);
				}
			}
			return result;
		}

		#endregion FirstBillStartDate
	}
}
