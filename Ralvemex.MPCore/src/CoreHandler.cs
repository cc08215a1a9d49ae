using System;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Management;

using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.ServiceProcess;
using System.IO;
using System.Windows.Forms;

using System.Security.Principal;


using MediaPortal.Profile;
using MediaPortal.Dialogs;
using MediaPortal.Util;
using MediaPortal.GUI.Library;
using MediaPortal.Configuration;
using MPStrings = MediaPortal.Services.Strings;
using MPLevel = MediaPortal.Services.Level;

namespace Ralvemex.MPCore
{
	/// <summary>
	/// <b>Core</b> contains all shared methods for Ralvemex.
	/// <para>
	/// To get an object of this class use:<br />
	/// <i>CoreHandler core = new CoreHandler();</i>
	/// </para>
	/// </summary>
	public partial class CoreHandler
	{
		#region Public methods

		#region System methods

		/// <summary>
		/// Get a string with all processor features.
		/// </summary>
		/// <returns>Processor features</returns>
		public string GetProcessorFeatures()
		{
			string systemProcssorFeatures = string.Empty;
			if (IsProcessorFeaturePresent(3))
			{
				systemProcssorFeatures += MPStrings.executeMMXInstructions;
			}
			if (IsProcessorFeaturePresent(3))
			{
				if (systemProcssorFeatures.Length > 0) systemProcssorFeatures += "; ";
				systemProcssorFeatures += MPStrings.executePFInstructions;
			}
			if (IsProcessorFeaturePresent(6))
			{
				if (systemProcssorFeatures.Length > 0) systemProcssorFeatures += "; ";
				systemProcssorFeatures += MPStrings.executeXMMIInstructions;
			}
			if (IsProcessorFeaturePresent(9))
			{
				if (systemProcssorFeatures.Length > 0) systemProcssorFeatures += "; ";
				systemProcssorFeatures += MPStrings.executeDECInstructions;
			}
			if (IsProcessorFeaturePresent(8))
			{
				if (systemProcssorFeatures.Length > 0) systemProcssorFeatures += "; ";
				systemProcssorFeatures += MPStrings.executeVFPInstructions;
			}
			if (IsProcessorFeaturePresent(6))
			{
				if (systemProcssorFeatures.Length > 0) systemProcssorFeatures += "; ";
				systemProcssorFeatures += MPStrings.executeSSEInstructions;
			}
			if (IsProcessorFeaturePresent(10))
			{
				if (systemProcssorFeatures.Length > 0) systemProcssorFeatures += "; ";
				systemProcssorFeatures += MPStrings.executeWIInstructions;
			}
			if (IsProcessorFeaturePresent(13))
			{
				if (systemProcssorFeatures.Length > 0) systemProcssorFeatures += "; ";
				systemProcssorFeatures += MPStrings.executeVIInstructions;
			}
			return systemProcssorFeatures;
		}

		/// <summary>
		/// Generate a random integer number.
		/// </summary>
		/// <returns>Random number</returns>
		public int GetRandomNumber()
		{
			// A new Random is created on every call.
			System.Random randomClass = new System.Random();
			return randomClass.Next();
		}

		/// <summary>
		/// Generate a random integer number in a specific value range.
		/// </summary>
		/// <param name="start">Start value of random generation</param>
		/// <param name="end">End value of random generation</param>
		/// <returns>Random number</returns>
		public int GetRandomNumber(int start, int end)
		{
			System.Random randomClass = new System.Random();
			// The end value is exclusive and must be at least start, as Random.Next requires.
			return randomClass.Next(start, end);
		}

		/// <summary>
		/// Generate a random single letter.
		/// </summary>
		/// <returns>Random letter/character</returns>
		public char GetRandomLetter()
		{
			// Next(0, 26) excludes 26, so the code runs from 97 to 122, which covers 26
			// consecutive characters.
			return (char)(97 + GetRandomNumber(0, 26));
		}

		/// <summary>
		/// Empty Recycle Bin of the current system.
		/// </summary>
		/// <remarks>
		/// If dialogs and progressbar are not displayed, the execution may block because
		/// the user must give feedback a second time. Normally that's what
		/// the user wants to see. So keep in mind, that MediaPortal may seems
		/// to be hung up due excecution blocking.
		/// </remarks>
		/// <param name="rootPath">If you would like to empty Recycle Bin only from a specific drive (locale only), enter a path to that drive or to a file there. The drive must be there; otherwise an empty string or null is <b>NOT</b> allowed!.</param>
		/// <param name="showConfirmation">Show a confirmation dialog, if user want to empty the Recycle Bin.</param>
		/// <param name="showProgressbar">Show progressbar during emptying Recycle Bin.</param>
		/// <param name="playSound">Play sound during emptying Recycle Bin.</param>
		public void EmptyRecycleBin(string rootPath, bool showConfirmation, bool showProgressbar, bool playSound)
		{
			uint recycleBinFlags = 0x00000000;
			// Each flag is set when the matching option is off, so passing true for all three
			// sends 0 and keeps every prompt, progress display and sound.
			if (!showConfirmation) recycleBinFlags |= 0x00000001;
			if (!showProgressbar) recycleBinFlags |= 0x00000002;
			if (!playSound) recycleBinFlags |= 0x00000004;
			// Passing a null owner handle means any dialog that Windows shows has no parent
			// window.
			SHEmptyRecycleBin(IntPtr.Zero, rootPath, recycleBinFlags);
		}

