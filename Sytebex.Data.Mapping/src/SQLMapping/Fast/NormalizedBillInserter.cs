/*
 * Writes NormalizedBill rows with a single prepared INSERT of eleven columns. PrepareCommand fixes
 * the SQL and creates one typed parameter per column, keeping each in a field. MapCommand fills
 * those parameters from one bill. The bill's period month, scenario and meter are stored only as
 * their Id values in foreign key columns. The four cost fields and the two total costs are bound
 * as Decimal.
 */
using System;

using System.Data;

using Sytebex.Data;
using Sytebex.Data.Model;

namespace Sytebex.Data.SQLMapping.Fast
{
    /// <summary>
    /// Provides logic for inserting new NormalizedBill-objects into the database, fast!
    /// </summary>
    public class NormalizedBillInserter : AbstractInserter<NormalizedBill>
    {
        /// <summary>
        /// Eleven parameters, one per column. They are assigned only in PrepareCommand and then
        /// reused by every MapCommand call on this instance.
        /// </summary>
        private IDbDataParameter _parameterId, _parameterNormalizationMethod, _parameterPeriodMonth, _parameterCreditCost,
            _parameterMiscCost, _parameterTaxCost, _parameterTotalCost, _parameterTotalCost2, _parameterScenarioId, _parameterScenarioType,
            _parameterMeterId;

        /// <summary>
        /// See <see cref="AbstractInserter.PrepareCommand"/> for more information.
        /// </summary>
        protected override void PrepareCommand(IDbCommand command)
        {
            // There are eleven positional '?' placeholders, so the eleven AddParameter calls below
            // must keep exactly this column order. For example, swapping the TaxCost and TotalCost
            // calls would store each value in the other's column.
            command.CommandText = @"  INSERT INTO 
                        NormalizedBill (Id, NormalizationMethod, PeriodMonth_Id,CreditCost,MiscCost,TaxCost,TotalCost, TotalCost2, Scenario_Id, ScenarioType, Meter_Id) 
                    VALUES
                        (?,?,?,?,?,?,?,?,?,?,?)";

            _parameterId = SqlMappingHelpers.AddParameter(command, "Id", DbType.Int64);
            _parameterNormalizationMethod = SqlMappingHelpers.AddParameter(command, "NormalizationMethod", DbType.Int32);
            _parameterPeriodMonth = SqlMappingHelpers.AddParameter(command, "PeriodMonth_Id", DbType.Int64);
            // CreditCost through TotalCost2 are bound as Decimal rather than Double, so the
            // provider receives decimal values for these money columns.
            _parameterCreditCost = SqlMappingHelpers.AddParameter(command, "CreditCost", DbType.Decimal);
            _parameterMiscCost = SqlMappingHelpers.AddParameter(command, "MiscCost", DbType.Decimal);
            _parameterTaxCost = SqlMappingHelpers.AddParameter(command, "TaxCost", DbType.Decimal);
            _parameterTotalCost = SqlMappingHelpers.AddParameter(command, "TotalCost", DbType.Decimal);
            _parameterTotalCost2 = SqlMappingHelpers.AddParameter(command, "TotalCost2", DbType.Decimal);
            _parameterScenarioId = SqlMappingHelpers.AddParameter(command, "Scenario_Id", DbType.Int64);
            _parameterScenarioType = SqlMappingHelpers.AddParameter(command, "ScenarioType", DbType.Int32);
            _parameterMeterId = SqlMappingHelpers.AddParameter(command, "Meter_Id", DbType.Int32);
            // The command is prepared once, after every parameter has been added.
            command.Prepare();
        }

        /// <summary>
        /// See <see cref="AbstractInserter.MapCommand"/> for more information.
        /// </summary>
        protected override void MapCommand(IDbCommand command, NormalizedBill bill)
        {
            // The assignment order here does not matter. Each value goes to its own parameter
            // object, and its position was already fixed in PrepareCommand.
            _parameterId.Value = bill.Id;
            _parameterNormalizationMethod.Value = bill.NormalizationMethod;
            // PeriodMonth, Scenario and Meter must all be non-null, or reading their Id throws
            // before the command can be run.
            _parameterPeriodMonth.Value = bill.PeriodMonth.Id;
            _parameterCreditCost.Value = bill.CreditCost;
            _parameterMiscCost.Value = bill.MiscCost;
            _parameterTaxCost.Value = bill.TaxCost;
            _parameterTotalCost.Value = bill.TotalCost;
            _parameterTotalCost2.Value = bill.TotalCost2;
            _parameterScenarioId.Value = bill.Scenario.Id;
            _parameterScenarioType.Value = bill.ScenarioType;
            _parameterMeterId.Value = bill.Meter.Id;
        }

    }
}
