// TierSizesUnit and NoYes: the codes of RateConsumptionItemView's tier size unit list and yes/no radio groups, written from the view and its view models.
namespace Sytebex.Shell.Enums
{
    /// <summary>
    /// Index of the tier size unit list, as stored in RateConsumptionTOUPeriod.TierSizesUnit: 1
    /// sizes every tier per demand unit (hours use), 2 only the tiers whose own size unit is 0.
    /// </summary>
    public enum TierSizesUnit
    {
        ConsumptionUnitSymbol = 0,
        HoursUse = 1,
        Both = 2
    }

    /// <summary>
    /// Index of the Yes/No radio groups (HasTiers, HasThresholds): Yes comes first.
    /// </summary>
    public enum NoYes
    {
        Yes = 0,
        No = 1
    }
}
