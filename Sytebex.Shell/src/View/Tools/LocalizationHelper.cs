/*
 * Applies localized resources to every control in a collection and then, recursively, to their
 * children, looking each control up by its Name.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Sytebex.Shell.View.Tools
{
    public static class LocalizationHelper
    {
        public static void ApplyResources(ComponentResourceManager resources, Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                resources.ApplyResources(control, control.Name);
                ApplyResources(resources, control.Controls);
            }
        }
    }
}
