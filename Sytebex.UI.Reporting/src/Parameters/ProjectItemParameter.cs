/*
 * Carries a report's level and selected item ids with flags for separating reports and for which
 * controls and names to show; validation rejects an empty selection where one is needed.
 */
using DevExpress.XtraReports.UI;
using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;
using System;
using System.Collections.Generic;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class ProjectItemParameter : AbstractReportParameter
    {
        /// <summary>
        /// Starts with an empty id list, separation off but allowed, and every flag true except the
        /// two extra name and event control flags; ReportLevel, ProjectItemParameterOption and
        /// SeparatingControlCaption are left unassigned.
        /// </summary>
        public ProjectItemParameter() : base()
        {
            this.Name = "ProjectItemParameter";
            SelectedItemIds = new List<long>();
            SeparateReportPerLevelEntity = false;
            IsSeparatingAllowed = true;
            IsSeparatingEnabled = true;
            IsSeparatingControlVisible = true;
            LevelSelectorEnabled = true;
            MaxCheckedItems = 0;
            IsControlVisible = true;
            IsShowSiteAreaNamesControlVisible = false;
            IsShowEventsModsControlVisible = false;
            ShowEvents = true;
            ShowModifications = true;
            ShowAreaName = true;
            ShowSiteName = true;
        }

        public Level ReportLevel { get; set; }
        public SingleChoice<ProjectItemParameterOptions> ProjectItemParameterOption { get; set; }
        public List<Int64> SelectedItemIds { get; set; }
        public bool LevelSelectorEnabled { get; set; }
        public bool SeparateReportPerLevelEntity { get; set; }

        public bool IsSeparatingAllowed { get; set; }
        public bool IsSeparatingEnabled { get; set; }
        public bool IsSeparatingControlVisible { get; set; }
        public String SeparatingControlCaption { get; set; }
        public int MaxCheckedItems { get; set; }
        public bool IsControlVisible { get; set; }
        public bool IsShowSiteAreaNamesControlVisible { get; set; }
        public bool IsShowEventsModsControlVisible { get; set; }

        public bool ShowEvents { get; set; }
        public bool ShowAreaName { get; set; }
        public bool ShowSiteName { get; set; }
        public bool ShowModifications { get; set; }

        /// <summary>
        /// At Project level the &amp;&amp; short-circuits, so the option is not read and may be
        /// null. Otherwise a missing selection gives, with Name unchanged, "ProjectItemParameter:
        /// No items selected".
        /// </summary>
        public override bool ValidateParameters(out string errorMessage)
        {
            // Selected ids are required only below Project level and when not all items are
            // chosen. ProjectItemParameterOption is never assigned here, so it must be set before
            // validation.
            if (ReportLevel != Level.Project && this.ProjectItemParameterOption.Value != ProjectItemParameterOptions.AllItems)
            {
                // A null list is treated like an empty one.
                if (SelectedItemIds == null || SelectedItemIds.Count == 0)
                {
                    errorMessage = String.Format("{0}: No items selected", this.Name);
                    return false;
                }
            }
            errorMessage = "";
            return true;
        }
    }
}
