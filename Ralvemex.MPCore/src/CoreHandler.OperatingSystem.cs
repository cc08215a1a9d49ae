namespace Ralvemex.MPCore {
	using System;
	using System.Management;
	using System.Runtime.InteropServices;
	using System.ServiceProcess;

	public partial class CoreHandler {
		/// <summary>
		/// Restore Type
		/// </summary>
		public enum RestoreType {
			/// <summary>
			/// An application has been installed.
			/// </summary>
			ApplicationInstall = 0,
			/// <summary>
			/// An application has been uninstalled.
			/// </summary>
			ApplicationUninstall = 1,
			/// <summary>
			/// Values are explicit and out of order. 2 to 5, 8 and 9 are unassigned.
			/// </summary>
			ModifySettings = 12,
			CancelledOperation = 13,
			Restore = 6,
			Checkpoint = 7,
			DeviceDriverInstall = 10,
			FirstRun = 11,
			BackupRecovery = 14
		}
		/// <summary>
		/// Representing operating system families
		/// </summary>
		public enum OperatingSystemFamilyType {
			/// <summary>
			/// Windows
			/// </summary>
			Windows,
			/// <summary>
			/// Linux
			/// </summary>
			Unix,
			/// <summary>
			/// Mac
			/// </summary>
			MAC,
			/// <summary>
			/// Other
			/// </summary>
			Other = 5,
		}
		/// <summary>
		/// Representing windows types
		/// </summary>
		public enum OperatingSystemType {
			/// <summary>
			/// Windows XP
			/// </summary>
			WindowsXP,
			/// <summary>
			/// Windows Vista
			/// </summary>
			WindowsVista,
			/// <summary>
			/// Windows 7
			/// </summary>
			Windows7,
			/// <summary>
			/// Windows8 is 3. 4 is unused because unknown is fixed at 5.
			/// </summary>
			Windows8,
			unknown = 5,
		}



		/// <summary>
		/// IsValid is false in a default-initialised instance.
		/// </summary>
		private struct StatusValues {
			public bool IsValid;
			public int Value1;
			public int Value2;
			public int Value3;
			public int Value4;
		}
		/// <summary>
		/// Operating system version information
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		private struct OsVersionInfoEx {
			/// <summary>
			/// Native version queries expect this set to Marshal.SizeOf(typeof(OsVersionInfoEx)).
			/// The fields keep native order.
			/// </summary>
			public uint OSVersionInfoSize;
			public readonly uint MajorVersion;
			public readonly uint MinorVersion;
			private readonly uint BuildNumber;
			private readonly uint PlatformId;
			/// <summary>
			/// 128 inline characters. With CharSet.Auto they are UTF-16 on current Windows.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			private readonly string CSDVersion;
			public readonly ushort ServicePackMajor;
			public readonly ushort ServicePackMinor;
			public readonly ushort SuiteMask;
			public readonly byte ProductType;
			private readonly byte Reserved;
		}
		internal struct IdValuePair {
			public int Id;
			public long Value;
		}
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		internal struct NamedEntry {
			/// <summary>
			/// Fields are laid out in order, with Name as 257 inline UTF-16 characters.
			/// </summary>
			public int Size;
			public int Flags;
			public long Handle;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
			public string Name;
		}
	}
}
