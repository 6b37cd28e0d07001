using System;
using System.Collections.Generic;

using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Services;
using Sytebex.UI.Infrastructure.Utils;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class ReportUnitParameterBlockViewModel
    {
        private readonly ReportUnitReportParameter reportUnitReportParam;
        private IReportingServices reportingServices;
        private bool sumCommonUnits_lastValue;

        public ReportUnitParameterBlockViewModel(IReportingServices _reportingServices, ReportUnitReportParameter _reportUnitReportParameter)
        {
            reportingServices = _reportingServices;
            reportUnitReportParam = _reportUnitReportParameter;

            ProjectUtilities = new Dictionary<long, string>
            {
                {-1, Sytebex.UI.Infrastructure.Resources.Strings.All}
            };
            foreach (var utility in reportingServices.GetProjectUtilities(-1))
            {
                if (!ProjectUtilities.ContainsKey(utility.Value))
                {
                    ProjectUtilities.Add(utility.Value, utility.Key);
                }
            }

            if (reportUnitReportParam.UtilityId == 0)
            {
                SelectedUtilityId = -1;
            }
            else
            {
                SelectedUtilityId = reportUnitReportParam.UtilityId;
            }

            var prjSymbol = _reportingServices.GetProjectSettings().CurrencySymbol;
            CostItems = new Dictionary<ReportCostOption, string>();
            foreach (ReportCostOption rc in System.Enum.GetValues(typeof(ReportCostOption)))
            {
                string cc = rc.GetDisplayAttribute<ReportCostOption>().Replace("$", prjSymbol);
                CostItems.Add(rc, cc);
            }
            SelectedCostOption = reportUnitReportParam.CostOption;

            touPeriodList = new List<TouPeriodLookup>();
            if (reportUnitReportParam.CanSelectTouPeriod == true)
            {
                IList<TouPeriod> _projTouPeriodList = reportingServices.GetProjectTouPeriods();
                foreach (TouPeriod item in _projTouPeriodList)
                {
                    var n = new TouPeriodLookup { Name = Sytebex.UI.Reporting.Infrastructure.Utils.GetDisplayAttribute<TouPeriod>(item), Value = item };
                    if (item == TouPeriod.SumMax)
                    {
                        n.Name = Sytebex.UI.Infrastructure.Resources.Strings.AllTouPeriods;
                    }
                    touPeriodList.Add(n);
                }
            }
            SelectedTouPeriod = TouPeriod.SumMax;

            IsUtilityCyriRelontrolEnabled = _reportUnitReportParameter.CanSelectUtilityOption;
            IsCostCyriRelontrolEnabled = _reportUnitReportParameter.CanSelectCostOption;
            IsQuantityControlEnabled = _reportUnitReportParameter.CanSelectQuantityOption;

            if (_reportUnitReportParameter.UseCombineCommonUnitsControl)
            {
                IsSumCommonUnitsControlVisible = _reportingServices.GetCommonUnitsAcrossUtilityTypes().Count > 0;
            }
            else
            {
                IsSumCommonUnitsControlVisible = false;
            }
            sumCommonUnits_lastValue = _reportUnitReportParameter.CombineCommonUnitsAcrossUtilityTypes;
            IsSumCommonUnitsControlEnabled = IsSumCommonUnitsControlVisible && IsQuantityControlEnabled && SelectedUtilityId == -1 && reportUnitReportParam.QuantityUnit?.Id < -1;
            SumCommonUnits = IsSumCommonUnitsControlEnabled ? sumCommonUnits_lastValue : false;

        }

        public bool IsUtilityCyriRelontrolEnabled { get; set; }
        public bool IsCostCyriRelontrolEnabled { get; set; }
        public bool IsQuantityControlEnabled { get; set; }

        public Dictionary<long, string> ProjectUtilities { get; set; }
        public Dictionary<ReportCostOption, string> CostItems { get; set; }

        public IList<ReportUnitType> ReportUnitTypeList
        {
            get
            {
                return reportUnitReportParam.ReportUnitType.List;
            }
        }

        public bool IsTouPeriodControlVisible
        {
            get
            {
                return reportUnitReportParam.CanSelectTouPeriod;
            }
        }

        public bool IsSumCommonUnitsControlVisible { get; private set; }
        public bool IsSumCommonUnitsControlEnabled { get; private set; }

        public bool SumCommonUnits
        {
            get
            {
                return reportUnitReportParam.CombineCommonUnitsAcrossUtilityTypes;
            }
            set
            {
                reportUnitReportParam.CombineCommonUnitsAcrossUtilityTypes = value;
                if (this.IsSumCommonUnitsControlEnabled)
                {
                    sumCommonUnits_lastValue = value;
                }
            }
        }

        private readonly IList<TouPeriodLookup> touPeriodList;
        public IList<TouPeriodLookup> TouPeriodList
        {
            get { return touPeriodList; }
        }

        public TouPeriod SelectedTouPeriod
        {
            get
            {
                return reportUnitReportParam.TouPeriod;
            }
            set
            {
                reportUnitReportParam.TouPeriod = value;
            }
        }

        public long SelectedUtilityId
        {
            get
            {
                return reportUnitReportParam.UtilityId;
            }

            set
            {
                reportUnitReportParam.UtilityId = ProjectUtilities.ContainsKey(value) ? value : -1;
                IsSumCommonUnitsControlEnabled = IsSumCommonUnitsControlVisible && IsQuantityControlEnabled && reportUnitReportParam.UtilityId == -1 && reportUnitReportParam.QuantityUnit?.Id < -1;
                SumCommonUnits = IsSumCommonUnitsControlEnabled ? sumCommonUnits_lastValue : false;
            }
        }

        public ReportCostOption SelectedCostOption
        {
            get
            {
                return reportUnitReportParam.CostOption;
            }

            set
            {
                reportUnitReportParam.CostOption = CostItems.ContainsKey(value) ? value : ReportCostOption.Total;
            }
        }

        public int SelectedReportUnitTypeIndex
        {
            get
            {
                return ReportUnitTypeList.IndexOf(reportUnitReportParam.ReportUnitType.Value);
            }
            set
            {
                reportUnitReportParam.ReportUnitType.Value = ReportUnitTypeList[value];
                IsSumCommonUnitsControlEnabled = IsSumCommonUnitsControlVisible && IsQuantityControlEnabled && reportUnitReportParam.UtilityId == -1 && reportUnitReportParam.QuantityUnit?.Id < -1;
                SumCommonUnits = IsSumCommonUnitsControlEnabled ? sumCommonUnits_lastValue : false;
            }
        }

        /// <summary>
        /// Set both the <see cref="TouType">Type of usage</see> and <see cref="Unit">Unit Type</see>. 
        /// The combination can be one of:
        /// 
        /// usage for a single utility, 
        /// All Meter energy,
        /// All Meter Demand.
        /// </summary>
        /// <param name="QuantityTouType">Type of usage - Usage or Demand</param>
        /// <param name="QuantityUnit"></param>
        public void SetSelectedQuantityUnit(TouType QuantityTouType, Unit QuantityUnit)
        {
            reportUnitReportParam.QuantityTouType = QuantityTouType;
            reportUnitReportParam.QuantityUnit = QuantityUnit;
            Sytebex.Data.Messages.Event.ReportParamUsageUnitChanged.Send(new Data.Message.ReportParamUsageUnitChangedMessage { TouType = QuantityTouType, Unit = QuantityUnit });
            IsSumCommonUnitsControlEnabled = IsSumCommonUnitsControlVisible && IsQuantityControlEnabled && reportUnitReportParam.UtilityId == -1 && QuantityUnit?.Id < -1;
            SumCommonUnits = IsSumCommonUnitsControlEnabled ? sumCommonUnits_lastValue : false;
        }

        public TouType QuantityTouType
        {
            get { return reportUnitReportParam.QuantityTouType; }
        }

        public Unit QuantityUnit
        {
            get { return reportUnitReportParam.QuantityUnit; }
        }

        /// <summary>
        /// Create a <see cref="Dictionary">dictionary</see> of combined names (either equal name if single <see cref="Unit"/> 
        /// or a comma delimited list) to a <see cref="Tuple">tuple</see> of <see cref="TouType"/> and <see cref="Unit"/>.
        /// </summary>
        /// <remarks>
        /// If a particular <see cref="Utility"/> has more than a single <see cref="Unit"/> for a <see cref="Meter">Meter's</see>
        /// <see cref="TouType">type <i>of</i> usage</see>, then this method will add the unique combination of 
        /// <see cref="TouType"/> + <see cref="Unit"/> as well as creating a combined entry representing 
        /// the sum of the <see cref="TouType">type of usage</see> + <i>all <see cref="Unit">units</see></i>. 
        /// If only a single <see cref="Unit"/> exists for a <see cref="TouType">type o' usage</see>, then only the "combined"
        /// entry will be generated, as it would be redundant.
        /// </remarks>
        public Dictionary<string, Tuple<TouType, Unit>> GetCurrentQuantityUnits()
        {
            var QuantityUnits = new Dictionary<string, Tuple<TouType, Unit>>();
            if (this.SelectedUtilityId <= 0 && reportUnitReportParam.EquivKbtuQuantityForAllUtilities)
            {
                QuantityUnits.Add(Sytebex.UI.Infrastructure.Resources.Strings.TotalEquivKBtu, new Tuple<TouType, Unit>(TouType.Consumption, null));
            }

            if (this.SelectedUtilityId > 0) // specific utility selected 
            {
                foreach (TouType ttype in reportingServices.GetTouTypesByUtilityId(reportUnitReportParam.UtilityId))
                {
                    if (ttype == TouType.PF && reportUnitReportParam.AllowPowerFactor == false)
                    {
                        continue;
                    }
                    var units = reportingServices.GetUtilityMeterTouTypetUnits(reportUnitReportParam.UtilityId, ttype);
                    if (units.Count > 1)
                    {
                        foreach (var u in units)
                        {
                            string uniqueName = string.IsNullOrEmpty(u.Symbol) ? ttype.ToString() : string.Format("{0} ({1})", ttype.ToString(), u.Symbol);
                            if (!QuantityUnits.ContainsKey(uniqueName))
                            {
                                QuantityUnits.Add(uniqueName, new Tuple<TouType, Unit>(ttype, u));
                            }
                        }
                    }
                    string unitStr = "";
                    foreach (var u in units)
                    {
                        if (!unitStr.Contains(u.Symbol))
                        {
                            unitStr += (string.IsNullOrEmpty(unitStr) ? u.Symbol : string.Format(", {0}", u.Symbol));
                        }
                    }
                    string typestr = string.IsNullOrEmpty(unitStr) ? ttype.ToString() : string.Format("{0} ({1})", ttype.ToString(), unitStr);
                    Unit combinedUnits = units.Count != 1 ? new Unit { Id = (ttype == TouType.Demand ? -3 : -2) } : units[0];
                    if (!QuantityUnits.ContainsKey(typestr))
                    {
                        QuantityUnits.Add(typestr, new Tuple<TouType, Unit>(ttype, combinedUnits));
                    }
                }
            }
            else // project based utility report.
            {
                QuantityUnits.Add(Sytebex.UI.Infrastructure.Resources.Strings.Demand_kBtuh, new Tuple<TouType, Unit>(TouType.Demand, null));
                var projectUtilities = reportingServices.GetProjectUtilities(-1);

                string unitList = string.Empty;
                foreach (var util in projectUtilities)
                {
                    foreach (var u in reportingServices.GetUtilityMeterTouTypetUnits(util.Value, TouType.Consumption))
                    {
                        if (!unitList.Contains(u.Symbol))
                        {
                            unitList += (string.IsNullOrEmpty(unitList) ? u.Symbol : string.Format(", {0}", u.Symbol));
                        }
                    }
                }
                var allEnergyUnitsName = string.Format(Sytebex.UI.Infrastructure.Resources.Strings.AllMeterUnits, unitList);
                QuantityUnits.Add(allEnergyUnitsName, new Tuple<TouType, Unit>(TouType.Consumption, new Unit { Id = -2 }));

                unitList = string.Empty;
                foreach (var util in projectUtilities)
                {
                    foreach (var u in reportingServices.GetUtilityMeterTouTypetUnits(util.Value, TouType.Demand))
                    {
                        if (!unitList.Contains(u.Symbol))
                        {
                            unitList += (string.IsNullOrEmpty(unitList) ? u.Symbol : string.Format(", {0}", u.Symbol));
                        }
                    }
                }
                var allDemandUnitsName = string.Format(Sytebex.UI.Infrastructure.Resources.Strings.AllMeterDemandUnits, unitList);
                QuantityUnits.Add(allDemandUnitsName, new Tuple<TouType, Unit>(TouType.Demand, new Unit { Id = -3 }));
            }
            return QuantityUnits;
        }

    }
}
