/*
 * Writes NormalizedBillItem rows with a prepared INSERT of 32 columns. PrepareCommand sets the SQL
 * and creates one typed parameter per column, kept in fields. MapCommand copies one item into
 * those parameters. The columns fall into four groups: leading keys; a first set of six bands,
 * each a usage and a cost; a second set of the same bands suffixed 2; and trailing keys. The
 * parent NormalizedBill, period month, meter TOU type and meter are written only as their Ids.
 * Usages are bound as Double and costs as Decimal throughout.
 */
using System;

using System.Data;

using Sytebex.Data;
using Sytebex.Data.Model;

namespace Sytebex.Data.SQLMapping.Fast
{
    /// <summary>
    /// Provides logic for inserting new NormalizedBillItem-objects into the database, fast!
    /// </summary>
    public class NormalizedBillItemInserter : AbstractInserter<NormalizedBillItem>
    {
        /// <summary>
        /// There are 32 parameter fields, one for each column in the INSERT. They are null until
        /// PrepareCommand runs, and they are overwritten per item by MapCommand.
        /// </summary>
        private IDbDataParameter _parameterId, _parameterMonthlyBillId, _parameterOnPeakCost, _parameterOnPeakUsage, _parameterOffPeakCost,
            _parameterOffPeakUsage, _parameterPartPeakCost, _parameterPartPeakUsage, _parameterSuperOffPeakCost, _parameterSuperOffPeakUsage,
            _parameterSuperOnPeakCost, _parameterSuperOnPeakUsage, _parameterOnPeakCost2, _parameterOnPeakUsage2, _parameterOffPeakCost2,
            _parameterOffPeakUsage2, _parameterPartPeakCost2, _parameterPartPeakUsage2, _parameterSuperOffPeakCost2, _parameterSuperOffPeakUsage2,
            _parameterSuperOnPeakCost2, _parameterSuperOnPeakUsage2, _parameterNormalizationMethod, _parameterPeriodMonth,
            _parameterScenarioType, _parameterSumMaxCost, _parameterSumMaxUsage, _parameterSumMaxCost2, _parameterSumMaxUsage2,
            _parameterTouType, _parameterMeterTouTypeId, _parameterMeterId;

