/*
 * Turns raw mouse messages, seen before the application's windows handle them, into WinForms mouse
 * events raised with this object as sender. The constructor registers the filter with the
 * application message loop, and Dispose removes it. PreFilterMessage maps each message to an event
 * and a button, and Raise unpacks the cursor position from lParam. Messages are never consumed, so
 * the windows still get them.
 */
using System;
using System.Windows.Forms;

namespace Ralvemex.HDCore.MouseHookHandler
{
    /// <summary>
    /// Watches the mouse input of the application's windows and raises MouseMove, MouseDown,
    /// MouseUp, MouseClick and MouseDoubleClick with this object as sender. Dispose stops
    /// watching.
    /// </summary>
    public class MouseHookEventHandler : IMessageFilter, IDisposable
    {
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONUP = 0x0205;
        private const int WM_RBUTTONDBLCLK = 0x0206;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MBUTTONUP = 0x0208;
        private const int WM_MBUTTONDBLCLK = 0x0209;

        /// <summary>
        /// MouseMove always reports MouseButtons.None, even while a button is held.
        /// </summary>
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        /// <summary>
        /// Raised right after MouseUp for every button release, whether or not the press happened
        /// in the same place.
        /// </summary>
        public event MouseEventHandler MouseClick;
        public event MouseEventHandler MouseDoubleClick;

        public MouseHookEventHandler()
        {
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Sees every message before its window; the message goes on to the window. A button
        /// release counts as a click.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_MOUSEMOVE:
                    Raise(MouseMove, m, MouseButtons.None, 0);
                    break;

                case WM_LBUTTONDOWN:
                case WM_RBUTTONDOWN:
                case WM_MBUTTONDOWN:
                    // The button messages are spaced three apart, so the offset is 0 for left, 3
                    // for right and 6 for middle. The same holds for the up and double-click
                    // groups.
                    Raise(MouseDown, m, Button(m.Msg - WM_LBUTTONDOWN), 1);
                    break;

                case WM_LBUTTONUP:
                case WM_RBUTTONUP:
                case WM_MBUTTONUP:
                    Raise(MouseUp, m, Button(m.Msg - WM_LBUTTONUP), 1);
                    Raise(MouseClick, m, Button(m.Msg - WM_LBUTTONUP), 1);
                    break;

                case WM_LBUTTONDBLCLK:
                case WM_RBUTTONDBLCLK:
                case WM_MBUTTONDBLCLK:
                    Raise(MouseDoubleClick, m, Button(m.Msg - WM_LBUTTONDBLCLK), 2);
                    break;
            }
            // Returning false lets every message reach its window.
            return false;
        }

        private static MouseButtons Button(int offset)
        {
            // Any offset other than 0 or 3 maps to Middle.
            return offset == 0 ? MouseButtons.Left : (offset == 3 ? MouseButtons.Right : MouseButtons.Middle);
        }

        private void Raise(MouseEventHandler handler, Message m, MouseButtons button, int clicks)
        {
            if (handler != null)
            {
                // The low word holds x and the high word holds y. Both are cast to short so that
                // negative coordinates keep their sign, for example low word 0xFFFF becomes x =
                // -1.
                long position = m.LParam.ToInt64();
                // The wheel delta is always 0, because wheel messages are not handled.
                handler(this, new MouseEventArgs(button, clicks, (short)(position & 0xFFFF), (short)((position >> 16) & 0xFFFF), 0));
            }
        }

        public void Dispose()
        {
            Application.RemoveMessageFilter(this);
        }
    }
}
