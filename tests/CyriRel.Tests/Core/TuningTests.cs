/*
 * Checks the tuning engine against usage built from a known formula. A hand-made heating tuning
 * must give its coefficients times days and Fahrenheit degree days through FitlineResolver.
 * AutoTuning, run on two years of synthetic bills from KnownData and Usage, must recover the
 * balance point and coefficients those bills were computed from. Progress is an inert IProgress
 * for the auto-tuning call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Sytebex.BusinessLogic;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Model;
using Xunit;

namespace CyriRel.Tests.Core
{
    public class TuningTests
    {
        // 60 °F, the balance point the known data is built on, in the stored Celsius.
        static readonly double BalancePoint = (60.0 - 32.0) * 5.0 / 9.0;

        // Two years of monthly bills; every day of a month has the same mean temperature (°C).
        static void KnownData(out List<Bill> bills, out List<WeatherDay> weather)
        {
            bills = new List<Bill>();
            weather = new List<WeatherDay>();
            // The mean follows a cosine over the year: i = 0 (January) gives 12 - 14 = -2 °C and i
            // = 6 (July) gives 26 °C, so summer months have no heating degree days and carry only
            // the base load. High and low sit 3 °C either side, so their average is exactly the
            // mean.
            for (int i = 0; i < 24; i++)
            {
                var start = new DateTime(2022, 1, 1).AddMonths(i);
                var mean = 12 - 14 * Math.Cos(2 * Math.PI * i / 12);
                bills.Add(new Bill { Id = i + 1, StartDate = start, EndDate = start.AddMonths(1).AddDays(-1) });
                for (var day = start; day < start.AddMonths(1); day = day.AddDays(1))
                    weather.Add(new WeatherDay { Date = day, HighTemperature = mean + 3, LowTemperature = mean - 3 });
            }
        }

        // 10 a day plus 2 per Fahrenheit heating degree day under 60 °F.
        static double Usage(Bill bill, IList<WeatherDay> weather)
        {
            var days = weather.Where(x => x.Date >= bill.StartDate && x.Date <= bill.EndDate).ToList();
            // Degree days are taken in °C from the daily average and scaled by 1.8 to °F. January
            // 2022: -2 °C is 17.56 °C under 15.56 °C, or 31.6 °F, so 310 + 2 × 31 × 31.6 = 2269.2.
            return 10 * days.Count + 2 * days.Sum(x => Math.Max(BalancePoint - (x.HighTemperature + x.LowTemperature) / 2, 0) * 1.8);
        }

        [Fact]
        public void The_fitline_is_the_tunings_coefficients_times_days_and_degree_days()
        {
            var bill = new Bill { StartDate = new DateTime(2023, 11, 1), EndDate = new DateTime(2023, 11, 30) };
            var weather = Enumerable.Range(0, 30).Select(d => new WeatherDay { Date = bill.StartDate.AddDays(d), HighTemperature = 8, LowTemperature = 2 }).ToList();
            var tuning = new Sytebex.Data.Model.Tuning { TouType = TouType.Consumption, TouPeriod = TouPeriod.OnPeak };
            tuning.TuningEquationMembers.Add(new TuningEquationMember { TuningEquationMemberKind = TuningEquationMemberKind.Baseload, RegressionCoefficient = 10 });
            // The coefficients mirror Usage: 10 per day of base load and 2 per heating degree day,
            // with the balance point given in stored Celsius.
            tuning.TuningEquationMembers.Add(new TuningEquationMember { TuningEquationMemberKind = TuningEquationMemberKind.Heating, RegressionCoefficient = 2, BalancePoint = BalancePoint });

            // TuningConstants.Fahrenheit makes the resolver count degree days in °F. fitline[0] is
            // the value for the only bill passed.
            var fitline = new FitlineResolver(weather, new List<Bill> { bill }, TuningConstants.Fahrenheit, DDCalculationMethod.DailyDegreeDays, false)
                .GetFitline(tuning, null, out _);

            // 41 °F every day is 19 degrees under 60 °F: 10 × 30 + 2 × 19 × 30.
            Assert.Equal(1440, fitline[0], 6);
        }

        [Fact]
        public void Auto_tuning_finds_the_balance_point_and_coefficients_the_bills_were_made_from()
        {
            KnownData(out var bills, out var weather);
            var usage = bills.Select(x => Usage(x, weather)).ToArray();
            var parameters = new AutoTuneParameters
            {
                riW = TuningConstants.RiMultiplier, idealR2 = TuningConstants.RiThreeshold, IsScoreR2 = true,
                cvrmseW = TuningConstants.CvrmseMultiplier, idealCvrmse = TuningConstants.ConsumptionCvrmseThreeshold, IsScoreCvrmse = true,
                biasW = TuningConstants.BiasMultiplier, idealBias = TuningConstants.BiasThreeshold, IsScoreBias = true,
                RoughIterationStep = 5, CaclulationKind = TuningCalculationKind.Regular
            };
            var autoTuning = new AutoTuning(parameters, TuningConstants.Fahrenheit, false, DDCalculationMethod.DailyDegreeDays);

            // usage lines up with bills index by index, and no variables are passed.
            var resolved = autoTuning.ResolveTuning(new Progress(), CancellationToken.None, usage, bills, new Dictionary<long, Variable>(), weather, new List<long>(), false);

            var best = autoTuning.BestTuning;
            Assert.True(resolved);
            Assert.True(best.UseHdd);
            // The balance point comes back as 60, in °F, although the data was built with 15.56
            // °C. Because the data is exact, the fit reaches R² near 1 and cvrmse near 0.
            Assert.Equal(60, best.HeatingBalancePoint, 6);
            Assert.Equal(10, best.RegressionCoefficients[0], 4);
            Assert.Equal(2, best.RegressionCoefficients[1], 4);
            Assert.True(best.R2 > 0.9999 && best.cvrmse < 1e-6);
        }

        /// <summary>
        /// A stub for the progress argument: it ignores progress values and cancel requests and
        /// never raises ProgressChanged.
        /// </summary>
        class Progress : IProgress
        {
            public event EventHandler<ProgressEventArgs> ProgressChanged;
            public void SetProgress(double value) { }
            public void Cancel() { }
        }
    }
}
