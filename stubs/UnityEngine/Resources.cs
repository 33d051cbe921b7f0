// Stand-in for Unity's UnityEngine.Resources, TextAsset, SystemInfo: no asset of the
// game ships with the scripts, so Resources.Load gives null unless a test or the start has put an
// object under that path with StandIn.Assets.Add.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine.StandIn
{
    public static class Assets
    {
        internal static readonly Dictionary<string, Object> byPath = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        public static void Add(string path, Object asset) => byPath[path] = asset;
        public static void Clear() => byPath.Clear();
    }
}

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance) =>
            StandIn.Assets.byPath.TryGetValue(path, out Object o) && o && systemTypeInstance.IsInstanceOfType(o) ? o : null;
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
        public static Object[] LoadAll(string path, Type systemTypeInstance) =>
            StandIn.Assets.byPath.Where(p => (p.Key == path || p.Key.StartsWith(path.TrimEnd('/') + "/") || path == "") && p.Value && systemTypeInstance.IsInstanceOfType(p.Value)).Select(p => p.Value).ToArray();
        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        public static ResourceRequest LoadAsync(string path, Type type) { var r = new ResourceRequest { asset = Load(path, type) }; r.Finish(); return r; }
        public static T GetBuiltinResource<T>(string path) where T : Object => (T)GetBuiltinResource(typeof(T), path);
        public static Object GetBuiltinResource(Type type, string path) => type == typeof(Font) ? new Font(Path.GetFileNameWithoutExtension(path)) : null;
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Finish(); return op; }
        public static Object[] FindObjectsOfTypeAll(Type type) => Object.FindObjectsOfTypeAll(type);
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.FindObjectsOfTypeAll(typeof(T)).Cast<T>().ToArray();
    }

    public class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        public TextAsset(byte[] bytes) { m_Bytes = bytes ?? new byte[0]; }
        public string text => Encoding.UTF8.GetString(m_Bytes);
        public byte[] bytes => (byte[])m_Bytes.Clone();
        public override string ToString() => text;
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                using (var sha = System.Security.Cryptography.SHA1.Create())
                    return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).Replace("-", "").ToLowerInvariant();
            }
        }
        public static string deviceName => Environment.MachineName;
        public static DeviceType deviceType => DeviceType.Desktop;
    }
}
