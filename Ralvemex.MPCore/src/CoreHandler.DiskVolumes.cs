namespace Ralvemex.MPCore {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Text;


	public partial class CoreHandler {
		#region CLASS: DISK VOLUME DEVICE CLASS
		/// <summary>
		/// Handles logical drives aka disk volumes
		/// </summary>
		public class DiskVolumeDeviceClass : DeviceClass {
			#region Data
			/// <summary>
			/// Maps each volume name to its drive letter without the trailing backslash, for
			/// example "C:". It is filled once in the constructor, so drives mounted later are
			/// missing.
			/// </summary>
			internal SortedDictionary<string, string> LogicalDrives = new SortedDictionary<string, string>();
			#endregion



			#region Constructor
			/// <summary>
			/// DiskVolumeDeviceClass constructor
			/// </summary>
			public DiskVolumeDeviceClass()
				: base(new Guid("{53f5630d-b6bf-11d0-94f2-00a0c91efb8b}")) {
				// Drives whose lookup fails are left out. A later drive with the same volume name
				// overwrites the earlier entry.
				foreach (string lDrive in Environment.GetLogicalDrives()) {
					StringBuilder lLogicalDrive = new StringBuilder(1024);
					if (NativeMethods.GetVolumeNameForVolumeMountPoint(lDrive, lLogicalDrive, lLogicalDrive.Capacity)) {
						LogicalDrives[lLogicalDrive.ToString()] = lDrive.Replace(@"\", string.Empty);
					}
				}
			}
			#endregion



			#region Public Methods
			/// <summary>
			/// Makes this device class produce DiskVolume objects instead of plain DiskDevice
			/// objects.
			/// </summary>
			internal override DiskDevice CreateDiskDevice(DeviceClass pDeviceClass, NativeMethods.SP_DEVINFO_DATA pInfoData, string pDevicePath, int pInstanceIndex) {
				return new DiskVolume(pDeviceClass, pInfoData, pDevicePath, pInstanceIndex);
			}
			#endregion
		}
		#endregion
		#region CLASS: DISK VOLUME
		/// <summary>
		/// Represents a volume in the disk device class.
		/// </summary>
		public class DiskVolume : DiskDevice {
			#region Data
			/// <summary>
			/// 0x80000000 does not fit in int, so the unchecked cast yields int.MinValue with the
			/// same bit pattern.
			/// </summary>
			private const int GenericRead = unchecked((int)0x80000000);
			/// <summary>
			/// Read share (1) plus write share (2), so other handles to the volume stay usable
			/// while it is open here.
			/// </summary>
			private const int FileShareReadWrite = 3;
			private const int OpenExisting = 3;
			private const int IoctlVolumeGetVolumeDiskExtents = 0x00560000;
			private string mVolumeName;
			private string mVolumeLabel;
			private string mLogicalDrive;
			private int[] mDiskIndices;
			private List<DiskDevice> mDisks;
			private List<DiskDevice> mRemovableDevices;
			#endregion



			#region Constructor
			internal DiskVolume(DeviceClass pDeviceClass, NativeMethods.SP_DEVINFO_DATA pInfoData, string pDevicePath, int pInstanceIndex)
				: base(pDeviceClass, pInfoData, pDevicePath, pInstanceIndex) {
			}
			#endregion




			#region Public Properties
			/// <summary>
			/// Volume name, typically a GUID type name (e.g. {ce595090-2da1-11e0-a6c3-806e6f6e6963})
			/// </summary>
			public string VolumeName {
				get {
					// Stays null when the call returns nothing, so the lookup is repeated on the
					// next access.
					if (mVolumeName == null) {
						StringBuilder vn = new StringBuilder(1024);
						// The mount point must end in a backslash.
						NativeMethods.GetVolumeNameForVolumeMountPoint(this.Path + @"\", vn, vn.Capacity);
						if (vn.Length > 0) {
							mVolumeName = vn.ToString();
						}
					}
					return mVolumeName;
				}
			}
			/// <summary>
			/// Volume label
			/// </summary>
			public string VolumeLabel {
				get {
					// An empty label is never cached. The property then returns null and reads the
					// drive again next time. A volume without a drive letter has no label to read.
					if (mVolumeLabel == null && this.LogicalDrive != null) {
						DriveInfo di = new DriveInfo(this.LogicalDrive + @"\");
						if (di.VolumeLabel.Length > 0) {
							mVolumeLabel = di.VolumeLabel;
						}
					}
					return mVolumeLabel;
				}
			}
			/// <summary>
			/// Logical drive name (e.g. C:, D:)
			/// </summary>
			public string LogicalDrive {
				get {
					// Volumes without a drive letter, or missing from the class map, yield null
					// and are looked up again on each access.
					if (mLogicalDrive == null && VolumeName != null) {
						((DiskVolumeDeviceClass)DeviceClass).LogicalDrives.TryGetValue(VolumeName, out mLogicalDrive);
					}
					return mLogicalDrive;
				}
			}
			/// <summary>
			/// Returns true if the volume is actually in a USB disk device.
			/// </summary>
			public override bool IsUSB {
				get {
					// True as soon as any hosting disk, or one of its parents, reports USB.
					if (Disks != null) {
						foreach (DiskDevice dd in Disks) {
							if (dd.IsUSB) {
								return true;
							}
						}
					}
					return false;
				}
			}
			/// <summary>
			/// Disk device indices of the disk(s) hosting the volume.
			/// A volume may bridge multiple disk devices, if it is a stripe set.
			/// </summary>
			private int[] GetDiskIndices() {
				// Cached after the first call, including an empty result, so a failed or
				// drive-less lookup is not retried.
				if (mDiskIndices == null) {
					List<int> diskIndices = new List<int>();
					if (LogicalDrive != null) {
						// Opens the volume itself, for example "\\?\C:", not a file on it.
						IntPtr devHandle = NativeMethods.CreateFile(@"\\?\" + this.LogicalDrive, GenericRead, FileShareReadWrite, IntPtr.Zero, OpenExisting, 0, IntPtr.Zero);
						// -1 is the invalid handle value. The Win32 error is raised as an
						// exception.
						if (devHandle.ToInt32() == -1) {
							throw new Win32Exception(Marshal.GetLastWin32Error());
						}
						IntPtr tempInPtr = Marshal.AllocHGlobal(1024);
						try {
							int returnedLength = 0;
							try {
								// The handle is closed whether or not the control call succeeds,
								// before the buffer is parsed.
								NativeMethods.DeviceIoControl(devHandle, IoctlVolumeGetVolumeDiskExtents,
								  IntPtr.Zero, 0, tempInPtr, 1024, out returnedLength, (IntPtr)0);
							}
							finally {
								NativeMethods.CloseHandle(devHandle);
							}
							// A zero length means no extents were written, and the volume then has
							// no indices.
							if (returnedLength > 0) {
								int numberOfDiskExtents = (int)Marshal.PtrToStructure(tempInPtr, typeof(int));
								for (int i = 0; i < numberOfDiskExtents; i++) {
									// The count is a 4-byte int, but the extent array starts 8
									// bytes in. Extent i lies at 8 + i * extent size.
									IntPtr diskExtentPtr = new IntPtr(tempInPtr.ToInt64() + Marshal.SizeOf(typeof(long)) + i * Marshal.SizeOf(typeof(NativeMethods.DiskExtent)));
									NativeMethods.DiskExtent de = (NativeMethods.DiskExtent)Marshal.PtrToStructure(diskExtentPtr, typeof(NativeMethods.DiskExtent));
									diskIndices.Add(de.DiskIndex);
								}
							}
						}
						finally {
							Marshal.FreeHGlobal(tempInPtr);
						}
					}
					mDiskIndices = new int[diskIndices.Count];
					diskIndices.CopyTo(mDiskIndices);
				}
				return mDiskIndices;
			}
			/// <summary>
			/// Disk devices hosting this volume.
			/// </summary>
			public List<DiskDevice> Disks {
				get {
					if (mDisks == null) {
						mDisks = new List<DiskDevice>();
						// Each disk number is used as a position in ddc.Devices. Numbers at or
						// beyond its count are skipped.
						int[] diskIndices = GetDiskIndices();
						if (diskIndices != null) {
							DiskDeviceClass ddc = new DiskDeviceClass();
							foreach (int diskIndex in diskIndices) {
								if (diskIndex < ddc.Devices.Count) {
									mDisks.Add(ddc.Devices[diskIndex]);
								}
							}
						}
					}
					return mDisks;
				}
			}
			/// <summary>
			/// Host disk device's removable devices.
			/// </summary>
			public override List<DiskDevice> RemovableDevices {
				get {
					if (mRemovableDevices == null) {
						mRemovableDevices = new List<DiskDevice>();
						if (Disks == null) {
							mRemovableDevices = base.RemovableDevices;
						}
						else {
							foreach (DiskDevice dd in Disks) {
								foreach (DiskDevice rdd in dd.RemovableDevices) {
									mRemovableDevices.Add(rdd);
								}
							}
						}
					}
					return mRemovableDevices;
				}
			}
			#endregion




			#region Public Methods
			/// <summary>
			/// Compare
			/// </summary>
			public override int CompareTo(object obj) {
				DiskVolume pDiskVolume = obj as DiskVolume;
				if (pDiskVolume == null) {
					throw new ArgumentException();
				}
				// Volumes without a drive letter sort after lettered ones and equal to each other.
				// Letters compare ordinally, so "C:" comes before "D:".
				if (this.LogicalDrive == null) {
					return pDiskVolume.LogicalDrive == null ? 0 : 1;
				}
				else if (pDiskVolume.LogicalDrive == null) {
					return -1;
				}
				else {
					return string.Compare(this.LogicalDrive, pDiskVolume.LogicalDrive, StringComparison.Ordinal);
				}
			}
			#endregion
		}
		#endregion
		/// <summary>
		/// This class represents a (WMI) disk drive.
		/// </summary>
		public partial class DiskDevice : IComparable {
			#region Constants
			private const int DevicePropertyDescription = 0;
			private const int DevicePropertyClass = 7;
			private const int DevicePropertyClassGuid = 8;
			private const int DevicePropertyFriendlyName = 12;
			private const int DevicePropertyCapabilities = 15;
			#endregion



			#region Constructor
			/// <summary>
			/// Path may be null and index -1, as for devices built by Parent.
			/// </summary>
			internal DiskDevice(DeviceClass pDeviceClass, NativeMethods.SP_DEVINFO_DATA pInfoData, string pPath, int pIndex) {
				if (pDeviceClass == null) {
					throw new ArgumentNullException("pDeviceClass");
				}
				if (pInfoData == null) {
					throw new ArgumentNullException("pInfoData");
				}
				this._parent = pDeviceClass;
				this._path = pPath;
				this._devinfoData = pInfoData;
				this._devIndex = pIndex;
			}
			#endregion
			#region Public Properties
			/// <summary>
			/// Index
			/// </summary>
			public int Index {
				get {
					return _devIndex;
				}
			}
			/// <summary>
			/// The DiskDeviceClass this device belongs to.
			/// </summary>
			[Browsable(false)]
			public DeviceClass DeviceClass {
				get {
					return _parent;
				}
			}
			/// <summary>
			/// The unique device path, used to dereference the device.
			/// </summary>
			public string Path {
				get {
					return _path;
				}
			}
			/// <summary>
			/// The instance handle of this item. It is non-zero for valid items. This handle is a handle to the devinst. Can be passed to relevant cfgmgr32.dll routines. 
			/// </summary>
			public int InstanceHandle {
				get {
					return _devinfoData.devInst;
				}
			}
			/// <summary>
			/// Class
			/// </summary>
			public string Class {
				get {
					// Read from the device on first use and reused. A null result is fetched again
					// next time.
					return _class ?? (_class = _parent.GetRegistryStringProperty(_devinfoData, DevicePropertyClass, null));
				}
			}
			/// <summary>
			/// ClassGuid
			/// </summary>
			public string ClassGuid {
				get {
					return _classGuid ?? (_classGuid = _parent.GetRegistryStringProperty(_devinfoData, DevicePropertyClassGuid, null));
				}
			}
			/// <summary>
			/// Returns the device description.
			/// </summary>
			public string Description {
				get {
					return _deviceDescription ?? (_deviceDescription = _parent.GetRegistryStringProperty(_devinfoData, DevicePropertyDescription, null));
				}
			}
			/// <summary>
			/// Friendly name
			/// </summary>
			public string FriendlyName {
				get {
					return _friendlyName ?? (_friendlyName = _parent.GetRegistryStringProperty(_devinfoData, DevicePropertyFriendlyName, null));
				}
			}
			/// <summary>
			/// Device capabilities.
			/// </summary>
			public DiskDeviceCapabilities Capabilities {
				get {
					// A nonzero _capabilities is returned as is. Otherwise the capabilities are queried on
					// every access.
					if (_capabilities != 0) {
						return _capabilities;
					}
					return (DiskDeviceCapabilities)_parent.GetRegistryInt32Property(_devinfoData, DevicePropertyCapabilities, 0);
				}
			}
			/// <summary>
			/// If this is a USB device or a removable device connected via USB.
			/// </summary>
			public virtual bool IsUSB {
				get {
					// Walks up the parent chain until a device of class "USB" is found or there is
					// no parent. The class compare is case-sensitive.
					if (this.Class == "USB") return true;
					if (Parent == null) return false;
					return Parent.IsUSB;
				}
			}
			/// <summary>
			/// The parent drive.
			/// </summary>
			public DiskDevice Parent {
				get {
					// A nonzero return leaves the parent null, and the lookup is tried again on
					// the next access.
					if (_parentDevice == null) {
						int pParentHandle = 0;
						int ret = NativeMethods.CM_Get_Parent(ref pParentHandle, _devinfoData.devInst, 0);
						if (ret == 0) {
							_parentDevice = new DiskDevice(_parent, _parent.GetDevInfoData(pParentHandle), null, -1);
						}
					}
					return _parentDevice;
				}
			}
			/// <summary>
			/// Returns the list of handles with removable disk device capability connected to this device.
			/// </summary>
			public virtual List<DiskDevice> RemovableDevices {
				get {
					if (_lockedBy == null) {
						_lockedBy = new List<DiskDevice>();
						// A removable device lists only itself. Otherwise the list comes from the
						// nearest removable ancestor, and it is empty if there is none.
						if ((this.Capabilities & DiskDeviceCapabilities.Removable) != 0) {
							_lockedBy.Add(this);
						}
						else if (Parent != null) {
							foreach (DiskDevice d in Parent.RemovableDevices) {
								_lockedBy.Add(d);
							}
						}
					}
					return _lockedBy;
				}
			}
			#endregion




			#region Public Methods
			/// <summary>
			/// Trying to eject removable USB disk drives.
			/// </summary>
			/// <param name="allowUI">Indicates whether any dialog boxes are allowed to be presented.
			/// <para>true : dialog boxes are allowed to be presented;</para>
			/// <para>false : dialog boxes are not allowed to be presented.</para>
			/// </param>
			/// <returns>The error message or null if the state change is allowed.</returns>
			public string Eject(bool allowUI) {
				// Stops at the first failure, so devices before it may already be ejected.
				foreach (DiskDevice d in this.RemovableDevices) {
					if (allowUI) {
						// With dialogs allowed, the return value is not checked and every device
						// is tried.
						NativeMethods.CM_Request_Device_Eject(d.InstanceHandle, IntPtr.Zero, null, 0, 0);
					}
					else {
						StringBuilder vetoName = new StringBuilder(1024);
						NativeMethods.PNP_VETO_TYPE vetoType;
						int funcReturnValue = NativeMethods.CM_Request_Device_Eject(d.InstanceHandle, out vetoType, vetoName, vetoName.Capacity, 0);
						// A failed call returns an empty string and a veto returns the veto type
						// name. Null means every request went through.
						if (funcReturnValue != 0) {
							return string.Empty;
						}
						else if (vetoType != 0) {
							return vetoType.ToString();
						}
					}
				}
				return null;
			}

			/// <summary>
			/// CompareTo
			/// </summary>
			public virtual int CompareTo(object obj) {
				DiskDevice pDiskDevice = obj as DiskDevice;
				if (pDiskDevice == null) {
					throw new ArgumentException();
				}
				// Devices built as parents have index -1 and sort first.
				return Index.CompareTo(pDiskDevice.Index);
			}
			#endregion
		}
		/// <summary>
		/// Class that represents the disk device class.
		/// </summary>
		public class DiskDeviceClass : DeviceClass {
			#region Constructor
			/// <summary>
			/// DiskDeviceClass constructor
			/// </summary>
			public DiskDeviceClass()
				: base(new Guid("{53f56307-b6bf-11d0-94f2-00a0c91efb8b}")) {
			}
			#endregion
		}
		/// <summary>
		/// Disk device capabilities.
		/// </summary>
		public enum DiskDeviceCapabilities {
			/// <summary>
			/// Unknown
			/// </summary>
			Unknown = 0x0,
			/// <summary>
			/// Lock supported
			/// </summary>
			LockSupported = 0x1,
			/// <summary>
			/// Eject supported
			/// </summary>
			EjectSupported = 0x2,
			/// <summary>
			/// Removable
			/// </summary>
			Removable = 0x4,
			/// <summary>
			/// Dock device
			/// </summary>
			DockDevice = 0x8,
			/// <summary>
			/// Unique ID
			/// </summary>
			UniqueId = 0x10,
			/// <summary>
			/// Silent install
			/// </summary>
			SilentInstall = 0x20,
			/// <summary>
			/// Raw device OK
			/// </summary>
			RawDeviceOk = 0x40,
			/// <summary>
			/// Surprise removal OK
			/// </summary>
			SurpriseRemovalOk = 0x80,
			/// <summary>
			/// Hardware disabled
			/// </summary>
			HardwareDisabled = 0x100,
			/// <summary>
			/// Non dynamic
			/// </summary>
			NonDynamic = 0x200,
		}
	}
}
