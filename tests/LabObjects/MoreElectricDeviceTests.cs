using System;
using Lab.Electrics.Kernel;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Tests.LabObjects.ElectricsRig;

namespace Tests.LabObjects
{
    /// <summary>
    /// More kinds of electric device in small circuits (see ElectricDeviceTests): pointer current
    /// meters, sources, bells, variable parts and controllers.
    /// </summary>
    [Collection("Unity")]
    public class MoreElectricDeviceTests
    {
        /// <summary>
        /// A pointer meter in series with a resistor across a 3 V cell; the terminals it is wired by
        /// (from the cell's + side, the way that turns its needle onto the scale),
        /// the share of the loop's current its coil carries, and its needle's angle at zero and per
        /// full-scale current (each meter's own scale).
        /// </summary>
        public static TheoryData<Type, int, string, float[], int, int, float, float, float, float> PointerMeters =>
            new TheoryData<Type, int, string, float[], int, int, float, float, float, float>
            {
                // pointer ammeter: rg, full scale, r1, r2, r3, over-current, offset; 0-2 is r3 || (rg + r1 + r2)
                { typeof(_YiBiao_ZhiZhengShi_DianLiuBiao_S), 3, "Tou_220/ZhiZhen", new[] { 50f, 0.002f, 50f, 100f, 200f, 1f, 0f }, 2, 0, 100f, 0.5f, 22.25f, -66.75f },
                // galvanometer: coil, full scale, series resistor, over-current, offset; 0-2 is coil + resistor
                { typeof(_YiBiao_ZhiZhengShi_DianLiuJi_S), 3, "zhizhen/zhizhen", new[] { 100f, 0.002f, 100f, 1f, 0f }, 0, 2, 200f, 1f, 0f, 44.4f },
                // micro-ammeter: coil, full scale, over-current, offset
                { typeof(_YiBiao_ZhiZhengShi_WeiAnBiao_S), 2, "zhizuo/DianMing", new[] { 200f, 0.004f, 1f, 0f }, 1, 0, 200f, 1f, 44.5f, -89f },
            };

        [Theory]
        [MemberData(nameof(PointerMeters))]
        public void PointerCurrentMeterSettlesItsNeedleAtItsCoilsShareOfTheCurrent(Type type, int terminals, string needlePath,
            float[] saved, int from, int to, float meterOhms, float coilShare, float zeroAngle, float fullScaleTurn)
        {
            NewScene();
            var cell = Cell(3f, 0f);
            var resistor = Resistor(1500f - meterOhms);            // 2 mA round the loop
            var meter = AnyDevice(type, terminals, go => Child(go, needlePath));
            Saved(meter, saved);
            Wire(cell, 1, resistor, 0);
            Wire(resistor, 1, meter, from);
            Wire(meter, to, cell, 0);
            Engine.RunFor(6f);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.002f, Math.Abs(resistor.cells[0].i), 5);
            float coil = Math.Abs(meter.cells[0].i);
            Assert.Equal(0.002f * coilShare, coil, 5);
            float needle = meter.transform.Find(needlePath).localEulerAngles.z;
            float expected = zeroAngle + coil / saved[1] * fullScaleTurn;
            Assert.Equal(0f, Mathf.DeltaAngle(expected, needle), 0);
        }

        public static TheoryData<Type> Batteries => new TheoryData<Type>
        {
            typeof(_DianYuan_GanDianChi_1D5V_2_S),
            typeof(_DianYuan_GanDianChi_1D5V_4_S),
            typeof(_DianYuan_XuDianChi_1_S),
            typeof(_DianYuan_XuDianChi_3_S),
        };

        [Theory]
        [MemberData(nameof(Batteries))]
        public void BatteryDrivesItsVoltageOverTheLoopAndBurnsOutAboveItsCurrentLimit(Type type)
        {
            NewScene();
            var battery = AnyDevice(type, 2, go => { });
            Saved(battery, 1f, 3f, 1f);                            // internal resistance, voltage, over-current
            var load = Resistor(4f);
            Wire(battery, 0, load, 0);
            Wire(load, 1, battery, 1);
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.6f, Math.Abs(load.cells[0].i), 3);      // 3 V over 5 ohm
            Assert.False(battery.labObj.boolDates[1]);

