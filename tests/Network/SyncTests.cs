// The sync pairs between the teacher and a logged-in student, over loopback TCP: the periodic
// sync (blank screen, scene mode, scene), the login sync, the synced objects (OX) and the
// monitor updates of a watched student.
using Assets.NetService;
using OBRORIO;
using OBRORIO.NetWork;
using OBRORIO.OX;
using OBRORIO.OX.NetWork;
using UnityEngine;
using Xunit;
using static Tests.Network.ClassroomRig;

namespace Tests.Network
{
    [Collection("Unity")]
    public class SyncTests
    {
        [Fact]
        public void TeachersBlankScreenModeAndSceneReachTheStudent()
        {
            string loading = null;
            LogIn(t => t.AddComponent<OBRORIO_S_Sync>(), s =>
            {
                s.AddComponent<OBRORIO_SceneManager>();
                s.AddComponent<OBRORIO_C_Sync>();
            });
            OBRORIO_CSBase.OnLoadScene += name => loading = name;
            try
            {
                OBRORIO_Server.ServerInfo.IsBlankScreen = true;
                OBRORIO_Server.ServerInfo.CurrentSceneMode = SceneMode.Guidance;
                OBRORIO_Server.ServerInfo.CurrentScene = "phy_zenvano_001";
                Assert.True(RunUntil(() => OBRORIO_Client.ClientInfo.IsBlankScreen && loading != null));
                Assert.Equal(SceneMode.Guidance, OBRORIO_Client.ClientInfo.CurrentSceneMode);
                Assert.Equal("phy_zenvano_001", loading);

                OBRORIO_Server.ServerInfo.IsBlankScreen = false;
                Assert.True(RunUntil(() => !OBRORIO_Client.ClientInfo.IsBlankScreen));
            }
            finally
            {
                OBRORIO_Server.ServerInfo.IsBlankScreen = false;
                OBRORIO_Server.ServerInfo.CurrentSceneMode = SceneMode.Freedom;
                NetSDKManager.destroyNetworkThread();
            }
        }

        [Fact]
        public void ABlankScreenDarkensAnEyeThatHasJustStarted()
        {
            Reset();
            DA_CameraManager rig = CameraRig();
            UnityEngine.StandIn.Engine.Frame();
            bool dark = false;
            Assert.True(rig.SetBlackScreen(() => dark = true, true, 0.5f));
            Assert.False(dark);
            Assert.True(RunUntil(() => dark));
            Assert.Equal(0.9f, rig.leftCamera.GetComponentInChildren<SpriteRenderer>().color.a, 3);
        }

        [Fact]
        public void BlankScreenClosesTheStudentsEyesAndPausesItsTime()
        {
            LogIn(t =>
            {
                CameraRig();
                t.AddComponent<OBRORIO_S_Sync>();
                t.AddComponent<OBRORIO.Effect.OBRORIO_Effect_GLEye>();
            }, s =>
            {
                s.AddComponent<OBRORIO_C_Sync>();
                s.AddComponent<OBRORIO_C_BlankScreen>();
            });
            try
            {
                foreach (DA_GLEye eye in Object.FindObjectsOfType<DA_GLEye>()) eye.OpenEye();
                Assert.True(RunUntil(() => DeviceAdaption.DA_GL.eyeType == EyeType.open));

                OBRORIO_Server.ServerInfo.IsBlankScreen = true;
                Assert.True(RunUntil(() => DeviceAdaption.DA_GL.eyeType == EyeType.close));
                Assert.True(OBRORIO_Client.ClientInfo.IsBlankScreen);
                Assert.Equal(0f, Time.timeScale);

                OBRORIO_Server.ServerInfo.IsBlankScreen = false;
                Assert.True(RunUntil(() => DeviceAdaption.DA_GL.eyeType == EyeType.open));
                Assert.Equal(1f, Time.timeScale);
            }
            finally
            {
                OBRORIO_Server.ServerInfo.IsBlankScreen = false;
                Time.timeScale = 1f;
                NetSDKManager.destroyNetworkThread();
            }
        }

