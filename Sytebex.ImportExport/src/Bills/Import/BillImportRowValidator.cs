/*
 * Checks parsed bill rows against the utilities and units loaded from the database, and fills in
 * each row's utility, unit conversion factors, dates and reporting period in place. Validate works
 * one row at a time. It resolves the utility first because every later unit check reads
 * row.Utility, and when that fails it skips the remaining checks. Failures set HasDataError and
 * append text to DataErrorMessage, so one row can collect several messages. Validate ignores the
 * bool results of the checks that follow utility resolution. GetReadErrors and GetDataErrors then
 * turn the flagged rows into one report line per row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Extensions;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Import;

namespace Sytebex.ImportExport.Bills.Import
{
    public static partial class BillImportRowValidator
    {
        /// <summary>
        /// Validates rows.
        /// </summary>
        /// <param name="rows">Rows to validate.</param>
        /// <param name="dbRootData">Data loaded from db.</param>
        public static void Validate(this IEnumerable<BillImportRow> rows, ImportContext context, DbRootData dbRootData)
        {
            // Each row is validated on its own and changed in place. A bad row does not stop the
            // loop, so every row ends up with its own flags and messages.
            foreach (BillImportRow row in rows)
            {
                row.Validate(context, dbRootData);
            }
        }

        /// <summary>
        /// Validates bill row. Populates <see cref="BillImportRow.Utility"/>.
        /// </summary>
        /// <param name="row">Row to validate.</param>
        /// <param name="dbRootData">Data loaded from db.</param>
        public static void Validate(this BillImportRow row, ImportContext context, DbRootData dbRootData)
        {
            if (ValidateUtility(row, dbRootData))
            {
                // These run in sequence whatever their results. ValidateStartDate depends on
                // ValidateBillDate having already built EndDate from Year, Month and Day.
                ValidateUnits(row, context, dbRootData);
                ValidateBillDate(row);
                ValidateBillData(row);
                ValidateStartDate(row);
                ValidatePeriodMonth(row);
            }
        }

        /// <summary>
        /// Validates bill utility.
        /// </summary>
        /// <param name="row">Bill row to validate.</param>
        /// <param name="dbRootData">Data loaded from db.</param>
        /// <returns>True if validation was successful.</returns>
        public static bool ValidateUtility(BillImportRow row, DbRootData dbRootData)
        {
            // Lookup order is Id, then name, then code. The first identifier present decides the
            // outcome, so a row with an unknown Id fails even if its name would match.
            if (row.UtilityId != null)
            {
                Utility utility = dbRootData.Utilities.Values.FirstOrDefault(x => x.Id == row.UtilityId);
                if (utility == null)
                {
                    row.HasDataError = true;
                    row.DataErrorMessage += string.Format("Unable to identify utility. Utility with Id = {0} does not exist.", row.UtilityId) + Environment.NewLine;
                    return false;
                }
                row.Utility = utility;
                return true;
            }

            if (!string.IsNullOrEmpty(row.UtilityName))
            {
                // The name comparison is exact and case-sensitive. If names repeat, whichever
                // utility comes first in enumeration wins.
                Utility utility = dbRootData.Utilities.Values.FirstOrDefault(x => x.Name == row.UtilityName);
                if (utility == null)
                {
                    row.HasDataError = true;
                    row.DataErrorMessage += string.Format("Unable to identify utility. Utility '{0}' does not exist.", row.UtilityName) + Environment.NewLine;
                    return false;
                }
                row.Utility = utility;
                return true;
            }

            if (!string.IsNullOrEmpty(row.UtilityCode))
            {
                // The code is upper-cased and mapped to a utility type, and the first utility of
                // that type is taken. When several utilities share a type, the code cannot tell
                // them apart.
                Utility utility = dbRootData.Utilities.Values.FirstOrDefault(x => x.UtilityType == UtilityHelpers.GetUtilityTypeByCode(row.UtilityCode.ToUpper()));
                if (utility == null)
                {
                    row.HasDataError = true;
                    row.DataErrorMessage += string.Format("Unable to identify utility. Utility with Code = '{0}' does not exist.", row.UtilityCode) + Environment.NewLine;
                    return false;
                }
                row.Utility = utility;
                return true;
            }

            // The row supplied none of Id, name or code.
            row.HasDataError = true;
            row.DataErrorMessage += "Unable to identify utility";
            return false;
        }

        /// <summary>
        /// Validates consumption and demand units.
        /// </summary>
        public static bool ValidateUnits(BillImportRow row, ImportContext context, DbRootData dbRootData)
        {
            // Guards callers that invoke this without a successful ValidateUtility. Validate
            // itself only calls it after the utility lookup succeeds.
            if (row.Utility == null)
            {
                row.HasDataError = true;
                row.DataErrorMessage += "Unable to identify units. Utility is not identified." + Environment.NewLine;
                return false;
            }

            // The non-short-circuit & makes the demand unit get checked even when consumption
            // fails, so both errors are recorded on the row. The getters map a factor of 0 to
            // null, meaning no explicit factor was given.
            return ValidateUnit(row,
                                TouType.Consumption,
                                dbRootData,
                                context.UnitSystem,
                                x => x.HasTouType(TouType.Consumption),
                                x => x.ConsumptionConversionFactor == default(double) ? null : (double?)x.ConsumptionConversionFactor,
                                (x, value) => x.ConsumptionConversionFactor = value,
                                x => x.ConsumptionUnitId,
                                x => x.ConsumptionUnitName) &
                   ValidateUnit(row,
                                TouType.Demand,
                                dbRootData,
                                context.UnitSystem,
                                x => x.HasTouType(TouType.Demand),
                                x => x.DemandConversionFactor == default(double) ? null : (double?)x.DemandConversionFactor,
                                (x, value) => x.DemandConversionFactor = value,
                                x => x.DemandUnitId,
                                x => x.DemandUnitName);
        }

        /// <summary>
        /// Validates unit of the given TOU type.
        /// </summary>
        /// <param name="dbRootData">Data loaded from db.</param>
        /// <param name="unitSystem">Unit system to validate against.</param>
        public static bool ValidateUnit(BillImportRow row,
                                        TouType touType,
                                        DbRootData dbRootData,
                                        UnitSystem unitSystem,
                                        Func<BillImportRow, bool> hasTouTypeAccessor,
                                        Func<BillImportRow, double?> factorGetter,
                                        Action<BillImportRow, double> factorSetter,
                                        Func<BillImportRow, long?> unitIdAccessor,
                                        Func<BillImportRow, string> unitNameAccessor)
        {
            // A row with no value for this TOU type needs no unit, so it passes.
            if (!hasTouTypeAccessor(row))
            {
                return true;
            }

            UtilityTouType utilityTouType;
            // The utility must define this TOU type. Its UnitList is the set of units a row may
            // refer to.
            if (!row.Utility.UtilityTouTypes.TryGetValue(touType, out utilityTouType))
            {
                row.HasDataError = true;
                row.DataErrorMessage += string.Format("Utility '{0}' does not have {1} TOU type defined.", row.Utility.Name, touType) + Environment.NewLine;
                return false;
            }

            double? factor = factorGetter(row);

            // An explicit factor takes precedence over unit Id and name. It is rescaled by the
            // Multiplier of the utility's base unit in the import's unit system. Example: a factor
            // of 2 with a base unit Multiplier of 1000 stores 2000.
            if (factor != null)
            {
                long? unitId = UtilityHelpers.GetBaseUnitId(row.Utility, touType, unitSystem);

                Unit unit = dbRootData.AllUnits[(long)unitId];
                double inconvenientFactor = (double)(factor * unit.Multiplier);

                factorSetter.Invoke(row, inconvenientFactor);

                return true;
            }

            // Next in precedence is a unit Id. The unit must exist among all units and also belong
            // to this TOU type's unit list.
            long? unitId2 = unitIdAccessor(row);
            if (unitId2 != null)
            {
                Unit unit;
                // TryGetValue leaves unit null when the Id is unknown, and the next check reports
                // that.
                dbRootData.AllUnits.TryGetValue((long)unitId2, out unit);
                if (unit == null)
                {
                    row.HasDataError = true;
                    row.DataErrorMessage += string.Format("Unable to identify {0} unit. Unit with Id = {1} does not exist.", touType, unitId2) + Environment.NewLine;
                    return false;
                }

                if (utilityTouType.UnitList.Select(x => x.Unit).All(x => !x.Equals(unit)))
                {
                    row.HasDataError = true;
                    row.DataErrorMessage += string.Format("Unit mismatch. Utility '{0}' does not contain consumption unit '{1}'.", row.Utility.Name, unit.Name) + Environment.NewLine;
                    return false;
                }

                // The stored factor is the unit's Multiplier, the same scale the explicit-factor
                // branch produces.
                factorSetter.Invoke(row, unit.Multiplier);
                return true;
            }

            string unitName = unitNameAccessor(row);
            if (!string.IsNullOrEmpty(unitName))
            {
                // Last in precedence is the unit name. It is matched exactly first, then without
                // regard to case via ToUpper, so "kwh" can match "kWh" only when no exact match
                // exists.
                Unit unit = utilityTouType.UnitList.Select(x => x.Unit).FirstOrDefault(x => x.Name == unitName);
                if (unit == null)
                {
                    // last resort
                    unit = utilityTouType.UnitList.Select(x => x.Unit).FirstOrDefault(x => x.Name.ToUpper() == unitName.ToUpper());
                }

                if (unit == null)
                {
                    row.HasDataError = true;
                    row.DataErrorMessage += string.Format("Unit mismatch. Utility '{0}' does not contain consumption unit '{1}'.", row.Utility.Name, unitName) + Environment.NewLine;
                    return false;
                }

                factorSetter.Invoke(row, unit.Multiplier);

                return true;
            }

            // The row uses this TOU type but supplied no factor, Id or name.
            row.HasDataError = true;
            row.DataErrorMessage += string.Format("Unable to identify {0} units.", touType) + Environment.NewLine;
            return false;
        }

        /// <summary>
        /// Validates bill end date.
        /// </summary>
        /// <param name="row">Row to validate.</param>
        /// <returns>True if validation was successfull.</returns>
        public static bool ValidateBillDate(BillImportRow row)
        {
            bool success = false;
            // DateTime.MinValue marks an EndDate the reader did not fill, which triggers building
            // it from Year, Month and Day.
            if (row.EndDate == DateTime.MinValue)
            {
                // try generate from year, month and day
                if (row.Year != 0 && row.Month != 0 && row.Day != 0)
                {
                    try
                    {
                        // An impossible combination such as 2021, 2, 30 throws
                        // ArgumentOutOfRangeException, which is swallowed. EndDate then keeps its
                        // previous value, and the range check in finally decides the result.
                        row.EndDate = new DateTime(row.Year, row.Month, row.Day);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                    finally
                    {
                        if (row.EndDate.IsInAcceptableRange() == false)
                        {
                            row.HasDataError = true;
                            row.DataErrorMessage += "Bill has no valid date.";
                        }
                        else
                        {
                            success = true;
                        }
                    }
                }
                else
                {
                    // If any of Year, Month or Day is 0, the date cannot be assembled.
                    row.HasDataError = true;
                    row.DataErrorMessage += "Unable to determine bill date.";
                }
            }
            else if (row.EndDate.IsInAcceptableRange() == false)
            {
                row.HasDataError = true;
                row.DataErrorMessage += "Bill has no valid date.";
            }

            return success;
        }

        /// <summary>
        /// Validates bill start date.
        /// If the bill start date is not set, tries to calculate it using NumberOfDays property.
        /// </summary>
        /// <param name="row">Row to validate</param>
        /// <returns>True if validation was successful.</returns>
        public static bool ValidateStartDate(BillImportRow row)
        {
            // We need bill end date for this.
            // Bill start date can be calculated from end date, but not vice versa
            // when there is no number of days and no start date.
            if (row.EndDate == DateTime.MinValue)
            {
                return false;
            }
            
            // The start date is derived only when it was not given. The day count includes the end
            // day, so an EndDate of 31 January with NumberOfDays 31 gives AddDays(-30), which is 1
            // January.
            if (row.StartDate == DateTime.MinValue && row.NumberOfDays != 0)
            {
                row.StartDate = row.EndDate.AddDays(-row.NumberOfDays + 1);
            }

            // Only the range check result is returned. No error flag or message is set on the row
            // here.
            return row.StartDate.IsInAcceptableRange();
        }

        /// <summary>
        /// Validates reporting period month and populates <see cref="BillImportRow.ReportingPeriodMonth"/>.
        /// </summary>
        public static bool ValidatePeriodMonth(BillImportRow row)
        {
            // Both reporting month and year are required. If either is 0, nothing changes and the
            // method returns false.
            if (row.ReportingMonth != 0 && row.ReportingYear != 0)
            {
                PeriodMonth periodMonth = ModelHelpers.NewPeriodMonth(row.ReportingYear, row.ReportingMonth);
                // The period is accepted or rejected on its EndDate. An out-of-range period clears
                // ReportingPeriodMonth.
                if (periodMonth.EndDate.IsInAcceptableRange())
                {
                    row.ReportingPeriodMonth = periodMonth;
                    return true;
                }

                row.ReportingPeriodMonth = null;
            }

            return false;
        }

        /// <summary>
        /// Returns bill import read error messages.
        /// </summary>
        /// <returns>Message.</returns>
        public static string GetReadErrors(this IList<BillImportRow> rows)
        {
            // Produces one line per row with read errors, such as "5: Unable to parse fields:
            // A(2),B(4)", giving each unparsed field's name and ordinal.
            return string.Join(Environment.NewLine, rows.Where(x => x.HasReadErrors).Select(x => string.Format("{0}: Unable to parse fields: {1}", x.RowNumber, string.Join(",", x.ReadErrorFields.Select(y => string.Format("{0}({1})", y.Name, y.Ordinal))))));
        }

        /// <summary>
        /// Returns bill import data error messages.
        /// </summary>
        /// <returns>Message.</returns>
        public static string GetDataErrors(this IList<BillImportRow> rows)
        {
            // Each flagged row yields its row number followed by its accumulated message, which
            // may already contain line breaks between several errors.
            return string.Join(Environment.NewLine, rows.Where(x => x.HasDataError).Select(x => string.Format("{0}: {1}", x.RowNumber, x.DataErrorMessage)));
        }
    }
}
