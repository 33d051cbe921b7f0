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
            var charge = go.AddComponent<_DianDianHe_S>();
            ElectricsRig.ThrowScriptErrors();
            charge.enabled = false;                               // its own drawing is not under test
            LabObjectNewton labObj = charge.labObj;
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
    
        [Fact]
        public void EquipotentialPlaneIsBandedByThePotentialOfTheCharges()
        {
            NewScene();
            Charge(Vector3.zero, 1e-9);                           // k q = 9 V m
            GameObject camera = new GameObject("TestCamera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();

            GameObject go = new GameObject("DengShiMian");
            go.SetActive(false);
            ElectricsRig.MeshChild(go, "Body").AddComponent<BoxCollider>();
            foreach (string corner in new[] { "Corner_LBB_XY", "Corner_RTB_XY", "Corner_LBB_XY_OtherSide", "Corner_RTB_XY_OtherSide" })
            {
                ElectricsRig.MeshChild(go, corner);
            }
            var plane = go.AddComponent<_DengShiMian_S>();
            plane.gmeQuad = ElectricsRig.MeshChild(go, "Quad");         // a unit square through the charge
            plane.gmeQuadBack = ElectricsRig.MeshChild(go, "QuadBack");
            go.SetActive(true);
            Engine.Run(2);
            ElectricsRig.ThrowScriptErrors();
            Assert.Equal(1190, plane.labObj.iNewtonType);
            var image = (Texture2D)plane.gmeQuad.GetComponent<MeshRenderer>().material.GetTexture("_UnlitColorMap");

            // 512 texels a unit: 128 texels is 0.25 m, where V = 36 V; bands of 5 V leave 1 V, a fifth.
            Assert.Equal(0.2f, image.GetPixel(384, 256).a, 3);
            Assert.Equal(0.2f, image.GetPixel(256, 384).a, 3);     // the same distance the other way
            Assert.Equal(0.2f, image.GetPixel(256, 384).r, 3);     // in the plane's (white) colour
            Assert.Equal(0.4f, image.GetPixel(320, 256).a, 3);     // 0.125 m: 72 V
        }
    }
}
