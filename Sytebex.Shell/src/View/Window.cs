// Written from its user (ReportHolderView): the invisible zero-size window it places over the main form while the folder dialog is open. ReportHolderView names WPF's Window; Mono has no WPF, so it is a borderless Windows Forms form with the members the view sets.
using System.Windows.Forms;

namespace Sytebex.Shell.View
{
    public enum WindowStyle
    {
        None
    }

    public enum ResizeMode
    {
        NoResize
    }

    public enum WindowStartupLocation
    {
        Manual
    }

    /// <summary>
    /// A window kept out of the task bar; Left, Top, Width, Height, Show and Close are the form's
    /// own.
    /// </summary>
    public class Window : Form
    {
        public Window()
        {
            ShowInTaskbar = false;
        }

        /// <summary>
        /// None leaves the window without border or caption.
        /// </summary>
        public WindowStyle WindowStyle
        {
            get { return WindowStyle.None; }
            set { FormBorderStyle = FormBorderStyle.None; }
        }

        /// <summary>
        /// NoResize leaves the window without sizing, minimize and maximize.
        /// </summary>
        public ResizeMode ResizeMode
        {
            get { return ResizeMode.NoResize; }
            set
            {
                MinimizeBox = false;
                MaximizeBox = false;
            }
        }

        /// <summary>
        /// Manual places the window at the Left and Top it is given.
        /// </summary>
        public WindowStartupLocation WindowStartupLocation
        {
            get { return WindowStartupLocation.Manual; }
            set { StartPosition = FormStartPosition.Manual; }
        }
    }
}
