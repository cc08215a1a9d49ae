namespace Ralvemex.MPCore {
	using Microsoft.Win32;
	using System.IO;
	using System.Net.NetworkInformation;
	using System.Net.Sockets;
	using System.Windows.Forms;
	using System.ServiceProcess;

	public partial class CoreHandler {
		/// <summary>
		/// MediaPortal framework version
		/// </summary>
		public enum FrameworkVersion {
			/// <summary>
			/// Values are implicit, from v1 = 0 to v45 = 6. Inserting a member shifts every later
			/// number.
			/// </summary>
			v1,
			v11,
			v2,
			v3,
			v35,
			v4,
			v45
		}
		/// <summary>
		/// Dialog result
		/// </summary>
		public enum DialogResult {
			/// <summary>
			/// 3 and 4 are unassigned, and casting them gives an enum value with no name.
			/// </summary>
			Confirmed = 0,
			Canceled = 1,
			NotPossible = 2,
			InitFailed = 5
		}
		/// <summary>
		/// Mediaportal plugins collection
		/// </summary>
		public enum PluginCollection {
			/// <summary>
			/// Explicit numbers keep each member fixed regardless of order. SleepControl to
			/// VoiceMemo run consecutively.
			/// </summary>
			SleepControl = 7969,
			Undefined = 7970,
			VolumeControl = 7971,
			HTPCInfo = 7972,
			Stocks = 7973,
			SkyDriveExplorer = 7974,
			ScreenControl = 7975,
			RemoteControl = 7976,
			WorldWeather = 7977,
			WorldClock = 7978,
			MediaTipOverlay = 7979,
			MediaTip = 7980,
			DashboardOverlay = 7981,
			Dashboard = 7982,
			PowerControl = 7983,
			UpdateControl = 7984,
			VoiceMemo = 7985
		}
		/// <summary>
		/// External media portal plugins collection
		/// </summary>
		public enum PluginExternalCollection {
			/// <summary>
			/// Values are explicit and unrelated, and no two members share a number.
			/// </summary>
			Emulators = 7942,
			Extensions = 801,
			Films = 7986,
			InfoService = 16000,
			Lyrics = 90478,
			MovingPictures = 96742,
			OnlineVideos = 4755,
			PandoraMusicBox = 82341,
			RadioTime = 25650,
			Rockstar = 47286,
			ScoreCenter = 42000,
			ShowTimes = 7111992,
			StreamRadio = 15634330,
			TVSeries = 9811,
			YouTube = 29050
		}



		#region PluginReference
		/// <summary>
		/// Mediaportal plugin
		/// </summary>
		public struct PluginReference {
			/// <summary>
			/// Plugin number
			/// </summary>
			public int Number;
			/// <summary>
			/// Plugin Name
			/// </summary>
			public string Name;
			/// <summary>
			/// Plugin internal name
			/// </summary>
			public string NameInternal;
			/// <summary>
			/// Plugin display name
			/// </summary>
			public string NameDisplay;
			/// <summary>
			/// Plugin suffix
			/// </summary>
			public string Suffix;
			/// <summary>
			/// Plugin Author
			/// </summary>
			public string Author;
			/// <summary>
			/// Skinfile path
			/// </summary>
			public string SkinFile;
			/// <summary>
			/// Configurationfile path
			/// </summary>
			public string ConfigurationFile;
			/// <summary>
			/// Profilefile path
			/// </summary>
			public string ProfileFile;
			/// <summary>
			/// Image Path
			/// </summary>
			public string Image;
			/// <summary>
			/// Skin Year
			/// </summary>
			public string Year;
			/// <summary>
			/// Dialog number
			/// </summary>
			public int DialogNumber;
			/// <summary>
			/// Dialog skin file
			/// </summary>
			public string DialogSkinFile;
			/// <summary>
			/// Donation text
			/// </summary>
			public string DonationText;
			/// <summary>
			/// Donation link
			/// </summary>
			public string DonationLink;
		}
		#endregion
	}
}
