/*
 * Builds one display row for a variable charge by reading the charge by id and picking one of its
 * dated values. It formats that value either per unit of the utility's default consumption or
 * demand unit, or as plain currency. The view model's Utility supplies the units and the project
 * settings supply the unit system and currency symbol.
 */
using Sytebex.Data;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Extensions;
using System;
using Sytebex.Shell.Utils;
using System.Globalization;

namespace Sytebex.Shell.ViewModel
{
    public class VarChargeGridItem
    {
        public VarChargeGridItem(long varChargeId, RateGroupViewModel rateGroupViewModel)
        {
            Id = varChargeId;
            VariableCharge varCharge = Application.DataReader.GetVariableChargeById(varChargeId);
            // A charge with no value list keeps only its Id. Name, Type, EffectiveDate and Value
            // are left at their defaults.
            if (varCharge.VariableChargeValues == null)
            {
                return;
            }
            Name = varCharge.Name;
            Description = varCharge.Description;
            Type = (VariableChargeType)varCharge.Type;
            DataInterval = varCharge.DataInterval;
            if (varCharge.VariableChargeValues != null)
            {
                #region Effective Date / Value
                // Keeps the value whose end date is the latest seen so far, and stops at the first
                // such end date after today. Given end dates ten days ago, in five days and in
                // thirty days in that order, it shows the five-day value. If no end date is after
                // today, the latest one wins. An empty list leaves DateTime.MinValue and a value
                // of 0.
                DateTime effectiveDate = DateTime.MinValue;
                Double effectiveValue = 0;

                foreach (VariableChargeValue vcv in varCharge.VariableChargeValues)
                {
                    if (vcv.EndDate > effectiveDate)
                    {
                        effectiveDate = vcv.EndDate;
                        effectiveValue = vcv.Value;
                    }

                    if (effectiveDate > DateTime.Today)
                    {
                        break;
                    }
                }

                EffectiveDate = effectiveDate;
                UnitSystem projectUnitSystem = CacheManager.ProjectSettings.UnitSystem;
                string currencySymbol = CacheManager.ProjectSettings.CurrencySymbol;

                // Consumption charges use the Consumption default unit. Demand and BilledDemand
                // charges use the Demand default unit. Every other type is shown as a currency
                // amount with the culture's default decimals and the project's currency symbol.
                if (varCharge.Type == (Int32)VariableChargeType.Consumption)
                {
                    Unit consumptionUnit = rateGroupViewModel.Utility.UtilityTouTypes[TouType.Consumption].UtilityTouTypeDefaultUnits[projectUnitSystem].DefaultUnit;
                    Value = string.Format("{0} {1}/{2}", effectiveValue.ConvertFrom(consumptionUnit).ToString("n2"), currencySymbol, unitSymbol(consumptionUnit.Symbol));
                }
                else if (varCharge.Type == (Int32)VariableChargeType.Demand || varCharge.Type == (Int32)VariableChargeType.BilledDemand)
                {
                    Unit demandUnit = rateGroupViewModel.Utility.UtilityTouTypes[TouType.Demand].UtilityTouTypeDefaultUnits[projectUnitSystem].DefaultUnit;
                    Value = string.Format("{0} {1}/{2}", effectiveValue.ConvertFrom(demandUnit).ToString("n2"), currencySymbol, unitSymbol(demandUnit.Symbol));
                }
                else
                {
                    NumberFormatInfo numberFormatInfo = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
                    numberFormatInfo.CurrencySymbol = CacheManager.ProjectSettings.CurrencySymbol;
                    Value = string.Format(numberFormatInfo, "{0:C}", effectiveValue);
                } 
                #endregion Effective Date / Value
            }
        }

        public Int64 Id { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }
        public VariableChargeType Type { get; set; }
        public DataIntervalType DataInterval { get; set; }
        public DateTime EffectiveDate { get; set; }
        public String Value { get; set; }

        /// <summary>
        /// A symbol containing a slash is wrapped in brackets so it reads as one unit after the
        /// currency slash; "a/b" gives "$/[ a/b ]".
        /// </summary>
        private string unitSymbol(string unitSymbol)
        {
            if (unitSymbol.Contains("/"))
            {
                unitSymbol = "[ " + unitSymbol + " ]";
            }
            return unitSymbol;
        }
    }
}
