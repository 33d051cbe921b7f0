using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Tests.LabObjects.ElectricsRig;

namespace Tests.LabObjects
{
    /// <summary>
    /// The circuit diagram panel turns its drawing into the real circuit: each drawn device becomes
    /// its prefab (with the drawing's values), each drawn wire a wire between their terminals.
    /// </summary>
    [Collection("Unity")]
    public class CircuitDiagramTests
    {
        /// <summary>A prefab under an inactive holder, so it wakes only when instantiated.</summary>
        internal static GameObject Prefab<T>(GameObject holder, string path, string typeName, int terminals) where T : ElectricsDevice
        {
            GameObject go = new GameObject(typeName);
            go.transform.SetParent(holder.transform);
            for (int i = 0; i < terminals; i++)
            {
                Child(go, "jiexianzhu" + i);
                Child(go, "jxz_" + i);
            }
            go.AddComponent<T>().TypeName = typeName;
            UnityEngine.StandIn.Assets.Add(path, go);
            return go;
        }

        static LabObjectDianLuTu.ElecObject Drawn(string prefab, string type, Vector2 at, params float[] floats)
        {
            var labObj = new Lab3D.LabObject();
            labObj.prefabName = prefab;
            labObj.floatDates.AddRange(floats);
            labObj.boolDates.AddRange(new[] { false, false });
            return new LabObjectDianLuTu.ElecObject { strType = type, position = at, labObj = labObj, islabObjDataFromReal = true };
        }

        static LabObjectDianLuTu.WireObject Line(LabObjectDianLuTu.ElecObject from, int i, LabObjectDianLuTu.ElecObject to, int j)
        {
            return new LabObjectDianLuTu.WireObject
            {
                JXZ_From_ElecObj = from, JXZ_From_Index = i, JXZ_To_ElecObj = to, JXZ_To_Index = j,
                JieControlDots = new List<Vector2>(), colReal = Color.red,
            };
        }

        [Fact]
        public void ASavedDiagramLoadsAndCopiesWithItsComponents()
        {
            NewScene();
            var diagram = new LabObjectDianLuTu();
            var resistor = Drawn("Prefabs/Resistor", "电阻", new Vector2(40, 0), 6f, 100f);
            resistor.guid = "R1"; resistor.strMark = "R1"; resistor.strImageName = "R";
            resistor.labObj.name = resistor.labObj.parentName = resistor.labObj.type = resistor.labObj.guid = "R1";
            resistor.labObj.gmeObj = new GameObject("R1");
            resistor.iJXZCount = 2;
            resistor.vctJXZ = new[] { new Vector2(-2f, 0f), new Vector2(2f, 0f) };
            resistor.vctJXZ_Position = new[] { new Vector2(38f, 0f), new Vector2(42f, 0f) };
            resistor.vctJXZ_Enable = new[] { true, true };
            resistor.intDates = new List<int>(); resistor.floatDates = new List<float> { 6f };
            resistor.strDates = new List<string>(); resistor.boolDates = new List<bool>();
            resistor.vector3Dates = new List<Vector3>(); resistor.colorDates = new List<Color>();
            diagram.elecObjs.Add(resistor);
            Lab3D.strNowFileVersion = "3";
            var stream = new System.IO.MemoryStream();
            diagram.SubSave(new System.IO.BinaryWriter(stream));
            stream.Position = 0;

            var loaded = new LabObjectDianLuTu();
            loaded.SubLoad(new System.IO.BinaryReader(stream));
            var copy = new LabObjectDianLuTu();
            copy.SubCopy(loaded);

            Assert.Equal(stream.Length, stream.Position);
            foreach (var panel in new[] { loaded, copy })
            {
                var part = Assert.Single(panel.elecObjs);
                Assert.Equal(new Vector2(42f, 0f), part.vctJXZ_Position[1]);
                Assert.True(part.vctJXZ_Enable[1]);
                Assert.Equal(new[] { 6f }, part.floatDates);
            }
        }

        [Fact]
        public void DiagramOfACellAndAResistorBecomesARealCircuitThatCarriesItsCurrent()
        {
            NewScene();
            GameObject holder = new GameObject("Prefabs");
            holder.SetActive(false);
            Prefab<_DianYuan_GanDianChi_1D5V_1_S>(holder, "Prefabs/Cell", "DianYuan_GanDianChi_1D5V_1_S", 2);
            Prefab<_DianZu_DingZhi_S>(holder, "Prefabs/Resistor", "DianZu_DingZhi_S", 2);
            GameObject wire = Child(holder, "Wire");
            WireParts(wire);
            UnityEngine.StandIn.Assets.Add("ElectricsObjects/Wire", wire);

            var diagram = new LabObjectDianLuTu();
            var cell = Drawn("Prefabs/Cell", "电源", new Vector2(0, 0), 0f, 3f, 100f);      // r, E, over-current
            var resistor = Drawn("Prefabs/Resistor", "电阻", new Vector2(40, 0), 6f, 100f); // R, over-current
            diagram.elecObjs.Add(cell);
            diagram.elecObjs.Add(resistor);
            diagram.wireObjs.Add(Line(cell, 0, resistor, 0));
            diagram.wireObjs.Add(Line(resistor, 1, cell, 1));

            new GameObject("AppCanvas");
            new GameObject("AcViewDXZnew1(Clone)");
            GameObject panelObject = new GameObject("PanelDianLuTu");
            panelObject.SetActive(false);
            var panel = panelObject.AddComponent<_PanelDianLuTuGrid_S>();
            panel.labObjDianLuTu = diagram;
            panel.gmePanelDLT = new GameObject("PanelDLT");
            panel.gmePanelClient = new GameObject("PanelClient");
            panel.gmePanelMenu = new GameObject("PanelMenu");
            panel.gmePanelMenuWire = new GameObject("PanelMenuWire");

            panel.ToRealCircuit();
            Engine.Run(5);

            Assert.Empty(Engine.Exceptions);
            var realResistor = resistor.labObjToReal.gmeObj.GetComponent<_DianZu_DingZhi_S>();
            Assert.Equal(new Vector3(2f, 0f, 0f), realResistor.transform.position);      // 0.05 per diagram unit
            Assert.Equal(0.5f, Math.Abs(realResistor.cells[0].i), 4);                    // 3 V / 6 ohm
            Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<_Wire_S>().Length);            // the two drawn wires
        }
    }
}
