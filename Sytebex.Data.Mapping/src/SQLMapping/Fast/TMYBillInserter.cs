/*
 * Writes TMYBill rows through a prepared ten-column INSERT. PrepareCommand sets the SQL, creates
 * one typed parameter per column and prepares the command. MapCommand copies one bill into those
 * parameters. The bill's meter and scenario are stored as their Ids. TMYMonth and Days are bound
 * as Int32, and the four cost columns as Decimal.
 */
using System;

using System.Data;

using Sytebex.Data;
using Sytebex.Data.Model;

namespace Sytebex.Data.SQLMapping.Fast
{
    /// <summary>
    /// Provides logic for inserting new TMYBill-objects into the database, fast!
    /// </summary>
    public class TMYBillInserter : AbstractInserter<TMYBill>
    {
        /// <summary>
        /// There are ten parameter fields, one per column. They are assigned in PrepareCommand and
        /// rewritten by each MapCommand call.
        /// </summary>
        private IDbDataParameter _parameterId, _parameterMeterId, _parameterScenarioId,
            _parameterScenarioType, _parameterTMYMonth, _parameterDays, _parameterMiscCost,
            _parameterCreditCost, _parameterTaxCost, _parameterTotalCost;

        /// <summary>
        /// See <see cref="AbstractInserter.PrepareCommand"/> for more information.
        /// </summary>
        protected override void PrepareCommand(IDbCommand command)
        {
            // The ten '?' placeholders are positional, so the AddParameter calls below must follow
            // this list exactly. Note that MiscCost comes before CreditCost here.
            command.CommandText = @"  INSERT INTO 
                        TMYBill (Id, Meter_Id, Scenario_Id, ScenarioType, TMYMonth, Days, MiscCost, CreditCost, TaxCost, TotalCost) 
                    VALUES
                        (?,?,?,?,?,?,?,?,?,?)";

            _parameterId = SqlMappingHelpers.AddParameter(command, "Id", DbType.Int64);
            _parameterMeterId = SqlMappingHelpers.AddParameter(command, "Meter_Id", DbType.Int32);
            _parameterScenarioId = SqlMappingHelpers.AddParameter(command, "Scenario_Id", DbType.Int64);
            _parameterScenarioType = SqlMappingHelpers.AddParameter(command, "ScenarioType", DbType.Int32);
            _parameterTMYMonth = SqlMappingHelpers.AddParameter(command, "TMYMonth", DbType.Int32);
            _parameterDays = SqlMappingHelpers.AddParameter(command, "Days", DbType.Int32);
            // MiscCost is added before CreditCost to match the column list. Adding them the other
            // way round would swap the two amounts in the stored row.
            _parameterMiscCost = SqlMappingHelpers.AddParameter(command, "MiscCost", DbType.Decimal);
            _parameterCreditCost = SqlMappingHelpers.AddParameter(command, "CreditCost", DbType.Decimal);
            _parameterTaxCost = SqlMappingHelpers.AddParameter(command, "TaxCost", DbType.Decimal);
            _parameterTotalCost = SqlMappingHelpers.AddParameter(command, "TotalCost", DbType.Decimal);
            // The command is prepared only after all ten parameters exist.
            command.Prepare();
        }

        /// <summary>
        /// See <see cref="AbstractInserter.MapCommand"/> for more information.
        /// </summary>
        protected override void MapCommand(IDbCommand command, TMYBill bill)
        {
            // The assignment order here is free. For example, CreditCost is set before MiscCost
            // below, but each value still reaches the position fixed in PrepareCommand.
            _parameterId.Value = bill.Id;
            // Meter and Scenario must be non-null, or reading their Id throws a
            // NullReferenceException.
            _parameterMeterId.Value = bill.Meter.Id;
            _parameterScenarioId.Value = bill.Scenario.Id;
            _parameterScenarioType.Value = bill.ScenarioType;
            _parameterTMYMonth.Value = bill.TMYMonth;
            _parameterDays.Value = bill.Days;
            _parameterCreditCost.Value = bill.CreditCost;
            _parameterMiscCost.Value = bill.MiscCost;
            _parameterTaxCost.Value = bill.TaxCost;
            _parameterTotalCost.Value = bill.TotalCost;
        }

    }
}
