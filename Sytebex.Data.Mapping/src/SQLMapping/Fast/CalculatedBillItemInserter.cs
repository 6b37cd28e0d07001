/*
 * Inserts CalculatedBillItem rows into the calculatedBILLITEM table through one reusable
 * parameterized command. PrepareCommand sets the SQL text, creates forty-four typed parameters in
 * column order, keeps each one in a field and prepares the statement. MapCommand then copies one
 * item's values into those stored parameters. The parameter fields are the only state the two
 * overrides share, so PrepareCommand must run on a command before MapCommand is called, or
 * MapCommand dereferences null fields. Neither method here executes the command.
 */
using System;
using System.Data;
using Sytebex.Data.Model;

namespace Sytebex.Data.SQLMapping.Fast
{
    /// <summary>
    /// Writes one calculated bill item per call with a prepared positional insert. Usages go as
    /// Double and costs as Decimal; each period has a base set, a "2" set with usage and cost, and
    /// a "3" usage plus a not-rated usage.
    /// </summary>
    public class CalculatedBillItemInserter: AbstractInserter<CalculatedBillItem>
    {

        /// <summary>
        /// Each field holds the parameter object returned while building the command in
        /// PrepareCommand. MapCommand sets values through these references, so it never looks a
        /// parameter up by name or index. All of them stay null until PrepareCommand has run.
        /// </summary>
        private IDbDataParameter _parameterCalculatedBillId;
        private IDbDataParameter _parameterId;
        private IDbDataParameter _parameterMeterId;
        private IDbDataParameter _parameterMeterTouTypeId;
        private IDbDataParameter _parameterOnPeakCost;
        private IDbDataParameter _parameterOnPeakUsage;
        private IDbDataParameter _parameterOffPeakCost;
        private IDbDataParameter _parameterOffPeakUsage;
        private IDbDataParameter _parameterPartPeakCost;
        private IDbDataParameter _parameterPartPeakUsage;
        private IDbDataParameter _parameterSuperOffPeakCost;
        private IDbDataParameter _parameterSuperOffPeakUsage;
        private IDbDataParameter _parameterSuperOnPeakCost;
        private IDbDataParameter _parameterSuperOnPeakUsage;
        private IDbDataParameter _parameterScenarioType;
        private IDbDataParameter _parameterSumMaxCost;
        private IDbDataParameter _parameterSumMaxUsage;
        private IDbDataParameter _parameterTouType;
        private IDbDataParameter _parameterTotalCost;
        private IDbDataParameter _parameterOnPeakUsage2;
        private IDbDataParameter _parameterOnPeakCost2;
        private IDbDataParameter _parameterOnPeakUsage3;
        private IDbDataParameter _parameterOnPeakNotRatedUsage;
        private IDbDataParameter _parameterOffPeakUsage2;
        private IDbDataParameter _parameterOffPeakCost2;
        private IDbDataParameter _parameterOffPeakUsage3;
        private IDbDataParameter _parameterOffPeakNotRatedUsage;
        private IDbDataParameter _parameterPartPeakUsage2;
        private IDbDataParameter _parameterPartPeakCost2;
        private IDbDataParameter _parameterPartPeakUsage3;
        private IDbDataParameter _parameterPartPeakNotRatedUsage;
        private IDbDataParameter _parameterSuperOffPeakUsage2;
        private IDbDataParameter _parameterSuperOffPeakCost2;
        private IDbDataParameter _parameterSuperOffPeakUsage3;
        private IDbDataParameter _parameterSuperOffPeakNotRatedUsage;
        private IDbDataParameter _parameterSuperOnPeakUsage2;
        private IDbDataParameter _parameterSuperOnPeakCost2;
        private IDbDataParameter _parameterSuperOnPeakUsage3;
        private IDbDataParameter _parameterSuperOnPeakNotRatedUsage;
        private IDbDataParameter _parameterSumMaxUsage2;
        private IDbDataParameter _parameterSumMaxCost2;
        private IDbDataParameter _parameterSumMaxUsage3;
        private IDbDataParameter _parameterSumMaxNotRatedUsage;
        private IDbDataParameter _parameterTotalCost2;

