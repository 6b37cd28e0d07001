/*
 * Derives reporting months from bill dates and fills a meter's time-of-use settings and display
 * units from its Metrix counterpart. CalculateReportingMonth applies the meter's bill cutoff day
 * and type to a bill date. UpdateTouTypes walks the meter's TOU types and picks candidate units
 * for each. UpdateMeterTouType then reads counts, cost flags and unit names from the meter's
 * Bills, and UpdateMeterTouTypeUnit matches a unit name to those candidates, falling back to
 * related gas units.
 */
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytebex.ImportExport.Metrix
{
    /// <summary>
    /// Metrix related helper methods
    /// </summary>
    public class MetrixHelper
    {
        /// <summary>
        /// Always returns a month-end date. Example, cutoff day 15: an Ending bill dated the 20th
        /// moves to the end of the next month; a Starting bill dated the 10th moves to the end of
        /// the previous month; a bill dated the 15th stays in its own month.
        /// </summary>
        public static DateTime CalculateReportingMonth(DateTime billDate, int billCutOffDay, MetrixCom.BillCutOffType billCutOffType)
        {
            DateTime reportingMonth = DateHelpers.LastDayOfMonth(billDate);
            switch (billCutOffType)
            {
                case MetrixCom.BillCutOffType.Ending:
                    // LastDayOfMonth is reapplied after AddMonths because AddMonths keeps the day
                    // number when it can, so a month end of the 28th plus one month would
                    // otherwise land on the 28th of a 31-day month.
                    if (billDate.Day > billCutOffDay)
                        reportingMonth = DateHelpers.LastDayOfMonth(reportingMonth.AddMonths(1));
                    break;
                case MetrixCom.BillCutOffType.Starting:
                    if (billDate.Day < billCutOffDay)
                        reportingMonth = DateHelpers.LastDayOfMonth(reportingMonth.AddMonths(-1));
                    break;
            }

            return reportingMonth;
        }

        public static void UpdateTouTypes(Data.Model.Meter meter, MetrixCom.IMeter mxMeter, UnitSystem unitSystem, IList<Unit> allUnits)
        {
            var utility = meter.Utility;
            // When the utility defines this TOU type, candidates are its own units in the
            // requested unit system; otherwise every unit in allUnits is a candidate. An empty
            // filtered list leaves DisplayUnit unchanged.
            foreach (var meterTouType in meter.MeterTouTypes.Values)
            {
                UtilityTouType utilityTouType;
                if (utility.UtilityTouTypes.TryGetValue(meterTouType.TouType, out utilityTouType))
                {
                    var units = utilityTouType.UnitList.Where(x => x.UnitSystem == unitSystem).Select(x=>x.Unit).ToList();
                    UpdateMeterTouType(meterTouType, mxMeter, units, unitSystem, utility);
                }
                else
                {
                    UpdateMeterTouType(meterTouType, mxMeter, allUnits, unitSystem, utility);
                }
            }
        }

        private static void UpdateMeterTouType(MeterTouType meterTouType, MetrixCom.IMeter mxMeter, IList<Unit> units, UnitSystem unitSystem, Utility utility)
        {
            // Supply and Cost keep a count of 0 and get no unit update; PF sets a count but no
            // unit, and any other TOU type also stays at 0.
            int touCount = 0;
            switch (meterTouType.TouType)
            {
                case TouType.Consumption:
                    {
                        touCount = mxMeter.Bills.NumTOU_Energy;
                        meterTouType.HasDetailedCost = mxMeter.Bills.CostEnergy;
                        // Unit names are uppercased and THERMS is folded to THERM so they compare
                        // against the uppercased names in UpdateMeterTouTypeUnit.
                        UpdateMeterTouTypeUnit(meterTouType, mxMeter.Bills.UnitsEnergy.ToUpper().Replace("THERMS", "THERM"), units, unitSystem, utility);
                    }
                    break;

                case TouType.Demand:
                    {
                        touCount = mxMeter.Bills.NumTOU_Demand;
                        meterTouType.HasDetailedCost = mxMeter.Bills.CostDemand;
                        string unitName = mxMeter.Bills.UnitsDemand.ToUpper().Replace("THERMS", "THERM");
                        // For utility Id 2 the demand unit is replaced by the energy unit when the
                        // energy unit and conversion factor match one of the two listed pairs;
                        // otherwise the demand unit name is kept.
                        if (utility.Id == 2)
                        {
                            if (mxMeter.Bills.UnitsEnergy.ToUpper().StartsWith("THERM") && mxMeter.Bills.EnergyConversionFactor == 100000)
                                unitName = "THERM";
                            else if (mxMeter.Bills.UnitsEnergy.ToUpper() == "CCF" && mxMeter.Bills.EnergyConversionFactor == 102000)
                                unitName = "CCF";
                        }
                        UpdateMeterTouTypeUnit(meterTouType, unitName, units, unitSystem, utility);
                    }
                    break;

                case TouType.Supply:
                    touCount = 0;
                    break;

                case TouType.PF:
                    touCount = mxMeter.Bills.NumTOU_PF;
                    break;

                case TouType.Cost:
                    touCount = 0;
                    break;
            }

            // Flags are only switched on here, never off, except HasOnPeak for a count of 0.
            // Counts above 5 or below 0 leave every flag as it was. Example: a count of 3 sets
            // HasPartPeak, HasOffPeak and HasOnPeak, and leaves HasSuperOffPeak untouched.
            if (touCount == 0)
            {
                meterTouType.HasOnPeak = false;
            }
            else if (touCount > 0 && touCount <= 5)
            {
                if (touCount >= 4)
                    meterTouType.HasSuperOffPeak = true;
                if (touCount >= 3)
                    meterTouType.HasPartPeak = true;
                if (touCount >= 2)
                    meterTouType.HasOffPeak = true;
                meterTouType.HasOnPeak = true;
            }
        }

        private static void UpdateMeterTouTypeUnit(MeterTouType meterTouType, string unitName, IList<Unit> units, UnitSystem unitSystem, Utility utility)
        {
            // unitName is expected to be uppercase already, since only the candidate name is
            // uppercased before comparing.
            Unit unit = units.FirstOrDefault(x => x.Name.ToUpper() == unitName);
            if (unit == null)
            {
                // Only the three gas utility types get a fallback: a therm name in the Si system
                // maps to MJ, and M3 in the Ip system maps to MCF, each only if that unit is among
                // the candidates.
                switch (utility.UtilityType)
                {
                    case UtilityType.NaturalGas:
                    case UtilityType.NaturalGasVol:
                    case UtilityType.NaturalGasLgVol:
                        if (unitName.StartsWith("THERM") && unitSystem == UnitSystem.Si)
                            unit = units.FirstOrDefault(x => x.Name.ToUpper() == "MJ");
                        else if (unitName == "M3" && unitSystem == UnitSystem.Ip)
                            unit = units.FirstOrDefault(x => x.Name.ToUpper() == "MCF");
                        break;
                }
            }
            if (unit != null) //if promoted to metric unit it may not be found!
                meterTouType.DisplayUnit = unit;

        }
    }
}
