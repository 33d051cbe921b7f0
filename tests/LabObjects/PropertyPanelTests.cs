using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.LabObjects
{
    /// <summary>
    /// A lab object's property panel: SetPropertyPanel fills Lab3D.propertySets with its rows, the
    /// property form lets them be edited, and ApplyPropertyPanel (the message the form sends on
    /// Apply) writes the edited rows back into the object's data.
    /// </summary>
    [Collection("Unity")]
    public class PropertyPanelTests
    {
        [Fact]
        public void SpringPanelRowsGoBackIntoTheSpringOnApply()
        {
            Engine.Reset();
            Lab3D.labObjs.Clear();
            Lab3D.propertySets.Clear();
            NewtonCommon.dScale = 1;
            MotionTests.MainCamera();
            GameObject go = MotionTests.Spring(Vector3.zero).gameObject;
            ElectricsRig.ThrowScriptErrors();
            LabObjectNewton labObj = (LabObjectNewton)Lab3D.labObjs.Last();
            Assert.Equal(501, labObj.iNewtonType);                 // a spring to a fixed point

            go.SendMessage("SetPropertyPanel");
            Assert.Equal(labObj.showName, Lab3D.propertySets[1].strProperty);
            Assert.Equal(10.0, Lab3D.propertySets[2].dProperty);     // k
            Lab3D.propertySets[2].dProperty = 25;                    // as the form writes an edit
            Lab3D.propertySets[4].strProperty = Lab3D.propertySets[4].dropdownLists[2];
            Lab3D.propertySets[11].fProperty = 0.25f;

            go.SendMessage("ApplyPropertyPanel");

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(25.0, labObj.dNewtonDatas[0]);
            Assert.Equal(2, labObj.intDates[0]);                     // the third mode
            Assert.Equal(0.75f, labObj.floatDates[1], 5);            // the panel shows its complement
        }

        [Fact]
        public void ResistorPanelsNewResistanceGoesIntoTheCircuitOnApply()
        {
            ElectricsRig.NewScene();
            Lab3D.propertySets.Clear();
            var cell = ElectricsRig.Cell(3f, 0f);
            var resistor = ElectricsRig.Resistor(3f);
            ElectricsRig.Wire(cell, 0, resistor, 0);
            ElectricsRig.Wire(resistor, 1, cell, 1);
            Engine.Run(5);
            Assert.Equal(1f, System.Math.Abs(resistor.cells[0].i), 3);

            resistor.SendMessage("SetPropertyPanel");
            Assert.Equal(3f, Lab3D.propertySets[1].fProperty);        // its resistance
            Lab3D.propertySets[1].fProperty = 6f;
            resistor.SendMessage("ApplyPropertyPanel");
            Engine.Run(5);

            ElectricsRig.ThrowScriptErrors();
            Assert.Equal(0.5f, System.Math.Abs(resistor.cells[0].i), 3);
            Assert.Equal(6f, resistor.labObj.floatDates[0]);          // and into what is saved
        }
    }
}
