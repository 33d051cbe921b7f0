// Not an outside product: the start-up that the stand-ins of outside network services share.
// LoopbackPort.Free finds a free port of 127.0.0.1 (for the servers that must be given one);
// LoopbackHttpServer is an HTTP server there (LabPlatform, TextToSpeech) that answers one request
// at a time on a background thread until it is disposed.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Loopback
{
    public static class LoopbackPort
    {
        /// <summary>A port of 127.0.0.1 that nothing listens on now.</summary>
        public static int Free()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }

    public abstract class LoopbackHttpServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public int Port { get; private set; }

        protected LoopbackHttpServer()
        {
            Port = LoopbackPort.Free();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            new Thread(Run) { IsBackground = true }.Start();
        }

        /// <summary>Answers one request.</summary>
        protected abstract void Answer(HttpListenerContext ctx);

        /// <summary>What happens when answering a request threw.</summary>
        protected abstract void Failed(HttpListenerContext ctx, Exception e);

        void Run()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(ctx); }
                catch (Exception e) { Failed(ctx, e); }
            }
        }

        protected static void Reply(HttpListenerContext ctx, int status, string type, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.OutputStream.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
