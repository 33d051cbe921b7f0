using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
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

        // phy_zenvano_037, force on a current in a magnetic field: the wire's small-range target is
        // the sphere of the raised terminal (one raised above y 0.1).
        [Fact]
        public void WiresSmallRangeTargetIsTheRaisedTerminalsSphere()
        {
            phy_zenvano_037 lab = Rig.Controller<phy_zenvano_037>();
            lab.gameObject.AddComponent<Instance037>();
            lab.CT_Left = new GameObject("left");
            lab.CT_Mid = new GameObject("mid");
            lab.CT_Right = new GameObject("right");
            DaoXianObjColliderCtrl wire = new GameObject("wire").AddComponent<DaoXianObjColliderCtrl>();
            string[] spheres = { "LeftSphereZ", "MidSphereZ", "RightSphereZ" };
            GameObject[] terminals = { lab.CT_Left, lab.CT_Mid, lab.CT_Right };
            for (int k = 0; k < 3; k++)
                Rig.Set(wire, spheres[k], new GameObject(spheres[k]));

            for (int k = 0; k < 3; k++)
            {
                terminals[k].transform.position = new Vector3(0f, 0.2f, 0f);
                Rig.Call(wire, "WorkMostSmallX");
                Assert.Equal(spheres[k], wire.MostSmallZ.name);
                terminals[k].transform.position = Vector3.zero;
            }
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

        // phy_zenvano_042, the galvanometer: a fast downward drag of the magnet swings the pointer
        // to 90 - 120 = -30 degrees (read back as 330) and holds it there; let go, it heads back to
        // 90 the short way, through 0, not round the bottom of the dial.
        [Fact]
        public void FastDragHoldsThePointerPastZeroAndReleaseTurnsItBackThroughZero()
        {
            phy_zenvano_042 meter = Rig.Controller<phy_zenvano_042>();
            meter.enabled = false;                    // its Start reads the scene
            foreach (FieldInfo f in typeof(phy_zenvano_042).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.FieldType == typeof(Transform) && f.GetValue(meter) == null)
                    f.SetValue(meter, new GameObject(f.Name).transform);
            Rig.Get<Transform>(meter, "vrcanvas").gameObject.AddComponent<WorldCanvasRaycast>();
            meter.anim = meter.gameObject.AddComponent<Animator>();
            meter.hadTiaoLing = true;
            meter.buZhouNum = 2;
            meter.maxSpeed = 5f; meter.pianZhuanMax = 120f; meter.lerpSpeed = 10f;
            meter.rotation.localEulerAngles = new Vector3(0, 0, 90);
            meter.ciTie.position = new Vector3(0, 10, 0);
            meter.oldPosY = 10;
            UnityEngine.StandIn.Engine.Frame();       // a frame's deltaTime, 0.02 s
            meter.ciTie.gameObject.layer = 8;         // held
            Lab3D.mouseState = 1;
            for (int i = 0; i < 40; i++)
            {
                meter.ciTie.position -= new Vector3(0, 0.1f, 0);   // 5 units a second down
                Rig.Call(meter, "Update");
            }
            Assert.Equal(0f, Mathf.DeltaAngle(meter.rotation.localEulerAngles.z, -30f), 1);

            Lab3D.mouseState = 0;
            Rig.Call(meter, "Update");
            float z = meter.rotation.localEulerAngles.z;
            Assert.True(z > 330f || z < 90f, "pointer at " + z);
        }

        // phy_zenvano_048, the wire between the magnet's poles: one position slider is off centre
        // at a time. Moving the left-right one recentres the forward-back one and keeps its own
        // value on both canvases, the wire tilted 90 + (0.5 - value)·8 degrees; so do the
        // forward-back and up-down ones, the coil at 0.265 + 0.05·value.
        [Fact]
        public void EachPositionSliderKeepsItsValueAsTheOtherSlidersRecentre()
        {
            phy_zenvano_048 lab = Rig.Controller<phy_zenvano_048>();
            lab.enabled = false;                      // its Start reads the scene
            string[] sliders = { "leftRightSlider", "vrleftRightSlider", "forwardBackSlider", "vrforwardBackSlider", "upDownSlider", "vrupDownSlider" };
            string[] handlers = { "LeftRightSliderChange", "VRLeftRightSliderChange", "ForwardBackSliderChange", "VRForwardBackSliderChange", "UpDownSliderChange", "VRUpDownSliderChange" };
            for (int i = 0; i < 6; i++)
            {
                Slider s = Rig.Slider();
                s.value = 0.5f;
                Rig.Set(lab, sliders[i], s);
                MethodInfo m = typeof(phy_zenvano_048).GetMethod(handlers[i], BindingFlags.Instance | BindingFlags.NonPublic);
                s.onValueChanged.AddListener((UnityEngine.Events.UnityAction<float>)Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction<float>), lab, m));
            }
            lab.line = new GameObject("wire").transform;
            Rig.Child(lab.line); Rig.Child(lab.line);
            lab.circle = new GameObject("coil").transform;
            lab.ciTieC = new GameObject("magnet").transform;
            lab.forwardBackSlider.value = 0.7f;

            lab.leftRightSlider.value = 0.2f;

            Assert.Equal(0.2f, lab.leftRightSlider.value);
            Assert.Equal(0.2f, lab.vrleftRightSlider.value);
            Assert.Equal(0.5f, lab.forwardBackSlider.value);
            Assert.Equal(0.5f, lab.vrforwardBackSlider.value);
            Assert.True(Quaternion.Angle(Quaternion.Euler(92.4f, 90, 90), lab.line.rotation) < 0.01f);

            lab.forwardBackSlider.value = 0.7f;

            Assert.Equal(0.7f, lab.vrforwardBackSlider.value);
            Assert.Equal(0.5f, lab.leftRightSlider.value);
            Assert.True(Quaternion.Angle(Quaternion.Euler(88.4f, 0, 0), lab.line.rotation) < 0.01f);

            lab.upDownSlider.value = 0.9f;

            Assert.Equal(0.9f, lab.vrupDownSlider.value);
            Assert.Equal(0.5f, lab.forwardBackSlider.value);
            Assert.Equal(0.31f, lab.circle.localPosition.z, 4);
        }

        // The electron tube of phy_zenvano_045 with its beam, gun, bulb top and glow, the field on.
        static phy_zenvano_045 BeamTube(float k, float bulbTop)
        {
            phy_zenvano_045 tube = Rig.Controller<phy_zenvano_045>();
            tube.enabled = false;
            tube.doesDianYuan = true;
            tube.curSpeed = 250f;
            tube.curQiangDu = 50f;
            tube.curFangXiang = 1;
            tube.k = k;
            tube.pointNum = 36;
            Rig.Set(tube, "points", new Vector3[36]);
            tube.line = new GameObject("beam").transform;
            tube.lr = tube.line.gameObject.AddComponent<LineRenderer>();
            tube.startPos = new GameObject("gun").transform;
            tube.lightTop = new GameObject("top").transform;
            tube.lightTop.localPosition = new Vector3(0, bulbTop, 0);
            tube.particle = new GameObject("glow").transform;
            tube.particle.gameObject.AddComponent<ParticleSystem>();
            tube.scale_Length = 1f;
            return tube;
        }

        // phy_zenvano_045, the electron beam in a magnetic field: the beam's radius is
        // k·(speed/2 + 125)/(current/100), at most 10; a circle that fits in the bulb is drawn as
        // 350 degrees of it, starting at the gun, and the glow sits at its end.
        [Fact]
        public void BeamRadiusFollowsSpeedOverCurrentAndTheCircleStartsAtTheGun()
        {
            phy_zenvano_045 tube = BeamTube(0.001f, 10f);

            Rig.Call(tube, "CheckPoints");

            float r = Rig.Get<float>(tube, "ridusLine");
            Assert.Equal(0.001f * 250f / 0.5f, r, 5);
            Vector3 centre = new Vector3(0, r, 0);
            Assert.Equal(Vector3.zero, tube.lr.GetPosition(0));
            for (int i = 0; i < 36; i++)
                Assert.Equal(r, (tube.lr.GetPosition(i) - centre).magnitude, 4);
            Assert.Equal(tube.lr.GetPosition(35), tube.particle.localPosition);
            Assert.Equal(2f * Mathf.PI * r, Rig.Get<float>(tube, "lengthLine"), 4);
        }

        // phy_zenvano_045 with the bulb turned: the beam is a helix that ends on the bulb wall,
        // also right after a full circle (length 2π·0.3, past the 1.5 cap) was drawn.
        [Fact]
        public void HelixAfterACircleStillEndsOnTheBulbWall()
        {
            phy_zenvano_045 tube = BeamTube(0.0006f, 1f);      // radius 0.3
            Rig.Set(tube, "ridusLight", 1f);         // bulb of radius 1 round the gun at the origin
            Rig.Call(tube, "CheckPoints");
            Assert.Equal(2f * Mathf.PI * 0.3f, Rig.Get<float>(tube, "lengthLine"), 4);

            tube.curRotDeg = 60f;
            Rig.Call(tube, "CheckPoints");

            Assert.Equal(1f, tube.particle.localPosition.magnitude, 2);
            Assert.InRange(Rig.Get<float>(tube, "lengthLine"), 0.3f * Mathf.PI / 2, 0.3f * Mathf.PI);
        }

        // phy_zenvano_045 with the field reversed and the bulb turned: the helix winds the other
        // way and still ends on the bulb wall.
        [Fact]
        public void ReversedHelixEndsOnTheBulbWall()
        {
            phy_zenvano_045 tube = BeamTube(0.0006f, 1f);      // radius 0.3
            Rig.Set(tube, "ridusLight", 1f);
            tube.curFangXiang = -1;
            tube.curRotDeg = 60f;

            Rig.Call(tube, "CheckPoints");

            Assert.Equal(1f, tube.particle.localPosition.magnitude, 2);
            Assert.InRange(Rig.Get<float>(tube, "lengthLine"), 0.3f * Mathf.PI / 2, 0.3f * Mathf.PI);
        }

        // phy_zenvano_094, the arc apparatus: each tap on a shape's colour button
        // steps through its first overlay, its second overlay, and neither.
        [Fact]
        public void ColourOverlaysCycleThroughThreeStates()
        {
            phy_zenvano_094 lab = Rig.Controller<phy_zenvano_094>();
            lab.enabled = false;
            lab.colorsMin = new GameObject("first");
            lab.colorsMinNext = new GameObject("second");
            lab.colorsMin.SetActive(false);
            lab.colorsMinNext.SetActive(false);

            lab.OnShowMin();
            Assert.True(lab.colorsMin.activeSelf);
            lab.OnShowMin();
            Assert.False(lab.colorsMin.activeSelf);
            Assert.True(lab.colorsMinNext.activeSelf);
            lab.OnShowMin();
            Assert.False(lab.colorsMinNext.activeSelf);
            lab.OnShowMin();
            Assert.True(lab.colorsMin.activeSelf);
        }

        // phy_zenvano_080: its data panel is flattened (z = 0) for the panel itself, its direct
        // children and the children of the first two of them, unless the first group's last item
        // already lies flat.
        [Fact]
        public void DataPanelIsFlattenedTwoLevelsDeepUnlessAlreadyFlat()
        {
            phy_zenvano_080 lab = Rig.Controller<phy_zenvano_080>();
            lab.enabled = false;
            lab.panelBody = new GameObject("panel").transform;
            Transform first = Rig.Child(lab.panelBody), second = Rig.Child(lab.panelBody);
            Transform a = Rig.Child(first), b = Rig.Child(second), deep = Rig.Child(a);
            foreach (Transform t in new[] { first, second, a, b, deep }) t.localPosition = new Vector3(1, 2, 3);

            lab.SetZZero();

            Assert.Equal(new Vector3(1, 2, 0), first.localPosition);
            Assert.Equal(new Vector3(1, 2, 0), b.localPosition);
            Assert.Equal(new Vector3(1, 2, 3), deep.localPosition);

            first.localPosition = new Vector3(1, 2, 5);
            lab.SetZZero();                              // a is flat already: nothing changes
            Assert.Equal(new Vector3(1, 2, 5), first.localPosition);
        }

        // phy_zenvano_030, charges on the deflecting plates: the up/down slider shows 5, 9 or 15
        // charges (|f| up to 1, 2, 3) on the plates its sign picks, each at its recorded place,
        // and parks every other charge away at (100, 100, 100).
        [Fact]
        public void PlateChargesShowInBandsOfFiveNineAndFifteen()
        {
            phy_zenvano_030 lab = Rig.Controller<phy_zenvano_030>();
            lab.enabled = false;
            lab.Bool_IsUpOrDown = true;
            lab.SliderLeftOrRight = Rig.Slider(-3, 3);
            lab.SliderUpOrDown = Rig.Slider(-3, 3);
            System.Collections.Generic.List<GameObject> Charges(string list)
            {
                var l = new System.Collections.Generic.List<GameObject>();
                var places = Rig.Get<System.Collections.Generic.List<Vector3>>(lab, "vec" + list);
                for (int i = 0; i < 15; i++) { l.Add(new GameObject(list + i)); places.Add(new Vector3(i, 1, 0)); }
                return l;
            }
            lab.ListDianHeDown = Charges("DianHeDown"); lab.ListDianHeUpX = Charges("DianHeUpX");
            lab.ListDianHeDownX = Charges("DianHeDownX"); lab.ListDianHeUp = Charges("DianHeUp");
            Vector3 away = Vector3.one * 100;

            lab.SliderValueChangeDianHeUpOrDown(2f);
            Assert.Equal(new Vector3(8, 1, 0), lab.ListDianHeDown[8].transform.localPosition);
            Assert.Equal(new Vector3(8, 1, 0), lab.ListDianHeUpX[8].transform.localPosition);
            Assert.Equal(away, lab.ListDianHeDown[9].transform.localPosition);
            Assert.Equal(away, lab.ListDianHeUp[0].transform.localPosition);

            lab.SliderValueChangeDianHeUpOrDown(-1f);
            Assert.Equal(new Vector3(4, 1, 0), lab.ListDianHeUp[4].transform.localPosition);
            Assert.Equal(away, lab.ListDianHeUp[5].transform.localPosition);
            Assert.Equal(away, lab.ListDianHeDown[0].transform.localPosition);
        }

        // phy_zenvano_056: the record button starts and stops the curve's recording by its
        // label, and a label that is neither does nothing.
        [Fact]
        public void RecordButtonTogglesTheCurveRecording()
        {
            phy_zenvano_056 lab = Rig.Controller<phy_zenvano_056>();
            lab.enabled = false;
            Lab3D.languagesDic["start_record_0"] = "start";
            Lab3D.languagesDic["stop_record_0"] = "stop";
            GameObject chart = new GameObject("chart");
            chart.SetActive(false);
            phy_zenvano_056_DataSetting.instance = chart.AddComponent<phy_zenvano_056_DataSetting>();
            phy_zenvano_056_DataSetting.instance.panelSetting = chart.AddComponent<phy_zenvano_056_PanelCurveObject_S>();
            LabObjectCurve curve = phy_zenvano_056_DataSetting.instance.panelSetting.labObjCurve = new LabObjectCurve();
            lab.recordButtonText = Rig.Text();
            lab.recordButtonText.text = "start";

            lab.RecordButtonOnClick();
            Assert.Equal(1, curve.iRecordState);
            Assert.Equal("stop", lab.recordButtonText.text);

            lab.RecordButtonOnClick();
            Assert.Equal(2, curve.iRecordState);
            Assert.Equal("start", lab.recordButtonText.text);

            lab.recordButtonText.text = "other";
            curve.iRecordState = 1;
            lab.RecordButtonOnClick();
            Assert.Equal(1, curve.iRecordState);
        }

        // phy_zenvano_025, charges on conductors: the charge gauge lights one bar per 10 units
        // (bar i above 10·i); a charge beyond the gauge leaves the bars as they were.
        [Fact]
        public void ChargeGaugeLightsABarPerTenUnits()
        {
            phy_zenvano_025 lab = Rig.Controller<phy_zenvano_025>();
            lab.enabled = false;
            GameObject[] bars = new GameObject[10];
            for (int i = 0; i < bars.Length; i++) bars[i] = new GameObject("bar" + i);

            Rig.Call(lab, "ShowKedu", bars, 25f);
            Assert.Equal(new[] { true, true, true, false, false, false, false, false, false, false },
                System.Array.ConvertAll(bars, b => b.activeSelf));

            Rig.Call(lab, "ShowKedu", bars, 120f);
            Assert.True(bars[2].activeSelf);
            Assert.False(bars[3].activeSelf);
        }
    

        // phy_zenvano_023, the split ring: a probe touching the joined halves shares with them as
        // one conductor (the total of probe and halves is kept, the halves stay equal), and the
        // touch ends any pending induction.
        [Fact]
        public void ProbeTouchingTheJoinedHalvesKeepsTheTotalCharge()
        {
            phy_zenvano_023_ExchangeDianliang ring = Rig.Controller<phy_zenvano_023_ExchangeDianliang>();
            ring.enabled = false;
            phy_zenvano_023_Qudianqi probe = new GameObject("probe").AddComponent<phy_zenvano_023_Qudianqi>();
            probe.enabled = false;
            probe.max_dianliang = 10f;
            ring.qudianqi = probe.gameObject;
            ring.state = 0;
            ring.current_left = 1f;
            ring.current_right = 1f;
            ring.isganying = true;
            Rig.Set(ring, "current_qudianqi", 2f);

            ring.ExchangeDianliangLeft();

            Assert.Equal(4f, ring.current_left + ring.current_right + probe.current_daidian, 4);
            Assert.Equal(ring.current_left, ring.current_right);
            Assert.False(ring.isganying);
        }

        // phy_zenvano_023, the induction machine: a probe sharing with a terminal whose charge
        // outweighs it keeps its maximum with the sign of the shared charge, and the terminal
        // keeps the rest (-2 with -10 at a maximum of 3: -3 and -9).
        [Fact]
        public void ProbeSharingWithATerminalKeepsTheSignAndTheTotal()
        {
            phy_zenvano_023_Qudianqi probe = Rig.Controller<phy_zenvano_023_Qudianqi>();
            probe.enabled = false;
            probe.max_dianliang = 3f;
            phy_zenvano_023_Qidianji machine = new GameObject("machine").AddComponent<phy_zenvano_023_Qidianji>();
            machine.enabled = false;

            probe.current_daidian = -2f;
            machine.left_dianrong_dianliang = -10f;
            probe.ExchangeDianheliang(probe, machine, 1);
            Assert.Equal(-3f, probe.current_daidian, 4);
            Assert.Equal(-9f, machine.left_dianrong_dianliang, 4);

            probe.current_daidian = 2f;
            machine.right_dianrong_dianliang = -10f;
            probe.ExchangeDianheliang(probe, machine, -1);
            Assert.Equal(-3f, probe.current_daidian, 4);
            Assert.Equal(-5f, machine.right_dianrong_dianliang, 4);
        }

        // phy_zenvano_025, charges on conductors: sharing keeps the sign and the total of the
        // charge: the conductor at the sphere (2 with -80 at a maximum of 25: -25 and -53), the
        // small ball at the machine's left terminal (-20 with 4: -8 each), the small ball and the
        // sphere at its right terminal (10 with -300: -30 and -260; -100 and -190).
        [Fact]
        public void SharingChargeKeepsItsSignAndTotal()
        {
            phy_zenvano_025_Qudianqi conductor = Rig.Controller<phy_zenvano_025_Qudianqi>();
            conductor.enabled = false;
            conductor.max_dianliang = 25f;
            phy_zenvano_025_Qiuti sphere = new GameObject("sphere").AddComponent<phy_zenvano_025_Qiuti>();
            sphere.enabled = false;
            conductor.current_daidian = 2f;
            sphere.current_daidian = -80f;
            conductor.ExchangeDian(conductor, sphere);
            Assert.Equal(-25f, conductor.current_daidian, 4);
            Assert.Equal(-53f, sphere.current_daidian, 4);

            phy_zenvano_025_Xiaoqiu ball = new GameObject("ball").AddComponent<phy_zenvano_025_Xiaoqiu>();
            ball.enabled = false;
            phy_zenvano_025_Qidianji machine = new GameObject("machine").AddComponent<phy_zenvano_025_Qidianji>();
            machine.enabled = false;
            ball.current_daidian = -20f;
            machine.left_dianrong_dianliang = 4f;
            Rig.Call(ball, "ExchangeDian", ball, machine, Pro.Zheng);
            Assert.Equal(-8f, ball.current_daidian, 4);
            Assert.Equal(-8f, machine.left_dianrong_dianliang, 4);

            ball.current_daidian = 10f;
            machine.right_dianrong_dianliang = -300f;
            Rig.Call(ball, "ExchangeDian", ball, machine, Pro.Fu);
            Assert.Equal(-30f, ball.current_daidian, 4);
            Assert.Equal(-260f, machine.right_dianrong_dianliang, 4);

            sphere.current_daidian = 10f;
            machine.right_dianrong_dianliang = -300f;
            Rig.Call(sphere, "ExchangeDianhe", sphere, machine, Pro.Fu);
            Assert.Equal(-100f, sphere.current_daidian, 4);
            Assert.Equal(-190f, machine.right_dianrong_dianliang, 4);
        }
    

        // phy_zenvano_032, a wire's resistance against its length, its lab with the graph panel
        // (the blocker overlays and children 5 to 12 that the headset view hides) and a clip
        // being put down on the bench at no wire's height.
        private static phy_zenvano_032 WireLab()
        {
            phy_zenvano_032 lab = Rig.Controller<phy_zenvano_032>();
            lab.enabled = false;
            GameObject vrCanvas = new GameObject("vrcanvas");
            vrCanvas.AddComponent<WorldCanvasRaycast>();
            Rig.Set(lab, "vrcanvas", vrCanvas.transform);
            Transform graph = new GameObject("graph").transform;
            for (int i = 0; i < 13; i++) Rig.Child(graph);
            lab.tuVRNoClickButtom = graph.GetChild(0);
            lab.tuVRNoClickTop = graph.GetChild(1);
            lab.kaiguan01 = new GameObject("switch");
            lab.tuolaPosition01 = new GameObject("rest");
            lab.auxiliaryLine = new GameObject("guide");
            lab.jiazi = new GameObject("clip");
            lab.linePositions = new System.Collections.Generic.List<Transform> { new GameObject("wire").transform };
            lab.positions = new System.Collections.Generic.List<Transform>();
            lab.index = -1;
            lab.jiazi.transform.position = new Vector3(0.3f, 0.5f, 0.3f);
            lab.isDesideLength = true;
            Rig.Set(lab, "choseLine", true);
            Rig.Set(lab, "isjiazi", true);
            Lab3D.mouseState = 0;
            return lab;
        }

        // A clip first put down at no wire's height has no wire to snap to and is put down as off
        // the bench.
        [Fact]
        public void AClipPutDownAtNoWireIsLeftWithoutAWire()
        {
            phy_zenvano_032 lab = WireLab();

            Rig.Call(lab, "Update");

            Assert.False(Rig.Get<bool>(lab, "isjiazi"));
            Assert.False(lab.auxiliaryLine.activeSelf);
            Assert.Equal(new Vector3(0.3f, 0.5f, 0.3f), lab.jiazi.transform.position);
        }

        // Back from the headset view, which showed the graph's blockers and hid its children 5 to
        // 12, the desktop view hides the blockers and shows those children again.
        [Fact]
        public void TheGraphIsUsableAgainAfterTheHeadsetView()
        {
            phy_zenvano_032 lab = WireLab();
            Transform graph = lab.tuVRNoClickTop.parent;
            for (int i = 5; i < 13; i++) graph.GetChild(i).gameObject.SetActive(false);

            Rig.Call(lab, "Update");

            Assert.False(lab.tuVRNoClickTop.gameObject.activeSelf);
            Assert.False(lab.tuVRNoClickButtom.gameObject.activeSelf);
            for (int i = 5; i < 13; i++) Assert.True(graph.GetChild(i).gameObject.activeSelf);
        }
    }
}
