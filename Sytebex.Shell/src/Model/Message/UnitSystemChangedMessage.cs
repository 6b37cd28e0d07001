/*
 * Message carrying a ProjectSettings instance, set once in the constructor and read-only
 * afterwards.
 */
using Sytebex.Data.Model;

namespace Sytebex.Shell.Model.Message
{
    public class UnitSystemChangedMessage
    {
        public UnitSystemChangedMessage(ProjectSettings projectSettings)
        {
            ProjectSettings = projectSettings;
        }

        public ProjectSettings ProjectSettings { get; private set; }
    }
}
