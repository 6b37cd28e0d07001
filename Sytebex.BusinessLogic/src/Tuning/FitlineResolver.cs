// Written from its callers (BaselineResolver, TargetResolver, MeasureResolver, ModificationResolver, the tuning views) after TuningFitline: a tuning's regression evaluated bill by bill.
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Tuning
{
    /// <summary>
    /// Each equation member contributes its source value for the bill times its regression
    /// coefficient; degree days use the meter's degree-day method.
    /// </summary>
    public class FitlineResolver
    {
        /// <summary>
        /// Daily weather used only for degree days; TuningCalculator.CalculateDegreeDays matches it
        /// to bills by date, and days without weather are skipped.
        /// </summary>
        private readonly IList<WeatherDay> weather;
        /// <summary>
        /// The bills give the row order of every array and matrix this class returns.
        /// </summary>
        private readonly IList<Bill> billList;
        /// <summary>
        /// Its Multiplier converts between stored and display temperatures: offsets are converted
        /// to the stored unit on the way in, and degree days to the display unit on the way out.
        /// </summary>
        private readonly Unit temperatureUnit;
        private readonly DDCalculationMethod ddCalculationMethod;
        /// <summary>
        /// Passed to CalculateDegreeDays; for demand tunings it takes each bill's largest daily
        /// temperature difference instead of the daily mean.
        /// </summary>
        private readonly bool maxDeltaTDemand;

        public FitlineResolver(IList<WeatherDay> _weather, IList<Bill> _billList, Unit _temperatureUnit, DDCalculationMethod _ddCalculationMethod, bool _maxDeltaTDemand)
        {
            weather = _weather;
            billList = _billList;
            temperatureUnit = _temperatureUnit;
            ddCalculationMethod = _ddCalculationMethod;
            maxDeltaTDemand = _maxDeltaTDemand;
        }

        /// <summary>
        /// The fitline of every bill, and in actualValues the bills' own usage for the tuning's TOU
        /// type and period, both in displayUnit.
        /// </summary>
        public double[] GetFitline(Data.Model.Tuning tuning, Unit displayUnit, out double[] actualValues, bool useKFractionForFirstBillWhenCalculatingFitline = false)
        {
            var billCount = billList.Count;
            var result = new double[billCount];
            actualValues = new double[billCount];
            // The k-fraction flag only affects degree days: a first consumption bill that weather
            // covers only in part is scaled up to its full length.
            var sourceValues = GetSourceMatrix(tuning, useKFractionForFirstBillWhenCalculatingFitline);
            // Coefficients are read in member order, so entry i multiplies column i of the source
            // matrix.
            var coefficients = tuning.TuningEquationMembers.Select(x => x.RegressionCoefficient).ToArray();
            for (int index = 0; index < billCount; index++)
            {
                // A bill with no usage for this TOU type and period gets 0 as its actual value.
                actualValues[index] = billList[index].GetUsage(tuning.TouType, tuning.TouPeriod)?.ConvertTo(displayUnit) ?? 0;
                for (int member = 0; member < coefficients.Length; member++)
                    result[index] += sourceValues[index, member] * coefficients[member];
            }
            return result;
        }

        /// <summary>
        /// The fitline with each member's contribution raised by its modifier (0.1 adds 10 %) and
        /// the balance points moved by the offsets, given in the display temperature unit.
        /// </summary>
        public double[] GetModifiedFitline(Data.Model.Tuning tuning, Unit displayUnit, double[] modifiers, double cddOffset, double hddOffset)
        {
            var billCount = billList.Count;
            var result = new double[billCount];
            // Offsets arrive in the display unit, and CalculateDegreeDays adds them to balance
            // points in the stored unit, so they are converted first.
            cddOffset = cddOffset.ConvertToDatabase(temperatureUnit.Multiplier);
            hddOffset = hddOffset.ConvertToDatabase(temperatureUnit.Multiplier);
            var sourceValues = GetSourceMatrix(tuning, false, cddOffset, hddOffset);
            var coefficients = tuning.TuningEquationMembers.Select(x => x.RegressionCoefficient).ToArray();
            for (int index = 0; index < billCount; index++)
                for (int member = 0; member < coefficients.Length; member++)
                    result[index] += sourceValues[index, member] * coefficients[member] * (1 + modifiers[member]);
            return result;
        }

        /// <summary>
        /// Rows are bills, columns are the tuning's equation members in their order.
        /// </summary>
        private double[,] GetSourceMatrix(Data.Model.Tuning tuning, bool useKFraction, double cddOffset = 0, double hddOffset = 0)
        {
            var members = tuning.TuningEquationMembers;
            var result = new double[billList.Count, members.Count];
            IList<double> hdds = new List<double>(), cdds = new List<double>();
            // Degree days are computed only when a heating or cooling member exists; otherwise
            // both lists stay empty, and no column reads them.
            if (members.Any(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating || x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling))
            {
                // The first member of each kind supplies its balance point; a missing kind uses 0,
                // and its degree days go to no column.
                var heatingBalancePoint = members.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating)?.BalancePoint ?? 0;
                var coolingBalancePoint = members.FirstOrDefault(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling)?.BalancePoint ?? 0;
                TuningCalculator.CalculateDegreeDays(billList, weather, heatingBalancePoint, coolingBalancePoint, out hdds, out cdds,
                    ddCalculationMethod, maxDeltaTDemand, tuning.TouType, useKFraction, hddOffset, cddOffset);
                // Converted to the display unit, the unit the offsets of GetModifiedFitline are
                // given in.
                hdds = hdds.Select(x => x.ConvertToDisplay(temperatureUnit.Multiplier)).ToList();
                cdds = cdds.Select(x => x.ConvertToDisplay(temperatureUnit.Multiplier)).ToList();
            }
            var billDays = TuningCalculator.CalculateBillDays(billList);
            for (int member = 0; member < members.Count; member++)
            {
                IList<double> column;
                switch (members[member].TuningEquationMemberKind)
                {
                    case TuningEquationMemberKind.Baseload:
                        // For demand, each bill contributes 1, so the baseload coefficient is a
                        // level per bill. For consumption, it is multiplied by the bill's days,
                        // both ends included.
                        column = billDays.Select(x => tuning.TouType == TouType.Demand ? 1 : x).ToList();
                        break;
                    case TuningEquationMemberKind.Heating:
                        column = hdds;
                        break;
                    case TuningEquationMemberKind.Cooling:
                        column = cdds;
                        break;
                    default:
                        // Register values are split over the bills by overlapping days; for
                        // demand, the value is per day of the bill.
                        column = TuningCalculator.CalculateVariables(billList, members[member].Variable.VariableRegisterItems.OrderBy(x => x.EndDate).ToList(),
                            members[member].Variable.FirstReadingStartDate, tuning.TouType == TouType.Demand);
                        break;
                }
                // Every column holds exactly one value per bill, in bill order, so it fills one
                // matrix column.
                for (int index = 0; index < billList.Count; index++)
                    result[index, member] = column[index];
            }
            return result;
        }
    }
}
