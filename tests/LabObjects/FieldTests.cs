using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.LabObjects
{
    /// <summary>
    /// What the field displays compute from the scene's charges: a field line (_DianChangXian_S)
    /// traced step by step along the field, and the equipotential plane (_DengShiMian_S) banded by
    /// the potential.
    /// </summary>
    [Collection("Unity")]
    public class FieldTests
    {
        /// <summary>A point charge q at the given place, taken into the run's objects.</summary>
        static LabObjectNewton Charge(Vector3 at, double q)
        {
            GameObject go = new GameObject("DianDianHe");
            go.transform.position = at;
            LabObjectNewton labObj = go.AddComponent<_DianDianHe_S>().labObj;
            ElectricsRig.ThrowScriptErrors();
            labObj.x = at.x; labObj.y = at.y; labObj.z = at.z;
            labObj.dNewtonDatas[0] = q;
            NewtonCommon.labObjNewtons.Add(labObj);
            return labObj;
        }

        static void NewScene()
        {
            Engine.Reset();
            Lab3D.labObjs.Clear();
            NewtonCommon.labObjNewtons.Clear();
            NewtonCommon.dScale = 1;
            Lab3D.iPlayStation = LabNewton.PlayStation.Stop;
        }

        [Fact]
        public void FieldLineRunsOutFromAPositiveChargeAndEndsBackOnIt()
        {
            NewScene();
            Charge(Vector3.zero, 1e-6);

            // The field line marker a charge puts around itself (the prefab's two lines and arrows).
            GameObject go = new GameObject("DianChangXian");
            go.SetActive(false);
            go.transform.position = new Vector3(0.25f, 0f, 0f);
            var line = go.AddComponent<_DianChangXian_S>();
            line.lineRenderer = ElectricsRig.Child(go, "Line").AddComponent<LineRenderer>();
            line.lineRenderer_1 = ElectricsRig.Child(go, "Line_1").AddComponent<LineRenderer>();
            line.gmeShapeArrow = ElectricsRig.MeshChild(go, "Arrow");
            line.gmeShapeArrow_1 = ElectricsRig.MeshChild(go, "Arrow_1");
            go.SetActive(true);
            line.Refresh();
            ElectricsRig.ThrowScriptErrors();

            int n = NewtonCommon.iDCX_Length;
            Vector3 end = line.lineRenderer.GetPosition(n - 1);
            Assert.Equal(0.25f + (n - 1) * NewtonCommon.fDCX_Step, end.x, 3);   // straight out along the radius
            Assert.Equal(0f, end.y, 4);
            Assert.True(line.gmeShapeArrow.activeSelf);
            Assert.Equal(Quaternion.LookRotation(Vector3.right).eulerAngles, line.gmeShapeArrow.transform.rotation.eulerAngles);

            Vector3 back = line.lineRenderer_1.GetPosition(n - 1);                // traced against the field
            Assert.True(back.magnitude <= 0.05f);                                  // it stops at the charge
            Assert.False(line.gmeShapeArrow_1.activeSelf);                         // too short for an arrow
        }
    }
}
