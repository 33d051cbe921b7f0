// Stand-in for Unity's UnityEngine.Networking web requests: real HTTP through the framework
// (HttpWebRequest, on a worker thread; the coroutine that yields SendWebRequest() waits for it),
// file:// URLs read from disk, and DownloadHandlerAudioClip turning a WAV answer into an
// AudioClip. UnityEngine.StandIn.WebHosts points a host name at another address (a setting: the
// environment variable UNITY_STANDIN_WEBHOSTS="host=127.0.0.1:port,..." or WebHosts.Map).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine.StandIn
{
    public static class WebHosts
    {
        static readonly Dictionary<string, string> map = Load();

        static Dictionary<string, string> Load()
        {
            var m = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var setting = Environment.GetEnvironmentVariable("UNITY_STANDIN_WEBHOSTS");
            if (!string.IsNullOrEmpty(setting))
                foreach (var pair in setting.Split(','))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0) m[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1).Trim();
                }
            return m;
        }

        /// <summary>Requests to host go to address ("127.0.0.1:port") instead.</summary>
        public static void Map(string host, string address) { lock (map) map[host] = address; }
        public static void Unmap(string host) { lock (map) map.Remove(host); }

        internal static string Resolve(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https")) return url;
            string address;
            lock (map) if (!map.TryGetValue(uri.Host, out address)) return url;
            return uri.Scheme + "://" + address + uri.PathAndQuery;
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] m_Data;
        public byte[] data => m_Data;
        public string text => m_Data == null ? "" : Encoding.UTF8.GetString(m_Data);
        public bool isDone { get; internal set; }
        internal virtual void Received(string url) { }
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) => www.downloadHandler.text;
    }

    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        readonly AudioType type;
        public AudioClip audioClip { get; private set; }

        public DownloadHandlerAudioClip(string url, AudioType audioType) { type = audioType; }

        internal override void Received(string url)
        {
            if (type == AudioType.WAV) audioClip = AudioClip.FromWav(m_Data, Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath));
        }

        public static AudioClip GetContent(UnityWebRequest www) => ((DownloadHandlerAudioClip)www.downloadHandler).audioClip;
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        public byte[] data => m_Data;
        public string contentType { get; set; }
        public void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data; }
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType) =>
            new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAudioClip(uri, audioType), null);
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbHEAD = "HEAD", kHttpVerbDELETE = "DELETE";

        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        volatile bool done;

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool chunkedTransfer { get; set; }
        public int timeout { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;
        public bool isDone => done;

        public UnityWebRequest() : this(null, kHttpVerbGET) { }
        public UnityWebRequest(string url) : this(url, kHttpVerbGET) { }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);

        public void SetRequestHeader(string name, string value) => headers[name] = value;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            var worker = new Thread(() =>
            {
                Perform();
                if (downloadHandler != null) downloadHandler.isDone = true;
                done = true;
                Thread.MemoryBarrier();
                op.m_Done = true;
            });
            worker.IsBackground = true;
            worker.Start();
            return op;
        }

        void Perform()
        {
            byte[] body = null;
            try
            {
                Uri uri = new Uri(StandIn.WebHosts.Resolve(url));
                if (uri.IsFile)
                {
                    body = File.ReadAllBytes(uri.LocalPath);
                    responseCode = 200;
                }
                else if (uri.Scheme == "http" || uri.Scheme == "https")
                {
                    body = Http(uri);
                }
                else
                {
                    Fail("Unsupported protocol");
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is UriFormatException || e is NotSupportedException)
            {
                Fail("Cannot connect to destination host");
            }
            if (downloadHandler != null && !isNetworkError)
            {
                downloadHandler.m_Data = body;
                downloadHandler.Received(url);
            }
        }

        byte[] Http(Uri uri)
        {
            var req = (HttpWebRequest)WebRequest.Create(uri);
            req.Method = method;
            if (timeout > 0) req.Timeout = timeout * 1000;
            foreach (var h in headers)
            {
                if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) req.ContentType = h.Value;
                else req.Headers[h.Key] = h.Value;
            }
            try
            {
                if (uploadHandler != null && uploadHandler.data != null)
                {
                    if (req.ContentType == null) req.ContentType = uploadHandler.contentType ?? "application/octet-stream";
                    req.SendChunked = chunkedTransfer;
                    using (var s = req.GetRequestStream()) s.Write(uploadHandler.data, 0, uploadHandler.data.Length);
                }
                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    responseCode = (long)resp.StatusCode;
                    return ReadAll(resp);
                }
            }
            catch (WebException e) when (e.Response is HttpWebResponse failed)
            {
                using (failed)
                {
                    responseCode = (long)failed.StatusCode;
                    error = "HTTP/1.1 " + responseCode + " " + failed.StatusDescription;
                    return ReadAll(failed);
                }
            }
            catch (WebException e)
            {
                Fail(e.Status == WebExceptionStatus.NameResolutionFailure ? "Cannot resolve destination host" : "Cannot connect to destination host");
                return null;
            }
        }

        static byte[] ReadAll(WebResponse resp)
        {
            using (var s = resp.GetResponseStream())
            using (var ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        void Fail(string message)
        {
            isNetworkError = true;
            error = message;
        }

        public void Dispose() { }
    }
}
