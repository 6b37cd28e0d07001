using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Helpers
{
    /// <summary>
    /// Helper for Utilities not to specify names every time
    /// </summary>
    public static class UtilityHelpers
    {
        /// <summary>
        /// Maps a one-letter utility code to its UtilityType; null or an unlisted code yields
        /// Unknown rather than throwing.
        /// </summary>
        public static UtilityType GetUtilityTypeByCode(string code)
        {
            // Matching is case-sensitive, so "e" maps to Unknown, not Electricity.
            switch (code)
            {
                case "E":
                // Legacy aliases share a type with the current code; keep them in step with
                // GetUtilityCodeByUtilityCode.
                case "Z":   // for back compatibility
                    return UtilityType.Electricity;
                case "G":
                case "U":   // for back compatibility
                case "V":   // for back compatibility
                    return UtilityType.NaturalGas;
                case "P":
                    return UtilityType.Propane;
                case "O":
                    return UtilityType.Oil;
                case "X":
                    return UtilityType.Coal;
                case "S":
                    return UtilityType.Sewer;
                case "T":
                    return UtilityType.Water;
                case "L":
                    return UtilityType.Biomass;
                case "D":
                    return UtilityType.DistrictHeated;
                case "W":
                    return UtilityType.ChilledWater;
                case "R":
                    return UtilityType.ReclaimedWater;
                case "C":
                    return UtilityType.DualPipeChilledWater;
                case "B":
                    return UtilityType.CondensedOil;
                case "Q":
                    return UtilityType.Biodiesel;
                case "A":
                    return UtilityType.MixedFuel;
                case "H":
                    return UtilityType.BlendedFuel;
                case "F":
                    return UtilityType.FuelOil;
                default:
                    return UtilityType.Unknown;
            }
        }

        /// <summary>
        /// Normalises legacy codes to their current letter and passes every other code through
        /// unchanged, including null and unknown codes.
        /// </summary>
        public static string GetUtilityCodeByUtilityCode(string code)
        {
            switch (code)
            {
                case "Z":   // for back compatibility
                    return "E";
                case "U":   // for back compatibility
                case "V":   // for back compatibility
                    return "G";
                default:
                    return code;
            }
        }

        /// <summary>
        /// Maps a numeric utility type id to UtilityType; several ids can share one type, and any
        /// unlisted id yields Unknown.
        /// </summary>
        public static UtilityType GetUtilityTypeByUtilityType(int utilityType)
        {
            switch (utilityType)
            {
                case 1:
                case 4:
                    return UtilityType.Electricity;
                case 2:
                case 31:
                case 32:
                    return UtilityType.NaturalGas;
                case 3:
                    return UtilityType.Propane;
                case 11:
                    return UtilityType.Oil;
                case 22:
                    return UtilityType.Coal;
                case 24:
                    return UtilityType.Sewer;
                case 43:
                    return UtilityType.Water;
                case 25:
                    return UtilityType.Biomass;
                case 18:
                    return UtilityType.DistrictHeated;
                case 48:
                    return UtilityType.ChilledWater;
                case 47:
                    return UtilityType.ReclaimedWater;
                case 46:
                    return UtilityType.DualPipeChilledWater;
                case 61:
                    return UtilityType.CondensedOil;
                case 62:
                    return UtilityType.Biodiesel;
                case 63:
                    return UtilityType.MixedFuel;
                case 64:
                    return UtilityType.BlendedFuel;
                case 65:
                    return UtilityType.FuelOil;
                default:
                    return UtilityType.Unknown;
            }
        }

        /// <summary>
        /// Picks the base unit id from TouType, the utility's base type and the unit system; for
        /// example Volume Demand in Imperial gives 8.
        /// </summary>
        public static long GetBaseUnitId(Utility utilityHelpers, TouType touType, UnitSystem unitSystem)
        {
            // Only Usage and Demand have base units; every other TouType throws.
            switch (touType)
            {
                case TouType.Usage:
                    switch (utilityHelpers.UtilityBaseType)
                    {
                        case UtilityBaseType.Energy:
                            // Any unit system other than Metric takes the second id of each pair.
                            return unitSystem == UnitSystem.Metric ? 1 : 2;
                        case UtilityBaseType.Volume:
                            return unitSystem == UnitSystem.Metric ? 5 : 6;
                        case UtilityBaseType.Sewerage:
                            return unitSystem == UnitSystem.Metric ? 13 : 14;
                        default:
                            // An unlisted UtilityBaseType throws rather than falling back to a
                            // default unit.
                            throw new System.ArgumentOutOfRangeException();
                    }

                case TouType.Demand:
                    switch (utilityHelpers.UtilityBaseType)
                    {
                        case UtilityBaseType.Energy:
                            return unitSystem == UnitSystem.Metric ? 3 : 4;
                        case UtilityBaseType.Volume:
                            return unitSystem == UnitSystem.Metric ? 7 : 8;
                        case UtilityBaseType.Sewerage:
                            return unitSystem == UnitSystem.Metric ? 15 : 16;
                        default:
                            throw new System.ArgumentOutOfRangeException();
                    }

                default:
                    throw new System.ArgumentOutOfRangeException(nameof(touType));
            }
        }
    }
}
