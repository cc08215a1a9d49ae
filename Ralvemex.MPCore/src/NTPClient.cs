namespace Ralvemex.MPCore {
	using System;
	using System.Net;
	using System.Net.Sockets;
	using System.Runtime.InteropServices;

	public partial class CoreHandler {
		/// <summary>
		/// Simple NTP client. 
		/// <para>NTP references:</para>
		/// <para>http://www.faqs.org/rfcs/rfc1305.html, </para>
		/// <para>http://www.faqs.org/rfcs/rfc2030.html</para>
		/// </summary>
		public partial class NTPClient {
			#region Data
			/// <summary>
			/// Serves as both request and reply buffer. Receive replaces it with the reply array,
			/// so every getter reads the last reply received.
			/// </summary>
			private byte[] ntpData = new byte[48];
			private DateTime destinationTimestamp;
			private string ntpServer;
			private IPHostEntry ntpIPHostEntry;
			private IPEndPoint ntpIPEndPoint;
			private UdpClient udpClient;
			#endregion


			#region CTOR
			/// <summary>
			/// CTOR
			/// </summary>
			public NTPClient() {
			}
			#endregion


			#region Import
			/// <summary>
			/// Time the Computer's Time 
			/// </summary>   
			[DllImport("kernel32.dll")]
			private static extern bool SetLocalTime(ref Timestruct refTimeStructure);
			#endregion


			#region Public Methods
			/// <summary>
			/// Setting the NTP Time Server for synchronization. 
			/// <para>Setzen des NTP Zeitservers zur Synchronisation.</para>
			/// </summary>
			/// <param name="strTimeServer"></param>
			public void SetNTPConnectorTimeServer(string strTimeServer) {
				// Only stored here. Name resolution and the exchange happen on every later
				// IsConnected call.
				this.ntpServer = strTimeServer;
			}
			/// <summary>
			/// NTP Synchron Time (ntpServer necessary)
			/// <para>NTP Synchronisation durchführen (ntpServer muss aufgerufen werden)</para>
			/// </summary>
			public bool NTPSynchronizeTime() {
				// Makes one fresh exchange, then sets the clock from that reply's offset. True only
				// when the clock was set.
				if (this.IsConnected()) {
					return this.NTPSetTime();
				}
				return false;
			}
			/// <summary>
			/// NTP Leap Indicator
			/// </summary>
			/// <returns>NTP Leap Indicator</returns>
			public string GetNTPLeapIndicator() {
				string strLeapIndicator = string.Empty;
				if (this.IsConnected()) {
					// Each getter sends its own request, so values from two getters come from
					// different replies.
					switch (this.GetNTPLeapIndicatorEnum()) {
						case LeapIndicator.NoWarning:
							strLeapIndicator = "No warning.";
							break;
						case LeapIndicator.Last61SecondsLastMinute:
							strLeapIndicator = "The last minute was 61 seconds long";
							break;
						case LeapIndicator.Last59SecondsLastMinute:
							strLeapIndicator = "The last minute was 59 seconds long";
							break;
						case LeapIndicator.UnknownClockNotSynchronized:
							strLeapIndicator = "Unknown, clock not synchronized";
							break;
						default:
							break;
					}
				}
				return strLeapIndicator;
			}
			/// <summary>
			/// NTP Protocol Version
			/// </summary>
			/// <returns>NTP Protocol Version</returns>
			public string GetNTPProtocolVersion() {
				string strVersion = string.Empty;
				if (this.IsConnected()) {
					strVersion = this.GetNTPVersionNumber().ToString();
				}
				return strVersion;
			}
			/// <summary>
			/// NTP Mode
			/// </summary>
			/// <returns>NTP Mode</returns>
			public string GetNTPMode() {
				string strMode = string.Empty;
				if (this.IsConnected()) {
					switch (this.GetNTPModeEnum()) {
						case NTPMode.Unknown:
							strMode = "unknown";
							break;
						case NTPMode.SymmetricActive:
							strMode = "symmetric active";
							break;
						case NTPMode.SymmetricPassive:
							strMode = "symmetric pasive";
							break;
						case NTPMode.Client:
							strMode = "client";
							break;
						case NTPMode.Server:
							strMode = "server";
							break;
						case NTPMode.Broadcast:
							strMode = "broadcast";
							break;
						default:
							break;
					}
				}
				// "()" is appended even when not connected, so the result is then just "()".
				return strMode + "()";
			}
			/// <summary>
			/// NTP Stratum
			/// </summary>
			/// <returns>NTP Stratum</returns>
			public string GetNTPStratumType() {
				string strStratum = string.Empty;
				if (this.IsConnected()) {
					switch (this.GetNTPServerStratum()) {
						// Stratum 0 and values above 15 share one text.
						case NTPStratum.KissOfDeath:
						case NTPStratum.Reserved:
							strStratum = "unspecified or unavailable";
							break;
						case NTPStratum.PrimaryServer:
							strStratum = "primary server";
							break;
						case NTPStratum.SecondaryServer:
							strStratum = "secondary server";
							break;
						default:
							break;
					}
				}
				return strStratum + "()";
			}
			/// <summary>
			/// The NTP Time
			/// </summary>
			/// <returns>NTP Time</returns>
			public string GetNTPLocalTime() {
				string strTime = string.Empty;
				if (this.IsConnected()) {
					strTime = this.TransmitTimestamp().ToString();
				}
				return strTime;
			}
			/// <summary>
			/// NTP Clock Offset
			/// </summary>
			/// <returns>NTP Clock Offset</returns>
			public string GetNTPClockOffset() {
				string strOffset = string.Empty;
				if (this.IsConnected()) {
					strOffset = this.CalculateClockOffset().ToString() + " ms";
				}
				return strOffset;
			}
			/// <summary>
			/// NTP Precision
			/// </summary>
			/// <returns>NTP Precision</returns>
			public string GetNTPPrecision() {
				string strPrecision = string.Empty;
				if (this.IsConnected()) {
					strPrecision = this.GetPrecisionValue().ToString() + " seconds";
				}
				return strPrecision;
			}
			/// <summary>
			/// The NTP Poll intervall
			/// </summary>
			/// <returns>NTP Poll intervall</returns>
			public string GetNTPPollIntervall() {
				string strPollIntervall = string.Empty;
				if (this.IsConnected()) {
					strPollIntervall = this.GetPollIntervalValue().ToString() + " seconds";
				}
				return strPollIntervall;
			}
			/// <summary>
			/// The NTP Reference ID
			/// </summary>
			/// <returns>NTP Reference ID</returns>
			public string GetNTPReferenceID() {
				string strReferenceID = string.Empty;
				if (this.IsConnected()) {
					strReferenceID = this.GetReferenceIDString();
				}
				return strReferenceID;
			}
			/// <summary>
			/// The NTP Root Delay
			/// </summary>
			/// <returns>NTP Root Delay</returns>
			public string GetNTPRootDelay() {
				string strRootDelay = string.Empty;
				if (this.IsConnected()) {
					strRootDelay = this.GetRootDelay().ToString() + " ms";
				}
				return strRootDelay;
			}
			/// <summary>
			/// The NTP Root Dispersion
			/// </summary>
			/// <returns>NTP Root Dispersion</returns>
			public string GetNTPTRootDispersion() {
				string strRootDispersion = string.Empty;
				if (this.IsConnected()) {
					strRootDispersion = this.GetRootDispersion().ToString() + " ms";
				}
				return strRootDispersion;
			}
			/// <summary>
			/// The NTP Round Trip Delay
			/// </summary>
			/// <returns>NTP Round Trip Delay</returns>
			public string GetNTPRoundTripDelay() {
				string strNTPRountTrip = string.Empty;
				if (this.IsConnected()) {
					strNTPRountTrip = this.GetRoundTripDelay().ToString() + " ms";
				}
				return strNTPRountTrip;
			}
			#endregion




			#region NTP Client Methods
			/// <summary>
			/// Define NTP Request 
			/// </summary>
			private void DefineNTPRequest() {
				//LeapIndicator = 0 (no warning)
				//VersionNum	= 3 (IPv4 only)
				//Mode		    = 3 (Client Mode)
				this.ntpData[0] = 0x1B;
				//All the other 47 fields	1 Byte Each are set to Zero
				for (int i = 1; i < 48; i++) {
					// Clears fields left over from the previous reply, because Receive stored that
					// reply in this buffer.
					this.ntpData[i] = 0;
				}
			}
			/// <summary>
			/// Is the NTP response is valid?
			/// </summary>
			private bool IsResponseValid() {
				// Length is checked first so a short reply cannot make the mode read fail. Only a
				// server-mode reply is accepted.
				return this.ntpData.Length >= 48 && this.GetNTPModeEnum() == NTPMode.Server;
			}
			#endregion


			#region UDP
			/// <summary>
			/// Connect UDP
			/// </summary>
			private bool IsConnected() {
				// A null server makes every getter return its empty result without any network
				// traffic.
				if (this.ntpServer != null) {
					// Uses the first resolved address on port 123. Any DNS or socket exception, and a
					// reply that takes longer than 5 seconds, is turned into false.
					try {
						//UDP Connection
						this.ntpIPHostEntry = Dns.GetHostEntry(this.ntpServer);
						//IP Endpoing;
						this.ntpIPEndPoint = new IPEndPoint(this.ntpIPHostEntry.AddressList[0], 123);
						//UDP Client, of the address's family (IPv4 or IPv6)
						this.udpClient = new UdpClient(this.ntpIPEndPoint.AddressFamily);
						this.udpClient.Client.ReceiveTimeout = 5000;
						//UDP Connect
						this.udpClient.Connect(this.ntpIPEndPoint);
						//Request
						this.DefineNTPRequest();
						//Send Timestamp
						this.SendTimestamp(DateTime.Now);
						//Send Request
						this.udpClient.Send(this.ntpData, this.ntpData.Length);
						//Receive Response
						this.ntpData = this.udpClient.Receive(ref this.ntpIPEndPoint);
						//Check if response is valid
						if (this.IsResponseValid() == false) {
							// A non-server reply is rejected before the arrival time is stored, so
							// destinationTimestamp keeps its previous value.
							return false;
						}
						//Get Response Timestamp
						this.destinationTimestamp = DateTime.Now;
					}
					catch { return false; }
					finally {
						// The socket serves one exchange and is closed whatever its outcome.
						if (this.udpClient != null) {
							this.udpClient.Close();
						}
					}
					return true;
				}
				return false;
			}
			#endregion



			#region Timestruct / Time
			/// <summary>
			/// Find NTP Time and Save to Computer Time
			/// </summary>
			private bool NTPSetTime() {
				//Timestruct für die Angabe der Zeit.
				Timestruct refTimeStructure;
				//Zur eigenen Zeit wird der NTP Offset addiert.
				DateTime dtNewTime = DateTime.Now.AddMilliseconds(this.CalculateClockOffset());
				//Datum und Zeit gemäß Struktur angeben.
				refTimeStructure.wYear = (short)dtNewTime.Year;
				refTimeStructure.wMonth = (short)dtNewTime.Month;
				// DayOfWeek numbers Sunday as 0, the same as the Windows time structure.
				refTimeStructure.wDayOfWeek = (short)dtNewTime.DayOfWeek;
				refTimeStructure.wDay = (short)dtNewTime.Day;
				refTimeStructure.wHour = (short)dtNewTime.Hour;
				refTimeStructure.wMinute = (short)dtNewTime.Minute;
				refTimeStructure.wSecond = (short)dtNewTime.Second;
				refTimeStructure.wMiliseconds = (short)dtNewTime.Millisecond;
				//Windows Systemzeit anhand neuer refTimeStructure aktualisieren.
				return SetLocalTime(ref refTimeStructure);
			}
			#endregion



			#region NTP Data
			/// <summary>
			/// Leap Indicator 
			/// </summary>
			private LeapIndicator GetNTPLeapIndicatorEnum() {
				// The leap indicator is the top two bits of byte 0. Value 3 maps to unknown.
				byte flag = (byte)(this.ntpData[0] >> 6);
				switch (flag) {
					case 0:
						return LeapIndicator.NoWarning;
					case 1:
						return LeapIndicator.Last61SecondsLastMinute;
					case 2:
						return LeapIndicator.Last59SecondsLastMinute;
					default:
						return LeapIndicator.UnknownClockNotSynchronized;
				}
			}
			/// <summary>
			/// Version Number
			/// </summary>
			private byte GetNTPVersionNumber() {
				// The version is bits 3 to 5: 0x1B & 0x38 = 0x18, which shifted right by 3 gives
				// 3.
				byte flags = (byte)((this.ntpData[0] & 0x38) >> 3);
				return flags;
			}
			/// <summary>
			/// NTP Mode
			/// </summary>
			private NTPMode GetNTPModeEnum() {
				// The mode is the low three bits. Values 0, 6 and 7 map to Unknown.
				byte mode = (byte)(this.ntpData[0] & 0x07);
				switch (mode) {
					case 1:
						return NTPMode.SymmetricActive;
					case 2:
						return NTPMode.SymmetricPassive;
					case 3:
						return NTPMode.Client;
					case 4:
						return NTPMode.Server;
					case 5:
						return NTPMode.Broadcast;
					default:
						return NTPMode.Unknown;
				}
			}
			/// <summary>
			/// Stratum
			/// </summary>
			private NTPStratum GetNTPServerStratum() {
				byte stratum = this.ntpData[1];
				switch (stratum) {
					case 0:
						return NTPStratum.KissOfDeath;
					case 1:
						return NTPStratum.PrimaryServer;
					default:
						// 2 to 15 are secondary servers. 16 and above are reserved.
						if (stratum >= 2 && stratum <= 15) {
							return NTPStratum.SecondaryServer;
						}
						return NTPStratum.Reserved;
				}
			}
			/// <summary>
			/// Time between the last reponse until next request
			/// </summary>
			private uint GetPollIntervalValue() {
				// Byte 2 is a signed power of two: 6 gives 64 seconds. Negative exponents give
				// fractions that the uint cast truncates to 0.
				return (uint)Math.Pow(2, (sbyte)this.ntpData[2]);
			}
			private double GetPrecisionValue() {
				// Signed power of two. For example, -20 gives about 0.00000095 seconds.
				return Math.Pow(2, ((sbyte)this.ntpData[3]));
			}
			/// <summary>
			/// Time between the reseponse and server
			/// </summary>
			private double GetRootDelay() {
				int temp = 0;
				// 32-bit big-endian 16.16 fixed-point seconds. 0x00018000 is 1.5 seconds, returned
				// as 1500 ms.
				temp = 256 * (256 * (256 * ntpData[4] + ntpData[5]) + ntpData[6]) + ntpData[7];
				return 1000 * (temp / 65536d);
			}
			private double GetRootDispersion() {
				int temp = 0;
				// Same format as the root delay, read from bytes 8 to 11.
				temp = 256 * (256 * (256 * ntpData[8] + ntpData[9]) + ntpData[10]) + ntpData[11];
				return 1000 * (temp / 65536d);
			}
			private string GetReferenceIDString() {
				string strRefID = string.Empty;
				switch (this.GetNTPServerStratum()) {
					case NTPStratum.KissOfDeath:
					case NTPStratum.PrimaryServer:
						// Stratum 0 and 1 carry four ASCII characters.
						strRefID = strRefID + Convert.ToChar(this.ntpData[12]);
						strRefID = strRefID + Convert.ToChar(this.ntpData[13]);
						strRefID = strRefID + Convert.ToChar(this.ntpData[14]);
						strRefID = strRefID + Convert.ToChar(this.ntpData[15]);
						break;
					case NTPStratum.SecondaryServer:
						switch (this.GetNTPVersionNumber()) {
							case 3:
								// For version 3 secondary servers the four bytes are an IPv4
								// address, which is reverse-resolved. A lookup failure gives
								// "N/A".
								string strIPAddress = this.ntpData[12] + "." + this.ntpData[13] + "." + this.ntpData[14] + "." + this.ntpData[15];
								try {
									IPHostEntry ipHostInfo = Dns.GetHostEntry(strIPAddress);
									strRefID = ipHostInfo.HostName + " (" + strIPAddress + ")";
								}
								catch (Exception) { strRefID = "N/A"; }
								break;
							case 4:
								// For version 4 the field is read as a timestamp starting at byte
								// 12.
								DateTime dtRefTime = this.GetIntDateTime(this.GetTimestampInMs(12));
								TimeSpan tsLocalOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
								strRefID = (dtRefTime + tsLocalOffset).ToString();
								break;
							default:
								strRefID = "N/A";
								break;
						}
						break;
					case NTPStratum.Reserved:
					default:
						break;
				}
				return strRefID;
			}
			/// <summary>
			/// Reference Timestamp
			/// </summary>
			private DateTime ReferenceTimestamp() {
				// Server timestamps are UTC, so the current local UTC offset is added to show
				// local time.
				DateTime dtReferenceTimeStamp = this.GetIntDateTime(this.GetTimestampInMs(16));
				TimeSpan tsLocalOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
				return dtReferenceTimeStamp + tsLocalOffset;
			}
			/// <summary>
			/// Originating Timestamp
			/// </summary>
			private DateTime OriginatingTimestamp() {
				// No offset is added, because this field echoes the local time this client sent at
				// byte 40.
				return this.GetIntDateTime(this.GetTimestampInMs(24));
			}
			/// <summary>
			/// Receive Timestamp
			/// </summary>
			private DateTime ReceiveTimestamp() {
				DateTime dtReceiveTimeStamp = this.GetIntDateTime(this.GetTimestampInMs(32));
				TimeSpan tsLocalOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
				return dtReceiveTimeStamp + tsLocalOffset;
			}
			/// <summary>
			/// End Timestamp
			/// </summary>
			private DateTime TransmitTimestamp() {
				DateTime dtTransitTimeStamp = this.GetIntDateTime(this.GetTimestampInMs(40));
				TimeSpan tsLocalOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
				return dtTransitTimeStamp + tsLocalOffset;
			}
			/// <summary>
			/// Send Timestamp
			/// </summary>
			private void SendTimestamp(DateTime stamp) {
				// Sent in the transmit field. The server copies it into the originate field at
				// byte 24.
				this.SetTimestampInMs(40, stamp);
			}
			/// <summary>
			/// Roundtrip
			/// </summary>
			private int GetRoundTripDelay() {
				// (T4 - T1) - (T3 - T2): 200 ms elapsed locally minus 1 ms spent in the server
				// gives 199 ms.
				return (int)((this.destinationTimestamp - this.OriginatingTimestamp() - (this.TransmitTimestamp() - this.ReceiveTimestamp())).TotalMilliseconds);
			}
			/// <summary>
			/// Clockoffet
			/// </summary>
			private int CalculateClockOffset() {
				// ((T2 - T1) + (T3 - T4)) / 2 with T1 = 0, T2 = 1100, T3 = 1101 and T4 = 200 ms
				// gives (1100 + 901) / 2 = 1000 ms, truncated to int.
				double ms = ((double)(this.ReceiveTimestamp() - this.OriginatingTimestamp() + (this.TransmitTimestamp() - this.destinationTimestamp)).TotalMilliseconds) / 2;
				return (int)ms;
			}
			#endregion


			#region TimeStamp
			/// <summary>
			/// Convert milliseconds to date time
			/// </summary>
			private DateTime GetIntDateTime(ulong milliseconds) {
				TimeSpan t = TimeSpan.FromMilliseconds(milliseconds);
				// NTP timestamps count from 1 January 1900.
				DateTime dt = new DateTime(1900, 1, 1);// must be 1.1.1900
				dt = dt + t;
				return dt;
			}
			/// <summary>
			/// Get Timestamp
			/// </summary>
			/// <param name="startOfs"></param>
			private ulong GetTimestampInMs(byte startOfs) {
				ulong intpart = 0, fractpart = 0;
				int i;
				for (i = 0; i <= 3; i++) {
					// Four big-endian bytes of whole seconds, then four bytes of binary fraction.
					intpart = 256 * intpart + this.ntpData[startOfs + i];
				}
				for (i = 4; i <= 7; i++) {
					fractpart = 256 * fractpart + this.ntpData[startOfs + i];
				}
				// The fraction is scaled by 1000 / 2^32, so 0x80000000 gives 500 ms. The product
				// stays below 2^42, so the ulong cannot overflow.
				ulong milliseconds = (intpart * 1000 + (fractpart * 1000) / 0x100000000L);
				return milliseconds;
			}
			/// <summary>
			/// Set next Timestamp
			/// </summary>
			/// <param name="startOfs"></param>
			/// <param name="stamp"></param>
			private void SetTimestampInMs(byte startOfs, DateTime stamp) {
				ulong intpart = 0, fractpart = 0;
				DateTime dtStartDate = new DateTime(1900, 1, 1, 0, 0, 0);
				ulong milliseconds = (ulong)(stamp - dtStartDate).TotalMilliseconds;
				intpart = milliseconds / 1000;
				// 1500 ms gives intpart 1 and fractpart 500 * 2^32 / 1000 = 0x80000000.
				fractpart = ((milliseconds % 1000) * 0x100000000L) / 1000;
				ulong temp = intpart;
				for (int i = 3; i >= 0; i--) {
					// Written from the last byte backwards so the most significant byte lands
					// first (big-endian).
					this.ntpData[startOfs + i] = (byte)(temp % 256);
					temp = temp / 256;
				}
				temp = fractpart;
				for (int i = 7; i >= 4; i--) {
					this.ntpData[startOfs + i] = (byte)(temp % 256);
					temp = temp / 256;
				}
			}
			#endregion

			#region NTP Struct Definition
			/// <summary>
			/// Eight 16-bit fields in the order of the Windows SYSTEMTIME structure. SetLocalTime
			/// reads them by position, so the order must stay.
			/// </summary>
			internal struct Timestruct {
				public short wYear;
				public short wMonth;
				public short wDayOfWeek;
				public short wDay;
				public short wHour;
				public short wMinute;
				public short wSecond;
				public short wMiliseconds;
			}
			#endregion

		}
	}
}
