/*
 * Builds the choice lists for a cost/usage report block and writes each choice back into the
 * shared CostUsageReportParameter. The constructor first fills UtilityUnitList from the project
 * utilities and their consumption units, and then derives CostItemList from it, so that order must
 * stay. UtilityUnitList uses -1 for the total, -2 for all meter units, and a utility id plus
 * 100000 for power factor. The index setters turn list positions back into keys with ElementAt.
 * CostOrUsageOptionIndex and SelectedUtilityUnitItemIndex recompute which controls are enabled,
 * and sumCommonUnits_lastValue keeps the checkbox state while its control is disabled.
 */
using Sytebex.Data.Message;
using static Sytebex.Data.Messages.Event;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class CostUsageParameterBlockViewModel
    {
        readonly CostUsageReportParameter costUsageReportParam;

        int selectedUtilityUnitItemIndex;
        int selectedCostOptionItemIndex;

        readonly IList<TouPeriodLookup> touPeriodList;

        /// <summary>
        /// Holds the last SumCommonUnits value set while its control was enabled. While the control
        /// is disabled the parameter is forced to false, and this value is restored once the
        /// control is enabled again.
        /// </summary>
        bool sumCommonUnits_lastValue;

        public delegate void SelectedIndexChanged(int selectedIndex);

        public event SelectedIndexChanged SelectedIndexChangedEvent;

        public CostUsageParameterBlockViewModel(IReportingServices _reportingServices, CostUsageReportParameter _costUsageReportParameter)
        {
            costUsageReportParam =_costUsageReportParameter;
            CostOrUsageOptionList =costUsageReportParam.BillValueType.List;

            // Add Utility _options
            UtilityUnitList = new Dictionary<long, string> { { -1, Sytebex.UI.Infrastructure.Resources.Strings.TotalEquivKBtu } };
            // Collects every distinct unit symbol across all utilities as comma-joined text for
            // the all-meter-units label. Duplicates are checked with Contains on that text, not
            // against a set.
            var commonUnits = "";
            foreach (var projectUtility in _reportingServices.GetProjectUtilities(-1))
            {
                var units = _reportingServices.GetUtilityMeterTouTypetUnits(projectUtility.Value, TouType.Consumption);
                var listItemName = "";
                var unitSymbol = "";
                if (units != null)
                {
                    // With a single unit its symbol becomes the label suffix. With several units
                    // all their symbols are joined, so a utility named Gas with two units reads
                    // "Gas (a, b)".
                    if (units.Count == 1 && units[0] != null)
                    {
                        unitSymbol = units[0]?.Symbol;
                        if (!string.IsNullOrEmpty(unitSymbol))
                        {
                            if (!commonUnits.Contains(unitSymbol))
                                commonUnits += string.IsNullOrEmpty(commonUnits) ?unitSymbol : string.Format(", {0}", unitSymbol);
                        }
                    }
                    else
                    {
                        foreach (var unit in units)
                        {
                            unitSymbol += string.IsNullOrEmpty(unitSymbol) ? unit?.Symbol : string.Format(", {0}", unit?.Symbol);
                            if (!string.IsNullOrEmpty(unit?.Symbol))
                            {
                                if (!commonUnits.Contains(unit?.Symbol))
                                    commonUnits += string.IsNullOrEmpty(commonUnits) ? unit?.Symbol : string.Format(", {0}", unit?.Symbol);
                            }
                        }
                    }
                }
                listItemName = string.IsNullOrEmpty(unitSymbol) ? projectUtility.Key : string.Format("{0} ({1})", projectUtility.Key, unitSymbol);
                // Dictionary.Add throws if a utility id repeats or collides with -1, -2 or a
                // power-factor key.
                UtilityUnitList.Add(projectUtility.Value, listItemName);
                // Utility id 1 gets an extra power-factor entry keyed 100001, placed right after
                // it.
                if (projectUtility.Value == 1 && costUsageReportParam.CanSelectPowerFactor)  //Electricity
                    UtilityUnitList.Add(projectUtility.Value + 100000, Sytebex.UI.Infrastructure.Resources.Strings.ElectricityPowerFactor);
               
            }

            var lastListItemName = string.Format(Sytebex.UI.Infrastructure.Resources.Strings.AllMeterUnits, commonUnits);
            // The all-meter-units entry, keyed -2, is added after every utility.
            UtilityUnitList.Add(-2, lastListItemName);

            // Writes the private field directly when the saved UtilityId is found, so no
            // ReportParamUsageUnitChanged message is sent. The fallback goes through the property
            // setter instead, which writes key -1 back and sends the message.
            if (UtilityUnitList.Keys.Contains(_costUsageReportParameter.UtilityId))
                selectedUtilityUnitItemIndex = UtilityUnitList.Keys.ToList().FindIndex(x => x == _costUsageReportParameter.UtilityId);
            else
                SelectedUtilityUnitItemIndex = 0;

            // Add Cost options
            var project = _reportingServices.GetProjectSettings();
            var selectedCurrency = project.CurrencySymbol;

            CostItemList = new Dictionary<int, string>();
            foreach (var opt in Enum.GetValues(typeof(ReportCostOption)))
            {
                Sytebex.Data.Model.ReportCostOption reportCostOption = (ReportCostOption)opt;
                // Replaces every "$" in the display text with the project currency symbol.
                var option = Sytebex.UI.Infrastructure.Utils.UI_Utils.GetDisplayAttribute(reportCostOption).Replace("$", selectedCurrency);

                CostItemList.Add((int)opt, option);
            }
                
            if (costUsageReportParam.CanSelectCostByUtility)
            {
                // Add additional option for each utility
                foreach (var key in UtilityUnitList.Keys)
                {
                    // Example: utility 3 becomes cost option 100003, and power-factor key 100001
                    // becomes 200001. The key > 0 test skips -1 and -2, and ContainsKey stops a
                    // clash with an enum value.
                    var optionId = (int)key + 100000;
                    if (key > 0 && !CostItemList.ContainsKey(optionId))
                    {
                        var listItemName = UtilityUnitList[key] + " " + selectedCurrency;
                        CostItemList.Add(optionId, listItemName);
                    }
                }
            }
            // Uses the same preselection pattern as the utility list: the direct field write when
            // found, otherwise the setter, which stores key -1 if the list is empty.
            if (CostItemList.Keys.Contains(_costUsageReportParameter.UtilityCostOptionId))
                selectedCostOptionItemIndex = CostItemList.Keys.ToList().FindIndex(x => x == _costUsageReportParameter.UtilityCostOptionId);
            else
                SelectedCostOptionItemIndex = 0;

            // Stays empty when CanSelectTouPeriod is false.
            touPeriodList=new List<TouPeriodLookup>();

            // Add ToU Periods
            if (costUsageReportParam.CanSelectTouPeriod)
            {
                foreach (TouPeriod touPeriod in _reportingServices.GetProjectTouPeriods())
                {
                    var touPeriodLookup = new TouPeriodLookup { Name = Sytebex.UI.Reporting.Infrastructure.Utils.GetDisplayAttribute(touPeriod), Value = touPeriod };
                    // SumMax is shown with the "all periods" text instead of its own display name.
                    if (touPeriod == TouPeriod.SumMax)
                        touPeriodLookup.Name = Sytebex.UI.Infrastructure.Resources.Strings.AllTouPeriods;
                    touPeriodList.Add(touPeriodLookup);
                }
            }
            // Always resets the parameter's TouPeriod to SumMax, discarding any saved period.
            SelectedTouPeriod = TouPeriod.SumMax;

            // Determine if control are enabled
            IsCostCyriRelontrolEnabled = costUsageReportParam.CanSelectCostOption && CostOrUsageOptionIndex == 0;
            // The cost control is enabled only for the first BillValueType in the list and the
            // utility control only for the second, so these flags depend on the list's order.
            IsUtilityUnitControlEnabled = costUsageReportParam.CanSelectUtility && CostOrUsageOptionIndex == 1;

            // Determine bool value IsSumCommonUnitsControlVisible
            if (costUsageReportParam.UseCombineCommonUnitsControl)
            {
                IsSumCommonUnitsControlVisible = _reportingServices.GetCommonUnitsAcrossUtilityTypes().Count > 0;
            }
            else
            {
                IsSumCommonUnitsControlVisible = false;
            }

            // The remembered value comes from the saved parameter. The checkbox is enabled only
            // when it is visible, the utility control is enabled and -2 (all meter units) is
            // selected; otherwise SumCommonUnits is forced to false.
            sumCommonUnits_lastValue = costUsageReportParam.CombineCommonUnitsAcrossUtilityTypes;
            IsSumCommonUnitsControlEnabled = IsSumCommonUnitsControlVisible && IsUtilityUnitControlEnabled && _costUsageReportParameter.UtilityId == -2;
            SumCommonUnits = IsSumCommonUnitsControlEnabled ? sumCommonUnits_lastValue : false;
        }

        /// <summary>
        /// Gets the position of the parameter's current value in the list, or -1 if it is absent.
        /// The setter indexes the list directly, so an out-of-range value throws. The event fires
        /// only on a real change and runs before the enabled flags are recomputed.
        /// </summary>
        public int CostOrUsageOptionIndex
        {
            get { return CostOrUsageOptionList.IndexOf(costUsageReportParam.BillValueType.Value); }
            set
            {
                var billValueTypeChanged = costUsageReportParam.BillValueType.Value != CostOrUsageOptionList[value];
                costUsageReportParam.BillValueType.Value = CostOrUsageOptionList[value];
                if (billValueTypeChanged)
                    if(SelectedIndexChangedEvent != null)
                        SelectedIndexChangedEvent(value);

                IsCostCyriRelontrolEnabled = costUsageReportParam.CanSelectCostOption && value == 0;
                IsUtilityUnitControlEnabled = costUsageReportParam.CanSelectUtility && value == 1;

                // The enabled flag must be set before SumCommonUnits, because that setter only
                // remembers values while the flag is true.
                IsSumCommonUnitsControlEnabled = IsSumCommonUnitsControlVisible && IsUtilityUnitControlEnabled && costUsageReportParam.UtilityId == -2;
                SumCommonUnits = IsSumCommonUnitsControlEnabled ? sumCommonUnits_lastValue : false;
            }
        }

        public IList<BillValueType> CostOrUsageOptionList { get; set; }

        public int SelectedUtilityUnitItemIndex
        {
            get { return selectedUtilityUnitItemIndex; }
            set
            {
                selectedUtilityUnitItemIndex = value;

                // An out-of-range index, such as -1 from an unselected list, stores UtilityId -1
                // (the total entry).
                long newVal = value >= 0 && value < UtilityUnitList.Count
                    ? UtilityUnitList.ElementAt(value).Key
                    : -1;
                costUsageReportParam.UtilityId = newVal;

                // Determine Tou Period Type
                var touType = newVal > 100000
                              ? TouType.PF
                              : TouType.Consumption;

                // Sent on every set, even when the selection did not change.
                ReportParamUsageUnitChanged.Send(new ReportParamUsageUnitChangedMessage { TouType = touType });

                IsSumCommonUnitsControlEnabled = IsSumCommonUnitsControlVisible && IsUtilityUnitControlEnabled && newVal == -2;
                SumCommonUnits = IsSumCommonUnitsControlEnabled ? sumCommonUnits_lastValue : false;
            }
        }

        public int SelectedCostOptionItemIndex
        {
            get { return selectedCostOptionItemIndex; }
            set
            {
                selectedCostOptionItemIndex = value;
                // Stores the cost option key, or -1 for an out-of-range index. Unlike the utility
                // setter, it sends no message and changes no flags.
                costUsageReportParam.UtilityCostOptionId = value >= 0 && value < CostItemList.Count
                   ? CostItemList.ElementAt(value).Key
                   : -1;
            }
        }

        public int SelectedUtilityCostOptionId
        {
            get { return costUsageReportParam.UtilityCostOptionId; }
        }

        public Dictionary<long, string> UtilityUnitList { get; set; }

        public Dictionary<int, string> CostItemList { get; set; }

        public bool IsUtilityUnitControlEnabled { get; set; }

        public bool IsCostCyriRelontrolEnabled { get; set; }

        public bool IsTouPeriodControlVisible
        {
            get
            {
                return costUsageReportParam.CanSelectTouPeriod;
            }
        }

        public IList<TouPeriodLookup> TouPeriodList
        {
            get
            {
                return touPeriodList;
            }
        }

        public TouPeriod SelectedTouPeriod
        {
            get{ return costUsageReportParam.TouPeriod;}
            set
            {
                costUsageReportParam.TouPeriod= value;
            }
        }

        public bool IsSumCommonUnitsControlVisible { get; private set; }
        public bool IsSumCommonUnitsControlEnabled { get; private set; }

        /// <summary>
        /// The setter always writes to the parameter but updates the remembered value only while
        /// the control is enabled. This keeps the false values forced by the other setters from
        /// erasing the user's last choice.
        /// </summary>
        public bool SumCommonUnits
        {
            get { return costUsageReportParam.CombineCommonUnitsAcrossUtilityTypes; }
            set
            {
                costUsageReportParam.CombineCommonUnitsAcrossUtilityTypes = value;
                if(IsSumCommonUnitsControlEnabled)
                   sumCommonUnits_lastValue  = value;
            }
        }
    }
}
