/*
 * Writes CalculatedBill rows into the CalculatedBILL table through the base inserter.
 * PrepareCommand runs once per connection: it sets the SQL, creates eighteen typed parameters and
 * keeps them in fields. Before each execution, MapCommand copies one bill's values into those same
 * parameter objects. Dates go in as text, and related objects go in as their Id.
 */
using System;
using System.Data;
using Sytebex.Data.Model;
using System.Globalization;

namespace Sytebex.Data.SQLMapping.Fast
{
    public class CalculatedBillInserter: AbstractInserter<Model.CalculatedBill>
    {
        /// <summary>
        /// These parameter objects are created in PrepareCommand and reused by every MapCommand
        /// call. They belong to the current command and are replaced whenever Connection is set
        /// again.
        /// </summary>
        private IDbDataParameter _parameterCalculatedBillId;
        private IDbDataParameter _parameterCreditCost;
        private IDbDataParameter _parameterEndDate;
        private IDbDataParameter _parameterMeterId;
        private IDbDataParameter _parameterMiscCost;
        private IDbDataParameter _parameterPeriodMonth;
        private IDbDataParameter _parameterScenarioId;
        private IDbDataParameter _parameterScenarioType;
        private IDbDataParameter _parameterStartDate;
        private IDbDataParameter _parameterTaxCost;
        private IDbDataParameter _parameterTotalCost;
        private IDbDataParameter _parameterTotalCost2;
        private IDbDataParameter _parameterMinConsumptionCost;
        private IDbDataParameter _parameterMinDemandCost;
        private IDbDataParameter _parameterMaxConsumptionCost;
        private IDbDataParameter _parameterMaxDemandCost;
        private IDbDataParameter _parameterConsumptionRate;
        private IDbDataParameter _parameterDemandRate;

        protected override void PrepareCommand(IDbCommand command)
        {
            // The ? placeholders are unnamed, so values line up with the column list by position.
            // The AddParameter calls below follow that same column order, from Id through
            // Meter_Id. Reordering either the list or the calls alone would write values into the
            // wrong columns.
            command.CommandText = @"  INSERT INTO 
                        CalculatedBILL (Id, StartDate,EndDate, PeriodMonth_Id,CreditCost,MiscCost,TaxCost,TotalCost,TotalCost2,MinConsumptionCost,MinDemandCost,MaxConsumptionCost,MaxDemandCost,ConsumptionRate,DemandRate,Scenario_Id,ScenarioType, Meter_Id) 
                    VALUES
                        (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
            _parameterCalculatedBillId = SqlMappingHelpers.AddParameter(command, "Id", DbType.Int64);
            _parameterStartDate = SqlMappingHelpers.AddParameter(command, "StartDate", DbType.String);
            _parameterEndDate = SqlMappingHelpers.AddParameter(command, "EndDate", DbType.String);
            _parameterPeriodMonth = SqlMappingHelpers.AddParameter(command, "PeriodMonth_Id", DbType.Int64);
            _parameterCreditCost = SqlMappingHelpers.AddParameter(command, "CreditCost", DbType.Decimal);
            _parameterMiscCost = SqlMappingHelpers.AddParameter(command, "MiscCost", DbType.Decimal);
            _parameterTaxCost = SqlMappingHelpers.AddParameter(command, "TaxCost", DbType.Decimal);
            _parameterTotalCost = SqlMappingHelpers.AddParameter(command, "TotalCost", DbType.Decimal);
            _parameterTotalCost2 = SqlMappingHelpers.AddParameter(command, "TotalCost2", DbType.Decimal);
            _parameterMinConsumptionCost = SqlMappingHelpers.AddParameter(command, "MinConsumptionCost", DbType.Decimal);
            _parameterMinDemandCost = SqlMappingHelpers.AddParameter(command, "MinDemandCost", DbType.Decimal);
            _parameterMaxConsumptionCost = SqlMappingHelpers.AddParameter(command, "MaxConsumptionCost", DbType.Decimal);
            _parameterMaxDemandCost = SqlMappingHelpers.AddParameter(command, "MaxDemandCost", DbType.Decimal);
            _parameterConsumptionRate = SqlMappingHelpers.AddParameter(command, "ConsumptionRate", DbType.Decimal);
            _parameterDemandRate = SqlMappingHelpers.AddParameter(command, "DemandRate", DbType.Decimal);
            _parameterScenarioId = SqlMappingHelpers.AddParameter(command, "Scenario_Id", DbType.Int64);
            _parameterScenarioType = SqlMappingHelpers.AddParameter(command, "ScenarioType", DbType.Int32);
            _parameterMeterId = SqlMappingHelpers.AddParameter(command, "Meter_Id", DbType.Int32);
            // The statement is prepared once here. Later inserts on this command only change
            // parameter values before ExecuteNonQuery.
            command.Prepare();
        }

        /// <summary>
        /// PeriodMonth, Scenario and Meter must be non-null, because each is dereferenced for its
        /// Id. A null one throws NullReferenceException before the command runs.
        /// </summary>
        protected override void MapCommand(IDbCommand command, CalculatedBill bill)
        {
            _parameterCalculatedBillId.Value = bill.Id;
            // Dates are sent as text with a four-digit year and two-digit month and day, and any
            // time of day is dropped. The invariant culture keeps the digits and calendar the same
            // whatever the thread's culture is.
            _parameterStartDate.Value = bill.StartDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            _parameterEndDate.Value = bill.EndDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            _parameterPeriodMonth.Value = bill.PeriodMonth.Id;
            _parameterCreditCost.Value = bill.CreditCost;
            _parameterMiscCost.Value = bill.MiscCost;
            _parameterTaxCost.Value = bill.TaxCost;
            _parameterTotalCost.Value = bill.TotalCost;
            _parameterTotalCost2.Value = bill.TotalCost2;
            _parameterMinConsumptionCost.Value = bill.MinConsumptionCost;
            _parameterMinDemandCost.Value = bill.MinDemandCost;
            _parameterMaxConsumptionCost.Value = bill.MaxConsumptionCost;
            _parameterMaxDemandCost.Value = bill.MaxDemandCost;
            _parameterConsumptionRate.Value = bill.ConsumptionRate;
            _parameterDemandRate.Value = bill.DemandRate;
            _parameterScenarioId.Value = bill.Scenario.Id;
            // Sent as the integer value of ScenarioType, which matches the Int32 parameter
            // declared for it.
            _parameterScenarioType.Value = (int)bill.ScenarioType;
            _parameterMeterId.Value = bill.Meter.Id;
        }
    }
}
