/*
 * Writes TMYBillItem rows with a prepared 19-column INSERT. PrepareCommand sets the SQL, creates
 * one typed parameter per column in column order, and prepares the command. MapCommand copies one
 * item's values into those parameters. The parent TMYBill and the meter TOU type are stored only
 * as their Ids. CDD, HDD and every usage are bound as Double, and every cost, including TotalCost,
 * as Decimal.
 */
using System;

using System.Data;

using Sytebex.Data;
using Sytebex.Data.Model;

namespace Sytebex.Data.SQLMapping.Fast
{
    /// <summary>
    /// Provides logic for inserting new TMYBillItem-objects into the database, fast!
    /// </summary>
    public class TMYBillItemInserter : AbstractInserter<TMYBillItem>
    {
        /// <summary>
        /// There are nineteen parameter fields, one per column. They are null until PrepareCommand
        /// runs and are overwritten per item by MapCommand.
        /// </summary>
        private IDbDataParameter _parameterId, _parameterTMYBillId, _parameterMeterTouTypeId, _parameterTouType, _parameterCDD,
            _parameterHDD, _parameterOnPeakCost, _parameterOnPeakUsage, _parameterOffPeakCost, _parameterOffPeakUsage,
            _parameterPartPeakCost, _parameterPartPeakUsage, _parameterSuperOffPeakCost, _parameterSuperOffPeakUsage, _parameterSuperOnPeakCost,
            _parameterSuperOnPeakUsage, _parameterSumMaxCost, _parameterSumMaxUsage, _parameterTotalCost;

        /// <summary>
        /// See <see cref="AbstractInserter.PrepareCommand"/> for more information.
        /// </summary>
        protected override void PrepareCommand(IDbCommand command)
        {
            // The 19 '?' placeholders are positional: four key columns, CDD and HDD, six
            // usage/cost pairs, then TotalCost. The AddParameter calls below must follow that
            // order.
            command.CommandText = @"  INSERT INTO 
                        TMYBillItem (Id, TMYBill_Id, MeterTOUType_Id, TOUType, CDD, HDD,
                                     OnPeakUsage, OnPeakCost, 
                                     OffPeakUsage, OffPeakCost,
                                     PartPeakUsage, PartPeakCost,
                                     SuperOffPeakUsage, SuperOffPeakCost, 
                                     SuperOnPeakUsage, SuperOnPeakCost, 
                                     SumMaxUsage, SumMaxCost, 
                                     TotalCost) 
                    VALUES
                        (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

            // The first four calls match Id, TMYBill_Id, MeterTOUType_Id and TOUType, in that
            // order.
            _parameterId = SqlMappingHelpers.AddParameter(command, "Id", DbType.Int64);
            _parameterTMYBillId = SqlMappingHelpers.AddParameter(command, "TMYBill_Id", DbType.Int64);
            _parameterMeterTouTypeId = SqlMappingHelpers.AddParameter(command, "MeterTOUType_Id", DbType.Int64);
            _parameterTouType = SqlMappingHelpers.AddParameter(command, "TOUType", DbType.Int32);

            // CDD and HDD take positions five and six, both as Double.
            _parameterCDD = SqlMappingHelpers.AddParameter(command, "CDD", DbType.Double);
            _parameterHDD = SqlMappingHelpers.AddParameter(command, "HDD", DbType.Double);

            // Each band is added usage first, then cost, matching the column pairs. Swapping a
            // pair would store a Double usage in a cost column and the reverse.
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

            // TotalCost is added last because it is the final column.
            _parameterTotalCost = SqlMappingHelpers.AddParameter(command, "TotalCost", DbType.Decimal);

            // The command is prepared after all nineteen parameters have been added.
            command.Prepare();
        }

        /// <summary>
        /// See <see cref="AbstractInserter.MapCommand"/> for more information.
        /// </summary>
        protected override void MapCommand(IDbCommand command, TMYBillItem item)
        {
            // The assignments here only set values. Each parameter's position in the statement was
            // fixed in PrepareCommand.
            _parameterId.Value = item.Id;
            // TMYBill and MeterTouType must be non-null, or reading their Id throws.
            _parameterTMYBillId.Value = item.TMYBill.Id;
            _parameterMeterTouTypeId.Value = item.MeterTouType.Id;
            // TouType is converted to int to match its DbType.Int32 parameter.
            _parameterTouType.Value = (int)item.TouType;
            _parameterCDD.Value = item.CDD;
            _parameterHDD.Value = item.HDD;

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

            _parameterTotalCost.Value = item.TotalCost;
        }

    }
}
