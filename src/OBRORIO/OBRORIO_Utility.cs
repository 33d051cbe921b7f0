using System;
using System.IO;
using UnityEngine;

namespace OBRORIO
{
    /// <summary>
    /// The classroom settings (the L_ values): the role of this machine, its device, its id, the
    /// demo (marketing) limits and the scene mode. The role comes from the setting
    /// OBRORIO_USER_TYPE (Server, Client or PlayerMode; PlayerMode when unset); test mode
    /// (OBRORIO_IS_TEST) finds the teacher over UDP instead of the roster's address.
    /// </summary>
    public class OBRORIO_Utility : MonoBehaviour
    {
        /// <summary>Teacher (Server), student (Client), or alone (PlayerMode).</summary>
        public enum UserType { Server, Client, PlayerMode }
        public enum DeviceType { DT_NONE, DT_PC, DT_PAD }
        /// <summary>How the user points: VR headset (as a student does) or first person (as the teacher).</summary>
        public static class UseType
        {
            public const UserType VR = UserType.Client;
            public const UserType FP = UserType.Server;
        }

        private static OBRORIO_Utility ins;
        public static OBRORIO_Utility Ins
        {
            get
            {
                if (ins == null) ins = new GameObject("OBRORIO_Utility").AddComponent<OBRORIO_Utility>();
                return ins;
            }
        }

        public static UserType L_UseType = UserType.PlayerMode;
        public static DeviceType L_DeviceType = DeviceType.DT_PC;
        public static SceneMode L_SceneMode;
        public static bool L_IsTest;
        /// <summary>The demo build: the demo timer ends every experiment after L_MarketingDuration seconds.</summary>
        public static bool L_IsMarketingMode = true;
        public static float L_MarketingDuration = 300f;
        public static string L_ProjectName = "OBRORIO";
        public static string L_BuildPCMac = Assets.NetService.NetSDKManager.mac;
        public static string L_StartTime;
        /// <summary>The folder of the classroom's saved settings (made when missing).</summary>
        public static string L_PathConfig => Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Config")).FullName;
        public static string L_CurrentTime => DateTime.Now.ToString("yyyyMMddHHmmss");

        /// <summary>Reads the role and test settings and notes the start of the lesson.</summary>
        public void OnInit()
        {
            string role = Environment.GetEnvironmentVariable("OBRORIO_USER_TYPE");
            if (!string.IsNullOrEmpty(role)) L_UseType = (UserType)Enum.Parse(typeof(UserType), role, true);
            string test = Environment.GetEnvironmentVariable("OBRORIO_IS_TEST");
            if (!string.IsNullOrEmpty(test)) L_IsTest = test == "1";
            L_StartTime = L_CurrentTime;
        }

        public static void SetUserMode(UserType _type)
        {
            L_UseType = _type;
        }
    }
}
