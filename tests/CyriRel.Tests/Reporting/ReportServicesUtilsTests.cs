/*
 * Checks the reporting helpers against bills built by hand: which part of a bill each cost option
 * returns, which bills each date range option keeps, how the report header words a date range, how
 * a year-to-date request gets its dates, which scenarios a scenario choice stands for, and whether
 * an Excel query builds the same SQL twice. Each test calls the static helpers directly, with no
 * project or database, so the expected numbers follow only from the bills written here.
 */
using System;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Reporting.Reports.CustomDataReport;
using Sytebex.Data.Reporting.Services;
using Xunit;

namespace CyriRel.Tests.Reporting
{
    public class ReportServicesUtilsTests
    {
        /// <summary>
        /// Builds a bill covering one calendar month, ending on the month's last day; for example,
        /// Bill(2021, 2) runs from 1 Feb 2021 to 28 Feb 2021.
        /// </summary>
        private static CalculatedBillRow Bill(int year, int month)
        {
            return new CalculatedBillRow
            {
                Year = year,
                Month = (short)month,
                StartDate = new DateTime(year, month, 1),
                EndDate = new DateTime(year, month, 1).AddMonths(1).AddDays(-1),
            };
        }

        [Fact]
        public void Each_cost_option_reads_its_own_part_of_the_bill()
        {
            var bill = new CalculatedBillRow
            {
                TotalCost = 1000,
                CreditCost = -20,
                MiscCost = 15,
                TaxCost = 60,
                OnPeakConsumption = 3000,
                OffPeakConsumption = 2000,
                OnPeakConsumptionCost = 450,
                OffPeakConsumptionCost = 200,
                OnPeakDemand = 40,
                OnPeakDemandCost = 295,
            };

            Assert.Equal(1000, ReportServicesUtils.CostByCostOption(bill, ReportCostOption.Total));
            Assert.Equal(-20, ReportServicesUtils.CostByCostOption(bill, ReportCostOption.Credit));
            Assert.Equal(15, ReportServicesUtils.CostByCostOption(bill, ReportCostOption.Miscellaneous));
            Assert.Equal(60, ReportServicesUtils.CostByCostOption(bill, ReportCostOption.Tax));
            // With no period given, Consumption is expected to add up the period costs: 450
            // on-peak plus 200 off-peak gives 650.
            Assert.Equal(650, ReportServicesUtils.CostByCostOption(bill, ReportCostOption.Consumption));
            Assert.Equal(200, ReportServicesUtils.CostByCostOption(bill, ReportCostOption.Consumption, TouPeriod.OffPeak));
            Assert.Equal(295, ReportServicesUtils.CostByCostOption(bill, ReportCostOption.Demand));
        }

        [Fact]
        public void A_consumption_only_bill_without_period_costs_shares_its_total_cost_by_consumption()
        {
            var bill = new CalculatedBillRow { TotalCost = 1000, OnPeakConsumption = 2000, OffPeakConsumption = 3000 };

            // With no consumption costs on the bill, the total cost is expected to be shared by
            // consumption: 1000 × 2000 / (2000 + 3000) = 400. The last argument compares to 6
            // decimal places.
            Assert.Equal(400, ReportServicesUtils.CostByCostOption(bill, ReportCostOption.Consumption, TouPeriod.OnPeak), 6);
            Assert.Equal(1000, ReportServicesUtils.CostByCostOption(bill, ReportCostOption.Consumption), 6);
            // The bill has no demand values, so Demand is expected to give 0 rather than a share
            // of the total.
            Assert.Equal(0, ReportServicesUtils.CostByCostOption(bill, ReportCostOption.Demand));
        }

        [Fact]
        public void A_bill_without_an_on_peak_value_totals_the_values_of_its_other_periods()
        {
            var bill = new CalculatedBillRow
            {
                TotalCost = 1000,
                OffPeakConsumption = 2000,
                PartPeakConsumption = 1000,
                OffPeakConsumptionCost = 300,
                PartPeakConsumptionCost = 200,
                OffPeakDemand = 40,
                OffPeakDemandCost = 295,
            };

            // With no on-peak values, the total is expected to come from the other periods: 2000
            // off-peak plus 1000 part-peak gives 3000.
            Assert.Equal(3000, bill.TotalConsumption);
            // The consumption cost is expected to be 300 off-peak plus 200 part-peak, which is
            // 500.
            Assert.Equal(500, ReportServicesUtils.CostByCostOption(bill, ReportCostOption.Consumption), 6);
            Assert.Equal(295, ReportServicesUtils.CostByCostOption(bill, ReportCostOption.Demand), 6);
        }