		/// <summary>
		/// Check if Windows Restore is available on current System.
		/// </summary>
		/// <returns>Return true, if Windows System restore is avialable</returns>
		public bool CheckIfWindowsRestoreAvailable()
		{
			// This method also stores the version numbers into instance fields as a side effect.
			systemVersionMajor = System.Environment.OSVersion.Version.Major;
			systemVersionMinor = System.Environment.OSVersion.Version.Minor;
			// check system version
			if (
				(systemVersionMajor == 4 && systemVersionMinor == 90)
				||
				(systemVersionMajor == 5 && systemVersionMinor == 1)
				||
				((systemVersionMajor == 6 && systemVersionMinor == 0) || (systemVersionMajor == 6 && systemVersionMinor == 1))
				)
			{
				// check for srrstr.dll
				if (System.IO.File.Exists(System.Environment.SystemDirectory + MPStrings.srrstrDLLPath))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Create a Restore Point in Windows.
		/// </summary>
		/// <param name="restoreType">Type of restore point</param>
		/// <param name="restoreDescription">Description of restore point</param>
		/// <param name="restoreSequence">Out reference of restore point sequence</param>
		/// <returns>Return 0 if creation was successfull</returns>
		public int CreateRestorePoint(RestoreType restoreType, string restoreDescription, out long restoreSequence)
		{
			RESTOREPOINTINFO restorePointInfo = new RESTOREPOINTINFO();
			STATEMGRSTATUS pStatusMgrStatus = new STATEMGRSTATUS();
			try
			{
				restorePointInfo.dwEventType = (int)RestoreEvent.BEGIN_SYSTEM_CHANGE;
				restorePointInfo.dwRestorePtType = (int)restoreType;
				restorePointInfo.llSequenceNumber = 0L;
				restorePointInfo.szDescription = restoreDescription;
				// BEGIN_SYSTEM_CHANGE opens a restore point. The sequence number returned in the
				// status is what RestoreRestorePoint and CancelRestorePoint take later.
				SRSetRestorePointW(ref restorePointInfo, out pStatusMgrStatus);
			}
			catch
			{
				// When the native call throws, the sequence is set to 0 and -1 is returned.
				// Otherwise nStatus is returned as is, with 0 meaning success.
				restoreSequence = 0L;
				return -1;
			}
			restoreSequence = pStatusMgrStatus.llSequenceNumber;
			return pStatusMgrStatus.nStatus;
		}

		/// <summary>
		/// Complete a restore point that CreateRestorePoint began in Windows (the end of the
		/// system change); CancelRestorePoint discards it instead.
		/// </summary>
		/// <param name="restoreSequence">Restore point sequence</param>
		/// <returns>Return 0 if completion was successfull</returns>
		public int RestoreRestorePoint(long restoreSequence)
		{
			RESTOREPOINTINFO restorePointInfo = new RESTOREPOINTINFO();
			STATEMGRSTATUS pStatusMgrStatus = new STATEMGRSTATUS();
			try
			{
				// This sends END_SYSTEM_CHANGE with only the sequence number, leaving the restore
				// point type at its default of 0.
				restorePointInfo.dwEventType = (int)RestoreEvent.END_SYSTEM_CHANGE;
				restorePointInfo.llSequenceNumber = restoreSequence;
				SRSetRestorePointW(ref restorePointInfo, out pStatusMgrStatus);
			}
			catch
			{
				return -1;
			}
			return pStatusMgrStatus.nStatus;
		}

		/// <summary>
		/// Cancel a specific restore point in Windows.
		/// </summary>
		/// <param name="restoreSequence">Restore point sequence</param>
		/// <returns>Return 0 if cancelation was successfull</returns>
		public int CancelRestorePoint(long restoreSequence)
		{
			RESTOREPOINTINFO restorePointInfo = new RESTOREPOINTINFO();
			STATEMGRSTATUS pStatusMgrStatus = new STATEMGRSTATUS();
			try
			{
				restorePointInfo.dwEventType = (int)RestoreEvent.END_SYSTEM_CHANGE;
				// The same END_SYSTEM_CHANGE, sent with CANCELLED_OPERATION as the type, cancels
				// the point instead of completing it.
				restorePointInfo.dwRestorePtType = (int)RestoreType.CancelledOperation;
				restorePointInfo.llSequenceNumber = restoreSequence;
				SRSetRestorePointW(ref restorePointInfo, out pStatusMgrStatus);
			}
			catch
			{
				return -1;
			}
			return pStatusMgrStatus.nStatus;
		}

		/// <summary>
		/// Get the system name.
		/// </summary>
		/// <returns>Name of system</returns>
		public string GetMachineName()
		{
			return Environment.MachineName;
		}

		/// <summary>
		/// Get the name of current BIOS.
		/// </summary>
		/// <returns>BIOS name</returns>
		public string GetBIOSName()
		{
			return this.GetSystemManagementObjectString(SearchSystemBIOSObjects(), ManagementObjectName.Description);
		}

		/// <summary>
		/// Get current idle time of system input (keyboard and mouse).
		/// </summary>
		/// <returns>Return idle time as string</returns>
		public string GetSystemUserInputIdleTime()
		{
			int idleTime = 0;
			// create LASTINPUTINFO
			LASTINPUTINFO lastInputInfo = new LASTINPUTINFO();
			lastInputInfo.cbSize = Marshal.SizeOf(lastInputInfo);
			lastInputInfo.dwTime = 0;
			// check if last input info is available
			if (GetLastInputInfo(out lastInputInfo))
			{
				// Both values come from the same millisecond tick counter, so the difference is
				// the idle span in milliseconds. If GetLastInputInfo fails, idleTime stays 0.
				idleTime = Environment.TickCount - (int)lastInputInfo.dwTime;
			}
			// convert to time string
			return (DateTime.MinValue + TimeSpan.FromMilliseconds(Convert.ToDouble(idleTime))).ToLongTimeString();
		}

		/// <summary>
		/// Get boot time of current system.
		/// </summary>
		/// <returns>Boot time as DateTime value</returns>
		public DateTime GetSystemBootTime()
		{
			return DateTime.Now.Subtract(TimeSpan.FromMilliseconds(Environment.TickCount & Int32.MaxValue));
		}

		/// <summary>
		/// Get last system update time (Windows Update).
		/// </summary>
		/// <returns>Last Windows Update date and time or Value "DateTime.MinValue" of no Windows Update was found</returns>
		public DateTime GetSystemUpdateTime()
		{
			string updateTime = this.GetRegistryKeyValue(RegistryRoot.LocalMachine, MPStrings.windowsUpdateRegistryContainer, MPStrings.windowsUpdateRegistryKeyDetectTime);
			if (string.IsNullOrEmpty(updateTime)) return DateTime.MinValue;
			// The registry value is parsed in the fixed format and shifted by the current local
			// UTC offset in minutes. The offset used is the one in effect now, not the one at the
			// time of the update.
			return System.DateTime.ParseExact(updateTime, MPStrings.windowsUpdateRegistryKeyRegFormat, null).AddMinutes(GetTimezoneSpan());
		}

		/// <summary>
		/// Get last system update check time (Windows Update).
		/// </summary>
		/// <returns>Last Windows Update check date and time or Value "DateTime.MinValue" of no Windows Update was found</returns>
		public DateTime GetSystemUpdateCheckTime()
		{
			string updateTime = this.GetRegistryKeyValue(RegistryRoot.LocalMachine, MPStrings.windowsUpdateRegistryCheckContainer, MPStrings.windowsUpdateRegistryKeyDetectTime);
			if (string.IsNullOrEmpty(updateTime)) return DateTime.MinValue;
			// This uses the same parsing and offset rule as GetSystemUpdateTime. It differs only
			// in the registry container that is read.
			return System.DateTime.ParseExact(updateTime, MPStrings.windowsUpdateRegistryKeyRegFormat, null).AddMinutes(GetTimezoneSpan());
		}

		/// <summary>
		/// Get used antivirus product.
		/// </summary>
		/// <returns>Antivirus product name</returns>
		public string GetSystemAntiVirusProduct()
		{
			// The search runs once for this null check and again for the read below.
			if (SearchSystemAntiVirusProductObjects() == null)
			{
				return string.Empty;
			}
			return this.GetSystemManagementObjectString(SearchSystemAntiVirusProductObjects(), ManagementObjectName.DisplayName);
		}

		/// <summary>
		/// Get used antispyware product.
		/// </summary>
		/// <returns>Antispyware product name</returns>
		public string GetSystemAntiSpywareProduct()
		{
			if (SearchSystemAntiSpywareProductObjects() == null)
			{
				return string.Empty;
			}
			return this.GetSystemManagementObjectString(SearchSystemAntiSpywareProductObjects(), ManagementObjectName.DisplayName);
		}

		/// <summary>
		/// Get used firewall product.
		/// </summary>
		/// <returns>Firewall product name</returns>
		public string GetSystemFirewallProduct()
		{
			if (SearchSystemFirewallProductObjects() == null)
			{
				return string.Empty;
			}
			return this.GetSystemManagementObjectString(SearchSystemFirewallProductObjects(), ManagementObjectName.DisplayName);
		}

		/// <summary>
		/// Check if ATI / AMD graphic card is installed.
		/// </summary>
		/// <returns>Return true, if ATI / AMD graphic card is installed else return false</returns>
		public bool IsATIGraphicCardInstalled()
		{
			string getATIGraphicTest;
			foreach (ManagementObject systemVideoInformation in SearchSystemVideoObjects().Get())
			{
				getATIGraphicTest = this.GetSystemManagementObjectString(systemVideoInformation, ManagementObjectName.Name);
				// The name is upper-cased before the test, so the identifier strings must be upper
				// case to match. Only the start of each adapter name is tested.
				if (getATIGraphicTest.ToUpper().StartsWith(MPStrings.ATIGraphicNameIdentifier) || getATIGraphicTest.ToUpper().StartsWith(MPStrings.AMDGraphicNameIdentifier)) return true;
			}
			return false;
		}

		/// <summary>
		/// Check if NVIDIA graphic card is installed.
		/// </summary>
		/// <returns>Return true, if NVIDIA graphic card is installed else return false</returns>
		public bool IsNVIDIAGraphicCardInstalled()
		{
			string getNVIDIAGraphicTest;
			foreach (ManagementObject systemVideoInformation in SearchSystemVideoObjects().Get())
			{
				getNVIDIAGraphicTest = this.GetSystemManagementObjectString(systemVideoInformation, ManagementObjectName.Name);
				// This is the same prefix test as IsATIGraphicCardInstalled, using upper case.
				if (getNVIDIAGraphicTest.ToUpper().StartsWith(MPStrings.NVIDIAGraphicNameIdentifier)) return true;
			}
			return false;
		}

		#endregion

		#region MediaPortal methods

		/// <summary>
		/// Retrieve current frame count (FPS) of MediaPortal.
		/// </summary>
		/// <returns>MediaPortal frame count per second</returns>
		public int GetVideoFrameCount()
		{
			// Convert.ToInt32 rounds to the nearest integer, with halves going to the even number.
			return Convert.ToInt32(GUIGraphicsContext.CurrentFPS);
		}

		/// <summary>
		/// Retrieve maximum number of possible frames (FPS) of MediaPortal.
		/// </summary>
		/// <returns>MediaPortal maximum frame count per second</returns>
		public int GetVideoMaximumFrameCount()
		{
			return GUIGraphicsContext.MaxFPS;
		}

		/// <summary>
		/// Check if hibernation of system is activated.
		/// </summary>
		/// <returns>Returns true, if hibernation is activated</returns>
		public bool HibernateIsActivated()
		{
			return System.IO.File.Exists(MPStrings.hiberFilePath);
		}

		/// <summary>
		/// Shutdown the system.
		/// </summary>
		/// <param name="force">True, if to force an immediate shutdown.</param>
		public void ShutdownSystem(bool force)
		{
			WindowsController.ExitWindows(RestartOptions.ShutDown, force);
		}

		/// <summary>
		/// Hibernate the system.
		/// </summary>
		/// <param name="force">True to force an immediate hibernate.</param>
		public void HibernateSystem(bool force)
		{
			WindowsController.ExitWindows(RestartOptions.Hibernate, force);
		}

		/// <summary>
		/// Suspend the system.
		/// </summary>
		/// <param name="force">True to force an immediate suspend.</param>
		public void SuspendSystem(bool force)
		{
			WindowsController.ExitWindows(RestartOptions.Suspend, force);
		}

		/// <summary>
		/// Reboot the system.
		/// </summary>
		/// <param name="force">True to force an immediate reboot.</param>
		public void RebootSystem(bool force)
		{
			WindowsController.ExitWindows(RestartOptions.Reboot, force);
		}

		/// <summary>
		/// Logoff the user and close all programms.
		/// </summary>
		/// <param name="force">True to force an immediate logoff and close all programms.</param>
		public void LogoffSystem(bool force)
		{
			WindowsController.ExitWindows(RestartOptions.LogOff, force);
		}

		/// <summary>
		/// Make system pause, so nothing happen.
		/// </summary>
		/// <param name="seconds">Pause duration in seconds</param>
		public void Pause(int seconds)
		{
			if (seconds <= 0)
			{
				return;
			}
			// The product is an int, so whole seconds are valid up to 2147483. Zero or negative
			// values return at once without sleeping.
			System.Threading.Thread.Sleep(seconds * 1000);
		}

		/// <summary>
		/// Exit / Quit MediaPortal.
		/// </summary>
		public void ExitMediaPortal()
		{
			this.KillProcess(MPStrings.mediaportalProcessFile);
		}

		/// <summary>
		/// Restore window with a specific handle.
		/// </summary>
		/// <param name="ptrWindow">Windows handle</param>
		public void RestoreWindow(IntPtr ptrWindow)
		{
			ShowWindow(ptrWindow, 10);
			SetForegroundWindow(ptrWindow);
		}

		/// <summary>
		/// Hide window with a specific handle.
		/// </summary>
		public void HideWindow(IntPtr ptrWindow)
		{
			ShowWindow(ptrWindow, 0);
		}

		/// <summary>
		/// Get active MediaPortal window.
		/// </summary>
		public int GetActiveWindow()
		{
			return GUIWindowManager.ActiveWindow;
		}

		/// <summary>
		/// Get previous active MediaPortal window.
		/// </summary>
		public int GetPreviousActiveWindow()
		{
			return GUIWindowManager.GetPreviousActiveWindow();
		}

		/// <summary>
		/// Set active MediaPortal window.
		/// </summary>
		public void SetActiveWindow(int window)
		{
			GUIWindowManager.ActivateWindow(window, string.Empty);
		}

		/// <summary>
		/// Set active MediaPortal window.
		/// </summary>
		public void SetActiveWindow(int window, string parameter)
		{
			// check if method "ActivateWindow" with parameters is available
			if (this.IsActivateWindowParameterSupported() && !string.IsNullOrEmpty(parameter))
			{
				GUIWindowManager.ActivateWindow(window, parameter);
				return;
			}
			GUIWindowManager.ActivateWindow(window);
		}

		/// <summary>
		/// Get current window.
		/// </summary>
		public GUIWindow GetWindowID(int window)
		{
			return GUIWindowManager.GetWindow(window);
		}

		/// <summary>
		/// Check if MediaPortal ActivateWindow method does support string parameter.
		/// If not, it's in older version of MediaPortal (versions before 23-06-2009 / 23-06-2009).
		/// </summary>
		public bool IsActivateWindowParameterSupported()
		{
			// This detects the newer ActivateWindow overload by looking for a private instance
			// field on GUIWindow through reflection.
			return typeof(GUIWindow).GetField(MPStrings.activateWindowParameterField, BindingFlags.NonPublic | BindingFlags.Instance) != null;
		}

		/// <summary>
		/// Check if MediaPortal is in the foreground.
		/// </summary>
		public bool IsMPInForeground()
		{
			IntPtr ptrForegroundWindow = GetForegroundWindow();
			// One extra character is reserved for the terminating null that GetWindowText writes.
			var strForegroundWindow = new StringBuilder(GetWindowTextLength(ptrForegroundWindow) + 1);
			GetWindowText(ptrForegroundWindow, strForegroundWindow, strForegroundWindow.Capacity);
			// The title is upper-cased before the search, so windowTitle must be given in upper
			// case.
			return strForegroundWindow.ToString().ToUpper().Contains(MPStrings.windowTitle);
		}

		/// <summary>
		/// Check if option 'always on top' for MediaPortal is checked.
		/// <para>
		/// Settings are stored in MediaPortal.xml
		/// </para>
		/// </summary>
		public bool IsMPAlwaysOnTop()
		{
			using (MediaPortal.Profile.MPSettings xmlreader = new MediaPortal.Profile.MPSettings())
			{
				return xmlreader.GetValueAsBool(MPStrings.mediaportalReg, MPStrings.mediaportalRegAOT, false);
			}
		}

		/// <summary>
		/// Check if MediaPortal is in full screen mode.
		/// </summary>
		public bool IsMPFullScreen()
		{
			return GUIGraphicsContext.Fullscreen;
		}

		/// <summary>
		/// Get MediaPortal screen size - width.
		/// </summary>
		public int GetMPScreenSizeWidth()
		{
			return GUIGraphicsContext.Width;
		}

		/// <summary>
		/// Get MediaPortal screen size - height.
		/// </summary>
		public int GetMPScreenSizeHeight()
		{
			return GUIGraphicsContext.Height;
		}

		/// <summary>
		/// Check if plugin window is in foreground.
		/// </summary>
		public bool IsPluginInForeground()
		{
			// The comparison uses the id field, so it is true only while that window is active and
			// not during a routed dialog.
			return GUIWindowManager.ActiveWindow == id;
		}

		/// <summary>
		/// Check if a browser window is open (video, music or picture).
		/// </summary>
		public bool IsBrowserWindowOpen()
		{
			return (this.IsVideoBrowserWindowOpen() || this.IsMusicBrowserWindowOpen() || this.IsPictureBrowserWindowOpen());
		}

		/// <summary>
		/// Check if video browser is open.
		/// </summary>
		public bool IsVideoBrowserWindowOpen()
		{
			return (GUIWindowManager.ActiveWindow == 6);
		}

		/// <summary>
		/// Check if music browser is open.
		/// </summary>
		public bool IsMusicBrowserWindowOpen()
		{
			return (GUIWindowManager.ActiveWindow == 501 || GUIWindowManager.ActiveWindow == 504);
		}

		/// <summary>
		/// Check if picture browser is open.
		/// </summary>
		public bool IsPictureBrowserWindowOpen()
		{
			return (GUIWindowManager.ActiveWindow == 2);
		}

		/// <summary>
		/// Check if a full screen window is open.
		/// </summary>
		public bool IsFullScreenOpen()
		{
			return (GUIWindowManager.ActiveWindow == 2005 || GUIWindowManager.ActiveWindow == 602 || GUIWindowManager.ActiveWindow == 4758);
		}

		/// <summary>
		/// Check if a visualisation screen window is open.
		/// </summary>
		public bool IsVisualisationScreenOpen()
		{
			return (GUIWindowManager.ActiveWindow == 511 || GUIWindowManager.ActiveWindow == 2006);
		}

		/// <summary>
		/// Check if keyboard window is open.
		/// </summary>
		public bool IsKeyboardOpen()
		{
			// ActiveWindowEx is used so that a routed keyboard dialog is also detected.
			return (GUIWindowManager.ActiveWindowEx == (int)MPWindow.MP_DIALOG_KEYBOARD);
		}

		/// <summary>
		/// Make a hard reload of MediaPortal graphic engine
		/// </summary>
		public void HardResetMPGraphicEngine()
		{
			ResetMPGraphicEngineLockable(true);
		}

		/// <summary>
		/// Make a soft reload of MediaPortal graphic engine.
		/// </summary>
		public void SoftResetMPGraphicEngine()
		{
			this.ResetMPGraphicEngineLockable(false);
		}

		/// <summary>
		/// Create a screenshot of current MediaPortal display.
		/// </summary>
		public void CreateScreenShot(string filename, System.Drawing.Imaging.ImageFormat format)
		{
			// The bitmap is released after saving. The file is opened through System.IO, which
			// also maps the backslashes of the path under Mono.
			using (Bitmap bitmap = CaptureDesktop())
			using (FileStream file = File.Create(filename))
			{
				bitmap.Save(file, format);
			}
		}

		/// <summary>
		/// Reload MediaPortal graphic engine.
		/// </summary>
		/// <param name="resetSkinCache">True to also clear skin cache, textures and fonts</param>
		private void ResetMPGraphicEngineLockable(bool resetSkinCache)
		{
			if (resetSkinCache)
			{
				// The skin cache file is deleted first, so the next load cannot reuse stale cached
				// data.
				if (File.Exists(GUIGraphicsContext.SkinCacheFolder + MPStrings.MPGraphicSkinCache))
				{
					File.Delete(GUIGraphicsContext.SkinCacheFolder + MPStrings.MPGraphicSkinCache);
				}
				// Textures are cleared before Init, and the fonts are loaded before their device
				// objects are initialised. This order must be kept.
				GUITextureManager.Clear();
				GUITextureManager.Init();
				GUIFontManager.LoadFonts(MPStrings.fontsFileName + GUIGraphicsContext.Skin + MPStrings.fontsFileExtension);
				GUIFontManager.InitializeDeviceObjects();
			}
			// The control references are rebuilt from the skin's windows file before OnResize, so
			// the windows resize against the new references.
			GUIControlFactory.ClearReferences();
			GUIControlFactory.LoadReferences(GUIGraphicsContext.Skin + MPStrings.windowsFileName + MPStrings.windowsFileExtension);
			GUIWindowManager.OnResize();
			GUIWindow window = GUIWindowManager.GetWindow(GUIWindowManager.ActiveWindow);
			// When a dialog is routed, the routed window is reactivated instead of the window
			// underneath it.
			if (GUIWindowManager.IsRouted)
			{
				window = GUIWindowManager.GetWindow(GUIWindowManager.RoutedWindow);
			}
			if (window != null)
			{
				window.Restore();
				GUIWindowManager.ActivateWindow(window.GetID);
			}
		}

		/// <summary>
		/// Capture the screen.
		/// </summary>
		private Bitmap CaptureDesktop()
		{
			// Only the bounds of the screen that contains point (0,0) are captured, not all
			// monitors.
			Rectangle bounds = Screen.GetBounds(Point.Empty);
			Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.CopyFromScreen(Point.Empty, Point.Empty, bounds.Size);
			}
			// The caller owns the returned bitmap and must dispose it.
			return bitmap;
		}

		#endregion

		#region Logging methods

		/// <summary>
		/// Retrieve the log level.
		/// </summary>
		/// <returns>Log level</returns>
		public MPLevel GetLogLevel()
		{
			int loglevel;
			// load log configuration file and read log level
			using (Settings reader = new MediaPortal.Profile.Settings(Config.GetFile(GetConfigurationDirectory(), MPStrings.configFileName)))
			{
				loglevel = reader.GetValueAsInt(MPStrings.mediaportalReg, MPStrings.configFileLogLevel, 0);
			}
			// Any stored value outside 0 to 3 falls back to Error, the same as the default when
			// the key is missing.
			switch (loglevel)
			{
				case 0: return MPLevel.Error;
				case 1: return MPLevel.Warning;
				case 2: return MPLevel.Information;
				case 3: return MPLevel.Debug;
				default: return MPLevel.Error;
			}
		}

		/// <summary>
		/// Set current log level.
		/// </summary>
		/// <param name="level">Log level</param>
		public void SetLogLevel(MPLevel level)
		{
			MediaPortal.GUI.Library.Log.SetLogLevel(level);
		}

		/// <summary>
		/// Set a special message for MediaPortal log.
		/// </summary>
		public void SetLogMessage(string logMessage, Exception exception)
		{
			SetLogMessage(MPLevel.Error, logMessage, exception);
		}

		/// <summary>
		/// Set a special message and level for MediaPortal log.
		/// </summary>
		public void SetLogMessage(MPLevel level, string logMessage, Exception exception)
		{
			if (exception != null)
			{
				// The exception is appended both through its ToString output and its Message,
				// between the trace markers.
				logMessage = pluginInfo + MPStrings.pluginDelimiter + logMessage + MPStrings.pluginTraceInformation + exception + "; " + exception.Message + MPStrings.pluginTraceInformationEnd;
			}
			else
			{
				logMessage = pluginInfo + MPStrings.pluginDelimiter + logMessage;
			}
			// A level other than these four writes nothing.
			switch (level)
			{
				case MPLevel.Debug:
					{
						MediaPortal.GUI.Library.Log.Debug(logMessage);
						break;
					}
				case MPLevel.Error:
					{
						MediaPortal.GUI.Library.Log.Error(logMessage);
						break;
					}
				case MPLevel.Warning:
					{
						MediaPortal.GUI.Library.Log.Warn(logMessage);
						break;
					}
				case MPLevel.Information:
					{
						MediaPortal.GUI.Library.Log.Info(logMessage);
						break;
					}
			}
		}

		#endregion

		#region String functions

		/// <summary>
		/// Capitalize all words in a string.
		/// </summary>
		public string CapitalizeWords(string words)
		{
			if (string.IsNullOrEmpty(words))
			{
				return words;
			}
			// The text is lowered first because ToTitleCase leaves words that are all capitals
			// unchanged.
			return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(words.ToLower());
		}

		/// <summary>
		/// Remove empty blanks from a strin.
		/// </summary>
		public string RemoveBlanks(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}
			// Every occurrence of blank is removed, and Trim then strips any remaining whitespace
			// at both ends.
			return text.Replace(MPStrings.blank, string.Empty).Trim();
		}

