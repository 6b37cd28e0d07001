using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Model;


namespace Sytebex.BusinessLogic.Globals
{
    public static class Enumerations
    {
        /// <summary>
        /// Snapshot of every TouType value, taken once at type initialisation.
        /// </summary>
        public static readonly IEnumerable<TouType> TouTypes = new List<TouType>(Enum.GetValues(typeof(TouType)).Cast<TouType>());

        public static readonly IEnumerable<TouPeriod> AllTouPeriods = new List<TouPeriod>(Enum.GetValues(typeof(TouPeriod)).Cast<TouPeriod>());

        /// <summary>
        /// Only the SumMax period is excluded, so callers can aggregate over the real periods without
        /// counting SumMax twice.
        /// </summary>
        public static readonly IEnumerable<TouPeriod> NonSumMaxTouPeriods = new List<TouPeriod>(Enum.GetValues(typeof(TouPeriod)).Cast<TouPeriod>().Except(new[] {TouPeriod.SumMax}));
    }
}