            NewScene();
            var shorted = AnyDevice(type, 2, go => { });
            Saved(shorted, 1f, 3f, 1f);
            var wire = Resistor(0.5f);
            Wire(shorted, 0, wire, 0);
            Wire(wire, 1, shorted, 1);
            Engine.Run(10);
            Assert.Empty(Engine.Exceptions);
            Assert.True(shorted.labObj.boolDates[1]);              // 2 A burnt it out
            Assert.Equal(0f, wire.cells[0].i, 5);                  // and out of the circuit
        }

        [Theory]
        [MemberData(nameof(Batteries))]
        public void BurntOutBatteryStaysOutOfTheLoopWhenItsPanelIsApplied(Type type)
        {
            NewScene();
            Lab3D.propertySets.Clear();
            var shorted = AnyDevice(type, 2, go => { });
            Saved(shorted, 1f, 3f, 1f);
            var wire = Resistor(0.5f);
            Wire(shorted, 0, wire, 0);
            Wire(wire, 1, shorted, 1);
            Engine.Run(10);
            Assert.True(shorted.labObj.boolDates[1]);              // 2 A burnt it out

            shorted.SendMessage("SetPropertyPanel");
            shorted.SendMessage("ApplyPropertyPanel");             // applied as it is
            Engine.Run(10);

            Assert.Empty(Engine.Exceptions);
            Assert.True(shorted.labObj.boolDates[1]);
            Assert.Equal(0f, wire.cells[0].i, 5);                  // still out of the circuit
        }

        [Fact]
        public void StorageBatteryKeepsItsVoltageWhenItsPanelRefusesZeroVolts()
        {
            NewScene();
            Lab3D.propertySets.Clear();
            var battery = AnyDevice(typeof(_DianYuan_XuDianChi_1_S), 2, go => { });
            Saved(battery, 1f, 3f, 1f);                            // internal resistance, voltage, over-current
            var load = Resistor(4f);
            Wire(battery, 0, load, 0);
            Wire(load, 1, battery, 1);
            Engine.Run(5);

            battery.SendMessage("SetPropertyPanel");
            Lab3D.propertySets[1].fProperty = 0f;                  // 0 V, which the panel lets through
            battery.SendMessage("ApplyPropertyPanel");
            Engine.Run(5);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.6f, Math.Abs(load.cells[0].i), 3);      // the cell still drives 3 V
            Assert.Equal(3f, battery.labObj.floatDates[1]);        // and 3 V is what is saved
        }

        static _DianYuan_XueSheng_S LearningPowerSource()
        {
            return Device<_DianYuan_XueSheng_S>("DianYuan_XueSheng_S", 4, (go, d) =>
            {
                // The lamps, button and knob go by hidden names.
                MeshChild(go, StringTable.Get(35178));
                MeshChild(go, StringTable.Get(35218));
                Child(go, StringTable.Get(35254));
                Child(go, StringTable.Get(35274)).AddComponent<ElectricsDeviceXuanNiu_S>();
                d.gmePointLightGreen = Child(go, "PointLightGreen");
                d.gmePointLightGreen.AddComponent<Light>();
                d.gmePointLightRed = Child(go, "PointLightRed");
                d.gmePointLightRed.AddComponent<Light>();
            });
        }

        [Fact]
        public void LearningPowerSourceGivesItsKnobsVoltageWhileItIsSwitchedOn()
        {
            NewScene();
            var source = LearningPowerSource();
            // DC: voltage, current limit, resistance, over-current; the same for AC
            Saved(source, 2f, 3f, 0f, 5f, 2f, 3f, 0f, 5f);
            var load = Resistor(10f);
            Wire(source, 0, load, 0);
            Wire(load, 1, source, 1);
            Engine.Run(3);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0f, load.cells[0].i, 5);                  // off at rest

            bool mouseCtrl = Lab3D.isMouseCtrlButton;
            Lab3D.isMouseCtrlButton = false;
            source.SendMessage("OnMouseDownHandle", StringTable.Get(35254));   // its on button
            Lab3D.isMouseCtrlButton = mouseCtrl;
            Engine.Run(3);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.2f, Math.Abs(load.cells[0].i), 3);      // the first gear: 2 V

            source.TrunXuanNiu(StringTable.Get(35274), 2, false);  // the third gear: 6 V
            Engine.Run(3);
            Assert.Equal(0.6f, Math.Abs(load.cells[0].i), 3);
            Assert.Equal(2, source.transform.Find(StringTable.Get(35274)).GetComponent<ElectricsDeviceXuanNiu_S>().Gear);
        }

        [Fact]
        public void LearningPowerSourceWhileOnDrivesAnAlternatingCurrentWithItsKnobsRmsVoltage()
        {
            NewScene();
            var source = LearningPowerSource();
            Saved(source, 2f, 3f, 0f, 5f, 2f, 3f, 0f, 5f);
            source.labObj.boolDates[0] = true;                     // switched on, at the first gear: 2 V
            var load = Resistor(10f);
            Wire(source, 2, load, 0);                              // the AC terminals
            Wire(load, 1, source, 3);
            float saved = Engine.DeltaTime;
            Engine.DeltaTime = 0.005f;                             // a quarter of a 50 Hz period
            float min = 0f, max = 0f;
            try
            {
                for (int frame = 0; frame < 20; frame++)
                {
                    Engine.Run(1);
                    min = Math.Min(min, load.cells[0].i);
                    max = Math.Max(max, load.cells[0].i);
                }
            }
            finally
            {
                Engine.DeltaTime = saved;
            }

            Assert.Empty(Engine.Exceptions);
            float peak = 2f * (float)Math.Sqrt(2) / 10f;
            Assert.Equal(peak, max, 2);
            Assert.Equal(-peak, min, 2);
        }

        static _ShuChu_ZhiLiuDianLing_S Bell()
        {
            var bell = Device<_ShuChu_ZhiLiuDianLing_S>("ShuChu_ZhiLiuDianLing_S", 2, (go, b) =>
            {
                go.AddComponent<AudioSource>().enabled = false;
                Child(go, "SM_Prop_Hammer_01");
            });
            Saved(bell, 20f, 0.1f, 1f);                            // resistance, rated current, over-current
            return bell;
        }

        [Fact]
        public void BellRingsWithItsHammerStrikingAtItsRatedCurrentAndBurnsOutAboveItsLimit()
        {
            NewScene();
            var cell = Cell(3f, 0f);
            var bell = Bell();
            Wire(cell, 0, bell, 0);
            Wire(bell, 1, cell, 1);
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.15f, Math.Abs(bell.cells[0].i), 3);
            Assert.True(bell.GetComponent<AudioSource>().enabled);
            Transform hammer = bell.transform.Find("SM_Prop_Hammer_01");
            float struck = hammer.localEulerAngles.z;
            Engine.Run(1);
            Assert.NotEqual(0f, Mathf.DeltaAngle(struck, hammer.localEulerAngles.z), 2);

            NewScene();
            var high = Cell(30f, 0f);
            var burnt = Bell();
            Wire(high, 0, burnt, 0);
            Wire(burnt, 1, high, 1);
            Engine.Run(10);
            Assert.Empty(Engine.Exceptions);
            Assert.False(burnt.GetComponent<AudioSource>().enabled);
            Engine.Run(1);
            Assert.Equal(0f, burnt.transform.Find("SM_Prop_Hammer_01").localEulerAngles.z, 3);
            Assert.Equal(2, burnt.labObj.labMenu.iMenuState[1]);   // burnt: only mending is left
        }

        [Fact]
        public void BellTakesTheResistanceItsPanelApplies()
        {
            NewScene();
            Lab3D.propertySets.Clear();
            var cell = Cell(3f, 0f);
            var bell = Bell();
            Wire(cell, 0, bell, 0);
            Wire(bell, 1, cell, 1);
            Engine.Run(5);
            Assert.Equal(0.15f, Math.Abs(bell.cells[0].i), 3);

            bell.SendMessage("SetPropertyPanel");
            Assert.Equal(20f, Lab3D.propertySets[1].fProperty);     // its resistance
            Lab3D.propertySets[1].fProperty = 30f;
            bell.SendMessage("ApplyPropertyPanel");
            Engine.Run(5);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.1f, Math.Abs(bell.cells[0].i), 3);       // 3 V over 30 ohm
        }

        /// <summary>
        /// Charges a variable capacitor (0.005 to 0.015 F) through 100 ohm from 2 V for half a
        /// second with its slider at the given share; its voltage then.
        /// </summary>
        static float VariableCapacitorAfterHalfASecond(float slider, out float knobAngle)
        {
            NewScene();
            var capacitor = Device<_DianRong_KeBian_S>("DianRong_KeBian_S", 2, (go, c) => c.gmeZhuanZhou = Child(go, "ZhuanZhou"));
            Saved(capacitor, 0.005f, 0.015f, 0f, 0f, 100f);        // min, max, slider, resistance, over-voltage
            Engine.Run(1);
            capacitor.labObj.fSwitch1 = slider;                    // as its slider panel sets it
            var cell = Cell(2f, 0f);
            var resistor = Resistor(100f);
            Wire(cell, 0, resistor, 0);
            Wire(resistor, 1, capacitor, 0);
            Wire(capacitor, 1, cell, 1);
            Engine.RunFor(0.5f);
            Assert.Empty(Engine.Exceptions);
            knobAngle = capacitor.gmeZhuanZhou.transform.eulerAngles.z;
            return Math.Abs(capacitor.cells[0].u);
        }

        [Fact]
        public void VariableCapacitorsSliderSetsItsCapacitanceAndSoItsChargingTime()
        {
            float quick = VariableCapacitorAfterHalfASecond(0f, out float knobAtMin);
            Assert.InRange(quick, 2f * 0.55f, 2f * 0.72f);         // RC = 0.5 s: 2 V (1 - e^-1) = 1.26 V
            Assert.Equal(90f, knobAtMin, 2);

            float slow = VariableCapacitorAfterHalfASecond(1f, out float knobAtMax);
            Assert.InRange(slow, 2f * 0.25f, 2f * 0.33f);          // RC = 1.5 s: 2 V (1 - e^-1/3) = 0.57 V
            Assert.Equal(270f, knobAtMax, 2);
        }

        /// <summary>
        /// A variable inductor (5 to 15 H) in series with 10 ohm across 2 V for half a second with
        /// its slider at the given share; its current then.
        /// </summary>
        static float VariableInductorAfterHalfASecond(float slider, out float coreHeight)
        {
            NewScene();
            var coil = Device<_DianGan_KeBian_S>("DianGan_KeBian_S", 2, (go, c) => c.gmeTieXin = Child(go, "TieXin"));
            Saved(coil, 5f, 15f, 0f, 0f, 100f);                    // min, max, slider, resistance, over-current
            Engine.Run(1);
            coil.labObj.fSwitch1 = slider;
            var cell = Cell(2f, 0f);
            var resistor = Resistor(10f);
            Wire(cell, 0, resistor, 0);
            Wire(resistor, 1, coil, 0);
            Wire(coil, 1, cell, 1);
            Engine.RunFor(0.5f);
            Assert.Empty(Engine.Exceptions);
            coreHeight = coil.gmeTieXin.transform.localPosition.y;
            return Math.Abs(coil.cells[0].i);
        }

        [Fact]
        public void VariableInductorsSliderSetsItsInductanceAndSoHowFastItsCurrentRises()
        {
            float quick = VariableInductorAfterHalfASecond(0f, out float coreOut);
            Assert.InRange(quick, 0.2f * 0.55f, 0.2f * 0.72f);     // L/R = 0.5 s: 0.2 A (1 - e^-1)
            Assert.Equal(0.05f, coreOut, 4);

            float slow = VariableInductorAfterHalfASecond(1f, out float coreIn);
            Assert.InRange(slow, 0.2f * 0.25f, 0.2f * 0.33f);      // L/R = 1.5 s: 0.2 A (1 - e^-1/3)
            Assert.Equal(0.031f, coreIn, 4);
        }

        [Fact]
        public void WaterLevelControllerJoinsTheCircuitOnlyWhileTheWaterIsUpToItsLevel()
        {
            NewScene();
            var cell = Cell(2f, 0f);
            var controller = Device<_QiTa_ShuiWeiKongZhiQi_S>("QiTa_ShuiWeiKongZhiQi_S", 2, (go, c) => c.gmeWaterPlane = Child(go, "WaterPlane"));
            Saved(controller, 20f, -0.05f);                        // resistance, water height
            Wire(cell, 0, controller, 0);
            Wire(controller, 1, cell, 1);
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0f, controller.cells[0].i, 5);            // low water: open

            controller.gmeWaterPlane.transform.localPosition = new Vector3(0f, 0.02f, 0f);   // the water rises
            Engine.Run(5);
            Assert.Equal(0.1f, Math.Abs(controller.cells[0].i), 3);
            Assert.Equal(0.02f, controller.labObj.floatDates[1], 4);
        }

        [Fact]
        public void TemperatureControllerWarmsNearAHeaterAndJoinsTheCircuitFrom41Degrees()
        {
            NewScene();
            ElectricsCommon.QiTa_ReYuans.Clear();                  // no heaters left from other scenes
            var cell = Cell(2.2f, 0f);
            var controller = Device<_QiTa_WenDuKongZhiQi_S>("QiTa_WenDuKongZhiQi_S", 2, (go, c) => c.gmeShuiZhu = Child(go, "ShuiZhu"));
            Saved(controller, 22f, 20f);                           // resistance, temperature
            Wire(cell, 0, controller, 0);
            Wire(controller, 1, cell, 1);
            // A heater (full power) 5 cm in front of it: it warms towards 100 degrees by a third of
            // the gap a second, passing 41 degrees after 0.91 s.
            Heater(new Vector3(0f, 0f, 0.05f));
            Engine.RunFor(0.5f);
            Assert.Empty(Engine.Exceptions);
            float warming = controller.labObj.floatDates[1];
            Assert.InRange(warming, 30f, 35f);                     // 100 - 80 e^-0.17 = 32 degrees
            Assert.Equal(0f, controller.cells[0].i, 5);            // still open
            Assert.Equal((warming + 10f) * 16.85f / 60f, controller.gmeShuiZhu.transform.localScale.y, 0);   // saved a frame behind

            Engine.RunFor(1.5f);
            Assert.InRange(controller.labObj.floatDates[1], 55f, 62f);   // 100 - 80 e^-0.67 = 59 degrees
            Assert.Equal(0.1f, Math.Abs(controller.cells[0].i), 3);      // 2.2 V over its 22 ohm
            ElectricsCommon.QiTa_ReYuans.Clear();                  // the static list outlives the scene
        }

        /// <summary>
        /// A metal rod on rails in a magnet's field (the magnet flipped or not), driven by a 1.5 V
        /// cell, with both arrows shown.
        /// </summary>
        static _DianCi_JinShuGanYuCiChang_S RodInAField(int magnetFlipped)
        {
            NewScene();
            var cell = Cell(1.5f, 0f);
            var rod = Device<_DianCi_JinShuGanYuCiChang_S>("DianCi_JinShuGanYuCiChang_S", 2, (go, r) =>
            {
                Child(go, "CiTie");
                GameObject bar = Child(go, "JinShuBang");
                bar.AddComponent<TranslateControler>();
                bar.AddComponent<Rigidbody>();
                r.gmeArrowCurrent = Child(go, "ArrowCurrent");
                r.gmeArrowForce = Child(go, "ArrowForce");
            });
            Saved(rod, 1f, 10f, 0.5f, 0.2f, 0.1f);                 // resistance, over-current, field, length, mass
            rod.labObj.intDates[0] = magnetFlipped;
            rod.labObj.boolDates[0] = true;                        // current arrow shown
            rod.labObj.boolDates[1] = true;                        // force arrow shown
            Wire(cell, 0, rod, 0);
            Wire(rod, 1, cell, 1);
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            return rod;
        }

        [Fact]
        public void RodInAMagneticFieldShowsTheForceAcrossTheCurrentAndDropsOutOffTheRails()
        {
            var rod = RodInAField(0);
            float current = rod.cells[0].i;
            Assert.Equal(1.5f, Math.Abs(current), 3);
            Assert.True(rod.gmeArrowForce.activeSelf);
            Assert.Equal(Math.Sign(current) * 0.35f, rod.gmeArrowCurrent.transform.localPosition.y, 3);
            Assert.Equal(Math.Sign(current) * 2.12f, rod.gmeArrowForce.transform.localPosition.x, 3);

            var flipped = RodInAField(1);
            Assert.Equal(current, flipped.cells[0].i, 3);
            Assert.Equal(-Math.Sign(current) * 2.12f, flipped.gmeArrowForce.transform.localPosition.x, 3);   // the field reversed

            Transform bar = flipped.transform.Find("JinShuBang");
            bar.localPosition = new Vector3(-0.095f, 0.0762f, 0f);  // pushed off the rails' end
            Engine.Run(3);
            Assert.Equal(0f, flipped.cells[0].i);
            Assert.Equal(-0.1013f, bar.localPosition.x, 4);         // lying where it dropped
            Assert.False(flipped.gmeArrowForce.activeSelf);
        }

        [Theory]
        [InlineData(5000f, -25.7f)]                                // three quarters of full current
        public void PointerOhmmeterOnItsX1kRangeTurnsItsNeedleByTheCurrentItsBatteryDrives(float ohms, float angle)
        {
            NewScene();
            var meter = Device<_YiBiao_ZhiZhengShi_OuMuBiao_S>("YiBiao_ZhiZhengShi_OuMuBiao_S", 2, (go, m) =>
            {
                Child(go, "StaticObj/scale_ammeter_3/ZhiZhen");
                Child(go, "XuanNiu");
            });
            meter.labObj.intDates[0] = 1000;                       // the x1k range: 1.5 V behind 15 kohm
            Saved(meter, 1f);                                      // zero adjusted
            var resistor = Resistor(ohms);
            Wire(meter, 0, resistor, 0);
            Wire(resistor, 1, meter, 1);
            Engine.RunFor(6f);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(1.5f / (15000f + ohms), Math.Abs(resistor.cells[0].i), 7);
            float needle = meter.transform.Find("StaticObj/scale_ammeter_3/ZhiZhen").localEulerAngles.z;
            Assert.Equal(0f, Mathf.DeltaAngle(angle, needle), 0);
        }

        [Fact]
        public void NewPointerOhmmeterTurnsItsNeedleWithoutAZeroAdjustment()
        {
            NewScene();
            var meter = Device<_YiBiao_ZhiZhengShi_OuMuBiao_S>("YiBiao_ZhiZhengShi_OuMuBiao_S", 2, (go, m) =>
            {
                Child(go, "StaticObj/scale_ammeter_3/ZhiZhen");
                Child(go, "XuanNiu");
            });
            meter.labObj.intDates[0] = 1000;                       // the x1k range, nothing else set
            var resistor = Resistor(5000f);
            Wire(meter, 0, resistor, 0);
            Wire(resistor, 1, meter, 1);
            Engine.RunFor(6f);

            Assert.Empty(Engine.Exceptions);
            float needle = meter.transform.Find("StaticObj/scale_ammeter_3/ZhiZhen").localEulerAngles.z;
            Assert.Equal(0f, Mathf.DeltaAngle(-25.7f, needle), 0);  // three quarters of full current
        }

        [Fact]
        public void GalvanometerPlacedWithoutAFullScaleReadsOnceItsPanelGivesIt()
        {
            NewScene();
            Lab3D.propertySets.Clear();
            var cell = Cell(3f, 0f);
            var resistor = Resistor(1300f);                        // 2 mA round the loop
            var meter = Device<_YiBiao_ZhiZhengShi_DianLiuJi_S>("YiBiao_ZhiZhengShi_DianLiuJi_S", 3, (go, m) => Child(go, "zhizhen/zhizhen"));
            Saved(meter, 100f, 0f, 100f, 1f, 0f);                  // coil, full scale (none yet), series resistor, over-current, offset
            Wire(cell, 1, resistor, 0);
            Wire(resistor, 1, meter, 0);
            Wire(meter, 2, cell, 0);
            Engine.RunFor(1f);

            meter.SendMessage("SetPropertyPanel");
            Lab3D.propertySets[1].fProperty = 2f;                  // full scale 2 mA
            meter.SendMessage("ApplyPropertyPanel");
            Engine.RunFor(6f);

            Assert.Empty(Engine.Exceptions);
            float needle = meter.transform.Find("zhizhen/zhizhen").localEulerAngles.z;
            Assert.Equal(0f, Mathf.DeltaAngle(44.4f, needle), 0);   // full scale
        }

        [Fact]
        public void MultimetersKnobStepsFromOffToTheDcVoltRangesAndItsNeedleReadsTheVoltage()
        {
            NewScene();
            var meter = Device<_YiBiao_ZhiZhengShi_DuoYongDianBiao_S>("YiBiao_ZhiZhengShi_DuoYongDianBiao_S", 2, (go, m) =>
            {
                m.zhi_zhen = Child(go, "ZhiZhen");
                m.xuan_niu = Child(go, "XuanNiu");
            });
            meter.labObj.intDates[0] = (int)_YiBiao_ZhiZhengShi_DuoYongDianBiao_S.XuanNiuGear.OFF;
            Saved(meter, 0.1f, 100000f, 1f);                      // current-range and volt-range resistance, zero adjust
            var cell = Cell(5f, 0f);
            Wire(cell, 1, meter, 0);
            Wire(meter, 1, cell, 0);
            Engine.Run(3);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0f, meter.cells[0].i, 6);                 // off: 100 Mohm

            for (int click = 0; click < 5; click++)                // OFF, 100 mA, 10 mA, 1 mA, 2.5 V, 10 V
            {
                meter.SendMessage("OnMouseDownDeviceHotArea", "XuanNiuXiao");
            }
            Engine.RunFor(6f);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal((int)_YiBiao_ZhiZhengShi_DuoYongDianBiao_S.XuanNiuGear.DV10, meter.labObj.intDates[0]);
            Assert.Equal(300f, meter.xuan_niu.transform.localEulerAngles.y, 2);
            Assert.Equal(5f / 100000f, Math.Abs(meter.cells[0].i), 7);
            float needle = meter.zhi_zhen.transform.localEulerAngles.z;
            Assert.Equal(0f, Mathf.DeltaAngle(0f, needle), 0);     // 5 V: half of the 10 V scale
        }

        [Fact]
        public void DoublePoleSwitchOpensAndClosesItsTwoLoopsTogether()
        {
            NewScene();
            var sw = Device<_KaiGuan_SDDZ_S>("KaiGuan_SDDZ_S", 4, (go, k) => k.gmeHandle = Child(go, "Handle"));
            Saved(sw, 0.1f);                                       // each pole's resistance
            var loads = new _DianZu_DingZhi_S[2];
            for (int pole = 0; pole < 2; pole++)
            {
                var cell = Cell(1.5f, 0f);
                loads[pole] = Resistor(2.9f);
                Wire(cell, 0, loads[pole], 0);
                Wire(loads[pole], 1, sw, 2 * pole);
                Wire(sw, 2 * pole + 1, cell, 1);
            }
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.5f, Math.Abs(loads[0].cells[0].i), 3);
            Assert.Equal(0.5f, Math.Abs(loads[1].cells[0].i), 3);

            sw.TrunLaGan("LaGan", 1f);                             // lifted
            Engine.Run(5);
            Assert.Equal(0f, loads[0].cells[0].i, 5);
            Assert.Equal(0f, loads[1].cells[0].i, 5);
        }

        [Fact]
        public void BandSwitchJoinsItsCommonTerminalToTheTerminalOfTheChosenBand()
        {
            NewScene();
            var sw = Device<_KaiGuan_BoDuan_S>("KaiGuan_BoDuan_S", 7, (go, k) => Child(go, "XuanNiu").AddComponent<ElectricsDeviceXuanNiu_S>());
            Saved(sw, 0.1f);                                       // contact resistance
            sw.labObj.intDates[0] = 1;                             // the first band
            var cell = Cell(1.5f, 0f);
            var first = Resistor(2.9f);
            var third = Resistor(2.9f);
            Wire(cell, 0, sw, 0);                                  // the common terminal
            Wire(sw, 1, first, 0);
            Wire(first, 1, cell, 1);
            Wire(sw, 3, third, 0);
            Wire(third, 1, cell, 1);
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.5f, Math.Abs(first.cells[0].i), 3);
            Assert.Equal(0f, third.cells[0].i, 5);

            sw.TrunXuanNiu("XuanNiu", 2, false);                   // turned to the third band
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0f, first.cells[0].i, 5);
            Assert.Equal(0.5f, Math.Abs(third.cells[0].i), 3);
            Assert.Equal(3, sw.labObj.intDates[0]);
            Assert.Equal(72f, sw.transform.Find("XuanNiu").localEulerAngles.y, 2);
        }

        [Fact]
        public void ANewlyPlacedBandSwitchJoinsItsCommonTerminalToTheFirstBand()
        {
            NewScene();
            var sw = Device<_KaiGuan_BoDuan_S>("KaiGuan_BoDuan_S", 7, (go, k) => Child(go, "XuanNiu").AddComponent<ElectricsDeviceXuanNiu_S>());
            var cell = Cell(1.5f, 0f);
            var first = Resistor(3f);
            Wire(cell, 0, sw, 0);                                  // the common terminal
            Wire(sw, 1, first, 0);
            Wire(first, 1, cell, 1);
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.5f, Math.Abs(first.cells[0].i), 3);
        }

        [Fact]
        public void PhotoresistorsResistanceFallsFromItsMaximumToItsMinimumAsALightComesNear()
        {
            NewScene();
            ElectricsCommon.QiTa_GuangYuans.Clear();               // no lights left from other scenes
            var cell = Cell(1f, 0f);
            var photo = Device<_DianZu_GuangMin_S>("DianZu_GuangMin_S", 2);
            Saved(photo, 10f, 100f, 10f);                          // lit and dark resistance, most power (W)
            Wire(cell, 0, photo, 0);
            Wire(photo, 1, cell, 1);
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.01f, Math.Abs(photo.cells[0].i), 4);    // dark: 100 ohm

            // A light (full power) 2.5 cm away gives half the most light: 2.35 R1 R2 / (R2 - R1) / (L + 2.35 R1 / (R2 - R1)).
            GameObject lightObj = new GameObject("QiTa_GuanYuan_S");
            lightObj.transform.position = new Vector3(0.025f, 0f, 0f);
            lightObj.SetActive(false);
            lightObj.AddComponent<_QiTa_GuanYuan_S>().Spotlight = Child(lightObj, "Spotlight").AddComponent<Light>();
            lightObj.SetActive(true);
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(1f / (2350f / 90f / (1.175f + 23.5f / 90f)), Math.Abs(photo.cells[0].i), 3);   // 18.2 ohm

            lightObj.transform.position = Vector3.zero;            // right on it: as lit as it gets
            Engine.Run(5);
            Assert.Equal(0.1f, Math.Abs(photo.cells[0].i), 3);     // 10 ohm
            ElectricsCommon.QiTa_GuangYuans.Clear();               // the static list outlives the scene
        }

        [Fact]
        public void PhotoresistorsProgramVariablesFollowTheCircuit()
        {
            NewScene();
            ElectricsCommon.QiTa_GuangYuans.Clear();
            var cell = Cell(1f, 0f);
            var photo = Device<_DianZu_GuangMin_S>("DianZu_GuangMin_S", 2);
            Saved(photo, 10f, 100f, 10f);
            Wire(cell, 0, photo, 0);
            Wire(photo, 1, cell, 1);
            Engine.Run(5);

            Assert.Empty(Engine.Exceptions);
            var current = LabProgram.BLs.Find(bl => bl.name == photo.labObj.showName + "的电流");
            Assert.Equal(0.01f, Math.Abs(float.Parse(current.strValue)), 4);   // dark: 100 ohm
        }

        [Fact]
        public void PhotoresistorBurnsOutAboveItsPowerLimitInWatts()
        {
            NewScene();
            ElectricsCommon.QiTa_GuangYuans.Clear();
            var cell = Cell(3f, 0f);
            var photo = Device<_DianZu_GuangMin_S>("DianZu_GuangMin_S", 2);
            Saved(photo, 10f, 100f, 0.05f);                        // most power 0.05 W
            Wire(cell, 0, photo, 0);
            Wire(photo, 1, cell, 1);
            Engine.Run(5);

            Assert.Empty(Engine.Exceptions);
            Assert.True(photo.labObj.boolDates[1]);                // dark: 0.03 A, 0.09 W burnt it out
            Assert.Equal(0f, photo.cells[0].i, 5);
        }

        /// <summary>The resistance box's five knobs, tenths to thousands, by their hidden names.</summary>
        static readonly int[] BoxKnobs = { 35274, 37284, 37308, 37332, 37356 };

        static _DianZu_DianZuXiang_S ResistanceBox(float ohms)
        {
            var box = Device<_DianZu_DianZuXiang_S>("DianZu_DianZuXiang_S", 2, (go, b) =>
            {
                foreach (int knob in BoxKnobs)
                {
                    var dial = Child(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(knob)).AddComponent<ElectricsDevice_DianZuXian_XuanNiu_S>();
                    dial.GearAngle = new float[10];                // one angle a digit
                }
            });
            Saved(box, ohms, 0.5f);                                // resistance, over-current
            return box;
        }

        [Fact]
        public void ResistanceBoxSetsItsKnobsToItsDigitsAndBurnsOutAboveItsCurrentLimit()
        {
            NewScene();
            var cell = Cell(2.468f, 0f);
            var box = ResistanceBox(1234.5f);
            Wire(cell, 0, box, 0);
            Wire(box, 1, cell, 1);
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(2.468f / 1234.5f, Math.Abs(box.cells[0].i), 6);
            int[] digits = { 5, 4, 3, 2, 1 };
            for (int k = 0; k < BoxKnobs.Length; k++)
            {
                Transform knob = box.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(BoxKnobs[k]));
                Assert.Equal(digits[k], knob.GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>().Gear);
            }

            NewScene();
            var high = Cell(20f, 0f);
            var burnt = ResistanceBox(20f);
            Wire(high, 0, burnt, 0);
            Wire(burnt, 1, high, 1);
            Engine.Run(10);
            Assert.Empty(Engine.Exceptions);
            Assert.True(burnt.labObj.boolDates[1]);                // 1 A burnt it out
            Assert.Equal(0f, burnt.cells[0].i);
        }

        [Fact]
        public void ResistanceBoxTakesTheResistanceAProgramGivesIt()
        {
            NewScene();
            var cell = Cell(2f, 0f);
            var box = ResistanceBox(100f);
            Wire(cell, 0, box, 0);
            Wire(box, 1, cell, 1);
            Engine.Run(5);
            Assert.Equal(0.02f, Math.Abs(box.cells[0].i), 5);

            string name = box.labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32522);
            var resistance = LabProgram.BLs.Find(bl => bl.name == name);
            // The real suffix starts with the name separator; the stand-in strings do not.
            resistance.name = box.labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8846) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32522);
            resistance.strValue = "40";                            // as a program sets it
            ElectricsCommon.hasChanged = true;                     // and has the circuit solved again
            Engine.Run(5);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(40f, box.labObj.floatDates[0]);
            Assert.Equal(0.05f, Math.Abs(box.cells[0].i), 5);
        }

        /// <summary>
        /// Three-phase sources: their terminals, the coil part they turn, and the source resistance
        /// a load across terminals 0 and 1 sees (a delta's other two windings lie in parallel).
        /// </summary>
        public static TheoryData<Type, int, string, float> ThreePhaseSources => new TheoryData<Type, int, string, float>
        {
            { typeof(_DianYuan_SanXiangJiaoLiu_S), 6, "CiTie", 0.3f },                          // three separate windings
            { typeof(_DianYuan_SanXiangXing_S), 4, "Model/Transformer/Lamination_001", 0.3f },  // star: 0 is the neutral
            { typeof(_DianYuan_SanXiangSanJiao_S), 3, "线圈框架", 0.2f },                        // delta: 0.3 || 0.6
        };

        [Theory]
        [MemberData(nameof(ThreePhaseSources))]
        public void ThreePhaseSourceWhileOnDrivesAnAlternatingCurrentWithItsRmsVoltage(Type type, int terminals, string coil, float sourceOhms)
        {
            NewScene();
            var source = AnyDevice(type, terminals, go => Child(go, coil));
            Saved(source, 0.3f, 5f, 1f);                           // winding resistance, rated (RMS) voltage, 1 Hz
            source.labObj.boolDates[0] = true;                     // switched on
            var load = Resistor(10f);
            Wire(source, 0, load, 0);
            Wire(load, 1, source, 1);
            float min = 0f, max = 0f;
            for (int frame = 0; frame < 60; frame++)               // 1.2 s: over a whole period
            {
                Engine.Run(1);
                min = Math.Min(min, load.cells[0].i);
                max = Math.Max(max, load.cells[0].i);
            }

            Assert.Empty(Engine.Exceptions);
            float peak = 5f * (float)Math.Sqrt(2) / (10f + sourceOhms);
            Assert.Equal(peak, max, 2);
            Assert.Equal(-peak, min, 2);
        }

        [Fact]
        public void IdealSourceKeepsItsFullVoltageAcrossAnyLoad()
        {
            float[] loads = { 8f, 2f };
            foreach (float ohms in loads)
            {
                NewScene();
                var source = Device<_DianYuan_LiXiang_S>("DianYuan_LiXiang_S", 2);
                Saved(source, 0f, 4f);                             // no internal resistance, 4 V
                var load = Resistor(ohms);
                Wire(source, 0, load, 0);
                Wire(load, 1, source, 1);
                Engine.Run(5);
                Assert.Empty(Engine.Exceptions);
                Assert.Equal(4f / ohms, Math.Abs(load.cells[0].i), 3);
                Assert.Equal(4f, Math.Abs(load.cells[0].u), 3);    // no drop inside it
            }
        }
    }
}
