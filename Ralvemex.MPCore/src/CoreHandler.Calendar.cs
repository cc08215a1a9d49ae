namespace Ralvemex.MPCore {
	public partial class CoreHandler {
		/// <summary>
		/// Representing moon phases (synodic)
		/// </summary>
		public enum MoonPhase {
			/// <summary>
			/// Eight phases in cycle order starting at the new moon, with implicit values 0 to 7.
			/// </summary>
			NewMoon,
			WaxingCrescent,
			FirstQuarter,
			WaxingGibbous,
			FullMoon,
			WaningGibbous,
			LastQuarter,
			WaningCrescent
		}
		/// <summary>
		/// Representing zodiac sign symbols
		/// </summary>
		public enum ZodiacSign {
			/// <summary>
			/// Capricornus is 0, so unknown is 12.
			/// </summary>
			Capricornus,
			Aquarius,
			Pisces,
			Aries,
			Taurus,
			Gemini,
			Cancer,
			Leo,
			Virgo,
			Libra,
			Scorpius,
			Sagittarius,
			unknown
		}
		/// <summary>
		/// Representing hemispere types
		/// </summary>
		public enum CalendarHemisphereType {
			NorthernHemisphere,	/// <value>Northern type.</value>
			SouthernHemisphere	/// <value>Southern type.</value>
		}
	}
}
