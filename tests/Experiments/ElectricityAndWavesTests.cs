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
    }
}
