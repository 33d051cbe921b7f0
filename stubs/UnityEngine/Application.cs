// Stand-in for Unity's UnityEngine.Application: the data paths lie under one folder that the
// environment variable UNITY_STANDIN_DATA (a setting) can move; by default ./UnityData.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, WSAPlayerX86 = 18 }

    public static class Application
    {
        static string root;

        /// <summary>The folder the paths below lie under; set by the setting or by a test.</summary>
        public static string DataRoot
        {
            get
            {
                if (root == null)
                    root = Path.GetFullPath(Environment.GetEnvironmentVariable("UNITY_STANDIN_DATA") ?? "UnityData");
                return root;
            }
            set { root = value; }
        }

        static string Dir(string name)
        {
            string path = Path.Combine(DataRoot, name);
            Directory.CreateDirectory(path);
            return path;
        }

        public static string persistentDataPath => Dir("persistent");
        public static string dataPath => Dir("data");
        public static string streamingAssetsPath => Dir("StreamingAssets");

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        internal static void RaiseLog(string text, string stack, LogType type) { logMessageReceived?.Invoke(text, stack, type); logMessageReceivedThreaded?.Invoke(text, stack, type); }
        public static event Action quitting;
        public static event Func<bool> wantsToQuit;

        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isFocused => true;
        public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
        public static int targetFrameRate { get; set; } = -1;
        public static string productName { get; set; } = "Assembly-CSharp";
        public static string identifier => "com." + productName;
        public static string version { get; set; } = "1.0";
        public static string[] GetCommandLineArgs() => Environment.GetCommandLineArgs();

        /// <summary>Asks the frame loop to stop (StandIn.Engine.QuitRequested); OnApplicationQuit is sent at the end of the frame.</summary>
        public static void Quit() { if (wantsToQuit != null && !wantsToQuit()) return; quitting?.Invoke(); StandIn.Engine.QuitRequested = true; }
        public static void Quit(int exitCode) => Quit();
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
        /// <summary>The browser page the player would call: none here; the call goes to the log.</summary>
        public static void ExternalCall(string functionName, params object[] args) => Debug.Log("Application.ExternalCall: " + functionName + "(" + string.Join(", ", args ?? new object[0]) + ")");
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }
}
