// Stand-in for the lab platform's web back end that WebGL_Mgr calls over HTTP (its key service,
// lab-data upload and download); that back end is not part of this project. A small HTTP server
// on 127.0.0.1: /key never hands out a key (it refuses, so the key check is never passed through
// it), /upload keeps the posted lab record (SyModel JSON) per lab and user, /download answers the
// kept record. Answers use the back end's RetMes shape: {"msg","code","data"}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace LabPlatform
{
    public sealed class LabPlatformServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Thread thread;
        readonly object gate = new object();
        readonly Dictionary<string, JObject> records = new Dictionary<string, JObject>();
        readonly List<string> requests = new List<string>();

        public int Port { get; private set; }

        public LabPlatformServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        /// <summary>The address of one service: "key", "upload" or "download".</summary>
        public string Url(string service) => "http://127.0.0.1:" + Port + "/" + service;

        /// <summary>Each request as "METHOD path?query Authorization", in order.</summary>
        public List<string> Requests
        {
            get { lock (gate) return new List<string>(requests); }
        }

        void Run()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(ctx); }
                catch (Exception e) { Reply(ctx, Ret(500, e.Message, null)); }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            lock (gate) requests.Add(req.HttpMethod + " " + req.Url.PathAndQuery + " " + req.Headers["Authorization"]);
            var query = new Dictionary<string, string>();
            foreach (var part in req.Url.Query.TrimStart('?').Split('&'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0) query[part.Substring(0, eq)] = Uri.UnescapeDataString(part.Substring(eq + 1));
            }
            switch (req.Url.AbsolutePath.Trim('/'))
            {
                case "key":
                    Reply(ctx, Ret(403, "refused", null));
                    break;
                case "upload":
                {
                    string body;
                    using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                    var model = JObject.Parse(body);
                    var key = (string)model["syID"] + "/" + (string)model["userID"];
                    lock (gate) records[key] = model;
                    Reply(ctx, Ret(0, "success", new JObject { ["userID"] = model["userID"], ["syID"] = model["syID"] }));
                    break;
                }
                case "download":
                {
                    string sy, user;
                    query.TryGetValue("sy_ID", out sy);
                    query.TryGetValue("user_ID", out user);
                    JObject model;
                    lock (gate) records.TryGetValue(sy + "/" + user, out model);
                    Reply(ctx, model == null ? Ret(404, "not found", null) : Ret(0, "success", model));
                    break;
                }
                default:
                    Reply(ctx, Ret(404, "not found", null));
                    break;
            }
        }

        static JObject Ret(int code, string msg, JObject data)
        {
            var ret = new JObject { ["msg"] = msg, ["code"] = code };
            if (data != null) ret["data"] = data;
            return ret;
        }

        static void Reply(HttpListenerContext ctx, JObject json)
        {
            var body = Encoding.UTF8.GetBytes(json.ToString(Newtonsoft.Json.Formatting.None));
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = "application/json; charset=utf-8";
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
