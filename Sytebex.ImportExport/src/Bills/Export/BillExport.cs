/*
 * Builds the ordered set of export columns for bills, where each column pairs a name, a field-type
 * tag, a processing method and a getter that reads one value from a Bill for a given
 * ExportContext. The static constructor fills ExportFields once, calling CreateField for each
 * entry; CreateField records the getter's declared result type and adapts the typed getter to the
 * column's GetValue delegate. Most getters read meter, utility or date properties directly or call
 * the bill's usage and cost accessors for one TOU type and period. The two conversion-factor
 * columns instead go through GetConversionFactor, which reads the static Units dictionary. Nothing
 * in this class adds to Units, so it must already hold every base unit id that GetBaseUnitId can
 * return before those columns are evaluated.
 */
using System;
using System.Collections.Generic;

using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Export;

namespace Sytebex.ImportExport.Bills.Export
{
	/// <summary>
	/// Static holder for the bill column set; it has no instance state, and every column getter
	/// takes the bill and context as arguments.
	/// </summary>
	public static class BillExport
	{
		/// <summary>
		/// Unit lookup keyed by unit id, shared by every caller of this class. GetConversionFactor
		/// reads it with the indexer, so a base id that is absent here throws KeyNotFoundException
		/// rather than yielding a default factor.
		/// </summary>
		public static readonly IDictionary<long, Unit> Units = new Dictionary<long, Unit>();