        /// <summary>
        /// See <see cref="AbstractInserter.PrepareCommand"/> for more information.
        /// </summary>
        protected override void PrepareCommand(IDbCommand command)
        {
            // The 32 '?' placeholders are positional: 4 leading columns, 12 usage/cost columns, 12
            // more with suffix 2, and 4 trailing columns. The AddParameter calls below must follow
            // this exact order.
            command.CommandText = @"  INSERT INTO 
                        NormalizedBillItem (Id, NormalizationMethod, TOUType,NormalizedBill_Id,  
                                            OnPeakUsage, OnPeakCost, 
                                            OffPeakUsage, OffPeakCost,
                                            PartPeakUsage, PartPeakCost,
                                            SuperOffPeakUsage, SuperOffPeakCost, 
                                            SuperOnPeakUsage, SuperOnPeakCost, 
                                            SumMaxUsage, SumMaxCost, 

                                            OnPeakUsage2, OnPeakCost2, 
                                            OffPeakUsage2, OffPeakCost2,
                                            PartPeakUsage2, PartPeakCost2,
                                            SuperOffPeakUsage2, SuperOffPeakCost2, 
                                            SuperOnPeakUsage2, SuperOnPeakCost2, 
                                            SumMaxUsage2, SumMaxCost2, 

                                            ScenarioType, PeriodMonth_Id, MeterTOUType_Id, Meter_Id) 
                    VALUES
                        (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

            // The first three calls match the leading columns Id, NormalizationMethod and TOUType,
            // in that order.
            _parameterId = SqlMappingHelpers.AddParameter(command, "Id", DbType.Int64);
            _parameterNormalizationMethod = SqlMappingHelpers.AddParameter(command, "NormalizationMethod", DbType.Int32);
            _parameterTouType = SqlMappingHelpers.AddParameter(command, "TOUType", DbType.Int32);

            // The field _parameterMonthlyBillId carries the NormalizedBill_Id column, the fourth
            // placeholder.
            _parameterMonthlyBillId = SqlMappingHelpers.AddParameter(command, "NormalizedBill_Id", DbType.Int64);

            // Each band is added as usage (Double) then cost (Decimal), matching the Usage, Cost
            // pairs in the column list. Reversing a pair would put a cost into a usage column.
            _parameterOnPeakUsage = SqlMappingHelpers.AddParameter(command, "OnPeakUsage", DbType.Double);
            _parameterOnPeakCost = SqlMappingHelpers.AddParameter(command, "OnPeakCost", DbType.Decimal);
            _parameterOffPeakUsage = SqlMappingHelpers.AddParameter(command, "OffPeakUsage", DbType.Double);
            _parameterOffPeakCost = SqlMappingHelpers.AddParameter(command, "OffPeakCost", DbType.Decimal);
            _parameterPartPeakUsage = SqlMappingHelpers.AddParameter(command, "PartPeakUsage", DbType.Double);
            _parameterPartPeakCost = SqlMappingHelpers.AddParameter(command, "PartPeakCost", DbType.Decimal);
            _parameterSuperOffPeakUsage = SqlMappingHelpers.AddParameter(command, "SuperOffPeakUsage", DbType.Double);
            _parameterSuperOffPeakCost = SqlMappingHelpers.AddParameter(command, "SuperOffPeakCost", DbType.Decimal);
            _parameterSuperOnPeakUsage = SqlMappingHelpers.AddParameter(command, "SuperOnPeakUsage", DbType.Double);
            _parameterSuperOnPeakCost = SqlMappingHelpers.AddParameter(command, "SuperOnPeakCost", DbType.Decimal);
            _parameterSumMaxUsage = SqlMappingHelpers.AddParameter(command, "SumMaxUsage", DbType.Double);
            _parameterSumMaxCost = SqlMappingHelpers.AddParameter(command, "SumMaxCost", DbType.Decimal);

            // The suffix-2 set repeats the first set's band order and types exactly, filling
            // placeholders 17 through 28.
            _parameterOnPeakUsage2 = SqlMappingHelpers.AddParameter(command, "OnPeakUsage2", DbType.Double);
            _parameterOnPeakCost2 = SqlMappingHelpers.AddParameter(command, "OnPeakCost2", DbType.Decimal);
            _parameterOffPeakUsage2 = SqlMappingHelpers.AddParameter(command, "OffPeakUsage2", DbType.Double);
            _parameterOffPeakCost2 = SqlMappingHelpers.AddParameter(command, "OffPeakCost2", DbType.Decimal);
            _parameterPartPeakUsage2 = SqlMappingHelpers.AddParameter(command, "PartPeakUsage2", DbType.Double);
            _parameterPartPeakCost2 = SqlMappingHelpers.AddParameter(command, "PartPeakCost2", DbType.Decimal);
            _parameterSuperOffPeakUsage2 = SqlMappingHelpers.AddParameter(command, "SuperOffPeakUsage2", DbType.Double);
            _parameterSuperOffPeakCost2 = SqlMappingHelpers.AddParameter(command, "SuperOffPeakCost2", DbType.Decimal);
            _parameterSuperOnPeakUsage2 = SqlMappingHelpers.AddParameter(command, "SuperOnPeakUsage2", DbType.Double);
            _parameterSuperOnPeakCost2 = SqlMappingHelpers.AddParameter(command, "SuperOnPeakCost2", DbType.Decimal);
            _parameterSumMaxUsage2 = SqlMappingHelpers.AddParameter(command, "SumMaxUsage2", DbType.Double);
            _parameterSumMaxCost2 = SqlMappingHelpers.AddParameter(command, "SumMaxCost2", DbType.Decimal);

            // The trailing four, ScenarioType, PeriodMonth_Id, MeterTOUType_Id and Meter_Id, fill
            // the last four placeholders in this order.
            _parameterScenarioType = SqlMappingHelpers.AddParameter(command, "ScenarioType", DbType.Int32);
            _parameterPeriodMonth = SqlMappingHelpers.AddParameter(command, "PeriodMonth_Id", DbType.Int64);
            _parameterMeterTouTypeId = SqlMappingHelpers.AddParameter(command, "MeterTOUType_Id", DbType.Int64);
            _parameterMeterId = SqlMappingHelpers.AddParameter(command, "Meter_Id", DbType.Int64);
            // The command is prepared only after all 32 parameters exist.
            command.Prepare();
        }

        /// <summary>
        /// See <see cref="AbstractInserter.MapCommand"/> for more information.
        /// </summary>
        protected override void MapCommand(IDbCommand command, NormalizedBillItem item)
        {
            // The assignments follow a different order from PrepareCommand. That is harmless,
            // since each value goes to its own parameter object and the positions were fixed when
            // the parameters were added.
            _parameterId.Value = item.Id;
            // NormalizedBill must be non-null. Only its Id is stored, in the NormalizedBill_Id
            // column.
            _parameterMonthlyBillId.Value = item.NormalizedBill.Id;

            _parameterOnPeakUsage.Value = item.OnPeakUsage;
            _parameterOnPeakCost.Value = item.OnPeakCost;
            _parameterOffPeakUsage.Value = item.OffPeakUsage;
            _parameterOffPeakCost.Value = item.OffPeakCost;
            _parameterPartPeakUsage.Value = item.PartPeakUsage;
            _parameterPartPeakCost.Value = item.PartPeakCost;
            _parameterSuperOffPeakUsage.Value = item.SuperOffPeakUsage;
            _parameterSuperOffPeakCost.Value = item.SuperOffPeakCost;
            _parameterSuperOnPeakUsage.Value = item.SuperOnPeakUsage;
            _parameterSuperOnPeakCost.Value = item.SuperOnPeakCost;
            _parameterSumMaxUsage.Value = item.SumMaxUsage;
            _parameterSumMaxCost.Value = item.SumMaxCost;

            _parameterOnPeakUsage2.Value = item.OnPeakUsage2;
            _parameterOnPeakCost2.Value = item.OnPeakCost2;
            _parameterOffPeakUsage2.Value = item.OffPeakUsage2;
            _parameterOffPeakCost2.Value = item.OffPeakCost2;
            _parameterPartPeakUsage2.Value = item.PartPeakUsage2;
            _parameterPartPeakCost2.Value = item.PartPeakCost2;
            _parameterSuperOffPeakUsage2.Value = item.SuperOffPeakUsage2;
            _parameterSuperOffPeakCost2.Value = item.SuperOffPeakCost2;
            _parameterSuperOnPeakUsage2.Value = item.SuperOnPeakUsage2;
            _parameterSuperOnPeakCost2.Value = item.SuperOnPeakCost2;
            _parameterSumMaxUsage2.Value = item.SumMaxUsage2;
            _parameterSumMaxCost2.Value = item.SumMaxCost2;

            // These three values are converted to int to match their DbType.Int32 parameters.
            _parameterNormalizationMethod.Value = (int)item.NormalizationMethod;
            _parameterTouType.Value = (int)item.TouType;
            _parameterScenarioType.Value = (int)item.ScenarioType;
            // PeriodMonth, MeterTouType and Meter must be non-null, or reading Id throws a
            // NullReferenceException.
            _parameterPeriodMonth.Value = item.PeriodMonth.Id;
            _parameterMeterTouTypeId.Value = item.MeterTouType.Id;
            _parameterMeterId.Value = item.Meter.Id;
        }

    }
}
