/*
 * Holds one row of a custom data report as 73 typed properties and moves that row into an Excel
 * worksheet. The nested Column enum gives each property a fixed 1-based worksheet column, and the
 * three row methods are keyed by it. GetColumnValue reads a property by its column,
 * GetColumnNumberFormat supplies the Excel number format for that column, and AddRowToExcelSheet
 * writes the row's set values into one worksheet row. Clear returns every property to its default
 * so one instance can be refilled for the next row. Unset values are null, empty strings or
 * DateTime.MinValue, and the writer leaves those cells untouched.
 */
using System;
using System.Globalization;
using Sytebex.UI.Infrastructure.Resources;
using Microsoft.Office.Interop.Excel;

namespace Sytebex.Data.Reporting.Reports.CustomDataReport
{
    /// <summary>
    /// A mutable row with no constructor: a new instance already holds the same defaults that Clear
    /// assigns, which are 0, null, false and DateTime.MinValue. The Column enum, the switch in
    /// GetColumnValue, the switch in GetColumnNumberFormat, the assignments in AddRowToExcelSheet
    /// and Clear all list the properties in the same order. A new property needs an entry in each
    /// of them to be read, formatted, written and reset.
    /// </summary>
    class CustomDataTimeDownRow
    {

        /// <summary>
        /// Assigns a default to each of the 73 properties, so a reused instance carries nothing
        /// over from the row filled before it. The defaults match those of a newly created
        /// instance, since default(DateTime) equals DateTime.MinValue. A property left out of this
        /// method would leak its old value into the next row written.
        /// </summary>
        public void Clear()
        {
            // The four IDs are non-nullable, so they reset to 0 instead of null, and
            // AddRowToExcelSheet still writes that 0 to the sheet.
            ProjectId = 0;
            SiteId = 0;
            AreaId = 0;
            MeterId = 0;
            // Null is the "unset" marker for the nullable IDs; AddRowToExcelSheet checks HasValue
            // and skips these cells.
            WeatherId = null;
            UserVar1ID = null;
            UserVar2ID = null;
            UserVar3ID = null;
            // Strings reset to null; the writer treats null and an empty string the same way and
            // skips the cell.
            TOUType = null;
            TOUPeriod = null;
            // DateTime.MinValue is the "unset" marker for the three dates; AddRowToExcelSheet
            // compares against it and writes no date when it matches.
            BillingPeriod = DateTime.MinValue;
            StartDate = DateTime.MinValue;
            EndDate = DateTime.MinValue;
            // Booleans reset to false, which is still written to the sheet, because the writer has
            // no unset state for them.
            IsPartOfTune = false;
            IsIncludedInTune = false;
            ProjectName = null;
            SiteName = null;
            AreaName = null;
            MeterName = null;
            AccountNumber = null;
            WeatherSite = null;
            WeatherSiteCode = null;
            UserVar1Name = null;
            UserVar2Name = null;
            UserVar3Name = null;
            UtilityCode = null;
            UtilityName = null;
            UnitDescription = null;
            UnitSymbol = null;
            TemprUnits = null;
            UserVar1Abbr = null;
            UserVar2Abbr = null;
            UserVar3Abbr = null;
            UserVar1Units = null;
            UserVar2Units = null;
            UserVar3Units = null;
            Area = null;
            HowCostApplied = null;
            MinPriceEnergy = null;
            MinPriceDemand = null;
            IsTuneTOUSep = false;
            HDDBalancePt = null;
            CDDBalancePt = null;
            // NumDays and MultBy are plain ints, so 0 is their reset value and is still written
            // out.
            NumDays = 0;
            ActualUsage = null;
            MultBy = 0;
            HDDs = null;
            CDDs = null;
            UVar1Value = null;
            UVar2Value = null;
            UVar3Value = null;
            FitConst = null;
            HDDCoeffic = null;
            CDDCoeffic = null;
            UVar1Coeffic = null;
            UVar2Coeffic = null;
            UVar3Coeffic = null;
            PrelimBaseline = null;
            TotalModOffset = null;
            BaselineUsage = null;
            TotalMeasureOffset = null;
            TargetUsage = null;
            SimActualUsage = null;
            // The cost properties are decimal? rather than double?, and they reset to null like
            // the other nullable values.
            ActualCost = null;
            SimActualCost = null;
            BaselineCost = null;
            TargetCost = null;
            R2 = null;
            CVRMSE = null;
            MeanBias = null;
            MiscCost = null;
            CreditCost = null;
            TaxCost = null;
        }

