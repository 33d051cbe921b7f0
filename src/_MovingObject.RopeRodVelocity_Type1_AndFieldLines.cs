/*
 * Applies rope and rigid-rod limits to this object's velocity, and keeps a set of child field-line
 * objects around it. The constraint method reads the partner object's type code, anchor position,
 * optional pulleys and total length, and changes only labObj's velocity components. RefreshDLX
 * treats its cached angular steps and colour as a record of the last build. It rebuilds the child
 * lines only when those values differ from the shared ones in NewtonCommon, and then raises
 * NewtonCommon.isNeedRefreshDCX. OnDestroy raises the shared refresh flags so the rest of the
 * scene redraws once this object is gone.
 */
using System;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
    public void Velocity_Position_ShengZiGangXingGan_Type1(LabObjectNewton labObjNewtonOther)
    {
        if (labObjNewtonOther == null)
        {
            return;
        }

        int iType = 0;
        // Type code 601 selects rope handling and 701 selects rod handling; any other code leaves
        // iType at 0, and the method returns without changing anything.
        if (labObjNewtonOther.iNewtonType == 601)
        {
            iType = 1;
        }
        else if (labObjNewtonOther.iNewtonType == 701)
        {
            iType = 2;
        }

        if (iType == 1)
        {
            // Acts only when the partner's first string entry names this object.
            if (labObjNewtonOther.strDates[0] != labObj.name)
            {
                return;
            }

            double num_Distance_CE;
            double num_Length_Free;
            double numVec_X;
            double numVec_Y;
            double numVec_Z;

            // The branches choose the anchor point nearest this object: the partner itself, pulley
            // 1, or pulley 2. Free length is the total length minus the rope already laid between
            // the partner and the pulleys.
            if (labObjNewtonOther.labObjHuaLun1 == null && labObjNewtonOther.labObjHuaLun2 == null)
            {
                num_Distance_CE =
                    Math.Sqrt(
                        (labObj.x - labObjNewtonOther.x) * (labObj.x - labObjNewtonOther.x) +
                        (labObj.y - labObjNewtonOther.y) * (labObj.y - labObjNewtonOther.y) +
                        (labObj.z - labObjNewtonOther.z) * (labObj.z - labObjNewtonOther.z)
                        );

                numVec_X = labObjNewtonOther.x - labObj.x;
                numVec_Y = labObjNewtonOther.y - labObj.y;
                numVec_Z = labObjNewtonOther.z - labObj.z;

                num_Length_Free = labObjNewtonOther.dNewtonDatas[0];
            }
            else if (labObjNewtonOther.labObjHuaLun1 != null && labObjNewtonOther.labObjHuaLun2 == null)
            {
                num_Distance_CE =
                    Math.Sqrt(
                        (labObj.x - labObjNewtonOther.labObjHuaLun1.x) * (labObj.x - labObjNewtonOther.labObjHuaLun1.x) +
                        (labObj.y - labObjNewtonOther.labObjHuaLun1.y) * (labObj.y - labObjNewtonOther.labObjHuaLun1.y) +
                        (labObj.z - labObjNewtonOther.labObjHuaLun1.z) * (labObj.z - labObjNewtonOther.labObjHuaLun1.z)
                        );

                double num_Projection_AB =
                    Math.Sqrt(
                        (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) * (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) +
                        (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) * (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) +
                        (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z) * (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z)
                        );

                // Example: a total length of 5 with pulley 1 at distance 2 from the partner leaves
                // a free length of 3 between pulley 1 and this object.
                num_Length_Free = labObjNewtonOther.dNewtonDatas[0] - num_Projection_AB;

                numVec_X = labObjNewtonOther.labObjHuaLun1.x - labObj.x;
                numVec_Y = labObjNewtonOther.labObjHuaLun1.y - labObj.y;
                numVec_Z = labObjNewtonOther.labObjHuaLun1.z - labObj.z;
            }
            else if (labObjNewtonOther.labObjHuaLun1 == null)
            {
                num_Distance_CE =
                    Math.Sqrt(
                        (labObj.x - labObjNewtonOther.labObjHuaLun2.x) * (labObj.x - labObjNewtonOther.labObjHuaLun2.x) +
                        (labObj.y - labObjNewtonOther.labObjHuaLun2.y) * (labObj.y - labObjNewtonOther.labObjHuaLun2.y) +
                        (labObj.z - labObjNewtonOther.labObjHuaLun2.z) * (labObj.z - labObjNewtonOther.labObjHuaLun2.z)
                        );

                double num_Projection_AB =
                    Math.Sqrt(
                        (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun2.x) * (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun2.x) +
                        (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun2.y) * (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun2.y) +
                        (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun2.z) * (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun2.z)
                        );

                num_Length_Free = labObjNewtonOther.dNewtonDatas[0] - num_Projection_AB;

                numVec_X = labObjNewtonOther.labObjHuaLun2.x - labObj.x;
                numVec_Y = labObjNewtonOther.labObjHuaLun2.y - labObj.y;
                numVec_Z = labObjNewtonOther.labObjHuaLun2.z - labObj.z;
            }
            else
            {
                num_Distance_CE =
                    Math.Sqrt(
                        (labObj.x - labObjNewtonOther.labObjHuaLun2.x) * (labObj.x - labObjNewtonOther.labObjHuaLun2.x) +
                        (labObj.y - labObjNewtonOther.labObjHuaLun2.y) * (labObj.y - labObjNewtonOther.labObjHuaLun2.y) +
                        (labObj.z - labObjNewtonOther.labObjHuaLun2.z) * (labObj.z - labObjNewtonOther.labObjHuaLun2.z)
                        );

                double num_Projection_BE =
                    Math.Sqrt(
                        (labObjNewtonOther.labObjHuaLun1.x - labObjNewtonOther.labObjHuaLun2.x) * (labObjNewtonOther.labObjHuaLun1.x - labObjNewtonOther.labObjHuaLun2.x) +
                        (labObjNewtonOther.labObjHuaLun1.y - labObjNewtonOther.labObjHuaLun2.y) * (labObjNewtonOther.labObjHuaLun1.y - labObjNewtonOther.labObjHuaLun2.y) +
                        (labObjNewtonOther.labObjHuaLun1.z - labObjNewtonOther.labObjHuaLun2.z) * (labObjNewtonOther.labObjHuaLun1.z - labObjNewtonOther.labObjHuaLun2.z)
                        );

                double num_Projection_AB =
                    Math.Sqrt(
                        (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) * (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) +
                        (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) * (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) +
                        (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z) * (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z)
                        );

                num_Length_Free = labObjNewtonOther.dNewtonDatas[0] - num_Projection_BE - num_Projection_AB;

                numVec_X = labObjNewtonOther.labObjHuaLun2.x - labObj.x;
                numVec_Y = labObjNewtonOther.labObjHuaLun2.y - labObj.y;
                numVec_Z = labObjNewtonOther.labObjHuaLun2.z - labObj.z;
            }

            // The rope acts only when the distance is greater than the free length. At or below
            // that length the velocity is left unchanged.
            if (num_Distance_CE > num_Length_Free)
            {
                double numVecProjection_X;
                double numVecProjection_Y;
                double numVecProjection_Z;

                Math3D.ProjectionAinB(
                    out numVecProjection_X, out numVecProjection_Y, out numVecProjection_Z,
                    labObj.vx, labObj.vy, labObj.vz,
                    numVec_X, numVec_Y, numVec_Z
                    );

                Vector3 vec_Projection = new Vector3((float)numVecProjection_X, (float)numVecProjection_Y, (float)numVecProjection_Z);
                Vector3 vec_CE = new Vector3((float)numVec_X, (float)numVec_Y, (float)numVec_Z);
                // An angle above 90 degrees means the velocity component points away from the
                // anchor, and half of that component is removed. For example, a velocity of
                // (0,-4,0) with the anchor straight up gives a projection of (0,-4,0), so vy
                // becomes -2. Motion toward the anchor is not touched, and a zero projection
                // changes nothing.
                if (Vector3.Angle(vec_Projection, vec_CE) > 90f)
                {
                    labObj.vx -= numVecProjection_X * 0.5;
                    labObj.vy -= numVecProjection_Y * 0.5;
                    labObj.vz -= numVecProjection_Z * 0.5;
                }
            }
        }
        else if (iType == 2)
        {
            // The rod case uses the same rule about the first string entry as the rope case.
            if (labObjNewtonOther.strDates[0] != labObj.name)
            {
                return;
            }

            double numDiZhi_A = labObjNewtonOther.x - labObj.x;
            double numDiZhi_B = labObjNewtonOther.y - labObj.y;
            double numDiZhi_C = labObjNewtonOther.z - labObj.z;

            double numVecProjection_AC_X;
            double numVecProjection_AC_Y;
            double numVecProjection_AC_Z;

            Math3D.ProjectionAinB(
                out numVecProjection_AC_X, out numVecProjection_AC_Y, out numVecProjection_AC_Z,
                labObj.vx, labObj.vy, labObj.vz,
                numDiZhi_A, numDiZhi_B, numDiZhi_C
                );

            // The rod has no distance test, so half of the velocity component along the line to
            // the partner is removed whether it points toward the partner or away from it.
            labObj.vx -= numVecProjection_AC_X * 0.5;
            labObj.vy -= numVecProjection_AC_Y * 0.5;
            labObj.vz -= numVecProjection_AC_Z * 0.5;
        }
    }

    /// <summary>
    /// Rebuilds or clears the child field-line objects. Creation happens only when a cached setting
    /// differs from NewtonCommon.
    /// </summary>
    public void RefreshDLX()
    {
        bool isNeedCreate = false;

        // When the first flag is off or dE is zero, all line objects are destroyed.
        if (!labObj.boolDates[0] || labObj.dE == 0)
        {
            foreach (GameObject gmeDCX in gmeDCXs)
            {
                DestroyImmediate(gmeDCX);
            }
            gmeDCXs.Clear();

            // Zeroing the cached steps makes them differ from any nonzero shared step, so the
            // lines are created again on the next enabled call.
            fFuYang_Step = 0;
            fFangWei_Step = 0;
            return;
        }

        if (
            (fFuYang_Step != NewtonCommon.fFuYang_Step) ||
            (fFangWei_Step != NewtonCommon.fFangWei_Step) ||
            (colDCX.r != NewtonCommon.colDCX.r) ||
            (colDCX.g != NewtonCommon.colDCX.g) ||
            (colDCX.b != NewtonCommon.colDCX.b) ||
            (colDCX.a != NewtonCommon.colDCX.a)
            )
        {
            foreach (GameObject gmeDCX in gmeDCXs)
            {
                DestroyImmediate(gmeDCX);
            }
            gmeDCXs.Clear();

            isNeedCreate = true;

            // Rebuilding here signals other code through the shared flag.
            NewtonCommon.isNeedRefreshDCX = true;

            fFuYang_Step = NewtonCommon.fFuYang_Step;
            fFangWei_Step = NewtonCommon.fFangWei_Step;

            colDCX = NewtonCommon.colDCX;
        }

        // Starting half a step in keeps the points spaced evenly around the circle, instead of one
        // point always sitting at angle 0.
        float numFuYang_Start = fFuYang_Step / 2f;
        float numFangWei_Start = fFangWei_Step / 2f;

        // A step of about a full turn or more gives only one value per loop, which is placed at
        // angle 0.
        if (fFangWei_Step >= 6.2830853f)
        {
            numFangWei_Start = 0;
        }
        if (fFuYang_Step >= 6.2830853f)
        {
            numFuYang_Start = 0;
        }

        if (!isNeedCreate)
        {
            return;
        }

        float numFuYang;
        float numFangWei;
        float numR;
        float numX;
        float numY;
        float numZ;
        GameObject gme;

        //球体，电场线均布
        numFangWei = numFangWei_Start;
        // The 0.0001 margin stops accumulated float error from adding a point that duplicates the
        // start. Example: a step of π/2 starts at π/4 and yields π/4, 3π/4, 5π/4 and 7π/4. That is
        // four azimuth values, and each one gets four elevation values, for 16 objects.
        while (numFangWei < 6.2831855f + numFangWei_Start - 0.0001f)
        {
            numFuYang = numFuYang_Start;

            while (numFuYang < 6.2831855f + numFuYang_Start - 0.0001f)
            {
                // Elevation and azimuth place a point on a sphere of radius 0.25 in this object's
                // local space.
                numR = 0.25f * Mathf.Cos(numFuYang);
                numX = numR * Mathf.Cos(numFangWei);
                numY = 0.25f * Mathf.Sin(numFuYang);
                numZ = numR * Mathf.Sin(numFangWei);

                // TransformPoint converts the local point to world space, so the sphere follows
                // this object's scale and rotation.
                Vector3 vecPosition = base.gameObject.transform.TransformPoint(new Vector3(numX, numY, numZ));

                // Each prefab instance is parented to this object, has Refresh called on its
                // _DianChangXian_S component, and is recorded in gmeDCXs so it can be destroyed
                // later.
                gme = Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30278)), vecPosition, Quaternion.identity) as GameObject;
                gme.transform.SetParent(base.gameObject.transform);
                gme.GetComponent<_DianChangXian_S>().Refresh();
                gmeDCXs.Add(gme);

                numFuYang += NewtonCommon.fFuYang_Step;
            }

            numFangWei += NewtonCommon.fFangWei_Step;
        }
    }

    public void OnDestroy()
    {
        // Raises both shared refresh flags so whatever reads them redraws without this object.
        NewtonCommon.isNeedRefreshDCX = true;
        NewtonCommon.isNeedRefreshDSM = true;
    }
}
