using UnityEngine;
using UnityEngine.StandIn;
using Valve.VR;
using Xunit;

namespace Tests.Misc
{
    [Collection("Unity")]
    public class SteamVRRigTests
    {
        [Fact]
        public void WithNoHeadsetTheRigFollowsTheHandModelAndNoButtonIsPressed()
        {
            Engine.Reset();
            UnityEngine.StandIn.Assets.Add("Materials/HandMat_2", new Material(Shader.Find("Standard")));
            var root = new GameObject("VR Rig");
            var hand = new GameObject("Hand");
            hand.transform.SetParent(root.transform, false);
            hand.transform.position = new Vector3(1f, 2f, 3f);
            var rig = new GameObject("Controller");
            rig.transform.SetParent(root.transform, false);
            rig.SetActive(false);
            var ctr = rig.AddComponent<JD_VR_Ctr>();
            ctr.HandModel = hand;
            ctr.Line_Parent = new GameObject("Arc");
            ctr.Tips = new GameObject("Tips");
            new GameObject("View").transform.SetParent(ctr.Tips.transform, false);
            var tipText = new GameObject("Text");
            tipText.AddComponent<TextMesh>();
            tipText.transform.SetParent(ctr.Tips.transform, false);
            ctr.hapticAction = new SteamVR_Action_Boolean();
            ctr.uiInteractAction = new SteamVR_Action_Boolean();
            ctr.touch = new SteamVR_Action_Boolean();
            ctr.menu = new SteamVR_Action_Boolean();
            ctr.touchPos = new SteamVR_Action_Vector2();
            ShowLine.isTriggerPressed = false;
            ShowLine.IsVRUI = false;
            ShowLine.Droping = false;
            ShowLine.UseObj = null;
            try
            {
                rig.SetActive(true);
                Engine.Run(3);

                Assert.Empty(Engine.Exceptions);
                Assert.Equal(hand.transform.position, ShowLine.VRcontroller_pos);
                Assert.Equal(hand.transform.forward, ShowLine.VRcontroller_dir);
                Assert.False(ShowLine.isTriggerPressed);
                Assert.False(ShowLine.TriggerPressedThisFrame);
                // No Vive tracker answers, so the rig was moved once by the pointer offset.
                Assert.Equal(new Vector3(0f, 0f, -0.5f), root.transform.position);
            }
            finally
            {
                UnityEngine.StandIn.Assets.Clear();
            }
        }
    }
}
