/*
 * Holds one row of a custom data report: identifiers, descriptive names, twelve month values, a
 * total and a bill count. The Column enum numbers these fields from 1 in the same order as the
 * properties. GetColumnValue and GetColumnType map a Column to a property's value or declared
 * type, and AddRowToExcelSheet uses each Column's number as the sheet column it writes to. A row
 * is filled either all at once through SetValues or one month at a time through SetMonthValue; the
 * properties are the only state.
 */
using System;
using System.Linq;

namespace Sytebex.Data.Reporting.Reports.CustomDataReport
{
    public class CustomDataTimeAcrossRow
    {
        /// <summary>
        /// Numeric keys of the row, written to sheet columns 1 to 4 by AddRowToExcelSheet.
        /// </summary>
        public long ProjectId { get; set; }
        public long SiteId { get; set; }
        public long AreaId { get; set; }
        public long MeterId { get; set; }
        /// <summary>
        /// StartingMonth and StartingYear are stored and exported as given; nothing in this class
        /// uses them to pick or shift a Month1..Month12 slot.
        /// </summary>
        public int StartingMonth { get; set; }
        public int StartingYear { get; set; }
        public string ItemType { get; set; }
        public string TouType { get; set; }
        public string TouPeriod { get; set; }
        public string UtilityCode { get; set; }
        public string Scenario { get; set; }

        /// <summary>
        /// Text fields can stay null when not set, and GetColumnValue then returns null for them.
        /// </summary>
        public string ProjectName { get; set; }
        public string SiteName { get; set; }
        public string AreaName { get; set; }
        public string MeterName { get; set; }
        public string AccountNumber { get; set; }
        public string UtilityName { get; set; }
        public string ItemName { get; set; }
        public string UnitName { get; set; }
        public string UnitSymbol { get; set; }

        // Displayed Months
        public double Month1 { get; set; }
        /// <summary>
        /// Month1 to Month12 are slots, not calendar months: SetMonthValue with month n writes slot
        /// n, whatever StartingMonth holds.
        /// </summary>
        public double Month2 { get; set; }
        public double Month3 { get; set; }
        public double Month4 { get; set; }
        public double Month5 { get; set; }
        public double Month6 { get; set; }
        public double Month7 { get; set; }
        public double Month8 { get; set; }
        public double Month9 { get; set; }
        public double Month10 { get; set; }
        public double Month11 { get; set; }
        public double Month12 { get; set; }

        /// <summary>
        /// Total is not worked out from the month slots here; it keeps whatever SetValues was
        /// given, or 0.
        /// </summary>
        public double Total { get; set; }
        /// <summary>
        /// Bill count, exported in the last column, 34.
        /// </summary>
        public int NumOfBills { get; set; }

        /// <summary>
        /// The numbers double as Excel column positions, so the first member is set to 1 to match
        /// Excel's 1-based columns. Members then run 1 to 34: Month1 is 21, Month12 is 32, Total 33
        /// and Num_of_Bills 34. Several names differ from their properties (M_Kind is ItemType,
        /// F_Kind is TouType, Utility_Type is UtilityCode, Meter_Kind is ItemName, Utility_Unit is
        /// UnitName). Inserting or reordering members moves every later column in the sheet and
        /// changes which case each switch below matches.
        /// </summary>
        public enum Column
        {
            Project_ID = 1, Site_ID, Area_ID,
            Meter_ID, Starting_Month, Starting_Year,
            M_Kind, F_Kind,
            ToU_Period, Utility_Type,
            Scenario,
            Project_Name, Site_Name, Area_Name, Meter_Name,
            Account_Number, Utility_Name, Meter_Kind,
            Utility_Unit, Unit_Symbol,
            Month1, Month2, Month3, Month4, Month5, Month6,
            Month7, Month8, Month9, Month10, Month11, Month12,
            Total, Num_of_Bills
        }