        /// <summary>
        /// Sets up a command once so it can be reused for many rows. It sets the text, creates the
        /// parameters in column order and prepares the statement. It also replaces every stored
        /// parameter field, so calling it on a second command rebinds this inserter to that
        /// command.
        /// </summary>
        protected override void PrepareCommand(IDbCommand command)
        {
            // Forty-four columns and forty-four markers; binding is by position, so the parameter
            // order below must follow this list exactly. MapCommand's order does not matter
            // because it assigns through the stored fields.
            command.CommandText = @"  INSERT INTO 
                        calculatedBILLITEM (Id,TOUType,calculatedBill_Id, 
                        OnPeakUsage, OnPeakCost, 
                        OffPeakUsage, OffPeakCost,
                        PartPeakUsage, PartPeakCost,
                        SuperOffPeakUsage, SuperOffPeakCost, 
                        SuperOnPeakUsage, SuperOnPeakCost, 
                        SumMaxUsage, SumMaxCost, TotalCost, 
                        OnPeakUsage2, OnPeakCost2, OnPeakUsage3, OnPeakNotRatedUsage,
                        OffPeakUsage2, OffPeakCost2, OffPeakUsage3, OffPeakNotRatedUsage,
                        PartPeakUsage2, PartPeakCost2, PartPeakUsage3, PartPeakNotRatedUsage,
                        SuperOffPeakUsage2, SuperOffPeakCost2, SuperOffPeakUsage3, SuperOffPeakNotRatedUsage,
                        SuperOnPeakUsage2, SuperOnPeakCost2, SuperOnPeakUsage3, SuperOnPeakNotRatedUsage,
                        SumMaxUsage2, SumMaxCost2, SumMaxUsage3, SumMaxNotRatedUsage, TotalCost2, 
                        ScenarioType, MeterTouType_Id, Meter_Id) 
                    VALUES
                        (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
            // Order here is the column order above: Id, TOUType, calculatedBill_Id, then the base
            // usage/cost pairs, TotalCost, the "2"/"3"/not-rated groups, TotalCost2, then
            // ScenarioType, MeterTouType_Id and Meter_Id last.
            _parameterId = SqlMappingHelpers.AddParameter(command, "Id", DbType.Int64);
            // TOUType and calculatedBill_Id take positions 2 and 3, right after Id, matching the
            // column list. They are not grouped with the other foreign keys at the end.
            _parameterTouType = SqlMappingHelpers.AddParameter(command, "TOUType", DbType.Int32);
            _parameterCalculatedBillId = SqlMappingHelpers.AddParameter(command, "calculatedBill_Id", DbType.Int64);
            // The base set starts at position 4, alternating Usage (Double) and Cost (Decimal) for
            // each period. For example, OnPeakUsage is position 4 and OnPeakCost is 5. SumMaxCost
            // ends the pairs at 15 and TotalCost follows at 16.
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
            _parameterTotalCost = SqlMappingHelpers.AddParameter(command, "TotalCost", DbType.Decimal);
            // Positions 17 to 40 hold six groups of four, one group per period in the same period
            // order as the base set. Each group is Usage2, Cost2, Usage3 and NotRatedUsage. For
            // example, OnPeak fills 17 to 20 and SumMax fills 37 to 40. Only the Cost2 entry in
            // each group is Decimal.
            _parameterOnPeakUsage2 = SqlMappingHelpers.AddParameter(command, "OnPeakUsage2", DbType.Double);
            _parameterOnPeakCost2 = SqlMappingHelpers.AddParameter(command, "OnPeakCost2", DbType.Decimal);
            _parameterOnPeakUsage3 = SqlMappingHelpers.AddParameter(command, "OnPeakUsage3", DbType.Double);
            _parameterOnPeakNotRatedUsage = SqlMappingHelpers.AddParameter(command, "OnPeakNotRatedUsage", DbType.Double);
            _parameterOffPeakUsage2 = SqlMappingHelpers.AddParameter(command, "OffPeakUsage2", DbType.Double);
            _parameterOffPeakCost2 = SqlMappingHelpers.AddParameter(command, "OffPeakCost2", DbType.Decimal);
            _parameterOffPeakUsage3 = SqlMappingHelpers.AddParameter(command, "OffPeakUsage3", DbType.Double);
            _parameterOffPeakNotRatedUsage = SqlMappingHelpers.AddParameter(command, "OffPeakNotRatedUsage", DbType.Double);
            _parameterPartPeakUsage2 = SqlMappingHelpers.AddParameter(command, "PartPeakUsage2", DbType.Double);
            _parameterPartPeakCost2 = SqlMappingHelpers.AddParameter(command, "PartPeakCost2", DbType.Decimal);
            _parameterPartPeakUsage3 = SqlMappingHelpers.AddParameter(command, "PartPeakUsage3", DbType.Double);
            _parameterPartPeakNotRatedUsage = SqlMappingHelpers.AddParameter(command, "PartPeakNotRatedUsage", DbType.Double);
            _parameterSuperOffPeakUsage2 = SqlMappingHelpers.AddParameter(command, "SuperOffPeakUsage2", DbType.Double);
            _parameterSuperOffPeakCost2 = SqlMappingHelpers.AddParameter(command, "SuperOffPeakCost2", DbType.Decimal);
            _parameterSuperOffPeakUsage3 = SqlMappingHelpers.AddParameter(command, "SuperOffPeakUsage3", DbType.Double);
            _parameterSuperOffPeakNotRatedUsage = SqlMappingHelpers.AddParameter(command, "SuperOffPeakNotRatedUsage", DbType.Double);
            _parameterSuperOnPeakUsage2 = SqlMappingHelpers.AddParameter(command, "SuperOnPeakUsage2", DbType.Double);
            _parameterSuperOnPeakCost2 = SqlMappingHelpers.AddParameter(command, "SuperOnPeakCost2", DbType.Decimal);
            _parameterSuperOnPeakUsage3 = SqlMappingHelpers.AddParameter(command, "SuperOnPeakUsage3", DbType.Double);
            _parameterSuperOnPeakNotRatedUsage = SqlMappingHelpers.AddParameter(command, "SuperOnPeakNotRatedUsage", DbType.Double);
            _parameterSumMaxUsage2 = SqlMappingHelpers.AddParameter(command, "SumMaxUsage2", DbType.Double);
            _parameterSumMaxCost2 = SqlMappingHelpers.AddParameter(command, "SumMaxCost2", DbType.Decimal);
            _parameterSumMaxUsage3 = SqlMappingHelpers.AddParameter(command, "SumMaxUsage3", DbType.Double);
            _parameterSumMaxNotRatedUsage = SqlMappingHelpers.AddParameter(command, "SumMaxNotRatedUsage", DbType.Double);
            // TotalCost2 sits at position 41, after all six groups, which gives 3 + 13 + 24 + 1 =
            // 41 before the trailing three.
            _parameterTotalCost2 = SqlMappingHelpers.AddParameter(command, "TotalCost2", DbType.Decimal);
            // ScenarioType is Int32, matching the integer cast MapCommand applies to the enum.
            _parameterScenarioType = SqlMappingHelpers.AddParameter(command, "ScenarioType", DbType.Int32);
            // The name's casing differs from the column list, which has no effect on positional
            // binding.
            _parameterMeterTouTypeId = SqlMappingHelpers.AddParameter(command, "MeterTOUType_Id", DbType.Int64);
            // Meter_Id is the forty-fourth and last parameter, which lines up with the
            // forty-fourth marker.
            _parameterMeterId = SqlMappingHelpers.AddParameter(command, "Meter_Id", DbType.Int64);
            // Prepare comes after every parameter has been added and typed, so the prepared
            // statement covers the full forty-four-parameter list.
            command.Prepare();
        }

        /// <summary>
        /// Sets all forty-four values on the shared command for each item so nothing carries over
        /// from the previous row. CalculatedBill and Meter must be non-null, since their Ids are
        /// read directly; a variable-charge line has no MeterTouType and stores none.
        /// </summary>
        protected override void MapCommand(IDbCommand command,CalculatedBillItem item)
        {
            // Id comes from the item and is inserted explicitly, so the caller must assign unique
            // Ids before mapping. The statement itself does not generate one.
            _parameterId.Value = item.Id;
            // Enum values are stored as their integers to match the Int32 parameters.
            _parameterTouType.Value = (int)item.TouType;
            // The base usage and cost values are copied straight from the item with no rounding or
            // conversion in this method. Any conversion to Double or Decimal is left to the
            // parameter types declared in PrepareCommand.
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
            // TotalCost is taken from the item as stored; this method does not recompute it from
            // the period costs.
            _parameterTotalCost.Value = item.TotalCost;
            // The "2", "3" and not-rated values are copied the same way as the base set.
            // TotalCost2 is likewise not derived from the Cost2 values.
            _parameterOnPeakUsage2.Value = item.OnPeakUsage2;
            _parameterOnPeakCost2.Value = item.OnPeakCost2;
            _parameterOnPeakUsage3.Value = item.OnPeakUsage3;
            _parameterOnPeakNotRatedUsage.Value = item.OnPeakNotRatedUsage;
            _parameterOffPeakUsage2.Value = item.OffPeakUsage2;
            _parameterOffPeakCost2.Value = item.OffPeakCost2;
            _parameterOffPeakUsage3.Value = item.OffPeakUsage3;
            _parameterOffPeakNotRatedUsage.Value = item.OffPeakNotRatedUsage;
            _parameterPartPeakUsage2.Value = item.PartPeakUsage2;
            _parameterPartPeakCost2.Value = item.PartPeakCost2;
            _parameterPartPeakUsage3.Value = item.PartPeakUsage3;
            _parameterPartPeakNotRatedUsage.Value = item.PartPeakNotRatedUsage;
            _parameterSuperOffPeakUsage2.Value = item.SuperOffPeakUsage2;
            _parameterSuperOffPeakCost2.Value = item.SuperOffPeakCost2;
            _parameterSuperOffPeakUsage3.Value = item.SuperOffPeakUsage3;
            _parameterSuperOffPeakNotRatedUsage.Value = item.SuperOffPeakNotRatedUsage;
            _parameterSuperOnPeakUsage2.Value = item.SuperOnPeakUsage2;
            _parameterSuperOnPeakCost2.Value = item.SuperOnPeakCost2;
            _parameterSuperOnPeakUsage3.Value = item.SuperOnPeakUsage3;
            _parameterSuperOnPeakNotRatedUsage.Value = item.SuperOnPeakNotRatedUsage;
            _parameterSumMaxUsage2.Value = item.SumMaxUsage2;
            _parameterSumMaxCost2.Value = item.SumMaxCost2;
            _parameterSumMaxUsage3.Value = item.SumMaxUsage3;
            _parameterSumMaxNotRatedUsage.Value = item.SumMaxNotRatedUsage;
            _parameterTotalCost2.Value = item.TotalCost2;
            // The bill link is read as CalculatedBill.Id. An item with a null CalculatedBill
            // throws here, partway through mapping, and leaves the parameters holding a mix of old
            // and new values.
            _parameterCalculatedBillId.Value = item.CalculatedBill.Id;
            // The scenario enum is cast to int the same way as TouType.
            _parameterScenarioType.Value = (int)item.ScenarioType;
            // The null-conditional operator yields null instead of throwing when MeterTouType is
            // missing. That null is assigned to the parameter as is.
            _parameterMeterTouTypeId.Value = item.MeterTouType?.Id;
            // Meter is dereferenced without a null check, unlike MeterTouType on the line above.
            _parameterMeterId.Value = item.Meter.Id;
        }
    }
}
