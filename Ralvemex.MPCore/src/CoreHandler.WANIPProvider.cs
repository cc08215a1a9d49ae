/*
 * Two WAN IP provider choices, DynDNS at zero and MyIP at one.
 */
namespace Ralvemex.MPCore {
	using System.Net.NetworkInformation;
	using System.Net.Sockets;

	public partial class CoreHandler {
		public enum WANIPProvider {
			DynDNS,				/// <summary>DynDNS</summary>
			MyIP				/// <summary>MyIP</summary>
		}
	}
}
