using System;
using System.Linq;
using Lab.Electrics.Kernel;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Tests.LabObjects.ElectricsRig;

namespace Tests.LabObjects
{
    /// <summary>
    /// Electric devices in small circuits: each device's InitCircuit puts its cells in the scene's
    /// circuit, the frame loop solves it (RunElectrics_S.LateUpdate), and AfterCircuitUpdate reads
    /// the solved currents and voltages back into what the device shows.
    /// </summary>
    [Collection("Unity")]
    public class ElectricDeviceTests
    {
        static _YiBiao_ShuZiShi_DianLiuBiao_S Ammeter()
        {
            var meter = Device<_YiBiao_ShuZiShi_DianLiuBiao_S>("YiBiao_ShuZiShi_DianLiuBiao_S", 2, (go, m) =>
            {
                DigitDisplay(go, "电路/ShuZhi_Xianshi_318123_v_2");
                MeshChild(go, "电路/指示灯_过载");
                m.gmePointLight = Child(go, "PointLight");
                m.gmePointLight.AddComponent<Light>();
            });
            Saved(meter, 0f, 10f);
            return meter;
        }

        static float Reading(_YiBiao_ShuZiShi_DianLiuBiao_S meter)
        {
            return meter.transform.Find("电路/ShuZhi_Xianshi_318123_v_2").GetComponent<Common_Digit_4_S>().Value;
        }

        [Fact]
        public void AmmeterInASeriesLoopReadsTheCellsVoltageOverTheLoopsResistance()
        {
            RunElectrics_S run = NewScene();
            var cell = Cell(1.5f, 0.5f);
            var resistor = Resistor(2.5f);
            var meter = Ammeter();
            Wire(cell, 0, resistor, 0);
            Wire(resistor, 1, meter, 0);
            Wire(meter, 1, cell, 1);
            Engine.Run(5);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.5f, Math.Abs(Reading(meter)), 3);
            Assert.Equal(1.25f, Math.Abs(resistor.cells[0].u), 3);
        }

        /// <summary>A knife switch (closed at rest).</summary>
        static _KaiGuan_DDDZ_S Knife()
        {
            return Device<_KaiGuan_DDDZ_S>("KaiGuan_DDDZ_S", 2, (go, k) => k.gmeHandle = Child(go, "Handle"));
        }

        [Fact]
        public void OpeningTheSwitchTakesItsCellOutAndTheCurrentStops()
        {
            RunElectrics_S run = NewScene();
            var cell = Cell(1.5f, 0f);
            var resistor = Resistor(3f);
            var knife = Knife();
            Wire(cell, 0, resistor, 0);
            Wire(resistor, 1, knife, 0);
            Wire(knife, 1, cell, 1);
            Engine.Run(5);
            Assert.Equal(0.5f, Math.Abs(resistor.cells[0].i), 3);

            knife.TrunLaGan("LaGan", 1f);
            Engine.Run(3);

            Assert.Equal(0f, resistor.cells[0].i, 5);
            Assert.Equal(1, knife.labObj.intDates[0]);
        }
        [Fact]
        public void WireJoinsTheTwoTerminalsItRecordsAndTakingItAwayOpensTheLoop()
        {
            RunElectrics_S run = NewScene();
            var cell = Cell(1.5f, 0f);
            var resistor = Resistor(3f);
            Wire(cell, 0, resistor, 0);
            _Wire_S wire = Wire(resistor, 1, cell, 1);
            Engine.Run(5);
            Assert.Equal(0.5f, Math.Abs(resistor.cells[0].i), 3);
            Lab3D.LabObject record = Lab3D.FindLabObjectByGameObject(wire.gameObject);
            Assert.Equal(new[] { resistor.name, cell.name }, record.strDates);   // its two ends, as saved
            Assert.Equal(new[] { 1, 1, 0 }, record.intDates);                   // their terminals, no bends

            UnityEngine.Object.Destroy(wire.gameObject);
            Engine.Run(3);

            Assert.Equal(0f, resistor.cells[0].i, 5);
        }

