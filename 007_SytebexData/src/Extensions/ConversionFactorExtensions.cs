using System;
using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    public static class ConversionFactorExtensions
    {
        /// <summary>
        /// Picks the factor that applies to a rate type; Flat and Linear always give 1.0, so values
        /// of those types are never scaled, and Quadratic shares the demand factor.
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
                case TouType.Flat:
                    {
                        return (1.0);
                    }
                case TouType.Linear:
                    {
                        return (1.0);
                    }
                case TouType.Quadratic:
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