        [Fact]
        public void The_date_range_options_pick_the_bills_of_their_period()
        {
            var request = new DataRequestDateRange { DateRangeOption = DateRangeParameterOption.LastMonths, MonthCount = 3 };
            // The last bill is passed as a month index, year × 12 + month. June 2021 gives 24258,
            // and April 2021 gives 24256. With three months back, April is two months before June
            // and is kept, while March is three months before and is dropped, so the window holds
            // April, May and June.
            var lastBill = 12 * 2021 + 6;
            Assert.True(ReportServicesUtils.IsBillIncluded(lastBill, Bill(2021, 4), request));
            Assert.False(ReportServicesUtils.IsBillIncluded(lastBill, Bill(2021, 3), request));

            request = new DataRequestDateRange
            {
                DateRangeOption = DateRangeParameterOption.ReportingMonth,
                StartYear = 2020, StartMonth = 11, EndYear = 2021, EndMonth = 2,
            };
            // 0 is passed as the last bill index here. The reporting months from November 2020 to
            // February 2021 are expected to keep both end months and drop the months just outside
            // them.
            Assert.True(ReportServicesUtils.IsBillIncluded(0, Bill(2020, 11), request));
            Assert.True(ReportServicesUtils.IsBillIncluded(0, Bill(2021, 2), request));
            Assert.False(ReportServicesUtils.IsBillIncluded(0, Bill(2020, 10), request));
            Assert.False(ReportServicesUtils.IsBillIncluded(0, Bill(2021, 3), request));

            request = new DataRequestDateRange
            {
                DateRangeOption = DateRangeParameterOption.StartEndDates,
                StartDate = new DateTime(2021, 1, 31),
                EndDate = new DateTime(2021, 3, 31),
            };
            // The range starts on 31 January, which is the end date of the January bill. That bill
            // is expected to be kept, so a bill counts when it reaches the start date, not only
            // when it starts on or after it.
            Assert.True(ReportServicesUtils.IsBillIncluded(0, Bill(2021, 1), request));
            Assert.True(ReportServicesUtils.IsBillIncluded(0, Bill(2021, 3), request));
            Assert.False(ReportServicesUtils.IsBillIncluded(0, Bill(2021, 4), request));

            request = new DataRequestDateRange { DateRangeOption = DateRangeParameterOption.AllBills };
            Assert.True(ReportServicesUtils.IsBillIncluded(0, Bill(1990, 1), request));
        }

        [Fact]
        public void The_report_header_names_the_date_range_in_words()
        {
            var start = new DateTime(2021, 1, 1);
            var end = new DateTime(2021, 12, 31);

            Assert.Equal("All Bills", ReportServicesUtils.MakeBillsDateRangeString(DateRangeParameterOption.AllBills, 12, start, end));
            Assert.Equal("Bills for the last 12 months", ReportServicesUtils.MakeBillsDateRangeString(DateRangeParameterOption.LastMonths, 12, start, end));
            // The expected text is built with the same "MMM yyyy" format, so the assertion does
            // not depend on the culture's month names.
            Assert.Equal(string.Format("Bills for the period {0} to {1}", start.ToString("MMM yyyy"), end.ToString("MMM yyyy")),
                ReportServicesUtils.MakeBillsDateRangeString(DateRangeParameterOption.ReportingMonth, 12, start, end));
        }

        [Fact]
        public void Year_to_date_runs_from_the_start_of_the_project_year_and_other_options_keep_their_dates()
        {
            var now = DateTime.Now;
            // The project year is set to start in the current month, so year-to-date is expected
            // to begin on the first of this month whenever the test runs.
            var settings = new ProjectSettings { StartingMonth = now.Month };
            var request = new DataRequestDateRange { DateRangeOption = DateRangeParameterOption.Ytd };

            ServicesHelper.SetYtdRequestDate(request, settings);

            Assert.Equal(new DateTime(now.Year, now.Month, 1), request.StartDate);
            Assert.True(request.EndDate >= now);

            var export = new CustomDataReportRequest { DateOption = DateRangeParameterOption.Ytd };
            export.SetYtdRequestDate(settings);
            Assert.Equal(new DateTime(now.Year, now.Month, 1), export.StartDate);

            var fixedDates = new DataRequestDateRange
            {
                DateRangeOption = DateRangeParameterOption.StartEndDates,
                StartDate = new DateTime(2020, 1, 1),
                EndDate = new DateTime(2020, 6, 30),
            };
            // Only the Ytd option is expected to change the dates, so start and end dates set by
            // hand pass through unchanged.
            ServicesHelper.SetYtdRequestDate(fixedDates, settings);
            Assert.Equal(new DateTime(2020, 1, 1), fixedDates.StartDate);
            Assert.Equal(new DateTime(2020, 6, 30), fixedDates.EndDate);
        }

        [Fact]
        public void A_scenario_choice_names_the_scenarios_it_compares_and_a_single_one_is_paired_with_Data()
        {
            var name = string.Empty;
            // name starts empty and is filled through ref. The two scenarios of a comparison are
            // expected to come back in order, with their names joined by a space.
            var pair = ReportServicesUtils.GetReportScenarios(ReportScenarioType.BaselineMinusActual, ref name);
            Assert.Equal(new[] { ScenarioType.Baseline, ScenarioType.Actual }, pair);
            Assert.Equal("Baseline Actual", name);

            var single = ReportServicesUtils.GetReportScenarios(ReportScenarioType.Target2, ref name);
            // A single scenario is expected to be paired with Data as its second entry.
            Assert.Equal(new[] { ScenarioType.Target2, ScenarioType.Data }, single);

            var three = ReportServicesUtils.ParseReportScenarioType(ReportScenarioType.BaselineSlashTargetSlashActual, ref name);
            Assert.Equal(new[] { ScenarioType.Baseline, ScenarioType.Target, ScenarioType.Actual }, three.ToArray());
        }

        [Fact]
        public void An_Excel_query_built_again_reads_the_Excel_columns_again()
        {
            // Each query is built twice and both SQL texts must match. Any state BuildSql leaves
            // on a query must not change a second build.
            foreach (var query in new Query[]
            {
                new NormalizedBill1Query { Level = Level.Site, ScenarioType = ScenarioType.Excel },
                new MeterNormalizedBillsQuery { ScenarioType = ScenarioType.Excel },
                new NormalizedBillItemQueryByUtilityMonth { Level = Level.Site, ScenarioType = ScenarioType.Excel },
                new NormalizedBillItemGroupByUtiliyQuery { Level = Level.Site, ScenarioType = ScenarioType.Excel },
            })
                Assert.Equal(query.BuildSql(), query.BuildSql());
        }
    }
}
