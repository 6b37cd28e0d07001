/*
 * Checks the month value that bills are grouped by. Its id, first and last day and length follow
 * from any date inside it, and months order and group by value across a year end. The bill cut-off
 * moves bills that end early in a month to the month before and returns only the bills it moved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;
using Xunit;

namespace CyriRel.Tests.Core
{
    public class PeriodMonthTests
    {
        [Fact]
        public void A_month_is_built_from_a_date_or_its_yyyymm_id()
        {
            var february = ModelHelpers.NewPeriodMonth(new DateTime(2024, 2, 17));

            Assert.Equal(202402, february.Id);
            Assert.Equal(new DateTime(2024, 2, 1), february.StartDate);
            Assert.Equal(new DateTime(2024, 2, 29), february.EndDate);
            // 2024 is a leap year, so February ends on the 29th.
            Assert.Equal(29, february.Length);
            // Uses the == operator, so the two separately built months need only match in value.
            Assert.True(ModelHelpers.NewPeriodMonth(202402L) == february);
        }

        [Fact]
        public void Months_compare_and_group_by_id_across_a_year_end()
        {
            var december = ModelHelpers.NewPeriodMonth(2023, 12);
            var january = december.Add(1);
            PeriodMonth none = null;

            Assert.Equal(202401, january.Id);
            Assert.True(december < january && january >= december && january != december);
            // A null month equals null and differs from a real month, without throwing.
            Assert.True(none == null && december != none);
            Assert.Single(new[] { january, ModelHelpers.NewPeriodMonth(new DateTime(2024, 1, 31)) }.GroupBy(x => x));
        }

        [Fact]
        public void The_cut_off_moves_early_bills_to_the_month_before_and_returns_only_changed_bills()
        {
            var moved = new Bill { StartDate = new DateTime(2024, 2, 6), EndDate = new DateTime(2024, 3, 5), PeriodMonth = ModelHelpers.NewPeriodMonth(2024, 3) };
            var kept = new Bill { StartDate = new DateTime(2024, 3, 6), EndDate = new DateTime(2024, 4, 20), PeriodMonth = ModelHelpers.NewPeriodMonth(2024, 4) };
            var bills = new List<IBill> { moved, kept };

            // March 5 is before cut-off day 10, so that bill goes to February; April 20 is past
            // it, so that bill keeps April and is left out of the result.
            var changed = BillRegisterHelpers.CalculatePeriodMonth(bills, bills, true, true, 10, out var cutOff);

            Assert.Equal(new IBill[] { moved }, changed);
            Assert.Equal(202402, moved.PeriodMonth.Id);
            Assert.Equal(10, cutOff);
        }
    }
}
