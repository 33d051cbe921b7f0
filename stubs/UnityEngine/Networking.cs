// Stand-in for Unity's UnityEngine.Networking (UnityWebRequest, download/upload handlers,
// UnityWebRequestMultimedia) and WWW/WWWForm: real HTTP (and file://) through the .NET framework,
// run on a worker thread; the request's operation is done once the answer is in. AudioClips are
// made from WAV data (with their real length). UnityEngine.StandIn.WebHosts points a host name at
// another address (a setting: the environment variable UNITY_STANDIN_WEBHOSTS=
// "host=127.0.0.1:port,..." or WebHosts.Map).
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
    public class UnityWebRequestAsyncOperation : AsyncOperation { public UnityWebRequest webRequest { get; internal set; } }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbHEAD = "HEAD", kHttpVerbDELETE = "DELETE";
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }
        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        Dictionary<string, string> m_ResponseHeaders = new Dictionary<string, string>();
        volatile bool m_Done;
        UnityWebRequestAsyncOperation m_Op;

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url) : this() { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method) { this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler; }

        public string url { get; set; }
        public Uri uri { get => new Uri(url); set => url = value.ToString(); }
        public string method { get; set; }
        public int timeout { get; set; }
        public bool chunkedTransfer { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;
        public bool isDone => m_Done;

        public void SetRequestHeader(string name, string value) => m_Headers[name] = value;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Op != null) return m_Op;
            m_Op = new UnityWebRequestAsyncOperation { webRequest = this };
            var thread = new Thread(Run) { IsBackground = true };
            thread.Start();
            var op = m_Op;
            StandIn.Engine.WhenDone(() => m_Done, () => op.Finish());
            return m_Op;
        }
        public AsyncOperation Send() => SendWebRequest();
        public void Abort() { if (!m_Done) { error = "Request aborted"; result = Result.ConnectionError; m_Done = true; } }

        void Run()
        {
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || File.Exists(url))
                {
                    string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
                    if (!File.Exists(path)) { error = "Cannot connect to destination host"; result = Result.ConnectionError; return; }
                    downloadHandler?.Receive(File.ReadAllBytes(path));
                    responseCode = 200; result = Result.Success;
                    return;
                }
                var req = (HttpWebRequest)WebRequest.Create(StandIn.WebHosts.Resolve(url));
                req.Method = method;
                if (timeout > 0) req.Timeout = timeout * 1000;
                foreach (var h in m_Headers)
                {
                    if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) req.ContentType = h.Value;
                    else if (string.Equals(h.Key, "User-Agent", StringComparison.OrdinalIgnoreCase)) req.UserAgent = h.Value;
                    else if (string.Equals(h.Key, "Accept", StringComparison.OrdinalIgnoreCase)) req.Accept = h.Value;
                    else req.Headers[h.Key] = h.Value;
                }
                byte[] body = uploadHandler?.data;
                if (body != null && body.Length > 0)
                {
                    if (req.ContentType == null) req.ContentType = uploadHandler.contentType ?? "application/octet-stream";
                    using (Stream s = req.GetRequestStream()) s.Write(body, 0, body.Length);
                }
                HttpWebResponse resp;
                try { resp = (HttpWebResponse)req.GetResponse(); }
                catch (WebException e) when (e.Response is HttpWebResponse r) { resp = r; }
                using (resp)
                {
                    responseCode = (long)resp.StatusCode;
                    var headers = new Dictionary<string, string>();
                    foreach (string k in resp.Headers.AllKeys) headers[k] = resp.Headers[k];
                    m_ResponseHeaders = headers;
                    using (Stream s = resp.GetResponseStream()) using (var ms = new MemoryStream()) { s.CopyTo(ms); downloadHandler?.Receive(ms.ToArray()); }
                    if (responseCode >= 400) { error = "HTTP/1.1 " + responseCode + " " + resp.StatusDescription; result = Result.ProtocolError; }
                    else result = Result.Success;
                }
            }
            catch (WebException e) { error = e.Status == WebExceptionStatus.NameResolutionFailure ? "Cannot resolve destination host" : "Cannot connect to destination host"; result = Result.ConnectionError; }
            catch (Exception e) { error = e.Message; result = Result.ConnectionError; }
            finally { m_Done = true; }
        }

        public void Dispose() { if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose(); if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose(); }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Get(Uri uri) => Get(uri.ToString());
        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, kHttpVerbHEAD);
        public static UnityWebRequest Delete(string uri) => new UnityWebRequest(uri, kHttpVerbDELETE);
        public static UnityWebRequest Put(string uri, byte[] bodyData) => new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));
        public static UnityWebRequest Put(string uri, string bodyData) => Put(uri, Encoding.UTF8.GetBytes(bodyData));
        public static UnityWebRequest Post(string uri, string postData) =>
            new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(Uri.EscapeUriString(postData ?? ""))) { contentType = "application/x-www-form-urlencoded" });
        public static UnityWebRequest Post(string uri, WWWForm formData) =>
            new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data) { contentType = formData.headers["Content-Type"] });
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var f = new WWWForm();
            foreach (var p in formFields) f.AddField(p.Key, p.Value);
            return Post(uri, f);
        }
        public static string EscapeURL(string s) => Uri.EscapeDataString(s ?? "");
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s ?? "");
    }

    public abstract class DownloadHandler : IDisposable
    {
        protected byte[] m_Data;
        public bool isDone { get; private set; }
        public virtual byte[] data => m_Data;
        public virtual string text => m_Data == null ? "" : Encoding.UTF8.GetString(m_Data);
        internal virtual void Receive(byte[] bytes) { m_Data = bytes; isDone = true; }
        public virtual void Dispose() { }
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) => www.downloadHandler?.text;
    }
    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string m_Path;
        public DownloadHandlerFile(string path) { m_Path = path; }
        internal override void Receive(byte[] bytes) { File.WriteAllBytes(m_Path, bytes); base.Receive(bytes); }
    }
    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D m_Texture;
        public DownloadHandlerTexture() { }
        public DownloadHandlerTexture(bool readable) { }
        public Texture2D texture { get { if (m_Texture == null && m_Data != null) { m_Texture = new Texture2D(2, 2); m_Texture.LoadImage(m_Data); } return m_Texture; } }
        public static Texture2D GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerTexture)?.texture;
    }
    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        readonly string m_Url;
        readonly AudioType m_Type;
        AudioClip m_Clip;
        public DownloadHandlerAudioClip(string url, AudioType audioType) { m_Url = url; m_Type = audioType; }
        public bool compressed { get; set; }
        public AudioClip audioClip { get { if (m_Clip == null && m_Data != null) m_Clip = StandIn.AudioData.FromBytes(Path.GetFileNameWithoutExtension(m_Url), m_Data, m_Type); return m_Clip; } }
        public static AudioClip GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerAudioClip)?.audioClip;
    }

    public abstract class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public float progress => 1f;
        public virtual void Dispose() { }
    }
    public sealed class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) { this.data = data; } }
    public sealed class UploadHandlerFile : UploadHandler { public UploadHandlerFile(string filePath) { data = File.ReadAllBytes(filePath); } }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType) => new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAudioClip(uri, audioType), null);
        public static UnityWebRequest GetAudioClip(Uri uri, AudioType audioType) => GetAudioClip(uri.ToString(), audioType);
    }
}