        static _ShuChu_XiaoDengPao_S Bulb()
        {
            // The small bulb "S": rated 2.5 V, 0.75 W (its name picks the rating).
            return Device<_ShuChu_XiaoDengPao_S>("ShuChu_XiaoDengPao_S", 2, (go, b) =>
            {
                b.gmeObjGlass = MeshChild(go, "Glass");
                b.gmeObjDengSi = MeshChild(go, "DengSi");
                b.gmeObjDengSiBreak = MeshChild(go, "DengSiBreak");
                b.gmeObjDengSiBreak.SetActive(false);
                b.PointLight = Child(go, "PointLight").AddComponent<Light>();
            });
        }

        [Fact]
        public void BulbGlowsAtItsRatedVoltageAndBurnsOutAboveIt()
        {
            NewScene();
            var rated = Cell(2.5f, 0f);
            var bulb = Bulb();
            Wire(rated, 0, bulb, 0);
            Wire(bulb, 1, rated, 1);
            Engine.Run(10);

            Assert.Empty(Engine.Exceptions);
            Assert.True(bulb.PointLight.enabled);
            Assert.Equal(6f, bulb.PointLight.intensity, 3);       // full brightness at 0.75 W
            Assert.Equal(0.3f, Math.Abs(bulb.cells[0].i), 2);      // P / U
            Assert.False(bulb.gmeObjDengSiBreak.activeSelf);

            NewScene();
            var high = Cell(6f, 0f);
            var burnt = Bulb();
            Wire(high, 0, burnt, 0);
            Wire(burnt, 1, high, 1);
            Engine.Run(20);

            Assert.Empty(Engine.Exceptions);
            Assert.False(burnt.PointLight.enabled);
            Assert.True(burnt.gmeObjDengSiBreak.activeSelf);
            Assert.Equal(0f, burnt.cells[0].i);                   // out of the circuit
        }

