// Stand-in for the VR classroom host program that Baidu.VR.SocketClient / SocketClientSingleton
// connect to; the host program is not part of this project. A plain TCP listener on 127.0.0.1
// speaking the same framing: a 4-byte big-endian length, then that many bytes of UTF-8 JSON. It
// keeps every message it receives and sends what it is given; one client at a time.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BaiduVRHost
{
    public sealed class HostProgram : IDisposable
    {
        readonly TcpListener listener;
        readonly object gate = new object();
        readonly List<string> received = new List<string>();
        NetworkStream stream;
        volatile bool stopping;

        public int Port { get; private set; }

        public HostProgram()
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Run) { IsBackground = true }.Start();
        }

        /// <summary>The JSON texts received so far, in order.</summary>
        public List<string> Received
        {
            get { lock (gate) return new List<string>(received); }
        }

        public bool Connected => stream != null;

        /// <summary>Sends one framed JSON text to the connected client.</summary>
        public void Send(string json)
        {
            var body = Encoding.UTF8.GetBytes(json);
            var frame = new byte[4 + body.Length];
            frame[0] = (byte)(body.Length >> 24); frame[1] = (byte)(body.Length >> 16);
            frame[2] = (byte)(body.Length >> 8); frame[3] = (byte)body.Length;
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            lock (gate) stream.Write(frame, 0, frame.Length);
        }

        void Run()
        {
            try
            {
                while (!stopping)
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        stream = client.GetStream();
                        var head = new byte[4];
                        while (ReadFull(head, 4))
                        {
                            int len = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                            var body = new byte[len];
                            if (!ReadFull(body, len)) break;
                            lock (gate) received.Add(Encoding.UTF8.GetString(body));
                        }
                        stream = null;
                    }
                }
            }
            catch (Exception) when (stopping)
            {
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (System.IO.IOException)
            {
            }
        }

        bool ReadFull(byte[] buf, int count)
        {
            int at = 0;
            while (at < count)
            {
                int n = stream.Read(buf, at, count - at);
                if (n <= 0) return false;
                at += n;
            }
            return true;
        }

        public void Dispose()
        {
            stopping = true;
            listener.Stop();
            var s = stream;
            if (s != null) s.Close();
        }
    }
}
