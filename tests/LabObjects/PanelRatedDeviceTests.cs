using System;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Tests.LabObjects.ElectricsRig;

namespace Tests.LabObjects
{
    /// <summary>
    /// Devices rated through their property panel (PropertyPanelViewModel's items) rather than
    /// saved slots, and the metal wire of the thermal-effect rig (see ElectricDeviceTests).
    /// </summary>
    [Collection("Unity")]
    public class PanelRatedDeviceTests
    {
        static ElectricsDevice Lamp(Type type, string light, float volts, float watts)
        {
            var lamp = AnyDevice(type, 2, go =>
            {
                Child(go, light).AddComponent<Light>();
                MeshChild(go, "DengSi");
            });
            var ratings = lamp.PropertyPanelViewModel.PropertyItems.OfType<ElecPropertyItemInputFloat>().ToArray();
            ratings[0].Value = volts;                              // as the panel sets them
            ratings[1].Value = watts;
            return lamp;
        }

        public static TheoryData<Type, string, float> PanelLamps => new TheoryData<Type, string, float>
        {
            // its light, its brightness at the rated current
            { typeof(_ShuChu_XiaoDengPao_2_S), "Point light", 3f },
            { typeof(_ShuChu_XiaoDengPao_3_S), "Point light", 3f },
            { typeof(_ShuChu_BaiZhiDeng_S), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39394), 1f },
        };

        [Theory]
        [MemberData(nameof(PanelLamps))]
        public void LampRatedOnItsPanelGlowsFullAtItsRatedCurrentAndBurnsOutAboveIt(Type type, string light, float full)
        {
            NewScene();
            var cell = Cell(6f, 0f);
            var lamp = Lamp(type, light, 6f, 3f);                 // 12 ohm, 0.5 A rated
            Wire(cell, 0, lamp, 0);
            Wire(lamp, 1, cell, 1);
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.5f, Math.Abs(lamp.cells[0].i), 3);
            Light glow = lamp.transform.Find(light).GetComponent<Light>();
            Assert.True(glow.enabled);
            Assert.Equal(full, glow.intensity, 3);

            NewScene();
            var over = Cell(9f, 0f);                               // 0.75 A, past 1.3 and 1.1 times rated
            var burnt = Lamp(type, light, 6f, 3f);
            Wire(over, 0, burnt, 0);
            Wire(burnt, 1, over, 1);
            Engine.Run(5);
            Assert.Empty(Engine.Exceptions);
            Assert.False(burnt.transform.Find(light).GetComponent<Light>().enabled);
            Assert.Equal(0f, burnt.cells[0].i, 5);
        }

        [Fact]
        public void MetalWireOfTheThermalEffectRigCarriesTheLoopsCurrent()
        {
            NewScene();
            var cell = Cell(1.5f, 0f);
            var resistor = Resistor(3f);
            var metal = Device<_QiTa_JingShuSiReXiaoYing_S>("QiTa_JingShuSiReXiaoYing_S", 2);
            Wire(cell, 0, resistor, 0);
            Wire(resistor, 1, metal, 0);
            Wire(metal, 1, cell, 1);
            Engine.Run(5);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.5f, Math.Abs(resistor.cells[0].i), 3);
            Assert.Equal(0.5f, Math.Abs(metal.cells[0].i), 3);
        }
    }
}
