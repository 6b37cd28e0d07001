/*
 * Plain mutable holder of rate-calculation settings: pricing minimum and maximum modes with their
 * usage and demand amounts, flags for misc, credit and tax charges, and monthly minimum and
 * maximum escalation values; it has no logic of its own.
 */
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic
{
  public class RateSettings
  {
    public PricingModeKind PricingMode { get; set; }

    public PricingMinimumKind PricingMinimumMode { get; set; }
    public decimal PricingMinimumUsage { get; set; }
    public decimal PricingMinimumDemand { get; set; }
    public PricingMaximumKind PricingMaximumMode { get; set; }
    public decimal PricingMaximumUsage { get; set; }
    public decimal PricingMaximumDemand { get; set; }
    public bool PricingDoNotAdjustMisc { get; set; }
    public bool PricingDoNotAdjustCredit { get; set; }
    public bool HasMisc { get; set; }
    public bool HasCredit { get; set; }
    public bool HasTax { get; set; }
    
    /// <summary>
    /// Escalation factors are double while the minimum and maximum amounts are decimal, and each
    /// escalation date is kept as an unparsed string.
    /// </summary>
    public double MonthlyMinimumEscalationFactor { get; set; }
    public string MonthlyMinimumEscalationDate { get; set; }

    public double MonthlyMaximumEscalationFactor { get; set; }
    public string MonthlyMaximumEscalationDate { get; set; }

    public RateSettings()
    {

    }
  }
}
