using Tests.Experiments;
using UnityEngine;
using Xunit;

namespace Tests.Experiments
{
    [Collection("Unity")]
    public class HeatAndMatterTests
    {
        // phy_zenvano_063, Brownian motion under the microscope: the temperature slider's low
        // setting halves how far and how much the particles jitter, the high one gives the full
        // amount; both sliders follow.
        [Fact]
        public void ColdWaterHalvesTheParticlesJitter()
        {
            float length = phy_zenvano_063_Ball.offsetLength, rot = phy_zenvano_063_Ball.offsetRot;
            phy_zenvano_063 scope = Rig.Controller<phy_zenvano_063>();
            scope.slider_WenDu = Rig.Slider(0, 1); scope.slider_WenDuVR = Rig.Slider(0, 1);
            scope.offsetLength = 3; scope.offsetRot = 120;
            try
            {
                scope.slider_WenDu.value = 0;
                scope.UI_ChooseWenDu();
                Assert.Equal(1.5f, phy_zenvano_063_Ball.offsetLength);
                Assert.Equal(60f, phy_zenvano_063_Ball.offsetRot);

                scope.slider_WenDuVR.value = 1;
                scope.UI_ChooseWenDuVR();
                Assert.Equal(3f, phy_zenvano_063_Ball.offsetLength);
                Assert.Equal(1f, scope.slider_WenDu.value);
            }
            finally
            {
                phy_zenvano_063_Ball.offsetLength = length;
                phy_zenvano_063_Ball.offsetRot = rot;
            }
        }

        // phy_zenvano_074: once the stopper is home, the flask rocks in 2 degree steps for a
        // second, then stands upright again with the stopper back on it and the gas shown.
        [Fact]
        public void TheFlaskRocksForASecondOnceTheStopperIsHome()
        {
            phy_zenvano_074 lab = Rig.Controller<phy_zenvano_074>();
            lab.enabled = false;
            Lab3D.mouseState = 0;
            lab.DaQiObj = new GameObject("bulb");
            lab.Dummy004Parent = new GameObject("dropper");
            lab.CP001 = new GameObject("stopper");
            lab.CP001.transform.position = new Vector3(0, 0.5f, 0);
            lab.PingSaiMoveEndPos = new GameObject("end").transform;
            lab.PingSai = new GameObject("plug");
            lab.ShakeSLPObj = new GameObject("flask");
            lab.ShakeSLPObj.transform.localEulerAngles = new Vector3(0, 0, 180);
            lab.Water = new GameObject("water");
            lab.Object002Water = new GameObject("gas");
            lab.Object002Water.SetActive(false);
            UnityEngine.StandIn.Engine.Run(1);            // frames of 1/60 s

            lab.ShakeSLPMethord();
            lab.FixedUpdate();
            Assert.Equal(178f, lab.ShakeSLPObj.transform.localEulerAngles.z, 3);
            Assert.Same(lab.ShakeSLPObj.transform, lab.PingSai.transform.parent);

            for (int i = 0; i < 61; i++) lab.FixedUpdate();
            Assert.Equal(180f, lab.ShakeSLPObj.transform.localEulerAngles.z, 3);
            Assert.Same(lab.CP001.transform, lab.PingSai.transform.parent);
            Assert.True(lab.Object002Water.activeSelf);
        }
    }
}
