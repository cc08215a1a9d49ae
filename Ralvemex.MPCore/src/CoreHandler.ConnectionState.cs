/*
 * Connection state values, each a distinct power of two, so several can combine as bit flags.
 */
namespace Ralvemex.MPCore {
	public partial class CoreHandler {
		public enum ConnectionState {
			INTERNET_CONNECTION_MODEM = 1,
			INTERNET_CONNECTION_LAN = 2,
			INTERNET_CONNECTION_PROXY = 4,
			INTERNET_RAS_INSTALLED = 16,
			INTERNET_CONNECTION_OFFLINE = 32,
			INTERNET_CONNECTION_CONFIGURED = 64
		}
	}
}
