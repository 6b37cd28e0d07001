/*
 * Defines the shared enums and small interfaces of the data model: numeric codes for bills, rates,
 * measures, modifications, reports and record kinds, plus the property contracts that bill types,
 * calculated bills, tree items and records share. A member with no explicit value takes 0, 1, 2 in
 * declaration order, so reordering or inserting one changes every later value and any stored or
 * compared integer. Many members carry a Display attribute whose Name is looked up as a property
 * on the Strings resource type, which supplies the localized text the UI shows.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
	/// <summary>
	/// Manual is 0 and Calculated is 1 by declaration order, so a default value reads as Manual.
	/// </summary>
	public enum BillTotalType
	{
		Manual,
		Calculated
	}
	/// <summary>
	/// CutOff is 0, Proration 1 and BillDate 2; the int base type only restates the default.
	/// </summary>
	public enum NormalizationMethod : int
	{
		CutOff,
		Proration,
		BillDate
	}

	/// <summary>
	/// Monthly is the only member and equals 1, so default(PeriodType), which is 0, names no
	/// member.
	/// </summary>
	public enum PeriodType : int
	{
		Monthly = 1
	};

	/// <summary>
	/// Starts at 1, while DataGroupBy starts Monthly at 0, so an integer cannot be carried from one
	/// enum to the other; 0 here matches no member.
	/// </summary>
	public enum DataIntervalType
	{
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DataInterval_Monthly")]
		Monthly = 1,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DataInterval_Quarterly")]
		Quarterly = 2,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DataInterval_Yearly")]
		Yearly = 3,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DataInterval_Other")]
		Other = 4
	};

	/// <summary>
	/// Numbered from 0, with the time groupings ordered from shortest to longest and Item after
	/// them.
	/// </summary>
	public enum DataGroupBy
	{
		Monthly = 0,
		Quarterly = 1,
		Yearly = 2,
		Decade = 3,
		Item = 4,
	}

	/// <summary>
	/// One code per model type; each class shown here, such as ModificationItem, RateGroup,
	/// Variable, VariableAdjustment, Weather and WeatherDay, returns its own member from its
	/// DataObjectType property. Unspecified is 0, the value a default DataObjectType holds. Every
	/// code is explicit, so a new type takes an unused number rather than shifting existing ones.
	/// </summary>
	public enum DataObjectType
	{
		Unspecified = 0,
		Project = 1,
		ProjectSettings = 2,
		VariableDefinition = 3,
		Variable = 4,
		VariableAdjustment = 5,
		Weather = 6,
		WeatherDay = 7,
		Rate = 8,
		RateGroup = 9,
		MeterRateGroupItem = 10,
		Site = 11,
		Area = 12,
		AreaHistoryItem = 13,
		Meter = 14,
		MeterTouType = 15,
		Bill = 16,
		BillItem = 17,
		Tuning = 18,
		TuningEquationMember = 19,
		Measure = 20,
		MeasureItem = 21,
		MeasureItemData = 22,
		MeasureModifierMember = 23,
		Modification = 24,
		ModificationItem = 25,
		ModificationItemData = 26,
		ProjectNoteItem = 27,
		MeterNoteItem = 28,
		RateConsumptionItem = 29,
		RateConsumptionTOUPeriod = 30,
		RateConsumptionThreshold = 31,
		RateConsumptionCharge = 32,
		RateDemandItem = 33,
		RateDemandTOUPeriod = 34,
		RatePowerFactorItem = 35,
		RatePowerFactorCharge = 36,
		RateMaxMinMonthlyItem = 37,
		VariableCharge = 38,
		VariableChargeValue = 39,
		UtilityProvider = 40,
		UtilityProviderUtility = 41,
		MeterMonthlyMinimum = 42,
		VariableRegister = 43,
		ProjectEventItem = 44,
		SiteEventItem = 45,
		AreaEventItem = 46,
		MeterEventItem = 47,
		ModificationModifierMember = 48,
		TuningBillValue = 49,
		MeterMonthlyMaximum = 50,
		SecuritySettings = 51,
		SecurityAudit = 52,
		ManualEntryEnergy = 53,
		ManualEntryProduction = 54
	}

	/// <summary>
	/// PreRetrofit is 0 and PreAndPostRetrofit 1, so the default is PreRetrofit.
	/// </summary>
	public enum BaselineMethod : int
	{
		PreRetrofit,
		PreAndPostRetrofit
	}

	public enum CalculationMode
	{
		Manual,
		Automatic
	}


	/// <summary>
	/// Pending is 0, so a default CalculationState reads as Pending.
	/// </summary>
	public enum CalculationState
	{
		Pending,
		Calculated,
		Failed,
		Cancelled,
		Orphaned
	}

	/// <summary>
	/// Values are explicit and not contiguous, and declaration order does not follow them; the
	/// first sixteen come in pairs of the same quantity, such as Btu 1 with KJ 2 and F 11 with C
	/// 12.
	/// </summary>
	public enum CommonUnitId : int
	{
		Btu = 1,
		KJ = 2,
		BtuPerHour = 3,
		W = 4,
		Gal = 5,
		L = 6,
		GalPerHour = 7,
		LPerHour = 8,
		Ft2 = 9,
		M2 = 10,
		F = 11,
		C = 12,
		Ft3 = 13,
		M3 = 14,
		Ft3PerDay = 15,
		M3PerDay = 16,
		// The default units the Metrix import falls back on, by the ids of their rows in the initial data.
		MillionBtu = 18,
		Therm = 39,
		Kwh = 20,
		ThousandCubicFeet = 25,
		MlbPound = 35,
		Kilowatt = 37
	}

	/// <summary>
	/// OptionDisabled is 0 and has no Display attribute, so it has no localized name; DegreeHours24
	/// is 1 and DailyDegreeDays 2.
	/// </summary>
	public enum DDCalculationMethod : int
	{
		OptionDisabled,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DegreeDaysCalcMethod_DegreeHours24")]
		DegreeHours24,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DegreeDaysCalcMethod_DailyDegreeDays")]
		DailyDegreeDays
	}

	/// <summary>
	/// Weekdays 0 and WeekendDays 1 cover groups of days, the next seven name single days from
	/// Mondays 2 to Sundays 8, and Monthly is 9.
	/// </summary>
	public enum DayType
	{
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DayType_Weekdays")]
		Weekdays = 0,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DayType_WeekendDays")]
		WeekendDays = 1,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DayType_Mondays")]
		Mondays = 2,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DayType_Tuesdays")]
		Tuesdays = 3,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DayType_Wednesdays")]
		Wednesdays = 4,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DayType_Thursdays")]
		Thursdays = 5,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DayType_Fridays")]
		Fridays = 6,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DayType_Saturdays")]
		Saturdays = 7,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DayType_Sundays")]
		Sundays = 8,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "DayType_Monthly")]
		Monthly = 9,
		/// <summary>
		/// No day type; the variable definition editor leaves it out of its choices.
		/// </summary>
		None = 10
	}


	/// <summary>
	///Interface for bills for use by compare.
	/// </summary>
	public interface IBill
	{
		/// <summary>
		/// Every cost and rate here is a nullable decimal, so a missing amount is null rather than
		/// 0, unlike ICalculatedBill, whose costs are plain decimals.
		/// </summary>
		DateTime StartDate { get; set; }
		DateTime EndDate { get; set; }
		PeriodMonth PeriodMonth { get; set; }
		decimal? CreditCost { get; set; }
		decimal? MiscCost { get; set; }
		decimal? TaxCost { get; set; }
		decimal? TotalCost { get; set; }
		bool Estimated { get; set; }
		bool RecalculationRequired { get; set; }
		/// <summary>
		/// Consumption and demand rates each come as a total plus on-peak, off-peak, part-peak,
		/// super-on-peak and super-off-peak variants, the same five periods IBillItem carries as
		/// usage and cost.
		/// </summary>
		decimal? ConsumptionRate { get; set; }
		decimal? ConsumptionRateOnPeak { get; set; }
		decimal? ConsumptionRateOffPeak { get; set; }
		decimal? ConsumptionRatePartPeak { get; set; }
		decimal? ConsumptionRateSuperOnPeak { get; set; }
		decimal? ConsumptionRateSuperOffPeak { get; set; }
		decimal? DemandRate { get; set; }
		decimal? DemandRateOnPeak { get; set; }
		decimal? DemandRateOffPeak { get; set; }
		decimal? DemandRatePartPeak { get; set; }
		decimal? DemandRateSuperOnPeak { get; set; }
		decimal? DemandRateSuperOffPeak { get; set; }		
	}
	/// <summary>
	/// Common properties for BillItem and CalculatedBillItem.
	/// </summary>
	public interface IBillItem
	{
		/// <summary>
		/// Usage is a double and cost a decimal for each of the five periods and for SumMax, all
		/// beside a single TotalCost.
		/// </summary>
		TouType TouType { get; set; }
		double OnPeakUsage { get; set; }
		decimal OnPeakCost { get; set; }
		double OffPeakUsage { get; set; }
		decimal OffPeakCost { get; set; }
		double PartPeakUsage { get; set; }
		decimal PartPeakCost { get; set; }
		double SuperOffPeakUsage { get; set; }
		decimal SuperOffPeakCost { get; set; }
		double SuperOnPeakUsage { get; set; }
		decimal SuperOnPeakCost { get; set; }
		double SumMaxUsage { get; set; }
		decimal SumMaxCost { get; set; }
		decimal TotalCost { get; set; }
	}


	public interface ICalculatedBill
	{
		PeriodMonth PeriodMonth { get; set; }
		Scenario Scenario { get; set; }
		decimal CreditCost { get; set; }
		decimal MiscCost { get; set; }
		decimal TaxCost { get; set; }
		decimal TotalCost { get; set; }
		/// <summary>
		/// BillItems has only a getter here, so items are added through the implementing type
		/// rather than through this interface.
		/// </summary>
		System.Collections.Generic.IEnumerable<ICalculatedBillItem> BillItems { get; }
	}


	public interface ICalculatedBillItem : IBillItem
	{
		/// <summary>
		/// Adds the meter's MeterTouType to the fields every bill item shares.
		/// </summary>
		MeterTouType MeterTouType { get; set; }
	}

	public interface IDataObject : IRecord
	{
		/// <summary>
		/// Adds the record-kind code to IRecord's read-only Id.
		/// </summary>
		DataObjectType DataObjectType { get; }
	}

	public interface IRecord
	{
		/// <summary>
		/// Id is get-only here while ITreeItem declares it with a setter; one public Id with both
		/// accessors satisfies both, as a class implementing both needs.
		/// </summary>
		long Id { get; }
	}

	public interface ITreeItem
	{
		long Id { get; set; }
		string Name { get; }
	}

	public enum ImportExportTemplateType : int
	{
		/// <summary>
		/// None is 0 and so the default template type.
		/// </summary>
		None = 0,
		BillImportExport = 1
	}
	/// <summary>
	/// Starts at 1, so 0 names no member.
	/// </summary>
	public enum FileImportType : int
	{
		Index = 1,
		Header = 2
	}

	/// <summary>
	/// Ordered from the broadest level, Project 1, to the narrowest, Meter 4; there is no 0 member.
	/// </summary>
	public enum Level
	{
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "AggregationLevel_Project")]
		Project = 1,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "AggregationLevel_Site")]
		Site = 2,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "AggregationLevel_Area")]
		Area = 3,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "AggregationLevel_Meter")]
		Meter = 4
	};
	public enum MeasureDemandKind : int
	{
		/// <summary>
		/// Same members and values as ModificationDemandKind: DemandLikeConsumption 0 and
		/// DemandYearly 1.
		/// </summary>
		DemandLikeConsumption,
		DemandYearly
	}

	/// <summary>
	/// ManualDirect is 1 here but 0 in ModificationKind, so converting by integer turns
	/// MeasureKind.ManualDirect into ModificationKind.AutomaticAbsolute and
	/// MeasureKind.ManualRegression into ModificationKind.ManualDirect.
	/// </summary>
	public enum MeasureKind : int
	{
		ManualRegression = 0,
		ManualDirect = 1
	}

	/// <summary>
	/// Same names and values, 0 to 4, as ModificationPeriodKind.
	/// </summary>
	public enum MeasurePeriodKind : int
	{
		Monthly = 0,
		Quarterly = 1,
		Yearly = 2,
		Billing = 3,
		Other = 4
	}
	/// <summary>
	/// Same names and values as ModificationValueKind: Offset 0, Cost 1, CostNext 2.
	/// </summary>
	public enum MeasureValueKind : int
	{
		Offset = 0,
		Cost = 1,
		CostNext = 2
	}


	public enum ModificationDemandKind : int
	{
		DemandLikeConsumption,
		DemandYearly
	}

	public enum ModificationKind : int
	{
		ManualDirect = 0,
		AutomaticAbsolute = 1,
		AutomaticFractional = 2,
		/// <summary>
		/// ManualRegression is 3 here, after the two automatic kinds, but 0 in MeasureKind.
		/// </summary>
		ManualRegression = 3
	}

	public enum ModificationPeriodKind : int
	{
		Monthly = 0,
		Quarterly = 1,
		Yearly = 2,
		Billing = 3,
		Other = 4
	}
	public enum ModificationValueKind : int
	{
		Offset = 0,
		Cost = 1,
		CostNext = 2
	}
	public enum ModifierKind : int
	{
		/// <summary>
		/// Six kinds numbered 0 to 5; Baseload is 0 and so the default.
		/// </summary>
		Baseload = 0,
		Heating = 1,
		Cooling = 2,
		Variable = 3,
		BaseTempCooling = 4,
		BaseTempHaating = 5
	}




	/// <summary>
	/// OneMaximum is 0 and MonthlyMaximum 1, laid out like PricingMinimumKind.
	/// </summary>
	public enum PricingMaximumKind
	{
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "PricingMaximumKind_OneMaximum")]
		OneMaximum,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "PricingMaximumKind_MonthlyMaximum")]
		MonthlyMaximum
	}
	public enum PricingMinimumKind
	{
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "PricingMinimumKind_OneMinimum")]
		OneMinimum,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "PricingMinimumKind_MonthlyMinimum")]
		MonthlyMinimum
	}

	/// <summary>
	/// UtilityRate is 0 and so the default pricing mode.
	/// </summary>
	public enum PricingModeKind
	{
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "PricingModeKind_UtilityRate")]
		UtilityRate,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "PricingModeKind_AvarageUtility")]
		AverageUtility,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "PricingModeKind_AverageTotal")]
		AverageTotal
	}

	/// <summary>
	/// Runs from Low 1 to High 3, so a larger value means a higher priority; 0 names no member.
	/// </summary>
	public enum PriorityType : int
	{
		Low = 1,
		Normal = 2,
		High = 3
	}

	/// <summary>
	/// Power_factor and Max_Min_Monthly keep their underscores in the names that ToString and
	/// parsing by name use, while the UI shows their Display text.
	/// </summary>
	public enum RateItemType
	{
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "RateItemType_Consumption")]
		Consumption,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "RateItemType_Demand")]
		Demand,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "RateItemType_PowerFactor")]
		Power_factor,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "RateItemType_MaxMinMonthly")]
		Max_Min_Monthly
	};

	public enum ReferencePeriodParameterOption
	{
		/// <summary>
		/// First12TuningMonths is 0 and so the default reference period.
		/// </summary>
		First12TuningMonths = 0,
		Last12TuningMonths = 1,
		Last12MonthsTillDate = 2
	}


	public enum EscalationPeriodKind : int
	{
		/// <summary>
		/// Month is 0 and Year 1.
		/// </summary>
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "EscalationPeriodKind_Month")]
		Month = 0,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "EscalationPeriodKind_Year")]
		Year = 1
	}




	/// <summary>
	/// None is 4, after the printed kinds, so a default value is CustomText, 0, not None.
	/// </summary>
	public enum ReportPageHeaderFooterType : int
	{
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "ReportPageHeaderFooterType_CustomText")]
		CustomText = 0,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "ReportPageHeaderFooterType_PageNumber")]
		PageNumber = 1,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "ReportPageHeaderFooterType_DateTime")]
		DateTime = 2,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "ReportPageHeaderFooterType_Image")]
		Image = 3,
		/// <summary>
		/// An empty header or footer slot: nothing is printed there.
		/// </summary>
		None = 4
	}

	public enum OpeningPosition : int
	{
		Top = 0,
		Bottom = 1
	}
	/// <summary>
	/// Total is 0 and so the default; every value is fixed explicitly.
	/// </summary>
	public enum ReportCostOption
	{
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "Total_cost")]
		Total = 0,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "Credit_cost")]
		Credit = 1,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "Miscellaneous_cost")]
		Miscellaneous = 2,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "Tax_cost")]
		Tax = 3,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "Consumption_cost")]
		Consumption = 4,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "Demand_cost")]
		Demand = 5
	}
	/// <summary>
	/// Each member's Display key is its own name except NumberOfDays, whose key is
	/// NumberOfDaysAbbr.
	/// </summary>
	public enum DataVariableType
	{
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "Area")]
		Area = 0,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "NumberOfDaysAbbr")]
		NumberOfDays = 1,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "CDD")]
		CDD = 2,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "HDD")]
		HDD = 3,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "CDT")]
		CDT = 4,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "HDT")]
		HDT = 5,
		[Display(ResourceType = typeof(Sytebex.UI.Infrastructure.Resources.Strings), Name = "Variable")]
		Variable = 6
	}

	/// <summary>
	/// Values are fixed explicitly from LibraryReportFolder 0 to NewReportGroup 4.
	/// </summary>
	public enum ReportFolderType : int
	{
		LibraryReportFolder = 0,
		SavedReportFolder = 1,
		ReportGroupRoot = 2,
		ReportGroup = 3,
		NewReportGroup = 4
	}
	public enum DateRangeParameterOption : int
	{
		/// <summary>
		/// AllBills is 0 and so the default date range.
		/// </summary>
		AllBills = 0,
		LastMonths = 1,
		StartEndDates = 2,
		ReportingMonth = 3,
		Ytd = 4,
	}}
