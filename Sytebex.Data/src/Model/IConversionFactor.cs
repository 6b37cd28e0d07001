/*
 * Two double factors, one for consumption values and one for demand values.
 */
namespace Sytebex.Data.Model {
	public interface IConversionFactor {
		double ConsumptionConversionFactor { get; set; }

		double DemandConversionFactor { get; set; }
	}
}
