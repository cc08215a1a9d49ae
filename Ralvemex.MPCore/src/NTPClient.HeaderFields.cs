namespace Ralvemex.MPCore {
	public partial class CoreHandler {
		public partial class NTPClient {
			/// <summary>
			/// Leap indicator, the top two bits of the first byte.
			/// </summary>
			private enum LeapIndicator {
				NoWarning,
				Last61SecondsLastMinute,
				Last59SecondsLastMinute,
				UnknownClockNotSynchronized
			}
			/// <summary>
			/// Association mode, the low three bits of the first byte.
			/// </summary>
			private enum NTPMode {
				Unknown,
				SymmetricActive,
				SymmetricPassive,
				Client,
				Server,
				Broadcast
			}
			/// <summary>
			/// Stratum class of the server.
			/// </summary>
			private enum NTPStratum {
				KissOfDeath,
				PrimaryServer,
				SecondaryServer,
				Reserved
			}
		}
	}
}
