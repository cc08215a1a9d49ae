/*
 * Declares the shared parts of CoreHandler that the other partial files use. These are window and
 * dialog number enums, update-file constants, interop structures and imports for system restore
 * points, processor features, the recycle bin, input idle time and foreground windows, and the
 * instance fields that hold plugin identity, dialog settings, system version and update state.
 * SetPluginIdentifier fills the identity fields.
 */
namespace Ralvemex.MPCore {
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Text;
	using MediaPortal.Dialogs;
	using MediaPortal.Localisation;

	public partial class CoreHandler {
		/// <summary>
		/// Window numbers of the host's screens.
		/// </summary>
		public enum Windows {
			WINDOW_HOME = 0,
			WINDOW_TV = 1,
			WINDOW_PICTURES = 2,
			WINDOW_VIDEOS = 6,
			WINDOW_RADIO = 30,
			WINDOW_SECOND_HOME = 34,
			WINDOW_BASICHOME = 35,
			WINDOW_MUSIC = 501,
			WINDOW_FULLSCREEN_VIDEO = 2005,
			WINDOW_VISUALISATION = 2006
		}
		/// <summary>
		/// Window numbers of the host's dialogs.
		/// </summary>
		internal enum MPWindow {
			/// <summary>
			/// Numbers by which the dialogs are identified in the host's window manager.
			/// </summary>
			MP_DIALOG_YESNO = 100,
			MP_DIALOG_KEYBOARD = 1002,
			MP_DIALOG_OK = 2002,
			MP_DIALOG_NOTIFY = 2016
		}
		/// <summary>
		/// Entry names of the update information file, and the update log text.
		/// </summary>
		internal static class MPLang {
			/// <summary>
			/// Entry names read from the update information file, as opposed to the log text below
			/// them.
			/// </summary>
			internal const string plugin_version = "version";
			internal const string plugin_date = "date";
			internal const string plugin_author_url = "url";
			internal const string plugin_error_update = "Plugin update check failed.";
		}

		#region Restore point structures
		/// <summary>
		/// System restore event types.
		/// </summary>
		private enum RestoreEvent {
			/// <summary>
			/// A change is opened with BEGIN_SYSTEM_CHANGE and closed with END_SYSTEM_CHANGE. The
			/// close carries the sequence number that the begin call returned in STATEMGRSTATUS.
			/// </summary>
			BEGIN_SYSTEM_CHANGE = 100,
			END_SYSTEM_CHANGE = 101
		}
		/// <summary>
		/// Pack = 1 and the Unicode character set match the wide-character SRSetRestorePointW
		/// import below.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
		private struct RESTOREPOINTINFO {
			public int dwEventType;
			public int dwRestorePtType;
			public long llSequenceNumber;
			/// <summary>
			/// The description is marshalled inline as a fixed 256-character buffer, and longer
			/// text is cut off by the marshaller.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string szDescription;
		}
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct STATEMGRSTATUS {
			public int nStatus;
			public long llSequenceNumber;
		}
		#endregion

		#region Library imports
		[DllImport("srclient.dll")]
		private static extern bool SRSetRestorePointW(ref RESTOREPOINTINFO pRestorePtSpec, out STATEMGRSTATUS pSMgrStatus);

		[DllImport("kernel32.dll")]
		private static extern bool IsProcessorFeaturePresent(uint processorFeature);

		/// <summary>
		/// Returns an HRESULT, where 0 means success. A null root path targets the recycle bins of
		/// all drives.
		/// </summary>
		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		private static extern int SHEmptyRecycleBin(IntPtr hwnd, string pszRootPath, uint dwFlags);

		[DllImport("user32.dll")]
		private static extern bool GetLastInputInfo(out LASTINPUTINFO plii);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		/// <summary>
		/// Copies at most line - 1 characters plus a terminator, so size the builder from
		/// GetWindowTextLength + 1.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int line);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern int GetWindowTextLength(IntPtr hWnd);
		#endregion

		#region Data
		/// <summary>
		/// The text the host shows for an empty property.
		/// </summary>
		public static readonly string emptyString = " ";
		public static readonly string urlMediaPortalWebsite = "http://www.team-mediaportal.com";
		public static readonly string urlMSLicense = "http://www.opensource.org/licenses/ms-pl.html";
		public static readonly string urlMediaPortalRepository = "http://www.team-mediaportal.com/extensions";

		// plugin identity, set by SetPluginIdentifier
		private int id;
		/// <summary>
		/// The plugin name taken from its reference by SetPluginIdentifier.
		/// </summary>
		private string pluginInfo = string.Empty;
		/// <summary>
		/// The skin property prefix, for example "#ScreenControl.", set by SetPluginIdentifier.
		/// </summary>
		private string pluginPrefix = string.Empty;
		/// <summary>
		/// SetPluginIdentifier sets this to the plugin's internal name.
		/// </summary>
		private string LocalStringDirectory = string.Empty;
		/// <summary>
		/// Keeps the value "unmapped" unless it is assigned elsewhere.
		/// </summary>
		private string LocalStringSection = "unmapped";
		private LocalisationProvider languageProvider;

		// dialogs
		private bool debugAllDialogsEnabled = true;
		private bool debugFullscreenDialogsEnabled;
		private bool debugAllNotificationsEnabled = true;
		private bool debugFullscreenNotificationsEnabled;
		private int notificationDisplayTimeSecs = 5;
		private bool dialogDefaultCheck = true;
		/// <summary>
		/// Host dialog instances used for wait, notification and confirmation screens.
		/// </summary>
		private GUIDialogOK waitScreen;
		private GUIDialogNotify notificationScreen;
		private GUIDialogYesNo confirmationScreen;
		private bool hasWaitCursorMode = true;
		private bool waitCursorDisplayed;

		// system
		private int systemVersionMajor;
		private int systemVersionMinor;

		// plugin update
		private Version pluginPackageVersion;
		private bool pluginUpdateCheckOnline;
		private bool pluginUpdateNotification;
		private bool pluginUpdateAvailable;
		private BackgroundWorker workerUpdatePlugin;
		private string pluginDownloadVersion;
		private string pluginDownloadDate;
		private string pluginDownloadUrl;
		private string pluginGithubUrl = string.Empty;
		private int webTimeout = 10000;
		#endregion
	}
}