        [Fact]
        public void BulbsNewRatingFromItsPanelGoesIntoTheCircuit()
        {
            NewScene();
            var cell = Cell(2.5f, 0f);
            var bulb = Bulb();
            Wire(cell, 0, bulb, 0);
            Wire(bulb, 1, cell, 1);
            Engine.Run(10);
            Assert.Equal(0.3f, Math.Abs(bulb.cells[0].i), 2);

            bulb.SendMessage("SetPropertyPanel");
            Lab3D.propertySets[1].strProperty = "原理型";            // the ideal type: R = U² / P
            Lab3D.propertySets[3].fProperty = 1.25f;                 // 5 ohm
            Lab3D.propertySets[4].fProperty = 1f;                    // its overload current
            bulb.SendMessage("ApplyPropertyPanel");
            Engine.Run(10);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.5f, Math.Abs(bulb.cells[0].i), 3);
        }

        [Fact]
        public void FuseMeltsWhenTheCurrentPassesItsRatingAndTheLoopOpens()
        {
            NewScene();
            var cell = Cell(6f, 0f);
            var resistor = Resistor(2f);
            var fuse = Fuse();
            Wire(cell, 0, resistor, 0);
            Wire(resistor, 1, fuse, 0);
            Wire(fuse, 1, cell, 1);
            Engine.Run(10);

            Assert.Empty(Engine.Exceptions);
            Assert.True(fuse.labObj.boolDates[0]);                 // melted, as saved
            Assert.Equal(0f, resistor.cells[0].i, 5);
        }
        [Fact]
        public void CapacitorChargesThroughAResistorWithItsTimeConstant()
        {
            NewScene();
            var cell = Cell(2f, 0f);
            var resistor = Resistor(100f);
            var capacitor = Device<_DianRong_DingZhi_S>("DianRong_DingZhi_S", 2);
            Saved(capacitor, 0.01f, 0f, 100f);                    // 0.01 F: RC = 1 s
            Wire(cell, 0, resistor, 0);
            Wire(resistor, 1, capacitor, 0);
            Wire(capacitor, 1, cell, 1);
            Engine.RunFor(1f);

            Assert.Empty(Engine.Exceptions);
            float charged = Math.Abs(capacitor.cells[0].u);
            Assert.InRange(charged, 2f * 0.55f, 2f * 0.72f);      // 2 V (1 - e^-1) = 1.26 V
            Engine.RunFor(6f);
            Assert.Equal(2f, Math.Abs(capacitor.cells[0].u), 1);  // full
            Assert.Equal(0f, resistor.cells[0].i, 3);             // no more current
        }
        [Fact]
        public void PointerVoltmeterOnItsHighRangeSettlesTheNeedleAtItsReading()
        {
            NewScene();
            var cell = Cell(3f, 0f);
            var meter = Device<_YiBiao_ZhiZhengShi_DianYaBiao_S>("YiBiao_ZhiZhengShi_DianYaBiao_S", 3,
                (go, m) => Child(go, "BiaoPan/ZhiZhen"));
            // coil resistance, full-scale current, low-range resistor, high-range resistor, ...
            Saved(meter, 100f, 0.001f, 2900f, 12000f, 1f, 0f);
            Wire(cell, 1, meter, 0);                              // + to the common terminal
            Wire(meter, 2, cell, 0);                              // high range (15 V)
            Engine.RunFor(6f);

            Assert.Empty(Engine.Exceptions);
            float current = meter.cells[0].i;
            Assert.Equal(3f / 15000f, Math.Abs(current), 6);       // U / (rg + r1 + r2)
            float needle = meter.transform.Find("BiaoPan/ZhiZhen").localEulerAngles.z;
            float expected = 22.2f + current / 0.001f * 22.2f * 3f; // the meter's scale: 22.2 deg at zero
            Assert.Equal((expected + 360f) % 360f, (needle + 360f) % 360f, 0);
        }

        [Fact]
        public void RheostatsSliderSetsTheResistanceBetweenACoilEndAndTheSlider()
        {
            NewScene();
            var cell = Cell(2f, 0f);
            var rheostat = Device<_DianZu_HuaDongBianZuQi_S>("DianZu_HuaDongBianZuQi_S", 4, (go, r) =>
                Child(go, "Pirnt076").AddComponent<TranslateControler>());
            Saved(rheostat, 20f, 10f, 0.5f);                       // 20 ohm coil, 10 A, slider half way
            Wire(cell, 0, rheostat, 0);                            // a coil end
            Wire(rheostat, 1, cell, 1);                            // the slider
            Engine.Run(5);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.2f, Math.Abs(rheostat.cells[0].i), 3);  // 2 V over 10 ohm

            Transform slider = rheostat.transform.Find("Pirnt076");
            slider.gameObject.layer = LayerMask.NameToLayer("Withstand");  // picked up for dragging
            Engine.Run(1);
            slider.localPosition = new Vector3(0.0978f * 0.25f - 0.0489f, 0f, 0f);  // dragged to a quarter
            Engine.Run(5);

            Assert.Equal(0.25f, rheostat.labObj.floatDates[2], 3);
            Assert.Equal(0.4f, Math.Abs(rheostat.cells[0].i), 3);  // 2 V over 5 ohm
        }

        static _ShuChu_FaGuangErJiGuan_S Diode()
        {
            var led = Device<_ShuChu_FaGuangErJiGuan_S>("ShuChu_FaGuangErJiGuan_DC_S", 2, (go, d) =>
            {
                d.gmeSphere = MeshChild(go, "Sphere");
                d.lightDot = Child(go, "LightDot").AddComponent<Light>();
                d.lightMain = Child(go, "LightMain").AddComponent<Light>();
            });
            // forward and reverse resistance, breakdown current, reverse breakdown voltage, lighting current
            Saved(led, 100f, 100000f, 1f, -50f, 0.001f);
            return led;
        }

        [Fact]
        public void LightEmittingDiodeLightsOnlyTheWayItConducts()
        {
            var lit = new bool[2];
            var current = new float[2];
            for (int way = 0; way < 2; way++)
            {
                NewScene();
                var cell = Cell(3f, 0f);
                var led = Diode();
                Wire(cell, way, led, 0);
                Wire(led, 1, cell, 1 - way);
                Engine.Run(10);
                // The diode picks its forward or reverse resistance in FixedUpdate without marking
                // the circuit changed, so the circuit takes it at its next change (any edit).
                ElectricsCommon.hasChanged = true;
                Engine.Run(3);
                Assert.Empty(Engine.Exceptions);
                lit[way] = led.lightMain.enabled;
                current[way] = Math.Abs(led.cells[0].i);
            }

            Assert.NotEqual(lit[0], lit[1]);
            int forward = lit[0] ? 0 : 1;
            Assert.Equal(3f / 100f, current[forward], 3);          // through the forward resistance
            Assert.Equal(3f / 100000f, current[1 - forward], 6);   // through the reverse resistance
        }

        [Fact]
        public void FanSpinsWithTheCurrentsDirectionOnceItReachesItsRatedCurrent()
        {
            var turned = new float[3];
            float[] volts = { 3f, -3f, 1f };
            for (int k = 0; k < 3; k++)
            {
                NewScene();
                var cell = Cell(Math.Abs(volts[k]), 0f);
                var fan = Device<_ShuChu_XiaoFengShan_S>("ShuChu_XiaoFengShan_S", 2, (go, f) => Child(go, "ShanYe"));
                Saved(fan, 10f, 0.2f, 2f);                         // resistance, rated current, burn-out current
                int plus = volts[k] > 0 ? 0 : 1;
                Wire(cell, plus, fan, 0);
                Wire(fan, 1, cell, 1 - plus);
                Engine.Run(5);
                Transform blades = fan.transform.Find("ShanYe");
                float before = blades.localEulerAngles.z;
                Engine.Run(2);
                Assert.Empty(Engine.Exceptions);
                turned[k] = Mathf.DeltaAngle(before, blades.localEulerAngles.z);
            }

            Assert.NotEqual(0f, turned[0]);                        // 0.3 A
            Assert.Equal(-turned[0], turned[1], 3);                // the other way round
            Assert.Equal(0f, turned[2]);                           // 0.1 A, under the rating
        }

        [Fact]
        public void RelayClosesItsContactWhileItsCoilCarriesTheRatedCurrent()
        {
            NewScene();
            // The coil's loop: a cell and a knife switch.
            var coilCell = Cell(6f, 0f);
            var knife = Knife();
            var relay = Device<_DianCi_JiDianQi_S>("DianCi_JiDianQi_S", 5, (go, r) => Child(go, "Xiantie"));
            Saved(relay, 60f, 0.05f, 1f);                          // coil resistance, pull-in current, burn-out current
            Wire(coilCell, 0, knife, 0);
            Wire(knife, 1, relay, 0);
            Wire(relay, 1, coilCell, 1);
            // The load's loop, through the normally open contact (terminal 2) and the common one (4).
            var loadCell = Cell(1.5f, 0f);
            var load = Resistor(3f);
            Wire(loadCell, 0, load, 0);
            Wire(load, 1, relay, 2);
            Wire(relay, 4, loadCell, 1);
            Engine.Run(10);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.1f, Math.Abs(relay.cells[0].i), 3);     // 6 V over the 60 ohm coil
            Assert.True(relay.labObj.boolDates[1]);                // pulled in
            Assert.Equal(0.5f, Math.Abs(load.cells[0].i), 3);

            knife.TrunLaGan("LaGan", 1f);
            Engine.Run(10);

            Assert.False(relay.labObj.boolDates[1]);               // released
            Assert.Equal(0f, load.cells[0].i, 5);
        }

        [Fact]
        public void InductorsCurrentRisesWithItsTimeConstant()
        {
            NewScene();
            var cell = Cell(2f, 0f);
            var resistor = Resistor(10f);
            var coil = Device<_DianGan_DingZhi_S>("DianGan_DingZhi_S", 2);
            Saved(coil, 10f, 0f, 100f);                            // 10 H: L/R = 1 s
            Wire(cell, 0, resistor, 0);
            Wire(resistor, 1, coil, 0);
            Wire(coil, 1, cell, 1);
            Engine.RunFor(1f);

            Assert.Empty(Engine.Exceptions);
            float rising = Math.Abs(coil.cells[0].i);
            Assert.InRange(rising, 0.2f * 0.55f, 0.2f * 0.72f);   // 0.2 A (1 - e^-1) = 0.126 A
            Engine.RunFor(6f);
            Assert.Equal(0.2f, Math.Abs(coil.cells[0].i), 2);      // U / R
            Assert.Equal(0f, coil.cells[0].u, 2);                  // no more voltage across the coil
        }

        [Fact]
        public void DigitalVoltmeterAcrossOneOfTwoResistorsReadsItsShareOfTheVoltage()
        {
            NewScene();
            var cell = Cell(3f, 0f);
            var one = Resistor(1f);
            var two = Resistor(2f);
            var meter = Device<_YiBiao_ShuZiShi_DianYaBiao_S>("YiBiao_ShuZiShi_DianYaBiao_S", 2, (go, m) =>
            {
                DigitDisplay(go, "Screen");
                MeshChild(go, "GuoZai");
                m.gmePointLight = Child(go, "PointLight");
                m.gmePointLight.AddComponent<Light>();
            });
            Saved(meter, 1e7f, 1f);                                // its resistance, over-current
            Wire(cell, 0, one, 0);
            Wire(one, 1, two, 0);
            Wire(two, 1, cell, 1);
            Wire(two, 0, meter, 0);
            Wire(meter, 1, two, 1);
            Engine.Run(5);

            Assert.Empty(Engine.Exceptions);
            float reading = meter.transform.Find("Screen").GetComponent<Common_Digit_4_S>().Value;
            Assert.Equal(2f, Math.Abs(reading), 3);
        }

        static _DianCi_ZhiLiuDianDongJi_S Motor()
        {
            var motor = Device<_DianCi_ZhiLiuDianDongJi_S>("DianCi_ZhiLiuDianDongJi_S", 2, (go, m) => Child(go, "FengShanKuangXuanZhuan_A"));
            // resistance, torque and turns factors, starting current, burn-out current
            Saved(motor, 10f, 1f, 1f, 0.1f, 1f);
            return motor;
        }

        [Fact]
        public void MotorTurnsWithTheCurrentFromItsStartingCurrentAndBurnsOutAboveItsLimit()
        {
            var turned = new float[3];
            float[] volts = { 3f, -3f, 0.5f };
            for (int k = 0; k < 3; k++)
            {
                NewScene();
                var cell = Cell(Math.Abs(volts[k]), 0f);
                var motor = Motor();
                int plus = volts[k] > 0 ? 0 : 1;
                Wire(cell, plus, motor, 0);
                Wire(motor, 1, cell, 1 - plus);
                Engine.Run(3);
                Transform rotor = motor.transform.Find("FengShanKuangXuanZhuan_A");
                float before = rotor.localEulerAngles.x;
                Engine.Run(2);
                Assert.Empty(Engine.Exceptions);
                turned[k] = Mathf.DeltaAngle(before, rotor.localEulerAngles.x);
            }
            Assert.NotEqual(0f, turned[0]);                        // 0.3 A
            Assert.Equal(-turned[0], turned[1], 3);                // the other way round
            Assert.Equal(0f, turned[2]);                           // 0.05 A, under the starting current

            NewScene();
            var high = Cell(15f, 0f);
            var burnt = Motor();
            Wire(high, 0, burnt, 0);
            Wire(burnt, 1, high, 1);
            Engine.Run(10);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0f, burnt.cells[0].i);                    // 1.5 A burnt it out of the circuit
        }

        [Fact]
        public void PushButtonClosesTheLoopOnlyWhileItIsHeldDown()
        {
            NewScene();
            var cell = Cell(1.5f, 0f);
            var resistor = Resistor(3f);
            var button = Device<_KaiGuan_FuWei_S>("KaiGuan_FuWei_S", 2, (go, b) => Child(go, "ButtonHandle"));
            Wire(cell, 0, resistor, 0);
            Wire(resistor, 1, button, 0);
            Wire(button, 1, cell, 1);
            Engine.Run(3);
            Assert.Equal(0f, resistor.cells[0].i, 5);              // a button is open at rest

            bool mouseCtrl = Lab3D.isMouseCtrlButton, freeze = Lab3D.isFreeze;
            Lab3D.isMouseCtrlButton = false;
            button.SendMessage("OnMouseDownHandle", "RightHand");  // the hand presses it
            Engine.Run(3);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(1.5f / 3.1f, Math.Abs(resistor.cells[0].i), 3);  // through its 0.1 ohm contact

            button.SendMessage("OnMouseUpHandle", "RightHand");
            Engine.Run(3);
            Assert.Equal(0f, resistor.cells[0].i, 5);

            button.SendMessage("OnMouseDownHandle", "RightHand");  // and pressed again
            Engine.Run(3);
            Lab3D.isMouseCtrlButton = mouseCtrl;
            Lab3D.isFreeze = freeze;
            Assert.Equal(1.5f / 3.1f, Math.Abs(resistor.cells[0].i), 3);
        }

        [Fact]
        public void DigitalOhmmeterAcrossAResistorReadsItsResistance()
        {
            NewScene();
            var resistor = Resistor(150f);
            var meter = Device<_YiBiao_ShuZiShi_OuMuBiao_S>("YiBiao_ShuZiShi_OuMuBiao_S", 2, (go, m) =>
            {
                // The display and the overload lamp go by hidden names.
                DigitDisplay(go, Str.f40556);
                MeshChild(go, Str.欧姆表指示灯过载);
            });
            Saved(meter, 10f, 3f, 1f);                             // its internal resistance, its battery, over-current
            Wire(meter, 0, resistor, 0);
            Wire(resistor, 1, meter, 1);
            Engine.Run(5);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(3f / 160f, Math.Abs(resistor.cells[0].i), 4);   // its battery drives the resistor
            float reading = meter.transform.Find(Str.f40556).GetComponent<Common_Digit_4_S>().Value;
            Assert.Equal(150f, reading, 1);
        }

        [Fact]
        public void ThermistorsResistanceFallsFromItsMaximumToItsMinimumAsAHeaterComesNear()
        {
            NewScene();
            var cell = Cell(1f, 0f);
            var thermistor = Device<_DianZu_ReMin_S>("DianZu_ReMin_S", 2, (go, t) =>
            {
                t.gmeQuad1 = MeshChild(go, "Quad1");
                t.gmeQuad2 = MeshChild(go, "Quad2");
            });
            Saved(thermistor, 10f, 100f, 10f);                     // hot and cold resistance, over-current
            Wire(cell, 0, thermistor, 0);
            Wire(thermistor, 1, cell, 1);
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.01f, Math.Abs(thermistor.cells[0].i), 4);   // cold: 100 ohm

            // A heater (full power) 12.8 cm behind it warms it half way: 80 R1 R2 / (80 R1 + 40 (R2 - R1)).
            var heater = Heater(new Vector3(0f, 0f, 0.128f));
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(1f / (80000f / 4400f), Math.Abs(thermistor.cells[0].i), 3);  // 18.2 ohm

            heater.transform.position = new Vector3(0f, 0f, 0.05f);     // close: as hot as it gets
            Engine.Run(5);
            Assert.Equal(0.1f, Math.Abs(thermistor.cells[0].i), 3);    // 10 ohm
        }

        [Fact]
        public void BuzzerSoundsWhileItCarriesItsRatedCurrent()
        {
            NewScene();
            var cell = Cell(3f, 0f);
            var knife = Knife();
            var buzzer = Device<_ShuChu_FengMingQi_S>("ShuChu_FengMingQi_S", 2, (go, b) => go.AddComponent<AudioSource>().enabled = false);
            Saved(buzzer, 20f, 0.05f, 1f);                         // resistance, rated current, over-current
            Wire(cell, 0, knife, 0);
            Wire(knife, 1, buzzer, 0);
            Wire(buzzer, 1, cell, 1);
            Engine.Run(5);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.15f, Math.Abs(buzzer.cells[0].i), 3);
            Assert.True(buzzer.GetComponent<AudioSource>().enabled);

            knife.TrunLaGan("LaGan", 1f);
            Engine.Run(5);
            Assert.False(buzzer.GetComponent<AudioSource>().enabled);
        }

        [Fact]
        public void BuzzerFallsSilentWhenItsOverCurrentBurnsItOut()
        {
            NewScene();
            var cell = Cell(3f, 0f);
            var buzzer = Device<_ShuChu_FengMingQi_S>("ShuChu_FengMingQi_S", 2, (go, b) => go.AddComponent<AudioSource>().enabled = false);
            Saved(buzzer, 20f, 0f, 0.1f);                          // sounds at any current; 0.15 A is past its over-current
            Wire(cell, 0, buzzer, 0);
            Wire(buzzer, 1, cell, 1);
            Engine.Run(5);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(2, buzzer.labObj.labMenu.iMenuState[1]);  // burnt out
            Assert.False(buzzer.GetComponent<AudioSource>().enabled);
        }

        /// <summary>Smallest and largest current through the resistor a generator drives, over two seconds.</summary>
        static (float min, float max) GeneratorCurrents(string name)
        {
            NewScene();
            var generator = Device<_DianCi_ZhiLiuFaDianJi_S>(name, 2, (go, g) =>
            {
                Child(go, "Base/Agl/Ani/Zhuanlun");
                Child(go, "Top/Ani/Zhuanzi");
            });
            Saved(generator, 1f, 100f, 2f, 1f);                    // resistance, over-current, flux, speed
            var resistor = Resistor(3f);
            Wire(generator, 0, resistor, 0);
            Wire(resistor, 1, generator, 1);
            float min = 0f, max = 0f;
            for (int frame = 0; frame < 100; frame++)
            {
                Engine.Run(1);
                min = Math.Min(min, resistor.cells[0].i);
                max = Math.Max(max, resistor.cells[0].i);
            }
            Assert.Empty(Engine.Exceptions);
            return (min, max);
        }

        [Fact]
        public void GeneratorDrivesAnAlternatingCurrentOrWithItsCommutatorAOneWayCurrent()
        {
            // EMF = flux x speed x sin(rotor angle): 2 V at its peak, over 4 ohm in all.
            var alternating = GeneratorCurrents("DianCi_FaDianJi_Fix_S");
            Assert.Equal(-0.5f, alternating.min, 2);
            Assert.Equal(0.5f, alternating.max, 2);

            var direct = GeneratorCurrents("DianCi_FaDianJi_GV_S");
            Assert.Equal(0.5f, Math.Max(-direct.min, direct.max), 2);
            Assert.True(direct.min == 0f || direct.max == 0f);    // one way only
        }

        [Fact]
        public void DoubleThrowSwitchSendsTheCurrentToOneSideOrTheOtherOrNeither()
        {
            NewScene();
            var cell = Cell(1.5f, 0f);
            var left = Resistor(3f);
            var right = Resistor(3f);
            var sw = Device<_KaiGuan_DDSZ_S>("KaiGuan_DDSZ_S", 3, (go, k) =>
            {
                k.gmeHandle = Child(go, "Handle");
                k.gmeDao = Child(go, "Handle/Dao");
            });
            Wire(cell, 0, sw, 1);                                  // the common pole
            Wire(sw, 0, left, 0);
            Wire(left, 1, cell, 1);
            Wire(sw, 2, right, 0);
            Wire(right, 1, cell, 1);
            Engine.Run(2);
            Transform blade = sw.gmeDao.transform;

            blade.position = sw.transform.TransformPoint(0.05f, 0f, 0f);   // thrown to the switch's +x side
            sw.TrunLaGan("LaGan", 0f);
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.True(Math.Abs(left.cells[0].i) > 0.45f);
            Assert.Equal(0f, right.cells[0].i, 5);

            blade.position = sw.transform.TransformPoint(-0.05f, 0f, 0f);  // thrown to the other side
            sw.TrunLaGan("LaGan", 0f);
            Engine.Run(5);
            Assert.Equal(0f, left.cells[0].i, 5);
            Assert.True(Math.Abs(right.cells[0].i) > 0.45f);

            sw.TrunLaGan("LaGan", 1.5f);                           // lifted: open
            Engine.Run(5);
            Assert.Equal(0f, left.cells[0].i, 5);
            Assert.Equal(0f, right.cells[0].i, 5);
            Assert.Equal(1, sw.labObj.intDates[0]);
        }
    }
}