		#endregion

		#region Date and time specific functions

		/// <summary>
		/// Get a list of timezone entries.
		/// </summary>
		public ReadOnlyCollection<TimeZoneInfo> GetTimezones()
		{
			ReadOnlyCollection<TimeZoneInfo> timezoneCollection = TimeZoneInfo.GetSystemTimeZones();
			return timezoneCollection;
		}

		/// <summary>
		/// Get count of available timezone sources.
		/// </summary>
		public int GetTimezoneCount()
		{
			return TimeZoneInfo.GetSystemTimeZones().Count;
		}

		/// <summary>
		/// Get a special timezone index by given timezone name (c#).
		/// </summary>
		public int GetTimezoneIndex(string timezone)
		{
			int timezoneIndex = 0;
			ReadOnlyCollection<TimeZoneInfo> timezoneSources = this.GetTimezones();
			if (timezoneSources != null)
			{
				foreach (TimeZoneInfo timezoneSource in timezoneSources)
				{
					// The names are compared without regard to case against StandardName, not the
					// time zone ID.
					if (timezoneSource.StandardName.ToLower() == timezone.ToLower()) return timezoneIndex;
					timezoneIndex++;
				}
			}
			// A name that is not found also returns 0, the same as a match on the first entry.
			return 0;
		}

