/*
 * Lets callers pass an Action to Control.Invoke and Control.BeginInvoke, casting it to Delegate so
 * the calls bind to the Control methods.
 */
using System;
using System.Windows.Forms;

namespace Sytebex.Shell.View.Tools
{
    public static class ControlExtensions
    {
        public static void Invoke(this Control control, Action action)
        {
            // Runs inline when already on the control's thread; otherwise blocks until the UI
            // thread has run the action.
            if (control.InvokeRequired)
            {
                control.Invoke((Delegate)action);
                return;
            }

            action();
        }

        public static void BeginInvoke(this Control control, Action action)
        {
            control.BeginInvoke((Delegate)action);
        }
    }
}
