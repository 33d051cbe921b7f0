// The remote click: a watched student's headset click (C_Input) rides its next monitor update to
// the teacher, whose S_Monitor hands it to S_Input, which replays it on the teacher's reticle.
// And the reticle (OBRORIO_VRVisualfocus) hearing the click of the scene's VR input.
// And the head turn that the right mouse button simulates (OBRORIO_VRRotationSimulate).
using System.Reflection;
using Assets.NetService;
using OBRORIO;
using OBRORIO.NetWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using Xunit;
using static Tests.Network.ClassroomRig;

namespace Tests.Network
{
    [Collection("Unity")]
    public class RemoteClickTests
    {
        /// <summary>
        /// The interaction layer as a scene holds it, in the given role: the manager's start done,
        /// OBRORIO_Col with the scene's VR input on the "OBRORIO" object of the tagged rig, its
        /// input module's ray on the rig, and the reticle with its three visuals under the main camera.
        /// </summary>
        static OBRORIO_VRVisualfocus InteractionLayer(OBRORIO_Utility.UserType role)
        {
            OBRORIO_Utility.L_UseType = role;
            // The layer's lookups are cached in statics that an earlier test's objects outlive.
            foreach (var cache in new[] { (typeof(OBRORIO_OBRORIO), "L_mainCamera"), (typeof(OBRORIO_OBRORIO), "_camera"),
                (typeof(OBRORIO_Col), "ins"), (typeof(OBRORIO_Manager), "ins") })
                cache.Item1.GetField(cache.Item2, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            new GameObject("Manager").AddComponent<OBRORIO_Manager>();
            OBRORIO_Manager.OnInit();
            var rig = new GameObject("Rig") { tag = OBRORIO_ID.Tag_OBRORIO };
            Add<OBRORIO_Col>(rig, "OBRORIO").gameObject.AddComponent<OBRORIO_VRInput>();
            Add<OBRORIO.UI.OBRORIO_VRInputModule>(rig, "OBRORIO/VRCam").CurrentRaycastResult = new RaycastResult { gameObject = rig };
            GameObject reticle = At(DA_CameraManager.currentCamera, "VRVisualFcous");
            foreach (string visual in new[] { "L01_Normal", "L02_Selection", "Animation" }) Add<OBRORIO_AnimatonEvent>(reticle, visual);
            return reticle.AddComponent<OBRORIO_VRVisualfocus>();
        }

        [Fact]
        public void ReticleShowsTheClickOfTheScenesVRInput()
        {
            Reset();
            CameraRig();
            OBRORIO_VRVisualfocus focus = InteractionLayer(OBRORIO_Utility.UserType.Client);
            Engine.Frame();

            OBRORIO_Col.VRInput.OnClick.Invoke();
            Assert.Equal(OBRORIO_VRVisualfocus.StateType.Click, focus.CurrentState);
        }

        [Fact]
        public void InitCalledFromAnEndCallbackRunsOnlyTheNewCallback()
        {
            Reset();
            // A run that an earlier test's rigless scene broke off is left marked as running.
            typeof(OBRORIO_Init).GetField("IsRunInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            typeof(OBRORIO_Init).GetField("OnEnd", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            var rig = new GameObject("Rig") { tag = OBRORIO_ID.Tag_OBRORIO };
            var cameras = rig.AddComponent<DA_CameraManager>();
            cameras.vrmain = At(rig, "VRMain");
            cameras.leftCamera = Add<Camera>(cameras.vrmain, "Left");
            cameras.rightCamera = Add<Camera>(cameras.vrmain, "Right");
            typeof(OBRORIO_Manager).GetField("ins", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            new GameObject("Manager").AddComponent<OBRORIO_Manager>();
            int first = 0, second = 0;
            OBRORIO_Init.Init(() => { if (++first == 1) OBRORIO_Init.Init(() => second++); });
            Assert.Equal(1, first);
            Assert.Equal(1, second);
        }

        [Fact]
        public void HoldingTheRightButtonKeepsTheCamerasPitchWithinItsLimits()
        {
            Reset();
            CameraRig();
            OBRORIO_Utility.L_DeviceType = OBRORIO_Utility.DeviceType.DT_PC;
            Transform camera = DA_CameraManager.currentCamera.transform;
            camera.localEulerAngles = new Vector3(30f, 45f, 0f);
            new GameObject("Col").AddComponent<OBRORIO_VRRotationSimulate>();
            Engine.Frame();

            InputDevice.Press(KeyCode.Mouse1);
            Engine.Frame();
            Assert.Equal(30f, camera.localEulerAngles.x, 3);
        }

        [Fact]
        public void TurningTheSimulatedHeadOffAndOnAgainKeepsTheDevice()
        {
            Reset();
            OBRORIO_Utility.L_DeviceType = OBRORIO_Utility.DeviceType.DT_PC;
            var simulate = new GameObject("Col").AddComponent<OBRORIO_VRRotationSimulate>();
            simulate.Interactable = false;
            Assert.Equal(OBRORIO_Utility.DeviceType.DT_NONE, OBRORIO_Utility.L_DeviceType);
            simulate.Interactable = true;
            Assert.Equal(OBRORIO_Utility.DeviceType.DT_PC, OBRORIO_Utility.L_DeviceType);
        }

        [Fact]
        public void StudentsClickReachesTheTeachersInputInOneUpdate()
        {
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
                // Every axis of the pose, as the teacher (its axis flags off) takes every one.
                foreach (FieldInfo axis in typeof(OBRORIO_C_Monitor).GetFields()) if (axis.Name.StartsWith("MDefaultSet_")) axis.SetValue(monitor, true);
                s.AddComponent<OBRORIO_C_Input>();
            });
            // From here on the teacher's side runs, in player mode, the role whose reticle shows a
            // watched student's click (a selected object under its ray).
            OBRORIO_VRVisualfocus focus = InteractionLayer(OBRORIO_Utility.UserType.PlayerMode);
            try
            {
                state.CurSelectClient = OBRORIO_Server.ServerInfo.Cliens[2];
                state.IsUI_Monitor = true;
                Assert.True(RunUntil(() => OBRORIO_Client.ClientInfo.IsMonitor && OBRORIO_Server.ServerInfo.IsMonitor));

                DA_CameraManager.Inl.ConfirmClick();
                Assert.True(RunUntil(() => focus.CurrentState == OBRORIO_VRVisualfocus.StateType.Click));
                // The click came in one update only: the reticle, set back, stays so.
                focus.CurrentState = OBRORIO_VRVisualfocus.StateType.Normal;
                RunUntil(() => false, 300);
                Assert.Equal(OBRORIO_VRVisualfocus.StateType.Normal, focus.CurrentState);
            }
            finally
            {
                OBRORIO_Server.ServerInfo.IsMonitor = false;
                NetSDKManager.destroyNetworkThread();
            }
        }
    }
}