		/// <summary>
		/// Get timezone span (int value) for current timezone from system.
		/// </summary>
		public int GetTimezoneSpan()
		{
			// Unlike the TimeZoneInfo overload, this includes any daylight saving offset in effect
			// right now.
			return Convert.ToInt32(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalMinutes);
		}

		/// <summary>
		/// Get timezone span (int value) by given timezone.
		/// </summary>
		public int GetTimezoneSpan(TimeZoneInfo timezone)
		{
			if (timezone == null) return 0;
			// BaseUtcOffset ignores daylight saving. Hours and Minutes carry the same sign, so
			// -03:30 gives -180 + -30 = -210 minutes.
			return (timezone.BaseUtcOffset.Hours * 60) + timezone.BaseUtcOffset.Minutes;
		}

		/// <summary>
		/// Get timezone span (int value) as string representation.
		/// </summary>
		public int GetTimezoneSpan(string timezone)
		{
			if (!string.IsNullOrEmpty(timezone))
			{
				if (timezone.Contains(MPStrings.timezoneUTCPositiv) || timezone.Contains(MPStrings.timezoneGMTPositiv) || timezone.Contains(MPStrings.timezoneUTCNegativ) || timezone.Contains(MPStrings.timezoneGMTNegativ))
				{
					try
					{
						// The string is read by fixed positions: the sign at index 4, hours at 5-6
						// and minutes at 8-9. For "(UTC+05:30)" that gives hours 05 and minutes
						// 30, so 330 minutes when the sign equals timezoneIdentifierMultiply,
						// otherwise -330. A string that is too short or has non-digits at those
						// positions ends in the catch and gives 0.
						string tzOperation = timezone.Substring(4, 1);
						int tzHours = Convert.ToInt32(timezone.Substring(5, 2));
						int tzMinutes = Convert.ToInt32(timezone.Substring(8, 2));
						int tzOffset = tzOperation == MPStrings.timezoneIdentifierMultiply ? (tzHours * 60) + tzMinutes : ((tzHours * 60) + tzMinutes) * -1;
						return tzOffset;
					}
					catch
					{
						return 0;
					}
				}
				return 0;
			}
			return 0;
		}

