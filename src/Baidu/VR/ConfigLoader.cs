using System.IO;
using LitJson;
using UnityEngine;

namespace Baidu.VR
{
    /// <summary>
    /// Settings of the host link, from zpackageconfig.json in StreamingAssets.
    /// </summary>
    public class GlobalData
    {
        public string SocketIp;
        public int SocketPort;
    }

    public static class GlobalDefine
    {
        /// <summary>Raised to the socket client's listeners once the link has been started.</summary>
        public const string SOCKETCLIENT_CODEPUSH = VRXAction.SocketClientStarted;
    }

    /// <summary>
    /// Loads zpackageconfig.json once. Without the file (or with a file that does not parse)
    /// GlobalData stays null and the inspector values are used.
    /// </summary>
    public static class ConfigLoader
    {
        public const string FileName = "zpackageconfig.json";

        public static bool ConfigLoaded { get; private set; }
        public static GlobalData GlobalData { get; private set; }

        public static void LoadConfig()
        {
            ConfigLoaded = true;
            string path = Path.Combine(Application.streamingAssetsPath, FileName);
            if (!File.Exists(path))
            {
                Debug.Log("ConfigLoader: no " + path);
                return;
            }
            try
            {
                GlobalData = JsonMapper.ToObject<GlobalData>(File.ReadAllText(path));
            }
            catch (JsonException e)
            {
                Debug.LogError("ConfigLoader: " + path + ": " + e.Message);
            }
        }
    }
}
