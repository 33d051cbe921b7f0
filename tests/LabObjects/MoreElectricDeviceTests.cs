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
        static _DianYuan_GanDianChi_1D5V_1_S Cell(float volts, float internalOhms)
        {
            var cell = Device<_DianYuan_GanDianChi_1D5V_1_S>("DianYuan_GanDianChi_1D5V_1_S", 2);
            Saved(cell, internalOhms, volts, 100f);                // resistance, voltage, over-current
            return cell;
        }

        static _DianZu_DingZhi_S Resistor(float ohms)
        {
            var resistor = Device<_DianZu_DingZhi_S>("DianZu_DingZhi_S", 2);
            Saved(resistor, ohms, 100f);
            return resistor;
        }

        /// <summary>A device of the given type, named as its type without the leading underscore.</summary>
        static ElectricsDevice AnyDevice(Type type, int terminals, Action<GameObject> build)
        {
            Action<GameObject, ElectricsDevice> withParts = (go, d) => build(go);
            return (ElectricsDevice)typeof(ElectricsRig).GetMethod("Device").MakeGenericMethod(type)
                .Invoke(null, new object[] { type.Name.Substring(1), terminals, withParts });
        }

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
    }
}
