// Stand-in of a Samsung TV (a device, not the real one) for trying SamsungTVHandler: it listens
// on the TV's network remote-control port on 127.0.0.1, grants every remote that authenticates,
// and prints each key it receives ("power off" for KEY_POWEROFF).
// Usage: mono SamsungTV.exe [port]   (the port defaults to 55000)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

static class Program
{
    static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 55000;
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.Out.WriteLine("TV listening on 127.0.0.1:" + port);
        Console.Out.Flush();
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            try
            {
                while (true)
                {
                    byte[] payload = ReadPacket(stream);
                    if (payload.Length >= 2 && payload[0] == 0x64)
                    {
                        // Authentication: address, id and name of the remote, each Base64.
                        int offset = 2;
                        ReadField(payload, ref offset);
                        ReadField(payload, ref offset);
                        Say("remote connected: " + ReadField(payload, ref offset));
                        // The grant is sent at once, unlike a real set, which first asks its
                        // viewer on screen to allow or deny the remote.
                        WritePacket(stream, new byte[] { 0x64, 0x00, 0x01, 0x00 });
                    }
                    else if (payload.Length >= 3 && payload[0] == 0x00)
                    {
                        int offset = 3;
                        string key = ReadField(payload, ref offset);
                        Say("key " + key);
                        if (key == "KEY_POWEROFF")
                        {
                            Say("power off");
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
        }
    }

    static void Say(string text)
    {
        lock (typeof(Program))
        {
            Console.Out.WriteLine(text);
            Console.Out.Flush();
        }
    }

    static byte[] ReadPacket(Stream stream)
    {
        ReadExactly(stream, 1);
        ReadExactly(stream, ReadLength(stream));
        return ReadExactly(stream, ReadLength(stream));
    }

    static void WritePacket(Stream stream, byte[] payload)
    {
        byte[] name = Encoding.ASCII.GetBytes("iapp.samsung");
        MemoryStream packet = new MemoryStream();
        packet.WriteByte(0x02);
        packet.WriteByte((byte)name.Length);
        packet.WriteByte(0x00);
        packet.Write(name, 0, name.Length);
        packet.WriteByte((byte)payload.Length);
        packet.WriteByte(0x00);
        packet.Write(payload, 0, payload.Length);
        stream.Write(packet.ToArray(), 0, (int)packet.Length);
    }

    static int ReadLength(Stream stream)
    {
        byte[] length = ReadExactly(stream, 2);
        return length[0] | (length[1] << 8);
    }

    static string ReadField(byte[] payload, ref int offset)
    {
        int length = payload[offset] | (payload[offset + 1] << 8);
        string text = Encoding.UTF8.GetString(Convert.FromBase64String(Encoding.ASCII.GetString(payload, offset + 2, length)));
        offset += 2 + length;
        return text;
    }

    static byte[] ReadExactly(Stream stream, int count)
    {
        byte[] buffer = new byte[count];
        int offset = 0;
        while (offset < count)
        {
            int read = stream.Read(buffer, offset, count - offset);
            if (read == 0) throw new IOException("connection closed");
            offset += read;
        }
        return buffer;
    }
}
