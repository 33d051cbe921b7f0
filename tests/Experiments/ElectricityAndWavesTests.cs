using System;
using UnityEngine;
using Xunit;

namespace Tests.Experiments
{
    [Collection("Unity")]
    public class ElectricityAndWavesTests
    {
        // phy_zenvano_027, charging by induction: a charge f out of max lights the first
        // ceil(5·f/max) of five markers and hides the rest.
        [Fact]
        public void ChargeMarkersShowTheChargeInFifths()
        {
            phy_zenvano_027 lab = Rig.Controller<phy_zenvano_027>();
            Transform markers = new GameObject("markers").transform;
            for (int i = 0; i < 5; i++) Rig.Child(markers);

            lab.SetZhengFu(markers, 45f, 90f);
            Assert.Equal(new[] { true, true, true, false, false }, Shown(markers));

            lab.SetZhengFu(markers, 0f, 90f);
            Assert.Equal(new bool[5], Shown(markers));

            lab.SetZhengFu(markers, 1f, 90f);
            Assert.Equal(new[] { true, false, false, false, false }, Shown(markers));
        }

        static bool[] Shown(Transform t)
        {
            bool[] shown = new bool[t.childCount];
            for (int i = 0; i < shown.Length; i++) shown[i] = t.GetChild(i).gameObject.activeSelf;
            return shown;
        }

        // phy_zenvano_084, two pulses on a rope: a pulse's height at x is height·cos(π(x-peak)/length)
        // within its base and exactly zero outside.
        [Fact]
        public void PulseHeightIsACosineArchOverItsBase()
        {
            Type waveType = typeof(phy_zenvano_084).GetNestedType("Wave", System.Reflection.BindingFlags.NonPublic);
            object wave = Activator.CreateInstance(waveType);
            Rig.Set(wave, "length", 0.2f);
            Rig.Set(wave, "height", -0.1f);
            Rig.Set(wave, "posX", 1f);

            Assert.Equal(-0.1f, (float)Rig.Call(wave, "Calculate_OffsetY", 1f), 5);
            Assert.Equal(-0.1f * Mathf.Cos(Mathf.PI / 4), (float)Rig.Call(wave, "Calculate_OffsetY", 1.05f), 5);
            Assert.Equal(0f, (float)Rig.Call(wave, "Calculate_OffsetY", 1.11f));
        }

        // phy_zenvano_039, the magnetic field of a current: for a current one way or the other
        // (0 or 180 degrees) every needle turns to it at the fast rate; otherwise each needle
        // goes back to its own resting direction at the slow rate.
        [Fact]
        public void CompassNeedlesFollowTheCurrentOrReturnToRest()
        {
            phy_zenvano_039 lab = Rig.Controller<phy_zenvano_039>();
            lab.enabled = false;
            lab.ciZhen = new GameObject("needles").transform;
            float[] rest = { 10f, 200f };
            foreach (float r in rest)
                Rig.Child(lab.ciZhen).gameObject.AddComponent<phy_zenvano_039_CiZhenMgr>().normalDeg = r;
            float Target(int i) => lab.ciZhen.GetChild(i).GetComponent<phy_zenvano_039_CiZhenMgr>().targetDeg;

            Rig.Call(lab, "SetCiZhen", 180f);
            Assert.Equal(0.1f, phy_zenvano_039_CiZhenMgr.k);
            Assert.Equal(180f, Target(0));
            Assert.Equal(180f, Target(1));

            Rig.Call(lab, "SetCiZhen", 90f);
            Assert.Equal(0.001f, phy_zenvano_039_CiZhenMgr.k);
            Assert.Equal(10f, Target(0));
            Assert.Equal(200f, Target(1));
        }

        // phy_zenvano_042, taking a moving-coil meter apart: zeroing sets the pointer and two
        // parts to their zero pose and keeps it as the pose to reassemble to; the zeroing itself
        // begins 0.2 s later.
        [Fact]
        public void MeterZeroingKeepsTheZeroPoseAndStartsAfterAFifthOfASecond()
        {
            phy_zenvano_042 meter = Rig.Controller<phy_zenvano_042>();
            meter.enabled = false;                    // its Start and Update read the scene
            meter.chaiXieZhiZhen = new GameObject("pointer").transform;
            meter.chaiXieRuanTie = new GameObject("iron").transform;
            meter.chaiXieXianQuan = new GameObject("coil").transform;
            meter.luosidao = new GameObject("screwdriver").transform;
            meter.luosidao.gameObject.SetActive(false);

            meter.OnClickTiaoLingButton();

            Assert.True(Quaternion.Angle(Quaternion.Euler(0, 0, 90), meter.resetZhiZhenLocalRotation) < 0.01f);
            Assert.Equal(meter.chaiXieRuanTie.localRotation, meter.resetRuanTieLocalRotation);
            Assert.True(meter.luosidao.gameObject.activeSelf);
            Assert.False(meter.isTiaoLing);
            UnityEngine.StandIn.Engine.RunFor(0.3f);
            Assert.True(meter.isTiaoLing);
            Assert.False(meter.hadTiaoLing);
        }
    }
}
