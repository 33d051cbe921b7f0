// The remote click: a watched student's headset click (C_Input) rides its next monitor update to
// the teacher, whose S_Monitor hands it to S_Input, which replays it on the teacher's reticle.
using System.Collections.Generic;
using System.Reflection;
using Assets.NetService;
using OBRORIO;
using OBRORIO.NetWork;
using UnityEngine;
using Xunit;
using static Tests.Network.ClassroomRig;

namespace Tests.Network
{
    [Collection("Unity")]
    public class RemoteClickTests
    {
        [Fact]
        public void StudentsClickReachesTheTeachersInputInOneUpdate()
        {
            var inputs = new List<int>();
            OBRORIO.UI.OBRORIO_UIState state = LogIn(t =>
            {
                t.AddComponent<OBRORIO_S_Sync>();
                t.AddComponent<OBRORIO_S_Monitor>().IsOpenDefaultSync = true;
                t.AddComponent<OBRORIO_S_Input>();
            }, s =>
            {
                CameraRig();
                s.AddComponent<OBRORIO_C_Sync>();
                OBRORIO_C_Monitor monitor = s.AddComponent<OBRORIO_C_Monitor>();
                monitor.IsOpenDefaultSync = true;
                monitor.MDefaultSet_GearVRMainRY = true;
                s.AddComponent<OBRORIO_C_Input>();
            });
            // From here on the teacher's side runs, in the teacher's role. Its interaction layer as
            // its scene holds it: the manager's start done, OBRORIO_Col on the "OBRORIO" object of the
            // tagged rig, the reticle under the main camera.
            OBRORIO_Utility.L_UseType = OBRORIO_Utility.UserType.Server;
            // The layer's lookups are cached in statics that an earlier test's objects outlive.
            foreach (var cache in new[] { (typeof(OBRORIO_OBRORIO), "L_mainCamera"), (typeof(OBRORIO_OBRORIO), "_camera"),
                (typeof(OBRORIO_Col), "ins"), (typeof(OBRORIO_Manager), "ins") })
                cache.Item1.GetField(cache.Item2, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            new GameObject("Manager").AddComponent<OBRORIO_Manager>();
            OBRORIO_Manager.OnInit();
            var rig = new GameObject("Rig") { tag = OBRORIO_ID.Tag_OBRORIO };
            Add<OBRORIO_Col>(rig, "OBRORIO");
            Add<OBRORIO_VRVisualfocus>(DA_CameraManager.currentCamera, "VRVisualFcous");
            OBRORIO_Server.OnUpdate_Monitor = data =>
            {
                if (data != null && data.CheckData(OBRORIO_Protocol.NW_Input)) inputs.Add(data.GetInt(OBRORIO_Protocol.NW_Input));
            };
            try
            {
                state.CurSelectClient = OBRORIO_Server.ServerInfo.Cliens[2];
                state.IsUI_Monitor = true;
                Assert.True(RunUntil(() => OBRORIO_Client.ClientInfo.IsMonitor && inputs.Count > 0));

                DA_CameraManager.Inl.ConfirmClick();
                Assert.True(RunUntil(() => inputs.Contains((int)InputEventType.OnClick)));
                int count = inputs.Count;
                Assert.True(RunUntil(() => inputs.Count > count + 2));
                Assert.Single(inputs, (int)InputEventType.OnClick);
            }
            finally
            {
                OBRORIO_Server.OnUpdate_Monitor = null;
                OBRORIO_Server.ServerInfo.IsMonitor = false;
                NetSDKManager.destroyNetworkThread();
            }
        }
    }
}
