using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class NormalizedVariableRegisterExtesions
    {
        /// <summary>
        /// This overwrites the register value instead of adding to it, so with repeated calls the
        /// last register wins.
        /// </summary>
        public static void AddFrom(this NormalizedVariableRegister thisItem, VariableRegister otherItem)
        {
            thisItem.Value = otherItem.AdjustedValue;
        }

        /// <summary>
        /// This adds the prorated value, e.g. 80 times 0.25 gives 20, to any
        /// earlier value.
        /// </summary>
        public static void AddFrom(this NormalizedVariableRegister thisItem, VariableRegister otherItem, double ratio)
        {
            thisItem.Value += otherItem.AdjustedValue * ratio;
        }
    }
}
