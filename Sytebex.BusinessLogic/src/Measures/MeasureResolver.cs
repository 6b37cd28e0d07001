/*
 * Turns a Measure into a list of dated MeasureItem periods (one per bill, calendar month, quarter
 * or year, or one single span) and fills each period's cost and per-TOU multiplier and offset
 * values. It also adds measure costs to a calculated bill. CalculateAllMeasureItems drives the
 * flow: it builds blank items for ManualDirect measures or regression-derived values for
 * ManualRegression measures, copies stored manual items onto the first RepeatItemCount base items,
 * prorates the later items from those base items, and then copies stored manual items onto the
 * later items. Stored items are matched to generated ones by EndDate, and a period's start is
 * taken as the previous item's end plus one day, so item lists are expected in ascending date
 * order. ApplyMeasureCosts is called on its own for each bill, with the measures and their item
 * lists at matching positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Extensions;
using Newtonsoft.Json;



namespace Sytebex.BusinessLogic.Measures
{
	using Tuning = Sytebex.Data.Model.Tuning;

	/// <summary>
	/// Keeps its construction settings and changes only the item lists and bills passed to its
	/// methods.
	/// </summary>
	public class MeasureResolver
	{
		/// <summary>
		/// Weather, display unit, degree-day method and the demand flag are passed unchanged to
		/// each FitlineResolver that GetFitlineRegressionOffset creates.
		/// </summary>
		private List<WeatherDay> _weatherDays;
		/// <summary>
		/// Searched by TouType to get the display unit used for a tuning's fitline.
		/// </summary>
		private List<MeterTouType> _meterTouTypes;
		private Unit _unitConsumption;
		private Unit _unitDemand;
		private Unit _displayUnit;
		private DDCalculationMethod _DDCalculationMethod;
		private bool _MaxDeltaTDemand;



		public MeasureResolver( List<MeterTouType> meterTouTypes, List<WeatherDay> weather, Unit unitConsumption, Unit unitDemand, Unit displayUnit, DDCalculationMethod ddCalculationMethod, bool MaxDeltaTDemand)
		{
			_unitConsumption = unitConsumption;
			_unitDemand = unitDemand;
			_displayUnit = displayUnit;
			_weatherDays = weather;
			_meterTouTypes = meterTouTypes;
			_MaxDeltaTDemand = MaxDeltaTDemand;
			_DDCalculationMethod = ddCalculationMethod;
		}



		#region Manual


		/// <summary>
		/// Returns the period skeleton for the measure, with one blank data entry per given TOU
		/// type in each period and no values set.
		/// </summary>
		public List<MeasureItem> ResolveManual(
			List<TouType> touTypes,
			Measure Measure,
			List<Bill> billList,
			MeasureKind MeasureType
			)

		{

			List<MeasureItem> listMeasureItemReturn = GetEmptyMeasureItems(Measure, touTypes, billList);



			return listMeasureItemReturn;
		}



		#endregion



		#region CalculateAll



		public List<MeasureItem> CalculateAllMeasureItems
			(
			Measure Measure,
			List<Bill> billList,
			List<Tuning> tunings

			)
		{

			// For measure types other than ManualDirect and ManualRegression this list stays
			// empty, and the steps below then find nothing to change.
			List<MeasureItem> listMeasureItemReturn = new List<MeasureItem>();

			if (Measure.MeasureType == MeasureKind.ManualDirect)
			{
				// ManualDirect measures start as empty items, one per period and TOU type, and
				// their values come only from the stored manual items applied below.
				listMeasureItemReturn = GetEmptyMeasureItems(Measure, tunings.Select(x => x.TouType).Distinct().ToList(), billList);
			}
			else if (Measure.MeasureType == MeasureKind.ManualRegression)
			{
				listMeasureItemReturn = GetFitlineRegressionOffset(Measure, billList, tunings);
			}


			// Manual base values must be applied before proration so that the later years are
			// derived from the anchored base values rather than from the calculated ones.
			ApplyManualsToBaseItems(listMeasureItemReturn, Measure);
			// Fills the items after the first RepeatItemCount from the base items; this overwrites
			// whatever those later items held.
			ProrateNextYears(listMeasureItemReturn, Measure);

			// Runs after proration so that stored manual entries for later periods take precedence
			// over the prorated values.
			ApplyManualsToProratedItems(listMeasureItemReturn, Measure);



			return listMeasureItemReturn;

		}



		/// <summary>
		/// Returns the items whose period overlaps the inclusive bill range. For each returned
		/// item, the matching index of measureDays holds its full length in days and the matching
		/// index of intersectDays holds the overlap. Example: an item from Jan 1 to Jan 31 and a
		/// bill from Jan 15 to Feb 14 give measureDays 31 and intersectDays 17.
		/// </summary>
		public IList<MeasureItem> GetIntersectMeasureItems(Measure measure, DateTime billStartDate, DateTime billEndDate,
			List<MeasureItem> measureItemList, out IList<double> measureDays, out IList<double> intersectDays)
		{
			List<MeasureItem> listMeasureItem = new List<MeasureItem>();
			List<DateTime> listMeasureItemStartDate = new List<DateTime>();
			measureDays = new List<double>();
			intersectDays = new List<double>();

			// Start dates are derived rather than stored: the first item starts at the measure
			// start, and each later item starts the day after the previous item's EndDate.
			listMeasureItemStartDate.Add(measure.StartDate);
			for (int i = 0; i < (measureItemList.Count - 1); i++)
			{
				listMeasureItemStartDate.Add(measureItemList[i].EndDate.AddDays(1.0));
			}


			for (int i = 0; i < measureItemList.Count; i++)
			{
				// Skips items that end before the bill starts or that start after the bill ends.
				if (measureItemList[i].EndDate < billStartDate || listMeasureItemStartDate[i] > billEndDate)
				{
					continue;
				}
				else
				{
					listMeasureItem.Add(measureItemList[i]);

					measureDays.Add((measureItemList[i].EndDate.Subtract(listMeasureItemStartDate[i])).TotalDays + 1.0);

					DateTime intersectStartDate = billStartDate >= listMeasureItemStartDate[i] ? billStartDate : listMeasureItemStartDate[i];
					DateTime intersectEndDate = billEndDate <= measureItemList[i].EndDate ? billEndDate : measureItemList[i].EndDate;
					intersectDays.Add((intersectEndDate.Subtract(intersectStartDate)).TotalDays + 1.0);
				}
			}

			return listMeasureItem;

		}




		/// <summary>
		/// Builds the periods of a measure with blank data, one MeasureItemData per TOU type, and
		/// sets only EndDate and Measure. The list of periods depends on TimePeriodKind.
		/// </summary>
		private List<MeasureItem> GetEmptyMeasureItems
			(Measure Measure, List<TouType> touTypes, List<Bill> billList)
		{

			List<MeasureItem> listMeasureItemReturn = new List<MeasureItem>();

			// Billing periods mirror the bills: one item per bill, ending on that bill's EndDate,
			// in the order of billList.
			if (Measure.TimePeriodKind == MeasurePeriodKind.Billing)
			{
				for (int i = 0; i < billList.Count; i++)
				{

					MeasureItem measureItem = new MeasureItem
					{
						Measure = Measure,
						EndDate = billList[i].EndDate
					};

					foreach (TouType touType in touTypes)
					{
						measureItem.MeasureItemsData.Add(new MeasureItemData
						{
							TouType = touType,
							MeasureItem = measureItem
						});
					}


					listMeasureItemReturn.Add(measureItem);
				}
			}
			else if (Measure.TimePeriodKind == MeasurePeriodKind.Other)
			{
				// Other is a single item spanning the whole measure.
				MeasureItem measureItem = new MeasureItem
				{
					Measure = Measure,
					EndDate = Measure.EndDate
				};

				foreach (TouType touType in touTypes)
				{
					measureItem.MeasureItemsData.Add(new MeasureItemData
					{
						TouType = touType,
						MeasureItem = measureItem
					});
				}

				listMeasureItemReturn.Add(measureItem);
			}
			else
			{
				// Calendar periods are built from the period that contains StartDate, and the last
				// one is clipped to the measure end. Example: Monthly, Jan 15 to Mar 10 gives
				// items ending Jan 31, Feb 28 and Mar 10.
				DateTime itemEndDate = GetTimePeriodEndDate(Measure.StartDate, Measure.TimePeriodKind);
				if (itemEndDate > Measure.EndDate)
				{
					itemEndDate = Measure.EndDate;
				}

				while (itemEndDate <= Measure.EndDate)
				{
					MeasureItem measureItem = new MeasureItem
					{
						Measure = Measure,
						EndDate = itemEndDate
					};

					foreach (TouType touType in touTypes)
					{
						measureItem.MeasureItemsData.Add(new MeasureItemData
						{
							TouType = touType,
							MeasureItem = measureItem
						});
					}
					listMeasureItemReturn.Add(measureItem);

					// Reaching the measure end stops the loop; without this check a clipped end
					// date would be added again and again.
					if (itemEndDate == Measure.EndDate)
					{
						break;
					}
					else
					{
						// Periods other than Yearly, Quarterly and Monthly return the date
						// unchanged. A period kind that reaches this branch advances by one day
						// per item.
						itemEndDate = GetTimePeriodEndDate(itemEndDate.AddDays(1.0), Measure.TimePeriodKind);
						if (itemEndDate > Measure.EndDate)
						{
							itemEndDate = Measure.EndDate;
						}
					}
				}
			}


			return listMeasureItemReturn;

		}



		/// <summary>
		/// Returns the last day of the calendar year, quarter or month that contains the date. Any
		/// other period kind returns the date unchanged.
		/// </summary>
		private DateTime GetTimePeriodEndDate(DateTime date, MeasurePeriodKind timePeriodKind)
		{
			DateTime result;
			if (timePeriodKind == MeasurePeriodKind.Yearly)
			{
				var firstDateNextYear = new DateTime(date.Year + 1, 1, 1);
				result = firstDateNextYear.AddDays(-1.0);
			}
			else if (timePeriodKind == MeasurePeriodKind.Quarterly)
			{
				var quarterEndMonth = QuarterEndMonth(date.Month);
				var firstDateNextQuarter = new DateTime(date.Year, quarterEndMonth, 1).AddMonths(1);
				result = firstDateNextQuarter.AddDays(-1.0);
			}
			else if (timePeriodKind == MeasurePeriodKind.Monthly)
			{
				// Building the first day of next month from AddMonths avoids invalid day numbers.
				// Jan 31 moves to Feb 28 or 29, the code takes Feb 1 from that, and one day
				// earlier is Jan 31.
				var firstDateNextMonth = new DateTime(date.AddMonths(1).Year, date.AddMonths(1).Month, 1);
				result = firstDateNextMonth.AddDays(-1.0);
			}
			else
			{
				result = date;
			}


			return result;
		}
		
		/// <summary>
		/// Integer division maps a month to its quarter's last month. Month 5: (12-5)/3 = 2, 4-2 =
		/// 2, 2*3 = 6. Month 12 gives 12 and month 1 gives 3.
		/// </summary>
		private int QuarterEndMonth(int month)
		{
			return ((4 - (12 - month) / 3) * 3);
		}

		/// <summary>
		/// Same mapping as QuarterEndMonth minus two, so month 5 gives 4.
		/// </summary>
		private int QuarterStartMonth(int month)
		{
			return (((4 - (12 - month) / 3) * 3) - 2);
		}


		/// <summary>
		/// For every stored item, looks for a generated base item (index below RepeatItemCount)
		/// with the same EndDate. It copies the anchor flag, Cost, CostNext and the data list when
		/// the stored item is anchored or the measure is ManualDirect.
		/// </summary>
		private void ApplyManualsToBaseItems(List<MeasureItem> measureItems, Measure measure)
		{
			// apply manual anchor changes to base items
			for (int i = 0; i < measure.MeasureItems.Count; i++)
			{
				for (var j = 0; j < measure.RepeatItemCount; j++)
				{
					// The count guard keeps RepeatItemCount values larger than the generated list
					// from indexing past its end.
					if ((j < measureItems.Count) && (measureItems[j].EndDate == measure.MeasureItems[i].EndDate))
					{
						// ManualDirect measures take every stored item's values, whether or not
						// it is anchored. Other measure types take only anchored items.
						if ((measure.MeasureItems[i].ManualAnchor) || (measure.MeasureType == MeasureKind.ManualDirect))
						{
							measureItems[j].ManualAnchor = measure.MeasureItems[i].ManualAnchor;
							measureItems[j].Cost = measure.MeasureItems[i].Cost;
							measureItems[j].CostNext = measure.MeasureItems[i].CostNext;
							measureItems[j].MeasureItemsData.Clear();
							// Replaces the data with a new list that holds the stored item's data
							// entries, so adding to or removing from this list leaves the stored
							// item's list as it was.
							measureItems[j].MeasureItemsData = measure.MeasureItems[i].MeasureItemsData.ToList();
						}
					}
				}
			}
		}
		


		/// <summary>
		/// Same copy rule as ApplyManualsToBaseItems, but applied to the items at or after
		/// RepeatItemCount.
		/// </summary>
		private void ApplyManualsToProratedItems(List<MeasureItem> measureItems, Measure measure)
		{
			// apply manual anchor changes; do not apply base items
			for (int i = 0; i < measure.MeasureItems.Count; i++)
			{
				for (var j = measure.RepeatItemCount; j < measureItems.Count; j++)
				{
					if ((j < measureItems.Count) && (measureItems[j].EndDate == measure.MeasureItems[i].EndDate))
					{
						if ((measure.MeasureItems[i].ManualAnchor)  || (measure.MeasureType == MeasureKind.ManualDirect))
						{
							measureItems[j].ManualAnchor = measure.MeasureItems[i].ManualAnchor;
							measureItems[j].Cost = measure.MeasureItems[i].Cost;
							measureItems[j].CostNext = measure.MeasureItems[i].CostNext;
							measureItems[j].MeasureItemsData.Clear();
							measureItems[j].MeasureItemsData = measure.MeasureItems[i].MeasureItemsData.ToList();
						}
					}
				}
			}
		}
		


		/// <summary>
		/// Shifts one base period by yearDiff years and measures its overlap with the target range.
		/// It returns null when they do not overlap. Otherwise it returns the base period's full
		/// day count, the overlap days, and whether Feb 29 lies inside each range.
		/// </summary>
		private IntersectBaseItem GetIntersectBaseItem(MeasureItem baseItem,
			DateTime baseStart, DateTime baseEnd, double baseDays,
			DateTime measureItemStart, DateTime measureItemEnd, int yearDiff)
		{

			// move baseStart and baseEnd yearDiff years

			DateTime baseStartAdj = (baseStart.Month == 2) && (baseStart.Day == DateTime.DaysInMonth(baseStart.Year, baseStart.Month)) ?
				new DateTime(baseStart.Year + yearDiff, 3, 1).AddDays(-1.0) : baseStart.AddYears(yearDiff);
			
			// A date on the last day of February maps to the last day of February in the target
			// year. Example: Feb 28 2023 shifted by 1 becomes Feb 29 2024, where AddYears would
			// give Feb 28 2024.
			DateTime baseEndAdj = (baseEnd.Month == 2) && (baseEnd.Day == DateTime.DaysInMonth(baseEnd.Year, baseEnd.Month)) ?
				new DateTime(baseEnd.Year + yearDiff, 3, 1).AddDays(-1.0) : baseEnd.AddYears(yearDiff);



			// check for overlap
			if ((measureItemStart <= baseEndAdj) && (baseStartAdj <= measureItemEnd))
			{
				// range of overlap = (maximum of both starts) - (minimum of both ends)
				DateTime overlapStart = measureItemStart > baseStartAdj ? measureItemStart : baseStartAdj;
				DateTime overlapEnd = measureItemEnd < baseEndAdj ? measureItemEnd : baseEndAdj;


				// Both bounds are inclusive, hence the +1: an overlap from Jan 1 to Jan 14 is 14
				// days.
				double overlapDays = (overlapEnd.Subtract(overlapStart)).TotalDays + 1;
				// Checks only Feb 29 of the base end year, and uses the unshifted base dates.
				bool baseHasLeap = DateTime.IsLeapYear(baseEnd.Year) &&
					(new DateTime(baseEnd.Year, 3, 1).AddDays(-1.0) >= baseStart) &&
					(new DateTime(baseEnd.Year, 3, 1).AddDays(-1.0) <= baseEnd);


				// Checks only Feb 29 of the overlap end year, and looks only inside the overlap
				// range.
				bool overlapHasLeap = DateTime.IsLeapYear(overlapEnd.Year) &&
					(new DateTime(overlapEnd.Year, 3, 1).AddDays(-1.0) >= overlapStart) &&
					(new DateTime(overlapEnd.Year, 3, 1).AddDays(-1.0) <= overlapEnd);

				return new IntersectBaseItem(baseItem, baseDays, overlapDays, baseHasLeap, overlapHasLeap);
			}
			else
			{
				return null;
			}
		}



		/// <summary>
		/// Collects every year-shifted copy of the base periods that overlaps the target range.
		/// Base periods are taken from last to first and clipped to the one-year window that ends
		/// at the last base EndDate.
		/// </summary>
		private List<IntersectBaseItem> GetIntersectBaseItems(
			DateTime measureItemStart, DateTime measureItemEndDate,
			List<MeasureItem> baseList, DateTime baseListStartDate)
		{
			List<IntersectBaseItem> retList = new List<IntersectBaseItem>();

			// The window starts one year before the last base EndDate, plus one day. An empty base
			// list falls back to baseListStartDate and leaves the loop with nothing to do.
			DateTime baseStart = baseList.Count > 0 ? baseList[baseList.Count - 1].EndDate.AddYears(-1).AddDays(1.0) : baseListStartDate;
			for (int i = baseList.Count - 1; i >= 0; i--)
			{
				DateTime previousMeasureItemEnd = i > 0 ? baseList[i - 1].EndDate.AddDays(1.0) : baseListStartDate;
				DateTime measureItemStartDate = previousMeasureItemEnd;
				DateTime measureItemEnd = baseList[i].EndDate;
				// Taken before clipping, so per-day rates use the base period's full length even
				// when only part of it lies inside the window.
				double intervalDays = (measureItemEnd.Subtract(measureItemStartDate)).TotalDays + 1;

				if (measureItemStartDate < baseStart)
				{
					measureItemStartDate = baseStart;
				}

				// Tries every year shift that could overlap. Example: a base period from Dec 15
				// 2020 to Jan 14 2021 against the 2022 calendar year tries shifts 1 and 2. These
				// overlap on Jan 1–14 (14 days) and Dec 15–31 (17 days), which together cover the
				// period's 31 days.
				for (int j = measureItemStart.Year - measureItemEnd.Year; j <= measureItemEndDate.Year - measureItemStartDate.Year; j++)
				{
					IntersectBaseItem retIBI = GetIntersectBaseItem(baseList[i], measureItemStartDate, measureItemEnd,
					intervalDays, measureItemStart, measureItemEndDate, j);
					if (retIBI != null)
					{
						retList.Add(retIBI);
					}
				}
			}

			return retList;
		}


		/// <summary>
		/// Splits the target item into one-year slices from measureItemStart, plus a shorter
		/// remainder, and gathers the base overlaps of each slice. Example: Mar 1 2022 to Jun 30
		/// 2023 becomes Mar 1 2022–Feb 28 2023, then Mar 1 2023–Jun 30 2023.
		/// </summary>
		private List<IntersectBaseItem> GetIntersectBaseItems(
			MeasureItem measureItem, DateTime measureItemStart,
			List<MeasureItem> baseList, DateTime baseListStartDate)
		{
			List<IntersectBaseItem> retList = new List<IntersectBaseItem>();

			DateTime start = measureItemStart;

			for (DateTime end = measureItemStart.AddYears(1).AddDays(-1.0); end <= measureItem.EndDate; end = end.AddYears(1))
			{
				retList.AddRange(GetIntersectBaseItems(start, end, baseList, baseListStartDate));
				start = end.AddDays(1.0);
			}

			if (start <= measureItem.EndDate)
			{
				retList.AddRange(GetIntersectBaseItems(start, measureItem.EndDate, baseList, baseListStartDate));
			}

			return retList;
		}



		/// <summary>
		/// Copies one base period's values onto a target period of a different length. Cost and the
		/// multipliers are kept as they are, while CostNext and demand offsets scale by itemDays /
		/// baseDays. SumMax is skipped.
		/// </summary>
		private void ProrateOneItem(MeasureItem baseItem, MeasureItem itemToModify, double baseDays, double itemDays)
		{

			itemToModify.Cost = baseItem.Cost;
			// CostNext is an amount for the whole period, so it scales with length: 310 over a
			// 31-day base becomes 300 over 30 days.
			itemToModify.CostNext = baseItem.CostNext / baseDays * itemDays;

			// itemToModify might include tous not present in baseItem
			List<TouType> baseTouTypeList = baseItem.MeasureItemsData.Select(x => x.TouType).ToList();

			foreach (MeasureItemData from in itemToModify.MeasureItemsData)
			{
				// Target TOU types that the base lacks keep their current values.
				if (!baseTouTypeList.Contains(from.TouType))
				{
					continue;
				}

				foreach (TouPeriod touPeriod in Enum.GetValues(typeof(TouPeriod)))
				{
					if (touPeriod == TouPeriod.SumMax)
					{
						continue;
					}

					double multiplier = baseItem.GetMultiplier(from.TouType, touPeriod);
					// For non-demand types, multiplying the per-day offset back by baseDays gives
					// back the base offset: 310 over 31 days stays 310.
					double perDayOffset = baseItem.GetOffset(from.TouType, touPeriod) / baseDays;

					itemToModify.SetMultiplier(from.TouType, touPeriod, multiplier);

					if (from.TouType == TouType.Demand)
					{
						// It's a demand, prorate as a daily
						itemToModify.SetOffset(from.TouType, touPeriod, perDayOffset * itemDays);
					}
					else
					{
						// It's not a demand, prorate as a percentage
						itemToModify.SetOffset(from.TouType, touPeriod, perDayOffset * baseDays);
					}
				}
			}
		}



		/// <summary>
		/// Combines several overlapping base periods into one target period. Cost, the multipliers
		/// and the non-demand offsets become averages weighted by overlap days. CostNext and demand
		/// offsets become sums of each base's per-day rate times its overlap days. Example: a
		/// 30-day item with Cost 10 over 20 days and Cost 40 over 10 days gets 10*20/30 + 40*10/30
		/// = 20.
		/// </summary>
		private void ProrateOneItem(List<IntersectBaseItem> baseItems, MeasureItem itemToModify, double itemDays)
		{
			double itemCost = 0.0;
			double itemCostNext = 0.0;

			foreach (IntersectBaseItem baseItem in baseItems)
			{
				itemCost += baseItem.baseItem.Cost * baseItem.intersectDays / itemDays;
				itemCostNext += baseItem.baseItem.CostNext / baseItem.baseDays * baseItem.intersectDays;
			}

			itemToModify.Cost = itemCost;
			itemToModify.CostNext = itemCostNext;

			


			// Unlike the single-base overload, a TOU type that no base contains is set to 0 here
			// instead of being left unchanged.
			foreach (MeasureItemData from in itemToModify.MeasureItemsData)
			{
				foreach (TouPeriod touPeriod in Enum.GetValues(typeof(TouPeriod)))
				{
					if (touPeriod == TouPeriod.SumMax)
					{
						continue;
					}

					double newMultiplier = 0.0;
					double newOffset = 0.0;

					foreach (IntersectBaseItem baseItem in baseItems)
					{
						List<TouType> baseTouTypeList = baseItem.baseItem.MeasureItemsData.Select(x => x.TouType).ToList();
						if (!baseTouTypeList.Contains(from.TouType))
						{
							continue;
						}
						newMultiplier += baseItem.baseItem.GetMultiplier(from.TouType, touPeriod) * baseItem.intersectDays / itemDays;
						// Demand offsets are taken as per-day amounts summed over the overlap.
						// Other offsets are weighted by the share of the target's days.
						newOffset += from.TouType == TouType.Demand ?
								baseItem.baseItem.GetOffset(from.TouType, touPeriod) / baseItem.baseDays * baseItem.intersectDays :
								baseItem.baseItem.GetOffset(from.TouType, touPeriod) * baseItem.intersectDays / itemDays;
					}

					itemToModify.SetMultiplier(from.TouType, touPeriod, newMultiplier);
					itemToModify.SetOffset(from.TouType, touPeriod, newOffset);
				}
			}
		}



		/// <summary>
		/// Prorates the later yearly items from the last base year, scaling by the days elapsed in
		/// each calendar year.
		/// </summary>
		private void ProrateNextYearsYearlyBase(MeasureItem baseItem, List<MeasureItem> itemsToModify, DateTime baseStartDate)
		{
			// baseItem may be null if there is only one (partial) year
			if (baseItem == null)
			{
				return;
			}

			// A first year that starts mid-year is measured from baseStartDate. Example: a measure
			// starting Jul 1 2021 gives baseDays 184 for 2021, so a full 2022 item scales CostNext
			// by 365/184.
			DateTime baseItemLocalStartDate = new DateTime(baseItem.EndDate.Year, 1, 1);
			if (baseItemLocalStartDate < baseItem.Measure.StartDate)
			{
				baseItemLocalStartDate = baseStartDate;
			}
			double baseDays = (baseItem.EndDate.Subtract(baseItemLocalStartDate)).TotalDays + 1;

			foreach (MeasureItem measureItem in itemsToModify)
			{
				DateTime measureItemLocalStartDate = new DateTime(measureItem.EndDate.Year, 1, 1);
				// Counting from Jan 1 makes a final item clipped to the measure end (for example
				// Jun 30) get fewer days.
				double measureDays = (measureItem.EndDate.Subtract(measureItemLocalStartDate)).TotalDays + 1;
				ProrateOneItem(baseItem, measureItem, baseDays, measureDays);
			}
		}



		/// <summary>
		/// Each later item takes the latest base item from the same quarter of the year. Items with
		/// no such base quarter keep their values.
		/// </summary>
		private void ProrateNextYearsQuarterlyBase(List<MeasureItem> baseItems, List<MeasureItem> itemsToModify, DateTime baseStartDate)
		{
			if (baseItems.Count == 0)
			{
				return;
			}

			foreach (MeasureItem measureItem in itemsToModify)
			{
				var quarterEndMonth = QuarterEndMonth(measureItem.EndDate.Month);

				// LastOrDefault prefers the most recent base year when the base holds the same
				// quarter more than once.
				var baseItem = (from x in baseItems
								where QuarterEndMonth(x.EndDate.Month) == quarterEndMonth
								select x).LastOrDefault();

				if (baseItem != null)
				{
					// A base quarter that begins before the measure start is measured from
					// baseStartDate, so a partial first quarter is not counted as a full quarter.
					var baseItemLocalStartDate = new DateTime(baseItem.EndDate.Year, QuarterStartMonth(baseItem.EndDate.Month), 1);
					if (baseItemLocalStartDate < baseItem.Measure.StartDate)
					{
						baseItemLocalStartDate = baseStartDate;
					}
					var baseDays = (baseItem.EndDate.Subtract(baseItemLocalStartDate)).TotalDays + 1;

					DateTime measureItemLocalStartDate = new DateTime(measureItem.EndDate.Year, QuarterStartMonth(measureItem.EndDate.Month), 1);
					double measureDays = (measureItem.EndDate.Subtract(measureItemLocalStartDate)).TotalDays + 1;
					ProrateOneItem(baseItem, measureItem, baseDays, measureDays);
				}
			}
		}



		/// <summary>
		/// Same approach as the quarterly version, but matches base items to later items by
		/// calendar month.
		/// </summary>
		private void ProrateNextYearsMonthlyBase(List<MeasureItem> baseItems, List<MeasureItem> itemsToModify, DateTime baseStartDate)
		{
			if (baseItems.Count == 0)
			{
				return;
			}

			foreach (MeasureItem measureItem in itemsToModify)
			{
				var endMonth = measureItem.EndDate.Month;

				var baseItem = (from x in baseItems
								where x.EndDate.Month == endMonth
								select x).LastOrDefault();

				if (baseItem != null)
				{
					var baseItemLocalStartDate = new DateTime(baseItem.EndDate.Year, baseItem.EndDate.Month, 1);
					if (baseItemLocalStartDate < baseItem.Measure.StartDate)
					{
						baseItemLocalStartDate = baseStartDate;
					}
					var baseDays = (baseItem.EndDate.Subtract(baseItemLocalStartDate)).TotalDays + 1;

					DateTime measureItemLocalStartDate = new DateTime(measureItem.EndDate.Year, measureItem.EndDate.Month, 1);
					double measureDays = (measureItem.EndDate.Subtract(measureItemLocalStartDate)).TotalDays + 1;
					ProrateOneItem(baseItem, measureItem, baseDays, measureDays);
				}
			}
		}



		/// <summary>
		/// Billing periods do not line up from year to year, so each later item is built from the
		/// day-weighted, year-shifted overlaps of all base bills.
		/// </summary>
		private void ProrateNextYearsBillBase(List<MeasureItem> baseItems, List<MeasureItem> itemsToModify, DateTime baseStartDate)
		{
			if (baseItems.Count == 0)
			{
				return;
			}

			for (int i = 0; i < itemsToModify.Count; i++)
			{
				// The first later item starts the day after the last base item ends; each later
				// one starts after the previous later item.
				DateTime measureItemStart = i > 0 ? itemsToModify[i - 1].EndDate.AddDays(1.0) : baseItems[baseItems.Count - 1].EndDate.AddDays(1.0);
				DateTime measureItemEndDate = itemsToModify[i].EndDate;
				double measureDays = (measureItemEndDate.Subtract(measureItemStart)).TotalDays + 1;



				List<IntersectBaseItem> intersectBaseItems = GetIntersectBaseItems
				(
					itemsToModify[i], measureItemStart, baseItems, baseStartDate
				);

				ProrateOneItem(intersectBaseItems, itemsToModify[i], measureDays);
			}
		}



		/// <summary>
		/// Treats the first RepeatItemCount items as the base and derives every later item from
		/// them according to the period kind. It does nothing when the count is zero or exceeds the
		/// number of items.
		/// </summary>
		private void ProrateNextYears(List<MeasureItem> measureItems, Measure measure)
		{
			if ((measure.RepeatItemCount > measureItems.Count) || (measure.RepeatItemCount == 0))
			{
				return;
			}

			List<MeasureItem> baseItems = new List<MeasureItem>();
			DateTime baseItemEndDate = measureItems[measure.RepeatItemCount - 1].EndDate;
			DateTime baseItemStartDate = measure.StartDate;

			// Add repeatitemcount items from the end
			for (int i = measure.RepeatItemCount - 1; i >= 0; i--)
			{
				baseItems.Insert(0, measureItems[i]);
				// After each insertion this holds the start of the earliest base item kept so far,
				// and it is later passed on as the base start date.
				baseItemStartDate = i > 0 ? measureItems[i - 1].EndDate.AddDays(1.0) : measure.StartDate;

				// But stop at 365 days
				if ((baseItemEndDate.Subtract(baseItemStartDate).Days) >= 365)
				{
					// The item that reaches 365 days is kept. Example: monthly items from Jan 2021
					// with RepeatItemCount 24 keep Dec 2021 to Dec 2022 (13 items), because Jan 1
					// to Dec 31 2022 is only 364 days.
					break;
				}
			}
			// Every item after the repeat count is rewritten, even when fewer base items were
			// kept.
			List<MeasureItem> itemsToModify = measureItems.Skip(measure.RepeatItemCount).ToList();

			// MeasurePeriodKind.Other has no case here, so its items are not prorated.
			switch (measure.TimePeriodKind)
			{
				case MeasurePeriodKind.Billing:
					ProrateNextYearsBillBase(baseItems, itemsToModify, baseItemStartDate);
					break;

				case MeasurePeriodKind.Monthly:
					ProrateNextYearsMonthlyBase(baseItems, itemsToModify, baseItemStartDate);
					break;

				case MeasurePeriodKind.Quarterly:
					ProrateNextYearsQuarterlyBase(baseItems, itemsToModify, baseItemStartDate);
					break;

				case MeasurePeriodKind.Yearly:
					ProrateNextYearsYearlyBase(baseItems.LastOrDefault(), itemsToModify, baseItemStartDate);
					break;
			}
		}
		#endregion





		#region Calculation




		/// <summary>
		/// Builds one item per period with the fitline change a measure's modifiers cause. For each
		/// non-SumMax tuning, the tuned fitline and the modified fitline are computed per bill,
		/// spread onto the periods, and compared.
		/// </summary>
		private List<MeasureItem> GetFitlineRegressionOffset(Measure Measure, List<Bill> billList, List<Tuning> tunings)
		{

			List<MeasureItem> listMeasureItem = new List<MeasureItem>();

			if (Measure.MeasureType == MeasureKind.ManualDirect)
			{
				return listMeasureItem;
			}

			const bool autoSolve = true;
			FitlineResolver objTuningResolver = new FitlineResolver(_weatherDays, billList, _displayUnit, _DDCalculationMethod, _MaxDeltaTDemand);
			// ManualRegression stores the change as a percentage in the multiplier; other types
			// store an absolute difference in the offset.
			bool fitlineIsPercent = (Measure.MeasureType == MeasureKind.ManualRegression);


			Dictionary<TouType, Dictionary<TouPeriod, double[]>> modifiedTouTypeDictionary =
				new Dictionary<TouType, Dictionary<TouPeriod, double[]>>();

			List<TouType> modifiedTouTypes = new List<TouType>();

			// These blank items provide only the period end dates for proration; new items are
			// created below.
			List<MeasureItem> timeItems = GetEmptyMeasureItems(Measure, tunings.Select(x => x.TouType).Distinct().ToList(), billList);

			foreach (Tuning tuning in tunings.Where(x => x.TouPeriod != TouPeriod.SumMax))
			{
				double[] yVals = new double[billList.Count];


				// The display unit comes from the first meter TOU type with the same TouType as
				// the tuning.
				MeterTouType meterTouType = _meterTouTypes.Where(x => x.TouType == tuning.TouType).FirstOrDefault();
				Unit unit = meterTouType.DisplayUnit;


				// weather normalized value => Y axis
				double[] modifiers = GetModifiers(Measure, tuning);
				// The cooling base-temperature modifier is passed as the modified offset and the
				// heating one as the unmodified offset.
				double modifiedOffset = GetSourceOffset(Measure, tuning, TuningEquationMemberKind.Cooling);
				double unModifiedOffset = GetSourceOffset(Measure, tuning, TuningEquationMemberKind.Heating);

				// get tuned fitline (based on bills) and modified measure fitline
				double[] unModifiedFitline = objTuningResolver.GetFitline(tuning, unit, out yVals, autoSolve);
				double[] modifiedFitline = objTuningResolver.GetModifiedFitline(tuning, unit, modifiers, modifiedOffset, unModifiedOffset);


				// Both fitlines are spread onto the same periods, so their values can be compared
				// index by index.
				double[] unModifiedTimeFitline = ProrateToTimePeriod(unModifiedFitline, billList, Measure, timeItems);
				double[] modifiedTimeFitline = ProrateToTimePeriod(modifiedFitline, billList, Measure, timeItems);


				Dictionary<TouPeriod, double[]> billPeriodFitlineByTouPeriod = new Dictionary<TouPeriod, double[]>();





				List<long> billsExcluded = string.IsNullOrEmpty(tuning.ExcludedBillsJson) ?
					new List<long>() : JsonConvert.DeserializeObject<List<long>>(tuning.ExcludedBillsJson);

				billPeriodFitlineByTouPeriod[tuning.TouPeriod] = new double[modifiedTimeFitline.Length];

				for (int i = 0; i < modifiedTimeFitline.Length; i++)
				{
					double newOffset = 0.0;
					// Example: an unmodified value of 200 and a modified value of 180 give
					// (180-200)/200*100 = -10.
					if (fitlineIsPercent)
					{
						// an unmodified value of 0 yields 0 to avoid dividing by 0
						newOffset = unModifiedTimeFitline[i] == 0.0 ? 0.0 : (modifiedTimeFitline[i] - unModifiedTimeFitline[i]) / unModifiedTimeFitline[i] * 100.0;
					}
					else
					{
						newOffset = modifiedTimeFitline[i] - unModifiedTimeFitline[i];
					}

					billPeriodFitlineByTouPeriod[tuning.TouPeriod][i] = newOffset;
				}


				// The first tuning of a TOU type stores its own per-period dictionary, and later
				// periods are added into it. A second tuning with the same TOU type and period
				// makes Add throw.
				if (!modifiedTouTypeDictionary.ContainsKey(tuning.TouType))
				{
					modifiedTouTypeDictionary.Add(tuning.TouType, billPeriodFitlineByTouPeriod);
				}
				else
				{
					modifiedTouTypeDictionary[tuning.TouType].Add(tuning.TouPeriod, billPeriodFitlineByTouPeriod[tuning.TouPeriod]);
				}
			}

			// Each period item gets one data entry per TOU type, with the value for each TOU
			// period read at the period's index.
			for (int i = 0; i < timeItems.Count; i++)
			{
				MeasureItem measureItem = new MeasureItem
				{
					EndDate = timeItems[i].EndDate,
					Measure = Measure
				};

				foreach (KeyValuePair<TouType, Dictionary<TouPeriod, double[]>> modToutype in modifiedTouTypeDictionary)
				{
					foreach (KeyValuePair<TouPeriod, double[]> billPeriodFitline in modToutype.Value)
					{
						if (!measureItem.MeasureItemsData.Any(x => x.TouType == modToutype.Key))
						{
							measureItem.MeasureItemsData.Add(new MeasureItemData
							{
								MeasureItem = measureItem,
								TouType = modToutype.Key
							});
						}

						if (!modifiedTouTypes.Contains(modToutype.Key))
						{
							// In percent mode the offset is 0 and the percentage goes into the
							// multiplier; in absolute mode the multiplier is 0 and the difference
							// goes into the offset.
							measureItem.SetOffset(modToutype.Key, billPeriodFitline.Key, fitlineIsPercent ? 0 : billPeriodFitline.Value[i]);
							measureItem.SetMultiplier(modToutype.Key, billPeriodFitline.Key, fitlineIsPercent ? billPeriodFitline.Value[i] : 0);
						}

					}
				}

				listMeasureItem.Add(measureItem);
			}




			return listMeasureItem;
		}




		// prorate the billing period fitline data to a time period unit
		private double[] ProrateToTimePeriod(double[] billPeriodFitline, List<Bill> billList, Measure measure, List<MeasureItem> timeItems)
		{
			// For Billing measures the first period starts at the first bill's start date; other
			// kinds start at the measure start.
			DateTime baseDate = measure.TimePeriodKind == MeasurePeriodKind.Billing ?
				billList.Count > 0 ? billList[0].StartDate : measure.StartDate :
				measure.StartDate;

			double[] timeFitline = new double[timeItems.Count];
			// Empty fitline or period input gives an array of zeros, one per period.
			if (billPeriodFitline.Length == 0 || timeItems.Count == 0)
			{
				return timeFitline;
			}

			DateTime startDate = measure.StartDate;
			DateTime endDate = billList.Count > 0 ? billList[0].EndDate : startDate.AddDays(30);

			DateTime timeIntervalStart = measure.StartDate;
			DateTime timeIntervalEnd = timeItems[0].EndDate;

			int timeItemIndex = 0;
			double accumulatedSum = 0.0;

			for (int j = 0; j < billList.Count; j++)
			{
				// The fitline is indexed by bill, so it needs at least one value per bill. Each
				// bill's value is spread evenly over its days.
				double dailyFitline = billPeriodFitline[j] / BillExtensions.GetDays(billList[j]);
				double daysLeft = 0.0;
				startDate = billList[j].StartDate;
				endDate = billList[j].EndDate;


				bool overlap = false;
				do
				{

					// Walks the periods while the bill reaches past them, adding daily value times
					// overlapping days to a running sum.
					if (timeItemIndex < timeItems.Count)
					{
						timeIntervalStart = timeItemIndex > 0 ? timeItems[timeItemIndex - 1].EndDate.AddDays(1.0) : baseDate;
						timeIntervalEnd = timeItems[timeItemIndex].EndDate;

						// True when the bill reaches or passes the end of this period, which means
						// the period is complete.
						overlap = TimePeriodDaysLeft(startDate, endDate, timeIntervalStart, timeIntervalEnd, out daysLeft);
						if (endDate >= timeIntervalStart)
						{
							// A bill whose end equals its start adds nothing and goes to the else
							// branches.
							if (timeIntervalEnd > timeIntervalStart && endDate > startDate)
							{
								if (daysLeft > 0)
								{
									accumulatedSum += dailyFitline * daysLeft;
								}

								// When a period completes, its running sum is stored and the next
								// period begins. A bill spanning Jan 15 to Feb 14 closes January
								// and carries its February days into the next period's sum.
								if (overlap)
								{
									timeFitline[timeItemIndex] = accumulatedSum;
									accumulatedSum = 0.0;

									if (timeItems.Count > timeItemIndex)
									{
										timeItemIndex++;
									}
								}
							}
							else if (timeItemIndex == 0 && timeIntervalEnd <= timeIntervalStart)
							{

								// A zero-length first period is skipped by moving to the next
								// index.
								if ((timeItems.Count - 1) > timeItemIndex)
								{
									timeItemIndex++;
								}
								continue;
							}
							else
							{
								// A zero-length later period, or a bill with equal start and end,
								// ends the walk for this bill.
								break;
							}
						}
					}
				} while (overlap && timeItems.Count > timeItemIndex);
			}

			// Days added after the last completed period are stored in the current one.
			if (timeItemIndex < timeItems.Count)
			{
				timeFitline[timeItemIndex] = accumulatedSum;
			}

			return timeFitline;
		}

		/// <summary>
		/// Counts the inclusive days where range 1 (the bill) overlaps range 2 (the period), or
		/// gives -1 when they do not overlap. Returns true when range 1 reaches or passes the end
		/// of range 2.
		/// </summary>
		private bool TimePeriodDaysLeft(DateTime start1, DateTime end1, DateTime start2, DateTime end2, out double intersectedDayCount)
		{
			bool overlap = false;
			intersectedDayCount = -1;

			// The bill ends before the period starts: no overlap, and the period is not complete.
			if (end1 < start2)
			{
				return false;
			}
			else if (end2 < start1)
			{
				// The period ended before the bill: it counts as complete, with no days added.
				return true;
			}
			else if (start1 <= start2 && end1 >= start2 && end1 <= end2)
			{
				// The bill ends inside the period: Jan 20–Feb 14 against Feb 1–28 gives 14 days.
				// Math.Truncate drops time-of-day fractions.
				intersectedDayCount = (Math.Truncate((end1 - start2).TotalDays)) + 1;
			}
			else if (start1 >= start2 && end1 >= end2 && end2 >= start1)
			{
				// The bill runs past the period end, so the period is complete: Jan 15–Feb 14
				// against Jan 1–31 gives 17 days.
				overlap = true;
				intersectedDayCount = (Math.Truncate((end2 - start1).TotalDays)) + 1;
			}
			else if (start1 >= start2 && end1 <= end2)
			{
				intersectedDayCount = (Math.Truncate((end1 - start1).TotalDays)) + 1;
			}
			else if (start1 <= start2 && end1 >= end2)
			{
				overlap = true;
				intersectedDayCount = (Math.Truncate((end2 - start2).TotalDays)) + 1;
			}

			// A bill that ends on the period's last day also completes the period.
			if (end2 == end1)
			{
				overlap = true;
			}

			return overlap;
		}


		/// <summary>
		/// Returns the base-temperature modifier of the given kind for the tuning's TOU type and
		/// period, or 0 when there is none.
		/// </summary>
		private double GetSourceOffset(Measure measure, Tuning tuning, TuningEquationMemberKind tuningEquationMemberKind)
		{
			return GetTuningDDOffset(measure.MeasureModifierMembers
				.Where(x => x.TouType == tuning.TouType && x.TouPeriod == tuning.TouPeriod).ToList(), tuningEquationMemberKind);
		}

		/// <summary>
		/// Returns one modifier per tuning equation member, in member order, each taken from the
		/// measure modifiers that match the tuning's TOU type and period.
		/// </summary>
		private double[] GetModifiers(Measure measure, Tuning tuning)
		{
			int count = tuning.TuningEquationMembers.Count();
			double[] retModifiers = new double[count];

			for (int i = 0; i < count; i++)
			{
				retModifiers[i] = GetTuningModifier(measure.MeasureModifierMembers
					.Where(x => x.TouType == tuning.TouType && x.TouPeriod == tuning.TouPeriod).ToList(), tuning.TuningEquationMembers[i]);
			}

			return retModifiers;
		}

		/// <summary>
		/// Converts the first modifier matching the member's kind from a percentage to a fraction:
		/// 15 becomes 0.15. Variable members must also match the variable Id. A member without a
		/// match gets 0.
		/// </summary>
		private double GetTuningModifier(List<MeasureModifierMember> modifierList, TuningEquationMember tuningEquationMember)
		{
			double retModifier = 0.0;

			if (tuningEquationMember.TuningEquationMemberKind == TuningEquationMemberKind.Baseload)
			{
				if (modifierList.Any(x => x.MeasureModifierKind == ModifierKind.Baseload))
				{
					retModifier = modifierList
					.Where(x => x.MeasureModifierKind == ModifierKind.Baseload)
					.FirstOrDefault().Value / 100;
				}
			}
			else if (tuningEquationMember.TuningEquationMemberKind == TuningEquationMemberKind.Variable)
			{
				if (modifierList.Any(x => x.MeasureModifierKind == ModifierKind.Variable && x.Variable.Id == tuningEquationMember.Variable.Id))
				{
					retModifier = modifierList.Where(x => x.MeasureModifierKind == ModifierKind.Variable && x.Variable.Id == tuningEquationMember.Variable.Id)
					.FirstOrDefault().Value / 100;
				}
			}
			else if (tuningEquationMember.TuningEquationMemberKind == TuningEquationMemberKind.Heating)
			{
				if (modifierList.Any(x => x.MeasureModifierKind == ModifierKind.Heating))
				{
					retModifier = modifierList
					.Where(x => x.MeasureModifierKind == ModifierKind.Heating)
					.FirstOrDefault().Value / 100;
					return retModifier;
				}
			}
			else if (tuningEquationMember.TuningEquationMemberKind == TuningEquationMemberKind.Cooling)
			{
				if (modifierList.Any(x => x.MeasureModifierKind == ModifierKind.Cooling))
				{
					retModifier = modifierList
					.Where(x => x.MeasureModifierKind == ModifierKind.Cooling)
					.FirstOrDefault().Value / 100;
				}
			}

			return retModifier;
		}


		/// <summary>
		/// Returns the first matching base-temperature value as stored, not divided by 100. Kinds
		/// other than Heating and Cooling give 0.
		/// </summary>
		private double GetTuningDDOffset(List<MeasureModifierMember> modifierList, TuningEquationMemberKind tuningEquationMemberKind)
		{
			double retVal = 0.0;

			if (tuningEquationMemberKind == TuningEquationMemberKind.Heating)
			{
				if (modifierList.Any(x => x.MeasureModifierKind == ModifierKind.BaseTempHaating))
				{
					retVal = modifierList
					.Where(x => x.MeasureModifierKind == ModifierKind.BaseTempHaating)
					.FirstOrDefault().Value;
				}
			}
			else if (tuningEquationMemberKind == TuningEquationMemberKind.Cooling)
			{
				if (modifierList.Any(x => x.MeasureModifierKind == ModifierKind.BaseTempCooling))
				{
					retVal = modifierList
					.Where(x => x.MeasureModifierKind == ModifierKind.BaseTempCooling)
					.FirstOrDefault().Value;
				}
			}

			return retVal;
		}


		/// <summary>
		/// Adds each utility-cost measure's effect to the bill total and sets TotalCost2 to the new
		/// total times target2Multiplier. Each item's Cost is a percentage of the bill's daily cost
		/// over the overlapping days. Its CostNext is a fixed amount spread over the item's days.
		/// </summary>
		public void ApplyMeasureCosts(List<Measure> _measures, List<MeasureItem>[] _measureItems,
			CalculatedBill bill, double? target2Multiplier)
		{
			double cost = bill.TotalCost.ToDouble();
			// The bill range is inclusive, so a bill from Jan 1 to Jan 30 has 30 days.
			double days = (bill.EndDate.Subtract(bill.StartDate)).TotalDays + 1;


			// A bill ending before its start skips all measures but still has its totals rewritten
			// below.
			if (days > 0)
			{
				for (int i = 0; i < _measures.Count(); i++)
				{
					if (!(_measures[i].IsUtilityCost))
					{
						continue;
					}

					IList<double> measureDays;
					IList<double> intersectDays;

					// Recomputed for each measure from the running total, so each measure's
					// percentage applies to the cost that already includes earlier measures.
					// Example: a 30-day bill of 300 with two 10% measures becomes 330, then 363.
					double billDailyCost = cost / days;



					// find all applicable measure items
					IList<MeasureItem> measureItemList = GetIntersectMeasureItems(_measures[i],
						bill.StartDate, bill.EndDate, _measureItems[i], out measureDays, out intersectDays);

					for (int j = 0; j < measureItemList.Count; j++)
					{
						MeasureItem measureItem = measureItemList[j];
						double intentCost = measureItem.Cost / 100.0;
						// CostNext is spread per day over the item: 310 on a 31-day item with a
						// 17-day overlap adds 170.
						double billIntentCost = measureDays[j] > 0 ? (measureItem.CostNext / measureDays[j] * intersectDays[j]) : 0.0;
						double measureCost = (billDailyCost * intersectDays[j]) * intentCost + billIntentCost;

						cost += measureCost;
					}
				}
			}


			// A null multiplier leaves TotalCost2 equal to TotalCost.
			double target2 = target2Multiplier == null ? cost : cost * target2Multiplier.Value;

			bill.TotalCost = cost.ToDecimal();
			bill.TotalCost2 = target2.ToDecimal();
		}


		/// <summary>
		/// Holds one year-shifted overlap between a base period and a target range: the base item,
		/// its full day count, and the days of overlap.
		/// </summary>
		private class IntersectBaseItem
		{
			public MeasureItem baseItem;
			public double baseDays;
			public double intersectDays;

			private bool baseHasLeap;
			private bool intersectHasLeap;

			/// <summary>
			/// One day less when Feb 29 falls inside the base period, as flagged in
			/// GetIntersectBaseItem; intersectDaysNoLeap does the same for the overlap.
			/// </summary>
			public double baseDaysNoLeap
			{
				get
				{
					if (baseHasLeap)
					{
						return baseDays - 1.0;
					}

					return baseDays;
				}
			}

			public double intersectDaysNoLeap
			{
				get
				{
					if (intersectHasLeap)
					{
						return intersectDays - 1.0;
					}

					return intersectDays;
				}
			}


			public IntersectBaseItem(MeasureItem _baseItem, double _baseDays, double _intersectDays, bool _baseHasLeap, bool _intersectHasLeap)
			{
				this.baseItem = _baseItem;
				this.intersectDays = _intersectDays;
				this.baseDays = _baseDays;
				this.baseHasLeap = _baseHasLeap;
				this.intersectHasLeap = _intersectHasLeap;
			}
		}

		#endregion
	}
}
