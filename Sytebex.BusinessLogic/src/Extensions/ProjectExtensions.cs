/*
 * A project counts as unnamed only when its Name equals the default text exactly, with a
 * case-sensitive comparison.
 */
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class ProjectExtensions
    {
        const string unnamedProjectName = "New Project";

        public static bool IsUnnamed(this Project project)
        {
            return project.Name == unnamedProjectName;
        }
    }
}
