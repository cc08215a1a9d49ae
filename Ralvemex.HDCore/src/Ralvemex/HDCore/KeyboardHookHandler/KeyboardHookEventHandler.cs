using System;
using System.Windows.Forms;

namespace Ralvemex.HDCore.KeyboardHookHandler
{
    /// <summary>
    /// Watches the keyboard input of the application's windows and raises KeyDown, KeyPress and
    /// KeyUp with this object as sender. Dispose stops watching.
    /// </summary>
    public class KeyboardHookEventHandler : IMessageFilter, IDisposable
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_CHAR = 0x0102;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;

        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event KeyEventHandler KeyUp;

        public KeyboardHookEventHandler()
        {
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Sees every message before its window; the message goes on to the window.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                case WM_SYSKEYDOWN:
                    if (KeyDown != null) KeyDown(this, new KeyEventArgs((Keys)(int)m.WParam.ToInt64() | Control.ModifierKeys));
                    break;

                case WM_CHAR:
                    if (KeyPress != null) KeyPress(this, new KeyPressEventArgs((char)m.WParam.ToInt64()));
                    break;

                case WM_KEYUP:
                case WM_SYSKEYUP:
                    if (KeyUp != null) KeyUp(this, new KeyEventArgs((Keys)(int)m.WParam.ToInt64() | Control.ModifierKeys));
                    break;
            }
            return false;
        }

        public void Dispose()
        {
            Application.RemoveMessageFilter(this);
        }
    }
}
