/*
 * Recursively removes data bindings from a control tree, clearing each child's subtree before the
 * control's own bindings.
 */
using System.Windows.Forms;

namespace Sytebex.UI.Infrastructure.Binding
{
    public static class ControlExtensions
    {
        public static void ClearBindings(this Control control)
        {
            foreach (var c in control.Controls)
            {
                ((Control)c).ClearBindings();
            }
            control.DataBindings.Clear();
        }
    }
}
