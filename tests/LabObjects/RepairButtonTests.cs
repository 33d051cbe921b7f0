using Lab.Electrics.Kernel;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Tests.LabObjects.ElectricsRig;

namespace Tests.LabObjects
{
    [Collection("Unity")]
    public class RepairButtonTests
    {
        [Fact]
        public void RepairButtonMendsTheSelectedBlownFuseAndTheCurrentFlowsAgain()
        {
            NewScene();
            var cell = Cell(6f, 0f);
            var resistor = Resistor(2f);
            var fuse = Fuse();
            Wire(cell, 0, resistor, 0);
            Wire(resistor, 1, fuse, 0);
            Wire(fuse, 1, cell, 1);
            Engine.Run(10);
            Assert.True(fuse.labObj.boolDates[0]);                 // 3 A blew it

            // A larger load (0.5 A), then the object menu's repair button on the selected fuse.
            resistor.cells[0].r = resistor.cells[0].value = 12f;
            ElectricsCommon.hasChanged = true;
            new GameObject("FormPanel3DAnyR");
            Lab3D.lastSelectedGmeObjName = fuse.labObj.name;
            new GameObject("RepairButton").AddComponent<PanelButtonRepair_S>().OnButtonRepairDown();
            Engine.Run(10);

            Assert.Empty(Engine.Exceptions);
            Assert.False(fuse.labObj.boolDates[0]);
            Assert.Equal(0.5f, System.Math.Abs(resistor.cells[0].i), 3);
        }
    }
}
