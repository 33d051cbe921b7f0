using System;
using UnityEngine;

public partial class _MovingObject
{
    /// <summary>
    /// Adds the force of a spring (other) that holds this body: type 501 joins this body (its first
    /// end, strDates[0]) to the spring's own anchor point; type 502 joins two bodies, strDates[0]
    /// and strDates[1], at the local points dNewtonVector[0] and [1]. The force is Hooke's,
    /// k = dNewtonDatas[0] along the spring, rest length dNewtonDatas[1]; intDates[0] 2 makes a spring
    /// that only pushes (no force when stretched), 1 one that only pulls. The size of the force goes
    /// to dNewtonDatas[2]; the force and its point are kept for the force arrows (vctF_THTL,
    /// worldPosition_THTL, at most 10).
    /// </summary>
    void Force_TanHuang(LabObjectNewton labObjNewtonOther, int iKey)
    {
        if (labObjNewtonOther == null)
            return;
        if (labObjNewtonOther.iNewtonType != 501 && labObjNewtonOther.iNewtonType != 502)
            return;

        Vector3 vLocal;
        double dOtherX, dOtherY, dOtherZ;
        if (labObjNewtonOther.iNewtonType == 501)
        {
            if (labObjNewtonOther.strDates[0] != labObj.name)
                return;
            vLocal = labObjNewtonOther.dNewtonVector[0];
            dOtherX = labObjNewtonOther.x;
            dOtherY = labObjNewtonOther.y;
            dOtherZ = labObjNewtonOther.z;
        }
        else
        {
            LabObjectNewton labObjFarAway;
            Vector3 vFarLocal;
            if (labObjNewtonOther.strDates[0] == labObj.name)
            {
                labObjFarAway = Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[1]) as LabObjectNewton;
                vLocal = labObjNewtonOther.dNewtonVector[0];
                vFarLocal = labObjNewtonOther.dNewtonVector[1];
            }
            else if (labObjNewtonOther.strDates[1] == labObj.name)
            {
                labObjFarAway = Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[0]) as LabObjectNewton;
                vLocal = labObjNewtonOther.dNewtonVector[1];
                vFarLocal = labObjNewtonOther.dNewtonVector[0];
            }
            else
            {
                return;
            }
            if (labObjFarAway == null)
                return;
            Vector3 vFarOffset = PointOffset(labObjFarAway.gmeObj.transform, vFarLocal);
            dOtherX = labObjFarAway.x + vFarOffset.x;
            dOtherY = labObjFarAway.y + vFarOffset.y;
            dOtherZ = labObjFarAway.z + vFarOffset.z;
        }

        // The spring's end on this body, from the body's current (possibly trial) position.
        Vector3 vOffset = PointOffset(gameObject.transform, vLocal);
        double dPointX = labObj.x + vOffset.x;
        double dPointY = labObj.y + vOffset.y;
        double dPointZ = labObj.z + vOffset.z;

        double dDirX = dPointX - dOtherX;
        double dDirY = dPointY - dOtherY;
        double dDirZ = dPointZ - dOtherZ;
        double dDist = Math.Sqrt(dDirX * dDirX + dDirY * dDirY + dDirZ * dDirZ);
        double dLength = labObjNewtonOther.dNewtonDatas[1];
        if (dDist <= 0)
            return;
        if (dDist > dLength && labObjNewtonOther.intDates[0] == 2)
            return;
        if (dDist < dLength && labObjNewtonOther.intDates[0] == 1)
            return;

        double dForce = -(dDist - dLength) * labObjNewtonOther.dNewtonDatas[0];
        double dFx = dForce / dDist * dDirX;
        double dFy = dForce / dDist * dDirY;
        double dFz = dForce / dDist * dDirZ;
        dNewFx += dFx;
        dNewFy += dFy;
        dNewFz += dFz;
        labObjNewtonOther.dNewtonDatas[2] = Math.Abs(dForce);

        if (vctF_THTL == null)
        {
            vctF_THTL = new Vector3[10];
            worldPosition_THTL = new Vector3[10];
        }
        if (iCount_THTL >= vctF_THTL.Length)
            return;
        vctF_THTL[iCount_THTL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
        worldPosition_THTL[iCount_THTL] = gameObject.transform.TransformPoint(new Vector3(
            (float)(vLocal.x * __NewtonCommon_dScale), (float)(vLocal.y * __NewtonCommon_dScale), (float)(vLocal.z * __NewtonCommon_dScale)));
        iCount_THTL++;
    }

    /// <summary>
    /// From a body's centre to its point vLocal (lab units, in the body's frame), in lab units, as
    /// Velocity_TanHuang turns the spring's end into lab coordinates.
    /// </summary>
    Vector3 PointOffset(Transform body, Vector3 vLocal)
    {
        Vector3 v1 = body.TransformPoint(new Vector3((float)(vLocal.x * __NewtonCommon_dScale),
                                                     (float)(vLocal.y * __NewtonCommon_dScale),
                                                     (float)(vLocal.z * __NewtonCommon_dScale)));
        return (v1 - body.position) * (float)NewtonCommon.dScale;
    }
}
