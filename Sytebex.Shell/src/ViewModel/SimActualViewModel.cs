/*
 * Builds the simulated-actual bill history grid for one meter. Assigning MeterRecordViewModel
 * triggers ReadData, which loads the meter, its rate groups and its SimActual calculated bills,
 * then rebuilds the column list. Update then turns each bill into a row whose cells line up with
 * the columns. Columns come from the meter's TOU types and periods, power-factor extras,
 * billed-demand and max-cost options found in the rate groups, and variable charges. Cells pull
 * usage or cost from the bill and zero or keep costs according to the meter's pricing mode.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Sytebex.BusinessLogic;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Infrastructure.Binding;
using GalaSoft.MvvmLight;

namespace Sytebex.Shell.ViewModel
{
    public class SimActualViewModel : BaseViewModel 
    {
        /// <summary>
        /// GetGridItem emits one cell per entry, in this order, so SimActualRowItems[i] of every
        /// row belongs to SimActualColumnList[i].
        /// </summary>
        public List<SimActualColumn> SimActualColumnList { get; }

        private MeterRecordViewModel _meterRecordViewModel;
        /// <summary>
        /// Only ReadData updates this, so during the setter it still holds the previously loaded
        /// meter's id.
        /// </summary>
        private long _meterId;
        private Meter _meter;
        private List<RateGroup> _rateGroups;
        private readonly ExtendedBindingList<SimActualHistoryRow> _billGridItems = new ExtendedBindingList<SimActualHistoryRow>();

        public SimActualViewModel()
        {
            SimActualColumnList = new List<SimActualColumn>();
            ScenarioBills = new List<CalculatedBill>();
            RereadDataBeforeNextDisplay = false;
        }

        public MeterRecordViewModel MeterRecordViewModel
        {
            get { return _meterRecordViewModel; }
            // A reload happens when there was no previous view model, or when the new record's id
            // differs from _meterId. With meter 5 loaded, assigning record 7 reloads, while record
            // 5 again reloads only if RereadDataBeforeNextDisplay is set. Assigning null after a
            // meter never counts as a change.
            set
            {
                // The check compares the previously loaded meter id with the incoming record's id.
                var meterChanged = _meterRecordViewModel == null ||
                                    (value != null && value.Record != null &&
                                    _meterId != value.Record.Id);

                _meterRecordViewModel = value;

                if (meterChanged || RereadDataBeforeNextDisplay)
                {
                    RereadDataBeforeNextDisplay = false;
                    ReadData();
                    // Update runs even when ReadData returned early, and then rebuilds rows from
                    // the ScenarioBills and columns already held.
                    Update();
                }
            }
        }

        /// <summary>
        /// ReadData sets these from the loaded meter's pricing mode and limits. No property change
        /// is raised for them here.
        /// </summary>
        public bool MinConsumptionCostVisible { get; private set; }
        public bool MinDemandCostVisible { get; private set; }
        public bool MaxConsumptionCostVisible { get; private set; }
        public bool MaxDemandCostVisible { get; private set; }

        public long MeterId
        {
            get { return _meterId; }
        }
        public Meter Meter { get { return _meter; } }
        public BindingList<SimActualHistoryRow> GridItems
        {
            get { return _billGridItems; }
        }
        public List<CalculatedBill> ScenarioBills { get; private set; }
        public List<Bill> Bills { get; private set; }
        public List<RateGroup> RateGroups { get { return _rateGroups; } }
        /// <summary>
        /// Set this to make the next MeterRecordViewModel assignment reload even when the meter id
        /// is unchanged.
        /// </summary>
        public bool RereadDataBeforeNextDisplay { get; set; }

        public void ReadData()
        {
            if (_meterRecordViewModel == null)
                return;
            _meterId = _meterRecordViewModel.Record.Id;

            // An id of 0 skips all loading, so _meter, RateGroups, ScenarioBills and the columns
            // keep whatever the previous meter left.
            if (_meterId != 0)
            {
                _meter = Application.DataReader.GetMeterById_light(MeterId);
                _rateGroups = Application.DataReader.GetRateGroupsByMeterId(MeterId).ToList();
                // Min and max consumption costs show in either average mode when the matching
                // limit is positive. Demand limits count only in AverageUtility. For example,
                // AverageTotal with PricingMinimumUsage 100 shows MinConsumption, but
                // PricingMinimumDemand 50 stays hidden.
                MinConsumptionCostVisible = (_meter.PricingMode == PricingModeKind.AverageTotal ||
                                             _meter.PricingMode == PricingModeKind.AverageUtility) &&
                                            _meter.PricingMinimumUsage > 0;
                MinDemandCostVisible = _meter.PricingMode == PricingModeKind.AverageUtility && _meter.PricingMinimumDemand > 0;
                MaxConsumptionCostVisible = (_meter.PricingMode == PricingModeKind.AverageTotal ||
                                             _meter.PricingMode == PricingModeKind.AverageUtility) &&
                                            _meter.PricingMaximumUsage > 0;
                MaxDemandCostVisible = _meter.PricingMode == PricingModeKind.AverageUtility && _meter.PricingMaximumDemand > 0;

                // The existing list is cleared and refilled rather than replaced, so anyone
                // holding ScenarioBills sees the new bills.
                ScenarioBills.Clear();
                IList<CalculatedBill> scenarioCalculatedBills = Application.DataReader.GetCalculatedBills(_meterId, ScenarioType.SimActual);
                ScenarioBills.AddRange(scenarioCalculatedBills);

                // Columns are rebuilt last because they depend on both the meter and the rate
                // groups loaded above.
                ResetSimActualColumns();
            }
        }

        /// <summary>
        /// Returns without clearing when no meter is loaded, so the existing columns remain.
        /// </summary>
        public void ResetSimActualColumns()
        {
            if (_meter == null) return;

            SimActualColumnList.Clear();

            // For each TOU type and period, columns come in this order: the usage column, two
            // extra usage columns for power factor, an optional billed column for demand, then
            // optional max-cost and cost columns. Variable-charge columns follow after all TOU
            // types.
            foreach (var touType in _meter.MeterTouTypes)
            {
                foreach (var touPeriod in touType.Value.GetTouPeriods())
                {
                    // postFix and unit are recomputed for each period, so the power-factor
                    // overrides below never carry over to the next period.
                    var postFix = _meter.MeterTouTypes[touType.Key].DisplayUnit != null ? _meter.MeterTouTypes[touType.Key].DisplayUnit.Symbol : string.Empty;
                    var unit = _meter.MeterTouTypes[touType.Key].DisplayUnit ?? new Unit { Symbol = string.Empty };
                    if (touType.Key == TouType.PF)
                        postFix = "PF %";

                    string touPeriodStringForHeader = string.Format("{0}", touPeriod);
                    string touPeriodStringForCost = string.Format("{0}", touPeriod);
                    // For SumMax, demand, billed demand and power factor headers read "Max", other
                    // types read "Total", and the cost caption always reads "Total". For example,
                    // Demand without billed demand gives field DemandMaxUsageRowValue and cost
                    // field DemandTotalCostRowCostValue.
                    if (touPeriod == TouPeriod.SumMax)
                    {
                        if (touType.Key == TouType.Demand ||
                            touType.Key == TouType.BilledDemand ||
                            touType.Key == TouType.PF)
                        {
                            touPeriodStringForHeader = "Max";
                        }
                        else
                        {
                            touPeriodStringForHeader = "Total";
                        }
                        touPeriodStringForCost = "Total";
                    }
                    var simActualColumn = new SimActualColumn
                                              {
                                                  SuperHeader = SmallUtils.FromTouTypeToString(touType.Key),
                                                  Caption = touPeriodStringForHeader + " " + postFix,
                                                  UsageUtility = _meter.Utility,
                                                  DisplayUnit = unit,
                                                  FieldName = string.Format("{0}{1}UsageRowValue", touType.Key, touPeriodStringForHeader),
                                                  TouPeriod = touPeriod,
                                                  TouType = touType.Key,
                                                  UsageIndex = 0,
                                                  IsCost = false,
                                              };
                    SimActualColumnList.Add(simActualColumn);

                    // Power factor also gets a second usage column in kW or kVA and a third in
                    // kVAr. Their usage indexes 2 and 3 pick GetUsage2 and GetUsage3 in
                    // GetGridItem. Its first column shows the power-factor percentage.
                    if (touType.Key == TouType.PF)
                    {
                        // The second power-factor column reads "kW" only when the Demand type's
                        // display unit has id 1081, and "kVA" otherwise. This needs a Demand entry
                        // with a display unit on the meter.
                        string touType2PostFix = _meter.MeterTouTypes[TouType.Demand].DisplayUnit.Id != 1081 ? "kVA" : "kW";
                        var sAC1 = new SimActualColumn
                        {
                            SuperHeader = SmallUtils.FromTouTypeToString(touType.Key),
                            Caption = touPeriodStringForHeader + " " + touType2PostFix,
                            UsageUtility = _meter.Utility,
                            DisplayUnit = unit,
                            FieldName = string.Format("{0}{1}Usage2RowValue", touType.Key, touPeriodStringForHeader),
                            TouPeriod = touPeriod,
                            TouType = touType.Key,
                            UsageIndex = 2,
                            IsCost = false,
                        };
                        SimActualColumnList.Add(sAC1);
                        var sAC2 = new SimActualColumn
                        {
                            SuperHeader = SmallUtils.FromTouTypeToString(touType.Key),
                            Caption = touPeriodStringForHeader + " kVAr",
                            UsageUtility = _meter.Utility,
                            DisplayUnit = unit,
                            FieldName = string.Format("{0}{1}Usage3RowValue", touType.Key, touPeriodStringForHeader),
                            TouPeriod = touPeriod,
                            TouType = touType.Key,
                            UsageIndex = 3,
                            IsCost = false,
                        };
                        SimActualColumnList.Add(sAC2);
                    }

                    // Both checks are evaluated only for Demand. ShowBilledDemand is asked about
                    // this exact period, while ShowMaxCostColumn applies only to SumMax.
                    var showBilledDemand =
                        touType.Key == TouType.Demand &&
                        ShowBilledDemand(touPeriod);

                    var showMaxCostColumn =
                        touType.Key == TouType.Demand && touPeriod == TouPeriod.SumMax &&
                        ShowMaxCostColumn();

                    // The billed-demand usage column sits right after the demand usage column and
                    // reads BilledDemand usage for the same period.
                    if (showBilledDemand)
                    {
                        var sacBilledDemand2 = new SimActualColumn
                        {
                            SuperHeader = SmallUtils.FromTouTypeToString(touType.Key),
                            Caption = touPeriodStringForHeader + " billed " + postFix,
                            UsageUtility = _meter.Utility,
                            DisplayUnit = unit,
                            FieldName = string.Format("{0}{1}UsageRowValue", TouType.BilledDemand, touPeriodStringForHeader),
                            TouPeriod = touPeriod,
                            TouType = TouType.BilledDemand,
                            UsageIndex = 0,
                            IsCost = false,
                            IsTotalCost = false,
                        };
                        SimActualColumnList.Add(sacBilledDemand2);
                    }

                    // Cost columns are never built in average-total mode; GetGridItem would zero
                    // them there anyway.
                    if (touType.Value.HasDetailedCost &&
                        _meter.PricingMode != PricingModeKind.AverageTotal)
                    {
                        // When billed demand is shown, the demand cost columns read BilledDemand
                        // costs, and their field names use BilledDemand instead of Demand.
                        var touTypeToUse = touType.Key;
                        if (showBilledDemand)
                        {
                            touTypeToUse = TouType.BilledDemand;
                        }

                        // Power-factor cost captions drop the "%" used in the usage caption.
                        if (touType.Key == TouType.PF)
                            postFix = "PF";

                        if (showMaxCostColumn)
                        {
                            // This column is SumMax but not a total cost, which makes GetGridItem
                            // read it through GetSumMaxCost instead of GetCost.
                            var sacMax = new SimActualColumn
                            {
                                SuperHeader = SmallUtils.FromTouTypeToString(touType.Key),
                                Caption = "Max " + postFix + " " + CacheManager.ProjectSettings.CurrencySymbol,
                                UsageUtility = _meter.Utility,
                                DisplayUnit = unit,
                                FieldName = string.Format("{0}MaxCostRowCostValue", touTypeToUse),
                                TouPeriod = touPeriod,
                                TouType = touTypeToUse,
                                UsageIndex = 0,
                                IsCost = true,
                                IsTotalCost = false,
                            };
                            SimActualColumnList.Add(sacMax);
                        }

                        // Only the SumMax cost column is marked as the total cost. Other periods
                        // are per-period costs read with GetCost.
                        var simActualCostColumn = new SimActualColumn
                                                      {
                                                          SuperHeader = SmallUtils.FromTouTypeToString(touType.Key),
                                                          Caption = touPeriodStringForCost + " " + postFix + " " + CacheManager.ProjectSettings.CurrencySymbol,
                                                          UsageUtility = _meter.Utility,
                                                          DisplayUnit = unit,
                                                          FieldName = string.Format("{0}{1}CostRowCostValue", touTypeToUse, touPeriodStringForCost),
                                                          TouPeriod = touPeriod,
                                                          TouType = touTypeToUse,
                                                          UsageIndex = 0,
                                                          IsCost = true,
                                                          IsTotalCost = touPeriod == TouPeriod.SumMax,
                                                      };
                        SimActualColumnList.Add(simActualCostColumn);
                    }
                }
            }

            foreach (var rateGroup in _rateGroups)
            {
                foreach (var varCharge in rateGroup.VariableCharges)
                {
                    // Consumption charges use the consumption display unit, and demand and
                    // billed-demand charges use the demand display unit. Any other type, or a
                    // missing display unit, gets an empty-symbol unit.
                    var unit = varCharge.Type == (int)VariableChargeType.Consumption
                           ? _meter.MeterTouTypes[TouType.Consumption].DisplayUnit ?? new Unit { Symbol = string.Empty }
                           : (VariableChargeType)varCharge.Type == VariableChargeType.Demand || (VariableChargeType)varCharge.Type == VariableChargeType.BilledDemand
                                 ? _meter.MeterTouTypes[TouType.Demand].DisplayUnit ?? new Unit { Symbol = string.Empty }
                                 : new Unit { Symbol = string.Empty };

                    // Each charge is keyed by its id, which Tag carries into GetUsage and GetCost;
                    // for example, charge 12 gets field VariableCharge12CostRowCostValue. A charge
                    // without a period goes on SumMax. IsTotalCost keeps it on GetCost rather than
                    // GetSumMaxCost.
                    var varCharsSimActualColumn = new SimActualColumn
                    {
                        SuperHeader = Strings.VariableCharges,
                        Caption = varCharge.Name,
                        UsageUtility = _meter.Utility,
                        DisplayUnit = unit,
                        FieldName = string.Format("{0}{1}CostRowCostValue", TouType.VariableCharge, varCharge.Id),
                        TouPeriod = varCharge.TouPeriod ?? TouPeriod.SumMax,
                        TouType = TouType.VariableCharge,
                        UsageIndex = 0,
                        IsCost = true,
                        IsTotalCost = true,
                        Tag = varCharge.Id,
                    };

                    SimActualColumnList.Add(varCharsSimActualColumn);
                }
            }
        }

        /// <summary>
        /// Decides whether a billed-demand column shows. With a period given, only demand TOU
        /// entries for that period count; with null, any period counts. Only UtilityRate pricing
        /// can return true, read from the record's PricingModeValue when set and otherwise from its
        /// PricingMode. Only complicated rates are examined, and RateGroups must already have been
        /// loaded by ReadData.
        /// </summary>
        public bool ShowBilledDemand(TouPeriod? touPeriod = null)
        {
            if ((_meterRecordViewModel.MeterRecord.PricingModeValue?.Value ?? _meterRecordViewModel.MeterRecord.PricingMode) != PricingModeKind.UtilityRate)
                return false;

            foreach (var rateGroup in RateGroups)
                foreach (var rate in rateGroup.Rates)
                    if (rate.IsComplicated)
                    {
                        foreach (var demandItem in rate.RateDemandItems)
                        {
                            // A demand item prorated by days turns billed demand on for every
                            // period, before the period filter is applied.
                            if (demandItem.IsProratedByDays)
                                return true;

                            foreach (var rateDemandTOUPeriod in demandItem.RateDemandTOUPeriods)
                            {
                                // A stored period of 0 is treated as SumMax, so a request for
                                // SumMax matches both.
                                TouPeriod currentPeriod = (TouPeriod)(rateDemandTOUPeriod.TOUPeriod == 0 ? (int)TouPeriod.SumMax : rateDemandTOUPeriod.TOUPeriod);
                                // After the period filter, an entry counts when its demand is
                                // checked as billed. It also counts when billed demand is
                                // calculated and at least one ratchet, minimum or contract option
                                // applies; calculated billed demand alone does not count.
                                if (touPeriod != null && currentPeriod != touPeriod.GetValueOrDefault())
                                    continue;

                                //Check if demand is billed.
                                if (rateDemandTOUPeriod.CheckIfDemandIsBilled || (
                                    //Check if demand is calculated.
                                    rateDemandTOUPeriod.BilledDemandIsCalculated &&
                                       (rateDemandTOUPeriod.ConsiderCurrMonthRatchet ||
                                        rateDemandTOUPeriod.ConsiderMinDemand ||
                                        rateDemandTOUPeriod.ConsiderMinOfContract ||
                                        rateDemandTOUPeriod.Ratchet1Active || rateDemandTOUPeriod.Ratchet2Active)))
                                    return true;
                            }
                        }

                        // A power-factor item with PFOption 1 and Opt2Calc2Active also turns
                        // billed demand on, whatever the requested period.
                        if (rate.RatePowerFactorItem != null && rate.RatePowerFactorItem.PFOption == 1 && rate.RatePowerFactorItem.Opt2Calc2Active)
                            return true;
                        
                    }
            return false;

        }

        /// <summary>
        /// Returns true only under UtilityRate pricing, read as in ShowBilledDemand, when some
        /// demand item of a complicated rate has HasTOUandMaxDemand. It takes no period because the
        /// caller uses it only for SumMax.
        /// </summary>
        public bool ShowMaxCostColumn()
        {
            if ((_meterRecordViewModel.MeterRecord.PricingModeValue?.Value ?? _meterRecordViewModel.MeterRecord.PricingMode) != PricingModeKind.UtilityRate)
                return false;

            foreach (var rateGroup in RateGroups)
                foreach (var rate in rateGroup.Rates)
                    if (rate.IsComplicated)
                    {
                        foreach (var demandItem in rate.RateDemandItems)
                            if (demandItem.HasTOUandMaxDemand)
                                return true;
                    }
            return false;
        }

        int _updateCount = 0;
        /// <summary>
        /// Rebuilds every row from ScenarioBills against the current column list, so the columns
        /// must already be built. All rows go to the bound list in a single Reset call rather than
        /// being added one by one.
        /// </summary>
        protected override void Update()
        {
            _updateCount++;
            var gridItems = new List<SimActualHistoryRow>();

            for (var index = 0; index < ScenarioBills.Count; index++)
            {
                gridItems.Add(GetGridItem(ScenarioBills[index]));
            }
        
            _billGridItems.Reset(gridItems);
            
            base.Update();
            _updateCount--;
        }

        /// <summary>
        /// Usage is fetched for cost columns too, because under AverageUtility a cost shows only
        /// when the matching usage is positive.
        /// </summary>
        private SimActualHistoryRow GetGridItem(CalculatedBill calculatedBill)
        {
            var calculatedBillGridItem = new SimActualHistoryRow(calculatedBill);

            foreach (var s in SimActualColumnList)
            {
                double? usage;
                switch (s.UsageIndex)
                {
                    // Index 0 reads usage keyed by type, period and Tag. Indexes 2 and 3 read the
                    // bill item's second and third usage, giving null when the bill has no item of
                    // that type. Any other index gives null.
                    case 0:
                        usage = calculatedBill.GetUsage(s.TouType, s.TouPeriod, s.Tag);
                        break;
                    case 2:
                        var billItem = calculatedBill.GetBillItem(s.TouType);
                        if (billItem == null)
                            usage = null;
                        else
                        {
                            usage = billItem.GetUsage2(s.TouPeriod);
                        }
                        break;
                    case 3:
                        var billItem1 = calculatedBill.GetBillItem(s.TouType);
                        if (billItem1 == null)
                            usage = null;
                        else
                        {
                            usage = billItem1.GetUsage3(s.TouPeriod);
                        }
                        break;
                    default:
                        usage = null;
                        break;
                }
                var cost = calculatedBill.GetCost(s.TouType, s.TouPeriod, s.Tag);
                // SumMax cost columns that are not total costs, meaning the demand max-cost
                // column, take GetSumMaxCost instead.
                if (s.TouPeriod == TouPeriod.SumMax && s.IsCost && !s.IsTotalCost)
                {
                    cost = calculatedBill.GetSumMaxCost(s.TouType);
                }

                // Zero or negative usage counts as no usage.
                var hasUsage = usage.HasValue && usage.Value > 0;

                var simActualRowItem = new SimActualRowItem
                {
                    IsCost = s.IsCost,
                    IsTotalCost = s.IsTotalCost,
                    UsageIndex = s.UsageIndex,
                    TouPeriod = s.TouPeriod,
                    TouType = s.TouType,
                    Tag = s.Tag
                };

                if (s.IsCost)
                {
                    // AverageTotal always shows 0. AverageUtility shows the cost only with
                    // positive usage, so a cost of 15 with usage 0 shows 0. UtilityRate shows the
                    // cost as read, and any other mode leaves RowCostValue null.
                    switch ((PricingModeKind)_meter.PricingMode)
                    {
                        case PricingModeKind.AverageTotal:
                            simActualRowItem.RowCostValue = default(decimal);
                            break;
                        case PricingModeKind.AverageUtility:
                            simActualRowItem.RowCostValue = hasUsage ? cost : default(decimal);
                            break;
                        case PricingModeKind.UtilityRate:
                            simActualRowItem.RowCostValue = cost;
                            break;
                    }
                }
                else
                {
                    // A usage cell without a value stays null; otherwise the value is converted
                    // into the column's display unit.
                    if (usage.HasValue)
                        simActualRowItem.RowValue = usage.GetValueOrDefault().ConvertTo(s.DisplayUnit);
                }

                calculatedBillGridItem.SimActualRowItems.Add(simActualRowItem);
            }
            return calculatedBillGridItem;
        }

    }
}
