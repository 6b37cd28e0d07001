/*
 * Produces one minimum-usage and minimum-demand row per bill with the same selection and
 * escalation rules as the maximum calculator. An escalation start date, given or derived from the
 * bills, sets how many leading bills are selected. Selected bills and bills with a manual entry
 * matching their end date take manual figures, or 0 when none exists. Every other bill copies the
 * newest selected row for its calendar month, scaled by the escalation percentage compounded over
 * the year gap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Scenario
{
    public class MonthlyMinimumCalculator
    {
        public MonthlyMinimumCalculator()
        {
        }

        /// <summary>
        /// The bills must be non-empty and sorted by end date. A supplied _selectedBillCount
        /// replaces the date-based count, but the date is still derived and parsed.
        /// </summary>
        public List<MonthlyMinimumItem> GetAllMonthlyMinimumItems(IList<Bill> _bills, IList<MeterMonthlyMinimum> manualMonthlyMinimums, String _escalationStartDate, double _escalationFactor, int? _selectedBillCount = null)
        {
            var allMonthlyMinimumItems = new List<MonthlyMinimumItem>();
            // Only rows inside the selected count land here, so only they can seed escalation of
            // later bills.
            var selectedMonthlyMinimums = new List<MonthlyMinimumItem>();

            if (string.IsNullOrEmpty(_escalationStartDate))
            {
                // This stays fixed at the first bill's start date, so the search finds the
                // earliest bill ending 365 or more days after it.
                var previousBillEndDate = _bills[0].StartDate;

                for (int i = 0; i < _bills.Count; i++)
                {
                    // If bill entered is only one year
                    var currentBillEndDate = _bills[i].EndDate;
                    if (currentBillEndDate.Subtract(previousBillEndDate).Days >= 365)
                    {
                        currentBillEndDate = _bills[i].EndDate;
                        currentBillEndDate = currentBillEndDate.AddDays(1);
                        // The day after that end date keeps the bill itself inside the selection.
                        // If no bill qualifies, the string stays empty and parsing fails.
                        _escalationStartDate = currentBillEndDate.ToShortDateString();
                        break;
                    }
                }
            }
            DateTime idleDate = DateTime.Now;
            // On a parse failure the out value is DateTime.MinValue rather than the Now set above,
            // which normally gives a count of 0.
            DateTime.TryParse(_escalationStartDate, out idleDate);
            if (!_selectedBillCount.HasValue)
            {
                // With 12 bills ending by the date, the count is 12.
                _selectedBillCount = GetSelectedBillCountByDate(idleDate, _bills);
            }
            for (int i = 0; i < _bills.Count; i++)
            {
                // Matching is by exact EndDate; with duplicate entries the first one is used.
                var manual = manualMonthlyMinimums.FirstOrDefault(x => x.EndDate == _bills[i].EndDate);

                if (i < _selectedBillCount || manual != null)
                {
                    double manualPricingMinimumUsage = manual != null ? (double)manual.PricingMinimumUsage : 0;
                    double manualPricingMinimumDemand = manual != null ? (double)manual.PricingMinimumDemand : 0;

                    var monthlyMinimum = new MonthlyMinimumItem(true, _bills[i].EndDate, _bills[i].PeriodMonth.Month, _bills[i].PeriodMonth.Year, manualPricingMinimumUsage, manualPricingMinimumDemand);
                    allMonthlyMinimumItems.Add(monthlyMinimum);

                    // A manual row beyond the count is still returned but is kept out of the
                    // escalation bases.
                    if (i < _selectedBillCount)
                    {
                        selectedMonthlyMinimums.Add(monthlyMinimum);
                    }
                }
                else
                {
                    // With no selected row for this calendar month, the figures are 0 and no
                    // escalation is applied.
                    var prev = selectedMonthlyMinimums.LastOrDefault(x => x.PeriodMonth == _bills[i].PeriodMonth.Month);

                    double pricingMinimumUsage = prev != null ? prev.PricingMinimumUsage : 0;
                    double pricingMinimumDemand = prev != null ? prev.PricingMinimumDemand : 0;

                    if (prev != null)
                    {
                        // For example, factor 2, a selected June 2024 demand of 50 and a June 2026
                        // bill give 50 × 1.02² = 52.02.
                        var yearDiff = _bills[i].PeriodMonth.Year - prev.PeriodYear;
                        pricingMinimumUsage = pricingMinimumUsage * Math.Pow((1 + (_escalationFactor / 100)), yearDiff);
                        pricingMinimumDemand = pricingMinimumDemand * Math.Pow((1 + (_escalationFactor / 100)), yearDiff);
                    }

                    var monthlyMinimum = new MonthlyMinimumItem(false, _bills[i].EndDate, _bills[i].PeriodMonth.Month, _bills[i].PeriodMonth.Year, pricingMinimumUsage, pricingMinimumDemand);
                    allMonthlyMinimumItems.Add(monthlyMinimum);
                }
            }
            return allMonthlyMinimumItems;
        }

        /// <summary>
        /// Counts only the leading run of bills ending on or before the date and stops at the first
        /// later one, so out-of-order bills after it are not counted.
        /// </summary>
        private int GetSelectedBillCountByDate(DateTime escalationStartDate, IList<Bill> _bills)
        {
            int selectedBillCount = 0;
            while (selectedBillCount < _bills.Count && _bills[selectedBillCount].EndDate <= escalationStartDate)
            {
                selectedBillCount++;
            }
            return selectedBillCount;
        }
    }

    /// <summary>
    /// IsManual is true for selected bills as well as manually entered ones.
    /// </summary>
    public class MonthlyMinimumItem
    {
        public bool IsManual { get; set; }
        public DateTime EndDate { get; set; }
        public int PeriodMonth { get; set; }
        public int PeriodYear { get; set; }
        public double PricingMinimumUsage { get; set; }
        public double PricingMinimumDemand { get; set; }

        public MonthlyMinimumItem(bool _isManual, DateTime _EndDate, int _periodMonth, int _periodYear, double _pricingMinimumUsage, double _pricingMinimumDemand)
        {
            IsManual = _isManual;
            EndDate = _EndDate;
            PeriodMonth = _periodMonth;
            PeriodYear = _periodYear;
            PricingMinimumUsage = _pricingMinimumUsage;
            PricingMinimumDemand = _pricingMinimumDemand;
        }
    }
}
