/*
 * Writes NormalizedVariableRegister rows using one prepared five-column INSERT. PrepareCommand
 * sets the SQL, creates a typed parameter for each column and prepares the command. MapCommand
 * refills those parameters from one register. The related variable and period month are stored
 * only as their Ids.
 */
using System;

using System.Data;

using Sytebex.Data;
using Sytebex.Data.Model;

namespace Sytebex.Data.SQLMapping.Fast
{
    /// <summary>
    /// Provides logic for inserting new NormalizedVariableRegister-objects into the database, fast!
    /// </summary>
    public class NormalizedVariableRegisterInserter : AbstractInserter<NormalizedVariableRegister>
    {
        /// <summary>
        /// These are assigned in PrepareCommand and reused by every MapCommand call on this
        /// instance. Until then they are null.
        /// </summary>
        private IDbDataParameter _parameterId, _parameterVariableId,  _parameterNormalizationMethod, _parameterPeriodMonth, _parameterValue;

        /// <summary>
        /// See <see cref="AbstractInserter.PrepareCommand"/> for more information.
        /// </summary>
        protected override void PrepareCommand(IDbCommand command)
        {
            // The '?' placeholders are positional, so the AddParameter calls below must keep this
            // order: Id, Variable_Id, NormalizationMethod, PeriodMonth_Id, Value.
            command.CommandText = @"  INSERT INTO 
                        NormalizedVariableRegister (Id, Variable_Id, NormalizationMethod, PeriodMonth_Id, Value) 
                    VALUES
                        (?,?,?,?,?)";

            _parameterId = SqlMappingHelpers.AddParameter(command, "Id", DbType.Int64);
            _parameterVariableId = SqlMappingHelpers.AddParameter(command, "Variable_Id", DbType.Int64);
            _parameterNormalizationMethod = SqlMappingHelpers.AddParameter(command, "NormalizationMethod", DbType.Int32);
            _parameterPeriodMonth = SqlMappingHelpers.AddParameter(command, "PeriodMonth_Id", DbType.Int64);
            // Value is bound as Double.
            _parameterValue = SqlMappingHelpers.AddParameter(command, "Value", DbType.Double);
            command.Prepare();
        }

        /// <summary>
        /// See <see cref="AbstractInserter.MapCommand"/> for more information.
        /// </summary>
        protected override void MapCommand(IDbCommand command, NormalizedVariableRegister variableRegister)
        {
            _parameterId.Value = variableRegister.Id;
            // Variable and PeriodMonth must be non-null, or reading their Id throws.
            _parameterVariableId.Value = variableRegister.Variable.Id;
            _parameterNormalizationMethod.Value = variableRegister.NormalizationMethod;
            _parameterPeriodMonth.Value = variableRegister.PeriodMonth.Id;
            _parameterValue.Value = variableRegister.Value;
        }

    }
}
