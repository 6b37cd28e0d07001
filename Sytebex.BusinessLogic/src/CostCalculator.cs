using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Scenario;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic
{
    /// <summary>
    /// Класс рассчитывает стоимость оплаты для полученной стоимости
    /// </summary>
    public class CostCalculator
    {
        #region Fields

        /// <summary>
        /// Температурная единица измерения
        /// </summary>
        private Unit temperatureUnit;

        /// <summary>
        /// Типазации счетиков
        /// </summary>
        private List<MeterTouType> meterTouTypes;

        /// <summary>
        /// Типы тарифов и перидоды модуляции
        /// </summary>
        private Dictionary<TouType, List<TouPeriod>> touTypesAndPeriods;

        /// <summary>
        /// Ручные минимальные показания
        /// </summary>
        private IList<MeterMonthlyMinimum> manualMonthlyMinimums;

        /// <summary>
        /// Рассчитанные минимальные показания
        /// </summary>
        private List<MonthlyMinimumItem> monthlyMinimumPrices;

        /// <summary>
        /// Ручные максимальные показания
        /// </summary>
        private IList<MeterMonthlyMaximum> manualMonthlyMaximums;

        /// <summary>
        /// Рассчитанные максимальные показания
        /// </summary>
        private List<MonthlyMaximumItem> monthlyMaximumPrices;

        /// <summary>
        /// Видимость минимальных значений
        /// </summary>
        private bool minCostVisible;

        /// <summary>
        /// Видимость максимальных значений
        /// </summary>
        private bool maxCostVisible;

        /// <summary>
        /// Поставщик тарифов
        /// </summary>
        private RateResolver rateService;

        /// <summary>
        /// Настройки тарифов и расчетов
        /// </summary>
        private RateSettings rateSettings;

        /// <summary>
        /// Исходные счета
        /// </summary>
        private IList<Bill> sourceBills;

        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_rateSettings"></param>
        /// <param name="_rateGroups"></param>
        /// <param name="_meterTouTypes"></param>
        /// <param name="_temperatureUnit"></param>
        /// <param name="_manualMonthlyMinimums"></param>
        /// <param name="_manualMonthlyMaximums"></param>
        public CostCalculator(RateSettings _rateSettings, List<RateGroup> _rateGroups, List<MeterTouType> _meterTouTypes,
            Unit _temperatureUnit, IList<MeterMonthlyMinimum> _manualMonthlyMinimums, IList<MeterMonthlyMaximum> _manualMonthlyMaximums)
        {
            meterTouTypes = _meterTouTypes;
            temperatureUnit = _temperatureUnit;
            manualMonthlyMinimums = _manualMonthlyMinimums;
            manualMonthlyMaximums = _manualMonthlyMaximums;

            //Узнаем типы времени и перидоды тарифов, используемые счетчиком
            touTypesAndPeriods = new Dictionary<TouType, List<TouPeriod>>();
            // Only meter types with at least one period flag get a dictionary entry. SumMax is
            // never added, and each period appears at most once per type.
            foreach (var it in meterTouTypes.Where(x => x.HasOnPeak || x.HasOffPeak || x.HasPartPeak || x.HasSuperOffPeak || x.HasSuperOnPeak))
            {
                if (!touTypesAndPeriods.ContainsKey(it.TouType))
                    touTypesAndPeriods.Add(it.TouType, new List<TouPeriod>());

                if (it.HasOnPeak && !touTypesAndPeriods[it.TouType].Contains(TouPeriod.OnPeak))
                    touTypesAndPeriods[it.TouType].Add(TouPeriod.OnPeak);

                if (it.HasOffPeak && !touTypesAndPeriods[it.TouType].Contains(TouPeriod.OffPeak))
                    touTypesAndPeriods[it.TouType].Add(TouPeriod.OffPeak);

                if (it.HasPartPeak && !touTypesAndPeriods[it.TouType].Contains(TouPeriod.PartPeak))
                    touTypesAndPeriods[it.TouType].Add(TouPeriod.PartPeak);

                if (it.HasSuperOffPeak && !touTypesAndPeriods[it.TouType].Contains(TouPeriod.SuperOffPeak))
                    touTypesAndPeriods[it.TouType].Add(TouPeriod.SuperOffPeak);

                if (it.HasSuperOnPeak && !touTypesAndPeriods[it.TouType].Contains(TouPeriod.SuperOnPeak))
                    touTypesAndPeriods[it.TouType].Add(TouPeriod.SuperOnPeak);
            }

            rateSettings = _rateSettings;
            rateService = new RateResolver(_rateGroups, meterTouTypes);

            // Clamping to per-bill min/max costs applies only in the two source-bill modes. Both
            // flags are always equal.
            minCostVisible = rateSettings.PricingMode == PricingModeKind.AverageTotal || rateSettings.PricingMode == PricingModeKind.AverageUtility;
            maxCostVisible = rateSettings.PricingMode == PricingModeKind.AverageTotal || rateSettings.PricingMode == PricingModeKind.AverageUtility;
            sourceBills = null;
        }

        #region Methods

        /// <summary>
        /// Инициализация расчетов
        /// </summary>
        /// <param name="_sourceBills">Исхоодные счета</param>
        public void InitializeCalculation(IList<Bill> _sourceBills, out RateResolver _rateService)
        {
            // With no source bills, sourceBills is set to null and no resolver is returned. Every
            // Min/Max getter then returns zero, and CalculateBillItemsCosts exits early.
            if (_sourceBills == null || _sourceBills.Count == 0)
            {
                sourceBills = null;
                _rateService = null;
                return; //не нужно считать, возвращаемся
            }

            sourceBills = _sourceBills;

            // Maximum items are built only for a MonthlyMaximum setting outside UtilityRate mode. Otherwise
            // monthlyMaximumPrices keeps its earlier value, which may be null.
            if (rateSettings.PricingMaximumMode == PricingMaximumKind.MonthlyMaximum && rateSettings.PricingMode != PricingModeKind.UtilityRate)
            {
                var monthlyMaximumCalculator = new MonthlyMaximumCalculator();
                monthlyMaximumPrices = monthlyMaximumCalculator.GetAllMonthlyMaximumItems(sourceBills,
                    manualMonthlyMaximums, rateSettings.MonthlyMaximumEscalationDate,
                    rateSettings.MonthlyMaximumEscalationFactor);
            }

            // Minimum items are built for a MonthlyMinimum setting and also in every UtilityRate case. The
            // resolver uses them for its own monthly minimums.
            if (rateSettings.PricingMinimumMode == PricingMinimumKind.MonthlyMinimum || rateSettings.PricingMode == PricingModeKind.UtilityRate)
            {
                var monthlyMinimumCalculator = new MonthlyMinimumCalculator();
                monthlyMinimumPrices = monthlyMinimumCalculator.GetAllMonthlyMinimumItems(sourceBills,
                    manualMonthlyMinimums, rateSettings.MonthlyMinimumEscalationDate,
                    rateSettings.MonthlyMinimumEscalationFactor);
            }

            // Для ручного ввода минимальных данных
            rateService.AssignMonthlyMinimumPrices(monthlyMinimumPrices);

            _rateService = rateService;
        }

        /// <summary>
        /// Рассчитывает стоимость для текущего счета сценария
        /// </summary>
        /// <param name="_sourceBills"></param>
        /// <param name="calculatedBills"></param>
        /// <param name="scenarioType"></param>
        /// <param name="rateBills"></param>
        public void CalculateAllBillsCost(IList<Bill> _sourceBills, List<CalculatedBill> calculatedBills, ScenarioType scenarioType, IList<Bill> rateBills = null)
        {
            RateResolver rs;
            InitializeCalculation(_sourceBills, out rs);

            CalculateBillItemsCosts(calculatedBills, scenarioType, rateBills);

            for (int i = 0; i < calculatedBills.Count; i++)
            {
                // Source and calculated bills are paired by index, not by date. Both lists must be
                // in the same order, and sourceBills must hold at least as many items as
                // calculatedBills.
                CalculateBillCost(sourceBills[i], calculatedBills[i]);
            }
        }

        /// <summary>
        /// Перассчитывает тарифы для текущего счета
        /// </summary>
        public void AssignBillRates(IList<Bill> _sourceBills, List<CalculatedBill> calculatedBills)
        {
            for (int i = 0; i < calculatedBills.Count; i++)
            {
                double? rateConsumption = null;
                if (rateSettings.PricingMode == PricingModeKind.UtilityRate)
                {
                    // In UtilityRate mode the rate is the calculated total divided by calculated
                    // energy.
                    rateConsumption = GetBillUtilityRate(calculatedBills[i]);
                }
                else if (rateSettings.PricingMode == PricingModeKind.AverageTotal)
                {
                    rateConsumption = GetBillAvgTotalRate(_sourceBills[i]);
                }
                else if (rateSettings.PricingMode == PricingModeKind.AverageUtility)
                {
                    // Consumption sets ConsumptionRate and demand sets DemandRate, both at SumMax level.
                    rateConsumption = GetBillAvgUtilityRate(TouType.Consumption, TouPeriod.SumMax, _sourceBills[i]);
                    var avgDemandUtilityRate = GetBillAvgUtilityRate(TouType.Demand, TouPeriod.SumMax, _sourceBills[i]);
                    // The demand rate is only overwritten when the source bill yields one.
                    if (avgDemandUtilityRate != null)
                        calculatedBills[i].DemandRate = avgDemandUtilityRate.Value.ToDecimal();
                }

                if (rateConsumption != null)
                    calculatedBills[i].ConsumptionRate = rateConsumption.Value.ToDecimal();
            }
        }

        /// <summary>
        /// Рассчитывает стоимость для текущего счета сценария
        /// </summary>
        /// <returns></returns>
        public bool CalculateBillCost(Bill sourceBill, CalculatedBill calculatedBill)
        {
            var consumptionCost = GetConsumptionCost(sourceBill, calculatedBill);
            var demandCost = GetDemandCost(sourceBill, calculatedBill);
            decimal peakRebateCost = calculatedBill.GetCost(TouType.PF, TouPeriod.SumMax, 0) ?? 0;
            decimal totalRebateCost = calculatedBill.GetCost(TouType.VariableCharge, TouPeriod.SumMax, 0) ?? 0;

            calculatedBill.MiscCost =
                GetMiscCost(calculatedBill, sourceBill);
            calculatedBill.CreditCost =
                GetCreditCost(calculatedBill, sourceBill);

            // Credit is subtracted and rebates are added as stored. Example: misc 10 + energy 100
            // + demand 40 + rebates 0 - credit 5 gives 145, which is the base for tax.
            var calculatedBillCosts = calculatedBill.MiscCost +
                consumptionCost + demandCost + peakRebateCost + totalRebateCost - calculatedBill.CreditCost;
            calculatedBill.TaxCost =
                GetTaxCost(calculatedBill, sourceBill, calculatedBillCosts);
            calculatedBill.TotalCost = GetTotalCost(calculatedBill, calculatedBillCosts);

            var consumptionCost2 = GetConsumptionCost(sourceBill, calculatedBill, true);
            var demandCost2 = GetDemandCost(sourceBill, calculatedBill, true);

            var calculatedBillCosts2 = calculatedBill.MiscCost +
                consumptionCost2 + demandCost2 + peakRebateCost + totalRebateCost - calculatedBill.CreditCost;
            // TaxCost was computed from the first-pass costs only. The same tax amount is added to
            // TotalCost2.
            calculatedBill.TotalCost2 = GetTotalCost(calculatedBill, calculatedBillCosts2);

            return true;
        }

        /// <summary>
        /// Возвращает стоимость потребления текущего счета
        /// </summary>
        /// <param name="sourceBill">Источник счета</param>
        /// <param name="calculatedBill">Расчетный счет</param>
        /// <returns></returns>
        private decimal GetConsumptionCost(Bill sourceBill, CalculatedBill calculatedBill, bool useSecond = false)
        {
            // Стоимость потребления
            var consumptionCost = useSecond ?
                calculatedBill.GetCost2(TouType.Consumption, TouPeriod.SumMax, 0) ?? 0 :
                calculatedBill.GetCost(TouType.Consumption, TouPeriod.SumMax, 0) ?? 0;
            // Минимальное значение стоимости
            calculatedBill.MinConsumptionCost =
                GetMinConsumptionCost(calculatedBill, sourceBill, consumptionCost);
            // Максимальное значение стоимости
            calculatedBill.MaxConsumptionCost =
                GetMaxConsumptionCost(calculatedBill, sourceBill, consumptionCost);
            // Проверка на минимальное и максимальное значение стоимости
            if (minCostVisible &&
                calculatedBill.MinConsumptionCost > consumptionCost)
                consumptionCost = calculatedBill.MinConsumptionCost;
            // The maximum is applied after the minimum, so it wins when the two conflict. Example:
            // min 120 and max 100 on a cost of 90 gives 100. A maximum of 0 is no maximum, as
            // GetBillAvgUtilityRate takes a maximum rate of 0.
            if (maxCostVisible && calculatedBill.MaxConsumptionCost > 0 &&
                calculatedBill.MaxConsumptionCost < consumptionCost)
                consumptionCost = calculatedBill.MaxConsumptionCost;

            return consumptionCost;
        }

        /// <summary>
        /// Возвращает паспортичку текущего счета
        /// </summary>
        /// <param name="sourceBill">Источник счета</param>
        /// <param name="calculatedBill">Расчетный счет</param>
        /// <returns></returns>
        private decimal GetDemandCost(Bill sourceBill, CalculatedBill calculatedBill, bool useSecond = false)
        {
            decimal demandCost;
            if (!useSecond)
            {
                // Стоимость потребления
                if (rateSettings.PricingMode != PricingModeKind.UtilityRate)
                {
                    var tmpDemandCost = calculatedBill.GetCost(TouType.Demand, TouPeriod.SumMax, 0);
                    demandCost = tmpDemandCost ?? 0;
                }
                else
                {
                    var tmpDemandCost = calculatedBill.GetCost(TouType.BilledDemand, TouPeriod.SumMax, 0);
                    demandCost = tmpDemandCost ?? 0;
                    if (!tmpDemandCost.HasValue)
                    {
                        demandCost = calculatedBill.GetCost(TouType.Demand, TouPeriod.SumMax, 0) ?? 0;
                    }
                }
            }
            else
            {
                // Стоимость потребления
                if (rateSettings.PricingMode != PricingModeKind.UtilityRate)
                {
                    var tmpDemandCost = calculatedBill.GetCost2(TouType.Demand, TouPeriod.SumMax, 0);
                    demandCost = tmpDemandCost ?? 0;
                }
                else
                {
                    var tmpDemandCost = calculatedBill.GetCost2(TouType.BilledDemand, TouPeriod.SumMax, 0);
                    if (!tmpDemandCost.HasValue)
                    {
                        demandCost = calculatedBill.GetCost2(TouType.Demand, TouPeriod.SumMax, 0) ?? 0;
                    }
                    else
                    {
                        demandCost = tmpDemandCost ?? 0;
                    }
                }
            }
            // Минимальное значение стоимости
            calculatedBill.MinDemandCost =
                GetMinDemandCost(calculatedBill, sourceBill, demandCost);
            // Максимальное значение стоимости
            calculatedBill.MaxDemandCost =
                GetMaxDemandCost(calculatedBill, sourceBill, demandCost);
            // Проверка на минимальное и максимальное значение стоимости
            if (minCostVisible &&
                calculatedBill.MinDemandCost > demandCost)
                demandCost = calculatedBill.MinDemandCost;
            // The same ordering applies here: the maximum is applied after the minimum, so the
            // maximum wins when max < min; a maximum of 0 is no maximum.
            if (maxCostVisible && calculatedBill.MaxDemandCost > 0 &&
                calculatedBill.MaxDemandCost < demandCost)
                demandCost = calculatedBill.MaxDemandCost;

            return demandCost;
        }

        /// <summary>
        /// Метод рассчитывает услугу
        /// </summary>
        /// <param name="calculatedBill"></param>
        /// <param name="sourceBill"></param>
        /// <returns></returns>
        private decimal GetMiscCost(CalculatedBill calculatedBill, Bill sourceBill)
        {
            // Misc is zero unless enabled. In UtilityRate mode it comes from the resolver's daily
            // charges for the bill dates.
            if (!rateSettings.HasMisc)
                return decimal.Zero;

            var miscCostValue = default(decimal);

            if (rateSettings.PricingMode == PricingModeKind.UtilityRate)
            {
                miscCostValue = rateService.GetMonthlyDailyCharges(calculatedBill.StartDate, calculatedBill.EndDate);
            }
            else
            {
                // The source misc is carried over only when it is not adjusted. Otherwise it is
                // zero here, because the source-derived rates already spread it.
                miscCostValue =
                    rateSettings.PricingDoNotAdjustMisc
                        ? sourceBill.MiscCost.GetValueOrDefault()
                        : 0;
            }

            return miscCostValue;
        }

        /// <summary>
        /// Метод рассчитывает кредит
        /// </summary>
        /// <param name="calculatedBill"></param>
        /// <param name="sourceBill"></param>
        /// <returns></returns>
        private decimal GetCreditCost(CalculatedBill calculatedBill, Bill sourceBill)
        {
            if (!rateSettings.HasCredit)
                return decimal.Zero;

            // The credit follows the same rule as misc. It is kept only when
            // PricingDoNotAdjustCredit is set, and is zero otherwise.
            return !rateSettings.PricingDoNotAdjustCredit ? 0 : sourceBill.CreditCost.GetValueOrDefault();
        }

        /// <summary>
        /// Метод рассчитывает налог
        /// </summary>
        /// <param name="billCosts"></param>
        /// <param name="calculatedBill"></param>
        /// <param name="sourceBill"></param>
        /// <returns></returns>
        private decimal GetTaxCost(CalculatedBill calculatedBill, Bill sourceBill, decimal billCosts)
        {
            if (!rateSettings.HasTax)
                return decimal.Zero;

            // No tax is added in the source-derived modes. Their rates come from bill totals, or
            // carry a tax share for OnPeak.
            if (rateSettings.PricingMode == PricingModeKind.AverageUtility ||
                rateSettings.PricingMode == PricingModeKind.AverageTotal)
                return decimal.Zero;

            var taxValue = default(decimal);

            taxValue = rateService.GetSalesTax(sourceBill.StartDate, sourceBill.EndDate).ToDecimal();

            if (taxValue <= 0)
            {
                return decimal.Zero;
            }

            // taxValue is a multiplier on the pre-tax sum. Example: 145 × 0.07 gives 10.15.
            return billCosts * taxValue;
        }

        /// <summary>
        /// Метод рассчитывает стоимость со всеми параметрами
        /// </summary>
        /// <returns></returns>
        private decimal GetTotalCost(CalculatedBill calculatedBill, decimal billCosts)
        {
            var totalCost = billCosts;
            if (rateSettings.PricingMode == PricingModeKind.UtilityRate)
            {
                // In UtilityRate mode the resolver's monthly min/max bounds apply to the pre-tax
                // sum. Tax is then added outside the bounds.
                totalCost = rateService.CheckTotalCostsWithMinMaxValues(billCosts, calculatedBill.StartDate, calculatedBill.EndDate);
            }

            // Tax is added after clamping, so it is never limited by the totals bounds.
            totalCost += calculatedBill.TaxCost;

            return totalCost;
        }

        /// <summary>
        /// Метод устанавливает минимальное значение потребления для текущего счета
        /// </summary>
        /// <param name="calculatedBill"></param>
        /// <param name="sourceBill"></param>
        /// <param name="consumptionCost"></param>
        /// <returns></returns>
        private decimal GetMinConsumptionCost(CalculatedBill calculatedBill, Bill sourceBill, decimal consumptionCost)
        {
            if (sourceBills == null)
                return decimal.Zero;

            if (rateSettings.PricingMode == PricingModeKind.UtilityRate)
                return decimal.Zero;

            // A OneMinimum setting with no positive rate returns the cost itself. Because the clamp
            // only lifts when min > cost, it then has no effect. The demand version returns zero
            // instead, which has the same effect.
            if (rateSettings.PricingMinimumMode == PricingMinimumKind.OneMinimum &&
                rateSettings.PricingMinimumUsage <= 0)
                return consumptionCost;

            var type = TouType.Consumption;
            var period = TouPeriod.SumMax;
            // This requires a Consumption entry in meterTouTypes; First throws otherwise.
            var pricingUnit = meterTouTypes.First(x => x.TouType == type).DisplayUnit;

            var usageConsumption = sourceBill.GetUsage(type, period) ?? 0;
            // In AverageUtility mode, a source bill with no energy usage gets no bound.
            if (rateSettings.PricingMode == PricingModeKind.AverageUtility && usageConsumption == 0)
                return decimal.Zero;
            double? sourceConsumptionUsage = calculatedBill.GetUsage(type, period);
            if (!sourceConsumptionUsage.HasValue)
                return decimal.Zero;
            sourceConsumptionUsage = sourceConsumptionUsage.Value.ConvertTo(pricingUnit);

            decimal minConsumptionRate = 0;
            if (rateSettings.PricingMinimumMode == PricingMinimumKind.MonthlyMinimum)
            {
                var minimum = monthlyMinimumPrices
                    .FirstOrDefault(x => x.EndDate == sourceBill.EndDate);
                minConsumptionRate = minimum == null ? 0 : minimum.PricingMinimumUsage.ToDecimal();
            }
            else
                minConsumptionRate = rateSettings.PricingMinimumUsage;
            // The bound is rate times usage in the display unit. Example: a minimum rate of 0.05
            // on 1000 units gives a floor of 50.
            var sourceMinValue = minConsumptionRate * sourceConsumptionUsage.Value.ToDecimal();

            return sourceMinValue;
        }

        /// <summary>
        /// Метод устанавливает максимальное значение потребления для текущего счета
        /// </summary>
        /// <param name="calculatedBill"></param>
        /// <param name="sourceBill"></param>
        /// <param name="consumptionCost"></param>
        /// <returns></returns>
        private decimal GetMaxConsumptionCost(CalculatedBill calculatedBill, Bill sourceBill, decimal consumptionCost)
        {
            if (sourceBills == null)
                return decimal.Zero;

            if (rateSettings.PricingMode == PricingModeKind.UtilityRate)
                return decimal.Zero;

            if (rateSettings.PricingMaximumMode == PricingMaximumKind.OneMaximum &&
                rateSettings.PricingMaximumUsage <= 0)
                return consumptionCost;

            var type = TouType.Consumption;
            var period = TouPeriod.SumMax;
            var pricingUnit = meterTouTypes.First(x => x.TouType == type).DisplayUnit;

            var usageConsumption = sourceBill.GetUsage(type, period) ?? 0;
            if (rateSettings.PricingMode == PricingModeKind.AverageUtility && usageConsumption == 0)
                return decimal.Zero;
            double? sourceConsumptionUsage = calculatedBill.GetUsage(type, period);
            if (!sourceConsumptionUsage.HasValue)
                return decimal.Zero;
            sourceConsumptionUsage = sourceConsumptionUsage.Value.ConvertTo(pricingUnit);

            decimal maxConsumptionRate = 0;
            if (rateSettings.PricingMaximumMode == PricingMaximumKind.MonthlyMaximum)
            {
                var maximum = monthlyMaximumPrices
                    .FirstOrDefault(x => x.EndDate == sourceBill.EndDate);
                maxConsumptionRate = maximum == null ? 0 : maximum.PricingMaximumUsage.ToDecimal();
            }
            else
                maxConsumptionRate = rateSettings.PricingMaximumUsage;
            // The ceiling is the maximum rate times the converted usage. Example: 0.2 × 1000 gives
            // 200.
            var sourceMaxValue = maxConsumptionRate * sourceConsumptionUsage.Value.ToDecimal();

            return sourceMaxValue;
        }

        /// <summary>
        /// Метод устанавливает минимальное значение паспортизации
        /// </summary>
        /// <param name="calculatedBill"></param>
        /// <param name="sourceBill"></param>
        /// <param name="demandCost"></param>
        /// <returns></returns>
        private decimal GetMinDemandCost(CalculatedBill calculatedBill, Bill sourceBill, decimal demandCost)
        {
            if (sourceBills == null)
                return decimal.Zero;

            // Demand has no separate bounds in AverageTotal mode, because its rate covers
            // the whole bill on energy.
            if (rateSettings.PricingMode == PricingModeKind.AverageTotal)
                return decimal.Zero;

            if (rateSettings.PricingMode == PricingModeKind.UtilityRate)
                return decimal.Zero;

            // A OneMinimum demand setting with no positive rate gives zero, which leaves demand cost
            // unbounded from below.
            if (rateSettings.PricingMinimumMode == PricingMinimumKind.OneMinimum &&
                rateSettings.PricingMinimumDemand <= 0)
                return decimal.Zero;

            var type = TouType.Demand;
            var period = TouPeriod.SumMax;
            // This requires a Demand entry in meterTouTypes; First throws otherwise.
            var pricingUnit = meterTouTypes.First(x => x.TouType == type).DisplayUnit;

            double? sourceDemandUsage = calculatedBill.GetUsage(type, period);
            if (!sourceDemandUsage.HasValue)
                return decimal.Zero;
            sourceDemandUsage = sourceDemandUsage.Value.ConvertTo(pricingUnit);

            decimal minDemandRate = 0;
            if (rateSettings.PricingMinimumMode == PricingMinimumKind.MonthlyMinimum)
            {
                var minimum = monthlyMinimumPrices
                    .FirstOrDefault(x => x.EndDate == sourceBill.EndDate);
                minDemandRate = minimum == null ? 0 : minimum.PricingMinimumDemand.ToDecimal();
            }
            else
                minDemandRate = rateSettings.PricingMinimumDemand;
            // The demand floor is the rate times the demand usage in the demand display unit.
            // Example: 3 × 40 gives 120.
            var sourceMinValue = minDemandRate * sourceDemandUsage.Value.ToDecimal();

            return sourceMinValue;
        }

        /// <summary>
        /// Метод устанавливает максимальное значение паспортизации
        /// </summary>
        /// <param name="calculatedBill"></param>
        /// <param name="sourceBill"></param>
        /// <param name="demandCost"></param>
        /// <returns></returns>
        private decimal GetMaxDemandCost(CalculatedBill calculatedBill, Bill sourceBill, decimal demandCost)
        {
            if (sourceBills == null)
                return decimal.Zero;

            if (rateSettings.PricingMode == PricingModeKind.AverageTotal)
                return decimal.Zero;

            if (rateSettings.PricingMode == PricingModeKind.UtilityRate)
                return decimal.Zero;

            if (rateSettings.PricingMaximumMode == PricingMaximumKind.OneMaximum &&
                rateSettings.PricingMaximumDemand <= 0)
                return decimal.Zero;

            var type = TouType.Demand;
            var period = TouPeriod.SumMax;
            var pricingUnit = meterTouTypes.First(x => x.TouType == type).DisplayUnit;

            double? sourceDemandUsage = calculatedBill.GetUsage(type, period);
            if (!sourceDemandUsage.HasValue)
                return decimal.Zero;
            sourceDemandUsage = sourceDemandUsage.Value.ConvertTo(pricingUnit);

            decimal maxDemandRate = 0;
            if (rateSettings.PricingMaximumMode == PricingMaximumKind.MonthlyMaximum)
            {
                var maximum = monthlyMaximumPrices
                    .FirstOrDefault(x => x.EndDate == sourceBill.EndDate);
                maxDemandRate = maximum == null ? 0 : maximum.PricingMaximumDemand.ToDecimal();
            }
            else
                maxDemandRate = rateSettings.PricingMaximumDemand;
            var sourceMaxValue = maxDemandRate * sourceDemandUsage.Value.ToDecimal();

            return sourceMaxValue;
        }

        /// <summary>
        /// Метод по расчету текущего счета
        /// </summary>
        /// <param name="calculatedBills">Рассчитанные счета</param>
        /// <param name="scenarioType"></param>
        /// <param name="rateBills">Счета с расчитывем тарифом</param>
        /// <returns></returns>
        private bool CalculateBillItemsCosts(List<CalculatedBill> calculatedBills, ScenarioType scenarioType, IList<Bill> rateBills = null)
        {
            // This returns false without touching the bills when there are no source bills, the
            // scenario type is unsupported, or the bill is SimActual in UtilityRate mode.
            if (sourceBills == null)
                return false;

            // Проверим тип...
            if (scenarioType != ScenarioType.Target &&
                scenarioType != ScenarioType.Baseline &&
                scenarioType != ScenarioType.Year1Baseline &&
                scenarioType != ScenarioType.SimActual &&
                scenarioType != ScenarioType.PostRetrofitBaseline)
                return false;

            if (rateSettings.PricingMode == PricingModeKind.UtilityRate && scenarioType == ScenarioType.SimActual)
                return false;

            foreach (var calcBill in calculatedBills)
            {
                // Счет-источник
                Bill bill;
                if (rateBills != null)
                {
                    // rateBills are matched by calendar month only. When several years share a
                    // month, the last one in the list is used.
                    bill = rateBills.LastOrDefault(x => x.PeriodMonth.Month == calcBill.PeriodMonth.Month);
                }
                else
                {
                    // Matching is by end date first. If no bill has the same end date, the bill
                    // with the same period month id is used.
                    bill = sourceBills.FirstOrDefault(x => x.EndDate == calcBill.EndDate);
                    if (bill == null)
                        bill = sourceBills.FirstOrDefault(x => x.PeriodMonth.Id == calcBill.PeriodMonth.Id);
                }

                // Проверяем, нужно ли расчитывать стоимость
                if (bill == null || rateSettings.PricingMode != PricingModeKind.UtilityRate &&
                    !bill.TotalCost.HasValue)
                    continue;

                // Разбираемся с типами времени
                foreach (var calcBillItemType in calcBill.CalculatedBillItems)
                {
                    // Тип времени
                    TouType type = calcBillItemType.Key;
                    // Единица измереняи
                    var typeUnit = meterTouTypes.First(x => x.TouType == type).DisplayUnit;
                    var pricingDemandUnit = meterTouTypes.FirstOrDefault(x => x.TouType == TouType.Demand).DisplayUnit;
                    var pricingConsumptionUnit = meterTouTypes.FirstOrDefault(x => x.TouType == TouType.Consumption).DisplayUnit;
                    // Переберем периоды модуляции
                    foreach (var touPeriod in touTypesAndPeriods[type])
                    {
                        // SumMax totals are not priced per period. This skip only matters if SumMax
                        // ever enters the list.
                        if (touPeriod == TouPeriod.SumMax) continue; //...пропускаем, нас интересуют периоды модуляции

                        var value = 0d;
                        // In AverageTotal mode only energy is repriced, at the all-in rate.
                        // Demand keeps its cost.
                        if (rateSettings.PricingMode == PricingModeKind.AverageTotal &&
                            type == TouType.Consumption)
                        {
                            value = GetBillAvgTotalRate(bill) ?? 0;
                        }
                        else if (rateSettings.PricingMode == PricingModeKind.AverageUtility)
                        {
                            value = GetBillAvgUtilityRate(type, touPeriod, bill) ?? 0;
                        }
                        else if (rateSettings.PricingMode == PricingModeKind.UtilityRate)
                        {
                            // maxDemand holds energy usage in the consumption unit, minus the
                            // not-rated part. It feeds the consumption rate.
                            double maxDemand = calcBill.GetUsage(TouType.Consumption, touPeriod, 0)?? 0;
                            maxDemand = maxDemand.ConvertTo(pricingConsumptionUnit);
                            maxDemand -=
                                calcBill.GetNotRatedUsage(TouType.Consumption, touPeriod, 0);

                            // Demand usage falls back in this order: ratchet, then calculated
                            // demand, then source bill demand, then zero.
                            var aggregatedConsumption =
                                calcBill.GetUsage(TouType.BilledDemand, touPeriod, 0) ??
                                calcBill.GetUsage(TouType.Demand, touPeriod, 0) ??
                                bill.GetUsage(TouType.Demand, touPeriod) ?? 0;
                            double maxConsumption =
                                aggregatedConsumption.ConvertTo(pricingDemandUnit);
                            maxConsumption -=
                                calcBill.GetNotRatedUsage(TouType.Demand, touPeriod, 0);

                            if (type == TouType.Consumption)
                                value = rateService.GetConsumptionRateValue(touPeriod, maxDemand, bill, calcBill);
                            else if (type == TouType.Demand)
                                rateService.GetDemandRateValue(bill, touPeriod,
                                    maxConsumption, out value, out _, out _);
                        }

                        double usage = 0;
                        // Only a positive rate overwrites the period cost. With a zero rate, the
                        // previous cost stays.
                        if (value > 0)
                        {
                            usage = calcBill.GetUsage(type, touPeriod, 0) ?? 0;
                            // Not-rated usage is removed before pricing. Example: (1200 - 200) ×
                            // 0.1 gives 100.
                            var modifiedCost = ((usage.ConvertTo(typeUnit) -
                                                 calcBill.GetNotRatedUsage(type, touPeriod, 0)) * value)
                                .ToDecimal();
                            calcBill.SetCost(type, touPeriod, modifiedCost);

                            // Second-usage costs are produced only for Target scenarios.
                            if (scenarioType == ScenarioType.Target)
                            {
                                double? usage2 = calcBill.GetUsage2(type, touPeriod);
                                if (usage2 != null)
                                {
                                    var modifiedCost2 = ((usage2.Value.ConvertTo(typeUnit) -
                                                          calcBill.GetNotRatedUsage(type, touPeriod, 0)) * value)
                                        .ToDecimal();
                                    calcBill.SetCost2(type, touPeriod, modifiedCost2);
                                }
                            }
                        }
                    }

                    // Если расчитываем тарифы REAL - для паспортизации
                    // перезаписываем кол-во "SumMax-использование" и стоимость - с учетом
                    // неучтенного объема
                    if (rateSettings.PricingMode == PricingModeKind.UtilityRate &&
                        type == TouType.Demand)
                    {
                        // In UtilityRate demand, the summed maximum is priced at the SumMax rate
                        // after removing the not-rated part. Other cases reset it to zero with no
                        // unit.
                        double sumMaxWithoutNrUsage = calcBillItemType.Value.SumMaxUsage.ConvertTo(pricingDemandUnit);
                        sumMaxWithoutNrUsage -= calcBillItemType.Value.SumMaxNotRatedUsage;
                        var sumMaxValue = 0d;
                        rateService.GetDemandRateValue(bill, TouPeriod.SumMax,
                            sumMaxWithoutNrUsage, out sumMaxValue, out _, out _);

                        calcBillItemType.Value.SetCalculatedSumMaxTotalCost(sumMaxValue, pricingDemandUnit);
                    }
                    else
                    {
                        calcBillItemType.Value.SetCalculatedSumMaxTotalCost(0, null);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// This is the average all-in rate from a source bill: total, less kept misc, plus kept
        /// credit, divided by energy, then bounded by the min and max. Example: (1000 - 100 + 20) /
        /// 8000 gives 0.115.
        /// </summary>
        private double? GetBillAvgTotalRate(Bill sourceBill)
        {
            double? avgTotalRateValue = null;
            decimal billCost = sourceBill.TotalCost.GetValueOrDefault();

            // Misc and credit that are kept as separate lines are taken out here so they are not
            // charged twice. A kept credit is added back.
            if (rateSettings.PricingDoNotAdjustMisc)
                billCost -=
                    sourceBill.MiscCost.GetValueOrDefault();
            if (rateSettings.PricingDoNotAdjustCredit)
                billCost +=
                    sourceBill.CreditCost.GetValueOrDefault();
            var pricingUnit = meterTouTypes.First(x => x.TouType == TouType.Consumption).DisplayUnit;
            double? consumption = sourceBill.GetUsage(TouType.Consumption, TouPeriod.SumMax);
            if (pricingUnit == null || !consumption.HasValue)
                return null;
            consumption = consumption.Value.ConvertTo(pricingUnit);

            // Zero consumption gives a rate of 0, not a division error.
            avgTotalRateValue = consumption == 0 ? 0d : billCost.ToDouble() / consumption.Value;

            if (rateSettings.PricingMinimumMode == PricingMinimumKind.MonthlyMinimum)
            {
                if (monthlyMinimumPrices != null)
                {
                    var minItem =
                        monthlyMinimumPrices.FirstOrDefault(x => x.EndDate == sourceBill.EndDate);
                    if (minItem != null)
                        avgTotalRateValue = Math.Max(minItem.PricingMinimumUsage, avgTotalRateValue.Value);
                }
            }
            else if (rateSettings.PricingMinimumMode == PricingMinimumKind.OneMinimum &&
                     rateSettings.PricingMinimumUsage > 0)
                avgTotalRateValue = Math.Max(rateSettings.PricingMinimumUsage.ToDouble(), avgTotalRateValue.Value);

            // The maximum is applied after the minimum, so the maximum wins when they overlap.
            if (rateSettings.PricingMaximumMode == PricingMaximumKind.MonthlyMaximum)
            {
                if (monthlyMaximumPrices != null)
                {
                    var maxItem =
                        monthlyMaximumPrices.FirstOrDefault(x => x.EndDate == sourceBill.EndDate);
                    if (maxItem != null && maxItem.PricingMaximumUsage > 0)
                        avgTotalRateValue = Math.Min(maxItem.PricingMaximumUsage, avgTotalRateValue.Value);
                }
            }
            else if (rateSettings.PricingMaximumMode == PricingMaximumKind.OneMaximum &&
                     rateSettings.PricingMaximumUsage > 0)
                avgTotalRateValue = Math.Min(rateSettings.PricingMaximumUsage.ToDouble(), avgTotalRateValue.Value);

            return avgTotalRateValue;
        }

        /// <summary>
        /// This is the unit rate for one Demand or Consumption period, taken from a source bill. Other
        /// types give null, and so do missing usage, cost or unit.
        /// </summary>
        public double? GetBillAvgUtilityRate(TouType touType, TouPeriod touPeriod, Bill sourceBill)
        {
            if (touType != TouType.Demand &&
                touType != TouType.Consumption)
                return null;

            var pricingUnit = meterTouTypes.First(x => x.TouType == touType).DisplayUnit;
            double? sourceUsage = sourceBill.GetUsage(touType, touPeriod);
            if (!sourceUsage.HasValue || pricingUnit == null)
                return null;
            sourceUsage = sourceUsage.Value.ConvertTo(pricingUnit);
            // Zero usage returns 0 before the cost lookup, which avoids dividing by zero.
            if (sourceUsage.Value == 0)
                return 0;

            decimal? sourceCost = sourceBill.GetCost(touType, touPeriod);
            if (!sourceCost.HasValue)
                return null;
            var sourceRate = sourceCost.Value.ToDouble() / sourceUsage.Value;

            var additionalCost = 0d;
            // OnPeak also carries a share of tax, misc and credit. The share is weighted by this
            // type's SumMax cost over the combined energy and demand SumMax cost. Example:
            // 300/(300+100)=0.75, and tax 40 on 1000 units adds 0.03.
            if (touPeriod == TouPeriod.OnPeak)
            {
                var peakTotal = sourceBill.GetCost(touType, TouPeriod.SumMax) ?? 0;
                var peakMiscTaxCost = (sourceBill.GetCost(TouType.Consumption, TouPeriod.SumMax) ?? 0) +
                             (sourceBill.GetCost(TouType.Demand, TouPeriod.SumMax) ?? 0);
                var peakCoeff =
                    (peakMiscTaxCost == 0
                        ? 0
                        : peakTotal / peakMiscTaxCost).ToDouble();
                additionalCost = peakCoeff
                    * (sourceBill.TaxCost.GetValueOrDefault()).ToDouble()
                                 / sourceUsage.Value;
                // Misc and credit are spread into the rate only when they are not kept as separate
                // lines. This mirrors GetMiscCost and GetCreditCost.
                if (!rateSettings.PricingDoNotAdjustMisc)
                    additionalCost += peakCoeff
                              * (sourceBill.MiscCost.GetValueOrDefault()).ToDouble() / sourceUsage.Value;
                if (!rateSettings.PricingDoNotAdjustCredit)
                    additionalCost -= peakCoeff
                               * (sourceBill.CreditCost.GetValueOrDefault()).ToDouble() / sourceUsage.Value;
            }

            //...проверяем, т.к. есть минимальные значения для паспортички и электроэнергии
            //если пользователь ввел значения - делаем перерасчет... 
            var minIndividualRate = 0d;
            if (rateSettings.PricingMinimumMode == PricingMinimumKind.OneMinimum)
            {
                minIndividualRate = touType == TouType.Consumption
                    ? rateSettings.PricingMinimumUsage.ToDouble()
                    : rateSettings.PricingMinimumDemand.ToDouble();
            }
            else if (rateSettings.PricingMinimumMode == PricingMinimumKind.MonthlyMinimum)
            {
                if (monthlyMinimumPrices != null)
                {
                    var minItem =
                        monthlyMinimumPrices.FirstOrDefault(x => x.EndDate == sourceBill.EndDate);
                    if (minItem != null)
                        minIndividualRate = touType == TouType.Consumption
                        ? minItem.PricingMinimumUsage
                        : minItem.PricingMinimumDemand;
                }
            }

            if (minIndividualRate > 0 && minIndividualRate > sourceRate)
            {
                // When the rate is lifted to the minimum, the add-on scales by the same ratio.
                // Example: rate 0.1 lifted to 0.12 scales the add-on by 1.2.
                additionalCost *= sourceRate != 0 ? minIndividualRate / sourceRate : 1;
                sourceRate = minIndividualRate;
            }

            //...проверяем, т.к. есть максимальные значения для паспортички и электроэнергии
            //если пользователь ввел значения - делаем перерасчет... 
            var maxIndividualRate = 0d;
            if (rateSettings.PricingMaximumMode == PricingMaximumKind.OneMaximum)
            {
                maxIndividualRate = touType == TouType.Consumption
                    ? rateSettings.PricingMaximumUsage.ToDouble()
                    : rateSettings.PricingMaximumDemand.ToDouble();
            }
            else if (rateSettings.PricingMaximumMode == PricingMaximumKind.MonthlyMaximum)
            {
                if (monthlyMaximumPrices != null)
                {
                    // Despite the name minItem, this is the monthly maximum item.
                    var minItem =
                        monthlyMaximumPrices.FirstOrDefault(x => x.EndDate == sourceBill.EndDate);
                    if (minItem != null)
                        maxIndividualRate = touType == TouType.Consumption
                            ? minItem.PricingMaximumUsage
                            : minItem.PricingMaximumDemand;
                }
            }

            if (maxIndividualRate > 0 && maxIndividualRate < sourceRate)
            {
                // The ceiling scales the add-on by the same ratio, and is applied after the floor.
                additionalCost *= sourceRate != 0 ? maxIndividualRate / sourceRate : 1;
                sourceRate = maxIndividualRate;
            }

            return sourceRate + additionalCost;
        }

        /// <summary>
        /// This is the average rate of a calculated bill: total cost over energy in the display
        /// unit. It is null without usage or a unit, and 0 for a zero total or non-positive usage.
        /// </summary>
        private double? GetBillUtilityRate(CalculatedBill bill)
        {
            var billTotalCost = bill.TotalCost;

            double? usage = bill.GetUsage(TouType.Consumption, TouPeriod.SumMax, 0);
            var usageUnit = meterTouTypes.First(x => x.TouType == TouType.Consumption).DisplayUnit;

            if (usageUnit == null || !usage.HasValue)
                return null;

            // Для сценариев округляем потребление
            usage = bill.ScenarioType == ScenarioType.SimActual ?
                Math.Round(usage.Value.ConvertTo(usageUnit), usageUnit.DisplayFormatDecimals()) :
                usage.Value.ConvertTo(usageUnit);

            if (bill.TotalCost == 0)
                return 0d;
            if (usage <= 0)
                return 0d;
            return billTotalCost.ToDouble() / usage;
        }
        #endregion
    }
}
