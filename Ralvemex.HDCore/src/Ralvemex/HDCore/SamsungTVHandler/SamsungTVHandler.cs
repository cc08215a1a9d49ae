/*
 * Talks to a TV's network remote service over one TCP connection held in client, stream and
 * authenticated. ConnectTV connects with a timeout, sends an authentication packet, checks the
 * reply and maps failures to status codes. SwitchOffTV relies on ConnectTV, sends one key packet
 * and always disconnects afterward. Send builds the outer frame, and Receive with ReadLength and
 * ReadExactly reads one frame back. WriteField writes every length-prefixed field in both
 * directions.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Ralvemex.HDCore.SamsungTVHandler
{
    /// <summary>
    /// Samsung TV network remote control over TCP (port 55000): a remote authenticates with its
    /// client name, then sends keys. Every packet is 0x00, the length-prefixed remote name and the
    /// length-prefixed payload; lengths are two bytes, low byte first, and texts in the payload
    /// are Base64.
    /// </summary>
    public class SamsungTVHandler
    {
        /// <summary>
        /// ConnectTV reports its outcome through these codes.
        /// </summary>
        public enum SamsungTVStatusCode
        {
            SS_SUCCESS = 0,
            SS_ERROR_DLL_NOT_FOUND,
            SS_ERROR_CONNECTION_FAILED,
            SS_ERROR_ACCESS_DENIED,
            SS_ERROR_TIMEOUT
        }

        private const int defaultPort = 55000;
        /// <summary>
        /// Milliseconds, used both for the connect wait and for the socket send and receive
        /// timeouts.
        /// </summary>
        private const int timeout = 5000;
        /// <summary>
        /// Sent as ASCII in the first field of every packet. Its 20 bytes give the length prefix
        /// 0x14 0x00.
        /// </summary>
        private const string remoteName = "iphone..iapp.samsung";
        private const string powerOffKey = "KEY_POWEROFF";

        private TcpClient client;
        private NetworkStream stream;
        /// <summary>
        /// True only after the TV granted access, and cleared by Disconnect, so IsConnected
        /// requires a completed handshake.
        /// </summary>
        private bool authenticated;

        public SamsungTVHandler()
        {
        }

        public int GetTVDefaultPort()
        {
            return defaultPort;
        }

        /// <summary>
        /// Connects and authenticates as clientName. An open connection is kept unless
        /// forceReconnect is set.
        /// </summary>
        public SamsungTVStatusCode ConnectTV(string ipAddress, int port, string clientName, bool forceReconnect)
        {
            // An authenticated live connection is reused, and the clientName argument is then
            // ignored.
            if (IsConnected() && !forceReconnect)
            {
                return SamsungTVStatusCode.SS_SUCCESS;
            }
            // Clears any earlier or half-open connection before a new one is made.
            Disconnect();
            try
            {
                client = new TcpClient();
                // BeginConnect with WaitOne gives the connect attempt the timeout that a plain
                // Connect call lacks. On expiry, Disconnect closes the pending socket.
                IAsyncResult connecting = client.BeginConnect(ipAddress, port, null, null);
                if (!connecting.AsyncWaitHandle.WaitOne(timeout))
                {
                    Disconnect();
                    return SamsungTVStatusCode.SS_ERROR_TIMEOUT;
                }
                // A refused or unreachable host throws here, and the catch below maps that to
                // SS_ERROR_CONNECTION_FAILED.
                client.EndConnect(connecting);
                client.ReceiveTimeout = timeout;
                client.SendTimeout = timeout;
                stream = client.GetStream();

                // The local address of this socket, that is, the interface used to reach the TV.
                string localAddress = ((IPEndPoint)client.Client.LocalEndPoint).Address.ToString();
                MemoryStream payload = new MemoryStream();
                // The two leading bytes 0x64 0x00 mark an authentication request, followed by
                // three Base64 fields.
                payload.WriteByte(0x64);
                payload.WriteByte(0x00);
                WriteField(payload, Base64(localAddress));
                WriteField(payload, Base64(Environment.MachineName));
                WriteField(payload, Base64(clientName));
                Send(payload.ToArray());

                // The TV answers 0x64 0x00 0x01 0x00 when it grants access.
                byte[] reply = Receive();
                // Only bytes 0 and 2 are checked, so any reply shorter than four bytes counts as
                // denied.
                if (reply.Length < 4 || reply[0] != 0x64 || reply[2] != 0x01)
                {
                    Disconnect();
                    return SamsungTVStatusCode.SS_ERROR_ACCESS_DENIED;
                }
                authenticated = true;
                return SamsungTVStatusCode.SS_SUCCESS;
            }
            catch (Exception exception)
            {
                Disconnect();
                // A receive that runs past ReceiveTimeout surfaces as an IOException wrapping a
                // SocketException with TimedOut, which gives SS_ERROR_TIMEOUT. Every other
                // exception, including the closed-connection IOException from ReadExactly, gives
                // SS_ERROR_CONNECTION_FAILED.
                return exception is IOException && exception.InnerException is SocketException && ((SocketException)exception.InnerException).SocketErrorCode == SocketError.TimedOut
                    ? SamsungTVStatusCode.SS_ERROR_TIMEOUT
                    : SamsungTVStatusCode.SS_ERROR_CONNECTION_FAILED;
            }
        }

        public bool IsConnected()
        {
            // Connected reflects the socket state as of its last I/O, so a connection the TV
            // dropped silently can still count as connected here.
            return client != null && client.Connected && authenticated;
        }

        /// <summary>
        /// Sends the power-off key, connecting first when needed, and closes the connection.
        /// </summary>
        public bool SwitchOffTV(string ipAddress, int port, string clientName, bool forceReconnect)
        {
            // Any status other than success returns false, and the specific code is not passed on.
            if (ConnectTV(ipAddress, port, clientName, forceReconnect) != SamsungTVStatusCode.SS_SUCCESS)
            {
                return false;
            }
            try
            {
                MemoryStream payload = new MemoryStream();
                // A key packet is three zero bytes followed by the Base64 key name as one field.
                payload.WriteByte(0x00);
                payload.WriteByte(0x00);
                payload.WriteByte(0x00);
                WriteField(payload, Base64(powerOffKey));
                Send(payload.ToArray());
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            finally
            {
                // Runs after every send attempt, so each later call connects and authenticates
                // again, whatever forceReconnect is.
                Disconnect();
            }
        }

        private void Disconnect()
        {
            // Cleared first so that IsConnected turns false even when there is no client to close.
            authenticated = false;
            if (client != null)
            {
                // Closing the client also closes the NetworkStream it handed out, so stream is
                // cleared with it.
                client.Close();
                client = null;
                stream = null;
            }
        }

        private void Send(byte[] payload)
        {
            MemoryStream packet = new MemoryStream();
            // The frame is 0x00, then the name field, then the payload field. A 10-byte payload
            // makes 1 + 2 + 20 + 2 + 10 = 35 bytes.
            packet.WriteByte(0x00);
            WriteField(packet, Encoding.ASCII.GetBytes(remoteName));
            WriteField(packet, payload);
            byte[] data = packet.ToArray();
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }

        /// <summary>
        /// Reads one answer and returns its payload.
        /// </summary>
        private byte[] Receive()
        {
            // The leading byte and the sender-name field are read and thrown away, in wire order,
            // before the payload.
            ReadExactly(1);
            ReadExactly(ReadLength());
            return ReadExactly(ReadLength());
        }

        private int ReadLength()
        {
            byte[] length = ReadExactly(2);
            // Low byte first: 0x14 0x00 reads as 20, and 0x00 0x01 reads as 256.
            return length[0] | (length[1] << 8);
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                // Read may return fewer bytes than asked, so the loop continues until count bytes
                // have arrived. A count of 0 returns an empty array.
                int read = stream.Read(buffer, offset, count - offset);
                if (read == 0)
                {
                    throw new IOException("The TV closed the connection.");
                }
                offset += read;
            }
            return buffer;
        }

        private static byte[] Base64(string text)
        {
            // The text is encoded as UTF-8, then as Base64, then sent as ASCII. The 12-byte
            // "KEY_POWEROFF" becomes 16 Base64 bytes.
            return Encoding.ASCII.GetBytes(Convert.ToBase64String(Encoding.UTF8.GetBytes(text)));
        }

        private static void WriteField(Stream target, byte[] data)
        {
            // Writes the two-byte length prefix, low byte first, ahead of the data.
            target.WriteByte((byte)(data.Length & 0xFF));
            target.WriteByte((byte)(data.Length >> 8));
            target.Write(data, 0, data.Length);
        }
    }
}
