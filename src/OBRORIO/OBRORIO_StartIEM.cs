/*
 * Sets up the app at startup on an object that is kept across scene loads. When IsLoadScene is
 * set, it destroys extra objects with the IEM tag, keeping the first one found. Then, once per
 * process, it initialises the utility, picks the role from L_UseType, initialises that role's info
 * and login child (for server or client), and raises the matching UnityEvent.
 */
using OBRORIO.NetWork;
using UnityEngine;
using UnityEngine.Events;
namespace OBRORIO
{
    public class OBRORIO_StartIEM : MonoBehaviour
    {
        public bool IsLoadScene;
        public UnityEvent OnAwake_ClientScene;
        public UnityEvent OnAwake_ServerScene;
        public UnityEvent OnAwake_PlayerScene;
        /// <summary>
        /// Static, so it survives scene reloads and blocks initialisation from running a second
        /// time.
        /// </summary>
        public static bool IsInit;
        private OBRORIO_S_Login ServerLogin;//服务端登录
        private OBRORIO_C_Login ClientLogin;//客户端登录

        private void Awake()
        {
            // This runs before the IsLoadScene check, so the object persists even when the rest of
            // Awake is skipped.
            DontDestroyOnLoad(this);
            if (!IsLoadScene)
            {
                return;
            }
            GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(OBRORIO_ID.Tag_IEM);
            if (gameObjects.Length > 1)
            {
                // Index 0 is kept whether or not it is this object.
                for (int i = 1; i < gameObjects.Length; i++)
                {
                    Destroy(gameObjects[i]);
                }
            }
            if (IsInit)
            {
                return;
            }
            OBRORIO_Utility.Ins.OnInit();
            // The mode is set again from its own current L_UseType.
            OBRORIO_Utility.SetUserMode(OBRORIO_Utility.L_UseType);
            switch (OBRORIO_Utility.L_UseType)
            {
                case OBRORIO_Utility.UserType.Server://主控端
                    OBRORIO_Server.ServerInfo.OnInit();
                    ServerLogin = OBRORIO_Kit.FindChild<OBRORIO_S_Login>(this.gameObject, OBRORIO_Path.Server_LoginCS);
                    ServerLogin.OnInit();
                    OnAwake_ServerScene.Invoke();
                    break;
                case OBRORIO_Utility.UserType.Client://被控端
                    OBRORIO_Client.ClientInfo.OnInit();
                    ClientLogin = OBRORIO_Kit.FindChild<OBRORIO_C_Login>(this.gameObject, OBRORIO_Path.Client_LoginCS);
                    ClientLogin.OnInit();
                    OnAwake_ClientScene.Invoke();
                    break;
                // Player mode only raises its event and does no info or login setup.
                case OBRORIO_Utility.UserType.PlayerMode://应用端
                    OnAwake_PlayerScene.Invoke();
                    break;
                default:
                    break;
            }
            IsInit = true;
        }
    }
}