        /// <summary>
        /// Returns the value of the property tied to col, boxed as object. Sentinels are passed
        /// through unchanged: an unset nullable comes back as null, a reset ID as 0, and an unset
        /// date as DateTime.MinValue. This differs from AddRowToExcelSheet, which skips nulls,
        /// empty strings and MinValue dates. A caller that needs the writer's behavior must do
        /// those checks itself.
        /// </summary>
        public object GetColumnValue(Column col)
        {
            // Each declared Column member has its own case, so the fall-through return below is
            // reached only for a numeric value cast to Column that no member carries.
            switch (col)
            {
                case CustomDataTimeDownRow.Column.ProjectID:
                    // A long is boxed here, so the caller receives a boxed Int64, including 0
                    // after Clear.
                    return ProjectId;
                case CustomDataTimeDownRow.Column.SiteID:
                    return SiteId;
                case CustomDataTimeDownRow.Column.AreaID:
                    return AreaId;
                case CustomDataTimeDownRow.Column.MeterID:
                    return MeterId;
                case CustomDataTimeDownRow.Column.WeatherID:
                    // A null long? boxes to a plain null reference, so the caller cannot tell an
                    // unset WeatherId from an unknown column.
                    return WeatherId;
                case CustomDataTimeDownRow.Column.UserVar1ID:
                    return UserVar1ID;
                case CustomDataTimeDownRow.Column.UserVar2ID:
                    return UserVar2ID;
                case CustomDataTimeDownRow.Column.UserVar3ID:
                    return UserVar3ID;
                case CustomDataTimeDownRow.Column.TOUType:
                    return TOUType;
                case CustomDataTimeDownRow.Column.TOUPeriod:
                    return TOUPeriod;
                case CustomDataTimeDownRow.Column.BillingPeriod:
                    // The three dates are returned as boxed DateTime values, and unset ones are
                    // still DateTime.MinValue here.
                    return BillingPeriod;
                case CustomDataTimeDownRow.Column.StartDate:
                    return StartDate;
                case CustomDataTimeDownRow.Column.EndDate:
                    return EndDate;
                case CustomDataTimeDownRow.Column.IsPartOfTune:
                    return IsPartOfTune;
                case CustomDataTimeDownRow.Column.IsIncludedInTune:
                    return IsIncludedInTune;
                case CustomDataTimeDownRow.Column.ProjectName:
                    return ProjectName;
                case CustomDataTimeDownRow.Column.SiteName:
                    return SiteName;
                case CustomDataTimeDownRow.Column.AreaName:
                    return AreaName;
                case CustomDataTimeDownRow.Column.MeterName:
                    return MeterName;
                case CustomDataTimeDownRow.Column.AccountNumber:
                    return AccountNumber;
                case CustomDataTimeDownRow.Column.WeatherSite:
                    return WeatherSite;
                case CustomDataTimeDownRow.Column.WeatherSiteCode:
                    return WeatherSiteCode;
                case CustomDataTimeDownRow.Column.UserVar1Name:
                    return UserVar1Name;
                case CustomDataTimeDownRow.Column.UserVar2Name:
                    return UserVar2Name;
                case CustomDataTimeDownRow.Column.UserVar3Name:
                    return UserVar3Name;
                case CustomDataTimeDownRow.Column.UtilityCode:
                    return UtilityCode;
                case CustomDataTimeDownRow.Column.UtilityName:
                    return UtilityName;
                case CustomDataTimeDownRow.Column.UnitDescription:
                    return UnitDescription;
                case CustomDataTimeDownRow.Column.UnitSymbol:
                    return UnitSymbol;
                case CustomDataTimeDownRow.Column.TemprUnits:
                    return TemprUnits;
                case CustomDataTimeDownRow.Column.UserVar1Abbr:
                    return UserVar1Abbr;
                case CustomDataTimeDownRow.Column.UserVar2Abbr:
                    return UserVar2Abbr;
                case CustomDataTimeDownRow.Column.UserVar3Abbr:
                    return UserVar3Abbr;
                case CustomDataTimeDownRow.Column.UserVar1Units:
                    return UserVar1Units;
                case CustomDataTimeDownRow.Column.UserVar2Units:
                    return UserVar2Units;
                case CustomDataTimeDownRow.Column.UserVar3Units:
                    return UserVar3Units;
                case CustomDataTimeDownRow.Column.Area:
                    return Area;
                case CustomDataTimeDownRow.Column.HowCostApplied:
                    return HowCostApplied;
                case CustomDataTimeDownRow.Column.MinPriceEnergy:
                    return MinPriceEnergy;
                case CustomDataTimeDownRow.Column.MinPriceDemand:
                    return MinPriceDemand;
                case CustomDataTimeDownRow.Column.IsTuneTOUSep:
                    return IsTuneTOUSep;
                case CustomDataTimeDownRow.Column.HDDBalancePt:
                    return HDDBalancePt;
                case CustomDataTimeDownRow.Column.CDDBalancePt:
                    return CDDBalancePt;
                case CustomDataTimeDownRow.Column.NumDays:
                    return NumDays;
                case CustomDataTimeDownRow.Column.ActualUsage:
                    return ActualUsage;
                case CustomDataTimeDownRow.Column.MultBy:
                    return MultBy;
                case CustomDataTimeDownRow.Column.HDDs:
                    return HDDs;
                case CustomDataTimeDownRow.Column.CDDs:
                    return CDDs;
                case CustomDataTimeDownRow.Column.UVar1Value:
                    return UVar1Value;
                case CustomDataTimeDownRow.Column.UVar2Value:
                    return UVar2Value;
                case CustomDataTimeDownRow.Column.UVar3Value:
                    return UVar3Value;
                case CustomDataTimeDownRow.Column.FitConst:
                    return FitConst;
                case CustomDataTimeDownRow.Column.HDDCoeffic:
                    return HDDCoeffic;
                case CustomDataTimeDownRow.Column.CDDCoeffic:
                    return CDDCoeffic;
                case CustomDataTimeDownRow.Column.UVar1Coeffic:
                    return UVar1Coeffic;
                case CustomDataTimeDownRow.Column.UVar2Coeffic:
                    return UVar2Coeffic;
                case CustomDataTimeDownRow.Column.UVar3Coeffic:
                    return UVar3Coeffic;
                case CustomDataTimeDownRow.Column.PrelimBaseline:
                    return PrelimBaseline;
                case CustomDataTimeDownRow.Column.TotalModOffset:
                    return TotalModOffset;
                case CustomDataTimeDownRow.Column.BaselineUsage:
                    return BaselineUsage;
                case CustomDataTimeDownRow.Column.TotalMeasureOffset:
                    return TotalMeasureOffset;
                case CustomDataTimeDownRow.Column.TargetUsage:
                    return TargetUsage;
                case CustomDataTimeDownRow.Column.SimActualUsage:
                    return SimActualUsage;
                case CustomDataTimeDownRow.Column.ActualCost:
                    return ActualCost;
                case CustomDataTimeDownRow.Column.SimActualCost:
                    return SimActualCost;
                case CustomDataTimeDownRow.Column.BaselineCost:
                    return BaselineCost;
                case CustomDataTimeDownRow.Column.TargetCost:
                    return TargetCost;
                case CustomDataTimeDownRow.Column.R2:
                    return R2;
                case CustomDataTimeDownRow.Column.CVRMSE:
                    return CVRMSE;
                case CustomDataTimeDownRow.Column.MeanBias:
                    return MeanBias;
                case CustomDataTimeDownRow.Column.MiscCost:
                    return MiscCost;
                case CustomDataTimeDownRow.Column.CreditCost:
                    return CreditCost;
                case CustomDataTimeDownRow.Column.TaxCost:
                    return TaxCost;
            }
            // Reached only for a Column value outside the declared members, for example (Column)0
            // or (Column)74.
            return null;
        }

