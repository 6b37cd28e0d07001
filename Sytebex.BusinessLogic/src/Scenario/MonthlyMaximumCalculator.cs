/*
 * Builds one maximum-usage and maximum-demand row per bill. GetAllMonthlyMaximumItems settles an
 * escalation start date, deriving one from the bills when none is given, and turns it into a count
 * of leading bills through GetSelectedBillCountByDate. Bills inside that count, or with a manual
 * entry matching their end date, take the manual figures. Every other bill copies the latest
 * selected row for the same calendar month, grown by the escalation percentage for each year
 * between them. Rows come back in bill order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Scenario
{
    public class MonthlyMaximumCalculator
    {
        public MonthlyMaximumCalculator()
        {
        }

        /// <summary>
        /// _bills must be non-empty, since the first bill is read unconditionally, and ordered by
        /// end date, because the selected bills form a leading prefix.
        /// </summary>
        public List<MonthlyMaximumItem> GetAllMonthlyMaximumItems(IList<Bill> _bills, IList<MeterMonthlyMaximum> manualMonthlyMaximums, String _escalationStartDate, double _escalationFactor, int? _selectedBillCount = null)
        {
            var allMonthlyMaximumItems = new List<MonthlyMaximumItem>();
            var selectedMonthlyMaximums = new List<MonthlyMaximumItem>();

            if (string.IsNullOrEmpty(_escalationStartDate))
            {
                // This is never moved forward, so every bill is measured against the first bill's
                // start date, and the loop stops at the first bill ending at least 365 days later.
                var previousBillEndDate = _bills[0].StartDate;

                for (int i = 0; i < _bills.Count; i++)
                {
                    // If bill entered is only one year
                    var currentBillEndDate = _bills[i].EndDate;
                    if (currentBillEndDate.Subtract(previousBillEndDate).Days >= 365)
                    {
                        currentBillEndDate = _bills[i].EndDate;
                        currentBillEndDate = currentBillEndDate.AddDays(1);
                        // The derived date is the day after that bill ends, so that bill still
                        // counts as ending on or before it; if no bill spans 365 days, the string
                        // stays empty.
                        _escalationStartDate = currentBillEndDate.ToShortDateString();
                        break;
                    }
                }
            }
            DateTime idleDate = DateTime.Now;
            // The out parameter replaces DateTime.Now. A string that fails to parse gives
            // DateTime.MinValue, which normally makes the count 0. Both the formatting and the
            // parsing use the current culture.
            DateTime.TryParse(_escalationStartDate, out idleDate);
            if (!_selectedBillCount.HasValue)
            {
                // With 13 bills and 12 ending by the date, the count is 12.
                _selectedBillCount = GetSelectedBillCountByDate(idleDate, _bills);
            }
            for (int i = 0; i < _bills.Count; i++)
            {
                var manual = manualMonthlyMaximums.FirstOrDefault(x => x.EndDate == _bills[i].EndDate);

                // Rows built here are flagged true even without a manual entry, and then both
                // figures are 0.
                if (i < _selectedBillCount || manual != null)
                {
                    double manualPricingMaximumUsage = manual != null ? (double)manual.PricingMaximumUsage : 0;
                    double manualPricingMaximumDemand = manual != null ? (double)manual.PricingMaximumDemand : 0;

                    var monthlyMaximum = new MonthlyMaximumItem(true, _bills[i].EndDate, _bills[i].PeriodMonth.Month, _bills[i].PeriodMonth.Year, manualPricingMaximumUsage, manualPricingMaximumDemand);
                    allMonthlyMaximumItems.Add(monthlyMaximum);

                    // A manual entry past the selected count is returned but never becomes a base
                    // for escalating later bills.
                    if (i < _selectedBillCount)
                    {
                        selectedMonthlyMaximums.Add(monthlyMaximum);
                    }
                }
                else
                {
                    // If no selected row shares this calendar month, both figures stay 0 and no
                    // escalation applies.
                    var prev = selectedMonthlyMaximums.LastOrDefault(x => x.PeriodMonth == _bills[i].PeriodMonth.Month);

                    double pricingMaximumUsage = prev != null ? prev.PricingMaximumUsage : 0;
                    double pricingMaximumDemand = prev != null ? prev.PricingMaximumDemand : 0;

                    if (prev != null)
                    {
                        // For example, factor 3, a selected March 2023 usage of 100 and a March
                        // 2025 bill give yearDiff 2 and 100 × 1.03² = 106.09.
                        var yearDiff = _bills[i].PeriodMonth.Year - prev.PeriodYear;
                        pricingMaximumUsage = pricingMaximumUsage * Math.Pow((1 + (_escalationFactor / 100)), yearDiff);
                        pricingMaximumDemand = pricingMaximumDemand * Math.Pow((1 + (_escalationFactor / 100)), yearDiff);
                    }

                    var monthlyMaximum = new MonthlyMaximumItem(false, _bills[i].EndDate, _bills[i].PeriodMonth.Month, _bills[i].PeriodMonth.Year, pricingMaximumUsage, pricingMaximumDemand);
                    allMonthlyMaximumItems.Add(monthlyMaximum);
                }
            }
            return allMonthlyMaximumItems;
        }

        /// <summary>
        /// Returns the bills ending on or before the date.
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
    /// PeriodMonth holds the month number 1–12 taken from the bill's PeriodMonth date.
    /// </summary>
    public class MonthlyMaximumItem
    {
        public bool IsManual { get; set; }
        public DateTime EndDate { get; set; }
        public int PeriodMonth { get; set; }
        public int PeriodYear { get; set; }
        public double PricingMaximumUsage { get; set; }
        public double PricingMaximumDemand { get; set; }

        public MonthlyMaximumItem(bool _isManual, DateTime _EndDate, int _periodMonth, int _periodYear, double _pricingMaximumUsage, double _pricingMaximumDemand)
        {
            IsManual = _isManual;
            EndDate = _EndDate;
            PeriodMonth = _periodMonth;
            PeriodYear = _periodYear;
            PricingMaximumUsage = _pricingMaximumUsage;
            PricingMaximumDemand = _pricingMaximumDemand;
        }
    }
}
