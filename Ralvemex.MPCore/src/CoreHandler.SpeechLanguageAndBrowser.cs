/*
 * Speech languages and browser choices, both numbered from zero; browserNothing, at zero, is the
 * enum's default value.
 */
namespace Ralvemex.MPCore {
	using System.IO.Ports;
	using System.Net.Sockets;

	public partial class CoreHandler {
		public enum SpeechLanguageType {
			English,
			German
		}
		public enum BrowserType {
			browserNothing,
			browserWebBrowser,
			browserGeckoBrowser,
			browserBrowseTheWeb,
			browserOperaMobileLauncher,
		}
	}
}
