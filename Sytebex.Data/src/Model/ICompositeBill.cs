/*
 * Flat bill record with four nullable totals and a usage and cost pair for each mix of seven
 * quantities and five time-of-use periods, giving 74 properties. Usage values are double and costs
 * are decimal, so money figures keep exact decimal precision while measured quantities do not.
 * Every block lists its periods in the same order: SuperOnPeak, OnPeak, OffPeak, PartPeak,
 * SuperOffPeak. Because every member is nullable, an implementation can tell a missing figure from
 * a recorded zero.
 */
namespace Sytebex.Data.Model {
	public interface ICompositeBill	{
		/// <summary>
		/// Bill-level cost figures with no period split; this interface does not define how
		/// TotalCost relates to the other costs.
		/// </summary>
		decimal? TotalCost { get; set; }
		
		decimal? MiscCost { get; set; }
		
		decimal? CreditCost { get; set; }
		
		decimal? TaxCost { get; set; }

		/// <summary>
		/// Consumption block: five periods, each a double usage followed by its decimal cost.
		/// </summary>
		double? SuperOnPeakConsumptionUsage { get; set; }
		
		decimal? SuperOnPeakConsumptionCost { get; set; }
		
		double? OnPeakConsumptionUsage { get; set; }
		
		decimal? OnPeakConsumptionCost { get; set; }
		
		double? OffPeakConsumptionUsage { get; set; }
		
		decimal? OffPeakConsumptionCost { get; set; }
		
		double? PartPeakConsumptionUsage { get; set; }
		
		decimal? PartPeakConsumptionCost { get; set; }
		
		double? SuperOffPeakConsumptionUsage { get; set; }
		
		decimal? SuperOffPeakConsumptionCost { get; set; }


		/// <summary>
		/// Demand block, with the same five-period layout as consumption.
		/// </summary>
		double? SuperOnPeakDemandUsage { get; set; }
		
		decimal? SuperOnPeakDemandCost { get; set; }
		
		double? OnPeakDemandUsage { get; set; }
		
		decimal? OnPeakDemandCost { get; set; }
		
		double? OffPeakDemandUsage { get; set; }
		
		decimal? OffPeakDemandCost { get; set; }
		
		double? PartPeakDemandUsage { get; set; }
		
		decimal? PartPeakDemandCost { get; set; }
		
		double? SuperOffPeakDemandUsage { get; set; }
		
		decimal? SuperOffPeakDemandCost { get; set; }


		/// <summary>
		/// Supply block, with the same layout.
		/// </summary>
		double? SuperOnPeakSupplyUsage { get; set; }
		
		decimal? SuperOnPeakSupplyCost { get; set; }
		
		double? OnPeakSupplyUsage { get; set; }
		
		decimal? OnPeakSupplyCost { get; set; }
		
		double? OffPeakSupplyUsage { get; set; }
		
		decimal? OffPeakSupplyCost { get; set; }
		
		double? PartPeakSupplyUsage { get; set; }
		
		decimal? PartPeakSupplyCost { get; set; }
		
		double? SuperOffPeakSupplyUsage { get; set; }
		
		decimal? SuperOffPeakSupplyCost { get; set; }


		/// <summary>
		/// PF block, with the same layout, so PF usage is also kept per period.
		/// </summary>
		double? SuperOnPeakPFUsage { get; set; }
		
		decimal? SuperOnPeakPFCost { get; set; }
		
		double? OnPeakPFUsage { get; set; }
		
		decimal? OnPeakPFCost { get; set; }
		
		double? OffPeakPFUsage { get; set; }
		
		decimal? OffPeakPFCost { get; set; }
		
		double? PartPeakPFUsage { get; set; }
		
		decimal? PartPeakPFCost { get; set; }
		
		double? SuperOffPeakPFUsage { get; set; }
		
		decimal? SuperOffPeakPFCost { get; set; }


		/// <summary>
		/// Billed demand is held apart from the Demand block above, so both figures can be stored
		/// for the same period.
		/// </summary>
		double? SuperOnPeakBilledDemandUsage { get; set; }
		
		decimal? SuperOnPeakBilledDemandCost { get; set; }
		
		double? OnPeakBilledDemandUsage { get; set; }
		
		decimal? OnPeakBilledDemandCost { get; set; }
		
		double? OffPeakBilledDemandUsage { get; set; }
		
		decimal? OffPeakBilledDemandCost { get; set; }
		
		double? PartPeakBilledDemandUsage { get; set; }
		
		decimal? PartPeakBilledDemandCost { get; set; }
		
		double? SuperOffPeakBilledDemandUsage { get; set; }
		
		decimal? SuperOffPeakBilledDemandCost { get; set; }


		/// <summary>
		/// Reactive consumption, with the same five-period layout.
		/// </summary>
		double? SuperOnPeakReactiveConsumptionUsage { get; set; }
		
		decimal? SuperOnPeakReactiveConsumptionCost { get; set; }
		
		double? OnPeakReactiveConsumptionUsage { get; set; }
		
		decimal? OnPeakReactiveConsumptionCost { get; set; }
		
		double? OffPeakReactiveConsumptionUsage { get; set; }
		
		decimal? OffPeakReactiveConsumptionCost { get; set; }
		
		double? PartPeakReactiveConsumptionUsage { get; set; }
		
		decimal? PartPeakReactiveConsumptionCost { get; set; }
		
		double? SuperOffPeakReactiveConsumptionUsage { get; set; }
		
		decimal? SuperOffPeakReactiveConsumptionCost { get; set; }


		/// <summary>
		/// Reactive demand, the last of the seven blocks.
		/// </summary>
		double? SuperOnPeakReactiveDemandUsage { get; set; }
		
		decimal? SuperOnPeakReactiveDemandCost { get; set; }
		
		double? OnPeakReactiveDemandUsage { get; set; }
		
		decimal? OnPeakReactiveDemandCost { get; set; }
		
		double? OffPeakReactiveDemandUsage { get; set; }
		
		decimal? OffPeakReactiveDemandCost { get; set; }
		
		double? PartPeakReactiveDemandUsage { get; set; }
		
		decimal? PartPeakReactiveDemandCost { get; set; }
		
		double? SuperOffPeakReactiveDemandUsage { get; set; }
		
		decimal? SuperOffPeakReactiveDemandCost { get; set; }
	}
}