		/// <summary>
		/// Convert DST transition values (daylight, standard) to DateTime value.
		/// </summary>
		/// <param name="transition">Transition value from timezone source</param>
		/// <param name="year">Year number</param>
		/// <returns>Corrected daylight-/standardtime DateTime value</returns>
		public DateTime GetTimezoneDateFromTransition(TimeZoneInfo.TransitionTime transition, int year)
		{
			if (transition.IsFixedDateRule == false)
			{
				// For a floating rule, Week * 7 - 6 is the first day of the n-th week of the
				// month: week 1 gives day 1, week 2 gives day 8.
				int calcDay = transition.Week * 7 - 6;
				DayOfWeek calcWeekday = new DateTime(year, transition.Month, 1).DayOfWeek;
				// This shifts from that day to the wanted weekday. Example: the month starts on a
				// Friday (5) and the rule wants Sunday (0) in week 2. Then calcDay = 8, calcDate =
				// 8 + 0 - 5 = 3, and because 5 > 0 seven days are added, which gives day 10.
				int calcDate = calcDay + (int)transition.DayOfWeek - (int)calcWeekday;
				if ((int)calcWeekday > (int)transition.DayOfWeek) calcDate += 7;
				// Week 5 means the last such weekday. If the computed day runs past the end of the
				// month, it steps back one week into the month.
				if (calcDate > DateTime.DaysInMonth(year, transition.Month)) calcDate -= 7;
				return new DateTime(year, transition.Month, calcDate) + transition.TimeOfDay.TimeOfDay;
			}
			else
			{
				// Fixed-date rules add the transition's time of day, as the floating case above.
				return new DateTime(year, transition.Month, transition.Day) + transition.TimeOfDay.TimeOfDay;
			}
		}

