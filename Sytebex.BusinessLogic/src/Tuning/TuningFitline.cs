/*
 * Computes a fitted usage value for each bill from a tuning's regression equation and, in
 * GetFitline, also returns the bill's actual usage in a display unit. GetSourceVectors builds one
 * column of values per equation member: bill days (or 1 for demand), heating or cooling degree
 * days, or variable values. GetSourceMatrix arranges those columns into a bills-by-members matrix.
 * The fit methods then take each row's dot product with the members' regression coefficients.
 * Weather, bills, temperature unit and the demand flag are fixed at construction and shared by
 * every call.
 */
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Tuning
{
    public class TuningFitline
    {
        private List<WeatherDay> weather;
        private List<Bill> billList;
        private Unit temperatureUnit;
        private bool maxDeltaTDemand;

        public TuningFitline(List<WeatherDay> _weather, List<Bill> _billList, Unit _temperatureUnit, bool _maxDeltaTDemand)
        {
            this.weather = _weather;
            this.billList = _billList;
            this.temperatureUnit = _temperatureUnit;
            this.maxDeltaTDemand = _maxDeltaTDemand;
        }

        /// <summary>
        /// Both returned arrays follow the bill list's order and length. When a bill has no usage
        /// for the tuning's TOU type and period, its actual value is 0.
        /// </summary>
        public double[] GetFitline(Data.Model.Tuning tuning, Unit displayUnit, out double[] actualValues)
        {
            var billCount = billList.Count;
            var result = new double[billCount];
            actualValues = new double[billCount];
            var sourceValues = GetSourceMatrix(tuning);

            for (int index = 0; index < billCount; index++)
            {
                actualValues[index] = billList[index].GetUsage(tuning.TouType, tuning.TouPeriod)?.ConvertTo(displayUnit) ?? 0;
                result[index] = CalculateFitValue(index, sourceValues, tuning);
            }
            return result;
        }

        public double[] GetModifiedFitline(Data.Model.Tuning tuning, Unit displayUnit, double[] modifiers, double cddOffset, double hddOffset)
        {
            var billCount = billList.Count;
            var result = new double[billCount];

            // The offsets arrive in the display temperature unit. They are converted to database
            // form here because the degree-day calculation takes them that way, alongside the
            // balance points.
            cddOffset = cddOffset.ConvertToDatabase(temperatureUnit.Multiplier);
            hddOffset = hddOffset.ConvertToDatabase(temperatureUnit.Multiplier);
            var sourceValues = GetSourceMatrix(tuning, cddOffset, hddOffset);

            // The modifiers array needs at least one entry per equation member, since modifier i
            // applies to member i.
            for (int index = 0; index < billCount; index++)
                result[index] = CalculateModifiedFitValue(index, sourceValues, tuning, modifiers);
            return result;
        }

        /// <summary>
        /// Takes the dot product of one matrix row with the coefficients. For example, row [30,
        /// 120] with coefficients [2, 0.5] gives 60 + 60 = 120.
        /// </summary>
        private double CalculateFitValue(int rowNumber, double[,] sourceValues, Data.Model.Tuning tuning)
        {
            double retVal = 0;
            var temCount = tuning.TuningEquationMembers.Count;

            var regressionCoefficients = new double[temCount];

            for (int index = 0; index < temCount; index++)
                regressionCoefficients[index] = tuning.TuningEquationMembers[index].RegressionCoefficient;
            for (int index = 0; index < temCount; index++)
                retVal += sourceValues[rowNumber, index] * regressionCoefficients[index];

            return retVal;
        }

        private double CalculateModifiedFitValue(int rowNumber, double[,] sourceValues, Data.Model.Tuning tuning, double[] modifiers)
        {
            double retVal = 0;
            var temCount = tuning.TuningEquationMembers.Count;

            var regressionCoefficients = new double[temCount];

            for (int index = 0; index < temCount; index++)
                regressionCoefficients[index] = tuning.TuningEquationMembers[index].RegressionCoefficient;
            for (int index = 0; index < temCount; index++)
                retVal += sourceValues[rowNumber, index] * regressionCoefficients[index] + sourceValues[rowNumber, index] * regressionCoefficients[index] * modifiers[index];

            return retVal;
        }

        /// <summary>
        /// Row r holds bill r and column c holds equation member c. Each column is filled from the
        /// vector stored under that member's index.
        /// </summary>
        private double[,] GetSourceMatrix(Data.Model.Tuning tuning, double cddOffset = 0, double hddOffset = 0)
        {
            var billCount = billList.Count;
            var temCount = tuning.TuningEquationMembers.Count;
            var retVal = new double[billCount, temCount];
            var sourceVectors = GetSourceVectors(tuning, cddOffset, hddOffset);
            for (var columnNubmer = 0; columnNubmer < temCount; columnNubmer++)
            {
                for (var rowNumber = 0; rowNumber < billCount; rowNumber++)
                {
                    retVal[rowNumber, columnNubmer] = sourceVectors[columnNubmer][rowNumber];
                }
            }
            return retVal;
        }

        private Dictionary<int, double[]> GetSourceVectors(Data.Model.Tuning tuning, double cddOffset = 0, double hddOffset = 0)
        {
            Dictionary<int, double[]> result = new Dictionary<int, double[]>();
            IList<double> cdds = new List<double>(), hdds = new List<double>();
            // Degree days are calculated only when a heating or cooling member exists. Otherwise
            // hdds and cdds stay empty lists.
            if (
                tuning.TuningEquationMembers.Any(
                    x =>
                        x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling ||
                        x.TuningEquationMemberKind == TuningEquationMemberKind.Heating))
            {
                // The balance point comes from the first heating member, or is 0 when there is
                // none. The cooling balance point below follows the same rule.
                double hddBalancePoint =
                    tuning.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating)
                    ? tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating).FirstOrDefault().BalancePoint
                    : 0;

                double cddBalancePoint =
                    tuning.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling)
                    ? tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling).FirstOrDefault().BalancePoint
                    : 0;

                TuningCalculator.CalculateDegreeDays(billList, weather, hddBalancePoint, cddBalancePoint,
                    out hdds, out cdds, DDCalculationMethod.OptionDisabled, this.maxDeltaTDemand, tuning.TouType, false, hddOffset, cddOffset);
                // Converts both degree-day lists to the display unit in place. The loop is bounded
                // by the cdds count, so hdds must hold at least as many entries.
                for (int cddIndex = 0; cddIndex < cdds.Count; cddIndex++)
                {
                    hdds[cddIndex] = hdds[cddIndex].ConvertToDisplay(temperatureUnit.Multiplier);
                    cdds[cddIndex] = cdds[cddIndex].ConvertToDisplay(temperatureUnit.Multiplier);
                }
            }
            for (int index = 0; index < tuning.TuningEquationMembers.Count; index++)
            {
                switch (tuning.TuningEquationMembers[index].TuningEquationMemberKind)
                {
                    case TuningEquationMemberKind.Baseload:
                        // For demand tunings the baseload column is 1 for every bill, so its
                        // coefficient adds a constant to each bill. For other tunings the column
                        // holds each bill's day count, so the coefficient works as a per-day rate.
                        result.Add(index,
                            TuningCalculator.CalculateBillDays(billList)
                                .Select(x => tuning.TouType == TouType.Demand ? 1 : x)
                                .ToArray());
                        break;
                    case TuningEquationMemberKind.Heating:
                        result.Add(index, hdds.ToArray());
                        break;
                    case TuningEquationMemberKind.Cooling:
                        result.Add(index, cdds.ToArray());
                        break;
                    case TuningEquationMemberKind.Variable:
                        // The variable's register items are sorted by end date before they are
                        // turned into one value per bill. The demand flag is passed along with
                        // them.
                        result.Add(index,
                                TuningCalculator.CalculateVariables(billList, tuning.TuningEquationMembers[index].Variable.VariableRegisterItems.OrderBy(x => x.EndDate).ToList(), tuning.TuningEquationMembers[index].Variable.FirstReadingStartDate, tuning.TouType == TouType.Demand)
                                .ToArray());
                        break;
                }
            }
            return result;
        }
    }
}
