// The classroom as the program's scenes lay it out: the IEM object (OBRORIO_StartIEM and the login
// children at the paths the scripts look up), the teacher's UI (OBRORIO_UIManager with its State
// panel) and the frame loop, run until a condition holds (bounded in time).
using System;
using System.Diagnostics;
using System.Threading;
using Assets.NetService;
using OBRORIO;
using OBRORIO.NetWork;
using OBRORIO.UI;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Tests.Network
{
    static class ClassroomRig
    {
        public const string StudentMac = "02-00-00-00-00-02";

        /// <summary>
        /// A teacher with its class list and a logged-in student (the roster's Student 2); each
        /// side's extra scripts are added to its IEM object as it starts.
        /// </summary>
        public static OBRORIO_UIState LogIn(Action<GameObject> teacherScripts = null, Action<GameObject> studentScripts = null)
        {
            Reset();
            NetSDKManager.mac = StudentMac;
            OBRORIO_UIState state = TeacherUI();
            GameObject teacher = StartIEM(OBRORIO_Utility.UserType.Server);
            teacherScripts?.Invoke(teacher);
            Xunit.Assert.True(RunUntil(() => OBRORIO_Server.ServerInfo.Cliens != null && OBRORIO_Server.ServerInfo.Cliens.Count == 3));
            GameObject student = StartIEM(OBRORIO_Utility.UserType.Client);
            studentScripts?.Invoke(student);
            Xunit.Assert.True(RunUntil(() => OBRORIO_Client.ClientInfo.ClientName == "Student 2"));
            return state;
        }

        /// <summary>A fresh engine and a teacher port of the system's choosing.</summary>
        public static void Reset()
        {
            NetSDKManager.destroyNetworkThread();
            Engine.Reset();
            Time.timeScale = 1f;
            NetSDKManager.port = 0;
            NetSDKManager.ip = "127.0.0.1";
            NetSDKManager.bindIp = "127.0.0.1";
            OBRORIO_StartIEM.IsInit = false;
            OBRORIO_Utility.L_IsTest = false;
            OBRORIO_Client.ClientInfo = null;
            // The scripts' static events outlive the objects of an earlier test.
            OBRORIO_Server.OnClientLogin = null;
            OBRORIO_Server.OnClientOffLine = null;
            OBRORIO_Server.OnPromptlySync = null;
            OBRORIO_Server.OnUpdate_Monitor = null;
            OBRORIO_Client.OnClientLogin = null;
            OBRORIO_Client.OnClientOffLine = null;
            OBRORIO_CSBase.OnOpen_BlankScreen = null;
            OBRORIO_CSBase.OnClose_BlankScreen = null;
            OBRORIO_CSBase.OnOpen_Screenshot = null;
            OBRORIO_CSBase.OnClose_Screenshot = null;
            OBRORIO_CSBase.OnOpen_Monitor = null;
            OBRORIO_CSBase.OnClose_Monitor = null;
            OBRORIO_CSBase.OnLoadScene = null;
            OBRORIO_CSBase.OnChangeSceneMode = null;
            OBRORIO_CSBase.OnReceiveData = null;
            OBRORIO_CSBase.OnSyncData = null;
            // A test-mode login stays subscribed to ClientUDP's announcement event.
            typeof(ClientUDP).GetField("MyEvent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>Runs frames until the condition holds or five seconds pass.</summary>
        public static bool RunUntil(Func<bool> done, int milliseconds = 5000)
        {
            var clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < milliseconds)
            {
                Engine.Frame();
                if (done()) return true;
                Thread.Sleep(2);
            }
            return done();
        }

        /// <summary>The object at the path below the root, made when missing.</summary>
        public static GameObject At(GameObject root, string path) => Tests.LabObjects.ElectricsRig.Child(root, path);

        public static T Add<T>(GameObject root, string path) where T : Component
        {
            return At(root, path).AddComponent<T>();
        }

        /// <summary>
        /// The IEM object of the given role, started as its scene starts it: OBRORIO_StartIEM
        /// wakes with IsLoadScene set, picks the role and logs in.
        /// </summary>
        public static GameObject StartIEM(OBRORIO_Utility.UserType role)
        {
            OBRORIO_Utility.L_UseType = role;
            OBRORIO_StartIEM.IsInit = false;
            var iem = new GameObject("IEM");
            // One IEM object carries the tag (StartIEM keeps only the first one tagged).
            if (role == OBRORIO_Utility.UserType.Server) iem.tag = OBRORIO_ID.Tag_IEM;
            iem.SetActive(false);
            if (role == OBRORIO_Utility.UserType.Server)
            {
                iem.AddComponent<OBRORIO_Server>();
                Add<OBRORIO_S_Login>(iem, OBRORIO_Path.Server_LoginCS);
            }
            else
            {
                iem.AddComponent<OBRORIO_Client>();
                Add<OBRORIO_C_Login>(iem, OBRORIO_Path.Client_LoginCS).ServerIP = "127.0.0.1";
            }
            iem.AddComponent<OBRORIO_StartIEM>().IsLoadScene = true;
            iem.SetActive(true);
            return iem;
        }

        /// <summary>The headset rig of the scene: DA_CameraManager with its main object and two eye cameras.</summary>
        public static DA_CameraManager CameraRig()
        {
            // The overlay that the eye effect (DA_GLEye) shows, as the asset it loads.
            var overlay = new GameObject("ShowTexture");
            Add<SpriteRenderer>(overlay, "Sprite");
            UnityEngine.StandIn.Assets.Add("drakeVRESC/Prefabs/ShowTexture", overlay);
            var ies = new GameObject("IES");
            ies.SetActive(false);
            var rig = ies.AddComponent<DA_CameraManager>();
            rig.vrmain = At(ies, "VRMain");
            rig.leftCamera = Add<Camera>(rig.vrmain, "Left");
            rig.rightCamera = Add<Camera>(rig.vrmain, "Right");
            ies.SetActive(true);
            DA_CameraManager.Initiate(ies, null);
            return rig;
        }

        /// <summary>The teacher's UI: the manager and its State panel with the class list.</summary>
        public static OBRORIO_UIState TeacherUI(Action<GameObject> morePanels = null)
        {
            var prefab = new GameObject("ClientPrefab");
            prefab.AddComponent<RectTransform>();
            prefab.AddComponent<OBRORIO_ClientData>();
            Add<Text>(prefab, "Text_ID");
            Add<Text>(prefab, "Text_Name");
            prefab.SetActive(false);

            var ui = new GameObject("UI");
            ui.SetActive(false);
            ui.AddComponent<OBRORIO_UIManager>();
            var state = Add<OBRORIO_UIState>(ui, OBRORIO_UIScript.UI_State);
            state.ClientPrefab = prefab;
            At(state.gameObject, OBRORIO_Path.UI_Clients);
            var info = Add<OBRORIO_UIStateText>(state.gameObject, OBRORIO_Path.UI_StateInfo);
            foreach (string text in new[] { OBRORIO_Path.UI_State_ClassName, OBRORIO_Path.UI_State_OnLineCount,
                OBRORIO_Path.UI_State_OffLineCount, OBRORIO_Path.UI_State_ClientIDAndName, OBRORIO_Path.UI_State_StudentNo,
                OBRORIO_Path.UI_State_IsOnline })
                Add<Text>(info.gameObject, text);
            Add<OBRORIO_MonitorToggle>(state.gameObject, OBRORIO_Path.UI_MonitorToggle);
            Add<OBRORIO_UIThumb>(state.gameObject, OBRORIO_Path.UI_State_ThumbsRoot);
            Add<OBRORIO_UIPhoto>(ui, OBRORIO_UIScript.UI_Photo);
            morePanels?.Invoke(ui);
            ui.SetActive(true);
            return state;
        }
    }
}
