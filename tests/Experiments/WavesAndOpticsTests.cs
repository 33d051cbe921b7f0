using Tests.Experiments;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Experiments
{
    [Collection("Unity")]
    public class WavesAndOpticsTests
    {
        // phy_zenvano_082, the rope pulse: a cosine bump, full height at its crest, half height a
        // third of its length away, zero past two thirds; a downward stroke (negative length)
        // adds nothing; the inverse gives the distance from the crest for an offset.
        [Fact]
        public void RopePulseIsACosineBump()
        {
            var wave = new phy_zenvano_082.Wave { length = 0.3f, height = 0.1f, posX = 1f };

            Assert.Equal(0.1f, wave.Calculate_OffsetY(1f), 5);
            Assert.Equal(0.1f * Mathf.Cos(0.05f / 0.3f * Mathf.PI), wave.Calculate_OffsetY(1.05f), 5);
            Assert.Equal(0f, wave.Calculate_OffsetY(1.25f));
            Assert.Equal(0.05f, wave.Calculate_OffsetX(wave.Calculate_OffsetY(1.05f)), 4);

            wave.length = -0.3f;
            Assert.Equal(0f, wave.Calculate_OffsetY(1f));
        }

        // phy_zenvano_083, the wave past an obstruction: one distance a degree from 30 to 150 to a
        // line 20 away (20 / sin deg), and the chosen degrees become indexes into them.
        [Fact]
        public void ObstructionHoldsTheDistanceOfEachDegree()
        {
            var obs = new phy_zenvano_083.Obstruction(20, 30, 150);

            Assert.Equal(121, obs.dis.Length);
            Assert.Equal(20f, obs.dis[90 - 30]);
            Assert.Equal(20f / Mathf.Sin(60 * Mathf.Deg2Rad), obs.dis[60 - 30], 4);
            Assert.Equal(obs.dis[60 - 30], obs.dis[120 - 30], 4);

            obs.SetCurDeg(83, 97);
            Assert.Equal(53, obs.minIndex);
            Assert.Equal(67, obs.maxIndex);
            obs.SetCurDeg(97, 83);
            Assert.Equal(53, obs.minIndex);
        }

        // phy_zenvano_091, the double slit: the holder's z band picks the slit spacing d (0.1,
        // 0.2, 0.25, else none), and the fringe spacing is ChangeDis * L * 0.65 / d / 2.5 for a
        // screen L away.
        [Fact]
        public void FringeSpacingGrowsWithTheScreenDistanceAndShrinksWithTheSlitSpacing()
        {
            phy_zenvano_091 slits = Rig.Controller<phy_zenvano_091>();
            slits.MoveObj = new GameObject("holder");
            slits.GuangPing = new GameObject("screen");
            GameObject frame = new GameObject("frame");
            Rig.Set(slits, "ShuangFengKuang", frame);
            Rig.Set(slits, "ChangeDis", 1f);
            slits.GuangPing.transform.position = new Vector3(0.7f, 0, 0);
            frame.transform.position = new Vector3(0.2f, 0, 0);

            slits.MoveObj.transform.localPosition = new Vector3(0, 0, 0.003f);
            slits.Return_d_Value();
            Assert.Equal(0.1f, slits.d);
            Assert.Equal(1.3f, slits.ReturnDis(), 4);

            slits.MoveObj.transform.localPosition = new Vector3(0, 0, -0.017f);
            slits.Return_d_Value();
            Assert.Equal(0.52f, slits.ReturnDis(), 4);

            slits.MoveObj.transform.localPosition = new Vector3(0, 0, -0.01f);
            slits.Return_d_Value();
            Assert.Equal(1f, slits.d);
        }

        // phy_zenvano_093, two polarizers: each slider turns its sheet about x, and the angle
        // between the sheets is folded into 0..90.
        [Fact]
        public void PolarizerAngleIsTheSliderDifferenceFoldedToNinety()
        {
            phy_zenvano_093 pol = Rig.Controller<phy_zenvano_093>();
            pol.PianZhenPian001 = new GameObject("sheet1");
            pol.PianZhenPian002 = new GameObject("sheet2");
            Slider s1 = Rig.Slider(0, 360), s2 = Rig.Slider(0, 360);
            Rig.Set(pol, "Slider001", s1);
            Rig.Set(pol, "Slider002", s2);

            s1.value = 10; s2.value = 40;
            pol.Slider001ValueChange(); pol.Slider002ValueChange();
            Rig.Call(pol, "DoAngle");
            Assert.Equal(30f, Rig.Get<float>(pol, "Angle"), 3);

            s2.value = 140;
            pol.Slider002ValueChange();
            Rig.Call(pol, "DoAngle");
            Assert.Equal(50f, Rig.Get<float>(pol, "Angle"), 3);
        }
            // phy_zenvano_096, white light through a prism: 26 strips along -z, one gap apart, whose
        // colours start red and change one channel at a time in fifths (green up, red down, blue
        // up, green down, red up).
        [Fact]
        public void SpectrumStripsChangeOneChannelAtATime()
        {
            phy_zenvano_096 prism = Rig.Controller<phy_zenvano_096>();
            prism.CubePerfab = new GameObject("strip");
            prism.CubePerfab.AddComponent<MeshRenderer>();
            prism.CubeParent = new GameObject("spectrum");
            prism.ListCube = new System.Collections.Generic.List<GameObject>();
            Rig.Set(prism, "CubePosZ", -0.1f);
            Rig.Set(prism, "DelePerTime", 0.002f);

            Rig.Call(prism, "CreateCube");

            Assert.Equal(26, prism.ListCube.Count);
            Color Strip(int i) => prism.ListCube[i].GetComponent<Renderer>().material.color;
            Assert.Equal(new Color(1, 1, 0, 0), Strip(5));
            Assert.Equal(new Color(0.8f, 1, 0, 0), Strip(6));
            Assert.Equal(new Color(0, 1, 1, 0), Strip(15));
            Assert.Equal(new Color(0, 0, 1, 0), Strip(20));
            Assert.Equal(new Color(1, 0, 1, 0), Strip(25));
            Assert.Equal(-0.1f - 25 * 0.002f, prism.ListCube[25].transform.position.z, 5);
        }
            // phy_zenvano_085, ring waves from two sources: a front of wave number 2π/length whose
        // height at x is height * sin((pos - x) k), present only within one length behind its
        // front, and gone once its tail is 100 out.
        [Fact]
        public void RingWaveFrontIsOneSineLengthBehindItsFront()
        {
            var wave = new phy_zenvano_085.Wave();
            wave.Init(4, 0.5f);
            wave.pos = 1;

            Assert.Equal(0.5f, wave.Calculate_Height(0), 5);
            Assert.Equal(-0.5f, wave.Calculate_Height(-2), 5);
            Assert.True(wave.DoesNear(0.5f));
            Assert.False(wave.DoesNear(2));
            Assert.False(wave.DoesDisappear());
            wave.pos = 104;
            Assert.True(wave.DoesDisappear());
        }

        // phy_zenvano_086, the Doppler buzzer: a listener closing on the buzzer at 34 (1 a second
        // times moveSpeed 34) hears (340 + 34) / 340 = 1.1 times the pitch, in VR as on desktop.
        [Fact]
        public void VRListenerClosingOnTheBuzzerHearsAHigherPitch()
        {
            phy_zenvano_086 lab = Rig.Controller<phy_zenvano_086>();
            lab.enabled = false;
            UnityEngine.StandIn.Engine.Run(1);
            lab.startSlider = Rig.Slider(); lab.vrstartSlider = Rig.Slider();
            lab.startSlider.value = 1; lab.vrstartSlider.value = 1;
            lab.audio = lab.gameObject.AddComponent<AudioSource>();
            lab.fengMingQi = new GameObject("buzzer").transform;
            lab.fengMingQi.position = new Vector3(0, 0, 1);
            Transform head = new GameObject("head").transform;
            head.position = new Vector3(0, 0, 0.02f);
            Rig.Set(lab, "cameraMain", head);
            Rig.Set(lab, "oldSourcePos", lab.fengMingQi.position);
            lab.v = 340;
            lab.moveSpeed = 34;
            CameraMain_S.IsChange = true;

            Rig.Call(lab, "FixedUpdate");
            CameraMain_S.IsChange = false;

            Assert.Equal(1.1f, lab.audio.pitch, 4);
        }
    }
}
