/*
 * Three export sources whose display labels come from Strings resource keys given by each member's
 * Display attribute.
 */
using System.ComponentModel.DataAnnotations;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.UI.Reporting.Infrastructure
{
    public enum ReportExportSource
    {
        /// <summary>
        /// As the first member, SingleReport is zero and so the default value.
        /// </summary>
        [Display(ResourceType = typeof (Strings), Name = "ReportExportSource_SingleReport")]
        SingleReport,

        [Display(ResourceType = typeof (Strings), Name = "ReportExportSource_AllReportsSingleFile")]
        AllReportsSingleFile,

        [Display(ResourceType = typeof (Strings), Name = "ReportExportSource_AllReportsDifferentFiles")]
        AllReportsDifferentFiles,
    }
}
