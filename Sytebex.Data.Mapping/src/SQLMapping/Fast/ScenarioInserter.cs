/*
 * Writes Scenario rows with a prepared three-column INSERT. PrepareCommand builds each parameter
 * directly with CreateParameter, sets its type and name, and adds it to the command. MapCommand
 * fills the three parameters from one scenario, writing its meter as Meter_Id.
 */
using System;

using System.Data;

using Sytebex.Data;
using Sytebex.Data.Model;

namespace Sytebex.Data.SQLMapping.Fast
{
    /// <summary>
    /// Provides logic for inserting new Scenario-objects into the database, fast!
    /// </summary>
    public class ScenarioInserter : AbstractInserter<Scenario>
    {
        /// <summary>
        /// These are null until PrepareCommand runs. MapCommand depends on them being set.
        /// </summary>
        private IDbDataParameter _parameterMeterId, _parameterScenarioId, _parameterScenarioType;

        /// <summary>
        /// See <see cref="AbstractInserter.PrepareCommand"/> for more information.
        /// </summary>
        protected override void PrepareCommand(IDbCommand command)
        {
            // The three '?' placeholders are positional. The parameters must therefore be added to
            // command.Parameters in the order Id, ScenarioType, Meter_Id, as the blocks below do.
            command.CommandText = @"  INSERT INTO 
                        Scenario (Id, ScenarioType, Meter_Id) 
                    VALUES 
                        (?, ?, ?)";

            // A parameter takes its position only when it is added to command.Parameters. The
            // block order, not ParameterName, decides which column it fills.
            _parameterScenarioId = command.CreateParameter();
            _parameterScenarioId.DbType = DbType.Int64;
            _parameterScenarioId.ParameterName = "Id";
            command.Parameters.Add(_parameterScenarioId);

            _parameterScenarioType = command.CreateParameter();
            _parameterScenarioType.DbType = DbType.Int32;
            _parameterScenarioType.ParameterName = "ScenarioType";
            command.Parameters.Add(_parameterScenarioType);

            _parameterMeterId = command.CreateParameter();
            _parameterMeterId.DbType = DbType.Int32;
            _parameterMeterId.ParameterName = "Meter_Id";
            command.Parameters.Add(_parameterMeterId);

            // The command is prepared after all three parameters are in place.
            command.Prepare();
        }

        /// <summary>
        /// See <see cref="AbstractInserter.MapCommand"/> for more information.
        /// </summary>
        protected override void MapCommand(IDbCommand command, Scenario scenario)
        {
          _parameterScenarioId.Value = scenario.Id;
            // ScenarioType is converted to int to match its DbType.Int32 parameter.
            _parameterScenarioType.Value = (int)scenario.ScenarioType;
            // Meter must be non-null. Only its Id is written.
            _parameterMeterId.Value = scenario.Meter.Id;
        }

    }
}
