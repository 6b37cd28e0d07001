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
        /// Unspecified rather than throwing.
        /// </summary>
        public static UtilityType GetUtilityTypeByCode(string code)
        {
            // Matching is case-sensitive, so "e" maps to Unspecified, not Electricity.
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
                    return UtilityType.FuelOil;
                case "X":
                    return UtilityType.Wood;
                case "S":
                    return UtilityType.SolidFuel;
                case "T":
                    return UtilityType.Steam;
                case "L":
                    return UtilityType.Gasoline;
                case "D":
                    return UtilityType.Diesel;
                case "W":
                    return UtilityType.Water;
                case "R":
                    return UtilityType.Sewer;
                case "C":
                    return UtilityType.ChilledWater;
                case "B":
                    return UtilityType.Garbage;
                case "Q":
                    return UtilityType.Biomass;
                case "A":
                    return UtilityType.Compost;
                case "H":
                    return UtilityType.Recycling;
                case "F":
                    return UtilityType.FoodWaste;
                default:
                    return UtilityType.Unspecified;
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
        /// unlisted id yields Unspecified.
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
                    return UtilityType.FuelOil;
                case 22:
                    return UtilityType.Wood;
                case 24:
                    return UtilityType.SolidFuel;
                case 43:
                    return UtilityType.Steam;
                case 25:
                    return UtilityType.Gasoline;
                case 18:
                    return UtilityType.Diesel;
                case 48:
                    return UtilityType.Water;
                case 47:
                    return UtilityType.Sewer;
                case 46:
                    return UtilityType.ChilledWater;
                case 61:
                    return UtilityType.Garbage;
                case 62:
                    return UtilityType.Biomass;
                case 63:
                    return UtilityType.Compost;
                case 64:
                    return UtilityType.Recycling;
                case 65:
                    return UtilityType.FoodWaste;
                default:
                    return UtilityType.Unspecified;
            }
        }

        /// <summary>
        /// Picks the base unit id from TouType, the utility's base type and the unit system; for
        /// example Water Demand in Ip gives 7 (CommonUnitId: odd ids imperial, even ids metric).
        /// </summary>
        public static long GetBaseUnitId(Utility utilityHelpers, TouType touType, UnitSystem unitSystem)
        {
            // Only Usage and Demand have base units; every other TouType throws.
            switch (touType)
            {
                case TouType.Consumption:
                    switch (utilityHelpers.UtilityBaseType)
                    {
                        case UtilityBaseType.Energy:
                            // Any unit system other than Ip takes the second id of each pair.
                            return unitSystem == UnitSystem.Ip ? 1 : 2;
                        case UtilityBaseType.Water:
                            return unitSystem == UnitSystem.Ip ? 5 : 6;
                        case UtilityBaseType.Waste:
                            return unitSystem == UnitSystem.Ip ? 13 : 14;
                        default:
                            // An unlisted UtilityBaseType throws rather than falling back to a
                            // default unit.
                            throw new System.ArgumentOutOfRangeException();
                    }

                case TouType.Demand:
                    switch (utilityHelpers.UtilityBaseType)
                    {
                        case UtilityBaseType.Energy:
                            return unitSystem == UnitSystem.Ip ? 3 : 4;
                        case UtilityBaseType.Water:
                            return unitSystem == UnitSystem.Ip ? 7 : 8;
                        case UtilityBaseType.Waste:
                            return unitSystem == UnitSystem.Ip ? 15 : 16;
                        default:
                            throw new System.ArgumentOutOfRangeException();
                    }

                default:
                    throw new System.ArgumentOutOfRangeException(nameof(touType));
            }
        }
    }
}
