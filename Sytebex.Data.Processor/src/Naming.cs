/*
 * Keeps ten table names as static read-only strings, each resolved through MapUtils.Table for one
 * mapped class; being internal, they are visible only inside this assembly.
 */
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Processor
{
    /// <summary>
    /// The table names that the processors' SQL names, taken from the mapped classes as the maps
    /// name their tables.
    /// </summary>
    internal static class Naming
    {
        /// <summary>
        /// Static initializers run once, before Naming is first used, so each name is worked out a
        /// single time for the life of the process; if one throws, every later use of Naming fails
        /// with a TypeInitializationException.
        /// </summary>
        public static readonly string Meter = MapUtils.Table<Model.Meter>();
        public static readonly string Variable = MapUtils.Table<Model.Variable>();
        public static readonly string Scenario = MapUtils.Table<Model.Scenario>();
        public static readonly string CalculatedBill = MapUtils.Table<Model.CalculatedBill>();
        public static readonly string CalculatedBillItem = MapUtils.Table<Model.CalculatedBillItem>();
        public static readonly string NormalizedBill = MapUtils.Table<Model.NormalizedBill>();
        public static readonly string NormalizedBillItem = MapUtils.Table<Model.NormalizedBillItem>();
        public static readonly string TMYBill = MapUtils.Table<Model.TMYBill>();
        public static readonly string NormalizedVariableRegister = MapUtils.Table<Model.NormalizedVariableRegister>();
        public static readonly string TuningEquationMember = MapUtils.Table<Model.TuningEquationMember>();
    }
}
