/*
 * Stores a named export configuration as plain numbers, flags, dates and strings rather than
 * object graphs, so it can be saved as one flat record.
 */
using System;

namespace Sytebex.Data.Model
{
    public class CustomDataExportSettings : EqualableRecord<CustomDataExportSettings>
    {
        // Store settings in a data-friendly format
        public virtual string Name { get; set; }
        /// <summary>
        /// DataFormatId and UtilityOptionId are raw identifiers, not references, so nothing here
        /// checks that they still match existing options.
        /// </summary>
        public virtual int DataFormatId { get; set; }
        public virtual long UtilityOptionId { get; set; }
        public virtual Level Level { get; set; }
        public virtual bool SelectAllProjectItems { get; set; }
        /// <summary>
        /// The *Json properties hold selections as text; this class neither parses nor validates
        /// them, so readers and writers must agree on the format.
        /// </summary>
        public virtual string SelectedProjectItemIdsJson { get; set; }
        public virtual ReportScenarioType ScenarioType { get; set; }
        public virtual bool ShowScenarioDifference { get; set; }
        public virtual bool ShowScenarioPercentDifference { get; set; }
        public virtual string SelectedReportYearsJson { get; set; }
        public virtual int BillAssignment { get; set; }
        public virtual int DateOptionIndex { get; set; }
        /// <summary>
        /// StartDate, EndDate and MonthCount are stored independently; no rule here ties them
        /// together or orders the dates.
        /// </summary>
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
        public virtual int MonthCount { get; set; }
        public virtual string SelectedPhysicalUnitsJson { get; set; }
        public virtual string SelectedCostOptionsJson { get; set; }
        public virtual string SelectedVariablesJson { get; set; }
        public virtual int ExportDataOptionIndex { get; set; }
    }
}