        [Fact]
        public void LoginSyncSendsTheTeachersDataToTheNewStudent()
        {
            OBRORIO_Data received = null;
            OBRORIO_Server.OnLoginSync = (ref OBRORIO_Data data) => data.SetString("Lesson", "Optics");
            OBRORIO_Client.OnLoginSync = data => received = data;
            try
            {
                LogIn(t =>
                {
                    t.AddComponent<OBRORIO_S_LoginSync>();
                    OBRORIO_Server.LoginSync_Duration = 1f;
                }, s => s.AddComponent<OBRORIO_C_LoginSync>());
                Assert.True(RunUntil(() => received != null));
                Assert.Equal("Optics", received.GetString("Lesson"));
            }
            finally
            {
                OBRORIO_Server.OnLoginSync = null;
                OBRORIO_Client.OnLoginSync = null;
                NetSDKManager.destroyNetworkThread();
            }
        }

        [Fact]
        public void SyncedObjectFollowsTheTeacherInGuidanceMode()
        {
            LogIn(t => t.AddComponent<OBRORIO_OServer>(), s => s.AddComponent<OBRORIO_OClient>());
            OBRORIO_Utility.L_SceneMode = SceneMode.Guidance;
            try
            {
                OBRORIO_OX teachers = Add<OBRORIO_OX>(new GameObject("Lab"), "Ball");
                teachers.SyncMode = SyncType.Transform;
                OBRORIO_Utility.L_UseType = OBRORIO_Utility.UserType.Server;
                teachers.position = new Vector3(1, 2, 3);
                OBRORIO_OX students = Add<OBRORIO_OX>(new GameObject("Lab"), "Ball");
                students.SyncMode = SyncType.Transform;
                OBRORIO_Utility.L_UseType = OBRORIO_Utility.UserType.Client;

                Assert.True(RunUntil(() => students.transform.position == new Vector3(1, 2, 3)));
            }
            finally
            {
                OBRORIO_Utility.L_SceneMode = SceneMode.Freedom;
                NetSDKManager.destroyNetworkThread();
            }
        }

        [Fact]
        public void WatchedStudentsMonitorUpdatesReachTheTeacher()
        {
            OBRORIO_Data atTeacher = null;
            OBRORIO.UI.OBRORIO_UIState state = LogIn(t =>
            {
                t.AddComponent<OBRORIO_S_Sync>();
                t.AddComponent<OBRORIO_S_Monitor>();
            }, s =>
            {
                CameraRig();
                s.AddComponent<OBRORIO_C_Sync>();
                s.AddComponent<OBRORIO_C_Monitor>();
            });
            OBRORIO_Client.OnUpdate_Monitor = (ref OBRORIO_Data data) => data.SetFloat("Angle", 30f);
            OBRORIO_Server.OnUpdate_Monitor = data => { if (data != null) atTeacher = data; };
            try
            {
                // The teacher picks the student in the class list and watches it.
                state.CurSelectClient = OBRORIO_Server.ServerInfo.Cliens[2];
                state.IsUI_Monitor = true;
                Assert.True(OBRORIO_Server.ServerInfo.IsMonitor);

                Assert.True(RunUntil(() => atTeacher != null));
                Assert.True(OBRORIO_Client.ClientInfo.IsMonitor);
                Assert.Equal(30f, atTeacher.GetFloat("Angle"));
                Assert.Equal("Student 2", atTeacher.GetString(OBRORIO_Protocol.NW_Name));
            }
            finally
            {
                OBRORIO_Client.OnUpdate_Monitor = null;
                OBRORIO_Server.ServerInfo.IsMonitor = false;
                NetSDKManager.destroyNetworkThread();
            }
        }
    }
}