        /// <summary>
        /// Copies each argument into its property with no checks, so nulls and any numbers are kept
        /// as given. Parameters follow the Column order, but some names differ from their targets:
        /// touTypeCode sets TouType, touPeriodName sets TouPeriod, itemTypeName sets ItemName.
        /// </summary>
        public void SetValues(long projectId, long siteId, long areaId, long meterId, int startingMonth, 
                            int startingYear, string itemType, string touTypeCode, string touPeriodName,
                            string utilityCode, string scenario, string projectName, string siteName, string areaName, 
                            string meterName, string accountNumber, string utilityName, 
                            string itemTypeName, string unitName, string unitSymbol,
                            double m1, double m2, double m3, double m4, double m5, double m6, 
                            double m7, double m8, double m9, double m10, double m11, double m12, double total, int numOfBills)
        {
            ProjectId = projectId;
            SiteId = siteId;
            AreaId = areaId;
            MeterId = meterId;
            StartingMonth = startingMonth;
            StartingYear = startingYear;
            ItemType = itemType;
            TouType = touTypeCode;
            TouPeriod = touPeriodName;
            UtilityCode = utilityCode;
            Scenario = scenario;
            ProjectName = projectName;
            SiteName = siteName;
            AreaName = areaName;
            MeterName = meterName;
            AccountNumber = accountNumber;
            UtilityName = utilityName;
            ItemName = itemTypeName;
            UnitName = unitName;
            UnitSymbol = unitSymbol;
            Month1 = m1;
            Month2 = m2;
            Month3 = m3;
            Month4 = m4;
            Month5 = m5;
            Month6 = m6;
            Month7 = m7;
            Month8 = m8;
            Month9 = m9;
            Month10 = m10;
            Month11 = m11;
            Month12 = m12;
            Total = total;
            NumOfBills = numOfBills;
        }


        /// <summary>
        /// Sets one month slot by its 1-based number, for example month 3 writes Month3. A month
        /// outside 1 to 12, such as 0 or 13, matches no case, so the call changes nothing and
        /// raises no error.
        /// </summary>
        public void SetMonthValue(int month, double value)
        {
            switch(month)
            {
                case 1: Month1 = value; break;
                case 2: Month2 = value; break;
                case 3: Month3 = value; break;
                case 4: Month4 = value; break;
                case 5: Month5 = value; break;
                case 6: Month6 = value; break;
                case 7: Month7 = value; break;
                case 8: Month8 = value; break;
                case 9: Month9 = value; break;
                case 10: Month10 = value; break;
                case 11: Month11 = value; break;
                case 12: Month12 = value; break;
            }
        }

        /// <summary>
        /// Returns the property boxed as object: longs for the IDs, ints for the starting month,
        /// starting year and bill count, doubles for the months and Total, and strings for the
        /// rest.
        /// </summary>
        public object GetColumnValue(Column col)
        {
            switch (col)
            {
                case Column.Project_ID: return ProjectId;
                case Column.Site_ID: return SiteId;
                case Column.Area_ID: return AreaId;
                case Column.Meter_ID: return MeterId;
                case Column.Starting_Month: return StartingMonth;
                case Column.Starting_Year: return StartingYear;
                case Column.M_Kind: return ItemType;
                case Column.F_Kind: return TouType;
                case Column.ToU_Period: return TouPeriod;
                case Column.Utility_Type: return UtilityCode;
                case Column.Scenario: return Scenario;
                case Column.Project_Name: return ProjectName;
                case Column.Site_Name: return SiteName;
                case Column.Area_Name: return AreaName;
                case Column.Meter_Name: return MeterName;
                case Column.Account_Number: return AccountNumber;
                case Column.Utility_Name: return UtilityName;
                case Column.Meter_Kind: return ItemName;
                case Column.Utility_Unit: return UnitName;
                case Column.Unit_Symbol: return UnitSymbol;
                case Column.Month1: return Month1;
                case Column.Month2: return Month2;
                case Column.Month3: return Month3;
                case Column.Month4: return Month4;
                case Column.Month5: return Month5;
                case Column.Month6: return Month6;
                case Column.Month7: return Month7;
                case Column.Month8: return Month8;
                case Column.Month9: return Month9;
                case Column.Month10: return Month10;
                case Column.Month11: return Month11;
                case Column.Month12: return Month12;
                case Column.Total: return Total;
                case Column.Num_of_Bills: return NumOfBills;
                // A number outside 1 to 34, such as (Column)0, gives null, which a caller cannot
                // tell apart from a string property that is null.
                default: return null;
            }
        }

