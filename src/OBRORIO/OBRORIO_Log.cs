using System;
using System.IO;
using UnityEngine;

namespace OBRORIO
{
    /// <summary>The classroom log: each line goes to the console and to OBRORIO_Log.txt in the data folder.</summary>
    public static class OBRORIO_Log
    {
        public static void Log(string _info)
        {
            Debug.Log(_info);
            ToFile(_info);
        }

        public static void LogError(string _info)
        {
            Debug.LogError(_info);
            ToFile("Error: " + _info);
        }

        private static void ToFile(string _line)
        {
            File.AppendAllText(Path.Combine(Application.persistentDataPath, "OBRORIO_Log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + _line + Environment.NewLine);
        }
    }
}
