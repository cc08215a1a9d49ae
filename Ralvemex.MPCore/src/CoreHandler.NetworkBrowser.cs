namespace Ralvemex.MPCore {
	using System.Security;
	using System.Runtime.InteropServices;
	using System.ServiceProcess;
	using System.Net.Cache;
	using System.Windows.Forms;
	using System.Net.NetworkInformation;

	public partial class CoreHandler {
		/// <summary>
		/// Representing network device types
		/// </summary>
		public enum NetworkDeviceType {
			/// <summary>
			/// Networkdevice is a server.
			/// </summary>
			Server,
			/// <summary>
			/// Networkdevice is a client.
			/// </summary>
			Client,
			/// <summary>
			/// Networkdevice is a storage device.
			/// </summary>
			Storage,
			/// <summary>
			/// Networkdevice is a game controller.
			/// </summary>
			GameController,
			/// <summary>
			/// Networkdevice is a router.
			/// </summary>
			Router,
			/// <summary>
			/// any other type.
			/// </summary>
			Other
		}
		/// <summary>
		/// Representing network browser types
		/// </summary>
		public enum NetworkBrowserType {
			/// <summary>
			/// Networkdevice is a workstation
			/// </summary>
			Workstation = 1,
			/// <summary>
			/// Network roll is that of a server
			/// </summary>
			Server = 2
		}




		#region CLASS: NetworkBrowserServerInfo
		/// <summary>
		/// lpBuffer [output] On return, points to a pointer to a buffer that contains an array of 
		/// SERVER_INFO_100 structures or, if the level parameter is 101, an array 
		/// of SERVER_INFO_101 structures. The buffer is allocated by the system and 
		/// must be freed using the NetApiBufferFree function.
		/// If there are no servers of the specified level for the type and domain requested, 
		/// this parameter will be NULL.
		/// </summary>
		public struct NetworkBrowserServerInfo {
			/// <summary>
			/// Marshalled in declaration order: an int, then a pointer to a UTF-16 string.
			/// Reordering the fields changes the layout.
			/// </summary>
			internal int server_info_100;
			/// <summary>
			/// LPWStr makes the marshaller read the string through a native pointer rather than
			/// inline.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]
			internal string server_info_101;
		}
		#endregion
	}
}
