/*
 * Queries and toggles the Windows screensaver for the current user. The state getters and
 * TurnOn/TurnOffScreensaver call SystemParametersInfo with fixed action codes. The ByProcess pair
 * instead reads the screensaver program path from the user's Control Panel\Desktop registry key.
 * They either start that program with /s, or find a running process whose name begins with the
 * program's base name and kill it.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Microsoft.Win32;

namespace Ralvemex.HDCore.ScreensaverHandler
{
    public class ScreensaverHandler
    {
        /// <summary>
        /// The two overloads of the same entry point let the result be written back as either an
        /// int or a bool.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool SystemParametersInfo(int nAction, int nParam, ref int nResult, int nUpdate);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool SystemParametersInfo(int nAction, int nParam, ref bool nResult, int nUpdate);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);


        public ScreensaverHandler()
        {
        }

        /// <summary>
        /// Returns if the screensaver is active on the system.
        /// </summary>
        public bool GetScreensaverEnabledState()
        {
            bool active = false;
            // The call's return value is ignored, so if the call fails, active stays false.
            SystemParametersInfo(16, 0, ref active, 0);
            return active;
        }

        /// <summary>
        /// Returns if the screensaver it self is running right now.
        /// </summary>
        public bool GetScreensaverRunningState()
        {
            bool active = false;
            SystemParametersInfo(114, 0, ref active, 0);
            return active;
        }

        /// <summary>
        /// Returns the location of the executable file of the default Screensaver.
        /// </summary>
        public string GetScreensaverExecutable()
        {
            object ssLocation = null;

            // OpenSubKey returns null when the key is missing. A missing key and a missing value
            // both end in an empty string.
            RegistryKey rkey = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop");
            if (rkey != null)
            {
                ssLocation = rkey.GetValue("SCRNSAVE.EXE");
                rkey.Close();
            }

            if (ssLocation == null)
            {
                return String.Empty;
            }
            return ssLocation.ToString();
        }

        /// <summary>
        /// Turns on screensaver
        /// </summary>   
        public bool TurnOnScreensaver()
        {
            int result = 0;

            //Enables the screen saver.
            SystemParametersInfo(17, 1, ref result, 2);

            // Returns true whatever the native call reports.
            return true;
        }

        public bool TurnOnScreensaverByProcess()
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = GetScreensaverExecutable();
                // A screensaver program given /s runs its full-screen display.
                p.StartInfo.Arguments = "/s";

                // Start is only tried with a non-empty path. An empty path, or any exception
                // thrown while starting, gives false.
                return (!string.IsNullOrEmpty(p.StartInfo.FileName) ? p.Start() : false);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Turns off screensaver
        /// </summary> 
        public bool TurnOffScreensaver()
        {
            int result = 0;

            // Same call as TurnOnScreensaver, with 0 in place of 1.
            SystemParametersInfo(17, 0, ref result, 2);

            return true;
        }

        public bool TurnOffScreensaverByProcess()
        {
            try
            {
                // The program that TurnOnScreensaverByProcess started from the registry value.
                string name = System.IO.Path.GetFileNameWithoutExtension(GetScreensaverExecutable()).ToUpper();
                // An empty base name would prefix-match every process, so the method returns early
                // instead.
                if (name.Length == 0)
                {
                    return false;
                }
                // Matching compares uppercased names by prefix, so a value of Ribbons.scr gives
                // RIBBONS, which matches both Ribbons and RibbonsHelper. Only the first match in
                // enumeration order is killed.
                foreach (Process p in Process.GetProcesses())
                {
                    if (System.IO.Path.GetFileName(p.ProcessName).ToUpper().StartsWith(name))
                    {
                        p.Kill();
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                // Any exception, such as being denied access when killing a process, ends the
                // search with false.
                return false;
            }
        }
    }
}
