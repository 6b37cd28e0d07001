/*
 * Turns one Rate into a row of display strings for the rate group grid. The constructor formats
 * every column once, so later changes to the Rate show only when RateGroupViewModel.ReadData
 * builds new rows. Conversions use the default units of the view model's current Utility for the
 * project's unit system, and money uses the project's currency symbol.
 */
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Model;
using Sytebex.Shell.Utils;
using Sytebex.UI.Infrastructure.Resources;
using System;
using System.Linq;
using System.Globalization;

namespace Sytebex.Shell.ViewModel
{
    public class RateGridItem
    {
        public RateGridItem(Rate rate, RateGroupViewModel rateGroupViewModel)
        {
            Id = rate.Id;
            Name = rate.Name;

            if (rate.IsComplicated)
            {
                rateType = Strings.Complicated;
            }
            else
            {
                rateType = Strings.Simple;
            }

            EffectiveDate = rate.EffectiveDate;
            EffectiveTo = rate.EffectiveTo;

            UnitSystem projectUnitSystem = CacheManager.ProjectSettings.UnitSystem;
            // Both lookups need rateGroupViewModel.Utility to be set, with Consumption and Demand
            // entries for the project's unit system, and they run even for complicated rates.
            Unit consumptionUnit = rateGroupViewModel.Utility.UtilityTouTypes[TouType.Consumption].UtilityTouTypeDefaultUnits[projectUnitSystem].DefaultUnit;
            Unit demandUnit = rateGroupViewModel.Utility.UtilityTouTypes[TouType.Demand].UtilityTouTypeDefaultUnits[projectUnitSystem].DefaultUnit;

            // A simple rate with a nonzero usage rate shows the converted value to two decimals,
            // the currency symbol and the rate's own usage unit. A complicated rate with
            // consumption items shows the Complicated label. Anything else, including a simple
            // rate of zero, is empty. DemandRate follows the same rules.
            ConsumptionRate = (!rate.IsComplicated && rate.UsageRate != 0) ? string.Format("{0} {1}/{2}",
                rate.UsageRate.ConvertFrom(consumptionUnit).ToString("n2"),
                CacheManager.ProjectSettings.CurrencySymbol,
                rate.UsageUnit.Symbol) :
                (rate.IsComplicated && rate.RateConsumptionItems.Any()) ? Strings.Complicated : string.Empty;
            DemandRate = (!rate.IsComplicated && rate.DemandRate != 0) ? string.Format("{0} {1}/{2}",
                rate.DemandRate.ConvertFrom(demandUnit).ToString("n2"),
                CacheManager.ProjectSettings.CurrencySymbol,
                rate.DemandUnit.Symbol) :
                (rate.IsComplicated && rate.RateDemandItems.Any()) ? Strings.Complicated : string.Empty;
            // The number format is cloned so the currency symbol can be swapped on a writable copy
            // without touching CurrentCulture. Complicated rates with max/min items show only the
            // first item's charge.
            NumberFormatInfo numberFormatInfo = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            numberFormatInfo.CurrencySymbol = CacheManager.ProjectSettings.CurrencySymbol;
            MonthlyCharge = rate.IsComplicated && rate.RateMaxMinMonthlyItems.Any() ? string.Format(numberFormatInfo, "{0:C2}",
                rate.RateMaxMinMonthlyItems.First().MonthlyCharge) : string.Format(numberFormatInfo, "{0:C2}", rate.MonthlyCharge);
            // "p2" multiplies by 100, so 0.075 shows as 7.50 %, with spacing set by the culture.
            // Untaxed or non-escalating rates get a dash padded with spaces.
            SalesTax = rate.IsTaxed ? rate.SalesTax.ToString("p2") : "-           ";
            Escalation = rate.IsEscalation ? rate.Escalation.ToString("p2") : "-           ";
        }

        public long Id { get; set; }

        public string Name { get; set; }

        public string rateType { get; set; }

        public DateTime EffectiveDate { get; set; }

        public DateTime EffectiveTo { get; set; }

        public string ConsumptionRate { get; set; }

        public string DemandRate { get; set; }

        public string MonthlyCharge { get; set; }

        public string SalesTax { get; set; }

        public string Escalation { get; set; }
    }
}
