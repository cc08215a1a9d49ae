/*
 * Gives CoreHandler its utility layer. It derives a plugin's names and file names from a
 * PluginCollection number, validates numbers and IPv4 addresses, starts and stops processes, reads
 * registry values, queries WMI classes and reports what the host's player is playing.
 * SetPluginIdentifier stores identity fields that the rest of the class reads. Failures in process
 * start, registry access and security-center queries are turned into false, empty text or null
 * rather than thrown.
 */
namespace Ralvemex.MPCore {
	using System;
	using System.Diagnostics;
	using System.Management;
	using System.Net.NetworkInformation;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using MediaPortal.Configuration;
	using MediaPortal.Dialogs;
	using MediaPortal.GUI.Library;

	public partial class CoreHandler {
		#region Plugin identity and paths
		/// <summary>
		/// Set the plugin's window number, and with it the names, property prefix and string folder
		/// that this handler uses.
		/// </summary>
		public void SetPluginIdentifier(int number) {
			// Called from here, GetCallingAssembly inside sees this library rather than the
			// plugin. Only the name-derived fields are kept, so the author and year lookups have
			// no effect on the result.
			PluginReference reference = GetPluginReference(number);
			id = number;
			pluginInfo = reference.Name;
			pluginPrefix = reference.Suffix;
			LocalStringDirectory = reference.NameInternal;
		}

		/// <summary>
		/// Get the reference data of a plugin of the collection. Author and year come from the
		/// calling plugin assembly's company and copyright attributes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PluginReference GetPluginReference(int number) {
			// NoInlining keeps GetCallingAssembly pointing at the direct caller. If the method
			// were inlined, it could report the caller's caller instead.
			Assembly plugin = Assembly.GetCallingAssembly();
			PluginReference reference = new PluginReference();
			reference.Number = number;
			// A number that is not defined in PluginCollection gets the name "Undefined", so every
			// derived file name becomes "Undefined.xml" or "Undefined.png".
			reference.Name = GetPluginName(number);
			reference.NameInternal = reference.Name;
			// "ScreenControl" is shown as "Screen Control".
			reference.NameDisplay = Regex.Replace(reference.Name, "(?<=[a-z])(?=[A-Z])", " ");
			// Yields the skin property prefix, for example "#ScreenControl.".
			reference.Suffix = "#" + reference.Name + ".";
			reference.SkinFile = reference.Name + ".xml";
			reference.ConfigurationFile = reference.Name + ".xml";
			reference.ProfileFile = reference.Name + ".xml";
			reference.Image = reference.Name + ".png";
			reference.DialogSkinFile = string.Empty;
			AssemblyCompanyAttribute company = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(plugin, typeof(AssemblyCompanyAttribute));
			reference.Author = company == null ? string.Empty : company.Company;
			AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(plugin, typeof(AssemblyCopyrightAttribute));
			reference.Year = copyright == null ? string.Empty : Regex.Match(copyright.Copyright, "[0-9]{4}").Value;
			// The setup links the last word but one character of this text.
			reference.DonationText = "If you like this plugin, you can support it here.";
			reference.DonationLink = string.Empty;
			return reference;
		}

		private static string GetPluginName(int number) {
			return Enum.IsDefined(typeof(PluginCollection), number) ? ((PluginCollection)number).ToString() : PluginCollection.Undefined.ToString();
		}

		public Config.Dir GetConfigurationDirectory() {
			return Config.Dir.Config;
		}

		public Config.Dir GetLanguageDirectory() {
			return Config.Dir.Language;
		}

		public string GetSkinDirectory() {
			return Config.GetFolder(Config.Dir.Skin);
		}

		public string GetAssemblyVersion(Assembly assembly) {
			return assembly.GetName().Version.ToString();
		}
		#endregion

		#region Value helpers
		/// <summary>
		/// The value when it lies in min..max, else the fallback.
		/// </summary>
		public int IsNumeric(int value, int min, int max, int fallback) {
			// Both bounds are inclusive. IsNumeric(7, 0, 5, 3) returns 3, and whenever min > max
			// the fallback is always returned.
			return (value >= min && value <= max) ? value : fallback;
		}

		/// <summary>
		/// Throws when the text is no integer.
		/// </summary>
		public int ConvertInt(string value) {
			// Null text gives 0, and out-of-range digits throw OverflowException.
			return Convert.ToInt32(value);
		}