namespace UnityEngine.StandIn
{
    static class AudioData
    {
        /// <summary>An AudioClip with the samples of a PCM WAV file, or, for MP3, the length its first frame's bit rate gives.</summary>
        internal static AudioClip FromBytes(string name, byte[] d, AudioType type)
        {
            if (d.Length >= 44 && Encoding.ASCII.GetString(d, 0, 4) == "RIFF" && Encoding.ASCII.GetString(d, 8, 4) == "WAVE")
            {
                int format = 1, channels = 1, rate = 44100, bits = 16, pos = 12;
                while (pos + 8 <= d.Length)
                {
                    string id = Encoding.ASCII.GetString(d, pos, 4);
                    int size = BitConverter.ToInt32(d, pos + 4);
                    if (id == "fmt ") { format = BitConverter.ToInt16(d, pos + 8); channels = BitConverter.ToInt16(d, pos + 10); rate = BitConverter.ToInt32(d, pos + 12); bits = BitConverter.ToInt16(d, pos + 22); }
                    else if (id == "data")
                    {
                        size = Math.Min(size < 0 ? int.MaxValue : size, d.Length - pos - 8);
                        int bytesPer = Math.Max(1, bits / 8);
                        int frames = size / (bytesPer * Math.Max(1, channels));
                        AudioClip clip = AudioClip.Create(name, frames, channels, rate, false);
                        var samples = new float[frames * channels];
                        for (int i = 0; i < samples.Length; i++)
                        {
                            int at = pos + 8 + i * bytesPer;
                            switch (bytesPer)
                            {
                                case 1: samples[i] = (d[at] - 128) / 128f; break;
                                case 2: samples[i] = BitConverter.ToInt16(d, at) / 32768f; break;
                                case 3: samples[i] = ((d[at] << 8 | d[at + 1] << 16 | d[at + 2] << 24) >> 8) / 8388608f; break;
                                case 4: samples[i] = format == 3 ? BitConverter.ToSingle(d, at) : BitConverter.ToInt32(d, at) / 2147483648f; break;
                            }
                        }
                        clip.SetData(samples, 0);
                        return clip;
                    }
                    pos += 8 + size + (size & 1);
                }
            }
            for (int i = 0; i + 4 < d.Length; i++)
            {
                if (d[i] != 0xFF || (d[i + 1] & 0xE0) != 0xE0) continue;
                int[] kbps = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 0 };
                int[] rates = { 44100, 48000, 32000, 0 };
                int br = kbps[d[i + 2] >> 4] * 1000, sr = rates[(d[i + 2] >> 2) & 3];
                if (br == 0 || sr == 0) continue;
                int samplesTotal = (int)((long)(d.Length - i) * 8 * sr / br);
                return AudioClip.Create(name, samplesTotal, 1, sr, false);
            }
            Debug.LogError("Error: Cannot create FMOD::Sound instance for clip \"" + name + "\"");
            return null;
        }
    }
}

