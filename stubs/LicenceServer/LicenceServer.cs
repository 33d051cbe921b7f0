// Stand-in for the licence (activation) server that the licence clients (TcpClient_S,
// TcpClientForXWAndroid_S, _SN_TCPClient_S) connect to; that server is not part of this project.
// It ALWAYS refuses: every connection gets one refusal text and nothing that unlocks anything.
// The connection stays open (the clients treat a closed connection as a reason to reconnect)
// until the stand-in is disposed. It keeps what the clients send.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LicenceServer
{
    public sealed class RefusingLicenceServer : IDisposable
    {
        public const string Refusal = "REFUSED";

        readonly TcpListener listener;
        readonly object gate = new object();
        readonly List<Socket> clients = new List<Socket>();
        readonly List<byte[]> received = new List<byte[]>();
        volatile bool stopping;

        public int Port { get; private set; }
        public int Connections { get; private set; }

        public RefusingLicenceServer()
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Run) { IsBackground = true }.Start();
        }

        /// <summary>Bytes the clients sent, one entry per read.</summary>
        public List<byte[]> Received
        {
            get { lock (gate) return new List<byte[]>(received); }
        }

        void Run()
        {
            try
            {
                while (!stopping)
                {
                    var socket = listener.AcceptSocket();
                    lock (gate)
                    {
                        clients.Add(socket);
                        Connections++;
                    }
                    socket.Send(Encoding.UTF8.GetBytes(Refusal));
                    new Thread(() => Drain(socket)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Drain(Socket socket)
        {
            var buf = new byte[1024];
            try
            {
                int n;
                while ((n = socket.Receive(buf)) > 0)
                {
                    var copy = new byte[n];
                    Buffer.BlockCopy(buf, 0, copy, 0, n);
                    lock (gate) received.Add(copy);
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        public void Dispose()
        {
            stopping = true;
            listener.Stop();
            lock (gate)
            {
                foreach (var c in clients) c.Close();
                clients.Clear();
            }
        }
    }
}
