/*
 * Carries the parameters of a custom data report as a settable request derived from DataRequest.
 * Alongside it are small types for the chosen units and variables, and a response that holds a row
 * count. The only logic is SetYtdRequestDate. When the date option is year-to-date, it fills
 * StartDate and EndDate from the current clock and the project's fiscal starting month, so for
 * that option the dates mean nothing until it has been called.
 */
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Queries;
using System.Collections.Generic;
using System;
using Sytebex.Data.Infrastructure;

namespace Sytebex.Data.Reporting.Reports.CustomDataReport
{
    public class CustomDataReportRequest : DataRequest
    {
        public CustomDataReportFormat DataFormat { get; set; }
        public long UtilityId { get; set; }
        public int UtilityBaseType { get; set; }
        public Level Level { get; set; }

        public bool AllProjectItemsSelected { get; set; }
        public IList<long> SelectedProjectItemIds { get; set; }

        public ReportScenarioType ScenarioType { get; set; }
        public bool ShowScenarioDifference { get; set; }
        public bool ShowScenarioPercentDifference { get; set; }
        

        public IList<int> ReportYears { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }

        public DateRangeParameterOption DateOption { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public int MonthCount { get; set; }

        public IList<UtilityUnitIds> SelectedPhysicalUnits { get; set; }
        public IList<ReportCostOption> SelectedCostOptions { get; set; }
        public IList<VariableOption> SelectedVariables { get; set; }

        public TOUDataOption ExportDataOption { get; set; }
        public string ExcelFileName { get; set; }

        /// <summary>
        /// For any option other than Ytd, this leaves StartDate and EndDate exactly as they were
        /// set. projectSettings is read only in the Ytd branch, where StartingMonth picks the first
        /// month of the range.
        /// </summary>
        public void SetYtdRequestDate(ProjectSettings projectSettings)
        {
            if (DateOption == DateRangeParameterOption.Ytd)
            {
                // This is the calendar-year default, and it is kept when StartingMonth is 1: the
                // range then begins on 1 January of the current year.
                StartDate = new DateTime(DateTime.Now.Year, 1, 1);
                // With a fiscal year starting in a month other than January, the start moves to
                // that month of this year if it has been reached, else of last year.
                if (projectSettings.StartingMonth !=1)
                {
                    // Greater or equal, so in the starting month itself the range begins that
                    // month; e.g. starting month 7 in July gives July of this year.
                    if (DateTime.Now.Month >= projectSettings.StartingMonth)
                        StartDate = new DateTime(DateTime.Now.Year, projectSettings.StartingMonth, 1);
                    else
                        StartDate = new DateTime(DateTime.Now.Year - 1, projectSettings.StartingMonth, 1);
                }

                // EndDate is the current local moment, including the time of day, not the end of a
                // day or month.
                EndDate = DateTime.Now;
            }
        }
    }

    public class UtilityUnitIds
    {
        public long UtilityId { get; set; }
        public long UnitId { get; set; }
        public TouType TouType { get; set; }
        public TouPeriod? TouPeriod { get; set; }
        public string Name { get; set; }
    }

    public class VariableOption
    {
        public string Name { get; set; }
        public DataVariableType VariableType { get; set; }
        public long VariableId { get; set; }
    }

    public class CustomDataExportResponse
    {
        public int RowCount { get; set; }
    }
}
