/*
 * Prices utility bills from configured rate groups: for a bill period it works out sales tax,
 * average consumption and demand prices, power-factor charges, variable charges, fixed monthly and
 * daily charges, and min/max limits on totals. Each public method keeps only the rates whose
 * effective range overlaps the bill, weights each rate's value by the days it shares with the
 * bill, escalates it yearly and sums across groups. Seasonal items are matched to a bill through
 * BillPeriodInYear and GetBillSeasonDays, which map month-and-day seasons onto every calendar year
 * the bill touches. The monthly-minimum checks read the list passed to AssignMonthlyMinimumPrices,
 * which starts as null, so that list has to be assigned before any rate with IsComparedToMin is
 * priced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Extensions;
using System.Windows.Forms;
using Sytebex.BusinessLogic.Scenario;

namespace Sytebex.BusinessLogic
{
	/// <summary>
	/// Bill days are always counted inclusively as (end - start).TotalDays + 1, so Jan 1 to Jan 31
	/// gives 31, and most public methods return zero when that count is not positive.
	/// </summary>
	public class RateResolver
	{
		/// <summary>
		/// Every public pricing method sums the contribution of each group in this list.
		/// </summary>
		private List<RateGroup> rateGroups;
		/// <summary>
		/// Set once in the constructor; it gates the billed-demand work in GetDemandRateValue.
		/// </summary>
		private bool billedDemandIsRelevant;
		private bool isComparedToMonthlyMinimum;
		/// <summary>
		/// Supplies the display units read in the constructor.
		/// </summary>
		private List<MeterTouType> meterTouTypes;
		/// <summary>
		/// Stays null until AssignMonthlyMinimumPrices is called.
		/// </summary>
		private List<MonthlyMinimumItem> monthlyMinimumPrices = null;

		/// <summary>
		/// Demand sizes and charges are converted to and from this unit so tiers and prices use one
		/// scale.
		/// </summary>
		private Unit demandUnit;
		private Unit consumptionUnit;

		public RateResolver(List<RateGroup> _rateGroups, List<MeterTouType> _meterTouTypes)
		{
			rateGroups = _rateGroups;
			meterTouTypes = _meterTouTypes;
			// Both flags are computed once from the lists given here, so later edits to the rate
			// objects do not change them.
			billedDemandIsRelevant = GetBilledDemandRelevance();
			isComparedToMonthlyMinimum = GetIsComparedToMonthlyMinimum();
			// meterTouTypes needs a Consumption and a Demand entry; the first of each sets the
			// unit.
			consumptionUnit = meterTouTypes.FirstOrDefault(x => x.TouType == TouType.Consumption).DisplayUnit;
			demandUnit = meterTouTypes.FirstOrDefault(x => x.TouType == TouType.Demand).DisplayUnit;
		}

		public void AssignMonthlyMinimumPrices(List<MonthlyMinimumItem> _monthlyMinimumPrices)
		{
			monthlyMinimumPrices = _monthlyMinimumPrices;
		}

		public bool BilledDemandIsRelevant
		{
			get { return billedDemandIsRelevant; }
		}

		public bool IsComparedToMonthlyMinimum
		{
			get { return isComparedToMonthlyMinimum; }
		}

		/// <summary>
		/// Returns true on the first complicated rate that has a demand item prorated by days, a
		/// TOU period that checks whether demand is billed, a calculated billed demand with any
		/// minimum or ratchet switched on, or power-factor option 1 with Calc2 active, which is the
		/// case PowerFactorDemandAdjustment applies. Simple rates never make billed demand
		/// relevant.
		/// </summary>
		private bool GetBilledDemandRelevance()
		{
			foreach (RateGroup rg in rateGroups)
			{
				foreach (Rate r in rg.Rates)
				{
					if (r.IsComplicated)
					{
						foreach (RateDemandItem rdi in r.RateDemandItems)
						{
							if (rdi.IsProratedByDays)
							{
								return true;
							}

							foreach (RateDemandTOUPeriod rdtp in rdi.RateDemandTOUPeriods)
							{
								if (rdtp.CheckIfDemandIsBilled
									|| (rdtp.BilledDemandIsCalculated && (rdtp.ConsiderCurrMonthRatchet || rdtp.ConsiderMinDemand || rdtp.ConsiderMinOfContract || rdtp.Ratchet1Active || rdtp.Ratchet2Active)))
								{
									return true;
								}
							}
						}

						if (r.RatePowerFactorItem != null && r.RatePowerFactorItem.PFOption == 1 && r.RatePowerFactorItem.Opt2Calc2Active)
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// True when any rate in any group, whatever its dates, is compared to the monthly minimum.
		/// </summary>
		private bool GetIsComparedToMonthlyMinimum()
		{
			foreach (RateGroup rg in rateGroups)
			{
				foreach (Rate r in rg.Rates)
				{
					if (r.IsComparedToMin)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns the sum over groups of a day-weighted average tax.
		/// </summary>
		public double GetSalesTax(DateTime startDate, DateTime endDate)
		{
			double salesTax = 0;
			double totalBillDays = (endDate - startDate).TotalDays + 1;

			if (totalBillDays <= 0)
			{
				return salesTax;
			}

			foreach (RateGroup rg in rateGroups)
			{
				Rate[] rates = rg.Rates.Where(x => x.EffectiveDate <= endDate && x.EffectiveTo >= startDate).OrderBy(x => x.EffectiveDate).ToArray();
				double totalSalesTaxMultipliedByDays = 0;
				double weightedSalesTax = 0;

				foreach (Rate r in rates)
				{
					double rateSalesTax = r.SalesTax;

					// Values above 1 are read as percents, so 8.25 becomes 0.0825 while 0.0825 is
					// kept as it is.
					if (rateSalesTax > 1)
					{
						rateSalesTax /= 100.0;
					}

					double rateBillDays = GetBillRateIntersectDays(startDate, endDate, r);

					if (rateBillDays > 0)
					{
						totalSalesTaxMultipliedByDays += rateSalesTax * rateBillDays;
					}
				}

				// Dividing by the whole bill length makes days covered by no rate count as zero
				// tax. Example: a 30-day bill with 0.05 for 10 days and 0.08 for 20 days gives
				// (0.5 + 1.6) / 30 = 0.07.
				weightedSalesTax = totalSalesTaxMultipliedByDays / totalBillDays;
				salesTax += weightedSalesTax;
			}

			return salesTax;
		}

		/// <summary>
		/// Fills the tiers in charge order until usage runs out and returns the average price per
		/// consumption unit. With tierSizesUnit 1 every tier size is per unit of demand; with 2
		/// only charges whose SizeUnit is 0 are. A tier of size zero or one that reaches past the
		/// usage takes the rest. Example: usage 1500 with 1000 at 0.10 then 0.08 gives 100 + 40 =
		/// 140, and 140 / 1500 is about 0.0933.
		/// </summary>
		private double CalcTieredConsumptionRate(double billUsage, double demand, int tierSizesUnit, RateConsumptionCharge[] rateCharges)
		{
			double rateValue = 0;
			double billUsage1 = 0;
			int numCharges = rateCharges.Count();

			for (int j = 0; j < numCharges; j++)
			{
				double chargeSize = rateCharges[j].SizeValue.ConvertTo(consumptionUnit);

				if (tierSizesUnit == 1 || (tierSizesUnit == 2 && rateCharges[j].SizeUnit == 0))
				{
					chargeSize = chargeSize.ConvertFrom(demandUnit) * demand;
				}

				if (chargeSize > 0 && billUsage > billUsage1 + chargeSize)
				{
					rateValue += chargeSize * rateCharges[j].ChargeValue.ConvertFrom(consumptionUnit);
					billUsage1 += chargeSize;
				}
				else
				{
					rateValue += (billUsage - billUsage1) * rateCharges[j].ChargeValue.ConvertFrom(consumptionUnit);
					break;
				}
			}

			// Zero usage leaves the average price at 0.
			if (billUsage != 0)
			{
				rateValue /= billUsage;
			}

			return rateValue;
		}

		/// <summary>
		/// Thresholds are usage blocks, each priced by its own charge steps matched by threshold
		/// number. A threshold value of 0 covers whatever usage is left, and a charge size of 0
		/// fills to the end of its threshold.
		/// </summary>
		private double CalcConsumptionRateWithThresholds(double billUsage, double demand, RateConsumptionThreshold[] thresholds, RateConsumptionCharge[] rateCharges)
		{
			double rateValue = 0;
			double billUsage1 = 0;
			double thresholdsSum = 0;

			for (int i = 0; i < thresholds.Count(); i++)
			{
				RateConsumptionCharge[] charges = rateCharges.Where(x => x.Threshold == thresholds[i].ThresholdNumber).OrderBy(x => x.ChargeNumber).ToArray();
				double thresholdValue = thresholds[i].ThresholdValue.ConvertTo(consumptionUnit);

				// With ThresholdUnit 0 the threshold is an amount per unit of demand and is
				// multiplied by the demand.
				if (thresholds[i].ThresholdUnit == 0)
				{
					thresholdValue = thresholdValue.ConvertFrom(demandUnit) * demand;
				}

				if (thresholdValue == 0)
				{
					thresholdValue = billUsage - thresholdsSum;
				}

				for (int j = 0; j < charges.Count(); j++)
				{
					double chargeSize = charges[j].SizeValue.ConvertTo(consumptionUnit);

					// With ThresholdUnit 1 it is the charge sizes that are scaled by demand.
					if (thresholds[i].ThresholdUnit == 1)
					{
						chargeSize = chargeSize.ConvertFrom(demandUnit) * demand;
					}

					if (chargeSize == 0)
					{
						chargeSize = thresholdsSum + thresholdValue - billUsage1;
					}

					// The step ends at whichever comes first: the usage, the end of this charge or
					// the end of the threshold. Example: usage 800, threshold 500 with 300 at 0.1
					// and a 0-size charge at 0.2, then a 0 threshold at 0.15 gives 30 + 40 + 45 =
					// 115, so 115 / 800 = 0.14375.
					double rangeSize = Math.Min(billUsage, Math.Min(billUsage1 + chargeSize, thresholdsSum + thresholdValue)) - billUsage1;
					rateValue += rangeSize * charges[j].ChargeValue.ConvertFrom(consumptionUnit);
					billUsage1 += rangeSize;

					if (billUsage1 >= thresholdsSum + thresholdValue || billUsage1 >= billUsage)
					{
						break;
					}
				}

				thresholdsSum += thresholdValue;

				if (billUsage1 >= billUsage)
				{
					break;
				}
			}

			if (billUsage != 0)
			{
				rateValue /= billUsage;
			}

			return rateValue;
		}

		/// <summary>
		/// Prefers the billed demand of the calculated bill, then its metered demand, then 0.
		/// </summary>
		private double GetCalculatedBilledDemand(TouPeriod touPeriod, CalculatedBill calculatedBill)
		{
			double demandValue = calculatedBill.GetUsage(TouType.BilledDemand, touPeriod) ?? calculatedBill.GetUsage(TouType.Demand, touPeriod) ?? 0;
			return demandValue.ConvertTo(demandUnit);
		}

		private double GetMeteredDemand(TouPeriod touPeriod, Bill sourceBill)
		{
			double demandValue = sourceBill.GetUsage(TouType.Demand, touPeriod) ?? 0.0;
			return  demandValue.ConvertTo(demandUnit);
		}

		/// <summary>
		/// Returns the average price per consumption unit for one TOU period, summed over groups.
		/// With no rate groups the bill's own cost divided by its usage is used, or 0 when usage is
		/// not positive.
		/// </summary>
		public double GetConsumptionRateValue(TouPeriod touPeriod, double billUsage, Bill sourceBill, CalculatedBill calculatedBill)
		{
			DateTime startDate = sourceBill.StartDate;
			DateTime endDate = sourceBill.EndDate;

			double totalBillDays = (endDate - startDate).TotalDays + 1;

			if (totalBillDays <= 0)
			{
				return 0;
			}

			double rateValue = 0;

			if (rateGroups.Count < 1)
			{
				double touUsage = sourceBill.GetUsage(TouType.Consumption, touPeriod).GetValueOrDefault().ConvertTo(consumptionUnit);
				decimal touCost = sourceBill.GetCost(TouType.Consumption, touPeriod).GetValueOrDefault();

				if (touUsage > 0)
				{
					rateValue = touCost.ToDouble() / touUsage;
				}
			}
			else
			{
				foreach (RateGroup rg in rateGroups)
				{
					Rate[] rates = rg.Rates.Where(x => x.EffectiveDate <= endDate && x.EffectiveTo >= startDate).OrderBy(x => x.EffectiveDate).ToArray();
					double rateValue1 = 0;

					foreach (Rate r in rates)
					{
						double rateValue2 = 0;
						double rateBillDays = GetBillRateIntersectDays(startDate, endDate, r);

						if (r.IsComplicated)
						{
							double rateValue3 = 0;
							// With StraddleSeasonsAction 0, every seasonal item touching the bill
							// is kept and later weighted by its days; with 1, only the season that
							// contains the bill end date is kept.
							RateConsumptionItem[] consumptionItems = r.RateConsumptionItems.Where(x => 
							{
								if (x.IsSeasonal)
								{
									if (r.StraddleSeasonsAction == 0 && GetBillSeasonDays(startDate, endDate, x.EffectiveFrom, x.EffectiveTo, r) > 0)
									{
										return true;
									}
									else if (r.StraddleSeasonsAction == 1 && GetBillSeasonDays(endDate, endDate, x.EffectiveFrom, x.EffectiveTo, r) == 1)
									{
										return true;
									}
								}
								else
								{
									return true;
								}

								return false;
							}).OrderBy(x => x.EffectiveFrom.DayOfYear).ToArray();

							foreach (RateConsumptionItem rci in consumptionItems)
							{
								double rateCharge = 0;

								// Rate TOU periods are stored zero-based, so a stored 0 matches
								// the TouPeriod whose value is 1.
								RateConsumptionTOUPeriod rateTOUPeriod = rci.RateConsumptionTOUPeriods.Where(x => x.TOUPeriod + 1 == (int)touPeriod).FirstOrDefault();

								if (rateTOUPeriod != null)
								{
									RateConsumptionCharge[] rateCharges = rateTOUPeriod.RateConsumptionCharges.OrderBy(x => x.ChargeNumber).ToArray();

									if (rateCharges.Count() > 0)
									{
										TouPeriod demandTOUPeriod = rateTOUPeriod.DemandTOUperiod;

										// A demand TOU period that is not set defaults to OnPeak.
										if ((int)demandTOUPeriod <= 0)
										{
											demandTOUPeriod = TouPeriod.OnPeak;
										}

										// Denominator 1 scales tier sizes by the calculated billed
										// demand; any other value uses metered demand from the
										// source bill.
										double demand = rateTOUPeriod.Denominator == 1 ? GetCalculatedBilledDemand(demandTOUPeriod, calculatedBill) : GetMeteredDemand(demandTOUPeriod, sourceBill);

										if (rateTOUPeriod.HasThresholds)
										{
											RateConsumptionThreshold[] thresholds = rateTOUPeriod.RateConsumptionThresholds.OrderBy(x => x.ThresholdNumber).ToArray();
											// Usage is rounded to a unit's display decimals before
											// the block pricing.
											rateCharge = CalcConsumptionRateWithThresholds(Math.Round(billUsage, demandUnit.DisplayFormatDecimals()), 
												demand, thresholds, rateCharges);
										}
										else if (rateTOUPeriod.HasTiers)
										{
											rateCharge = CalcTieredConsumptionRate(Math.Round(billUsage, consumptionUnit.DisplayFormatDecimals()), 
												demand, rateTOUPeriod.TierSizesUnit, rateCharges);
										}
										else
										{
											// Without thresholds or tiers, the first charge by
											// ChargeNumber is a flat price.
											rateCharge = rateCharges[0].ChargeValue.ConvertFrom(consumptionUnit);
										}
									}
								}

								DateTime start;
								DateTime end;

								// Escalation is counted up to the end of the item's season window
								// inside the bill, not always the bill end.
								GetStartEndDates(sourceBill, r, rci.IsSeasonal, rci.EffectiveFrom, rci.EffectiveTo, out start, out end);
								rateCharge = EscalateValue(r, rateCharge, start, end);
								double rateBillDays1 = totalBillDays;

								// Straddling seasonal items count only their season days; every
								// other item counts the whole bill.
								if (rci.IsSeasonal && rci.StraddleSeasonsAction == 0)
								{
									rateBillDays1 = GetBillSeasonDays(startDate, endDate, rci.EffectiveFrom, rci.EffectiveTo, r);
								}

								rateValue3 += rateCharge * rateBillDays1;
							}

							// Dividing by bill days turns the season-weighted sum back into an
							// average price.
							rateValue2 = rateValue3 / totalBillDays;
						}
						else
						{
							rateValue2 = EscalateValue(r, r.UsageRate.ConvertFrom(consumptionUnit), startDate, endDate);
						}

						// The rate's price is scaled by its share of bill days, so two rates
						// splitting a 30-day bill 10 and 20 days contribute 1/3 and 2/3.
						if (rateBillDays > 0)
						{
							rateValue2 = rateValue2 * rateBillDays / totalBillDays;
						}

						if (r.IsComparedToMin)
						{
							rateValue2 = CheckConsumptionRateWithMonthlyMinimumPrice(rateValue2, sourceBill.EndDate);
						}

						// The group's min/max limits apply to each rate's share on its own, before
						// the shares are added.
						rateValue2 = CheckConsumptionRateWithMinMaxValues(rg, rateValue2, sourceBill.StartDate, sourceBill.EndDate);
						rateValue1 += rateValue2;
					}

					rateValue += rateValue1;
				}
			}

			return rateValue;
		}

		/// <summary>
		/// Returns null when no overlapping complicated rate has a power-factor item; otherwise the
		/// sum of escalated, day-weighted charges. Rates before the first qualifying one add
		/// nothing.
		/// </summary>
		public decimal? GetPowerFactorCharge(Bill sourceBill, CalculatedBill calculatedBill, TouPeriod touPeriod, double kWh, double kW, double kVA, double kVAr)
		{
			DateTime startDate = sourceBill.StartDate;
			DateTime endDate = sourceBill.EndDate;
			// Power factor is clamped to the range 0 to 1.
			double pF = Math.Max(Math.Min(sourceBill.GetUsage(TouType.PF, touPeriod).GetValueOrDefault(), 1), 0);
			decimal powerFactorCost = calculatedBill.GetCost(TouType.PF, touPeriod).GetValueOrDefault();
			// Bill total without any power-factor cost already on it. The table cyrirelharges a
			// share of this total.
			double totalCost = (double)(calculatedBill.TotalCost - powerFactorCost);
			decimal? amount = default(decimal?);

			foreach (RateGroup rg in rateGroups)
			{
				Rate[] rates = rg.Rates.Where(x => x.EffectiveDate <= endDate && x.EffectiveTo >= startDate).OrderBy(x => x.EffectiveDate).ToArray();

				foreach (Rate r in rates)
				{
					double rateCost = 0;
					double rateBillDays = GetBillRateIntersectDays(startDate, endDate, r);
					double billingDays = (endDate - startDate).TotalDays + 1;

					if (billingDays <= 0)
					{
						break;
					}

					if (r.IsComplicated && r.RatePowerFactorItem != null)
					{
						if (!amount.HasValue)
						{
							amount = decimal.Zero;
						}

						RatePowerFactorItem powerFactorItem = r.RatePowerFactorItem;

						if (powerFactorItem.PFOption == 0)
						{
							// Option 0 charges per kWh for the gap to a target: target 0.9, pF
							// 0.85, kWh 10000 and factor 0.01 give 0.05 × 10000 × 0.01 = 5.
							rateCost = (powerFactorItem.Opt1Value1 - pF) * kWh * powerFactorItem.Opt1Value2;
						}
						else if ((powerFactorItem.Opt2Cond1Active && pF < powerFactorItem.Opt2Cond1Value) ||
								 (powerFactorItem.Opt2Cond2Active && kVAr > powerFactorItem.Opt2Cond2Value * kW) ||
								 powerFactorItem.Opt2Cond3Active)
						{
							if (!powerFactorItem.Opt2Calc3Active)
							{
								// The penalty is the largest of up to four candidates, with
								// inactive ones counted as 0. Example for the fourth: kVAr 600,
								// ratio 0.5 and kW 1000 leave 100 excess kVAr, which is multiplied
								// by its price.
								if (powerFactorItem.Opt2Calc1Active)
								{
									double calc1 = powerFactorItem.Opt2Calc1Value1Active ? powerFactorItem.Opt2Calc1Value1d1 * powerFactorItem.Opt2Calc1Value1d2 * kVA : 0;
									double calc2 = powerFactorItem.Opt2Calc1Value2Active ? powerFactorItem.Opt2Calc1Value2d1 * powerFactorItem.Opt2Calc1Value2d2 * kW : 0;
									double calc3 = powerFactorItem.Opt2Calc1Value3Active ? powerFactorItem.Opt2Calc1Value3 * kVAr : 0;
									double calc4 = powerFactorItem.Opt2Calc1Value4Active && kVAr > powerFactorItem.Opt2Calc1Value4d2 * kW ? powerFactorItem.Opt2Calc1Value4d1 * (kVAr - powerFactorItem.Opt2Calc1Value4d2 * kW) : 0;
									rateCost = (new double[] { calc1, calc2, calc3, calc4 }).Max();
								}
							}
							else
							{
								// The table is searched by pF or by kVAr; the first row whose
								// range from Value2 up to Value1 holds the value sets the
								// percentage. Value3 0.02 charges 0.02 / 0.98, about 2.04%, of the
								// total.
								double searchValue = 0;

								if (powerFactorItem.IndependedVariable == 0)
								{
									searchValue = pF;
								}
								else
								{
									searchValue = kVAr;
								}

								foreach (RatePowerFactorCharge powerFactorCharge in powerFactorItem.RatePowerFactorCharges)
								{
									if (searchValue <= powerFactorCharge.Value1 && searchValue >= powerFactorCharge.Value2)
									{
										rateCost = powerFactorCharge.Value3 / (1 - powerFactorCharge.Value3) * totalCost;
										break;
									}
								}

							}
						}
					}

					// Each rate's charge is weighted by the share of bill days it covers, then
					// escalated before it is added.
					rateCost *= (rateBillDays / billingDays);

					if (amount.HasValue)
					{
						amount = (amount + (EscalateValue(r, rateCost, startDate, endDate).ToDecimal()));
					}
				}
			}

			return amount;
		}

		/// <summary>
		/// Returns a multiplier for demand: 1 plus each adjusting rate's change from 1, weighted by
		/// its days.
		/// </summary>
		private double PowerFactorDemandAdjustment(Bill sourceBill, TouPeriod touPeriod, double? meteredDemand = default(double?))
		{
			DateTime startDate = sourceBill.StartDate;
			DateTime endDate = sourceBill.EndDate;
			// A passed meteredDemand is used as it is; otherwise the bill's billed demand, then
			// its demand, is converted to the demand unit.
			double billDemand = meteredDemand ?? (sourceBill.GetUsage(TouType.BilledDemand, touPeriod) ?? sourceBill.GetUsage(TouType.Demand, touPeriod).GetValueOrDefault()).ConvertTo(demandUnit);
			double pF = Math.Max(Math.Min(sourceBill.GetUsage(TouType.PF, touPeriod).GetValueOrDefault(), 1), 0);
			double paPercent = 0;

			foreach (RateGroup rg in rateGroups)
			{
				Rate[] rates = rg.Rates.Where(x => x.EffectiveDate <= endDate && x.EffectiveTo >= startDate).OrderBy(x => x.EffectiveDate).ToArray();

				foreach (Rate r in rates)
				{
					double rateValue = 0;
					double rateBillDays = GetBillRateIntersectDays(startDate, endDate, r);
					double billingDays = (endDate - startDate).TotalDays + 1;

					if (billingDays <= 0)
					{
						break;
					}

					RatePowerFactorItem powerFactorItem = r.RatePowerFactorItem;

					if (powerFactorItem == null)
					{
						// A rate without a power-factor item leaves its days unadjusted; later
						// rates are still scanned.
						continue;
					}

					if (r.IsComplicated && powerFactorItem.PFOption == 1)
					{
						// With kVA = kW / pF, kVAr = sqrt(kVA² - kW²), so 100 kW at 0.8 gives 125
						// kVA and 75 kVAr.
						double kVAr = Math.Sqrt(Math.Pow(billDemand / pF, 2) - Math.Pow(billDemand, 2));

						if ((powerFactorItem.Opt2Cond1Active && pF < powerFactorItem.Opt2Cond1Value) ||
							(powerFactorItem.Opt2Cond2Active && kVAr > powerFactorItem.Opt2Cond2Value * billDemand) ||
							powerFactorItem.Opt2Cond3Active)
						{
							if (powerFactorItem.Opt2Calc2Active && !powerFactorItem.Opt2Calc3Active)
							{
								double calc2 = powerFactorItem.Opt2Calc2Value1;

								// PenaltyOption 1 always adjusts; otherwise demand is adjusted
								// only when pF is below the target, by target / pF, for example
								// 0.9 / 0.8 = 1.125.
								if (powerFactorItem.PenaltyOption == 1 || pF < powerFactorItem.Opt2Calc2Value1)
								{
									rateValue = calc2 / pF;
								}
							}
						}
					}

					// Each adjusting rate adds its change from 1 for its share of the days, so
					// the days of other rates keep a multiplier of 1.
					paPercent += (rateValue == 0 ? 0 : rateValue - 1) * rateBillDays / billingDays;
				}
			}

			// The changes are added to 1, so with no adjustment multiplying the demand leaves it
			// unchanged.
			paPercent += 1;

			// Example: 1.125 applying for 20 of 30 days adds 0.125 × 20 / 30, about 0.083, giving
			// about 1.083.
			return paPercent;
		}

		/// <summary>
		/// Prices demand in up to five tiers and returns the average per unit. A size of 0 makes
		/// that tier take all the remaining demand, and the fifth tier has no size. Example: 150
		/// with 100 at 10 and an open second tier at 8 gives 1000 + 400 = 1400, and 1400 / 150 is
		/// about 9.33.
		/// </summary>
		private double CalcTieredDemandRate(double demand, RateDemandTOUPeriod rateTOUPeriod)
		{
			double rateValue = 0;
			double touDemand = demand;
			double chargeSize = rateTOUPeriod.Size1 > 0 ? rateTOUPeriod.Size1.ConvertTo(demandUnit) : touDemand;
			rateValue = (touDemand >= chargeSize ? chargeSize : touDemand) * rateTOUPeriod.Charge1.ConvertFrom(demandUnit);
			touDemand -= chargeSize;

			if (touDemand > 0)
			{
				chargeSize = rateTOUPeriod.Size2 > 0 ? rateTOUPeriod.Size2.ConvertTo(demandUnit) : touDemand;
				rateValue += (touDemand >= chargeSize ? chargeSize : touDemand) * rateTOUPeriod.Charge2.ConvertFrom(demandUnit);
				touDemand -= chargeSize;
			}

			if (touDemand > 0)
			{
				chargeSize = rateTOUPeriod.Size3 > 0 ? rateTOUPeriod.Size3.ConvertTo(demandUnit) : touDemand;
				rateValue += (touDemand >= chargeSize ? chargeSize : touDemand) * rateTOUPeriod.Charge3.ConvertFrom(demandUnit);
				touDemand -= chargeSize;
			}

			if (touDemand > 0)
			{
				chargeSize = rateTOUPeriod.Size4 > 0 ? rateTOUPeriod.Size4.ConvertTo(demandUnit) : touDemand;
				rateValue += (touDemand >= chargeSize ? chargeSize : touDemand) * rateTOUPeriod.Charge4.ConvertFrom(demandUnit);
				touDemand -= chargeSize;
			}

			if (touDemand > 0)
			{
				rateValue += touDemand * rateTOUPeriod.Charge5.ConvertFrom(demandUnit);
			}

			// A demand of 0 makes this 0 / 0, which is NaN; GetDemandRateValue checks for that.
			rateValue /= demand;

			return rateValue;
		}

		/// <summary>
		/// Finds the highest raw demand among bills whose end date falls in a month-and-day ratchet
		/// window, converted to the demand unit.
		/// </summary>
		private double GetHighestDemand(Bill sourceBill, TouPeriod touPeriod, DateTime ratchedStart, DateTime ratchedEnd, IList<Bill> sourceBills)
		{
			if (sourceBills.Count == 0)
			{
				return 0;
			}

			double demandValue = 0;
			// The window is placed in the year of the day before the bill starts and moved back a
			// year where it would end after the bill.
			int year = sourceBill.StartDate.AddDays(-1).Year;
			ratchedStart = new DateTime(year, ratchedStart.Month, ratchedStart.Day);
			ratchedEnd = new DateTime(year, ratchedEnd.Month, ratchedEnd.Day);
			if (ratchedStart > sourceBill.EndDate)
			{
				ratchedStart = ratchedStart.AddYears(-1);
			}
			if (ratchedEnd > sourceBill.EndDate)
			{
				ratchedEnd = ratchedEnd.AddYears(-1);
			}

			DateTime lastYearStart = new DateTime();
			DateTime lastYearEnd = new DateTime();

			// A window that still wraps the year end is searched as two ranges. Example: a Nov 1
			// to Feb 28 window for a December 2023 bill searches Nov 1 to Dec 31 2023 and Jan 1 to
			// Feb 28 2023.
			if (ratchedStart > ratchedEnd)
			{
				lastYearStart = sourceBill.EndDate.AddYears(-1).AddDays(1);
				lastYearEnd = ratchedEnd;
				ratchedEnd = sourceBill.EndDate;
			}

			foreach (Bill b in sourceBills.Where(x => (x.EndDate <= ratchedEnd && x.EndDate >= ratchedStart) || (x.EndDate <= lastYearEnd && x.EndDate >= lastYearStart)))
			{
				double touUsage = b.GetUsage(TouType.Demand, touPeriod).GetValueOrDefault();

				if (touUsage > demandValue)
				{
					demandValue = touUsage;
				}
			}

			return demandValue.ConvertTo(demandUnit);
		}

		/// <summary>
		/// Finds the highest demand over pastMonths whole calendar months ending with the month
		/// before the bill's end month. Example: a bill ending Mar 15 2024 with 12 months searches
		/// Mar 1 2023 to Feb 29 2024; 0 months matches no bill and gives 0.
		/// </summary>
		private double GetHighestDemand(Bill sourceBill, TouPeriod touPeriod, int pastMonths, IList<Bill> sourceBills)
		{
			if (sourceBills.Count == 0)
			{
				return 0;
			}

			double demandValue = 0;
			int year = sourceBill.EndDate.AddMonths(-1).Year;
			int month = sourceBill.EndDate.AddMonths(-1).Month;
			DateTime ratchedEnd = new DateTime(year, month, DateTime.DaysInMonth(year, month));
			DateTime ratchedStart = new DateTime(year, month, 1).AddMonths((pastMonths - 1) * -1);

			foreach (Bill b in sourceBills.Where(x => x.EndDate <= ratchedEnd && x.EndDate >= ratchedStart))
			{
				double touUsage = b.GetUsage(TouType.Demand, touPeriod).GetValueOrDefault();

				if (touUsage > demandValue)
				{
					demandValue = touUsage;
				}
			}

			return demandValue.ConvertTo(demandUnit);
		}

		/// <summary>
		/// Works out the billed demand for one rate TOU period, from metered demand after credit,
		/// threshold, power-factor adjustment, minimums, ratchets and proration by days.
		/// </summary>
		private double CalculateBilledDemand(Bill sourceBill, RateDemandTOUPeriod rateDemandTOU, double meteredDemand, IList<Bill> sourceBills)
		{
			// A stored TOU period of 0 means SumMax.
			TouPeriod touPeriod = rateDemandTOU.TOUPeriod == 0 ? TouPeriod.SumMax : (TouPeriod)rateDemandTOU.TOUPeriod;

			if (rateDemandTOU.RateDemandItem.HasCredit && rateDemandTOU.ApplyDemandCredit)
			{
				meteredDemand -= sourceBill.Meter.DemandCredit;
			}

			// Demand at or below the billed-if threshold is not billed and returns 0 before any
			// adjustment.
			if (rateDemandTOU.CheckIfDemandIsBilled && meteredDemand <= rateDemandTOU.BilledIfGreaterThen.ConvertTo(demandUnit))
			{
				return 0;
			}

			double billDemand = meteredDemand * PowerFactorDemandAdjustment(sourceBill, touPeriod, meteredDemand);
			double billedDemand = billDemand;

			// When billed demand is calculated, it becomes the largest enabled floor, and the
			// adjusted demand counts only through the current-month ratchet. Example: contract 500
			// at 60% gives 300, and 80% of a past high of 400 gives 320, so 320 is billed.
			if (rateDemandTOU.BilledDemandIsCalculated)
			{
				double minDemand = 0;
				if (rateDemandTOU.ConsiderMinDemand)
				{
					minDemand = rateDemandTOU.MinDemandAmount.ConvertTo(demandUnit);
				}

				if (rateDemandTOU.RateDemandItem.ContractUsed && rateDemandTOU.ConsiderMinOfContract)
				{
					double contractMinDemand = sourceBill.Meter.ContractDemand * rateDemandTOU.MinOfContractAmount / 100;
					minDemand = Math.Max(minDemand, contractMinDemand);
				}

				if (rateDemandTOU.ConsiderCurrMonthRatchet)
				{
					double currMonthMinDemand = billDemand * rateDemandTOU.CurrMonthRatchetAmount / 100;
					minDemand = Math.Max(minDemand, currMonthMinDemand);
				}

				if (sourceBills != null && sourceBills.Count > 0)
				{
					if (rateDemandTOU.RateDemandItem.HasRatchets && rateDemandTOU.Ratchet1Active)
					{
						double highestDemthisYear1 = 0;

						if (rateDemandTOU.Ratchet1PeriodType == 0)
						{
							highestDemthisYear1 = GetHighestDemand(sourceBill, touPeriod, rateDemandTOU.Ratchet1NumOfMonths, sourceBills);
						}
						else
						{
							// The date-window ratchets cast their From and To values, so both must
							// be set when that period type is chosen.
							highestDemthisYear1 = GetHighestDemand(sourceBill, touPeriod, (DateTime)rateDemandTOU.Ratchet1From, (DateTime)rateDemandTOU.Ratchet1To, sourceBills);
						}

						double ratchet1MinDemand = highestDemthisYear1 * rateDemandTOU.Ratchet1Amount / 100;
						minDemand = Math.Max(minDemand, ratchet1MinDemand);
					}

					if (rateDemandTOU.RateDemandItem.HasRatchets && rateDemandTOU.Ratchet2Active)
					{
						double highestDemthisYear2 = 0;

						if (rateDemandTOU.Ratchet2PeriodType == 0)
						{
							highestDemthisYear2 = GetHighestDemand(sourceBill, touPeriod, rateDemandTOU.Ratchet2NumOfMonths, sourceBills);
						}
						else
						{
							highestDemthisYear2 = GetHighestDemand(sourceBill, touPeriod, (DateTime)rateDemandTOU.Ratchet2From, (DateTime)rateDemandTOU.Ratchet2To, sourceBills);
						}

						double ratchet2MinDemand = highestDemthisYear2 * rateDemandTOU.Ratchet2Amount / 100;
						minDemand = Math.Max(minDemand, ratchet2MinDemand);
					}
				}

				billedDemand = minDemand;
			}

			if (rateDemandTOU.RateDemandItem.IsProratedByDays)
			{
				DateTime billStartDate = sourceBill.StartDate;
				DateTime billEndDate = sourceBill.EndDate;
				double totalBillDays = (billEndDate - billStartDate).TotalDays + 1;
                double proratedByDays = rateDemandTOU.RateDemandItem.ProratedByDays ?? 0;

				// A proration basis that is not positive bills 0.
				if (proratedByDays <= 0)
				{
					return 0;
				}

				// Example: a 31-day bill on a 30-day basis multiplies billed demand by 31 / 30.
				billedDemand *= totalBillDays / proratedByDays;
			}

			return billedDemand;
		}

		/// <summary>
		/// Outputs the average metered-demand price, the largest billed demand found and its
		/// average price, each summed over rates and groups. All three stay 0 for zero demand or a
		/// bill period that is not positive.
		/// </summary>
		public void GetDemandRateValue(Bill sourceBill, TouPeriod touPeriod, double meteredDemand, out double demandRate, out double billedDemand, out double billedDemandRate, IList<Bill> sourceBills = null)
		{
			demandRate = 0;
			billedDemand = 0;
			billedDemandRate = 0;
			DateTime billStartDate = sourceBill.StartDate, billEndDate = sourceBill.EndDate;

			double totalBillDays = (billEndDate - billStartDate).TotalDays + 1;

			if (totalBillDays <= 0
			  || meteredDemand == 0)
			{
				return;
			}

			foreach (RateGroup rg in rateGroups)
			{
				Rate[] rates = rg.Rates.Where(x => x.EffectiveDate <= billEndDate && x.EffectiveTo >= billStartDate).OrderBy(x => x.EffectiveDate).ToArray();

				for (int i = 0; i < rates.Count(); i++)
				{
					Rate r = rates[i];

					bool rateIsRelevant = false;
					double rateValue = 0;
					double rateDays = GetBillRateIntersectDays(billStartDate, billEndDate, r);

					if (r.IsComplicated)
					{
						// Seasonal demand items are selected the same way as consumption items.
						RateDemandItem[] demandItems = r.RateDemandItems.Where(x =>
						{
							if (x.IsSeasonal)
							{
								if ((r.StraddleSeasonsAction == 0 && GetBillSeasonDays(billStartDate, billEndDate, x.EffectiveFrom, x.EffectiveTo, r) > 0)
									|| (r.StraddleSeasonsAction == 1 && GetBillSeasonDays(billEndDate, billEndDate, x.EffectiveFrom, x.EffectiveTo, r) == 1))
								{
									return true;
								}
							}
							else
							{
								return true;
							}
							return false;
						}).OrderBy(x => x.EffectiveFrom.DayOfYear).ToArray();


						foreach (RateDemandItem rdi in demandItems)
						{
							double rateDemandValue = 0;
							double rateDemandValue1 = 0;
							double billedDemand1 = 0;

							// An item's row matches the requested period, and a stored 0 also
							// matches SumMax.
							RateDemandTOUPeriod rateTOUPeriod = rdi.RateDemandTOUPeriods.Where(x => x.TOUPeriod == (int)touPeriod
								|| (x.TOUPeriod == 0 && touPeriod == TouPeriod.SumMax)).FirstOrDefault();

							if (rateTOUPeriod != null)
							{
								rateIsRelevant = true;

								// Billed demand and its price are computed only when the
								// constructor found a rate that needs them.
								if (BilledDemandIsRelevant)
								{
									billedDemand1 = CalculateBilledDemand(sourceBill, rateTOUPeriod, meteredDemand, sourceBills);
									rateDemandValue1 = CalcTieredDemandRate(Math.Round(billedDemand1, demandUnit.DisplayFormatDecimals()), rateTOUPeriod);
								}

								rateDemandValue = CalcTieredDemandRate(Math.Round(meteredDemand, demandUnit.DisplayFormatDecimals()), rateTOUPeriod);
								DateTime start;
								DateTime end;
								GetStartEndDates(sourceBill, r, rdi.IsSeasonal, rdi.EffectiveFrom, rdi.EffectiveTo, out start, out end);

								double rateBillDays = totalBillDays;

								if (rdi.IsSeasonal && rdi.StraddleSeasonsAction == 0)
								{
									rateBillDays = GetBillSeasonDays(billStartDate, billEndDate, rdi.EffectiveFrom, rdi.EffectiveTo, r);
								}

								rateDemandValue = EscalateValue(r, rateDemandValue, start, end);
								double itemValue = rateDemandValue * rateBillDays / totalBillDays;

								if (rateDays > 0)
								{
									// Each item is scaled once by the share of bill days the rate
									// covers.
									itemValue *= rateDays / totalBillDays;
								}

								rateValue += itemValue;

								if (BilledDemandIsRelevant)
								{
									// The billed-demand price is escalated like the metered-demand
									// price, which it falls back to when billed demand is zero.
									rateDemandValue1 = double.IsNaN(rateDemandValue1) ? rateDemandValue : EscalateValue(r, rateDemandValue1, start, end);
									rateDemandValue1 *= rateBillDays / totalBillDays;

									if (rateDays > 0)
									{
										rateDemandValue1 *= rateDays / totalBillDays;
									}

									billedDemandRate += rateDemandValue1;
									billedDemand = Math.Max(billedDemand, billedDemand1);
								}
							}
							else if ((rdi.OnPeakActive && (touPeriod == TouPeriod.OnPeak))
								  || (rdi.OffPeakActive && (touPeriod == TouPeriod.OffPeak))
								  || (rdi.PartPeakActive && (touPeriod == TouPeriod.PartPeak))
								  || (rdi.SuperOffPeakActive && (touPeriod == TouPeriod.SuperOffPeak))
								  || (rdi.SuperOnPeakActive && (touPeriod == TouPeriod.SuperOnPeak))
								  || (rdi.HasTOUandMaxDemand && (touPeriod == TouPeriod.SumMax)))
							{
								rateIsRelevant = true;
							}
						}
					}
					else if (touPeriod != TouPeriod.SumMax)
					{
						rateIsRelevant = true;
						rateValue = EscalateValue(r, r.DemandRate.ConvertFrom(demandUnit), billStartDate, billEndDate);

						if (rateDays > 0)
						{
							rateValue *= rateDays / totalBillDays;
						}
					}

					// The monthly minimum is applied whether or not the rate priced this period.
					if (r.IsComparedToMin)
					{
						rateValue = CheckDemandRateWithMonthlyMinimumPrice(rateValue, sourceBill.EndDate);
					}

					if (rateIsRelevant)
					{
						rateValue = CheckDemandRateWithMinMaxValues(rg, rateValue, billStartDate, billEndDate);
					}

					demandRate += rateValue;
				}
			}
		}

		/// <summary>
		/// Returns the day-weighted average of a variable charge over the bill. Each value holds
		/// from the day after the previous value's end date until its own end date, and the first
		/// one starts at the bill start. Example: Jan 1 to 30 with 2 until Jan 10 and 3 until Feb
		/// 28 gives (20 + 60) / 30, about 2.67.
		/// </summary>
		public double GetVariableChargeRate(CalculatedBill calculatedBill, VariableCharge varCharge, Unit displayUnit)
		{
			DateTime billStart = calculatedBill.StartDate;
			DateTime billEnd = calculatedBill.EndDate;
			double totalBillDays = (billEnd - billStart).TotalDays + 1;
			double totalValue = 0;

			if (totalBillDays <= 0)
			{
				return 0;
			}

			// Values ending before the bill are dropped; bill days after the last end date add
			// nothing but still count in the divisor.
			VariableChargeValue[] clValues = varCharge.VariableChargeValues.Where(x => x.EndDate >= billStart).OrderBy(x => x.EndDate).ToArray();

			for (int i = 0; i < clValues.Length; i++)
			{
				DateTime clStartOriginal;

				if (i == 0)
				{
					clStartOriginal = billStart;
				}
				else
				{
					clStartOriginal = clValues[i - 1].EndDate.AddDays(1);
				}

				DateTime clEndOriginal = clValues[i].EndDate;
				DateTime clStartAdjusted = clStartOriginal > billStart ? clStartOriginal : billStart;
				DateTime clEndAdjusted = clEndOriginal > billEnd ? billEnd : clEndOriginal;
				double rangeDays = clEndAdjusted >= clStartAdjusted ? (clEndAdjusted - clStartAdjusted).TotalDays + 1 : 0;

				if (rangeDays > 0)
				{
					// A null displayUnit uses the stored value without conversion.
					totalValue += (displayUnit == null ? clValues[i].Value : clValues[i].Value.ConvertFrom(displayUnit)) * rangeDays;
				}
			}

			totalValue /= totalBillDays;

			return totalValue;
		}

		/// <summary>
		/// Flattens every group's variable charges into a new list, in group order.
		/// </summary>
		public IList<VariableCharge> AllVariableCharges()
		{
			List<VariableCharge> charges = new List<VariableCharge>();

			foreach (RateGroup rg in rateGroups)
			{
				foreach (VariableCharge vc in rg.VariableCharges)
				{
					charges.Add(vc);
				}
			}

			return charges;
		}

		private double CheckConsumptionRateWithMonthlyMinimumPrice(double rateValue, DateTime billEndDate)
		{
			double newRateValue = rateValue;
			// The minimum is found by exact match on the bill end date; without a match the rate
			// is unchanged.
			MonthlyMinimumItem mmp = monthlyMinimumPrices.Find(x => x.EndDate == billEndDate);

			if (mmp != null)
			{
				newRateValue = Math.Max(mmp.PricingMinimumUsage, newRateValue);
			}

			return newRateValue;
		}

		private double CheckDemandRateWithMonthlyMinimumPrice(double rateValue, DateTime billEndDate)
		{
			double newRateValue = rateValue;
			MonthlyMinimumItem mmp = monthlyMinimumPrices.Find(x => x.EndDate == billEndDate);

			if (mmp != null)
			{
				newRateValue = Math.Max(mmp.PricingMinimumDemand, newRateValue);
			}

			return newRateValue;
		}

		/// <summary>
		/// Clamps a consumption price with the min and max of the seasonal items that apply to the
		/// bill. A bound of 0 means none, and items apply in season order, so a later item's bound
		/// can override an earlier one.
		/// </summary>
		private double CheckConsumptionRateWithMinMaxValues(RateGroup rateGroup, double rateValue, DateTime billStartDate, DateTime billEndDate)
		{
			double newRateValue = rateValue;
			Rate[] rates = rateGroup.Rates.Where(x => x.EffectiveDate <= billEndDate && x.EffectiveTo >= billStartDate).OrderBy(x => x.EffectiveDate).ToArray();

			for (int i = 0; i < rates.Count(); i++)
			{
				Rate r = rates[i];

				if (r.IsComplicated)
				{
					DateTime testBillStart;
					// This choice makes straddle action 0 use every season touching the bill and
					// other actions only the season holding the end date.
					if (r.StraddleSeasonsAction == 0) //bill days belongs to old Season
					{
						testBillStart = billStartDate;
					}
					else
					{ //bill days belongs to new Season
						testBillStart = billEndDate;
					}

					RateMaxMinMonthlyItem[] maxMinMonthlyItems = r.RateMaxMinMonthlyItems.Where(x => GetBillSeasonDays(testBillStart, billEndDate, x.EffectiveFrom, x.EffectiveTo, r) >= 1).OrderBy(x => x.SeasonNum).ToList().ToArray();

					foreach (RateMaxMinMonthlyItem mmItem in maxMinMonthlyItems)
					{
						double minConsumption = mmItem.MinConsumption.ConvertTo(consumptionUnit);
						double maxConsumption = mmItem.MaxConsumption.ConvertTo(consumptionUnit);

						if (minConsumption > 0)
						{
							newRateValue = Math.Max(newRateValue, minConsumption);
						}

						if (maxConsumption > 0)
						{
							newRateValue = Math.Min(newRateValue, maxConsumption);
						}
					}
				}
			}
			return newRateValue;
		}

		/// <summary>
		/// Same clamping as for consumption, using the items' demand bounds in the demand unit.
		/// </summary>
		private double CheckDemandRateWithMinMaxValues(RateGroup rateGroup, double rateValue, DateTime billStartDate, DateTime billEndDate)
		{
			double newRateValue = rateValue;
			Rate[] rates = rateGroup.Rates.Where(x => x.EffectiveDate <= billEndDate && x.EffectiveTo >= billStartDate).OrderBy(x => x.EffectiveDate).ToArray();

			for (int i = 0; i < rates.Count(); i++)
			{
				Rate r = rates[i];

				if (r.IsComplicated)
				{
					DateTime testBillStart;
					if (r.StraddleSeasonsAction == 0) //bill days belongs to old season
					{
						testBillStart = billStartDate;
					}
					else
					{ //bill days belongs to new season
						testBillStart = billEndDate;
					}

					RateMaxMinMonthlyItem[] maxMinMonthlyItems = r.RateMaxMinMonthlyItems.Where(x => GetBillSeasonDays(testBillStart, billEndDate, x.EffectiveFrom, x.EffectiveTo, r) >= 1).OrderBy(x => x.SeasonNum).ToList().ToArray();

					foreach (RateMaxMinMonthlyItem mmItem in maxMinMonthlyItems)
					{
						double minDemand = mmItem.MinDemand.ConvertTo(demandUnit);
						double maxDemand = mmItem.MaxDemand.ConvertTo(demandUnit);

						if (minDemand > 0)
						{
							newRateValue = Math.Max(newRateValue, minDemand);
						}

						if (maxDemand > 0)
						{
							newRateValue = Math.Min(newRateValue, maxDemand);
						}
					}
				}
			}
			return newRateValue;
		}

		/// <summary>
		/// Adds each overlapping rate's daily charges per season day and its monthly charge,
		/// prorated where needed, then escalates each rate's total.
		/// </summary>
		public decimal GetMonthlyDailyCharges(DateTime billStartDate, DateTime billEndDate)
		{
			double totalBillDays = (billEndDate - billStartDate).TotalDays + 1;

			if (totalBillDays <= 0)
			{
				return decimal.Zero;
			}

			// The bill length is compared with the days of its end month to decide whether a
			// monthly charge is prorated.
			int daysInMonth = DateTime.DaysInMonth(billEndDate.Year, billEndDate.Month);

			decimal charges;
			charges = new decimal();
			foreach (RateGroup rg in rateGroups)
			{
				Rate[] rates = rg.Rates.Where(x => x.EffectiveDate <= billEndDate && x.EffectiveTo >= billStartDate).OrderBy(x => x.EffectiveDate).ToArray();

				for (int i = 0; i < rates.Count(); i++)
				{
					Rate r = rates[i];
					double charge = 0;

					if (r.IsComplicated)
					{
						DateTime testBillStart;
						if (r.StraddleSeasonsAction == 0) //bill days belongs to old season
						{
							testBillStart = billStartDate;
						}
						else
						{ //bill days belongs to new season
							testBillStart = billEndDate;
						}

						List<RateMaxMinMonthlyItem> maxMinMonthlyItem = (from item in r.RateMaxMinMonthlyItems
																		 where GetBillSeasonDays(testBillStart, billEndDate, item.EffectiveFrom, item.EffectiveTo, r) >= 1
																		 orderby item.SeasonNum
																		 select item).ToList();

						bool hasMonthlyDeviation = false;
						double monthlyAmount = maxMinMonthlyItem.Count > 0 ? maxMinMonthlyItem[0].MonthlyCharge : 0;

						foreach (RateMaxMinMonthlyItem mmItem in maxMinMonthlyItem)
						{
							double seasonDays = GetBillSeasonDays(billStartDate, billEndDate, mmItem.EffectiveFrom, mmItem.EffectiveTo, r);
							charge += seasonDays * mmItem.DailyCharge;

							// Seasons touching the bill that carry different monthly charges mark
							// a deviation.
							if (mmItem.MonthlyCharge != monthlyAmount)
							{
								hasMonthlyDeviation = true;
							}
						}

						// With equal monthly charges, only the season holding the end date is
						// kept, so the monthly charge is counted once and not once per season.
						if(r.StraddleSeasonsAction == 0 && !hasMonthlyDeviation)
						{
							maxMinMonthlyItem = (from item in r.RateMaxMinMonthlyItems
												 where GetBillSeasonDays(billEndDate, billEndDate, item.EffectiveFrom, item.EffectiveTo, r) >= 1
												 orderby item.SeasonNum
												 select item).ToList();
						}

						foreach (RateMaxMinMonthlyItem mmItem in maxMinMonthlyItem)
						{
							bool prorateMonthlyCharge = r.StraddleSeasonsAction == 0 && maxMinMonthlyItem.Count > 1;

							// Prorates when seasons with different charges remain, or when the
							// rate prorates and the bill length differs from the month by more
							// than the allowed deviation: 35 days in a 31-day month with deviation
							// 3 differ by 4 and are prorated.
							if (prorateMonthlyCharge ||
								(r.ProrateMonthlyCharge && Math.Abs(totalBillDays - daysInMonth) > r.BillPeriodDeviation))
							{
								charge += ProrateMonthlyCharge(mmItem.MonthlyCharge, billStartDate, billEndDate, mmItem.EffectiveFrom, mmItem.EffectiveTo, r.EffectiveDate, r.EffectiveTo);
							}
							else
							{
								charge += mmItem.MonthlyCharge;
							}
						}
					}
					else
					{
						if (r.ProrateMonthlyCharge && Math.Abs(totalBillDays - daysInMonth) > r.BillPeriodDeviation)
						{
							charge = ProrateMonthlyCharge(r.MonthlyCharge, billStartDate, billEndDate, r.EffectiveDate, r.EffectiveTo, r.EffectiveDate, r.EffectiveTo);
						}
						else
						{
							charge = r.MonthlyCharge;
						}
					}

					charge = EscalateValue(r, charge, billStartDate, billEndDate);
					charges += charge.ToDecimal();
				}
			}

			return charges;
		}

		/// <summary>
		/// Splits the bill into its clipped part in each calendar year and charges whole months in
		/// full and partial months by their share of days. Example: Jan 20 to Feb 19 2024 gives
		/// 12/31 plus 19/29 of the charge. A bill whose end is not after its start returns 0.
		/// </summary>
		private double ProrateMonthlyCharge(double monthlyCharge, DateTime billStartDate, DateTime billEndDate, 
			DateTime seasonStart, DateTime seasonEnd, DateTime rateStart, DateTime rateEnd)
		{
			double prorationAmount = 0;

			if (billEndDate <= billStartDate)
			{
				return prorationAmount;
			}

			for (int year = billStartDate.Year; year <= billEndDate.Year; year++)
			{
				PeriodDates res = BillPeriodInYear(year, billStartDate, billEndDate, seasonStart, seasonEnd, rateStart, rateEnd);
				DateTime yearBillStart = res.StartDate;
				DateTime yearBillEnd = res.EndDate;

				if (yearBillEnd >= yearBillStart)
				{
					int months = ((yearBillEnd.Year * 12) + yearBillEnd.Month) - ((yearBillStart.Year * 12) + yearBillStart.Month);

					for (int i = 0; i <= months; i++)
					{
						int start = (i == 0) ? yearBillStart.Day : 1;
						int monthDays = DateTime.DaysInMonth(yearBillStart.AddMonths(i).Year, yearBillStart.AddMonths(i).Month);
						int end = (yearBillStart.AddMonths(i).Month == yearBillEnd.Month) ? yearBillEnd.Day : monthDays;

						if (start == 1 && end == monthDays)
						{
							prorationAmount += monthlyCharge;
						}
						else
						{
							prorationAmount += monthlyCharge * (end - start + 1) / monthDays;
						}
					}
				}
			}

			return prorationAmount;
		}

		/// <summary>
		/// Clamps a total bill cost with the MinTotalBill and MaxTotalBill of the applying seasonal
		/// items, working in double and returning decimal.
		/// </summary>
		public decimal CheckTotalCostsWithMinMaxValues(decimal costValue, DateTime billStartDate, DateTime billEndDate)
		{
			double newCostValue = costValue.ToDouble();
			foreach (RateGroup rg in rateGroups)
			{
				Rate[] rates = rg.Rates.Where(x => x.EffectiveDate <= billEndDate && x.EffectiveTo >= billStartDate).OrderBy(x => x.EffectiveDate).ToArray();

				for (int i = 0; i < rates.Count(); i++)
				{
					Rate r = rates[i];

					if (r.IsComplicated)
					{
						DateTime testBillStart;
						if (r.StraddleSeasonsAction == 0) //bill days belongs to old season
						{
							testBillStart = billStartDate;
						}
						else
						{ //bill days belongs to new season
							testBillStart = billEndDate;
						}

						RateMaxMinMonthlyItem[] maxMinMonthlyItems = r.RateMaxMinMonthlyItems.Where(x => GetBillSeasonDays(testBillStart, billEndDate, x.EffectiveFrom, x.EffectiveTo, r) >= 1).OrderBy(x => x.SeasonNum).ToList().ToArray();

						foreach (RateMaxMinMonthlyItem mmItem in maxMinMonthlyItems)
						{
							if (mmItem.MinTotalBill > 0)
							{
								newCostValue = Math.Max(newCostValue, mmItem.MinTotalBill);
							}

							if (mmItem.MaxTotalBill > 0)
							{
								newCostValue = Math.Min(newCostValue, mmItem.MaxTotalBill);
							}
						}
					}
				}
			}
			return newCostValue.ToDecimal();
		}

		/// <summary>
		/// Sets the escalation window for an item: seasonal items under straddle action 0 get their
		/// season's part of the bill, and everything else gets the whole bill.
		/// </summary>
		private void GetStartEndDates(Bill bill, Rate rate, bool itemIsSeasonal, DateTime itemEffectiveFrom, DateTime itemEffectiveTo, out DateTime _startDate, out DateTime _endDate)
		{
			int billYear = bill.StartDate.Year;
			DateTime billStartDate = bill.StartDate;
			DateTime billEndDate = bill.EndDate;
			DateTime seasonStartDate = itemEffectiveFrom;
			DateTime seasonEndDate = itemEffectiveTo;
			PeriodDates res = BillPeriodInYear(billYear, billStartDate, billEndDate, seasonStartDate, seasonEndDate, rate?.EffectiveDate, rate?.EffectiveTo);

			_startDate = (itemIsSeasonal && rate.StraddleSeasonsAction == 0) ? res.StartDate : bill.StartDate;

			// For a bill that crosses a year end, the end date comes from the season's part in the
			// end year.
			if (bill.StartDate.Year != bill.EndDate.Year)
			{
				int year2 = bill.EndDate.Year;
				DateTime billStartDate1 = bill.StartDate;
				DateTime billEndDate1 = bill.EndDate;
				DateTime seasonStartDate1 = itemEffectiveFrom;
				DateTime seasonEndDate1 = itemEffectiveTo;
				DateTime? nullable1 = rate?.EffectiveDate;
				DateTime? nullable2 = rate?.EffectiveTo;
				res = BillPeriodInYear(year2, billStartDate1, billEndDate1, seasonStartDate1, seasonEndDate1, nullable1, nullable2);
			}

			_endDate = (itemIsSeasonal && rate.StraddleSeasonsAction == 0) ? res.EndDate : bill.EndDate;
		}

		class PeriodDates
		{
			public DateTime StartDate { get; set; }
			public DateTime EndDate { get; set; }
		}

		/// <summary>
		/// Compounds the value once for each yearly anniversary from EscalationStart through
		/// endDate. Example: 0.03 from Jul 1 2022 to a March 2024 bill end passes two
		/// anniversaries, giving ×1.0609; a start after endDate leaves it unchanged.
		/// </summary>
		private double EscalateValue(Rate rate, double rateValue, DateTime startDate, DateTime endDate)
		{
			if (!rate.IsEscalation || rate.Escalation == 0)
			{
				return rateValue;
			}

			double newRateValue = rateValue;

			for (DateTime tempStart = rate.EscalationStart; tempStart <= endDate; tempStart = tempStart.AddYears(1))
			{
				newRateValue += newRateValue * rate.Escalation;
			}

			return newRateValue;
		}

		/// <summary>
		/// Counts the inclusive days shared by the bill and the rate. Example: Jan 1 to 31 with a
		/// rate from Jan 21 gives 11; no overlap gives 0 or less, which callers check.
		/// </summary>
		private double GetBillRateIntersectDays(DateTime billStartDate, DateTime billEndDate, Rate rate)
		{
			DateTime adjustedBillStart = billStartDate >= rate.EffectiveDate ? billStartDate : rate.EffectiveDate;
			DateTime adjustedBillEnd = billEndDate <= rate.EffectiveTo ? billEndDate : rate.EffectiveTo;
			double billRateDays = adjustedBillEnd.Subtract(adjustedBillStart).TotalDays + 1;
			return billRateDays;
		}

		/// <summary>
		/// Returns the part of the bill inside one calendar year, clipped to the season placed in
		/// that year and to the rate's dates. The end can fall before the start when nothing
		/// overlaps, and callers check for that.
		/// </summary>
		private PeriodDates BillPeriodInYear(int year, DateTime billStartDate, DateTime billEndDate, DateTime seasonStart, DateTime seasonEnd, DateTime? rateStart, DateTime? rateEnd)
		{
			DateTime start = (year == billStartDate.Year) ? billStartDate : new DateTime(year, 1, 1);
			DateTime end = (year == billEndDate.Year) ? billEndDate : new DateTime(year, 12, 31);

			DateTime seasonStartThisYear = new DateTime(year, seasonStart.Month, seasonStart.Day);
			DateTime seasonEndThisYear = new DateTime(year, seasonEnd.Month, seasonEnd.Day);

			// A season that wraps the year end, such as Nov 1 to Mar 31, becomes Nov 1 to Dec 31
			// when its end falls before this year's bill start, and Jan 1 to Mar 31 otherwise.
			if (seasonStartThisYear > seasonEndThisYear)
			{
				if (seasonEndThisYear < start)
				{
					seasonEndThisYear = new DateTime(year, 12, 31);
				}
				else
				{
					seasonStartThisYear = new DateTime(year, 1, 1);
				}
			}

			if (rateStart.HasValue && seasonStartThisYear < rateStart.Value)
			{
				seasonStartThisYear = rateStart.Value;
			}

			if (rateEnd.HasValue && seasonEndThisYear > rateEnd.Value)
			{
				seasonEndThisYear = rateEnd.Value;
			}

			return new PeriodDates()
			{
				StartDate = seasonStartThisYear < start ? start : seasonStartThisYear,
				EndDate = seasonEndThisYear > end ? end : seasonEndThisYear
			};
		}

		/// <summary>
		/// Sums the inclusive overlap days per year. Example: a Dec 15 2023 to Jan 14 2024 bill in
		/// a Nov 1 to Mar 31 season gives 17 + 14 = 31. Passing the end date as both bounds returns
		/// 1 when that day is in the season.
		/// </summary>
		private double GetBillSeasonDays(DateTime billStartDate, DateTime billEndDate, DateTime seasonStart, DateTime seasonEnd, Rate rate = null)
		{
			double seasonDays = 0;

			if (billEndDate < billStartDate)
			{
				return seasonDays;
			}

			for (int year = billStartDate.Year; year <= billEndDate.Year; year++)
			{
				PeriodDates res = BillPeriodInYear(year, billStartDate, billEndDate, seasonStart, seasonEnd, rate?.EffectiveDate, rate?.EffectiveTo);
				DateTime yearBillStart = res.StartDate;
				DateTime yearBillEnd = res.EndDate;

				if (yearBillEnd >= yearBillStart)
				{
					seasonDays += (yearBillEnd - yearBillStart).TotalDays + 1;
				}
			}

			return seasonDays;
		}
	}
}
