/*
 * Describes a report: its name, folder, type, visibility flags, settings set, saved reports and an
 * optional link to another definition through LibraryReport and its id.
 */
using System;
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class ReportDefinition : EqualableRecord<ReportDefinition>
    {
        /// <summary>
        /// Both sets start empty and non-null; SavedReports has a protected setter, so outside code
        /// changes its contents rather than replacing the set.
        /// </summary>
        public ReportDefinition()
        {
            ReportSettings = new HashSet<ReportSettings>();
            SavedReports = new HashSet<SavedReport>();
        }

        public virtual string Name { get; set; }
        public virtual ReportFolder ReportFolder { get; set; }
        public virtual System.Collections.Generic.ISet<ReportSettings> ReportSettings { get; set; }
        public virtual ReportType ReportType { get; set; }
        public virtual Boolean ShowForClassicBaselineMode { get; set; }
        public virtual Boolean ShowForTMYWeatherMode { get; set; }
        public virtual SavedReport SavedReport { get; set; }
        public virtual ReportDefinition LibraryReport { get; set; }
        /// <summary>
        /// db table id of library report; needed to allow for optimized db queries
        /// </summary>
        public virtual long LibraryReport_Id { get; set; }
        public virtual ISet<SavedReport> SavedReports { get; protected set; }
    
        /// <summary>
        /// SequenceNumber has no uniqueness or range check here.
        /// </summary>
        public virtual int SequenceNumber { get; set; }

    }
}
