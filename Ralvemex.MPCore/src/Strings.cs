/*
 * Keeps fixed texts as internal constants, grouped by use: processor feature labels, Windows paths
 * and registry subkeys, graphics vendor prefixes, the host program's names and settings keys,
 * time-zone prefixes, and pieces of log and update messages. Several pieces start with their own
 * backslash or slash, so they give a correct path only when appended as text to a folder or
 * address without a trailing separator.
 */
namespace MediaPortal.Services
{
	/// <summary>
	/// Fixed texts, names and paths that CoreHandler uses (imported there as MPStrings).
	/// </summary>
	internal static class Strings
	{
		// Processor feature labels
		internal const string executeMMXInstructions = "MMX";
		internal const string executePFInstructions = "PF";
		internal const string executeXMMIInstructions = "XMMI";
		internal const string executeDECInstructions = "DEC";
		internal const string executeVFPInstructions = "VFP";
		internal const string executeSSEInstructions = "SSE";
		internal const string executeWIInstructions = "WI";
		internal const string executeVIInstructions = "VI";

		// System files and registry
		internal const string srrstrDLLPath = @"\srrstr.dll";
		/// <summary>
		/// The path is fixed to the root of drive C, whatever drive Windows itself is installed on.
		/// </summary>
		internal const string hiberFilePath = @"C:\hiberfil.sys";
		/// <summary>
		/// Neither subkey names a hive, so both are relative to whichever root key they are opened
		/// under.
		/// </summary>
		internal const string windowsUpdateRegistryContainer = @"SOFTWARE\Microsoft\Windows\CurrentVersion\WindowsUpdate\Auto Update\Results\Install";
		internal const string windowsUpdateRegistryCheckContainer = @"SOFTWARE\Microsoft\Windows\CurrentVersion\WindowsUpdate\Auto Update\Results\Detect";
		internal const string windowsUpdateRegistryKeyDetectTime = "LastSuccessTime";
		/// <summary>
		/// A .NET custom date format with a 24-hour clock; read back with ParseExact, a stored
		/// value must have exactly this shape.
		/// </summary>
		internal const string windowsUpdateRegistryKeyRegFormat = "yyyy-MM-dd HH:mm:ss";

		// Graphic card name prefixes, in upper case
		internal const string ATIGraphicNameIdentifier = "ATI";
		internal const string AMDGraphicNameIdentifier = "AMD";
		internal const string NVIDIAGraphicNameIdentifier = "NVIDIA";

		// The host: process, window title (upper case), settings and skin files
		internal const string mediaportalProcessFile = "MediaPortal";
		internal const string windowTitle = "MEDIAPORTAL";
		internal const string activateWindowParameterField = "_loadParameter";
		internal const string configFileName = "MediaPortal.xml";
		internal const string mediaportalReg = "general";
		internal const string mediaportalRegAOT = "alwaysontop";
		internal const string configFileLogLevel = "loglevel";
		/// <summary>
		/// Path.Combine would treat a piece with a leading backslash as rooted and drop the folder
		/// before it, so only plain concatenation keeps the folder.
		/// </summary>
		internal const string MPGraphicSkinCache = @"\packedgfx.bin";
		internal const string fontsFileName = "";
		internal const string fontsFileExtension = @"\fonts.xml";
		internal const string windowsFileName = @"\references";
		internal const string windowsFileExtension = ".xml";

		// Text helpers
		internal const string blank = " ";
		/// <summary>
		/// Windows time-zone display names start with a parenthesised offset such as (UTC+01:00);
		/// both spellings are kept for each sign.
		/// </summary>
		internal const string timezoneUTCPositiv = "(UTC+";
		internal const string timezoneGMTPositiv = "(GMT+";
		internal const string timezoneUTCNegativ = "(UTC-";
		internal const string timezoneGMTNegativ = "(GMT-";
		internal const string timezoneIdentifierMultiply = "+";

		// Log and notification texts
		internal const string pluginDelimiter = ": ";
		internal const string pluginTraceInformation = " [";
		internal const string pluginTraceInformationEnd = "]";
		internal const string pluginNotificationHeader = "Update for ";
		internal const string uiVersion = " v";
		internal const string pluginNotificationMessage = "Version ";
		internal const string pluginNotificationMessageDate = " of ";
		internal const string pluginNotificationMessageEnd = " is available at ";
		internal const string pluginMessageUpdateNew2 = " is available.";
		internal const string pluginMessageUpdateNone1 = "No update available (latest version: ";
		internal const string pluginMessageUpdateNone2 = ").";

		// Update information file, below the update server
		internal const string uiPath = "/update.xml";
	}
}
