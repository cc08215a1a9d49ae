/*
 * Registry root keys, holding the values of the Windows predefined HKEY constants.
 */
namespace Ralvemex.MPCore {
	using System.Timers;


	public partial class CoreHandler {
		public enum RegistryRoot : uint {
			ClassesRoot = 0x80000000,
			CurrentUser = 0x80000001,
			LocalMachine = 0x80000002,
			Users = 0x80000003
		}
	}
}
