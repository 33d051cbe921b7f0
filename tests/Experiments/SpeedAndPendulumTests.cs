using Tests.Experiments;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Experiments
{
    [Collection("Unity")]
    public class SpeedAndPendulumTests
    {
        // phy_zenvano_055, the magnet falling through tubes: the play-speed slider sets the game's
        // time scale each frame and its label shows the speed; both sliders follow.
        [Fact]
        public void PlaySpeedSliderShowsItsSpeedAndScalesTime()
        {
            phy_zenvano_055 tubes = Rig.Controller<phy_zenvano_055>();
            tubes.startSlider = Rig.Slider(); tubes.vrstartSlider = Rig.Slider();
            tubes.startSliderText = Rig.Text(); tubes.vrstartSliderText = Rig.Text();
            Lab3D.languagesDic["text_play_speed"] = "speed";

            Rig.Call(tubes, "StartSliderChange", 0.5f);

            Assert.Equal(0.5f, tubes.vrstartSlider.value);
            Assert.Equal("speed：×" + 0.5f.ToString("0.00"), tubes.startSliderText.text);
            Assert.Equal(tubes.startSliderText.text, tubes.vrstartSliderText.text);
        }

        // phy_zenvano_073, the fire syringe: the play-speed slider 0..1 maps onto a time scale of
        // 0.2..1, and both sliders and labels show it.
        [Fact]
        public void PlaySpeedSliderMapsOntoAFifthToFullTime()
        {
            phy_zenvano_073 syringe = Rig.Controller<phy_zenvano_073>();
            syringe.slider_PlaySpeed = Rig.Slider(); syringe.slider_PlaySpeedVR = Rig.Slider();
            Rig.Child(syringe.slider_PlaySpeed.transform, "label", true);
            Rig.Child(syringe.slider_PlaySpeedVR.transform, "label", true);
            Lab3D.languagesDic["playSpeed"] = "speed";

            syringe.slider_PlaySpeed.value = 0.5f;
            syringe.SetTimeScale();

            Assert.Equal(0.6f, Time.timeScale, 5);
            Assert.Equal(0.5f, syringe.slider_PlaySpeedVR.value, 5);
            Assert.Equal(string.Format("speed：（{0}）", 0.6f), syringe.slider_PlaySpeedVR.transform.GetChild(0).GetComponent<Text>().text);
            Time.timeScale = 1;
        }

        // phy_zenvano_078, two pendulums: the mass slider sizes the bob (0.02 a unit) and keeps
        // its string's length; the length slider hangs the bob at 25 * length / mass and half the
        // length below its pivot.
        [Fact]
        public void PendulumBobSizeAndHangingFollowTheMassAndLengthSliders()
        {
            phy_zenvano_078 pend = Rig.Controller<phy_zenvano_078>();
            Transform hinge = new GameObject("hinge").transform;
            HingeJoint joint = hinge.gameObject.AddComponent<HingeJoint>();
            Transform arm = Rig.Child(hinge, "arm");
            pend.ballIn = Rig.Child(arm, "bob");
            pend.ballIn.gameObject.AddComponent<Rigidbody>();
            Transform rope = Rig.Child(pend.ballIn, "string");
            pend.ballOut = new GameObject("bob2").transform;
            pend.ballOut.gameObject.AddComponent<Rigidbody>();
            pend.mSlider = Rig.Slider(0.5f, 5); pend.vrmSlider = Rig.Slider(0.5f, 5);
            pend.lSlider = Rig.Slider(0, 2); pend.vrlSlider = Rig.Slider(0, 2);

            pend.lSlider.value = 0.4f;
            pend.mSlider.value = 2;
            Rig.Call(pend, "MSliderChange", 2f);
            Assert.Equal(0.04f, pend.ballIn.localScale.x, 5);
            Assert.Equal(0.2f, rope.localScale.y, 5);
            Assert.Equal(2f, pend.vrmSlider.value);

            Rig.Call(pend, "LSliderChange", 0.4f);
            Assert.Equal(5f, joint.connectedAnchor.y, 4);
            Assert.Equal(0.2f, pend.ballIn.localPosition.z, 5);
            Assert.Equal(0.2f, rope.localScale.y, 5);
            Assert.False(pend.ballOut.GetComponent<Rigidbody>().useGravity);
        }
            // phy_zenvano_098, balls on the adjustable track: the play slider is the time scale and
        // its label shows it; both sliders follow.
        [Fact]
        public void PlaySliderIsTheTimeScale()
        {
            phy_zenvano_098 track = Rig.Controller<phy_zenvano_098>();
            track.playSlider = Rig.Slider(); track.vrplaySlider = Rig.Slider();
            track.playSliderText = Rig.Text(); track.vrplaySliderText = Rig.Text();
            Lab3D.languagesDic["100013"] = "play";
            try
            {
                Rig.Call(track, "VRPlayerChange", 0.25f);
                Assert.Equal(0.25f, Time.timeScale);
                Assert.Equal(0.25f, track.playSlider.value);
                Assert.Equal(string.Format("play可调滑轮={0}", 0.25f), track.vrplaySliderText.text);
            }
            finally { Time.timeScale = 1; }
        }

        // phy_zenvano_098's start, the size slider at half, the left ball pulled aside and the
        // right ball hanging at rest: the left ball is the one let go, and its height over the
        // track's bottom gives the top speed.
        [Fact]
        public void StartLetsGoThePulledBallNotTheOneAtRest()
        {
            phy_zenvano_098 track = Rig.Controller<phy_zenvano_098>();
            track.enabled = false;
            track.mSlider = Rig.Slider();
            track.mSlider.value = 0.5f;
            track.ballIn = new GameObject("right").AddComponent<Rigidbody>().transform;
            track.ballOut = new GameObject("left").AddComponent<Rigidbody>().transform;
            track.ballIn.position = new Vector3(0.01f * (0.5f + 0.5f / 2), 0.3318f, 0);
            track.ballOut.position = new Vector3(-0.05f, 0.3818f, 0);
            track.startButtonText = Rig.Text(); track.vrstartButtonText = Rig.Text();
            Lab3D.languagesDic["100009"] = "pause";

            track.OnClickStartButton();

            Assert.False(track.isDropRight);
            Assert.Equal(0.05f, track.dropH, 4);
            Assert.Equal(Mathf.Sqrt(2 * 9.81f * 0.05f), track.maxV, 4);
        }
    }
}