		/// <summary>
		/// Get adjustment rules from a special timezone by timezone ID.
		/// </summary>
		public TimeZoneInfo.AdjustmentRule[] GetTimezoneRulesByID(string timezoneID)
		{
			return TimeZoneInfo.FindSystemTimeZoneById(timezoneID).GetAdjustmentRules();
		}

		/// <summary>
		/// Get last or current adjustment rule from a list of timezone rules, or null for an
		/// empty list.
		/// </summary>
		public TimeZoneInfo.AdjustmentRule GetTimezoneRule(TimeZoneInfo.AdjustmentRule[] timezoneRules, int year)
		{
			TimeZoneInfo.AdjustmentRule timezoneRuleCurrent = null;
			if (timezoneRules.Length > 0)
			{
				foreach (TimeZoneInfo.AdjustmentRule timezoneRuleEntry in timezoneRules)
				{
					// Every rule whose year range covers the given year overwrites the previous
					// match, so the last matching rule in the array wins.
					if (year >= timezoneRuleEntry.DateStart.Year)
					{
						if (year <= timezoneRuleEntry.DateEnd.Year)
						{
							timezoneRuleCurrent = timezoneRuleEntry;
						}
					}
				}
				// When no rule covers the year, the first rule in the array is used as the
				// fallback.
				if (timezoneRuleCurrent == null)
				{
					return timezoneRules[0];
				}
				return timezoneRuleCurrent;
			}
			// A time zone without daylight saving has no rule.
			return null;
		}

		/// <summary>
		/// Check if daylight transition is in same year like standard transition.
		/// </summary>
		public bool IsTimezoneTransitionInSameYear(TimeZoneInfo.AdjustmentRule timezoneRule, int year)
		{
			DateTime timezoneStartDate = this.GetTimezoneDateFromTransition(timezoneRule.DaylightTransitionEnd, year);
			DateTime timezoneEndDate = this.GetTimezoneDateFromTransition(timezoneRule.DaylightTransitionStart, year);
			// DaylightTransitionEnd is evaluated first, so this is true only when the end
			// transition falls in a later month than the start transition of the same year.
			return (timezoneStartDate.Month > timezoneEndDate.Month);
		}

		/// <summary>
		/// Get name of current timezone.
		/// </summary>
		public string GetTimezoneCurrentName()
		{
			return System.TimeZone.CurrentTimeZone.StandardName;
		}

		/// <summary>
		/// Get span of current timezone.
		/// </summary>
		public TimeSpan GetTimezoneCurrentSpan()
		{
			return System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
		}

		/// <summary>
		/// Get daylight start date of selected timezone.
		/// </summary>
		public DateTime GetTimezoneCurrentStartDate(TimeZoneInfo timezone, TimeZoneInfo.AdjustmentRule timezoneRule, DateTime date)
		{
			if (timezone.IsDaylightSavingTime(date) && !this.IsTimezoneTransitionInSameYear(timezoneRule, date.Year))
			{
				// While in daylight time, when the transitions do not fall in the same year, the
				// start is taken from the previous year.
				return this.GetTimezoneDateFromTransition(timezoneRule.DaylightTransitionStart, date.AddYears(-1).Year);
			}
			else
			{
				return this.GetTimezoneDateFromTransition(timezoneRule.DaylightTransitionStart, date.Year);
			}
		}

		/// <summary>
		/// Get daylight end date of selected timezone.
		/// </summary>
		public DateTime GetTimezoneCurrentEndDate(TimeZoneInfo timezone, TimeZoneInfo.AdjustmentRule timezoneRule, DateTime date)
		{
			// check if timezone is currently in daylight mode in the year
			// and if daylight transition ist not in same year, take standard data
			if (timezone.IsDaylightSavingTime(date) && !this.IsTimezoneTransitionInSameYear(timezoneRule, date.Year))
			{
				// The end date uses the same year rule as GetTimezoneCurrentStartDate, so the two
				// always pair the same way.
				return this.GetTimezoneDateFromTransition(timezoneRule.DaylightTransitionEnd, date.AddYears(-1).Year);
			}
			// no daylight mode available, so take standard data
			else
			{
				return this.GetTimezoneDateFromTransition(timezoneRule.DaylightTransitionEnd, date.Year);
			}
		}