        /// <summary>
        /// Finds the property's declared type by its name string. For example, Column.Total looks
        /// up "Total" and returns typeof(double). If a property is renamed but its string here is
        /// not, First finds no match and throws InvalidOperationException.
        /// </summary>
        public Type GetColumnType(Column col)
        {
            // The property list is read again on every call, so calling this for every column of
            // every row repeats the reflection work each time.
            var properties = typeof(CustomDataTimeAcrossRow).GetProperties();

            switch (col)
            {
                case Column.Project_ID: return properties.Where(x => x.Name == "ProjectId").First().PropertyType;
                case Column.Site_ID: return properties.Where(x => x.Name == "SiteId").First().PropertyType;
                case Column.Area_ID: return properties.Where(x => x.Name == "AreaId").First().PropertyType;
                case Column.Meter_ID: return properties.Where(x => x.Name == "MeterId").First().PropertyType;
                case Column.Starting_Month: return properties.Where(x => x.Name == "StartingMonth").First().PropertyType;
                case Column.Starting_Year: return properties.Where(x => x.Name == "StartingYear").First().PropertyType;
                case Column.M_Kind: return properties.Where(x => x.Name == "ItemType").First().PropertyType;
                case Column.F_Kind: return properties.Where(x => x.Name == "TouType").First().PropertyType;
                case Column.ToU_Period: return properties.Where(x => x.Name == "TouPeriod").First().PropertyType;
                case Column.Utility_Type: return properties.Where(x => x.Name == "UtilityCode").First().PropertyType;
                case Column.Scenario: return properties.Where(x => x.Name == "Scenario").First().PropertyType;
                case Column.Project_Name: return properties.Where(x => x.Name == "ProjectName").First().PropertyType;
                case Column.Site_Name: return properties.Where(x => x.Name == "SiteName").First().PropertyType;
                case Column.Area_Name: return properties.Where(x => x.Name == "AreaName").First().PropertyType;
                case Column.Meter_Name: return properties.Where(x => x.Name == "MeterName").First().PropertyType;
                case Column.Account_Number: return properties.Where(x => x.Name == "AccountNumber").First().PropertyType;
                case Column.Utility_Name: return properties.Where(x => x.Name == "UtilityName").First().PropertyType;
                case Column.Meter_Kind: return properties.Where(x => x.Name == "ItemName").First().PropertyType;
                case Column.Utility_Unit: return properties.Where(x => x.Name == "UnitName").First().PropertyType;
                case Column.Unit_Symbol: return properties.Where(x => x.Name == "UnitSymbol").First().PropertyType;
                case Column.Month1: return properties.Where(x => x.Name == "Month1").First().PropertyType;
                case Column.Month2: return properties.Where(x => x.Name == "Month2").First().PropertyType;
                case Column.Month3: return properties.Where(x => x.Name == "Month3").First().PropertyType;
                case Column.Month4: return properties.Where(x => x.Name == "Month4").First().PropertyType;
                case Column.Month5: return properties.Where(x => x.Name == "Month5").First().PropertyType;
                case Column.Month6: return properties.Where(x => x.Name == "Month6").First().PropertyType;
                case Column.Month7: return properties.Where(x => x.Name == "Month7").First().PropertyType;
                case Column.Month8: return properties.Where(x => x.Name == "Month8").First().PropertyType;
                case Column.Month9: return properties.Where(x => x.Name == "Month9").First().PropertyType;
                case Column.Month10: return properties.Where(x => x.Name == "Month10").First().PropertyType;
                case Column.Month11: return properties.Where(x => x.Name == "Month11").First().PropertyType;
                case Column.Month12: return properties.Where(x => x.Name == "Month12").First().PropertyType;
                case Column.Total: return properties.Where(x => x.Name == "Total").First().PropertyType;
                case Column.Num_of_Bills: return properties.Where(x => x.Name == "NumOfBills").First().PropertyType;
                // An unknown column gives typeof(DBNull), which matches the null that
                // GetColumnValue returns for the same case.
                default: return typeof(DBNull);
            }
        }
        
