// Stand-in for Unity's UnityEngine.Application: the data paths lie under one folder that the
// environment variable UNITY_STANDIN_DATA (a setting) can move; by default ./UnityData.
using System;
using System.IO;

namespace UnityEngine
{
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
        public static string temporaryCachePath => Dir("cache");
    }
}