		/// <summary>
		/// Runs once, before the first use of any static member. The Units initializer has already
		/// run by then, and ExportFields is non-null from that point on.
		/// </summary>
		static BillExport()
		{
			// Entries go into the list in the order written here. The "None" entry returns null
			// for every bill and declares object as its type. Many getters dereference x.Meter and
			// x.Meter.Utility without checks, so each exported bill needs both set. Year, Month
			// and Day all come from EndDate, not StartDate. NumberOfDays counts both ends of the
			// period: a bill from Jan 1 to Jan 31 has a TimeSpan of 30 days, plus 1 gives 31.
			ExportFields = new List<ExportField<Bill>>
			{
				CreateField<Bill, object>(
					"None",
					BillImportExportFieldType.None,
					ProcessingMethod.None,
					( x, c ) => { return null; }
				),
				CreateField<Bill, string>(
					"MeterName",
					BillImportExportFieldType.MeterName,
					ProcessingMethod.Text,
					( x, c ) => { return x.Meter.Name; }
				),
				CreateField<Bill, string>(
					"AccountNumber",
					BillImportExportFieldType.AccountNumber,
					ProcessingMethod.Text,
					( x, c ) => { return x.Meter.AccountNumber; }
				),
				CreateField<Bill, string>(
					"UtilityCode",
					BillImportExportFieldType.UtilityCode,
					ProcessingMethod.Text,
					( x, c ) => { return x.Meter.Utility.Code; }
				),
				CreateField<Bill, double>(
					"ConsumptionConversionFactor",
					BillImportExportFieldType.ConsumptionConversionFactor,
					ProcessingMethod.Numeric,
					( x, c ) => { return GetConversionFactor( x, c, TouType.Consumption ); }
				),
				CreateField<Bill, double>(
					"DemandConversionFactor",
					BillImportExportFieldType.DemandConversionFactor,
					ProcessingMethod.Numeric,
					( x, c ) => { return GetConversionFactor( x, c, TouType.Demand ); }
				),
				CreateField<Bill, int>(
					"Year",
					BillImportExportFieldType.Year,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.EndDate.Year; }
				),
				CreateField<Bill, int>(
					"Month",
					BillImportExportFieldType.Month,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.EndDate.Month; }
				),
				CreateField<Bill, int>(
					"Day",
					BillImportExportFieldType.Day,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.EndDate.Day; }
				),
				CreateField<Bill, int>( 
					"NumberOfDays",
					BillImportExportFieldType.NumberOfDays,
					ProcessingMethod.Numeric,
					( x, c ) => { return ( x.EndDate - x.StartDate ).Days + 1; }
				),
				CreateField<Bill, decimal?>(
					"TotalCost",
					BillImportExportFieldType.TotalCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.TotalCost; }
				),
				CreateField<Bill, decimal?>(
					"MiscCost",
					BillImportExportFieldType.MiscCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.MiscCost; }
				),
				CreateField<Bill, decimal?>(
					"CreditCost",
					BillImportExportFieldType.CreditCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.CreditCost; }
				),
				CreateField<Bill, decimal?>(
					"TaxCost",
					BillImportExportFieldType.TaxCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.TaxCost; }
				),
				CreateField<Bill, string>(
					"UtilityName",
					BillImportExportFieldType.UtilityName,
					ProcessingMethod.Text,
					( x, c ) => { return x.Meter.Utility.Name; }
				),
				CreateField<Bill, long>(
					"ConsumptionUnitId",
					BillImportExportFieldType.ConsumptionUnitId,
					ProcessingMethod.Numeric,
					( x, c ) => {
						// The display unit for consumption comes from the meter, not from the
						// bill, so every bill on the same meter exports the same unit id.
						var unit = x.Meter.GetDisplayUnit( TouType.Consumption );
						// GetDisplayUnit can return null, for example when the meter has no
						// consumption setup, so the id is checked before it is read.
						if ( unit != null )
						{
							// The id of the meter's configured consumption display unit.
							return unit.Id;
						}

						// The column is declared as a non-nullable long, so a missing unit is
						// written as 0 rather than null.
						return 0L;
					}
				),
				CreateField<Bill, string>(
					"ConsumptionUnitName",
					BillImportExportFieldType.ConsumptionUnitName,
					ProcessingMethod.Text,
					( x, c ) => {
						// This is the same lookup as the consumption unit id column above. The two
						// columns are computed independently, so each one calls GetDisplayUnit
						// again.
						var unit = x.Meter.GetDisplayUnit( TouType.Consumption );
						// A null unit means the meter has no display unit for consumption.
						if ( unit != null )
						{
							// The name of the display unit that the usage columns are expressed
							// in.
							return unit.Name;
						}

						// The column type is string, so a missing unit can be exported as null.
						// The id column uses 0 for the same case.
						return null;
					}
				),
				CreateField<Bill, long>(
					"DemandUnitId",
					BillImportExportFieldType.DemandUnitId,
					ProcessingMethod.Numeric,
					( x, c ) => {
						// This works like the consumption unit id but uses the Demand TOU type, so
						// a meter can show different units for consumption and demand.
						var unit = x.Meter.GetDisplayUnit( TouType.Demand );
						// Without this check, a meter that has no demand display unit would throw
						// here.
						if ( unit != null )
						{
							// The id of the meter's configured demand display unit.
							return unit.Id;
						}

						// Zero stands for no demand display unit, in the same way as the
						// consumption id column.
						return 0L;
					}
				),
				CreateField<Bill, string>(
					"DemandUnitName",
					BillImportExportFieldType.DemandUnitName,
					ProcessingMethod.Text,
					( x, c ) => {
						// The demand unit name is looked up independently of the demand unit id
						// column.
						var unit = x.Meter.GetDisplayUnit( TouType.Demand );
						// A null unit means there is no configured demand display unit.
						if ( unit != null )
						{
							// The demand display unit's name.
							return unit.Name;
						}
						// Null is exported when the meter has no demand display unit.
						return null;
					}
				),
				CreateField<Bill, long>(
					"MeterId",
					BillImportExportFieldType.MeterId,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.Meter.Id; }
				),
				CreateField<Bill, string>(
					"MeterNumber",
					BillImportExportFieldType.MeterNumber,
					ProcessingMethod.Text,
					( x, c ) => { return x.Meter.MeterNumber; }
				),
				CreateField<Bill, DateTime>(
					"StartDate",
					BillImportExportFieldType.StartDate,
					ProcessingMethod.DateTime,
					( x, c ) => { return x.StartDate; }
				),
				CreateField<Bill, DateTime>(
					"EndDate",
					BillImportExportFieldType.EndDate,
					ProcessingMethod.DateTime,
					( x, c ) => { return x.EndDate; }
				),
				CreateField<Bill, DateTime>(
					"ReportingPeriodDate",
					BillImportExportFieldType.ReportingPeriodDate,
					ProcessingMethod.DateTime,
					( x, c ) => { return x.PeriodMonth.EndDate; }
				),

				#region Total Usage

				CreateField<Bill, double?>(
					"SuperOnPeakConsumptionUsage",
					BillImportExportFieldType.SuperOnPeakConsumptionUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.Consumption, TouPeriod.SuperOnPeak ); }
				),
				CreateField<Bill, decimal?>(
					"SuperOnPeakConsumptionCost",
					BillImportExportFieldType.SuperOnPeakConsumptionCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetCost( TouType.Consumption, TouPeriod.SuperOnPeak ); }
				),
				CreateField<Bill, double?>(
					"OnPeakConsumptionUsage",
					BillImportExportFieldType.OnPeakConsumptionUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.Consumption, TouPeriod.OnPeak ); }
				),
				CreateField<Bill, decimal?>(
					"OnPeakConsumptionCost",
					BillImportExportFieldType.OnPeakConsumptionCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetCost( TouType.Consumption, TouPeriod.OnPeak ); }
				),
				CreateField<Bill, double?>(
					"OffPeakConsumptionUsage",
					BillImportExportFieldType.OffPeakConsumptionUsage,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetDisplayUsage( TouType.Consumption, TouPeriod.OffPeak ); }
				),
				CreateField<Bill, decimal?>(
					"OffPeakConsumptionCost",
					BillImportExportFieldType.OffPeakConsumptionCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.Consumption, TouPeriod.OffPeak ); }
				),
				CreateField<Bill, double?>(
					"PartPeakConsumptionUsage",
					BillImportExportFieldType.PartPeakConsumptionUsage,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetDisplayUsage( TouType.Consumption, TouPeriod.PartPeak ); }
				),
				CreateField<Bill, decimal?>(
					"PartPeakConsumptionCost",
					BillImportExportFieldType.PartPeakConsumptionCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.Consumption, TouPeriod.PartPeak ); }
				),
				CreateField<Bill, double?>(
					"SuperOffPeakConsumptionUsage",
					BillImportExportFieldType.SuperOffPeakConsumptionUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.Consumption, TouPeriod.SuperOffPeak ); }
				),
				CreateField<Bill, decimal?>(
					"SuperOffPeakConsumptionCost",
					BillImportExportFieldType.SuperOffPeakConsumptionCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetCost( TouType.Consumption, TouPeriod.SuperOffPeak ); }
				),

				#endregion

				#region Peak Demand Usage

				CreateField<Bill, double?>(
					"SuperOnPeakDemandUsage",
					BillImportExportFieldType.SuperOnPeakDemandUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.Demand, TouPeriod.SuperOnPeak ); }
				),
				CreateField<Bill, decimal?>(
					"SuperOnPeakDemandCost",
					BillImportExportFieldType.SuperOnPeakDemandCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetCost( TouType.Demand, TouPeriod.SuperOnPeak ); }
				),
				CreateField<Bill, double?>(
					"OnPeakDemandUsage",
					BillImportExportFieldType.OnPeakDemandUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.Demand, TouPeriod.OnPeak ); }
				),
				CreateField<Bill, decimal?>(
					"OnPeakDemandCost",
					BillImportExportFieldType.OnPeakDemandCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.Demand, TouPeriod.OnPeak ); }
				),
				CreateField<Bill, double?>(
					"OffPeakDemandUsage",
					BillImportExportFieldType.OffPeakDemandUsage,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetDisplayUsage( TouType.Demand, TouPeriod.OffPeak ); }
				),
				CreateField<Bill, decimal?>(
					"OffPeakDemandCost",
					BillImportExportFieldType.OffPeakDemandCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.Demand, TouPeriod.OffPeak ); }
				),
				CreateField<Bill, double?>(
					"PartPeakDemandUsage",
						BillImportExportFieldType.PartPeakDemandUsage,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetDisplayUsage( TouType.Demand, TouPeriod.PartPeak ); }
				),
				CreateField<Bill, decimal?>(
					"PartPeakDemandCost",
					BillImportExportFieldType.PartPeakDemandCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.Demand, TouPeriod.PartPeak ); }
				),
				CreateField<Bill, double?>(
					"SuperOffPeakDemandUsage",
					BillImportExportFieldType.SuperOffPeakDemandUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.Demand, TouPeriod.SuperOffPeak ); }
				),
				CreateField<Bill, decimal?>(
					"SuperOffPeakDemandCost",
					BillImportExportFieldType.SuperOffPeakDemandCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetCost( TouType.Demand, TouPeriod.SuperOffPeak ); }
				),

				#endregion

				#region Supply Usage

				CreateField<Bill, double?>(
					"SuperOnPeakSupplyUsage",
					BillImportExportFieldType.SuperOnPeakSupplyUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.Supply, TouPeriod.SuperOnPeak ); }
				),
				CreateField<Bill, decimal?>(
					"SuperOnPeakSupplyCost",
					BillImportExportFieldType.SuperOnPeakSupplyCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetCost( TouType.Supply, TouPeriod.SuperOnPeak ); }
				),
				CreateField<Bill, double?>(
					"OnPeakSupplyUsage",
					BillImportExportFieldType.OnPeakSupplyUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.Supply, TouPeriod.OnPeak ); }
				),
				CreateField<Bill, decimal?>(
					"OnPeakSupplyCost",
					BillImportExportFieldType.OnPeakSupplyCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.Supply, TouPeriod.OnPeak ); }
				),
				CreateField<Bill, double?>(
					"OffPeakSupplyUsage",
					BillImportExportFieldType.OffPeakSupplyUsage,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetDisplayUsage( TouType.Supply, TouPeriod.OffPeak ); }
				),
				CreateField<Bill, decimal?>(
					"OffPeakSupplyCost",
					BillImportExportFieldType.OffPeakSupplyCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.Supply, TouPeriod.OffPeak ); }
				),
				CreateField<Bill, double?>(
					"PartPeakSupplyUsage",
					BillImportExportFieldType.PartPeakSupplyUsage,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetDisplayUsage( TouType.Supply, TouPeriod.PartPeak ); }
				),
				CreateField<Bill, decimal?>(
					"PartPeakSupplyCost",
					BillImportExportFieldType.PartPeakSupplyCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.Supply, TouPeriod.PartPeak ); }
				),
				CreateField<Bill, double?>(
					"SuperOffPeakSupplyUsage",
					BillImportExportFieldType.SuperOffPeakSupplyUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.Supply, TouPeriod.SuperOffPeak ); }
				),
				CreateField<Bill, decimal?>(
					"SuperOffPeakSupplyCost",
					BillImportExportFieldType.SuperOffPeakSupplyCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetCost( TouType.Supply, TouPeriod.SuperOffPeak ); }
				),

				#endregion

				#region Power Factor Usage

				CreateField<Bill, double?>(
					"SuperOnPeakPFUsage",
					BillImportExportFieldType.SuperOnPeakPFUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.PF, TouPeriod.SuperOnPeak ); }
				),
				CreateField<Bill, decimal?>(
					"SuperOnPeakPFCost",
					BillImportExportFieldType.SuperOnPeakPFCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetCost( TouType.PF, TouPeriod.SuperOnPeak ); }
				),
				CreateField<Bill, double?>(
					"OnPeakPFUsage",
					BillImportExportFieldType.OnPeakPFUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.PF, TouPeriod.OnPeak ); }
				),
				CreateField<Bill, decimal?>(
					"OnPeakPFCost",
					BillImportExportFieldType.OnPeakPFCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.PF, TouPeriod.OnPeak ); }
				),
				CreateField<Bill, double?>(
					"OffPeakPFUsage",
					BillImportExportFieldType.OffPeakPFUsage,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetDisplayUsage( TouType.PF, TouPeriod.OffPeak ); }
				),
				CreateField<Bill, decimal?>(
					"OffPeakPFCost",
					BillImportExportFieldType.OffPeakPFCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.PF, TouPeriod.OffPeak ); }
				),
				CreateField<Bill, double?>(
					"PartPeakPFUsage",
					BillImportExportFieldType.PartPeakPFUsage,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetDisplayUsage( TouType.PF, TouPeriod.PartPeak ); }
				),
				CreateField<Bill, decimal?>(
					"PartPeakPFCost",
					BillImportExportFieldType.PartPeakPFCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.PF, TouPeriod.PartPeak ); }
				),
				CreateField<Bill, double?>(
					"SuperOffPeakPFUsage",
					BillImportExportFieldType.SuperOffPeakPFUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.PF, TouPeriod.SuperOffPeak ); }
				),
				CreateField<Bill, decimal?>(
					"SuperOffPeakPFCost",
					BillImportExportFieldType.SuperOffPeakPFCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetCost( TouType.PF, TouPeriod.SuperOffPeak ); }
				),

				#endregion

				#region Billed Demand Usage

				CreateField<Bill, double?>(
					"SuperOnPeakBilledDemandUsage",
					BillImportExportFieldType.SuperOnPeakBilledDemandUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.BilledDemand, TouPeriod.SuperOnPeak ); }
				),
				CreateField<Bill, decimal?>(
					"SuperOnPeakBilledDemandCost",
					BillImportExportFieldType.SuperOnPeakBilledDemandCost,
					ProcessingMethod.Numeric,
					( x, c ) => {
						// Cost for the billed-demand type in the super-on-peak period. The
						// decimal? column type lets GetCost's result pass through unchanged,
						// including null. The same pattern runs across all five TOU types
						// (consumption, demand, supply, PF and billed demand) and all five
						// periods, with one usage column and one cost column for each pair.
						return x.GetCost( TouType.BilledDemand, TouPeriod.SuperOnPeak );
					}
				),
				CreateField<Bill, double?>(
					"OnPeakBilledDemandUsage",
					BillImportExportFieldType.OnPeakBilledDemandUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.BilledDemand, TouPeriod.OnPeak ); }
				),
				CreateField<Bill, decimal?>(
					"OnPeakBilledDemandCost",
					BillImportExportFieldType.OnPeakBilledDemandCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.BilledDemand, TouPeriod.OnPeak ); }
				),
				CreateField<Bill, double?>(
					"OffPeakBilledDemandUsage",
					BillImportExportFieldType.OffPeakBilledDemandUsage,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetDisplayUsage( TouType.BilledDemand, TouPeriod.OffPeak ); }
				),
				CreateField<Bill, decimal?>(
					"OffPeakBilledDemandCost",
					BillImportExportFieldType.OffPeakBilledDemandCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.BilledDemand, TouPeriod.OffPeak ); }
				),
				CreateField<Bill, double?>(
					"PartPeakBilledDemandUsage",
					BillImportExportFieldType.PartPeakBilledDemandUsage,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetDisplayUsage( TouType.BilledDemand, TouPeriod.PartPeak ); }
				),
				CreateField<Bill, decimal?>(
					"PartPeakBilledDemandCost",
					BillImportExportFieldType.PartPeakBilledDemandCost,
					ProcessingMethod.Numeric,
					( x, c ) => {return x.GetCost( TouType.BilledDemand, TouPeriod.PartPeak ); }
				),
				CreateField<Bill, double?>(
					"SuperOffPeakBilledDemandUsage",
					BillImportExportFieldType.SuperOffPeakBilledDemandUsage,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetDisplayUsage( TouType.BilledDemand, TouPeriod.SuperOffPeak ); }
				),
				CreateField<Bill, decimal?>(
					"SuperOffPeakBilledDemandCost",
					BillImportExportFieldType.SuperOffPeakBilledDemandCost,
					ProcessingMethod.Numeric,
					( x, c ) => { return x.GetCost( TouType.BilledDemand, TouPeriod.SuperOffPeak ); }
				),
				#endregion
			};
		}

		/// <summary>
		/// Assigned only in the static constructor, because the private setter keeps outside code
		/// from replacing the list.
		/// </summary>
		public static IList<ExportField<Bill>> ExportFields { get; private set; }

		/// <summary>
		/// Wraps a strongly typed getter into an ExportField. Type records typeof(TValue), the
		/// declared result type rather than the runtime value's type. For example, a decimal?
		/// column records Nullable&lt;decimal&gt; even when the value is present, and the "None"
		/// column records object. T is left generic, so the factory can build fields for row types
		/// other than Bill.
		/// </summary>
		public static ExportField<T> CreateField<T, TValue>( string name, BillImportExportFieldType fieldType, ProcessingMethod processingMethod, Func<T, ExportContext, TValue> getter )
		{
			// The lambda captures getter and forwards both the row and the context, adapting the
			// typed delegate to GetValue's signature. Name, FieldType and ProcessingMethod are
			// copied as given.
			return new ExportField<T>
			{
				Name = name,
				FieldType = fieldType,
				Type = typeof( TValue ),
				GetValue = ( row, context ) => { return getter( row, context ); },
				ProcessingMethod = processingMethod
			};
		}

		/// <summary>
		/// Returns the ratio between the meter's display unit and the base unit for one TOU type
		/// and the context's unit system. For example, a display multiplier of 1000 over a base
		/// multiplier of 1 gives 1000, and a display multiplier of 1 over a base of 1000 gives
		/// 0.001. It returns 1 whenever the meter has no display unit for that type.
		/// </summary>
		private static double GetConversionFactor( Bill bill, ExportContext context, TouType touType )
		{
			// bill.Meter is dereferenced right away, so the bill must have a meter.
			var meter = bill.Meter;
			// This stays null if TryGetValue finds no entry for the TOU type.
			MeterTouType meterTouType;
			// TryGetValue is used instead of the indexer, so a meter without this TOU type leads
			// to the fallback below rather than an exception.
			meter.MeterTouTypes.TryGetValue( touType, out meterTouType );
			// Both a missing TOU-type entry and an entry with no display unit count as "no
			// conversion".
			if ( meterTouType == null || meterTouType.DisplayUnit == null )
			{
				// A factor of 1 leaves values unchanged when there is nothing to convert from.
				return 1;
			}
			// The base unit depends on the utility, the TOU type and the context's unit system, so
			// one meter can get different factors under different unit systems.
			long baseId = UtilityHelpers.GetBaseUnitId( meter.Utility, touType, context.UnitSystem );
			// This indexer lookup is why Units must already contain the base unit before any
			// conversion-factor column is read.
			var baseUnit = Units[baseId];
			// Dividing the display multiplier by the base multiplier gives how many base units one
			// display unit equals.
			return ( meterTouType.DisplayUnit.Multiplier / baseUnit.Multiplier );
		}
	}
}
