using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The labs' toolboxes (LoadOpticsQJX, LoadElectricsQJX into Lab3D.labQJX) as the labs load them on waking.</summary>
    [Collection("Unity")]
    public class ToolboxTests
    {
        [Fact]
        public void OpticsLabFillsItsToolboxOnWaking()
        {
            Engine.Reset();
            Lab3D.labQJX.buttons.Clear();
            new GameObject("RunOptics").AddComponent<RunOptics_S>();

            Assert.Equal(43, Lab3D.labQJX.buttons.Count);
            LabQJX.QJXButton lens = Lab3D.labQJX.buttons[0];
            Assert.Equal("btnLens_1", lens.gmeObjBtnName);
            Assert.Equal(Lab3D.ResPath_OpticsButtons + "btnLen_1", lens.prefabBtnName);
            Assert.Equal(Lab3D.ResPath_Objects + "Lens_1", lens.gmeObjPrefabName);
            Assert.Equal(100, lens.Count);
            Assert.Equal(43, Lab3D.labQJX.buttons.Select(b => b.translateControl).Distinct().Count());
        }

        [Fact]
        public void ElectricsLabRebuildsItsToolboxAndKeepsItWhenCreationIsOff()
        {
            Engine.Reset();
            Lab3D.labQJX.buttons.Clear();
            Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton());
            new GameObject("GmeObjLayerForCreateElecWire");
            GameObject scene = new GameObject("Electrics");
            scene.AddComponent<RunElectrics_S>();

            Assert.Equal(67, Lab3D.labQJX.buttons.Count);                    // rebuilt, not appended
            LabQJX.QJXButton first = Lab3D.labQJX.buttons[0];
            Assert.StartsWith(Lab3D.ResPath_ElectricsButtons + "\\", first.prefabBtnName);
            Assert.StartsWith(Lab3D.ResPath_ElectricsObjects + "\\", first.gmeObjPrefabName);
            Assert.Equal(1, first.type);
            Assert.Equal(-1, Lab3D.labQJX.buttons[5].type);

            GameObject off = new GameObject("Electrics2");
            off.SetActive(false);
            RunElectrics_S run = off.AddComponent<RunElectrics_S>();
            run.CanCreateDevice = false;
            Lab3D.labQJX.buttons.RemoveAt(0);
            off.SetActive(true);
            Assert.Equal(66, Lab3D.labQJX.buttons.Count);
        }
    }
}