        /// <summary>
        /// Writes every field into sheet row rowNumber + 1, one cell at a time, at the column given
        /// by its Column number. For example, rowNumber 1 fills row 2, columns 1 to 34. Each
        /// assignment is a separate call into the Excel worksheet object. The sheet must accept
        /// writes at these positions.
        /// </summary>
        public void AddRowToExcelSheet(Microsoft.Office.Interop.Excel.Worksheet sheet, int rowNumber)
        {
            // The Column value is passed as the column index and reaches Excel as its underlying
            // number, so Project_ID lands in column 1.
            sheet.Cells[rowNumber + 1, Column.Project_ID] = ProjectId;
            sheet.Cells[rowNumber + 1, Column.Site_ID] = SiteId;
            sheet.Cells[rowNumber + 1, Column.Area_ID] = AreaId;
            sheet.Cells[rowNumber + 1, Column.Meter_ID] = MeterId;
            sheet.Cells[rowNumber + 1, Column.Starting_Month] = StartingMonth;
            sheet.Cells[rowNumber + 1, Column.Starting_Year] = StartingYear;
            // ItemType goes under M_Kind and TouType under F_Kind, following the enum's naming
            // rather than the property names.
            sheet.Cells[rowNumber + 1, Column.M_Kind] = ItemType;
            sheet.Cells[rowNumber + 1, Column.F_Kind] = TouType;
            sheet.Cells[rowNumber + 1, Column.ToU_Period] = TouPeriod;
            sheet.Cells[rowNumber + 1, Column.Utility_Type] = UtilityCode;
            sheet.Cells[rowNumber + 1, Column.Scenario] = Scenario;
            sheet.Cells[rowNumber + 1, Column.Project_Name] = ProjectName;
            sheet.Cells[rowNumber + 1, Column.Site_Name] = SiteName;
            sheet.Cells[rowNumber + 1, Column.Area_Name] = AreaName;
            sheet.Cells[rowNumber + 1, Column.Meter_Name] = MeterName;
            sheet.Cells[rowNumber + 1, Column.Account_Number] = AccountNumber;
            sheet.Cells[rowNumber + 1, Column.Utility_Name] = UtilityName;
            sheet.Cells[rowNumber + 1, Column.Meter_Kind] = ItemName;
            sheet.Cells[rowNumber + 1, Column.Utility_Unit] = UnitName;
            sheet.Cells[rowNumber + 1, Column.Unit_Symbol] = UnitSymbol;
            // Month slots are written as doubles, so unset months appear as 0 in the sheet rather
            // than as empty cells.
            sheet.Cells[rowNumber + 1, Column.Month1] = Month1;
            sheet.Cells[rowNumber + 1, Column.Month2] = Month2;
            sheet.Cells[rowNumber + 1, Column.Month3] = Month3;
            sheet.Cells[rowNumber + 1, Column.Month4] = Month4;
            sheet.Cells[rowNumber + 1, Column.Month5] = Month5;
            sheet.Cells[rowNumber + 1, Column.Month6] = Month6;
            sheet.Cells[rowNumber + 1, Column.Month7] = Month7;
            sheet.Cells[rowNumber + 1, Column.Month8] = Month8;
            sheet.Cells[rowNumber + 1, Column.Month9] = Month9;
            sheet.Cells[rowNumber + 1, Column.Month10] = Month10;
            sheet.Cells[rowNumber + 1, Column.Month11] = Month11;
            sheet.Cells[rowNumber + 1, Column.Month12] = Month12;
            sheet.Cells[rowNumber + 1, Column.Total] = Total;
            // Writes the bill count to column 34, the last column this method fills.
            sheet.Cells[rowNumber + 1, Column.Num_of_Bills] = NumOfBills;
        }

    }
}
