/*
 * Sets screen brightness by writing one gray gamma ramp to the device context of the whole screen,
 * and powers the monitors off or on with a broadcast system command. The brightness field caches
 * the level. SetDisplayBrightness updates it only after the driver accepts the ramp, and
 * ResetDisplayBrightness recomputes it from the ramp the display actually has. Every ramp call
 * takes a screen device context and releases it in a finally block, so a failed call leaves no
 * handle open.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralvemex.HDCore.DisplayHandler
{
    /// <summary>
    /// Display brightness through the screen's gamma ramp, and monitor power.
    /// </summary>
    public class DisplayHandler
    {
        private const int HWND_BROADCAST = 0xFFFF;
        private const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// SC_MONITORPOWER is sent as the wParam of WM_SYSCOMMAND, and the lParam carries the power
        /// state.
        /// </summary>
        private const int SC_MONITORPOWER = 0xF170;
        /// <summary>
        /// As the SC_MONITORPOWER lParam, 2 turns the displays off and -1 turns them on.
        /// </summary>
        private const int MonitorOff = 2;
        private const int MonitorOn = -1;

        /// <summary>
        /// Sequential layout with three inline 256-element ushort arrays gives the 3 × 256 word
        /// buffer that the gdi32 ramp calls read and fill.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct GammaRamp
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public ushort[] Red;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public ushort[] Green;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public ushort[] Blue;
        }

        /// <summary>
        /// With IntPtr.Zero this returns the device context of the whole screen, and each one taken
        /// must be given back with ReleaseDC.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        private static extern bool GetDeviceGammaRamp(IntPtr hDC, ref GammaRamp lpRamp);

        [DllImport("gdi32.dll")]
        private static extern bool SetDeviceGammaRamp(IntPtr hDC, ref GammaRamp lpRamp);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Starts at 128 and is not read from the display at construction, so call
        /// ResetDisplayBrightness first to get the real level.
        /// </summary>
        private int brightness = 128;

        public DisplayHandler()
        {
        }

        /// <summary>
        /// The brightness level last set or read, 0 (dark) to 256 (bright).
        /// </summary>
        public int GetDisplayBrightness()
        {
            // Returns the cached value without asking the display.
            return brightness;
        }

        /// <summary>
        /// Each ramp entry i becomes i * (level + 128), at most 65535, so level 129 is the
        /// identity ramp.
        /// </summary>
        public bool SetDisplayBrightness(int level)
        {
            GammaRamp ramp = NewRamp();
            for (int i = 0; i < 256; i++)
            {
                // Level 0 gives entry 255 = 255 × 128 = 32640, about half of full output. Level
                // 256 multiplies by 384, so entries from 171 upward (171 × 384 = 65664) are capped
                // at 65535.
                ushort value = (ushort)Math.Min(i * (level + 128), ushort.MaxValue);
                ramp.Red[i] = value;
                ramp.Green[i] = value;
                ramp.Blue[i] = value;
            }

            IntPtr hDC = GetDC(IntPtr.Zero);
            try
            {
                // When the driver rejects the ramp, the method returns early and the cached level
                // keeps its old value.
                if (!SetDeviceGammaRamp(hDC, ref ramp))
                {
                    return false;
                }
            }
            finally
            {
                ReleaseDC(IntPtr.Zero, hDC);
            }
            // Stored only after a successful write, so the cache matches what the display has.
            brightness = level;
            return true;
        }

        /// <summary>
        /// Takes the display's current level from its gamma ramp.
        /// </summary>
        public void ResetDisplayBrightness()
        {
            // The arrays are allocated first so the marshaller has 256-element buffers to fill.
            GammaRamp ramp = NewRamp();
            IntPtr hDC = GetDC(IntPtr.Zero);
            try
            {
                if (GetDeviceGammaRamp(hDC, ref ramp))
                {
                    // Only the red channel's middle entry is sampled. For the identity ramp,
                    // Red[128] = 32896, and (32896 + 64) / 128 = 257, minus 128 gives 129. Adding
                    // 64 rounds to the nearest step, and the result is clamped to 0..256.
                    brightness = Math.Max(0, Math.Min(256, (ramp.Red[128] + 64) / 128 - 128));
                }
            }
            finally
            {
                ReleaseDC(IntPtr.Zero, hDC);
            }
        }

        public void TurnOffDisplays()
        {
            // HWND_BROADCAST delivers the command to every top-level window.
            SendMessage((IntPtr)HWND_BROADCAST, WM_SYSCOMMAND, (IntPtr)SC_MONITORPOWER, (IntPtr)MonitorOff);
        }

        public void TurnOnDisplays()
        {
            SendMessage((IntPtr)HWND_BROADCAST, WM_SYSCOMMAND, (IntPtr)SC_MONITORPOWER, (IntPtr)MonitorOn);
        }

        /// <summary>
        /// Each array must match the SizeConst of 256 declared on the struct.
        /// </summary>
        private static GammaRamp NewRamp()
        {
            GammaRamp ramp = new GammaRamp();
            ramp.Red = new ushort[256];
            ramp.Green = new ushort[256];
            ramp.Blue = new ushort[256];
            return ramp;
        }
    }
}
