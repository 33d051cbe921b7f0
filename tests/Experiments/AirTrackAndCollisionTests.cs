using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Experiments
{
    [Collection("Unity")]
    public class AirTrackAndCollisionTests
    {
        // phy_zenvano_002, the air track: the speed slider maps onto the cart's speed range and
        // the VR slider follows; the time to cover a distance is the larger root of a·t² + b·t + c.
        [Fact]
        public void AirTrackSpeedFollowsTheSliderAndTheTimeIsTheLargerRoot()
        {
            phy_zenvano_002 track = Rig.Controller<phy_zenvano_002>();
            track.minSpeed_HuaKuai = 0.1f;
            track.maxSpeed_HuaKuai = 0.5f;
            track.slider_HuaKuai = Rig.Slider();
            track.slider_HuaKuaiVR = Rig.Slider();

            track.slider_HuaKuai.value = 0.5f;
            track.UI_Speed();

            Assert.Equal(0.3f, Rig.Get<float>(track, "curSpeed_HuaKuai"), 5);
            Assert.Equal(0.5f, track.slider_HuaKuaiVR.value);
            Assert.Equal(1f, (float)Rig.Call(track, "Calculate_Time", 1f, 2f, -3f), 5);
            Assert.Equal(2f, (float)Rig.Call(track, "Calculate_Time", 0.5f, 0f, -2f), 5);
            Assert.Equal(0f, (float)Rig.Call(track, "Calculate_Time", 1f, 0f, 1f));
        }

        // phy_zenvano_100, the collision on the air track: a recorded row holds m1v1 + m2v2 and
        // m1v1² + m2v2² before and after, and v/m summed; with both carts launched and one stopped,
        // the row is taken without the gate timings.
        [Fact]
        public void CollisionRowHoldsMomentumAndEnergySumsAndRefusesMissingTimings()
        {
            phy_zenvano_100 lab = Rig.Controller<phy_zenvano_100>();
            lab.m1Slider = Rig.Slider(); lab.m2Slider = Rig.Slider();
            lab.v1Slider = Rig.Slider(); lab.v2Slider = Rig.Slider();
            lab.panelBody = new GameObject("panelBody").transform;
            for (int row = 0; row < 12; row++)
            {
                Transform r = Rig.Child(lab.panelBody, "row" + row);
                for (int col = 0; col < 5; col++)
                {
                    Transform cell = Rig.Child(Rig.Child(r, "col" + col), "cell");
                    Rig.Child(cell.parent, "label");
                    cell.SetSiblingIndex(0);
                    Rig.Child(cell, "bg");
                    Rig.Child(cell, "text", text: true);
                }
            }
            string Cell(int row, int col) => lab.panelBody.GetChild(row).GetChild(col).GetChild(0).GetChild(1).GetComponent<Text>().text;

            lab.m1Slider.value = 0.2f; lab.m2Slider.value = 0.3f;
            lab.v1Slider.value = 0.5f; lab.v2Slider.value = 0f;
            lab.v1Late = 0.1f; lab.v2Late = 0.2f;
            lab.isRecordT11 = lab.isRecordT12 = lab.isRecordT22 = true;
            lab.OnClickBiaoRecordButton();

            Assert.Equal("0.20", Cell(3, 1));
            Assert.Equal("0.30", Cell(3, 2));
            Assert.Equal("0.50", Cell(5, 1));
            Assert.Equal("0.10", Cell(7, 1));   // 0.2·0.5 + 0.3·0
            Assert.Equal("0.08", Cell(7, 2));   // 0.2·0.1 + 0.3·0.2
            Assert.Equal("0.05", Cell(9, 1));   // 0.2·0.25
            Assert.Equal("2.50", Cell(11, 1));  // 0.5/0.2

            // Both carts launched and one of them stopped by the hit: the row is taken without
            // the full set of gate timings.
            lab.isRecordT11 = lab.isRecordT12 = lab.isRecordT22 = false;
            lab.v2Slider.value = 0.4f;
            lab.v1Late = 0f;
            lab.OnClickBiaoRecordButton();
            Assert.Equal("0.22", Cell(7, 1));   // 0.2·0.5 + 0.3·0.4
            Assert.Equal("0.06", Cell(7, 2));   // 0.3·0.2
        }

        // phy_zenvano_100's slider handlers: a mass slider sets its label, the table's mass cells
        // and its cart's mass and mirrors to its VR twin; a speed slider rounds to two decimals
        // on both sliders.
        [Fact]
        public void CollisionSlidersSetMassesAndRoundSpeeds()
        {
            phy_zenvano_100 lab = Rig.Controller<phy_zenvano_100>();
            lab.enabled = false;
            lab.m1Slider = Rig.Slider(); lab.m2Slider = Rig.Slider(); lab.vrm2Slider = Rig.Slider();
            lab.v1Slider = Rig.Slider(); lab.vrv1Slider = Rig.Slider();
            lab.m2Text = Rig.Text();
            lab.rightMNum = new GameObject("mass").AddComponent<TextMesh>();
            lab.rightRigid = new GameObject("cart").AddComponent<Rigidbody>();
            lab.panelBody = new GameObject("panelBody").transform;
            for (int row = 0; row < 4; row++)
            {
                Transform r = Rig.Child(lab.panelBody);
                for (int col = 0; col < 5; col++)
                {
                    Transform cell = Rig.Child(Rig.Child(r));
                    Rig.Child(cell); Rig.Child(cell, text: true);
                }
            }
            string Cell(int col) => lab.panelBody.GetChild(3).GetChild(col).GetChild(0).GetChild(1).GetComponent<Text>().text;
            lab.m1Slider.value = 0.2f;

            lab.m2Slider.value = 0.3f;
            Rig.Call(lab, "M2SliderChange", 0.3f);
            Assert.Equal(0.3f, lab.rightRigid.mass, 5);
            Assert.Equal(0.3f, lab.vrm2Slider.value, 5);
            Assert.Equal("0.20", Cell(1));
            Assert.Equal("0.30", Cell(2));

            Rig.Call(lab, "V1SliderChange", 0.456f);
            Assert.Equal(0.46f, lab.v1Slider.value, 5);
            Assert.Equal(0.46f, lab.vrv1Slider.value, 5);
        }

        // phy_zenvano_100, the carts parting at the left cart: the right cart leaves moving right
        // and the left cart, short of the left gate, rebounds to the left; v1Late takes the right
        // cart's speed and v2Late the left cart's.
        [Fact]
        public void PartingCartsKeepBothSpeedsAfterTheCollision()
        {
            phy_zenvano_100 lab = Rig.Controller<phy_zenvano_100>();
            lab.enabled = false;
            phy_zenvano_100.instance = lab;
            lab.leftRigid = new GameObject("leftCart").AddComponent<Rigidbody>();
            lab.rightRigid = new GameObject("rightCart").AddComponent<Rigidbody>();
            lab.left = lab.leftRigid.transform;
            lab.right = lab.rightRigid.transform;
            lab.right.position = new Vector3(0.2f, 0, 0);
            lab.leftJiGuang = new GameObject("leftGate").transform;
            lab.leftJiGuang.position = new Vector3(0.5f, 0, 0);
            lab.zheGuangPian = 0.02f;
            lab.isStart = true;
            lab.isFirstCollision = false;
            lab.leftRigid.velocity = new Vector3(-0.2f, 0, 0);
            lab.rightRigid.velocity = new Vector3(0.3f, 0, 0);
            GameObject leftCart = lab.leftRigid.gameObject;
            leftCart.tag = "left";

            lab.rightRigid.gameObject.AddComponent<phy_zenvano_100_LeftCollision>()
                .OnCollisionExit(new Collision { collider = leftCart.AddComponent<BoxCollider>() });

            Assert.Equal(0.3f, lab.v1Late, 5);
            Assert.Equal(-0.2f, lab.v2Late, 5);
        }
    }
}
