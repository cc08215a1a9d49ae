/*
 * Localisation languages, numbered implicitly from zero in declaration order, so reordering
 * members changes each one's numeric value.
 */
namespace Ralvemex.MPCore {
	using System.Windows.Forms;

	public partial class CoreHandler {
		public enum LocalisationLanguage {
			English,
			German,
			Danish,
			Dutch,
			Français,
			Italiano,
			Magyar,
			Spanish,
			Swedish,
			Russian,
			Polish,
			Bulgarian,
			Romanian,
			Czech,
			Portuguese,
			Korean,
			EnglishUS,
			EnglishNZ,
			EnglishUK
		};
	}
}