		/// <summary>
		/// Get daylight next start date of selected timezone.
		/// </summary>
		public DateTime GetTimezoneNextStartDate(TimeZoneInfo timezone, TimeZoneInfo.AdjustmentRule timezoneRule, DateTime date)
		{
			// This year's start is next while it still lies ahead of the date, else next year's.
			if (date >= this.GetTimezoneDateFromTransition(timezoneRule.DaylightTransitionStart, date.Year))
			{
				return this.GetTimezoneDateFromTransition(timezoneRule.DaylightTransitionStart, date.AddYears(1).Year);
			}
			else
			{
				return this.GetTimezoneDateFromTransition(timezoneRule.DaylightTransitionStart, date.Year);
			}
		}

		/// <summary>
		/// Get daylight next end date of selected timezone.
		/// </summary>
		public DateTime GetTimezoneNextEndDate(TimeZoneInfo timezone, TimeZoneInfo.AdjustmentRule timezoneRule, DateTime date)
		{
			// This year's end is next while it still lies ahead of the date, else next year's.
			if (date >= this.GetTimezoneDateFromTransition(timezoneRule.DaylightTransitionEnd, date.Year))
			{
				return this.GetTimezoneDateFromTransition(timezoneRule.DaylightTransitionEnd, date.AddYears(1).Year);
			}
			else
			{
				return this.GetTimezoneDateFromTransition(timezoneRule.DaylightTransitionEnd, date.Year);
			}
		}

		#endregion

		#region Update methods

		/// <summary>
		///  Set informationen for plugin update
		/// </summary>
		public void InitPluginUpdate(Assembly updateAssembly, bool updateCheck, bool updateNotification)
		{
			if (updateAssembly != null)
			{
				pluginPackageVersion = updateAssembly.GetName().Version;
			}
			// Without a known package version, both the online check and the notification stay
			// disabled whatever the caller passes.
			pluginUpdateCheckOnline = updateCheck && pluginPackageVersion != null;
			pluginUpdateNotification = updateNotification && pluginPackageVersion != null;
			pluginUpdateAvailable = false;
		}

		/// <summary>
		/// Check for plugin update.
		/// </summary>
		public void CheckPluginUpdate()
		{
			if (pluginUpdateCheckOnline && this.IsInternetAvailable())
			{
				// A new worker is created on every call. It disposes itself in RunWorkerCompleted.
				workerUpdatePlugin = new BackgroundWorker();
				workerUpdatePlugin.DoWork += workerUpdatePlugin_DoWork;
				workerUpdatePlugin.RunWorkerCompleted += workerUpdatePlugin_RunWorkerCompleted;
				if (workerUpdatePlugin != null)
				{
					workerUpdatePlugin.RunWorkerAsync();
				}
			}
		}

		/// <summary>
		/// Check if plugin update is possible.
		/// </summary>
		public bool IsPluginUpdatePossible()
		{
			return pluginUpdateAvailable;
		}

		/// <summary>
		/// Update notification dialog for plugin update.
		/// </summary>
		public void ShowPluginUpdateNotification()
		{
			try
			{
				// pluginDownloadVersion must already be set, because Trim is called on it. A null
				// value throws and lands in the catch.
				if (pluginUpdateAvailable && pluginUpdateNotification && !string.IsNullOrEmpty(pluginDownloadVersion.Trim()))
				{
					this.ShowImportantNotificationDialog(MPStrings.pluginNotificationHeader + pluginInfo + MPStrings.uiVersion + pluginPackageVersion, MPStrings.pluginNotificationMessage + pluginDownloadVersion + MPStrings.pluginNotificationMessageDate + pluginDownloadDate + MPStrings.pluginNotificationMessageEnd + pluginDownloadUrl, null);
					// The notification is shown at most once. The flag is also cleared when an
					// exception occurs, so the dialog is not retried.
					pluginUpdateNotification = false;
				}
			}
			catch
			{
				// A failure disables further notifications instead of rethrowing.
				pluginUpdateNotification = false;
			}
		}

		/// <summary>
		/// Download plugin update information and check version.
		/// </summary>
		private void workerUpdatePlugin_DoWork(object sender, DoWorkEventArgs e)
		{
			string tempDownloadFile = Path.GetTempFileName();
			try
			{
				// The update server is the entry "UpdateServer" of the plugin's settings.
				using (MediaPortal.Profile.Settings reader = new MediaPortal.Profile.Settings(Config.GetFile(GetConfigurationDirectory(), GetPluginReference(id).ConfigurationFile)))
				{
					pluginGithubUrl = reader.GetValueAsString(pluginInfo, "UpdateServer", string.Empty);
				}
				// download plugin update file
				using (CoreHandler.WebClientTimeout downloadUpdateFile = new CoreHandler.WebClientTimeout())
				{
					downloadUpdateFile.Timeout = webTimeout;
					// The download goes to a temporary file that is removed after parsing, whether
					// the parse succeeds or fails.
					downloadUpdateFile.DownloadFile(new System.Uri("http://" + pluginGithubUrl + MPStrings.uiPath), tempDownloadFile);
				}
				// read update file information
				using (MediaPortal.Profile.Settings xmlreader = new MediaPortal.Profile.Settings(tempDownloadFile))
				{
					pluginDownloadVersion = xmlreader.GetValueAsString(pluginInfo, MPLang.plugin_version, string.Empty);
					pluginDownloadDate = xmlreader.GetValueAsString(pluginInfo, MPLang.plugin_date, string.Empty);
					pluginDownloadUrl = xmlreader.GetValueAsString(pluginInfo, MPLang.plugin_author_url, string.Empty);
				}
				// check version for update
				pluginUpdateAvailable = (!string.IsNullOrEmpty(pluginDownloadVersion) && ((new System.Version(pluginDownloadVersion) > pluginPackageVersion)));
			}
			catch (Exception ex)
			{
				SetLogMessage(MPLang.plugin_error_update, ex);
			}
			// delete temporary file
			if (File.Exists(tempDownloadFile))
			{
				File.Delete(tempDownloadFile);
			}
		}

		/// <summary>
		/// Update plugin completed.
		/// </summary>
		private void workerUpdatePlugin_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (pluginUpdateAvailable && !string.IsNullOrEmpty(pluginDownloadVersion.Trim()))
			{
				this.SetLogMessage(MPLevel.Information, MPStrings.pluginNotificationMessage + pluginDownloadVersion + MPStrings.pluginMessageUpdateNew2, null);
			}
			else
			{
				this.SetLogMessage(MPLevel.Information, MPStrings.pluginMessageUpdateNone1 + pluginDownloadVersion + MPStrings.pluginMessageUpdateNone2, null);
			}
			// The worker disposes itself here, so CheckPluginUpdate must create a fresh one for
			// each run.
			workerUpdatePlugin.Dispose();
		}

