using Tests.Experiments;
using UnityEngine;
using Xunit;

namespace Tests.Experiments
{
    [Collection("Unity")]
    public class MotorsAndLampsTests
    {
        // phy_zenvano_053, the turning ring: the slider scales the top speed, both sliders follow,
        // and the speed band picks the ring's share k (up to 120: 0.2, to 240: 0.4, to 360: 0.6).
        [Fact]
        public void RingSpeedIsTheSliderTimesTheTopSpeedAndPicksItsBand()
        {
            phy_zenvano_053 ring = Rig.Controller<phy_zenvano_053>();
            ring.speed = Rig.Slider(); ring.speedVR = Rig.Slider();
            ring.maxRotSpeed = 360;

            ring.speed.value = 0.5f;
            ring.SetSpeed();
            Assert.Equal(180f, ring.curRotSpeed);
            Assert.Equal(0.4f, ring.k);
            Assert.Equal(0.5f, ring.speedVR.value);

            ring.speedVR.value = 0.9f;
            ring.SetSpeedVR();
            Assert.Equal(0.6f, ring.k);
            Assert.Equal(0.9f, ring.speed.value);
        }

        // phy_zenvano_054, the magnet motor: power on sets the target to the top speed, and each
        // frame closes 1% of the gap of the rotor's spin (kept in radians per second).
        [Fact]
        public void MotorSpinsUpByOnePercentOfTheGapAFrame()
        {
            phy_zenvano_054 motor = Rig.Controller<phy_zenvano_054>();
            motor.dianYuan = Rig.Slider(0, 1); motor.dianYuanVR = Rig.Slider(0, 1);
            motor.ciTie = new GameObject("magnet").transform;
            motor.maxSpeed = 360;
            Rigidbody rb = motor.gameObject.AddComponent<Rigidbody>();
            Rig.Set(motor, "rb", rb);

            motor.dianYuan.value = 1;
            motor.SetDianYuan();
            Rig.Call(motor, "CheckState");

            Assert.Equal(3.6f * Mathf.Deg2Rad, rb.angularVelocity.y, 5);
            Assert.Equal(1f, motor.dianYuanVR.value);
        }

        // phy_zenvano_057, the lamp on direct or alternating current: the lamp's target brightness
        // from the supply, the first switch, the second switch and the current type; it eases to it.
        [Fact]
        public void LampTargetFollowsSupplySwitchesAndCurrentType()
        {
            phy_zenvano_057 lamp = Rig.Controller<phy_zenvano_057>();
            lamp.dengPao = new GameObject("lamp").transform;
            Rig.Child(lamp.dengPao); Rig.Child(lamp.dengPao);
            Light light = lamp.dengPao.gameObject.AddComponent<Light>();
            light.intensity = 0;
            Rig.Set(lamp, "lightDengPao", light);
            lamp.intensityZhiLiu = 3; lamp.intensityJiaoLiu = 1.5f;
            lamp.lerpLightSlow = 0.1f; lamp.lerpLightQuick = 0.5f;
            lamp.step = phy_zenvano_057.Step.step5;
            lamp.doesDianYuan = true; lamp.doesTongDian = true;

            lamp.isZhiLiu = true; lamp.doesDuanLu = false;
            Rig.Call(lamp, "CheckState");
            Assert.Equal(2f, Rig.Get<float>(lamp, "tarIntensity"));
            Rig.Call(lamp, "CheckLightIntensity");
            Assert.Equal(0.2f, light.intensity, 5);
            Assert.True(lamp.dengPao.GetChild(0).gameObject.activeSelf);

            lamp.doesDuanLu = true;
            Rig.Call(lamp, "CheckState");
            Assert.Equal(3f, Rig.Get<float>(lamp, "tarIntensity"));

            lamp.isZhiLiu = false; lamp.doesDuanLu = false;
            Rig.Call(lamp, "CheckState");
            Assert.Equal(1.5f, Rig.Get<float>(lamp, "tarIntensity"));

            lamp.doesTongDian = false;
            Rig.Call(lamp, "CheckState");
            Assert.Equal(0f, Rig.Get<float>(lamp, "tarIntensity"));
            Assert.False(lamp.dengPao.GetChild(1).gameObject.activeSelf);
        }
            // phy_zenvano_058, the lamp behind a capacitor: with the bypass switch open, direct
        // current lights nothing and alternating current lights it dimly; closed, it is bright.
        [Fact]
        public void CapacitorPassesOnlyAlternatingCurrentToTheLamp()
        {
            phy_zenvano_058 lamp = Rig.Controller<phy_zenvano_058>();
            lamp.dengPao = new GameObject("lamp").transform;
            Rig.Child(lamp.dengPao); Rig.Child(lamp.dengPao);
            lamp.step = phy_zenvano_058.Step.step5;
            lamp.doesDianYuan = true; lamp.doesTongDian = true;

            lamp.isZhiLiu = true; lamp.doesDuanLu = false;
            Rig.Call(lamp, "CheckState");
            Assert.Equal(0f, Rig.Get<float>(lamp, "tarIntensity"));
            Assert.False(lamp.dengPao.GetChild(0).gameObject.activeSelf);

            lamp.isZhiLiu = false;
            Rig.Call(lamp, "CheckState");
            Assert.Equal(lamp.intensityAn, Rig.Get<float>(lamp, "tarIntensity"));
            Assert.True(lamp.dengPao.GetChild(0).gameObject.activeSelf);

            lamp.doesDuanLu = true;
            Rig.Call(lamp, "CheckState");
            Assert.Equal(lamp.intensityLiang, Rig.Get<float>(lamp, "tarIntensity"));
        }
    }
}
