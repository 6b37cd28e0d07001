/*
 * Writes NormalizedAreaHistoryItem rows through one parameterized INSERT. PrepareCommand sets the
 * SQL text, creates five typed parameters kept in fields, and prepares the command. MapCommand
 * then copies one item's values into those same parameter objects. Related objects are written
 * only as their Id values, which fill the Area_Id and PeriodMonth_Id foreign key columns.
 */
using System;

using System.Data;

using Sytebex.Data;
using Sytebex.Data.Model;

namespace Sytebex.Data.SQLMapping.Fast
{
    /// <summary>
    /// Provides logic for inserting new NormalizedAreaHistoryItem-objects into the database, fast!
    /// </summary>
    public class NormalizedAreaHistoryItemInserter : AbstractInserter<NormalizedAreaHistoryItem>
    {
        /// <summary>
        /// These stay null until PrepareCommand assigns them, so MapCommand can only run on an
        /// instance whose PrepareCommand has already been called.
        /// </summary>
        private IDbDataParameter _parameterAreaId, _parameterId, _parameterNormalizationMethod,
            _parameterPeriodMonth, _parameterSquareArea;

        /// <summary>
        /// See <see cref="AbstractInserter.PrepareCommand"/> for more information.
        /// </summary>
        protected override void PrepareCommand(IDbCommand command)
        {
            // The '?' placeholders are positional, so the order of the AddParameter calls below
            // decides which column each value lands in, not the names. The calls must follow Id,
            // Area_Id, NormalizationMethod, PeriodMonth_Id, SquareArea.
            command.CommandText = @"  INSERT INTO 
                        NormalizedAreaHistoryItem (Id, Area_Id, NormalizationMethod, PeriodMonth_Id, SquareArea) 
                    VALUES
                        (?,?,?,?,?)";

            _parameterId = SqlMappingHelpers.AddParameter(command, "Id", DbType.Int64);
            _parameterAreaId = SqlMappingHelpers.AddParameter(command, "Area_Id", DbType.Int64);
            _parameterNormalizationMethod = SqlMappingHelpers.AddParameter(command, "NormalizationMethod", DbType.Int32);
            _parameterPeriodMonth = SqlMappingHelpers.AddParameter(command, "PeriodMonth_Id", DbType.Int64);
            _parameterSquareArea = SqlMappingHelpers.AddParameter(command, "SquareArea", DbType.Double);
            // Prepare is called only after all five parameters exist, so the prepared statement
            // knows every parameter and its type.
            command.Prepare();
        }

        /// <summary>
        /// See <see cref="AbstractInserter.MapCommand"/> for more information.
        /// </summary>
        protected override void MapCommand(IDbCommand command, NormalizedAreaHistoryItem historyItem)
        {
            _parameterId.Value = historyItem.Id;
            // Area must be non-null here, or reading its Id throws a NullReferenceException. The
            // same holds for PeriodMonth two lines below.
            _parameterAreaId.Value = historyItem.Area.Id;
            _parameterNormalizationMethod.Value = historyItem.NormalizationMethod;
            _parameterPeriodMonth.Value = historyItem.PeriodMonth.Id;
            _parameterSquareArea.Value = historyItem.SquareArea;
        }

    }
}