namespace UnityEngine
{
    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, byte[]>> m_Fields = new List<KeyValuePair<string, byte[]>>();
        public void AddField(string fieldName, string value) => m_Fields.Add(new KeyValuePair<string, byte[]>(fieldName, Encoding.UTF8.GetBytes(value ?? "")));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public void AddBinaryData(string fieldName, byte[] contents) => m_Fields.Add(new KeyValuePair<string, byte[]>(fieldName, contents));
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => AddBinaryData(fieldName, contents);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) => AddBinaryData(fieldName, contents);
        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
        public byte[] data
        {
            get
            {
                var parts = new List<string>();
                foreach (var f in m_Fields) parts.Add(Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(Encoding.UTF8.GetString(f.Value)));
                return Encoding.UTF8.GetBytes(string.Join("&", parts.ToArray()));
            }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly Networking.UnityWebRequest m_Request;
        public WWW(string url) { m_Request = Networking.UnityWebRequest.Get(url); m_Request.SendWebRequest(); }
        public WWW(string url, WWWForm form) { m_Request = Networking.UnityWebRequest.Post(url, form); m_Request.SendWebRequest(); }
        public WWW(string url, byte[] postData) { m_Request = new Networking.UnityWebRequest(url, "POST", new Networking.DownloadHandlerBuffer(), new Networking.UploadHandlerRaw(postData)); m_Request.SendWebRequest(); }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Request = new Networking.UnityWebRequest(url, postData == null ? "GET" : "POST", new Networking.DownloadHandlerBuffer(), postData == null ? null : new Networking.UploadHandlerRaw(postData));
            foreach (var h in headers) m_Request.SetRequestHeader(h.Key, h.Value);
            m_Request.SendWebRequest();
        }
        public override bool keepWaiting => !m_Request.isDone;
        public bool isDone => m_Request.isDone;
        public string url => m_Request.url;
        public string error => m_Request.isDone ? m_Request.error : null;
        public string text => m_Request.isDone ? m_Request.downloadHandler.text : "";
        public byte[] bytes => m_Request.isDone ? m_Request.downloadHandler.data ?? new byte[0] : new byte[0];
        public int size => bytes.Length;
        public float progress => m_Request.isDone ? 1f : 0f;
        public Texture2D texture { get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
        public AudioClip GetAudioClip() => GetAudioClip(false, false, AudioType.UNKNOWN);
        public AudioClip GetAudioClip(bool threeD) => GetAudioClip();
        public AudioClip GetAudioClip(bool threeD, bool stream) => GetAudioClip();
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) => StandIn.AudioData.FromBytes(System.IO.Path.GetFileNameWithoutExtension(url), bytes, audioType);
        public AssetBundle assetBundle => null;
        public static string EscapeURL(string s) => Uri.EscapeDataString(s ?? "");
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s ?? "");
        public void Dispose() => m_Request.Dispose();
    }

    public class AssetBundle : Object
    {
        public static AssetBundle LoadFromFile(string path) { Debug.LogError("Unable to open archive file: " + path); return null; }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) { var r = new AssetBundleCreateRequest(); r.Finish(); return r; }
        public Object LoadAsset(string name) => null;
        public Object LoadAsset(string name, Type type) => null;
        public T LoadAsset<T>(string name) where T : Object => null;
        public bool Contains(string name) => false;
    }
    public class AssetBundleCreateRequest : AsyncOperation { public AssetBundle assetBundle => null; }
    public class AssetBundleRequest : AsyncOperation { public Object asset => null; public Object[] allAssets => new Object[0]; }
}
