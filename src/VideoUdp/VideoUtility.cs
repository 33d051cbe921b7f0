/*
 * Sends video frames over UDP to the server IP that VRClientProxy exposes, on port 32123.
 * SendVideoFrame lazily builds one shared UdpUser and then sends each later frame asynchronously
 * while its socket reports connected. It discards the client when the socket is not connected or
 * while the proxy's TCP owner is connecting, so that a later call connects again.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using VRClient;

namespace VideoUdp
{
    public static class VideoUtility
    {

        public static Queue<byte[]> videoFrames = new Queue<byte[]>();
        private static UdpUser client;
        private static object locker = new object();

        public static void StartServer()
        {
            var udps = new UdpListener();
        }

        public static bool SendVideoFrame(byte[] data)
        {
            bool isSuccess = false;
            // While the TCP side is connecting, the client is dropped, and a fresh one is built on
            // the first call after that.
            if (VRClientProxy.Instance.tcpOwnerIsConnecting)
            {
                client = null;
                return false;
            }
            // The call that creates the client sends nothing and returns false. The frame passed
            // in that call is dropped.
            if (client == null)
            {
                lock (locker)
                {
                    client = UdpUser.ConnectTo(VRClientProxy.Instance.ServerIp, 32123);
                }
            }
            else
            {
                if (client.Client.Client.Connected)
                {
                    client.Send(data);
                    // True only means the asynchronous send was started, not that it finished or
                    // arrived.
                    isSuccess = true;
                }
                else
                {
                    lock (locker)
                    {
                        client = null;
                    }
                }
            }
            return isSuccess;
        }

        private abstract class UdpBase
        {
            public UdpClient Client;
        }

        private class UdpUser : UdpBase
        {
            /// <summary>
            /// These fields are static, so they hold the host and port from the most recent
            /// ConnectTo and are only used in the log line.
            /// </summary>
            private static string _hostName;
            private static int _port;
            private UdpUser() { }

            public static UdpUser ConnectTo(String hostname, Int32 port)
            {
                UdpUser u = new UdpUser();
                _hostName = hostname;
                _port = port;
                u.Client = new UdpClient();
                u.Client.Connect(hostname, port);
                Debug.Log("connect to host " + _hostName + " port " + _port);
                return u;
            }

            public void SendCallback(IAsyncResult ar)
            {
                // Recovers the UdpClient that was passed as state to BeginSend so the send can be
                // completed.
                UdpClient u = (UdpClient)ar.AsyncState;

                u.EndSend(ar);
            }

            public void Send(Byte[] data)
            {
                if (Client.Client.Connected)
                {
                    Client.BeginSend(data, data.Length, new AsyncCallback(SendCallback), Client);
                }
            }
        }

        private class UdpListener : UdpBase
        {
            private IPEndPoint _listenOn;

            /// <summary>
            /// Encoding.ASCII turns each non-ASCII character into '?'.
            /// </summary>
            public void Reply(String message, IPEndPoint endpoint)
            {
                // convert the reply string to byte array
                Byte[] datagram = Encoding.ASCII.GetBytes(message);

                // Reply with the reply string to the client
                // specified by the endpoint parameter.
                Client.Send(datagram, datagram.Length, endpoint);
            }
        }

        private struct Received
        {
            public IPEndPoint Sender;
            public byte[] data;
        }
    }
}