		/// <summary>
		/// True for four dot-separated numbers 0..255, for example "192.168.0.10".
		/// </summary>
		public bool IsValidIPAddress(string address) {
			return GetIPAddressMask(address) != null;
		}

		/// <summary>
		/// The four parts of an IPv4 address, or null when the address is not valid.
		/// </summary>
		public string[] GetIPAddressMask(string address) {
			if (string.IsNullOrEmpty(address)) {
				return null;
			}
			// Only outer whitespace is trimmed. "1.2.3" splits into three parts and returns null.
			string[] parts = address.Trim().Split('.');
			if (parts.Length != 4) {
				return null;
			}
			foreach (string part in parts) {
				byte number;
				// The pattern rejects signs, spaces and more than three digits, which
				// byte.TryParse alone would accept, and TryParse then rejects 256..999. For
				// example "256" passes the pattern but fails the parse, while "010" is accepted.
				if (!Regex.IsMatch(part, "^[0-9]{1,3}$") || !byte.TryParse(part, out number)) {
					return null;
				}
			}
			return parts;
		}

		public bool IsKeyboardShiftPressed() {
			// The mask keeps the test true while other modifiers are held as well.
			return (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
		}
		#endregion

		#region Process helpers
		public bool StartProcess(string fileName, string arguments) {
			return StartProcess(fileName, arguments, ProcessWindowStyle.Normal);
		}

		public bool StartProcess(string fileName, string arguments, ProcessWindowStyle windowStyle) {
			try {
				ProcessStartInfo startInfo = new ProcessStartInfo(fileName, arguments);
				startInfo.WindowStyle = windowStyle;
				// Returns once the process has been launched, without waiting. A missing file
				// throws and ends up in the log and a false result.
				Process.Start(startInfo);
				return true;
			}
			catch (Exception exception) {
				SetLogMessage("Could not start " + fileName, exception);
				return false;
			}
		}

		/// <summary>
		/// True when the process has ended within the timeout (milliseconds).
		/// </summary>
		public bool StartProcessAndWait(string fileName, string arguments, int timeout) {
			try {
				using (Process process = Process.Start(new ProcessStartInfo(fileName, arguments))) {
					// Process.Start can return null when no new process is created. A process
					// still running at the timeout gives false and is left running, because
					// disposal only releases the handle.
					return process != null && process.WaitForExit(timeout);
				}
			}
			catch (Exception exception) {
				SetLogMessage("Could not start " + fileName, exception);
				return false;
			}
		}

		public void KillProcess(string processName) {
			foreach (Process process in Process.GetProcessesByName(processName)) {
				// Ends every running process with that name, which is given without the ".exe"
				// extension.
				process.Kill();
			}
		}

		/// <summary>
		/// The program registered for http links, or an empty string.
		/// </summary>
		public string GetDefaultBrowser() {
			// Reads the default value of the http open command. An unquoted command such as
			// browser.exe %1 gives browser.exe.
			string command = GetRegistryKeyValue(RegistryRoot.ClassesRoot, @"http\shell\open\command", string.Empty).Trim();
			if (command.StartsWith("\"")) {
				int end = command.IndexOf('"', 1);
				// For "C:\Apps\web.exe" -url "%1", end is the index of the second quote, and the
				// text between the quotes is returned. Without a closing quote, the quotes are
				// only stripped.
				return end > 0 ? command.Substring(1, end - 1) : command.Trim('"');
			}
			int space = command.IndexOf(' ');
			return space < 0 ? command : command.Substring(0, space);
		}

		public bool IsInternetAvailable() {
			// True when any non-loopback network interface is up. No remote host is contacted.
			return NetworkInterface.GetIsNetworkAvailable();
		}

		/// <summary>
		/// A registry value as text, or an empty string when the key or value is missing.
		/// </summary>
		public string GetRegistryKeyValue(RegistryRoot root, string key, string value) {
			RegistryKey hive;
			switch (root) {
				case RegistryRoot.ClassesRoot: hive = Registry.ClassesRoot; break;
				case RegistryRoot.CurrentUser: hive = Registry.CurrentUser; break;
				case RegistryRoot.Users: hive = Registry.Users; break;
				// Any other root value falls back to LocalMachine.
				default: hive = Registry.LocalMachine; break;
			}
			try {
				// Opened read-only. OpenSubKey returns null for a missing key, which gives an
				// empty string.
				using (RegistryKey registryKey = hive.OpenSubKey(key)) {
					object data = registryKey == null ? null : registryKey.GetValue(value);
					return data == null ? string.Empty : data.ToString();
				}
			}
			catch {
				return string.Empty;
			}
		}
		#endregion

		#region Management objects
		private string GetSystemManagementObjectString(ManagementObjectSearcher searcher, ManagementObjectName name) {
			// Only the first result is read. An empty result set gives an empty string.
			foreach (ManagementObject managementObject in searcher.Get()) {
				return GetSystemManagementObjectString(managementObject, name);
			}
			return string.Empty;
		}

		private string GetSystemManagementObjectString(ManagementObject managementObject, ManagementObjectName name) {
			// The property is looked up by the enum member's name, and a null value gives an empty
			// string.
			object value = managementObject[name.ToString()];
			return value == null ? string.Empty : value.ToString().Trim();
		}

		private ManagementObjectSearcher SearchSystemBIOSObjects() {
			return new ManagementObjectSearcher("SELECT * FROM Win32_BIOS");
		}

		private ManagementObjectSearcher SearchSystemVideoObjects() {
			// Targets the local machine's cimv2 namespace explicitly, the same namespace the BIOS
			// query uses by default.
			return new ManagementObjectSearcher(new ManagementScope("\\\\.\\ROOT\\cimv2"), new ObjectQuery("SELECT * FROM Win32_VideoController"));
		}

		private ManagementObjectSearcher SearchSystemAntiVirusProductObjects() {
			return SearchSecurityCenterObjects("AntiVirusProduct");
		}

		private ManagementObjectSearcher SearchSystemAntiSpywareProductObjects() {
			return SearchSecurityCenterObjects("AntiSpywareProduct");
		}

		private ManagementObjectSearcher SearchSystemFirewallProductObjects() {
			return SearchSecurityCenterObjects("FirewallProduct");
		}

		/// <summary>
		/// Null when the security center cannot be reached.
		/// </summary>
		private ManagementObjectSearcher SearchSecurityCenterObjects(string className) {
			ManagementScope scope = new ManagementScope("\\\\.\\ROOT\\SecurityCenter2");
			try {
				// Connect throws when the namespace cannot be reached, so callers of the three
				// product searches must check for null.
				scope.Connect();
			}
			catch {
				return null;
			}
			return new ManagementObjectSearcher(scope, new ObjectQuery("SELECT * FROM " + className));
		}
		#endregion

		#region Player state
		public GUIDialogMenu CreateMenu() {
			// Fetches the menu dialog registered with the window manager rather than constructing
			// a new one.
			return
			(GUIDialogMenu)
				GUIWindowManager.GetWindow((int)GUIWindow.Window.WINDOW_DIALOG_MENU);
		}

		public bool IsVideoPlaying() {
			// True only when the video test passes and the frame count is exactly zero.
			return PlayerMediaIsVideo() && CheckIfFrameRateIsZero();
		}

		public bool IsTVPlaying() {
			return PlayerMediaIsTV() && CheckIfFrameRateIsZero();
		}

		public bool CheckIfMusicIsPlaying() {
			// Needs music or CD audio, the graphics context's playing flag and a frame count other
			// than zero.
			return (PlayerMediaIsMusic() && GUIGraphicsContext.IsPlaying && !CheckIfFrameRateIsZero());
		}

		public bool CheckIfRadioIsPlaying() {
			return (PlayerMediaIsRadio() && GUIGraphicsContext.IsPlaying && !CheckIfFrameRateIsZero());
		}

		public bool CheckIfFrameRateIsZero() {
			return GetVideoFrameCount() == 0;
		}

		private bool PlayerMediaIsMusic() {
			// CD audio counts as music.
			return MediaPortal.Player.g_Player.IsMusic || MediaPortal.Player.g_Player.IsCDA;
		}

		private bool PlayerMediaIsRadio() {
			return MediaPortal.Player.g_Player.IsRadio;
		}

		private bool PlayerMediaIsVideo() {
			// Both the player's video or DVD flag and the graphics context's video flag must be
			// set.
			return (MediaPortal.Player.g_Player.IsVideo || MediaPortal.Player.g_Player.IsDVD) && GUIGraphicsContext.IsPlayingVideo;
		}

		private bool PlayerMediaIsTV() {
			return MediaPortal.Player.g_Player.IsTV;
		}
		#endregion
	}
}
