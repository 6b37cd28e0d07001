// Written from its users (ReportHolderView, OCMainForm): the application's key listener. Mono has no global keyboard hook, so it listens to the key messages of this application's message loop.
using System;
using System.Windows.Forms;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// Raises KeyDown and KeyUp for every key message that reaches the application, before the
    /// focused control handles it (the message is never consumed). Pause stops the events until
    /// Resume.
    /// </summary>
    public class KeyboardListener : IMessageFilter, IDisposable
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;

        private bool _isPaused;

        public KeyboardListener()
        {
            System.Windows.Forms.Application.AddMessageFilter(this);
        }

        public event RawKeyEventHandler KeyDown;

        public event RawKeyEventHandler KeyUp;

        public void Pause()
        {
            _isPaused = true;
        }

        public void Resume()
        {
            _isPaused = false;
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (_isPaused)
                return false;

            var keyCode = (Keys)((int)(long)m.WParam & (int)Keys.KeyCode);
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                case WM_SYSKEYDOWN:
                    KeyDown?.Invoke(this, new RawKeyEventArgs(keyCode));
                    break;
                case WM_KEYUP:
                case WM_SYSKEYUP:
                    KeyUp?.Invoke(this, new RawKeyEventArgs(keyCode));
                    break;
            }
            return false;
        }

        public void Dispose()
        {
            System.Windows.Forms.Application.RemoveMessageFilter(this);
        }
    }
}
