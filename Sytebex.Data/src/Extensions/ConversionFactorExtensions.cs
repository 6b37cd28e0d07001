using System;
using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    public static class ConversionFactorExtensions
    {
        /// <summary>
        /// Picks the factor that applies to a rate type; PF and VariableCharge always give 1.0, so values
        /// of those types are never scaled, and BilledDemand shares the demand factor.
        /// </summary>
        public static Double GetConversionFactor(this IConversionFactor conversionFactor, TouType touType)
        {
            switch (touType)
            {
                case TouType.Consumption:
                    {
                        return (conversionFactor.ConsumptionConversionFactor);
                    }
                case TouType.Demand:
                    {
                        return (conversionFactor.DemandConversionFactor);
                    }
                case TouType.PF:
                    {
                        return (1.0);
                    }
                case TouType.VariableCharge:
                    {
                        return (1.0);
                    }
                case TouType.BilledDemand:
                    {
                        return (conversionFactor.DemandConversionFactor);
                    }
                default:
                    {
                        // Any enum value added later must get a case here, or callers get this
                        // exception.
                        throw (new System.ArgumentOutOfRangeException("touType"));
                    }
            }
        }
    }
}