		#endregion

		#region User functions

		/// <summary>
		/// Get current logged username.
		/// </summary>
		public string GetUserName()
		{
			return Environment.UserName;
		}

		/// <summary>
		/// Get user identifier.
		/// </summary>
		public SecurityIdentifier GetUserIdentifier()
		{
			return WindowsIdentity.GetCurrent().User;
		}

		/// <summary>
		/// Check if user has administrative rights.
		/// </summary>
		public bool UserHasAdminRights()
		{
			var identity = new WindowsPrincipal(WindowsIdentity.GetCurrent());
			// This checks membership in the Administrator role for the current process token.
			return identity.IsInRole(WindowsBuiltInRole.Administrator);
		}

		#endregion

		#region GUI functions

		/// <summary>
		/// Set if to show a default MP OK-dialog or a notification popup.
		/// </summary>
		public void SetConfirmationDialogMode(bool showDialog)
		{
			debugAllDialogsEnabled = showDialog;
		}

		/// <summary>
		/// Set if to show a default MP OK-dialog or a notification popup in fullscreen mode.
		/// </summary>
		public void SetConfirmationDialogFullScreenMode(bool showDialogFullScreen)
		{
			debugFullscreenDialogsEnabled = showDialogFullScreen;
		}

		/// <summary>
		/// Set if to show a MP notification dialog or a notification popup.
		/// </summary>
		public void SetNotificationDialogMode(bool showDialog)
		{
			debugAllNotificationsEnabled = showDialog;
		}

		/// <summary>
		/// Set if to show a MP notification dialog or a notification popup in fullscreen mode.
		/// </summary>
		public void SetNotificationDialogFullScreenMode(bool showDialogFullScreen)
		{
			debugFullscreenNotificationsEnabled = showDialogFullScreen;
		}

		/// <summary>
		/// Set MP notification dialog timeout duration.
		/// </summary>
		public void SetNotificationDialogTimeout(int showTimeout)
		{
			notificationDisplayTimeSecs = showTimeout;
		}

		/// <summary>
		/// Set default selected option in MP Yes/No dialog.
		/// </summary>
		public void SetConfirmationButtonMode(bool buttonYesDefault)
		{
			dialogDefaultCheck = buttonYesDefault;
		}

		/// <summary>
		/// Create MediaPortal OK-dialog.
		/// </summary>
		/// <returns>Dialog object from OK-dialog</returns>
		public GUIDialogOK CreateDialog()
		{
			// This returns the shared OK dialog window instance, not a new object.
			return (GUIDialogOK)GUIWindowManager.GetWindow((int)MPWindow.MP_DIALOG_OK);
			
		}

		/// <summary>
		/// Create MediaPortal notification dialog.
		/// </summary>
		/// <returns>Dialog object from notification dialog</returns>
		public GUIDialogNotify CreateNotificationDialog()
		{
			return (GUIDialogNotify)GUIWindowManager.GetWindow((int)MPWindow.MP_DIALOG_NOTIFY);			
		}

		/// <summary>
		/// Create MediaPortal yes/no dialog.
		/// </summary>
		/// <returns>Dialog object from yes/no dialog</returns>
		public GUIDialogYesNo CreateConfirmationDialog()
		{
			return (GUIDialogYesNo)GUIWindowManager.GetWindow((int)MPWindow.MP_DIALOG_YESNO);			
		}

		/// <summary>
		/// Show a MediaPortal OK dialog.
		/// <para>
		/// MediaPortal plugin name will be used as header.
		/// </para>
		/// </summary>
		public void ShowDialog(string message)
		{
			// The dialog is built and shown on the GUI thread, and this call blocks until DoModal
			// returns.
			GUIWindowManager.SendThreadCallbackAndWait((p1, p2, data) =>
			{
				((GUIDialogOK)GUIWindowManager.GetWindow((int)MPWindow.MP_DIALOG_OK)).SetHeading(pluginInfo);
				((GUIDialogOK)GUIWindowManager.GetWindow((int)MPWindow.MP_DIALOG_OK)).RenderDialog(false);
				GUIWindowManager.ActivateWindow((int)MPWindow.MP_DIALOG_OK);
				((GUIDialogOK)GUIWindowManager.GetWindow((int)MPWindow.MP_DIALOG_OK)).SetLine(3, string.Empty);
				((GUIDialogOK)GUIWindowManager.GetWindow((int)MPWindow.MP_DIALOG_OK)).SetLine(4, string.Empty);

				((GUIDialogOK)GUIWindowManager.GetWindow((int)MPWindow.MP_DIALOG_OK)).SetLine(2, message);

				((GUIDialogOK)GUIWindowManager.GetWindow((int)MPWindow.MP_DIALOG_OK)).DoModal(GUIWindowManager.ActiveWindow);
				return 0;
			}, 0, 0, null);
		}

		/// <summary>
		/// Show a MediaPortal notification dialog.
		/// <para>
		/// MediaPortal plugin name will be used as header.
		/// </para>
		/// </summary>
		public void ShowNotificationDialog(string message)
		{
			this.ShowNotificationDialog(pluginInfo, message, null , false);
		}

		/// <summary>
		/// Show an important MediaPortal notification dialog.
		/// <para>
		/// MediaPortal plugin name will be used as header.
		/// </para>
		/// </summary>
		public void ShowImportantNotificationDialog(string message)
		{
			this.ShowNotificationDialog(pluginInfo, message, null, true);
		}

		/// <summary>
		/// Show a MediaPortal notification dialog.
		/// <para>
		/// MediaPortal plugin name will be used as header.
		/// </para>
		/// </summary>
		public void ShowNotificationDialog(string message, string value)
		{
			this.ShowNotificationDialog(pluginInfo, message, value, false);
		}

		/// <summary>
		/// Show an important MediaPortal notification dialog.
		/// <para>
		/// MediaPortal plugin name will be used as header.
		/// </para>
		/// </summary>
		public void ShowImportantNotificationDialog(string message, string value)
		{
			this.ShowNotificationDialog(pluginInfo, message, value, true);
		}

		/// <summary>
		/// Show a MediaPortal notification dialog.
		/// </summary>
		public void ShowNotificationDialog(string header, string message, string value)
		{
			this.ShowNotificationDialog(header, message, value, false);
		}

		/// <summary>
		/// Show an important MediaPortal notification dialog.
		/// </summary>
		public void ShowImportantNotificationDialog(string header, string message, string value)
		{
			this.ShowNotificationDialog(header, message, value, true);
		}

		#endregion

		#endregion
	}
}
