/*
 * Report parameter holding the years a report covers, plus a data grouping choice with the Item
 * option removed. Both constructors run Initialize first. The copy constructor therefore starts
 * from a new list and appends the source's years to it instead of sharing the source list.
 * Validation fails when the list is null or empty.
 */
using System;
using System.Collections.Generic;

using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class ReportYearsParameter : AbstractReportParameter
    {
        #region Constructors

        public ReportYearsParameter()
        {
            Initialize();
        }

        public ReportYearsParameter(ReportYearsParameter reportParam)
        {
            Initialize();
            this.IsReadOnly = reportParam.IsReadOnly;
            this.ReportYears.AddRange(reportParam.ReportYears);
            this.SingleSelectionMode = reportParam.SingleSelectionMode;
            // The grouping choice and its visibility flag are copied together, and only when the
            // source has a choice. Otherwise the default from Initialize stays.
            if (reportParam.DataGroupByOption != null)
            {
                this.DataGroupByOption = reportParam.DataGroupByOption;
                this.DataGroupByControlsVisible = reportParam.DataGroupByControlsVisible;
            }
        }

        private void Initialize()
        {
            ReportYears = new List<int>();
            SingleSelectionMode = false;
            Name = "ReportYearsParameter";
            DataGroupByOption = SingleChoice<DataGroupBy>.FromEnum();
            // Removing Item right after FromEnum means it can never be picked here.
            DataGroupByOption.List.Remove(DataGroupBy.Item);
            DataGroupByControlsVisible = false;
        }

        #endregion

        #region Properties

        public List<int> ReportYears { get; set; }

        public bool SingleSelectionMode { get; set; }
        
        public SingleChoice<DataGroupBy> DataGroupByOption { get; set; }

        public bool DataGroupByControlsVisible { get; set; }

        #endregion

        #region Validation

        public override bool ValidateParameters(out string errorMessage)
        {
            if (ReportYears == null || ReportYears.Count == 0)
            {
                errorMessage = string.Format("{0}: No items selected", Name);
                return false;
            }

            errorMessage = "";
            return true;
        }

        #endregion
    }
}
