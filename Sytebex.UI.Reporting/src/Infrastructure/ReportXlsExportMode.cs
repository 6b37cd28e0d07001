/*
 * Has the same three members as ReportExportMode but resolves its labels through its own
 * ReportXlsExportMode_ keys in Strings.
 */
using System.ComponentModel.DataAnnotations;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.UI.Reporting.Infrastructure
{
    public enum ReportXlsExportMode
    {
        [Display(ResourceType = typeof (Strings), Name = "ReportXlsExportMode_SingleFile")]
        SingleFile,

        [Display(ResourceType = typeof (Strings), Name = "ReportXlsExportMode_SectionBySection")]
        SectionBySection,

        [Display(ResourceType = typeof (Strings), Name = "ReportXlsExportMode_DifferentFiles")]
        DifferentFiles,
    }
}
