/*
 * Names system and hardware properties, from manufacturer and domain membership to memory, disk
 * media, display adapter and battery chemistry, numbered implicitly from zero.
 */
namespace Ralvemex.MPCore {
	using System;
	using System.Management;
	using System.Windows.Forms;

	public partial class CoreHandler {
		/// <summary>
		/// With no explicit values, inserting a member shifts the numbers of all later members.
		/// </summary>
		public enum ManagementObjectName {
			Manufacturer,
			Product,
			Model,
			Name,
			DisplayName,
			DeviceID,
			SystemType,
			NetworkServerModeEnabled,
			PartOfDomain,
			Domain,
			Workgroup,
			InterfaceType,
			SerialNumber,
			Description,
			Caption,
			Version,
			DriverVersion,
			NumberOfCores,
			L2CacheSize,
			MaxClockSpeed,
			TotalPhysicalMemory,
			Drive,
			Partitions,
			MediaType,
			MediaLoaded,
			AdapterType,
			AdapterDACType,
			AdapterRAM,
			MACAddress,
			CurrentVerticalResolution,
			CurrentHorizontalResolution,
			CurrentRefreshRate,
			MinRefreshRate,
			MaxRefreshRate,
			Chemistry
		}
	}
}
