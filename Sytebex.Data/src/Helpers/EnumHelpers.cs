/*
 * Turns model enums into SQL text. Level becomes a one-letter code, other enums and bools become
 * their integer values as decimal strings, and PreviousLevel moves a Level one step toward Meter.
 */
using Sytebex.Data.Model;
using System;

namespace Sytebex.Data.Helpers
{
    public static class EnumHelpers
    {
        /// <summary>
        /// Returns the member name, so Level.Site gives "Site".
        /// </summary>
        public static string AsString(this Level level)
        {
            return level.ToString();
        }

        public static string LevelToSql(Level level)
        {
            // Each defined Level gets one letter. Any other value, such as an integer cast to
            // Level, throws ArgumentOutOfRangeException.
            switch (level)
            {
                case Level.Project:
                    return "p";
                case Level.Site:
                    return "s";
                case Level.Area:
                    return "a";
                case Level.Meter:
                    return "m";
                default:
                    throw new ArgumentOutOfRangeException("level");
            }
        }

        public static string TouTypeToSql(TouType touType)
        {
            return EnumToSql(touType);
        }

        public static string ScenarioTypeToSql(ScenarioType scenarioType)
        {
            return EnumToSql(scenarioType);
        }

        public static string NormalizationMethodToSql(NormalizationMethod normalizationMethod)
        {
            return EnumToSql(normalizationMethod);
        }

        /// <summary>
        /// For example, an enum value whose number is 2 gives the string "2".
        /// </summary>
        public static string EnumToSql<T>(T value)
            where T : struct, IConvertible
        {
            return EnumToInt(value).ToString();
        }

        public static int EnumToInt<T>(T value)
            where T : struct, IConvertible
        {
            // Unboxing through object only works when the enum's underlying type is int. An enum
            // backed by another type, or any other struct, throws InvalidCastException.
            return (int)(object)value;
        }

        /// <summary>
        /// Steps one level down: Project to Site to Area. Area and Meter both map to Meter.
        /// </summary>
        public static Level PreviousLevel(this Level level)
        {
            switch (level)
            {
                case Level.Project:
                    return Level.Site;
                case Level.Site:
                    return Level.Area;
                case Level.Area:
                case Level.Meter:
                    return Level.Meter;
                default:
                    throw new ArgumentOutOfRangeException(nameof(level));
            }
        }

        public static string BoolToSql(bool value)
        {
            return value
                ? "1"
                : "0";
        }
    }
}
