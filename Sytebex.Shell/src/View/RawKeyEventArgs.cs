// Written from its users (RawKeyEventHandler, ReportHolderView): the key that the KeyboardListener saw go down or up.
using System;
using System.Windows.Forms;
using Key = System.Windows.Input.Key;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// A key message seen by the <see cref="KeyboardListener"/>, with the key named as
    /// System.Windows.Input names it (left and right modifier keys apart).
    /// </summary>
    public class RawKeyEventArgs : EventArgs
    {
        public RawKeyEventArgs(Keys keyCode)
        {
            Key = ToKey(keyCode);
        }

        public Key Key { get; private set; }

        /// <summary>
        /// The generic Ctrl, Shift and Alt codes that a key message carries count as the left key;
        /// every other key has the same name in both enumerations.
        /// </summary>
        private static Key ToKey(Keys keyCode)
        {
            switch (keyCode)
            {
                case Keys.ControlKey:
                case Keys.LControlKey:
                    return Key.LeftCtrl;
                case Keys.RControlKey:
                    return Key.RightCtrl;
                case Keys.ShiftKey:
                case Keys.LShiftKey:
                    return Key.LeftShift;
                case Keys.RShiftKey:
                    return Key.RightShift;
                case Keys.Menu:
                case Keys.LMenu:
                    return Key.LeftAlt;
                case Keys.RMenu:
                    return Key.RightAlt;
            }
            Key key;
            return Enum.TryParse(keyCode.ToString(), out key) ? key : Key.None;
        }
    }
}
