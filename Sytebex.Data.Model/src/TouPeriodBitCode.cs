using System;

namespace Sytebex.Data.Model
{
    public static class TouPeriodBitCode
    {
        /// <summary>
        /// Maps a TouPeriod of n to the single bit 2^(n-1), for example 1 to 1, 3 to 4 and 4 to 8.
        /// A value of 0 gives 0.5, which becomes 0 when cast to int, so Contains returns false for
        /// it.
        /// </summary>
        public static int GetBitCode(TouPeriod touPeriod)
        {
            return (int) Math.Pow(2, (int) touPeriod - 1);
        }

        /// <summary>
        /// Does the given code contain the given TOU Period?
        /// </summary>
        /// <param name="code">the given State code</param>
        /// <param name="touPeriod">the TOU period to test for containment in the given state</param>
        /// <returns></returns>
        public static bool Contains(int code, TouPeriod touPeriod)
        {
            // Tests for any overlap. A negative code, which has the sign bit set, can still match
            // the lower bits.
            return (code & GetBitCode(touPeriod)) > 0;
        }
    }
}