        /// <summary>
        /// Maps a column to an Excel number format string. Most numeric formats use Excel's
        /// positive;negative;zero sections, where an empty section hides values of that sign. Text
        /// and boolean columns, and some numeric ones, get String.Empty, which supplies no specific
        /// format. The result depends only on col, plus the current culture for dates, so it can be
        /// computed once per column rather than once per row.
        /// </summary>
        public string GetColumnNumberFormat(Column col)
        {
            // Strings.Culture is used when set, otherwise the thread's current culture. The
            // culture is looked up on every call, although only the three date cases read it.
            var culture = Strings.Culture ?? CultureInfo.CurrentCulture;
            switch (col)
            {
                case CustomDataTimeDownRow.Column.ProjectID:
                    // "#" shows a whole number with no decimals, and zero shows as nothing: 42
                    // displays "42", 0 displays blank.
                    return "#";
                case CustomDataTimeDownRow.Column.SiteID:
                    return "#";
                case CustomDataTimeDownRow.Column.AreaID:
                    return "#";
                case CustomDataTimeDownRow.Column.MeterID:
                    return "#";
                case CustomDataTimeDownRow.Column.WeatherID:
                    return "#";
                case CustomDataTimeDownRow.Column.UserVar1ID:
                    return "#";
                case CustomDataTimeDownRow.Column.UserVar2ID:
                    return "#";
                case CustomDataTimeDownRow.Column.UserVar3ID:
                    return "#";
                case CustomDataTimeDownRow.Column.BillingPeriod:
                    // The .NET short date pattern is passed to Excel as the format. For en-US it
                    // is "M/d/yyyy", so a BillingPeriod of March 5 displays as 3/5 followed by the
                    // year.
                    return culture.DateTimeFormat.ShortDatePattern;
                case CustomDataTimeDownRow.Column.StartDate:
                    return culture.DateTimeFormat.ShortDatePattern;
                case CustomDataTimeDownRow.Column.EndDate:
                    return culture.DateTimeFormat.ShortDatePattern;
                case CustomDataTimeDownRow.Column.Area:
                    // Area is a double?, but "#" rounds it to a whole number on display, so 12.6
                    // shows "13" while the stored cell value keeps 12.6.
                    return "#";
                case CustomDataTimeDownRow.Column.MinPriceEnergy:
                    // An empty string gives these columns no specific number format; the value is
                    // written as is.
                    return String.Empty;
                case CustomDataTimeDownRow.Column.MinPriceDemand:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.HDDBalancePt:
                    // Three sections: positives get one decimal, the empty second section hides
                    // negatives, and "#" leaves zero blank. Example: 65 displays "65.0" and 0
                    // displays nothing.
                    return "0.0;;#";
                case CustomDataTimeDownRow.Column.CDDBalancePt:
                    return "0.0;;#";
                case CustomDataTimeDownRow.Column.NumDays:
                    return "#";
                case CustomDataTimeDownRow.Column.ActualUsage:
                    // "0" rounds to a whole number and still shows zero: 1234.6 displays "1235"
                    // and 0 displays "0".
                    return "0";
                case CustomDataTimeDownRow.Column.MultBy:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.HDDs:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.CDDs:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.UVar1Value:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.UVar2Value:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.UVar3Value:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.FitConst:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.HDDCoeffic:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.CDDCoeffic:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.UVar1Coeffic:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.UVar2Coeffic:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.UVar3Coeffic:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.PrelimBaseline:
                    // Like the balance-point format, except that the zero section is "0". Example:
                    // 12.34 shows "12.3", 0 shows "0", and negatives display nothing.
                    return "0.0;;0";
                case CustomDataTimeDownRow.Column.TotalModOffset:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.BaselineUsage:
                    return "0.0;;0";
                case CustomDataTimeDownRow.Column.TotalMeasureOffset:
                    return String.Empty;
                case CustomDataTimeDownRow.Column.TargetUsage:
                    return "0.0;;0";
                case CustomDataTimeDownRow.Column.SimActualUsage:
                    return "0.0;;0";
                case CustomDataTimeDownRow.Column.ActualCost:
                    // Dollar sign, thousands separators and two decimals: 1234.5 displays "$
                    // 1,234.50". The symbol is a literal, so it does not follow the culture the
                    // date columns use.
                    return "$ #,##0.00";
                case CustomDataTimeDownRow.Column.SimActualCost:
                    return "$ #,##0.00";
                case CustomDataTimeDownRow.Column.BaselineCost:
                    return "$ #,##0.00";
                case CustomDataTimeDownRow.Column.TargetCost:
                    return "$ #,##0.00";
                case CustomDataTimeDownRow.Column.R2:
                    // Always shows at least one decimal and up to eight more digits: 0.85 displays
                    // "0.85" and 0.123456789 displays "0.12345679". Zero shows "0", and negatives
                    // display nothing because the second section is empty.
                    return "0.0#######;;0";
                case CustomDataTimeDownRow.Column.CVRMSE:
                    return "0.0#######;;0";
                case CustomDataTimeDownRow.Column.MeanBias:
                    return "0.0#######;;0";
                case CustomDataTimeDownRow.Column.MiscCost:
                    // The three extra cost columns use the same currency format as the four main
                    // cost columns above.
                    return "$ #,##0.00";
                case CustomDataTimeDownRow.Column.CreditCost:
                    return "$ #,##0.00";
                case CustomDataTimeDownRow.Column.TaxCost:
                    return "$ #,##0.00";
                // Covers TOU, name, code, unit and abbreviation text columns and the three boolean
                // columns, none of which has a case above.
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Identifier of the Project
        /// </summary>
        public long ProjectId
        {
            // The ID auto-properties default to 0, and AddRowToExcelSheet writes them
            // unconditionally, so a 0 here reaches the sheet and displays blank under "#".
            get;
            set;
        }

        /// <summary>
        /// Identifier of the Site
        /// </summary>
        public long SiteId
        {
            get;
            set;
        }

        /// <summary>
        /// Identifier of the Area
        /// </summary>
        public long AreaId
        {
            get;
            set;
        }

        /// <summary>
        /// Identifier of the Meter 
        /// </summary>
        public long MeterId
        {
            get;
            set;
        }

        /// <summary>
        /// Identifier of the Weather 
        /// </summary>
        public long? WeatherId
        {
            // A null WeatherId means no value; the writer checks HasValue and leaves its cell
            // untouched.
            get;
            set;
        }

        /// <summary>
        /// Identifier of the UserVariable1
        /// </summary>
        public long? UserVar1ID
        {
            get;
            set;
        }

        /// <summary>
        /// Identifier of the UserVariable2  
        /// </summary>
        public long? UserVar2ID
        {
            get;
            set;
        }

        /// <summary>
        /// Identifier of the UserVariable3
        /// </summary>
        public long? UserVar3ID
        {
            get;
            set;
        }

        /// <summary>
        /// TOU type of the TOU
        /// </summary>
        public string TOUType
        {
            get;
            set;
        }

        /// <summary>
        /// TOU period of the TOU
        /// </summary>
        public string TOUPeriod
        {
            get;
            set;
        }

        /// <summary>
        /// The year - month representation
        /// </summary>
        public DateTime BillingPeriod
        {
            // No constructor sets this, so it starts as DateTime.MinValue, which the writer treats
            // as "no billing period".
            get;
            set;
        }

        /// <summary>
        /// The start date and time
        /// </summary>
        public DateTime StartDate
        {
            get;
            set;
        }

        /// <summary>
        /// The end date and time
        /// </summary>
        public DateTime EndDate
        {
            get;
            set;
        }

        /// <summary>
        /// The isPartOfTune
        /// </summary>
        public bool IsPartOfTune
        {
            // A bool has no unset state, so it is always written, as either TRUE or FALSE.
            get;
            set;
        }

        /// <summary>
        /// The isIncludedInTune
        /// </summary>
        public bool IsIncludedInTune
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the Project
        /// </summary>
        public string ProjectName
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the Site
        /// </summary>
        public string SiteName
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the Area
        /// </summary>
        public string AreaName
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the Meter
        /// </summary>
        public string MeterName
        {
            get;
            set;
        }

        /// <summary>
        /// Account number of the Meter
        /// </summary>
        public string AccountNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the WeatherStation
        /// </summary>
        public string WeatherSite
        {
            get;
            set;
        }

        /// <summary>
        /// Code of the WeatherSiteCode
        /// </summary>
        public string WeatherSiteCode
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the UserVariable1
        /// </summary>
        public string UserVar1Name
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the UserVariable2
        /// </summary>
        public string UserVar2Name
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the UserVariable3
        /// </summary>
        public string UserVar3Name
        {
            get;
            set;
        }

        /// <summary>
        /// Code of the Utility
        /// </summary>
        public string UtilityCode
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the Utility
        /// </summary>
        public string UtilityName
        {
            get;
            set;
        }

        /// <summary>
        /// Description of the Unit, i.e. “MWh”
        /// </summary>
        public string UnitDescription
        {
            // Like every string property, null or "" here means nothing is written to the column.
            get;
            set;
        }

        /// <summary>
        /// Symbols of the Unit, i.e. “k”
        /// </summary>
        public string UnitSymbol
        {
            get;
            set;
        }

        /// <summary>
        /// TemprUnit, i.e. (F) Fahrenheit
        /// </summary>
        public string TemprUnits
        {
            get;
            set;
        }

        /// <summary>
        /// Abbreviation of the UserVariable1
        /// </summary>
        public string UserVar1Abbr
        {
            get;
            set;
        }

        /// <summary>
        /// Abbreviation of the UserVariable2
        /// </summary>
        public string UserVar2Abbr
        {
            get;
            set;
        }

        /// <summary>
        /// Abbreviation of the UserVariable3
        /// </summary>
        public string UserVar3Abbr
        {
            get;
            set;
        }

        /// <summary>
        /// Units of the UserVariable1
        /// </summary>
        public string UserVar1Units
        {
            get;
            set;
        }

        /// <summary>
        /// Units of the UserVariable2
        /// </summary>
        public string UserVar2Units
        {
            get;
            set;
        }

        /// <summary>
        /// Units of the UserVariable3
        /// </summary>
        public string UserVar3Units
        {
            get;
            set;
        }

        /// <summary>
        /// The area
        /// </summary>
        public double? Area
        {
            // Written only when it has a value, and displayed rounded to a whole number by the "#"
            // format.
            get;
            set;
        } 

        /// <summary>
        /// Simple, List, PriceMod
        /// </summary>
        public string HowCostApplied
        {
            // Free text as far as this class goes; no value is checked, and an empty string is
            // skipped when writing.
            get;
            set;
        }

        /// <summary>
        /// The minPriceEnergy
        /// </summary>
        public double? MinPriceEnergy
        {
            // Has no specific number format, so the value is written unformatted when present.
            get;
            set;
        }

        /// <summary>
        /// The minPriceDemand
        /// </summary>
        public double? MinPriceDemand
        {
            get;
            set;
        }

        /// <summary>
        /// The isTuneTOUSep
        /// </summary>
        public bool IsTuneTOUSep
        {
            get;
            set;
        }

        /// <summary>
        /// The HDDBalancePt
        /// </summary>
        public double? HDDBalancePt
        {
            // When written, this displays with one decimal; zero shows blank and negatives display
            // nothing.
            get;
            set;
        }

        /// <summary>
        /// The CDDBalancePt
        /// </summary>
        public double? CDDBalancePt
        {
            get;
            set;
        }

        /// <summary>
        /// The number of days
        /// </summary>
        public int NumDays
        {
            // Always written, even when 0, which displays blank under "#".
            get;
            set;
        }

        /// <summary>
        /// The actualUsage
        /// </summary>
        public double? ActualUsage
        {
            get;
            set;
        }

        /// <summary>
        /// The multBy
        /// </summary>
        public int MultBy
        {
            // Always written, including 0, and it gets no specific number format.
            get;
            set;
        }

        /// <summary>
        /// The HDDs
        /// </summary>
        public double? HDDs
        {
            get;
            set;
        }

        /// <summary>
        /// The CDDs
        /// </summary>
        public double? CDDs
        {
            get;
            set;
        }

        /// <summary>
        /// The uVar1Value
        /// </summary>
        public double? UVar1Value
        {
            get;
            set;
        }

        /// <summary>
        /// The uVar2Value
        /// </summary>
        public double? UVar2Value
        {
            get;
            set;
        }

        /// <summary>
        /// The uVar3Value
        /// </summary>
        public double? UVar3Value
        {
            get;
            set;
        }

        /// <summary>
        /// The fitConst
        /// </summary>
        public double? FitConst
        {
            get;
            set;
        }

        /// <summary>
        /// The HDDCoeffic
        /// </summary>
        public double? HDDCoeffic
        {
            get;
            set;
        }

        /// <summary>
        /// The CDDCoeffic
        /// </summary>
        public double? CDDCoeffic
        {
            get;
            set;
        }

        /// <summary>
        /// The uVar1Coeffic
        /// </summary>
        public double? UVar1Coeffic
        {
            get;
            set;
        }

        /// <summary>
        /// The uVar2Coeffic
        /// </summary>
        public double? UVar2Coeffic
        {
            get;
            set;
        }

        /// <summary>
        /// The uVar3Coeffic
        /// </summary>
        public double? UVar3Coeffic
        {
            get;
            set;
        }

        /// <summary>
        /// The prelimBaseline
        /// </summary>
        public double? PrelimBaseline
        {
            get;
            set;
        }

        /// <summary>
        /// The totalModOffset
        /// </summary>
        public double? TotalModOffset
        {
            get;
            set;
        }

        /// <summary>
        /// The baselineUsage
        /// </summary>
        public double? BaselineUsage
        {
            get;
            set;
        }

        /// <summary>
        /// The totalMeasureOffset
        /// </summary>
        public double? TotalMeasureOffset
        {
            get;
            set;
        }

        /// <summary>
        /// The targetUsage
        /// </summary>
        public double? TargetUsage
        {
            get;
            set;
        }

        /// <summary>
        /// The simActualUsage
        /// </summary>
        public double? SimActualUsage
        {
            get;
            set;
        }

        /// <summary>
        /// The actualCost
        /// </summary>
        public decimal? ActualCost
        {
            // The cost properties are decimal? for exact currency amounts, and they are shown with
            // the "$ #,##0.00" format.
            get;
            set;
        }

        /// <summary>
        /// The simActualCost
        /// </summary>
        public decimal? SimActualCost
        {
            get;
            set;
        }

        /// <summary>
        /// The baselineCost
        /// </summary>
        public decimal? BaselineCost
        {
            get;
            set;
        }

        /// <summary>
        /// The targetCost
        /// </summary>
        public decimal? TargetCost
        {
            get;
            set;
        }

        /// <summary>
        /// The R2
        /// </summary>
        public double? R2
        {
            // R2, CVRMSE and MeanBias share the up-to-nine-decimal format, so small statistics
            // keep their precision on screen.
            get;
            set;
        }

        /// <summary>
        /// The CVRMSE
        /// </summary>
        public double? CVRMSE
        {
            get;
            set;
        }

        /// <summary>
        /// The meanBias
        /// </summary>
        public double? MeanBias
        {
            get;
            set;
        }

        /// <summary>
        /// The miscCost
        /// </summary>
        public decimal? MiscCost
        {
            get;
            set;
        }

        /// <summary>
        /// The creditCost
        /// </summary>
        public decimal? CreditCost
        {
            get;
            set;
        }

        /// <summary>
        /// The taxCost
        /// </summary>
        public decimal? TaxCost
        {
            // The last property, tied to Column.TaxCost, the highest column number (73).
            get;
            set;
        }

        /// <summary>
        /// Writes this row into worksheet row rowNumber + 1, putting each property in the column
        /// numbered by its Column member. The IDs, NumDays, MultBy and the three booleans are
        /// always written. Every other value is written only when set, meaning HasValue, not null
        /// or empty, or not DateTime.MinValue. A skipped cell keeps whatever it held before the
        /// call, so rewriting a used row can leave old values behind. Each assignment is a separate
        /// call into Excel. Number formats are not applied here.
        /// </summary>
        public void AddRowToExcelSheet(Worksheet sheet, int rowNumber)
        {
              // The row is offset by one: rowNumber 1 writes worksheet row 2, and row 1 is reached
              // only with rowNumber 0. The Column member supplies the column, so ProjectID (1)
              // lands in column A.
              sheet.Cells[rowNumber + 1, Column.ProjectID] = ProjectId;
              sheet.Cells[rowNumber + 1, Column.SiteID] = SiteId;
              sheet.Cells[rowNumber + 1, Column.AreaID] = AreaId;
              sheet.Cells[rowNumber + 1, Column.MeterID] = MeterId;
              // Nullable IDs are unwrapped with .Value, so only a long is ever assigned; when
              // unset, the cell is not touched at all.
              if (WeatherId.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.WeatherID] = WeatherId.Value;
              }
              if (UserVar1ID.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.UserVar1ID] = UserVar1ID.Value;
              }
              if (UserVar2ID.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.UserVar2ID] = UserVar2ID.Value;
              }
              if (UserVar3ID.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.UserVar3ID] = UserVar3ID.Value;
              }
              // String.IsNullOrEmpty treats null and "" alike, so an empty TOU type is skipped
              // just like a missing one.
              if (!String.IsNullOrEmpty(TOUType))
              {
                  sheet.Cells[rowNumber + 1, Column.TOUType] = TOUType;
              }
              if (!String.IsNullOrEmpty(TOUPeriod))
              {
                    sheet.Cells[rowNumber + 1, Column.TOUPeriod] = TOUPeriod;
              }
              // DateTime.MinValue is the "unset" sentinel. Any other date, including one far in
              // the past, is written and displayed with the culture's short date pattern.
              if (BillingPeriod != DateTime.MinValue)
              {
                  sheet.Cells[rowNumber + 1, Column.BillingPeriod] = BillingPeriod;
              }
              if (StartDate != DateTime.MinValue)
              {
                  sheet.Cells[rowNumber + 1, Column.StartDate] = StartDate;
              }
              if (EndDate != DateTime.MinValue)
              {
                  sheet.Cells[rowNumber + 1, Column.EndDate] = EndDate;
              }
              // Booleans have no unset state, so both flags are written on every call.
              sheet.Cells[rowNumber + 1, Column.IsPartOfTune] = IsPartOfTune;
              sheet.Cells[rowNumber + 1, Column.IsIncludedInTune] = IsIncludedInTune;
              if (!String.IsNullOrEmpty(ProjectName))
              {
                    sheet.Cells[rowNumber + 1, Column.ProjectName] = ProjectName;
              }
              if (!String.IsNullOrEmpty(SiteName))
              {
                    sheet.Cells[rowNumber + 1, Column.SiteName] = SiteName;
              }
              if (!String.IsNullOrEmpty(AreaName))
              {
                    sheet.Cells[rowNumber + 1, Column.AreaName] = AreaName;
              }
              if (!String.IsNullOrEmpty(MeterName))
              {
                    sheet.Cells[rowNumber + 1, Column.MeterName] = MeterName;
              }
              if (!String.IsNullOrEmpty(AccountNumber))
              {
                  sheet.Cells[rowNumber + 1, Column.AccountNumber] = AccountNumber;
              }
              if (!String.IsNullOrEmpty(WeatherSite))
              {
                    sheet.Cells[rowNumber + 1, Column.WeatherSite] = WeatherSite;
              }
              if (!String.IsNullOrEmpty(WeatherSiteCode))
              {
                  sheet.Cells[rowNumber + 1, Column.WeatherSiteCode] = WeatherSiteCode;
              }
              if (!String.IsNullOrEmpty(UserVar1Name))
              {
                  sheet.Cells[rowNumber + 1, Column.UserVar1Name] = UserVar1Name;
              }
              if (!String.IsNullOrEmpty(UserVar2Name))
              {
                  sheet.Cells[rowNumber + 1, Column.UserVar2Name] = UserVar2Name;
              }
              if (!String.IsNullOrEmpty(UserVar3Name))
              {
                  sheet.Cells[rowNumber + 1, Column.UserVar3Name] = UserVar3Name;
              }
              if (!String.IsNullOrEmpty(UtilityCode))
              {
                  sheet.Cells[rowNumber + 1, Column.UtilityCode] = UtilityCode;
              }
              if (!String.IsNullOrEmpty(UtilityName))
              {
                  sheet.Cells[rowNumber + 1, Column.UtilityName] = UtilityName;
              }
              if (!String.IsNullOrEmpty(UnitDescription))
              {
                  sheet.Cells[rowNumber + 1, Column.UnitDescription] = UnitDescription;
              }
              if (!String.IsNullOrEmpty(UnitSymbol))
              {
                  sheet.Cells[rowNumber + 1, Column.UnitSymbol] = UnitSymbol;
              }
              if (!String.IsNullOrEmpty(TemprUnits))
              {
                  sheet.Cells[rowNumber + 1, Column.TemprUnits] = TemprUnits;
              }
              if (!String.IsNullOrEmpty(UserVar1Abbr))
              {
                  sheet.Cells[rowNumber + 1, Column.UserVar1Abbr] = UserVar1Abbr;
              }
              if (!String.IsNullOrEmpty(UserVar2Abbr))
              {
                  sheet.Cells[rowNumber + 1, Column.UserVar2Abbr] = UserVar2Abbr;
              }
              if (!String.IsNullOrEmpty(UserVar3Abbr))
              {
                  sheet.Cells[rowNumber + 1, Column.UserVar3Abbr] = UserVar3Abbr;
              }
              if (!String.IsNullOrEmpty(UserVar1Units))
              {
                  sheet.Cells[rowNumber + 1, Column.UserVar1Units] = UserVar1Units;
              }
              if (!String.IsNullOrEmpty(UserVar2Units))
              {
                  sheet.Cells[rowNumber + 1, Column.UserVar2Units] = UserVar2Units;
              }
              if (!String.IsNullOrEmpty(UserVar3Units))
              {
                  sheet.Cells[rowNumber + 1, Column.UserVar3Units] = UserVar3Units;
              }
              // Area is written as its double value, and the "#" format from GetColumnNumberFormat
              // rounds it only for display.
              if (Area.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.Area] = Area.Value;
              }
              if (!String.IsNullOrEmpty(HowCostApplied))
              {
                    sheet.Cells[rowNumber + 1, Column.HowCostApplied] = HowCostApplied;
              }
              if (MinPriceEnergy.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.MinPriceEnergy] = MinPriceEnergy.Value;
              }
              if (MinPriceDemand.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.MinPriceDemand] = MinPriceDemand.Value;
              }
              // Written unconditionally, like the other two booleans.
              sheet.Cells[rowNumber + 1, Column.IsTuneTOUSep] = IsTuneTOUSep;
              if (HDDBalancePt.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.HDDBalancePt] = HDDBalancePt.Value;
              }
              if (CDDBalancePt.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.CDDBalancePt] = CDDBalancePt.Value;
              }
              // NumDays is non-nullable and always written, so 0 shows up as a blank-looking cell
              // under "#" rather than an empty one.
              sheet.Cells[rowNumber + 1, Column.NumDays] = NumDays;
              if (ActualUsage.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.ActualUsage] = ActualUsage.Value;
              }
              // MultBy is likewise always written, with 0 as a real value.
              sheet.Cells[rowNumber + 1, Column.MultBy] = MultBy;
              if (HDDs.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.HDDs] = HDDs.Value;
              }
              if (CDDs.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.CDDs] = CDDs.Value;
              }
              if (UVar1Value.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.UVar1Value] = UVar1Value.Value;
              }
              if (UVar2Value.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.UVar2Value] = UVar2Value.Value;
              }
              if (UVar3Value.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.UVar3Value] = UVar3Value.Value;
              }
              if (FitConst.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.FitConst] = FitConst.Value;
              }
              if (HDDCoeffic.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.HDDCoeffic] = HDDCoeffic.Value;
              }
              if (CDDCoeffic.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.CDDCoeffic] = CDDCoeffic.Value;
              }
              if (UVar1Coeffic.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.UVar1Coeffic] = UVar1Coeffic.Value;
              }
              if (UVar2Coeffic.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.UVar2Coeffic] = UVar2Coeffic.Value;
              }
              if (UVar3Coeffic.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.UVar3Coeffic] = UVar3Coeffic.Value;
              }
              // The usage results from PrelimBaseline through SimActualUsage are each written only
              // when present, so a row with no calculation leaves these columns empty.
              if (PrelimBaseline.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.PrelimBaseline] = PrelimBaseline.Value;
              }
              if (TotalModOffset.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.TotalModOffset] = TotalModOffset.Value;
              }
              if (BaselineUsage.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.BaselineUsage] = BaselineUsage.Value;
              }
              if (TotalMeasureOffset.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.TotalMeasureOffset] = TotalMeasureOffset.Value;
              }
              if (TargetUsage.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.TargetUsage] = TargetUsage.Value;
              }
              if (SimActualUsage.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.SimActualUsage] = SimActualUsage.Value;
              }
              // Costs are written as decimal values; the currency format only changes how they
              // display.
              if (ActualCost.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.ActualCost] = ActualCost.Value;
              }
              if (SimActualCost.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.SimActualCost] = SimActualCost.Value;
              }
              if (BaselineCost.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.BaselineCost] = BaselineCost.Value;
              }
              if (TargetCost.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.TargetCost] = TargetCost.Value;
              }
              // The R2, CVRMSE and MeanBias statistics are written only when present.
              if (R2.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.R2] = R2.Value;
              }
              if (CVRMSE.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.CVRMSE] = CVRMSE.Value;
              }
              if (MeanBias.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.MeanBias] = MeanBias.Value;
              }
              if (MiscCost.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.MiscCost] = MiscCost.Value;
              }
              if (CreditCost.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.CreditCost] = CreditCost.Value;
              }
              // TaxCost goes to column 73, which is column BU (53 is BA, and U is 20 letters past
              // A).
              if (TaxCost.HasValue)
              {
                  sheet.Cells[rowNumber + 1, Column.TaxCost] = TaxCost.Value;
              }
        }

        /// <summary>
        /// Gives each row property a 1-based worksheet column number. AddRowToExcelSheet uses the
        /// number directly as the Cells column index, and both lookup methods switch on it. The
        /// members run from 1 to 73 with no gaps, so renumbering one moves that property's
        /// worksheet column.
        /// </summary>
        public enum Column
        {
            /// <summary>
            /// Starts at 1 because Excel columns are 1-based: 1 is column A, 27 is column AA.
            /// </summary>
            ProjectID = 1,
            SiteID = 2,
            AreaID = 3,
            MeterID = 4,
            WeatherID = 5,
            UserVar1ID = 6,
            UserVar2ID = 7,
            UserVar3ID = 8,
            TOUType = 9,
            TOUPeriod = 10,
            BillingPeriod = 11,
            StartDate = 12,
            EndDate = 13,
            IsPartOfTune = 14,
            IsIncludedInTune = 15,
            ProjectName = 16,
            /// <summary>
            /// SiteName (17) is column Q.
            /// </summary>
            SiteName = 17,            
            AreaName = 18,
            MeterName = 19,
            AccountNumber = 20,
            WeatherSite = 21,
            WeatherSiteCode = 22,
            UserVar1Name = 23,
            UserVar2Name = 24,
            UserVar3Name = 25,
            UtilityCode = 26,
            UtilityName = 27,
            UnitDescription = 28,
            UnitSymbol = 29,
            TemprUnits = 30,
            UserVar1Abbr = 31,
            UserVar2Abbr = 32,
            UserVar3Abbr = 33,
            UserVar1Units = 34,
            UserVar2Units = 35,
            UserVar3Units = 36,
            Area = 37,
            HowCostApplied = 38,            
            MinPriceEnergy = 39,
            MinPriceDemand = 40,
            IsTuneTOUSep = 41,
            HDDBalancePt = 42,
            CDDBalancePt = 43,
            NumDays = 44,
            /// <summary>
            /// ActualUsage (45) is column AS (27 is AA, and S is 18 letters past A).
            /// </summary>
            ActualUsage = 45,
            MultBy = 46,
            HDDs = 47,
            CDDs = 48,
            UVar1Value = 49,
            UVar2Value = 50,
            UVar3Value = 51,
            FitConst = 52,
            HDDCoeffic = 53,
            CDDCoeffic = 54,
            UVar1Coeffic = 55,
            UVar2Coeffic = 56,
            UVar3Coeffic = 57,
            PrelimBaseline = 58,
            TotalModOffset = 59,
            BaselineUsage = 60,
            TotalMeasureOffset = 61,
            TargetUsage = 62,
            SimActualUsage = 63,
            ActualCost = 64,
            SimActualCost = 65,
            BaselineCost = 66,
            TargetCost = 67,
            R2 = 68,
            CVRMSE = 69,
            MeanBias = 70,
            MiscCost = 71, 
            CreditCost = 72,
            /// <summary>
            /// TaxCost (73) is the highest member, so a written row never goes past column BU.
            /// </summary>
            TaxCost = 73,
        }
    }
}
