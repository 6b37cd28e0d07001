/*
 * Three export modes, each labelled through the Display attribute, which looks up its display name
 * by key in the Strings resources.
 */
using System.ComponentModel.DataAnnotations;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.UI.Reporting.Infrastructure
{
    public enum ReportExportMode
    {
        /// <summary>
        /// As the first member, SingleFile is zero and so the default value.
        /// </summary>
        [Display(ResourceType = typeof (Strings), Name = "ReportExportMode_SingleFile")]
        SingleFile,

        [Display(ResourceType = typeof (Strings), Name = "ReportExportMode_SectionBySection")]
        SectionBySection,

        [Display(ResourceType = typeof (Strings), Name = "ReportExportMode_DifferentFiles")]
        DifferentFiles,
    }
}
