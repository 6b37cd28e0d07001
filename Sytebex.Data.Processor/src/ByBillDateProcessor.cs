/*
 * Calculates the bills of one scenario type for a meter and, for four scenario types when the
 * project baseline method is PreAndPostRetrofit, typical-weather bills as well. Process finds or
 * creates the meter's scenario, then copies pricing settings, tunings, ordered modifications, rate
 * groups and manual monthly limits from the meter into fields. CalculateBills and
 * CalculateTMYBills read those fields, so they give correct input only after Process has set them
 * for the same meter. Results are appended to the scenario's CalculatedBills and TMYBills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using Sytebex.BusinessLogic;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Scenario;
using Sytebex.BusinessLogic.Extensions;
using Constant = Sytebex.UI.Infrastructure.Resources.Strings;

namespace Sytebex.Data.Processor
{
    /// <summary>
    /// Calculates a scenario's bills per billing period, plus typical-weather bills for certain
    /// scenarios when the project baseline method is TMY.
    /// </summary>
    public class ByBillDateProcessor : IMeterProcessor
    {
        /// <summary>
        /// Set only by the constructor; it picks which scenario on the meter is filled and is
        /// passed to both resolvers.
        /// </summary>
        public ScenarioType ScenarioType { get; }

        public NormalizationMethod NormalizationMethod
        {
            get
            {
                return NormalizationMethod.BillDate;
            }
        }

        /// <summary>
        /// Each read returns a new empty list, so items added to it are not kept.
        /// </summary>
        public virtual IList<BaselineMethod> BaselineMethods
        {
            get
            {
                return new List<BaselineMethod>();
            }
        }

        /// <summary>
        /// These fields are overwritten on every Process call, so one instance holds the inputs of
        /// only the meter it processed last.
        /// </summary>
        private RateSettings rateSettings;
        private List<Tuning> tunings;
        private List<Modification> modifications;
        private List<RateGroup> rateGroups;
        /// <summary>
        /// The manual limit fields hold the meter's own lists, not copies, unlike tunings and
        /// modifications, which are copied with ToList.
        /// </summary>
        IList<MeterMonthlyMinimum> manualMonthlyMinimums;
        IList<MeterMonthlyMaximum> manualMonthlyMaximums;

        public ByBillDateProcessor(ScenarioType scenarioType)
        {
            this.ScenarioType = scenarioType;
        }

        public virtual void Process(Meter meter, IList<Variable> variables = null)
        {
            Scenario scenario;
            // Reuses the meter's scenario of this type if present, otherwise creates and registers
            // one.
            if (!meter.Scenarios.TryGetValue(this.ScenarioType, out scenario))
            {
                scenario = new Scenario()
                {
                    Meter = meter,
                    ScenarioType = this.ScenarioType
                };
                meter.Scenarios.Add(this.ScenarioType, scenario);
            }

            rateSettings = new RateSettings()
            {
                PricingDoNotAdjustCredit = meter.IsPricingAdjustCredit,
                PricingDoNotAdjustMisc = meter.IsPricingAdjustMisc,

                HasMisc = meter.HasMisc,
                HasCredit = meter.HasCredit,
                HasTax = meter.HasTax,

                PricingMinimumDemand = meter.PricingMinimumDemand,
                PricingMinimumUsage = meter.PricingMinimumUsage,
                PricingMinimumMode = meter.PricingMinimumMode,

                PricingMaximumDemand = meter.PricingMaximumDemand,
                PricingMaximumUsage = meter.PricingMaximumUsage,
                PricingMaximumMode = meter.PricingMaximumMode,

                PricingMode = meter.PricingMode,

                MonthlyMinimumEscalationFactor = meter.MonthlyMinimumEscalationFactor,
                MonthlyMinimumEscalationDate = meter.MonthlyMinimumEscalationDate,

                MonthlyMaximumEscalationFactor = meter.MonthlyMaximumEscalationFactor,
                MonthlyMaximumEscalationDate = meter.MonthlyMaximumEscalationDate
            };
            tunings = meter.Tunings.ToList();

            // Modifications whose name contains the bill matching text are placed first, so they
            // come before all others in the list handed to the calculators.
            modifications = meter
                .Modifications
                .Where(x => x.Name.ToLower().Contains(Constant.BillMatching.ToLower()))
                .ToList();
            // The second filter is the exact negation of the first, so each modification appears
            // once. Each group keeps the meter's order: for meter order A, B, C where only C
            // matches, the result is C, A, B.
            modifications.AddRange(meter
                .Modifications
                .Where(x => !x.Name.ToLower().Contains(Constant.BillMatching.ToLower())));

            // Rate groups follow the order of the meter's rate group items, one entry per item.
            rateGroups = meter.MeterRateGroupItems.Select(r => r.RateGroup).ToList();
            manualMonthlyMinimums = meter.MeterMonthlyMinimums;
            manualMonthlyMaximums = meter.MeterMonthlyMaximums;

            // CalculatedBills is not cleared first, so running Process twice on the same meter
            // adds a second set of bills.
            var bills = this.CalculateBills(meter, scenario).ToList();
            foreach (var bill in bills)
            {
                var calculatedBill = scenario.NewCalculatedBill(bill);
                scenario.CalculatedBills.Add(calculatedBill);
            }

            // TMY bills are only built for the Baseline, Fitline, PostRetrofitBaseline and
            // PostRetrofitFitline scenarios.
            if (meter.Area.Site.Project.ProjectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit)
            {
                // Other scenario types get no TMY bills even under PreAndPostRetrofit.
                if (this.ScenarioType == ScenarioType.Baseline ||
                    this.ScenarioType == ScenarioType.Fitline ||
                    this.ScenarioType == ScenarioType.PostRetrofitBaseline ||
                    this.ScenarioType == ScenarioType.PostRetrofitFitline)
                {
                    // When variables is null, the resolver receives a null dictionary; duplicate
                    // variable ids make ToDictionary throw before any TMY bill is added.
                    var tmyBills = this.CalculateTMYBills(meter, scenario, variables).ToList();
                    foreach (var bill in tmyBills)
                    {
                        // Links each TMY bill back to its scenario; calculated bills get this
                        // through NewCalculatedBill instead.
                        bill.Scenario = scenario;
                        scenario.TMYBills.Add(bill);
                    }
                }
            }
        }

        /// <summary>
        /// Weather is null when the site has no weather or no weather days, since the
        /// null-conditional chain stops at the first null.
        /// </summary>
        private List<CalculatedBill> CalculateBills(Meter meter, Scenario scenario)
        {
            var measures = meter.Measures.ToList();

            var calc = new ScenarioCalculator(
                _meter: meter,
                _rateSettings: rateSettings,
                _rateGroups: rateGroups,
                _weather: meter.Area.Site.Weather?.WeatherDays?.Values?.ToList(),
                _tunings: tunings,
                _modifications: modifications,
                _measures: measures,
                _meterTouTypes: meter.MeterTouTypes,
                _manualMonthlyMinimums: manualMonthlyMinimums,
                _manualMonthlyMaximums: manualMonthlyMaximums);

            // The meter's MaxDeltaTDemand wins; the project's TuningMaxDeltaTDemand is used only
            // when the meter's value is null.
            return calc.ResolveScenario(
                meter.Bills,
                scenario.ScenarioType,
                meter.Area.Site.Project.ProjectSettings.TemperatureUnit,
                meter.MaxDeltaTDemand ?? meter.Area.Site.Project.ProjectSettings.TuningMaxDeltaTDemand)
                .ToList();
        }

        /// <summary>
        /// Uses the site's WeatherTMY days instead of its actual weather, and only the values of
        /// the meter's TOU type map.
        /// </summary>
        private List<TMYBill> CalculateTMYBills(Meter meter, Scenario scenario, IList<Variable> variables)
        {

            var calc = new TMYScenarioResolver(
                _rateSettings: rateSettings,
                _rates: rateGroups,
                _tmyWeatherDays: meter.Area.Site.WeatherTMY?.WeatherDays?.Values?.ToList(),
                _tunings: tunings,
                _modifications: modifications,
                _meterTouTypes: meter.MeterTouTypes.Select(x => x.Value).ToList(),
                _temperatureUnit: meter.Area.Site.Project.ProjectSettings.TemperatureUnit,
                _maxDeltaTDemand: meter.MaxDeltaTDemand ?? meter.Area.Site.Project.ProjectSettings.TuningMaxDeltaTDemand,
                _manualMonthlyMinimums: this.manualMonthlyMinimums,
                _manualMonthlyMaximums: this.manualMonthlyMaximums,
                _meter: meter,
                _variables: variables?.ToDictionary(x => x.Id)
                );
            // The same meter bills are resolved again here, this time against typical-weather
            // days.
            return calc.ResolveScenario(meter.Bills, scenario.ScenarioType).ToList();
        }
    }



}
