/*
 * Names the string keys that client and server must spell identically. The consts include the
 * protocol name a handler registers under (NW_Call_Login) and the block keys read out of replies
 * (NW_LoginSync, NW_Server). The static fields name the entries inside the sync, login-sync,
 * monitor and Ox blocks. Static fields, unlike consts, are read at run time and can be reassigned,
 * so a change to one takes effect wherever it is read without recompiling the callers.
 */
namespace OBRORIO.NetWork
{
    /// <summary>
    /// 网络通信的协议!
    /// </summary>
    public class OBRORIO_Protocol
    {
        public const string NW_Call_Login = "NW_Call_Login";
        /// <summary>
        /// The CTS and STC names come in pairs for Login, Monitor and Sync; LoadScene has only the
        /// STC form.
        /// </summary>
        public const string CTS_Call_Login = "CTS_Call_Login";
        public const string STC_Call_Login = "STC_Call_Login";
        public const string NW_Call_BlankScreen = "NW_Call_BlankScreen";
        public const string STC_Call_Monitor = "STC_Call_Monitor";
        public const string CTS_Call_Monitor = "CTS_Call_Monitor";
        public const string STC_Call_Sync = "STC_Call_Sync";
        public const string CTS_Call_Sync = "CTS_Call_Sync";
        public const string STC_Call_LoadScene = "STC_Call_LoadScene";
        public const string NW_LoginSync = "NW_LoginSync";
        public const string NW_Client = "NW_Client";
        public const string NW_Server = "NW_Server";
        public const string NW_Protocol = "NW_Protocol";

        public const string NW_Photo = "NW_Photo";
        #region Sync
        /// <summary>
        /// Each sync key's value is its name without the Sync_ prefix, so the two sides must match
        /// these exact strings.
        /// </summary>
        public static string Sync_IsBlankScreen = "IsBlankScreen";
        public static string Sync_IsScreenshot = "IsScreenshot";
        public static string Sync_CurMMac = "CurMMac";
        public static string Sync_SceneMode = "SceneMode";
        public static string Sync_Scene = "Scene";
        public static string Sync_SameSceneLoadCount = "SameSceneLoadCount";
        #endregion
        #region LoginSync
        public static string NW_ID = "NW_ID";
        public static string NW_Name = "NW_Name";
        public static string NW_IP = "NW_IP";
        public static string NW_Input = "NW_Input";
        #endregion
        #region Monitor
        // A student's monitor update: the app's data travels as the "Sender" block that
        // OBRORIO_S_Monitor hands its listeners, the pose/input block under "Input"; the rig's and
        // the camera's axes share that block's one "TempData" block, which the teacher's rig follows.
        public static string NW_Body = "Sender";
        public static string Input = "Input";
        /// <summary>
        /// NW_Move and NW_State hold the same value, so a lookup by either one reads the same
        /// block, and data written under one cannot be told apart from the other.
        /// </summary>
        public static string NW_Move = "TempData";
        public static string NW_State = "TempData";
        /// <summary>
        /// Each group of six keys gives the x, y and z entries of the VR rig or of the main camera,
        /// with the values carrying an L_ prefix.
        /// </summary>
        public static string NW_VRMainPx = "L_VRMainPX";
        public static string NW_VRMainPy = "L_VRMainPY";
        public static string NW_VRMainPz = "L_VRMainPZ";
        public static string NW_VRMainRx = "L_VRMainRX";
        public static string NW_VRMainRy = "L_VRMainRY";
        public static string NW_VRMainRz = "L_VRMainRZ";
        public static string NW_MainCameraPx = "L_MainCameraPX";
        public static string NW_MainCameraPy = "L_MainCameraPY";
        public static string NW_MainCameraPz = "L_MainCameraPZ";
        public static string NW_MainCameraRx = "L_MainCameraRX";
        public static string NW_MainCameraRy = "L_MainCameraRY";
        public static string NW_MainCameraRz = "L_MainCameraRZ";
        #endregion
        #region Oxs
        /// <summary>
        /// Lookups compare these values exactly, including the spelling OxMonitorUpdata.
        /// </summary>
        public static string OX_LoginSync = "OxLoginSync";
        public static string OX_MonitorUpdata = "OxMonitorUpdata";
        public static string OX_Sync = "OxSync";
        #endregion
    }
}
