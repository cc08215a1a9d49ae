namespace Ralvemex.MPCore {
	using System;
	using System.Net;

	public partial class CoreHandler {
		/// <summary>
		/// Web client with a configurable request timeout.
		/// </summary>
		public class WebClientTimeout : WebClient {
			#region Data
			private int mTimeout = 100000;
			#endregion



			#region Constructor
			/// <summary>
			/// WebClientTimeout constructor
			/// </summary>
			public WebClientTimeout() {
			}
			#endregion



			#region Protected Methods
			/// <summary>
			/// Creates the web request and applies the timeout.
			/// </summary>
			protected override WebRequest GetWebRequest(Uri address) {
				// Every request this client makes passes through here, so a timeout set later
				// applies to the next request.
				WebRequest request = base.GetWebRequest(address);
				if (request != null) {
					// Milliseconds, copied unchanged. Until set, the timeout is 100 seconds, the
					// request's own default.
					request.Timeout = this.Timeout;
					return request;
				}
				return null;
			}
			#endregion



			#region Public Properties
			/// <summary>
			/// Request timeout in milliseconds.
			/// </summary>
			public int Timeout {
				get {
					return mTimeout;
				}
				set {
					mTimeout = value;
				}
			}
			#endregion
		}
	}
}
