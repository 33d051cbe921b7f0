// Stand-in for the lab platform's web back end that WebGL_Mgr calls over HTTP (its key service,
// lab-data upload and download); that back end is not part of this project. A small HTTP server
// on 127.0.0.1: /key never hands out a key (it refuses, so the key check is never passed through
// it), /upload keeps the posted lab record (SyModel JSON) per lab and user, /download answers the
// kept record. Answers use the back end's RetMes shape: {"msg","code","data"}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Loopback;
using Newtonsoft.Json.Linq;

namespace LabPlatform
{
    public sealed class LabPlatformServer : LoopbackHttpServer
    {
        readonly object gate = new object();
        readonly Dictionary<string, JObject> records = new Dictionary<string, JObject>();
        readonly List<string> requests = new List<string>();

        /// <summary>The address of one service: "key", "upload" or "download".</summary>
        public string Url(string service) => "http://127.0.0.1:" + Port + "/" + service;

        /// <summary>Each request as "METHOD path?query Authorization", in order.</summary>
        public List<string> Requests
        {
            get { lock (gate) return new List<string>(requests); }
        }

        protected override void Failed(HttpListenerContext ctx, Exception e)
        {
            Reply(ctx, Ret(500, e.Message, null));
        }

        protected override void Answer(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            lock (gate) requests.Add(req.HttpMethod + " " + req.Url.PathAndQuery + " " + req.Headers["Authorization"]);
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
                    JObject model;
                    lock (gate) records.TryGetValue(req.QueryString["sy_ID"] + "/" + req.QueryString["user_ID"], out model);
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
            Reply(ctx, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json.ToString(Newtonsoft.Json.Formatting.None)));
        }
    }
}
