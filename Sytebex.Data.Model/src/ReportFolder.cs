/*
 * Models a folder of report definitions that can nest: each folder has an optional parent and a
 * set of child folders, plus a name, type, header, footer and output flags.
 */
using System;
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class ReportFolder : EqualableRecord<ReportFolder>
    {
        public ReportFolder()
        {
            ReportDefinitions = new HashSet<ReportDefinition>();
            ChildReportFolders = new HashSet<ReportFolder>();
        }

        public virtual string Name { get; set; }
        public virtual ReportFolderType ReportFolderType { get; set; }
        public virtual string ReportHeader { get; set; }
        public virtual string ReportFooter { get; set; }
        public virtual Boolean ViewInOC { get; set; }
        public virtual Boolean ExportToPDF { get; set; }
        public virtual Boolean ExportToExcel { get; set; }
        /// <summary>
        /// Parent and children are separate properties; nothing here keeps ParentReportFolder and
        /// ChildReportFolders consistent, so callers must update both sides.
        /// </summary>
        public virtual ReportFolder ParentReportFolder { get; set; }
        public virtual ISet<ReportFolder> ChildReportFolders { get; set; }
        public virtual ISet<ReportDefinition> ReportDefinitions { get; set; }
   }
}
