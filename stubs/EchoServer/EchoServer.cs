// Stand-in for the server that VNetwork's websocket client talks to, which is not in these
// sources: on 127.0.0.1, at the client's path /ws, it sends every binary message back as it got
// it and keeps a copy of each. WebSocketSharp's own server does the socket work.
using System;
using System.Collections.Generic;
using System.Net;
using Loopback;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace EchoServer
{
    public sealed class WebSocketEchoServer : IDisposable
    {
        readonly WebSocketServer server;
        readonly List<byte[]> received = new List<byte[]>();

        /// <summary>Starts on a free port of 127.0.0.1.</summary>
        public WebSocketEchoServer()
        {
            Port = LoopbackPort.Free();
            server = new WebSocketServer(IPAddress.Loopback, Port);
            server.AddWebSocketService<Echo>("/ws", () => new Echo(this));
            server.Start();
        }

        public string Address => "127.0.0.1";
        public int Port { get; }

        /// <summary>The binary messages received so far, oldest first.</summary>
        public List<byte[]> Received
        {
            get { lock (received) return new List<byte[]>(received); }
        }

        public void Dispose()
        {
            server.Stop();
        }

        class Echo : WebSocketBehavior
        {
            readonly WebSocketEchoServer owner;

            public Echo(WebSocketEchoServer owner)
            {
                this.owner = owner;
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                if (!e.IsBinary)
                    return;
                lock (owner.received) owner.received.Add(e.RawData);
                Send(e.RawData);
            }
        }
    }
}
